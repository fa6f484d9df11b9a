/*
 * Represents one SCPI instrument entry in a project. It stores connection settings for TCP, serial
 * or VISA links, builds a matching ScpiProtocolDriver from them, and keeps the instrument's
 * command file. Validate loads that command file from FullName and registers it with the project's
 * ScpiDataManager under Text, Save writes it back, and Remove unregisters it. Run starts a
 * background thread that, every IntervalMilliseconds, sends each measure command, splits the
 * replies into numbers and writes them by position into the file's MeasureElements. Stop clears
 * the running flag and joins that thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text.RegularExpressions;

using System.Threading;
using System.Xml.Serialization;

using Ivi.Visa;
using SmartFrameWork;
using SmartCore;
using SmartFrameWork.Helper;
using SmartFrameWork.Utils;

namespace VenderScriptLib.SCPI
{
    [Serializable]
    [XmlInclude(typeof(ScpiCmd))]
    public class ScpiCmdFileInfo : FileInfo, IModule, ISelectable
    {
        /// <summary>
        /// Until CommunicationMode is assigned, this is a driver built with no transport arguments.
        /// The mode setter replaces the object, so code holding the old driver keeps talking to the
        /// old transport.
        /// </summary>
        private ScpiProtocolDriver driver = new ScpiProtocolDriver();
        private int m_nIntervalMilliseconds;
        private string m_strResourceName = "";
        private string com = "COM1";
        private int baudrate = 19200;
        public SerialParity parity = SerialParity.None;
        private SerialStopBitsMode stopBits = default(SerialStopBitsMode);
        private int dataBits = 8;
        private string ipAddress = "127.0.0.1";
        private int port = 30000;
        private bool b_print = false;
        private bool b_colon = false;
        private CommunicationMode mode = CommunicationMode.LAN;
        private ScpiCmdFile file = new ScpiCmdFile();
        /// <summary>
        /// Run reuses this thread object while it is not null; only Stop resets it to null.
        /// </summary>
        private Thread readMeasurementThread;
        /// <summary>
        /// Read by the worker's loop condition; Run sets it and Stop clears it.
        /// </summary>
        private bool readMeasurementThreadRunning = false;
        /// <summary>
        /// Taken only in AddPoint, so one full cycle of commands and replies is never interleaved
        /// with another AddPoint call.
        /// </summary>
        private readonly object sync = new object();
        public ScpiCmdFileInfo()
        {
            Text = "GPIB show name";
            Name = "SCPI over Lan";
            Image = "SCPI.bmp";
            // Default polling period for ReadLoop, in milliseconds.
            IntervalMilliseconds = 100;
        }
        [Browsable(false)]
        [XmlIgnore]
        public ScpiProtocolDriver ProtocolDriver
        {
            get { return driver; }
            set { driver = value; }
        }

        [Group("Engine Settings")]
        public int IntervalMilliseconds { get => m_nIntervalMilliseconds;  set => m_nIntervalMilliseconds = value; }
        [Group("Engine Settings")]
        [XmlIgnore]
        public List<ScpiCmd> ScpiMeasureCmd
        {
            set 
            {
                // With no command file, an assigned list is dropped and the getter hands back a
                // fresh empty list, so edits to that list are not kept.
                if (ScpiCmdFile == null)
                    return;
                ScpiCmdFile.ScpiMeasureCmd = value;
            }

            get 
            {
                if (ScpiCmdFile != null)
                    return ScpiCmdFile.ScpiMeasureCmd;
                else
                    return new List<ScpiCmd>();
            }
        }
        [Group("VISA Settings")]
        [Browsable(true)]
        public string ResourceName
        {
            get { return m_strResourceName; }
            set
            {
                // The value is always stored, but it reaches the live driver only when the current
                // transport is a VisaTransportLayer. Otherwise it is used when CommunicationMode
                // next builds a driver.
                m_strResourceName = value;
                if (driver == null || !(driver.TP is VisaTransportLayer))
                    return;
                ((VisaTransportLayer)driver.TP).ResourceName = m_strResourceName;
            }
        }
        [Group("COM Settings")]
        [Text("Port")]
        [Browsable(true)]
        public string Rs232Port
        {
            get { return com; }
            set
            {
                // Same rule as ResourceName: pushed live only to a SerialTransportLayer, otherwise
                // picked up on the next mode change.
                com = value;
                if (driver == null || !(driver.TP is SerialTransportLayer))
                    return;
                ((SerialTransportLayer)driver.TP).SerialPort.PortName = com;
            }
        }
        
        [Text("Baudrate")]
        [Group("COM Settings")]
        [Browsable(true)]
        public int Rs232Baudrate
        {
            get { return baudrate; }
            set
            {
                baudrate = value;
                if (driver == null || !(driver.TP is SerialTransportLayer))
                    return;
                ((SerialTransportLayer)driver.TP).SerialPort.BaudRate = baudrate;
            }
        }
        [Browsable(true)]
        [Group("COM Settings")]
        public SerialParity Parity
        {
            // Parity, StopBits and DataBits only store the value. They reach a transport only when
            // the CommunicationMode setter builds a new serial or ASRL VISA driver.
            get { return parity; }
            set { parity = value; }
        }
        [Browsable(true)]
        [Group("COM Settings")]
        public SerialStopBitsMode StopBits
        {
            get { return stopBits; }
            set { stopBits = value; }
        }
        [Browsable(true)]
        [Group("COM Settings")]
        public int DataBits
        {
            get { return dataBits; }
            set { dataBits = value; }
        }
        [Text("IP")]
        [Browsable(true)]
        [Group("Networking Settings")]
        public string IPAddress
        {
            get { return ipAddress; }
            set
            {
                // Pushed live only to a TCPTransportLayer; SocketPort below follows the same rule.
                ipAddress = value;
                if (driver == null || !(driver.TP is TCPTransportLayer))
                    return;
                ((TCPTransportLayer)driver.TP).IPAddress = ipAddress;
            }
        }
        [Group("Networking Settings")]
        [Browsable(true)]
        [Text("Port")]
        public int SocketPort
        {
            get { return port; }
            set
            {
                port = value;
                if (driver == null || !(driver.TP is TCPTransportLayer))
                    return;
                ((TCPTransportLayer)driver.TP).Port = port;
            }
        }
        [Group("Settings")]
        public bool B_Print
        {
            get { return b_print; }
            set
            {
                // Copied onto the current driver only; the CommunicationMode setter does not copy
                // it onto the driver it builds.
                b_print = value;
                if (driver == null)
                    return;
                driver.B_Print = b_print;
            }
        }
        [Group("Settings")]
        public bool B_StartWithColon
        {
            get { return b_colon; }
            set
            {
                // Mirrored onto whichever ScpiCmdFile object is current at the time of the call.
                b_colon = value;
                if (ScpiCmdFile == null)
                    return;
                ScpiCmdFile.B_StartWithColon = b_colon;
            }
        }

        [Group("Settings")]
        [Browsable(true)]
        public CommunicationMode CommunicationMode
        {
            get { return mode; }
            set
            {
                mode = value;
                // The new driver is built from the values already stored in the connection fields,
                // so those must be set before the mode for it to use them.
                ScpiSetPropertyVisibility(mode);
                if (mode == CommunicationMode.LAN)
                {
                    driver = new ScpiProtocolDriver(new TCPTransportLayer(IPAddress, SocketPort));
                    Image = "SCPI.bmp";
                }
                else if (mode == CommunicationMode.Serial)
                {
                    driver = new ScpiProtocolDriver(new SerialTransportLayer(Rs232Port, Rs232Baudrate, Parity, stopBits, dataBits));
                    Image = "SCPI_com.bmp";
                }
                else if (mode == CommunicationMode.VISA)
                {
                    // A VISA resource name containing "ASRL" is treated as a serial resource and
                    // gets the baud, parity, stop-bit and data-bit settings. Other names get a
                    // plain VISA transport, and the icon is picked by the bus named in the string.
                    // The icon stays unchanged if none of TCPIP, USB or GPIB matches.
                    if (ResourceName.Contains("ASRL"))
                    {
                        driver = new ScpiProtocolDriver(new VisaTransportLayer(ResourceName, Rs232Baudrate, Parity, stopBits, dataBits));
                        Image = "SCPI_com.bmp";
                    }
                    else
                    {
                        driver = new ScpiProtocolDriver(new VisaTransportLayer(ResourceName));
                        if (ResourceName.Contains("TCPIP"))
                            Image = "SCPI.bmp";
                        else if (ResourceName.Contains("USB"))
                            Image = "VISA.jpg";
                        else if (ResourceName.Contains("GPIB"))
                            Image = "VISA.jpg";
                    }
                }
            }
        }
        [XmlIgnore]
        [Browsable(false)]
        public ScpiCmdFile ScpiCmdFile
        {
            get { return file; }
            set { file = value; }
        }
        private void ScpiSetPropertyVisibility(CommunicationMode mode)
        {
            PropertyHelper.SetPropertyVisibility(this, "Rs232Port", mode == CommunicationMode.Serial);
            PropertyHelper.SetPropertyVisibility(this, "Rs232Baudrate", mode == CommunicationMode.Serial);
            // Because && binds tighter than ||, this reads Serial || (VISA && ASRL), so
            // serial-only options also appear for ASRL VISA resources.
            PropertyHelper.SetPropertyVisibility(this, "B_StartWithColon", mode == CommunicationMode.Serial || mode == CommunicationMode.VISA && ResourceName.Contains("ASRL"));
            PropertyHelper.SetPropertyVisibility(this, "B_Print", mode == CommunicationMode.Serial || mode == CommunicationMode.VISA && ResourceName.Contains("ASRL"));
            PropertyHelper.SetPropertyVisibility(this, "Parity", mode == CommunicationMode.Serial || mode == CommunicationMode.VISA && ResourceName.Contains("ASRL"));
            PropertyHelper.SetPropertyVisibility(this, "DataBits", mode == CommunicationMode.Serial || mode == CommunicationMode.VISA && ResourceName.Contains("ASRL"));
            PropertyHelper.SetPropertyVisibility(this, "IPAddress", mode == CommunicationMode.LAN);
            PropertyHelper.SetPropertyVisibility(this, "SocketPort", mode == CommunicationMode.LAN);
        }
        public override string ToString()
        {
            return string.Format("{0} - {1}", Name, driver.TP.ToString());
        }
        [Browsable(false)]
        [XmlIgnore]
        public override bool Removable
        {
            get
            {
                return true;
            }
        }

        public override void Save()
        {
            // The project entry is saved first, then the command file is written as XML to this
            // entry's FullName, and property visibility is reapplied for the current mode.
            base.Save();
            new XMLParser<ScpiCmdFile>().Save(FullName, ScpiCmdFile);
            ScpiSetPropertyVisibility(CommunicationMode);
        }

        public override void Remove()
        {
            base.Remove();
            // Unregisters the model under Text, the same key Validate used with AddModel. Removal
            // expects Root to be a ProjectInfo whose repository holds a ScpiDataManager.
            if (this.ScpiCmdFile == null)
                return;
            ProjectInfo root = Root as ProjectInfo;
            ScpiDataManager manager = ((Repository)root.Repository).Managers[ScpiDataManager.TYPE] as ScpiDataManager;
            manager.RemoveModel(Text);
        }
        public override void Validate()
        {
            base.Validate();
            // Throws if the entry is not under a ProjectInfo. It creates the ScpiDataManager on
            // first use so that later lookups by ScpiDataManager.TYPE find it.
            ProjectInfo prj = Root as ProjectInfo;
            if (prj == null)
            {
                throw new Exception("This object isn't in project!!.");
            }
            if (!((Repository)prj.Repository).Managers.ContainsKey(ScpiDataManager.TYPE))
            {
                ((Repository)prj.Repository).Managers.Add(ScpiDataManager.TYPE, new ScpiDataManager());
            }

            try
            {
                // An existing file is parsed and registered under Text, while a missing one gets a
                // new empty command file that is not registered. Errors are shown in a dialog and
                // not rethrown, so if parsing fails the previous ScpiCmdFile stays in place.
                if (System.IO.File.Exists(FullName))
                {
                    XMLParser<ScpiCmdFile> parser = new XMLParser<ScpiCmdFile>();
                    this.ScpiCmdFile = parser.Open(FullName);
                    ScpiDataManager manager = ((Repository)prj.Repository).Managers[ScpiDataManager.TYPE] as ScpiDataManager;
                    manager.AddModel(Text, ScpiCmdFile);
                }
                else
                {
                    this.ScpiCmdFile = new ScpiCmdFile();
                }
            }
            catch (Exception ex)
            {
                DialogUtils.ShowError("Error", ex);
            }
        }

        public bool MeasurementThreadRunning
        {
            get { return readMeasurementThreadRunning; }
        }
        private void AddPoint()
        {
            if (this.ScpiCmdFile == null || this.ScpiCmdFile.MeasureElements == null || ScpiMeasureCmd == null)
                return;
            // Monitor.Enter with lockTaken is the expanded form of a lock block; the finally exits
            // only when the lock was actually acquired.
            object obj = this.sync;
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(obj, ref lockTaken);
                string replies = "";
                // Each reply is followed by a newline so that replies from separate commands never
                // run together into one token.
                foreach (ScpiCmd scpiCmd in this.ScpiMeasureCmd)
                    replies = replies + this.ProtocolDriver.Read(scpiCmd.Cmd, "") + "\n";
                // Tokens are mapped to MeasureElements by position, in the Index order that Run
                // sorted them into. Example: replies "1.5 2.0" and "3" give tokens 1.5, 2.0 and 3
                // for the first three elements. With only two elements the 3 is dropped, and with
                // four the fourth keeps its previous value.
                string[] tokens = replies.Trim().Split(new string[2]
                {
          " ",
          "\n"
                }, StringSplitOptions.RemoveEmptyEntries);
                for (int index = 0; index < Math.Min(tokens.Length, this.ScpiCmdFile.MeasureElements.Count); index++)
                {
                    try
                    {
                        // A token that does not parse as a double leaves that element unchanged,
                        // and the loop moves on to the next one.
                        this.ScpiCmdFile.MeasureElements[index].Value = double.Parse(tokens[index]);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            finally
            {
                if (lockTaken)
                    System.Threading.Monitor.Exit(obj);
            }
        }
        private void ReadLoop()
        {
            if (ProtocolDriver == null || ProtocolDriver.TP == null)
                return;
            // Targets advance from the previous target rather than from the current time, so time
            // spent in AddPoint does not build up as drift. Example at 100 ms: targets are
            // start+100, start+200 and so on. If a poll ends at start+250, the start+200 target is
            // already past, so the next poll runs with no sleep.
            DateTime previousTarget = DateTime.Now;
            // Ends when the transport reports disconnected or Stop clears the flag; a pending
            // sleep and poll still complete first.
            while (ProtocolDriver.TP.Connected && readMeasurementThreadRunning)
            {
                DateTime nextTarget = previousTarget.AddMilliseconds(IntervalMilliseconds);
                TimeSpan timeSpan = nextTarget - DateTime.Now;
                if (timeSpan.Ticks > 0L)
                    Thread.Sleep((int)timeSpan.TotalMilliseconds);
                previousTarget = nextTarget;
                AddPoint();
            }
        }
        public void Run()
        {
            // Does nothing unless the transport is connected. The flag is set before the thread
            // starts so its loop condition already holds, and elements are sorted by Index so
            // reply tokens land in Index order. A thread object left from an earlier Run is reused
            // until Stop clears it, so Stop must run between two calls to Run.
            if (driver == null || driver.TP == null || !driver.TP.Connected)
                return;
            readMeasurementThreadRunning = true;
            ScpiCmdFile.MeasureElements.Sort((o1, o2) => o1.Index.CompareTo(o2.Index));
            if (readMeasurementThread == null)
            {
                readMeasurementThread = new Thread(new ThreadStart(ReadLoop));
            }
            readMeasurementThread.Start();
        }

        public void Stop()
        {
            // Stops the polling whether or not the link is still up, so a Run after a dropped
            // connection starts a new thread.
            if (driver == null || driver.TP == null)
                return;
            // Clearing the flag lets ReadLoop exit after its current sleep and poll. Join blocks
            // the caller until then, which can take up to one interval plus one poll.
            readMeasurementThreadRunning = false;
            if (readMeasurementThread != null)
            {
                readMeasurementThread.Join();
            }
            readMeasurementThread = null;
        }
    }
}
