using System.Windows.Forms;
using aR3nbf8dQp2feLmk31;
using Xunit;

namespace VenderScriptLib.Tests.Licensing
{
    public class ProgressFormTests
    {
        [Fact]
        public void ProgressFormOpensAsATopMostBar()
        {
            using (var form = new lSfgApatkdxsVcGcrktoFd())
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
