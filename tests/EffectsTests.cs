/*
 * Checks the image-effect controls: track bars feeding their text boxes and the core, the flicker
 * buttons, the mirror switch, preset loading with clamping, the Custom preset's stored bars,
 * preset names, the settings restored on restart, and EV and powerline reaching a LAN camera.
 * Tests change controls on the UI thread through Ui.Run and read what the core recorded for each
 * setter through app.Core.GetValue. WaitCore polls for setters that arrive later, such as EV,
 * gamma and powerline frequency. CameraOptions asks the LAN camera process itself, so that test
 * sees what reached the device rather than what the form shows.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Net;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Xunit;

namespace DalteLio.Tests
{
    public class EffectsTests
    {
        /// <summary>
        /// The text colour of an unselected flicker button; colours are compared through ToArgb so
        /// a named colour and an ARGB colour of the same value match.
        /// </summary>
        static readonly Color c_gray = Color.FromArgb(216, 216, 216);

        /// <summary>
        /// TrackBar raises ValueChanged only when Value actually changes, so setting the current
        /// value again does not reach the core.
        /// </summary>
        static void Bar(App app, string name, int value)
        {
            Ui.Run(() => app.Control<TrackBar>(name).Value = value);
        }

        /// <summary>
        /// Returns the live object held in m_preset_list, so changing its fields changes what the
        /// form applies when that preset is selected.
        /// </summary>
        static JSONHandler.PresetItems Preset(App app, int id)
        {
            return app.Control<List<JSONHandler.PresetItems>>("m_preset_list")[id];
        }

        static int Selected(App app)
        {
            return Ui.Run(() => app.Control<ComboBox>("customComboBoxPresets").SelectedIndex);
        }

        /// <summary>
        /// Equals compares boxed values of the same type, so the expected value must match the
        /// setter's type: 1.3f for EV, 8 as an int for gamma; otherwise the wait times out.
        /// </summary>
        static void WaitCore(App app, string setter, object value)
        {
            Ui.WaitFor(() => value.Equals(app.Core.GetValue(setter)), setter + " = " + value);
        }

        [Fact]
        public void BarsSetTheirTextBoxesAndTheCore()
        {
            using (App app = new App())
            {
                app.WaitConnected();
                Bar(app, "trackBarEV", 130);
                Bar(app, "trackBarLighting", 70);
                Bar(app, "trackBarGamma", 8);
                // EV bar 130 shows as "1.30" and becomes 1.3f in the core; lighting 70 becomes a
                // light ratio of 0.7.
                Assert.Equal("1.30", app.Text("alphaBlendTextBoxEV"));
                Assert.Equal("70", app.Text("alphaBlendTextBoxLighting"));
                Assert.Equal("8", app.Text("alphaBlendTextBoxGamma"));
                Assert.Equal(0.7f, app.Core.GetValue("SetLightRatio"));
                WaitCore(app, "SetCameraEV", 1.3f);
                WaitCore(app, "SetCameraGamma", 8);
                // Denoise level = bar / 20 in integer steps.
                foreach (int[] step in new[] { new[] { 19, 0 }, new[] { 20, 1 } })
                {
                    // 19 / 20 gives 0 and 20 / 20 gives 1, so the level steps up exactly at 20.
                    Bar(app, "trackBar3DNR", step[0]);
                    Assert.Equal(step[0].ToString(), app.Text("alphaBlendTextBox3DNR"));
                    Assert.Equal(step[1], app.Core.GetValue("SetDenoiseLevel"));
                }
            }
        }

        [Fact]
        public void FlickerButtonsMarkTheChoiceAndTheTimerSetsTheDevice()
        {
            using (App app = new App())
            {
                app.WaitConnected();
                string[] buttons = { "buttonAuto", "button50HZ", "button60HZ" };
                // Each step in the order 1, 2, 0 selects a different button than the step before.
                foreach (int level in new[] { 1, 2, 0 })
                {
                    app.Click(buttons[level] + "_Click");
                    for (int i = 0; i < 3; i++)
                    {
                        // Exactly the clicked button carries m_button_color; the other two turn
                        // gray.
                        Assert.Equal((i == level ? app.Control<Color>("m_button_color") : c_gray).ToArgb(),
                                     Ui.Run(() => app.Control<Button>(buttons[i]).ForeColor.ToArgb()));
                    }
                    // The button's index is the powerline value: Auto 0, 50 Hz 1, 60 Hz 2.
                    WaitCore(app, "SetPowerlineFrequency", level);
                }
            }
        }

        [Fact]
        public void ImageMirrorSwitchTogglesTheCoreAndItsImage()
        {
            using (App app = new App())
            {
                app.WaitConnected();
                object loader = app.Control<object>("m_resource_loader");
                foreach (bool on in new[] { true, false })
                {
                    // Each click toggles the mirror, so the first pass turns it on and the second
                    // turns it off.
                    app.Click("buttonImageMirror_Click");
                    Assert.Equal(on, app.Core.GetValue("SetMirror"));
                    // Assert.Same requires the button to hold the loader's own image object.
                    Assert.Same(Priv.Get<Image>(loader, on ? "image_switch_on" : "image_switch_off"),
                                Ui.Run(() => app.Control<Button>("buttonImageMirror").Image));
                }
            }
        }

        [Theory]
        [InlineData(5f, 150, -3, 7, false, 200, 1f, 0, 2)]
        [InlineData(-5f, -20, 300, -1, true, -200, 0f, 5, 1)]
        public void PresetValuesAreClampedBeforeTheyReachTheBarsAndTheCore(float ev, int lighting, int nr, int flicker, bool no_auto_flicker,
                                                                         int ev_bar, float light_ratio, int denoise, int flicker_level)
        {
            // Row one: EV 5 clamps to bar 200, lighting 150 to ratio 1, NR -3 to 0, and flicker 7
            // to 2. Row two: EV -5 gives -200, lighting -20 gives 0, NR 300 gives 100 and denoise
            // 5, and flicker -1 with auto flicker disabled gives 1.
            using (App app = new App("", c => { c["disable_auto_flicker"] = no_auto_flicker; }))
            {
                app.WaitConnected();
                // Preset 1 is changed in place, before ChangePresetSelection applies it.
                JSONHandler.PresetItems bright = Preset(app, 1);
                bright.ev_value = ev;
                bright.lighting_value = lighting;
                bright.nr_value = nr;
                bright.flickr_level = flicker;
                app.Call("ChangePresetSelection", 1);
                Assert.Equal(1, Selected(app));
                Assert.Equal(ev_bar, Ui.Run(() => app.Control<TrackBar>("trackBarEV").Value));
                // The expected bar value is the preset's NR value clamped into 0..100.
                Assert.Equal(Math.Max(0, Math.Min(100, nr)), Ui.Run(() => app.Control<TrackBar>("trackBar3DNR").Value));
                Assert.Equal(light_ratio, app.Core.GetValue("SetLightRatio"));
                Assert.Equal(denoise, app.Core.GetValue("SetDenoiseLevel"));
                // The camera EV is the bar value divided by 100, so bar 200 gives 2.0.
                WaitCore(app, "SetCameraEV", ev_bar / 100f);
                WaitCore(app, "SetPowerlineFrequency", flicker_level);
            }
        }

        [Fact]
        public void MovingABarSelectsCustomWithoutItsStoredValuesAndLeavingCustomStoresTheBars()
        {
            using (App app = new App())
            {
                app.WaitConnected();
                Assert.Equal(0, Selected(app));
                // Preset 3's stored lighting is set to 90 so the test can show that a bar move
                // into Custom does not load it; the bar stays at 30.
                Preset(app, 3).lighting_value = 90;
                Bar(app, "trackBarLighting", 30);
                Assert.Equal(3, Selected(app));
                Assert.True(app.Visible("panelAdvancedSetting"));
                Assert.Equal(30, Ui.Run(() => app.Control<TrackBar>("trackBarLighting").Value));
                Assert.Equal(0.3f, app.Core.GetValue("SetLightRatio"));
                Bar(app, "trackBarEV", 120);
                // Leaving Custom stores the current bars into preset 3 (EV 1.2, lighting 30) and
                // then loads Standard, whose lighting is 0.
                Ui.Run(() => app.Control<ComboBox>("customComboBoxPresets").SelectedIndex = 0);
                Assert.Equal(new object[] { 1.2f, 30 }, new object[] { Preset(app, 3).ev_value, Preset(app, 3).lighting_value });
                Assert.Equal(0, Ui.Run(() => app.Control<TrackBar>("trackBarLighting").Value));
                // Returning to Custom brings back the bars stored when it was left.
                Ui.Run(() => app.Control<ComboBox>("customComboBoxPresets").SelectedIndex = 3);
                Assert.Equal(120, Ui.Run(() => app.Control<TrackBar>("trackBarEV").Value));
                Assert.Equal(0.3f, app.Core.GetValue("SetLightRatio"));
            }
        }

        [Fact]
        public void WithoutLocalizedPresetNamesThePresetsKeepTheirOwnNames()
        {
            // attached=0 delays the first connect, so the localized names can be cleared before
            // the presets are filled.
            using (App app = new App("attached=0", c => { }))
            {
                Ui.WaitFor(() => app.Visible("buttonRetry"), "Try again");
                // With no localized names, the combo box shows each preset's own name, such as
                // "Standard".
                app.Control<JSONHandler.StringLocalizations>("m_localized_strings").presets_name = null;
                Environment.SetEnvironmentVariable("DALTELIO_CAMERA", "");
                app.Click("buttonRetry_Click");
                app.WaitConnected();
                Assert.Equal("Standard", Ui.Run(() => app.Control<ComboBox>("customComboBoxPresets").Items[0]));
            }
        }

        [Fact]
        public void RestartRestoresTheLastPresetAndTheMirror()
        {
            using (App app = new App())
            {
                app.WaitConnected();
                // The first run selects preset 2 and turns the mirror on; the second run starts
                // with keep_settings true and no config changes.
                Ui.Run(() => app.Control<ComboBox>("customComboBoxPresets").SelectedIndex = 2);
                app.Click("buttonImageMirror_Click");
            }
            using (App app = new App("", null, keep_settings: true))
            {
                app.WaitConnected();
                Assert.Equal(2, Selected(app));
                // Preset 2 loads as EV bar 150 and light ratio 0.6.
                Assert.Equal(150, Ui.Run(() => app.Control<TrackBar>("trackBarEV").Value));
                Assert.Equal(0.6f, app.Core.GetValue("SetLightRatio"));
                Assert.Equal(true, app.Core.GetValue("SetMirror"));
            }
        }

        [Fact]
        public void OverLanTheEvBarAndFlickerButtonsSetTheCamera()
        {
            using (LanCamera camera = new LanCamera("Direct", "127.0.0.2"))
            using (App app = new App("", c => { c["direct_mode_camera_ip"] = "127.0.0.2"; }))
            {
                app.WaitConnected();
                app.Click("LANToolStripMenuItem_Click");
                Ui.WaitFor(() => "127.0.0.2".Equals(app.Core.GetValue("ConnectLANCamera")), "the LAN connect");
                app.WaitConnected();
                Bar(app, "trackBarEV", 130);
                app.Click("button60HZ_Click");
                // Polls the camera until EV is 1.3, within 1e-6 to allow for float-to-double
                // error, and _powerLineFrequency is 2 for the 60 Hz button.
                Ui.WaitFor(() =>
                {
                    JToken options = CameraOptions()["results"]["options"];
                    return Math.Abs((double)options["exposureCompensation"] - 1.3) < 1e-6 && (int)options["_powerLineFrequency"] == 2;
                }, "the camera's EV and powerline");
            }
        }

        static JObject CameraOptions()
        {
            using (WebClient client = new WebClient())
            {
                // No proxy, so the request goes straight to the loopback camera address.
                client.Proxy = null;
                client.Headers[HttpRequestHeader.ContentType] = "application/json";
                // UploadString sends a POST by default; the body asks camera.getOptions for the
                // two options the test checks.
                return JObject.Parse(client.UploadString("http://127.0.0.2/osc/commands/execute",
                    "{\"name\":\"camera.getOptions\",\"parameters\":{\"optionNames\":[\"exposureCompensation\",\"_powerLineFrequency\"]}}"));
            }
        }
    }
}
