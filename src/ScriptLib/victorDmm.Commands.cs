using System;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading;
using Console = SmartFrameWork.Console;
namespace ScriptLib
{
    public partial class victorDmm
    {
        public bool victorDmm_Connect(string ComName = "COM1")
        {
            Connect(ComName);
            return port != null && port.IsOpen;
        }
        /// <summary>
        /// No reset command is named: this selects DC voltage at range 0x30, the default range of INS.
        /// </summary>
        public bool victorDmm_Reset()
        {
            return victorDmm_INS((int)VictorFunction.DCV, 0x30);
        }
        public bool victorDmm_INS(int function, int range = 0x30)
        {
            if (port == null || !port.IsOpen)
            {
                Console.WriteLine("port closed, use victorDmm_Connect first", "");
                return false;
            }
            Send(new byte[] { (byte)function, (byte)range });
            return true;
        }
        /// <summary>
        /// Waits up to 1 s for a line ending in CR LF, takes what Receive has gathered and parses
        /// its last line; -1 when no line arrived or it holds no number.
        /// </summary>
        public double victorDmm_Read()
        {
            double value = -1;
            int i = 0;
            while (!LineEnded() && i < 100)
            {
                Thread.Sleep(10);
                i++;
            }
            string text;
            lock (listReceiveBytes)
            {
                text = Encoding.ASCII.GetString(listReceiveBytes.ToArray());
                listReceiveBytes.Clear();
            }
            string[] lines = text.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            if (lines.Length > 0)
            {
                if (!double.TryParse(lines.Last().Trim('#', '*', ' '), NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                    value = -1;
            }
            return value;
        }
        private bool LineEnded()
        {
            lock (listReceiveBytes)
            {
                int n = listReceiveBytes.Count;
                return n >= 2 && listReceiveBytes[n - 2] == 0x0D && listReceiveBytes[n - 1] == 0x0A;
            }
        }
    }
}
