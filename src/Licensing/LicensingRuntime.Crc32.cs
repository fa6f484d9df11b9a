/*
 * Computes table-driven CRC-32 checksums over byte arrays and ASCII strings, using a polynomial
 * that can be chosen only once. The shared 256-entry table and its built flag start empty.
 * tDZloiZDbh, reached through any of the setup methods, must run before a checksum is taken. Its
 * first call fixes the polynomial for the rest of the process. Text goes through encoding helpers
 * into oEclhsjxhA, which returns the four checksum bytes.
 */
using System.Runtime.CompilerServices;
using System;
using fSxStKlmqHyEdGRUYu;
using System.Text;

namespace Licensing
{
    internal sealed partial class LicensingRuntime
    {
        internal sealed partial class Crc32
        {
            /// <summary>
            /// Starts at the default set by the static constructor and is overwritten by the first
            /// table build.
            /// </summary>
            private static uint Vi2ljMGWwY;

            private static object ipsly4iOHK;

            /// <summary>
            /// Set by the first table build; any later build request returns without touching the
            /// table.
            /// </summary>
            private static bool RdAlEQ1jhh;

            [MethodImpl(MethodImplOptions.NoInlining)]
            private Crc32()
            {
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            static Crc32()
            {
                ipsly4iOHK = new uint[256];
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

            /// <summary>
            /// Each of the 256 entries is its index shifted right eight times, with the polynomial
            /// XORed in whenever the bit shifted out is 1. Example: entry 0 stays 0 because no bit
            /// is ever set.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            [CLSCompliant(false)]
            public static void tDZloiZDbh(uint a)
            {
                // Only the first request takes effect, so a different polynomial passed later is
                // silently ignored.
                if (RdAlEQ1jhh)
                    return;

                Vi2ljMGWwY = a;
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

                RdAlEQ1jhh = true;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public static void kELlAtgFBE(int a)
            {
                // BitConverter uses the machine's byte order in both directions, so the int's bits
                // reach the polynomial unchanged: -1 becomes 4294967295.
                byte[] bytes = (byte[])YQu5Do1atiK03aS7bTt(a);
                uint polynomial = ACuOt21NI8WNZIs91su(bytes, 0);
                tXmxFh1WUUWqBWw9irk(polynomial);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public static void KOKltSVAwa(long a)
            {
                // Keeps only the low 32 bits: 4294967301 becomes 5.
                uint polynomial = (uint)(a & 4294967295L);
                tXmxFh1WUUWqBWw9irk(polynomial);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public static void YKklryI1kq() => tXmxFh1WUUWqBWw9irk(3988292384u);

            [MethodImpl(MethodImplOptions.NoInlining)]
            public static byte[] oEclhsjxhA(object a)
            {
                // A checksum taken over an unfilled table would be meaningless, so a setup method
                // has to run first.
                if (!RdAlEQ1jhh)
                    throw new InvalidOperationException(m4bpguG5abU260W8Ln.iAGT7PZUW(14124));

                uint length = (uint)((Array)a).Length;
                // The register starts with every bit set and is inverted at the end. An empty
                // array therefore yields 0, returned as four zero bytes.
                uint crc = uint.MaxValue;
                for (uint index = 0u; index < length; index++)
                    crc = crc >> 8 ^ ((uint[])ipsly4iOHK)[((byte[])a)[index] ^ crc & 255u];

                // The bytes come out in the machine's byte order, least significant first on
                // little-endian hosts.
                return (byte[])a0bZ2X154rnTgDwDaY4(crc ^ uint.MaxValue);
            }

            /// <summary>
            /// Encoding.ASCII turns every non-ASCII character into '?', so strings that differ only
            /// in such characters get the same checksum.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public static byte[] aRDlSnWQ5S(object a) => (byte[])ABtN9r1DqKpCR5lJGgK(a, WK8rAQ1wUXW1yPGPvIh());

            [MethodImpl(MethodImplOptions.NoInlining)]
            public static string CHblp4i34a(object a)
            {
                // Each checksum byte is formatted with the same format string and appended in
                // order, so the text follows the byte order that oEclhsjxhA returns.
                string result = "";
                byte[] checksum = (byte[])ABtN9r1DqKpCR5lJGgK(a, WK8rAQ1wUXW1yPGPvIh());
                for (int index = 0; index < checksum.Length; index++)
                    result = (string)uJTAnt14H4WWHDq1arH(result, checksum[index].ToString(m4bpguG5abU260W8Ln.iAGT7PZUW(3884)));

                return result;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public static byte[] CnglCR31J4(object a, object b)
            {
                // The arguments are swapped here: the second argument is the encoding and the
                // first is the text.
                byte[] bytes = (byte[])MXw0R51cEFoCQcZ19vG(b, a);
                return (byte[])UD4dMw1xB9GAnlHImdH(bytes);
            }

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
    }
}
