/*
 * Service contract for SCPI instruments chosen by name on each call. XmlRpcMethod gives short
 * remote names, so clients call ScpiConnect as Connect and ScpiRead as Read.
 */
using CookComputing.XmlRpc;

namespace ScriptLib
{
    /// <summary>
    /// Defines a script availability.
    /// </summary>
    public interface IscpiScriptApi : IService
    {
        [XmlRpcMethod("Connect")]
        bool ScpiConnect(string name);

        [XmlRpcMethod("DisConnect")]
        bool ScpiDisconnect(string name);

        [XmlRpcMethod("Write")]
        void ScpiWrite(string cmd, string par, string name);

        [XmlRpcMethod("Read")]
        string ScpiRead(string cmd, string par, string name);

        [XmlRpcMethod("Start")]
        void Start(string name);
        [XmlRpcMethod("Stop")]
        void Stop(string name);

    }
}
