using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Xunit;

namespace VenderScriptLib.Tests.VenderScriptLib
{
    /// <summary>Types guarded by a licence check are refused on first use: no licence is held here.</summary>
    public class LicenceGuardTests
    {
        internal static void AssertRefused(Type guarded)
        {
            var error = Assert.Throws<TypeInitializationException>(() => RuntimeHelpers.RunClassConstructor(guarded.TypeHandle));
            Assert.IsType<LicenseException>(error.InnerException);
        }

        [Fact]
        public void ProgramAndPlcCtrlAreRefusedByTheirLicenceCheck()
        {
            AssertRefused(typeof(PlcCtrl).Assembly.GetType("VenderScriptLib.Program"));
            AssertRefused(typeof(PlcCtrl));
        }
    }
}
