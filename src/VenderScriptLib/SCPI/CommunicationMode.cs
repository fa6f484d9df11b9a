/*
 * Communication modes with values 1, 2 and 4, one bit each.
 */
namespace VenderScriptLib.SCPI
{
	public enum CommunicationMode
	{
		Serial = 1,
		LAN = 2,
		VISA = 4
	}

}
