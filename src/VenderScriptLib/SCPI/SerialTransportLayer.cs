/*
 * Wraps a System.IO.Ports serial port as a text transport that sends ASCII commands and reports
 * each received burst as one trimmed string through fireDataReceived. The constructor builds the
 * port and attaches the receive handler, Connect opens it, and DisConnect closes it. The listening
 * and closing flags are shared between the receive handler and DisConnect so the port is not
 * closed while a read is in progress. Errors are written to the log rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Text;
using System.Threading;
using Console = SmartFrameWork.Console;

namespace VenderScriptLib.SCPI
{
    public class SerialTransportLayer : TransportLayer
    {
        const string ErrorLogTag = "Error";

        bool listening = false;
        bool closing = false;
        string PortName;
        int BaudRate;
        SerialPort port;
        public SerialPort SerialPort => port;

        public SerialTransportLayer(string portName, int baudRate, Ivi.Visa.SerialParity parity, Ivi.Visa.SerialStopBitsMode stopBits, int dataBits)
        {
            PortName = portName;
            BaudRate = baudRate;
            // Stop bits Two and OneAndOneHalf map to their matching values, and every other mode
            // becomes One.
            StopBits bits = stopBits == Ivi.Visa.SerialStopBitsMode.Two ? StopBits.Two : stopBits == Ivi.Visa.SerialStopBitsMode.OneAndOneHalf ? StopBits.OnePointFive : StopBits.One;
            // Parity is converted by its integer value, not by name.
            port = new SerialPort(PortName, BaudRate, (Parity)(int)parity, dataBits, bits);
            port.DataReceived += Port_DataReceived;
        }

        public override bool Connect()
        {
            try
            {
                // A disconnect in progress makes the connect attempt fail at once.
                if (closing) return false;
                if (port != null)
                {
                    if (!port.IsOpen)
                        port.Open();
                    Console.WriteLine($"serialport Connected:{port.PortName},{port.BaudRate},{port.Parity},{port.DataBits},{port.StopBits}", "");
                }
            }
            catch (Exception ex)
            {
                if (port != null) port.DataReceived -= Port_DataReceived;
                Console.WriteLine($"serialport Connect Fail:{ex.ToString()}", ErrorLogTag);
                // After a failed open, the port is rebuilt as 8 data bits, no parity, one stop
                // bit, with 500 ms timeouts. This drops the constructor's settings for later
                // Connect calls. The rebuilt port is not opened, so this call returns false.
                port = new SerialPort(PortName, BaudRate);
                port.StopBits = StopBits.One;
                port.DataBits = 8;
                port.Parity = Parity.None;
                port.ReadTimeout = 500;
                port.WriteTimeout = 500;
                port.DataReceived += Port_DataReceived;
            }
            connected = port.IsOpen;
            return Connected;
        }

        void Port_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            List<byte> raw;
            if (closing) return;
            listening = true;
            // The 200 ms wait lets more of the reply arrive before reading starts. The loop then
            // keeps reading, pausing 50 ms between reads, until no bytes remain.
            Thread.Sleep(200);
            raw = new List<byte>();
            try
            {
                while (port != null && port.IsOpen && port.BytesToRead > 0)
                {
                    var buffer = new byte[port.BytesToRead];
                    var n = port.Read(buffer, 0, buffer.Length);
                    raw.AddRange(buffer);
                    System.Threading.Thread.Sleep(50);
                }
                if (raw.Count > 0)
                {
                    // Trim removes the outer whitespace and Replace removes inner newlines. Where
                    // NewLine is "\r\n", "A\r\nB\r\n" becomes "AB".
                    fireDataReceived(Encoding.ASCII.GetString(raw.ToArray()).Trim().Replace(Environment.NewLine, ""));
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("DataReceived Exception " + ex.Message, ErrorLogTag);
            }
            finally
            {
                listening = false;
            }
        }

        public override bool DisConnect()
        {
            bool b = false;
            try
            {
                if (port != null)
                {
                    // Setting closing stops new handler runs, and the loop then waits for a
                    // running handler to clear listening. DoEvents keeps the UI thread responsive
                    // during the wait.
                    closing = true;
                    while (listening)
                    {
                        System.Windows.Forms.Application.DoEvents();
                    }
                    if (port.IsOpen)
                        port.Close();
                    closing = false;
                    connected = port.IsOpen;
                    b = !port.IsOpen;
                }
                else
                {
                    b = true;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("SerialPort.Close Exception:" + ex.ToString(), ErrorLogTag);
                b = false;
            }
            return b;
        }

        public override void TPDataSend(string sendCom)
        {
            byte[] sendCom2;
            try
            {
                if (port != null && port.IsOpen)
                {
                    // The text is sent as-is with no terminator added. The 30 ms pause spaces out
                    // back-to-back commands.
                    sendCom2 = Encoding.ASCII.GetBytes(sendCom);
                    port.Write(sendCom2, 0, sendCom2.Length);
                    System.Threading.Thread.Sleep(30);
                }
                else
                {
                    Console.WriteLine("serialport is not open when the command is executed", ErrorLogTag);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("serialport.Write Exception: " + ex.Message, ErrorLogTag);
            }
        }

        public override string ToString()
        {
            // For example, this returns "COM3 9600 baud.".
            return string.Format("{0} {1} baud.", port.PortName, port.BaudRate);
        }
    }
}
