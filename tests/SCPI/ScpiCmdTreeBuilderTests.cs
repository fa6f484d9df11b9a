/*
 * Checks the joined command text of ScpiCmdEle and the tree that ScpiCmdTreeBuilder reads from a
 * saved command file. The tree's root is the file name up to its first dot. It holds one node per
 * command root with that root's commands under it, then one node per distinct measurement name
 * that is not also a root. A missing file gives null.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SmartFrameWork;
using VenderScriptLib.SCPI;
using Xunit;

namespace VenderScriptLib.Tests.SCPI
{
    public class ScpiCmdTreeBuilderTests
    {
        [Fact]
        public void LongCmdJoinsANamedRootWithTheCommandAndItsParameter()
        {
            var ele = new ScpiCmdEle("dc", false) { Root = "MEAS", Cmd = "VOLT", Parmeter = "DC" };
            // Root and command are joined by a space, and command and parameter by a colon.
            Assert.Equal("MEAS VOLT:DC", ele.LongCmd);
            ele.Parmeter = "";
            // An empty parameter drops the colon as well.
            Assert.Equal("MEAS VOLT", ele.Value);
            ele.B_StartWithColon = true;
            // The colon flag adds only a leading colon.
            Assert.Equal(":MEAS VOLT", ele.LongCmd);
        }

        [Fact]
        public void BuildTreePutsCommandsUnderTheirRootsAndListsTheMeasurements()
        {
            string path = Path.Combine(Path.GetTempPath(), "bench" + Guid.NewGuid().ToString("N") + ".scpi.xml");
            var file = new ScpiCmdFile();
            file.CmdElements.Add(new ScpiCmdEle("volt", false) { Root = "MEAS", Cmd = "VOLT" });
            file.CmdElements.Add(new ScpiCmdEle("set", false) { Root = "SOUR", Cmd = "VOLT" });
            file.CmdElements.Add(new ScpiCmdEle("curr", false) { Root = "MEAS", Cmd = "CURR" });
            file.MeasureElements.Add(new ScpiMeasureElement { Name = "v1" });
            file.MeasureElements.Add(new ScpiMeasureElement { Name = "MEAS" });   // same name as a root: not shown
            file.MeasureElements.Add(new ScpiMeasureElement { Name = "v1" });     // repeated name: shown once
            new XMLParser<ScpiCmdFile>().Save(path, file);
            try
            {
                var builder = new ScpiCmdTreeBuilder();
                TreeNode tree = builder.BuildTree(path);
                // Split('.')[0] keeps the text before the first dot, for example "bench1a2b" from
                // "bench1a2b.scpi.xml".
                Assert.Equal(Path.GetFileName(path).Split('.')[0], tree.Text);
                // Roots come in order of first appearance, MEAS before SOUR, followed by the
                // measurements.
                Assert.Equal(new[] { "MEAS", "SOUR", "v1" }, tree.Nodes.Cast<TreeNode>().Select(n => n.Text));
                Assert.Equal(new[] { "volt", "curr" }, tree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
                // Command nodes carry their ScpiCmdEle in Tag, and measurement nodes carry their
                // ScpiMeasureElement.
                Assert.Equal("set", ((ScpiCmdEle)tree.Nodes[1].Nodes[0].Tag).Name);
                Assert.IsType<ScpiMeasureElement>(tree.Nodes[2].Tag);
                Assert.Empty(tree.Nodes[2].Nodes);
                Assert.Null(builder.BuildTree(path + ".missing"));
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
