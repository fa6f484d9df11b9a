/*
 * Reads machine details through WMI (System.Management) into an IniDocument, and converts bytes
 * and dates to and from strings using the class's stream encryption. ReadHardwareInfo queries
 * three management classes in turn. It adds one named IniSection per class, filled by
 * AddPropertyValue. The other methods share one pattern: they load a byte array into a new
 * MemoryStream, pass it with a fresh LicensingRuntime to EncryptStream, DecryptStream or
 * EncryptStreamWithKey, and then format or parse the bytes. The string format produced by
 * vl4JImbgSs, BytesToString and tEMJFHqtRZ must match what tjrJwNShXf parses.
 */
using System;
using System.IO;
using System.Management;
using System.Runtime.CompilerServices;

namespace Licensing
{
	internal sealed partial class LicensingRuntime
	{
		/// <summary>
		/// Builds a document with at most three sections, one per queried class. Each query sits in
		/// its own try with an empty catch, so a failing query only drops its own section. If every
		/// query fails or finds no instances, the result is an empty document rather than an
		/// exception.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static IniDocument ReadHardwareInfo()
		{
			IniDocument hardwareInfo = new IniDocument();
			try
			{
				ManagementClass managementClass = new ManagementClass(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(12418));
				ManagementObjectCollection managementObjectCollection = (ManagementObjectCollection)kxYNeSpeJU9qwoCGgCB(managementClass);
				ManagementObjectCollection.ManagementObjectEnumerator managementObjectEnumerator = (ManagementObjectCollection.ManagementObjectEnumerator)nlUWMbpCWRl5qGkJ7Cd(managementObjectCollection);
				try
				{
					while (IvG1AZpbQQRCAiiqtxS(managementObjectEnumerator))
					{
						ManagementObject current = (ManagementObject)ooR1YspSiwrHv9cblHV(managementObjectEnumerator);
						// The loop body runs at most once because of the break below, so only the
						// first instance of the class is recorded. A class with no instances adds
						// no section.
						IniSection entry = new IniSection(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(12442));
						AddPropertyValue(entry, current, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(12454));
						AddPropertyValue(entry, current, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(12482));
						AddPropertyValue(entry, current, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(12500));
						RmQDfBpynqSW7tFI0YF(EmZHV1pdVHrMWnWgie9(hardwareInfo), entry);
						break;
					}
				}
				finally
				{
					// The finally also runs when the break leaves the loop, so the enumerator is
					// handed to the cleanup call on every exit path.
					if (managementObjectEnumerator != null)
					{
						JNa71OpuZsaTkckQyG0(managementObjectEnumerator);
					}
				}
			}
			catch
			{
			}
			try
			{
				ManagementClass managementClass2 = new ManagementClass(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(12538));
				ManagementObjectCollection managementObjectCollection2 = (ManagementObjectCollection)kxYNeSpeJU9qwoCGgCB(managementClass2);
				ManagementObjectCollection.ManagementObjectEnumerator managementObjectEnumerator2 = (ManagementObjectCollection.ManagementObjectEnumerator)nlUWMbpCWRl5qGkJ7Cd(managementObjectCollection2);
				try
				{
					while (IvG1AZpbQQRCAiiqtxS(managementObjectEnumerator2))
					{
						ManagementObject current = (ManagementObject)ooR1YspSiwrHv9cblHV(managementObjectEnumerator2);
						IniSection entry = new IniSection(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(12572));
						AddPropertyValue(entry, current, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(12454));
						RmQDfBpynqSW7tFI0YF(EmZHV1pdVHrMWnWgie9(hardwareInfo), entry);
						break;
					}
				}
				finally
				{
					if (managementObjectEnumerator2 != null)
					{
						JNa71OpuZsaTkckQyG0(managementObjectEnumerator2);
					}
				}
			}
			catch
			{
			}
			try
			{
				ManagementClass managementClass3 = new ManagementClass(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(12586));
				ManagementObjectCollection managementObjectCollection3 = (ManagementObjectCollection)kxYNeSpeJU9qwoCGgCB(managementClass3);
				ManagementObjectCollection.ManagementObjectEnumerator managementObjectEnumerator3 = (ManagementObjectCollection.ManagementObjectEnumerator)nlUWMbpCWRl5qGkJ7Cd(managementObjectCollection3);
				try
				{
					while (IvG1AZpbQQRCAiiqtxS(managementObjectEnumerator3))
					{
						ManagementObject current = (ManagementObject)ooR1YspSiwrHv9cblHV(managementObjectEnumerator3);
						IniSection entry = new IniSection(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(12620));
						AddPropertyValue(entry, current, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(12454));
						AddPropertyValue(entry, current, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(7020));
						AddPropertyValue(entry, current, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(12642));
						RmQDfBpynqSW7tFI0YF(EmZHV1pdVHrMWnWgie9(hardwareInfo), entry);
						break;
					}
				}
				finally
				{
					if (managementObjectEnumerator3 != null)
					{
						JNa71OpuZsaTkckQyG0(managementObjectEnumerator3);
					}
				}
			}
			catch
			{
			}
			return hardwareInfo;
		}

		/// <summary>
		/// Writes one key per requested property, so the section always has the same keys. A null
		/// property value is stored as an empty string rather than being omitted. The third
		/// argument passed to InvokeEntrySet is always empty.
		/// </summary>
		private static void AddPropertyValue(IniSection entry, ManagementObject source, string propertyName)
		{
			object value = GetPropertyValue(GetPropertyData(GetManagementProperties(source), propertyName));
			if (value == null)
			{
				InvokeEntrySet(entry, propertyName, "", "");
			}
			else
			{
				InvokeEntrySet(entry, propertyName, value.ToString(), "");
			}
		}

