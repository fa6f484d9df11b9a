/*
 * Sends range and instrument frames to a meter on a pseudo-terminal, compares the bytes, and feeds
 * back text readings.
 */
using System.Linq;
using ScriptLib;
using VenderScriptLib.Tests.Support;
using Xunit;

namespace VenderScriptLib.Tests.ScriptLib
{
    public class VictorDmmTests
    {
        /// <summary>
        /// Each frame is '#', '*', a function byte, a range byte, then CR LF.
        /// </summary>
        private static byte[] Frame(byte function, byte range)
        {
            return new byte[] { (byte)'#', (byte)'*', function, range, 0x0D, 0x0A };
        }

        [Fact]
        public void InsAndRangeFramesGoOutAndAReadingComesBack()
        {
            using (var pty = new PtyPair(9600))
            {
                var meter = new victorDmm();
                Assert.True(meter.victorDmm_Connect(pty.PortName));
                Assert.True(meter.victorDmm_INS_DCV(0x31));
                Assert.True(meter.victorDmm_Set_DCI_Range("5A"));
                Assert.True(meter.victorDmm_Set_DCV_Range("2V"));   // unknown name: lowest range
                Assert.True(meter.victorDmm_Reset());
                // INS_DCV(0x31) gives function 0x30 with range 0x31, and "5A" gives 0x32, 0x34.
                // The unknown "2V" and Reset both give 0x30, 0x30.
                Assert.Equal(Frame(0x30, 0x31).Concat(Frame(0x32, 0x34)).Concat(Frame(0x30, 0x30)).Concat(Frame(0x30, 0x30)),
                    pty.ReadAvailable());

                pty.Write("12.345\r\n");
                Assert.Equal(12.345, meter.victorDmm_Read());
                pty.Write("OL\r\n");
                // A reply that is not a number, such as OL, gives -1, as does no reply at all.
                Assert.Equal(-1, meter.victorDmm_Read());
                Assert.Equal(-1, meter.victorDmm_Read());            // nothing came

                Assert.True(meter.victorDmm_DisConnect());
                Assert.False(meter.victorDmm_INS(0x30));
            }
        }
    }
}
