using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace DalteLio
{
    public partial class DalteLio
    {
        // The form reached from the core's callbacks, the video windows and the other forms.
        public static DalteLio static_inst;

        ResourceLoader m_resource_loader;
        JSONHandler json_handler_inst;
        IVCCoreService IVCCoreService_inst;
        EventCallbackImpl EventCallbackImpl_inst;
        OSC_APIHandler Osc_api_handler_inst;
        NativeWindow m_WindowCreator;
        CupolaCameraFinder m_camera_finder;
        FormBackdoor m_form_backdoor;
        FormNavigator m_form_navigator;
        FormNameTag m_form_name_tag;
        ToolTip m_ToolTip;
        CPUMonitor m_monitor_cpu;
        string m_current_culture_name;
        JSONHandler.StringLocalizations m_localized_strings;
        List<JSONHandler.PresetItems> m_preset_list;
        Image m_compose_mode_image_focus;
        Image m_compose_mode_image_normal;
        IntPtr m_mainHwnd = IntPtr.Zero;
        FormWindowState pre_window_state = FormWindowState.Normal;
        bool m_enable_staging = false;
        DateTime m_start_time;
        DateTime m_resize_time;

        // Timers of the animations, the queued camera values and the base-position button.
        System.Windows.Forms.Timer m_NotifyAnimation_timer;
        System.Windows.Forms.Timer m_auto_detect_light_timer;
        System.Windows.Forms.Timer m_auto_detect_scan_timer;
        System.Windows.Forms.Timer m_set_ev_timer;
        System.Windows.Forms.Timer m_set_flicker_timer;
        System.Windows.Forms.Timer m_fold_base_button_timer;

        // EV and camera gamma wait here, under m_monitor, until the EV timer sends them.
        Queue<float> m_ev_queued_value;
        Queue<int> m_gamma_queued_value;
        object m_monitor;

        // Effect values as the bars hold them: EV in hundredths, the others 0..100.
        int m_EV_value = 0;
        int m_gamma_value = 0;
        int m_lighting_value = 0;
        int m_denoise_value = 0;

        // Display-mode panel: width, and heights by row count for 3, 2 and 4 modes a row.
        const int c_display_mode_panel_width = 300;
        const int c_display_mode_panel_height_one_line_normal = 90;
        const int c_display_mode_panel_height_two_line_normal = 165;
        const int c_display_mode_panel_height_three_line_normal = 240;
        const int c_display_mode_panel_height_one_line_larger = 110;
        const int c_display_mode_panel_height_two_line_larger = 205;
        const int c_display_mode_panel_height_three_line_larger = 300;
        const int c_display_mode_panel_height_four_line_larger = 395;
        const int c_display_mode_panel_height_five_line_larger = 490;
        const int c_display_mode_panel_height_one_line_smaller = 75;
        const int c_display_mode_panel_height_two_line_smaller = 135;
        const int c_display_mode_panel_height_three_line_smaller = 195;

        // UI updates posted from the connect threads, the core's callbacks and the other forms.
        private delegate_with_int_val delegate_LANEntry;
        private delegate_with_int_val delegate_UVCEntry;
        private delegate_with_int_val delegate_UVCRetry;
        private delegate_with_int_val delegate_show_fw_update;
        private delegate_with_int_val delegate_change_preset_sel;
        private delegate_with_bool delegate_enable_buttons;
        public delegate_with_long delegate_update_latency;
        public delegate_with_two_int_val delegate_update_output_resolution;
        public delegate_with_float delegate_update_input_fps;
        public delegate_with_float delegate_update_output_fps;
        private delegate_ delegate_update_display_mode;
        private delegate_ delegate_show_edit_video_window;
        private delegate_ delegate_show_base_position_button;
        private delegate_ delegate_show_fov_button_for_180;
        private delegate_ delegate_enter_simple_UI;
        private delegate_ delegate_default_large_navigator;
        private delegate_ delegate_leave_simple_UI;
        private delegate_ delegate_set_init_display_mode;
        private delegate_ delegate_start_auto_detect_light_animation;
        private delegate_ delegate_start_auto_detect_face_animation;
        private delegate_ delegate_stop_auto_detect_face_animation;
        public delegate_ delegate_close_main_form;
        private delegate_ delegate_show_wer_form;
        public delegate_ delegate_show_render_error_notify;
        private delegate_ delegate_show_notification;
        private delegate_ delegate_set_preset_items;

        static readonly object m_log_lock = new object();

        /// <summary>
        /// Once the window is up: the layout is fitted, the update check runs off the UI thread
        /// and the CPU monitor starts.
        /// </summary>
        private void FormVC_Shown(object sender, EventArgs e)
        {
            HandleNormalResizing();
            System.Threading.Thread update_check = new System.Threading.Thread(() => CheckForUpdates(""));
            update_check.IsBackground = true;
            update_check.Start();
            m_monitor_cpu = new CPUMonitor();
        }

        /// <summary>
        /// Appends a timestamped line to the debug log in the user's settings folder. Called from
        /// any thread.
        /// </summary>
        public void DebugPrint(string message)
        {
            string log_folder = string.Format("{0}\\{1}", Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                                              typeof(Program).Assembly.GetName().Name);
            lock (m_log_lock)
            {
                Directory.CreateDirectory(log_folder);
                File.AppendAllText(log_folder + "\\debug.log", string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} {1}{2}", DateTime.Now, message, Environment.NewLine));
            }
        }
    }
}
