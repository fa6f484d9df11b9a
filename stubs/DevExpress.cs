// Stand-in for DevExpress WinForms (XtraBars, XtraGrid, XtraEditors, XtraTab, Utils.Svg), which no registry here serves.
// Only the members frmScpiCmd uses, as thin controls over Windows Forms: a bar is a ToolStrip, a grid a DataGridView,
// the tab control a TabControl; grid exports write CSV text, and XLSX through NPOI.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.Utils.Svg
{
    /// <summary>A vector image, made from the SVG bytes a resx carries; its art is neither kept nor drawn here.</summary>
    [TypeConverter(typeof(SvgImageConverter))]
    public class SvgImage
    {
        /// <summary>
        /// The bytes are dropped, so this image has no content. In DevExpress an SvgImage holds the
        /// parsed SVG that bar items draw as their glyphs.
        /// </summary>
        public SvgImage(byte[] data) { }
    }

    public class SvgImageConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(byte[]) || base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            return value is byte[] data ? new SvgImage(data) : base.ConvertFrom(context, culture, value);
        }
    }
}

namespace DevExpress.Utils.Drawing
{
    public class IndicatorObjectInfoArgs
    {
        public bool IsRowIndicator { get; set; }

        /// <summary>Text drawn in the row indicator; null draws nothing.</summary>
        public string DisplayText { get; set; }
    }
}

namespace DevExpress.Data
{
    public class SelectionChangedEventArgs : EventArgs
    {
    }

    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);
}

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Combo }

    public class EditorButton
    {
        public EditorButton(ButtonPredefines kind) { }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>Editor settings of a grid column or bar.</summary>
    public class RepositoryItem : Component, ISupportInitialize
    {
        public string Name { get; set; }

        public bool AutoHeight { get; set; }

        public void BeginInit() { }

        public void EndInit() { }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
    }

    /// <summary>A text cell that offers Items as suggestions; other text is accepted too.</summary>
    public class RepositoryItemComboBox : RepositoryItemTextEdit
    {
        public List<object> Items { get; } = new List<object>();

        /// <summary>
        /// Buttons is never read here, so a combo column shows no drop-down button. In DevExpress
        /// the Combo button opens a list of the Items.
        /// </summary>
        public List<EditorButton> Buttons { get; } = new List<EditorButton>();
    }
}

namespace DevExpress.XtraBars
{
    public enum BarDockStyle { None, Left, Top, Right, Bottom, Standalone }

    public enum BarLinkUserDefines { None, PaintStyle }

    public enum BarItemPaintStyle { Standard, Caption, CaptionInMenu, CaptionGlyph }

    public class BarShortcut
    {
        /// <summary>
        /// The key is ignored, and ItemShortcut is read nowhere, so pressing the shortcut raises no
        /// ItemClick. In DevExpress the shortcut invokes the item.
        /// </summary>
        public BarShortcut(Keys key) { }
    }

    public class ItemClickEventArgs : EventArgs
    {
        /// <summary>
        /// The item is dropped and these args carry no Item property. DevExpress's
        /// ItemClickEventArgs carry the clicked item and its link.
        /// </summary>
        public ItemClickEventArgs(BarItem item) { }
    }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class BarItemImageOptions
    {
        /// <summary>
        /// Neither SvgImage nor ImageIndex is drawn on the button here. DevExpress shows them as
        /// the item's glyph.
        /// </summary>
        public Utils.Svg.SvgImage SvgImage { get; set; }

        public int ImageIndex { get; set; } = -1;
    }

    /// <summary>A toolbar command, shown as a button of its bar's ToolStrip.</summary>
    public abstract class BarItem : Component
    {
        internal readonly ToolStripButton Button = new ToolStripButton();
        private bool enabled = true;

        protected BarItem()
        {
            Button.Click += (s, e) =>
            {
                if (Enabled)
                    ItemClick?.Invoke(this, new ItemClickEventArgs(this));
            };
        }

        public event ItemClickEventHandler ItemClick;

        public string Caption { get => Button.Text; set => Button.Text = value; }

