using System;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Windows.Forms;
using Microsoft.Win32;

namespace DalteLio
{
    public partial class DalteLio
    {
        // Set by FormUpdateProgress while a package is being downloaded.
        private bool m_is_downloading_update = false;
        private readonly object m_update_check_lock = new object();

        // Registry DWORD names of "Don't show again", by notify type (1 studio, 2 firmware).
        private static readonly string[] c_update_no_ask_names = { "", "update_no_ask_studio", "update_no_ask_fw" };

        /// <summary>
        /// Runs on a background thread: at start-up with no firmware version, and after each
        /// camera connect with the camera's one. Results are posted to the UI thread.
        /// </summary>
        private void CheckForUpdates(string fw_version)
        {
            // The start-up check and the check after a connect can overlap; each one reads the
            // handler's results before the other replaces them.
            lock (m_update_check_lock)
            {
                Osc_api_handler_inst.CheckLatestVersion(json_handler_inst.GetUpdateLink(m_current_culture_name), Application.ProductVersion, fw_version);
                DebugPrint("Update check: studio newer = " + Osc_api_handler_inst.GetHasNewVersion() + ", firmware (" + fw_version + ") newer = " + Osc_api_handler_inst.GetHasNewFWVersion());

                if (Osc_api_handler_inst.GetHasNewVersion() && !GetUpdateNoAsk(1))
                {
                    BeginInvoke(delegate_show_notification);
                }
                if (Osc_api_handler_inst.GetHasNewFWVersion() && !GetUpdateNoAsk(2))
                {
                    BeginInvoke(delegate_show_fw_update, 2);
                }
            }
        }

        private bool GetUpdateNoAsk(int type)
        {
            RegistryKey rk = Registry.CurrentUser.CreateSubKey(string.Format(@"Software\PRILALOR\{0}", typeof(Program).Assembly.GetName().Name));
            return (int)rk.GetValue(c_update_no_ask_names[type], 0) == 1;
        }

        /// <summary>
        /// Update notify for the studio (type 1) or the camera firmware (type 2); Update now starts
        /// the download form, which hands over to the package and closes this window.
        /// </summary>
        private void ShowFWUpdateNotify(int type)
        {
            // A download that runs already is not started a second time.
            if (m_is_downloading_update)
            {
                return;
            }
            string text = (type == 2) ? m_localized_strings.update_latest_version_fw_name : m_localized_strings.update_latest_version_app_name;
            FormUpdateNotify form_notify = new FormUpdateNotify(text, m_localized_strings.update_no_ask_name, m_localized_strings.button_update_name,
                m_localized_strings.button_cancel_name, m_localized_strings.font_style);
            form_notify.SetParentFormCenter(this.Location.X + this.Width / 2, this.Location.Y + this.Height / 2);
            DialogResult result = form_notify.ShowDialog();

            if (form_notify.DontShowAgain)
            {
                RegistryKey rk = Registry.CurrentUser.CreateSubKey(string.Format(@"Software\PRILALOR\{0}", typeof(Program).Assembly.GetName().Name));
                rk.SetValue(c_update_no_ask_names[type], 1, RegistryValueKind.DWord);
            }

            if (result == DialogResult.OK)
            {
                FormUpdateProgress form_progress = new FormUpdateProgress(type, Osc_api_handler_inst.GetStudioDownloadLink(), Osc_api_handler_inst.GetFWDownloadLink(),
                    m_localized_strings.update_progress_name, m_localized_strings.button_cancel_name, m_localized_strings.font_style);
                form_progress.Show();
                form_progress.SetParentFormCenter(this.Location.X + this.Width / 2, this.Location.Y + this.Height / 2);
                form_progress.GetDownloadLinkAndStart();
            }
        }

        private void ShowNotification()
        {
            buttonNotification.Show();
            m_NotifyAnimation_idx = 0;
            m_NotifyAnimation_timer.Start();
        }

        /// <summary>
        /// The bell blinks for about 2 s (24 ticks of 83 ms) and then stays shown.
        /// </summary>
        private void NotifyAnimation(object sender, EventArgs e)
        {
            m_NotifyAnimation_idx++;
            if (m_NotifyAnimation_idx >= 24)
            {
                m_NotifyAnimation_timer.Stop();
                m_NotifyAnimation_idx = 0;
                buttonNotification.Image = m_resource_loader.icon_notification_bell;
                return;
            }
            buttonNotification.Image = ((m_NotifyAnimation_idx / 3) % 2 == 0) ? m_resource_loader.icon_notification_bell : null;
        }

        private void buttonNotification_Click(object sender, EventArgs e)
        {
            ShowFWUpdateNotify(1);
        }

        private void ShowRenderErrorNotify()
        {
            if (m_render_error_showed)
            {
                return;
            }
            m_render_error_showed = true;
            MessageBox.Show(this, m_localized_strings.render_error_description, m_localized_strings.ap_display_name);
        }

        /// <summary>
        /// Issue report: packs the logs of the settings folder into a zip there and tells the user
        /// where it is, to send it.
        /// </summary>
        private void ShowWERForm()
        {
            string log_folder = string.Format("{0}\\{1}", Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                                              typeof(Program).Assembly.GetName().Name);
            string zip_path = string.Format("{0}\\{1}_log_{2:yyyyMMdd_HHmmss}.zip", log_folder, typeof(Program).Assembly.GetName().Name, DateTime.Now);

            // Under the log lock so DebugPrint does not write while the log is read.
            lock (m_log_lock)
            {
                Directory.CreateDirectory(log_folder);
                using (ZipArchive zip = ZipFile.Open(zip_path, ZipArchiveMode.Create))
                {
                    foreach (string log in Directory.GetFiles(log_folder, "*.log"))
                    {
                        zip.CreateEntryFromFile(log, Path.GetFileName(log));
                    }
                }
            }
            MessageBox.Show(this, Path.GetFullPath(zip_path), m_localized_strings.menu_help_report_name);
        }

        private void issueReportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowWERForm();
        }

        private void manualToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string link = Osc_api_handler_inst.GetDownloadPageLink();
            if (string.IsNullOrEmpty(link))
            {
                link = "https://downloads.camvendor.example/";
            }
            try
            {
                System.Diagnostics.Process.Start(link);
            }
            catch (Exception)
            {
                // no browser to open the page: nothing else to do
            }
        }

        private void Delegate_close_this()
        {
            m_true_exit = true;
            this.Close();
        }

        public void SetIsDownloadingUpdate(bool downloading)
        {
            m_is_downloading_update = downloading;
        }
    }
}
