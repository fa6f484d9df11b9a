/*
 * Service contract for a power analyzer addressed by IP and port, given as int or string.
 */
namespace ScriptLib
{
    public interface IPowerAnalyzerApi : IService
    {
        bool PaInit(string ip, int port);
        bool PaInit(string ip, string port);
        bool PaDisconnect();
        string PaSendCommand(string sendCom, bool forReturn = true, int waitTime = 1000);
    }
}
