using System.IO;

namespace VenderScriptLib
{
    internal sealed partial class ScriptCipher
    {
        /// <summary>
        /// Encrypts the content with the caller's key and the default IV, as EncryptStreamWithKey
        /// does for a stream.
        /// </summary>
        public byte[] EncryptDataWithKey(byte[] content, byte[] key)
        {
            MemoryStream buffer = new MemoryStream();
            buffer.Write(content, 0, content.Length);
            return EncryptStreamWithKey(buffer, key, false);
        }
    }
}
