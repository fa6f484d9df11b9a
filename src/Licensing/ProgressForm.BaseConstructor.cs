namespace aR3nbf8dQp2feLmk31
{
	internal partial class lSfgApatkdxsVcGcrktoFd
	{
		/// <summary>
		/// The obfuscator's call in place of the base-constructor call: nothing to do here.
		/// </summary>
		private static void ExnQIXJBGhSGsHicslw(object instance)
		{
		}
	}
}
