using System;
using System.IO;
using System.Text;


namespace VenderScriptLib.Helper.Storage
{
    internal sealed partial class IniStorage
    {
        internal partial class IniReader : IDisposable
        {
            public bool MoveToNextSection()
            {
                bool flag = false;
                do
                {
                    flag = this.MoveNext();
                }
                while (this.itemType != IniItemType.Section && flag);

                return flag;
            }


            public bool MoveToNextEntry()
            {
                bool flag = false;
                do
                {
                    flag = this.MoveNext();

                    // Stops with false on reaching a new section, so entries are only returned
                    // from the current section.
                    if (this.itemType == IniItemType.Section)
                        return false;

                    if (this.itemType == IniItemType.Entry)
                        return flag;
                }
                while (flag);

                return flag;
            }


            public void Close()
            {
                this.ResetBuffers();
                this.readState = ReadState.None;

                if (this.reader == null)
                    return;

                ((TextReader)this.reader).Close();
            }


            public void Dispose()
            {
                this.Dispose(true);
            }


            public char[] GetReservedChars() => new char[0];

            public void SetReservedChars(char[] chars)
            {
            }

            public char[] GetDelimiters()
            {
                char[] delimiters = (char[])this.assignmentDelimiters;
                // Returns a copy so callers cannot change the delimiters in use.
                char[] copy = new char[delimiters.Length];

                Array.Copy(delimiters, 0, copy, 0, delimiters.Length);

                return copy;
            }

            public void SetDelimiters(char[] delimiters)
            {
                // An empty delimiter set is rejected because entry names could then never end.
                if (delimiters.Length < 1)
                    throw new System.ArgumentException(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(14548));
                this.assignmentDelimiters = delimiters;
            }


            protected virtual void Dispose(bool disposing)
            {
                // Disposing twice closes the reader only once.
                if (this.fyCWBUxmfG)
                    return;

                ((TextReader)this.reader).Close();
                this.fyCWBUxmfG = true;

                if (!disposing)
                    return;

                GC.SuppressFinalize(this);
            }

            private void ResetBuffers()
            {
                StringBuilder name = (StringBuilder)this.name;
                name.Remove(0, name.Length);

                StringBuilder value = (StringBuilder)this.value;
                value.Remove(0, value.Length);

                StringBuilder comment = (StringBuilder)this.comment;
                comment.Remove(0, comment.Length);

                this.itemType = IniItemType.None;
                this.hasComment = false;
            }

            private bool ReadNextItem()
            {
                bool flag = true;
                int index = this.PeekChar();

                this.ResetBuffers();

                if (this.IsCommentChar(index))
                {
                    this.itemType = IniItemType.None;
                    this.ReadChar();
                    this.ReadComment();
                    return flag;
                }

                switch (index)
                {
                    // End of input reports false and marks the reader state as end of file.
                    case -1:
                        this.readState = ReadState.EndOfFile;
                        flag = false;
                        break;
                    // Leading whitespace is skipped and the item is read again; a carriage return
                    // is treated the same way so CRLF files behave like LF files.
                    case '\t':
                    case '\r':
                    case ' ':
                        this.Juf9cTxaql();
                        flag = this.ReadNextItem();
                        break;
                    // An empty line consumes its newline and yields no item, leaving the item kind
                    // None.
                    case '\n':
                        this.ReadChar();
                        break;
                    case '[':
                        this.ReadSection();
                        break;
                    default:
                        this.ReadEntry();
                        break;
                }

                return flag;
            }

            private void ReadComment()
            {
                int index;

                this.Juf9cTxaql();
                this.hasComment = true;

                // The terminating line end is appended too and then removed by trimming.
                do
                {
                    index = this.ReadChar();
                    if (index != -1)
                        ((StringBuilder)this.comment).Append((char)index);
                }
                while (!this.IvW9X2oxRR(index));

                TrimBuilder((StringBuilder)this.comment);
            }

            private void TrimBuilder(StringBuilder builder)
            {
                string text = builder.ToString();

                builder.Remove(0, builder.Length);
                builder.Append(Licensing.LicensingRuntime.StringTrim(text));
            }

