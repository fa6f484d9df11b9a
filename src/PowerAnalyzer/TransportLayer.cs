/*
 * Base for transports that exchange raw byte packets with a device. Subclasses implement Connect,
 * DisConnect and TPDataSend, and call fireDataReceived or fireDataSent to raise the events with
 * themselves as sender. The protected connected flag is set by subclasses and exposed read-only
 * through Connected. Each instance gets a log4net logger when it is constructed.
 */
using log4net;
using System;
using System.ComponentModel;
using System.Reflection;

namespace PowerAnalyzer
{
    /// <summary>
    /// Description:    传输层,负责向硬件（或虚拟硬件）发送数据，或获取硬件返回数据。
    /// 模仿WinForm的数据接收和发送事件来实现。
    /// 事件处理函数的参数依次为TransportLayer本身及数据报文。
    /// </summary>
    [Serializable()]
    public abstract class TransportLayer
    {
        public delegate void PacketReceived(TransportLayer Sender, byte[] packetdata);
        public delegate void PacketSend(TransportLayer Sender, byte[] packetdata);

        /// <summary>
        /// 记录日志
        /// </summary>
        private ILog logger;
        /// <summary>
        /// 创建TransportLayer类型时,对系统的变量进行初始化
        /// </summary>
        public TransportLayer()
        {
            // GetCurrentMethod().DeclaringType resolves to TransportLayer here, not to the
            // subclass, so every transport logs under the same logger name.
            logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
            connected = false;
            Init();
        }
        /// <summary>
        /// 通信连接的标志
        /// </summary>
        protected bool connected;
        /// <summary>
        /// 连接获取连接对象
        /// 获得连接成功的描述
        /// </summary>
        public abstract bool Connect();
        /// <summary>
        /// 断开连接
        /// </summary>
        public abstract bool DisConnect();
        /// <summary>
        /// 连接状态
        /// </summary>
        public bool Connected
        {
            get { return connected; }
        }
        /// <summary>
        /// 当接受到数据包时触发
        /// </summary>
        public event PacketReceived DataReceived;

        /// <summary>
        /// 当发送数据包时触发
        /// </summary>
        public event PacketSend DataSent;

        /// <summary>
        /// 发送数据
        /// </summary>
        public abstract void TPDataSend(byte[] data);


        /// <summary>
        /// 表示数据已发送
        /// 当需要发送数据发这个事件
        /// </summary>
        protected void fireDataSent(byte[] msg)
        {
            if (this.DataSent != null)
                this.DataSent(this, msg);

        }

        /// <summary>
        /// 表示接收到数据
        /// </summary>
        protected void fireDataReceived(byte[] msg)
        {
            // Raising is skipped when no handler is attached; handlers run synchronously on the
            // calling thread, which for TCP is the socket's receive callback.
            if (this.DataReceived != null)
                this.DataReceived(this, msg);
        }

        /// <summary>
        /// 初始化连接状态
        /// </summary>
        private void Init()
        {
            connected = false;
        }

        /// <summary>
        /// Hidden from property grids; the setter lets callers replace the default logger.
        /// </summary>
        [Browsable(false)]
        public ILog Logger
        {
            get { return logger; }
            set { logger = value; }
        }
    }
}
