/*
 * Encrypts and decrypts byte buffers, files and UTF-16 text with a symmetric cipher in CBC mode.
 * The constructor loads two key/IV string pairs from MyMethodHelper.GetSoftwareSign: a default
 * pair and a script pair. The boolean parameters choose which pair a call uses, and the text
 * methods always use the script pair. The file helpers read the whole file into a MemoryStream and
 * hand it to EncryptStream or DecryptStream, which run one CryptoStream pass. Encryption failures
 * show a message box and return a one-byte array, while decryption failures return null.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace VenderScriptLib
{
    internal sealed partial class ScriptCipher
    {
        /// <summary>
        /// Each key and IV string turns into bytes one char per byte, so every char must be in the
        /// range 0 to 255. For example, "AB" becomes {65, 66}.
        /// </summary>
        private string defaultKey;
        private string scriptKey;
        private string defaultIv;
        private string scriptIv;


        internal void CheckSoftwareSign()
        {
            string sign = MyMethodHelper.GetSoftwareSign(12114);
            if (sign.Length != 12) { return; }
            sign += MyMethodHelper.GetSoftwareSign(12166);
        }


        /// <summary>
        /// The two pairs are fetched once here and reused by every later call, so key changes take
        /// effect only in new instances.
        /// </summary>
        public ScriptCipher()
        {
            defaultKey = "";
            scriptKey = "";
            defaultIv = "";
            scriptIv = "";
            defaultKey = MyMethodHelper.GetSoftwareSign(12172);
            defaultIv = MyMethodHelper.GetSoftwareSign(12240);
            scriptKey = MyMethodHelper.GetSoftwareSign(12276);
            scriptIv = MyMethodHelper.GetSoftwareSign(12344);
        }


        /// <summary>
        /// The file is opened read-only with FileShare.Read, so other readers may keep it open. Its
        /// bytes are copied into a MemoryStream for EncryptStream.
        /// </summary>
        public byte[] EncryptFile(string path, bool useScriptKey)
        {
            FileStream file = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
            byte[] content = new byte[file.Length];
            file.Read(content, 0, content.Length);
            MemoryStream buffer = new MemoryStream();
            buffer.Write(content, 0, content.Length);
            file.Close();
            return EncryptStream(buffer, useScriptKey);
        }


        /// <summary>
        /// The text is encoded as UTF-16 little-endian, two bytes per char, and encrypted with the
        /// script pair. For example, "Hi" gives 4 plaintext bytes, which padding rounds up to one
        /// 16-byte block when the cipher uses 16-byte blocks.
        /// </summary>
        public void EncryptTextToFile(string text, string path)
        {
            byte[] textBytes = Encoding.Unicode.GetBytes(text);
            MemoryStream buffer = new MemoryStream();
            buffer.Write(textBytes, 0, textBytes.Length);
            byte[] encrypted = EncryptStream(buffer, true);
            // The parent folder is created before writing, so the path must have a directory part.
            // FileMode.Create replaces any existing file.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            FileStream file = new FileStream(path, FileMode.Create, FileAccess.ReadWrite);
            file.Write(encrypted, 0, encrypted.Length);
            file.Close();
        }


        /// <summary>
        /// This reverses EncryptTextToFile: it uses the same script pair and the same UTF-16
        /// encoding. If DecryptStream returns null, GetString throws instead of returning text.
        /// </summary>
        public string DecryptFileToText(string path)
        {
            FileStream file = new FileStream(path, FileMode.Open, FileAccess.Read);
            byte[] content = new byte[file.Length];
            file.Read(content, 0, content.Length);
            file.Close();
            MemoryStream buffer = new MemoryStream();
            buffer.Write(content, 0, content.Length);
            byte[] decrypted = DecryptStream(buffer, true);
            return Encoding.Unicode.GetString(decrypted, 0, decrypted.Length);
        }


        /// <summary>
        /// The whole file is read into memory, and its bytes and the caller's key go to
        /// EncryptDataWithKey.
        /// </summary>
        public byte[] TransformFileWithKey(string path, byte[] key)
        {
            FileStream file = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
            byte[] content = new byte[file.Length];
            file.Read(content, 0, content.Length);
            file.Close();
            return EncryptDataWithKey(content, key);
        }


        /// <summary>
        /// The key and IV must match sizes the created algorithm accepts. Otherwise CreateEncryptor
        /// throws, and the catch below handles it.
        /// </summary>
        public byte[] EncryptStream(MemoryStream input, bool useScriptKey)
        {
            try
            {
                string keyText = defaultKey;
                string ivText = defaultIv;
                if (useScriptKey == true)
                {
                    keyText = scriptKey;
                    ivText = scriptIv;
                }
                // Each char becomes one byte through Convert.ToByte, which throws
                // OverflowException for chars above 255.
                byte[] keyBytes = new byte[keyText.Length];
                for (int i = 0; i < keyText.Length; i++)
                {
                    keyBytes[i] = Convert.ToByte(keyText[i]);
                }
                byte[] ivBytes = new byte[ivText.Length];
                for (int i = 0; i < ivText.Length; i++)
                {
                    ivBytes[i] = Convert.ToByte(ivText[i]);
                }
                // The algorithm is whatever SymmetricAlgorithm.Create returns. Only the mode is
                // set here, so the padding stays at its default of PKCS7.
                SymmetricAlgorithm algorithm = SymmetricAlgorithm.Create();
                algorithm.Mode = CipherMode.CBC;
                ICryptoTransform transform = algorithm.CreateEncryptor(keyBytes, ivBytes);
                MemoryStream output = new MemoryStream();
                CryptoStream cryptoStream = new CryptoStream(output, transform, CryptoStreamMode.Write);
                // The data is taken with ToArray, which copies the whole buffer whatever the
                // stream's position, so callers need not rewind after writing.
                byte[] data = input.ToArray();
                cryptoStream.Write(data, 0, data.Length);
                // FlushFinalBlock writes the last padded block. ToArray called before it would
                // leave out the end of the ciphertext.
                cryptoStream.FlushFinalBlock();
                // The result is copied out before the streams close, so closing them cannot change
                // it.
                byte[] result = output.ToArray();
                output.Close();
                cryptoStream.Close();
                return result;
            }
            catch (Exception e)
            {
                try
                {
                    // The message joins two helper strings around "0" with the exception text. The
                    // inner try swallows any failure of showing the box, so the method still
                    // returns.
                    MessageBox.Show(MyMethodHelper.GetSoftwareSign(12380) + "0" + MyMethodHelper.GetSoftwareSign(94) + e.ToString());
                }
                catch
                {
                }
            }
            // Reached only after an exception. Callers get a one-byte array here instead of an
            // exception.
            return new byte[1];
        }


        /// <summary>
        /// Unlike the other encrypt methods, the caller supplies both the key and the IV. The
        /// argument order is data, IV, key, while CreateEncryptor takes the key first.
        /// </summary>
        public byte[] EncryptBytes(byte[] data, byte[] iv, byte[] key)
        {
            try
            {
                SymmetricAlgorithm algorithm = SymmetricAlgorithm.Create();
                algorithm.Mode = CipherMode.CBC;
                ICryptoTransform transform = algorithm.CreateEncryptor(key, iv);
                MemoryStream output = new MemoryStream();
                CryptoStream cryptoStream = new CryptoStream(output, transform, CryptoStreamMode.Write);
                cryptoStream.Write(data, 0, data.Length);
                cryptoStream.FlushFinalBlock();
                byte[] result = output.ToArray();
                output.Close();
                cryptoStream.Close();
                return result;
            }
            catch (Exception e)
            {
                try
                {
                    MessageBox.Show(MyMethodHelper.GetSoftwareSign(12380) + "0" + MyMethodHelper.GetSoftwareSign(94) + e.ToString());
                }
                catch
                {
                }
            }
            return new byte[1];
        }


        /// <summary>
        /// This does the same as EncryptStream, but it takes a byte array directly, so no
        /// MemoryStream is needed.
        /// </summary>
        public byte[] EncryptData(byte[] data, bool useScriptKey)
        {
            try
            {
                string keyText = defaultKey;
                string ivText = defaultIv;
                if (useScriptKey == true)
                {
                    keyText = scriptKey;
                    ivText = scriptIv;
                }
                byte[] keyBytes = new byte[keyText.Length];
                for (int i = 0; i < keyText.Length; i++)
                {
                    keyBytes[i] = Convert.ToByte(keyText[i]);
                }
                byte[] ivBytes = new byte[ivText.Length];
                for (int i = 0; i < ivText.Length; i++)
                {
                    ivBytes[i] = Convert.ToByte(ivText[i]);
                }
                SymmetricAlgorithm algorithm = SymmetricAlgorithm.Create();
                algorithm.Mode = CipherMode.CBC;
                ICryptoTransform transform = algorithm.CreateEncryptor(keyBytes, ivBytes);
                MemoryStream output = new MemoryStream();
                CryptoStream cryptoStream = new CryptoStream(output, transform, CryptoStreamMode.Write);
                cryptoStream.Write(data, 0, data.Length);
                cryptoStream.FlushFinalBlock();
                byte[] result = output.ToArray();
                output.Close();
                cryptoStream.Close();
                return result;
            }
            catch (Exception e)
            {
                try
                {
                    MessageBox.Show(MyMethodHelper.GetSoftwareSign(12380) + "0" + MyMethodHelper.GetSoftwareSign(94) + e.ToString());
                }
                catch
                {
                }
            }
            return new byte[1];
        }


        /// <summary>
        /// The caller supplies the key, but the IV still comes from the stored pair chosen by
        /// useScriptKey. Decrypting the output needs that same IV.
        /// </summary>
        public byte[] EncryptStreamWithKey(MemoryStream input, byte[] key, bool useScriptKey)
        {
            try
            {
                string ivText = defaultIv;
                if (useScriptKey == true)
                {
                    ivText = scriptIv;
                }
                byte[] ivBytes = new byte[ivText.Length];
                for (int i = 0; i < ivText.Length; i++)
                {
                    ivBytes[i] = Convert.ToByte(ivText[i]);
                }
                SymmetricAlgorithm algorithm = SymmetricAlgorithm.Create();
                algorithm.Mode = CipherMode.CBC;
                ICryptoTransform transform = algorithm.CreateEncryptor(key, ivBytes);
                MemoryStream output = new MemoryStream();
                CryptoStream cryptoStream = new CryptoStream(output, transform, CryptoStreamMode.Write);
                byte[] data = input.ToArray();
                cryptoStream.Write(data, 0, data.Length);
                cryptoStream.FlushFinalBlock();
                byte[] result = output.ToArray();
                output.Close();
                cryptoStream.Close();
                return result;
            }
            catch (Exception e)
            {
                try
                {
                    MessageBox.Show(MyMethodHelper.GetSoftwareSign(12380) + "0" + MyMethodHelper.GetSoftwareSign(94) + e.ToString());
                }
                catch
                {
                }
            }
            return new byte[1];
        }


        /// <summary>
        /// This mirrors EncryptFile. Decryption succeeds only if useScriptKey matches the value
        /// used when encrypting.
        /// </summary>
        public byte[] DecryptFile(string path, bool useScriptKey)
        {
            FileStream file = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
            byte[] content = new byte[file.Length];
            file.Read(content, 0, content.Length);
            MemoryStream buffer = new MemoryStream();
            buffer.Write(content, 0, content.Length);
            file.Close();
            return DecryptStream(buffer, useScriptKey);
        }


        /// <summary>
        /// This mirrors EncryptStream but uses CreateDecryptor. A wrong key, a wrong IV or bad
        /// padding makes FlushFinalBlock throw, and that lands in the silent catch.
        /// </summary>
        public byte[] DecryptStream(MemoryStream input, bool useScriptKey)
        {
            try
            {
                string keyText = defaultKey;
                string ivText = defaultIv;
                if (useScriptKey == true)
                {
                    keyText = scriptKey;
                    ivText = scriptIv;
                }
                byte[] keyBytes = new byte[keyText.Length];
                for (int i = 0; i < keyText.Length; i++)
                {
                    keyBytes[i] = Convert.ToByte(keyText[i]);
                }
                byte[] ivBytes = new byte[ivText.Length];
                for (int i = 0; i < ivText.Length; i++)
                {
                    ivBytes[i] = Convert.ToByte(ivText[i]);
                }
                SymmetricAlgorithm algorithm = SymmetricAlgorithm.Create();
                algorithm.Mode = CipherMode.CBC;
                ICryptoTransform transform = algorithm.CreateDecryptor(keyBytes, ivBytes);
                MemoryStream output = new MemoryStream();
                // The CryptoStream runs in Write mode over the output stream, so the ciphertext is
                // pushed through the decryptor and the plaintext collects in output.
                CryptoStream cryptoStream = new CryptoStream(output, transform, CryptoStreamMode.Write);
                byte[] data = input.ToArray();
                cryptoStream.Write(data, 0, data.Length);
                cryptoStream.FlushFinalBlock();
                byte[] result = output.ToArray();
                output.Close();
                cryptoStream.Close();
                return result;
            }
            catch
            {
            }
            // A failed decryption gives no plaintext, not a one-byte array that passes for one.
            return null;
        }
    }
}
