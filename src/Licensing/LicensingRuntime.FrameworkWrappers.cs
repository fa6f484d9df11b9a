/*
 * Exposes framework calls as static wrappers that take and return object, and builds three string
 * helpers on top of them. AdjJga3XaQ turns key-store bytes into a stream, encrypts it and maps
 * each output byte to one char. kwbJATZRXn reads three-char groups back into bytes, decrypts them
 * and maps the result to chars in the same way. FNIJopfwIS turns a string of one char per byte
 * into bytes for BytesToString. Every wrapper casts its object arguments to the framework type it
 * needs, so a wrong type fails with InvalidCastException at the wrapper, not later.
 */
using System;
using System.Runtime.CompilerServices;
using System.Text;
using System.Collections;
using System.IO;
using System.Security.Cryptography;
using System.Management;
using System.Windows.Forms;

namespace Licensing
{
	internal sealed partial class LicensingRuntime
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		static LicensingRuntime()
		{
			// The fourteen string fields start as empty strings and the fourteen bool fields as
			// false, in alternating order. The static constructor sets them all before the first
			// use of any static member.
			MalJpqFS7A = "";
			fbxJCAwLDa = false;
			dqWJvdqsoa = "";
			GJaJcBZZac = false;
			MsgJXgBvR3 = "";
			zeDJxCQgSE = false;
			ecAJ6dih1o = "";
			itvJ8AJOE7 = false;
			g9jJyQ72Pp = "";
			XIOJj9baxA = false;
			k1RJEsRlD3 = "";
			gAVJKg3jPh = false;
			tdHJQ3HTha = "";
			ot5JN59aOa = false;
			RlkJVmMWiR = "";
			O1MJkQxxR3 = false;
			XoPJzbjRbK = "";
			R3fdY0gElA = false;
			Ynbd3mxSfF = "";
			WX1dJTs1eh = false;
			IO3ddkQAM5 = "";
			ilXdGKrHUJ = false;
			jEXdlPritr = "";
			eV9d9S5Mrh = false;
			wHrdWkR1MI = "";
			MF5deksTWV = false;
			m3udP4ydZx = "";
			dHQd5D4Fvj = false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string AdjJga3XaQ(object a, object b)
		{
			// The bytes are copied into a MemoryStream so that EncryptStreamWithKey can read them
			// as a stream. After the write, the stream position sits at the end of the data, so a
			// reader starting from there would see nothing until the position moves back.
			byte[] array = (byte[])KeyStore.Ood2d5Hb2iX4GumqSer(a);
			MemoryStream memoryStream = new MemoryStream();
			WriteStream(memoryStream, array, 0, array.Length);
			G6q4cDtsuwOpUGgQw1g(memoryStream, 0L);
			LicensingRuntime instance = new LicensingRuntime();
			// The trailing true and the key argument b go straight to the encryptor. The result
			// must be a byte array, or the cast throws.
			byte[] output = (byte[])EncryptStreamWithKey(instance, memoryStream, b, true);
			string text = "";
			// Each byte becomes the char with the same code, so the result holds only chars 0–255.
			// For example, bytes {65, 233} give "A" followed by U+00E9. Each concatenation builds
			// a new string.
			for (int num = 0; num < output.Length; num++)
			{
				text = (string)ConcatTwo(text, (object)(char)output[num]);
			}
			return text;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string FNIJopfwIS(object a)
		{
			// This is the reverse of the char-per-byte mapping. An empty input gives an empty
			// array.
			byte[] array = new byte[GetStringLength(a)];
			for (int num = 0; num < GetStringLength(a); num++)
			{
				// Convert.ToByte(char) throws OverflowException for any char above U+00FF, so the
				// input must hold only chars 0–255, such as the output of AdjJga3XaQ.
				array[num] = CharToByte(GetCharAt(a, num));
			}
			return (string)BytesToString(array);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string kwbJATZRXn(object a)
		{
			// Every three chars of input encode one byte, and chars beyond a multiple of three are
			// ignored. For example, a 10-char string gives 10 / 3 = 3 bytes, and the last char is
			// dropped.
			byte[] array = new byte[GetStringLength(a) / 3];
			for (int num = 0; num < GetStringLength(a) / 3; num++)
			{
				// The group starting at num * 3 with length 3 is converted into a single byte.
				array[num] = GPxH3mtKZMywI45LATd(n3xdvwtToac2g98iLAv(a, num * 3, 3));
			}
			MemoryStream memoryStream = new MemoryStream();
			WriteStream(memoryStream, array, 0, array.Length);
			G6q4cDtsuwOpUGgQw1g(memoryStream, 0L);
			LicensingRuntime instance = new LicensingRuntime();
			// Decryption reads the rebuilt stream. The result is mapped back to chars one byte at
			// a time, as in AdjJga3XaQ.
			array = (byte[])DecryptStream(instance, memoryStream, true);
			string text = "";
			for (int index = 0; index < array.Length; index++)
			{
				text = (string)ConcatTwo(text, (object)IntToChar(array[index]));
			}
			return text;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetStringLength(object a)
		{
			// A null argument throws NullReferenceException here. Both helpers above call this
			// once per loop pass.
			return ((string)a).Length;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatTwo(object a, object b)
		{
			// string.Concat treats a null operand as empty, so ConcatTwo(null, "x") gives "x".
			return string.Concat((string)a, (string)b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool AlwaysTrue()
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool AlwaysFalse()
		{
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static long GetStreamLength(object a)
		{
			return ((Stream)a).Length;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int ReadStream(object a, object b, int c, int d)
		{
			// Returns the number of bytes actually read, which can be smaller than d. It returns 0
			// once the stream is at its end.
			return ((Stream)a).Read((byte[])b, c, d);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void WriteStream(object a, object b, int c, int d)
		{
			((Stream)a).Write((byte[])b, c, d);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CloseStream(object a)
		{
			((Stream)a).Close();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetUnicodeEncoding()
		{
			// This is UTF-16 little-endian, so EncodingGetBytes gives two bytes per char. For
			// example, "AB" becomes 4 bytes.
			return Encoding.Unicode;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object EncodingGetBytes(object a, object b)
		{
			return ((Encoding)a).GetBytes((string)b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDirectoryName(object a)
		{
			// Returns null for a root path such as "C:\", so the result must be checked before it
			// goes to CreateDirectory.
			return Path.GetDirectoryName((string)a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CreateDirectory(object a)
		{
			// Succeeds without error when the directory already exists. It returns the
			// DirectoryInfo as an object.
			return Directory.CreateDirectory((string)a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object EncodingGetString(object a, object b, int c, int d)
		{
			return ((Encoding)a).GetString((byte[])b, c, d);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static char GetCharAt(object a, int b)
		{
			return ((string)a)[b];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static byte CharToByte(char a)
		{
			return Convert.ToByte(a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CallExternalProvider()
		{
			return fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.f8LPn9SxS();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetCipherMode(object a, CipherMode b)
		{
			((SymmetricAlgorithm)a).Mode = b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CreateEncryptor(object a, object b, object c)
		{
			// The key and IV lengths must match the algorithm, otherwise a CryptographicException
			// is thrown.
			return ((SymmetricAlgorithm)a).CreateEncryptor((byte[])b, (byte[])c);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object MemoryStreamToArray(object a)
		{
			// MemoryStream.ToArray still works after the stream is closed. That lets the
			// ciphertext be read after the CryptoStream wrapping it has been flushed and closed.
			return ((MemoryStream)a).ToArray();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void FlushFinalBlock(object a)
		{
			((CryptoStream)a).FlushFinalBlock();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatFour(object a, object b, object c, object d)
		{
			return string.Concat((string)a, (string)b, (string)c, (string)d);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DialogResult ShowMessage(object a)
		{
			// Blocks until the user closes the box.
			return MessageBox.Show((string)a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CreateDecryptor(object a, object b, object c)
		{
			return ((SymmetricAlgorithm)a).CreateDecryptor((byte[])b, (byte[])c);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetManagementInstances(object a)
		{
			return ((ManagementClass)a).GetInstances();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetManagementEnumerator(object a)
		{
			// The enumerator must be advanced with ManagementMoveNext, and that call must return
			// true, before GetManagementCurrent is valid.
			return ((ManagementObjectCollection)a).GetEnumerator();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetManagementCurrent(object a)
		{
			return ((ManagementObjectCollection.ManagementObjectEnumerator)a).Current;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetManagementProperties(object a)
		{
			return ((ManagementBaseObject)a).Properties;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetPropertyData(object a, object b)
		{
			// Looks up the property by name on the collection. Its Value can be null when the
			// instance has no value for that property.
			return ((PropertyDataCollection)a)[(string)b];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetPropertyValue(object a)
		{
			return ((PropertyData)a).Value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void InvokeEntrySet(object a, object b, object c, object d)
		{
			((IniSection)a).Set((string)b, (string)c, (string)d);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object InvokeNestedFactory(object a)
		{
			return ((IniDocument)a).GetSections();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void InvokeAddEntry(object a, object b)
		{
			((IniSectionCollection)a).Add((IniSection)b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool ManagementMoveNext(object a)
		{
			return ((ManagementObjectCollection.ManagementObjectEnumerator)a).MoveNext();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DisposeObject(object a)
		{
			((IDisposable)a).Dispose();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void InvokeWriteTo(object a, object b)
		{
			((IniDocument)a).WriteTo((TextWriter)b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CreateSha256()
		{
			return SHA256.Create();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ComputeHash(object a, object b)
		{
			// SHA-256 always produces 32 bytes. ToBase64 turns those 32 bytes into a 44-character
			// string.
			return ((HashAlgorithm)a).ComputeHash((byte[])b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object BytesToString(object a)
		{
			return KwUJaSF5qi(a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ReverseArray(object a)
		{
			// Reverses in place and returns nothing, so the caller keeps using the same array. For
			// example, {1,2,3} becomes {3,2,1}.
			Array.Reverse((Array)a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ToBase64(object a)
		{
			return Convert.ToBase64String((byte[])a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetRuntimeValue1()
		{
			// This and the other numbered GetRuntimeValue wrappers each forward a call with no
			// arguments and return its result unchanged.
			return ReadHardwareInfo();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object InvokeNestedConvert(object a)
		{
			return LicenseRecord.Gbye6Pp8NU(a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetRuntimeValue2()
		{
			return rHIJnbGY7r();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetRuntimeValue3()
		{
			return GetPrimaryDeviceId();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetRuntimeValue4()
		{
			return GetSecondaryDeviceId();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetRuntimeValue5()
		{
			return aZnJbutbIU();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetRuntimeValue6()
		{
			return GetDeviceDiskSerial();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetRuntimeValue7()
		{
			return GetAdapterAddress();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetRuntimeValue8()
		{
			return GetMachineAddress();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetRuntimeValue9()
		{
			return GetCombinedId();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetRsaUseMachineKeyStore(bool a)
		{
			// This static setting applies to every RSACryptoServiceProvider created afterwards in
			// the process. When true, keys go to the machine store rather than the user profile.
			RSACryptoServiceProvider.UseMachineKeyStore = a;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CallExternalConvert(object a)
		{
			return fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.eRUfYuvJc(a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatThree(object a, object b, object c)
		{
			return string.Concat((string)a, (string)b, (string)c);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetRuntimeValue10()
		{
			return GetFullId();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetRuntimeValue11()
		{
			return GetMediaSerial();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetRuntimeValue12()
		{
			return GetDiskSerial();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool StringEquals(object a, object b)
		{
			// The == operator compares strings ordinally and accepts null on either side.
			return (string)a == (string)b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int StringIndexOf(object a, object b)
		{
			// This string overload of IndexOf compares using the current culture. It returns -1
			// when b is absent and 0 when b is empty.
			return ((string)a).IndexOf((string)b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object StringToUpper(object a)
		{
			// Upper-casing follows the current culture, so results can differ between machines
			// with different locales.
			return ((string)a).ToUpper();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object StringSplit(object a, object b)
		{
			// A null or empty separator array splits on whitespace.
			return ((string)a).Split((char[])b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object SearcherGet(object a)
		{
			// SearcherGet and SearcherGetResults make the same call. Each runs the searcher's
			// query and returns the resulting collection.
			return ((ManagementObjectSearcher)a).Get();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetManagementItem(object a, object b)
		{
			return ((ManagementBaseObject)a)[(string)b];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool StringNotEquals(object a, object b)
		{
			return (string)a != (string)b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object StringTrim(object a)
		{
			return ((string)a).Trim();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static char IntToChar(int a)
		{
			return Convert.ToChar(a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int ArrayListAdd(object a, object b)
		{
			// Returns the index at which the item was added.
			return ((ArrayList)a).Add(b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ArrayListGetEnumerator(object a)
		{
			return ((ArrayList)a).GetEnumerator();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object EnumeratorCurrent(object a)
		{
			return ((IEnumerator)a).Current;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object StringReplace(object a, object b, object c)
		{
			// Replaces every occurrence of b. An empty b throws ArgumentException, and a null c
			// removes the matches.
			return ((string)a).Replace((string)b, (string)c);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool EnumeratorMoveNext(object a)
		{
			return ((IEnumerator)a).MoveNext();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object InvokeNestedFactory2()
		{
			return DiskSerialReader.GetDiskSerialNumber();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object SearcherGetResults(object a)
		{
			return ((ManagementObjectSearcher)a).Get();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object InvokeNestedFactory3()
		{
			return BribeRex.EVBELOR.AutoTestLib.Communications.NetworkMac.GetMacOnPC();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetRuntimeValue13()
		{
			return GetCachedFirstValue();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetRuntimeValue14()
		{
			return GetCachedSecondValue();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetRuntimeValue15()
		{
			return GetCachedThirdValue();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatArray(object a)
		{
			// Null elements of the array count as empty strings.
			return string.Concat((string[])a);
		}
	}
}
