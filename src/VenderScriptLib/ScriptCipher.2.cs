using System.IO;
using System.Text;

namespace VenderScriptLib
{
    internal sealed partial class ScriptCipher
    {
        /// <summary>
        /// Encrypts the content with the caller's key and the default IV, as EncryptStreamWithKey
        /// does for a stream.
        /// </summary>
        public byte[] NeY3VVhcW6(byte[] content, byte[] key)
        {
            MemoryStream buffer = new MemoryStream();
            buffer.Write(content, 0, content.Length);
            return EncryptStreamWithKey(buffer, key, false);
        }

        /// <summary>The obfuscator's runtime-init call: nothing to do here.</summary>
        private static void dpvo8tpnxcXURZICtXL()
        {
        }

        /// <summary>The obfuscator's call in place of the base-constructor call: nothing to do here.</summary>
        private static void JsXekWp3dRNGoZg7wWA(object instance)
        {
        }

        private static Encoding dId7ospMpuecvDjNeu0()
        {
            return (Encoding)Licensing.LicensingRuntime.GetUnicodeEncoding();
        }

        private static object g3bImwp1vAFAwnovlMo(object path)
        {
            return Licensing.LicensingRuntime.GetDirectoryName(path);
        }

        private static void an429Zpf70rnKy3flk3(object path)
        {
            Licensing.LicensingRuntime.CreateDirectory(path);
        }
    }
}
