/*
 * Carries a port address through an event and lets handlers set Cancel, false by default, for the
 * raiser to read.
 */
using System;

namespace VenderScriptLib.SCPI
{
    class PortEventArgs: EventArgs
    {

        public string Address { get; private set; }

        /// <summary>
        /// 是否取消
        /// </summary>
        public bool Cancel { get; set; } = false;

        public PortEventArgs(string address)
        {
            this.Address = address;
        }
    }
}
