// Stand-in for the maker's host framework (the IDE "SmartFrameWork"): the editor window base FrameWorkEditor, the
// name dialog NameDialog and the table reader NPOIHelper.ExcelToTable (xls/xlsx through NPOI, csv as text).
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using NPOI.SS.UserModel;

namespace SmartFrameWork
{
    /// <summary>An IDE editor window of one file.</summary>
    public class FrameWorkEditor : Form
    {
        public string FileName { get; set; }

        public void Save()
        {
            Save(FileName);
        }

        public virtual void Save(string fileName)
        {
        }

        public virtual void Run()
        {
        }

        public virtual void Stop()
        {
        }
    }
}

namespace SmartFrameWork.Utils
{
    /// <summary>Asks for a name: a text box with OK and Cancel.</summary>
    public class NameDialog : Form
    {
        private readonly TextBox box = new TextBox();

        public NameDialog()
        {
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new System.Drawing.Point(116, 40) };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new System.Drawing.Point(197, 40) };
            box.SetBounds(12, 12, 260, 20);
            Controls.AddRange(new Control[] { box, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
            ClientSize = new System.Drawing.Size(284, 72);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
        }

        public string InputName
        {
            get { return box.Text; }
            set { box.Text = value; }
        }
    }
}

namespace SmartFrameWork.Helper
{
    public static class NPOIHelper
    {
        /// <summary>The first sheet of an xls/xlsx file, or a csv file, as a table: the first row names the columns, each
        /// further row gives one row of texts.</summary>
        public static DataTable ExcelToTable(string path)
        {
            List<string[]> lines = new List<string[]>();
            if (Path.GetExtension(path).Equals(".csv", StringComparison.OrdinalIgnoreCase))
            {
                foreach (string line in File.ReadAllLines(path))
                {
                    if (line.Length > 0)
                        lines.Add(SplitCsv(line));
                }
            }
            else
            {
                using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read))
                {
                    IWorkbook book = WorkbookFactory.Create(stream);
                    ISheet sheet = book.GetSheetAt(0);
                    DataFormatter formatter = new DataFormatter();
                    for (int r = sheet.FirstRowNum; r <= sheet.LastRowNum; r++)
                    {
                        IRow row = sheet.GetRow(r);
                        if (row == null || row.LastCellNum <= 0)
                            continue;
                        string[] cells = new string[row.LastCellNum];
                        for (int c = 0; c < cells.Length; c++)
                        {
                            cells[c] = formatter.FormatCellValue(row.GetCell(c));
                        }
                        lines.Add(cells);
                    }
                }
            }
            DataTable table = new DataTable();
            if (lines.Count == 0)
                return table;
            foreach (string name in lines[0])
            {
                table.Columns.Add(name);
            }
            for (int i = 1; i < lines.Count; i++)
            {
                DataRow row = table.NewRow();
                for (int c = 0; c < Math.Min(lines[i].Length, table.Columns.Count); c++)
                {
                    row[c] = lines[i][c];
                }
                table.Rows.Add(row);
            }
            return table;
        }

        /// <summary>Fields separated by commas; a field in double quotes may hold commas and doubled quotes.</summary>
        private static string[] SplitCsv(string line)
        {
            List<string> fields = new List<string>();
            StringBuilder field = new StringBuilder();
            bool quoted = false;
            for (int i = 0; i < line.Length; i++)
            {
                char ch = line[i];
                if (quoted && ch == '"' && i + 1 < line.Length && line[i + 1] == '"')
                {
                    field.Append('"');
                    i++;
                }
                else if (ch == '"')
                    quoted = !quoted;
                else if (ch == ',' && !quoted)
                {
                    fields.Add(field.ToString());
                    field.Clear();
                }
                else
                    field.Append(ch);
            }
            fields.Add(field.ToString());
            return fields.ToArray();
        }
    }
}
