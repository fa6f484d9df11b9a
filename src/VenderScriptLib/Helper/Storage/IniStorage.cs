/*
 * Holds the state and options of an INI reader and tracks its line and column. It also defines a
 * name/value/type/comment record for one entry, object-typed forwarding helpers, and a parse
 * exception. IniReader is built from a file path or an existing TextReader. Each MoveNext advances
 * it to the next item, after which callers read the current item's name, value, type and comment.
 * ReaderAccess casts object arguments to IniReader or IniWriter and forwards each call.
 * IniParseException can hold an IniReader, whose current line and offset it appends to its message
 * and adds to serialized data.
 */
using System;
using System.Text;
using System.IO;
using System.Globalization;
using System.Runtime.Serialization;


namespace VenderScriptLib.Helper.Storage
{
    internal sealed partial class IniStorage
    {
        internal partial class IniReader : IDisposable
        {
            #region ini文件读取的内部结构设计

            /// <summary>
            /// Both constructors start lineNumber and linePosition at 1, so positions are 1-based.
            /// IniParseException reads them through GetLineNumber and GetLinePosition to locate an
            /// error.
            /// </summary>
            private int lineNumber;
            private int linePosition;
            /// <summary>
            /// Before the first MoveNext the item type reads as Comment, and the name and value
            /// builders are empty.
            /// </summary>
            private IniItemType itemType;
            private TextReader reader;
            private bool ignoreDuplicates;
            /// <summary>
            /// These builders hold the text of the current item; Name, GetValue and GetComment turn
            /// them into strings on each call.
            /// </summary>
            private StringBuilder name;
            private StringBuilder value;
            private StringBuilder comment;
            private ReadState readState;
            /// <summary>
            /// hasComment decides whether GetComment returns text or null, so an absent comment can
            /// be told apart from an empty one.
            /// </summary>
            private bool hasComment;
            private bool hasValue;
            private bool acceptCommentAfterKey;
            private bool acceptNoAssignmentOperator;
            private char[] commentDelimiters;
            private char[] assignmentDelimiters;

            public string Name => name.ToString();

            public string GetValue() => value.ToString();

            public IniItemType GetItemType() => itemType;

            /// <summary>
            /// Returns null, not an empty string, whenever hasComment is false, even if the comment
            /// builder holds text.
            /// </summary>
            public string GetComment()
            {
                if (hasComment) return comment.ToString();
                return null;
            }

            public int GetLineNumber() => lineNumber;

            public int GetLinePosition() => linePosition;

            public bool GetIgnoreDuplicates() => ignoreDuplicates;

            public void SetIgnoreDuplicates(bool enabled) => ignoreDuplicates = enabled;

            public ReadState GetReadState() => readState;

            public bool GetAcceptCommentAfterKey() => acceptCommentAfterKey;

            public void SetAcceptCommentAfterKey(bool enabled) => acceptCommentAfterKey = enabled;

            public bool GetAcceptNoAssignmentOperator() => acceptNoAssignmentOperator;
            public void SetAcceptNoAssignmentOperator(bool enabled) => acceptNoAssignmentOperator = enabled;

            /// <summary>
            /// Opens a StreamReader on path, so a missing or unreadable file fails here in the
            /// constructor rather than on the first MoveNext.
            /// </summary>
            public IniReader(string path)
            {
                lineNumber = 1;
                linePosition = 1;
                itemType = IniItemType.Comment;
                name = new StringBuilder();
                value = new StringBuilder();
                comment = new StringBuilder();
                reader = new StreamReader(path);
                readState = ReadState.None;
                // Only this flag starts true; ignoreDuplicates and acceptCommentAfterKey keep the
                // bool default of false. Comments default to ';' and assignments to '='.
                acceptNoAssignmentOperator = true;
                commentDelimiters = new char[] { ';' };
                assignmentDelimiters = new char[] { '=' };
            }

            /// <summary>
            /// Uses the same defaults as the path constructor but takes the given TextReader as is
            /// instead of opening a file.
            /// </summary>
            public IniReader(TextReader textReader)
            {
                lineNumber = 1;
                linePosition = 1;
                itemType = IniItemType.Comment;
                name = new StringBuilder();
                value = new StringBuilder();
                comment = new StringBuilder();
                reader = textReader;
                readState = ReadState.None;
                acceptNoAssignmentOperator = true;
                commentDelimiters = new char[] { ';' };
                assignmentDelimiters = new char[] { '=' };
            }

            #endregion

            #region 较高级的数据分析处理功能
            /// <summary>
            /// Sets readState to Reading before delegating, so GetReadState reports Reading while
            /// ReadNextItem runs. The result of ReadNextItem is passed straight through.
            /// </summary>
            public bool MoveNext()
            {
                readState = ReadState.Reading;
                return ReadNextItem();
            }

            #endregion
        }

        [Marker(9223372036854775908UL)]
        internal class IniEntry
        {
            // Fields
            private IniItemType entryType = IniItemType.Comment;
            /// <summary>
            /// Name and value start as empty strings, and comment starts as null, so a never-set
            /// comment reads as null.
            /// </summary>
            private string name = "";
            private string value = "";
            private string comment;

            // Methods
            protected internal IniEntry(string name, string value, IniItemType type, string comment)
            {
                // Arguments are stored as given, so a null name or value replaces the empty-string
                // defaults, and a null comment stays null.
                this.name = name;
                this.value = value;
                this.entryType = type;
                this.comment = comment;
            }
            // Properties

