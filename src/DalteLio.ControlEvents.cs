/*
 * Event handlers and callbacks for the main form: camera discovery clicks, the image-quality
 * presets and sliders, flicker and EV, the FOV buttons, base-position editing, menu and tray
 * actions, and the rect exchange with IVCCoreService_inst. EV and gamma changes take one of two
 * routes. The value is queued under m_monitor into m_ev_queued_value or m_gamma_queued_value, or
 * it is handed to a separate thread or straight to the service. Base-position editing starts at
 * the edit button and ends in OK or Cancel; m_pre_FOV_setting and m_current_base_position_offset
 * hold the committed state that Cancel restores. Rect editing follows StartTransformRect, then
 * Get/SetTransformingRect, then EndTransformRect.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Net.Http;
using System.Runtime.InteropServices;
using System.Security.Policy;
using System.Threading;
using System.Windows.Forms;

using GARectHandler;
using Microsoft.Win32;
using System.Runtime.InteropServices.ComTypes;
using Newtonsoft.Json.Linq;

namespace DalteLio {
    public partial class DalteLio : Form {
        #region Event Callbacks

        //Change focus rect after select mdns name
        private void MouseClickMDNSText(object sender, EventArgs e)
        {
            // The sender is the clicked label, and its text is the discovered device name used for
            // the IP lookup.
            Label lb = (Label) sender;
            // The IP goes into a field before the thread starts, because the LANEntry_connect
            // entry point takes no argument.
            m_lan_camera_ip = m_camera_finder.GetIPByName(lb.Text);
            Thread t_connect = new Thread(LANEntry_connect);
            t_connect.Start();
        }

        //Reset IQ Bars
        private void ResetIQ()
        {
            // Each of the three IQ controls is reset the same way: text box, track bar and backing
            // field go to 0, and the service gets a disabled setting. With 0 the gamma ratio works
            // out to 1.0 and the light ratio to 0.
            alphaBlendTextBoxGamma.Text = "0";
            trackBarGamma.Value = 0;
            m_gamma_value = 0;
            float gamma_ratio = (float)(1 - m_gamma_value / 100.0);
            IVCCoreService_inst.SetGammaRatio(false, gamma_ratio);
            alphaBlendTextBoxLighting.Text = "0";
            trackBarLighting.Value = 0;
            m_lighting_value = 0;
            float light_ratio = m_lighting_value / 100f;
            IVCCoreService_inst.SetLightRatio(false, light_ratio);
            alphaBlendTextBox3DNR.Text = "0";
            trackBar3DNR.Value = 0;
            m_denoise_value = 0;
            IVCCoreService_inst.SetDenoiseLevel(false, m_denoise_value);
        }


        //Reset focus/flicker/EV to default
        private void ResetCameraSetting()
        {
            // Highlights the Auto button and greys out the 50Hz and 60Hz buttons, matching flicker
            // setting 0, which is pushed to the device first.
            buttonAuto.ForeColor = m_button_color;
            buttonAuto.FlatAppearance.BorderColor = m_button_color;
            m_currentFlickerSetting = 0;
            set_powerline_level_to_device();
            button50HZ.FlatAppearance.BorderColor = Color.FromArgb(216, 216, 216);
            button50HZ.ForeColor = Color.FromArgb(216, 216, 216);
            button60HZ.FlatAppearance.BorderColor = Color.FromArgb(216, 216, 216);
            button60HZ.ForeColor = Color.FromArgb(216, 216, 216);


            // EV is reset to 0. The field holds EV times 100 as an integer, so 0 becomes 0.00 in
            // the text box.
            m_EV_value = 0;
            float ev_value = m_EV_value / 100f;
            string ev_pendingValueString = ev_value.ToString("0.00");
            // Without a LAN connection the value is queued under m_monitor for whatever drains
            // m_ev_queued_value. With LAN, network_send_EV_value runs on its own thread, so this
            // call returns right away.
            if (!m_connected_to_LAN)
            {
                lock (m_monitor)
                {
                    m_ev_queued_value.Enqueue(ev_value);
                }
            }
            else
            {
                Thread send_ev_handle = new Thread(network_send_EV_value);
                send_ev_handle.Start();
            }
            alphaBlendTextBoxEV.Text = ev_pendingValueString;
            trackBarEV.Value = m_EV_value;
        }
       
        private void OnMouseEnterGridNumButtons(object sender, EventArgs e)
        {
            Button btn = (Button)sender;
            // Hover colour for the grid-number buttons; the sender is cast directly, so this
            // handler must only be wired to Button controls.
            btn.BackColor = Color.FromArgb(39, 40, 45);
        }



        //When trackbar value chage, call this function to get offset with respect to camera view
        public void OnEditBasePositionValueChanged(int offset,ref int rect_offset)
        {
            //rect_offset is used to adjust offsetY else offsetY does not change
            //update new offset into service
            float ratio = (float)(m_actual_width * m_video_ratio * (1.0 / m_video_ratio)) / panelMainMiddle.Width;
            // The multiplication and division by m_video_ratio cancel, so the ratio is camera
            // frame width over panel width. Example: 3840 / 960 = 4, so a trackbar offset of 10
            // becomes 40 when mirrored and -40 otherwise.
            if (m_enable_mirror)
            {
                offset = (int)(offset * ratio);//convert offset to camera's scale
            }
            else
            {
                offset = (int)(-offset * ratio);//convert offset to camera's scale
            }
            // The converted offset goes back to the caller through rect_offset and to the service,
            // so both use the same camera-scale value.
            rect_offset = offset;
            IVCCoreService_inst.SetNewBasePositionOffset(offset);
        }

        /// <summary>
        /// Set Rect to C#GARH
        /// </summary>
        public void GetFocusModeManualRect(ref int x, ref int y, ref int width, ref int height)
        {
            // Pure pass-through: the service fills the four values in camera pixel coordinates.
            IVCCoreService_inst.GetFocusModeManualRect(ref x, ref y, ref width, ref height);
        }

        /// <summary>
        /// Get Rect from C#GARH
        /// Rects can be changed by do some user-interaction(Stitching, dragging, resizing)
        /// Then Get Rects from C#GARH  
        /// </summary>
        public void SetFocusModeManualRect(int x, int y, int width, int height)
        {
            // Clips the rect so it ends inside the camera frame. Example: frame width 1920, x
            // 1800, width 200 gives width 120. The clipped rect is what the service receives.
            if (x + width > m_actual_width)
            {
                width = m_actual_width - x;
            }
            if (y + height > m_actual_height)
            {
                height = m_actual_height - y;
            }
            IVCCoreService_inst.SetFocusModeManualRect(x, y, width, height);
            float x_normalized = 0;
            float y_normalized = 0;
            float width_normalized = 0;
            float height_normalized = 0;
            // Normalises to 0..1 by frame size so the stored rect does not depend on resolution.
            // Example: x 960 on a 1920-wide frame gives 0.5.
            x_normalized = (float)x / m_actual_width;
            y_normalized = (float)y / m_actual_height;
            width_normalized = (float)width / m_actual_width;
            height_normalized = (float)height / m_actual_height;

            // Values above 1 are capped at 1, which covers x or y past the frame edge. Negative
            // values are not changed.
            if (x_normalized > 1.0f)
            {
                x_normalized = 1.0f;
            }
            if (y_normalized > 1.0f)
            {
                y_normalized = 1.0f;
            }
            if (width_normalized > 1.0f)
            {
                width_normalized = 1.0f;
            }
            if (height_normalized > 1.0f)
            {
                height_normalized = 1.0f;
            }

            // The rect is saved through json_handler_inst only in display modes 1 and 5, as the
            // manual focus rect or the present rect. In every other mode only the service is
            // updated.
            if (m_currentDisplaymode == 1)
            {
                json_handler_inst.SetManualFocusRect(0, x_normalized, y_normalized, width_normalized, height_normalized);
            }
            else if (m_currentDisplaymode == 5) 
            {
                json_handler_inst.SetPresentRect(0, x_normalized, y_normalized, width_normalized, height_normalized);
            }
        }

        /// <summary>
        /// Get IconBoxRect from C#GARH
        /// </summary>
        public void GetViewMoveIconRect(ref int x, ref int y, ref int width,ref int height)
        {
            // Pass-through that fills the icon box rect from the service.
            IVCCoreService_inst.GetViewMoveIconRect(ref x, ref y, ref width, ref height);
        }

        /// <summary>
        /// Set crop y_offset for 180 app video output
        /// </summary>
        public void Set180CropYoffset(int y)
        {
            // Forwards the vertical crop offset unchanged to the service.
            IVCCoreService_inst.Set180VideoHeightOffset(y);
        }


        /// <summary>
        /// This is used to tell studio_core_service that we are going to start transforming rect(access rects directly from C#GAHR).
        /// This will disable drawing within studio_core_services and motion_tracking
        /// </summary>
        public bool StartTransformRect(bool is_tracked, int idx)
        {
            // The local flag is set before the service call, so it is already true even if the
            // service returns false.
            m_rect_transforming = true;
            // Returns the service's answer on whether a transform could start for that rect;
            // callers should check it before using Get/SetTransformingRect.
            return IVCCoreService_inst.StartTransformRect(is_tracked, idx);
        }

        /// <summary>
        /// This is used to tell studio_core_service that we have stop transforming
        /// </summary>
        public void EndTransformRect()
        {
            // Clears the local flag before telling the service, the reverse of
            // StartTransformRect's order.
            m_rect_transforming = false;
            IVCCoreService_inst.EndTransformRect();
        }
        /// <summary>
        /// Get the transforming rect
        /// Then we can directly modify the values inside C#GARH
        /// </summary>
        public void GetTransformingRect(ref int x, ref int y, ref int width, ref int height)
        {
            // Valid only between StartTransformRect and EndTransformRect; the service fills the
            // rect currently being transformed.
            IVCCoreService_inst.GetTransformingRect(ref x, ref y, ref width, ref height);
        }

        /// <summary>
        /// Set the Rect that was transforming which we are modifing 
        /// </summary>
        public void SetTransformingRect(int x, int y, int width, int height)
        {
            // Writes back the edited rect while a transform is active.
            IVCCoreService_inst.SetTransformingRect(x, y, width, height);
        }

        /// <summary>
        /// Tell studio_core_service the updated camera FOV
        /// </summary>
        public void SetCameraVerticalFOV(int value)
        {
            // Value is passed as given; the FOV buttons call this with m_FOV1_value, m_FOV2_value
            // or m_FOV3_value.
            IVCCoreService_inst.SetCameraVerticalFOV(value);
        }

        private void LANToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Menu items reuse the button handlers so both paths behave identically.
            buttonLANEntry_Click(sender, e);
        }

        private void UVCToolStripMenuItem_Click(object sender, EventArgs e)
        {
            buttonUVCEntry_Click(sender, e);
        }

        private void DisconnectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            BacktoGeneralEntry();
        }

        private void ClearRectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Removes every rect held by the service; no local rect state is touched here.
            IVCCoreService_inst.ClearAllRects();
        }

        private void CheckUpdateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // With a newer version the update dialog is shown through BeginInvoke with argument 1,
            // so it is queued to the UI thread rather than run inside this click.
            if (Osc_api_handler_inst.GetHasNewVersion())
            {
                BeginInvoke(delegate_show_fw_update,1);
            }
            else
            {
                string link = Osc_api_handler_inst.GetDownloadPageLink();
                // A null or empty link from the API falls back to a fixed download page.
                if (string.IsNullOrEmpty(link))
                {
                    link = "https://downloads.camvendor.example/";
                }
                FormLatestNotify form_update = new FormLatestNotify(link, m_localized_strings.app_version_latest_name, m_localized_strings.button_ok_name, m_localized_strings.update_page_name, m_localized_strings.font_style);
                // Centres the dialog on this form's midpoint. ShowDialog blocks until it is
                // closed.
                form_update.SetParentFormCenter(this.Location.X + this.Width / 2, this.Location.Y + this.Height / 2);
                form_update.ShowDialog();
            }
        }

        private void AboutStudioToolStripMenuItem_Click(object sender, EventArgs e)
        {

            FormAbout form_about = new FormAbout(m_resource_loader.image_powered_by, m_resource_loader.image_studio_logo,
                m_resource_loader.icon_close, m_resource_loader.icon_close_focus, m_resource_loader.icon_app);
            // The version text comes from the assembly's product version.
            var version = Application.ProductVersion;
            form_about.SetControlTexts(m_localized_strings.version_text, version, m_localized_strings.menu_help_about_name,
                m_localized_strings.ap_display_name, m_localized_strings.copyright_text, m_localized_strings.font_style, m_enable_staging);
            // Positioned relative to this form; Show(this) makes it a non-modal owned window.
            form_about.ChangeAboutFormPosition(DesktopLocation.X, DesktopLocation.Y, Width, Height);
            form_about.Show(this);
        }

        //Id: 0-based
        //Warning!! Before Call this, must invoked to another thread in advance.
        //m_ev_queued_value must be synchronized.
        private void ChangePresetSelection(int id)
        {
            // Does nothing when no presets are loaded or when id is outside 0..Count-1.
            if (m_preset_list != null)
            {
                if (id >= 0 && id <= m_preset_list.Count - 1)
                {
                    customComboBoxPresets.SelectedIndex = id;
                    float ev_value = m_preset_list[id].ev_value;
                    int flickr_level = m_preset_list[id].flickr_level;
                    int lighting_value = m_preset_list[id].lighting_value;
                    int gamma_value = m_preset_list[id].gamma_value;
                    int nr_value = m_preset_list[id].nr_value;
                    // Clamps the preset so bad JSON values cannot reach the device: EV to -2..2,
                    // flicker to 0..2, and lighting, gamma and denoise to 0..100.
                    if (ev_value > 2.0f)
                    {
                        ev_value = 2.0f;
                    }
                    else if (ev_value < -2.0f)
                    {
                        ev_value = -2.0f;
                    }

                    if (flickr_level < 0)
                    {
                        flickr_level = 0;
                    }
                    else if (flickr_level > 2)
                    {
                        flickr_level = 2;
                    }
                    // When auto flicker is disabled, a preset asking for auto is mapped to 50Hz.
                    if (json_handler_inst.GetDisableAutoFlicker() && flickr_level == 0)
                    {
                        flickr_level = 1;//set flick level to 50Hz if auto flick is disabled
                    }

                    if (lighting_value > 100)
                    {
                        lighting_value = 100;
                    }
                    else if (lighting_value < 0)
                    {
                        lighting_value = 0;
                    }

                    if (gamma_value > 100)
                    {
                        gamma_value = 100;
                    }
                    else if (gamma_value < 0)
                    {
                        gamma_value = 0;
                    }
                    if (nr_value > 100)
                    {
                        nr_value = 100;
                    }
                    else if (nr_value < 0)
                    {
                        nr_value = 0;
                    }

                    // 0 = auto, 1 = 50Hz, 2 = 60Hz. Clamping above guarantees one case matches.
                    switch (flickr_level)
                    {
                        case 0:
                            SetFlickerAuto();
                            break;
                        case 1:
                            SetFlicker50Hz();
                            break;
                        case 2:
                            SetFlicker60Hz();
                            break;
                    }

                    // Same EV routing as ResetCameraSetting: queued under lock when not on LAN,
                    // sent from a new thread otherwise.
                    if (!m_connected_to_LAN)
                    {
                        lock (m_monitor)
                        {
                            m_ev_queued_value.Enqueue(ev_value);
                        }
                    }
                    else
                    {
                        Thread send_ev_handle = new Thread(network_send_EV_value);
                        send_ev_handle.Start();
                    }

                    // Each effect is enabled only when its value is non-zero. Lighting goes to the
                    // service as a 0..1 ratio, so 40 becomes 0.4.
                    bool is_enabled = false;
                    float gamma_ratio;
                    if (lighting_value != 0)
                        is_enabled = true;
                    m_lighting_value = lighting_value;
                    float light_ratio = m_lighting_value / 100f;
                    IVCCoreService_inst.SetLightRatio(is_enabled, light_ratio);

                    is_enabled = false;
                    if (nr_value != 0)
                        is_enabled = true;
                    // Integer division maps the 0..100 slider onto levels 0..5. Example: 45 gives
                    // 2, 100 gives 5. Any non-zero value still enables denoise even when the level
                    // is 0, as with 10.
                    m_denoise_value = nr_value / 20;
                    IVCCoreService_inst.SetDenoiseLevel(is_enabled, m_denoise_value);

                    is_enabled = false;
                    if (gamma_value != 0)
                        is_enabled = true;
                    m_gamma_value = gamma_value;
                    // The gamma value is stored through json_handler_inst before it is applied.
                    json_handler_inst.SetPresetsGammaValue(m_gamma_value);
                    // With camera gamma the value is queued for the device. Otherwise the service
                    // applies a ratio of 1 - value*0.6/100, so 50 gives 0.7 and 100 gives 0.4.
                    if (m_use_camera_gamma)
                    {
                        lock (m_monitor)
                        {
                            m_gamma_queued_value.Enqueue(m_gamma_value);
                        }
                    }
                    else
                    {
                        gamma_ratio = (float)(1 - m_gamma_value * 0.6 / 100);
                        IVCCoreService_inst.SetGammaRatio(is_enabled, gamma_ratio);
                    }

                }
            }
        }

        private void optionPanelVisibleChanged(object sender, EventArgs e)
        {
            // Takes focus back to the form and repaints the options panel and all its children
            // after the visibility change.
            this.Focus();
            panelOptions.Invalidate(true);
        }

        private void buttonRetry_Click(object sender, EventArgs e)
        {
            // Switches the error panel into a searching state: icon and retry hidden, panel shrunk
            // to 300x115 and the message centred horizontally, then a UVC connection is attempted
            // again.
            pictureBoxConnectionError.Hide();
            buttonRetry.Hide();
            panelConnectionError.Size = new Size(300, 115);
            labelConnectionError.ForeColor = SystemColors.Control;
            labelConnectionError.Text = m_localized_strings.msg_searching;
            int new_x = panelConnectionError.Width / 2 - labelConnectionError.Width / 2;
            labelConnectionError.Location = new Point(new_x, labelConnectionError.Location.Y);
            connect_UVC();
        }
        private void RestoreFormVC()
        {
            DebugPrint("Restore from system tray.");
            // Show() alone keeps a minimised state, so the window state is reset to Normal as
            // well.
            Show();
            this.WindowState = FormWindowState.Normal;
        }

        private void restorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RestoreFormVC();
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Marks the close as an explicit exit from the menu before the form closes.
            m_true_exit = true;
            this.Close();
        }

        private void notifyIcon_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            RestoreFormVC();
        }

    
    
        #region Backdoor
        public void updateBackdoorLatancy(long ms)
        {
            // The four methods below forward runtime metrics to m_form_backdoor, which must
            // already exist.
            m_form_backdoor.UpdateLatency(ms);
        }

        public void updateBackdoorInFPS(float fps)
        {
            m_form_backdoor.UpdateInFPS(fps);
        }

        public void updateBackdoorOutFPS(float fps)
        {
            m_form_backdoor.UpdateOutFPS(fps);
        }

        public void updateBackdoorOutputResolution(int width, int height)
        {
            m_form_backdoor.UpdateCurrentReolution(width, height);
        }
        #endregion
        #endregion
        #region Event Callbacks for Buttons/Other Controls

        private void buttonAdvancedSetting_Click(object sender, EventArgs e)
        {
            // Switches on the flag's current value, then flips it at the end, so the image and
            // panel reflect the new state after the click.
            if (m_show_advanced_setting)
            {
                buttonAdvancedSetting.Image = m_resource_loader.image_switch_off;
                if (panelAdvancedSetting.Visible)
                {
                    panelAdvancedSetting.Hide();
                }
            }
            else
            {
                buttonAdvancedSetting.Image = m_resource_loader.image_switch_on;
                if (!panelAdvancedSetting.Visible)
                {
                    panelAdvancedSetting.Show();
                }
            }

            m_show_advanced_setting = !m_show_advanced_setting;
        }
        private void customComboBoxPresets_SelectedIndexChanged(object sender, EventArgs e)
        {
            // m_check_preset_name is held false while this handler changes the sliders and is set
            // back to true at the end.
            m_check_preset_name = false;
            int sel = customComboBoxPresets.SelectedIndex;
            // The custom preset, which is the last list entry, shows the advanced panel; any other
            // preset hides it.
            if (sel == m_preset_custom_id)
            {
                if (!panelAdvancedSetting.Visible)
                {
                    panelAdvancedSetting.Show();
                }
            }
            else
            {
                if (panelAdvancedSetting.Visible)
                {
                    panelAdvancedSetting.Hide();
                }
            }
            //Reserve custom settings
            if (m_previous_preset_id == m_preset_custom_id && sel != m_preset_custom_id)
            {
                m_preset_list[m_preset_custom_id].ev_value = trackBarEV.Value / 100f;
                m_preset_list[m_preset_custom_id].flickr_level = m_currentFlickerSetting;
                m_preset_list[m_preset_custom_id].lighting_value = trackBarLighting.Value;
                m_preset_list[m_preset_custom_id].nr_value = trackBar3DNR.Value;
                m_preset_list[m_preset_custom_id].gamma_value = m_gamma_value;
            }
            // m_apply_custom_value skips applying values for one selection change; it is set back
            // to true at the end, so clearing it affects only the next change.
            if (sel <= m_preset_list.Count - 1 && m_apply_custom_value)
            {
                float ev_value = m_preset_list[sel].ev_value;
                int flickr_level = m_preset_list[sel].flickr_level;
                int lighting_value = m_preset_list[sel].lighting_value;
                int gamma_value = m_preset_list[sel].gamma_value;
                int nr_value = m_preset_list[sel].nr_value;
                // The same clamps as ChangePresetSelection: EV -2..2, flicker 0..2, the other
                // three 0..100, and auto flicker mapped to 50Hz when disabled.
                if (ev_value > 2.0f)
                {
                    ev_value = 2.0f;
                }
                else if (ev_value < -2.0f)
                {
                    ev_value = -2.0f;
                }

                if (flickr_level < 0)
                {
                    flickr_level = 0;
                }
                else if (flickr_level > 2)
                {
                    flickr_level = 2;
                }
                if (json_handler_inst.GetDisableAutoFlicker() && flickr_level == 0)
                {
                    flickr_level = 1;//set flick level to 50Hz if auto flick is disabled
                }

                if (lighting_value > 100)
                {
                    lighting_value = 100;
                }
                else if (lighting_value < 0)
                {
                    lighting_value = 0;
                }
                if (gamma_value > 100)
                {
                    gamma_value = 100;
                }
                else if (gamma_value < 0)
                {
                    gamma_value = 0;
                }

                if (nr_value > 100)
                {
                    nr_value = 100;
                }
                else if (nr_value < 0)
                {
                    nr_value = 0;
                }

                switch (flickr_level)
                {
                    case 0:
                        SetFlickerAuto();
                        break;
                    case 1:
                        SetFlicker50Hz();
                        break;
                    case 2:
                        SetFlicker60Hz();
                        break;
                }
                // TrackBar raises ValueChanged only when Value actually changes. When the bar
                // already holds the target, the field is updated here. EV is stored times 100, so
                // 1.5 becomes 150.
                if (trackBarEV.Value == (int)(ev_value * 100))
                {
                    m_EV_value = trackBarEV.Value;
                }
                trackBarEV.Value = (int)(ev_value * 100);

                if (!m_connected_to_LAN)
                {
                    lock (m_monitor)
                    {
                        m_ev_queued_value.Enqueue(ev_value);
                    }
                }
                else
                {
                    Thread send_ev_handle = new Thread(network_send_EV_value);
                    send_ev_handle.Start();
                }

                // Same equal-value case for lighting: the text box and service are updated
                // directly, because assigning the same Value raises no change event.
                if (trackBarLighting.Value == lighting_value)
                {
                    alphaBlendTextBoxLighting.Text = lighting_value.ToString();
                    bool is_enabled = false;
                    if (lighting_value != 0)
                        is_enabled = true;
                    m_lighting_value = lighting_value;
                    float light_ratio = m_lighting_value / 100f;
                    IVCCoreService_inst.SetLightRatio(is_enabled, light_ratio);
                }
                trackBarLighting.Value = lighting_value;

                // The denoise level is slider/20 by integer division, as in ChangePresetSelection.
                if (trackBar3DNR.Value == nr_value)
                {
                    alphaBlendTextBox3DNR.Text = nr_value.ToString();
                    bool is_enabled = false;
                    if (nr_value != 0)
                        is_enabled = true;
                    m_denoise_value = nr_value / 20;
                    IVCCoreService_inst.SetDenoiseLevel(is_enabled, m_denoise_value);
                }
                trackBar3DNR.Value = nr_value;

                // Gamma follows the same camera-or-service split as ChangePresetSelection, but
                // without saving to JSON here.
                if (trackBarGamma.Value == gamma_value)
                {
                    alphaBlendTextBoxGamma.Text = gamma_value.ToString();
                    float gamma_ratio;
                    bool is_enabled = false;
                    if (gamma_value != 0)
                        is_enabled = true;
                    m_gamma_value = gamma_value;
                    if (m_use_camera_gamma)
                    {
                        lock (m_monitor)
                        {
                            m_gamma_queued_value.Enqueue(m_gamma_value);
                        }
                    }
                    else
                    {
                        gamma_ratio = (float)(1 - m_gamma_value * 0.6 / 100.0);
                        IVCCoreService_inst.SetGammaRatio(is_enabled, gamma_ratio);
                    }
                }
                trackBarGamma.Value = gamma_value;
            }
            m_check_preset_name = true;
            m_apply_custom_value = true;
            // The selection is remembered so the next change can tell whether it is leaving the
            // custom preset.
            m_previous_preset_id = sel;
        }

        //Set From Json file
        private void SetPresetsComboBoxItem()
        {
            // Only a non-null list fills the combo box. The custom id is the last index, or -1 for
            // an empty list.
            m_preset_list = json_handler_inst.GetPresets();
            if (m_preset_list != null)
            {
                // Localized names replace preset names by position. Presets beyond the localized
                // list, or all of them when there is no localized list, keep their JSON name.
                string[] presets = new string[0];
                if (m_localized_strings.presets_name != null)
                    presets = m_localized_strings.presets_name.Select(jv => (string)jv).ToArray();

                int default_flick_level = IVCCoreService_inst.GetFlickerDefaultValue();
                int default_gamma_ratio = IVCCoreService_inst.GetGammaDefaultValue();
                for (int i = 0; i < m_preset_list.Count; i++)
                {
                    // Every preset's flicker and gamma are overwritten with the device defaults,
                    // whatever the JSON holds.
                    m_preset_list[i].flickr_level = default_flick_level;
                    m_preset_list[i].gamma_value = default_gamma_ratio;
                   

                    if (i <= presets.Length - 1)
                    {
                        customComboBoxPresets.Items.Add(presets[i]);
                    }
                    else
                    {
                        customComboBoxPresets.Items.Add(m_preset_list[i].name);
                    }
                }
                m_preset_custom_id = m_preset_list.Count - 1;
                // The last selected preset index is read from a per-user registry key named after
                // the program's assembly, with 0 when it is missing.
                RegistryKey rk = Registry.CurrentUser.CreateSubKey(String.Format("Software\\PRILALOR\\{0}", typeof(Program).Assembly.GetName().Name));
                int load_focus_preset_id = (int)rk.GetValue("focus_preset_id", 0);
                rk.Close();
                // The selection is queued through BeginInvoke instead of being applied while the
                // combo box is still being filled.
                BeginInvoke(delegate_change_preset_sel, load_focus_preset_id);
            }
        }

        private void testOptionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Shows the diagnostics form only when it is not already visible; it is not recreated
            // here.
            if(!m_form_backdoor.Visible)
                m_form_backdoor.Show();
        }

        private void labelAutoDetect_Click(object sender, EventArgs e)
        {
            // Clicking the label acts like clicking the button.
            buttonAutoDetect_Click(sender, e);
        }

        private void buttonAutoDetect_Click(object sender, EventArgs e)
        {
            DetectBody();
        }

        private void roundedButtonEditBasePosition_Click(object sender, EventArgs e)
        {
            DebugPrint("Enter edit base position mode.");
            // Enters base-position editing: the window creator switches to the body-position mode,
            // OK/Cancel replace the options panel, and the edit flag is set.
            m_WindowCreator.SetEditingMode((int)RefLineFlags.BODY_POS_FLAG, m_is_360_fov);
            ShowOKandCancel(true);
            panelOptions.Hide();
            m_enter_edit_base_mode = true;
            //We need to disable drawing rect by ourselfs
            EndTransformRect();
            IVCCoreService_inst.EnableDrawRect(false);
            //In editing base position, left navigator should be hide
            if (m_form_navigator.IsLargeNavigator() && m_form_navigator.Visible)
            {
                m_form_navigator.Hide();
                panelMainUpper.Height = panelMainUpper_height;
                panelMainLower.Height = panelMainLower_height;
                m_context_menu_offset = panelMainUpper.Height + menuStrip.Height + panelTopBorder.Height + panelCaption.Height;
                roundedButtonEditBasePosition.Location = new Point(5, panelMainUpper.Height - roundedButtonEditBasePosition.Height - 5);
            }
            HandleNormalResizing();

            //draw center line and its interaction circle
            if (m_is_360_fov)
            {
                IVCCoreService_inst.EnableDrawRefLine(true);
            }
        }
        private void ChangeToFOV1()
        {
            // No-op when this FOV is already selected. Otherwise the service gets m_FOV1_value and
            // button 1 is highlighted with black text and an accent border.
            if (m_current_FOV_setting != (int)FOV_LEVEL.FOV_IDX_1)
            {
                m_current_FOV_setting = (int)FOV_LEVEL.FOV_IDX_1;
                SetCameraVerticalFOV(m_FOV1_value);
                roundedButtonFOV1.ForeColor = Color.Black;
                roundedButtonFOV1.FlatAppearance.BorderColor = m_button_color;
                roundedButtonFOV2.ForeColor = Color.White;
                roundedButtonFOV2.FlatAppearance.BorderColor = Color.White;
                roundedButtonFOV3.ForeColor = Color.White;
                roundedButtonFOV3.FlatAppearance.BorderColor = Color.White;
            }
        }
        private void ChangeToFOV2()
        {
            // Same pattern as ChangeToFOV1 for the second FOV level.
            if (m_current_FOV_setting != (int)FOV_LEVEL.FOV_IDX_2)
            {
                m_current_FOV_setting = (int)FOV_LEVEL.FOV_IDX_2;
                SetCameraVerticalFOV(m_FOV2_value);
                roundedButtonFOV1.ForeColor = Color.White;
                roundedButtonFOV1.FlatAppearance.BorderColor = Color.White;
                roundedButtonFOV2.ForeColor = Color.Black;
                roundedButtonFOV2.FlatAppearance.BorderColor = m_button_color;
                roundedButtonFOV3.ForeColor = Color.White;
                roundedButtonFOV3.FlatAppearance.BorderColor = Color.White;
            }
        }
        private void ChangeToFOV3()
        {
            // Same pattern as ChangeToFOV1 for the third FOV level.
            if (m_current_FOV_setting != (int)FOV_LEVEL.FOV_IDX_3)
            {
                m_current_FOV_setting = (int)FOV_LEVEL.FOV_IDX_3;
                SetCameraVerticalFOV(m_FOV3_value);
                roundedButtonFOV1.ForeColor = Color.White;
                roundedButtonFOV1.FlatAppearance.BorderColor = Color.White;
                roundedButtonFOV2.ForeColor = Color.White;
                roundedButtonFOV2.FlatAppearance.BorderColor = Color.White;
                roundedButtonFOV3.ForeColor = Color.Black;
                roundedButtonFOV3.FlatAppearance.BorderColor = m_button_color;
            }
        }

        private void roundedButtonFOV1_Click(object sender, EventArgs e)
        {
            ChangeToFOV1();
            // Outside the 360 FOV, existing rects are cleared after an FOV change. This runs even
            // when the FOV was already selected.
            if (!m_is_360_fov)
                IVCCoreService_inst.ClearAllRects();
        }

        private void roundedButtonFOV2_Click(object sender, EventArgs e)
        {
            ChangeToFOV2();
            if (!m_is_360_fov)
                IVCCoreService_inst.ClearAllRects();
        }

        private void roundedButtonFOV3_Click(object sender, EventArgs e)
        {
            ChangeToFOV3();
            if (!m_is_360_fov)
                IVCCoreService_inst.ClearAllRects();
        }
        private void CancelBaseposition()
        {

            // Reverts the FOV to the last committed level when it was changed during editing.
            if (m_current_FOV_setting != m_pre_FOV_setting)
            {
                if (m_pre_FOV_setting == (int)FOV_LEVEL.FOV_IDX_1)
                {
                    ChangeToFOV1();
                }
                else if (m_pre_FOV_setting == (int)FOV_LEVEL.FOV_IDX_2)
                {
                    ChangeToFOV2();
                }
                else if (m_pre_FOV_setting == (int)FOV_LEVEL.FOV_IDX_3)
                {
                    ChangeToFOV3();
                }
            }
            // The committed offset is pushed back through the same conversion used for live edits.
            // The returned rect_offset is not used here.
            int rect_offset = 0;
            OnEditBasePositionValueChanged(m_current_base_position_offset, ref rect_offset);
            m_WindowCreator.SetCurrectBasePositionOffset(m_current_base_position_offset);
            m_enter_edit_base_mode = false;
            ShowOKandCancel(false);
            // Rect drawing comes back on except in the two top-view display modes. The editing
            // mode returns to manual focus or normal, matching m_is_manual_focus_mode.
            if (m_currentDisplaymode != VIDEO_WINDOW_MODE.WINDOW_IMAGE_CORRECTION_TOP_VIEW && m_currentDisplaymode != VIDEO_WINDOW_MODE.WINDOW_PANORAMA_TOP_VIEW)
            {
                IVCCoreService_inst.EnableDrawRect(true);
            }
            IVCCoreService_inst.EnableDrawRefLine(false);
            int editing_mode = m_is_manual_focus_mode ? (int)EditingMode.EditingMode_Manual_Focus : (int)EditingMode.EditingMode_Normal;
            m_WindowCreator.SetEditingMode(editing_mode, m_is_360_fov);
            panelOptions.Show();
            HandleNormalResizing();
        }
        private void roundedButtonCancel_Click(object sender, EventArgs e)
        {
            //In editing base position, left navigator should be show
            if (m_form_navigator.IsLargeNavigator() && !m_form_navigator.Visible)
            {
                m_form_navigator.Show();
                panelMainUpper.Height = 40;
                panelMainLower.Height = 40;
                m_context_menu_offset = panelMainUpper.Height + menuStrip.Height + panelTopBorder.Height + panelCaption.Height;
                if (buttonNotification.Visible)
                {
                    roundedButtonEditBasePosition.Location = new Point(buttonNotification.Location.X + buttonNotification.Width + 5, buttonNotification.Location.Y + 5);
                }
                else
                {
                    roundedButtonEditBasePosition.Location = new Point(5, buttonNotification.Location.Y + 5);
                }
            }
            // Restores the state committed before editing began.
            CancelBaseposition();
        }

        private void roundedButtonOK_Click(object sender, EventArgs e)
        {
            DebugPrint("Apply base position editing.");
            //In editing base position, left navigator should be show
            if (m_form_navigator.IsLargeNavigator() && !m_form_navigator.Visible)
            {
                m_form_navigator.Show();
                panelMainUpper.Height = 40;
                panelMainLower.Height = 40;
                m_context_menu_offset = panelMainUpper.Height + menuStrip.Height + panelTopBorder.Height + panelCaption.Height;
                if (buttonNotification.Visible)
                {
                    roundedButtonEditBasePosition.Location = new Point(buttonNotification.Location.X + buttonNotification.Width + 5, buttonNotification.Location.Y + 5);
                }
                else
                {
                    roundedButtonEditBasePosition.Location = new Point(5, buttonNotification.Location.Y + 5);
                }
            }

            // Committing a different FOV clears all rects, as the FOV buttons do outside 360.
            if (m_current_FOV_setting != m_pre_FOV_setting)
            {
                IVCCoreService_inst.ClearAllRects();
            }
            // The current FOV and the window creator's offset become the committed values that a
            // later Cancel restores.
            m_pre_FOV_setting = m_current_FOV_setting;
            m_current_base_position_offset = m_WindowCreator.GetCurrectBasePositionOffset();
            m_enter_edit_base_mode = false;
            ShowOKandCancel(false);
            // The same exit steps as CancelBaseposition, without reverting anything.
            if (m_currentDisplaymode != VIDEO_WINDOW_MODE.WINDOW_IMAGE_CORRECTION_TOP_VIEW && m_currentDisplaymode != VIDEO_WINDOW_MODE.WINDOW_PANORAMA_TOP_VIEW)
            {
                IVCCoreService_inst.EnableDrawRect(true);
            }
            IVCCoreService_inst.EnableDrawRefLine(false);
            int editing_mode = m_is_manual_focus_mode ? (int)EditingMode.EditingMode_Manual_Focus : (int)EditingMode.EditingMode_Normal;
            m_WindowCreator.SetEditingMode(editing_mode, m_is_360_fov);
            panelOptions.Show();
            HandleNormalResizing();
        }

        private void OnMouseEnterBase(object sender, EventArgs e)
        {
            // On hover the icon button expands to 140x30 and shows its label, with the font fitted
            // by GetAdjustedFont. Leaving shrinks it back to a 30x30 button with no text.
            roundedButtonEditBasePosition.Text = base_pos_string;
            using (Graphics g = this.CreateGraphics())
            {
                roundedButtonEditBasePosition.Font = GetAdjustedFont(g, base_pos_string, roundedButtonEditBasePosition.Font, 110, 9, 3, true);
            }
            roundedButtonEditBasePosition.Size = new Size(140, 30);

        }
        private void OnMouseLeaveBase(object sender, EventArgs e)
        {
            roundedButtonEditBasePosition.Text = "";
            roundedButtonEditBasePosition.Size = new Size(30, 30);

        }
        private void OnMouseLeaveFOVButtons(object sender, EventArgs e)
        {
            // Restores the FOV button colours after hover. The selected level gets the accent
            // colour for both text and border, and the others get white.
            if (m_current_FOV_setting == (int)FOV_LEVEL.FOV_IDX_1)
            {
                roundedButtonFOV1.ForeColor = m_button_color;
                roundedButtonFOV1.FlatAppearance.BorderColor = m_button_color;
                roundedButtonFOV2.ForeColor = Color.White;
                roundedButtonFOV2.FlatAppearance.BorderColor = Color.White;
                roundedButtonFOV3.ForeColor = Color.White;
                roundedButtonFOV3.FlatAppearance.BorderColor = Color.White;
            }
            else if (m_current_FOV_setting == (int)FOV_LEVEL.FOV_IDX_2)
            {
                roundedButtonFOV1.ForeColor = Color.White;
                roundedButtonFOV1.FlatAppearance.BorderColor = Color.White;
                roundedButtonFOV2.ForeColor = m_button_color;
                roundedButtonFOV2.FlatAppearance.BorderColor = m_button_color;
                roundedButtonFOV3.ForeColor = Color.White;
                roundedButtonFOV3.FlatAppearance.BorderColor = Color.White;
            }
            else if (m_current_FOV_setting == (int)FOV_LEVEL.FOV_IDX_3)
            {
                roundedButtonFOV1.ForeColor = Color.White;
                roundedButtonFOV1.FlatAppearance.BorderColor = Color.White;
                roundedButtonFOV2.ForeColor = Color.White;
                roundedButtonFOV2.FlatAppearance.BorderColor = Color.White;
                roundedButtonFOV3.ForeColor = m_button_color;
                roundedButtonFOV3.FlatAppearance.BorderColor = m_button_color;
            }
        }
        private void OnMouseEnterCancel(object sender, EventArgs e)
        {
            // Hover text colour for Cancel; reset to white on leave.
            roundedButtonCancel.ForeColor = Color.Black;
        }

        private void OnMouseLeaveCancel(object sender, EventArgs e)
        {
            roundedButtonCancel.ForeColor = Color.White;
        }

        private void ModifyForeColorOnMouseEnterRoundedButtons(object sender, EventArgs e)
        {
            // Shared hover handler; the sender must be a RoundedButton or the cast throws.
            RoundedButton.RoundedButton temp_btn = (RoundedButton.RoundedButton)sender;
            temp_btn.ForeColor = Color.Black;
            temp_btn.FlatAppearance.BorderColor = m_button_color;
        }

        #endregion
    }
}
