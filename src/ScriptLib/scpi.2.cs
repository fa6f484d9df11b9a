namespace ScriptLib
{
    public partial class scpi
    {
        /// <summary>
        /// The obfuscator's call in place of the base-constructor call: nothing to do here.
        /// </summary>
        private static void EuiWEK2J1NMxn83QOgI(object instance)
        {
        }
    }
}
