/*
 * Checks the auto-detect and auto-tracking controls in both layouts, which
 * enable_new_detect_layout selects. The tests cover which controls show, what reaches the core,
 * when the detection light blinks or the face-scan animation runs, which display modes disable the
 * controls, and which tracking state start-up restores from the registry. The helpers read form
 * state on the UI thread. Scanning treats an enabled m_auto_detect_scan_timer as the sign that the
 * face-scan animation is running. Picture fetches images from the resource loader, so the tests
 * can compare them by reference with those the form assigned.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace DalteLio.Tests
{
    public class DetectTests
    {
        /// <summary>
        /// camera is the option string passed to App; "" asks for a normal attached camera.
        /// </summary>
        static App Start(bool new_layout, string camera = "")
        {
            return new App(camera, c => { c["enable_new_detect_layout"] = new_layout; });
        }

        static bool Enabled(App app, string name)
        {
            return Ui.Run(() => app.Control<Control>(name).Enabled);
        }

        static bool Scanning(App app)
        {
            return Ui.Run(() => app.Control<Timer>("m_auto_detect_scan_timer").Enabled);
        }

        /// <summary>
        /// The result is compared with == against controls' images, so it must be the very object
        /// the form assigned, not an equal copy.
        /// </summary>
        static Image Picture(App app, string name)
        {
            return Priv.Get<Image>(app.Control<ResourceLoader>("m_resource_loader"), name);
        }

        [Fact]
        public void OldLayoutTrackingMenuAndDetectSwitchDriveTheCoreAndEachPassBlinksTheLight()
        {
            using (App app = Start(false))
            {
                app.WaitConnected();
                // In the old layout the new-layout button is hidden, and tracking stays disabled
                // until detection is on.
                Assert.False(app.Visible("roundedButtonAutoDetect") || Enabled(app, "pictureBoxAutoTracking"));
                // The handler runs on the UI thread whenever the light's image changes; |= keeps
                // lit true once any change lands on icon_light_on, even after the light goes back
                // off.
                bool lit = false;
                Ui.Run(() => app.Control<PictureBox>("pictureBoxLight").BackgroundImageChanged +=
                    (s, e) => lit |= ((PictureBox)s).BackgroundImage == Picture(app, "icon_light_on"));
                // The menu item reaches the checkbox, which switches detection on first.
                app.Click("autoTrackingToolStripMenuItem1_Click");
                // One menu click leaves both detect and tracking switched on in the core.
                Assert.Equal(true, app.Core.GetValue("EnableAutoDetect"));
                Assert.Equal(true, app.Core.GetValue("EnableAutoTracking"));
                Assert.True(Enabled(app, "pictureBoxAutoTracking"));
                Ui.WaitFor(() => lit, "the light after a detection pass");
                // Switching detection off takes tracking off with it and disables the tracking
                // picture.
                app.Click("buttonAutoDetect_Click");
                Assert.Equal(false, app.Core.GetValue("EnableAutoDetect"));
                Assert.Equal(false, app.Core.GetValue("EnableAutoTracking"));
                Assert.False(Enabled(app, "pictureBoxAutoTracking"));
                // After switching off, a blink run that was under way finishes with its timer
                // stopped and the light on icon_light_off.
                Ui.WaitFor(() => !app.Control<Timer>("m_auto_detect_light_timer").Enabled
                                 && app.Control<PictureBox>("pictureBoxLight").BackgroundImage == Picture(app, "icon_light_off"), "the blink run to end");
            }
        }

        [Fact]
        public void NewLayoutDetectMenuRunsOnePassAndTrackingRunsUntilSwitchedOffUnderTheFaceScan()
        {
            using (App app = Start(true))
            {
                app.WaitConnected();
                // The new layout shows the tracking button and face scan and hides every
                // old-layout detect control.
                Assert.True(app.Visible("roundedButtonAutoTracking") && app.Visible("pictureBoxFaceScan"));
                Assert.False(app.Visible("buttonAutoDetect") || app.Visible("pictureBoxAutoTracking") || app.Visible("pictureBoxLight"));
                // A detection pass runs after the connect; waiting for it to end means the next
                // check sees only the scan the click starts.
                Ui.WaitFor(() => !Scanning(app), "the start-up pass");
                // Read in the click's own turn, before the UI handles the pass's end.
                Assert.True(Ui.Run(() => { Priv.Call(app.Form, "detectBodyToolStripMenuItem_Click", app.Form, EventArgs.Empty); return Scanning(app); }));
                // Without tracking, the end of the pass stops the scan and resets the face-scan
                // image.
                Ui.WaitFor(() => !Scanning(app) && app.Control<PictureBox>("pictureBoxFaceScan").Image == Picture(app, "icon_face_scan_default"),
                           "the pass to end the face scan");
                // The accent is the tracking button's text colour matching m_button_color, the
                // colour that marks an active choice.
                Func<bool> accent = () => Ui.Run(() => app.Control<Control>("roundedButtonAutoTracking").ForeColor == Priv.Get<Color>(app.Form, "m_button_color"));
                app.Click("roundedButtonAutoTracking_Click");
                Assert.Equal(true, app.Core.GetValue("EnableAutoTracking"));
                Assert.True(accent());
                // With tracking on, the scan keeps running rather than ending with a pass.
                Assert.True(Scanning(app));
                // The menu item toggles tracking off: the core gets false, the scan stops and the
                // accent is cleared.
                app.Click("autoTrackingToolStripMenuItem1_Click");
                Assert.Equal(false, app.Core.GetValue("EnableAutoTracking"));
                Assert.False(Scanning(app) || accent());
            }
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void DetectControlsAreOffInManualFocusTopDownAndPanoramaOnly(bool new_layout)
        {
            // fov360=1 is passed as the camera option; the loop below uses the 360 mode button.
            using (App app = Start(new_layout, "fov360=1"))
            {
                app.WaitConnected();
                // Only the old layout has detection switched on through its menu before the loop.
                if (!new_layout)
                {
                    app.Click("detectBodyToolStripMenuItem_Click");
                }
                string[] controls = new_layout ? new[] { "roundedButtonAutoDetect", "roundedButtonAutoTracking" }
                                               : new[] { "buttonAutoDetect", "pictureBoxAutoTracking", "labelAutoTracking" };
                string[] off = { "buttonFocusMode_Click", "buttonTopdownMode_Click", "button360Mode_Click" };
                string[] on = { "buttonComposeMode_Click", "buttonDisplayModeBodyfit_Click", "buttonDisplayModeAudiofit_Click",
                                "buttonGridMode_Click", "buttonPipMode_Click", "buttonSpeakerMode_Click" };
                // i % 3 cycles the off modes, so every on mode follows one: focus then compose,
                // top-down then bodyfit, 360 then audiofit, focus then grid, top-down then PiP,
                // 360 then speaker.
                for (int i = 0; i < on.Length; i++)
                {
                    app.Click(off[i % 3]);
                    // The message names the mode button and the control, so a failure shows which
                    // pair broke.
                    Assert.All(controls, name => Assert.False(Enabled(app, name), off[i % 3] + " " + name));
                    app.Click(on[i]);
                    Assert.All(controls, name => Assert.True(Enabled(app, name), on[i] + " " + name));
                }
            }
        }

        [Theory]
        [InlineData(false, "buttonGridMode_Click")]
        [InlineData(false, "buttonFocusMode_Click")]
        [InlineData(true, "buttonGridMode_Click")]
        [InlineData(true, "buttonFocusMode_Click")]
        public void DetectionPassEndAnimatesByLayoutModeAndTracking(bool new_layout, string mode)
        {
            using (App app = Start(new_layout))
            {
                app.WaitConnected();
                app.Click(mode);
                Action pass_end = () =>
                {
                    bool done = false;
                    // Called from the test thread, not through Ui.Run, so anything the handler
                    // does on the UI thread arrives as posted work.
                    app.Form.OnAutoDetectDone();
                    // Whatever it posted has run once this later post has.
                    Ui.Run(() => app.Form.BeginInvoke((MethodInvoker)(() => done = true)));
                    Ui.WaitFor(() => done, "the posted updates");
                };
                if (!new_layout)
                {
                    pass_end();
                    // Either an enabled blink timer or a positive blink count counts as a started
                    // blink; grid mode expects one, focus mode does not.
                    Assert.Equal(mode != "buttonFocusMode_Click", Ui.Run(() => app.Control<Timer>("m_auto_detect_light_timer").Enabled
                                                                            || Priv.Get<int>(app.Form, "m_auto_detect_light_count") > 0));
                    // The rest checks the face-scan animation, which only the new layout has.
                    return;
                }
                Ui.WaitFor(() => !Scanning(app), "the start-up pass");
                // The scan is started by hand so the pass end has an animation to stop or keep.
                app.Call("StartAutoDetectFaceScanAnimation");
                pass_end();
                // With tracking off, the pass end stops the scan.
                Assert.False(Scanning(app));
                app.Click("roundedButtonAutoTracking_Click");
                pass_end();
                // With tracking on, the pass end leaves the scan running.
                Assert.True(Scanning(app));
            }
        }

        [Theory]
        [InlineData(false, true, 1, true, true, false)]
        [InlineData(false, false, 1, null, null, false)]
        [InlineData(true, false, 1, null, true, false)]
        [InlineData(true, true, 0, null, null, true)]
        public void StartUpRestoresTheSavedTracking(bool new_layout, bool default_auto_detect, int saved, bool? detect, bool? tracking, bool one_pass)
        {
            // Deletes the key and rewrites only auto_tracking, so the saved value and the two
            // config flags alone decide the start state.
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\PRILALOR\DalteLio", false);
            Registry.CurrentUser.CreateSubKey(@"Software\PRILALOR\DalteLio").SetValue("auto_tracking", saved, RegistryValueKind.DWord);
            if (Directory.Exists(App.SettingsFolder))
            {
                Directory.Delete(App.SettingsFolder, true);
            }
            // keep_settings is true so start-up sees the registry value written above.
            using (App app = new App("", c => { c["enable_new_detect_layout"] = new_layout; c["default_auto_detect"] = default_auto_detect; }, true))
            {
                app.WaitConnected();
                // null means the setter was never called. Row one, old layout with default on and
                // saved 1, expects detect and tracking both true; row four, new layout with saved
                // 0, expects neither and one single-pass detect.
                Assert.Equal(detect, (bool?)app.Core.GetValue("EnableAutoDetect"));
                Assert.Equal(tracking, (bool?)app.Core.GetValue("EnableAutoTracking"));
                // A recorded DoOneClickDetect value of any kind means that call was made.
                Assert.Equal(one_pass, app.Core.GetValue("DoOneClickDetect") != null);
            }
        }
    }
}
