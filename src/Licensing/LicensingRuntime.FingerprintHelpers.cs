/*
 * Gives the licensing code object-typed entry points to its fingerprint routines and to the
 * string, encoding, WMI, drawing and CRC calls those routines need. Each member casts its object
 * arguments back to the concrete type and makes one call, so a value of the wrong type throws
 * InvalidCastException at the cast. The six flag forwarders pass their four booleans unchanged to
 * LicensingRuntime methods. The checksum wrapper needs the Crc32 table built first, which
 * InvokeNestedInitializer does.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Management;
using System.Runtime.CompilerServices;
using System.Text;

namespace Licensing
{
    internal sealed partial class LicensingRuntime
    {
		internal partial class FingerprintHelpers
		{
			/// <summary>
			/// Runs once, before any member of FingerprintHelpers is first used, so the lists and
			/// flags are set for every caller.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			static FingerprintHelpers()
			{
				sIHd7F895A = "";
				lx2dHKsWsC = true;
				pKOdZiR0AZ = true;
				UcKdMGUuRJ = true;
				PhbdmE8BPm = false;
				aJkdDVkfgO = "";
				o1sdq8PAVI = "";
				gchdUSRp0m = new ArrayList();
				Gb6dIQrtAy = new ArrayList();
				MwQdwLwEaM = false;
			}

			/// <summary>
			/// The four flags reach the outer routine in the same order; InvokeFlagsHandler2 to 6
			/// follow this pattern with other targets.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object InvokeFlagsHandler1(bool first, bool second, bool third, bool fourth)
			{
				return LicensingRuntime.GZ5J9fNg9Z(first, second, third, fourth);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object InvokeObjectHandler(object value)
			{
				return LicensingRuntime.jFAJJsatM5(value);
			}

			/// <summary>
			/// Builds the Crc32 table with its default polynomial; a table already built with
			/// another polynomial is kept.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void InvokeNestedInitializer()
			{
				Crc32.YKklryI1kq();
			}

			/// <summary>
			/// Gives the ASCII CRC-32 of the text as four bytes. Crc32 throws
			/// InvalidOperationException while no table exists, so InvokeNestedInitializer or
			/// another setup call must come first.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object InvokeNestedHandler(object value)
			{
				return Crc32.aRDlSnWQ5S(value);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object ConcatTwo(object first, object second)
			{
				return string.Concat((string)first, (string)second);
			}

			/// <summary>
			/// Substring("abc", 1, 2) gives "bc", while Substring("abc", 1, 3) throws
			/// ArgumentOutOfRangeException because it runs past the end.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object Substring(object text, int startIndex, int length)
			{
				return ((string)text).Substring(startIndex, length);
			}

			/// <summary>
			/// string.Concat treats null elements as empty strings.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object ConcatArray(object parts)
			{
				return string.Concat((string[])parts);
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
			internal static object InvokeFlagsHandler2(bool first, bool second, bool third, bool fourth)
			{
				return LicensingRuntime.LGKJWGXNUI(first, second, third, fourth);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object InvokeFlagsHandler3(bool first, bool second, bool third, bool fourth)
			{
				return LicensingRuntime.JoinIdsWithAdapterAddress(first, second, third, fourth);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object InvokeFlagsHandler4(bool first, bool second, bool third, bool fourth)
			{
				return LicensingRuntime.HashIdsWithFullId(first, second, third, fourth);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object InvokeFlagsHandler5(bool first, bool second, bool third, bool fourth)
			{
				return LicensingRuntime.HashIdsWithMediaSerial(first, second, third, fourth);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object InvokeFlagsHandler6(bool first, bool second, bool third, bool fourth)
			{
				return LicensingRuntime.ComputeFingerprint(first, second, third, fourth);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object ConcatThree(object first, object second, object third)
			{
				return string.Concat((string)first, (string)second, (string)third);
			}

			/// <summary>
			/// Parses decimal text: "255" gives 255, "256" throws OverflowException and null gives
			/// 0.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static byte ToByte(object text)
			{
				return Convert.ToByte((string)text);
			}

			/// <summary>
			/// Alpha is fixed at 255; any component outside 0 to 255 throws ArgumentException.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static Color ColorFromRgb(int red, int green, int blue)
			{
				return Color.FromArgb(red, green, blue);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void DrawIcon(object graphics, object icon, int x, int y)
			{
				((Graphics)graphics).DrawIcon((Icon)icon, x, y);
			}

			/// <summary>
			/// Uses the current culture's casing rules, so the result can differ between machines.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object ToUpper(object text)
			{
				return ((string)text).ToUpper();
			}

			/// <summary>
			/// Replaces every occurrence; an empty oldValue throws ArgumentException.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object Replace(object text, object oldValue, object newValue)
			{
				return ((string)text).Replace((string)oldValue, (string)newValue);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object Trim(object text)
			{
				return ((string)text).Trim();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static int GetLength(object text)
			{
				return ((string)text).Length;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void InvokeStaticAction()
			{
				nW5d17efrh();
			}

			/// <summary>
			/// Compares by value, ordinally; null equals only null.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static bool StringsDiffer(object first, object second)
			{
				return (string)first != (string)second;
			}

			/// <summary>
			/// ArrayList.Contains compares with Equals, so a string item matches an equal string
			/// even when it is a different instance.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static bool ListContains(object list, object item)
			{
				return ((ArrayList)list).Contains(item);
			}

			/// <summary>
			/// UTF-16 little-endian: "AB" becomes the four bytes 41 00 42 00.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object GetUnicodeEncoding()
			{
				return Encoding.Unicode;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object InvokeOuterGetter1()
			{
				return LicensingRuntime.rHIJnbGY7r();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object GetBytes(object encoding, object text)
			{
				return ((Encoding)encoding).GetBytes((string)text);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object InvokeStringHandler(object value)
			{
				return fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.eRUfYuvJc(value);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object InvokeOuterGetter2()
			{
				return LicensingRuntime.GetMachineAddress();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object InvokeNestedGetter()
			{
				return BribeRex.EVBELOR.AutoTestLib.Communications.NetworkMac.GetMacOnPC();
			}

			/// <summary>
			/// Returns the new item's index, which equals the list's count before the add.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static int ListAdd(object list, object item)
			{
				return ((ArrayList)list).Add(item);
			}

			/// <summary>
			/// Together with GetCurrentObject, MoveNext and DisposeObject, this lets callers walk
			/// WMI results. They take the collection's enumerator, call MoveNext before each read
			/// of Current, and dispose it when done.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object GetInstances(object managementClass)
			{
				return ((ManagementClass)managementClass).GetInstances();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object GetCollectionEnumerator(object collection)
			{
				return ((ManagementObjectCollection)collection).GetEnumerator();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object GetCurrentObject(object enumerator)
			{
				return ((ManagementObjectCollection.ManagementObjectEnumerator)enumerator).Current;
			}

			/// <summary>
			/// Reads a WMI property by name; a property with no value comes back as null.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object GetPropertyValue(object managementObject, object propertyName)
			{
				return ((ManagementBaseObject)managementObject)[(string)propertyName];
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static bool MoveNext(object enumerator)
			{
				return ((ManagementObjectCollection.ManagementObjectEnumerator)enumerator).MoveNext();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void DisposeObject(object disposable)
			{
				((IDisposable)disposable).Dispose();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object InvokeOuterGetter3()
			{
				return LicensingRuntime.GetMediaSerial();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object InvokeOuterGetter4()
			{
				return LicensingRuntime.GetFullId();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object InvokeOuterGetter5()
			{
				return LicensingRuntime.GetDiskSerial();
			}

			/// <summary>
			/// Runs the searcher's query and returns the matching objects as a collection for the
			/// same enumeration steps.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object RunSearch(object searcher)
			{
				return ((ManagementObjectSearcher)searcher).Get();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static bool StringsEqual(object first, object second)
			{
				return (string)first == (string)second;
			}

			/// <summary>
			/// Throws IndexOutOfRangeException for an index outside 0 to length minus one.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static char CharAt(object text, int index)
			{
				return ((string)text)[index];
			}

			/// <summary>
			/// Turns a number into a UTF-16 code unit: 65 gives 'A', and values outside 0 to 65535
			/// throw OverflowException.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static char ToChar(int value)
			{
				return Convert.ToChar(value);
			}
		}
    }
}
