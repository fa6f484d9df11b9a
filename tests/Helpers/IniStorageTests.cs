/*
 * Checks the INI reader, which moves item by item or by section and entry, the licensing INI
 * writer, and the document that loads sections from a stream. It covers comments, quoted values,
 * line-numbered parse errors and what happens at the end of input.
 */
using System;
using System.IO;
using System.Text;
using Licensing;
using VenderScriptLib.Helper.Storage;
using Xunit;

namespace VenderScriptLib.Tests.Helpers
{
    public class IniStorageTests
    {
        [Fact]
        public void ReaderReadsSectionsEntriesAndCommentsToTheEndOfInput()
        {
            var reader = new IniStorage.IniReader(new StringReader(
                "; head note\n[Main]\nkey = value ; inline\nquoted = \"  a b \"\n\n[Other]\nx=1\n  ; last"));
            // With this on, "; inline" after the value becomes the entry's comment and is not part
            // of the value.
            reader.SetAcceptCommentAfterKey(true);

            Assert.True(reader.MoveNext());
            // A comment line that comes before any section is its own item, of type None.
            Assert.Equal(IniStorage.IniItemType.None, reader.GetItemType());
            Assert.Equal("head note", reader.GetComment());
            Assert.True(reader.MoveToNextSection());
            Assert.Equal("Main", reader.Name);
            Assert.True(reader.MoveToNextEntry());
            Assert.Equal(new[] { "key", "value", "inline" }, new[] { reader.Name, reader.GetValue(), reader.GetComment() });
            Assert.True(reader.MoveToNextEntry());
            // The quotes keep the inner spaces, and an entry with no comment gives a null comment.
            Assert.Equal(new[] { "quoted", "  a b ", null }, new[] { reader.Name, reader.GetValue(), reader.GetComment() });
            // The move fails on reaching the next section but leaves the reader on it, as the next
            // two asserts show.
            Assert.False(reader.MoveToNextEntry());
            Assert.Equal(IniStorage.IniItemType.Section, reader.GetItemType());
            Assert.Equal("Other", reader.Name);
            Assert.True(reader.MoveToNextEntry());
            Assert.True(reader.MoveNext());
            // An indented comment line is still read, with its leading spaces dropped.
            Assert.Equal("last", reader.GetComment());
            Assert.False(reader.MoveNext());
            Assert.Equal(IniStorage.ReadState.EndOfFile, reader.GetReadState());

            // A trailing line of only spaces yields no item.
            var trailingBlanks = new IniStorage.IniReader(new StringReader("[S]\n   "));
            Assert.True(trailingBlanks.MoveNext());
            Assert.False(trailingBlanks.MoveNext());
        }

        [Fact]
        public void ReaderReadsTheWritersCommentLineAndTheWriterKeepsItsOrder()
        {
            var text = new StringWriter();
            var writer = new LicensingRuntime.IniWriter(text);
            // The writer and the reader must use the same delimiter, so that the reader sees the
            // written line as a comment.
            writer.SetCommentDelimiter('#');
            writer.WriteComment("written by the writer");
            // A key cannot be written before any section has been started.
            Assert.Throws<InvalidOperationException>(() => writer.WriteKey("key", "before any section"));

            var reader = new IniStorage.IniReader(new StringReader(text.ToString()));
            reader.SetCommentDelimiters(new[] { '#' });
            Assert.True(reader.MoveNext());
            Assert.Equal("written by the writer", reader.GetComment());

            writer.Close();
            Assert.Equal(LicensingRuntime.IniWriteState.Closed, writer.GetWriteState());
            // After Close, every further write throws.
            Assert.Throws<InvalidOperationException>(() => writer.WriteComment("after close"));
        }

        [Fact]
        public void MalformedLinesAreReportedWithTheirLine()
        {
            var reader = new IniStorage.IniReader(new StringReader("[Main]\nok = 1\nno delimiter here\n"));
            Assert.True(reader.MoveNext());
            Assert.True(reader.MoveNext());
            var error = Assert.Throws<IniStorage.IniParseException>(() => reader.MoveNext());
            // Line numbers count from 1, so the third line is reported as 3, both in the exception
            // and in its message.
            Assert.Equal(3, error.GetLineNumber());
            Assert.Contains("Line: 3,", error.Message);

            var unclosed = new IniStorage.IniReader(new StringReader("[Main\nok = 1\n"));
            // A section header with no closing bracket fails on the line that holds it.
            Assert.Equal(1, Assert.Throws<IniStorage.IniParseException>(() => unclosed.MoveNext()).GetLineNumber());
        }

        [Fact]
        public void DocumentReadsSectionsAndValuesFromAStream()
        {
            var document = new LicensingRuntime.IniDocument(new MemoryStream(Encoding.UTF8.GetBytes(
                "; ignored\n[Main]\nkey = value ; note\nkey = again\n[Empty]\n")));

            var sections = document.GetSections();
            Assert.Equal(2, sections.Count);
            // When a key repeats, the later value wins: "again" replaces "value".
            Assert.Equal("again", sections["Main"].GetValue("key"));
            Assert.Null(sections["Main"].GetValue("other"));
            // Sections can be indexed by position in file order or by name, and an unknown name
            // gives null.
            Assert.Equal("Empty", sections[1].Name);
            Assert.Null(sections["Missing"]);
        }
    }
}
