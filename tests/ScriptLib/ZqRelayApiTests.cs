/*
 * Plays a relay board on a pseudo-terminal. Frames run 0x48 0x3A, then the body, then 0x45 0x44.
 * The tests check the frames the API sends and the hex text or states it returns from a reply.
 * They also check what happens when the reply is missing or short.
 */
using System.Linq;
using System.Threading.Tasks;
using ScriptLib;
using VenderScriptLib.Tests.Support;
using Xunit;

namespace VenderScriptLib.Tests.ScriptLib
{
    public class ZqRelayApiTests
    {
        private static byte[] Frame(params byte[] body)
        {
            // The last body byte is the checksum, the low byte of the sum of the two header bytes
            // and the rest of the body: 0x48+0x3A+0x01+0x57 gives 0xDA for close-all.
            return new byte[] { 0x48, 0x3A }.Concat(body).Concat(new byte[] { 0x45, 0x44 }).ToArray();
        }

        private static Task<byte[]> Answer(PtyPair pty, int length, byte[] reply)
        {
            return Task.Run(() => { byte[] heard = pty.ReadBytes(length); if (reply != null) pty.Write(reply); return heard; });
        }

        [Fact]
        public void CloseAllOpenAllAndReadSendChecksummedFramesAndTakeTheReplies()
        {
            using (var pty = new PtyPair(115200))
            {
                var relay = new zqRelayApi();
                Assert.True(relay.zqRelay_Connect(pty.PortName));

                byte[] closeAll = Frame(1, 0x57, 0, 0, 0, 0, 0, 0, 0, 0, 0xDA);
                var device = Answer(pty, 15, closeAll);
                // CloseAll returns the reply as lowercase two-digit hex, with each byte followed
                // by a space.
                Assert.Equal("48 3a 01 57 00 00 00 00 00 00 00 00 da 45 44 ", relay.zqRelay_CloseAll(1));
                Assert.Equal(closeAll, device.Result);

                byte[] openAll = Frame(1, 0x57, 1, 1, 1, 1, 1, 1, 1, 1, 0xE2);
                device = Answer(pty, 15, openAll);
                Assert.Equal("48 3a 01 57 01 01 01 01 01 01 01 01 e2 45 44 ", relay.zqRelay_OpenAll(1));
                Assert.Equal(openAll, device.Result);

                device = Answer(pty, 15, Frame(1, 0x52, 1, 0, 1, 0, 0, 0, 0, 1, 0xD8));
                // The eight state bytes of the reply come back as an int array.
                Assert.Equal(new[] { 1, 0, 1, 0, 0, 0, 0, 1 }, relay.zqRelay_Read(1));
                Assert.Equal(Frame(1, 0x52, 0, 0, 0, 0, 0, 0, 0, 0, 0xD5), device.Result);
                Assert.True(relay.zqRelay_DisConnect());
            }
        }

        [Fact]
        public void OutputWithoutReplyIsSentTwiceAndAShortReadGivesFalse()
        {
            using (var pty = new PtyPair(115200))
            {
                var relay = new zqRelayApi();
                Assert.True(relay.zqRelay_Connect(pty.PortName));

                byte[] output = Frame(1, 0x70, 3, 1, 0, 0);        // checksum off: 0
                var device = Answer(pty, 20, null);
                // With no reply the output frame goes out a second time, 20 bytes in all, and the
                // call gives false.
                Assert.Equal(false, relay.zqRelay_Output(1, 3, true));
                Assert.Equal(output.Concat(output), device.Result);

                device = Answer(pty, 15, new byte[] { 0x48, 0x3A, 0x01, 0x52, 0x01 });
                // Five bytes is shorter than the 15-byte reply, so Read gives false instead of
                // states.
                Assert.Equal(false, relay.zqRelay_Read(1));
                device.Wait(5000);
                Assert.True(relay.zqRelay_DisConnect());
            }
        }
    }
}
