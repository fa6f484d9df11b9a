using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Xunit;

namespace VenderScriptLib.Tests.Examples
{
    public class ScriptHostTests
    {
        [Fact]
        public void ScriptModeRunsTheSampleAgainstAnAnalyzerOnLoopback()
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
                    reader.ReadLine();
                    Assert.Equal("*IDN?", reader.ReadLine());
                    writer.Write("ACME,PA1000,42\r\n");
                    reader.ReadLine();
                }
            });

            string here = Path.GetDirectoryName(typeof(ScriptHostTests).Assembly.Location);
            string sample = Path.GetFullPath(Path.Combine(here, "../../../../examples/ScriptHost/sample.py"));
            var start = new ProcessStartInfo("mono", $"ScriptHost.exe script \"{sample}\" 127.0.0.1 {port}")
            {
                WorkingDirectory = here,
                UseShellExecute = false,
                RedirectStandardOutput = true,
            };
            using (Process host = Process.Start(start))
            {
                string output = host.StandardOutput.ReadToEnd();
                Assert.True(host.WaitForExit(60000));
                Assert.Equal(0, host.ExitCode);
                Assert.Contains("ACME,PA1000,42", output);
            }
            Assert.True(analyzer.Wait(5000));
            listener.Stop();
        }
    }
}
