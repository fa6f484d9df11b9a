using System;
using System.Linq;

namespace CommonExtension
{
    public static class ByteExt
    {
        /// <summary>
        /// The byte values as comma-separated decimal text, as StringToByte reads it.
        /// </summary>
        public static string ToByteString(this Byte[] Values)
        {
            return String.Join(",", Values);
        }

        /// <summary>
        /// Byte加尾碼轉字串
        /// </summary>
        /// <param name="Values">Byte</param>
        /// <param name="Tail">尾碼</param>
        /// <returns>字串</returns>
        public static string ToByteString(this Byte[] Values, int Tail)
        {
            // The tail follows the byte values as one more item, e.g. {1, 2} and 5 give "1,2,5".
            return String.Join(",", Values) + "," + Tail.ToString();
        }

         /// <summary>
        /// 陣列形式字串轉Byte陣列
        /// </summary>
        /// <param name="Value">陣列形式字串</param>
        /// <returns>Byte陣列</returns>
        public static byte[] StringToByte(this String Value)
        {
            // Every comma-separated piece must parse as 0..255; a trailing comma or empty input
            // throws. The result length equals the piece count.
            return Value.Split(new char[] { ',' }).Select(x => Convert.ToByte(x)).ToArray();
        }

        /// <summary>
        /// Base64字串轉Byte陣列
        /// </summary>
        /// <param name="Value">Base64字串</param>
        /// <returns>Byte陣列</returns>
        public static byte[] StringToByteBase64(this string Value)
        {
            try
            {
                return Convert.FromBase64String(Value);
            }
            catch(Exception)
            {
                return new byte[0];
            }

        }

        /// <summary>
        /// Byte陣列轉字串
        /// </summary>
        /// <param name="Values">Byte陣列</param>
        /// <returns>字串</returns>
        public static String ByteToString(this Byte[] Values)
        {
            // Empty input gives "0", and more than 16 bytes give "", so neither is a round-trip of
            // the data.
            if (Values.Length == 0) return "0";

            if (Values.Length > 16) return "";

            String bTemp = "";
            foreach (byte t in Values)
                bTemp = bTemp + t.ToString() + ",";

            if (bTemp.Length > 0) bTemp = bTemp.Substring(0, bTemp.Length - 1);
            return bTemp;
        }
    }

    public static class ColorExt
    {
        public static string ToRGBString(this System.Drawing.Color color)
        {
            return CommonFunc.Tool.GetRGBfromColor(color.R.ToString("X2"), color.G.ToString("X2"), color.B.ToString("X2"));
        }

        public static System.Drawing.Color ToColor(this string RGB)
        {
            return CommonFunc.Tool.ToColor(System.Convert.ToByte(RGB.Substring(0, 3)), System.Convert.ToByte(RGB.Substring(3, 3)), System.Convert.ToByte(RGB.Substring(6, 3)));
        }

        public static void ActiveTextbox(this System.Windows.Forms.TextBox textbox, System.Drawing.Color bgColor)
        {
            textbox.BeginInvoke(new Action(() =>
            {
                textbox.SelectionStart = 0;
                textbox.SelectionLength = 0;
                textbox.BackColor = bgColor;
            }));
        }
    }
}
