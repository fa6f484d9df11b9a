using System;
using System.Collections.Generic;
using System.Linq;
using IronPython.Hosting;
using Microsoft.Scripting.Hosting;
using ScriptLib;

namespace ScriptHost
{
    /// <summary>
    /// Does the host's part for the plug-in: "script FILE.py [ARG...]" runs an IronPython script with the
    /// plug-in's script services as variables (the script runner's part).
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length >= 2 && args[0] == "script")
            {
                return RunScript(args[1], args.Skip(1).ToArray());
            }
            System.Console.Error.WriteLine("usage: ScriptHost.exe script FILE.py [ARG...]");
            return 2;
        }

        private static int RunScript(string path, string[] argv)
        {
            ScriptEngine engine = Python.CreateEngine(new Dictionary<string, object> { { "Arguments", argv } });
            ScriptScope scope = engine.CreateScope();
            foreach (KeyValuePair<string, object> service in CreateServices())
            {
                scope.SetVariable(service.Key, service.Value);
            }
            engine.ExecuteFile(path, scope);
            return 0;
        }

        /// <summary>The plug-in's script services, each named after its class; a refused one is reported and left out.</summary>
        private static Dictionary<string, object> CreateServices()
        {
            var services = new Dictionary<string, object>();
            Add(services, () => new PLC_Api());
            Add(services, () => new PowerAnalyzerApi());
            return services;
        }

        private static void Add(Dictionary<string, object> services, Func<object> create)
        {
            try
            {
                object service = create();
                services.Add(service.GetType().Name, service);
            }
            catch (TypeInitializationException ex)
            {
                System.Console.Error.WriteLine(ex.TypeName + " refused: " + ex.InnerException.Message);
            }
        }
    }
}
