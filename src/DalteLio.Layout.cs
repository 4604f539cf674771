using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace DalteLio
{
    public partial class DalteLio
    {
        // The general UI's minimum size, as the Designer sets it; simple UI replaces it.
        static readonly Size c_general_UI_minimum_size = new Size(960, 600);
        // Corner grip of the border resize: this close to a corner both edges move.
        const int c_border_corner_grip = 8;

        // Where the general UI sat, so leaving simple UI can put it back.
        private static Point m_general_UI_location = Point.Empty;

        // Caption drag and border resize start: cursor and window bounds at mouse down.
        private bool m_caption_dragging = false;
        private Point m_drag_start_cursor;
        private Rectangle m_drag_start_bounds;

        #region Display mode buttons

        /// <summary>
        /// The mode buttons by mode id (0 compose .. 8 panorama, as SetInitDisplay numbers them).
        /// </summary>
        private Button[] GetDisplayModeButtons()
        {
            return new Button[] { buttonComposeMode, buttonFocusMode, buttonDisplayModeBodyfit, buttonDisplayModeAudiofit,
                                  buttonGridMode, buttonPipMode, buttonSpeakerMode, buttonTopdownMode, button360Mode };
        }

        /// <summary>
        /// The enabled mode ids in SetInitDisplay's order and by its rules. Read from the config each
        /// time, because this layout also runs before SetInitDisplay fills its list (in the
        /// constructor and right after the first frame).
        /// </summary>
        private List<int> GetEnabledDisplayModes()
        {
            List<int> modes = new List<int>();
            if (json_handler_inst.GetEnableGridComposeMode() || json_handler_inst.GetEnableGroupComposeMode())
                modes.Add(0);
            if (json_handler_inst.GetEnableFocusMode())
                modes.Add(1);
            if (json_handler_inst.GetEnableBodyfitMode())
                modes.Add(2);
            if (json_handler_inst.GetEnableAudiofitMode() && m_beamforming_available)
                modes.Add(3);
            if (json_handler_inst.GetEnableGridMode())
                modes.Add(4);
            if (json_handler_inst.GetEnablePresentationMode())
                modes.Add(5);
            if (m_enable_speaker_mode || m_enable_single_speaker_mode)
                modes.Add(6);
            if (json_handler_inst.GetEnableTopdownMode() && m_is_360_fov)
                modes.Add(7);
            if (json_handler_inst.GetEnablePanoramaMode())
                modes.Add(8);
            return modes;
        }

        private void ChangeDisplayModePos()
        {
            List<int> modes = GetEnabledDisplayModes();
            m_main_UI_displaymode_count = modes.Count;
            m_is_group_compose_mode_enabled = json_handler_inst.GetEnableGroupComposeMode();

            if (m_is_simple_UI)
            {
                ChangeDisplayModePosSimple(0);
                return;
            }

            // Button size and steps match the panel heights of change_diplay_mode_panel_size: 15 px
            // on top plus one step a row. Any other count a row falls back to three, as it does.
            int per_row = json_handler_inst.GetDisplayModeCountsPerRow();
            int button_size, step_x, step_y;
            switch (per_row)
            {
                case 2:
                    button_size = 80;
                    step_x = 140;
                    step_y = 95;
                    break;
                case 4:
                    button_size = 45;
                    step_x = 65;
                    step_y = 60;
                    break;
                default:
                    per_row = 3;
                    button_size = 60;
                    step_x = 90;
                    step_y = 75;
                    break;
            }

            Button[] buttons = GetDisplayModeButtons();
            foreach (Button button in buttons)
            {
                button.Hide();
            }
            for (int i = 0; i < modes.Count; i++)
            {
                Button button = buttons[modes[i]];
                button.Size = new Size(button_size, button_size);
                button.Location = new Point(m_display_mode_button_startpos_x + (i % per_row) * step_x,
                                            m_display_mode_button_startpos_y + (i / per_row) * step_y);
                button.Show();
            }
            change_diplay_mode_panel_size();
            // After the first frame this is posted right after ShowEditVideoWindow has laid the
            // panels out, so the navigator follows them.
            if (m_first_frame_arrived)
            {
                PlaceNavigator();
            }
        }

        /// <summary>
        /// Simple UI shows one group of up to three modes in a column; group 0 keeps the current one.
        /// </summary>
        private void ChangeDisplayModePosSimple(int group)
        {
            if (group != 0)
            {
                m_current_simple_display_mode_group = group;
            }

            List<int> ids = m_enabled_display_mode_group1;
            if (m_current_simple_display_mode_group == 2)
                ids = m_enabled_display_mode_group2;
            else if (m_current_simple_display_mode_group == 3)
                ids = m_enabled_display_mode_group3;

            Button[] buttons = GetDisplayModeButtons();
            foreach (Button button in buttons)
            {
                button.Hide();
            }
            for (int i = 0; i < ids.Count; i++)
            {
                Button button = buttons[ids[i]];
                button.Location = new Point(m_display_mode_button_startpos_x_simple, m_display_mode_button_startpos_y_simple + i * 34);
                button.Show();
            }
            buttonScrollUp.Enabled = m_current_simple_display_mode_group > 1;
            buttonScrollDown.Enabled = m_current_simple_display_mode_group < m_enabled_display_mode_max_group;
        }

        private void buttonScrollUp_Click(object sender, EventArgs e)
        {
            if (m_current_simple_display_mode_group > 1)
            {
                ChangeDisplayModePosSimple(m_current_simple_display_mode_group - 1);
            }
        }

        private void buttonScrollDown_Click(object sender, EventArgs e)
        {
            if (m_current_simple_display_mode_group < m_enabled_display_mode_max_group)
            {
                ChangeDisplayModePosSimple(m_current_simple_display_mode_group + 1);
            }
        }

        #endregion

        #region Simple UI and resizing

        /// <summary>
        /// Undoes EnterSimpleUI: the general UI's bounds, panels, caption buttons, mode buttons and
        /// window state come back, then the layout is redone.
        /// </summary>
        private void LeaveSimpleUIAndResizing()
        {
            if (!m_is_simple_UI)
            {
                return;
            }

            // As in EnterSimpleUI, the size handler stays off while the form is resized in code.
            this.SizeChanged -= new EventHandler(FormVC_SizeChanged);
            this.TopMost = false;
            this.MinimumSize = c_general_UI_minimum_size;
            // Still in simple UI here, so the location handler does not record these bounds again.
            this.Size = new Size(m_general_UI_width, m_general_UI_height);
            this.Location = m_general_UI_location;
            m_is_simple_UI = false;

            panelOptions.Size = new Size(m_general_UI_option_panel_width, panelOptions.Height);
            panelOptions.AutoScroll = true;
            panelMainUpper.Show();
            panelMainLower.Show();
            panelNavigatorContainer.Show();
            panelToolsCaption.Show();
            if (m_is_panel_tool_visible)
            {
                panelToolsContent.Show();
            }
            panelDisplayModeCaption.Show();
            panelEffectCaption.Show();
            if (m_is_panel_effect_visible)
            {
                panelEffectContent.Show();
            }
            panelOptionRemain.Show();
            if (!hide_powered_by)
            {
                panelContainPoweredBy.Show();
            }
            menuStrip.Show();

            // The maximize button is shown first, so it is laid out at its place again. The simple-UI
            // button goes back to the minimize button's place, and the minimize button back between
            // it and the maximize button.
            pictureBoxMaximize.Show();
            pictureBoxSimpleUI.Location = pictureBoxMinimize.Location;
            pictureBoxMinimize.Location = new Point((pictureBoxSimpleUI.Location.X + pictureBoxMaximize.Location.X) / 2, pictureBoxMaximize.Location.Y);
            buttonScrollUp.Hide();
            buttonScrollDown.Hide();
            pictureBoxSimpleUI.Image = m_resource_loader.icon_shrink_normal;
            if (json_handler_inst.GetEnableTooltips())
                m_ToolTip.SetToolTip(pictureBoxSimpleUI, m_localized_strings.tips_to_simple_ui);

            if (WindowState != pre_window_state)
            {
                WindowState = pre_window_state;
            }

            ChangeDisplayModePos();
            HandleNormalResizing();
            this.SizeChanged += new EventHandler(FormVC_SizeChanged);
        }

        /// <summary>
        /// Lays the general UI out again after a resize. The video fills panelMainMiddle's width as
        /// in ShowEditVideoWindow; with the large navigator shown merged the upper and lower bands
        /// are 40 px, as the base-position OK/Cancel code sets them. Simple UI keeps its fixed layout.
        /// </summary>
        internal void HandleNormalResizing()
        {
            if (m_is_simple_UI)
            {
                return;
            }

            if (m_mainHwnd != IntPtr.Zero && m_first_frame_arrived)
            {
                ShowEditVideoWindow();
                if (m_form_navigator.IsLargeNavigator() && m_form_navigator.Visible && m_form_navigator.IsMerged())
                {
                    panelMainUpper.Height = 40;
                    panelMainLower.Height = 40;
                    m_context_menu_offset = panelMainUpper.Height + menuStrip.Height + panelTopBorder.Height + panelCaption.Height;
                    ChangeFOVEditButtonPosition();
                }
            }

            panelConnectionError.Location = new Point((panelMainMiddle.Width - panelConnectionError.Width) / 2,
                                                      (panelMainMiddle.Height - panelConnectionError.Height) / 2);
            panelGeneralEntry.Location = new Point((panelMainMiddle.Width - panelGeneralEntry.Width) / 2,
                                                   (panelMainMiddle.Height - panelGeneralEntry.Height) / 2);
            PlaceNavigator();
        }

        /// <summary>
        /// The merged navigator sits at the bottom left of panelMainLower. The window is borderless,
        /// so its client area starts at Location; adding the panels' offsets does not depend on the
        /// window system having applied a move yet, as PointToScreen would.
        /// </summary>
        private void PlaceNavigator()
        {
            Point lower = new Point(Location.X + panelMain.Left + panelMainLower.Left, Location.Y + panelMain.Top + panelMainLower.Top);
            m_form_navigator.UpdateFormVCDesktopLocationandSize(lower.X, DesktopLocation.Y, panelMainLower.Width, panelMainLower.Height,
                                                                lower.Y - DesktopLocation.Y, false);
        }

        /// <summary>
        /// Records the general UI's bounds while it is shown normally, for LeaveSimpleUIAndResizing.
        /// </summary>
        private void SaveGeneralUIBounds()
        {
            if (!m_is_simple_UI && WindowState == FormWindowState.Normal)
            {
                m_general_UI_width = Width;
                m_general_UI_height = Height;
                m_general_UI_location = Location;
                m_general_UI_option_panel_width = panelOptions.Width;
            }
        }

        private void FormVC_SizeChanged(object sender, EventArgs e)
        {
            // A minimized window has no layout to follow; restoring it raises this again.
            if (WindowState == FormWindowState.Minimized)
            {
                return;
            }
            SaveGeneralUIBounds();
            HandleNormalResizing();
        }

        private void FormVC_LocationChanged(object sender, EventArgs e)
        {
            SaveGeneralUIBounds();
            if (!m_is_simple_UI)
            {
                PlaceNavigator();
            }
        }

        /// <summary>
        /// Folds or unfolds the tools panel. The start-up call (sender is the form, from
        /// SetInitDisplay once the camera is up) unfolds it: before that it is folded, as the
        /// constructor's expand-more icon shows. In simple UI only the state to restore changes.
        /// </summary>
        private void buttonLessTools_Click(object sender, EventArgs e)
        {
            bool visible = m_is_simple_UI ? m_is_panel_tool_visible : panelToolsContent.Visible;
            bool show = (sender == this) || !visible;
            if (m_is_simple_UI)
            {
                m_is_panel_tool_visible = show;
            }
            else
            {
                panelToolsContent.Visible = show;
            }
            buttonLessTools.Image = show ? m_resource_loader.icon_expand_less : m_resource_loader.icon_expand_more;
        }

        /// <summary>
        /// Folds or unfolds the effect panel, as buttonLessTools_Click does the tools panel.
        /// </summary>
        private void buttonLessEffect_Click(object sender, EventArgs e)
        {
            bool visible = m_is_simple_UI ? m_is_panel_effect_visible : panelEffectContent.Visible;
            bool show = (sender == this) || !visible;
            if (m_is_simple_UI)
            {
                m_is_panel_effect_visible = show;
            }
            else
            {
                panelEffectContent.Visible = show;
            }
            buttonLessEffect.Image = show ? m_resource_loader.icon_expand_less : m_resource_loader.icon_expand_more;
        }

        private void pictureBoxSimpleUI_Click(object sender, EventArgs e)
        {
            if (m_is_simple_UI)
            {
                LeaveSimpleUIAndResizing();
            }
            else
            {
                EnterSimpleUI();
            }
        }

        #endregion

        #region Window chrome

        private void pictureBoxMinimize_Click(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Minimized;
        }

        private void pictureBoxMaximize_Click(object sender, EventArgs e)
        {
            if (WindowState == FormWindowState.Maximized)
            {
                WindowState = FormWindowState.Normal;
            }
            else
            {
                WindowState = FormWindowState.Maximized;
            }
        }

        private void pictureBoxClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        // The caption and the app name drag the borderless window; screen coordinates, because
        // both controls report their own.
        private void OnCaptionMouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && WindowState != FormWindowState.Maximized)
            {
                m_caption_dragging = true;
                m_drag_start_cursor = Cursor.Position;
                m_drag_start_bounds = Bounds;
            }
        }

        private void OnCaptionMouseMove(object sender, MouseEventArgs e)
        {
            if (m_caption_dragging)
            {
                Location = new Point(m_drag_start_bounds.X + Cursor.Position.X - m_drag_start_cursor.X,
                                     m_drag_start_bounds.Y + Cursor.Position.Y - m_drag_start_cursor.Y);
            }
        }

        private void OnCaptionMouseUp(object sender, MouseEventArgs e)
        {
            m_caption_dragging = false;
        }

        /// <summary>
        /// Sets the resizing_* flag of the edge or corner under the cursor: the form's 4 px strips
        /// (left, right, bottom) and panelTopBorder; within 8 px of a corner both edges move.
        /// </summary>
        private void SetResizingEdges()
        {
            Point p = PointToClient(Cursor.Position);
            bool left = p.X < c_border_corner_grip;
            bool right = p.X >= ClientSize.Width - c_border_corner_grip;
            bool top = p.Y < c_border_corner_grip;
            bool bottom = p.Y >= ClientSize.Height - c_border_corner_grip;

            resizing_left_top_border = left && top;
            resizing_right_top_border = right && top;
            resizing_left_bottom_border = left && bottom;
            resizing_right_bottom_border = right && bottom;
            resizing_top_border = top && !left && !right;
            resizing_bottom_border = bottom && !left && !right;
            resizing_left_border = left && !top && !bottom;
            resizing_right_border = right && !top && !bottom;
        }

        private bool IsResizing()
        {
            return resizing_left_top_border || resizing_top_border || resizing_right_top_border || resizing_left_border ||
                   resizing_right_border || resizing_left_bottom_border || resizing_bottom_border || resizing_right_bottom_border;
        }

        private Cursor GetResizingCursor()
        {
            if (resizing_left_top_border || resizing_right_bottom_border)
                return Cursors.SizeNWSE;
            if (resizing_right_top_border || resizing_left_bottom_border)
                return Cursors.SizeNESW;
            if (resizing_left_border || resizing_right_border)
                return Cursors.SizeWE;
            if (resizing_top_border || resizing_bottom_border)
                return Cursors.SizeNS;
            return Cursors.Default;
        }

        private void ClearResizingEdges()
        {
            resizing_left_top_border = false;
            resizing_top_border = false;
            resizing_right_top_border = false;
            resizing_left_border = false;
            resizing_right_border = false;
            resizing_left_bottom_border = false;
            resizing_bottom_border = false;
            resizing_right_bottom_border = false;
        }

        // Simple UI keeps its fixed size, and a maximized window is not resized by its borders.
        private void OnBorderMouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && !m_is_simple_UI && WindowState == FormWindowState.Normal)
            {
                SetResizingEdges();
                m_drag_start_cursor = Cursor.Position;
                m_drag_start_bounds = Bounds;
                Cursor.Current = GetResizingCursor();
            }
        }

        private void OnBorderMouseMove(object sender, MouseEventArgs e)
        {
            if (!IsResizing())
            {
                // Hover: the cursor shows the edge under it. Cursor.Current, because the form's own
                // Cursor would pass on to every child control.
                if (!m_is_simple_UI && WindowState == FormWindowState.Normal)
                {
                    SetResizingEdges();
                    Cursor.Current = GetResizingCursor();
                    ClearResizingEdges();
                }
                return;
            }

            Cursor.Current = GetResizingCursor();
            int dx = Cursor.Position.X - m_drag_start_cursor.X;
            int dy = Cursor.Position.Y - m_drag_start_cursor.Y;
            Rectangle r = m_drag_start_bounds;
            int left = r.Left, top = r.Top, right = r.Right, bottom = r.Bottom;
            if (resizing_left_border || resizing_left_top_border || resizing_left_bottom_border)
                left = Math.Min(r.Left + dx, r.Right - MinimumSize.Width);
            if (resizing_right_border || resizing_right_top_border || resizing_right_bottom_border)
                right = Math.Max(r.Right + dx, r.Left + MinimumSize.Width);
            if (resizing_top_border || resizing_left_top_border || resizing_right_top_border)
                top = Math.Min(r.Top + dy, r.Bottom - MinimumSize.Height);
            if (resizing_bottom_border || resizing_left_bottom_border || resizing_right_bottom_border)
                bottom = Math.Max(r.Bottom + dy, r.Top + MinimumSize.Height);
            Bounds = Rectangle.FromLTRB(left, top, right, bottom);
        }

        private void OnBorderMouseUp(object sender, MouseEventArgs e)
        {
            ClearResizingEdges();
        }

        /// <summary>
        /// With the system tray on, a user's close hides the window to the tray (minimized first, so
        /// the owned navigator goes with it and RestoreFormVC brings both back). Otherwise, and
        /// after the tray's Exit, the settings are saved and the camera disconnected.
        /// </summary>
        private void FormVC_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_enable_system_tray && !m_true_exit && e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                DebugPrint("Hide to system tray.");
                WindowState = FormWindowState.Minimized;
                Hide();
                return;
            }

            DebugPrint("Exit.");
            // A search still running stops instead of posting to the closed window.
            System.Threading.Interlocked.Increment(ref m_connect_id);
            SaveSettings();
            IVCCoreService_inst.DisconnectCamera();
        }

        #endregion

        #region Fonts, images, tips

        private void ChangeFormsFont(string font_name)
        {
            this.Font = new Font(font_name, this.Font.Size, this.Font.Style, this.Font.Unit);
            ChangeControlsFont(this.Controls, font_name);
            // The context menus are not among the form's controls.
            foreach (ContextMenuStrip menu in new ContextMenuStrip[] { rectContextMenu, globalContextMenu, trayContextMenu })
            {
                menu.Font = new Font(font_name, menu.Font.Size, menu.Font.Style, menu.Font.Unit);
            }
        }

        private void ChangeControlsFont(Control.ControlCollection controls, string font_name)
        {
            foreach (Control control in controls)
            {
                control.Font = new Font(font_name, control.Font.Size, control.Font.Style, control.Font.Unit);
                ChangeControlsFont(control.Controls, font_name);
            }
        }

        /// <summary>
        /// The largest size from max_size down to min_size at which text fits container_width. If
        /// none fits, the min_size font when smallest_on_fail, else the original.
        /// </summary>
        private Font GetAdjustedFont(Graphics g, string text, Font original, int container_width, int max_size, int min_size, bool smallest_on_fail)
        {
            for (int size = max_size; size >= min_size; size--)
            {
                Font font = new Font(original.FontFamily, size, original.Style);
                if (g.MeasureString(text, font).Width <= container_width)
                {
                    return font;
                }
                font.Dispose();
            }
            return smallest_on_fail ? new Font(original.FontFamily, min_size, original.Style) : original;
        }

        /// <summary>
        /// A copy of image drawn with the given alpha (0 transparent .. 1 opaque).
        /// </summary>
        private Image SetImageOpacity(Image image, float opacity)
        {
            Bitmap bmp = new Bitmap(image.Width, image.Height);
            using (Graphics g = Graphics.FromImage(bmp))
            using (ImageAttributes attributes = new ImageAttributes())
            {
                ColorMatrix matrix = new ColorMatrix();
                matrix.Matrix33 = opacity;
                attributes.SetColorMatrix(matrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
                g.DrawImage(image, new Rectangle(0, 0, bmp.Width, bmp.Height), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attributes);
            }
            return bmp;
        }

        private void AddButtonTips()
        {
            m_ToolTip.SetToolTip(buttonComposeMode, m_is_group_compose_mode_enabled ? m_localized_strings.tips_group_compose_mode : m_localized_strings.tips_grid_compose_mode);
            m_ToolTip.SetToolTip(buttonFocusMode, m_localized_strings.tips_focus_manual_mode);
            m_ToolTip.SetToolTip(buttonDisplayModeBodyfit, m_localized_strings.tips_focus_body_fit_mode);
            m_ToolTip.SetToolTip(buttonDisplayModeAudiofit, m_localized_strings.tips_focus_audio_fit_mode);
            m_ToolTip.SetToolTip(buttonGridMode, m_localized_strings.tips_grid_mode);
            m_ToolTip.SetToolTip(buttonPipMode, m_localized_strings.tips_presentation_mode);
            m_ToolTip.SetToolTip(buttonSpeakerMode, m_localized_strings.tips_speaker_mode);
            m_ToolTip.SetToolTip(buttonTopdownMode, m_localized_strings.tips_topdown_mode);
            m_ToolTip.SetToolTip(button360Mode, m_localized_strings.tips_360_mode);
            m_ToolTip.SetToolTip(pictureBoxSimpleUI, m_is_simple_UI ? m_localized_strings.tips_to_general_ui : m_localized_strings.tips_to_simple_ui);
        }

        /// <summary>
        /// Without the auto flicker choice, 50 Hz and 60 Hz move one place left into its slot.
        /// </summary>
        private void HideAutoFlickerButton()
        {
            int step = button50HZ.Location.X - buttonAuto.Location.X;
            buttonAuto.Hide();
            button50HZ.Location = new Point(button50HZ.Location.X - step, button50HZ.Location.Y);
            button60HZ.Location = new Point(button60HZ.Location.X - step, button60HZ.Location.Y);
        }

        private void FoldBasePosition(object sender, EventArgs e)
        {
            OnMouseLeaveBase(sender, e);
            m_fold_base_button_timer.Stop();
        }

        #endregion
    }
}
