/*
 * Checks the integer, byte and colour extension methods on small literal cases, including the
 * inputs that throw or give empty results.
 */
using System;
using CommonAlgorithm;
using CommonExtension;
using Xunit;

namespace VenderScriptLib.Tests.Helpers
{
    public class ExtensionTests
    {
        [Fact]
        public void IntegerExtParsesDecimalAndHexTokensAndFormatsHex()
        {
            // Tokens are split on whitespace, and a run of spaces gives no empty token.
            Assert.Equal(new[] { 1, 22, 333 }, "1  22 333".ToIntegerArray());
            Assert.Equal(new[] { 26, 255 }, "1A FF".ToIntegerArrayWithHEX());
            Assert.Equal("#FF", 255.ToStringAllHex());
            // A comma is not a separator for this parser, so the text fails to parse.
            Assert.Throws<FormatException>(() => "1,2".ToIntegerArray());
        }

        [Fact]
        public void ByteExtConvertsBetweenTextAndBytes()
        {
            Assert.Equal(new byte[] { 1, 2, 255 }, "1,2,255".StringToByte());
            Assert.Equal("1,2,255", new byte[] { 1, 2, 255 }.ByteToString());
            Assert.Equal("1,2,255", new byte[] { 1, 2, 255 }.ToByteString());
            Assert.Equal("1,2,255,5", new byte[] { 1, 2, 255 }.ToByteString(5));
            // An empty array gives "0" and a 17-byte array gives "", and these boundary results
            // are asserted as they stand.
            Assert.Equal("0", new byte[0].ByteToString());
            Assert.Equal("", new byte[17].ByteToString());
            Assert.Equal(new byte[] { 1, 2 }, Convert.ToBase64String(new byte[] { 1, 2 }).StringToByteBase64());
            Assert.Empty("not base64!".StringToByteBase64());
            // 256 does not fit in a byte.
            Assert.Throws<OverflowException>(() => "256".StringToByte());
        }

        [Fact]
        public void ColorExtRoundTripsThroughItsDecimalRgbText()
        {
            var color = System.Drawing.Color.FromArgb(255, 1, 128);
            // Each channel is written as three decimal digits: 255, 001 and 128.
            Assert.Equal("255001128", color.ToRGBString());
            Assert.Equal(color.ToArgb(), "255001128".ToColor().ToArgb());
        }
    }
}
