/*
 * Runs a scripted insulation tester on a background thread. The thread records each line the API
 * sends and answers identify, fetch and voltage queries. The test then checks the full command
 * sequence for connect, init and the two fetches.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using ScriptLib;
using VenderScriptLib.Tests.Support;
using Xunit;

namespace VenderScriptLib.Tests.ScriptLib
{
    public class ThInsulationTests
    {
        [Fact]
        public void ConnectInitAndFetchTalkToTheTesterLineByLine()
        {
            using (var pty = new PtyPair(9600))
            {
                var heard = new List<string>();
                // Voltage replies in order: 500.0 V first, then two readings of 3.0 V; once the
                // queue is empty, FETV? gets no reply.
                var volts = new Queue<string>(new[] { "500.0,V", "3.0,V", "3.0,V" });
                bool stop = false;
                var device = new Thread(() =>
                {
                    // The short timeout lets the loop notice stop between lines.
                    pty.Device.ReadTimeout = 500;
                    while (!stop)
                    {
                        string line;
                        try { line = pty.Device.ReadLine(); } catch (TimeoutException) { continue; }
                        heard.Add(line);
                        if (line == "*IDN?") pty.Write("TH2683,V1.0\r\n");
                        else if (line == "FETC?") pty.Write("1.25E+09,500.0\r\n");
                        else if (line == "FETV?" && volts.Count > 0) pty.Write(volts.Dequeue() + "\r\n");
                    }
                }) { IsBackground = true };
                device.Start();

                var tester = new thInsulation();
                // The absent port fails to open, so nothing reaches the tester and the recorded
                // lines start with the single *IDN? below.
                Assert.False(tester.thInsulation_Connect(pty.PortName + "-absent"));   // does not open
                Assert.True(tester.thInsulation_Connect(pty.PortName));
                tester.thInsulation_Init(500);
                // Above 10 V the tester is discharged and asked again.
                Assert.Equal(1.25E+09, tester.thInsulation_FETCh());
                // FETCh used up all three queued voltages, so this FETV? finds the queue empty and
                // times out to -1.
                Assert.Equal(-1, tester.thInsulation_FetchVolt());   // no reply
                Assert.True(tester.thInsulation_DisConnect());
                stop = true;
                device.Join(5000);
                // The reset comes before the settings, so it does not undo them.
                Assert.Equal(new[] { "*IDN?", "*RST", "DSPL:OVOL 500.0", "TIME:CHAR 5.0", "TIME:MEAS 3.0", "TIME:WAIT 1.0",
                    "TIME:DISC 0.0", "LIML OFF", "FETC?", "FETV?", "DISC OFF", "FETV?", "FETV?", "FETV?" }, heard);
            }
        }
    }
}
