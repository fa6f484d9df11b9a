/*
 * Converts between text and hexadecimal strings, either in batches of strings or one string at a
 * time. ToHexString encodes each character as one Latin-1 byte and writes two hex digits per byte.
 * ToAsciiString checks that every string holds only hex digits in even number, parses each pair
 * into a byte, and decodes the bytes as ASCII. The single-string forms wrap their argument in a
 * one-element array and take element zero of the result. As with the regex helpers, the static
 * constructor validates a license before any member runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.CompilerServices;
using System.ComponentModel;
namespace VenderScriptLib.SCPI
{
    [LicenseProvider(typeof(G9ZpGK3YGXNUI4OKBDB.mS4KmNzpfTnk1oZ5fN))]
    internal static class StringsEx
    {
        /// <summary>
        /// Convert ASCII to hex string
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string[] ToHexString(this object asciiCommands)
        {
            string[] ar;
            // Rejects the whole batch if any character lies above 255, such as '€', because
            // Latin-1 has no byte for it; nothing is converted in that case.
            bool e = ((IEnumerable<string>)asciiCommands).Any((string m) => m.Any((char n) => n < 0 || n > 255));
            if (e)
            {
                throw new System.ArgumentException(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(11508));
            }
            // Latin-1 turns each character into the byte of the same code, 0 to 255 as checked
            // above. BitConverter.ToString writes bytes as uppercase pairs joined by hyphens, e.g.
            // "AB" gives "41-42", and Replace then strips a separator from that text.
            ar = ((IEnumerable<string>)asciiCommands).Select((string n) => Encoding.GetEncoding(28591).GetBytes(n)).Select((byte[] m) => BitConverter.ToString(m).Replace(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(12100), "")).ToArray();

            return ar;
        }
        /// <summary>
        /// Convert ASCII to hex string
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ToHexCommand(this object asciiCommand)
        {
            return ToHexString(new string[] { (string)asciiCommand })[0];
        }
        /// <summary>
        /// Convert the hex string to ASCII string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string[] ToAsciiString(this object hexCommands)
        {
            string[] array = null;
            List<byte> listResult = null;
            char[] array2 = null;
            // Uppercasing first lets lowercase digits such as "ff" pass, while any other
            // character, including spaces or separators, fails the whole batch.
            bool flag1 = ((IEnumerable<string>)hexCommands).Select((string m) => m.ToUpper()).Any((string m) => m.Any((char n) => (n < '0' || n > '9') && (n < 'A' || n > 'F')));
            if (flag1)
            {
                throw new System.ArgumentException(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(11532));
            }
            // Each string must hold whole byte pairs, so "414" is rejected; an empty string passes
            // both checks and decodes to an empty string.
            bool flag2 = ((IEnumerable<string>)hexCommands).Any((string m) => m.Length % 2 != 0);
            if (flag2)
            {
                throw new System.ArgumentException(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(11558));
            }
            // The input is read here as an array and below as object[], so it must be a string
            // array, not just any sequence of strings.
            array = new string[((System.Array)hexCommands).Length];
            for (int index = 0; index < ((System.Array)hexCommands).Length; ++index)
            {
                listResult = new List<byte>();
                for (int index2 = 0; index2 < LengthOf(((object[])hexCommands)[index]); index2 += 2)
                {
                    array2 = new char[2];
                    array2[0] = CharAt(((object[])hexCommands)[index], index2);
                    array2[1] = CharAt(((object[])hexCommands)[index], index2 + 1);
                    // Each pair is parsed as a base-16 byte, e.g. "41" gives 65, so "4142" yields
                    // the bytes 65 and 66.
                    listResult.Add(ParseByte(new string(array2), 16));
                }

                // Encoding.ASCII decodes bytes above 0x7F as '?', so "E9" yields "?" even though
                // ToHexString produced it from 'é' through Latin-1; only bytes 0 to 0x7F
                // round-trip.
                array[index] = (string)DecodeBytes(GetAsciiEncoding(), ToByteArray(listResult));
            }
            return array;
        }
        /// <summary>
        /// Convert the hex string to ASCII string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ToAsciiCommand(this object hexCommand)
        {
            return ToAsciiString(new string[] { (string)hexCommand })[0];
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        static StringsEx() => ValidateLicense(ResolveType(typeof(StringsEx).TypeHandle));
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static char CharAt(object a, int b) => ((string)a)[b];
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static byte ParseByte(object a, int b)
        {
            return Convert.ToByte((string)a, (int)b);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int LengthOf(object a) => ((string)a).Length;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAsciiEncoding()
        {
            return Encoding.ASCII;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ToByteArray(object a) => ((List<byte>)a).ToArray();
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object DecodeBytes(object a, object b) => ((Encoding)a).GetString((byte[])b);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Type ResolveType(System.RuntimeTypeHandle a)
        {
            return System.Type.GetTypeFromHandle(a);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ValidateLicense(System.Type a)
        {
            LicenseManager.Validate(a);
        }
    }
}
