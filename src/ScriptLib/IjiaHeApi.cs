namespace ScriptLib
{
    /// <summary>
    /// Defines a script availability.
    /// </summary>
    public interface IjiaHeApi : IService
    {
        /// <summary>
        /// COM names the serial port used by every later call.
        /// </summary>
        bool velleRia_Connect(string COM);
        bool velleRia_DisConnect();
        /// <summary>
        /// The raw command is passed as an int array.
        /// </summary>
        void velleRia_Send(int[] cmd);

        void velleRia_ControlAllLight(bool OnOff);
        void velleRia_Red(bool OnOff);
        void velleRia_Yellow(bool OnOff);
        void velleRia_Green(bool OnOff);
        void velleRia_Beep(bool OnOff);
        void velleRia_ControlAllairCylinder(bool OnOff);
        void velleRia_Left(bool OnOff);
        void velleRia_Right(bool OnOff);
        /// <summary>
        /// The prefix is lowercase velleria here, so remote callers must use that exact spelling.
        /// </summary>
        void velleria_Relay(int channel, bool OnOff);
        /// <summary>
        /// The string form returns all in-place signals, and the channel overload returns one as a
        /// bool.
        /// </summary>
        string velleRia_GetInplaceSignal();
        bool velleRia_GetInplaceSignal(int channel);

    }
}
