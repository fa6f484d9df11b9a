// Stand-in for the maker's IDE (SmartFrameWork and SmartCore: project tree, file and folder infos, data elements and their
// managers, actions, connectors, openers, tree builders, the main window and its views), which is not to be had.
// Plain members only, written from the plug-in's callers, so its SCPI parts run outside the IDE.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using log4net;

namespace SmartCore
{
    /// <summary>A value the IDE's data explorer shows and scripts read by id.</summary>
    public interface IDataElement
    {
        object Value { get; }
    }

    /// <summary>Named value with unit and description; the plug-in's elements derive from it.</summary>
    [Serializable]
    public class DataElement : IDataElement
    {
        private object value;

        public string Name { get; set; }

        public virtual string Type
        {
            get { return GetType().Name; }
        }

        public virtual object Value
        {
            get { return value; }
            set { this.value = value; }
        }

        public string Unit { get; set; }

        public string Description { get; set; }

        public bool Check { get; set; }
    }

    /// <summary>Holds the data elements of the models it manages: model name -> (element key -> element).</summary>
    public class DataElementManager
    {
        public DataElementManager()
        {
            Elements = new Dictionary<string, Dictionary<string, IDataElement>>();
        }

        public Dictionary<string, Dictionary<string, IDataElement>> Elements { get; private set; }
    }

    /// <summary>A project's data: its element managers by type name.</summary>
    public class Repository
    {
        public Repository()
        {
            Managers = new Dictionary<string, DataElementManager>();
        }

        public Dictionary<string, DataElementManager> Managers { get; private set; }

        /// <summary>The element registered under this key in any manager, or null.</summary>
        public IDataElement GetElementByID(string id)
        {
            foreach (DataElementManager manager in Managers.Values)
            {
                foreach (Dictionary<string, IDataElement> model in manager.Elements.Values)
                {
                    IDataElement element;
                    if (model.TryGetValue(id, out element))
                        return element;
                }
            }
            return null;
        }
    }

    /// <summary>An open project: a directory holding its folders, their files and its repository.</summary>
    public class ProjectInfo
    {
        private readonly List<SmartFrameWork.FolderInfo> folders = new List<SmartFrameWork.FolderInfo>();

        public ProjectInfo(string location)
        {
            Location = location;
            Repository = new Repository();
        }

        /// <summary>The project's directory; its files lie directly in it.</summary>
        public string Location { get; private set; }

        public Repository Repository { get; private set; }

        public void Add(SmartFrameWork.FolderInfo folder)
        {
            folder.Project = this;
            folders.Add(folder);
        }

        public SmartFrameWork.FolderInfo GetFolder(Type type)
        {
            return folders.FirstOrDefault(f => type.IsInstanceOfType(f));
        }

        /// <summary>The first file of this type in the project.</summary>
        public SmartFrameWork.FileInfo GetElement(Type type)
        {
            return folders.SelectMany(f => f.Files).FirstOrDefault(e => type.IsInstanceOfType(e));
        }

        /// <summary>The file of this type shown under this name.</summary>
        public SmartFrameWork.FileInfo GetElement(Type type, string name)
        {
            return folders.SelectMany(f => f.Files).FirstOrDefault(e => type.IsInstanceOfType(e) && e.Text == name);
        }
    }
}

namespace SmartFrameWork
{
    /// <summary>A file of the project tree, saved as XML with the project.</summary>
    [Serializable]
    public class FileInfo
    {
        public string Text { get; set; }

        public string Name { get; set; }

        public string Image { get; set; }

        [XmlIgnore]
        [System.ComponentModel.Browsable(false)]
        public FolderInfo Parent { get; set; }

        /// <summary>The project holding this file, or null while it is in none.</summary>
        [XmlIgnore]
        [System.ComponentModel.Browsable(false)]
        public object Root
        {
            get { return Parent == null ? null : Parent.Project; }
        }

        /// <summary>Absolute path: the file name in the project's directory.</summary>
        [XmlIgnore]
        [System.ComponentModel.Browsable(false)]
        public string FullName
        {
            get
            {
                SmartCore.ProjectInfo project = Root as SmartCore.ProjectInfo;
                return Path.GetFullPath(project == null ? Name : Path.Combine(project.Location, Name));
            }
        }

        [XmlIgnore]
        [System.ComponentModel.Browsable(false)]
        public virtual bool Removable
        {
            get { return false; }
        }

        public virtual void Save()
        {
        }

        /// <summary>Deletes the file from disk.</summary>
        public virtual void Remove()
        {
            if (File.Exists(FullName))
                File.Delete(FullName);
        }

        public virtual void Validate()
        {
        }
    }

    /// <summary>A folder of the project tree.</summary>
    public class FolderInfo
    {
        private readonly List<FileInfo> files = new List<FileInfo>();

        public string Text { get; set; }

        public string Image { get; set; }

        public string Name { get; set; }

        public SmartCore.ProjectInfo Project { get; set; }

        public IEnumerable<FileInfo> Files
        {
            get { return files; }
        }

        /// <summary>True when the folder already holds a file of that name.</summary>
        public bool Exist(FileInfo file)
        {
            return files.Any(f => f.Name == file.Name);
        }

        public bool Add(FileInfo file)
        {
            if (Exist(file))
                return false;
            file.Parent = this;
            files.Add(file);
            return true;
        }

        public void Remove(FileInfo file)
        {
            if (files.Remove(file))
                file.Parent = null;
        }
    }

