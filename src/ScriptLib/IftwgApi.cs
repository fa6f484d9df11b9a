/*
 * Service contract to connect by COM port, set waveform output parameters, and start or stop the
 * output.
 */
namespace ScriptLib
{
    public interface IftwgApi : IService
    {
        bool ftwgConnect(string com = "COM1");
        bool ftwgDisConnect();
        bool ftwgSetOutput(int type, int frequency, double amplitude, double offset, double duty, double phase);
        bool ftwgStart();
        bool ftwgStop();
    }
}
