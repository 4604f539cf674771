/*
 * Part of the main form that connects the video core service (IVCCoreService_inst) to the window's
 * controls. Paint and resize events of the main display window and the edit sub window go straight
 * to the core. Mouse events are dropped until InitFocusModeParam marks the first frame as arrived.
 * InitFocusModeParam converts the stored normalized focus and presenter rects to pixel rects of
 * the actual video size, reshapes them to 16:9, keeps them inside the frame, and queues UI updates
 * on the form's thread with BeginInvoke. A right click on the sub window records the hit rect in
 * the found_rect_* fields, and the rect context menu handlers later act on that recorded rect.
 */
using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using System.Net;
using System.Windows.Forms;
using System.Web;
using Newtonsoft.Json.Linq;
using AlphaBlendTextBox;
using MACTrackBarLib;
using System.Media;
using ComboBoxCtrl;
using System.IO.Compression;
using Newtonsoft.Json;
using System.Diagnostics.Eventing.Reader;
using Zeroconf;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;
using System.Windows.Forms.VisualStyles;
using RoundedButton;
using Microsoft.Win32;
using static System.Net.WebRequestMethods;
using System.Reflection.Emit;
using static System.Net.Mime.MediaTypeNames;

namespace DalteLio
{
    public partial class DalteLio : Form
    {
        #region global_var_define

        // Delegate define
        public delegate void delegate_();
        public delegate void delegate_with_long(long value);
        public delegate void delegate_with_float(float value);
        public delegate void delegate_with_bool(bool enable);
        private delegate void delegate_with_int_val(int value);
        public delegate void delegate_with_two_int_val(int value1, int value2);

        #endregion

        #region build_main_ui
        private static int m_general_UI_main_panel_width = 0;
        private static int m_general_UI_option_panel_width = 0;
        private static int m_general_UI_width = 0;
        private static int m_general_UI_height = 0;
        private static int m_display_mode_button_startpos_x = 30;
        private static int m_display_mode_button_startpos_y = 15;
        private static int m_display_mode_button_startpos_x_simple = 5;
        private static int m_display_mode_button_startpos_y_simple = 14;
        private static bool m_is_group_compose_mode_enabled = false;
        private static string base_pos_string = "Edit base position";
        private static bool m_is_panel_tool_visible = false;
        private static bool m_is_panel_effect_visible = false;
        private static int panelMainUpper_height = 0;
        private static int panelMainLower_height = 0;
        private static bool resizing_left_top_border = false;
        private static bool resizing_top_border = false;
        private static bool resizing_right_top_border = false;
        private static bool resizing_left_border = false;
        private static bool resizing_right_border = false;
        private static bool resizing_left_bottom_border = false;
        private static bool resizing_bottom_border = false;
        private static bool resizing_right_bottom_border = false;
        private static int m_current_simple_display_mode_group = 1;
        private static int m_main_UI_displaymode_count = 0;
        #endregion

        #region global_parameters

        // Visual States
        private static int m_currentDisplaymode = -1;
        private static int m_currentFlickerSetting = 0;
        private static int m_previousFlickerSetting = 0;

        // Render window
        private static int m_render_video_width = 996;
        private static int m_render_video_height = 503;
        private static bool m_enable_mirror = false;
        // Camera's hw status
        private static bool m_connected_to_LAN = false;
        private static string m_lan_camera_ip = "";

        // Camera's video resolution
        private static int m_actual_width = 0;
        private static int m_actual_height = 0;

        // Device capability (Beamforming)
        private static bool m_beamforming_available = false;
        private static bool m_true_exit = false;

        // app parameters
        private static bool m_enable_speaker_mode = false; // workaround for enable/disable speaker mode. disabled by default
        private static bool m_enable_single_speaker_mode = false; // workaround for enable/disable single speaker mode. disabled by default
        private static bool m_is_single_speaker_mode = false;

        // Advanced settings
        private static bool m_show_advanced_setting = false;

        // Preset
        private static int m_preset_custom_id = 0;
        private static int m_previous_preset_id = 0;
        private static bool m_check_preset_name = true;
        private static bool m_apply_custom_value = true;

        // Exit
        private static bool m_enable_system_tray = false;

        // Others
        private static bool m_rect_transforming = false;
        private static bool m_auto_detect_enabled = false;
        private static bool m_auto_detect_tracking_enabled = false;
        private static bool m_enter_edit_base_mode = false;
        private static bool m_is_manual_focus_mode = false;