        public int Id { get; set; }

        public string Name { get => Button.Name; set => Button.Name = value; }

        /// <summary>The item's own state: the button's Enabled also turns false while its form is disabled.</summary>
        public bool Enabled { get => enabled; set => Button.Enabled = enabled = value; }

        public BarItemImageOptions ImageOptions { get; } = new BarItemImageOptions();

        public BarShortcut ItemShortcut { get; set; }
    }

    public class BarButtonItem : BarItem
    {
    }

    public class LinkPersistInfo
    {
        /// <summary>
        /// userDefine and paintStyle are ignored, so the button always shows its caption. In
        /// DevExpress the paint style chooses caption, glyph or both.
        /// </summary>
        public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, BarItemPaintStyle paintStyle)
        {
            Item = item;
        }

        /// <summary>
        /// keyTip, mostRecentlyUsed, width and glyph are dropped here. DevExpress keeps them on the
        /// link.
        /// </summary>
        public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, string keyTip, bool beginGroup, bool visible, bool mostRecentlyUsed, int width, Image glyph, BarItemPaintStyle paintStyle)
            : this(userDefine, item, paintStyle)
        {
            BeginGroup = beginGroup;
            Visible = visible;
        }

        public BarItem Item { get; }

        public bool BeginGroup { get; }

        public bool Visible { get; } = true;
    }

    public class Bar
    {
        public string BarName { get; set; }

        /// <summary>
        /// DockCol and DockRow are read nowhere, so bars are not ordered by them as they are in
        /// DevExpress.
        /// </summary>
        public int DockCol { get; set; }

        public int DockRow { get; set; }

        public BarDockStyle DockStyle { get; set; }

        public List<LinkPersistInfo> LinksPersistInfo { get; } = new List<LinkPersistInfo>();

        public string Text { get; set; }
    }

    /// <summary>The strip of the form's edge where bars of the same dock style are placed.</summary>
    public class BarDockControl : Panel
    {
        public BarManager Manager { get; set; }
    }

    /// <summary>Puts each bar, as a ToolStrip, into the dock control of its side when initialisation ends.</summary>
    public class BarManager : Component, ISupportInitialize
    {
        public BarManager(IContainer container)
        {
            container?.Add(this);
        }

        public List<Bar> Bars { get; } = new List<Bar>();

        public List<BarDockControl> DockControls { get; } = new List<BarDockControl>();

        public Control Form { get; set; }

        public List<BarItem> Items { get; } = new List<BarItem>();

        public int MaxItemId { get; set; }

        public List<RepositoryItem> RepositoryItems { get; } = new List<RepositoryItem>();

        public void BeginInit() { }

        public void EndInit()
        {
            foreach (Bar bar in Bars)
            {
                DockStyle side = bar.DockStyle == BarDockStyle.Left ? DockStyle.Left : bar.DockStyle == BarDockStyle.Right ? DockStyle.Right : bar.DockStyle == BarDockStyle.Bottom ? DockStyle.Bottom : DockStyle.Top;
                BarDockControl dock = DockControls.FirstOrDefault(d => d.Dock == side);
                ToolStrip strip = new ToolStrip { Text = bar.Text, Dock = DockStyle.Fill, GripStyle = ToolStripGripStyle.Hidden };
                foreach (LinkPersistInfo link in bar.LinksPersistInfo)
                {
                    if (link.BeginGroup)
                        strip.Items.Add(new ToolStripSeparator());
                    link.Item.Button.Visible = link.Visible;
                    strip.Items.Add(link.Item.Button);
                }
                (dock != null ? (Control)dock : Form)?.Controls.Add(strip);
            }
        }
    }
}

namespace DevExpress.XtraTab
{
    public class XtraTabPage : TabPage
    {
    }

    public class XtraTabControl : TabControl, ISupportInitialize
    {
        public XtraTabPage SelectedTabPage { get => SelectedTab as XtraTabPage; set => SelectedTab = value; }

        public int SelectedTabPageIndex { get => SelectedIndex; set => SelectedIndex = value; }

        public void BeginInit() { }

