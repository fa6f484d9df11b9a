/*
 * Checks, through the shared LicenceGuardTests helper, that the licence checks of StringsEx and
 * RegexEx refuse.
 */
using global::VenderScriptLib.SCPI;
using VenderScriptLib.Tests.VenderScriptLib;
using Xunit;

namespace VenderScriptLib.Tests.Helpers
{
    public class LicenceGuardedHelpersTests
    {
        [Fact]
        public void StringsExAndRegexExAreRefusedByTheirLicenceCheck()
        {
            LicenceGuardTests.AssertRefused(typeof(StringsEx));
            LicenceGuardTests.AssertRefused(typeof(RegexEx));
        }
    }
}
