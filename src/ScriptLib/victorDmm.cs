/*
 * Drives a serial-connected multimeter by opening a COM port at 9600 baud, 8 data bits, no parity
 * and one stop bit, then starting a background reader thread. The reader thread polls the port and
 * appends incoming bytes to a shared list. Send clears that list before writing each framed
 * command, so the list then gathers the reply. Connect must run before Send, because Send writes
 * to the port field directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Console = SmartFrameWork.Console;
namespace ScriptLib
{
    public partial class victorDmm : MarshalByRefObject, IvictorDmmApi, IService
    {
        /// <summary>
        /// Shared by Connect, Receive, Send and victorDmm_DisConnect, and replaced on each Connect
        /// to a new name; each reader thread compares its own snapshot against this field.
        /// </summary>
        System.IO.Ports.SerialPort port = null;
        private void Connect(string COM)
        {
            try
            {
                // Only the same open port name is reused; any other name closes the open port,
                // so its reader ends, and builds a new one.
                if (port != null && port.IsOpen && port.PortName == COM)
                {
                    Console.WriteLine(string.Format("{0} is already open", COM), "");
                    return;
                }
                if (port != null && port.IsOpen)
                    port.Close();

                // If Open throws, the catch logs the message and no reader starts, but the field
                // still holds this unopened port.
                port = new System.IO.Ports.SerialPort();
                {
                    port.PortName = COM;
                    port.BaudRate = 9600;
                    port.DataBits = 8;
                    port.Parity = System.IO.Ports.Parity.None;
                    port.StopBits = System.IO.Ports.StopBits.One;
                    port.Open();
                    Console.WriteLine(string.Format("Port={0},Baud={1},Parity={2},DataBits={3},StopBit={4}", port.PortName, port.BaudRate, port.Parity, port.DataBits, port.StopBits), "");
                }
                // The reader runs as a background thread so it never keeps the process alive, and
                // it ends once its port is closed or replaced.
                Thread receiveThread = new Thread(Receive);
                receiveThread.IsBackground = true;
                receiveThread.Start();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message, "");
                return;
            }
        }
        /// <summary>
        /// Closing the port ends the reader's loop because IsOpen turns false; the method returns
        /// true whether or not a port was open.
        /// </summary>
        public bool victorDmm_DisConnect()
        {
            if (port != null && port.IsOpen)
                port.Close();
            return true;
        }
        /// <summary>
        /// Written by the reader thread and cleared by Send, with both sides locking on the list
        /// itself.
        /// </summary>
        List<byte> listReceiveBytes = new List<byte>();
        private void Receive()
        {
            // The snapshot lets the loop end once Connect assigns a different port object.
            System.IO.Ports.SerialPort receivePort = port;
            while (port == receivePort && receivePort.IsOpen)
            {
                try
                {
                    lock (listReceiveBytes)
                    {
                        // Drains every byte available in this pass; a ReadByte result below zero
                        // is skipped rather than stored.
                        while (port.BytesToRead > 0)
                        {
                            int data = port.ReadByte();
                            if (data < 0)
                                continue;
                            // A 0x0A right after a stored 0x0D ends a line: the 0x0A is kept and
                            // the inner loop stops, so any later bytes wait for the next pass
                            // after the sleep.
                            if ((listReceiveBytes.Count > 0) && (listReceiveBytes.Last() == 0x0D) && (data == 0x0A))
                            {
                                listReceiveBytes.Add((byte)data);
                                break;
                            }
                            listReceiveBytes.Add((byte)data);
                        }
                    }
                    // Polls every 10 ms; an exception is swallowed and followed by the same pause,
                    // so the loop keeps retrying while the port stays current.
                    Thread.Sleep(10);
                }
                catch { Thread.Sleep(10); }
            }
        }
        private void Send(byte[] cmd)
        {
            // The frame is '#' and '*', then the command, then CR LF, so a 3-byte command becomes
            // 7 bytes with 0x0D at index 5 and 0x0A at index 6.
            byte[] byteToWrite = new byte[cmd.Length + 4];

            // The buffer is cleared before each command so only the reply to this command
            // collects; the clear takes the reader's lock.
            lock (listReceiveBytes)
                listReceiveBytes.Clear();
            byteToWrite[0] = (byte)'#';
            byteToWrite[1] = (byte)'*';
            for (int cnt = 0; cnt < cmd.Length; cnt++)
            {
                byteToWrite[2 + cnt] = cmd[cnt];
            }
            byteToWrite[byteToWrite.Length - 2] = 0x0D;
            byteToWrite[byteToWrite.Length - 1] = 0x0A;
            port.Write(byteToWrite, 0, byteToWrite.Length);
            // Send returns only 100 ms after the write, giving the reader that long to collect the
            // reply.
            Thread.Sleep(100);
        }
        /// <summary>
        /// The int range is cast to a byte, so only its low 8 bits reach victorDmm_INS; the default
        /// 0x30 matches the lowest named range.
        /// </summary>
        public bool victorDmm_INS_DCV(int range = 0x30)
        {
            return victorDmm_INS((int)VictorFunction.DCV, (byte)range);
        }
        public bool victorDmm_INS_DCI(int range = 0x30)
        {
            return victorDmm_INS((int)VictorFunction.DCI, (byte)range);
        }
        public bool victorDmm_Set_DCV_Range(String range = "50mV")
        {
            // Names map in steps of one from "50mV" at 0x30 to "1000V" at 0x35; matching is exact
            // and case-sensitive, so "5v" falls to default and keeps 0x30.
            byte bRange = 0x30;
            switch (range)
            {
                case "50mV":
                    bRange = 0x30;
                    break;
                case "500mV":
                    bRange = 0x31;
                    break;
                case "5V":
                    bRange = 0x32;
                    break;
                case "50V":
                    bRange = 0x33;
                    break;
                case "500V":
                    bRange = 0x34;
                    break;
                case "1000V":
                    bRange = 0x35;
                    break;

                default:
                    break;
            }
            return victorDmm_INS((int)VictorFunction.DCV, bRange);
        }
        public bool victorDmm_Set_DCI_Range(String range = "500uA")
        {
            // Same scheme for current, from "500uA" at 0x30 to "10A" at 0x35, with unmatched names
            // sent as 0x30.
            byte bRange = 0x30;
            switch (range)
            {
                case "500uA":
                    bRange = 0x30;
                    break;
                case "5mA":
                    bRange = 0x31;
                    break;
                case "50mA":
                    bRange = 0x32;
                    break;
                case "500mA":
                    bRange = 0x33;
                    break;
                case "5A":
                    bRange = 0x34;
                    break;
                case "10A":
                    bRange = 0x35;
                    break;

                default:
                    break;
            }
            return victorDmm_INS((int)VictorFunction.DCI, bRange);
        }

    }
}
