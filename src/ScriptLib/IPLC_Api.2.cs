using System;

namespace ScriptLib
{
    public interface IPLC_Api : IService
    {
        bool PLC_Connect(string ip);
        bool PLC_DisConnect();

        /// <summary>
        /// Returns ints; DBNumber, Start and Size address the block that is read.
        /// </summary>
        int[] PLC_Read(int DBNumber, int Start, int Size);

        bool PLC_Write(int DBNumber, int Start, int Size, int Buffer);
    }
}
