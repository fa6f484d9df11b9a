/*
 * Feeds NMEA 0183 sentences to the receiver through a pseudo-terminal and checks what it prints to
 * the console. Receive redirects Console.Out to a buffer, starts the receiver and writes the data
 * in timed chunks. It then waits until the expected text appears before stopping the receiver. The
 * tests cover decoding, rejected sentences, a restart with a split sentence, and a culture with
 * decimal commas.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using VenderScriptLib.NMEA0183;
using VenderScriptLib.Tests.Support;
using Xunit;

namespace VenderScriptLib.Tests.VenderScriptLib
{
    public class Nmea0183Tests
    {
        private static string Sentence(string body)
        {
            // The checksum is the XOR of every byte between '$' and '*', written as two uppercase
            // hex digits.
            int sum = Encoding.ASCII.GetBytes(body).Aggregate(0, (a, b) => a ^ b);
            return "$" + body + "*" + sum.ToString("X2") + "\r\n";
        }

        private static string Receive(params string[] sentences)
        {
            // Waits for the text "Sentence N:", N being the number of sentences, and writes them
            // all as one chunk.
            return Receive(false, "Sentence " + sentences.Length + ":", string.Concat(sentences));
        }

        // With restart the receiver is stopped and started again before the chunks are written;
        // each chunk goes in a read of its own. Returns the printed text once it holds until.
        private static string Receive(bool restart, string until, params string[] chunks)
        {
            TextWriter oldOut = Console.Out;
            var output = new StringWriter();
            using (var pty = new PtyPair(9600))
            {
                var receiver = new Nmea0183(pty.PortName, 9600);
                // The console is redirected only after the receiver is built, and restored in
                // finally so that a failing test does not leave it captured.
                Console.SetOut(output);
                try
                {
                    receiver.Start();
                    if (restart)
                    {
                        receiver.Stop();
                        receiver.Start();
                    }
                    foreach (string chunk in chunks)
                    {
                        // A 1 Hz receiver leaves the line idle between sentences.
                        Thread.Sleep(1200);
                        pty.Write(chunk);
                    }
                    // The receiver prints a pass's sentences once it has parsed them all.
                    for (int i = 0; i < 100; i++)
                    {
                        // Takes the console writer's lock while reading the buffer, so a write in
                        // progress is not seen half done.
                        lock (Console.Out)
                        {
                            if (output.ToString().Contains(until)) break;
                        }
                        // Polls up to 100 × 100 ms, about 10 s; if the text never shows, the
                        // output so far is returned and the asserts decide.
                        Thread.Sleep(100);
                    }
                    receiver.Stop();
                }
                finally
                {
                    Console.SetOut(oldOut);
                }
            }
            return output.ToString();
        }

        [Fact]
        public void DecodesGprmcAndGpggaSentencesAsAReceiverSendsThem()
        {
            string shown = Receive(
                Sentence("GPRMC,123519.00,A,4807.038,N,01131.000,E,10.0,84.4,230394,003.1,W"),
                Sentence("GPGGA,123519.00,4807.038,N,01131.000,E,1,08,0.9,545.4,M,46.9,M,,"));

            // 123519.00 is shown as 12:35:19.00.
            Assert.Contains("time0:12:35:19.00", shown);
            // 4807.038 splits into 48 degrees and 7.038 minutes; 01131.000 becomes 11 degrees and
            // 31.000 minutes.
            Assert.Contains("\nN48度7.038分", shown);
            Assert.Contains("\nE11度31.000分", shown);
            // 10.0 knots × 1.852 gives 18.52 km/h.
            Assert.Contains("garmin speed:18.52KM", shown);
            Assert.Contains("course:84.4", shown);
            Assert.Contains("cap satellites:8", shown);
            Assert.Contains("Height:545.4m", shown);
        }

        [Fact]
        public void DropsASentenceWithAWrongChecksumOrNoFix()
        {
            string bad = Sentence("GPGGA,123519.00,4807.038,N,01131.000,E,1,08,0.9,545.4,M,46.9,M,,");
            // Replaces the two checksum digits before the CRLF with 00, so the GPGGA checksum no
            // longer matches.
            bad = bad.Substring(0, bad.Length - 4) + "00\r\n";
            // The GPRMC status V marks no fix, so neither sentence gets printed.
            string shown = Receive(bad,
                Sentence("GPRMC,123519.00,V,4807.038,N,01131.000,E,10.0,84.4,230394,003.1,W"));

            Assert.DoesNotContain("Height:", shown);
            Assert.DoesNotContain("time0:", shown);
        }

        [Fact]
        public void StartsAgainAfterStopAndJoinsASentenceSplitAcrossTwoReads()
        {
            string rmc = Sentence("GPRMC,123519.00,A,4807.038,N,01131.000,E,10.0,84.4,230394,003.1,W");
            // Cutting at 30 splits the sentence mid-field. Each part goes out in its own write,
            // 1.2 s apart, and the restarted receiver has to join them.
            string shown = Receive(true, "time0:", rmc.Substring(0, 30), rmc.Substring(30));

            Assert.Contains("time0:12:35:19.00", shown);
            Assert.Contains("\nN48度7.038分", shown);
        }

        [Fact]
        public void ReadsTheSentencesDecimalPointsWhateverTheCulture()
        {
            CultureInfo oldCulture = CultureInfo.DefaultThreadCurrentCulture;
            // The receiver parses on its own thread, which takes the default culture.
            CultureInfo.DefaultThreadCurrentCulture = new CultureInfo("de-DE");
            string shown;
            try
            {
                shown = Receive(
                    Sentence("GPRMC,123519.00,A,4807.038,N,01131.000,E,10.0,84.4,230394,003.1,W"),
                    Sentence("GPGGA,123519.00,4807.038,N,01131.000,E,1,08,0.9,545.4,M,46.9,M,,"));
            }
            finally
            {
                // Restored in finally so that the culture change does not carry into other tests.
                CultureInfo.DefaultThreadCurrentCulture = oldCulture;
            }

            // The values are shown in the receiver's culture.
            Assert.Contains("\nN48度7,038分", shown);
            Assert.Contains("\nE11度31,000分", shown);
            Assert.Contains("garmin speed:18,52KM", shown);
            Assert.Contains("course:84,4", shown);
            Assert.Contains("Height:545,4m", shown);
        }
    }
}
