/*
 * Lets the framework connect and disconnect the protocol driver behind a selected ScpiCmdFileInfo.
 * CanConnect and CanDisconnect read TP.Connected, so only the action opposite to the current state
 * is offered. Connect and Disconnect then call the driver and catch any exception it throws.
 */
using System;

using SmartFrameWork;
using Utils = SmartFrameWork.Utils;
using System.ComponentModel;

namespace VenderScriptLib.SCPI
{
    [LicenseProvider(typeof(LicenceProviderImpl))]
    public class ScpiCmdConnector : FileInfoConnector
    {
        static ScpiCmdConnector()
        {
            LicenseManager.Validate(typeof(ScpiCmdConnector));
        }

        /// <summary>
        /// Tells the framework that this connector serves ScpiCmdFileInfo selections.
        /// </summary>
        public override Type InfoType
        {
            get { return typeof(ScpiCmdFileInfo); }
        }

        public override bool CanConnect(ActionContext context)
        {
            ScpiCmdFileInfo info = context.Selection as ScpiCmdFileInfo;
            // Any other selection type, or one lacking ProtocolDriver or TP, yields false.
            if (info != null && info.ProtocolDriver != null && info.ProtocolDriver.TP != null)
            {
                return (!info.ProtocolDriver.TP.Connected);
            }
            else
            {
                return false;
            }
        }

        public override void Connect(ActionContext context)
        {
            ScpiCmdFileInfo info = context.Selection as ScpiCmdFileInfo;
            try
            {
                info.ProtocolDriver.Connect();
            }
            catch (Exception ex)
            {
                // Errors are shown to the user and logged, not rethrown, so callers see no
                // exception.
                Utils.DialogUtils.ShowError("Connect", ex);
                this.Logger.Error(ex);
            }
        }

        public override bool CanDisconnect(ActionContext context)
        {
            ScpiCmdFileInfo info = context.Selection as ScpiCmdFileInfo;
            if (info != null && info.ProtocolDriver != null && info.ProtocolDriver.TP != null)
            {
                // Mirror of CanConnect: true only while TP reports a live connection.
                return info.ProtocolDriver.TP.Connected;
            }
            else
            {
                return false;
            }
        }

        public override void Disconnect(ActionContext context)
        {
            ScpiCmdFileInfo info = context.Selection as ScpiCmdFileInfo;
            try
            {
                info.ProtocolDriver.DisConnect();
            }
            catch (Exception ex)
            {
                Utils.DialogUtils.ShowError("Connect", ex);
                this.Logger.Error(ex);
            }
        }
    }
}
