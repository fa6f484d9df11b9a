/*
 * Connects the PLC API to the loopback address, writes a 16-bit value and reads it back as two
 * bytes, then checks that reads and writes fail once disconnected.
 */
using ScriptLib;
using Xunit;

namespace VenderScriptLib.Tests.ScriptLib
{
    public class PlcApiTests
    {
        [Fact]
        public void WritesAValueMostSignificantByteFirstAndReadsItBack()
        {
            var plc = new PLC_Api();
            Assert.True(plc.PLC_Connect("127.0.0.1"));
            Assert.True(plc.PLC_Write(5, 2, 2, 0x1234));
            // 0x1234 comes back as 0x12 then 0x34, high byte first.
            Assert.Equal(new[] { 0x12, 0x34 }, plc.PLC_Read(5, 2, 2));
            Assert.True(plc.PLC_DisConnect());
            Assert.Null(plc.PLC_Read(5, 2, 2));
            Assert.False(plc.PLC_Write(5, 2, 2, 1));

            var refused = new PLC_Api();
            Assert.False(refused.PLC_Connect("not-an-address"));
            Assert.True(refused.PLC_DisConnect());   // never connected
        }
    }
}
