/*
 * Service contract with one scan call on a named COM port, returning a string.
 */
namespace ScriptLib
{
    public interface IScannerApi : IService
    {
        string Scanner_Scan(string COM);
    }
}
