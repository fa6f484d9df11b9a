using System;
using System.ComponentModel;
using System.IO;
using ScriptLib;
using SmartCore;
using SmartFrameWork;
using VenderScriptLib.SCPI;
using VenderScriptLib.Tests.VenderScriptLib;
using Xunit;

namespace VenderScriptLib.Tests.SCPI
{
    public class ScpiLicenceTests
    {
        [Fact]
        public void TheScpiIdePartsAndTheScriptServiceAreRefusedByTheirLicenceChecks()
        {
            LicenceGuardTests.AssertRefused(typeof(ScpiDataManager));
            LicenceGuardTests.AssertRefused(typeof(ScpiCmdConnector));
            LicenceGuardTests.AssertRefused(typeof(ScpiProjectNaturePlugin));
            LicenceGuardTests.AssertRefused(typeof(ScpiCmdFileInfo).Assembly.GetType("VenderScriptLib.Properties.Resources"));
            LicenceGuardTests.AssertRefused(typeof(RegexEx));
            LicenceGuardTests.AssertRefused(typeof(ScpiCmdFileInfo).Assembly.GetType("VenderScriptLib.SCPI.StringsEx"));

            // The scpi service creates a ScpiCmdConnector; validating a command file registers a ScpiDataManager.
            var error = Assert.Throws<TypeInitializationException>(() => new scpi());
            Assert.IsType<LicenseException>(error.InnerException);
            var project = new ProjectInfo(Path.GetTempPath());
            var folder = new ScpiCmdFolderInfo();
            project.Add(folder);
            var info = new ScpiCmdFileInfo { Text = "psu", Name = "psu.scpi.cs" };
            folder.Add(info);
            Assert.Throws<TypeInitializationException>(() => info.Validate());

            // The new-file action takes its dialog caption from the refused Resources.
            var context = new ActionContext { Project = project, Selection = folder };
            var action = new ScpiCmdConfigNewAction("New SCPI");
            Assert.True(action.IsEnable(context));
            Assert.Throws<TypeInitializationException>(() => action.perform(context));
        }
    }
}
