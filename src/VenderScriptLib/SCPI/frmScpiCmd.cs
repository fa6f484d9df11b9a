/*
 * Edits the command list and measurement list held by the ScpiCmdFileInfo in Info, showing each
 * list in a DevExpress grid on its own tab. Commands are sent to an instrument through
 * Info.ProtocolDriver. Load binds both grids to the live lists, so every edit, insert, remove and
 * import changes the ScpiCmdFile that Save writes as XML. A timer refreshes both grids and
 * recomputes the toolbar from the driver's connection and Info's measurement-thread flag. Run
 * writes every checked command 10 ms apart and then starts Info's run. Send All does the same with
 * 100 ms gaps on a worker task, and closing the form saves and then stops.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils.Svg;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using SmartFrameWork;
using SmartFrameWork.Helper;
using SmartFrameWork.Utils;


namespace VenderScriptLib.SCPI
{
    public class frmScpiCmd : FrameWorkEditor
    {
        /// <summary>
        /// Backing field of Info; assigning it directly would skip the setter that fills a null
        /// ScpiCmdFile.
        /// </summary>
        private ScpiCmdFileInfo info;
        /// <summary>
        /// Latest Send All task, null until the first Send All; the timer reads IsCompleted so the
        /// send buttons stay off while it runs.
        /// </summary>
        private Task sendAllTask;
        private IContainer components;
        private BarManager barManager1;
        private Bar bar1;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private GridControl gridControlCmd;
        private GridView gridViewScpiCmds;
        private GridColumn gridColumnName;
        private GridColumn gridColumnRoot;
        private BarButtonItem barbRemove;
        private BarButtonItem barbExport;
        private BarButtonItem barbImport;
        private RepositoryItemTextEdit repositoryItemTextEdit1;
        private BindingSource bindingSourceScpiCmds;
        private BarButtonItem barbInsert;
        private GridColumn gridColumnCmdType;
        private System.Windows.Forms.Timer timerRefresh;
        private GridColumn gridColumnLongCmd;
        private BarButtonItem barbSave;
        private GridColumn gridColumnCmd;
        private RepositoryItemComboBox repositoryItemComboBoxRoot;
        private BarButtonItem barbSend;
        private BarButtonItem barbRead;
        private BarButtonItem barbConnect;
        private BarButtonItem barbDisConnect;
        private GridColumn gridColumnParmeter;
        private BarButtonItem barbSendAll;
        private GridColumn gridColumnCheck;
        private XtraTabControl xtraTabControl1;
        private XtraTabPage xtraTabPage1;
        private XtraTabPage xtraTabPage2;
        private BindingSource bindingSourceMeasurements;
        private GridControl gridControlMeasurement;
        private GridView gridViewMeas;
        private GridColumn gridColumnMeasName;
        private GridColumn gridColumnValue;
        private GridColumn gridColumnUnit;
        private GridColumn gridColumnID;
        private BarButtonItem barbRun;
        private BarButtonItem barbStop;
        private GridColumn gridColumnDescription;

        /// <summary>
        /// The setter guarantees that ScpiCmdFile is never null after assignment, so Load and the
        /// handlers can use it directly. Info must be set before the form loads.
        /// </summary>
        public ScpiCmdFileInfo Info
        {
            get
            {
                return this.info;
            }
            set
            {
                this.info = value;
                if (this.info.ScpiCmdFile == null)
                {
                    this.info.ScpiCmdFile = new ScpiCmdFile();
                }
            }
        }

        public frmScpiCmd()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Widens the row indicator from the designer's 40 to 50 so the row numbers drawn by
        /// CustomDrawRowIndicator fit.
        /// </summary>
        private void frmScpiCmd_Load(object sender, EventArgs e)
        {
            this.gridViewScpiCmds.IndicatorWidth = 50;
            // The lists themselves are bound, not copies, so the grid and the saved file stay in
            // step.
            this.bindingSourceScpiCmds.DataSource = this.info.ScpiCmdFile.CmdElements;
            this.bindingSourceMeasurements.DataSource = this.info.ScpiCmdFile.MeasureElements;
            // The Root column's combo offers exactly the names of the ScpiCmdRoot enum.
            this.repositoryItemComboBoxRoot.Items.AddRange(Enum.GetNames(typeof(ScpiCmdRoot)));
        }

        /// <summary>
        /// Serializes the whole ScpiCmdFile, both lists, to fileName through XMLParser.
        /// </summary>
        public override void Save(string fileName)
        {
            XMLParser<ScpiCmdFile> xmlParser = new XMLParser<ScpiCmdFile>();
            xmlParser.Save(fileName, this.info.ScpiCmdFile);
        }

        private void gridViewScpiCmds_CustomDrawRowIndicator(
          object sender,
          RowIndicatorCustomDrawEventArgs e)
        {
            // Only data rows get a 1-based number: handle 0 shows 1, handle 4 shows 5. Negative
            // handles, such as the auto-filter row's, keep their default text.
            if (e.Info.IsRowIndicator && e.RowHandle >= 0)
            {
                e.Info.DisplayText = Convert.ToString(e.RowHandle + 1);
            }
        }

        /// <summary>
        /// Replaces the measurement list with rows from the chosen file, which must have the
        /// columns index, name, unit and description.
        /// </summary>
        private void barbImport_ItemClick(object sender, ItemClickEventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "CSV(*.csv)|*.csv|Excel Files (*.xls; *.xlsx)|*.xls; *.xlsx";
            if (openFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // The list is cleared before the file is read, so a read that throws leaves it empty
            // or partly filled.
            this.Info.ScpiCmdFile.MeasureElements.Clear();
            DataTable dt = NPOIHelper.ExcelToTable(openFileDialog.FileName);
            for (int index = 0; index < dt.Rows.Count; ++index)
            {
                ScpiMeasureElement scpiMeasureElement = new ScpiMeasureElement();
                // int.Parse throws on an empty or non-numeric index, which ends the import at that
                // row.
                scpiMeasureElement.Index = int.Parse(dt.Rows[index]["index"].ToString());
                scpiMeasureElement.Name = dt.Rows[index]["name"].ToString();
                scpiMeasureElement.Unit = dt.Rows[index]["unit"].ToString();
                scpiMeasureElement.Description = dt.Rows[index]["description"].ToString();
                this.Info.ScpiCmdFile.MeasureElements.Add(scpiMeasureElement);
            }
        }

        private void barbExport_ItemClick(object sender, ItemClickEventArgs e)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            // Only the formats written below are offered, so a name the Excel filter completes
            // ends in ".xlsx".
            saveFileDialog.Filter = "CSV(*.csv)|*.csv|Excel Files (*.xlsx)|*.xlsx";
            saveFileDialog.RestoreDirectory = true;
            DateTime now = DateTime.Now;
            // The default name is "Pull_" plus the local date and time to the minute.
            saveFileDialog.FileName = "Pull_" + now.ToString("yyyy-MM-dd_HH-mm");
            if (saveFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // The extension check ignores case, so ".CSV" and ".XLSX" names are written too.
            if (saveFileDialog.FileName.EndsWith(".csv", StringComparison.OrdinalIgnoreCase))
            {
                this.gridViewMeas.ExportToCsv(saveFileDialog.FileName);
            }
            else if (saveFileDialog.FileName.EndsWith(".xlsx", StringComparison.OrdinalIgnoreCase))
            {
                this.gridViewMeas.ExportToXlsx(saveFileDialog.FileName);
            }
        }

        private void barbRemove_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Acts only when exactly one row is selected, and it removes the focused row; with
            // none or several selected nothing is removed.
            if (this.gridViewScpiCmds.SelectedRowsCount == 1)
            {
                ScpiCmdEle row = this.gridViewScpiCmds.GetRow(this.gridViewScpiCmds.FocusedRowHandle) as ScpiCmdEle;
                this.info.ScpiCmdFile.CmdElements.Remove(row);
            }
            // Runs in every case so the grid redraws from the bound list.
            this.gridViewScpiCmds.RefreshData();
        }

        private void barbInsert_ItemClick(object sender, ItemClickEventArgs e)
        {
            NameDialog nameDialog = new NameDialog();
            nameDialog.Text = "Command Name";
            if (nameDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            string inputName = (string)nameDialog.InputName;
            // Names must be unique; the exact, case-sensitive comparison means "Freq" and "FREQ"
            // can both exist.
            foreach (ScpiCmdEle current in this.info.ScpiCmdFile.CmdElements)
            {
                if (current.Name == inputName)
                {
                    DialogUtils.ShowError(string.Format("{0} already exist in list", current.Name));
                    return;
                }
            }
            // Info.B_StartWithColon is passed to each new element's constructor.
            ScpiCmdEle scpiCmdEle = new ScpiCmdEle(inputName, this.info.B_StartWithColon);
            this.info.ScpiCmdFile.CmdElements.Add(scpiCmdEle);
            this.gridViewScpiCmds.RefreshData();
        }

        /// <summary>
        /// Shared by the Save button (also Ctrl+S) and form closing; it calls the base class's
        /// parameterless Save.
        /// </summary>
        private void ClosingAndSave() => this.Save();

        private void barbSave_ItemClick(object sender, ItemClickEventArgs e) => this.ClosingAndSave();

        /// <summary>
        /// Every close saves first and then stops a running measurement; the close is never
        /// cancelled.
        /// </summary>
        private void frmScpiCmd_FormClosing(
          object sender,
          FormClosingEventArgs e)
        {
            this.ClosingAndSave();
            this.Stop();
        }

        /// <summary>
        /// Runs on every timer tick, so the toolbar state follows the driver's connection and the
        /// measurement thread without any event from them. Connect and Disconnect are always
        /// opposite. Run needs a connection and an idle measurement thread, and Stop is enabled
        /// whenever Run is not. Send, Read and Send All share Run's state, so they are only usable
        /// while connected, not measuring and no Send All batch is running.
        /// </summary>
        private void timerRefresh_Tick(object sender, EventArgs e)
        {
            this.gridControlCmd.RefreshDataSource();
            this.gridControlMeasurement.RefreshDataSource();
            this.barbConnect.Enabled = !this.Info.ProtocolDriver.TP.Connected;
            this.barbDisConnect.Enabled = !this.barbConnect.Enabled;
            this.barbRun.Enabled = this.barbDisConnect.Enabled && !this.Info.MeasurementThreadRunning;
            this.barbStop.Enabled = !this.barbRun.Enabled;
            this.barbSend.Enabled = this.barbDisConnect.Enabled && this.barbRun.Enabled && (this.sendAllTask == null || this.sendAllTask.IsCompleted);
            this.barbRead.Enabled = this.barbSend.Enabled;
            this.barbSendAll.Enabled = this.barbSend.Enabled;
            // Import and Export need the Measurements tab (index 1) and either no connection or a
            // connection with no measurement running.
            this.barbImport.Enabled = (this.barbConnect.Enabled || this.barbRun.Enabled) && this.xtraTabControl1.SelectedTabPageIndex == 1;
            this.barbExport.Enabled = (this.barbConnect.Enabled || this.barbRun.Enabled) && this.xtraTabControl1.SelectedTabPageIndex == 1;
        }

        private void gridViewScpiCmds_SelectionChanged(
          object sender,
          SelectionChangedEventArgs e)
        {
        }

        private void barbConnect_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.Info.ProtocolDriver.Connect();
        }

        private void barbDisConnect_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.Info.ProtocolDriver.DisConnect();
        }

        /// <summary>
        /// Checked commands are sent on the calling thread with 10 ms pauses, so the form is
        /// blocked until they finish. Only then do Info.Run and the base Run start.
        /// </summary>
        public override void Run()
        {
            this.PrepareRun(10);
            this.Info.Run();
            base.Run();
        }

        /// <summary>
        /// Info is stopped before the base class's Stop runs.
        /// </summary>
        public override void Stop()
        {
            this.Info.Stop();
            base.Stop();
        }

        /// <summary>
        /// Walks the grid view's row handles from 0 to RowCount - 1 and skips rows that are not
        /// ScpiCmdEle. Each checked row's Value text is written with an empty second argument, then
        /// the thread sleeps. Example: three checked rows at 100 ms take about 300 ms plus write
        /// time. It is called from Run and from SendAllCommands.
        /// </summary>
        private void PrepareRun(int sleepMilliseconds)
        {
            for (int index = 0; index < this.gridViewScpiCmds.RowCount; ++index)
            {
                ScpiCmdEle scpiCmdEle = this.gridViewScpiCmds.GetRow(index) as ScpiCmdEle;
                if (scpiCmdEle != null && scpiCmdEle.Check)
                {
                    this.Info.ProtocolDriver.Write(scpiCmdEle.Value.ToString(), "");
                    System.Threading.Thread.Sleep(sleepMilliseconds);
                }
            }
        }

        private void barbRun_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.Run();
        }

        private void barbStop_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.Stop();
        }

        private void barbSend_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Sends the focused row even when its Check box is off; with no focused command
            // nothing happens.
            ScpiCmdEle row = this.gridViewScpiCmds.GetFocusedRow() as ScpiCmdEle;
            if (row == null)
            {
                return;
            }
            this.Info.ProtocolDriver.Write(row.Value.ToString(), "");
        }

        private void barbRead_ItemClick(object sender, ItemClickEventArgs e)
        {
            ScpiCmdEle row = this.gridViewScpiCmds.GetFocusedRow() as ScpiCmdEle;
            if (row == null)
            {
                return;
            }
            // Whatever Read returns is not used here.
            this.Info.ProtocolDriver.Read(row.Value.ToString(), "");
        }

        /// <summary>
        /// Runs on a worker thread so the 100 ms pauses between commands do not freeze the form.
        /// The task is kept in sendAllTask, but its completion is not awaited here.
        /// </summary>
        private void barbSendAll_ItemClick(object sender, ItemClickEventArgs e) => this.sendAllTask = Task.Factory.StartNew(new System.Action(this.SendAllCommands));

        /// <summary>
        /// Invoke runs the action on the form's UI thread and waits for it. Any exception, such as
        /// one from a form already disposed, is swallowed so the worker can finish.
        /// </summary>
        private void InvokeToForm(System.Action action)
        {
            try
            {
                this.Invoke(action);
            }
            catch
            {
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the toolbar, the two tabs and their grids, and wires every handler. The refresh
        /// timer is enabled here and ticks at the default 100 ms once the message loop runs.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmScpiCmd));
            this.barManager1 = new BarManager(this.components);
            this.bar1 = new Bar();
            this.barbSave = new BarButtonItem();
            this.barbInsert = new BarButtonItem();
            this.barbRemove = new BarButtonItem();
            this.barbConnect = new BarButtonItem();
            this.barbDisConnect = new BarButtonItem();
            this.barbSend = new BarButtonItem();
            this.barbSendAll = new BarButtonItem();
            this.barbRead = new BarButtonItem();
            this.barbImport = new BarButtonItem();
            this.barbExport = new BarButtonItem();
            this.barbRun = new BarButtonItem();
            this.barbStop = new BarButtonItem();
            this.barDockControlTop = new BarDockControl();
            this.barDockControlBottom = new BarDockControl();
            this.barDockControlLeft = new BarDockControl();
            this.barDockControlRight = new BarDockControl();
            this.repositoryItemTextEdit1 = new RepositoryItemTextEdit();
            this.gridControlCmd = new GridControl();
            this.bindingSourceScpiCmds = new BindingSource(this.components);
            this.gridViewScpiCmds = new GridView();
            this.gridColumnCheck = new GridColumn();
            this.gridColumnName = new GridColumn();
            this.gridColumnCmdType = new GridColumn();
            this.gridColumnRoot = new GridColumn();
            this.repositoryItemComboBoxRoot = new RepositoryItemComboBox();
            this.gridColumnCmd = new GridColumn();
            this.gridColumnParmeter = new GridColumn();
            this.gridColumnLongCmd = new GridColumn();
            this.timerRefresh = new System.Windows.Forms.Timer(this.components);
            this.xtraTabControl1 = new XtraTabControl();
            this.xtraTabPage1 = new XtraTabPage();
            this.xtraTabPage2 = new XtraTabPage();
            this.gridControlMeasurement = new GridControl();
            this.bindingSourceMeasurements = new BindingSource(this.components);
            this.gridViewMeas = new GridView();
            this.gridColumnID = new GridColumn();
            this.gridColumnMeasName = new GridColumn();
            this.gridColumnValue = new GridColumn();
            this.gridColumnUnit = new GridColumn();
            this.gridColumnDescription = new GridColumn();
            ((ISupportInitialize)this.barManager1).BeginInit();
            ((ISupportInitialize)this.repositoryItemTextEdit1).BeginInit();
            ((ISupportInitialize)this.gridControlCmd).BeginInit();
            ((ISupportInitialize)this.bindingSourceScpiCmds).BeginInit();
            ((ISupportInitialize)this.gridViewScpiCmds).BeginInit();
            ((ISupportInitialize)this.repositoryItemComboBoxRoot).BeginInit();
            ((ISupportInitialize)this.xtraTabControl1).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            this.xtraTabPage2.SuspendLayout();
            ((ISupportInitialize)this.gridControlMeasurement).BeginInit();
            ((ISupportInitialize)this.bindingSourceMeasurements).BeginInit();
            ((ISupportInitialize)this.gridViewMeas).BeginInit();
            this.SuspendLayout();
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new Bar[] { this.bar1 });
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new BarItem[] {
                this.barbRemove,
                this.barbExport,
                this.barbImport,
                this.barbInsert,
                this.barbSave,
                this.barbSend,
                this.barbRead,
                this.barbConnect,
                this.barbDisConnect,
                this.barbSendAll,
                this.barbRun,
                this.barbStop});
            this.barManager1.MaxItemId = 16;
            this.barManager1.RepositoryItems.AddRange(new RepositoryItem[] { this.repositoryItemTextEdit1 });
            // 
            // bar1
            // 
            this.bar1.BarName = "Tools";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
                new LinkPersistInfo(BarLinkUserDefines.PaintStyle, this.barbSave, BarItemPaintStyle.CaptionGlyph),
                new LinkPersistInfo(BarLinkUserDefines.PaintStyle, this.barbInsert, BarItemPaintStyle.CaptionGlyph),
                new LinkPersistInfo(BarLinkUserDefines.PaintStyle, this.barbRemove, BarItemPaintStyle.CaptionGlyph),
                new LinkPersistInfo(BarLinkUserDefines.PaintStyle, this.barbConnect, "", true, true, true, 0, null, BarItemPaintStyle.CaptionGlyph),
                new LinkPersistInfo(BarLinkUserDefines.PaintStyle, this.barbDisConnect, BarItemPaintStyle.CaptionGlyph),
                new LinkPersistInfo(BarLinkUserDefines.PaintStyle, this.barbSend, "", true, true, true, 0, null, BarItemPaintStyle.CaptionGlyph),
                new LinkPersistInfo(BarLinkUserDefines.PaintStyle, this.barbSendAll, BarItemPaintStyle.CaptionGlyph),
                new LinkPersistInfo(BarLinkUserDefines.PaintStyle, this.barbRead, BarItemPaintStyle.CaptionGlyph),
                new LinkPersistInfo(BarLinkUserDefines.PaintStyle, this.barbImport, "", true, true, true, 0, null, BarItemPaintStyle.CaptionGlyph),
                new LinkPersistInfo(BarLinkUserDefines.PaintStyle, this.barbExport, BarItemPaintStyle.CaptionGlyph),
                new LinkPersistInfo(BarLinkUserDefines.PaintStyle, this.barbRun, BarItemPaintStyle.CaptionGlyph),
                new LinkPersistInfo(BarLinkUserDefines.PaintStyle, this.barbStop, BarItemPaintStyle.CaptionGlyph)});
            this.bar1.Text = "Tools";
            // 
            // barbSave
            // 
            this.barbSave.Caption = "Save";
            this.barbSave.Id = 8;
            this.barbSave.ImageOptions.SvgImage = (SvgImage)resources.GetObject("barbSave.ImageOptions.SvgImage");
            this.barbSave.ItemShortcut = new BarShortcut(Keys.Control | Keys.S);
            this.barbSave.Name = "barbSave";
            this.barbSave.ItemClick += new ItemClickEventHandler(this.barbSave_ItemClick);
            // 
            // barbInsert
            // 
            this.barbInsert.Caption = "Insert";
            this.barbInsert.Id = 7;
            this.barbInsert.ImageOptions.SvgImage = (SvgImage)resources.GetObject("barbInsert.ImageOptions.SvgImage");
            this.barbInsert.ItemShortcut = new BarShortcut(Keys.Insert);
            this.barbInsert.Name = "barbInsert";
            this.barbInsert.ItemClick += new ItemClickEventHandler(this.barbInsert_ItemClick);
            // 
            // barbRemove
            // 
            this.barbRemove.Caption = "Remove";
            this.barbRemove.Id = 2;
            this.barbRemove.ImageOptions.ImageIndex = 3;
            this.barbRemove.ImageOptions.SvgImage = (SvgImage)resources.GetObject("barbRemove.ImageOptions.SvgImage");
            this.barbRemove.ItemShortcut = new BarShortcut(Keys.Delete);
            this.barbRemove.Name = "barbRemove";
            this.barbRemove.ItemClick += new ItemClickEventHandler(this.barbRemove_ItemClick);
            // 
            // barbConnect
            // 
            this.barbConnect.Caption = "Connect";
            this.barbConnect.Id = 11;
            this.barbConnect.ImageOptions.SvgImage = (SvgImage)resources.GetObject("barbConnect.ImageOptions.SvgImage");
            this.barbConnect.Name = "barbConnect";
            this.barbConnect.ItemClick += new ItemClickEventHandler(this.barbConnect_ItemClick);
            // 
            // barbDisConnect
            // 
            this.barbDisConnect.Caption = "Disconnect";
            this.barbDisConnect.Id = 12;
            this.barbDisConnect.ImageOptions.SvgImage = (SvgImage)resources.GetObject("barbDisConnect.ImageOptions.SvgImage");
            this.barbDisConnect.Name = "barbDisConnect";
            this.barbDisConnect.ItemClick += new ItemClickEventHandler(this.barbDisConnect_ItemClick);
            // 
            // barbSend
            // 
            this.barbSend.Caption = "Send";
            this.barbSend.Id = 9;
            this.barbSend.ImageOptions.SvgImage = (SvgImage)resources.GetObject("barbSend.ImageOptions.SvgImage");
            this.barbSend.ItemShortcut = new BarShortcut(Keys.Space);
            this.barbSend.Name = "barbSend";
            this.barbSend.ItemClick += new ItemClickEventHandler(this.barbSend_ItemClick);
            // 
            // barbSendAll
            // 
            this.barbSendAll.Caption = "Send All";
            this.barbSendAll.Id = 13;
            this.barbSendAll.ImageOptions.SvgImage = (SvgImage)resources.GetObject("barbSendAll.ImageOptions.SvgImage");
            this.barbSendAll.Name = "barbSendAll";
            this.barbSendAll.ItemClick += new ItemClickEventHandler(this.barbSendAll_ItemClick);
            // 
            // barbRead
            // 
            this.barbRead.Caption = "Read";
            this.barbRead.Id = 10;
            this.barbRead.ImageOptions.SvgImage = (SvgImage)resources.GetObject("barbRead.ImageOptions.SvgImage");
            this.barbRead.ItemShortcut = new BarShortcut(Keys.Control | Keys.Space);
            this.barbRead.Name = "barbRead";
            this.barbRead.ItemClick += new ItemClickEventHandler(this.barbRead_ItemClick);
            // 
            // barbImport
            // 
            this.barbImport.Caption = "Import";
            this.barbImport.Id = 6;
            this.barbImport.ImageOptions.SvgImage = (SvgImage)resources.GetObject("barbImport.ImageOptions.SvgImage");
            this.barbImport.Name = "barbImport";
            this.barbImport.ItemClick += new ItemClickEventHandler(this.barbImport_ItemClick);
            // 
            // barbExport
            // 
            this.barbExport.Caption = "Export";
            this.barbExport.Id = 5;
            this.barbExport.ImageOptions.ImageIndex = 4;
            this.barbExport.ImageOptions.SvgImage = (SvgImage)resources.GetObject("barbExport.ImageOptions.SvgImage");
            this.barbExport.Name = "barbExport";
            this.barbExport.ItemClick += new ItemClickEventHandler(this.barbExport_ItemClick);
            // 
            // barbRun
            // 
            this.barbRun.Caption = "Run";
            this.barbRun.Id = 14;
            this.barbRun.ImageOptions.SvgImage = (SvgImage)resources.GetObject("barbRun.ImageOptions.SvgImage");
            this.barbRun.Name = "barbRun";
            this.barbRun.ItemClick += new ItemClickEventHandler(this.barbRun_ItemClick);
            // 
            // barbStop
            // 
            this.barbStop.Caption = "Stop";
            this.barbStop.Id = 15;
            this.barbStop.ImageOptions.SvgImage = (SvgImage)resources.GetObject("barbStop.ImageOptions.SvgImage");
            this.barbStop.Name = "barbStop";
            this.barbStop.ItemClick += new ItemClickEventHandler(this.barbStop_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = DockStyle.Top;
            this.barDockControlTop.Location = new Point(0, 0);
            this.barDockControlTop.Manager = this.barManager1;
            this.barDockControlTop.Margin = new Padding(4);
            this.barDockControlTop.Size = new Size(1209, 30);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = DockStyle.Bottom;
            this.barDockControlBottom.Location = new Point(0, 742);
            this.barDockControlBottom.Manager = this.barManager1;
            this.barDockControlBottom.Margin = new Padding(4);
            this.barDockControlBottom.Size = new Size(1209, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = DockStyle.Left;
            this.barDockControlLeft.Location = new Point(0, 30);
            this.barDockControlLeft.Manager = this.barManager1;
            this.barDockControlLeft.Margin = new Padding(4);
            this.barDockControlLeft.Size = new Size(0, 712);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = DockStyle.Right;
            this.barDockControlRight.Location = new Point(1209, 30);
            this.barDockControlRight.Manager = this.barManager1;
            this.barDockControlRight.Margin = new Padding(4);
            this.barDockControlRight.Size = new Size(0, 712);
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // gridControlCmd
            // 
            this.gridControlCmd.Cursor = Cursors.Default;
            this.gridControlCmd.DataSource = this.bindingSourceScpiCmds;
            this.gridControlCmd.Dock = DockStyle.Fill;
            this.gridControlCmd.EmbeddedNavigator.Margin = new Padding(4);
            this.gridControlCmd.Location = new Point(0, 0);
            this.gridControlCmd.MainView = this.gridViewScpiCmds;
            this.gridControlCmd.Margin = new Padding(4);
            this.gridControlCmd.MenuManager = this.barManager1;
            this.gridControlCmd.Name = "gridControlCmd";
            this.gridControlCmd.RepositoryItems.AddRange(new RepositoryItem[] { this.repositoryItemComboBoxRoot });
            this.gridControlCmd.Size = new Size(1207, 680);
            this.gridControlCmd.TabIndex = 0;
            this.gridControlCmd.ViewCollection.AddRange(new BaseView[] { this.gridViewScpiCmds });
            // 
            // gridViewScpiCmds
            // 
            this.gridViewScpiCmds.Columns.AddRange(new GridColumn[] {
                this.gridColumnCheck,
                this.gridColumnName,
                this.gridColumnCmdType,
                this.gridColumnRoot,
                this.gridColumnCmd,
                this.gridColumnParmeter,
                this.gridColumnLongCmd});
            this.gridViewScpiCmds.DetailHeight = 286;
            this.gridViewScpiCmds.GridControl = this.gridControlCmd;
            this.gridViewScpiCmds.IndicatorWidth = 40;
            this.gridViewScpiCmds.Name = "gridViewScpiCmds";
            this.gridViewScpiCmds.OptionsView.ShowAutoFilterRow = true;
            this.gridViewScpiCmds.OptionsView.ShowGroupPanel = false;
            this.gridViewScpiCmds.CustomDrawRowIndicator += new RowIndicatorCustomDrawEventHandler(this.gridViewScpiCmds_CustomDrawRowIndicator);
            this.gridViewScpiCmds.SelectionChanged += new SelectionChangedEventHandler(this.gridViewScpiCmds_SelectionChanged);
            // 
            // gridColumnCheck
            // 
            this.gridColumnCheck.Caption = "Check";
            this.gridColumnCheck.FieldName = "Check";
            this.gridColumnCheck.MinWidth = 25;
            this.gridColumnCheck.Name = "gridColumnCheck";
            this.gridColumnCheck.Visible = true;
            this.gridColumnCheck.VisibleIndex = 0;
            this.gridColumnCheck.Width = 50;
            // 
            // gridColumnName
            // 
            this.gridColumnName.Caption = "Name";
            this.gridColumnName.FieldName = "Name";
            this.gridColumnName.MinWidth = 16;
            this.gridColumnName.Name = "gridColumnName";
            this.gridColumnName.OptionsColumn.AllowEdit = false;
            this.gridColumnName.Visible = true;
            this.gridColumnName.VisibleIndex = 1;
            this.gridColumnName.Width = 186;
            // 
            // gridColumnCmdType
            // 
            this.gridColumnCmdType.Caption = "CmdType";
            this.gridColumnCmdType.FieldName = "CmdType";
            this.gridColumnCmdType.MinWidth = 16;
            this.gridColumnCmdType.Name = "gridColumnCmdType";
            this.gridColumnCmdType.Width = 100;
            // 
            // gridColumnRoot
            // 
            this.gridColumnRoot.Caption = "Root";
            this.gridColumnRoot.ColumnEdit = this.repositoryItemComboBoxRoot;
            this.gridColumnRoot.FieldName = "Root";
            this.gridColumnRoot.MinWidth = 16;
            this.gridColumnRoot.Name = "gridColumnRoot";
            this.gridColumnRoot.Visible = true;
            this.gridColumnRoot.VisibleIndex = 2;
            this.gridColumnRoot.Width = 121;
            // 
            // repositoryItemComboBoxRoot
            // 
            this.repositoryItemComboBoxRoot.AutoHeight = false;
            this.repositoryItemComboBoxRoot.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.repositoryItemComboBoxRoot.Name = "repositoryItemComboBoxRoot";
            // 
            // gridColumnCmd
            // 
            this.gridColumnCmd.Caption = "Cmd";
            this.gridColumnCmd.FieldName = "Cmd";
            this.gridColumnCmd.MinWidth = 25;
            this.gridColumnCmd.Name = "gridColumnCmd";
            this.gridColumnCmd.Visible = true;
            this.gridColumnCmd.VisibleIndex = 3;
            this.gridColumnCmd.Width = 165;
            // 
            // gridColumnParmeter
            // 
            this.gridColumnParmeter.Caption = "Parameter";
            this.gridColumnParmeter.FieldName = "Parmeter";
            this.gridColumnParmeter.MinWidth = 25;
            this.gridColumnParmeter.Name = "gridColumnParmeter";
            this.gridColumnParmeter.Visible = true;
            this.gridColumnParmeter.VisibleIndex = 4;
            this.gridColumnParmeter.Width = 114;
            // 
            // gridColumnLongCmd
            // 
            this.gridColumnLongCmd.Caption = "LongCmd";
            this.gridColumnLongCmd.FieldName = "LongCmd";
            this.gridColumnLongCmd.MinWidth = 16;
            this.gridColumnLongCmd.Name = "gridColumnLongCmd";
            this.gridColumnLongCmd.OptionsColumn.AllowEdit = false;
            this.gridColumnLongCmd.Visible = true;
            this.gridColumnLongCmd.VisibleIndex = 5;
            this.gridColumnLongCmd.Width = 336;
            // 
            // timerRefresh
            // 
            this.timerRefresh.Enabled = true;
            this.timerRefresh.Tick += new EventHandler(this.timerRefresh_Tick);
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Dock = DockStyle.Fill;
            this.xtraTabControl1.Location = new Point(0, 30);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
            this.xtraTabControl1.Size = new Size(1209, 712);
            this.xtraTabControl1.TabIndex = 5;
            this.xtraTabControl1.TabPages.AddRange(new XtraTabPage[] {
                this.xtraTabPage1,
                this.xtraTabPage2});
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.gridControlCmd);
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new Size(1207, 680);
            this.xtraTabPage1.Text = "Commands";
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Controls.Add(this.gridControlMeasurement);
            this.xtraTabPage2.Name = "xtraTabPage2";
            this.xtraTabPage2.Size = new Size(1207, 680);
            this.xtraTabPage2.Text = "Measurements";
            // 
            // gridControlMeasurement
            // 
            this.gridControlMeasurement.DataSource = this.bindingSourceMeasurements;
            this.gridControlMeasurement.Dock = DockStyle.Fill;
            this.gridControlMeasurement.Location = new Point(0, 0);
            this.gridControlMeasurement.MainView = this.gridViewMeas;
            this.gridControlMeasurement.MenuManager = this.barManager1;
            this.gridControlMeasurement.Name = "gridControlMeasurement";
            this.gridControlMeasurement.Size = new Size(1207, 680);
            this.gridControlMeasurement.TabIndex = 0;
            this.gridControlMeasurement.UseEmbeddedNavigator = true;
            this.gridControlMeasurement.ViewCollection.AddRange(new BaseView[] { this.gridViewMeas });
            // 
            // gridViewMeas
            // 
            this.gridViewMeas.Columns.AddRange(new GridColumn[] {
                this.gridColumnID,
                this.gridColumnMeasName,
                this.gridColumnValue,
                this.gridColumnUnit,
                this.gridColumnDescription});
            this.gridViewMeas.GridControl = this.gridControlMeasurement;
            this.gridViewMeas.Name = "gridViewMeas";
            this.gridViewMeas.OptionsSelection.MultiSelect = true;
            this.gridViewMeas.OptionsView.ShowAutoFilterRow = true;
            // 
            // gridColumnID
            // 
            this.gridColumnID.Caption = "Index";
            this.gridColumnID.FieldName = "Index";
            this.gridColumnID.MinWidth = 25;
            this.gridColumnID.Name = "gridColumnID";
            this.gridColumnID.Visible = true;
            this.gridColumnID.VisibleIndex = 0;
            this.gridColumnID.Width = 60;
            // 
            // gridColumnMeasName
            // 
            this.gridColumnMeasName.Caption = "Name";
            this.gridColumnMeasName.FieldName = "Name";
            this.gridColumnMeasName.MinWidth = 25;
            this.gridColumnMeasName.Name = "gridColumnMeasName";
            this.gridColumnMeasName.Visible = true;
            this.gridColumnMeasName.VisibleIndex = 1;
            this.gridColumnMeasName.Width = 120;
            // 
            // gridColumnValue
            // 
            this.gridColumnValue.Caption = "Value";
            this.gridColumnValue.FieldName = "Value";
            this.gridColumnValue.MinWidth = 25;
            this.gridColumnValue.Name = "gridColumnValue";
            this.gridColumnValue.OptionsColumn.AllowEdit = false;
            this.gridColumnValue.Visible = true;
            this.gridColumnValue.VisibleIndex = 2;
            this.gridColumnValue.Width = 120;
            // 
            // gridColumnUnit
            // 
            this.gridColumnUnit.Caption = "Unit";
            this.gridColumnUnit.FieldName = "Unit";
            this.gridColumnUnit.MinWidth = 25;
            this.gridColumnUnit.Name = "gridColumnUnit";
            this.gridColumnUnit.Visible = true;
            this.gridColumnUnit.VisibleIndex = 3;
            this.gridColumnUnit.Width = 120;
            // 
            // gridColumnDescription
            // 
            this.gridColumnDescription.Caption = "Description";
            this.gridColumnDescription.FieldName = "Description";
            this.gridColumnDescription.MinWidth = 25;
            this.gridColumnDescription.Name = "gridColumnDescription";
            this.gridColumnDescription.Visible = true;
            this.gridColumnDescription.VisibleIndex = 4;
            this.gridColumnDescription.Width = 757;
            // 
            // frmScpiCmd
            // 
            this.AutoScaleDimensions = new SizeF(8F, 18F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1209, 742);
            this.Controls.Add(this.xtraTabControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Margin = new Padding(2);
            this.Name = "frmScpiCmd";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "SCPI Commands";
            this.FormClosing += new FormClosingEventHandler(this.frmScpiCmd_FormClosing);
            this.Load += new EventHandler(this.frmScpiCmd_Load);
            ((ISupportInitialize)this.barManager1).EndInit();
            ((ISupportInitialize)this.repositoryItemTextEdit1).EndInit();
            ((ISupportInitialize)this.gridControlCmd).EndInit();
            ((ISupportInitialize)this.bindingSourceScpiCmds).EndInit();
            ((ISupportInitialize)this.gridViewScpiCmds).EndInit();
            ((ISupportInitialize)this.repositoryItemComboBoxRoot).EndInit();
            ((ISupportInitialize)this.xtraTabControl1).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            this.xtraTabPage2.ResumeLayout(false);
            ((ISupportInitialize)this.gridControlMeasurement).EndInit();
            ((ISupportInitialize)this.bindingSourceMeasurements).EndInit();
            ((ISupportInitialize)this.gridViewMeas).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Runs on the Send All worker: it turns the three send buttons off on the UI thread, sends
        /// the checked commands 100 ms apart, then turns them back on. Between these steps the
        /// timer also recomputes these buttons and keeps them off until sendAllTask completes.
        /// </summary>
        private void SendAllCommands()
        {
            this.InvokeToForm(() =>
            {
                this.barbSendAll.Enabled = false;
                this.barbRead.Enabled = false;
                this.barbSend.Enabled = false;
            });
            this.PrepareRun(100);
            this.InvokeToForm(() =>
            {
                this.barbSendAll.Enabled = true;
                this.barbRead.Enabled = true;
                this.barbSend.Enabled = true;
            });
        }
    }
}
