// Stand-in for CookComputing.XmlRpc (XML-RPC.NET), which no registry here serves: only the attribute the script interfaces carry.
using System;

namespace CookComputing.XmlRpc
{
    /// <summary>Names the XML-RPC method a member is exposed as.</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class XmlRpcMethodAttribute : Attribute
    {
        public XmlRpcMethodAttribute() { }

        public XmlRpcMethodAttribute(string method) { Method = method; }

        public string Method { get; set; }
    }
}
