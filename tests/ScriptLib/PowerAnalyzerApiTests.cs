/*
 * Tests the power analyzer API against local TCP endpoints that play the instrument. The first
 * test goes through PowerAnalyzerApi to a scripted instrument. The second drives ProtocolDriver
 * directly with a hand-run listener, so the test controls when each reply arrives. The third
 * checks that Init refuses bad ports.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using PowerAnalyzer;
using ScriptLib;
using VenderScriptLib.Tests.Support;
using Xunit;

namespace VenderScriptLib.Tests.ScriptLib
{
    public class PowerAnalyzerApiTests
    {
        [Fact]
        public void InitQueryAndDisconnectTalkToTheAnalyzerOverTcp()
        {
            // The instrument answers only this one query; every other line, including the empty
            // one Connect sends, gets no reply.
            using (var analyzer = new ScpiInstrument(command => command == ":NUMeric:NORMal:VALue? 1" ? "231.5" : null))
            {
                var api = new PowerAnalyzerApi();
                Assert.True(api.PaInit("127.0.0.1", analyzer.Port.ToString()));
                Assert.Equal("231.5", api.PaSendCommand(":NUMeric:NORMal:VALue? 1"));
                Assert.True(api.PaDisconnect());
                // Connect sends an empty line first; the connection is closed on disconnect.
                Assert.Equal(new[] { "", ":NUMeric:NORMal:VALue? 1" }, analyzer.ReceivedUntilClosed());
            }
        }

        [Fact]
        public void AReplySplitAcrossSegmentsIsReadWholeAndEmptyFieldsAreSkipped()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var driver = new ProtocolDriver { IPAddress = "127.0.0.1", Port = ((IPEndPoint)listener.LocalEndpoint).Port, TransportLayerType = TransportLayerType.Ethernet };
            Assert.True(driver.Connect());
            using (TcpClient analyzer = listener.AcceptTcpClient())
            using (var reader = new StreamReader(analyzer.GetStream()))
            {
                NetworkStream stream = analyzer.GetStream();
                // Writes raw ASCII with no line ending, so the test decides where a reply ends.
                void Send(string text) => stream.Write(Encoding.ASCII.GetBytes(text), 0, text.Length);
                // The empty line the driver sends on Connect must be consumed before the query can
                // be read.
                Assert.Equal("", reader.ReadLine());

                Task<string> value = Task.Run(() => driver.SendCommand(":NUMeric:NORMal:VALue? 1"));
                Assert.Equal(":NUMeric:NORMal:VALue? 1", reader.ReadLine());
                Send("231");
                // The pause makes the reply arrive in two pieces; the driver still returns 231.5,
                // so it keeps reading until the CRLF.
                Thread.Sleep(200);
                Send(".5\r\n");
                Assert.Equal("231.5", value.Result);

                Task<Dictionary<string, string>> values = Task.Run(() => driver.GetDicResult(":MEASure?"));
                Assert.Equal(":MEASure?", reader.ReadLine());
                // Fields split on ';' with the name between colons: ':U:231.5' gives U = 231.5,
                // and the empty field between the two semicolons is dropped.
                Send(":U:231.5;;:I:1.2;\r\n");
                Assert.Equal(new Dictionary<string, string> { { "U", "231.5" }, { "I", "1.2" } }, values.Result);
                Assert.True(driver.DisConnect());
            }
            listener.Stop();
        }

        [Fact]
        public void InitRefusesANonNumericPortAndAnUnreachableAnalyzer()
        {
            var api = new PowerAnalyzerApi();
            Assert.False(api.PaInit("127.0.0.1", "port"));
            // ClosedPort returns a port whose listener has already stopped, so the connect attempt
            // is refused.
            Assert.False(api.PaInit("127.0.0.1", ScpiInstrument.ClosedPort()));
        }
    }
}
