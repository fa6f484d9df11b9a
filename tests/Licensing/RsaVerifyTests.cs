/*
 * Signs a UTF-8 buffer with a fresh 1024-bit RSA key and MD5, then imports only the public half
 * into LicensingRuntime.ManagedRsa. KeyStore.VerifySignature must accept the original pair and
 * reject altered data or an all-zero 64-byte signature.
 */
using System.Security.Cryptography;
using System.Text;
using Licensing;
using Xunit;

namespace VenderScriptLib.Tests.Licensing
{
    public class RsaVerifyTests
    {
        [Fact]
        public void VerifiesDataSignedWithATestKeyAndRejectsAlteredData()
        {
            byte[] data = Encoding.UTF8.GetBytes("data signed in this test");
            byte[] signature;
            RSAParameters publicKey;
            using (var signer = new RSACryptoServiceProvider(1024))
            {
                signature = signer.SignData(data, "MD5");
                publicKey = signer.ExportParameters(false);
            }
            var verifier = new LicensingRuntime.ManagedRsa();
            verifier.ImportParameters(publicKey);

            Assert.True(LicensingRuntime.KeyStore.VerifySignature(verifier, data, signature));

            byte[] altered = (byte[])data.Clone();
            altered[0] ^= 1;
            Assert.False(LicensingRuntime.KeyStore.VerifySignature(verifier, altered, signature));
            Assert.False(LicensingRuntime.KeyStore.VerifySignature(verifier, data, new byte[64]));
            byte[] badSignature = (byte[])signature.Clone();
            // A 1024-bit key gives a 128-byte signature, so index 127 flips a bit in its last
            // byte; this case calls the verifier's own VerifyData directly.
            badSignature[127] ^= 1;
            Assert.False(verifier.VerifyData(data, badSignature));
        }
    }
}
