/*
 * Adds an IsMatch extension to string that passes the input and pattern through a helper to the
 * static Regex.IsMatch. Before first use, the static constructor validates a license for the type
 * through LicenseManager.
 */
using System.Text.RegularExpressions;
using System.Runtime.CompilerServices;
using System.ComponentModel;
namespace VenderScriptLib.SCPI
{
    [LicenseProvider(typeof(G9ZpGK3YGXNUI4OKBDB.mS4KmNzpfTnk1oZ5fN))]
    public static class RegexEx
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsMatch(this string input, string pattern)
        {
            return MatchPattern(input, pattern);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        static RegexEx() => ValidateLicense(ResolveType(typeof(RegexEx).TypeHandle));
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool MatchPattern(object a, object b)
        {
            return Regex.IsMatch((string)a, (string)b);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Type ResolveType(System.RuntimeTypeHandle a)
        {
            return System.Type.GetTypeFromHandle(a);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ValidateLicense(System.Type a)
        {
            LicenseManager.Validate(a);
        }
    }
}
