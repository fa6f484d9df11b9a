// Stand-ins for the names the licensing runtime (src/Licensing) imports from outside:
// the obfuscator's using-static helper classes and the host framework's and DevExpress's namespaces.
// None of their members is used, so they are empty.
public static class XZqx2HlDHyEfF83rWu
{
}

public static class vuEDTqltdZ9U4MSfsC
{
}

namespace SmartFrameWork
{
    public static class JhaZSclNOlGVo8EN8vQ
    {
    }
}

// Namespaces the licensing files import without using a member of them.
namespace RVa1obpb3tXmLBSjPiE.zdrCCppbiyjsBTWHndF { internal static class LicensingNamespacePlaceholder { } }
namespace DevExpress.Data.Helpers { internal static class LicensingNamespacePlaceholder { } }
namespace Snowball.errInfor { internal static class LicensingNamespacePlaceholder { } }
namespace SmartFrameWork.Slogging { internal static class LicensingNamespacePlaceholder { } }
namespace SmartFrameWork.Echoer { internal static class LicensingNamespacePlaceholder { } }