        // FOV (360 divice & Devices which support manually FOV change)
        private static bool m_is_360_fov = false;
        private static bool m_is_vfov_adjustable = true;

        // Video ratio
        private static float m_video_ratio = 0.25f;

        // context menu y value related
        private static int m_context_menu_offset = 0;

        // FOV
        private static int m_pre_FOV_setting = (int)FOV_LEVEL.FOV_IDX_2;
        private static int m_current_FOV_setting = (int)FOV_LEVEL.FOV_IDX_2;
        private static int m_FOV1_value = 0;
        private static int m_FOV2_value = -256;
        private static int m_FOV3_value = 256;
        private static int m_current_base_position_offset = 0;

        // Simple UI
        private static bool m_is_simple_UI = false;

        // first frame arrival
        private static bool m_first_frame_arrived = false;

        // Animation
        private static int m_NotifyAnimation_idx = 0;
        private static int m_auto_detect_light_times = 9;
        private static int m_auto_detect_face_scan_idx = 0;

        // Other global string
        private static string camera_fw_version = "";
        private static string camera_vid = "";
        private static string camera_pid = "";
        private static string customer_name = "";
        private static bool m_use_camera_gamma = true;
        private static int roi_min = 0;
        private static int roi_max = 0;
        private static int beamforming_ms = 0;
        private static int speaker_ms = 0;
        private static int min_rect_side_length = 0;
        private static int max_detect_rect_side_length = 0;
        private static int auto_fit_rect_width_pixels = 0;
        private static int beamforming_tolerance = 0;
        private static int detect_interval = 0;
        private static float detect_conf_threshold = 0f;
        private static float detect_overlap_ratio = 0f;
        private static int detect_remove_threshold = 0;
        private static float max_stretch_ratio = 0f;
        private static int track_type = 0;
        private static int doa_pull_source = 0;
        private static int doa_offset = 0;
        private static bool grid_mode_roi_merge = true;
        private static bool flip_doa = false;
        private static bool track_all = false;
        private static bool enable_statistics_voa = false;
        private static bool hide_powered_by = true;
        private static bool hide_update = true;
        private static bool auto_download_update = true;
        private static bool show_manual_tab = true;
        private static int statistics_voa_threshold = 3;
        private static float face_enalrge_ratio = 0f;
        private static int transition_frame_count = 0;
        private static float video_pan_weight = 0f;
        private static bool always_trans_speaker_mode = false;
        private static bool m_new_detect_layout = false;
        private static bool m_new_detect_layout_button_enable = false;
        private static bool m_mouse_enter_new_detect = false;
        private static bool m_mouse_enter_new_tracking = false;
        private static float min_src_height_scale = 0f;
        private static int presenter_mode_presenter_size = 1;
        private static int m_enabled_display_mode_max_group = 0;
        private static int m_qos_level = 3;
        private static bool m_render_error_showed = false;
        private static bool m_force_enable_doa = false;
        private static bool m_force_disable_doa = false;
        /// <summary>
        /// These three fields are filled by the right-click hit test and read later by the rect
        /// context menu handlers, so each menu action applies to the rect picked by the most recent
        /// right click (or the most recent StartTransform).
        /// </summary>
        private static bool found_rect_is_tracked = false;
        private static bool found_rect_is_detect = false;
        private static int found_rect_idx = 0;

        public void RectsGotChanged()
        {
        }

        /// <summary>
        /// Chooses which animation delegate to queue on the form's thread. In speaker mode one,
        /// only the new detect layout with tracking off stops the face animation. In other modes
        /// the old layout starts the light animation, and the new layout with tracking off stops
        /// the face animation.
        /// </summary>
        public void OnAutoDetectDone()
        {
            if (m_currentDisplaymode == VIDEO_WINDOW_MODE.WINDOW_SPEAKER_MODE_ONE)
            {
                if (m_new_detect_layout == true)
                {
                    if (m_auto_detect_tracking_enabled == false)
                    {
                        BeginInvoke(delegate_stop_auto_detect_face_animation);
                    }
                }
            }
            else
            {
                if (m_new_detect_layout == false)
                {
                    BeginInvoke(delegate_start_auto_detect_light_animation);
                }
                else
                {
                    if (m_auto_detect_tracking_enabled == false)
                    {
                        BeginInvoke(delegate_stop_auto_detect_face_animation);
                    }
                }
            }
        }

