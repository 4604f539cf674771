/*
 * Shows a borderless progress dialog while an update downloads on a worker thread: type 1 fetches
 * a studio installer, and type 2 fetches a firmware zip that is then unpacked. The worker starts
 * WebClient.DownloadFileAsync and blocks on a ManualResetEvent until a completion handler sets it.
 * Progress and close requests reach the UI thread through BeginInvoke. Every attempt ends in
 * CloseUpdateForm, which disposes that attempt's client and event and then retries after clearing
 * old files, or closes the form. On success the downloaded or unpacked executable is started and
 * the main form is asked to close; closing the dialog cancels any running download and waits for
 * it to end.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;


namespace DalteLio
{
    public class FormUpdateProgress : Form
    {

        private delegate void delegate_with_int_val(int value);
        private delegate void delegate_();

        private System.Net.WebClient client;
        /// <summary>
        /// One event per attempt; the completion handler or the catch block sets it to release the
        /// worker thread blocked in WaitOne.
        /// </summary>
        System.Threading.ManualResetEvent mr;
        /// <summary>
        /// True from just before DownloadFileAsync until a completion handler runs; Cancel uses it
        /// to choose between cancelling and closing, and the closing handler waits on it.
        /// </summary>
        private bool downloading = false;
        private delegate_with_int_val delegate_UpdateProgressbar;
        private delegate_ delegate_CloseUpdate;
        /// <summary>
        /// Counts the retries made by CloseUpdateForm; it stops at 5, so there are at most 6
        /// attempts in all.
        /// </summary>
        private int retry_count = 0;
        /// <summary>
        /// Cleared once an attempt succeeds or is cancelled, so the next CloseUpdateForm closes the
        /// form instead of downloading again.
        /// </summary>
        private bool need_retry = true;
        /// <summary>
        /// 1 selects the studio installer and 2 the firmware package; any other value only writes a
        /// debug message.
        /// </summary>
        private int update_type = 0;
        /// <summary>
        /// Set by the closing handler so that a cancel completing during closing does not post a
        /// second close.
        /// </summary>
        private bool on_form_closing = false;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labelDownloading;
        private RoundedButton.RoundedButton roundedButtonCancel;
        private System.Windows.Forms.Label labelProgress;
        private System.Windows.Forms.ProgressBar progressBar1;

        //server for download
        private string studio_download_url = "";
        private string fw_download_url = "";

        public FormUpdateProgress(int type, string studio_link, string fw_link, string progress, string cancel, string font)
        {
            update_type = type;
            studio_download_url = studio_link;
            fw_download_url = fw_link;
            // This call must come first because it creates the controls that the lines below set;
            // only the font family changes, and 14.25 and 9 point match the designer sizes.
            InitializeComponent();

            labelDownloading.Text = progress;
            roundedButtonCancel.Text = cancel;
            labelDownloading.Font = new Font(font, 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            roundedButtonCancel.Font = new Font(font, 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        }


        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ExStyle |= 0x0080; // Turn on WS_EX_TOOLWINDOW style bit
                return cp;
            }
        }

        

        /// <summary>
        /// Centres this form on (x, y); for example, at the designed 300 by 152 size, x=500 and
        /// y=400 give a location of (350, 324).
        /// </summary>
        public void SetParentFormCenter(int x, int y)
        {
            int tmp_x = x - (this.Width / 2);
            int tmp_y = y - (this.Height / 2);

            this.Location = new Point(tmp_x, tmp_y);
        }
        
        /// <summary>
        /// Each attempt runs on a new foreground thread so the UI thread stays responsive while
        /// that thread blocks until the download finishes.
        /// </summary>
        public void GetDownloadLinkAndStart()
        {
            if (update_type == 1)
            {
                System.Threading.Thread t = new System.Threading.Thread(DownloadStudio);
                t.Start();
            }
            else if (update_type == 2)
            {
                System.Threading.Thread t1 = new System.Threading.Thread(DownloadFW);
                t1.Start();
            }
            else
            {
                DalteLio.static_inst.DebugPrint("Update type unsync, type = " + update_type);
            }
        }

        /// <summary>
        /// Runs on the worker thread and creates a fresh WebClient and event for each attempt, so
        /// it can be run again after CloseUpdateForm has disposed the previous ones.
        /// </summary>
        private void DownloadStudio()
        {
            // Created before the URL check because both the empty-link branch and the catch block
            // post it.
            delegate_CloseUpdate = new delegate_(CloseUpdateForm);

            if (!String.IsNullOrEmpty(studio_download_url))
            {
                client = new System.Net.WebClient();

                mr = new System.Threading.ManualResetEvent(false);
                delegate_UpdateProgressbar = new delegate_with_int_val(UpdateProgressbar);
                string temp_folder;

                try
                {
                    mr.Reset();

                    client.DownloadProgressChanged += OnDownloadProgressChanged;
                    client.DownloadFileCompleted += OnDownloadStudioCompleted;
                    // Target folder: a _temp folder, named after the program's assembly, under the
                    // roaming application data folder; it is created if missing because a retry
                    // may have deleted it.
                    temp_folder = $"{Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) }\\{typeof(Program).Assembly.GetName().Name}_temp";
                    if (!System.IO.Directory.Exists(temp_folder))
                    {
                        System.IO.Directory.CreateDirectory(temp_folder);
                    }
                    // Set before the call so a Cancel click during the download cancels the
                    // transfer rather than closing the form.
                    downloading = true;
                    DalteLio.static_inst.SetIsDownloadingUpdate(downloading);
                    client.DownloadFileAsync(new Uri(studio_download_url), $"{temp_folder}\\studio_installer.exe");
                    // Keeps this thread alive until OnDownloadStudioCompleted signals.
                    mr.WaitOne();

                }
                catch (Exception ex)
                {
                    mr.Set();
                    DalteLio.static_inst.DebugPrint("DownloadFileAsync exception caught." + ex.Message);
                    // BeginInvoke queues CloseUpdateForm on the UI thread, where the retry
                    // decision is made; need_retry is still set here, so this path retries.
                    this.BeginInvoke(delegate_CloseUpdate);
                }
            }
            else
            {
                DalteLio.static_inst.DebugPrint("Get studio update link failed.");
                this.BeginInvoke(delegate_CloseUpdate);
            }

        }

        /// <summary>
        /// Follows the same flow as DownloadStudio, but the zip goes straight into the
        /// assembly-named application data folder rather than a _temp folder, and that folder is
        /// not created here.
        /// </summary>
        private void DownloadFW()
        {
            delegate_CloseUpdate = new delegate_(CloseUpdateForm);
            if (!String.IsNullOrEmpty(fw_download_url))
            {
                client = new System.Net.WebClient();

                mr = new System.Threading.ManualResetEvent(false);
                delegate_UpdateProgressbar = new delegate_with_int_val(UpdateProgressbar);
                try
                {
                    mr.Reset();

                    client.DownloadProgressChanged += OnDownloadProgressChanged;
                    client.DownloadFileCompleted += OnDownloadFWCompleted;
                    downloading = true;
                    DalteLio.static_inst.SetIsDownloadingUpdate(downloading);
                    client.DownloadFileAsync(new Uri(fw_download_url), $"{Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) }\\{typeof(Program).Assembly.GetName().Name }\\update_package.zip");
                    mr.WaitOne();

                }
                catch (Exception ex)
                {
                    mr.Set();
                    DalteLio.static_inst.DebugPrint("DownloadFileAsync exception caught." + ex.Message);
                    this.BeginInvoke(delegate_CloseUpdate);
                }
            }
            else
            {
                DalteLio.static_inst.DebugPrint("Get FW update link failed.");
                this.BeginInvoke(delegate_CloseUpdate);
            }

        }

        private void OnDownloadProgressChanged(object sender, System.Net.DownloadProgressChangedEventArgs e)
        {
            // BeginInvoke passes the 0 to 100 percentage to UpdateProgressbar on the UI thread
            // without blocking the thread that raised the event.
            this.BeginInvoke(delegate_UpdateProgressbar, e.ProgressPercentage);
        }

        private void UpdateProgressbar(int percentage)
        {
            // The ProgressBar keeps its default range of 0 to 100, which matches
            // ProgressPercentage.
            progressBar1.Value = percentage;
            labelProgress.Text = percentage.ToString() + "%";
        }

        /// <summary>
        /// Runs on the UI thread after every attempt, whether it failed, was cancelled or
        /// succeeded, and either starts another attempt or closes the form.
        /// </summary>
        private void CloseUpdateForm()
        {
            // The finished attempt's client and event are released before a retry makes new ones.
            if (client != null)
            {
                client.Dispose();
                mr.Dispose();
            }
            // For example, the first failure moves retry_count from 0 to 1, and the failure seen
            // when retry_count is already 5 closes the form.
            if (need_retry && retry_count < 5)
            {
                retry_count++;
                if (update_type == 1)
                {
                    // Deletes the whole _temp folder so the next attempt's exe count starts from
                    // zero; DownloadStudio creates the folder again.
                    string temp_folder = $"{Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) }\\{typeof(Program).Assembly.GetName().Name}_temp\\";
                    System.IO.DirectoryInfo download_folder = new System.IO.DirectoryInfo(temp_folder);
                    if (download_folder.Exists)
                    {
                        download_folder.Delete(true);
                    }
                    System.Threading.Thread t = new System.Threading.Thread(DownloadStudio);
                    t.Start();
                }
                else if (update_type == 2)
                {
                    // Removes every subfolder, including an earlier update_package, but keeps
                    // files in the folder itself, so that extraction and the single
                    // FWUpdateChecker.exe search start from a clean tree.
                    var di = new System.IO.DirectoryInfo($"{Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) }\\{typeof(Program).Assembly.GetName().Name }\\");
                    foreach (var previousBuild in di.GetDirectories())
                    {
                        previousBuild.Delete(true);
                    }
                    System.Threading.Thread t1 = new System.Threading.Thread(DownloadFW);
                    t1.Start();
                }
                else
                {
                    this.Close();
                }
            }
            else
            {
                this.Close();
            }
        }

        private void OnDownloadStudioCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            // Signals the worker thread first, and clearing downloading lets the closing handler's
            // wait finish.
            mr.Set();
            downloading = false;
            DalteLio.static_inst.SetIsDownloadingUpdate(downloading);

            // A cancelled download never retries, and no second close is posted if the form is
            // already closing.
            if (e.Cancelled)
            {
                need_retry = false;
                if(!on_form_closing)
                {
                    this.BeginInvoke(delegate_CloseUpdate);
                }
                return;
            }
            if (e.Error != null)
            {
                // need_retry stays set here, so the CloseUpdateForm queued next retries.
                DalteLio.static_inst.DebugPrint("Download studio update package failed. " + e.Error.Message);
                this.BeginInvoke(delegate_CloseUpdate);
                return;
            }

            DalteLio.static_inst.DebugPrint("Download studio update package finished.");

            // Exactly one .exe must be in the temp folder; none or several both go to
            // CloseUpdateForm, which clears the folder and retries.
            var files = System.IO.Directory.GetFiles(new System.IO.DirectoryInfo($"{Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) }\\{typeof(Program).Assembly.GetName().Name}_temp").FullName, "*.exe");
            if (files.Length == 0)
            {
                DalteLio.static_inst.DebugPrint("temp folder has no exe.");
                this.BeginInvoke(delegate_CloseUpdate);
                return;
            }

            if (files.Length > 1)
            {
                DalteLio.static_inst.DebugPrint("temp folder has more than one exe.");
                this.BeginInvoke(delegate_CloseUpdate);
                return;
            }

            // Cleared before the close below is posted so that CloseUpdateForm closes the form
            // instead of starting another download.
            need_retry = false;
            System.Diagnostics.Process.Start(files[0]);
            // Posts the main form's delegate_close_main_form to that form's own thread after the
            // installer starts.
            DalteLio.static_inst.BeginInvoke(DalteLio.static_inst.delegate_close_main_form);
            this.BeginInvoke(delegate_CloseUpdate);
        }

        /// <summary>
        /// Handles completion like OnDownloadStudioCompleted, then unpacks the zip into
        /// update_package, deletes the zip and looks for FWUpdateChecker.exe.
        /// </summary>
        private void OnDownloadFWCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            mr.Set();
            downloading = false;
            DalteLio.static_inst.SetIsDownloadingUpdate(downloading);

            if (e.Cancelled)
            {
                need_retry = false;
                if (!on_form_closing)
                {
                    this.BeginInvoke(delegate_CloseUpdate);
                }
                return;
            }
            if (e.Error != null)
            {
                DalteLio.static_inst.DebugPrint("Download FW update package failed. " + e.Error.Message);
                this.BeginInvoke(delegate_CloseUpdate);
                return;
            }

            DalteLio.static_inst.DebugPrint("Download FW update package finished.");

            string unzip_folder = $"{Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) }\\{typeof(Program).Assembly.GetName().Name}\\update_package";
            if (!System.IO.Directory.Exists(unzip_folder))
            {
                System.IO.Directory.CreateDirectory(unzip_folder);
            }
            try
            {
                // An extraction failure goes through CloseUpdateForm with need_retry still set, so
                // subfolders are cleared and the download runs again.
                System.IO.Compression.ZipFile.ExtractToDirectory($"{Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) }\\{typeof(Program).Assembly.GetName().Name}\\update_package.zip", unzip_folder);
            }
            catch (Exception ex)
            {
                DalteLio.static_inst.DebugPrint("Unzip FW update package failed. " + ex.Message);
                this.BeginInvoke(delegate_CloseUpdate);
                return;
            }

            System.IO.File.Delete($"{Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) }\\{typeof(Program).Assembly.GetName().Name}\\update_package.zip");
            DalteLio.static_inst.DebugPrint("Unzip FW update package finished.");
            // Searches every subfolder of the application data folder, and exactly one match is
            // required before it is started.
            var file_path = System.IO.Directory.GetFiles($"{Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) }\\{typeof(Program).Assembly.GetName().Name }\\", "FWUpdateChecker.exe", System.IO.SearchOption.AllDirectories);
            if (file_path.Length == 0)
            {
                DalteLio.static_inst.DebugPrint("Unzip folder has no exe.");
                this.BeginInvoke(delegate_CloseUpdate);
                return;
            }

            if (file_path.Length > 1)
            {
                DalteLio.static_inst.DebugPrint("Unzip folder has more than one exe.");
                this.BeginInvoke(delegate_CloseUpdate);
                return;
            }

            need_retry = false;
            System.Diagnostics.Process.Start(file_path[0]);
            DalteLio.static_inst.BeginInvoke(DalteLio.static_inst.delegate_close_main_form);
            this.BeginInvoke(delegate_CloseUpdate);
        }
        private void roundedButtonCancel_Click(object sender, EventArgs e)
        {
            // While a download runs, Cancel only requests cancellation; the completion handler
            // then sees Cancelled, clears need_retry and closes the form.
            if (client != null && downloading)
            {
                client.CancelAsync();
            }
            else
            {
                this.Close();
            }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // Fills the client area with the same colour as the BackColor set in
            // InitializeComponent.
            Rectangle rect = new Rectangle(0, 0, this.ClientSize.Width, this.ClientSize.Height);
            using (SolidBrush b = new SolidBrush(Color.FromArgb(255, 39, 40, 45)))
            {
                e.Graphics.FillRectangle(b, rect);
            }
        }

        private void OnMouseEnterCancel(object sender, EventArgs e)
        {
            roundedButtonCancel.ForeColor = Color.Black;
        }

        private void OnMouseLeaveCancel(object sender, EventArgs e)
        {
            roundedButtonCancel.ForeColor = Color.White;
        }

        [System.Runtime.InteropServices.DllImportAttribute("Gdi32.dll", EntryPoint = "CreateRoundRectRgn")]
        private static extern IntPtr CreateRoundRectRgn
        (
            int nLeftRect, // x-coordinate of upper-left corner
            int nTopRect, // y-coordinate of upper-left corner
            int nRightRect, // x-coordinate of lower-right corner
            int nBottomRect, // y-coordinate of lower-right corner
            int nWidthEllipse, // width of ellipse
            int nHeightEllipse // height of ellipse
        );

        /// <summary>
        /// Runs for every close, including those from CloseUpdateForm. It requests cancellation and
        /// then polls every 5 ms until a completion handler clears downloading, so the form does
        /// not close during an active download.
        /// </summary>
        private void OnUpdateProgressClosing(object sender, FormClosingEventArgs e)
        {
            on_form_closing = true;
            if (client != null && downloading)
            {
                client.CancelAsync();
            }
            while (downloading)
            {
                System.Threading.Thread.Sleep(5);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a 300 by 152 borderless form with no taskbar entry, and wires the Cancel button's
        /// click and hover handlers and the FormClosing handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelDownloading = new System.Windows.Forms.Label();
            this.roundedButtonCancel = new RoundedButton.RoundedButton();
            this.labelProgress = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // labelDownloading
            // 
            this.labelDownloading.AutoSize = true;
            this.labelDownloading.BackColor = System.Drawing.Color.Transparent;
            this.labelDownloading.Font = new System.Drawing.Font("Yu Gothic UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelDownloading.ForeColor = System.Drawing.SystemColors.Control;
            this.labelDownloading.Location = new System.Drawing.Point(15, 30);
            this.labelDownloading.Name = "labelDownloading";
            this.labelDownloading.Size = new System.Drawing.Size(203, 25);
            this.labelDownloading.TabIndex = 0;
            this.labelDownloading.Text = "Downloading update…";
            // 
            // roundedButtonCancel
            // 
            this.roundedButtonCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.roundedButtonCancel.BackColor = System.Drawing.Color.Black;
            this.roundedButtonCancel.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.roundedButtonCancel.FlatAppearance.BorderSize = 2;
            this.roundedButtonCancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.roundedButtonCancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            this.roundedButtonCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.roundedButtonCancel.Font = new System.Drawing.Font("Yu Gothic UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.roundedButtonCancel.ForeColor = System.Drawing.Color.White;
            this.roundedButtonCancel.Location = new System.Drawing.Point(90, 107);
            this.roundedButtonCancel.Name = "roundedButtonCancel";
            this.roundedButtonCancel.Size = new System.Drawing.Size(120, 30);
            this.roundedButtonCancel.TabIndex = 79;
            this.roundedButtonCancel.Text = "Cancel";
            this.roundedButtonCancel.UseVisualStyleBackColor = false;
            this.roundedButtonCancel.Click += new System.EventHandler(this.roundedButtonCancel_Click);
            this.roundedButtonCancel.MouseEnter += new System.EventHandler(this.OnMouseEnterCancel);
            this.roundedButtonCancel.MouseLeave += new System.EventHandler(this.OnMouseLeaveCancel);
            // 
            // labelProgress
            // 
            this.labelProgress.AutoSize = true;
            this.labelProgress.BackColor = System.Drawing.Color.Transparent;
            this.labelProgress.Font = new System.Drawing.Font("Yu Gothic UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelProgress.ForeColor = System.Drawing.SystemColors.Control;
            this.labelProgress.Location = new System.Drawing.Point(213, 30);
            this.labelProgress.Name = "labelProgress";
            this.labelProgress.Size = new System.Drawing.Size(38, 25);
            this.labelProgress.TabIndex = 80;
            this.labelProgress.Text = "0%";
            // 
            // progressBar1
            // 
            this.progressBar1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(126)))), ((int)(((byte)(211)))), ((int)(((byte)(33)))));
            this.progressBar1.Location = new System.Drawing.Point(15, 80);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(270, 2);
            this.progressBar1.TabIndex = 81;
            // 
            // FormUpdateProgress
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(39)))), ((int)(((byte)(40)))), ((int)(((byte)(45)))));
            this.ClientSize = new System.Drawing.Size(300, 152);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.labelProgress);
            this.Controls.Add(this.roundedButtonCancel);
            this.Controls.Add(this.labelDownloading);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormUpdateProgress";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "FormUpdateNotify";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnUpdateProgressClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
