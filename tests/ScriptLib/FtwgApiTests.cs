/*
 * Drives the signal generator API over a pseudo-terminal pair and checks the exact ASCII lines it
 * writes: one line per setting, a query line each for start and stop, and nothing at all once the
 * port is closed.
 */
using System.Text;
using ScriptLib;
using VenderScriptLib.Tests.Support;
using Xunit;

namespace VenderScriptLib.Tests.ScriptLib
{
    public class FtwgApiTests
    {
        [Fact]
        public void ConnectSetOutputStartAndStopSendTheGeneratorItsLines()
        {
            using (var pty = new PtyPair(115200))
            {
                var generator = new ftwgApi();
                Assert.False(generator.ftwgConnect(pty.PortName + "-absent"));   // open fails
                Assert.True(generator.ftwgConnect(pty.PortName));                 // the retry opens
                Assert.True(generator.ftwgConnect(pty.PortName));   // same port: kept open
                Assert.True(generator.ftwgSetOutput(5, 1000, 1.5, -0.25, 50, 90));
                Assert.True(generator.ftwgStart());
                Assert.True(generator.ftwgStop());
                // The formats: 5 becomes two digits, 1000 is zero-padded to fourteen digits, the
                // levels get three decimals with a literal plus ahead of the minus, and 50 and 90
                // get one decimal.
                Assert.Equal("S0+05\nS1+00000000001000\nS2+1.500\nS3+-0.250\nS4+50.0\nS6+90.0\nH0?\nH1?\n",
                    Encoding.ASCII.GetString(pty.ReadAvailable()));

                Assert.True(generator.ftwgDisConnect());
                Assert.False(generator.ftwgDisConnect());
                generator.ftwgStart();                               // closed: nothing goes out
                Assert.Empty(pty.ReadAvailable());
            }
        }
    }
}
