/*
 * Plays a temperature sensor on a pseudo-terminal. Each test queues a reply, lets the API send its
 * request, then compares the request bytes and the value Measure returns.
 */
using System.Threading.Tasks;
using ScriptLib;
using VenderScriptLib.Tests.Support;
using Xunit;

namespace VenderScriptLib.Tests.ScriptLib
{
    public class ShiAoTempTests
    {
        /// <summary>
        /// Reads exactly length request bytes before writing the reply, so the reply cannot arrive
        /// ahead of the request; a null reply leaves the line silent.
        /// </summary>
        private static Task<byte[]> Answer(PtyPair pty, int length, byte[] reply)
        {
            return Task.Run(() => { byte[] heard = pty.ReadBytes(length); if (reply != null) pty.Write(reply); return heard; });
        }

        [Fact]
        public void MeasureSendsAChecksummedFrameAndReadsTheTemperature()
        {
            using (var pty = new PtyPair(9600))
            {
                var sensor = new shiAoTemp();
                Assert.True(sensor.shiAoTemp_Connect(pty.PortName));
                var device = Answer(pty, 5, new byte[] { 0x54, 0x50, 0x01, 0xF1, 0x01, 0x2C, 0xC3 });
                // The last byte is the low byte of the sum of the others: 0x54+0x50+0x01+0xF1 =
                // 0x196, giving 0x96. In the reply, 0x01,0x2C is 300, read as 30.0.
                Assert.Equal(30.0, sensor.shiAoTemp_Measure(1));
                Assert.Equal(new byte[] { 0x54, 0x50, 0x01, 0xF1, 0x96 }, device.Result);

                sensor.shiAoTemp_SetAddr(1, 2);
                Assert.Equal(new byte[] { 0x54, 0x50, 0x01, 0xF0, 0x02, 0x97 }, pty.ReadBytes(6));
                Assert.True(sensor.shiAoTemp_DisConnect());
            }
        }

        [Fact]
        public void MeasureGivesMinusOneForAnotherUnitsReplyOrSilence()
        {
            using (var pty = new PtyPair(9600))
            {
                var sensor = new shiAoTemp();
                Assert.True(sensor.shiAoTemp_Connect(pty.PortName));
                var device = Answer(pty, 5, new byte[] { 0x54, 0x50, 0x01, 0xF1, 0x01, 0x2C, 0xC3 });
                // The reply carries unit 1 while unit 2 was asked for, so Measure gives -1.
                Assert.Equal(-1, sensor.shiAoTemp_Measure(2));
                Assert.Equal(new byte[] { 0x54, 0x50, 0x02, 0xF1, 0x97 }, device.Result);

                device = Answer(pty, 5, null);
                Assert.Equal(-1, sensor.shiAoTemp_Measure(1));
                device.Wait(5000);
                Assert.True(sensor.shiAoTemp_DisConnect());
            }
        }
    }
}
