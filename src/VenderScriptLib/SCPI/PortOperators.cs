/*
 * Ties each port operator class, RS232, USB, GPIB and LAN, to a fixed PortType through IPortType.
 * The RS232 operator also stores its serial session as a plain object and exposes it typed for
 * National Instruments VISA, with a flow-control setting.
 */
using Ivi.Visa;

namespace VenderScriptLib.SCPI
{
    partial class RS232PortOperator : PortOperatorBase, IPortType
    {
        /// <summary>
        /// 序列通訊埠設定
        /// </summary>
        object serialSession;

        /// <summary>
        /// 通訊類型
        /// </summary>
        public PortType PortType { get { return PortType.RS232; } }

        public SerialFlowControlModes FlowControl { get; set; }

        /// <summary>
        /// A direct cast: null stays null, and an object of any other type throws
        /// InvalidCastException.
        /// </summary>
        public NationalInstruments.Visa.SerialSession SerialSession => (NationalInstruments.Visa.SerialSession)serialSession;
    }
    partial class USBPortOperator : PortOperatorBase, IPortType
    {
        /// <summary>
        /// 通訊類型
        /// </summary>
        public PortType PortType { get { return PortType.USB; } }
    }
    partial class GPIBPortOperator : PortOperatorBase, IPortType
    {
        /// <summary>
        /// 通訊類型
        /// </summary>
        public PortType PortType { get { return PortType.GPIB; } }
    }
    partial class LANPortOperator : PortOperatorBase, IPortType
    {
        /// <summary>
        /// 通訊類型
        /// </summary>
        public PortType PortType { get { return PortType.LAN; } }
    }
}
