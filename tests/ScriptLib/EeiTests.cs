/*
 * Tests EEI over real links. These are a VISA TCPIP socket resource reached through a local
 * TcpListener, a serial port on a pseudo-terminal pair, Modbus RTU, ADAM and IMD exchanges over
 * that serial link, and UDP sessions with a local peer. Device sides run as tasks that read one
 * request and then write a fixed reply, so each test checks both the frame EEI sent and the values
 * it decoded. The last test runs ScriptHost.exe under mono to check that a UDP socket left open by
 * a script does not keep the process alive.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using IronPython.Runtime;
using ScriptLib;
using VenderScriptLib.Tests.Support;
using Xunit;

namespace VenderScriptLib.Tests.ScriptLib
{
    public class EeiTests
    {
        /// <summary>
        /// Loops because Stream.Read may return fewer bytes than asked; a zero return means the
        /// peer closed, and it is reported as EndOfStreamException.
        /// </summary>
        private static byte[] Read(Stream stream, int count)
        {
            byte[] buffer = new byte[count];
            for (int read = 0; read < count; )
            {
                int n = stream.Read(buffer, read, count - read);
                if (n == 0) throw new EndOfStreamException();
                read += n;
            }
            return buffer;
        }

        [Fact]
        public void VisaResourceIsListedOpenedWrittenReadAndClosedOverTcp()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            string resource = "TCPIP0::127.0.0.1::" + ((IPEndPoint)listener.LocalEndpoint).Port + "::SOCKET";
            // The resource is published through VISA_TCPIP_RESOURCES so that the lan listing below
            // includes it.
            Environment.SetEnvironmentVariable("VISA_TCPIP_RESOURCES", resource);
            var eei = new EEI();

            Assert.Contains(resource, eei.EeiShowAvailableDevices("lan"));
            // Opening connects to the listener, so the accept below returns without waiting for a
            // client.
            Assert.True(eei.EeiVisaOpen(resource));
            using (TcpClient instrument = listener.AcceptTcpClient())
            {
                Stream stream = instrument.GetStream();
                // The read timeout keeps a write that never arrives from hanging the test.
                stream.ReadTimeout = 5000;
                eei.EeiVisaWrite("*IDN?\n", resource);
                Assert.Equal("*IDN?\n", Encoding.ASCII.GetString(Read(stream, 6)));
                stream.Write(Encoding.ASCII.GetBytes("DEV,1\n"), 0, 6);
                // The newline terminator is stripped from the string that is read.
                Assert.Equal("DEV,1", eei.EeiVisaReadString(resource));

                eei.EeiVisaWrite(new byte[] { 1, 2 }, resource);
                eei.EeiVisaWrite(new PythonList { 3, 4 }, resource);
                eei.EeiVisaWrite(new PythonList { 5, 300 }, resource);   // 300 is no byte: nothing sent
                eei.EeiVisaWrite(new byte[] { 6 }, resource);
                // The writes of 1,2, 3,4 and 6 arrive back to back; the rejected list leaves no
                // gap, so there are exactly five bytes.
                Assert.Equal(new byte[] { 1, 2, 3, 4, 6 }, Read(stream, 5));

                stream.Write(new byte[] { 7, 8, 9 }, 0, 3);
                // EeiVisaRead returns ints, one per byte read, for the count asked.
                Assert.Equal(new[] { 7, 8, 9 }, eei.EeiVisaRead(resource, 3));

                Assert.True(eei.EeiVisaClose(resource));
                // A zero-byte read shows that EeiVisaClose shut the socket.
                Assert.Equal(0, stream.Read(new byte[1], 0, 1));
            }
            listener.Stop();
        }

        [Fact]
        public void SerialPortSendsAndReadsWhatIsBuffered()
        {
            using (var pair = new PtyPair())
            {
                var eei = new EEI();
                eei.EeiSerialPortOpen(pair.PortName, 9600);
                eei.EeiSerialPortSend(pair.PortName, "AB\r");
                Assert.Equal("AB\r", Encoding.ASCII.GetString(pair.ReadBytes(3)));

                // Nothing is buffered yet, so the read returns "" at once instead of waiting.
                Assert.Equal("", eei.EeiSerialPortReadString(pair.PortName));
                pair.Write("xyz");
                string reply = "";
                // Polls for up to 5 s and appends each read, because the three bytes may arrive in
                // pieces.
                for (int i = 0; i < 50 && reply.Length < 3; i++)
                {
                    Thread.Sleep(100);
                    reply += eei.EeiSerialPortReadString(pair.PortName);
                }
                Assert.Equal("xyz", reply);
                eei.EeiSerialPortClose(pair.PortName);
            }
        }

        /// <summary>The device reads one request frame, then sends its reply.</summary>
        private static Task<byte[]> Slave(PtyPair pair, int requestLength, byte[] reply)
        {
            return Task.Run(() =>
            {
                // ReadBytes blocks until the whole request arrives, so the reply is sent only
                // after EEI has written its request.
                byte[] request = pair.ReadBytes(requestLength);
                pair.Write(reply);
                return request;
            });
        }

        [Fact]
        public void ModbusRtuReadFramesTheRequestAndDecodesOnlyAMatchingReply()
        {
            using (var pair = new PtyPair())
            {
                var eei = new EEI();
                eei.EeiSerialPortOpen(pair.PortName, 9600);

                Task<byte[]> slave = Slave(pair, 8, new byte[] { 0x01, 0x03, 0x04, 0x12, 0x34, 0x00, 0x05, 0x00, 0x00 });
                // The request asks slave 1, function 3, for 2 registers from address 0; the
                // reply's data bytes 12 34 and 00 05 become 0x1234 and 5.
                Assert.Equal(new[] { 0x1234, 5 }, eei.EeiModbusRTURead(1, 3, 0, 2, pair.PortName));
                // The frame is the six request bytes followed by two CRC bytes.
                Assert.Equal(new byte[] { 0x01, 0x03, 0x00, 0x00, 0x00, 0x02, 0xC4, 0x0B }, slave.Result);

                slave = Slave(pair, 8, new byte[] { 0x01, 0x03, 0x02, 0xFF, 0x9C, 0x00, 0x00 });
                // Read as a signed 16-bit register, 0xFF9C is -100, and the expected -1.0 is one
                // hundredth of that.
                Assert.Equal(-1.0, eei.EeiModbus_GetTemp(pair.PortName));
                // GetTemp reads one register from address 0 of slave 1.
                Assert.Equal(new byte[] { 0x01, 0x03, 0x00, 0x00, 0x00, 0x01, 0x84, 0x0A }, slave.Result);

                // Three registers asked, only 7 of the 11 reply bytes arrived in time: every value stays 0.
                slave = Slave(pair, 8, new byte[] { 0x01, 0x03, 0x06, 0x00, 0x01, 0x00, 0x02 });
                Assert.Equal(new[] { 0, 0, 0 }, eei.EeiModbusRTURead(1, 3, 0, 3, pair.PortName));

                // Byte count 4 where one register (2 bytes) was asked: every value stays 0.
                slave = Slave(pair, 8, new byte[] { 0x01, 0x03, 0x04, 0x12, 0x34, 0x00, 0x05, 0x00, 0x00 });
                Assert.Equal(new[] { 0 }, eei.EeiModbusRTURead(1, 3, 0, 1, pair.PortName));
                eei.EeiSerialPortClose(pair.PortName);
            }
        }

        [Fact]
        public void AdamInputsAreParsedFromTheReply()
        {
            using (var pair = new PtyPair())
            {
                var eei = new EEI();
                eei.EeiSerialPortOpen(pair.PortName, 9600);
                // The module receives the command #01\r exactly as given.
                Task<byte[]> module = Slave(pair, 4, Encoding.ASCII.GetBytes(">+01.234-02.500\r"));
                // Each input here is seven characters, a sign and six more: +01.234 gives 1.234
                // and -02.500 gives -2.5.
                Assert.Equal(new[] { 1.234, -2.5 }, eei.EeiAdamReadAllInputs(pair.PortName, "#01\r"));
                Assert.Equal("#01\r", Encoding.ASCII.GetString(module.Result));

                // A reply of seven characters holds no whole input after its '>': no inputs.
                module = Slave(pair, 4, Encoding.ASCII.GetBytes(">+01.23"));
                Assert.Null(eei.EeiAdamReadAllInputs(pair.PortName, "#01\r"));
                eei.EeiSerialPortClose(pair.PortName);
            }
        }

        [Fact]
        public void ImdStartsByARegisterWriteAndReadsItsResistances()
        {
            using (var pair = new PtyPair())
            {
                var eei = new EEI();
                eei.EeiSerialPortOpen(pair.PortName, 9600);
                // Start writes 1 to register 0 of slave 1 with function 6; the device echoes the
                // same frame, and EeiImdStart reports that as true.
                byte[] start = { 0x01, 0x06, 0x00, 0x00, 0x00, 0x01, 0x48, 0x0A };
                Task<byte[]> imd = Slave(pair, 8, start);
                Assert.True(eei.EeiImdStart(pair.PortName));
                Assert.Equal(start, imd.Result);

                imd = Slave(pair, 8, new byte[] { 0x01, 0x03, 0x04, 0x00, 0x64, 0x00, 0xC8, 0x00, 0x00 });
                // Two registers read from address 1 come back as 0x0064 and 0x00C8, that is, 100.0
                // and 200.0.
                Assert.Equal(new[] { 100.0, 200.0 }, eei.EeiImdRead(pair.PortName));
                Assert.Equal(new byte[] { 0x01, 0x03, 0x00, 0x01, 0x00, 0x02, 0x95, 0xCB }, imd.Result);

                // A stop that the device does not echo is reported as failed.
                imd = Slave(pair, 8, new byte[0]);
                Assert.False(eei.EeiImdStop(pair.PortName));
                // Stop writes 0 to the same register.
                Assert.Equal(new byte[] { 0x01, 0x06, 0x00, 0x00, 0x00, 0x00, 0x89, 0xCA }, imd.Result);
                eei.EeiSerialPortClose(pair.PortName);
            }
        }

        [Fact]
        public void UdpWritesToThePeerAndReadsItsLastDatagram()
        {
            using (var peer = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            {
                // A five-second receive timeout keeps a lost datagram from hanging the test.
                peer.Client.ReceiveTimeout = 5000;
                int peerPort = ((IPEndPoint)peer.Client.LocalEndPoint).Port;
                var eei = new EEI();
                // Receive fills in from with EEI's local endpoint, so the peer's reply goes to the
                // port EEI bound.
                var from = new IPEndPoint(IPAddress.Any, 0);
                // One session: open, write, get the peer's reply, close.
                void Session(string ping, string pong, string remote = "127.0.0.1")
                {
                    // Local port 0 lets the system pick EEI's port; the peer learns it from the
                    // datagram it receives.
                    Assert.True(eei.EeiUdpOpen(remote, peerPort, "127.0.0.1", 0));
                    eei.EeiUdpWrite(remote, ping);
                    Assert.Equal(ping, Encoding.ASCII.GetString(peer.Receive(ref from)));

                    peer.Send(Encoding.ASCII.GetBytes(pong), pong.Length, from);
                    string reply = null;
                    // Polls for up to 5 s because the reply arrives asynchronously; the read must
                    // end up equal to pong.
                    for (int i = 0; i < 50 && reply != pong; i++)
                    {
                        Thread.Sleep(100);
                        reply = eei.EeiUdpReadString(remote);
                    }
                    Assert.Equal(pong, reply);
                    eei.EeiUdpClose(remote);
                }

                Session("ping", "pong");
                // After a close, the remote is no longer known, so reading from it throws
                // KeyNotFoundException.
                Assert.Throws<KeyNotFoundException>(() => eei.EeiUdpReadString("127.0.0.1"));
                // A closed peer opens again as a new session.
                Session("ping2", "pong2");
                // The peer may be given by name.
                Session("ping3", "pong3", "localhost");
            }
        }

        [Fact]
        public void UdpLeftOpenByAScriptDoesNotKeepTheHostRunning()
        {
            string here = Path.GetDirectoryName(typeof(EeiTests).Assembly.Location);
            string script = Path.Combine(here, "udp-left-open.py");
            // The script opens a UDP socket and prints the result without closing the socket.
            File.WriteAllText(script, "print(EEI.EeiUdpOpen('127.0.0.1', 9, '127.0.0.1', 0))\n");
            var start = new System.Diagnostics.ProcessStartInfo("mono", $"ScriptHost.exe script \"{script}\"")
            {
                WorkingDirectory = here,
                UseShellExecute = false,
                RedirectStandardOutput = true,
            };
            using (System.Diagnostics.Process host = System.Diagnostics.Process.Start(start))
            {
                Task<string> output = host.StandardOutput.ReadToEndAsync();
                // Waits up to 30 s; a host still running by then is killed, so the test cannot
                // hang.
                bool exited = host.WaitForExit(30000);
                if (!exited) host.Kill();
                Assert.True(exited);
                // The printed True shows the open succeeded before the host exited.
                Assert.Contains("True", output.Result);
            }
        }
    }
}
