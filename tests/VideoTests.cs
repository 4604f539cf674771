/*
 * Checks drawing and editing on the video edit window end to end. It calls the private mouse
 * handlers of the object in m_WindowCreator, with the point carried in the event arguments. Points
 * are in window pixels; a rect the core reports is multiplied by m_video_ratio to find where to
 * press. Results come back through the core's queries, the editing mode and JSONHandler's saved
 * fractions. A drag is a left-button down, move and up, and a right click is a lone right-button
 * down.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace DalteLio.Tests
{
    public class VideoTests
    {
        static void Mouse(App app, string handler, MouseButtons button, Point p)
        {
            // The sender is null, and the point travels in the event arguments, unlike the
            // cursor-based Mouse helper in LayoutTests.
            Ui.Run(() => Priv.Call(app.Control<object>("m_WindowCreator"), handler, null, new MouseEventArgs(button, 1, p.X, p.Y, 0)));
        }

        static void Drag(App app, Point from, Point to)
        {
            Mouse(app, "OnEditMouseDown", MouseButtons.Left, from);
            Mouse(app, "OnEditMouseMove", MouseButtons.Left, to);
            Mouse(app, "OnEditMouseUp", MouseButtons.Left, to);
        }

        static void RightClick(App app, Point p)
        {
            Mouse(app, "OnEditMouseDown", MouseButtons.Right, p);
        }

        static bool HitsRect(App app, Point p, out bool tracked)
        {
            bool is_tracked = false, is_detect = false;
            int idx = 0;
            // The core's right-button hit test at the point. Only its hit result and the tracked
            // flag are passed on; is_detect and idx are discarded.
            bool hit = app.Core.EditWindowMouseRDown(p.X, p.Y, ref is_tracked, ref is_detect, ref idx);
            tracked = is_tracked;
            return hit;
        }

        static float Ratio(App app)
        {
            return Priv.Get<float>(app.Form.GetType(), "m_video_ratio");
        }

        static Rectangle ManualRect(App app)
        {
            int x = 0, y = 0, w = 0, h = 0;
            app.Core.GetFocusModeManualRect(ref x, ref y, ref w, ref h);
            return new Rectangle(x, y, w, h);
        }

        static int EditingMode(App app)
        {
            return Ui.Run(() => (int)Priv.Call(app.Control<object>("m_WindowCreator"), "GetEditngMode"));
        }

        static void ClickItem(App app, string item)
        {
            Ui.Run(() => app.Control<ToolStripMenuItem>(item).PerformClick());
        }

        [Fact]
        public void DrawnRectGetsTheRectMenuForPinTrackingTransformAndDelete()
        {
            using (App app = new App())
            {
                app.WaitConnected();
                // The drag from (100,60) to (250,160) draws a rect, and (150,100) lies inside it
                // for every later hit test.
                Drag(app, new Point(100, 60), new Point(250, 160));
                bool tracked;
                Assert.True(HitsRect(app, new Point(150, 100), out tracked));

                RightClick(app, new Point(150, 100));
                // Right-clicking the rect opens its menu and puts the edit window into
                // rect-transform mode.
                Assert.True(Ui.Run(() => app.Control<ContextMenuStrip>("rectContextMenu").Visible));
                Assert.Equal((int)global::DalteLio.EditingMode.EditingMode_Rect_Transform, EditingMode(app));
                ClickItem(app, "pinToolStripMenuItem");
                Assert.True(app.Core.IsRectPinned(0));
                ClickItem(app, "autoTrackingToolStripMenuItem");
                // After auto tracking is chosen, the hit test reports the rect as tracked and the
                // editing mode is back to 0.
                HitsRect(app, new Point(150, 100), out tracked);
                Assert.True(tracked);
                Assert.Equal(0, EditingMode(app));

                RightClick(app, new Point(150, 100));
                Assert.False(Ui.Run(() => app.Control<ToolStripMenuItem>("transformToolStripMenuItem").Enabled));
                ClickItem(app, "deleteToolStripMenuItem");
                Assert.False(HitsRect(app, new Point(150, 100), out tracked));
                Ui.Run(() => app.Control<ContextMenuStrip>("rectContextMenu").Close());
            }
        }

        [Fact]
        public void RightClickBesideTheRectsOpensTheGlobalMenuWhoseRemoveAllClears()
        {
            using (App app = new App())
            {
                app.WaitConnected();
                Drag(app, new Point(100, 60), new Point(200, 160));
                Drag(app, new Point(300, 60), new Point(400, 160));
                // (500,20) lies outside both rects, which span x 100 to 200 and 300 to 400, so the
                // global menu opens instead of the rect menu.
                RightClick(app, new Point(500, 20));
                Assert.True(Ui.Run(() => app.Control<ContextMenuStrip>("globalContextMenu").Visible));
                ClickItem(app, "removeAllROIsToolStripMenuItem");
                bool tracked;
                Assert.False(HitsRect(app, new Point(150, 100), out tracked));
                Assert.False(HitsRect(app, new Point(350, 100), out tracked));
            }
        }

        [Fact]
        public void ManualFocusDragMovesTheRectInsideTheFrameAndSavesItsFractions()
        {
            using (App app = new App())
            {
                app.WaitConnected();
                app.Click("buttonFocusMode_Click");
                Assert.Equal((int)global::DalteLio.EditingMode.EditingMode_Manual_Focus, EditingMode(app));
                Rectangle before = ManualRect(app);
                float ratio = Ratio(app);
                // The rect centre in frame pixels times the ratio gives the press point. For
                // example, a rect at x 1000 with width 400 and a ratio of 0.25 is pressed at x
                // 300.
                Point centre = new Point((int)((before.X + before.Width / 2) * ratio), (int)((before.Y + before.Height / 2) * ratio));

                Drag(app, centre, new Point(centre.X - 40, centre.Y));
                Rectangle moved = ManualRect(app);
                // A 40-pixel move left in the window is 40/ratio frame pixels, which is 160 at a
                // ratio of 0.25. The one-pixel tolerance covers truncation in the press point and
                // in the division.
                Assert.InRange(moved.X, before.X - (int)(40 / ratio) - 1, before.X - (int)(40 / ratio) + 1);
                Assert.Equal(before.Y, moved.Y);
                float x = 0, y = 0, w = 0, h = 0;
                Priv.Get<global::DalteLio.JSONHandler>(app.Form, "json_handler_inst").GetManualFocusRect(0, ref x, ref y, ref w, ref h);
                Assert.Equal((float)moved.X / 3840, x, 3);

                centre = new Point((int)((moved.X + moved.Width / 2) * ratio), (int)((moved.Y + moved.Height / 2) * ratio));
                // A drag far past the bottom-right corner must clamp the rect so its right edge
                // sits at 3840 and its bottom at 1080.
                Drag(app, centre, new Point(centre.X + 5000, centre.Y + 5000));
                Assert.Equal(new Point(3840 - moved.Width, 1080 - moved.Height), ManualRect(app).Location);
            }
        }

        [Fact]
        public void PresenterDragInPresentationModeMovesAndSavesThePresentRect()
        {
            using (App app = new App())
            {
                app.WaitConnected();
                app.Click("buttonPipMode_Click");
                Rectangle present = ManualRect(app);
                float ratio = Ratio(app);
                Point centre = new Point((int)((present.X + present.Width / 2) * ratio), (int)((present.Y + present.Height / 2) * ratio));
                // A drag from 20 pixels up and left of the centre to 20 pixels past it must leave
                // the present rect where it was.
                Drag(app, new Point(centre.X - 20, centre.Y - 20), new Point(centre.X + 20, centre.Y + 20));
                Assert.Equal(present.Location, ManualRect(app).Location);

                Drag(app, centre, new Point(centre.X + 30, centre.Y));
                Assert.True(ManualRect(app).X > present.X);
                float x = 0, y = 0, w = 0, h = 0;
                Priv.Get<global::DalteLio.JSONHandler>(app.Form, "json_handler_inst").GetPresentRect(0, ref x, ref y, ref w, ref h);
                Assert.Equal((float)ManualRect(app).X / 3840, x, 3);
                // Leaving presentation mode for body fit turns the presenter drag off.
                app.Click("buttonDisplayModeBodyfit_Click");
                Assert.False(Priv.Get<bool>(app.Control<object>("m_WindowCreator"), "m_pip_mode"));
            }
        }

        [Fact]
        public void TransformDragMovesTheRectBeingTransformed()
        {
            using (App app = new App())
            {
                app.WaitConnected();
                Drag(app, new Point(100, 60), new Point(200, 160));
                // The right click switches the rect to transform mode. After the menu is closed,
                // the next drag from inside the rect moves it, so nothing is hit at the old spot.
                RightClick(app, new Point(150, 100));
                Ui.Run(() => app.Control<ContextMenuStrip>("rectContextMenu").Close());
                Drag(app, new Point(150, 100), new Point(450, 100));
                bool tracked;
                Assert.False(HitsRect(app, new Point(150, 100), out tracked));
                Assert.True(HitsRect(app, new Point(450, 100), out tracked));
            }
        }

        [Fact]
        public void BasePositionDragIsKeptByOkAndUndoneByCancel()
        {
            using (App app = new App("fov360=1"))
            {
                app.WaitConnected();
                Ui.WaitFor(() => app.Visible("roundedButtonEditBasePosition"), "the base position button");
                app.Click("roundedButtonEditBasePosition_Click");
                Assert.True(app.Visible("roundedButtonOK"));
                Drag(app, new Point(300, 100), new Point(340, 130));
                object kept = app.Core.GetValue("SetNewBasePositionOffset");
                Assert.NotEqual(0, kept);
                app.Click("roundedButtonOK_Click");
                // OK stores an offset equal to the 40-pixel horizontal part of the drag.
                Assert.Equal(40, Priv.Get<int>(app.Form.GetType(), "m_current_base_position_offset"));

                app.Click("roundedButtonEditBasePosition_Click");
                Drag(app, new Point(300, 100), new Point(330, 100));
                Assert.NotEqual(kept, app.Core.GetValue("SetNewBasePositionOffset"));
                app.Click("roundedButtonCancel_Click");
                // Cancel puts back the offset that OK kept, returns to editing mode 0 and hides
                // the OK button.
                Assert.Equal(kept, app.Core.GetValue("SetNewBasePositionOffset"));
                Assert.Equal(0, EditingMode(app));
                Assert.False(app.Visible("roundedButtonOK"));
            }
        }

        [Fact]
        public void VerticalFovButtonsOfA180CameraSetTheFovAndClearTheRects()
        {
            using (App app = new App())
            {
                app.WaitConnected();
                Assert.True(app.Visible("roundedButtonFOV1"));
                // A rect is drawn first, so the assert below shows that setting the vertical FOV
                // clears it.
                Drag(app, new Point(100, 60), new Point(200, 160));
                app.Click("roundedButtonFOV1_Click");
                Assert.Equal(256, app.Core.GetValue("SetCameraVerticalFOV"));
                bool tracked;
                Assert.False(HitsRect(app, new Point(150, 100), out tracked));
                app.Click("roundedButtonFOV3_Click");
                Assert.Equal(-256, app.Core.GetValue("SetCameraVerticalFOV"));
                app.Click("roundedButtonFOV2_Click");
                Assert.Equal(0, app.Core.GetValue("SetCameraVerticalFOV"));
            }
        }

        [Fact]
        public void MoveIconDragSetsTheCropOffsetWithinHalfTheFrame()
        {
            using (App app = new App())
            {
                app.WaitConnected();
                int x = 0, y = 0, w = 0, h = 0;
                app.Core.GetViewMoveIconRect(ref x, ref y, ref w, ref h);
                float ratio = Ratio(app);
                Point icon = new Point((int)((x + w / 2) * ratio), (int)((y + h / 2) * ratio));
                Drag(app, icon, new Point(icon.X, icon.Y + 20));
                // A 20-pixel downward drag gives an offset of (int)(20/ratio), for example 80 at a
                // ratio of 0.25.
                Assert.Equal((int)(20 / ratio), app.Core.GetValue("Set180VideoHeightOffset"));
                Drag(app, icon, new Point(icon.X, icon.Y - 5000));
                // A drag 5000 pixels up is clamped, and the offset stops at -540.
                Assert.Equal(-540, app.Core.GetValue("Set180VideoHeightOffset"));
                bool tracked;
                Assert.False(HitsRect(app, icon, out tracked));
            }
        }

        [Fact]
        public void NavigatorSplitsMergesAndGrows()
        {
            using (App app = new App())
            {
                app.WaitConnected();
                global::DalteLio.FormNavigator navigator = app.Control<global::DalteLio.FormNavigator>("m_form_navigator");
                Func<Point> lower = () => Ui.Run(() => app.Control<Control>("panelMainLower").PointToScreen(Point.Empty));
                // The navigator counts as merged when its location equals the lower panel's screen
                // origin.
                Ui.WaitFor(() => navigator.Location == lower(), "the merged navigator over the lower panel");

                Ui.Run(() => Priv.Call(navigator, "pictureBoxSplit_Click", navigator, EventArgs.Empty));
                Point split_at = Ui.Run(() => navigator.Location);
                // Moving the form 30 pixels right must leave a split navigator where it was.
                Ui.Run(() => app.Form.Location = new Point(app.Form.Location.X + 30, app.Form.Location.Y));
                Ui.Pump(200);
                Assert.Equal(split_at, Ui.Run(() => navigator.Location));

                Ui.Run(() => Priv.Call(navigator, "pictureBoxSplit_Click", navigator, EventArgs.Empty));
                Ui.WaitFor(() => navigator.Location == lower(), "the navigator merged again");

                int small_width = Ui.Run(() => navigator.Width);
                Ui.Run(() => Priv.Call(navigator, "pictureBoxSize_Click", navigator, EventArgs.Empty));
                // The size button doubles the navigator's width, and the lower panel is expected
                // to be 40 pixels high.
                Assert.Equal(small_width * 2, Ui.Run(() => navigator.Width));
                Assert.Equal(40, Ui.Run(() => app.Control<Control>("panelMainLower").Height));
            }
        }
    }
}
