using System;
using System.Collections;
using System.Collections.Specialized;
using System.IO;
using System.Runtime.CompilerServices;
using VenderScriptLib.Helper.Storage;

namespace Licensing
{
	internal sealed partial class LicensingRuntime
	{
		/// <summary>Where the INI writer stands: keys are accepted only in Section.</summary>
		internal enum IniWriteState
		{
			Start,
			BeforeFirstSection,
			Section,
			Closed
		}

		internal partial class IniWriter
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void WriteText(object textWriter, object text)
			{
				((TextWriter)textWriter).Write((string)text);
			}
		}

		/// <summary>The sections of a document, by name, in the order they were added.</summary>
		internal partial class IniSectionCollection
		{
			private object store;

			public IniSectionCollection()
			{
				store = new OrderedStore();
			}

			public IniSection this[int index] => (IniSection)AVRb7xg7XRDVGbTnVN4(store, index);

			/// <summary>The section of this name, or null.</summary>
			public IniSection this[string name] => (IniSection)PQ2RQ7gFKbCnsmySm5T(store, name);

			public int Count => FUX73PgapZcqhjIrydl(store);

			public object SyncRoot => q77PoqgNH8a0se82Ikf(store);

			public bool IsSynchronized => ak6mmSgWhqSfOkowvmy(store);

			/// <summary>Adds the section under its name; an earlier section of that name is replaced.</summary>
			public void Add(IniSection section)
			{
				if (kLDCoMg5VG7BCPd0Iqp(store, rmH68Bgwonr2bHCUFyF(section)))
				{
					j5Q56ig4l0dskxUfUKx(store, rmH68Bgwonr2bHCUFyF(section));
				}
				dqMjWogDkO7HnbOiJd1(store, rmH68Bgwonr2bHCUFyF(section), section);
			}

			public void CopyTo(Array array, int index) => RgBWmFgc4xy24qIj7Hs(store, array, index);

			public IEnumerator GetEnumerator() => (IEnumerator)fXYvUUgEwtJfVfD8X8N(store);
		}

		/// <summary>Keyed store that keeps its values in the order they were added.</summary>
		internal class OrderedStore
		{
			private readonly OrderedDictionary items = new OrderedDictionary();

			public object GetAt(int index) => items[index];

			/// <summary>The value of the key, or null.</summary>
			public object this[object key] => items[key];

			public int Count => items.Count;

			public object SyncRoot => ((ICollection)items).SyncRoot;

			public bool IsSynchronized => false;

			public bool Contains(object key) => items.Contains(key);

			public void Add(object key, object value) => items.Add(key, value);

			public void Remove(object key) => items.Remove(key);

			public void CopyTo(Array array, int index) => items.Values.CopyTo(array, index);

			public IEnumerator GetEnumerator() => items.Values.GetEnumerator();
		}

		/// <summary>One INI section: its name and its entries in the order they were set.</summary>
		internal class IniSection
		{
			private readonly OrderedStore entries = new OrderedStore();

			public IniSection(string name)
			{
				Name = name;
			}

			public string Name { get; }

			/// <summary>Sets the value and comment of the key, adding the entry when it is absent.</summary>
			public void Set(string key, string value, string comment)
			{
				IniStorage.IniEntry entry = (IniStorage.IniEntry)entries[key];
				if (entry == null)
				{
					entries.Add(key, new IniStorage.IniEntry(key, value, IniStorage.IniItemType.Entry, comment));
					return;
				}
				entry.SetValue(value);
				entry.SetComment(comment);
			}

			/// <summary>The value of the key, or null when the section has no such entry.</summary>
			public string GetValue(string key) => ((IniStorage.IniEntry)entries[key])?.GetValue();

			public IEnumerator GetEnumerator() => entries.GetEnumerator();
		}

		/// <summary>An INI document: its sections, read with the INI reader and written with the INI writer.</summary>
		internal class IniDocument
		{
			private readonly IniSectionCollection sections = new IniSectionCollection();

			public IniDocument()
			{
			}

			/// <summary>
			/// Reads the whole stream now (the caller closes it). Entries before the first section and
			/// comment lines are not kept; a comment after a value is the entry's comment.
			/// </summary>
			public IniDocument(Stream stream)
			{
				IniStorage.IniReader reader = new IniStorage.IniReader(new StreamReader(stream));
				reader.SetAcceptCommentAfterKey(true);
				IniSection section = null;
				while (reader.MoveNext())
				{
					if (reader.GetItemType() == IniStorage.IniItemType.Section)
					{
						section = new IniSection(reader.Name);
						sections.Add(section);
					}
					else if (reader.GetItemType() == IniStorage.IniItemType.Entry && section != null)
					{
						section.Set(reader.Name, reader.GetValue(), reader.GetComment());
					}
				}
			}

			public IniSectionCollection GetSections() => sections;

			/// <summary>Writes every section and its entries, then flushes; the text writer stays open.</summary>
			public void WriteTo(TextWriter textWriter)
			{
				IniWriter writer = new IniWriter(textWriter);
				foreach (IniSection section in sections)
				{
					writer.WriteSection(section.Name);
					foreach (IniStorage.IniEntry entry in section)
					{
						writer.WriteKey(entry.Name, entry.GetValue(), entry.GetComment());
					}
				}
				writer.Flush();
			}

			public void Save(string path)
			{
				using (StreamWriter textWriter = new StreamWriter(path))
				{
					WriteTo(textWriter);
				}
			}
		}
	}
}