            private void ReadEntry()
            {
                this.itemType = IniItemType.Entry;

                int index = this.PeekChar();
                // The entry name runs up to the first delimiter character; reaching a line end
                // first throws, with the first configured delimiter shown in the message.
                while (!this.IsDelimiter(index))
                {
                    if (this.IvW9X2oxRR(index))
                        throw new IniParseException(this, (string)Ii4PeOfkkBkU15G23DS(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(14620), ((char[])this.assignmentDelimiters)[0]));

                    ((StringBuilder)this.name).Append((char)this.ReadChar());
                    index = this.PeekChar();
                }

                // Consumes the delimiter itself, so it belongs to neither name nor value.
                this.ReadChar();
                this.ReadValue();
                // After the value, the rest of the line is discarded up to the line end, or an
                // inline comment is either skipped or captured as the item's comment.
                this.ReadLineRemainder();

                TrimBuilder((StringBuilder)this.name);
            }

            private void ReadValue()
            {
                int index;
                bool firstCharIsQuote = false;
                int count = 0;

                this.Juf9cTxaql();

                while (true)
                {
                    index = this.PeekChar();

                    if (!this.zLX9vtZwbQ(index))
                        count++;

                    if (index == '"')
                    {
                        this.ReadChar();

                        // Only a quote that is the first non-whitespace character opens a quoted
                        // value; any later quote, including the closing one, ends the value and is
                        // consumed.
                        if (firstCharIsQuote || count != 1)
                            break;

                        firstCharIsQuote = true;
                        continue;
                    }

                    // A line end inside an open quote is an error rather than an end of the value.
                    if (firstCharIsQuote && this.IvW9X2oxRR(index))
                        throw new IniParseException(this, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(14692));

                    // A backslash followed only by whitespace up to the newline joins the next
                    // line onto this value; the whitespace and backslash are dropped and reading
                    // continues on the next line.
                    if (this.TFgW40XGVy && index == '\\')
                    {
                        StringBuilder lstrBldr = new StringBuilder();
                        lstrBldr.Append((char)this.ReadChar());

                        while (this.PeekChar() != '\n' && this.zLX9vtZwbQ(this.PeekChar()))
                        {
                            if (this.PeekChar() == '\r')
                                this.ReadChar();
                            else
                                lstrBldr.Append((char)this.ReadChar());
                        }

                        if (this.PeekChar() == '\n')
                        {
                            this.ReadChar();
                            continue;
                        }

                        ((StringBuilder)this.value).Append(lstrBldr.ToString());
                    }

                    // An inline comment character ends the value only when that option is set;
                    // otherwise it is kept as value text.
                    if (this.acceptCommentAfterKey && this.IsCommentChar(index))
                        break;

                    if (this.IvW9X2oxRR(index))
                        break;

                    ((StringBuilder)this.value).Append((char)this.ReadChar());
                }

                // Quoted values keep their spaces as written; unquoted values are trimmed.
                if (firstCharIsQuote)
                    return;

                TrimBuilder((StringBuilder)this.value);
            }

            private void ReadSection()
            {
                this.itemType = IniItemType.Section;
                this.ReadChar();

                int index = this.PeekChar();
                // A section header must close with ']' on the same line; anything after ']' on
                // that line is skipped.
                while (index != ']')
                {
                    if (this.IvW9X2oxRR(index))
                        throw new IniParseException(this, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(14748));

                    ((StringBuilder)this.name).Append((char)this.ReadChar());
                    index = this.PeekChar();
                }

                this.SkipLine();

                TrimBuilder((StringBuilder)this.name);
            }

            private void ReadLineRemainder()
            {
                int index = this.ReadChar();

                while (!this.IvW9X2oxRR(index))
                {
                    if (this.IsCommentChar(index))
                    {
                        if (this.kirWRxAluA)
                            this.SkipLine();
                        else
                            this.ReadComment();
                        return;
                    }

                    index = this.ReadChar();
                }
            }

            private void SkipLine()
            {
                int index;

                do
                {
                    index = this.ReadChar();
                }
                while (!this.IvW9X2oxRR(index));
            }

            private int ReadChar()
            {
                int index = ((TextReader)this.reader).Read();

                // A newline moves to the next line and resets the column to 1; every other
                // character, including end of input, advances the column.
                if (index == '\n')
                {
                    this.lineNumber++;
                    this.linePosition = 1;
                }
                else
                {
                    this.linePosition++;
                }

                return index;
            }

            private int PeekChar()
            {
                return ((TextReader)this.reader).Peek();
            }

            private bool IsCommentChar(int index)
            {
                return Icx9CrEpXP((char[])this.commentDelimiters, index);
            }

            private bool IsDelimiter(int index)
            {
                return Icx9CrEpXP((char[])this.assignmentDelimiters, index);
            }
        }
    }
}
