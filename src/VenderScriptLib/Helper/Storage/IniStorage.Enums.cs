using System;

namespace VenderScriptLib.Helper.Storage
{
    internal sealed partial class IniStorage
    {
        /// <summary>Kind of the item the reader stands on; a comment line reads as None with a comment.</summary>
        internal enum IniItemType
        {
            None,
            Section,
            Entry,
            Comment
        }

        internal enum ReadState
        {
            None,
            EndOfFile,
            Reading
        }

        internal partial class IniReader
        {
            // Flags of the parsing half (kcGQxWHrGPHBFw1FMb.9.cs) with no twin in the fields above:
            // disposed, backslash line continuation, and skipping a comment after an entry.
            private bool fyCWBUxmfG;
            private bool TFgW40XGVy;
            private bool kirWRxAluA;

            public void SetCommentDelimiters(char[] delimiters)
            {
                commentDelimiters = delimiters;
            }

            /// <summary>Skips blanks up to, not over, the line end.</summary>
            private void Juf9cTxaql()
            {
                while (this.PeekChar() != '\n' && this.zLX9vtZwbQ(this.PeekChar()))
                    this.ReadChar();
            }

            /// <summary>A line ends at a newline or at the end of input (-1).</summary>
            private bool IvW9X2oxRR(int index)
            {
                return index == '\n' || index == -1;
            }

            private bool zLX9vtZwbQ(int index)
            {
                return index != -1 && char.IsWhiteSpace((char)index);
            }

            private static bool Icx9CrEpXP(char[] chars, int index)
            {
                return index != -1 && Array.IndexOf(chars, (char)index) >= 0;
            }

            private static object Ii4PeOfkkBkU15G23DS(object format, object arg)
            {
                return string.Format((string)format, arg);
            }
        }
    }
}
