// Stand-ins for the outside licence providers. No licence is held on this machine and none is made:
// each provider refuses, GetLicense gives null and LicenseManager.Validate then throws LicenseException.
using System;
using System.ComponentModel;

public class AppLicenseProvider : LicenseProvider
{
    public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
    {
        return null;
    }
}

namespace ScriptDev
{
    public class LicenseProvider : System.ComponentModel.LicenseProvider
    {
        public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
        {
            return null;
        }
    }
}

namespace G9ZpGK3YGXNUI4OKBDB
{
    public class mS4KmNzpfTnk1oZ5fN : LicenseProvider
    {
        public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
        {
            return null;
        }
    }
}
