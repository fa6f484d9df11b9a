/*
 * Checks that LicensingRuntime.ComputeFingerprint returns a non-empty value, returns the same
 * value for the same four flags, and returns a different value when the fourth or the second flag
 * is switched off.
 */
using Licensing;
using Xunit;

namespace VenderScriptLib.Tests.Licensing
{
    public class MachineFingerprintTests
    {
        [Fact]
        public void FingerprintIsStableAndChangesWhenAPartIsSwitchedOff()
        {
            string first = LicensingRuntime.ComputeFingerprint(true, true, true, true);
            string second = LicensingRuntime.ComputeFingerprint(true, true, true, true);

            Assert.False(string.IsNullOrEmpty(first));
            Assert.Equal(first, second);
            Assert.NotEqual(first, LicensingRuntime.ComputeFingerprint(true, true, true, false));
            Assert.NotEqual(first, LicensingRuntime.ComputeFingerprint(true, false, true, true));
        }
    }
}