        public void EndInit() { }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
    }

    public class GridColumn
    {
        public string Caption { get; set; }

        public string FieldName { get; set; }

        public int MinWidth { get; set; }

        public string Name { get; set; }

        public bool Visible { get; set; }

        public int VisibleIndex { get; set; } = -1;

        public int Width { get; set; } = 75;

        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();

        public RepositoryItem ColumnEdit { get; set; }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public abstract class BaseView : Component, ISupportInitialize
    {
        public string Name { get; set; }

        public GridControl GridControl { get; set; }

        public void BeginInit() { }

        public void EndInit() { }
    }

    public abstract class ColumnView : BaseView
    {
        public List<GridColumn> Columns { get; } = new List<GridColumn>();

        internal DataGridView Grid => GridControl?.Grid;

        /// <summary>The visible columns in their display order.</summary>
        internal IEnumerable<GridColumn> VisibleColumns => Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex);

        /// <summary>The row object shown at this row handle (the row's index in the view), or null.</summary>
        public object GetRow(int rowHandle)
        {
            return Grid != null && rowHandle >= 0 && rowHandle < Grid.Rows.Count ? Grid.Rows[rowHandle].DataBoundItem : null;
        }

        public object GetFocusedRow() => GetRow(FocusedRowHandle);

        public int FocusedRowHandle
        {
            get { return Grid?.CurrentCell != null ? Grid.CurrentCell.RowIndex : GridControl.InvalidRowHandle; }
            set
            {
                DataGridViewColumn first = Grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).FirstOrDefault();
                if (first != null && value >= 0 && value < Grid.Rows.Count)
                    Grid.CurrentCell = Grid.Rows[value].Cells[first.Index];
            }
        }

        public int RowCount => Grid != null ? Grid.Rows.Count : 0;

        public void RefreshData() => GridControl?.RefreshDataSource();

        /// <summary>Writes the visible columns: a header line of captions, then one line per row.</summary>
        public void ExportToCsv(string filePath)
        {
            StringBuilder text = new StringBuilder();
            foreach (object[] line in ExportRows())
            {
                text.AppendLine(string.Join(",", line.Select(v => CsvField(Convert.ToString(v)))));
            }
            File.WriteAllText(filePath, text.ToString());
        }

        /// <summary>Writes the visible columns to the first sheet: a header row of captions, then one row per row; numbers stay numbers.</summary>
        public void ExportToXlsx(string filePath)
        {
            NPOI.XSSF.UserModel.XSSFWorkbook book = new NPOI.XSSF.UserModel.XSSFWorkbook();
            NPOI.SS.UserModel.ISheet sheet = book.CreateSheet("Sheet1");
            int r = 0;
            foreach (object[] line in ExportRows())
            {
                NPOI.SS.UserModel.IRow row = sheet.CreateRow(r++);
                for (int c = 0; c < line.Length; c++)
                {
                    NPOI.SS.UserModel.ICell cell = row.CreateCell(c);
                    TypeCode code = line[c] == null || line[c] is Enum ? TypeCode.Empty : Type.GetTypeCode(line[c].GetType());
                    if (code >= TypeCode.SByte && code <= TypeCode.Decimal)
                        cell.SetCellValue(Convert.ToDouble(line[c]));
                    else
                        cell.SetCellValue(Convert.ToString(line[c]));
                }
            }
            using (FileStream stream = new FileStream(filePath, FileMode.Create, FileAccess.Write))
            {
                book.Write(stream);
            }
        }

        private IEnumerable<object[]> ExportRows()
        {
            GridColumn[] columns = VisibleColumns.ToArray();
            yield return columns.Select(c => (object)c.Caption).ToArray();
            for (int i = 0; i < RowCount; i++)
            {
                object row = GetRow(i);
                PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(row);
                yield return columns.Select(c => properties[c.FieldName]?.GetValue(row)).ToArray();
            }
        }

