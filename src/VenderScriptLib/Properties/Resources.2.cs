namespace VenderScriptLib.Properties
{
    internal partial class Resources
    {
        /// <summary>
        /// The obfuscator's call in place of the base-constructor call: nothing to do here.
        /// </summary>
        private static void O6kGKujyeiwjPLbIVwI(object instance)
        {
        }
    }
}
