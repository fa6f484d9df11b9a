/*
 * Runs the ScriptHost program under mono in script mode against a fake SCPI analyzer on the
 * loopback address. It checks that the host exits cleanly, that the analyzer's identity reply
 * reaches the host's output and that the identity query reached the analyzer.
 */
using System.Diagnostics;
using System.IO;
using VenderScriptLib.Tests.Support;
using Xunit;

namespace VenderScriptLib.Tests.Examples
{
    public class ScriptHostTests
    {
        [Fact]
        public void ScriptModeRunsTheSampleAgainstAnAnalyzerOnLoopback()
        {
            using (var analyzer = new ScpiInstrument(command => command == "*IDN?" ? "ACME,PA1000,42" : null))
            {
                string here = Path.GetDirectoryName(typeof(ScriptHostTests).Assembly.Location);
                // The sample script sits four folders above the test assembly's own folder.
                string sample = Path.GetFullPath(Path.Combine(here, "../../../../examples/ScriptHost/sample.py"));
                var start = new ProcessStartInfo("mono", $"ScriptHost.exe script \"{sample}\" 127.0.0.1 {analyzer.Port}")
                {
                    WorkingDirectory = here,
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                };
                using (Process host = Process.Start(start))
                {
                    string output = host.StandardOutput.ReadToEnd();
                    // ReadToEnd returns once the host closes its output, and the wait then limits
                    // the exit to 60 seconds.
                    Assert.True(host.WaitForExit(60000));
                    Assert.Equal(0, host.ExitCode);
                    Assert.Contains("ACME,PA1000,42", output);
                }
                // Checked only after the host has exited and closed its connection.
                Assert.Contains("*IDN?", analyzer.ReceivedUntilClosed());
            }
        }
    }
}
