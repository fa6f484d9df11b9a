namespace PowerAnalyzer
{
    /// <summary>
    /// Communication interface
    /// </summary>
    public enum TransportLayerType
    {
        /// <summary>
        /// USB communication
        /// </summary>
        USB,

        /// <summary>
        /// GPIB communication
        /// </summary>
        GPIB,

        /// <summary>
        /// RS232 communication
        /// </summary>
        RS232,

        /// <summary>
        /// Ethernet communication
        /// </summary>
        Ethernet
    }

}
