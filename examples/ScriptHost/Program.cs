using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using IronPython.Hosting;
using Microsoft.Scripting.Hosting;
using ScriptLib;
using SmartCore;
using SmartFrameWork;
using VenderScriptLib.SCPI;

namespace ScriptHost
{
    /// <summary>
    /// Does the host's part for the plug-in, and no more:
    /// "script FILE.py [ARG...]" runs an IronPython script with the plug-in's script services as
    /// variables (the script runner's part); "edit FILE" opens a SCPI command file in a stand-in
    /// IDE window through the plug-in's project nature and opener (the IDE's part).
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            if (args.Length >= 2 && args[0] == "script")
            {
                return RunScript(args[1], args.Skip(1).ToArray());
            }
            if (args.Length == 2 && args[0] == "edit")
            {
                return Edit(args[1]);
            }
            System.Console.Error.WriteLine("usage: ScriptHost.exe script FILE.py [ARG...] | edit FILE");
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
            Add(services, () => new EEI());
            Add(services, () => new PLC_Api());
            Add(services, () => new PowerAnalyzerApi());
            Add(services, () => new RigolVisaOpt());
            Add(services, () => new ftwgApi());
            Add(services, () => new scpi());
            Add(services, () => new shiAoTemp());
            Add(services, () => new thInsulation());
            Add(services, () => new velleRiaApi());
            Add(services, () => new victorDmm());
            Add(services, () => new zqRelayApi());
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
                ReportRefusal(ex);
            }
        }

        /// <summary>
        /// Opens FILE as the IDE would: a project holding the file, the plug-in's project nature
        /// registered, and the file opened through the plug-in's opener in the main window.
        /// </summary>
        private static int Edit(string path)
        {
            string fullName = Path.GetFullPath(path);
            var project = new ProjectInfo(Path.GetDirectoryName(fullName));
            var window = new FrameWorkWindow { Text = "SCPI" };
            window.Workspace.Active = project;
            ScriptContext.Window = window;
            try
            {
                // The IDE registers the plug-in's project nature before it opens the plug-in's files.
                new ScpiProjectNaturePlugin();
                var folder = new ScpiCmdFolderInfo();
                project.Add(folder);
                var file = new ScpiCmdFileInfo { Name = Path.GetFileName(fullName), Text = Path.GetFileNameWithoutExtension(fullName) };
                folder.Add(file);
                file.Validate();
                new ScpiCmdOpener().Open(new ActionContext { Project = project, Selection = file, Window = window });
            }
            catch (TypeInitializationException ex)
            {
                ReportRefusal(ex);
                return 1;
            }
            System.Windows.Forms.Application.Run(window);
            return 0;
        }

        private static void ReportRefusal(TypeInitializationException ex)
        {
            System.Console.Error.WriteLine(ex.TypeName + " refused: " + ex.InnerException.Message);
        }
    }
}