    /// <summary>Marks an object the IDE can select and show in its property grid.</summary>
    public interface ISelectable
    {
    }

    /// <summary>A file info that runs in the background (measurement polling).</summary>
    public interface IModule
    {
        void Run();

        void Stop();
    }

    /// <summary>Builds the data explorer's tree of one file and names its elements' ids.</summary>
    public interface ITreeBuilder
    {
        string Extension { get; }

        string Name { get; }

        string GetID(TreeNode node, SmartCore.IDataElement data);

        TreeNode BuildTree(string fileName);
    }

    /// <summary>Opens a kind of file info in the IDE.</summary>
    public interface IFileInfoOpener
    {
        Type InfoType { get; }

        string Extension { get; }

        void Open(ActionContext context);

        void Add2AppRecord(ActionContext context, string record_name);

        void GeneratePyLib(ActionContext context);
    }

    /// <summary>What an action works on: the selection, the active project and the main window.</summary>
    public class ActionContext
    {
        public object Selection { get; set; }

        public object Project { get; set; }

        public FrameWorkWindow Window { get; set; }
    }

    /// <summary>A menu or toolbar action of the IDE.</summary>
    public class Action
    {
        public Action()
        {
            Logger = LogManager.GetLogger(GetType());
        }

        public string Text { get; set; }

        public string Icon { get; set; }

        public ILog Logger { get; set; }

        public virtual bool IsEnable(ActionContext context)
        {
            return true;
        }

        public virtual void perform(ActionContext context)
        {
        }
    }

    /// <summary>Connects and disconnects the selected file info of one kind.</summary>
    public abstract class FileInfoConnector
    {
        protected FileInfoConnector()
        {
            Logger = LogManager.GetLogger(GetType());
        }

        public ILog Logger { get; set; }

        public abstract Type InfoType { get; }

        public abstract bool CanConnect(ActionContext context);

        public abstract void Connect(ActionContext context);

        public abstract bool CanDisconnect(ActionContext context);

        public abstract void Disconnect(ActionContext context);
    }

    /// <summary>One kind of item a plug-in adds to projects.</summary>
    public class ProjectNature
    {
        public ProjectNature(Type type)
        {
            Type = type;
        }

        public Type Type { get; private set; }
    }

    /// <summary>A plug-in's list of project item kinds.</summary>
    public class ProjectNaturePlugin
    {
        public ProjectNaturePlugin()
        {
            Natures = new List<ProjectNature>();
        }

        public List<ProjectNature> Natures { get; private set; }
    }

    /// <summary>Saves and opens an object as an XML file.</summary>
    public class XMLParser<T>
    {
        public void Save(string path, T obj)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            using (StreamWriter writer = new StreamWriter(path))
            {
                serializer.Serialize(writer, obj);
            }
        }

        public T Open(string path)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            using (StreamReader reader = new StreamReader(path))
            {
                return (T)serializer.Deserialize(reader);
            }
        }
    }

    /// <summary>The projects open in the IDE.</summary>
    public class Workspace
    {
        public object Active { get; set; }
    }

    /// <summary>The IDE's main window: an MDI container for editors, holding its views as named controls.</summary>
    public class FrameWorkWindow : Form
    {
        public FrameWorkWindow()
        {
            IsMdiContainer = true;
            Workspace = new Workspace();
        }

        public Workspace Workspace { get; private set; }

        /// <summary>The open editor of this file (an MDI child whose FileName is fullName), or null.</summary>
        public Form IsOpened(string fullName)
        {
            return MdiChildren.OfType<FrameWorkEditor>().FirstOrDefault(editor => editor.FileName == fullName);
        }

        /// <summary>The view control of this name, or null.</summary>
        public Control GetView(string name)
        {
            return Controls.Find(name, true).FirstOrDefault();
        }
    }

    /// <summary>The script runner's context: the window scripts run in.</summary>
    public static class ScriptContext
    {
        public static object Window { get; set; }
    }

    /// <summary>The data explorer view: a tree of the open files' elements.</summary>
    public class DataElementView : UserControl
    {
        public static string NAME = "DataElementView";

        private readonly TreeView tree = new TreeView();

        public DataElementView()
        {
            Name = NAME;
            tree.Dock = DockStyle.Fill;
            Controls.Add(tree);
        }

        public void AddTree(TreeNode node)
        {
            tree.Nodes.Add(node);
        }
    }
}

namespace SmartFrameWork.Helper
{
    public static class PropertyHelper
    {
        /// <summary>Shows or hides a property in the IDE's property grid; no such grid is here, so nothing changes.</summary>
        public static void SetPropertyVisibility(object obj, string propertyName, bool visible)
        {
        }
    }
}

namespace SmartFrameWork.Utils
{
    /// <summary>The IDE's error dialog: here the error goes to the output pane, so nothing waits for a click.</summary>
    public static class DialogUtils
    {
        public static void ShowError(string message)
        {
            SmartFrameWork.Console.WriteLine(message, "Error");
        }

        public static void ShowError(string message, Exception ex)
        {
            SmartFrameWork.Console.WriteLine(message + ": " + ex.Message, "Error");
        }
    }
}

namespace AppDataRecorder.Recorder
{
    /// <summary>A recording of data elements: the ids of the elements it records.</summary>
    public class AppRecorderFileInfo : SmartFrameWork.FileInfo
    {
        private readonly List<string> elements = new List<string>();

        public void AddRange(List<string> ids)
        {
            elements.AddRange(ids);
        }
    }
}
