/*
 * Creates a new SCPI command configuration file in the current project. The action is enabled only
 * when a project is open and an SCPI command folder is selected. Performing it shows a dialog and
 * builds a file entry from the entered name and connection settings. It then makes sure the
 * project has a folder of that type, adds the entry and writes it to disk as XML. If validation or
 * saving throws, the entry is removed again.
 */
using SmartCore;
using System;
using System.Windows.Forms;

namespace VenderScriptLib.SCPI
{
    public class ScpiCmdConfigNewAction : SmartFrameWork.Action
    {

        public ScpiCmdConfigNewAction(string name)
        {
            base.Text = name;
            base.Icon = "VenderPlug:Resources/scpi-1.png";
        }


        public string Extension
        {
            get
            {
                return ".scpi.cs";
            }
        }


        public override bool IsEnable(SmartFrameWork.ActionContext context)
        {
            // Both conditions must hold, so a selection of any other type disables the action.
            return (context.Project != null) && (context.Selection is ScpiCmdFolderInfo);

        }


        public override void perform(SmartFrameWork.ActionContext context)
        {
            NewScpiDialog dialog = new NewScpiDialog();
            dialog.Text = VenderScriptLib.Properties.Resources.NewItemCaption;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                ProjectInfo project = context.Project as ProjectInfo;
                // The folder is looked up from the project rather than taken from the selection;
                // if none exists, a new one is created and added.
                ScpiCmdFolderInfo element = project.GetFolder(typeof(ScpiCmdFolderInfo)) as ScpiCmdFolderInfo;
                if (element == null)
                {

                    element = new ScpiCmdFolderInfo();
                    project.Add(element);
                }
                // The name joins the entered text, the script filter resource and Extension, so
                // input "Probe" gives a name ending in ".scpi.cs".
                ScpiCmdFileInfo Data = new ScpiCmdFileInfo { Text = dialog.InputName, Name = dialog.InputName + VenderScriptLib.Properties.Resources.ScriptFileFilter + Extension };
                Data.CommunicationMode = dialog.CommunicationMode;
                if (Data.CommunicationMode == CommunicationMode.LAN)
                {
                    Data.IPAddress = dialog.IPAddressorSerialPortName;
                    Data.SocketPort = dialog.PortorBaudrate;
                }
                else if (Data.CommunicationMode == CommunicationMode.Serial)
                {

                    Data.Rs232Port = dialog.IPAddressorSerialPortName;
                    Data.Rs232Baudrate = dialog.PortorBaudrate;
                }
                else if (Data.CommunicationMode == CommunicationMode.VISA)
                {
                    Data.ResourceName = dialog.IPAddressorSerialPortName;
                }
                // If the entry already exists or Add returns false, nothing is written and no
                // message is shown.
                if (!element.Exist(Data))
                {
                    if (element.Add(Data))
                    {
                        try
                        {
                            Data.Validate();
                            SmartFrameWork.XMLParser<ScpiCmdFile> xml = new SmartFrameWork.XMLParser<ScpiCmdFile>();
                            xml.Save(Data.FullName, Data.ScpiCmdFile);
                        }
                        catch (Exception e)
                        {

                            // Removing the entry keeps the folder from listing a file that was
                            // never written.
                            element.Remove(Data);
                            SmartFrameWork.Utils.DialogUtils.ShowError("Failed to create the SCPI command configureation file.", e);
                            this.Logger.Error(e);
                        }
                    }
                }
            }

        }
    }
}
