// Stand-in for the host's script helpers that EEI calls (SmartCore.MathLib's MathCalculate, the
// host's ModbusCrc and StaticMethod), which are the maker's and not to be had.
using System;
using System.ComponentModel;
using IronPython.Runtime;

namespace SmartCore.MathLib
{
    public static class MathCalculate
    {
        /// <summary>True when every item of the list converts to a byte; array then holds them.</summary>
        public static bool TryParseToByteArray(PythonList list, ref byte[] array)
        {
            byte[] result = new byte[list.Count];
            try
            {
                for (int i = 0; i < list.Count; i++)
                {
                    result[i] = Convert.ToByte(list[i]);
                }
            }
            catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException)
            {
                return false;
            }
            array = result;
            return true;
        }
    }
}

namespace SmartFrameWork.Helper
{
    public static class ModbusCrc
    {
        /// <summary>The data followed by its Modbus CRC-16 (polynomial 0xA001, start 0xFFFF), low byte first.</summary>
        public static byte[] GetCrcAndMergerArray(byte[] data)
        {
            ushort crc = 0xFFFF;
            foreach (byte b in data)
            {
                crc ^= b;
                for (int bit = 0; bit < 8; bit++)
                {
                    crc = (crc & 1) != 0 ? (ushort)((crc >> 1) ^ 0xA001) : (ushort)(crc >> 1);
                }
            }
            byte[] result = new byte[data.Length + 2];
            Array.Copy(data, result, data.Length);
            result[data.Length] = (byte)(crc & 0xFF);
            result[data.Length + 1] = (byte)(crc >> 8);
            return result;
        }
    }
}

namespace SmartFrameWork
{
    public static class StaticMethod
    {
        /// <summary>The host's authorisation hook: the component's own type must pass LicenseManager.</summary>
        public static void InitializeComponent_Authorization(object instance)
        {
            LicenseManager.Validate(instance.GetType(), instance);
        }
    }
}
