namespace Licensing
{
	internal partial class ProgressForm
	{
		/// <summary>
		/// The obfuscator's call in place of the base-constructor call: nothing to do here.
		/// </summary>
		private static void ExnQIXJBGhSGsHicslw(object instance)
		{
		}
	}
}
