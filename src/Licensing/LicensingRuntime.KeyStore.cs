/*
 * Holds a 32-byte key, a machine-code string, a keyCipher object and a flag recording whether the
 * key came from supplied input rather than random generation. The constructor seeds the key with
 * random bytes, and LoadFromFile or LoadFromString then replace it from a file or a string.
 * Accepted inputs are a binary header form, a 32-character string, a 96-character string of
 * 3-character groups, or text split on '|' whose second part is passed to a new ManagedRsa.
 * SaveToFile, ToString and ToMachineString write the key and machine code back out as joined text.
 * The loaders and SaveToFile swallow all exceptions, so a failure partway through leaves whatever
 * fields were already assigned.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Runtime.CompilerServices;

namespace Licensing
{
    internal sealed partial class LicensingRuntime
    {
        internal sealed partial class KeyStore
        {

            /// <summary>
            /// Typed as Object and re-created as a ManagedRsa on the constructor path and on every
            /// text-based load path.
            /// </summary>
            private Object keyCipher;

            /// <summary>
            /// Typed as Object and cast to Byte[] at each use, so SetKey can replace it with an
            /// array of any length, or with null.
            /// </summary>
            private Object keyBytes;

            /// <summary>
            /// Starts as an empty string and is replaced only by the '|' text forms, either with
            /// the text after the separator or with the value recomputed from the cipher.
            /// </summary>
            private Object machineCode;

            /// <summary>
            /// True only after the binary header form, a 32-character string or a 96-character
            /// string is loaded; every random-key path and every '|' text path set it to false.
            /// </summary>
            private Boolean isKeyImported;

            /// <summary>
            /// An empty key is assigned only when gUrg0LHs8lqlZdn34mA() is false, and it is
            /// replaced by a 32-byte array inside the try. That array is filled with random bytes
            /// only when xKa1RJHrt2E9iXguCGL() is true. The empty catch means an early failure can
            /// leave keyCipher unassigned.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public KeyStore()
            {
                if (!gUrg0LHs8lqlZdn34mA())
                {
                    keyBytes = new Byte[0];
                }
                machineCode = String.Empty;
                try
                {
                    RNGCryptoServiceProvider rNGCryptoServiceProvider = new RNGCryptoServiceProvider();
                    keyBytes = new Byte[32];
                    if (xKa1RJHrt2E9iXguCGL())
                    {
                        j06wwkHCyLb2Bofr0iR(rNGCryptoServiceProvider, (Byte[])keyBytes);
                    }
                    keyCipher = new ManagedRsa();
                    isKeyImported = false;
                }
                catch
                {
                }
            }


            [MethodImpl(MethodImplOptions.NoInlining)]
            internal void LoadFromFile(String path)
            {
                try
                {
                    Stream stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
                    BinaryReader binaryReader = new BinaryReader(stream);
                    Boolean flag = false;
                    // The binary layout is accepted only when this first value equals 32; the next
                    // two reads then size a buffer and supply the key bytes that overwrite it.
                    if (pc9TPxHBsJfF2aOBm4w(UJvPgKHS1opeZO3y3oM(binaryReader)) == (Int64)32)
                    {
                        SetKey(new Byte[pc9TPxHBsJfF2aOBm4w(UJvPgKHS1opeZO3y3oM(binaryReader))]);
                        SetKey((Byte[])AagGisHkhoG2oEeVTFm(binaryReader, (Int32)pc9TPxHBsJfF2aOBm4w(UJvPgKHS1opeZO3y3oM(binaryReader))));
                        flag = true;
                        isKeyImported = true;
                    }
                    // The reader and stream are released here so that the text fallback below can
                    // reopen the same path.
                    qs3ntPHVJNbWppfoteO(binaryReader);
                    H06mG3HI5f375cUqaNc(stream);
                    // Fallback for a text file of the form key|machineCode, parsed the same way as
                    // the last branch of LoadFromString.
                    if (!flag)
                    {
                        isKeyImported = false;
                        StreamReader streamReader = new StreamReader(path);
                        try
                        {
                            String text = (String)tvnYwYHdJQg1TpkurZ0(streamReader);
                            String[] array = (String[])zgilmCHywCGRgshxC41(text, new Char[] { '|' });
                            if (xKa1RJHrt2E9iXguCGL())
                            {
                                keyBytes = Ood2d5Hb2iX4GumqSer(array[0]);
                                machineCode = array[1];
                            }
                            keyCipher = new ManagedRsa();
                            Cegr0cHureAvJbIkeqF(GetKeyCipher(), (String)machineCode);
                            // If the stored machine code differs in this measure from the cipher's
                            // value, it is replaced by the cipher's value from the call with true.
                            if (yYixrBHYxEXj9BkSm8h(machineCode) != yYixrBHYxEXj9BkSm8h(a9f4dZHUDHa9pv6qfUS(GetKeyCipher(), false)))
                            {
                                machineCode = a9f4dZHUDHa9pv6qfUS(GetKeyCipher(), true);
                            }
                        }
                        finally
                        {
                            // Runs even when array[1] is missing and indexing throws; the outer
                            // catch then swallows that exception.
                            IZDtgnHGjgZvrZDMlLN((IDisposable)streamReader);
                        }
                    }
                }
                catch
                {
                }
            }


            [MethodImpl(MethodImplOptions.NoInlining)]
            internal void LoadFromString(String keyText)
            {
                try
                {
                    keyText = (String)rhJi4NH6sKconNeeKRn(keyText);
                    try
                    {
                        // Empty or blank input yields a fresh random key. The cipher is re-created
                        // only when gUrg0LHs8lqlZdn34mA() is false.
                        if (a37mC0Hh7CVwy8aIObM(keyText, String.Empty) || yYixrBHYxEXj9BkSm8h(keyText) == 0)
                        {
                            RNGCryptoServiceProvider rNGCryptoServiceProvider = new RNGCryptoServiceProvider();
                            keyBytes = new Byte[32];
                            j06wwkHCyLb2Bofr0iR(rNGCryptoServiceProvider, (Byte[])keyBytes);
                            if (!gUrg0LHs8lqlZdn34mA())
                            {
                                keyCipher = new ManagedRsa();
                            }
                            isKeyImported = false;
                        }
                        else if (yYixrBHYxEXj9BkSm8h(keyText) == 32)
                        {
                            keyBytes = new Byte[32];
                            // Each character becomes one byte, keeping the low 8 bits of its
                            // UTF-16 code; for example 'A' (0x41) becomes 65.
                            for (Int32 i = 0; i < 32; i++)
                            {
                                ((Byte[])keyBytes)[i] = (Byte)((Char[])Ao8VvjH9pxhubF5KaGG(keyText))[i];
                            }
                            isKeyImported = true;
                        }
                        else if (yYixrBHYxEXj9BkSm8h(keyText) == 96)
                        {
                            keyBytes = new Byte[32];
                            // 96 characters make 32 groups of 3: key byte i comes from characters
                            // i*3 to i*3+2, so byte 5 uses characters 15 to 17.
                            for (Int32 i = 0; i < 32; i++)
                            {
                                ((Byte[])keyBytes)[i] = n8RvwJ10bNdMGdsulpy(DRuj66HzKieYGiDaN35(keyText, i * 3, 3));
                            }
                            isKeyImported = true;
                        }
                        else
                        {
                            isKeyImported = false;
                            String fileData = keyText;
                            char[] separator = new Char[]
                            {
                                '|'
                            };
                            String[] array = (String[])zgilmCHywCGRgshxC41(fileData, separator);
                            keyBytes = Ood2d5Hb2iX4GumqSer(array[0]);
                            machineCode = array[1];
                            keyCipher = new ManagedRsa();
                            Cegr0cHureAvJbIkeqF(GetKeyCipher(), (String)machineCode);
                            if (yYixrBHYxEXj9BkSm8h(machineCode) != yYixrBHYxEXj9BkSm8h(a9f4dZHUDHa9pv6qfUS(GetKeyCipher(), false)))
                            {
                                machineCode = a9f4dZHUDHa9pv6qfUS(GetKeyCipher(), true);
                            }
                        }
                    }
                    catch
                    {
                        // Any failure in the branches above falls back to a random key and a new
                        // cipher. machineCode is passed as it stands, which may already be
                        // array[1] if the failure came after that assignment.
                        RNGCryptoServiceProvider rNGCryptoServiceProvider = new RNGCryptoServiceProvider();
                        keyBytes = new Byte[32];
                        j06wwkHCyLb2Bofr0iR(rNGCryptoServiceProvider, (Byte[])keyBytes);
                        keyCipher = new ManagedRsa();
                        Cegr0cHureAvJbIkeqF(GetKeyCipher(), (String)machineCode);
                        isKeyImported = false;
                    }
                }
                catch
                {
                }
            }


            [MethodImpl(MethodImplOptions.NoInlining)]
            internal void SaveToFile(String path)
            {
                try
                {
                    StreamWriter streamWriter = new StreamWriter(path);
                    try
                    {
                        // Writes the same text that ToString returns: the key text from
                        // ub7bPS1ZA7cXbtmtRIo, the string from iAGT7PZUW(14108), then the stored
                        // machine code.
                        pBsf0X1iWfSVsoYGdRC(streamWriter, HCvIRi1OPPqhYeg1aFk(ub7bPS1ZA7cXbtmtRIo(keyBytes), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(14108), machineCode));
                    }
                    finally
                    {
                        IZDtgnHGjgZvrZDMlLN((IDisposable)streamWriter);
                    }
                }
                catch
                {
                }
            }

            /// <summary>
            /// Unlike the other outputs it has no try, so any exception from the helpers reaches
            /// the caller.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public override String ToString() => (String)HCvIRi1OPPqhYeg1aFk(ub7bPS1ZA7cXbtmtRIo(keyBytes), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(14108), machineCode);

            /// <summary>
            /// Uses the cipher's current value from the call with false instead of the stored
            /// machineCode. If that fails, it returns the key text alone.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public String ToMachineString()
            {
                String result;
                try
                {
                    result = (String)HCvIRi1OPPqhYeg1aFk(ub7bPS1ZA7cXbtmtRIo(keyBytes), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(14108), a9f4dZHUDHa9pv6qfUS(GetKeyCipher(), false));
                }
                catch
                {
                    result = (String)ub7bPS1ZA7cXbtmtRIo(keyBytes);
                }
                return result;
            }

            /// <summary>
            /// Returns the stored array itself, so changes the caller makes to it also change the
            /// key.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            [SpecialName]
            public Byte[] GetKey() => (Byte[])keyBytes;

            [MethodImpl(MethodImplOptions.NoInlining)]
            [SpecialName]
            public void SetKey(Byte[] value)
            {
                keyBytes = value;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            [SpecialName]
            public Boolean GetIsKeyImported() => isKeyImported;

            [MethodImpl(MethodImplOptions.NoInlining)]
            [SpecialName]
            public void SetIsKeyImported(Boolean value)
            {
                isKeyImported = value;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private static Byte[] ReadAllBytes(Object path)
            {
                try
                {
                    Byte[] array = null;
                    FileStream fileStream = (FileStream)poH23s188K2vdh2IjHn(path, FileMode.Open, FileAccess.Read, FileShare.Read);
                    try
                    {
                        // The buffer is sized from the value the stream yields, and it is filled
                        // by a single read call.
                        array = new Byte[pc9TPxHBsJfF2aOBm4w(fileStream)];
                        KvikNC1qMGxpQTR5l98(fileStream, array, 0, array.Length);
                    }
                    finally
                    {
                        H06mG3HI5f375cUqaNc(fileStream);
                    }
                    return array;
                }
                catch
                {
                }
                // Any failure returns an empty array rather than null.
                return new Byte[0];
            }
        }

    }
}
