/*
 * Runs ScpiProtocolDriver over TCPTransportLayer against local listeners. The tests cover a normal
 * connect, write, read and disconnect; repeated sessions in which the instrument ends the link
 * gracefully or with a reset, so that Connect has to open it again; and a connect to a port nobody
 * answers. ScpiInstrument records every line it receives, and the first test checks those lines in
 * order.
 */
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using VenderScriptLib.SCPI;
using VenderScriptLib.Tests.Support;
using Xunit;

namespace VenderScriptLib.Tests.SCPI
{
    public class ScpiProtocolDriverTests
    {
        [Fact]
        public void ConnectWriteReadAndDisconnectOverTcp()
        {
            using (var instrument = new ScpiInstrument(cmd => cmd == "MEAS:VOLT?" ? "1.25" : null))
            {
                var driver = new ScpiProtocolDriver(new TCPTransportLayer("127.0.0.1", instrument.Port));
                Assert.True(driver.Connect());
                driver.Write("*RST", "");
                Assert.Equal("1.25", driver.Read("MEAS:VOLT?", ""));
                Assert.Equal("", driver.Read("MEAS:CURR?", ""));   // silent instrument: times out to ""
                Assert.True(driver.DisConnect());
                // DisConnect closes the transport too, not only the driver.
                Assert.False(driver.TP.Connected);
                // The probe query and the query marker are hidden strings (""): Connect sends an
                // empty line and Read sends the command as given.
                Assert.Equal(new[] { "", "*RST", "MEAS:VOLT?", "MEAS:CURR?" }, instrument.ReceivedUntilClosed());
            }
        }

        [Fact]
        public void RepliesReachADriverOnAnOpenTransportAndConnectReopensAfterTheInstrumentClosesOrResets()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            try
            {
                // One session: each line gets "1.25" until "*RST", on which the instrument ends the
                // link, gracefully or with a reset.
                Task Session(bool reset) => Task.Run(() =>
                {
                    using (TcpClient client = listener.AcceptTcpClient())
                    using (var reader = new StreamReader(client.GetStream()))
                    {
                        byte[] reply = Encoding.ASCII.GetBytes("1.25\r\n");
                        string line;
                        while ((line = reader.ReadLine()) != null && line != "*RST")
                            client.GetStream().Write(reply, 0, reply.Length);
                        if (reset)                                   // closed here, as the stream would end it gracefully
                        {
                            // Linger on with a zero timeout makes Close send a TCP reset instead
                            // of a normal shutdown.
                            client.LingerState = new LingerOption(true, 0);
                            client.Client.Close();
                        }
                    }
                });
                var tp = new TCPTransportLayer("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);
                var driver = new ScpiProtocolDriver(tp);
                // Three sessions (graceful, reset, graceful), so Connect is tried again after each
                // kind of end.
                bool[] resets = { false, true, false };
                for (int n = 0; n < resets.Length; n++)
                {
                    Task session = Session(resets[n]);
                    if (n == 0) Assert.True(tp.Connect());            // the first link is opened before the driver's Connect
                    Assert.True(driver.Connect());
                    Assert.Equal("1.25", driver.Read("MEAS:VOLT?", ""));
                    driver.Write("*RST", "");
                    // The session task ends once it has seen *RST, so waiting on it ensures the
                    // instrument side is closed before the transport is checked.
                    Assert.True(session.Wait(10000));
                    // Gives the transport up to 5 s (100 × 50 ms) to notice the closed link.
                    for (int i = 0; i < 100 && tp.Connected; i++) Thread.Sleep(50);
                    Assert.False(tp.Connected);
                }
            }
            finally
            {
                listener.Stop();
            }
        }

        [Fact]
        public void ConnectToAClosedPortFails()
        {
            var driver = new ScpiProtocolDriver(new TCPTransportLayer("127.0.0.1", ScpiInstrument.ClosedPort()));
            Assert.False(driver.Connect());
            // A read on a failed connection returns the same empty result as a timeout, without
            // throwing.
            Assert.Equal("", driver.Read("MEAS:VOLT?", ""));
        }
    }
}
