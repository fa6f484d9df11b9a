/*
 * Drives a device over a serial port: velleRia_Connect opens the named port at 9600 baud, 8 data
 * bits, no parity and one stop bit, then starts a background Receive thread. That thread collects
 * incoming bytes into listReceiveBytes and trims them so the buffer starts at a 0xFE byte. Send,
 * and velleRia_Send built on it, clears that buffer before writing, so only the reply to the
 * latest command is kept. Both threads take a lock on listReceiveBytes before touching it.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Threading;

/// <summary>
/// 电子负载脚本
/// </summary>
namespace ScriptLib
{
    /// <summary>
    /// 电子负载脚本
    /// </summary>
    [System.ComponentModel.LicenseProvider(typeof(ScriptDev.LicenseProvider))]
    public partial class velleRiaApi : MarshalByRefObject, IjiaHeApi, IService
    {
        /// <summary>
        /// Collects replies on the thread started by velleRia_Connect. After each read it waits 10
        /// ms and checks again, so a reply that arrives in pieces is gathered in one pass.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Receive()//接收数据包线程
        {
            byte[] ReceiveBytes;//接收数据
            bool newData;
            // The port is captured once, so the loop can see when the field has been replaced by a
            // later connection.
            SerialPort receivePort = port;
            // The thread runs only while its own port is open and still the service's port, so
            // closing the port in velleRia_DisConnect or connecting to another port ends it.
            while (port == receivePort && receivePort.IsOpen)
            {
                try
                {
                    // This is the same lock Send takes, so Send's Clear cannot fall between
                    // reading bytes and appending them.
                    lock (listReceiveBytes)//给接收数据列表上线程锁
                    {
                        newData = port.BytesToRead > 0;
                        while (newData)
                        {
                            ReceiveBytes = new byte[port.BytesToRead];
                            port.Read(ReceiveBytes, 0, ReceiveBytes.Length);//读串口信息
                            listReceiveBytes.AddRange(ReceiveBytes);//把接收到的数据增加到接收的数据尾部
                            Thread.Sleep(10);
                            newData = port.BytesToRead > 0;//同步
                        }

                        // Leading bytes are dropped until the buffer starts with 0xFE, so [0x01,
                        // 0x02, 0xFE, 0x10] becomes [0xFE, 0x10]. Trimming stops at one byte, so a
                        // lone [0x05] is left in place.
                        while (true)
                        {
                            if (listReceiveBytes.Count <= 1)
                            {
                                break;
                            }
                            else if (listReceiveBytes[0] != 0xFE)
                            {
                                listReceiveBytes.RemoveAt(0);//移除一个指定数据
                                continue;
                            }
                            else
                            {
                                break;
                            }
                        }
                    }
                    Thread.Sleep(10);
                }
                catch (Exception)
                {
                    // Any read error is swallowed, and the while condition then decides whether
                    // the thread keeps running.
                    Thread.Sleep(10);
                }
            }
        }
        /// <summary>
        /// Writes nothing and only prints a message when no port is open. The buffer is cleared
        /// before writing so old bytes are not taken as the reply. The 100 ms wait gives the device
        /// time to answer before the caller reads.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Send(byte[] cmd)
        {
            if (port == null || !port.IsOpen)
            {
                SmartFrameWork.Console.WriteLine("Please Use Connect() Frist!", "");
                return;
            }
            lock (listReceiveBytes)
            {
                listReceiveBytes.Clear();
            }
            port.Write(cmd, 0, cmd.Length);
            Thread.Sleep(100);  //返回延时  
        } 

        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void velleRia_Send(int[] cmd)
        {
            // Each int is cast to a byte, which in the default unchecked context keeps only its
            // low 8 bits: 300 becomes 44 and -1 becomes 255.
            byte[] CMD = new byte[cmd.Length];
            for(int i = 0; i < cmd.Length;i++)
            {
                CMD[i] = (byte)(cmd[i]);
            }
            Send(CMD);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool velleRia_GetInplaceSignal(int channel)
        {
            string buf;
            bool ret;

            // The whole reply must match the channel as one entry. For example, "1,3,12" gives
            // true for channel 3 but false for channel 2, and "12" does not match channel 1.
            buf = velleRia_GetInplaceSignal();
            SmartFrameWork.Console.WriteLine("z_GetInplaceSignal:原地反馈:" + buf, "");
            Thread.Sleep(100);
            // The reply lists the set inputs comma-separated, so the channel must be one whole entry.
            if (Array.Exists(buf.Split(','), s => s == channel.ToString()))
            {
                ret = true;
            }
            else
            {
                ret = false;
            }
            return ret;
        }

        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool velleRia_Connect(string COM)
        {
            bool sta = false;
            try
            {
                if (port !=null && port.IsOpen)
                {
                    if (port.PortName == COM)
                    {
                        SmartFrameWork.Console.WriteLine(string.Format("Port {0} already connected", COM), "");
                        sta = true;
                        return sta;
                    }
                    // Another open port is closed first, so it is not held and its reader ends.
                    port.Close();
                }

                // The new port replaces the field before it is opened. Any earlier reader thread
                // then sees a different port and exits.
                port = new SerialPort();
                //串口配置,配置参数,串口名，波特率，奇偶校验，数据位，停止位

                port.PortName = COM;//串口号
                port.StopBits = StopBits.One;//停止位
                port.DataBits = 8;//数据位
                port.Parity = Parity.None;//奇偶校验
                port.BaudRate = 9600;//波特率
                port.Open();
                SmartFrameWork.Console.WriteLine(string.Format("Connect COM: {0}  port.BaudRate: {1}  port.Parity: {2} port.DataBits: {3} port.StopBits: {4}", port.PortName, port.BaudRate,  port.Parity, port.DataBits, port.StopBits), "");

                // A new reader is started for every new connection. It is a background thread, so
                // it does not keep the process alive.
                Thread Receiver = new Thread(Receive);
                Receiver.IsBackground = true;
                Receiver.Start();
            }
            catch (Exception ex)
            {
                SmartFrameWork.Console.WriteLine(ex.Message, "");
            }
            // The result is read from the port itself: if Open threw, the unopened new port is
            // kept and false is returned.
            sta = port.IsOpen;
            return sta;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool velleRia_DisConnect()
        {
            bool status;
            // Returns false when no port was ever opened or it is already closed. Closing the port
            // also ends the reader loop.
            if (port != null && port.IsOpen)
            {
                port.Close();
                status = true;
            }
            else
            {
                status = false;
            }
            return status;
        }
        private SerialPort port;
        private List<byte> listReceiveBytes;
        private byte[] returnBytes;

        /// <summary>
        /// The license is checked once, the first time the type is used. If validation throws, the
        /// type cannot be initialized.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static velleRiaApi() => System.ComponentModel.LicenseManager.Validate(
            typeof(velleRiaApi));
    }
}
