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
            AssertRefusedBy(guarded, () => RuntimeHelpers.RunClassConstructor(guarded.TypeHandle));
        }

        /// <summary>The use fails because the guarded type's licence check refuses.</summary>
        internal static void AssertRefusedBy(Type guarded, System.Action use)
        {
            var error = Assert.Throws<TypeInitializationException>(use);
            Assert.Equal(guarded.FullName, error.TypeName);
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