		/// <summary>
		/// Formats each byte from nXUJY3UHvi with a fixed format string and concatenates the
		/// results in order. An empty array yields an empty string.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string BXjJUPA3Ve()
		{
			byte[] bytes = nXUJY3UHvi();
			string result = "";
			for (int i = 0; i < bytes.Length; i++)
			{
				result = (string)k2mkg8pjMrdIOB3bKg7(result, bytes[i].ToString(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(13280)));
			}
			return result;
		}

		/// <summary>
		/// Packs a date into four bytes. The year string is split into its first two and next two
		/// characters, then Month and Day follow, and the array is turned into a string by
		/// BytesToString.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string vl4JImbgSs(DateTime date)
		{
			byte[] array = new byte[4];
			array[0] = GPxH3mtKZMywI45LATd(n3xdvwtToac2g98iLAv(date.Year.ToString(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(13288)), 0, 2));
			array[1] = GPxH3mtKZMywI45LATd(n3xdvwtToac2g98iLAv(date.Year.ToString(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(13288)), 2, 2));
			array[2] = mB2gQYtrcl60pi5ts3m(date.Month);
			array[3] = mB2gQYtrcl60pi5ts3m(date.Day);
			return (string)BytesToString(array);
		}

		/// <summary>
		/// Reverses the date encoding. The text is read in 3-character groups, each group converted
		/// to one byte. The bytes are decrypted, and the year is rebuilt by formatting the first
		/// two decrypted bytes, joining them and parsing the result. Month and day come from bytes
		/// 2 and 3. A decrypted array shorter than 4 bytes, or a month or day out of range, makes
		/// this throw.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static DateTime tjrJwNShXf(object text)
		{
			// Integer division drops leftover characters. For example, a 13-character text gives 4
			// bytes, and the last character is ignored.
			byte[] array = new byte[GetStringLength(text) / 3];
			for (int i = 0; i < GetStringLength(text) / 3; i++)
			{
				array[i] = GPxH3mtKZMywI45LATd(n3xdvwtToac2g98iLAv(text, i * 3, 3));
			}
			MemoryStream memoryStream = new MemoryStream();
			Hkv5UWptrsex8iGmVmF(memoryStream, array, 0, array.Length);
			G6q4cDtsuwOpUGgQw1g(memoryStream, 0L);
			LicensingRuntime instance = new LicensingRuntime();
			array = (byte[])DecryptStream(instance, memoryStream, true);
			return new DateTime(QbFgqetepjtU9Bu05KT(k2mkg8pjMrdIOB3bKg7(array[0].ToString(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(13296)), array[1].ToString(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(13296)))), array[2], array[3]);
		}

		/// <summary>
		/// Has the same formatting loop as BXjJUPA3Ve but takes the array as an argument. The
		/// argument must be a byte[], or the cast inside the loop throws.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string tEMJFHqtRZ(object data)
		{
			string result = "";
			for (int i = 0; i < ((Array)data).Length; i++)
			{
				result = (string)k2mkg8pjMrdIOB3bKg7(result, ((byte[])data)[i].ToString(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(13280)));
			}
			return result;
		}

		/// <summary>
		/// Encrypts the given bytes without an explicit key and returns them in the per-byte string
		/// form of tEMJFHqtRZ.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string KwUJaSF5qi(object data)
		{
			MemoryStream memoryStream = new MemoryStream();
			Hkv5UWptrsex8iGmVmF(memoryStream, data, 0, ((Array)data).Length);
			G6q4cDtsuwOpUGgQw1g(memoryStream, 0L);
			LicensingRuntime instance = new LicensingRuntime();
			return (string)tEMJFHqtRZ(EncryptStream(instance, memoryStream, true));
		}

		/// <summary>
		/// Maps each character to one byte through CharToByte, so the array length equals the text
		/// length. The bytes are encrypted with the supplied key and Base64-encoded.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string GxXJuITbA5(object text, object key)
		{
			byte[] array = new byte[GetStringLength(text)];
			for (int i = 0; i < GetStringLength(text); i++)
			{
				array[i] = CharToByte(MZt5cSpla5ShryYETZ7(text, i));
			}
			MemoryStream memoryStream = new MemoryStream();
			Hkv5UWptrsex8iGmVmF(memoryStream, array, 0, array.Length);
			G6q4cDtsuwOpUGgQw1g(memoryStream, 0L);
			LicensingRuntime instance = new LicensingRuntime();
			byte[] array2 = (byte[])EncryptStreamWithKey(instance, memoryStream, key, true);
			// Unlike OcaJsElZ85, this passes the Base64 string through one further call before
			// returning it.
			return (string)v6WGretk9XLDDDFvwn2(ToBase64(array2));
		}

		/// <summary>
		/// Does the same as GxXJuITbA5 but returns the Base64 string of the encrypted bytes
		/// unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string OcaJsElZ85(object text, object key)
		{
			byte[] array = new byte[GetStringLength(text)];
			for (int i = 0; i < GetStringLength(text); i++)
			{
				array[i] = CharToByte(MZt5cSpla5ShryYETZ7(text, i));
			}
			MemoryStream memoryStream = new MemoryStream();
			Hkv5UWptrsex8iGmVmF(memoryStream, array, 0, array.Length);
			G6q4cDtsuwOpUGgQw1g(memoryStream, 0L);
			LicensingRuntime instance = new LicensingRuntime();
			byte[] array2 = (byte[])EncryptStreamWithKey(instance, memoryStream, key, true);
			return (string)ToBase64(array2);
		}
	}
}
