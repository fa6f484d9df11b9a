namespace VenderScriptLib.SCPI
{
	/// <summary>
	/// 端口对象抽象接口
	/// </summary>
	interface IPortType
	{
		/// <summary>
		/// Reports which PortType this port object uses.
		/// </summary>
		PortType PortType { get; }
	}
}
