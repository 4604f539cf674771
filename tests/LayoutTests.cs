/*
 * Checks the main window's layout end to end: which mode buttons show and how they are placed, the
 * simple UI and its scrolling, dragging and resizing, closing with or without the tray, and
 * folding of the Tools and Effect panels. Each test starts an App with a camera setting and config
 * edits built by Start. It then calls the form's private handlers directly and reads back bounds,
 * visibility and private fields. Mode ids index c_mode_buttons.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Newtonsoft.Json.Linq;
using Xunit;

namespace DalteLio.Tests
{
    public class LayoutTests
    {
        // The mode buttons by mode id: 0 compose .. 8 panorama.
        static readonly string[] c_mode_buttons = { "buttonComposeMode", "buttonFocusMode", "buttonDisplayModeBodyfit", "buttonDisplayModeAudiofit",
                                                    "buttonGridMode", "buttonPipMode", "buttonSpeakerMode", "buttonTopdownMode", "button360Mode" };

        // Config edits: "key=value" pairs, a bare key switches a mode off.
        static App Start(string camera, string config)
        {
            // Each value goes through JToken.Parse, so "1" becomes a number and "true" a boolean,
            // while a bare key is set to false. Empty entries are dropped, so
            // ",grid_mode,display_modes_per_row=3" sets grid_mode to false and
            // display_modes_per_row to 3.
            return new App(camera, c =>
            {
                foreach (string[] pair in config.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(p => p.Split('=')))
                {
                    c[pair[0]] = pair.Length > 1 ? JToken.Parse(pair[1]) : false;
                }
            });
        }

        static int[] ShownModes(App app)
        {
            // Ids come out in ascending order, so the expectations list modes in id order.
            return Enumerable.Range(0, 9).Where(id => app.Visible(c_mode_buttons[id])).ToArray();
        }

        static Rectangle Bounds(App app, string name)
        {
            return Ui.Run(() => app.Control<Control>(name).Bounds);
        }

        static Control Video(App app)
        {
            return Control.FromHandle(app.Control<IntPtr>("m_mainHwnd"));
        }

        // The fold handlers tell a user's click (the button) from the start-up call (the form).
        static void Fold(App app, string panel)
        {
            app.Call("buttonLess" + panel + "_Click", app.Control<Control>("buttonLess" + panel), EventArgs.Empty);
        }

        static void Mouse(App app, string handler, Control sender, int x, int y)
        {
            // The point travels only through the screen cursor position. The event arguments carry
            // 0,0, so any position the handler uses must come from the cursor.
            Ui.Run(() =>
            {
                Cursor.Position = new Point(x, y);
                Priv.Call(app.Form, handler, sender, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            });
        }

        [Theory]
        [InlineData("", "", 3, new[] { 0, 1, 2, 3, 4, 5, 6, 8 }, 240)]
        [InlineData("fov360=1,beamforming=0", "grid_mode", 4, new[] { 0, 1, 2, 5, 6, 7, 8 }, 135)]
        [InlineData("", "presentation_mode,speaker_mode,single_speaker_mode,panorama_mode", 2, new[] { 0, 1, 2, 3, 4 }, 300)]
        [InlineData("", "grid_compose_mode,focus_mode,body_fit_mode,audio_fit_mode", 5, new[] { 4, 5, 6, 8 }, 165)]
        public void ModeButtonsShowTheEnabledModesByRowsAndSizeThePanel(string camera, string disabled, int per_row, int[] modes, int panel_height)
        {
            using (App app = Start(camera, disabled + ",display_modes_per_row=" + per_row))
            {
                app.WaitConnected();
                Assert.Equal(modes, ShownModes(app));
                Rectangle[] placed = modes.Select(id => Bounds(app, c_mode_buttons[id])).ToArray();
                // Only 2 and 4 are taken as column counts; any other value is expected to give 3.
                // The case with 5 per row therefore lays out its four buttons as three and one.
                int columns = per_row == 2 || per_row == 4 ? per_row : 3;
                for (int i = 1; i < placed.Length; i++)
                {
                    // A button whose index is a multiple of the column count opens a row. It is
                    // compared with the button one full row before it: same X, below it. The other
                    // buttons must share the previous button's Y and lie to its right. With 3
                    // columns, index 3 is checked against index 0.
                    Rectangle previous = placed[i % columns == 0 ? i - columns : i - 1];
                    Assert.True(i % columns == 0 ? placed[i].X == previous.X && placed[i].Y > previous.Bottom
                                                 : placed[i].Y == previous.Y && placed[i].X > previous.Right, "button " + modes[i]);
                }
                Assert.Equal(panel_height, Bounds(app, "panelDisplayMode").Height);
            }
        }

        [Theory]
        [InlineData("fov360=1", "", "0,1,2|3,4,5|6,7,8")]
        [InlineData("beamforming=0", "body_fit_mode,grid_mode,presentation_mode,speaker_mode,single_speaker_mode", "0,1,8")]
        public void SimpleUIScrollWalksTheModeGroupsOfThree(string camera, string disabled, string groups)
        {
            int[][] expected = groups.Split('|').Select(g => g.Split(',').Select(int.Parse).ToArray()).ToArray();
            using (App app = Start(camera, disabled))
            {
                app.WaitConnected();
                app.Click("pictureBoxSimpleUI_Click");
                for (int g = 0; g < expected.Length; g++)
                {
                    Assert.Equal(expected[g], ShownModes(app));
                    Assert.Equal(g > 0, Ui.Run(() => app.Control<Control>("buttonScrollUp").Enabled));
                    Assert.Equal(g < expected.Length - 1, Ui.Run(() => app.Control<Control>("buttonScrollDown").Enabled));
                    // Scroll down is clicked even on the last group, where it is disabled. The
                    // assert after the loop expects the buttons to stay on that group.
                    app.Click("buttonScrollDown_Click");
                }
                Assert.Equal(expected.Last(), ShownModes(app));
                app.Click("buttonScrollUp_Click");
                // Scrolling up goes back one group. With a single group, Math.Max keeps the index
                // at 0, so the same group is expected.
                Assert.Equal(expected[Math.Max(0, expected.Length - 2)], ShownModes(app));
            }
        }

        [Fact]
        public void SimpleUIToggleShrinksAndLeavingRestoresBoundsAndPanels()
        {
            using (App app = new App())
            {
                app.WaitConnected();
                Ui.Run(() => app.Form.Location = new Point(70, 50));
                Fold(app, "Tools");
                Size general = Ui.Run(() => app.Form.Size);
                app.Click("pictureBoxSimpleUI_Click");
                Assert.Equal(new Size(455 + 50, 128 + 38), Ui.Run(() => app.Form.Size));
                Assert.True(Ui.Run(() => app.Form.TopMost) && app.Visible("buttonScrollDown") && !app.Visible("menuStrip"));
                // Folded while in simple UI: applies when the general UI comes back.
                Fold(app, "Effect");
                app.Click("pictureBoxSimpleUI_Click");
                Assert.Equal(general, Ui.Run(() => app.Form.Size));
                Assert.Equal(new Point(70, 50), Ui.Run(() => app.Form.Location));
                Assert.True(app.Visible("menuStrip") && app.Visible("panelToolsCaption") && !Ui.Run(() => app.Form.TopMost));
                // Tools was folded before entering the simple UI and Effect while inside it, so
                // both contents stay hidden on return. The scroll button shows only in the simple
                // UI.
                Assert.False(app.Visible("buttonScrollDown") || app.Visible("panelToolsContent") || app.Visible("panelEffectContent"));
                Assert.Equal(Bounds(app, "panelMainMiddle").Width, Ui.Run(() => Video(app).Width));
            }
        }

        [Theory]
        [InlineData("virtual_driver=1", false, true)]
        [InlineData("", true, true)]
        [InlineData("virtual_driver=0", true, false)]
        public void SimpleUIFollowsTheConfigDefaultAndTheHardwareStatus(string camera, bool default_simple_ui, bool simple)
        {
            // virtual_driver=1 gives the simple UI without the config default, and the default
            // alone gives it too. virtual_driver=0 overrides the default.
            using (App app = Start(camera, default_simple_ui ? "default_simple_ui=true" : ""))
            {
                app.WaitConnected();
                bool settled = false;
                // BeginInvoke queues the flag behind everything already posted to the form. Once
                // the flag is set, that queued work has run and m_is_simple_UI can be read.
                Ui.Run(() => app.Form.BeginInvoke((MethodInvoker)(() => settled = true)));
                Ui.WaitFor(() => settled, "the posted hardware status");
                Assert.Equal(simple, Priv.Get<bool>(app.Form.GetType(), "m_is_simple_UI"));
                Assert.Equal(simple, Ui.Run(() => app.Form.Size) == new Size(505, 166));
            }
        }

        [Fact]
        public void CaptionDragMovesTheWindowAndBorderDragResizesItDownToItsMinimumWithTheVideo()
        {
            using (App app = new App())
            {
                app.WaitConnected();
                Control caption = app.Control<Control>("panelCaption");
                Rectangle r = Ui.Run(() => app.Form.Bounds);
                // The caption is pressed inside the window, moved by 40,30 and released. The move
                // after release must not shift the window, so the bounds end exactly 40,30 from
                // the start.
                Mouse(app, "OnCaptionMouseDown", caption, r.X + 300, r.Y + 15);
                Mouse(app, "OnCaptionMouseMove", caption, r.X + 340, r.Y + 45);
                Mouse(app, "OnCaptionMouseUp", caption, r.X + 340, r.Y + 45);
                Mouse(app, "OnCaptionMouseMove", caption, r.X + 400, r.Y + 90);
                r.Offset(40, 30);
                Assert.Equal(r, Ui.Run(() => app.Form.Bounds));
                // Pressing 2 pixels inside the bottom-right corner and moving 60,40 further grows
                // the window by exactly that amount.
                Mouse(app, "OnBorderMouseDown", app.Form, r.Right - 2, r.Bottom - 2);
                Mouse(app, "OnBorderMouseMove", app.Form, r.Right + 58, r.Bottom + 38);
                Mouse(app, "OnBorderMouseUp", app.Form, r.Right + 58, r.Bottom + 38);
                r.Size += new Size(60, 40);
                Assert.Equal(r, Ui.Run(() => app.Form.Bounds));
                Assert.Equal(Bounds(app, "panelMainMiddle").Width, Ui.Run(() => Video(app).Width));
                // Dragging the left border 998 pixels right shrinks the window from the left. It
                // stops at a width of 960, with its right edge, top and bottom unchanged.
                Mouse(app, "OnBorderMouseDown", app.Form, r.X + 2, r.Y + 300);
                Mouse(app, "OnBorderMouseMove", app.Form, r.X + 1000, r.Y + 300);
                Assert.Equal(Rectangle.FromLTRB(r.Right - 960, r.Y, r.Right, r.Bottom), Ui.Run(() => app.Form.Bounds));
            }
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void CloseExitsOrWithTheTrayHidesUntilRestoredOrExited(bool tray)
        {
            Func<object> saved = () => Registry.CurrentUser.OpenSubKey(@"Software\PRILALOR\DalteLio")?.GetValue("auto_tracking");
            using (App app = Start("", tray ? "Enable_system_tray=true" : ""))
            {
                app.WaitConnected();
                app.Click("pictureBoxClose_Click");
                if (tray)
                {
                    // With the tray, close must hide the form without disposing it and must save
                    // nothing yet, so the value must be absent when the test starts. Restore, a
                    // second close and a tray double-click then show, hide and show the form.
                    Assert.False(Ui.Run(() => app.Form.Visible || app.Form.IsDisposed) || saved() != null);
                    app.Click("restorToolStripMenuItem_Click");
                    Assert.True(Ui.Run(() => app.Form.Visible));
                    app.Click("pictureBoxClose_Click");
                    Assert.False(Ui.Run(() => app.Form.Visible));
                    app.Call("notifyIcon_MouseDoubleClick", app.Form, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0));
                    Assert.True(Ui.Run(() => app.Form.Visible));
                    app.Click("exitToolStripMenuItem_Click");
                }
                Assert.True(Ui.Run(() => app.Form.IsDisposed));
                Assert.NotNull(saved());
            }
        }

        [Fact]
        public void ToolsAndEffectPanelsFoldAndUnfold()
        {
            using (App app = new App())
            {
                app.WaitConnected();
                // The expand-less image is fetched once, so reference equality tells which icon a
                // fold button shows.
                Image less = Priv.Get<Image>(app.Control<ResourceLoader>("m_resource_loader"), "icon_expand_less");
                Func<string, bool[]> shown = panel => Ui.Run(() => new[] { app.Visible("panel" + panel + "Content"), app.Control<Button>("buttonLess" + panel).Image == less });
                Fold(app, "Tools");
                Assert.Equal(new[] { false, false, true, true }, shown("Tools").Concat(shown("Effect")));
                Fold(app, "Effect");
                Fold(app, "Tools");
                // Each Fold toggles its panel. Tools, folded twice, is open again, while Effect,
                // folded once, is closed.
                Assert.Equal(new[] { true, true, false, false }, shown("Tools").Concat(shown("Effect")));
            }
        }
    }
}
