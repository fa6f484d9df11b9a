using Gq8YVSZ6352TRqkAnh;
using Xunit;

namespace VenderScriptLib.Tests.Licensing
{
    public class MachineFingerprintTests
    {
        [Fact]
        public void FingerprintIsStableAndChangesWhenAPartIsSwitchedOff()
        {
            string first = kcGQxWHrGPHBFw1FMb.ComputeFingerprint(true, true, true, true);
            string second = kcGQxWHrGPHBFw1FMb.ComputeFingerprint(true, true, true, true);

            Assert.False(string.IsNullOrEmpty(first));
            Assert.Equal(first, second);
            Assert.NotEqual(first, kcGQxWHrGPHBFw1FMb.ComputeFingerprint(true, true, true, false));
            Assert.NotEqual(first, kcGQxWHrGPHBFw1FMb.ComputeFingerprint(true, false, true, true));
        }
    }
}
