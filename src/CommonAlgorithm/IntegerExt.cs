/*
 * Extension helpers that turn space-separated decimal or hex text into int arrays, and turn an int
 * into uppercase hex text with a "#" prefix.
 */
using System;
using System.Linq;

namespace CommonAlgorithm
{
    public static class IntegerExt
    {
        public static int[] ToIntegerArray(this string stringValue)
        {
            // Repeated spaces give no empty pieces, and any piece that is not a number throws.
            return stringValue.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries).Select(x => Convert.ToInt32(x)).ToArray();
        }

        public static int[] ToIntegerArrayWithHEX(this string stringValue)
        {
            // Each piece is read as base 16, so "ff 10" gives {255, 16}.
            return stringValue.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries).Select(x => Convert.ToInt32(x, 16)).ToArray();
        }

        public static string ToStringAllHex(this int intValue)
        {
            // Hex is not padded, so 255 gives "#FF".
            return "#" + intValue.ToString("X");
        }
    }
}