        /// <summary>
        /// Called once video frames are available: records the first-frame flag, reads the actual
        /// video size, places the initial manual focus and presenter rects, reads device
        /// capabilities, and queues the UI updates that depend on them.
        /// </summary>
        public void InitFocusModeParam()
        {
            m_first_frame_arrived = true;

            IVCCoreService_inst.GetCurrentVideoWidthHeight(ref m_actual_width, ref m_actual_height);

            float x = 0, y = 0, width = 0, height = 0;
            int init_macro_focus_roi_x = 0, init_macro_focus_roi_y = 0, init_macro_focus_roi_width = 0, init_macro_focus_roi_height = 0;
            int init_x = 0, init_y = 0, init_width = 0, init_height = 0;
            // The rect comes back as fractions of the frame; e.g. on 1920x1080, x=0, y=0.6, w=0.5,
            // h=0.4 gives x=0, y=648, w=960, h=432.
            json_handler_inst.GetManualFocusRect(0, ref x, ref y, ref width, ref height);
            init_macro_focus_roi_x = (int)(x * m_actual_width);
            init_macro_focus_roi_y = (int)(y * m_actual_height);
            init_macro_focus_roi_width = (int)(width * m_actual_width);
            init_macro_focus_roi_height = (int)(height * m_actual_height);
            // Capping the height only affects the centre computed next, because the height is
            // recalculated from the width right after.
            if (init_macro_focus_roi_height >= m_actual_height)
            {
                init_macro_focus_roi_height = m_actual_height;
            }
            double center_temp_x, center_temp_y;
            center_temp_x = init_macro_focus_roi_x + 0.5 * init_macro_focus_roi_width;
            center_temp_y = init_macro_focus_roi_y + 0.5 * init_macro_focus_roi_height;
            // The width is kept and the height becomes 9/16 of it around the same centre;
            // continuing the example, the centre is (480, 864), the height becomes 540, x stays 0
            // and y becomes 594.
            init_macro_focus_roi_height = (int)(init_macro_focus_roi_width / 16.0 * 9);
            init_macro_focus_roi_x = (int)(center_temp_x - 0.5 * init_macro_focus_roi_width);
            init_macro_focus_roi_y = (int)(center_temp_y - 0.5 * init_macro_focus_roi_height);
            // Clamps shift the rect without resizing it; in the example y + height = 1134 exceeds
            // 1080, so y becomes 540. The right and bottom checks run after the left and top ones,
            // so they decide the position when the rect is larger than the frame.
            if (init_macro_focus_roi_x < 0)
            {
                init_macro_focus_roi_x = 0;
            }
            if ((init_macro_focus_roi_x + init_macro_focus_roi_width) > m_actual_width)
            {
                init_macro_focus_roi_x = m_actual_width - init_macro_focus_roi_width;
            }
            if (init_macro_focus_roi_y < 0)
            {
                init_macro_focus_roi_y = 0;
            }
            if ((init_macro_focus_roi_y + init_macro_focus_roi_height) > m_actual_height)
            {
                init_macro_focus_roi_y = m_actual_height - init_macro_focus_roi_height;
            }
            IVCCoreService_inst.SetManualFocusRectInitPlace(init_macro_focus_roi_x, init_macro_focus_roi_y, init_macro_focus_roi_width, init_macro_focus_roi_height);

            // Reuses the x, y, width and height locals, which GetPresentRect overwrites, and
            // applies the same 16:9 reshape and clamping to the presenter rect.
            json_handler_inst.GetPresentRect(0, ref x, ref y, ref width, ref height);
            init_x = (int)(x * m_actual_width);
            init_y = (int)(y * m_actual_height);
            init_width = (int)(width * m_actual_width);
            init_height = (int)(height * m_actual_height);
            if (init_height >= m_actual_height)
            {
                init_height = m_actual_height;
            }
            double center_temp_x2, center_temp_y2;
            center_temp_x2 = init_x + 0.5 * init_width;
            center_temp_y2 = init_y + 0.5 * init_height;
            init_height = (int)(init_width / 16.0 * 9);
            init_x = (int)(center_temp_x2 - 0.5 * init_width);
            init_y = (int)(center_temp_y2 - 0.5 * init_height);
            if (init_x < 0)
            {
                init_x = 0;
            }
            if ((init_x + init_width) > m_actual_width)
            {
                init_x = m_actual_width - init_width;
            }
            if (init_y < 0)
            {
                init_y = 0;
            }
            if ((init_y + init_height) > m_actual_height)
            {
                init_y = m_actual_height - init_height;
            }
            IVCCoreService_inst.SetPresentRectInitPlace(init_x, init_y, init_width, init_height);

            // A 360 device gets the base position button; other devices get the FOV button only
            // when their vertical FOV is adjustable, and otherwise neither button.
            m_is_360_fov = IVCCoreService_inst.GetIs360FOV();

            // The force-enable flag takes priority over the force-disable flag; the device is
            // asked only when neither is set.
            if (m_force_enable_doa == true)
            {
                m_beamforming_available = true;
            }
            else if (m_force_disable_doa == true)
            {
                m_beamforming_available = false;
            }
            else
            {
                m_beamforming_available = IVCCoreService_inst.IsBeamformingAvailable();
            }
            m_is_vfov_adjustable = IVCCoreService_inst.GetIsVerticalFOVAdjustable();

            if (m_is_360_fov == true)
            {
                DebugPrint("call delegate_show_base_position_button");
                BeginInvoke(delegate_show_base_position_button);
            }
            else
            {
                if (m_is_vfov_adjustable == true)
                {
                    DebugPrint("call delegate_show_fov_button_for_180");
                    BeginInvoke(delegate_show_fov_button_for_180);
                }
            }

            // Beamforming is switched on in the core when available and is never switched off
            // here.
            if (m_beamforming_available == true)
            {
                IVCCoreService_inst.EnableBeamforming(true);
            }

            // BeginInvoke posts these four calls to the form's message queue without waiting, so
            // they run on the UI thread in this order after the current message is handled.
            BeginInvoke(delegate_show_edit_video_window);
            BeginInvoke(delegate_update_display_mode);
            BeginInvoke(delegate_set_init_display_mode);
            BeginInvoke(delegate_default_large_navigator);
        }

