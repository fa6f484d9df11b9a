/*
 * Wraps a Sharp7 S7Client for an S7 PLC. PLC_Connect creates the client on first use, and the
 * Connected flag records the link state, which PLC_DisConnect clears. PLC_Read and PLC_Write move
 * raw bytes to and from a data block.
 */
using System;
using System.Runtime.CompilerServices;
using SmartFrameWork.Helper;
using Sharp7;

namespace ScriptLib
{
    public class PLC_Api : MarshalByRefObject, IPLC_Api, IService
    {
        S7Client client;

        /// <summary>
        /// Changes only when ConnectTo or Disconnect returns 0, so a failed call keeps the previous
        /// state.
        /// </summary>
        bool Connected;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PLC_Api()
        {
            Connected = false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool PLC_Connect(string ip)
        {
            if (!Connected)
            {
                if (client == null)
                {
                    client = new S7Client();
                }

                // Sharp7 returns 0 on success; rack 0, slot 1 are passed with the address.
                if (0 == client.ConnectTo(ip, 0, 1))
                {
                    Connected = true;
                }
            }

            return Connected;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool PLC_DisConnect()
        {
            if (Connected)
            {
                if (client.Disconnect() == 0)
                {
                    Connected = false;
                }
            }


            // Also true when PLC_Connect never succeeded.
            return !Connected;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int[] PLC_Read(int DBNumber, int Start, int Size)
        {
            byte[] buffer;
            int retValue;

            //创建响应大小的字节数组
            buffer = new byte[Size];
            // Needs client created by PLC_Connect; reads Size bytes at offset Start of block
            // DBNumber.
            retValue = client.DBRead(DBNumber, Start, Size, buffer);

            if (retValue == 0)
            {
                int[] recvValue = SmartFrameWork.Helper.bytes2IntHelper.BytesArray2IntArray(buffer);

                return recvValue;

            }

            // Null stands for any nonzero Sharp7 error code.
            return null;

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool PLC_Write(int DBNumber, int Start, int Size, int Buffer)
        {
            int retValue;
            bool rtValue = false;
            byte[] buffer;


            buffer = new byte[Size];

            // Splits Buffer big-endian, e.g. Size 2, Buffer 0x1234: i=0 shifts 8 giving 0x12, i=1
            // shifts 0 giving 0x34.
            for (int i = 0; i < Size; i++)
            {
                buffer[i] = (byte)((Buffer >> ((Size - i - 1) * 8)) & 0xFF);
            }

            for (int i = 0; i < buffer.Length; i++)
            {
                S7.SetByteAt(buffer, i, buffer[i]);
            }


            retValue = client.DBWrite(DBNumber, Start, buffer.Length, buffer);
            if (retValue == 0)
            {
                rtValue = true;
            }


            return rtValue;
        }
    }
}
