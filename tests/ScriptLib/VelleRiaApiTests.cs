/*
 * Checks that velleRiaApi's type initializer throws the licence exception, since no licence is
 * held in the tests.
 */
using ScriptLib;
using VenderScriptLib.Tests.VenderScriptLib;
using Xunit;

namespace VenderScriptLib.Tests.ScriptLib
{
    public class VelleRiaApiTests
    {
        [Fact]
        public void VelleRiaApiIsRefusedByItsLicenceCheck()
        {
            LicenceGuardTests.AssertRefused(typeof(velleRiaApi));
        }
    }
}
