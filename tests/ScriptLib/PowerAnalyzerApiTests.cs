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
        public void InitRefusesANonNumericPortAndAnUnreachableAnalyzer()
        {
            var api = new PowerAnalyzerApi();
            Assert.False(api.PaInit("127.0.0.1", "port"));
            Assert.False(api.PaInit("127.0.0.1", ScpiInstrument.ClosedPort()));
        }
    }
}