        public void OnUVCCameraErrorOccur()
        {
            BeginInvoke(delegate_UVCEntry, 0x04);
        }

        /// <summary>
        /// A running device switches the form to the simple UI, and a stopped one switches it back;
        /// both changes are queued on the form's thread.
        /// </summary>
        public void ChangeUIStateWithHWStatus(bool running)
        {
            if (running == true)
            {
                DebugPrint("EnterSimpleUI");
                BeginInvoke(delegate_enter_simple_UI);
            }
            else
            {
                DebugPrint("LeaveSimpleUI");
                BeginInvoke(delegate_leave_simple_UI);
            }
        }

        /// <summary>
        /// Paint and resize are forwarded even before the first frame; only mouse input is gated.
        /// </summary>
        public void OnMainWindowPaint()
        {
            IVCCoreService_inst.DisplayWindowRepaint();
        }
        public void OnMainWindowResize()
        {
            IVCCoreService_inst.DisplayWindowResize();
        }
        /// <summary>
        /// Dropping input before the first frame keeps the core from receiving clicks before
        /// InitFocusModeParam has set up the video size and initial rects.
        /// </summary>
        public void OnMainWindowMouseLDown(int x, int y)
        {
            if (m_first_frame_arrived == false)
            {
                return;
            }
            IVCCoreService_inst.DisplayWindowMouseLDown(x, y);
        }
        public void OnMainWindowMouseMove(int x, int y)
        {
            if (m_first_frame_arrived == false)
            {
                return;
            }
            IVCCoreService_inst.DisplayWindowMouseMove(x, y);
        }
        public void OnMainWindowMouseLUp(int x, int y)
        {
            if (m_first_frame_arrived == false)
            {
                return;
            }
            IVCCoreService_inst.DisplayWindowMouseLUp(x, y);
        }
        /// <summary>
        /// The main window's right click only opens the global menu; panelMain's top is added to y
        /// so the menu, placed relative to the form, appears at the click inside the panel.
        /// </summary>
        public void OnMainWindowMouseRDown(int x, int y)
        {
            if (m_first_frame_arrived == false)
            {
                return;
            }

            int posy = this.panelMain.Location.Y;

            globalContextMenu.Show(this, new Point(x, y + posy));
        }

