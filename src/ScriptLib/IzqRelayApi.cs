/*
 * Service contract for relay boards on a COM port, each board picked by Addr. Remote names differ
 * from the C# names: zqRelay_Output is exposed as Open, and the relay calls return untyped Object
 * values.
 */
using System;
using CookComputing.XmlRpc;

namespace ScriptLib
{
    /// <summary>
    /// Defines a script availability.
    /// </summary>
    public interface IzqRelayApi : IService
    {
        [XmlRpcMethod("Connect")]
        bool zqRelay_Connect(string COM);

        [XmlRpcMethod("DisConnect")] 
        bool zqRelay_DisConnect();

        [XmlRpcMethod("CloseAll")]
        Object zqRelay_CloseAll(int Addr);

        [XmlRpcMethod("OpenAll")]
        Object zqRelay_OpenAll(int Addr);

        [XmlRpcMethod("Open")]
        Object zqRelay_Output(int Addr,int Channel, bool Onoff);

        [XmlRpcMethod("Read")]
        Object zqRelay_Read(int Addr);
    }
}
