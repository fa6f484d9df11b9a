/*
 * Service contract whose calls connect by IP, read and write data blocks by block number, start
 * and size, and act per channel.
 */
namespace ScriptLib
{
    public interface IS7Api : IService
    {
        bool S7_Connect(string ip, bool has_light = false);
        void S7_Start();
        bool S7_DisConnect();

        int[] S7_ReadBytes(int DBNumber, int Start, int Size);

        bool S7_Write(int DBNumber, int Start, int Size, int Buffer);
        bool S7_GetInplace(int ch, bool B_Print = true);

        bool S7_PackNeedToTake();
        bool S7_PackIsPushed(int ch);

        void S7_SetLight(int ch, int LightType = 0);
        void S7_Push(int ch, int LightType = 0);
    }
}
