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
                Assert.False(driver.TP.Connected);
                // The probe query and the query marker are hidden strings (""): Connect sends an
                // empty line and Read sends the command as given.
                Assert.Equal(new[] { "", "*RST", "MEAS:VOLT?", "MEAS:CURR?" }, instrument.ReceivedUntilClosed());
            }
        }

        [Fact]
        public void ConnectToAClosedPortFails()
        {
            var driver = new ScpiProtocolDriver(new TCPTransportLayer("127.0.0.1", ScpiInstrument.ClosedPort()));
            Assert.False(driver.Connect());
            Assert.Equal("", driver.Read("MEAS:VOLT?", ""));
        }
    }
}
