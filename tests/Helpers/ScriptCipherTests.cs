/*
 * Checks that ScriptCipher encrypts with a caller's key and IV in a form that the platform's
 * default symmetric algorithm in CBC mode decrypts, and that decrypting plain text gives null.
 */
using System.Security.Cryptography;
using System.Text;
using Xunit;

namespace VenderScriptLib.Tests.Helpers
{
    public class ScriptCipherTests
    {
        [Fact]
        public void EncryptBytesWithCallerKeyAndIvRoundTripsThroughTheStandardDecryptor()
        {
            byte[] key = new byte[32], iv = new byte[16];
            for (int i = 0; i < key.Length; i++) key[i] = (byte)(i * 7 + 1);
            for (int i = 0; i < iv.Length; i++) iv[i] = (byte)(255 - i);
            byte[] data = Encoding.UTF8.GetBytes("print('a script longer than one block')");

            byte[] encrypted = new global::VenderScriptLib.ScriptCipher().EncryptBytes(data, iv, key);

            // The 39-byte script is padded up to three 16-byte blocks, which gives 48 bytes.
            Assert.Equal(48, encrypted.Length);
            SymmetricAlgorithm algorithm = SymmetricAlgorithm.Create();
            algorithm.Mode = CipherMode.CBC;
            // This round trip shows that EncryptBytes matches the default algorithm and padding
            // for a 32-byte key and 16-byte IV.
            Assert.Equal(data, algorithm.CreateDecryptor(key, iv).TransformFinalBlock(encrypted, 0, encrypted.Length));
        }

        [Fact]
        public void DecryptingWhatIsNotItsCipherTextGivesNoPlaintext()
        {
            var input = new System.IO.MemoryStream(Encoding.ASCII.GetBytes("print('plain')"));
            // A stream that is not its cipher text gives null, not an exception.
            Assert.Null(new global::VenderScriptLib.ScriptCipher().DecryptStream(input, true));
        }
    }
}
