namespace VenderScriptLib.SCPI
{
	/// <summary>
	/// Port 操作抽象接口
	/// </summary>
	interface IPortOperator
	{
		/// <summary>
		/// Open must come before Write or Read.
		/// </summary>
		void Open();
		void Close();
		void Write(string command);
		string Read();
	}
}
