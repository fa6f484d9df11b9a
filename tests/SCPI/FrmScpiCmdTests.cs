/*
 * Drives frmScpiCmd end to end through its toolbar captions, grids, tab control and modal dialogs.
 * Each test builds a ScpiCmdFileInfo with two commands and one measurement, opens the form on a
 * temporary file, and waits in Pump until the form has loaded. A modal dialog is answered by a
 * WinForms timer, which must be armed before the click that opens the dialog, because that click
 * does not return while the dialog is open. Tests that talk to an instrument use a local
 * ScpiInstrument and compare the lines it received once the link is closed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SmartFrameWork;
using SmartFrameWork.Utils;
using VenderScriptLib.SCPI;
using VenderScriptLib.Tests.Support;
using Xunit;
using Application = System.Windows.Forms.Application;

namespace VenderScriptLib.Tests.SCPI
{
    /// <summary>The SCPI editor under Xvfb, driven through its toolbar, grids and dialogs.</summary>
    public class FrmScpiCmdTests
    {
        [Fact]
        public void EditorShowsBothGridsAndSavesTheFile()
        {
            string path = Path.GetTempFileName();
            using (frmScpiCmd form = Open(NewInfo(30000), path))
            {
                DataGridView[] grids = All<DataGridView>(form).ToArray();
                // Skip(1) leaves out the row's first cell, so the comparison starts at the name;
                // the last cell is the joined text: root, a space, command, a colon, parameter.
                Assert.Equal(new object[] { "volt", "MEAS", "VOLT", "DC", "MEAS VOLT:DC" }, grids[0].Rows[0].Cells.Cast<DataGridViewCell>().Skip(1).Select(c => c.Value));
                // One row for each of the two commands that NewInfo added.
                Assert.Equal(2, grids[0].Rows.Count);
                // The measurement row reads index, name, value, unit and description; the value
                // cell is null because NewInfo sets no value.
                Assert.Equal(new object[] { 2, "temp", null, "C", "probe" }, grids[1].Rows[0].Cells.Cast<DataGridViewCell>().Select(c => c.Value));

                // Save writes to the path given as FileName, which XMLParser then reads back to
                // check the command and measurement lists.
                Click(form, "Save");
                ScpiCmdFile saved = new XMLParser<ScpiCmdFile>().Open(path);
                Assert.Equal(new[] { "volt", "curr" }, saved.CmdElements.Select(c => c.Name));
                Assert.Equal("DC", saved.CmdElements[0].Parmeter);
                Assert.Equal("temp", saved.MeasureElements.Single().Name);
            }
            File.Delete(path);
        }

        [Fact]
        public void InsertAddsANamedCommandRefusesADuplicateAndRemoveDropsTheFocusedOne()
        {
            ScpiCmdFileInfo info = NewInfo(30000);
            // The flag set on the info is copied onto commands that Insert adds, as the check on
            // added.B_StartWithColon shows.
            info.B_StartWithColon = true;
            string path = Path.GetTempFileName();
            using (frmScpiCmd form = Open(info, path))
            {
                DataGridView commands = All<DataGridView>(form).First();
                // The name answer is armed before Insert, because Insert shows its NameDialog
                // modally inside the click.
                AnswerName("freq");
                Click(form, "Insert");
                ScpiCmdEle added = info.ScpiCmdFile.CmdElements.Last();
                // The new command is last in the list, and the grid grows to three rows with it.
                Assert.Equal(new object[] { "freq", true, 3 }, new object[] { added.Name, added.B_StartWithColon, commands.Rows.Count });

                // A second "volt" repeats an existing name, so Insert adds nothing and the list
                // stays at three.
                AnswerName("volt");
                Click(form, "Insert");
                Assert.Equal(3, info.ScpiCmdFile.CmdElements.Count);

                // Row 1 holds "curr", so Remove drops it and leaves "volt" and the inserted
                // "freq".
                commands.CurrentCell = commands.Rows[1].Cells[1];
                Click(form, "Remove");
                Assert.Equal(new[] { "volt", "freq" }, info.ScpiCmdFile.CmdElements.Select(c => c.Name));
                Assert.Equal(2, commands.Rows.Count);
            }
            File.Delete(path);
        }

        [Fact]
        public void SendAndReadReachTheInstrumentThroughTheFileDriver()
        {
            // The instrument answers every line with 1.5; this test checks only what the
            // instrument received.
            using (var instrument = new ScpiInstrument(line => "1.5"))
            {
                ScpiCmdFileInfo info = NewInfo(instrument.Port);
                string path = Path.GetTempFileName();
                using (frmScpiCmd form = Open(info, path))
                {
                    ToolStripItem send = Item(form, "Send");
                    // Send stays disabled until a link is up, and it turns on through the form's
                    // own update after Connect, so Pump waits for it.
                    Assert.False(send.Enabled);
                    Click(form, "Connect");
                    Pump(() => send.Enabled);
                    DataGridView commands = All<DataGridView>(form).First();
                    // Row 1 is the curr command, so Send writes MEAS CURR:AC; row 0 is volt, which
                    // Read then queries.
                    commands.CurrentCell = commands.Rows[1].Cells[1];
                    Click(form, "Send");
                    commands.CurrentCell = commands.Rows[0].Cells[1];
                    Click(form, "Read");
                    Click(form, "Disconnect");
                    // Waiting for Connect to come back enabled ensures the disconnect has finished
                    // before the form is disposed and the received lines are collected.
                    Pump(() => Item(form, "Connect").Enabled);
                }
                // The driver's Connect probes with an empty line; the hidden query marker is "", so
                // Read sends the command as it stands.
                Assert.Equal(new[] { "", "MEAS CURR:AC", "MEAS VOLT:DC" }, instrument.ReceivedUntilClosed());
                File.Delete(path);
            }
        }

        [Fact]
        public void SendAllAndRunWriteTheTickedCommandsAndRunPollsTheMeasurementsUntilStop()
        {
            using (var instrument = new ScpiInstrument(line => "21.5"))
            {
                ScpiCmdFileInfo info = NewInfo(instrument.Port);
                // Only ticked commands are written, so volt is written and curr is not.
                info.ScpiCmdFile.CmdElements[0].Check = true;
                // The single query that Run polls for the measurement rows.
                info.ScpiMeasureCmd = new List<ScpiCmd> { new ScpiCmd { Cmd = "MEAS:TEMP?" } };
                string path = Path.GetTempFileName();
                using (frmScpiCmd form = Open(info, path))
                {
                    Click(form, "Connect");
                    Click(form, "Send All");
                    Click(form, "Run");
                    DataGridView measurements = All<DataGridView>(form).Last();
                    // Equals compares boxed values, so the value cell must hold the double 21.5,
                    // not the reply string.
                    Pump(() => Equals(21.5, measurements.Rows[0].Cells[2].Value));
                    Click(form, "Stop");
                    // The flag is checked right after the Stop click, with no wait.
                    Assert.False(info.MeasurementThreadRunning);
                    Click(form, "Disconnect");
                }
                // Send All (on a worker thread) and Run each write the ticked command once.
                string[] lines = instrument.ReceivedUntilClosed();
                // The first received line is the one Connect sends.
                Assert.Equal("", lines[0]);
                Assert.Equal(2, lines.Count(l => l == "MEAS VOLT:DC"));
                Assert.Contains("MEAS:TEMP?", lines);
                // Apart from the Connect line and the two MEAS VOLT:DC lines, every received line
                // is the poll query; for example, 10 lines means 7 polls.
                Assert.Equal(lines.Length - 3, lines.Count(l => l == "MEAS:TEMP?"));
                File.Delete(path);
            }
        }

        [Fact]
        public void ImportFillsTheMeasurementsAndExportWritesThemAsCsvAndXlsx()
        {
            ScpiCmdFileInfo info = NewInfo(30000);
            // A fresh directory holds the input CSV and every export target, and the whole
            // directory is deleted at the end.
            string dir = Path.Combine(Path.GetTempPath(), "frm" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string csv = Path.Combine(dir, "in.csv");
            // The quoted description contains a comma, so the CSV reader must keep a quoted field
            // whole.
            File.WriteAllText(csv, "index,name,unit,description\n5,volt,V,\"dc, rear\"\n7,curr,A,ac\n");
            using (frmScpiCmd form = Open(info, Path.Combine(dir, "cmds.xml")))
            {
                ToolStripItem import = Item(form, "Import");
                Assert.False(import.Enabled);                            // only on the Measurements tab
                // Index 1 is the second tab; Import turns on through the form's own update, so
                // Pump waits for it.
                All<TabControl>(form).Single().SelectedIndex = 1;
                Pump(() => import.Enabled);
                // The file answer is armed first, because Import opens its file dialog modally.
                AnswerFileDialog(csv);
                Click(form, "Import");
                // Import replaces the measurement list: NewInfo's "temp" entry is gone and only
                // the two CSV rows remain.
                Assert.Equal(new[] { "5 volt V dc, rear", "7 curr A ac" },
                    info.ScpiCmdFile.MeasureElements.Select(m => m.Index + " " + m.Name + " " + m.Unit + " " + m.Description));
                Pump(() => All<DataGridView>(form).Last().Rows.Count == 2);   // the timer shows the imported rows

                AnswerFileDialog(Path.Combine(dir, "out.csv"));
                Click(form, "Export");
                // The export adds a Value column, which stays empty, and quotes the comma-bearing
                // description again.
                Assert.Equal(new[] { "Index,Name,Value,Unit,Description", "5,volt,,V,\"dc, rear\"", "7,curr,,A,ac" },
                    File.ReadAllLines(Path.Combine(dir, "out.csv")));

                AnswerFileDialog(Path.Combine(dir, "UPPER.CSV"));
                Click(form, "Export");
                // An upper-case .CSV name is still written as CSV: a header plus two rows.
                Assert.Equal(3, File.ReadAllLines(Path.Combine(dir, "UPPER.CSV")).Length);
                AnswerFileDialog(Path.Combine(dir, "pull"), 1);        // the Excel filter adds its extension
                Click(form, "Export");
                Assert.True(File.Exists(Path.Combine(dir, "pull.xlsx")));

                // Round trip: export to xlsx, clear the list, import the same file, and expect the
                // same four fields back.
                AnswerFileDialog(Path.Combine(dir, "out.xlsx"));
                Click(form, "Export");
                info.ScpiCmdFile.MeasureElements.Clear();
                AnswerFileDialog(Path.Combine(dir, "out.xlsx"));
                Click(form, "Import");
                Assert.Equal(new[] { "5 volt V dc, rear", "7 curr A ac" },
                    info.ScpiCmdFile.MeasureElements.Select(m => m.Index + " " + m.Name + " " + m.Unit + " " + m.Description));
            }
            Directory.Delete(dir, true);
        }

        private static ScpiCmdFileInfo NewInfo(int port)
        {
            var info = new ScpiCmdFileInfo { IPAddress = "127.0.0.1", SocketPort = port };
            // The mode is set after the address and port, because setting it builds the transport
            // from them, as ScpiCmdFileInfoTests shows.
            info.CommunicationMode = CommunicationMode.LAN;
            info.ScpiCmdFile.CmdElements.Add(new ScpiCmdEle("volt", false) { Root = "MEAS", Cmd = "VOLT", Parmeter = "DC" });
            info.ScpiCmdFile.CmdElements.Add(new ScpiCmdEle("curr", false) { Root = "MEAS", Cmd = "CURR", Parmeter = "AC" });
            info.ScpiCmdFile.MeasureElements.Add(new ScpiMeasureElement { Index = 2, Name = "temp", Unit = "C", Description = "probe" });
            return info;
        }

        private static frmScpiCmd Open(ScpiCmdFileInfo info, string fileName)
        {
            var form = new frmScpiCmd { Info = info, FileName = fileName };
            // Show is not modal, so the test keeps control and pumps the form's messages itself.
            form.Show();
            Pump(() => All<DataGridView>(form).First().Rows.Count > 0 && !Item(form, "Disconnect").Enabled);   // loaded, timer ticked
            return form;
        }

        /// <summary>Lets the form's messages and timers run until done() holds (10 s at most).</summary>
        private static void Pump(Func<bool> done)
        {
            // Ten seconds bounds every wait; if done() never holds, the final Assert fails the
            // test instead of hanging it.
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            // done() is checked once more, so a condition met after the last loop check still
            // passes.
            Assert.True(done());
        }

        private static IEnumerable<T> All<T>(Control parent) where T : Control
        {
            // Depth-first: each child is yielded before its own descendants, so First() and Last()
            // over the grids follow the form's control order.
            foreach (Control child in parent.Controls)
            {
                if (child is T found) yield return found;
                foreach (T inner in All<T>(child)) yield return inner;
            }
        }

        private static ToolStripItem Item(Form form, string caption)
        {
            // Single() needs exactly one ToolStrip and exactly one item per caption; a missing or
            // repeated caption throws.
            return All<ToolStrip>(form).Single().Items.Cast<ToolStripItem>().Single(i => i.Text == caption);
        }

        private static void Click(Form form, string caption)
        {
            // Waits up to ten seconds for the item to be enabled, because several buttons turn on
            // only after the form updates.
            Pump(() => Item(form, caption).Enabled);
            Item(form, caption).PerformClick();
        }

        /// <summary>Once a modal loop runs, offers each open form to answer until it takes one.</summary>
        private static void Answer(Func<Form, bool> answer)
        {
            // A WinForms timer ticks on the UI thread, and it keeps ticking inside the modal loop
            // a dialog runs, so it can reach that dialog.
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // Stopping first keeps ticks from piling up while answer runs; the timer restarts
                // until a visible form accepts the answer, and is then disposed.
                timer.Stop();
                // Any stops at the first form that accepts the answer, so each armed timer handles
                // one dialog.
                if (Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList().Any(answer)) timer.Dispose();
                else timer.Start();
            };
            timer.Start();
        }

        private static void AnswerName(string name)
        {
            Answer(form =>
            {
                if (!(form is NameDialog dialog)) return false;
                dialog.InputName = name;
                // Setting DialogResult closes the modal NameDialog with OK.
                dialog.DialogResult = DialogResult.OK;
                return true;
            });
        }

        /// <summary>
        /// Picks the filter at the given index in Mono's open/save file dialog, types the path into it
        /// and presses its Open/Save button.
        /// </summary>
        private static void AnswerFileDialog(string path, int filter = 0)
        {
            // The dialog's controls are reached through Mono's private fields; the shown form's
            // owner field leads back to its FileDialog.
            const BindingFlags field = BindingFlags.NonPublic | BindingFlags.Instance;
            Answer(form =>
            {
                if (!(form.GetType().GetField("owner", field)?.GetValue(form) is FileDialog dialog)) return false;
                ((ComboBox)typeof(FileDialog).GetField("fileTypeComboBox", field).GetValue(dialog)).SelectedIndex = filter;
                ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", field).GetValue(dialog)).Text = path;
                ((Button)typeof(FileDialog).GetField("openSaveButton", field).GetValue(dialog)).PerformClick();
                // Returning true disposes the timer, so one call answers one dialog.
                return true;
            });
        }
    }
}
