using System.Linq;
using NationalInstruments.Visa;

namespace VenderScriptLib.SCPI
{
    /// <summary>
    /// VISA resource search.
    /// </summary>
    internal static class PortUtility
    {
        /// <summary>
        /// Resource names of one port type; None gives all.
        /// </summary>
        public static string[] FindAddresses(PortType portType)
        {
            string pattern;
            switch (portType)
            {
                case PortType.RS232:
                    pattern = "ASRL?*INSTR";
                    break;
                case PortType.USB:
                    pattern = "USB?*";
                    break;
                case PortType.GPIB:
                    pattern = "GPIB?*";
                    break;
                case PortType.LAN:
                    pattern = "TCPIP?*";
                    break;
                default:
                    pattern = "?*";
                    break;
            }
            using (ResourceManager resourceManager = new ResourceManager())
            {
                return resourceManager.Find(pattern).ToArray();
            }
        }

        public static string[] FindAddresses()
        {
            return FindAddresses(PortType.None);
        }

        /// <summary>
        /// The LAN resource found for the address; else a text that is already a resource name
        /// stays as it is and a bare address becomes its VISA LAN instrument. Returns whether
        /// it was found.
        /// </summary>
        public static bool OpenIPAddress(string ip, out string resource)
        {
            resource = FindAddresses(PortType.LAN).FirstOrDefault(r => r.Contains(ip));
            if (resource != null)
                return true;
            resource = ip.Contains("::") ? ip : "TCPIP0::" + ip + "::inst0::INSTR";
            return false;
        }
    }
}
