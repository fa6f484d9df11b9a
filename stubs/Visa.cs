// Stand-in for VISA (Ivi.Visa and NationalInstruments.Visa), which no registry here serves.
// A small working replacement with only what the plug-in calls: ASRL resources open a real serial
// port, TCPIP resources a TCP socket; any other resource, or one with no instrument behind it,
// fails to open. Find lists the machine's serial ports and the TCPIP resources named in the
// VISA_TCPIP_RESOURCES environment variable (separated by ';').
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;

namespace Ivi.Visa
{
    public enum SerialParity
    {
        None = 0,
        Odd = 1,
        Even = 2,
        Mark = 3,
        Space = 4
    }

    /// <summary>One stop bit is the default value, as the plug-in's callers use default(...).</summary>
    public enum SerialStopBitsMode
    {
        One = 0,
        OneAndOneHalf = 1,
        Two = 2
    }

    [Flags]
    public enum SerialFlowControlModes
    {
        None = 0,
        XOnXOff = 1,
        RtsCts = 2,
        DtrDsr = 4
    }

    public class VisaException : Exception
    {
        public VisaException(string message) : base(message) { }

        public VisaException(string message, Exception inner) : base(message, inner) { }
    }

    /// <summary>No data arrived within the session's timeout.</summary>
    public class IOTimeoutException : VisaException
    {
        public IOTimeoutException(string message) : base(message) { }
    }
}

namespace NationalInstruments.Visa
{
    using Ivi.Visa;

    public class ResourceManager : IDisposable
    {
        /// <summary>Resources matching a VISA expression ('?' any character, '*' repeats the one before).</summary>
        public IEnumerable<string> Find(string pattern)
        {
            var resources = new List<string>();
            foreach (string port in SerialPort.GetPortNames())
            {
                Match com = Regex.Match(port, "^COM([0-9]+)$", RegexOptions.IgnoreCase);
                resources.Add("ASRL" + (com.Success ? com.Groups[1].Value : port) + "::INSTR");
            }
            string tcpip = Environment.GetEnvironmentVariable("VISA_TCPIP_RESOURCES") ?? "";
            foreach (string resource in tcpip.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                resources.Add(resource.Trim());
            }
            var expression = new StringBuilder("^");
            foreach (char c in pattern)
            {
                expression.Append(c == '?' ? "." : c == '*' ? "*" : Regex.Escape(c.ToString()));
            }
            Regex regex = new Regex(expression.Append("$").ToString(), RegexOptions.IgnoreCase);
            return resources.FindAll(r => regex.IsMatch(r));
        }

        /// <summary>
        /// ASRL&lt;n&gt;::INSTR opens COM&lt;n&gt;, ASRL&lt;device path&gt;::INSTR that device;
        /// TCPIP[n]::host::port::SOCKET and TCPIP[n]::host[::name]::INSTR (port 5025, the SCPI socket) a TCP connection.
        /// </summary>
        public MessageBasedSession Open(string resourceName)
        {
            Match asrl = Regex.Match(resourceName ?? "", "^ASRL(.+)::INSTR$", RegexOptions.IgnoreCase);
            Match socket = Regex.Match(resourceName ?? "", "^TCPIP[0-9]*::([^:]+)::([0-9]+)::SOCKET$", RegexOptions.IgnoreCase);
            Match instr = Regex.Match(resourceName ?? "", "^TCPIP[0-9]*::([^:]+)(::[^:]+)?::INSTR$", RegexOptions.IgnoreCase);
            try
            {
                if (asrl.Success)
                {
                    string port = asrl.Groups[1].Value;
                    return new SerialSession(Regex.IsMatch(port, "^[0-9]+$") ? "COM" + port : port);
                }
                if (socket.Success)
                {
                    return new TcpipSession(socket.Groups[1].Value, int.Parse(socket.Groups[2].Value));
                }
                if (instr.Success)
                {
                    return new TcpipSession(instr.Groups[1].Value, 5025);
                }
            }
            catch (Exception ex) when (!(ex is VisaException))
            {
                throw new VisaException("Insufficient location information or the resource is not present: " + resourceName, ex);
            }
            throw new VisaException("Invalid resource reference: " + resourceName);
        }

        public void Dispose()
        {
        }
    }

    /// <summary>A session to a message-based instrument: raw bytes and text lines ending in '\n'.</summary>
    public abstract class MessageBasedSession : IDisposable
    {
        protected MessageBasedSession()
        {
            RawIO = new MessageBasedRawIO(this);
            FormattedIO = new MessageBasedFormattedIO(this);
        }

