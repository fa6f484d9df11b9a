// Stand-in for the obfuscator's runtime: the hidden-string accessors and the runtime-init call.
// The program's own text is hidden behind these calls; nothing is decoded here and every id gives "".
namespace fSxStKlmqHyEdGRUYu
{
    public static class m4bpguG5abU260W8Ln
    {
        public static string iAGT7PZUW(int id)
        {
            return "";
        }

        /// <summary>Hidden the same way: every object gives "".</summary>
        public static string eRUfYuvJc(object value)
        {
            return "";
        }

        /// <summary>The runtime's default symmetric algorithm: SymmetricAlgorithm.Create().</summary>
        public static System.Security.Cryptography.SymmetricAlgorithm f8LPn9SxS()
        {
            return System.Security.Cryptography.SymmetricAlgorithm.Create();
        }
    }
}

/// <summary>The software-sign strings are hidden the same way: every id gives "".</summary>
public static class MyMethodHelper
{
    public static string GetSoftwareSign(int id)
    {
        return "";
    }
}

namespace XI7o9RRkw1I6Plj98o
{
    public static class aiaawKLbNOQOxRpMCf
    {
        /// <summary>The obfuscator's runtime initialisation: nothing to do here.</summary>
        public static void zVyAmpqzwRmFE()
        {
        }
    }
}
