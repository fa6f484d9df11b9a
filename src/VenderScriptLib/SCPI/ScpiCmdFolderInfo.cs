/*
 * Sets up a folder entry whose text and name are both scpi.cmd, shown with the normal_folder
 * image.
 */
namespace VenderScriptLib.SCPI
{
    public class ScpiCmdFolderInfo : SmartFrameWork.FolderInfo {
        /// <summary>
        /// Every instance gets these same fixed values; no argument changes them.
        /// </summary>
        public ScpiCmdFolderInfo() {
            this.Text = "scpi.cmd";
            this.Image = "normal_folder";
            this.Name = "scpi.cmd";
        }
    }
}
