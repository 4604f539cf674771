/*
 * Drives the application's connection flows end to end: a USB connect into the configured default
 * display mode, the fallback when that mode is disabled, a retry once the camera is attached, the
 * occupied-camera error, LAN connects to the direct-mode address or to a camera picked from the
 * discovered list, and disconnect. Each test builds an App from a camera option string and a
 * config callback. It waits through Ui polling, then checks the values app.Core recorded per
 * setter and private controls read on the UI thread. LanCamera runs a python process for the LAN
 * cases; its using block encloses the App's, so it outlives the App.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace DalteLio.Tests
{
    /// <summary>
    /// A camera stand-in (stubs/camera/camera.py) answering mDNS and the camera's HTTP API.
    /// </summary>
    class LanCamera : IDisposable
    {
        /// <summary>
        /// Kept so Dispose can kill the process and wait for it to exit.
        /// </summary>
        Process m_process;

        /// <summary>
        /// The name is quoted on the command line, but the address is not, so the address must
        /// contain no spaces.
        /// </summary>
        public LanCamera(string name, string address)
        {
            // Walks up from the working directory one parent at a time until the script is found;
            // if it never is, GetDirectoryName reaches null at the root and Path.Combine throws.
            string root = Directory.GetCurrentDirectory();
            while (!File.Exists(Path.Combine(root, "stubs", "camera", "camera.py")))
            {
                root = Path.GetDirectoryName(root);
            }
            ProcessStartInfo info = new ProcessStartInfo("python3", string.Format("\"{0}\" --name \"{1}\" --address {2}",
                Path.Combine(root, "stubs", "camera", "camera.py"), name, address));
            // Redirecting standard output requires UseShellExecute to be false.
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            m_process = Process.Start(info);
            // Gives the process 800 ms to start answering; nothing else checks that it is ready
            // before the test goes on.
            Thread.Sleep(800);
        }

        public void Dispose()
        {
            // Waiting for exit frees the address before the next test starts its own process.
            m_process.Kill();
            m_process.WaitForExit();
        }
    }

    public class ConnectionTests
    {
        [Fact]
        public void UsbCameraConnectsAndEntersTheDefaultMode()
        {
            // The assertion below expects default_display_mode 4 to reach the core as
            // DisplayMode.GridMode.
            using (App app = new App("", c => { c["default_display_mode"] = 4; }))
            {
                app.WaitConnected();
                Assert.Equal(DisplayMode.GridMode, app.Core.GetValue("SetDisplaymode"));
                // m_mainHwnd is a raw window handle, so Control.FromHandle turns it back into a
                // control to read Visible on the UI thread.
                Assert.True(Ui.Run(() => Control.FromHandle(app.Control<IntPtr>("m_mainHwnd")).Visible));
                Assert.False(app.Visible("panelConnectionError"));
                Assert.True(Ui.Run(() => app.Control<Control>("panelEffectContent").Enabled));
                // The four preset names are filled in once the connect succeeds.
                Assert.Equal(new[] { "Standard", "Bright", "Low light", "Custom" },
                             Ui.Run(() => app.Control<ComboBox>("customComboBoxPresets").Items.Cast<string>().ToArray()));
            }
        }

        [Fact]
        public void DisabledDefaultModeFallsBackToTheFirstEnabledMode()
        {
            // With mode 4 and both grid modes switched off, the start-up mode expected here is
            // FocusMode.
            using (App app = new App("", c => { c["default_display_mode"] = 4; c["grid_mode"] = false; c["grid_compose_mode"] = false; }))
            {
                app.WaitConnected();
                Assert.Equal(DisplayMode.FocusMode, app.Core.GetValue("SetDisplaymode"));
            }
        }

        [Fact]
        public void TryAgainConnectsOnceTheCameraIsAttached()
        {
            // Starts with attached=0, so the USB search fails, counts its retries and then offers
            // Try again.
            using (App app = new App("attached=0", c => { }))
            {
                Ui.WaitFor(() => app.Text("labelConnectionError") == "Connecting (2/2)", "the counted retry");
                Ui.WaitFor(() => app.Visible("buttonRetry"), "Try again");
                // Empties DALTELIO_CAMERA before the retry; the test then expects the connect to
                // succeed.
                Environment.SetEnvironmentVariable("DALTELIO_CAMERA", "");
                app.Click("buttonRetry_Click");
                app.WaitConnected();
                Assert.False(app.Visible("buttonRetry"));
            }
        }

        [Fact]
        public void OccupiedCameraShowsTheErrorAndTryAgain()
        {
            // occupied=1 leads to the occupied text and Try again, with the effect panel left
            // disabled.
            using (App app = new App("occupied=1", c => { }))
            {
                Ui.WaitFor(() => app.Text("labelConnectionError") == "Camera may be occupied...", "the camera error");
                Assert.True(app.Visible("buttonRetry"));
                Assert.False(Ui.Run(() => app.Control<Control>("panelEffectContent").Enabled));
            }
        }

        [Fact]
        public void LanConnectsToTheDirectModeCamera()
        {
            // The LAN camera listens on the same address the config gives as
            // direct_mode_camera_ip, so the LAN menu finds it after the USB connect.
            using (LanCamera camera = new LanCamera("Direct", "127.0.0.2"))
            using (App app = new App("", c => { c["direct_mode_camera_ip"] = "127.0.0.2"; }))
            {
                app.WaitConnected();
                app.Click("LANToolStripMenuItem_Click");
                // The literal comes first so a null value, recorded before the LAN connect runs,
                // compares false instead of throwing.
                Ui.WaitFor(() => "127.0.0.2".Equals(app.Core.GetValue("ConnectLANCamera")), "the LAN connect");
                app.WaitConnected();
                // m_connected_to_LAN is read through the form's type, so it is a static flag.
                Assert.True(Priv.Get<bool>(app.Form.GetType(), "m_connected_to_LAN"));
            }
        }

        [Fact]
        public void LanListsTheCamerasFoundAndConnectsTheOneClicked()
        {
            // Two cameras answer on .2 and .3; the direct-mode address .9 has none, so only the
            // discovered names fill the list.
            using (LanCamera room_a = new LanCamera("Room A", "127.0.0.2"))
            using (LanCamera room_b = new LanCamera("Room B", "127.0.0.3"))
            using (App app = new App("attached=0", c => { c["direct_mode_camera_ip"] = "127.0.0.9"; c["connect_retry_time"] = 5; }))
            {
                app.Click("LANToolStripMenuItem_Click");
                // Rebuilt on each call and filtered to labels starting with "Room", so other
                // labels in the panel are left out.
                Func<Label[]> names = () => app.Control<Control>("flowLayoutPanelMDNS").Controls.OfType<Label>().Where(l => l.Text.StartsWith("Room")).ToArray();
                Ui.WaitFor(() => app.Visible("panelGeneralEntry") && names().Length == 2, "the camera list");
                // Sorted so the check does not depend on the order in which the cameras answered.
                Assert.Equal(new[] { "Room A", "Room B" }, Ui.Run(() => names().Select(l => l.Text).OrderBy(n => n).ToArray()));
                // The USB search the start began is superseded: its end leaves the list alone.
                Ui.Pump(2500);
                Assert.True(app.Visible("panelGeneralEntry"));
                // Calls the label's click handler directly with the Room B label as sender; the
                // connect must go to .3.
                Ui.Run(() => Priv.Call(app.Form, "MouseClickMDNSText", names().First(l => l.Text == "Room B"), EventArgs.Empty));
                app.WaitConnected();
                Assert.Equal("127.0.0.3", app.Core.GetValue("ConnectLANCamera"));
            }
        }

        [Fact]
        public void LanWithoutCamerasSaysNoneWasFound()
        {
            // A direct-mode address that cannot be pinged (a host name) counts as no answer.
            using (App app = new App("attached=0", c => { c["direct_mode_camera_ip"] = "camera.invalid"; }))
            {
                // The LAN menu is clicked without waiting for the USB search; when nothing is
                // found, the list's first control carries the no-camera text.
                app.Click("LANToolStripMenuItem_Click");
                Ui.WaitFor(() => app.Visible("panelGeneralEntry"), "the general entry");
                Assert.Equal("Cannot find camera", Ui.Run(() => app.Control<Control>("flowLayoutPanelMDNS").Controls[0].Text));
            }
        }

        [Fact]
        public void LanSearchOverAConnectedCameraThatFindsNoneEndsDisconnected()
        {
            using (App app = new App("", c => { c["direct_mode_camera_ip"] = "127.0.0.9"; }))
            {
                app.WaitConnected();
                app.Click("LANToolStripMenuItem_Click");
                Ui.WaitFor(() => app.Visible("panelGeneralEntry") && app.Control<Control>("flowLayoutPanelMDNS").Controls[0].Text == "Cannot find camera", "the general entry");
                // The failed search also drops the USB connection: the video window is hidden, the
                // effects are disabled and Disconnect is disabled.
                Assert.False(Ui.Run(() => Control.FromHandle(app.Control<IntPtr>("m_mainHwnd")).Visible));
                Assert.False(Ui.Run(() => app.Control<Control>("panelEffectContent").Enabled));
                Assert.False(Ui.Run(() => app.Control<ToolStripMenuItem>("DisconnectToolStripMenuItem").Enabled));
            }
        }

        [Fact]
        public void DisconnectReturnsToTheGeneralEntryAndUsbConnectsAgain()
        {
            using (App app = new App())
            {
                app.WaitConnected();
                // Disconnect takes effect within the click, so the general entry is checked
                // without waiting.
                app.Click("DisconnectToolStripMenuItem_Click");
                Assert.True(app.Visible("panelGeneralEntry"));
                Assert.False(Ui.Run(() => Control.FromHandle(app.Control<IntPtr>("m_mainHwnd")).Visible));
                Assert.False(Ui.Run(() => app.Control<Control>("panelEffectContent").Enabled));
                app.Click("buttonUVCEntry_Click");
                app.WaitConnected();
                // After reconnecting there are still 4 presets, not 8, so the list is refilled
                // rather than appended to.
                Assert.Equal(4, Ui.Run(() => app.Control<ComboBox>("customComboBoxPresets").Items.Count));
            }
        }
    }
}
