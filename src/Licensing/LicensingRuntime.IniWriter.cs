/*
 * Writes INI-style text (section headers, key/value lines, comments and blank lines) to a
 * TextWriter, prefixing each line with the current indentation. All public write methods build one
 * line and pass it through WriteLine and Write, which append the end-of-line text and the
 * indentation before sending it to the writer. A small state machine in writeState enforces order:
 * comments and blank lines may come first, but a key is only accepted once a section has been
 * written, and nothing is accepted after Close. Dispose closes the writer and, when the writer was
 * a StreamWriter, its underlying stream as well.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using fSxStKlmqHyEdGRUYu;

namespace Licensing
{
	internal sealed partial class LicensingRuntime
	{
		internal partial class IniWriter : IDisposable
		{
			/// <summary>
			/// Number of spaces cached in indentText; it is kept only so the getter can report it.
			/// </summary>
			private int indentation;

			private bool useValueQuotes;

			/// <summary>
			/// Starts at Start as the enum default; WriteEmpty or WriteComment move it to
			/// BeforeFirstSection, WriteSection moves it to Section, and Close moves it to Closed.
			/// </summary>
			private IniWriteState writeState;

			private char commentDelimiter;

			private char assignDelimiter;

			private object writer;

			/// <summary>
			/// Appended after every line by WriteLine; it is set once in the constructor and has no
			/// setter.
			/// </summary>
			private object eol;

			/// <summary>
			/// StringBuilder holding the prefix that Write puts before every line.
			/// </summary>
			private object indentText;

			/// <summary>
			/// Stays null unless the constructor received a StreamWriter.
			/// </summary>
			private object baseStream;

			private bool disposed;

			[MethodImpl(MethodImplOptions.NoInlining)]
			[SpecialName]
			public int GetIndentation()
			{
				return indentation;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			[SpecialName]
			public void SetIndentation(int value)
			{
				// A negative value throws before any state changes, so the old indentation is
				// kept.
				if (value < 0)
				{
					throw new ArgumentException(m4bpguG5abU260W8Ln.iAGT7PZUW(14874));
				}
				indentation = value;
				// The builder is emptied first and then refilled, so SetIndentation(2) after
				// SetIndentation(4) gives exactly two spaces rather than six.
				xcN7LigLxVixipNeFhX(indentText, 0, DqmCNQgtFpVLoKHNmX7(indentText));
				for (int i = 0; i < value; i++)
				{
					XN8vN1gMCEMZwQOk4Wk(indentText, ' ');
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			[SpecialName]
			public bool GetUseValueQuotes()
			{
				return useValueQuotes;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			[SpecialName]
			public void SetUseValueQuotes(bool value)
			{
				useValueQuotes = value;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			[SpecialName]
			public IniWriteState GetWriteState()
			{
				return writeState;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			[SpecialName]
			public char GetCommentDelimiter()
			{
				return commentDelimiter;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			[SpecialName]
			public void SetCommentDelimiter(char value)
			{
				commentDelimiter = value;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			[SpecialName]
			public char GetAssignDelimiter()
			{
				return assignDelimiter;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			[SpecialName]
			public void SetAssignDelimiter(char value)
			{
				assignDelimiter = value;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			[SpecialName]
			public Stream GetBaseStream()
			{
				return (Stream)baseStream;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public IniWriter(TextWriter textWriter)
			{
				commentDelimiter = ';';
				assignDelimiter = '=';
				// The line terminator comes from the shared string table rather than from the
				// writer's NewLine.
				eol = m4bpguG5abU260W8Ln.iAGT7PZUW(4952);
				indentText = new StringBuilder();
				writer = textWriter;
				// A non-StreamWriter returns here, and GetBaseStream then yields null.
				StreamWriter streamWriter = textWriter as StreamWriter;
				if (streamWriter == null)
				{
					return;
				}
				// Captured so Dispose can close the stream even after the StreamWriter has been
				// closed.
				baseStream = Xf10fFgfmdvxEdcvhIM(streamWriter);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public void Close()
			{
				// Only the writer is closed here; baseStream is closed by Dispose.
				mdOxpCggvSqkIS5sWM0(writer);
				writeState = IniWriteState.Closed;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public void Flush()
			{
				kJjvEHgl8tNi60Wv2wq(writer);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public override string ToString()
			{
				return writer.ToString();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public void WriteSection(string section)
			{
				ThrowIfClosed();
				writeState = IniWriteState.Section;
				// The section name is placed between two fixed strings from the string table, with
				// no escaping, so a name containing special characters is written as it is.
				WriteLine((string)SgMnRygJXL4W1AtDE94(m4bpguG5abU260W8Ln.iAGT7PZUW(14932), section, m4bpguG5abU260W8Ln.iAGT7PZUW(14938)));
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public void WriteSection(string section, string comment)
			{
				ThrowIfClosed();
				writeState = IniWriteState.Section;
				WriteLine((string)amUDN9gvbI4x4R7xtCs(m4bpguG5abU260W8Ln.iAGT7PZUW(14932), section, m4bpguG5abU260W8Ln.iAGT7PZUW(14938), GetComment(comment)));
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public void WriteKey(string key, string value)
			{
				// This throws unless a section has already been written, so a key can never come
				// before the first section header.
				ValidateKeyState();
				object[] parts = new object[5];
				parts[0] = key;
				parts[1] = m4bpguG5abU260W8Ln.iAGT7PZUW(94);
				parts[2] = assignDelimiter;
				parts[3] = m4bpguG5abU260W8Ln.iAGT7PZUW(94);
				// Spaces or quoting around the value come only from GetKeyValue; the key itself is
				// written unchanged.
				parts[4] = GetKeyValue(value);
				WriteLine((string)wOvZnxgPmvfVxMTO36R(parts));
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public void WriteKey(string key, string value, string comment)
			{
				ValidateKeyState();
				object[] parts = new object[6];
				parts[0] = key;
				parts[1] = m4bpguG5abU260W8Ln.iAGT7PZUW(94);
				parts[2] = assignDelimiter;
				parts[3] = m4bpguG5abU260W8Ln.iAGT7PZUW(94);
				parts[4] = GetKeyValue(value);
				// A null comment becomes an empty string, so this produces the same line as the
				// two-argument overload.
				parts[5] = GetComment(comment);
				WriteLine((string)wOvZnxgPmvfVxMTO36R(parts));
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public void WriteEmpty()
			{
				ThrowIfClosed();
				// Only the Start state is advanced; once a section has been written, blank lines
				// leave the state at Section.
				if (writeState == IniWriteState.Start)
				{
					writeState = IniWriteState.BeforeFirstSection;
				}
				WriteLine("");
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public void WriteComment(string text)
			{
				ThrowIfClosed();
				if (writeState == IniWriteState.Start)
				{
					writeState = IniWriteState.BeforeFirstSection;
				}
				// A null text writes a blank line instead of a bare comment delimiter.
				if (text != null)
				{
					WriteLine((string)TOIJkugXYZ4XWSL0wVR(commentDelimiter, m4bpguG5abU260W8Ln.iAGT7PZUW(94), text));
					return;
				}
				WriteLine("");
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public void Dispose()
			{
				// Routes through the protected overload with disposing set to true, so
				// finalization is suppressed for this instance.
				S8WWXQgTjWkmxyfRr7h(this, true);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			protected virtual void Dispose(bool disposing)
			{
				// The disposed flag makes repeated Dispose calls do nothing after the first.
				if (disposed)
				{
					return;
				}
				mdOxpCggvSqkIS5sWM0(writer);
				if (baseStream != null)
				{
					ftxKDSgKJIdd3eXaqyr(baseStream);
				}
				disposed = true;
				// GC.SuppressFinalize runs only on the explicit Dispose path.
				if (disposing)
				{
					tqN09DgrMCTVMAM8V6L(this);
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			private string GetKeyValue(string value)
			{
				if (useValueQuotes)
				{
					// The value is wrapped in double quotes before MassageValue runs, so the
					// removal also applies to the whole quoted text; string.Concat treats a null
					// value as empty, which gives a pair of empty quotes.
					return MassageValue((string)TOIJkugXYZ4XWSL0wVR('"', value, '"'));
				}
				return MassageValue(value);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			private void ValidateKeyState()
			{
				ThrowIfClosed();
				// Section falls through without throwing; Closed is already rejected by
				// ThrowIfClosed, so its case here repeats the same message.
				switch (writeState)
				{
				case IniWriteState.Start:
				case IniWriteState.BeforeFirstSection:
					throw new InvalidOperationException(m4bpguG5abU260W8Ln.iAGT7PZUW(14944));
				case IniWriteState.Closed:
					throw new InvalidOperationException(m4bpguG5abU260W8Ln.iAGT7PZUW(15006));
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			private void ThrowIfClosed()
			{
				if (writeState == IniWriteState.Closed)
				{
					string msg = m4bpguG5abU260W8Ln.iAGT7PZUW(15006);
					throw new InvalidOperationException(msg);
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			private string GetComment(string text)
			{
				// An empty string lets callers append the result to a line unconditionally.
				if (text == null)
				{
					return "";
				}
				object[] array = new object[4];
				array[0] = m4bpguG5abU260W8Ln.iAGT7PZUW(94);
				array[1] = commentDelimiter;
				array[2] = m4bpguG5abU260W8Ln.iAGT7PZUW(94);
				array[3] = text;
				return (string)wOvZnxgPmvfVxMTO36R(array);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			private void Write(string text)
			{
				// Every line is prefixed here, so with indentation 3 the key line "a=b" is written
				// as "   a=b" followed by eol.
				WriteText(writer, ConcatTwo(indentText.ToString(), text));
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			private void WriteLine(string text)
			{
				// The end-of-line text is attached before the indentation, so the indentation is
				// never placed after a line ending.
				Write((string)ConcatTwo(text, eol));
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			private string MassageValue(string text)
			{
				// Removes every occurrence of a fixed string from the value, leaving everything
				// else in place.
				return (string)StringReplace(text, m4bpguG5abU260W8Ln.iAGT7PZUW(10182), "");
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static int DqmCNQgtFpVLoKHNmX7(object builder)
			{
				return ((StringBuilder)builder).Length;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object xcN7LigLxVixipNeFhX(object builder, int startIndex, int length)
			{
				return ((StringBuilder)builder).Remove(startIndex, length);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object XN8vN1gMCEMZwQOk4Wk(object builder, char value)
			{
				return ((StringBuilder)builder).Append(value);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static bool UE8h1JgmCSsxGZ4LuGl()
			{
				return true;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static bool fdBonbgp85Bsh6FK7t4()
			{
				return false;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object Xf10fFgfmdvxEdcvhIM(object streamWriter)
			{
				return ((StreamWriter)streamWriter).BaseStream;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void mdOxpCggvSqkIS5sWM0(object textWriter)
			{
				((TextWriter)textWriter).Close();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void kJjvEHgl8tNi60Wv2wq(object textWriter)
			{
				((TextWriter)textWriter).Flush();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object SgMnRygJXL4W1AtDE94(object first, object second, object third)
			{
				return string.Concat((string)first, (string)second, (string)third);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object amUDN9gvbI4x4R7xtCs(object first, object second, object third, object fourth)
			{
				return string.Concat((string)first, (string)second, (string)third, (string)fourth);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object wOvZnxgPmvfVxMTO36R(object parts)
			{
				// The object overload of string.Concat converts each part with ToString, which
				// lets the char delimiters be mixed with strings.
				return string.Concat((object[])parts);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object TOIJkugXYZ4XWSL0wVR(object first, object second, object third)
			{
				// Uses the object overload of Concat, so both char and string arguments are
				// accepted.
				return string.Concat(first, second, third);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void S8WWXQgTjWkmxyfRr7h(object instance, bool disposing)
			{
				((IniWriter)instance).Dispose(disposing);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void ftxKDSgKJIdd3eXaqyr(object stream)
			{
				((Stream)stream).Close();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void tqN09DgrMCTVMAM8V6L(object instance)
			{
				GC.SuppressFinalize(instance);
			}
		}
	}
}
