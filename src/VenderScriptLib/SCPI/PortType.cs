/*
 * Port kinds reported through IPortType, including None.
 */
namespace VenderScriptLib.SCPI
{
	enum PortType
	{
		RS232,
		USB,
		GPIB,
		LAN,
		None
	}
}
