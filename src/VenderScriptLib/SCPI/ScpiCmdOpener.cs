/*
 * Connects SCPI command file records to the host framework. It reports the info type and file
 * extension it handles, opens or brings forward an editor form for the selected file, and hands
 * the file's data elements to a tree view or a recorder. Open and Add2AppRecord both read the
 * project and selection from the ActionContext and wrap the selection in a ScpiCmdTreeBuilder. The
 * license is checked once, in the static constructor, before the type can be used.
 */
using System;
using System.Collections.Generic;
using SmartFrameWork;
using SmartCore;
using System.Windows.Forms;
using AppDataRecorder.Recorder;
using SmartFrameWork.Utils;
using log4net;
using System.ComponentModel;

namespace VenderScriptLib.SCPI
{
    /// <summary>
    /// 角色： IFileInfoOpener
    /// 1. open 显示编辑窗体
    /// 2. add2AppRecord 加入AppRecord 树
    /// 3. GeneratePyLib 生成PyLib 的代码库
    /// </summary>
    [LicenseProvider(typeof(AppLicenseProvider))]
    public class ScpiCmdOpener : IFileInfoOpener
    {
        static ScpiCmdOpener()
        {
            // Runs once per type, before the first instance is created; if validation throws,
            // ScpiCmdOpener cannot be used at all.
            LicenseManager.Validate(typeof(ScpiCmdOpener));//验证授权
        }

        public ScpiCmdOpener()
        {
            // The logger is named after the declaring type, ScpiCmdOpener.
            Logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        }

        private ILog logger;
        [Browsable(false)]
        public ILog Logger { get => logger; set => logger = value; }
        /// <summary>
        /// 支持本方法处理的详细资料的类型
        /// </summary>
        public Type InfoType
        {
            get
            {
                return typeof(ScpiCmdFileInfo);
            }
        }

        /// <summary>
        /// 本方法处理什么格式的文件，该文件又名详细资料
        /// </summary>
        public string Extension
        {
            get
            {
                // The extension is a constant held in U.
                return U.U7P0SLEXURBUE3L0P4S;
            }
        }

        /// <summary>
        /// 加入AppRecord 的树(option)
        /// </summary>
        /// <param name="context"></param>
        /// <param name="record_name"></param>
        public void Add2AppRecord(ActionContext context, string record_name)
        {
            // Neither cast nor the recorder lookup is checked, so a non-ProjectInfo project or an
            // unknown record_name ends in an exception from this method.
            ProjectInfo prj = context.Project as ProjectInfo;
            ScpiCmdFileInfo ascmd = context.Selection as ScpiCmdFileInfo;
            AppRecorderFileInfo recorder =
                prj.GetElement(typeof(AppRecorderFileInfo), record_name) as AppRecorderFileInfo;
            //得到节点信息
            ScpiCmdTreeBuilder builder = new ScpiCmdTreeBuilder();
            builder.Info = ascmd;
            //得到所有的Element 的名称
            List<string> elements = builder.GetAllDataelementId();
            recorder.AddRange(elements);
        }

        /// <summary>
        /// 生成py代码文件(option)
        /// </summary>
        /// <param name="context"></param>
        public void GeneratePyLib(ActionContext context)
        {
            
        }

        /// <summary>
        /// 打开编辑窗口
        /// </summary>
        /// <param name="context"></param>
        public void Open(ActionContext context)
        {
            try
            {
                ProjectInfo prj = context.Project as ProjectInfo;
                ScpiCmdFileInfo ascmd = context.Selection as ScpiCmdFileInfo;
                // Editors are keyed by the file's full name, so a second Open on the same file
                // activates the existing editor instead of creating a new one.
                FrameWorkEditor editor = context.Window.IsOpened(ascmd.FullName) as FrameWorkEditor;
                if (editor == null)
                {
                    frmScpiCmd f = new frmScpiCmd();
                    // A failure while setting up or showing the form is reported here, and the
                    // data view below still gets its tree.
                    try
                    {
                        f.Info = ascmd;
                        f.Text = ascmd.ToString();
                        f.FileName = ascmd.FullName;
                        f.MdiParent = context.Window;
                        f.Show();
                    }
                    catch (Exception exc)
                    {
                        DialogUtils.ShowError(U.U3YHU25JUJE, exc);
                        Logger.Error(exc);
                    }

                }
                else
                {
                    editor.Activate();
                }

                // This runs on both the new-editor and the reactivate path, so each Open call
                // tries to add another tree to the data view.
                DataElementView view = context.Window.GetView(DataElementView.NAME) as DataElementView;
                if (view != null)
                {
                    ScpiCmdTreeBuilder builder = new ScpiCmdTreeBuilder();
                    builder.Info = ascmd;
                    TreeNode node = builder.BuildTree(ascmd.FullName);
                    if (node != null)
                    {
                        // The builder goes in the node's Tag so later users of the node can reach
                        // it and its Info.
                        node.Tag = builder;
                        view.AddTree(node);
                    }
                    else
                    {
                        DialogUtils.ShowError(U.U09KUVEX3IB3R01NVYZZ57);
                    }
                }
            }
            catch (Exception exc)
            {
                // Covers lookup, casting and tree building; errors are shown and logged but not
                // rethrown to the caller.
                DialogUtils.ShowError(U.U3YHU25JUJE, exc);
                Logger.Error(exc);
            }
        }

    }
}
