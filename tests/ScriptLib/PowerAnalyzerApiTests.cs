using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using ScriptLib;
using Xunit;

namespace VenderScriptLib.Tests.ScriptLib
{
    public class PowerAnalyzerApiTests
    {
        [Fact]
        public void InitQueryAndDisconnectTalkToTheAnalyzerOverTcp()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            var analyzer = Task.Run(() =>
            {
                using (TcpClient client = listener.AcceptTcpClient())
                using (var reader = new StreamReader(client.GetStream()))
                using (var writer = new StreamWriter(client.GetStream()) { AutoFlush = true })
                {
                    Assert.Equal("", reader.ReadLine());   // Connect sends an empty line
                    Assert.Equal(":NUMeric:NORMal:VALue? 1", reader.ReadLine());
                    writer.Write("231.5\r\n");
                    return reader.ReadLine();              // null once the api disconnects
                }
            });

            var api = new PowerAnalyzerApi();
            Assert.True(api.PaInit("127.0.0.1", port.ToString()));
            Assert.Equal("231.5", api.PaSendCommand(":NUMeric:NORMal:VALue? 1"));
            Assert.True(api.PaDisconnect());
            Assert.True(analyzer.Wait(5000));
            Assert.Null(analyzer.Result);
            listener.Stop();
        }

        [Fact]
        public void InitRefusesANonNumericPortAndAnUnreachableAnalyzer()
        {
            var api = new PowerAnalyzerApi();
            Assert.False(api.PaInit("127.0.0.1", "port"));

            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int closedPort = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            Assert.False(api.PaInit("127.0.0.1", closedPort));
        }
    }
}
