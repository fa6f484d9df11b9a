/*
 * Static forwarding helpers behind IniSectionCollection, whose members pass their private store
 * field here, where it is cast back to OrderedStore and one member is called. Add chains four of
 * them: it reads the section's Name as the key, asks Contains, removes the old entry when found,
 * then adds. Because OrderedDictionary appends on Add, a section added again under an existing
 * name moves to the end of the order rather than keeping its old place.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;

namespace Licensing
{
	internal sealed partial class LicensingRuntime
	{
		internal partial class IniSectionCollection : ICollection, IEnumerable
		{
			/// <summary>
			/// These are thin cast wrappers. Each one forwards to the named member of
			/// OrderedStore, ICollection or IniSection, and an argument of another
			/// type throws InvalidCastException.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object AVRb7xg7XRDVGbTnVN4(object collection, int index)
			{
				// Positional lookup in insertion order; an index outside 0 to Count-1 throws
				// ArgumentOutOfRangeException from the OrderedDictionary beneath.
				return ((OrderedStore)collection).GetAt(index);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static bool thp8uFg2Hc5a4qs7C6x()
			{
				return true;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static bool XC5uGVgRtJsZZFxMWFi()
			{
				return false;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object PQ2RQ7gFKbCnsmySm5T(object collection, object key)
			{
				// The name lookup gives null for an absent key, because OrderedDictionary's key
				// indexer returns null rather than throwing; a null key throws
				// ArgumentNullException.
				return ((OrderedStore)collection)[key];
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static int FUX73PgapZcqhjIrydl(object collection)
			{
				return ((OrderedStore)collection).Count;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object q77PoqgNH8a0se82Ikf(object collection)
			{
				return ((OrderedStore)collection).SyncRoot;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static bool ak6mmSgWhqSfOkowvmy(object collection)
			{
				// OrderedStore always answers false here, so callers that need locking must lock
				// SyncRoot themselves.
				return ((OrderedStore)collection).IsSynchronized;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static bool kLDCoMg5VG7BCPd0Iqp(object collection, object key)
			{
				return ((OrderedStore)collection).Contains(key);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object rmH68Bgwonr2bHCUFyF(object item)
			{
				// Add takes its key from this helper, so the section's Name is the collection key;
				// a null Name makes the store throw in Contains.
				return ((IniSection)item).Name;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void dqMjWogDkO7HnbOiJd1(object collection, object key, object value)
			{
				((OrderedStore)collection).Add(key, value);
			}

			/// <summary>
			/// Removing before re-adding is what lets Add replace an entry, since
			/// OrderedDictionary.Add throws ArgumentException on a duplicate key.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void j5Q56ig4l0dskxUfUKx(object collection, object key)
			{
				((OrderedStore)collection).Remove(key);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void RgBWmFgc4xy24qIj7Hs(object collection, object array, int index)
			{
				((OrderedStore)collection).CopyTo((Array)array, index);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void zdEKQ7gxPp7QMWpfPi5(object collection, object array, int index)
			{
				((ICollection)collection).CopyTo((Array)array, index);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object fXYvUUgEwtJfVfD8X8N(object collection)
			{
				return ((OrderedStore)collection).GetEnumerator();
			}
		}
	}
}
