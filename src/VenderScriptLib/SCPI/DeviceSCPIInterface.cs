namespace VenderScriptLib.SCPI
{
    /// <summary>
    /// Marks of the SCPI device dialogue.
    /// </summary>
    public static class DeviceSCPIInterface
    {
        /// <summary>
        /// Ends a reply read after the end-of-file character: the SCPI message terminator, a line
        /// feed.
        /// </summary>
        public const string NO_DATA_TERMINATOR_MARK = "\n";
    }
}
