/*
 * Service contract for an insulation tester on a COM port (default COM1). Init takes one int
 * voltage and four double times, and other calls test, discharge and fetch values as doubles.
 */
namespace ScriptLib
{
    /// <summary>
    /// Defines a script availability.
    /// </summary>
    public interface IthInsulationApi : IService
    {
        bool thInsulation_Connect(string ComName = "COM1");
        string thInsulation_SendComd(string cmd);
        bool thInsulation_DisConnect();
        void thInsulation_Init(int OVOLtage, double CTIMe, double MTIMe, double WTIMe, double DTIMe);
        void thInsulation_CZERo(bool OnOff);
        void thInsulation_Test();
        void thInsulation_DISCharge();
        double thInsulation_FETCh();
        double thInsulation_FetchVolt();
    }
}
