/*
 * Sets the look of the main form: it puts localized text on the controls, sizes the display-mode
 * panel, marks which display-mode button is active, controls FOV and base-position buttons, lays
 * out the video window and switches to the compact simple UI. Settings come from
 * json_handler_inst, icons from m_resource_loader, and the native video window is driven through
 * m_WindowCreator using m_mainHwnd. Each *_mode_layout method first resizes the display-mode
 * panel, then gives every mode button its normal image except its own mode's button, which gets
 * the focus image. The video layout is derived from the source size in m_actual_width and
 * m_actual_height. EnterSimpleUI sets m_is_simple_UI, and the panel-sizing methods then leave the
 * panel alone.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Pipes;
using Microsoft.Win32;
using Newtonsoft.Json;
using System.Media;

namespace DalteLio
{
    partial class DalteLio
    {
        #region Change control name

        /// <summary>
        /// Copies localized strings onto the caption, tray icon, menus, context menus, panels and
        /// buttons. Several controls share one string: the detect name goes to two menu items, a
        /// label and a rounded button. If no strings are loaded, every control keeps its designer
        /// text.
        /// </summary>
        private void ChangeControlTextName()
        {
            // Without loaded strings nothing is touched, including the navigator. Its tooltip flag
            // and texts are then not updated either.
            if (m_localized_strings == null)
                return;

            this.Text = m_localized_strings.ap_display_name;
            labelAppName.Text = m_localized_strings.ap_display_name;
            notifyIcon.Text = m_localized_strings.ap_display_name;
            restorToolStripMenuItem.Text = m_localized_strings.system_tray_menu_restore_name;
            exitToolStripMenuItem.Text = m_localized_strings.system_tray_menu_exit_name;
            // The tray menu items for detect and tracking reuse the control-panel strings, so
            // their wording always matches the panel labels.
            detectBodyToolStripMenuItem1.Text = m_localized_strings.control_panel_detect_name;
            autoTrackingToolStripMenuItem2.Text = m_localized_strings.control_panel_tracking_name;

            EditToolStripMenuItem.Text = m_localized_strings.menu_edit_name;
            ClearRectToolStripMenuItem.Text = m_localized_strings.menu_edit_remove_name;

            AboutToolStripMenuItem.Text = m_localized_strings.menu_help_name;
            CheckUpdateToolStripMenuItem.Text = m_localized_strings.menu_help_update_name;

            AboutStudioToolStripMenuItem.Text = m_localized_strings.menu_help_about_name;
            issueReportToolStripMenuItem.Text = m_localized_strings.menu_help_report_name;
            manualToolStripMenuItem.Text = m_localized_strings.menu_help_manual_name;

            autoTrackingToolStripMenuItem.Text = m_localized_strings.rect_menu_tracking_name;
            transformToolStripMenuItem.Text = m_localized_strings.rect_menu_transform_name;
            pinToolStripMenuItem.Text = m_localized_strings.rect_menu_pin_name;
            deleteToolStripMenuItem.Text = m_localized_strings.rect_menu_delete_name;

            detectBodyToolStripMenuItem.Text = m_localized_strings.control_panel_detect_name;
            autoTrackingToolStripMenuItem1.Text = m_localized_strings.control_panel_tracking_name;
            // Uses the same string as ClearRectToolStripMenuItem, so both "remove" entries read
            // alike.
            removeAllROIsToolStripMenuItem.Text = m_localized_strings.menu_edit_remove_name;

            labelConnectionError.Text = m_localized_strings.error_msg_not_find;
            buttonRetry.Text = m_localized_strings.button_retry_name;

            labelTools.Text = m_localized_strings.control_panel_name;
            labelAutoDetect.Text = m_localized_strings.control_panel_detect_name;
            labelImageMirror.Text = m_localized_strings.control_panel_mirror_name;
            labelAutoTracking.Text = m_localized_strings.control_panel_tracking_name;
            roundedButtonAutoDetect.Text = m_localized_strings.control_panel_detect_name;
            roundedButtonAutoTracking.Text = m_localized_strings.control_panel_tracking_name;

            labelDisplayMode.Text = m_localized_strings.display_panel_name;
            labelEffect.Text = m_localized_strings.effect_panel_name;

            labelAdvancedSetting.Text = m_localized_strings.effect_panel_setting_name;
            labelEV.Text = m_localized_strings.effect_panel_ev_name;
            labelFlicker.Text = m_localized_strings.effect_panel_flicker_name;
            buttonAuto.Text = m_localized_strings.effect_panel_auto_name;
            button50HZ.Text = m_localized_strings.effect_panel_50hz_name;
            button60HZ.Text = m_localized_strings.effect_panel_60hz_name;
            labelLighting.Text = m_localized_strings.effect_panel_lighting_name;
            label3DNR.Text = m_localized_strings.effect_panel_3dnr_name;
            labelGamma.Text = m_localized_strings.effect_panel_gamma_name;
            // The base-position text is kept in a field instead of being put on a control here.
            base_pos_string = m_localized_strings.button_baseposition_name;
            roundedButtonFOV2.Text = m_localized_strings.button_fov2_name;
            roundedButtonFOV3.Text = m_localized_strings.button_fov3_name;
            roundedButtonFOV1.Text = m_localized_strings.button_fov1_name;
            roundedButtonOK.Text = m_localized_strings.button_ok_name;
            roundedButtonCancel.Text = m_localized_strings.button_cancel_name;

            // Tooltip enabling is read from the JSON settings before the navigator gets its texts,
            // so both are refreshed in one pass.
            m_form_navigator.EnableToolTips(json_handler_inst.GetEnableTooltips());
            m_form_navigator.SetControlTexts(m_localized_strings.ap_display_name , m_localized_strings.Navigator_panel_name , 
                m_localized_strings.tips_larger_navigator , m_localized_strings.tips_smaller_navigator , m_localized_strings.font_style);
        }

        #endregion

        #region View mode

        /// <summary>
        /// Picks a sizing variant from the buttons-per-row setting: 2 uses the larger layout, 3 the
        /// normal and 4 the smaller. Any other value falls back to normal, the same as 3.
        /// </summary>
        private void change_diplay_mode_panel_size()
        {
            switch (json_handler_inst.GetDisplayModeCountsPerRow())
            {
                case 2:
                    change_diplay_mode_panel_size_larger();
                    break;
                case 3:
                    change_diplay_mode_panel_size_normal();
                    break;
                case 4:
                    change_diplay_mode_panel_size_smaller();
                    break;
                default:
                    change_diplay_mode_panel_size_normal();
                    break;
            }
        }

        /// <summary>
        /// Returns at once in simple UI, where EnterSimpleUI has fixed the panel as a 40-pixel
        /// column. Resizing here would undo that column.
        /// </summary>
        private void change_diplay_mode_panel_size_normal()
        {
            if (m_is_simple_UI)
                return;

            int display_height = 0;
            // Three buttons per row, capped at three lines. For example 5 modes need two lines,
            // and 7 or more all get the three-line height.
            if (m_main_UI_displaymode_count <= 3)
                display_height = c_display_mode_panel_height_one_line_normal;
            else if (m_main_UI_displaymode_count <= 6)
                display_height = c_display_mode_panel_height_two_line_normal;
            else
                display_height = c_display_mode_panel_height_three_line_normal;

            // Only the height depends on the mode count; the width stays at the shared constant
            // for every variant.
            panelDisplayMode.Size = new Size(c_display_mode_panel_width, display_height);
        }

        private void change_diplay_mode_panel_size_larger()
        {
            if (m_is_simple_UI)
                return;

            int display_height = 0;
            // Two buttons per row, capped at five lines. For example 5 modes give three lines, and
            // 9 or more all get the five-line height.
            if (m_main_UI_displaymode_count <= 2)
                display_height = c_display_mode_panel_height_one_line_larger;
            else if (m_main_UI_displaymode_count <= 4)
                display_height = c_display_mode_panel_height_two_line_larger;
            else if (m_main_UI_displaymode_count <= 6)
                display_height = c_display_mode_panel_height_three_line_larger;
            else if (m_main_UI_displaymode_count <= 8)
                display_height = c_display_mode_panel_height_four_line_larger;
            else
                display_height = c_display_mode_panel_height_five_line_larger;

            panelDisplayMode.Size = new Size(c_display_mode_panel_width, display_height);
        }

        private void change_diplay_mode_panel_size_smaller()
        {
            if (m_is_simple_UI)
                return;

            int display_height = 0;
            // Four buttons per row, capped at three lines. For example 6 modes give two lines, and
            // 9 or more get three.
            if (m_main_UI_displaymode_count <= 4)
                display_height = c_display_mode_panel_height_one_line_smaller;
            else if (m_main_UI_displaymode_count <= 8)
                display_height = c_display_mode_panel_height_two_line_smaller;
            else
                display_height = c_display_mode_panel_height_three_line_smaller;

            panelDisplayMode.Size = new Size(c_display_mode_panel_width, display_height);
        }

        /// <summary>
        /// Marks compose mode as active. Its images come from the m_compose_mode_image_focus and
        /// m_compose_mode_image_normal fields, not from m_resource_loader like the other buttons.
        /// </summary>
        private void compose_mode_layout()
        {
            change_diplay_mode_panel_size();
            buttonComposeMode.BackgroundImage = m_compose_mode_image_focus;
            buttonFocusMode.BackgroundImage = m_resource_loader.icon_manualfit_normal;
            buttonDisplayModeBodyfit.BackgroundImage = m_resource_loader.icon_bodyfit_normal;
            buttonDisplayModeAudiofit.BackgroundImage = m_resource_loader.icon_audiofit_normal;
            buttonGridMode.BackgroundImage = m_resource_loader.icon_grid_normal;
            buttonPipMode.BackgroundImage = m_resource_loader.icon_present_normal;

            // The speaker button has four icon families. With both flags set it shows the multiple
            // variant, single or not according to m_is_single_speaker_mode. With only
            // m_enable_speaker_mode set it shows the plain speaker icon. With speaker mode
            // disabled it shows the single-speaker icon, whatever the single flag is.
            if (m_enable_speaker_mode && m_enable_single_speaker_mode)
            {
                if (m_is_single_speaker_mode)
                {
                    buttonSpeakerMode.BackgroundImage = m_resource_loader.icon_singlespeaker_multiple_normal;
                }
                else
                {
                    buttonSpeakerMode.BackgroundImage = m_resource_loader.icon_speaker_multiple_normal;
                }
            }
            else
            {
                if (m_enable_speaker_mode)
                {
                    buttonSpeakerMode.BackgroundImage = m_resource_loader.icon_speaker_normal;
                }
                else
                {
                    buttonSpeakerMode.BackgroundImage = m_resource_loader.icon_singlespeaker_normal;
                }
            }

            buttonTopdownMode.BackgroundImage = m_resource_loader.icon_topdown_normal;
            button360Mode.BackgroundImage = m_resource_loader.icon_panorama_normal;
        }

        /// <summary>
        /// Marks manual-fit (focus) mode as active. The speaker icon is chosen by the same four-way
        /// rule as in compose_mode_layout.
        /// </summary>
        private void focus_mode_layout()
        {
            change_diplay_mode_panel_size();
            buttonComposeMode.BackgroundImage = m_compose_mode_image_normal;
            buttonFocusMode.BackgroundImage = m_resource_loader.icon_manualfit_focus;
            buttonDisplayModeBodyfit.BackgroundImage = m_resource_loader.icon_bodyfit_normal;
            buttonDisplayModeAudiofit.BackgroundImage = m_resource_loader.icon_audiofit_normal;
            buttonGridMode.BackgroundImage = m_resource_loader.icon_grid_normal;
            buttonPipMode.BackgroundImage = m_resource_loader.icon_present_normal;

            if (m_enable_speaker_mode && m_enable_single_speaker_mode)
            {
                if (m_is_single_speaker_mode)
                {
                    buttonSpeakerMode.BackgroundImage = m_resource_loader.icon_singlespeaker_multiple_normal;
                }
                else
                {
                    buttonSpeakerMode.BackgroundImage = m_resource_loader.icon_speaker_multiple_normal;
                }
            }
            else
            {
                if (m_enable_speaker_mode)
                {
                    buttonSpeakerMode.BackgroundImage = m_resource_loader.icon_speaker_normal;
                }
                else
                {
                    buttonSpeakerMode.BackgroundImage = m_resource_loader.icon_singlespeaker_normal;
                }
            }

            buttonTopdownMode.BackgroundImage = m_resource_loader.icon_topdown_normal;
            button360Mode.BackgroundImage = m_resource_loader.icon_panorama_normal;
        }

        /// <summary>
        /// Marks body-fit mode as active; all other buttons get normal images.
        /// </summary>
        private void bodyfit_mode_layout()
        {
            change_diplay_mode_panel_size();
            buttonComposeMode.BackgroundImage = m_compose_mode_image_normal;
            buttonFocusMode.BackgroundImage = m_resource_loader.icon_manualfit_normal;
            buttonDisplayModeBodyfit.BackgroundImage = m_resource_loader.icon_bodyfit_focus;
            buttonDisplayModeAudiofit.BackgroundImage = m_resource_loader.icon_audiofit_normal;
            buttonGridMode.BackgroundImage = m_resource_loader.icon_grid_normal;
            buttonPipMode.BackgroundImage = m_resource_loader.icon_present_normal;

            if (m_enable_speaker_mode && m_enable_single_speaker_mode)
            {
                if (m_is_single_speaker_mode)
                {
                    buttonSpeakerMode.BackgroundImage = m_resource_loader.icon_singlespeaker_multiple_normal;
                }
                else
                {
                    buttonSpeakerMode.BackgroundImage = m_resource_loader.icon_speaker_multiple_normal;
                }
            }
            else
            {
                if (m_enable_speaker_mode)
                {
                    buttonSpeakerMode.BackgroundImage = m_resource_loader.icon_speaker_normal;
                }
                else
                {
                    buttonSpeakerMode.BackgroundImage = m_resource_loader.icon_singlespeaker_normal;
                }
            }

            buttonTopdownMode.BackgroundImage = m_resource_loader.icon_topdown_normal;
            button360Mode.BackgroundImage = m_resource_loader.icon_panorama_normal;
        }

        /// <summary>
        /// Marks audio-fit mode as active; all other buttons get normal images.
        /// </summary>
        private void audiofit_mode_layout()
        {
            change_diplay_mode_panel_size();
            buttonComposeMode.BackgroundImage = m_compose_mode_image_normal;
            buttonFocusMode.BackgroundImage = m_resource_loader.icon_manualfit_normal;
            buttonDisplayModeBodyfit.BackgroundImage = m_resource_loader.icon_bodyfit_normal;
            buttonDisplayModeAudiofit.BackgroundImage = m_resource_loader.icon_audiofit_focus;
            buttonGridMode.BackgroundImage = m_resource_loader.icon_grid_normal;
            buttonPipMode.BackgroundImage = m_resource_loader.icon_present_normal;

            if (m_enable_speaker_mode && m_enable_single_speaker_mode)
            {
                if (m_is_single_speaker_mode)
                {
                    buttonSpeakerMode.BackgroundImage = m_resource_loader.icon_singlespeaker_multiple_normal;
                }
                else
                {
                    buttonSpeakerMode.BackgroundImage = m_resource_loader.icon_speaker_multiple_normal;
                }
            }
            else
            {
                if (m_enable_speaker_mode)
                {
                    buttonSpeakerMode.BackgroundImage = m_resource_loader.icon_speaker_normal;
                }
                else
                {
                    buttonSpeakerMode.BackgroundImage = m_resource_loader.icon_singlespeaker_normal;
                }
            }

            buttonTopdownMode.BackgroundImage = m_resource_loader.icon_topdown_normal;
            button360Mode.BackgroundImage = m_resource_loader.icon_panorama_normal;
        }

        /// <summary>
        /// Marks grid mode as active; all other buttons get normal images.
        /// </summary>
        private void grid_mode_layout()
        {
            change_diplay_mode_panel_size();
            buttonComposeMode.BackgroundImage = m_compose_mode_image_normal;
            buttonFocusMode.BackgroundImage = m_resource_loader.icon_manualfit_normal;
            buttonDisplayModeBodyfit.BackgroundImage = m_resource_loader.icon_bodyfit_normal;
            buttonDisplayModeAudiofit.BackgroundImage = m_resource_loader.icon_audiofit_normal;
            buttonGridMode.BackgroundImage = m_resource_loader.icon_grid_focus;
            buttonPipMode.BackgroundImage = m_resource_loader.icon_present_normal;

            if (m_enable_speaker_mode && m_enable_single_speaker_mode)
            {
                if (m_is_single_speaker_mode)
                {
                    buttonSpeakerMode.BackgroundImage = m_resource_loader.icon_singlespeaker_multiple_normal;
                }
                else
                {
                    buttonSpeakerMode.BackgroundImage = m_resource_loader.icon_speaker_multiple_normal;
                }
            }
            else
            {
                if (m_enable_speaker_mode)
                {
                    buttonSpeakerMode.BackgroundImage = m_resource_loader.icon_speaker_normal;
                }
                else
                {
                    buttonSpeakerMode.BackgroundImage = m_resource_loader.icon_singlespeaker_normal;
                }
            }

            buttonTopdownMode.BackgroundImage = m_resource_loader.icon_topdown_normal;
            button360Mode.BackgroundImage = m_resource_loader.icon_panorama_normal;
        }

        /// <summary>
        /// Marks the present (PIP) button as active; all other buttons get normal images.
        /// </summary>
        private void pip_mode_layout()
        {
            change_diplay_mode_panel_size();
            buttonComposeMode.BackgroundImage = m_compose_mode_image_normal;
            buttonFocusMode.BackgroundImage = m_resource_loader.icon_manualfit_normal;
            buttonDisplayModeBodyfit.BackgroundImage = m_resource_loader.icon_bodyfit_normal;
            buttonDisplayModeAudiofit.BackgroundImage = m_resource_loader.icon_audiofit_normal;
            buttonGridMode.BackgroundImage = m_resource_loader.icon_grid_normal;
            buttonPipMode.BackgroundImage = m_resource_loader.icon_present_focus;

            if (m_enable_speaker_mode && m_enable_single_speaker_mode)
            {
                if (m_is_single_speaker_mode)
                {
                    buttonSpeakerMode.BackgroundImage = m_resource_loader.icon_singlespeaker_multiple_normal;
                }
                else
                {
                    buttonSpeakerMode.BackgroundImage = m_resource_loader.icon_speaker_multiple_normal;
                }
            }
            else
            {
                if (m_enable_speaker_mode)
                {
                    buttonSpeakerMode.BackgroundImage = m_resource_loader.icon_speaker_normal;
                }
                else
                {
                    buttonSpeakerMode.BackgroundImage = m_resource_loader.icon_singlespeaker_normal;
                }
            }

            buttonTopdownMode.BackgroundImage = m_resource_loader.icon_topdown_normal;
            button360Mode.BackgroundImage = m_resource_loader.icon_panorama_normal;
        }

        /// <summary>
        /// Marks speaker mode as active. It makes the same four-way icon choice as the other
        /// layouts but uses the focus variant of each family.
        /// </summary>
        private void speaker_mode_layout()
        {
            change_diplay_mode_panel_size();
            buttonComposeMode.BackgroundImage = m_compose_mode_image_normal;
            buttonFocusMode.BackgroundImage = m_resource_loader.icon_manualfit_normal;
            buttonDisplayModeBodyfit.BackgroundImage = m_resource_loader.icon_bodyfit_normal;
            buttonDisplayModeAudiofit.BackgroundImage = m_resource_loader.icon_audiofit_normal;
            buttonGridMode.BackgroundImage = m_resource_loader.icon_grid_normal;
            buttonPipMode.BackgroundImage = m_resource_loader.icon_present_normal;
            if (m_enable_speaker_mode && m_enable_single_speaker_mode)
            {
                if (m_is_single_speaker_mode)
                {
                    buttonSpeakerMode.BackgroundImage = m_resource_loader.icon_singlespeaker_multiple_focus;
                }
                else
                {
                    buttonSpeakerMode.BackgroundImage = m_resource_loader.icon_speaker_multiple_focus;
                }
            }
            else
            {
                if (m_enable_speaker_mode)
                {
                    buttonSpeakerMode.BackgroundImage = m_resource_loader.icon_speaker_focus;
                }
                else
                {
                    buttonSpeakerMode.BackgroundImage = m_resource_loader.icon_singlespeaker_focus;
                }
            }
            buttonTopdownMode.BackgroundImage = m_resource_loader.icon_topdown_normal;
            button360Mode.BackgroundImage = m_resource_loader.icon_panorama_normal;
        }

        /// <summary>
        /// Marks top-down mode as active; all other buttons get normal images.
        /// </summary>
        private void topdown_mode_layout()
        {
            change_diplay_mode_panel_size();
            buttonComposeMode.BackgroundImage = m_compose_mode_image_normal;
            buttonFocusMode.BackgroundImage = m_resource_loader.icon_manualfit_normal;
            buttonDisplayModeBodyfit.BackgroundImage = m_resource_loader.icon_bodyfit_normal;
            buttonDisplayModeAudiofit.BackgroundImage = m_resource_loader.icon_audiofit_normal;
            buttonGridMode.BackgroundImage = m_resource_loader.icon_grid_normal;
            buttonPipMode.BackgroundImage = m_resource_loader.icon_present_normal;

            if (m_enable_speaker_mode && m_enable_single_speaker_mode)
            {
                if (m_is_single_speaker_mode)
                {
                    buttonSpeakerMode.BackgroundImage = m_resource_loader.icon_singlespeaker_multiple_normal;
                }
                else
                {
                    buttonSpeakerMode.BackgroundImage = m_resource_loader.icon_speaker_multiple_normal;
                }
            }
            else
            {
                if (m_enable_speaker_mode)
                {
                    buttonSpeakerMode.BackgroundImage = m_resource_loader.icon_speaker_normal;
                }
                else
                {
                    buttonSpeakerMode.BackgroundImage = m_resource_loader.icon_singlespeaker_normal;
                }
            }

            buttonTopdownMode.BackgroundImage = m_resource_loader.icon_topdown_focus;
            button360Mode.BackgroundImage = m_resource_loader.icon_panorama_normal;
        }

        /// <summary>
        /// Marks the panorama (360) button as active; all other buttons get normal images.
        /// </summary>
        private void panorama_mode_layout()
        {
            change_diplay_mode_panel_size();
            buttonComposeMode.BackgroundImage = m_compose_mode_image_normal;
            buttonFocusMode.BackgroundImage = m_resource_loader.icon_manualfit_normal;
            buttonDisplayModeBodyfit.BackgroundImage = m_resource_loader.icon_bodyfit_normal;
            buttonDisplayModeAudiofit.BackgroundImage = m_resource_loader.icon_audiofit_normal;
            buttonGridMode.BackgroundImage = m_resource_loader.icon_grid_normal;
            buttonPipMode.BackgroundImage = m_resource_loader.icon_present_normal;

            if (m_enable_speaker_mode && m_enable_single_speaker_mode)
            {
                if (m_is_single_speaker_mode)
                {
                    buttonSpeakerMode.BackgroundImage = m_resource_loader.icon_singlespeaker_multiple_normal;
                }
                else
                {
                    buttonSpeakerMode.BackgroundImage = m_resource_loader.icon_speaker_multiple_normal;
                }
            }
            else
            {
                if (m_enable_speaker_mode)
                {
                    buttonSpeakerMode.BackgroundImage = m_resource_loader.icon_speaker_normal;
                }
                else
                {
                    buttonSpeakerMode.BackgroundImage = m_resource_loader.icon_singlespeaker_normal;
                }
            }

            buttonTopdownMode.BackgroundImage = m_resource_loader.icon_topdown_normal;
            button360Mode.BackgroundImage = m_resource_loader.icon_panorama_focus;
        }

        /// <summary>
        /// Inverts the flag, so passing true hides the pin item in the rectangle context menu.
        /// </summary>
        private void HidePinOption(bool to_hide)
        {
            pinToolStripMenuItem.Visible = !to_hide;
        }

        /// <summary>
        /// In the three listed modes the detect button and the tracking controls are all disabled.
        /// In any other mode the detect button is enabled. Tracking is then enabled only when
        /// m_auto_detect_enabled is set, so tracking can never be active while detection is off.
        /// </summary>
        private void EnableAutoDetectButton()
        {
            if (m_currentDisplaymode == VIDEO_WINDOW_MODE.WINDOW_SPEAKER_MODE_ONE || m_currentDisplaymode == VIDEO_WINDOW_MODE.WINDOW_IMAGE_CORRECTION_TOP_VIEW 
                || m_currentDisplaymode == VIDEO_WINDOW_MODE.WINDOW_PANORAMA_TOP_VIEW)
            {
                buttonAutoDetect.Enabled = false;
                pictureBoxAutoTracking.Enabled = false;
                labelAutoTracking.Enabled = false;
            }
            else
            {
                buttonAutoDetect.Enabled = true;
                if (m_auto_detect_enabled)
                {
                    pictureBoxAutoTracking.Enabled = true;
                    labelAutoTracking.Enabled = true;
                }
                else
                {
                    pictureBoxAutoTracking.Enabled = false;
                    labelAutoTracking.Enabled = false;
                }
            }
        }

        /// <summary>
        /// OK and Cancel are always shown or hidden. The three FOV buttons change only when
        /// m_is_vfov_adjustable is set; otherwise they keep their current visibility.
        /// </summary>
        private void ShowOKandCancel(bool show)
        {
            if(show)
            {
                roundedButtonCancel.Show();
                roundedButtonOK.Show();
                if(m_is_vfov_adjustable)
                {
                    roundedButtonFOV2.Show();
                    roundedButtonFOV3.Show();
                    roundedButtonFOV1.Show();
                }
            }
            else
            {
                roundedButtonCancel.Hide();
                roundedButtonOK.Hide();
                if (m_is_vfov_adjustable)
                {
                    roundedButtonFOV2.Hide();
                    roundedButtonFOV3.Hide();
                    roundedButtonFOV1.Hide();
                }
            }
        }

        /// <summary>
        /// Shows the base-position button if it is hidden, then applies the FOV saved in the
        /// registry.
        /// </summary>
        private void ShowBasePositionButton()
        {
            DebugPrint("Show base position control.");
            if (!roundedButtonEditBasePosition.Visible)
            {
                roundedButtonEditBasePosition.Show();
            }
            ChangeDefaultFOV();
        }

        /// <summary>
        /// The reverse of ShowBasePositionButton. It always shows the three FOV buttons, hides the
        /// base-position button and then applies the saved FOV.
        /// </summary>
        private void ShowFovButtonFor180Camera()
        {
            DebugPrint("Show fov buttons for 180 camera.");
            roundedButtonFOV2.Show();
            roundedButtonFOV3.Show();
            roundedButtonFOV1.Show();
            if (roundedButtonEditBasePosition.Visible)
            {
                roundedButtonEditBasePosition.Hide();
            }
            ChangeDefaultFOV();
        }

        private void ChangeDefaultFOV()
        {
            // Opens the per-user key for this assembly, creating it when absent, so the read below
            // never sees a null key. The key is closed once the value is read.
            RegistryKey rk = Registry.CurrentUser.CreateSubKey(string.Format(@"Software\PRILALOR\{0}", typeof(Program).Assembly.GetName().Name));
            // Reads the saved FOV index. The value must be stored as a DWORD, because the unboxing
            // cast below accepts only a boxed int.
            object rk_fov_value = rk.GetValue("fov_setting");
            rk.Close();
            // With no saved value nothing changes, and m_pre_FOV_setting keeps its earlier
            // contents.
            if (rk_fov_value != null)
            {
                int fov_num = (int)rk_fov_value;
                // Records the saved index even if it matches none of the cases below.
                m_pre_FOV_setting = fov_num;
                switch (fov_num)
                {
                    case (int)FOV_LEVEL.FOV_IDX_1:
                        ChangeToFOV1();
                        // Only the selected button's ForeColor is set here. The other two FOV
                        // buttons keep whatever color they had.
                        roundedButtonFOV1.ForeColor = m_button_color;
                        break;

                    case (int)FOV_LEVEL.FOV_IDX_2:
                        ChangeToFOV2();
                        roundedButtonFOV2.ForeColor = m_button_color;
                        break;

                    case (int)FOV_LEVEL.FOV_IDX_3:
                        ChangeToFOV3();
                        roundedButtonFOV3.ForeColor = m_button_color;
                        break;

                    // An unknown index applies no FOV and colors no button.
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Positions the base-position, FOV, OK and Cancel buttons against the current height of
        /// the upper panel.
        /// </summary>
        private void ChangeFOVEditButtonPosition()
        {
            // Below 80 pixels there is no room beneath the notification button. The base-position
            // button then sits 5 pixels below its top edge: 5 pixels to its right if the
            // notification button is visible, otherwise at x 5.
            if (panelMainUpper.Height < 80)
            {
                if (buttonNotification.Visible)
                {
                    roundedButtonEditBasePosition.Location = new Point(buttonNotification.Location.X + buttonNotification.Width + 5, buttonNotification.Location.Y + 5);
                }
                else
                {
                    roundedButtonEditBasePosition.Location = new Point(5, buttonNotification.Location.Y + 5);
                }
            }
            else
            {
                // The Y set here is replaced on the next line. The button ends 5 pixels above the
                // panel's bottom: a 100-pixel panel with a 30-pixel button gives y = 65.
                roundedButtonEditBasePosition.Location = new Point(5, 65);
                roundedButtonEditBasePosition.Location = new Point(roundedButtonEditBasePosition.Location.X, panelMainUpper.Height - roundedButtonEditBasePosition.Height - 5);
            }
            // The FOV buttons keep their X and are bottom-aligned with an 8-pixel margin. OK and
            // Cancel are pinned at y 15.
            roundedButtonFOV2.Location = new Point(roundedButtonFOV2.Location.X, panelMainUpper.Height - roundedButtonFOV2.Height - 8);
            roundedButtonFOV3.Location = new Point(roundedButtonFOV3.Location.X, panelMainUpper.Height - roundedButtonFOV3.Height - 8);
            roundedButtonFOV1.Location = new Point(roundedButtonFOV1.Location.X, panelMainUpper.Height - roundedButtonFOV1.Height - 8);
            roundedButtonCancel.Location = new Point(roundedButtonCancel.Location.X, 15);
            roundedButtonOK.Location = new Point(roundedButtonOK.Location.X, 15);
        }

        /// <summary>
        /// Hides any connection error. If a video window exists, it fits the video to the panel
        /// width while keeping the source aspect ratio and splits the leftover height between the
        /// upper and lower panels.
        /// </summary>
        private void ShowEditVideoWindow()
        {
            if (panelConnectionError.Visible)
            {
                panelConnectionError.Hide();
            }

            if (m_mainHwnd != IntPtr.Zero)
            {
                m_WindowCreator.ShowWindow(m_mainHwnd, true);
                // For example, a 1920x1080 source and an 800-pixel panel give a ratio of about
                // 1.778 and a height of (int)(800 / 1.778) = 450.
                float ratio = (float)m_actual_width / m_actual_height;
                m_render_video_width = panelMainMiddle.Width;
                m_render_video_height = (int)(m_render_video_width / ratio);
                panelMainMiddle.Height = m_render_video_height;
                // The leftover is split in half for the upper panel, and the lower panel gets the
                // rest minus 40. A 700-pixel panelMain with a 450-pixel video leaves 250: upper
                // 125 and lower 85.
                int upper_remain_height = panelMain.Height - m_render_video_height;
                panelMainUpper.Height = upper_remain_height / 2;
                panelMainLower.Height = upper_remain_height - panelMainUpper.Height - 40;
                // The computed heights are cached in fields as well as applied to the panels.
                panelMainUpper_height = panelMainUpper.Height;
                panelMainLower_height = panelMainLower.Height;
                m_WindowCreator.SetActualVideoSize(m_actual_width, m_actual_height);
                // The scale from source pixels to rendered pixels, for example 800 / 1920 ≈ 0.417.
                // Sub-window sizing is scaled by it.
                m_video_ratio = (float)m_render_video_width / m_actual_width;
                m_WindowCreator.SetSubWindowSizeRatio(m_video_ratio);
                m_WindowCreator.ChangeWindowPos(m_mainHwnd, 0, 0, m_render_video_width, m_render_video_height, true);

                // The vertical distance from the form's top to the video: the heights of the upper
                // panel, menu strip, top border and caption added together.
                m_context_menu_offset = panelMainUpper.Height + menuStrip.Height + panelTopBorder.Height + panelCaption.Height;
                // Runs after the panel heights are final, because every button position is
                // computed from panelMainUpper.Height.
                ChangeFOVEditButtonPosition();
            }
        }

        /// <summary>
        /// Turns the form into a small always-on-top window: the video area is on the left and a
        /// 40-pixel column of 30x30 display-mode buttons sits beside it. Menus, side panels and
        /// captions are hidden.
        /// </summary>
        private void EnterSimpleUI()
        {
            // An open base-position edit is cancelled first, through the same handler as the
            // Cancel button, so the compact layout never shows edit controls.
            if (m_enter_edit_base_mode)
            {
                roundedButtonCancel_Click(this, new EventArgs());
            }

            // The size-changed handler is detached while the form is resized in several steps, so
            // it does not react to the in-between sizes. It is attached again near the end.
            this.SizeChanged -= new EventHandler(FormVC_SizeChanged);
            m_is_simple_UI = true;
            // The previous state is saved before forcing Normal, since Size and Location
            // assignments apply to the normal bounds.
            pre_window_state = WindowState;
            if (WindowState != FormWindowState.Normal)
            {
                WindowState = FormWindowState.Normal;
            }

            // The video area defaults to 384x128, plus 50 pixels for the button column and 38
            // pixels of height. With a known source size the width is recomputed from the
            // 128-pixel height. For example, 1920x1080 gives (int)(128 * 1.778) = 227, so the form
            // is 277x166.
            var scroll_bar_width = 50;
            var scroll_bar_up_down_height = 38;
            int simple_up_width = 384;
            int simple_up_height = 128;
            int simple_form_width = simple_up_width + scroll_bar_width;
            int simple_form_height = simple_up_height + scroll_bar_up_down_height;
            if (m_actual_width != 0 && m_actual_height != 0)
            {
                var ratio_of_width_height = (float)m_actual_width / m_actual_height;
                simple_up_width = (int)(simple_up_height * ratio_of_width_height);
                simple_form_width = simple_up_width + scroll_bar_width;
            }
            // MinimumSize is lowered first; otherwise a larger old minimum would clamp the small
            // size set below.
            this.MinimumSize = new Size(simple_form_width, simple_form_height);
            //resize the Form first 
            this.Size = new Size(800, 450);
            // The second assignment gives the final compact size, after the form was first set to
            // 800x450.
            this.Size = new Size(simple_form_width, simple_form_height);

            int x_coordinate = 0;
            int y_coordinate = 0;
            // The window is placed 100 pixels inside the right edge of the current screen's
            // working area, one tenth of the way down. On the primary screen with a working width
            // of 1920 and a form width of 277, x = 1543.
            var screen = Screen.FromControl(this);
            if(screen.Primary)
            {
                x_coordinate = screen.WorkingArea.Width - simple_form_width - 100;
            }
            else
            {
                // A non-primary screen with a negative X lies left of the primary, so the form is
                // put one form width plus 100 pixels left of the origin. Otherwise the offset is
                // measured from that screen's own left edge.
                if (screen.Bounds.X < 0)
                {
                    x_coordinate -= (simple_form_width + 100);
                }
                else
                {
                    x_coordinate = screen.Bounds.X + screen.WorkingArea.Width - simple_form_width - 100;
                }
            }
            y_coordinate = screen.WorkingArea.Height / 10;
            // On a non-primary screen the vertical position is offset by that screen's top edge,
            // because the working-area height alone has no origin.
            if (!screen.Primary)
            {
                y_coordinate += screen.Bounds.Y;
            }

            this.Location = new Point(x_coordinate, y_coordinate);

            // The tool and effect panels' visibility is recorded before they are hidden.
            m_is_panel_tool_visible = panelToolsContent.Visible;
            m_is_panel_effect_visible = panelEffectContent.Visible;
            panelMainUpper.Hide();
            panelMainLower.Hide();
            panelNavigatorContainer.Hide();
            panelToolsCaption.Hide();
            panelToolsContent.Hide();
            panelEffectCaption.Hide();
            panelDisplayModeCaption.Hide();
            // The display-mode content stays visible, because it becomes the button column next to
            // the video.
            if (!panelDisplaModeContent.Visible)
            {
                panelDisplaModeContent.Show();
            }
            
            panelEffectContent.Hide();
            panelOptionRemain.Hide();
            menuStrip.Hide();
            pictureBoxMaximize.Hide();
            if (panelContainPoweredBy.Visible)
            {
                panelContainPoweredBy.Hide();
            }

            // The minimize icon takes the simple-UI icon's old place, and the simple-UI icon then
            // moves to the hidden maximize icon's place. Swapping these two lines would put both
            // icons in the same spot.
            pictureBoxMinimize.Location = pictureBoxSimpleUI.Location;
            pictureBoxSimpleUI.Location = pictureBoxMaximize.Location;
            buttonScrollUp.Show();
            buttonScrollDown.Show();

            //move video window
            panelMain.Size = new Size(simple_up_width, simple_up_height);
            panelMainMiddle.Size = new Size(simple_up_width, simple_up_height);

            // AutoScroll is turned off, and the scroll up and down buttons shown above move
            // through the narrow column instead.
            panelOptions.AutoScroll = false;
            panelOptions.Size = new Size(40, simple_up_height);
            panelDisplayMode.Size = new Size(40, simple_up_height);

            buttonComposeMode.Size = new Size(30, 30);
            buttonFocusMode.Size = new Size(30, 30);
            buttonGridMode.Size = new Size(30, 30);
            buttonSpeakerMode.Size = new Size(30, 30);
            buttonPipMode.Size = new Size(30, 30);
            buttonTopdownMode.Size = new Size(30, 30);
            button360Mode.Size = new Size(30, 30);
            buttonDisplayModeBodyfit.Size = new Size(30, 30);
            buttonDisplayModeAudiofit.Size = new Size(30, 30);

            // The menu strip and upper panel are hidden, so only the top border and caption lie
            // above the video.
            m_context_menu_offset = panelTopBorder.Height + panelCaption.Height;
            
            // The simple-UI icon's tooltip is set only when tooltips are enabled in the JSON
            // settings.
            if (json_handler_inst.GetEnableTooltips())
                m_ToolTip.SetToolTip(pictureBoxSimpleUI, m_localized_strings.tips_to_general_ui);

            if (m_mainHwnd != IntPtr.Zero)
            {
                // The ratio is recomputed for the compact width. The video window is shown only
                // while no connection error is displayed.
                m_video_ratio = (float)simple_up_width / m_actual_width;
                m_WindowCreator.SetSubWindowSizeRatio(m_video_ratio);
                m_WindowCreator.ChangeWindowPos(m_mainHwnd, 0, 0, simple_up_width, simple_up_height, !panelConnectionError.Visible);
            }

            ChangeDisplayModePosSimple(0);
            // The edit flag is checked again after the layout is built. If base-position editing
            // is still active, it is cancelled directly.
            if (m_enter_edit_base_mode)
            {
                CancelBaseposition();
            }
            // Reattached only after every size and location change above has been made.
            this.SizeChanged += new EventHandler(FormVC_SizeChanged);
            // The compact form stays above other windows, and its toggle icon switches to the
            // enlarge image.
            this.TopMost = true;
            pictureBoxSimpleUI.Image = m_resource_loader.icon_enlarge_normal;
        }
        #endregion

    };
};
