/*
 * Reads an XML SCPI command file through XMLParser<ScpiCmdFile>, turns it into a WinForms TreeNode
 * hierarchy, and builds ID strings for its elements. The public BuildTree opens the file and
 * passes the parsed content to the private overload. That overload groups command elements under
 * one folder node per Root and adds measure elements directly under the file node. GetID and
 * GetAllDataelementId embed Info.Text in every ID, so Info must be set before they are called;
 * BuildTree does not set it.
 */
using System.Collections.Generic;
using SmartFrameWork;
using System.Windows.Forms;
using log4net;
using System.Reflection;
using System.IO;
using SmartCore;
using FileInfo = System.IO.FileInfo;

namespace VenderScriptLib.SCPI
{
    public class ScpiCmdTreeBuilder : ITreeBuilder, ISelectable
    {
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        [Text("Extension")]
        [Group("Basic")]

        public string Extension
        {
            get
            {
                return fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(5738);
            }
        }
        [Text("File Type")]
        [Group("Basic")]
        public string Name
        {
            get
            {
                return fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(11210);
            }
        }

        /// <summary>
        /// Supplies the Text placed in every ID and the FullName that GetAllDataelementId reparses.
        /// </summary>
        private ScpiCmdFileInfo info = null;
        public ScpiCmdFileInfo Info
        {
            get { return info; }
            set { info = value; }
        }


        /// <summary>
        /// 根据info文件读取所有测量元素的ID
        /// </summary>
        public List<string> GetAllDataelementId()
        {
            List<string> ids = new List<string>();
            // Returns null rather than an empty list when Info is unset or the file is missing; an
            // existing file with no measure elements gives an empty list.
            if (Info != null && File.Exists(Info.FullName))
            {
                var parser = new XMLParser<ScpiCmdFile>();
                // The file is parsed again on every call; nothing is cached.
                var cmdfile = parser.Open(Info.FullName);
                foreach (var element in cmdfile.MeasureElements)
                {
                    // Uses the same iAGT7PZUW argument and the same three fields (Type, Info.Text,
                    // Name) as the measure branch of GetID, so both produce the same ID for a
                    // given measure element.
                    ids.Add(string.Format(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(11266), element.Type, Info.Text, element.Name));
                }
            }
            else return null;

            return ids;

        }
        /// <summary>
        /// UI已知GetID
        /// </summary>
        public string GetID(TreeNode node, IDataElement data)
        {
            // Command elements are tested first and get a four-field ID that also includes Root;
            // any other data type yields null.
            var element = data as ScpiCmdEle;
            if (element != null)
                return string.Format(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(11292), element.Type, Info.Text, element.Root, element.Name);

            var measureElement = data as ScpiMeasureElement;
            if (measureElement != null)
                return string.Format(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(11266), measureElement.Type, Info.Text, measureElement.Name);
            else
                return null;

        }

        /// <summary>
        /// UI已知节点创建
        /// </summary>
        /// <param name="fileName">文件路径</param>
        public TreeNode BuildTree(string fileName)
        {
            if (File.Exists(fileName))
            {
                XMLParser<ScpiCmdFile> parser = new XMLParser<ScpiCmdFile>();
                ScpiCmdFile cmdfile = parser.Open(fileName);
                FileInfo fi = new FileInfo(fileName);
                // The node name is the part of the file name before the first dot, so "dmm.v2.xml"
                // gives "dmm".
                return BuildTree(fi.Name.Split(new char[] { '.' })[0], cmdfile);

            }
            else
                return null;
        }
        /// <summary>
        /// 创建普通树节点
        /// </summary>
        /// <param name="name">文件名</param>
        /// <param name="config">配置文件</param>
        private TreeNode BuildTree(string name, ScpiCmdFile config)
        {
            TreeNode fileNode = new TreeNode();
            fileNode.Text = name;
            fileNode.Name = name;
            fileNode.Tag = config;
            fileNode.SelectedImageKey = fileNode.ImageKey = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(11326);

            // Root strings and measure names share one key space, so a measure named like an
            // already added Root is skipped.
            Dictionary<string, TreeNode> folders = new Dictionary<string, TreeNode>();
            if (config != null)
            {
                foreach (ScpiCmdEle ele in config.CmdElements)
                {
                    // Only the first element with a given Root creates a folder, so folders appear
                    // in order of first use.
                    if (!folders.ContainsKey(ele.Root))
                    {
                        TreeNode root = new TreeNode();
                        root.Text = ele.Root;
                        root.SelectedImageKey = root.ImageKey = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(11354);
                        root.Tag = ele.Root;
                        folders.Add(ele.Root, root);
                        fileNode.Nodes.Add(root);
                    }
                }

                foreach (ScpiMeasureElement ele in config.MeasureElements)
                {
                    // A repeated measure name adds no second node.
                    if (!folders.ContainsKey(ele.Name))
                    {
                        TreeNode node = new TreeNode();
                        node.Text = ele.Name;
                        node.SelectedImageKey = node.ImageKey = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(11380);
                        node.Tag = ele;
                        folders.Add(ele.Name, node);
                        fileNode.Nodes.Add(node);
                    }
                }

                // This pass runs after every Root has been registered, so each command is placed
                // under its folder. Command nodes carry the element as Tag, while folder nodes
                // carry the Root string.
                foreach (ScpiCmdEle ele in config.CmdElements)
                {
                    if (folders.ContainsKey(ele.Root))
                    {
                        TreeNode enode = new TreeNode();
                        enode.Text = ele.Name;
                        enode.SelectedImageKey = enode.ImageKey = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(11380);
                        enode.Tag = ele;
                        folders[ele.Root].Nodes.Add(enode);
                    }
                }
            }

            // With a null config, the file node is returned without children.
            return fileNode;
        }

    }
}
