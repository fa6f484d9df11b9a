/*
 * Drives a relay-and-input board with Modbus-style frames passed to Send. Each light, beeper or
 * cylinder method maps to a fixed coil channel, and velleria_Relay builds the write frame and adds
 * its CRC. Reading the inputs sends a fixed read frame. It then copies the shared listReceiveBytes
 * buffer under its lock into the returnBytes field and turns the data byte into channel numbers.
 * The constructor starts with no port and an empty buffer.
 */
using System.Collections.Generic;
using SmartFrameWork.Helper;
using VenderScriptLib.MODBUS;

namespace ScriptLib
{
    /// <summary>
    /// Replies start with 0xFE (Receive trims to it); no protocol is named, so Modbus RTU at address
    /// 0xFE is chosen: relays are coils 1..8 (red, yellow, green, beep, left cylinder, right
    /// cylinder, then free relays), in-place signals are inputs 1..8.
    /// </summary>
    public partial class velleRiaApi
    {
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public velleRiaApi()
        {
            // listReceiveBytes must exist from the start, because velleRia_GetInplaceSignal locks
            // on it and lock on a null reference throws.
            port = null;
            listReceiveBytes = new List<byte>();
        }

        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void velleRia_ControlAllLight(bool OnOff)
        {
            // These are three separate coil writes, one frame each, so the lights switch one after
            // another in the order red, yellow, green.
            velleRia_Red(OnOff);
            velleRia_Yellow(OnOff);
            velleRia_Green(OnOff);
        }

        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void velleRia_Red(bool OnOff)
        {
            velleria_Relay(1, OnOff);
        }

        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void velleRia_Yellow(bool OnOff)
        {
            velleria_Relay(2, OnOff);
        }

        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void velleRia_Green(bool OnOff)
        {
            velleria_Relay(3, OnOff);
        }

        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void velleRia_Beep(bool OnOff)
        {
            velleria_Relay(4, OnOff);
        }

        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void velleRia_ControlAllairCylinder(bool OnOff)
        {
            // This sends two frames, left (coil 5) first and then right (coil 6).
            velleRia_Left(OnOff);
            velleRia_Right(OnOff);
        }

        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void velleRia_Left(bool OnOff)
        {
            velleria_Relay(5, OnOff);
        }

        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void velleRia_Right(bool OnOff)
        {
            velleria_Relay(6, OnOff);
        }

        /// <summary>
        /// Writes coil channel (1-based): FE 05 00 channel-1 FF/00 00 CRC.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void velleria_Relay(int channel, bool OnOff)
        {
            // The channel is 1-based and is not range-checked, and the byte cast wraps it: channel
            // 0 addresses coil 0xFF. Example: channel 3 switched on gives FE, the write-coil code,
            // 00 02 FF 00, and the CRC follows.
            byte[] cmd = new byte[] { 0xFE, (byte)FunctionCode.WriteCoilAdd, 0x00, (byte)(channel - 1), OnOff ? (byte)0xFF : (byte)0x00, 0x00 };
            Send(ModbusCrc.GetCrcAndMergerArray(cmd));
        }

        /// <summary>
        /// Reads inputs 1..8 (FE 02 00 00 00 08 CRC); the reply FE 02 01 bits CRC gives the numbers
        /// of the inputs that are set, comma-separated, e.g. "1,3". Empty when no reply came.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string velleRia_GetInplaceSignal()
        {
            string buf = "";
            // The frame asks from start address 0 for a quantity of 8 inputs, which is why the
            // decode below walks exactly 8 bits.
            Send(ModbusCrc.GetCrcAndMergerArray(new byte[] { 0xFE, 0x02, 0x00, 0x00, 0x00, 0x08 }));
            // There is no wait here between sending and copying. The copy holds whatever the
            // buffer has at this moment, and listReceiveBytes is not cleared by this method.
            lock (listReceiveBytes)
            {
                // The copy is taken under the lock so that ToArray does not run while the
                // receiving side is adding bytes.
                returnBytes = listReceiveBytes.ToArray();
            }
            // Index 2 is the byte count and index 3 the first data byte. Only the address and
            // function are matched, and the CRC is not checked.
            if (returnBytes.Length >= 4 && returnBytes[0] == 0xFE && returnBytes[1] == 0x02)
            {
                for (int i = 0; i < 8; i++)
                {
                    // Bit i stands for input i+1. Example: data byte 0x05 has bits 0 and 2 set, so
                    // the result is "1,3".
                    if ((returnBytes[3] & (1 << i)) != 0)
                    {
                        buf += (buf == "" ? "" : ",") + (i + 1).ToString();
                    }
                }
            }
            return buf;
        }
    }
}
