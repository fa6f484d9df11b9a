/*
 * Exercises ScpiCmdFileInfo directly. The tests check how CommunicationMode builds a LAN, VISA or
 * serial transport from the stored settings and which image the info reports, how Save writes an
 * XML command file into its project folder, and how Run and Stop poll measurement queries on a
 * background thread. A PtyPair provides a serial port, and ScpiInstrument provides a local TCP
 * instrument.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Threading;
using Ivi.Visa;
using SmartCore;
using SmartFrameWork;
using VenderScriptLib.SCPI;
using VenderScriptLib.Tests.Support;
using Xunit;

namespace VenderScriptLib.Tests.SCPI
{
    public class ScpiCmdFileInfoTests
    {
        [Fact]
        public void CommunicationModeBuildsTheTransportFromTheStoredSettings()
        {
            var info = new ScpiCmdFileInfo { IPAddress = "127.0.0.1", SocketPort = 5025 };
            info.CommunicationMode = CommunicationMode.LAN;
            // Setting CommunicationMode builds the driver's transport from the address and port
            // set before it.
            Assert.IsType<TCPTransportLayer>(info.ProtocolDriver.TP);
            info.SocketPort = 5026;                                    // reaches the live transport
            // The TCP transport prints as host:port, so the new port shows without setting the
            // mode again.
            Assert.Equal("127.0.0.1:5026", info.ProtocolDriver.TP.ToString());
            Assert.Equal("SCPI.bmp", info.Image);

            // A TCPIP VISA resource keeps the plain SCPI image; the ASRL resource below switches
            // it.
            info.ResourceName = "TCPIP0::127.0.0.1::5025::SOCKET";
            info.CommunicationMode = CommunicationMode.VISA;
            Assert.Equal(info.ResourceName, ((VisaTransportLayer)info.ProtocolDriver.TP).ResourceName);
            Assert.Equal("SCPI.bmp", info.Image);

            using (var pair = new PtyPair())
            {
                // An ASRL resource names the pty's serial port; the transport stays VISA, but the
                // image becomes SCPI_com.
                info.ResourceName = "ASRL" + pair.PortName + "::INSTR";
                info.CommunicationMode = CommunicationMode.VISA;
                Assert.IsType<VisaTransportLayer>(info.ProtocolDriver.TP);
                Assert.Equal("SCPI_com.bmp", info.Image);

                info.Rs232Port = pair.PortName;
                info.Rs232Baudrate = 9600;
                info.Parity = SerialParity.Even;
                info.StopBits = SerialStopBitsMode.Two;
                // Serial mode copies port, baud rate, parity and stop bits onto a SerialPort; data
                // bits come out as 8 without being set here.
                info.CommunicationMode = CommunicationMode.Serial;
                SerialPort port = ((SerialTransportLayer)info.ProtocolDriver.TP).SerialPort;
                Assert.Equal(new object[] { pair.PortName, 9600, Parity.Even, StopBits.Two, 8 },
                    new object[] { port.PortName, port.BaudRate, port.Parity, port.StopBits, port.DataBits });
                Assert.Equal("SCPI_com.bmp", info.Image);

                Assert.True(info.ProtocolDriver.Connect());
                // ReadAvailable returns everything written since Connect, so Connect's own line
                // appears before the command.
                info.ProtocolDriver.Write("*RST", "");
                // Mono never raises DataReceived, so the serial transport sends but does not receive.
                Assert.Equal("\n*RST\n", Encoding.ASCII.GetString(pair.ReadAvailable()));
                Assert.True(info.ProtocolDriver.DisConnect());
            }
        }

        [Fact]
        public void SaveWritesTheCommandFileThatXmlParserOpens()
        {
            // A unique temp directory serves as the project root, so Save has a real folder to
            // write into.
            string dir = Path.Combine(Path.GetTempPath(), "scpi" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                var project = new ProjectInfo(dir);
                var folder = new ScpiCmdFolderInfo();
                project.Add(folder);
                var info = new ScpiCmdFileInfo { Text = "psu", Name = "psu.scpi.cs" };
                // Adding the file to a folder of a project gives Save its location; the file is
                // written under the info's Name, as the Open path below shows.
                Assert.True(folder.Add(info));
                info.ScpiCmdFile.CmdElements.Add(new ScpiCmdEle("set", false) { Root = "SOUR", Cmd = "VOLT", Parmeter = "5" });
                info.ScpiCmdFile.MeasureElements.Add(new ScpiMeasureElement { Name = "v", Unit = "V", Index = 4, Value = 1.5 });
                info.ScpiMeasureCmd = new List<ScpiCmd> { new ScpiCmd { Cmd = "MEAS:VOLT?", Description = "volt" } };
                info.B_StartWithColon = true;
                info.Save();

                ScpiCmdFile file = new XMLParser<ScpiCmdFile>().Open(Path.Combine(dir, "psu.scpi.cs"));
                ScpiCmdEle cmd = Assert.Single(file.CmdElements);
                // The element was built with the colon flag off, yet the saved Value starts with a
                // colon, so the info's B_StartWithColon, set later, reaches it when saved.
                Assert.Equal(new object[] { "set", "SOUR", "VOLT", "5", ":SOUR VOLT:5" }, new object[] { cmd.Name, cmd.Root, cmd.Cmd, cmd.Parmeter, cmd.Value });
                ScpiMeasureElement meas = Assert.Single(file.MeasureElements);
                Assert.Equal(new object[] { "v", "V", 4, 1.5 }, new object[] { meas.Name, meas.Unit, meas.Index, meas.Value });
                Assert.Equal("MEAS:VOLT?", Assert.Single(file.ScpiMeasureCmd).Cmd);
                Assert.True(file.B_StartWithColon);
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void RunPollsTheRepliesIntoTheMeasureElementsUntilStop()
        {
            // MEAS:VOLT? gets two tokens and MEAS:CURR? one; any other command gets no reply.
            var replies = new Dictionary<string, string> { { "MEAS:VOLT?", "1.5 abc" }, { "MEAS:CURR?", "3" } };
            using (var instrument = new ScpiInstrument(cmd => replies.ContainsKey(cmd) ? replies[cmd] : null))
            {
                var info = new ScpiCmdFileInfo { IPAddress = "127.0.0.1", SocketPort = instrument.Port, IntervalMilliseconds = 50 };
                info.CommunicationMode = CommunicationMode.LAN;
                var volt = new ScpiMeasureElement { Name = "volt", Index = 1, Value = 0.0 };
                var power = new ScpiMeasureElement { Name = "power", Index = 2, Value = 7.0 };
                var curr = new ScpiMeasureElement { Name = "curr", Index = 3, Value = 0.0 };
                info.ScpiCmdFile.MeasureElements.AddRange(new[] { curr, power, volt });   // Run orders them by Index
                info.ScpiMeasureCmd = new List<ScpiCmd> { new ScpiCmd { Cmd = "MEAS:VOLT?" }, new ScpiCmd { Cmd = "MEAS:CURR?" } };

                info.Run();                                            // not connected: nothing starts
                Assert.False(info.MeasurementThreadRunning);
                Assert.True(info.ProtocolDriver.Connect());
                info.Run();
                Assert.True(info.MeasurementThreadRunning);
                // curr takes the third token, so its value reaching 3.0 means a whole round of
                // replies has been parsed (up to 200 × 50 ms).
                for (int i = 0; i < 200 && !3.0.Equals(curr.Value); i++) Thread.Sleep(50);
                info.Stop();
                Assert.False(info.MeasurementThreadRunning);
                // Tokens "1.5", "abc", "3" go to the elements in Index order; "abc" keeps the old value.
                Assert.Equal(new object[] { 1.5, 7.0, 3.0 }, new[] { volt.Value, power.Value, curr.Value });
                Assert.True(info.ProtocolDriver.DisConnect());
            }
        }

        [Fact]
        public void StopAfterTheLinkDroppedWhilePollingLetsRunPollAgainOnTheNextLink()
        {
            // The two instruments reply differently, which shows which link a poll reached.
            using (var first = new ScpiInstrument(cmd => "1.5"))
            using (var second = new ScpiInstrument(cmd => "2.5"))
            {
                var info = new ScpiCmdFileInfo { IPAddress = "127.0.0.1", SocketPort = first.Port, IntervalMilliseconds = 50 };
                info.CommunicationMode = CommunicationMode.LAN;
                var volt = new ScpiMeasureElement { Name = "volt", Index = 1, Value = 0.0 };
                info.ScpiCmdFile.MeasureElements.Add(volt);
                info.ScpiMeasureCmd = new List<ScpiCmd> { new ScpiCmd { Cmd = "MEAS:VOLT?" } };
                foreach (ScpiInstrument instrument in new[] { first, second })
                {
                    // SocketPort reaches the existing transport, so the same info and driver
                    // connect to the next instrument.
                    info.SocketPort = instrument.Port;
                    Assert.True(info.ProtocolDriver.Connect());
                    info.Run();
                    // A value of 2.5 can only come from the second instrument, so reaching it
                    // shows polling restarted on the new link.
                    double expected = instrument == first ? 1.5 : 2.5;
                    for (int i = 0; i < 200 && !expected.Equals(volt.Value); i++) Thread.Sleep(50);
                    Assert.Equal(expected, volt.Value);
                    Assert.True(info.ProtocolDriver.DisConnect());     // the link drops while polling
                    // Stop after the drop must still leave the thread ended; otherwise Run on the
                    // next link would not start polling again.
                    info.Stop();
                    Assert.False(info.MeasurementThreadRunning);
                }
            }
        }
    }
}
