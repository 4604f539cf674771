/*
 * Creates the native child windows the video core paints into and hands their handles back, then
 * turns Windows Forms events on them into calls on the main form. The display window passes mouse
 * input straight through. The edit window runs its own small drag machine: a left press picks one
 * DragKind from the editing mode and hit tests, later moves apply the offset from the press point,
 * and a left release ends the drag. The form's setters (video size, sub-window ratio, mode, flags)
 * should run before any drag, because hit tests and clamping read them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GARectHandler;

namespace DalteLio
{
    /// <summary>
    /// Creates the two windows the core service renders into: the edit window in the main form
    /// and the display window in the navigator. Paint, resize and mouse events go to the form's
    /// OnSubWindow* (edit) and OnMainWindow* (display) methods; in the edit window the mouse is
    /// routed by the editing mode. Window pixels become camera pixels by the sub-window ratio.
    /// </summary>
    class NativeWindow
    {
        /// <summary>
        /// A plain window the core paints itself, so nothing is painted underneath.
        /// </summary>
        class VideoWindow : Control
        {
            /// <summary>
            /// The window starts hidden; ShowWindow or ChangeWindowPos makes it visible.
            /// </summary>
            public VideoWindow()
            {
                SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.Opaque, true);
                BackColor = Color.Black;
                Visible = false;
            }
        }

        /// <summary>
        /// What a move does during a drag. None ignores it, Core forwards it to the form, Base
        /// shifts the base offset horizontally, ManualRect and TransformRect move a rect, and
        /// CropOffset shifts the crop vertically.
        /// </summary>
        enum DragKind { None, Core, Base, ManualRect, TransformRect, CropOffset }

        /// <summary>
        /// Compared against both EditingMode and RefLineFlags values cast to int.
        /// </summary>
        private int m_editing_mode = 0;
        private bool m_is_360_fov = false;
        private bool m_pip_mode = false;
        private bool m_enable_180_move_icon = false;
        /// <summary>
        /// Kept in window pixels. It is updated on every move of a base drag and read back through
        /// GetCurrectBasePositionOffset.
        /// </summary>
        private int m_base_position_offset = 0;
        /// <summary>
        /// In camera pixels, kept within plus or minus half the video height. Only a crop drag
        /// changes it, and SetEditingMode leaves it as it is.
        /// </summary>
        private int m_crop_y_offset = 0;
        /// <summary>
        /// Window pixels per camera pixel. ToCamera divides by it, so with 0.25 a window x of 100
        /// becomes camera x 400.
        /// </summary>
        private float m_sub_window_ratio = 1.0f;
        /// <summary>
        /// Used only to clamp drags. While the size is 0, MovedInsideFrame keeps rects at 0,0 and
        /// the crop offset stays at 0.
        /// </summary>
        private int m_video_width = 0;
        private int m_video_height = 0;

        /// <summary>
        /// Drag state is set on the left press and read on each move. m_drag_start is in window
        /// pixels, m_drag_rect is the camera rect at the press, and m_drag_value is the offset at
        /// the press. Every move is applied from these start values, so rounding does not build up.
        /// </summary>
        private DragKind m_drag = DragKind.None;
        private Point m_drag_start;
        private Rectangle m_drag_rect;
        private int m_drag_value;

        /// <summary>
        /// The window is not docked. The caller places it with ChangeWindowPos. Reading Handle
        /// makes WinForms create the native window if it does not exist yet.
        /// </summary>
        public IntPtr CreateEditWindow(Control parent)
        {
            VideoWindow window = new VideoWindow();
            parent.Controls.Add(window);
            // The form's handlers paint on their own; the event's Graphics is not used.
            window.Paint += (s, e) => DalteLio.static_inst.OnSubWindowPaint();
            window.Resize += (s, e) => DalteLio.static_inst.OnSubWindowResize();
            window.MouseDown += OnEditMouseDown;
            window.MouseMove += OnEditMouseMove;
            window.MouseUp += OnEditMouseUp;
            return window.Handle;
        }

        /// <summary>
        /// Fills the parent and is visible at once. Mouse positions go to the form in window
        /// pixels, with no ratio conversion and no drag state.
        /// </summary>
        public IntPtr CreateDisplayWindow(Control parent)
        {
            VideoWindow window = new VideoWindow();
            window.Dock = DockStyle.Fill;
            window.Visible = true;
            parent.Controls.Add(window);
            window.Paint += (s, e) => DalteLio.static_inst.OnMainWindowPaint();
            window.Resize += (s, e) => DalteLio.static_inst.OnMainWindowResize();
            window.MouseDown += (s, e) =>
            {
                if (e.Button == MouseButtons.Left)
                {
                    DalteLio.static_inst.OnMainWindowMouseLDown(e.X, e.Y);
                }
                else if (e.Button == MouseButtons.Right)
                {
                    DalteLio.static_inst.OnMainWindowMouseRDown(e.X, e.Y);
                }
            };
            window.MouseMove += (s, e) => DalteLio.static_inst.OnMainWindowMouseMove(e.X, e.Y);
            // Only a left release is forwarded; a right release is dropped.
            window.MouseUp += (s, e) =>
            {
                if (e.Button == MouseButtons.Left)
                {
                    DalteLio.static_inst.OnMainWindowMouseLUp(e.X, e.Y);
                }
            };
            return window.Handle;
        }

        /// <summary>
        /// hwnd must be a handle from one of the Create methods. Control.FromHandle gives null for
        /// any other handle, and setting Visible on null throws.
        /// </summary>
        public void ShowWindow(IntPtr hwnd, bool show)
        {
            Control.FromHandle(hwnd).Visible = show;
        }

        public void ChangeWindowPos(IntPtr hwnd, int x, int y, int width, int height, bool show)
        {
            Control window = Control.FromHandle(hwnd);
            window.SetBounds(x, y, width, height);
            window.Visible = show;
            // Forces a repaint even when the bounds did not change.
            window.Invalidate();
        }

        public void SetActualVideoSize(int width, int height)
        {
            m_video_width = width;
            m_video_height = height;
        }

        public void SetSubWindowSizeRatio(float ratio)
        {
            m_sub_window_ratio = ratio;
        }

        public void SetEditingMode(int mode, bool is_360_fov)
        {
            m_editing_mode = mode;
            m_is_360_fov = is_360_fov;
            // Any drag under way stops, and later moves do nothing until the next press.
            m_drag = DragKind.None;
        }

        public int GetEditngMode()
        {
            return m_editing_mode;
        }

        public void SetCurrectBasePositionOffset(int offset)
        {
            m_base_position_offset = offset;
        }

        public int GetCurrectBasePositionOffset()
        {
            return m_base_position_offset;
        }

        public void EnterPIPMode(bool enter)
        {
            m_pip_mode = enter;
        }

        public void Enable180MoveIcon(bool enable)
        {
            m_enable_180_move_icon = enable;
        }

        /// <summary>
        /// Casting to int truncates toward zero. With ratio 0.5, window (101, 40) becomes (202,
        /// 80); with ratio 3, window x 100 becomes 33.
        /// </summary>
        private Point ToCamera(int x, int y)
        {
            return new Point((int)(x / m_sub_window_ratio), (int)(y / m_sub_window_ratio));
        }

        /// <summary>
        /// A left press is tested in this order and the first match wins: base mode, then the
        /// manual or presenter rect, then the transform rect, then the move icon, and otherwise the
        /// core.
        /// </summary>
        private void OnEditMouseDown(object sender, MouseEventArgs e)
        {
            DalteLio form = DalteLio.static_inst;
            Point cam = ToCamera(e.X, e.Y);
            if (e.Button == MouseButtons.Right)
            {
                // In manual focus there is no rect to act on, so only the global menu opens.
                form.OnSubWindowMouseRDown(e.X, e.Y, m_editing_mode != (int)EditingMode.EditingMode_Manual_Focus);
                return;
            }
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            // Stored on every left press, even when no drag is chosen.
            m_drag_start = e.Location;
            int x = 0, y = 0, w = 0, h = 0;
            bool is_tracked = false, is_detect = false;
            int idx = 0;
            // In base-position mode a press anywhere starts a base drag; there is no hit test.
            if (m_editing_mode == (int)RefLineFlags.BODY_POS_FLAG)
            {
                m_drag = DragKind.Base;
                m_drag_value = m_base_position_offset;
                return;
            }
            // Because of short-circuiting, FindRectOnSubWindow runs only in PIP mode, and
            // IsPIPModePresenter runs only when a rect was found there. A press outside the rect
            // sets None, so the core gets neither this press nor the moves after it.
            if (m_editing_mode == (int)EditingMode.EditingMode_Manual_Focus ||
                (m_pip_mode && form.FindRectOnSubWindow(e.X, e.Y, ref is_tracked, ref is_detect, ref idx) && form.IsPIPModePresenter(idx)))
            {
                // The manual focus rect, or in presentation mode the present rect, is moved.
                form.GetFocusModeManualRect(ref x, ref y, ref w, ref h);
                m_drag_rect = new Rectangle(x, y, w, h);
                m_drag = m_drag_rect.Contains(cam) ? DragKind.ManualRect : DragKind.None;
                return;
            }
            // A press outside the transform rect falls through. The icon test below needs Normal
            // mode, so here it ends at the core.
            if (m_editing_mode == (int)EditingMode.EditingMode_Rect_Transform)
            {
                form.GetTransformingRect(ref x, ref y, ref w, ref h);
                m_drag_rect = new Rectangle(x, y, w, h);
                if (m_drag_rect.Contains(cam))
                {
                    m_drag = DragKind.TransformRect;
                    return;
                }
            }
            // m_drag_value keeps the crop offset from the press, so the drag's result is that
            // value plus the vertical move.
            if (!m_is_360_fov && m_enable_180_move_icon && m_editing_mode == (int)EditingMode.EditingMode_Normal)
            {
                form.GetViewMoveIconRect(ref x, ref y, ref w, ref h);
                if (new Rectangle(x, y, w, h).Contains(cam))
                {
                    m_drag = DragKind.CropOffset;
                    m_drag_value = m_crop_y_offset;
                    return;
                }
            }
            // Core gets window pixels, and OnEditMouseUp later sends it the matching release.
            m_drag = DragKind.Core;
            form.OnSubWindowMouseLDown(e.X, e.Y);
        }

        private void OnEditMouseMove(object sender, MouseEventArgs e)
        {
            DalteLio form = DalteLio.static_inst;
            // Distance from the press point, not from the last move.
            int dx = e.X - m_drag_start.X;
            int dy = e.Y - m_drag_start.Y;
            switch (m_drag)
            {
                case DragKind.Core:
                    form.OnSubWindowMouseMove(e.X, e.Y);
                    break;
                case DragKind.Base:
                    // Only the horizontal move counts; the offset stays in window pixels.
                    int rect_offset = 0;
                    // For example, a start offset of 10 dragged 25 pixels right gives 35. The
                    // rect_offset the form returns is not used.
                    m_base_position_offset = m_drag_value + dx;
                    form.OnEditBasePositionValueChanged(m_base_position_offset, ref rect_offset);
                    break;
                case DragKind.ManualRect:
                    Rectangle manual = MovedInsideFrame(dx, dy);
                    form.SetFocusModeManualRect(manual.X, manual.Y, manual.Width, manual.Height);
                    break;
                case DragKind.TransformRect:
                    Rectangle moved = MovedInsideFrame(dx, dy);
                    form.SetTransformingRect(moved.X, moved.Y, moved.Width, moved.Height);
                    break;
                case DragKind.CropOffset:
                    // Only the vertical move counts, within half the frame height either way.
                    m_crop_y_offset = Math.Max(-m_video_height / 2, Math.Min(m_video_height / 2, m_drag_value + ToCamera(0, dy).Y));
                    // For example, height 1080 limits the offset to ±540. With ratio 0.5, a
                    // 300-pixel move becomes 600 camera pixels, so from 0 the value sent is 540.
                    form.Set180CropYoffset(m_crop_y_offset);
                    break;
            }
        }

        private void OnEditMouseUp(object sender, MouseEventArgs e)
        {
            // The core gets a release only for a press it was sent. A drag stopped by
            // SetEditingMode sends none.
            if (m_drag == DragKind.Core && e.Button == MouseButtons.Left)
            {
                DalteLio.static_inst.OnSubWindowMouseLUp(e.X, e.Y);
            }
            // A right release leaves a left drag running.
            if (e.Button == MouseButtons.Left)
            {
                m_drag = DragKind.None;
            }
        }

        /// <summary>
        /// The dragged rect moved by the window distance, kept whole inside the camera frame.
        /// </summary>
        private Rectangle MovedInsideFrame(int dx, int dy)
        {
            // For example, with video width 1920, a rect 400 wide at x 1400, ratio 0.5 and dx 100:
            // delta is 200, and 1600 is clamped to 1520. The size never changes. A rect wider than
            // the frame is held at 0.
            Point delta = ToCamera(dx, dy);
            int x = Math.Max(0, Math.Min(m_video_width - m_drag_rect.Width, m_drag_rect.X + delta.X));
            int y = Math.Max(0, Math.Min(m_video_height - m_drag_rect.Height, m_drag_rect.Y + delta.Y));
            return new Rectangle(x, y, m_drag_rect.Width, m_drag_rect.Height);
        }
    }
}
