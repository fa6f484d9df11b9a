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
    }
}
