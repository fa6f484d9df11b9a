/*
 * Declares one service contract for talking to bench devices over VISA, serial ports, Modbus RTU
 * and UDP, plus a few device-specific reads. Every call names its target by a string (address,
 * device or remote_ip), so open, read, write and close calls are linked only by passing the same
 * string. Only the serial open and close, ADAM and IMD methods carry XmlRpcMethod names, each
 * equal to its C# name.
 */
using System.Collections.Generic;
using CookComputing.XmlRpc;

namespace ScriptLib
{
    public interface IEEI : IService
    {
        List<string> EeiShowAvailableDevices(string _portType);
        bool EeiVisaOpen(string address, int baudRate);
        bool EeiVisaOpen(string address);
        bool EeiVisaClose(string address);
        int[] EeiVisaRead(string address, long count);
        string EeiVisaReadString(string address);
        void EeiVisaWrite(object buffer, string address);

        [XmlRpcMethod("EeiSerialPortOpen")]
        void EeiSerialPortOpen(string device, int baudRate);
        [XmlRpcMethod("EeiSerialPortClose")]
        void EeiSerialPortClose(string device);
        byte[] EeiSerialPortReadBytes(string device);
        string EeiSerialPortReadString(string device);
        void EeiSerialPortSend(string device, string data);
        void EeiSerialPortSend(string device, byte[] buff);

        /// <summary>
        /// Function is a plain int here, not the FunctionCode enum.
        /// </summary>
        int[] EeiModbusRTURead(int Address, int Function, int Register, int Count, string Device);

        bool EeiUdpOpen(string remote_ip, int remote_port, string local_ip, int local_port);
        void EeiUdpClose(string remote_ip);
        void EeiUdpWrite(string remote_ip,string sendobj);
        string EeiUdpReadString(string remote_ip);
        double EeiModbus_GetTemp(string device);

        [XmlRpcMethod("EeiAdamReadAllInputs")]
        double[] EeiAdamReadAllInputs(string device, string sendcmd);

        [XmlRpcMethod("EeiImdStart")]
        bool EeiImdStart(string  device);
        [XmlRpcMethod("EeiImdStop")]
        bool EeiImdStop(string device);
        [XmlRpcMethod("EeiImdRead")]
        double[] EeiImdRead(string device);

    }
}
