/*
 * Sends newline-terminated ASCII commands to a device over a serial port and collects its replies
 * on a background thread. ftwgConnect opens the port and starts that thread, which polls the port
 * for as long as it stays open. The public command methods go through Send, which adds the 0x0A
 * terminator, and then Write, which clears the shared receive buffer before writing. Commands sent
 * before ftwgConnect succeeds are only logged and dropped.
 */
using System;
using System.IO.Ports;
using System.Text;
using System.Collections.Generic;
using System.Threading;
using System.Linq;
namespace ScriptLib
{
    public class ftwgApi : MarshalByRefObject, IftwgApi, IService
    {
        /// <summary>
        /// Null until ftwgConnect creates it, and set back to null by ftwgDisConnect, which ends
        /// the receive loop.
        /// </summary>
        private SerialPort port;
        /// <summary>
        /// Holds the bytes received since the last Write, and is also the lock object shared by the
        /// receive thread and Write.
        /// </summary>
        private List<byte> listReceiveBytes;
        public ftwgApi()
        {
            port = null;
            listReceiveBytes = new List<byte>();
        }
        private void Receive()
        {
            while (port != null && port.IsOpen)
            {
                try
                {
                    lock (listReceiveBytes)
                    {
                        byte[] data;
                        // Reads in chunks and stops early once a chunk ends in 0x0A. The lock is
                        // held through the whole drain, so a Write that wants to clear the buffer
                        // waits until the drain finishes.
                        while (port.BytesToRead > 0)
                        {
                            data = new byte[port.BytesToRead];
                            port.Read(data, 0, data.Length);
                            listReceiveBytes.AddRange(data);
                            if (listReceiveBytes.Last() == 0x0A)
                                break;
                            Thread.Sleep(10);
                        }
                    }
                    // Between drains the thread idles for a second, so a reply may reach the
                    // buffer up to about a second after it arrives.
                    Thread.Sleep(1000);
                }
                catch (Exception)
                {
                    // Read errors, such as the port closing mid-loop, are swallowed, and the loop
                    // condition is checked again.
                    Thread.Sleep(1000);
                }
            }
        }
        private void Send(string cmd)
        {
            // Example: Send("H0?") writes the four bytes 'H', '0', '?', 0x0A.
            var bytes = Encoding.ASCII.GetBytes(cmd).ToList();
            bytes.Add(0x0A);
            Write(bytes.ToArray());
        }
        private void Write(byte[] cmd)
        {
            if (port == null || !port.IsOpen)
            {
                SmartFrameWork.Console.WriteLine("OP port closed, result:-1,description=ܿްοǶϿ", "");
                return;
            }
            lock (listReceiveBytes)
            {
                // The buffer is cleared first so that it then holds only what arrives after this
                // command.
                listReceiveBytes.Clear();
            }
            port.Write(cmd, 0, cmd.Length);
            // This pause spaces out consecutive commands, such as the six sent by ftwgSetOutput.
            Thread.Sleep(100);
        }
        /// <summary>
        /// Reconnecting to the same open port returns true without reopening it; a port that is not open
        /// (never made, or its open failed) is made anew. Settings are 115200 baud, 8 data bits, no parity
        /// and one stop bit. The receive thread starts only after a successful open.
        /// </summary>
        public bool ftwgConnect(string COM)
        {
            try
            {
                // If a port is already open under another name, neither branch runs, so that port
                // stays open and the method returns true.
                if (port != null && port.IsOpen)
                {
                    if (port.PortName == COM)
                    {
                        SmartFrameWork.Console.WriteLine(string.Format("op, port already connected, COM={0}", COM), "");
                        return true;
                    }
                }
                else
                {
                    port = new SerialPort();
                    port.PortName = COM;
                    port.StopBits = StopBits.One;
                    port.DataBits = 8;
                    port.Parity = Parity.None;
                    port.BaudRate = 115200;
                    port.Open();
                    SmartFrameWork.Console.WriteLine(string.Format("op, connect success, PortName={0}, BaudRate={1}, Parity={2}, DataBits={3}, StopBits={4}", port.PortName, port.BaudRate, port.Parity, port.DataBits, port.StopBits), "");
                    var thread = new Thread(Receive);
                    thread.Name = "ftwg_Receive";
                    thread.IsBackground = true;
                    thread.Start();
                }
            }
            catch (Exception ex)
            {
                SmartFrameWork.Console.WriteLine(ex.Message, "");
            }
            // After a failed Open this returns false.
            return port.IsOpen;
        }
        public bool ftwgDisConnect()
        {
            bool result = false;
            // Returns false when nothing is open.
            if (port != null && port.IsOpen)
            {
                port.Close();
                port.Dispose();
                port = null;
                result = true;
            }
            return result;
        }
        public bool ftwgSetOutput(int type, int frequency, double amplitude, double offset, double duty, double phase)
        {
            // Example: type 3 gives "S0+03", frequency 1000 gives "S1+00000000001000", and
            // amplitude 1.5 gives "S2+1.500".
            Send("S0+" + type.ToString().PadLeft(2, '0'));
            Send("S1+" + frequency.ToString().PadLeft(14, '0'));
            Send("S2+" + amplitude.ToString("f3"));
            Send("S3+" + offset.ToString("f3"));
            Send("S4+" + duty.ToString("f1"));
            Send("S6+" + phase.ToString("f1"));
            // Returns true without reading any reply. The same holds for ftwgStart and ftwgStop.
            return true;
        }
        public bool ftwgStart()
        {
            Send("H0?");
            return true;
        }
        public bool ftwgStop()
        {
            Send("H1?");
            return true;
        }
    }
}
