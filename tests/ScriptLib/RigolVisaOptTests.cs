/*
 * Checks the Rigol generator wrapper against a loopback listener named in the VISA_TCPIP_RESOURCES
 * variable. Open matches its argument against the listed resources, sends *IDN?, and keeps the
 * session only when a reply comes. The later calls are checked line by line on the listener's
 * side.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using ScriptLib;
using Xunit;

namespace VenderScriptLib.Tests.ScriptLib
{
    public class RigolVisaOptTests
    {
        [Fact]
        public void OpenFindsTheGeneratorAndSendsSquareWaveOutputAndQueries()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            Environment.SetEnvironmentVariable("VISA_TCPIP_RESOURCES", "TCPIP0::127.0.0.1::" + port + "::SOCKET");
            var rigol = new RigolVisaOpt();

            Assert.False(rigol.Open("192.0.2.1"));   // listed nowhere
            // A generator that does not answer *IDN? is not kept: the next Open asks again.
            var silent = System.Threading.Tasks.Task.Run(() => rigol.Open(port.ToString()));
            using (TcpClient mute = listener.AcceptTcpClient())
            {
                Assert.Equal("*IDN?", new StreamReader(mute.GetStream()).ReadLine());
                // The mute client is still connected here, so Open must give up on the missing
                // reply by itself.
                Assert.False(silent.Result);
            }
            var opened = System.Threading.Tasks.Task.Run(() => rigol.Open(port.ToString()));
            var accepted = listener.AcceptTcpClientAsync();
            Assert.True(accepted.Wait(5000));
            using (TcpClient generator = accepted.Result)
            using (var reader = new StreamReader(generator.GetStream()))
            using (var writer = new StreamWriter(generator.GetStream()) { AutoFlush = true, NewLine = "\n" })
            {
                // Bounds each ReadLine so that a missing command fails the test instead of hanging
                // it.
                generator.ReceiveTimeout = 5000;
                Assert.Equal("*IDN?", reader.ReadLine());
                writer.WriteLine("RIGOL,DG1022");
                Assert.True(opened.Result);

                // Frequency 0 sends nothing; 2000 sends the five lines below, the function first
                // and the levels last.
                rigol.SQUareSet(0, 0.5, 0.2, -0.2);   // frequency 0: nothing is sent
                rigol.SQUareSet(2000, 0.5, 0.2, -0.2);
                Assert.Equal(":SOUR1:FUNCtion SQUare", reader.ReadLine());
                Assert.Equal("SOUR1:APPL:SQU 2000", reader.ReadLine());
                Assert.Equal(":SOUR1:FUNCtion:SQUare:DCYCle 0.5", reader.ReadLine());
                Assert.Equal(":SOUR1:VOLTage:LEVel:IMMediate:HIGH 0.2", reader.ReadLine());
                Assert.Equal(":SOUR1:VOLTage:LEVel:IMMediate:LOW -0.2", reader.ReadLine());

                rigol.Output(true);
                Assert.Equal(":OUTP1 ON", reader.ReadLine());
                Assert.Equal("", rigol.Write("*RST"));
                Assert.Equal("*RST", reader.ReadLine());
                // The reply is queued before Write sends *IDN?, so Write returns it straight away;
                // *RST above came back empty.
                writer.WriteLine("RIGOL,DG1022");
                Assert.Equal("RIGOL,DG1022", rigol.Write("*IDN?"));
                Assert.Equal("*IDN?", reader.ReadLine());

                rigol.Release();
                // ReadLine returns null because Release closed the connection.
                Assert.Null(reader.ReadLine());
            }
            listener.Stop();
        }
    }
}
