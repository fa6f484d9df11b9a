using System.IO;
using System.Runtime.CompilerServices;
using VenderScriptLib;

namespace Licensing
{
	internal sealed partial class LicensingRuntime
	{
		/// <summary>
		/// The instance cipher of this class is ScriptCipher (same methods, same hidden key ids):
		/// these wrappers hand the stream on to it. The first argument, the caller's instance,
		/// holds no state of its own.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object EncryptStream(object instance, object stream, bool useScriptKey)
		{
			return new ScriptCipher().EncryptStream((MemoryStream)stream, useScriptKey);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object DecryptStream(object instance, object stream, bool useScriptKey)
		{
			return new ScriptCipher().DecryptStream((MemoryStream)stream, useScriptKey);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object EncryptStreamWithKey(object instance, object stream, object key, bool useScriptKey)
		{
			return new ScriptCipher().EncryptStreamWithKey((MemoryStream)stream, (byte[])key, useScriptKey);
		}
	}
}
