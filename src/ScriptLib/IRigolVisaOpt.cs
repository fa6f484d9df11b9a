/*
 * Service contract: open a device by name, set frequency, duty and high/low levels, switch output,
 * write commands, release.
 */
namespace ScriptLib
{
    public interface IRigolVisaOpt : IService
    {
        bool Open(string name);
        void SQUareSet(double freq, double Duty, double high, double low);
        void Output(bool OnOff);
        string Write(string Cmd);
        void Release();
    }
}
