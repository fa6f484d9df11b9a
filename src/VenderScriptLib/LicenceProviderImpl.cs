using System;
using System.ComponentModel;

namespace VenderScriptLib
{
    /// <summary>
    /// The plug-in's licence provider. No licence is held here and none is made: GetLicense gives
    /// null, so LicenseManager.Validate throws LicenseException for every type it guards.
    /// </summary>
    public class LicenceProviderImpl : LicenseProvider
    {
        public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
        {
            return null;
        }
    }
}
