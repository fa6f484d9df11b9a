/*
 * Wraps a VISA message-based session behind the port operator interface. The base class opens the
 * session through a short-lived resource manager and routes writes and reads to the session's raw
 * or formatted I/O. The USB, GPIB and LAN operators only hand their address to the base. The
 * serial operator stores its line settings and applies them after the base has opened the session.
 * Reads and writes use the session directly, so Open must come first. After Close the session is
 * null again and Open can open it anew.
 */
using Ivi.Visa;
using NationalInstruments.Visa;

namespace VenderScriptLib.SCPI
{
    /// <summary>
    /// One VISA session per address: Open opens it once, Close ends it. Reads that time out give
    /// an empty result.
    /// </summary>
    abstract class PortOperatorBase : IPortOperator
    {
        /// <summary>
        /// This is null while closed, and IsPortOpen reports exactly that.
        /// </summary>
        private MessageBasedSession session;

        protected PortOperatorBase(string address)
        {
            this.Address = address;
        }

        /// <summary>
        /// VISA resource name
        /// </summary>
        public string Address { get; private set; }

        public bool IsPortOpen { get { return session != null; } }

        protected MessageBasedSession Session { get { return session; } }

        /// <summary>
        /// Throws VisaException when the resource cannot be opened.
        /// </summary>
        public virtual void Open()
        {
            // A repeat call keeps the current session and does not reopen it.
            if (session != null)
                return;
            // The manager is only needed to open the session and is disposed right after.
            using (ResourceManager resourceManager = new ResourceManager())
            {
                session = resourceManager.Open(Address);
            }
        }

        public void Close()
        {
            if (session == null)
                return;
            // Setting the field to null after disposing makes IsPortOpen false and turns a second
            // Close into a no-op.
            session.Dispose();
            session = null;
        }

        public void Write(string command)
        {
            // Raw writes send the text as given, with no line end added. WriteLine uses formatted
            // I/O, which ends the command with a line end.
            session.RawIO.Write(command);
        }

        public void Write(byte[] buffer)
        {
            session.RawIO.Write(buffer);
        }

        public void WriteLine(string command)
        {
            session.FormattedIO.WriteLine(command);
        }

        public byte[] ReadBytes(long count)
        {
            try
            {
                // A timeout gives an empty array, so callers cannot tell a timeout from a reply
                // with no data.
                return session.RawIO.Read(count);
            }
            catch (IOTimeoutException)
            {
                return new byte[0];
            }
        }

        public byte[] ReadBytes()
        {
            try
            {
                return session.RawIO.Read();
            }
            catch (IOTimeoutException)
            {
                return new byte[0];
            }
        }

        public string ReadLine()
        {
            try
            {
                // A timeout gives "", the same result as an empty line.
                return session.FormattedIO.ReadLine();
            }
            catch (IOTimeoutException)
            {
                return "";
            }
        }

        public string Read()
        {
            return ReadLine();
        }
    }

    partial class RS232PortOperator
    {
        private int baudRate;
        private SerialParity parity;
        private SerialStopBitsMode stopBits;
        private int dataBits;

        /// <summary>
        /// The line settings are only stored here and take effect when Open runs.
        /// </summary>
        public RS232PortOperator(string address, int baudRate, SerialParity parity, SerialStopBitsMode stopBits, int dataBits) : base(address)
        {
            this.baudRate = baudRate;
            this.parity = parity;
            this.stopBits = stopBits;
            this.dataBits = dataBits;
        }

        /// <summary>
        /// Opens the session and applies the line settings to it.
        /// </summary>
        public override void Open()
        {
            // Base.Open returns early on an open session, so calling Open again reapplies these
            // settings to the same session.
            base.Open();
            serialSession = Session;
            SerialSession.BaudRate = baudRate;
            SerialSession.Parity = parity;
            SerialSession.StopBits = stopBits;
            // The VISA property is a short, so dataBits is narrowed here.
            SerialSession.DataBits = (short)dataBits;
        }
    }

    partial class USBPortOperator
    {
        public USBPortOperator(string address) : base(address)
        {
        }
    }

    partial class GPIBPortOperator
    {
        public GPIBPortOperator(string address) : base(address)
        {
        }
    }

    partial class LANPortOperator
    {
        public LANPortOperator(string address) : base(address)
        {
        }
    }
}