        public void OnSubWindowPaint()
        {
            IVCCoreService_inst.EditWindowRepaint();
        }
        public void OnSubWindowResize()
        {
            IVCCoreService_inst.EditWindowResize();
        }
        public void OnSubWindowMouseLDown(int x, int y)
        {
            if (m_first_frame_arrived == false)
            {
                return;
            }

            IVCCoreService_inst.EditWindowMouseLDown(x, y);
        }
        public void OnSubWindowMouseMove(int x, int y)
        {
            if (m_first_frame_arrived == false)
            {
                return;
            }

            IVCCoreService_inst.EditWindowMouseMove(x, y);
        }
        public void OnSubWindowMouseLUp(int x, int y)
        {
            if (m_first_frame_arrived == false)
            {
                return;
            }

            IVCCoreService_inst.EditWindowMouseLUp(x, y);
        }
        /// <summary>
        /// With to_find false no hit test runs, so rect_found stays false and the global menu path
        /// is taken, ending any transform in progress.
        /// </summary>
        public void OnSubWindowMouseRDown(int x, int y, bool to_find)
        {
            if (m_first_frame_arrived == false)
            {
                return;
            }

            bool rect_found = false;
            bool the_rect_is_pinned = false;
            int posy = y + m_context_menu_offset;

            if (to_find == true)
            {
                // The found_rect_* fields are updated here and used later by the menu handlers
                // after this method returns.
                rect_found = FindRectOnSubWindow(x, y, ref found_rect_is_tracked, ref found_rect_is_detect, ref found_rect_idx);
            }

            if (rect_found == true)
            {
                // Any transform in progress is ended first; a new transform starts only for an
                // untracked rect, which matches the Transform item being disabled for tracked
                // rects below.
                EndTransformRect();
                if (found_rect_is_tracked == false)
                {
                    StartTransformRect(found_rect_is_tracked, found_rect_idx);
                    m_WindowCreator.SetEditingMode((int)EditingMode.EditingMode_Rect_Transform, m_is_360_fov);
                }

                the_rect_is_pinned = IVCCoreService_inst.IsRectPinned(found_rect_idx);

                // In edit-base mode no rect menu is shown, although an untracked rect has already
                // been put into transform mode above.
                if (m_enter_edit_base_mode == false)
                {
                    // Auto tracking and Delete are hidden for a rect that is both detected and
                    // tracked while auto detect tracking is on; e.g. any rect that is not tracked
                    // always shows them.
                    if (m_auto_detect_tracking_enabled == true && found_rect_is_detect == true && found_rect_is_tracked == true)
                    {
                        autoTrackingToolStripMenuItem.Visible = false;
                        deleteToolStripMenuItem.Visible = false;
                    }
                    else
                    {
                        autoTrackingToolStripMenuItem.Visible = true;
                        deleteToolStripMenuItem.Visible = true;
                    }

                    // Init state of 'Auto tracking'
                    if (found_rect_is_tracked == true)
                    {
                        autoTrackingToolStripMenuItem.Image = m_resource_loader.icon_checkbox_on;
                        transformToolStripMenuItem.Enabled = false;
                    }
                    else
                    {
                        autoTrackingToolStripMenuItem.Image = m_resource_loader.icon_checkbox_off;
                        transformToolStripMenuItem.Enabled = true;
                    }

                    // State of 'Pin'
                    if (the_rect_is_pinned == true)
                    {
                        pinToolStripMenuItem.Image = m_resource_loader.icon_checkbox_on;
                    }
                    else
                    {
                        pinToolStripMenuItem.Image = m_resource_loader.icon_checkbox_off;
                    }

                    rectContextMenu.Show(this, new Point(x, posy));
                }
            }
            else
            {
                // Clean current 'Transform' first
                if (m_WindowCreator.GetEditngMode() == (int)EditingMode.EditingMode_Rect_Transform)
                {
                    EndTransformRect();
                    m_WindowCreator.SetEditingMode((int)EditingMode.EditingMode_Normal, m_is_360_fov);
                }
                globalContextMenu.Show(this, new Point(x, posy));
            }
        }

