/*
 * Wraps a ProtocolDriver, created in the constructor, to reach a power analyzer over Ethernet,
 * send it text commands and disconnect. The string PaInit parses the port and passes it to the int
 * overload, which sets address, port and transport before calling Connect. PaSendCommand and
 * PaDisconnect forward straight to the same driver.
 */
using PowerAnalyzer;

namespace ScriptLib
{
    public class PowerAnalyzerApi : IPowerAnalyzerApi, IService
    {
        private ProtocolDriver protocolDriver;

        public bool PaInit(string ip, string port)
        {
			int intPort = 9988;
            bool resultFlag;

            // A port text that does not parse returns false without touching the driver, so the
            // default 9988 is never used.
            if (!int.TryParse(port, out intPort))
            {
                resultFlag = false;
            }
            else
            {
                resultFlag = this.PaInit(ip, intPort);
            }

            return resultFlag;
        }

        public bool PaInit(string ip, int port)
        {
            protocolDriver.IPAddress = ip;
            protocolDriver.Port = port;
            protocolDriver.TransportLayerType = TransportLayerType.Ethernet;

            return protocolDriver.Connect();
        }

        public string PaSendCommand(string sendCom, bool forReturn = true, int waitTime = 1000)
        {
			return protocolDriver.SendCommand(sendCom, forReturn, waitTime);
        }

        public bool PaDisconnect()
        {
			return protocolDriver.DisConnect();
        }

        public PowerAnalyzerApi()
        {
            this.protocolDriver = new ProtocolDriver();
        }
    }
}
