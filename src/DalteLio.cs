/*
 * Builds and runs the main window of a camera control app, wiring a core service, an event
 * callback and a native video window together. The constructor loads settings through the JSON
 * handler, builds child forms, timers and images, and starts a background thread that calls
 * Client_online. SetInitDisplay is called later through a delegate: it lists which display modes
 * are enabled, enters the default one, splits the list into groups of three and restores the
 * detect/tracking state from the registry. Each mode button handler shares m_currentDisplaymode (0
 * compose through 8 panorama), closes any rectangle edit, then sets the layout, the window editing
 * mode and the core display mode.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Newtonsoft.Json;
using System.IO;
using System.Threading;
using Microsoft.Win32;
using System.Collections.Generic;
using System.Linq;


namespace DalteLio
{
    public partial class DalteLio : Form
    {
        /// <summary>
        /// Resolves to &lt;ApplicationData&gt;\&lt;assembly name&gt;\Custom config.json, so each
        /// assembly name gets its own settings folder under the user's roaming profile.
        /// </summary>
        readonly string custom_config_path = string.Format("{0}\\{1}\\Custom config.json", 
                                                    Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                                                    typeof(Program).Assembly.GetName().Name);
        /// <summary>
        /// Same per-assembly folder as the custom config; the constructor passes this path to
        /// ReadPresets.
        /// </summary>
        readonly string presets_path = string.Format("{0}\\{1}\\Presets.json",
                                                    Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                                                    typeof(Program).Assembly.GetName().Name);

        /// <summary>
        /// Ids of the enabled display modes, in the fixed order 0 compose, 1 focus, 2 bodyfit, 3
        /// audiofit, 4 grid, 5 pip, 6 speaker, 7 topdown, 8 panorama; SetInitDisplay rebuilds it
        /// and splits it into the three groups below.
        /// </summary>
        List<int> m_enabled_display_mode_list = new List<int>();
        /// <summary>
        /// Groups hold at most three mode ids each and are filled in order from the list above, so
        /// nine enabled modes fill all three.
        /// </summary>
        List<int> m_enabled_display_mode_group1 = new List<int>();
        List<int> m_enabled_display_mode_group2 = new List<int>();
        List<int> m_enabled_display_mode_group3 = new List<int>();
        /// <summary>
        /// Hover tooltip whose delays are set in the constructor.
        /// </summary>
        ToolTip mouse_tips = new ToolTip();
        /// <summary>
        /// Accent colour for highlighted buttons; the constructor replaces this initial value by
        /// calling changeButtonColor with (255, 107, 0).
        /// </summary>
        System.Drawing.Color m_button_color = System.Drawing.Color.FromArgb(126, 211, 33);

        public DalteLio(ResourceLoader loader, JSONHandler json_handler, string culture_name)
        {
            // Resources and the start and resize time stamps are stored first because the child
            // forms and images below are built from m_resource_loader.
            m_resource_loader = loader;
            m_start_time = DateTime.Now;
            m_resize_time = DateTime.Now;
            json_handler_inst = json_handler;
            m_WindowCreator = new NativeWindow();
            // The core service is named after the running assembly, and the callback object is
            // attached right after both exist so core events have a handler before any other setup
            // runs.
            IVCCoreService_inst = new IVCCoreService(typeof(Program).Assembly.GetName().Name);
            EventCallbackImpl_inst = new EventCallbackImpl();
            Osc_api_handler_inst = new OSC_APIHandler();       
            
            IVCCoreService_inst.SetEventCallbackPtr(EventCallbackImpl_inst);

            // Publishes this form through a static field, and binds each UI-update method to a
            // delegate so other code can reach it by delegate rather than by direct call.
            static_inst = this;
            delegate_LANEntry = new delegate_with_int_val(LANEntryUpdateUI);
            delegate_UVCEntry = new delegate_with_int_val(UVCEntryUpdateUI);
            delegate_UVCRetry = new delegate_with_int_val(UVCRetryUpdateUI);
            delegate_enable_buttons = new delegate_with_bool(EnableControls);
            delegate_update_latency = new delegate_with_long(updateBackdoorLatancy);
            delegate_update_display_mode = new delegate_(ChangeDisplayModePos);
            delegate_show_edit_video_window = new delegate_(ShowEditVideoWindow);
            delegate_show_base_position_button = new delegate_(ShowBasePositionButton);
            delegate_show_fov_button_for_180 = new delegate_(ShowFovButtonFor180Camera);
            delegate_update_output_resolution = new delegate_with_two_int_val(updateBackdoorOutputResolution);
            delegate_enter_simple_UI = new delegate_(EnterSimpleUI);
            delegate_default_large_navigator = new delegate_(DefaultLargeNavigatorEnabled);
            delegate_leave_simple_UI = new delegate_(LeaveSimpleUIAndResizing);
            delegate_set_init_display_mode = new delegate_(SetInitDisplay);
            delegate_start_auto_detect_light_animation = new delegate_(StartAutoDetectLightAnimation);
            delegate_start_auto_detect_face_animation = new delegate_(StartAutoDetectFaceScanAnimation);
            delegate_stop_auto_detect_face_animation = new delegate_(StopAutoDetectFaceScanAnimation);
            delegate_update_input_fps = new delegate_with_float(updateBackdoorInFPS);
            delegate_update_output_fps = new delegate_with_float(updateBackdoorOutFPS);
            delegate_show_fw_update = new delegate_with_int_val(ShowFWUpdateNotify);
            delegate_change_preset_sel = new delegate_with_int_val(ChangePresetSelection);
            delegate_close_main_form = new delegate_(Delegate_close_this);
            delegate_show_wer_form = new delegate_(ShowWERForm);
            delegate_show_render_error_notify = new delegate_(ShowRenderErrorNotify);
            delegate_show_notification = new delegate_(ShowNotification);
            delegate_set_preset_items = new delegate_(SetPresetsComboBoxItem);

            // The child forms are created before InitializeComponent and get their icons from the
            // resource loader.
            m_camera_finder = new CupolaCameraFinder();
            m_form_backdoor = new FormBackdoor();
            m_form_navigator = new FormNavigator(m_resource_loader.icon_split_window,
                                                 m_resource_loader.icon_merge_window,
                                                 m_resource_loader.icon_expand_more,
                                                 m_resource_loader.icon_expand_less);

            m_form_name_tag = new FormNameTag(m_resource_loader.icon_add_tag,
                                              m_resource_loader.icon_del_tag,
                                              m_resource_loader.icon_close2,
                                              false);

            InitializeComponent();
            // A loose icon file in the working directory wins; otherwise both the window and the
            // tray icon use the icon embedded in the executable.
            string ico_path = "./icon_128pt.ico";
            if (File.Exists(ico_path))
            {
                this.Icon = new Icon(ico_path);
                notifyIcon.Icon = new Icon(ico_path);
            }
            else
            {
                this.Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
                notifyIcon.Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
            }
            // Sets the accent colour on the retry, OK, FOV, auto-tracking and auto-detect buttons;
            // it must run after InitializeComponent because those controls are created there.
            changeButtonColor(255, 107, 0);
            menuStrip.Renderer = new BrowserMenuRenderer();
            rectContextMenu.Renderer = new ToolStripProfessionalRenderer(new submenuColorTable());
            globalContextMenu.Renderer = new ToolStripProfessionalRenderer(new submenuColorTable());

            // Turns off and zeroes the horizontal scroll bar of the options panel before enabling
            // AutoScroll, so only vertical scrolling is shown.
            this.m_ToolTip = new System.Windows.Forms.ToolTip();
            this.panelOptions.HorizontalScroll.Enabled = false;
            this.panelOptions.HorizontalScroll.Visible = false;
            this.panelOptions.HorizontalScroll.Maximum = 0;
            this.panelOptions.AutoScroll = true;

            m_current_culture_name = culture_name;
            DebugPrint("current studio version: " + Application.ProductVersion);
            DebugPrint("current system language: " + m_current_culture_name);
            m_localized_strings = json_handler_inst.GetLocalizedStrings();
            // When a requested family is missing, the Font constructor falls back to the default
            // sans-serif family, so a result named "Microsoft Sans Serif" means the localized font
            // is not installed. Only an installed font is applied to the forms; otherwise a
            // replacement family name is stored in the localized strings.
            using (var font = new Font(m_localized_strings.font_style, 9f, FontStyle.Regular, GraphicsUnit.Pixel))
            {
                if (string.Compare("Microsoft Sans Serif", font.Name, StringComparison.InvariantCultureIgnoreCase) != 0)
                {
                    ChangeFormsFont(m_localized_strings.font_style);
                }
                else
                {
                    DebugPrint("Assigned font doesn't exist in this platform: " + m_localized_strings.font_style);
                    m_localized_strings.font_style = "Yu Gothic UI";
                }
            }

            // Passes the direction-of-arrival offset from the JSON settings straight to the core
            // service.
            IVCCoreService_inst.SetVoiceAngleOffset(json_handler_inst.GetDOAoffset());
            
            m_enable_system_tray = json_handler_inst.GetEnableSystemTray();

            // The three vertical FOV values are read by reference and copied into the FOV fields
            // for the three FOV buttons.
            int val_120_1 = 0, val_120_2 = 0, val_120_3 = 0;
            json_handler_inst.GetVFOVvalues(ref val_120_1, ref val_120_2, ref val_120_3);
            m_FOV1_value = val_120_1;
            m_FOV2_value = val_120_2;
            m_FOV3_value = val_120_3;
            bool isSucess = json_handler_inst.ReadPresets(presets_path);

            // If single speaker mode is enabled but plain speaker mode is not, single speaker is
            // the only variant available, so it is forced on. For example enable_speaker false and
            // enable_single true give m_is_single_speaker_mode true, whatever value was saved.
            m_enable_speaker_mode = json_handler_inst.GetEnableSpeakerMode();
            m_enable_single_speaker_mode = json_handler_inst.GetEnableSingleSpeakerMode();
            m_is_single_speaker_mode = json_handler_inst.GetIsSingleSpeakerMode();
            //Force to set m_is_single_speaker_mode when m_enable_single_speaker_mode enabled and m_enable_speaker_mode disabled
            if (!m_enable_speaker_mode && m_enable_single_speaker_mode)
            {
                m_is_single_speaker_mode = true;
            }

            // Reuses the handler behind delegate_update_display_mode to place the mode buttons,
            // then applies the localized control texts.
            ChangeDisplayModePos();
            ChangeControlTextName();

            SetBackdoorDefaultValues();

            m_compose_mode_image_focus = m_resource_loader.icon_compose_focus;
            m_compose_mode_image_normal = m_resource_loader.icon_compose_normal;
            
            // About 83 ms per tick, roughly twelve frames per second for the notification
            // animation.
            m_NotifyAnimation_timer = new System.Windows.Forms.Timer();
            m_NotifyAnimation_timer.Interval = 83;
            m_NotifyAnimation_timer.Tick += new EventHandler(NotifyAnimation);

            // A 10 ms tick drives the auto-detect light animation and a 41 ms tick, about 24 per
            // second, drives the face-scan animation. Neither is started here; the start and stop
            // delegates above control them.
            m_auto_detect_light_timer = new System.Windows.Forms.Timer();
            m_auto_detect_light_timer.Interval = 10;
            m_auto_detect_light_timer.Tick += new EventHandler(AutoDetectLightAnimation);

            m_auto_detect_scan_timer = new System.Windows.Forms.Timer();
            m_auto_detect_scan_timer.Interval = 41;
            m_auto_detect_scan_timer.Tick += new EventHandler(AutoDetectFaceScanAnimation);

            // The EV and flicker timers start running at once and tick every second, so trackbar
            // changes reach their handlers at most once a second rather than on every slider move.
            m_set_ev_timer = new System.Windows.Forms.Timer();
            m_set_ev_timer.Interval = 1000;
            m_set_ev_timer.Tick += new EventHandler(SetEVOnTrackbarValueChanged);
            m_set_ev_timer.Enabled = true;

            m_set_flicker_timer = new System.Windows.Forms.Timer();
            m_set_flicker_timer.Interval = 1000;
            m_set_flicker_timer.Tick += new EventHandler(SetFlickerValue);
            m_set_flicker_timer.Enabled = true;

            // Fires three seconds after SetInitDisplay starts it and folds the base-position
            // button through FoldBasePosition.
            m_fold_base_button_timer = new System.Windows.Forms.Timer();
            m_fold_base_button_timer.Interval = 3000;
            m_fold_base_button_timer.Tick += new EventHandler(FoldBasePosition);

            // Queues for pending EV and gamma values, and a shared object m_monitor; all are
            // created before any timer tick can read them.
            m_ev_queued_value = new Queue<float>();
            m_gamma_queued_value = new Queue<int>();
            m_monitor = new object();

            // Tips show after one second, stay for one second, and take half a second to reshow
            // when moving between controls.
            mouse_tips.AutoPopDelay = 1000;
            mouse_tips.InitialDelay = 1000;
            mouse_tips.ReshowDelay = 500;

            buttonComposeMode.BackgroundImage = m_compose_mode_image_normal;
            buttonFocusMode.BackgroundImage = m_resource_loader.icon_manualfit_normal;
            buttonGridMode.BackgroundImage = m_resource_loader.icon_grid_normal;
            buttonPipMode.BackgroundImage = m_resource_loader.icon_present_normal;
            // Picks the speaker button icon. With both speaker variants enabled, a "multiple" icon
            // reflects the current variant; with only plain speaker mode, the speaker icon is
            // used; every other case, including neither enabled, shows the single-speaker icon.
            if(m_enable_speaker_mode && m_enable_single_speaker_mode)
            {
                if(m_is_single_speaker_mode)
                    buttonSpeakerMode.BackgroundImage = m_resource_loader.icon_singlespeaker_multiple_normal;
                else
                    buttonSpeakerMode.BackgroundImage = m_resource_loader.icon_speaker_multiple_normal;
            }
            else if(m_enable_speaker_mode && !m_enable_single_speaker_mode)
                buttonSpeakerMode.BackgroundImage = m_resource_loader.icon_speaker_normal;
            else
                buttonSpeakerMode.BackgroundImage = m_resource_loader.icon_singlespeaker_normal;
            buttonTopdownMode.BackgroundImage = m_resource_loader.icon_topdown_normal;
            button360Mode.BackgroundImage = m_resource_loader.icon_panorama_normal;

            buttonAutoDetect.Image = m_resource_loader.image_switch_off;
            buttonImageMirror.Image = m_resource_loader.image_switch_off;
            buttonAdvancedSetting.Image = m_resource_loader.image_switch_off;

            pictureBoxUVC.Image = m_resource_loader.icon_uvc;
            pictureBoxConnectionError.Image = m_resource_loader.icon_error;
            roundedButtonEditBasePosition.Image = m_resource_loader.icon_base_position;
            // Shows the powered-by image at half opacity.
            pictureBoxPoweredBy.BackgroundImage = SetImageOpacity(m_resource_loader.image_powered_by, 0.5f);

            buttonNotification.BackgroundImage = m_resource_loader.icon_notification_back;
            buttonNotification.Image = m_resource_loader.icon_notification_bell;
            pictureBoxLight.BackgroundImage = m_resource_loader.icon_light_off;
            pictureBoxClose.Image = m_resource_loader.icon_close;
            pictureBoxMaximize.Image = m_resource_loader.icon_maximize;
            pictureBoxMinimize.Image = m_resource_loader.icon_minimize;
            pictureBoxSimpleUI.Image = m_resource_loader.icon_shrink_normal;
            pictureBoxIcon.BackgroundImage = m_resource_loader.icon_app;
            buttonScrollUp.Image = m_resource_loader.icon_expand_less;
            buttonScrollDown.Image = m_resource_loader.icon_expand_more;

            pictureBoxFaceScan.Image = m_resource_loader.icon_face_scan_default;
            buttonDisplayModeBodyfit.BackgroundImage = m_resource_loader.icon_bodyfit_normal;
            buttonDisplayModeAudiofit.BackgroundImage = m_resource_loader.icon_audiofit_normal;
            pictureBoxAutoTracking.BackgroundImage = m_resource_loader.icon_checkbox_off;

            labelConnectionError.ForeColor = SystemColors.Control;
            labelConnectionError.Text = m_localized_strings.msg_searching;
            // Centres the searching label in the connection-error panel. For example a 400 px
            // panel and a 120 px label give x = 200 - 60 = 140.
            int loc_x = panelConnectionError.Width / 2 - labelConnectionError.Width / 2;
            labelConnectionError.Location = new Point(loc_x, labelConnectionError.Location.Y);

            // EV spans -200 to 200. Gamma uses 2 to 10 when camera gamma is in use, otherwise the
            // 0 to 100 scale shared with lighting and 3DNR.
            trackBarEV.SetRange(-200, 200);
            trackBarLighting.SetRange(0, 100);
            trackBar3DNR.SetRange(0, 100);
            if (m_use_camera_gamma)
            {
                trackBarGamma.SetRange(2, 10);
            }
            else
            {
                trackBarGamma.SetRange(0, 100);
            }
            

            if (hide_powered_by)
            {
                panelContainPoweredBy.Hide();
            }
            if (hide_update)
            {
                CheckUpdateToolStripMenuItem.Visible = false;
                issueReportToolStripMenuItem.Visible = false;
            }
           
            
            // The navigator starts merged into the main form and is shown at once.
            this.MergeNavigatorToMainForm(true);
            m_form_navigator.Show();

            if (json_handler_inst.GetEnableTooltips())
            {
                AddButtonTips();
            }

            if(json_handler_inst.GetDisableAutoFlicker())
            {
                HideAutoFlickerButton();
            }

            // The new detect layout flag is kept in a field because SetInitDisplay later chooses
            // between auto-tracking and auto-detect buttons based on it.
            m_new_detect_layout = json_handler_inst.GetEnableNewDetectLayout();
            if(m_new_detect_layout)
            {
                ChangeDetectLayout();
            }

            // Control values stored in the registry are applied, then all controls are disabled
            // until EnableControls is called again, for example through delegate_enable_buttons.
            ChangeControlValuesbyRegistry();
            this.EnableControls(false);

            if(show_manual_tab)
            {
                manualToolStripMenuItem.Visible = true;
            }

            // diff is the non-client height (title bar and borders) plus the menu strip. For
            // example, a 600 px window with a 561 px client area and a 24 px menu gives 39 + 24 =
            // 63, which the navigator uses to line up with the lower main panel.
            int diff = this.Height - this.ClientSize.Height + this.menuStrip.Height;
            m_form_navigator.UpdateFormVCDesktopLocationandSize(DesktopLocation.X, DesktopLocation.Y,
                                                              panelMainLower.Width, panelMainLower.Height, diff, false);

            buttonLessEffect.Image = m_resource_loader.icon_expand_more;
            buttonLessTools.Image = m_resource_loader.icon_expand_more;

            // Client_online(1) runs on a separate thread, so the constructor returns without
            // waiting for it.
            Thread thd3 = new Thread(new ThreadStart(() =>
            {
                Client_online(1);
            }));
            thd3.Start();
            
        }

        /// <summary>
        /// Stores the new accent colour and applies it. The retry, OK and FOV2 buttons get it as
        /// border, pressed, hover and text colour. FOV1, FOV3, auto-tracking and auto-detect get it
        /// only for hover and pressed states.
        /// </summary>
        void changeButtonColor(int r, int g, int b)
        {
            m_button_color = System.Drawing.Color.FromArgb(r, g, b);

            buttonRetry.FlatAppearance.BorderColor = m_button_color;
            buttonRetry.FlatAppearance.MouseDownBackColor = m_button_color;
            buttonRetry.FlatAppearance.MouseOverBackColor = m_button_color;
            buttonRetry.ForeColor = m_button_color;

            roundedButtonOK.FlatAppearance.BorderColor = m_button_color;
            roundedButtonOK.FlatAppearance.MouseDownBackColor = m_button_color;
            roundedButtonOK.FlatAppearance.MouseOverBackColor = m_button_color;
            roundedButtonOK.ForeColor = m_button_color;

            roundedButtonFOV1.FlatAppearance.MouseDownBackColor = m_button_color;
            roundedButtonFOV1.FlatAppearance.MouseOverBackColor = m_button_color;

            roundedButtonFOV2.FlatAppearance.BorderColor = m_button_color;
            roundedButtonFOV2.FlatAppearance.MouseDownBackColor = m_button_color;
            roundedButtonFOV2.FlatAppearance.MouseOverBackColor = m_button_color;
            roundedButtonFOV2.ForeColor = m_button_color;

            roundedButtonFOV3.FlatAppearance.MouseDownBackColor = m_button_color;
            roundedButtonFOV3.FlatAppearance.MouseOverBackColor = m_button_color;

            roundedButtonAutoTracking.FlatAppearance.MouseDownBackColor = m_button_color;
            roundedButtonAutoTracking.FlatAppearance.MouseOverBackColor = m_button_color;

            roundedButtonAutoDetect.FlatAppearance.MouseDownBackColor = m_button_color;
            roundedButtonAutoDetect.FlatAppearance.MouseOverBackColor = m_button_color;
        }

        /// <summary>
        /// Builds the list of enabled display modes, enters one of them, groups the list for the
        /// mode buttons, and restores simple UI, tracking and folding state. Topdown also needs a
        /// 360 FOV camera, audiofit needs beamforming, and speaker mode is enabled by either
        /// speaker flag.
        /// </summary>
        void SetInitDisplay()
        {
            int default_mode = json_handler_inst.GetDefaultDisplayMode();
            bool enable_group_compose_mode = json_handler_inst.GetEnableGridComposeMode() || json_handler_inst.GetEnableGroupComposeMode();
            bool enable_focus_mode = json_handler_inst.GetEnableFocusMode();
               bool enable_grid_mode = json_handler_inst.GetEnableGridMode();
            bool enable_pip_mode = json_handler_inst.GetEnablePresentationMode();
            bool enable_speaker_mode = (m_enable_speaker_mode || m_enable_single_speaker_mode);
            bool enable_topdown_mode = json_handler_inst.GetEnableTopdownMode() && m_is_360_fov;
            bool enable_panorama_mode = json_handler_inst.GetEnablePanoramaMode();
            bool enable_bodyfit_mode = json_handler_inst.GetEnableBodyfitMode();
            bool enable_audiofit_mode = json_handler_inst.GetEnableAudiofitMode() && m_beamforming_available;
            bool enter_mode = false;

            // Clears the lists and group count first, so a repeat call rebuilds them instead of
            // appending duplicate ids.
            m_enabled_display_mode_list.Clear();
            m_enabled_display_mode_max_group = 0;
            m_enabled_display_mode_group1.Clear();
            m_enabled_display_mode_group2.Clear();
            m_enabled_display_mode_group3.Clear();

            // Each enabled mode adds its id in fixed order. If it matches the configured default,
            // that mode's click handler runs and enter_mode records that a mode was entered.
            if (enable_group_compose_mode)
            {
                m_enabled_display_mode_list.Add(0);
                if(default_mode == 0)
                {
                    buttonComposeMode_Click(this, new EventArgs());
                    enter_mode = true;
                }
            }

            if (enable_focus_mode)
            {
                m_enabled_display_mode_list.Add(1);
                if (default_mode == 1)
                {
                    buttonFocusMode_Click(this, new EventArgs());
                    enter_mode = true;
                }                    
            }

            if (enable_bodyfit_mode)
            {
                m_enabled_display_mode_list.Add(2);
                if (default_mode == 2)
                {
                    buttonDisplayModeBodyfit_Click(this, new EventArgs());
                    enter_mode = true;
                }                    
            }

            if (enable_audiofit_mode)
            {
                m_enabled_display_mode_list.Add(3);
                if (default_mode == 3)
                {
                    buttonDisplayModeAudiofit_Click(this, new EventArgs());
                    enter_mode = true;
                }
            }

            if(enable_grid_mode)
            {
                m_enabled_display_mode_list.Add(4);
                if (default_mode == 4)
                {
                    buttonGridMode_Click(this, new EventArgs());
                    enter_mode = true;
                }                    
            }

            if(enable_pip_mode)
            {
                m_enabled_display_mode_list.Add(5);
                if (default_mode == 5)
                {
                    buttonPipMode_Click(this, new EventArgs());
                    enter_mode = true;
                }                    
            }

            if (enable_speaker_mode)
            {
                m_enabled_display_mode_list.Add(6);
                if (default_mode == 6)
                {
                    buttonSpeakerMode_Click(this, new EventArgs());
                    enter_mode = true;
                }                    
            }

            if(enable_topdown_mode)
            {
                m_enabled_display_mode_list.Add(7);
                if (default_mode == 7)
                {
                    buttonTopdownMode_Click(this, new EventArgs());
                    enter_mode = true;
                }                    
            }

            if(enable_panorama_mode)
            {
                m_enabled_display_mode_list.Add(8);
                if (default_mode == 8)
                {
                    button360Mode_Click(this, new EventArgs());
                    enter_mode = true;
                }
            }

            // When the default id is not enabled, the first enabled mode in the same order is
            // entered. For example, a default of 4 with grid disabled but focus and pip enabled
            // enters focus. With no mode enabled, nothing is entered.
            if(!enter_mode)
            {
                if (enable_group_compose_mode)
                {
                    buttonComposeMode_Click(this, new EventArgs());
                }
                else if (enable_focus_mode)
                {
                    buttonFocusMode_Click(this, new EventArgs());
                }
                else if (enable_bodyfit_mode)
                {
                    buttonDisplayModeBodyfit_Click(this, new EventArgs());
                }
                else if (enable_audiofit_mode)
                {
                    buttonDisplayModeAudiofit_Click(this, new EventArgs());
                }
                else if (enable_grid_mode)
                {
                    buttonGridMode_Click(this, new EventArgs());
                }
                else if (enable_pip_mode)
                {
                    buttonPipMode_Click(this, new EventArgs());
                }
                else if (enable_speaker_mode)
                {
                    buttonSpeakerMode_Click(this, new EventArgs());
                }
                else if (enable_topdown_mode)
                {
                    buttonTopdownMode_Click(this, new EventArgs());
                }
                else if (enable_panorama_mode)
                {
                    button360Mode_Click(this, new EventArgs());
                }
            }

            // Splits the ids into groups of at most three, and m_enabled_display_mode_max_group
            // ends as the number of non-empty groups. For example, seven modes give group1 = first
            // three, group2 = next three, group3 = the last one, and a max group of 3. An empty
            // list leaves it 0.
            int group_index = 0;
            foreach (int id in m_enabled_display_mode_list)
            {
                if(group_index == 0)
                {
                    if (m_enabled_display_mode_group1.Count < 3)
                    {
                        m_enabled_display_mode_group1.Add(id);
                        m_enabled_display_mode_max_group = 1;
                    }
                    else
                    {
                        // The id that finds group1 full goes straight into group2, so no id is
                        // lost when moving to the next group.
                        group_index += 1;
                        m_enabled_display_mode_group2.Add(id);
                        m_enabled_display_mode_max_group = 2;
                    }
                    continue;
                }

                if(group_index == 1)
                {
                    if (m_enabled_display_mode_group2.Count < 3)
                    {
                        m_enabled_display_mode_group2.Add(id);
                        m_enabled_display_mode_max_group = 2;
                    }
                    else
                    {
                        group_index += 1;
                        m_enabled_display_mode_group3.Add(id);
                        m_enabled_display_mode_max_group = 3;
                    }
                    continue;
                }

                if(group_index == 2 && m_enabled_display_mode_group3.Count < 3)
                {
                    m_enabled_display_mode_group3.Add(id);
                    m_enabled_display_mode_max_group = 3;
                    continue;
                }
            }

            if (json_handler_inst.GetDefaultSimpleUI())
            {
                EnterSimpleUI();
                pictureBoxSimpleUI.Image = m_resource_loader.icon_enlarge_normal;
            }

            // CreateSubKey opens the per-assembly key, creating it if absent, and a missing
            // auto_tracking value reads as 0.
            RegistryKey reg_key = Registry.CurrentUser.CreateSubKey(string.Format("Software\\PRILALOR\\{0}", 
                                                                    typeof(Program).Assembly.GetName().Name));
            int auto_tracking_enabled = (int)reg_key.GetValue("auto_tracking", 0);
            reg_key.Close();
            // In the new layout, the saved flag chooses between the auto-tracking button, which
            // also gets the accent text colour, and auto-detect. In the old layout, auto-tracking
            // is turned on only when the config allows default auto-detect and the registry value
            // is 1.
            if(m_new_detect_layout)
            {
                if (auto_tracking_enabled == 1)
                {
                    roundedButtonAutoTracking_Click(this, new EventArgs());
                    roundedButtonAutoTracking.ForeColor = m_button_color;
                }
                else
                {
                    roundedButtonAutoDetect_Click(this, new EventArgs());
                }
            }
            else
            {
                if (json_handler_inst.GetEnableDefaultAutoDetect() && auto_tracking_enabled == 1)
                {
                    pictureBoxAutoTracking_Click(this, new EventArgs());
                }
            }

            // Runs the collapse handlers for the tools and effect sections, simulates a
            // mouse-enter on the base control, then starts the 3-second timer that folds the
            // base-position button again.
            buttonLessTools_Click(this, new EventArgs());
            buttonLessEffect_Click(this, new EventArgs());
            OnMouseEnterBase(this, new EventArgs());
            m_fold_base_button_timer.Start();
        }
        /// <summary>
        /// Compose mode maps to the core's two-group mode when group compose is enabled, and to
        /// plain compose mode otherwise.
        /// </summary>
        void SetComposeDisplay()
        {
            if (m_is_group_compose_mode_enabled)
            {
                IVCCoreService_inst.SetDisplaymode(DisplayMode.TwoGroupMode);
            } 
            else
            {
                IVCCoreService_inst.SetDisplaymode(DisplayMode.ComposeMode);
            }
        }
        private void buttonComposeMode_Click(object sender, EventArgs e)
        {
            // Each mode handler does nothing if its mode is already current. An unfinished
            // rectangle transform is ended before the mode id changes, so an edit never carries
            // into the next layout.
            if(m_currentDisplaymode != 0)
            {
                if (m_rect_transforming)
                {
                    EndTransformRect();
                }
                m_currentDisplaymode = 0;
                // The pin option follows the group compose flag. Compose keeps rectangle drawing
                // on, leaves PIP and allows the 180 move icon, then the display mode is chosen by
                // SetComposeDisplay.
                this.HidePinOption(m_is_group_compose_mode_enabled);
                compose_mode_layout();
                EnterFocusManaulMode(false);
                EnableAutoDetectButton();
                IVCCoreService_inst.EnableDrawRect(true);
                EnableNewDetectButtons();
                m_WindowCreator.EnterPIPMode(false);
                m_WindowCreator.Enable180MoveIcon(true);

                SetComposeDisplay();
            }
        }

        /// <summary>
        /// Focus (1), bodyfit (2) and audiofit (3) all set the core to DisplayMode.FocusMode and
        /// differ only in the focus policy they apply: manual, body fit or audio fit.
        /// </summary>
        private void buttonFocusMode_Click(object sender, EventArgs e)
        {
            if(m_currentDisplaymode != 1)
            {
                if (m_rect_transforming)
                {
                    EndTransformRect();
                }
                m_currentDisplaymode = 1;
                // Only focus mode switches the window into manual-focus editing, and it hides the
                // new detect buttons, which bodyfit and audiofit enable.
                this.HidePinOption(true);
                EnableAutoDetectButton();
                DisableNewDetectButtons();
                focus_mode_layout();
                IVCCoreService_inst.SetDisplaymode(DisplayMode.FocusMode);
                IVCCoreService_inst.EnableDrawRect(true);
                m_WindowCreator.EnterPIPMode(false);
                m_WindowCreator.Enable180MoveIcon(false);
                EnterFocusManaulMode(true);
                //Turn on manual fit mode of focus mode
                IVCCoreService_inst.SetFocusModePolicy(FocusMode_Pattern.Focus_Manual);
            }
        }

        /// <summary>
        /// Enters body-fit focus mode: leaves manual focus editing, sets the body-fit policy, then
        /// applies the bodyfit layout and enables the detect buttons.
        /// </summary>
        private void buttonDisplayModeBodyfit_Click(object sender, EventArgs e)
        {
            if (m_currentDisplaymode != 2)
            {
                if (m_rect_transforming)
                {
                    EndTransformRect();
                }
                m_currentDisplaymode = 2;
                this.HidePinOption(true);
                IVCCoreService_inst.SetDisplaymode(DisplayMode.FocusMode);
                IVCCoreService_inst.EnableDrawRect(true);
                m_WindowCreator.EnterPIPMode(false);
                m_WindowCreator.Enable180MoveIcon(false);
                EnterFocusManaulMode(false);
                //Turn on bodyfit mode of focus mode
                IVCCoreService_inst.SetFocusModePolicy(FocusMode_Pattern.Focus_BodyFit);
                bodyfit_mode_layout();
                EnableAutoDetectButton();
                EnableNewDetectButtons();
            }
        }

        /// <summary>
        /// Same steps as bodyfit but with the audio-fit policy; SetInitDisplay offers this mode
        /// only when beamforming is available.
        /// </summary>
        private void buttonDisplayModeAudiofit_Click(object sender, EventArgs e)
        {
            if (m_currentDisplaymode != 3)
            {
                if (m_rect_transforming)
                {
                    EndTransformRect();
                }
                m_currentDisplaymode = 3;
                this.HidePinOption(true);
                IVCCoreService_inst.SetDisplaymode(DisplayMode.FocusMode);
                IVCCoreService_inst.EnableDrawRect(true);
                m_WindowCreator.EnterPIPMode(false);
                m_WindowCreator.Enable180MoveIcon(false);
                EnterFocusManaulMode(false);
                //Turn on audiofit mode of focus mode
                IVCCoreService_inst.SetFocusModePolicy(FocusMode_Pattern.Focus_AudioFit);
                audiofit_mode_layout();
                EnableAutoDetectButton();
                EnableNewDetectButtons();
            }
        }

        /// <summary>
        /// Grid keeps the pin option visible, leaves PIP and disables the 180 move icon before the
        /// core switches to grid mode.
        /// </summary>
        private void buttonGridMode_Click(object sender, EventArgs e)
        {
            if (m_currentDisplaymode != 4)
            {
                if (m_rect_transforming)
                {
                    EndTransformRect();
                }
                m_currentDisplaymode = 4;
                this.HidePinOption(false);
                EnableAutoDetectButton();
                EnableNewDetectButtons();
                grid_mode_layout();
                EnterFocusManaulMode(false);
                IVCCoreService_inst.EnableDrawRect(true);
                m_WindowCreator.EnterPIPMode(false);
                m_WindowCreator.Enable180MoveIcon(false);
                IVCCoreService_inst.SetDisplaymode(DisplayMode.GridMode);
            }
        }

        /// <summary>
        /// Pip is the only mode that puts the native window into PIP mode; every other handler
        /// passes false.
        /// </summary>
        private void buttonPipMode_Click(object sender, EventArgs e)
        {
            if (m_currentDisplaymode != 5)
            {
                if (m_rect_transforming)
                {
                    EndTransformRect();
                }
                m_currentDisplaymode = 5;
                this.HidePinOption(false);
                EnableAutoDetectButton();
                EnableNewDetectButtons();
                pip_mode_layout();
                EnterFocusManaulMode(false);
                IVCCoreService_inst.EnableDrawRect(true);
                m_WindowCreator.EnterPIPMode(true);
                m_WindowCreator.Enable180MoveIcon(false);
                IVCCoreService_inst.SetDisplaymode(DisplayMode.PIPMode);
            }
        }

        /// <summary>
        /// Also runs when speaker mode is already current and both speaker variants are enabled. In
        /// that case each click flips between single and multiple speaker. For example, clicking
        /// twice while in mode 6 goes single to multiple and back to single.
        /// </summary>
        private void buttonSpeakerMode_Click(object sender, EventArgs e)
        {
            if (m_currentDisplaymode != 6 || (m_currentDisplaymode == 6 && m_enable_single_speaker_mode && m_enable_speaker_mode))
            {
                if (m_rect_transforming)
                {
                    EndTransformRect();
                }
                this.HidePinOption(false);
                EnableNewDetectButtons();
                if (m_currentDisplaymode == 6 && m_enable_single_speaker_mode && m_enable_speaker_mode)
                {
                    m_is_single_speaker_mode = !m_is_single_speaker_mode;
                }
                m_currentDisplaymode = 6;
                EnableAutoDetectButton();

                speaker_mode_layout();
                EnterFocusManaulMode(false);
                IVCCoreService_inst.EnableDrawRect(true);
                m_WindowCreator.EnterPIPMode(false);
                m_WindowCreator.Enable180MoveIcon(true);
                // The variant flag, possibly just flipped, picks which speaker display mode the
                // core receives.
                if (m_is_single_speaker_mode)
                    IVCCoreService_inst.SetDisplaymode(DisplayMode.SingleSpeakerMode);
                else
                    IVCCoreService_inst.SetDisplaymode(DisplayMode.SpeakerMode);
            }
        }

        /// <summary>
        /// Topdown and panorama turn off rectangle drawing and hide the new detect buttons.
        /// EnterFocusManaulMode(false) runs before the forced video-quad editing mode, so the quad
        /// setting is the one that remains.
        /// </summary>
        private void buttonTopdownMode_Click(object sender, EventArgs e)
        {
            if (m_currentDisplaymode != 7)
            {
                if (m_rect_transforming)
                {
                    EndTransformRect();
                }
                m_currentDisplaymode = 7;
                this.HidePinOption(true);
                EnableAutoDetectButton();
                DisableNewDetectButtons();
                topdown_mode_layout();
                EnterFocusManaulMode(false);
                m_WindowCreator.SetEditingMode((int)EditingMode.EditingMode_Video_Quad, m_is_360_fov); //Force to change the edit mode to video quad
                IVCCoreService_inst.EnableDrawRect(false);
                m_WindowCreator.EnterPIPMode(false);
                m_WindowCreator.Enable180MoveIcon(false);
                IVCCoreService_inst.SetDisplaymode(DisplayMode.TopdownMode);
            }
        }

        /// <summary>
        /// Panorama (mode 8) uses the same steps as topdown, ending with the core's panorama
        /// display mode.
        /// </summary>
        private void button360Mode_Click(object sender, EventArgs e)
        {
            if (m_currentDisplaymode != 8)
            {
                if (m_rect_transforming)
                {
                    EndTransformRect();
                }
                m_currentDisplaymode = 8;
                this.HidePinOption(true);
                EnableAutoDetectButton();
                DisableNewDetectButtons();
                panorama_mode_layout();
                EnterFocusManaulMode(false);
                m_WindowCreator.SetEditingMode((int)EditingMode.EditingMode_Video_Quad, m_is_360_fov); //Force to change the edit mode to video quad
                IVCCoreService_inst.EnableDrawRect(false);
                m_WindowCreator.EnterPIPMode(false);
                m_WindowCreator.Enable180MoveIcon(false);
                IVCCoreService_inst.SetDisplaymode(DisplayMode.PanoramaMode);
            }
        }

        /// <summary>
        /// Records whether manual focus is on, but only changes the window's editing mode when
        /// base-position editing is not active, so it does not override an edit in progress.
        /// </summary>
        private void EnterFocusManaulMode(bool enter)
        {
            int base_mode = (enter) ? (int)EditingMode.EditingMode_Manual_Focus : (int)EditingMode.EditingMode_Normal;   
            m_is_manual_focus_mode = enter;
            if(!m_enter_edit_base_mode)
                m_WindowCreator.SetEditingMode(base_mode, m_is_360_fov);
        }

        /// <summary>
        /// Fills the hovered flicker button with the accent colour and switches its text to black.
        /// </summary>
        private void OnMouseEnterPowerlineButtons(object sender, EventArgs e)
        {
            RoundedButton.RoundedButton btn = (RoundedButton.RoundedButton)sender;
            btn.FlatAppearance.BorderColor = m_button_color;
            btn.BackColor = m_button_color;
            btn.ForeColor = Color.FromArgb(0, 0, 0);
        }

        /// <summary>
        /// Restores the button to transparent with grey border and text. The button of the current
        /// flicker setting (0 auto, 1 50 Hz, 2 60 Hz) then gets its accent border and text back, so
        /// leaving the selected button does not clear its highlight. Any other setting value leaves
        /// no button highlighted.
        /// </summary>
        private void OnMouseLeavePowerlineButtons(object sender, EventArgs e)
        {
            RoundedButton.RoundedButton btn = (RoundedButton.RoundedButton)sender;
            btn.BackColor = System.Drawing.Color.Transparent;
            btn.FlatAppearance.BorderColor = Color.FromArgb(216, 216, 216);
            btn.ForeColor = Color.FromArgb(216, 216, 216);
            if (m_currentFlickerSetting == 0)
            {
                buttonAuto.FlatAppearance.BorderColor = m_button_color;
                buttonAuto.ForeColor = m_button_color;
            }
            else if (m_currentFlickerSetting == 1)
            {
                button50HZ.FlatAppearance.BorderColor = m_button_color;
                button50HZ.ForeColor = m_button_color;
            }
            else if (m_currentFlickerSetting == 2)
            {
                button60HZ.FlatAppearance.BorderColor = m_button_color;
                button60HZ.ForeColor = m_button_color;
            }
        }
    }
}
