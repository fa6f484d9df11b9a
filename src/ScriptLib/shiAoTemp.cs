/*
 * Drives a temperature device over a 9600-baud serial port. Connect opens the port and starts a
 * background thread running Receive, which drains incoming bytes into a shared list. Send frames
 * each command with a two-byte header and a one-byte sum, clears that list and writes the frame.
 * Measure sends a read command, polls the list until seven bytes arrive or about half a second
 * passes, and turns two of those bytes into a value. Connect must run before any command, since
 * Send writes to the port field.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using Console = SmartFrameWork.Console;
namespace ScriptLib
{
    public class shiAoTemp : MarshalByRefObject, IshiAoTempApi, IService
    {

        public shiAoTemp()
        {
        }
        /// <summary>
        /// Current port. Connect replaces it, and Receive compares against it to know when to stop.
        /// </summary>
        private SerialPort port = null;

        /// <summary>
        /// 串口连接
        /// </summary>
        /// <param name="COM">串口名称</param>
        /// <returns></returns>
        public bool shiAoTemp_Connect(string COM)
        {
            Thread th = null;
            try
            {
                // Reusing an open port only when the name matches; otherwise the old one is closed,
                // so its reader ends, and a new port object is created.
                if (port != null && port.IsOpen)
                {
                    if (port.PortName == COM)
                    {
                        Console.WriteLine(string.Format("串口{0}已连接", COM), "");
                        return true;
                    }
                    port.Close();
                }

                port = new SerialPort();
                port.BaudRate = 9600;
                port.Parity = Parity.None;
                port.DataBits = 8;
                port.StopBits = StopBits.One;
                port.PortName = COM;
                port.Open();
                Console.WriteLine(string.Format("请检查串口参数是否为BaudRate=9600, Parity=None, DataBits=8, StopBits=StopBits.One且COM端口匹配，Error:COM{0}BaudRate{1}Parity{2}DataBits{3}StopBits{4}", port.PortName, port.BaudRate, port.Parity, port.DataBits, port.StopBits), "");

                // A new reader is started for each new port; the previous reader exits because the
                // port field no longer matches its saved copy.
                th = new Thread(Receive);

                th.IsBackground = true;
                th.Start();

                return port.IsOpen;


            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message, "");
            }
            return port.IsOpen;
        }

        /// <summary>
        /// 断开连接
        /// </summary>
        /// <returns></returns>
        public bool shiAoTemp_DisConnect()
        {
            // True only when this call closed an open port; the reader thread then sees the closed
            // port and leaves its loop.
            bool closed = false;
            if (port != null && port.IsOpen)
            {
                port.Close();
                closed = true;
            }

            return closed;
        }
        /// <summary>
        /// 修改地址
        /// </summary>
        /// <param name="oldAddr">原地址</param>
        /// <param name="newAddr">新地址</param>
        public void shiAoTemp_SetAddr(int oldAddr, int newAddr)
        {

            // Casting keeps only the low eight bits of each address, so 257 is sent as 1. No reply
            // is awaited.
            byte[] buffer = new byte[] { (byte)oldAddr, 0xf0, (byte)newAddr };
            Send(buffer);
        }


        /// <summary>
        /// Bytes gathered by the reader thread since the last Send; Send, Measure and Receive lock
        /// on this list itself.
        /// </summary>
        private List<byte> listReceiveBytes = new List<byte>();
        /// <summary>
        /// 测量温度
        /// </summary>
        /// <param name="Addr">测量装置地址</param>
        /// <returns></returns>
        public double shiAoTemp_Measure(int Addr)
        {
            byte[] cmd = new byte[] { (byte)Addr, 0xf1 };
            
            Send(cmd);
            bool valid = false;

            int i = 0;
            // Polls up to 50 times at 10 ms each, about 500 ms on top of the 50 ms pause in Send.
            while (listReceiveBytes.Count < 7 && i < 50)
            {
                Thread.Sleep(10);
                i++;
            }
            lock (listReceiveBytes)
            {
                // A reply counts only if it is exactly seven bytes, starts with the same header
                // Send uses and echoes the requested address.
                if (listReceiveBytes.Count == 7)
                {
                    if (listReceiveBytes[0] == 0x54 && listReceiveBytes[1] == 0x50 && listReceiveBytes[2] == (byte)Addr)
                    {
                        valid = true;
                    }
                }
            }
            

            // -1 is returned on timeout, wrong length, or header or address mismatch.
            double tem = -1;
            if (valid)
            {
                // Bytes 4 and 5 form a big-endian value in tenths: 0x01, 0x2C gives 300, so 30.0
                // is returned.
                int num = listReceiveBytes[4] * 256 + listReceiveBytes[5];
                tem = num / 10.0;

            }
            return tem;


        }


        #region private method

        /// <summary>
        /// 发送数据
        /// </summary>
        /// <param name="cmd">数据包</param>
        private void Send(byte[] cmd)
        {
            byte check = 0;
            {
                // The frame is header, then payload, then checksum, so it is three bytes longer
                // than the payload.
                byte[] buffer = new byte[cmd.Length + 3];
                buffer[0] = 0x54;
                buffer[1] = 0x50;
                check += buffer[0];
                check += buffer[1];

                for (int i = 0; i < cmd.Length; i++)
                {
                    buffer[2 + i] = cmd[i];
                    check += cmd[i];
                }
                // The checksum is the sum of header and payload kept to its low eight bits. For a
                // Measure of address 1, 0x54+0x50+0x01+0xF1 = 406, which is stored as 150 (0x96).
                buffer[buffer.Length - 1] = check;

                //清空缓存区;
                lock (listReceiveBytes)
                {
                    // Clearing before writing keeps a stale reply from being taken as the answer
                    // to this command.
                    listReceiveBytes.Clear();
                }


                port.Write(buffer, 0, buffer.Length);
                Thread.Sleep(50);
            }
        }


        /// <summary>
        /// 接收数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Receive()
        {
            int num;

            // The thread ends once its port is closed or replaced, so each Connect starts a new
            // reader and the old one ends.
            SerialPort receivePort = port;
            while (port == receivePort && receivePort?.IsOpen == true)
            {
                try
                {
                    // Holds the list while draining the port; Measure and Send check and clear it
                    // under the same lock.
                    lock (listReceiveBytes)
                    {
                        while (true)
                        {
                            // Drains only what is already buffered, then releases the lock so
                            // Measure can inspect the list.
                            if (port.BytesToRead <= 0)
                            {
                                break;
                            }

                            num = port.ReadByte();
                            if (num < 0)
                            {
                                continue;
                            }

                            // Ends the pass after a CR LF pair; any remaining bytes are read on
                            // the next pass.
                            if (listReceiveBytes.Count > 0 && listReceiveBytes.Last() == 0x0D && num == 0x0A)
                            {
                                listReceiveBytes.Add((byte)num);
                                break;
                            }

                            listReceiveBytes.Add((byte)num);
                        }
                    }
                    Thread.Sleep(10);
                }
                catch
                {
                    // Read errors are swallowed; the outer condition ends the loop once the port
                    // is closed or replaced.
                    Thread.Sleep(10);
                }
            }
        }

        #endregion


    }
}