            public string Name => this.name;

            public IniItemType GetEntryType() => entryType;
            public void SetEntryType(IniItemType type) => entryType = type;
            public string GetValue() => value;
            public void SetValue(string text) => value = text;
            public string GetComment() => comment;
            public void SetComment(string text) => comment = text;
        }

        /// <summary>
        /// The constructor keeps nothing from its argument, so the attribute only tags the type it
        /// is applied to.
        /// </summary>
        internal class MarkerAttribute : Attribute
        {
            public MarkerAttribute(ulong value)
            {
            }
        }

        internal sealed partial class ReaderAccess
        {
            /// <summary>
            /// Each helper casts its object argument to the concrete reader or writer before
            /// forwarding the call, so passing any other type throws InvalidCastException.
            /// </summary>
            internal static object GetValue(object reader) => ((IniReader)reader).GetValue();
            internal static bool MoveNext(object reader) => ((IniReader)reader).MoveNext();
            /// <summary>
            /// Section, key and value are cast to string before WriteKey, so a non-string argument
            /// fails at the cast.
            /// </summary>
            internal static void WriteItem(object writer, object section, object key, object value) => ((Licensing.LicensingRuntime.IniWriter)writer).WriteKey((string)section, (string)key, (string)value);
            internal static void Close(object reader) => ((IniReader)reader).Close();
            internal static void SetAcceptNoAssignmentOperator(object reader, bool enabled) => ((IniReader)reader).SetAcceptNoAssignmentOperator(enabled);
            internal static void SetCommentDelimiters(object reader, object delimiters) => ((IniReader)reader).SetCommentDelimiters((char[])delimiters);
            internal static void SetAcceptCommentAfterKey(object reader, bool enabled) => ((IniReader)reader).SetAcceptCommentAfterKey(enabled);
        }

        /// <summary>
        /// 异常类型。
        /// </summary>
        [Serializable]
        internal sealed class IniParseException : SystemException
        {
            #region 字段

            /// <summary>
            /// Stays null unless the (IniReader, string) constructor is used; Message and
            /// GetObjectData both check it before adding position data.
            /// </summary>
            private object reader = null;

            private object messageText = "";

            #endregion

            #region 公共属性

            /// <summary>
            /// 获取错误信息。
            /// </summary>
            public override string Message
            {
                get
                {
                    if (this.reader != null)
                        return string.Format(CultureInfo.InvariantCulture, "{0}\r\nLine: {1}, Offset: {2}.", base.Message, this.GetLineNumber(), this.GetLinePosition());
                    else
                        return base.Message;
                }
            }

            /// <summary>
            /// 获取对象序列化所需的数据。
            /// </summary>
            /// <param name="info">序列化信息。</param>
            /// <param name="context">流上下文。</param>
            public override void GetObjectData(SerializationInfo info, StreamingContext context)
            {
                base.GetObjectData(info, context);

                // Line and Offset entries are written only when a reader is attached, so
                // serialized data from the other constructors lacks them.
                if (this.reader != null)
                {
                    info.AddValue("Line", this.GetLineNumber());
                    info.AddValue("Offset", this.GetLinePosition());
                }
            }

            #endregion

            #region 保留的公共成员

            /// <summary>
            /// 初始化对象。
            /// </summary>
            public IniParseException()
            {
                this.messageText = "<unreadable text>";
            }

            /// <summary>
            /// 初始化对象。
            /// </summary>
            /// <param name="message">消息。</param>
            public IniParseException(string message)
                : base(message)
            {
                this.messageText = message;
            }

            /// <summary>
            /// 初始化对象。
            /// </summary>
            /// <param name="message">消息。</param>
            /// <param name="innerException">内部异常。</param>
            public IniParseException(string message, Exception innerException)
                : base(message, innerException)
            {
                this.messageText = "";
            }

            /// <summary>
            /// Ties the error to the reader's current line and offset.
            /// </summary>
            public IniParseException(IniReader reader, string message)
                : base(message)
            {
                // Keeps the reader itself rather than copying its position, so Message and
                // GetObjectData report where the reader stands when they are called, not where it
                // stood when the exception was created.
                this.reader = reader;
                this.messageText = message;
            }

            /// <summary>
            /// 初始化对象。
            /// </summary>
            /// <param name="info">序列化信息。</param>
            /// <param name="context">流上下文。</param>
            private IniParseException(SerializationInfo info, StreamingContext context)
                : base(info, context)
            {
                this.messageText = "";
            }

            /// <summary>
            /// Both position getters return 0 when no reader is attached, which is the case for
            /// every constructor except the one taking an IniReader.
            /// </summary>
            public int GetLinePosition() { if (this.reader != null) return GetReaderLinePosition(this.reader); return 0; }

            public int GetLineNumber() { if (this.reader != null) return GetReaderLineNumber(this.reader); return 0; }

            /// <summary>
            /// These static helpers cast the stored object back to IniReader; the field is typed as
            /// object, so the cast is needed to reach the position getters.
            /// </summary>
            internal static int GetReaderLinePosition(object reader) => ((IniReader)reader).GetLinePosition();

            internal static int GetReaderLineNumber(object reader) => ((IniReader)reader).GetLineNumber();
            #endregion
        }
    }
}