        public int TimeoutMilliseconds { get; set; } = 2000;

        public MessageBasedRawIO RawIO { get; }

        public MessageBasedFormattedIO FormattedIO { get; }

        /// <summary>Bytes that have arrived and not been read.</summary>
        protected internal abstract int Available { get; }

        /// <summary>Waits up to TimeoutMilliseconds for one byte; IOTimeoutException when none comes.</summary>
        protected internal abstract byte ReadByte();

        protected internal abstract void WriteBytes(byte[] data);

        public abstract void Dispose();
    }

    public class MessageBasedRawIO
    {
        private readonly MessageBasedSession session;

        internal MessageBasedRawIO(MessageBasedSession session)
        {
            this.session = session;
        }

        public void Write(byte[] data)
        {
            session.WriteBytes(data);
        }

        public void Write(string data)
        {
            session.WriteBytes(Encoding.ASCII.GetBytes(data));
        }

        /// <summary>Exactly count bytes.</summary>
        public byte[] Read(long count)
        {
            byte[] data = new byte[count];
            for (long i = 0; i < count; i++)
            {
                data[i] = session.ReadByte();
            }
            return data;
        }

        /// <summary>Waits for the first byte, then takes what has arrived.</summary>
        public byte[] Read()
        {
            var data = new List<byte> { session.ReadByte() };
            while (session.Available > 0)
            {
                data.Add(session.ReadByte());
            }
            return data.ToArray();
        }
    }

    public class MessageBasedFormattedIO
    {
        private readonly MessageBasedSession session;

        internal MessageBasedFormattedIO(MessageBasedSession session)
        {
            this.session = session;
        }

        public void WriteLine(string data)
        {
            session.WriteBytes(Encoding.ASCII.GetBytes(data + "\n"));
        }

        /// <summary>Reads up to the '\n' terminator, which is not returned.</summary>
        public string ReadLine()
        {
            var data = new List<byte>();
            for (byte b = session.ReadByte(); b != (byte)'\n'; b = session.ReadByte())
            {
                data.Add(b);
            }
            return Encoding.ASCII.GetString(data.ToArray());
        }
    }

    public class SerialSession : MessageBasedSession
    {
        private readonly SerialPort port;

        internal SerialSession(string portName)
        {
            port = new SerialPort(portName, 9600, System.IO.Ports.Parity.None, 8, System.IO.Ports.StopBits.One);
            port.Open();
        }

        // The plug-in only sets the line settings, so they are write-only here.
        public int BaudRate { set => port.BaudRate = value; }

        public short DataBits { set => port.DataBits = value; }

        public SerialParity Parity { set => port.Parity = (System.IO.Ports.Parity)value; }

        public SerialStopBitsMode StopBits
        {
            set => port.StopBits = value == SerialStopBitsMode.Two ? System.IO.Ports.StopBits.Two : value == SerialStopBitsMode.OneAndOneHalf ? System.IO.Ports.StopBits.OnePointFive : System.IO.Ports.StopBits.One;
        }

        protected internal override int Available => port.BytesToRead;

        protected internal override byte ReadByte()
        {
            port.ReadTimeout = TimeoutMilliseconds;
            try
            {
                return (byte)port.ReadByte();
            }
            catch (TimeoutException)
            {
                throw new IOTimeoutException("Timeout expired before operation completed.");
            }
        }

        protected internal override void WriteBytes(byte[] data)
        {
            port.Write(data, 0, data.Length);
        }

        public override void Dispose()
        {
            port.Close();
        }
    }

    public class TcpipSession : MessageBasedSession
    {
        private readonly TcpClient client;

        internal TcpipSession(string host, int port)
        {
            client = new TcpClient();
            client.Connect(host, port);
        }

        protected internal override int Available => client.Available;

        protected internal override byte ReadByte()
        {
            byte[] one = new byte[1];
            client.Client.ReceiveTimeout = TimeoutMilliseconds;
            int n;
            try
            {
                n = client.Client.Receive(one);
            }
            catch (SocketException ex) when (ex.SocketErrorCode == SocketError.TimedOut || ex.SocketErrorCode == SocketError.WouldBlock)
            {
                throw new IOTimeoutException("Timeout expired before operation completed.");
            }
            if (n == 0)
            {
                throw new VisaException("The connection for the given session has been lost.");
            }
            return one[0];
        }

        protected internal override void WriteBytes(byte[] data)
        {
            client.GetStream().Write(data, 0, data.Length);
        }

        public override void Dispose()
        {
            client.Close();
        }
    }
}
