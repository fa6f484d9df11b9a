/*
 * Shows a ProgressForm and pumps its messages once so it becomes visible, then checks that it
 * stays on top and directly hosts its progressBar1 ProgressBar.
 */
using System.Windows.Forms;
using Licensing;
using Xunit;

namespace VenderScriptLib.Tests.Licensing
{
    public class ProgressFormTests
    {
        [Fact]
        public void ProgressFormOpensAsATopMostBar()
        {
            using (var form = new ProgressForm())
            {
                form.Show();
                Application.DoEvents();

                Assert.True(form.Visible);
                Assert.True(form.TopMost);
                var bar = Assert.IsType<ProgressBar>(form.progressBar1);
                Assert.Same(form, bar.Parent);
                form.Close();
            }
        }
    }
}
