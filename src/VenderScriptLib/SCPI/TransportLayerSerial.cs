/*
 * Implements the transport over a serial port: public fields configure it, Connect builds and
 * opens it with event handlers attached, and DisConnect detaches them, closes it and clears the
 * reference. Incoming bytes are forwarded as strings through fireDataReceived; Connect must run
 * before TPDataSend or DisConnect, which use the port.
 */
using System.IO.Ports;

namespace VenderScriptLib.SCPI
{
    public class TransportLayerSerial:TransportLayer
    {
        /// <summary>
        /// Upper bound on bytes taken per read in the non-Eof branch.
        /// </summary>
        public int bufferSize = 1024;
        public string port;
        public int baudrate;
        public Parity parity = Parity.None;
        public StopBits stopBits = StopBits.One;
        public int dataBits = 8;
        public Handshake handShake = Handshake.None;

        public int sleepTime = 0;

        SerialPort _serialPort;

        public override bool Connect()
        {
            _serialPort = new SerialPort(port, baudrate, parity, dataBits, stopBits);
            
            _serialPort.DataReceived +=_serialPort_DataReceived;
            _serialPort.ErrorReceived += _serialPort_ErrorReceived;
            _serialPort.PinChanged += _serialPort_PinChanged;
            _serialPort.Open();

            // Set only after Open returns, so an Open that throws leaves connected false.
            connected = true;
            return Connected;
        }

        public override bool DisConnect()
        {
            _serialPort.DataReceived -= _serialPort_DataReceived;
            _serialPort.ErrorReceived -= _serialPort_ErrorReceived;
            _serialPort.PinChanged -= _serialPort_PinChanged;
            _serialPort.Close();

            _serialPort = null;
            connected = false;

            return !Connected;
        }

        private void _serialPort_PinChanged(object sender, SerialPinChangedEventArgs e)
        {
            
        }

        private void _serialPort_ErrorReceived(object sender, SerialErrorReceivedEventArgs e)
        {
            
        }

        /// <summary>
        /// An Eof event reads up to the terminator mark, which ReadTo consumes but leaves out of
        /// the result; other events read at most bufferSize available bytes and decode only the
        /// count read, so 20 bytes in a 1024 buffer yield a 20-byte string.
        /// </summary>
        private void _serialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            if (e.EventType == SerialData.Eof)
            {
                string msg = _serialPort.ReadTo(DeviceSCPIInterface.NO_DATA_TERMINATOR_MARK);
                fireDataReceived(msg);
            }
            else
            {
                var buffer = new byte[bufferSize];
                int read = _serialPort.Read(buffer, 0, bufferSize);
                fireDataReceived(System.Text.Encoding.Default.GetString(buffer, 0, read));
            }
            
        }


        public override void TPDataSend(string cmd)
        {
            _serialPort.Write(cmd);
        }
    }
}
