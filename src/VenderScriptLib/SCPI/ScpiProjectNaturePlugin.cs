/*
 * Registers the folder and file info types as project natures through the inherited Natures list,
 * after a one-time static license check.
 */
using SmartFrameWork;
using System.ComponentModel;

namespace VenderScriptLib.SCPI
{
    /// <summary>
    /// Scpi ProjectNature Plugin
    /// </summary>
    [LicenseProvider(typeof(ScpiLicenseProvider))]
    public class ScpiProjectNaturePlugin:ProjectNaturePlugin
    {
        static ScpiProjectNaturePlugin()
        {
            LicenseManager.Validate(typeof(ScpiProjectNaturePlugin));
        }

        public ScpiProjectNaturePlugin()
        {
            base.Natures.Add(new ProjectNature(typeof(ScpiCmdFolderInfo)));
            base.Natures.Add(new ProjectNature(typeof(ScpiCmdFileInfo)));
        }
    }
}
