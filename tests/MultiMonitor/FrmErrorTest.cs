/*
 * Builds the monitor arrangement error dialog without showing it and checks its texts, images and
 * layout. The local function C finds a control by name at any depth and takes the first match. The
 * layout asserts require the wrong-arrangements group to start below the required-arrangement
 * group and to fit inside the client area.
 */
using System.Windows.Forms;
using Xunit;

namespace Tests.MultiMonitor
{
    public class FrmErrorTest
    {
        // The error dialog builds from its resources: message, required and wrong arrangements, images.
        [Fact]
        public void DialogShowsMessageAndArrangements()
        {
            using (var f = new global::MultiMonitor.frmError())
            {
                Control C(string n) => f.Controls.Find(n, true)[0];
                Assert.Equal("Monitor arrangement", f.Text);
                Assert.Contains("not arranged as required", C("lblMsg").Text);
                Assert.Equal("Required arrangement", C("gbRight").Text);
                Assert.Equal("Wrong arrangements", C("gbError").Text);
                Assert.Same(C("gbRight"), C("pic1").Parent);
                Assert.Equal("Primary: 1", C("lblPrimary").Text);
                Assert.Equal(new[] { "Primary: 2", "Primary: 1", "Primary: 2" },
                    new[] { C("lblPrimary2").Text, C("lblPrimary3").Text, C("lblPrimary4").Text });
                foreach (var p in new[] { "pic1", "pic2", "pic3", "pic4" })
                    Assert.NotNull(((PictureBox)C(p)).Image);
                Assert.True(C("gbError").Top >= C("gbRight").Bottom);
                Assert.True(f.ClientSize.Height >= C("gbError").Bottom);
            }
        }
    }
}
