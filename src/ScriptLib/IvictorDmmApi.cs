/*
 * Service contract for a multimeter on a COM port (default COM1), exposed under short lowercase
 * XmlRpcMethod names such as connect, ins_dcv and read.
 */
using CookComputing.XmlRpc;

namespace ScriptLib
{
	public interface IvictorDmmApi : IService
	{
		[XmlRpcMethod("connect")]
		bool victorDmm_Connect(string ComName = "COM1");

		[XmlRpcMethod("reset")]
		bool victorDmm_Reset();

		[XmlRpcMethod("ins_dci")]
		bool victorDmm_INS_DCI(int range = 0x30);

		[XmlRpcMethod("ins_dcv")]
		bool victorDmm_INS_DCV(int range = 0x30);

		[XmlRpcMethod("ins")]
		bool victorDmm_INS(int function, int range = 0x30);

		[XmlRpcMethod("setdcirange")]
		bool victorDmm_Set_DCI_Range(string range = "500uA");

		[XmlRpcMethod("setdcvrange")]
		bool victorDmm_Set_DCV_Range(string range = "50mV");

		[XmlRpcMethod("read")]
		double victorDmm_Read();

		[XmlRpcMethod("disconnect")]
		bool victorDmm_DisConnect();
	}

	/// <summary>
	/// Byte codes for DCV and DCI. victorDmm_INS takes its function as a plain int, so an enum
	/// value must be cast, for example (int)VictorFunction.DCI is 0x32.
	/// </summary>
	public enum VictorFunction : byte
	{
		DCV = 0x30,
		DCI = 0x32
	}
}
