using System;
using System.ComponentModel;

namespace VenderScriptLib.SCPI
{
    /// <summary>
    /// The SCPI parts' licence provider. No licence is held here and none is made: GetLicense gives
    /// null, so LicenseManager.Validate throws LicenseException for every type it guards.
    /// </summary>
    public class ScpiLicenseProvider : LicenseProvider
    {
        public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
        {
            return null;
        }
    }
}
