/*
 * Lets scripts connect, disconnect, start, stop, write to and read from a SCPI command file in the
 * active workspace project. Every public method first finds that file through GetFileInfo and does
 * nothing, or returns false or an empty string, when no file is found. Connect and disconnect wrap
 * the file in an ActionContext and hand it to the shared connector. Write and read share one lock,
 * so only one of those calls reaches a driver at a time.
 */
using System;
using SmartCore;
using SmartFrameWork;
using VenderScriptLib.SCPI;

namespace ScriptLib
{
    public class scpi : MarshalByRefObject, IscpiScriptApi, IService
    {
        /// <summary>
        /// Locked by ScpiWrite and ScpiRead only; the constructor creates it, and those two methods
        /// need it to be non-null.
        /// </summary>
        object lockScpi;

        private ScpiCmdConnector connector;

        /// <summary>
        /// Returns null when the active workspace item is not a ProjectInfo. A null or empty name
        /// asks the project for an element of this type without naming one.
        /// </summary>
        private ScpiCmdFileInfo GetFileInfo(string name)
        {
            ProjectInfo project = ((FrameWorkWindow)ScriptContext.Window).Workspace.Active as ProjectInfo;
            if (project == null)
                return null;
            if (!string.IsNullOrEmpty(name))
                return project.GetElement(typeof(ScpiCmdFileInfo), name) as ScpiCmdFileInfo;
            return project.GetElement(typeof(ScpiCmdFileInfo)) as ScpiCmdFileInfo;
        }

        public Boolean ScpiConnect(String name)
        {
            ScpiCmdFileInfo fileinfo = GetFileInfo(name);
            if (fileinfo == null)
                return false;

            ActionContext context = new ActionContext();
            context.Selection = fileinfo;
            if (!connector.CanConnect(context))
                return false;

            connector.Connect(context);
            // Reports the transport's actual connected state after Connect, so a connect attempt
            // that fails still returns false.
            return fileinfo.ProtocolDriver.TP.Connected;
        }

        public Boolean ScpiDisconnect(String name)
        {
            ScpiCmdFileInfo fileinfo = GetFileInfo(name);
            if (fileinfo == null)
                return false;

            ActionContext context = new ActionContext();
            context.Selection = fileinfo;
            if (!connector.CanDisconnect(context))
                return false;

            connector.Disconnect(context);
            return !fileinfo.ProtocolDriver.TP.Connected;
        }

        public void ScpiWrite(String cmd, String par, String name = "")
        {
            lock (lockScpi)
            {
                // A command containing '[' is treated as a repository element ID. With no name
                // given, the file name is the second '/'-separated segment, so "root/Dev1/[Cmd]"
                // selects "Dev1".
                if (cmd.Contains("[") && name == "")
                    name = cmd.Split(new Char[] { '/' })[1];

                ScpiCmdFileInfo fileinfo = GetFileInfo(name);
                if (fileinfo == null)
                    return;

                if (cmd.Contains("["))
                {
                    ProjectInfo project = fileinfo.Root as ProjectInfo;
                    // Replaces the ID with the stored element value, so the driver receives the
                    // resolved command text.
                    cmd = ((IDataElement)project.Repository.GetElementByID(cmd)).Value.ToString();
                }

                fileinfo.ProtocolDriver.Write(cmd, par);
            }
        }

        public String ScpiRead(String cmd, String par, String name = "")
        {
            lock (lockScpi)
            {
                if (cmd.Contains("[") && name == "")
                    name = cmd.Split(new Char[] { '/' })[1];

                ScpiCmdFileInfo fileinfo = GetFileInfo(name);
                // When no file is found, the caller gets an empty string rather than null.
                if (fileinfo == null)
                    return "";

                if (cmd.Contains("["))
                {
                    ProjectInfo project = fileinfo.Root as ProjectInfo;
                    cmd = ((IDataElement)project.Repository.GetElementByID(cmd)).Value.ToString();
                }

                return fileinfo.ProtocolDriver.Read(cmd, par);
            }
        }

        public void Start(String name = "")
        {
            var fileInfo = GetFileInfo(name);
            if (fileInfo != null)
            {
                fileInfo.Run();
            }
        }

        public void Stop(String name = "")
        {
            var fileInfo = GetFileInfo(name);
            if (fileInfo != null)
            {
                fileInfo.Stop();
            }
        }

        public scpi()
        {
            lockScpi = new Object();
            connector = new ScpiCmdConnector();
        }
    }
}