        private static string CsvField(string value)
        {
            return value.IndexOfAny(new[] { ',', '"', '\r', '\n' }) >= 0 ? "\"" + value.Replace("\"", "\"\"") + "\"" : value;
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public class OptionsView
    {
        /// <summary>
        /// Neither option is read here, so no auto-filter row or group panel appears. DevExpress
        /// shows each of them when it is true, the group panel by default.
        /// </summary>
        public bool ShowAutoFilterRow { get; set; }

        public bool ShowGroupPanel { get; set; } = true;
    }

    public class OptionsSelection
    {
        public bool MultiSelect { get; set; }
    }

    public class RowIndicatorCustomDrawEventArgs : EventArgs
    {
        public RowIndicatorCustomDrawEventArgs(int rowHandle, IndicatorObjectInfoArgs info)
        {
            RowHandle = rowHandle;
            Info = info;
        }

        public int RowHandle { get; }

        public IndicatorObjectInfoArgs Info { get; }
    }

    public delegate void RowIndicatorCustomDrawEventHandler(object sender, RowIndicatorCustomDrawEventArgs e);

    public class GridView : ColumnView
    {
        private int indicatorWidth = -1;

        public int DetailHeight { get; set; }

        /// <summary>Width of the row indicator (the row header); -1 leaves the grid's default.</summary>
        public int IndicatorWidth
        {
            get { return indicatorWidth; }
            set
            {
                indicatorWidth = value;
                if (Grid != null && value > 0)
                    Grid.RowHeadersWidth = value;
            }
        }

        public OptionsView OptionsView { get; } = new OptionsView();

        public OptionsSelection OptionsSelection { get; } = new OptionsSelection();

        public event RowIndicatorCustomDrawEventHandler CustomDrawRowIndicator;

        public event SelectionChangedEventHandler SelectionChanged;

        /// <summary>Without multiple selection the focused row is the selected one.</summary>
        public int SelectedRowsCount
        {
            get { return OptionsSelection.MultiSelect ? Grid.SelectedRows.Count : (FocusedRowHandle >= 0 ? 1 : 0); }
        }

        internal void RaiseSelectionChanged() => SelectionChanged?.Invoke(this, new SelectionChangedEventArgs());

        internal string IndicatorText(int rowHandle)
        {
            RowIndicatorCustomDrawEventArgs e = new RowIndicatorCustomDrawEventArgs(rowHandle, new IndicatorObjectInfoArgs { IsRowIndicator = true });
            CustomDrawRowIndicator?.Invoke(this, e);
            return e.Info.DisplayText;
        }
    }
}

namespace DevExpress.XtraGrid
{
    public class ControlNavigator
    {
        public Padding Margin { get; set; }
    }

    /// <summary>Shows the rows of DataSource in a DataGridView with the visible columns of MainView.</summary>
    public class GridControl : UserControl, ISupportInitialize
    {
        public const int InvalidRowHandle = int.MinValue;

        internal readonly DataGridView Grid = new DataGridView();
        private object dataSource;
        private BaseView mainView;
        private bool initializing;
        private bool columnsBuilt;

        public GridControl()
        {
            Grid.Dock = DockStyle.Fill;
            Grid.AutoGenerateColumns = false;
            Grid.AllowUserToAddRows = false;
            Grid.AllowUserToDeleteRows = false;
            Grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            Grid.RowPostPaint += Grid_RowPostPaint;
            Grid.SelectionChanged += (s, e) => (MainView as GridView)?.RaiseSelectionChanged();
            Grid.EditingControlShowing += Grid_EditingControlShowing;
            Grid.DataError += (s, e) => e.ThrowException = false;
            Controls.Add(Grid);
        }

        public object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                if (dataSource is BindingSource source)
                    source.DataSourceChanged += (s, e) => Bind();
                Bind();
            }
        }

        public BaseView MainView
        {
            get { return mainView; }
            set
            {
                mainView = value;
                mainView.GridControl = this;
                Bind();
            }
        }

        public ControlNavigator EmbeddedNavigator { get; } = new ControlNavigator();

        /// <summary>
        /// UseEmbeddedNavigator and EmbeddedNavigator are read nowhere, so no record navigator
        /// appears. DevExpress shows one below the grid when this is true.
        /// </summary>
        public bool UseEmbeddedNavigator { get; set; }

