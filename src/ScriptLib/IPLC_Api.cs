/*
 * Declares connect, disconnect, and data-block read and write operations for a PLC service.
 */
namespace ScriptLib
{
    public interface IPLC_Api : IService
    {
        bool PLC_Connect(string ip);
        bool PLC_DisConnect();

        int[] PLC_Read(int DBNumber, int Start, int Size);
        bool PLC_Write(int DBNumber, int Start, int Size, int Buffer);
    }
}
