/*
 * Checks that a KeyStore key survives a save to a file and a load from it. It also checks that a
 * raw 32-byte file, a 32-character text and a 96-digit text each load as the same key and mark it
 * as imported.
 */
using System.IO;
using Licensing;
using Xunit;

namespace VenderScriptLib.Tests.Licensing
{
    public class KeyStoreTests
    {
        [Fact]
        public void SavedKeyIsLoadedBackFromTheFile()
        {
            string path = Path.GetTempFileName();
            try
            {
                var store = new LicensingRuntime.KeyStore();
                byte[] key = store.GetKey();
                store.SaveToFile(path);

                var loaded = new LicensingRuntime.KeyStore();
                // A fresh store holds a different key, so the equality after loading shows that
                // the file was read.
                Assert.NotEqual(key, loaded.GetKey());
                loaded.LoadFromFile(path);

                Assert.Equal(32, key.Length);
                Assert.Equal(key, loaded.GetKey());
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void RawKeyFileAndKeyTextsOf32And96CharactersAreMarkedImported()
        {
            string path = Path.GetTempFileName();
            try
            {
                byte[] raw = new byte[32];
                // The bytes run from 65 to 96, all printable ASCII, so the same key can also be
                // given as text.
                for (int i = 0; i < raw.Length; i++) raw[i] = (byte)(i + 65);
                File.WriteAllBytes(path, raw);
                var store = new LicensingRuntime.KeyStore();
                store.LoadFromFile(path);
                Assert.Equal(raw, store.GetKey());
                Assert.True(store.GetIsKeyImported());

                store = new LicensingRuntime.KeyStore();
                // The surrounding spaces are trimmed, and the 32 characters are taken as the key
                // bytes.
                store.LoadFromString(" " + System.Text.Encoding.ASCII.GetString(raw) + " ");
                Assert.Equal(raw, store.GetKey());
                Assert.True(store.GetIsKeyImported());

                store = new LicensingRuntime.KeyStore();
                // Each byte is written as three decimal digits, for example 65 as "065", so 32
                // bytes give 96 characters.
                store.LoadFromString(string.Concat(System.Array.ConvertAll(raw, b => b.ToString("000"))));
                Assert.Equal(raw, store.GetKey());
                Assert.True(store.GetIsKeyImported());
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
