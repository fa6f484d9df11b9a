/*
 * Service contract for a temperature device on a COM port, with address change and per-address
 * measurement.
 */
namespace ScriptLib
{
    /// <summary>
    /// Defines a script availability.
    /// </summary>
    public interface IshiAoTempApi : IService
    {
        bool shiAoTemp_Connect(string COM);
        bool shiAoTemp_DisConnect();
        void shiAoTemp_SetAddr(int oldAddr,int newAddr);
        double shiAoTemp_Measure(int Addr);
    }
}