        /// <summary>
        /// Returns false before the first frame and in the two top view modes, so right clicks
        /// there always go to the global menu; otherwise the core hit test fills the ref values.
        /// </summary>
        public bool FindRectOnSubWindow(int x, int y, ref bool is_tracked, ref bool is_detect, ref int rect_idx)
        {
            if (m_first_frame_arrived == false)
            {
                return false;
            }

            if (m_currentDisplaymode == VIDEO_WINDOW_MODE.WINDOW_IMAGE_CORRECTION_TOP_VIEW ||
                m_currentDisplaymode == VIDEO_WINDOW_MODE.WINDOW_PANORAMA_TOP_VIEW)
            {
                return false;
            }

            return IVCCoreService_inst.EditWindowMouseRDown(x, y, ref is_tracked, ref is_detect, ref rect_idx);
        }

        /// <summary>
        /// Stores rect_id in found_rect_idx so later Pin or Delete actions target this rect, but
        /// leaves found_rect_is_tracked as it was.
        /// </summary>
        public void StartTransform(bool is_tracking, int rect_id)
        {
            found_rect_idx = rect_id;
            EndTransformRect();
            StartTransformRect(is_tracking, rect_id);
            m_WindowCreator.SetEditingMode((int)EditingMode.EditingMode_Rect_Transform, m_is_360_fov);
        }
        #endregion

        #region button events
        /// <summary>
        /// Ends transform mode before changing tracking, then passes the tracked flag recorded at
        /// the right click together with the rect index.
        /// </summary>
        private void autoTrackingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Clean current 'Transform' first
            if (m_WindowCreator.GetEditngMode() == (int)EditingMode.EditingMode_Rect_Transform)
            {
                EndTransformRect();
                m_WindowCreator.SetEditingMode((int)EditingMode.EditingMode_Normal, m_is_360_fov);
            }

            ChangeRectTrackingProp(found_rect_is_tracked, found_rect_idx);
        }

        /// <summary>
        /// Acts on the rect index recorded by the last right click or StartTransform.
        /// </summary>
        private void pinToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PinRect(found_rect_idx);
        }

        private void transformToolStripMenuItem_Click(object sender, EventArgs e)
        {
            StartTransform(found_rect_is_tracked, found_rect_idx);
        }

        /// <summary>
        /// Transform mode is ended before deleting, so the editing mode is not left on a rect that
        /// was removed.
        /// </summary>
        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Clean current 'Transform' first
            if (m_WindowCreator.GetEditngMode() == (int)EditingMode.EditingMode_Rect_Transform)
            {
                EndTransformRect();
                m_WindowCreator.SetEditingMode((int)EditingMode.EditingMode_Normal, m_is_360_fov);
            }

            DeleteRect(found_rect_is_tracked, found_rect_idx);
        }

        //Auto Detect
        private void detectBodyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The old layout calls DetectBody directly; the new layout goes through the same
            // handler as the Auto detect button.
            if (m_new_detect_layout == false)
            {
                DetectBody();
            }
            else
            {
                roundedButtonAutoDetect_Click(sender, e);
            }
        }


        /// <summary>
        /// Reuses the button's click handler, then colours the button from the resulting tracking
        /// state: the accent colour when on, grey when off.
        /// </summary>
        private void autoTrackingToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            roundedButtonAutoTracking_Click(sender, e);
            if (m_auto_detect_tracking_enabled == true)
            {
                roundedButtonAutoTracking.FlatAppearance.BorderColor = m_button_color;
                roundedButtonAutoTracking.ForeColor = m_button_color;
            }
            else
            {
                roundedButtonAutoTracking.FlatAppearance.BorderColor = Color.FromArgb(180, 180, 180);
                roundedButtonAutoTracking.ForeColor = Color.FromArgb(216, 216, 216);
            }
        }

        private void removeAllROIsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ClearAllRects();
        }
        #endregion
        #region class method
        /// <summary>
        /// These wrappers pass straight to the core service and take the tracked flag and index
        /// from the caller, which are the found_rect_* values in the menu handlers.
        /// </summary>
        public void ChangeRectTrackingProp(bool is_tracked, int idx)
        {
            IVCCoreService_inst.ChangeRectTracked(is_tracked, idx);
        }

        public void PinRect(int idx)
        {
            IVCCoreService_inst.PinRect(idx);
        }

        public void DeleteRect(bool is_tracked, int idx)
        {
            IVCCoreService_inst.RemoveRect(is_tracked, idx);
        }

        public void ClearAllRects()
        {
            IVCCoreService_inst.ClearAllRects();

        }

        #endregion

        public bool IsPIPModePresenter(int idx)
        {
            return IVCCoreService_inst.IsRectFocusedInPIPMode(idx);
        }
    }
}
