/*
 * Checks the connection screen with attached=0. The label first says it is searching and the Help
 * item is present. Once the Try again button appears, the label reports that no camera was found.
 */
using Xunit;

namespace DalteLio.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartSearchesForTheCameraAndOffersTryAgainWhenNoneIsAttached()
        {
            using (App app = new App("attached=0", c => { }))
            {
                Assert.Equal("Searching Quatador Camera", app.Text("labelConnectionError"));
                Assert.Equal("Help", Ui.Run(() => app.Control<System.Windows.Forms.ToolStripMenuItem>("AboutToolStripMenuItem").Text));
                Ui.WaitFor(() => app.Control<System.Windows.Forms.Control>("buttonRetry").Visible, "Try again");
                Assert.Equal("Cannot find camera", app.Text("labelConnectionError"));
                Assert.Equal("Try again", app.Text("buttonRetry"));
            }
        }
    }
}
