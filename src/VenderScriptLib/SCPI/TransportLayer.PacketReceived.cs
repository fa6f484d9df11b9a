namespace VenderScriptLib.SCPI
{
    public abstract partial class TransportLayer
    {
        /// <summary>
        /// Handlers receive the transport first, then the reply text.
        /// </summary>
        public delegate void PacketReceived(TransportLayer sender, string data);
    }
}
