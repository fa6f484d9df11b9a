/*
 * Holds part of the nested KeyStore class: a constructor that installs an RSA cipher, an accessor
 * that creates one on first use, a signature check that turns any exception into false, and many
 * one-line static helpers. Most helpers cast their object arguments and forward to one standard
 * call on streams, readers, strings, Base64, XML keys, files or random number generators, so a
 * wrong argument type throws InvalidCastException. The instance members share the keyCipher,
 * keyBytes, machineCode and isKeyImported fields with the class's other partial declarations.
 */
using System.Runtime.CompilerServices;
using System;
using fSxStKlmqHyEdGRUYu;
using System.IO;
using System.Security.Cryptography;

namespace Licensing
{
    internal sealed partial class LicensingRuntime
    {
        internal sealed partial class KeyStore
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            public KeyStore(ManagedRsa a)
            {
                // These two assignments run before the try, so both fields hold empty values even
                // when the rest of the constructor fails.
                keyBytes = new byte[0];
                machineCode = "";
                try
                {
                    // Any exception, including the one for a null argument, is swallowed by the
                    // empty catch, so construction never fails and isKeyImported then keeps its
                    // earlier value.
                    if (a == null)
                        throw new ArgumentNullException(m4bpguG5abU260W8Ln.iAGT7PZUW(14114));
                    SetKeyCipher(a);
                    // Reached only after SetKeyCipher has stored the cipher, so the flag is
                    // cleared only for a cipher that was actually installed.
                    isKeyImported = false;
                }
                catch
                {
                }
            }

            /// <summary>
            /// Creates a ManagedRsa on the first call when none is stored. If that construction
            /// throws, the exception is swallowed and null is returned, and the next call tries
            /// again.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            [SpecialName]
            public ManagedRsa GetKeyCipher()
            {
                try
                {
                    if (keyCipher == null)
                        keyCipher = new ManagedRsa();
                }
                catch
                {
                }

                return (ManagedRsa)keyCipher;
            }

            /// <summary>
            /// No null check is made, so storing null makes the next GetKeyCipher call create a
            /// fresh instance.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            [SpecialName]
            public void SetKeyCipher(ManagedRsa a) => keyCipher = a;

            /// <summary>
            /// The arguments are passed to VerifyData unchanged. Any exception, such as a bad cast,
            /// a null argument or a failure inside the cipher, yields false, so false cannot tell
            /// an invalid signature from one that could not be checked.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static bool VerifySignature(object a, object b, object e)
            {
                bool result;
                try
                {
                    return VerifyData(a, b, e);
                }
                catch
                {
                    result = false;
                }

                return result;
            }

            /// <summary>
            /// Fills the given byte array in place, so its length decides how many random bytes are
            /// produced.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void j06wwkHCyLb2Bofr0iR(object a, object b) => ((RandomNumberGenerator)a).GetBytes((byte[])b);

            /// <summary>
            /// Always returns true.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static bool xKa1RJHrt2E9iXguCGL() => true;

            /// <summary>
            /// Always returns false.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static bool gUrg0LHs8lqlZdn34mA() => false;

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object UJvPgKHS1opeZO3y3oM(object a) => ((BinaryReader)a).BaseStream;

            /// <summary>
            /// Stream.Length throws NotSupportedException on streams that cannot seek.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static long pc9TPxHBsJfF2aOBm4w(object a) => ((Stream)a).Length;

            /// <summary>
            /// Returns fewer than b bytes when the stream ends first.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object AagGisHkhoG2oEeVTFm(object a, int b) => ((BinaryReader)a).ReadBytes(b);

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void qs3ntPHVJNbWppfoteO(object a) => ((BinaryReader)a).Close();

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void H06mG3HI5f375cUqaNc(object a) => ((Stream)a).Close();

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object tvnYwYHdJQg1TpkurZ0(object a) => ((TextReader)a).ReadLine();

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object zgilmCHywCGRgshxC41(object a, object b) => ((string)a).Split((char[])b);

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object Ood2d5Hb2iX4GumqSer(object a)
            {
                // Throws FormatException when the text is not valid Base64.
                return Convert.FromBase64String((string)a);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void Cegr0cHureAvJbIkeqF(object a, object b) => ((AsymmetricAlgorithm)a).FromXmlString((string)b);

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static int yYixrBHYxEXj9BkSm8h(object a) => ((string)a).Length;

            /// <summary>
            /// Passing true includes the private key parameters in the XML; false exports only the
            /// public part.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object a9f4dZHUDHa9pv6qfUS(object a, bool b) => ((AsymmetricAlgorithm)a).ToXmlString(b);

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void IZDtgnHGjgZvrZDMlLN(object a) => ((IDisposable)a).Dispose();

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object rhJi4NH6sKconNeeKRn(object a) => ((string)a).Trim();

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static bool a37mC0Hh7CVwy8aIObM(object a, object b)
            {
                // Uses ordinal string equality, where two nulls compare equal.
                return (string)a == (string)b;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object Ao8VvjH9pxhubF5KaGG(object a) => ((string)a).ToCharArray();

            /// <summary>
            /// b is the start index and e the length, so ("abcdef", 2, 3) gives "cde".
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object DRuj66HzKieYGiDaN35(object a, int b, int e) => ((string)a).Substring(b, e);

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static byte n8RvwJ10bNdMGdsulpy(object a)
            {
                // Parses decimal text, so "200" gives 200 and "256" throws OverflowException. A
                // null string gives 0.
                return Convert.ToByte((string)a);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object ub7bPS1ZA7cXbtmtRIo(object a)
            {
                return Convert.ToBase64String((byte[])a);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object HCvIRi1OPPqhYeg1aFk(object a, object b, object e)
            {
                return string.Concat((string)a, (string)b, (string)e);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void pBsf0X1iWfSVsoYGdRC(object a, object b) => ((TextWriter)a).Write((string)b);

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object poH23s188K2vdh2IjHn(object a, FileMode b, FileAccess e, FileShare m)
            {
                return File.Open((string)a, b, e, m);
            }

            /// <summary>
            /// Returns how many bytes were read, which can be less than m, and 0 at the end of the
            /// stream.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static int KvikNC1qMGxpQTR5l98(object a, object b, int e, int m) => ((Stream)a).Read((byte[])b, e, m);

            /// <summary>
            /// Forwards b and e to ManagedRsa.VerifyData in that order. VerifySignature wraps this
            /// call so that its exceptions become false.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static bool VerifyData(object a, object b, object e) => ((ManagedRsa)a).VerifyData((byte[])b, (byte[])e);
        }
    }
}
