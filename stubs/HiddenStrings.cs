// Stand-in for the obfuscator's runtime: the hidden-string accessors.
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