        public object MenuManager { get; set; }

        public List<RepositoryItem> RepositoryItems { get; } = new List<RepositoryItem>();

        public List<BaseView> ViewCollection { get; } = new List<BaseView>();

        public void BeginInit() => initializing = true;

        public void EndInit()
        {
            initializing = false;
            Bind();
        }

        /// <summary>Shows rows added to or removed from the source, and repaints the values of the others.</summary>
        public void RefreshDataSource()
        {
            Bind();
            IList rows = (dataSource as IListSource)?.GetList() ?? dataSource as IList;
            bool changed = rows != null && rows.Count != Grid.Rows.Count;
            for (int i = 0; !changed && rows != null && i < rows.Count; i++)
            {
                changed = !ReferenceEquals(rows[i], Grid.Rows[i].DataBoundItem);
            }
            if (!changed)
                Grid.Invalidate();
            else if (dataSource is BindingSource source)
                source.ResetBindings(false);
            else
            {
                Grid.DataSource = null;
                Grid.DataSource = dataSource;
            }
        }

        /// <summary>Once the source's item properties are known, builds the grid's columns from the view's visible ones and binds.</summary>
        private void Bind()
        {
            GridView view = mainView as GridView;
            if (initializing || view == null || dataSource == null)
                return;
            PropertyDescriptorCollection properties = ListBindingHelper.GetListItemProperties(dataSource);
            // The grid's columns are built once, from the view's visible columns at the first
            // bind. Columns added or hidden later do not show, unlike DevExpress, where the grid
            // follows changes to the view's columns.
            if (!columnsBuilt && properties.Count > 0)
            {
                columnsBuilt = true;
                Grid.DataSource = null;
                Grid.MultiSelect = view.OptionsSelection.MultiSelect;
                foreach (GridColumn column in view.VisibleColumns)
                {
                    PropertyDescriptor property = properties[column.FieldName];
                    DataGridViewColumn shown = property != null && property.PropertyType == typeof(bool) ? (DataGridViewColumn)new DataGridViewCheckBoxColumn() : new DataGridViewTextBoxColumn();
                    shown.Name = column.Name;
                    shown.HeaderText = column.Caption;
                    shown.DataPropertyName = column.FieldName;
                    shown.MinimumWidth = Math.Max(2, column.MinWidth);
                    shown.Width = Math.Max(shown.MinimumWidth, column.Width);
                    shown.ReadOnly = !column.OptionsColumn.AllowEdit || property == null || property.IsReadOnly;
                    shown.Tag = column;
                    Grid.Columns.Add(shown);
                }
            }
            if (Grid.DataSource != dataSource)
                Grid.DataSource = dataSource;
        }

        private void Grid_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            string text = (mainView as GridView)?.IndicatorText(e.RowIndex);
            if (text != null && Grid.RowHeadersVisible)
            {
                Rectangle header = new Rectangle(e.RowBounds.Left, e.RowBounds.Top, Grid.RowHeadersWidth, e.RowBounds.Height);
                TextRenderer.DrawText(e.Graphics, text, Grid.Font, header, Grid.RowHeadersDefaultCellStyle.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Right);
            }
        }

        /// <summary>A combo-box column edits as text with its items offered as suggestions.</summary>
        private void Grid_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            TextBox box = e.Control as TextBox;
            if (box == null)
                return;
            RepositoryItemComboBox combo = (Grid.CurrentCell?.OwningColumn.Tag as GridColumn)?.ColumnEdit as RepositoryItemComboBox;
            if (combo == null)
            {
                box.AutoCompleteMode = AutoCompleteMode.None;
                return;
            }
            AutoCompleteStringCollection items = new AutoCompleteStringCollection();
            items.AddRange(combo.Items.Select(i => Convert.ToString(i)).ToArray());
            box.AutoCompleteCustomSource = items;
            box.AutoCompleteSource = AutoCompleteSource.CustomSource;
            box.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
        }
    }
}
