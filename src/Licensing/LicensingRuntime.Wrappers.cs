/*
 * Static forwarders the licensing runtime calls in place of framework members. Each casts its
 * object arguments to the type it expects (string, Stream, TextWriter, Hashtable, Regex, KeyStore
 * or one of the INI types) and makes one call, so a wrong argument type surfaces here as
 * InvalidCastException. Several pairs differ only in name and reach the same target. A few do real
 * conversion: the three-digit byte-text decoder, the Boolean and Int32 parsers, and the section
 * and value lookups through which XspeVNXGEc reads a licence document, where an absent section or
 * key comes back as null.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using CommonExtension;

namespace Licensing
{
	internal sealed partial class LicensingRuntime
	{
		// One-line wrappers the files call under obfuscated names. Each calls its readable twin
		// in LicensingRuntime.FrameworkWrappers.cs / .FingerprintHelpers.cs where one exists.

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object k2mkg8pjMrdIOB3bKg7(object a, object b)
		{
			// Same target as AgWwMBlx9VPZEnVbHTY, so callers may use either name.
			return ConcatTwo(a, b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object AgWwMBlx9VPZEnVbHTY(object a, object b)
		{
			return ConcatTwo(a, b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object hNQJSotaWARE1X5TFaL(object a, object b, object c)
		{
			// Same target as h3WqbJlM5MCWD1DbGPo.
			return ConcatThree(a, b, c);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object h3WqbJlM5MCWD1DbGPo(object a, object b, object c)
		{
			return ConcatThree(a, b, c);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void JjjfU1t7WMw9Xb5ITRp(bool a)
		{
			SetRsaUseMachineKeyStore(a);
		}

		// ComputeHash(CreateSha256(), a): a 32-byte digest.
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ComputeSha256(object a)
		{
			return ComputeHash(CreateSha256(), a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object kxYNeSpeJU9qwoCGgCB(object a)
		{
			// The management helpers are used in sequence: the instances from this call, an
			// enumerator over them, then MoveNext until false with Current read after each true
			// result, and GetManagementItem on that current object.
			return GetManagementInstances(a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object nlUWMbpCWRl5qGkJ7Cd(object a)
		{
			return GetManagementEnumerator(a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IvG1AZpbQQRCAiiqtxS(object a)
		{
			return ManagementMoveNext(a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ooR1YspSiwrHv9cblHV(object a)
		{
			return GetManagementCurrent(a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object RXj611tEbkO7QeyuwCN(object a, object b)
		{
			return GetManagementItem(a, b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void JNa71OpuZsaTkckQyG0(object a)
		{
			DisposeObject(a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool AiSiGetwZkZFeVFM2HY(object a, object b)
		{
			return StringEquals(a, b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool THD6uttoxS7mdhPIERK(object a, object b)
		{
			return StringNotEquals(a, b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object JrsUpJtjRoB5nqc4UKH(object a)
		{
			return StringTrim(a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object taxealttL5bvTW7bHP0(object a, object b, object c)
		{
			return StringReplace(a, b, c);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object Jah3BjlnShavwcehyqm(object a, object b, object c)
		{
			return StringReplace(a, b, c);
		}

		// Lower-cases (MachineFingerprint.cs: "lower-cased through xT8m4Ht4qC8FIx0WReT").
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object xT8m4Ht4qC8FIx0WReT(object a)
		{
			// string.ToLower follows the current culture, so the same input can lower-case
			// differently under different culture settings.
			return ((string)a).ToLower();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static char Fjr4UXtnXsLds4KCAiu(int a)
		{
			return IntToChar(a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static char MZt5cSpla5ShryYETZ7(object a, int b)
		{
			return GetCharAt(a, b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object n3xdvwtToac2g98iLAv(object a, int b, int c)
		{
			return FingerprintHelpers.Substring(a, b, c);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static byte GPxH3mtKZMywI45LATd(object a)
		{
			return FingerprintHelpers.ToByte(a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void Hkv5UWptrsex8iGmVmF(object a, object b, int c, int d)
		{
			WriteStream(a, b, c, d);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void a9BY0ilPGCbapDwGNug(object a, object b, int c, int d)
		{
			WriteStream(a, b, c, d);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void PMdCkQlJw0xbQgbLi0b(object a)
		{
			CloseStream(a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object q28Q8jlXMPrrwOBlUVF(object a)
		{
			return GetDirectoryName(a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void KuUK6Fl4HXM4Z6TF0q1(object a, object b, object c, object d)
		{
			InvokeEntrySet(a, b, c, d);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object EmZHV1pdVHrMWnWgie9(object a)
		{
			return InvokeNestedFactory(a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object UKgeMsltqgqfkMYhgd0(object a)
		{
			return InvokeNestedFactory(a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RmQDfBpynqSW7tFI0YF(object a, object b)
		{
			InvokeAddEntry(a, b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RUNvpWlLUZboRl4fWKL(object a, object b)
		{
			InvokeAddEntry(a, b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void NmZRvWlfiLMWwBLcYuH(object a, object b)
		{
			InvokeWriteTo(a, b);
		}

		// The section of the given name in a document's sections (XspeVNXGEc casts the result).
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSection(object a, object b)
		{
			// Null when the document has no section of that name, because the collection's name
			// indexer returns null for an absent key.
			return ((IniSectionCollection)a)[(string)b];
		}

		// The value of the given key in a section; null when the key is absent (XspeVNXGEc tests for null).
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object VMt5THlImJDg4HpF5fs(object a, object b)
		{
			// A null key throws inside the section's OrderedDictionary rather than returning null.
			return ((IniSection)a).GetValue((string)b);
		}

		// Writes a document to a file (SaveWithRelativePaths's plain save).
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void n1U9Aflkyu0EtglOLt0(object a, object b)
		{
			((IniDocument)a).Save((string)b);
		}

		/// <summary>
		/// Sets an absolute position; a stream that cannot seek throws NotSupportedException. The
		/// next wrapper does the same.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void G6q4cDtsuwOpUGgQw1g(object a, long b)
		{
			((Stream)a).Position = b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void GoRriTJZ2d3CBOnhN9Q(object a, long b)
		{
			((Stream)a).Position = b;
		}

		/// <summary>
		/// For a StreamWriter, Close also flushes buffered text and closes the underlying stream.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void N13Px8llsEiAlIELyjF(object a)
		{
			((TextWriter)a).Close();
		}

		// The bytes as text, three decimal digits a byte (tEMJFHqtRZ); tICYQhlzv4ItntTGcKs reads it back.
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object w8mh66l1hEIShKTcL1x(object a)
		{
			return tEMJFHqtRZ(a);
		}

		// Text of three decimal digits a byte back to bytes, as XspeVNXGEc reads its sub-document.
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static byte[] tICYQhlzv4ItntTGcKs(object a)
		{
			// A null argument fails at text.Length; empty text gives an empty array.
			string text = (string)a;
			// Integer division drops a trailing one or two characters: "0650667" has length 7 and
			// gives 2 bytes, 65 and 66.
			byte[] bytes = new byte[text.Length / 3];
			for (int index = 0; index < bytes.Length; index++)
			{
				// Each three-character group is parsed as a decimal byte, so "065" gives 65 and
				// "255" gives 255, while "256" throws OverflowException and a non-digit group
				// throws FormatException.
				bytes[index] = Convert.ToByte(text.Substring(index * 3, 3));
			}
			return bytes;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object SubstringFrom(object a, int b)
		{
			// A start equal to the length gives an empty string; a start beyond it throws
			// ArgumentOutOfRangeException.
			return ((string)a).Substring(b);
		}

		// Only backslashes at the start of the remainder are trimmed (axHeEd89Dj's comment).
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object C3HqcolQJYauGvJ6nQV(object a, object b)
		{
			return ((string)a).TrimStart((char[])b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object k0VH7JlBGBH3bGr0mDE(object a)
		{
			return StringTrim(a);
		}

		// Values written with bool.ToString() are read back.
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool qtUdJAld4bFSugg1K4K(object a)
		{
			// Convert.ToBoolean accepts "True" or "False" in any letter case with surrounding
			// whitespace; null gives false, and any other text throws FormatException.
			return Convert.ToBoolean((string)a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int aDcACelyvW2a6cQskuH(object a)
		{
			// Convert.ToInt32 returns 0 for null, and throws FormatException for non-numeric text
			// and OverflowException outside the Int32 range; the next wrapper behaves the same.
			return Convert.ToInt32((string)a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int QbFgqetepjtU9Bu05KT(object a)
		{
			return Convert.ToInt32((string)a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static byte mB2gQYtrcl60pi5ts3m(int a)
		{
			// Values outside 0 to 255, such as 256 or -1, throw OverflowException instead of
			// wrapping.
			return Convert.ToByte(a);
		}

		// ColorExt.ToRGBString
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object RXthoWlH3U8EC0Jjw5B(Color a)
		{
			return a.ToRGBString();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object LXWjS4lo63yHn34HmGF(object a)
		{
			// LLlVL9ljJa6vrljAst0 and k0SaiYl3BlCDoa5ECQu read Key and Value from this enumerator
			// after each true MoveNext; a Hashtable yields its pairs in no defined order.
			return ((Hashtable)a).GetEnumerator();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object LLlVL9ljJa6vrljAst0(object a)
		{
			return ((IDictionaryEnumerator)a).Key;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object k0SaiYl3BlCDoa5ECQu(object a)
		{
			return ((IDictionaryEnumerator)a).Value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ltlX7vJOpSvqVGQmNe0(object a)
		{
			((Hashtable)a).Clear();
		}

		/// <summary>
		/// Hashtable.Add throws ArgumentException for a key already present and
		/// ArgumentNullException for a null key, so gderD31m2c2qlVbVnJJ can be used to check first.
		/// The next wrapper is the same.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void VV4UywlY3D7VJGkDrD3(object a, object b, object c)
		{
			((Hashtable)a).Add(b, c);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void supi8r1trcjaD6ry7rY(object a, object b, object c)
		{
			((Hashtable)a).Add(b, c);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool gderD31m2c2qlVbVnJJ(object a, object b)
		{
			return ((Hashtable)a).ContainsKey(b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object VV89ef1Lly4k9NQdbF1(object a, object b)
		{
			// An absent key gives null rather than throwing.
			return ((Hashtable)a)[b];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object lA44y013eiOPCTS7pXa(object a, object b, int c)
		{
			// Splits into at most c pieces, and the last piece keeps the rest of the input
			// unsplit: a limit of 2 on "a=b=c" with the pattern "=" gives "a" and "b=c".
			return ((Regex)a).Split((string)b, c);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object iMlvR11p5n1sp4XER61(object a, object b, object c)
		{
			// Replaces every match, and substitutions such as $1 in the replacement refer to
			// groups of the pattern.
			return ((Regex)a).Replace((string)b, (string)c);
		}

		// Key-store members the licence record calls.
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object q0svpplcBU2gMrJinQP(object a)
		{
			// The KeyStore wrappers are where the licence record gets the key and moves it to and
			// from its machine-string text form.
			return ((KeyStore)a).GetKey();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object NAI9tdlE3DVDGZQOLdD(object a)
		{
			return ((KeyStore)a).ToMachineString();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SIvFpClbMZvjD3HVjFU(object a, object b)
		{
			((KeyStore)a).LoadFromString((string)b);
		}

		// Fingerprint parts: GetRuntimeValue2..4, in the order
		// LicensingRuntime.FrameworkWrappers.cs lists them.
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ruNu5wtZNoAB3DHBGdw()
		{
			return GetRuntimeValue2();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object z32ym2tAbuxulv821Ha()
		{
			return GetRuntimeValue3();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object J0BTSCt2qW5hNBgKbm5()
		{
			return GetRuntimeValue4();
		}

		// Members whose body is in no file of the recovered source and that have no twin;
		// nothing in src/ reaches them.
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static string GZ5J9fNg9Z(bool includeFirst, bool includeSecond, bool includeThird, bool includeFourth)
		{
			throw new NotImplementedException();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static string LGKJWGXNUI(bool includeFirst, bool includeSecond, bool includeThird, bool includeFourth)
		{
			throw new NotImplementedException();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object jFAJJsatM5(object a)
		{
			throw new NotImplementedException();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal byte[] nXUJY3UHvi()
		{
			throw new NotImplementedException();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object v6WGretk9XLDDDFvwn2(object a)
		{
			throw new NotImplementedException();
		}

		internal partial class FingerprintHelpers
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void nW5d17efrh()
			{
				throw new NotImplementedException();
			}
		}
	}
}
