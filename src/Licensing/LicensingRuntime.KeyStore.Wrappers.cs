using System.Runtime.CompilerServices;
using System;
using fSxStKlmqHyEdGRUYu;
using XI7o9RRkw1I6Plj98o;
using System.Text;
using System.IO;
using System.Security.Cryptography;
using System.Reflection;
using System.Collections;
using System.Text.RegularExpressions;

namespace Gq8YVSZ6352TRqkAnh
{
    internal sealed partial class kcGQxWHrGPHBFw1FMb
    {
        internal sealed partial class KeyStore
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            public KeyStore(kcGQxWHrGPHBFw1FMb.cJQs0hmvEmja93tMhy a)
            {
                he02jIHQGdxGdypFBpr();
                keyBytes = new byte[0];
                machineCode = "";
                u5YcdBHeLmSSV50VpkU(this);
                try
                {
                    // Any exception, including the one for a null argument, is swallowed by the
                    // empty catch, so construction never fails and isKeyImported then keeps its
                    // earlier value.
                    if (a == null)
                        throw new ArgumentNullException(m4bpguG5abU260W8Ln.iAGT7PZUW(14114));
                    RSrlwLl6Iw(a);
                    isKeyImported = false;
                }
                catch
                {
                }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            [SpecialName]
            public cJQs0hmvEmja93tMhy udTlIcAnJB()
            {
                try
                {
                    // Lazily creates a default instance when none was set; any failure is
                    // swallowed and the field is returned as it is.
                    if (keyCipher == null)
                        keyCipher = new cJQs0hmvEmja93tMhy();
                }
                catch
                {
                }

                return (cJQs0hmvEmja93tMhy)keyCipher;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            [SpecialName]
            public void RSrlwLl6Iw(cJQs0hmvEmja93tMhy a) => keyCipher = a;

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static bool pUhlH0hFu1(object a, object b, object e)
            {
                bool result;
                // Any exception raised during verification is reported as false.
                try
                {
                    return QyEMDE1Amfk2WHBcmVb(a, b, e);
                }
                catch
                {
                    result = false;
                }

                return result;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void he02jIHQGdxGdypFBpr() => aiaawKLbNOQOxRpMCf.zVyAmpqzwRmFE();

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void j06wwkHCyLb2Bofr0iR(object a, object b) => ((RandomNumberGenerator)a).GetBytes((byte[])b);

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static bool xKa1RJHrt2E9iXguCGL() => true;

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static bool gUrg0LHs8lqlZdn34mA() => false;

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object UJvPgKHS1opeZO3y3oM(object a) => ((BinaryReader)a).BaseStream;

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static long pc9TPxHBsJfF2aOBm4w(object a) => ((Stream)a).Length;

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
                // Throws FormatException for text that is not valid Base64; callers inside a catch
                // see this as a failed check.
                return Convert.FromBase64String((string)a);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void Cegr0cHureAvJbIkeqF(object a, object b) => ((AsymmetricAlgorithm)a).FromXmlString((string)b);

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static int yYixrBHYxEXj9BkSm8h(object a) => ((string)a).Length;

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object a9f4dZHUDHa9pv6qfUS(object a, bool b) => ((AsymmetricAlgorithm)a).ToXmlString(b);

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void IZDtgnHGjgZvrZDMlLN(object a) => ((IDisposable)a).Dispose();

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object rhJi4NH6sKconNeeKRn(object a) => ((string)a).Trim();

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static bool a37mC0Hh7CVwy8aIObM(object a, object b)
            {
                return (string)a == (string)b;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object Ao8VvjH9pxhubF5KaGG(object a) => ((string)a).ToCharArray();

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object DRuj66HzKieYGiDaN35(object a, int b, int e) => ((string)a).Substring(b, e);

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static byte n8RvwJ10bNdMGdsulpy(object a)
            {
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

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static int KvikNC1qMGxpQTR5l98(object a, object b, int e, int m) => ((Stream)a).Read((byte[])b, e, m);

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static bool QyEMDE1Amfk2WHBcmVb(object a, object b, object e) => ((cJQs0hmvEmja93tMhy)a).VerifyData((byte[])b, (byte[])e);
        }

        internal sealed partial class NBSFYDSqkuRjrv3ND8
        {
            private static uint Vi2ljMGWwY;

            private static object ipsly4iOHK;

            private static bool RdAlEQ1jhh;

            [MethodImpl(MethodImplOptions.NoInlining)]
            private NBSFYDSqkuRjrv3ND8()
            {
                AUyLa817EHbyHtVZkOm();
                jDmR7t1FqHAiKrVD4Xr(this);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            static NBSFYDSqkuRjrv3ND8()
            {
                AUyLa817EHbyHtVZkOm();
                // The table is allocated as uint[] but filled through an int[] cast; the CLR
                // allows this reinterpretation between same-size integer arrays, and the lookup in
                // oEclhsjxhA reads it back as uint[].
                ipsly4iOHK = new uint[256];
                // The default polynomial is the reflected CRC-32 polynomial used by zip and
                // Ethernet; yxZlxb51my reports it even before any table exists.
                Vi2ljMGWwY = 3988292384u;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            [SpecialName]
            public static bool hk4lv7mrMp() => RdAlEQ1jhh;

            [CLSCompliant(false)]
            public static uint yxZlxb51my
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return Vi2ljMGWwY;
                }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            [CLSCompliant(false)]
            public static void tDZloiZDbh(uint a)
            {
                // The table is built only once: after the first call, later polynomials are
                // ignored, so the first caller of kELlAtgFBE, KOKltSVAwa or YKklryI1kq fixes the
                // polynomial for the process.
                if (RdAlEQ1jhh)
                    return;

                Vi2ljMGWwY = a;
                // Builds the 256-entry reflected lookup table: each byte value is shifted right
                // eight times, folding in the polynomial whenever the low bit falls out as 1.
                for (uint index = 0u; index < 256u; index++)
                {
                    uint value = index;
                    for (uint bit = 8u; bit > 0u; bit--)
                    {
                        if ((value & 1u) == 0u)
                            value >>= 1;
                        else
                            value = value >> 1 ^ Vi2ljMGWwY;
                    }

                    ((int[])ipsly4iOHK)[index] = (int)value;
                }

                // The flag is set last, so a checksum requested while the table is being filled is
                // still rejected by the check in oEclhsjxhA.
                RdAlEQ1jhh = true;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public static void kELlAtgFBE(int a)
            {
                // The int is turned into bytes and read back as uint, keeping the bit pattern, so
                // a negative argument maps to a polynomial of 2^31 or more.
                byte[] bytes = (byte[])YQu5Do1atiK03aS7bTt(a);
                uint polynomial = ACuOt21NI8WNZIs91su(bytes, 0);
                tXmxFh1WUUWqBWw9irk(polynomial);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public static void KOKltSVAwa(long a)
            {
                // Only the low 32 bits are used; for example 0x1EDB88320 becomes 0xEDB88320.
                uint polynomial = (uint)(a & 4294967295L);
                tXmxFh1WUUWqBWw9irk(polynomial);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public static void YKklryI1kq() => tXmxFh1WUUWqBWw9irk(3988292384u);

            [MethodImpl(MethodImplOptions.NoInlining)]
            public static byte[] oEclhsjxhA(object a)
            {
                // A checksum needs the table, so one of the polynomial setters must have run
                // first.
                if (!RdAlEQ1jhh)
                    throw new InvalidOperationException(m4bpguG5abU260W8Ln.iAGT7PZUW(14124));

                uint length = (uint)((Array)a).Length;
                // The register starts at all ones and is inverted at the end, so an empty array
                // gives 0 rather than the all-ones start value.
                uint crc = uint.MaxValue;
                for (uint index = 0u; index < length; index++)
                    crc = crc >> 8 ^ ((uint[])ipsly4iOHK)[((byte[])a)[index] ^ crc & 255u];

                // BitConverter writes the 32-bit result in machine byte order, little-endian on
                // Windows, so the least significant byte comes first.
                return (byte[])a0bZ2X154rnTgDwDaY4(crc ^ uint.MaxValue);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public static byte[] aRDlSnWQ5S(object a) => (byte[])ABtN9r1DqKpCR5lJGgK(a, WK8rAQ1wUXW1yPGPvIh());

            [MethodImpl(MethodImplOptions.NoInlining)]
            public static string CHblp4i34a(object a)
            {
                string result = "";
                // Text is encoded as ASCII before hashing, so any character outside ASCII is
                // replaced before the checksum is taken.
                byte[] checksum = (byte[])ABtN9r1DqKpCR5lJGgK(a, WK8rAQ1wUXW1yPGPvIh());
                // Each checksum byte is formatted with the same format string and appended in
                // array order, so the text follows the byte order of the checksum array.
                for (int index = 0; index < checksum.Length; index++)
                    result = (string)uJTAnt14H4WWHDq1arH(result, checksum[index].ToString(m4bpguG5abU260W8Ln.iAGT7PZUW(3884)));

                return result;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public static byte[] CnglCR31J4(object a, object b)
            {
                // The arguments are swapped here: b is the Encoding and a is the text.
                byte[] bytes = (byte[])MXw0R51cEFoCQcZ19vG(b, a);
                return (byte[])UD4dMw1xB9GAnlHImdH(bytes);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void AUyLa817EHbyHtVZkOm() => aiaawKLbNOQOxRpMCf.zVyAmpqzwRmFE();

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static bool nF7glS12t5NerpbxuKr() => true;

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static bool v5hYOa1RqkPffbhiD6K() => false;

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object YQu5Do1atiK03aS7bTt(int a)
            {
                return BitConverter.GetBytes(a);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static uint ACuOt21NI8WNZIs91su(object a, int b)
            {
                return BitConverter.ToUInt32((byte[])a, b);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void tXmxFh1WUUWqBWw9irk(uint a) => tDZloiZDbh(a);

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object a0bZ2X154rnTgDwDaY4(uint a)
            {
                return BitConverter.GetBytes(a);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object WK8rAQ1wUXW1yPGPvIh()
            {
                return Encoding.ASCII;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object ABtN9r1DqKpCR5lJGgK(object a, object b) => CnglCR31J4(a, b);

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object uJTAnt14H4WWHDq1arH(object a, object b)
            {
                return string.Concat((string)a, (string)b);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object MXw0R51cEFoCQcZ19vG(object a, object b) => ((Encoding)a).GetBytes((string)b);

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object UD4dMw1xB9GAnlHImdH(object a) => oEclhsjxhA(a);
        }

        [DefaultMember("Item")]
        internal sealed partial class g9w9EupsVnmsgRvS4a
        {
            private object k0ClNWyZh8;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public g9w9EupsVnmsgRvS4a(string[] a)
            {
                RH7XoF1jXork5y3pcvd();
                yivwMM1nrUZNnKSgFiJ(this);
                k0ClNWyZh8 = new Hashtable();
                // Each line is split into at most 3 parts: a line of one part is a value, two
                // parts start a key whose value is on the next line, and three parts carry both
                // key and value.
                Regex lineSplitter = new Regex(m4bpguG5abU260W8Ln.iAGT7PZUW(14294), RegexOptions.Compiled);
                Regex valueCleaner = new Regex(m4bpguG5abU260W8Ln.iAGT7PZUW(14326), RegexOptions.Compiled);
                string pendingKey = null;
                string[] lines = a;
                for (int index = 0; index < lines.Length; index++)
                {
                    string[] parts = (string[])lA44y013eiOPCTS7pXa(lineSplitter, lines[index], 3);
                    switch (parts.Length)
                    {
                        case 1:
                            // A value line that has no pending key is skipped.
                            if ((object)pendingKey == null)
                                break;
                            // The first value for a key wins; a duplicate key keeps the value it
                            // already has.
                            if (!gderD31m2c2qlVbVnJJ(k0ClNWyZh8, pendingKey))
                            {
                                parts[0] = (string)iMlvR11p5n1sp4XER61(valueCleaner, parts[0], m4bpguG5abU260W8Ln.iAGT7PZUW(14364));
                                supi8r1trcjaD6ry7rY(k0ClNWyZh8, pendingKey, parts[0]);
                            }
                            pendingKey = null;
                            break;
                        case 2:
                            // A new key arriving while an earlier key still waits for its value
                            // stores a fixed default for the earlier key before replacing it.
                            if ((object)pendingKey != null && !gderD31m2c2qlVbVnJJ(k0ClNWyZh8, pendingKey))
                                supi8r1trcjaD6ry7rY(k0ClNWyZh8, pendingKey, m4bpguG5abU260W8Ln.iAGT7PZUW(14372));
                            pendingKey = parts[1];
                            break;
                        case 3:
                            if ((object)pendingKey != null && !gderD31m2c2qlVbVnJJ(k0ClNWyZh8, pendingKey))
                                supi8r1trcjaD6ry7rY(k0ClNWyZh8, pendingKey, m4bpguG5abU260W8Ln.iAGT7PZUW(14372));
                            pendingKey = parts[1];
                            if (!gderD31m2c2qlVbVnJJ(k0ClNWyZh8, pendingKey))
                            {
                                parts[2] = (string)iMlvR11p5n1sp4XER61(valueCleaner, parts[2], m4bpguG5abU260W8Ln.iAGT7PZUW(14364));
                                supi8r1trcjaD6ry7rY(k0ClNWyZh8, pendingKey, parts[2]);
                            }
                            pendingKey = null;
                            break;
                    }
                }

                // A key left pending after the last line also receives the default value.
                if ((object)pendingKey != null && !gderD31m2c2qlVbVnJJ(k0ClNWyZh8, pendingKey))
                    supi8r1trcjaD6ry7rY(k0ClNWyZh8, pendingKey, m4bpguG5abU260W8Ln.iAGT7PZUW(14372));
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            [SpecialName]
            public string uf5lKD2jOY(string a) => (string)VV89ef1Lly4k9NQdbF1(k0ClNWyZh8, a);
        }
    }
}
