/*
 * Empty class whose static constructor demands a valid licence before first use.
 */
using System.ComponentModel;

namespace VenderScriptLib
{
    [LicenseProvider(typeof(LicenceProviderImpl))]
    internal class AbcLib
    {
        static AbcLib()
        {
            LicenseManager.Validate(typeof(AbcLib));
        }
    }
}
