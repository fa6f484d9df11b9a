namespace PowerAnalyzer
{
    /// <summary>
    /// Device type
    /// </summary>
    public enum DevType
    {
        /// <summary>
        /// PA2000mini
        /// </summary>
        PA2000mini
    }
}
