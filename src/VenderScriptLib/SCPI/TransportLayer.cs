/*
 * Defines the abstract base for a transport that connects, disconnects, sends command strings and
 * raises DataReceived with incoming text; subclasses set the protected connected flag and call
 * fireDataReceived when data arrives.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using log4net;

namespace VenderScriptLib.SCPI
{
    [Serializable]
    public abstract partial class TransportLayer
    {
        protected bool connected;
        private ILog logger;
        public TransportLayer()
        {
            logger = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
            connected = false;
        }

        public bool Connected
        {
            get { return connected; }
        }

        public abstract bool Connect();
        public abstract bool DisConnect();
        public abstract void TPDataSend(string cmd);
        [Browsable(false)]
        public ILog Logger
        {
            get { return logger; }
            set { logger = value; }
        }

        public event PacketReceived DataReceived;

        /// <summary>
        /// Checks for subscribers before invoking, so raising with no handler attached does
        /// nothing.
        /// </summary>
        protected void fireDataReceived(string msg)
        {
            if(DataReceived != null)
            {
                DataReceived(this, msg);
            }
        }
    }
}
