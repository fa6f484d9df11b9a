/*
 * Checks, through the LicenceGuardTests helpers, that licence checks refuse the SCPI plugin and
 * opener types, the scpi script service, command-file validation and the new-file action. For
 * calls, the helper also names the type that must be refused.
 */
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
            LicenceGuardTests.AssertRefused(typeof(ScpiProjectNaturePlugin));
            LicenceGuardTests.AssertRefused(typeof(ScpiCmdOpener));

            // The scpi service creates a ScpiCmdConnector; validating a command file registers a ScpiDataManager.
            LicenceGuardTests.AssertRefusedBy(typeof(ScpiCmdConnector), () => new scpi());
            // Validate needs a file inside a folder of a project, so one is built here on the temp
            // path.
            var project = new ProjectInfo(Path.GetTempPath());
            var folder = new ScpiCmdFolderInfo();
            project.Add(folder);
            var info = new ScpiCmdFileInfo { Text = "psu", Name = "psu.scpi.cs" };
            folder.Add(info);
            LicenceGuardTests.AssertRefusedBy(typeof(ScpiDataManager), () => info.Validate());

            // The new-file action takes its dialog caption from the refused Resources.
            var context = new ActionContext { Project = project, Selection = folder };
            var action = new ScpiCmdConfigNewAction("New SCPI");
            // IsEnable passes for a folder selection; only perform reaches the refused Resources
            // type.
            Assert.True(action.IsEnable(context));
            LicenceGuardTests.AssertRefusedBy(typeof(ScpiCmdFileInfo).Assembly.GetType("VenderScriptLib.Properties.Resources"), () => action.perform(context));
        }
    }
}
