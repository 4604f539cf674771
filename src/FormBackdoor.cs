/*
 * Shows four caption and value label pairs: latency, input and output frame rates, and output
 * resolution. The owner pushes values through the Update methods, which only reformat text, and a
 * user close becomes a hide, so the instance stays usable between showings.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


namespace DalteLio
{
    public class FormBackdoor : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labelLatencyName;
        private System.Windows.Forms.Label labelLatency;
        private System.Windows.Forms.Label labelInFPSName;
        private System.Windows.Forms.Label labelInFPS;
        private System.Windows.Forms.Label labelOutFPSName;
        private System.Windows.Forms.Label labelOutFPS;
        private System.Windows.Forms.Label labelResolutionName;
        private System.Windows.Forms.Label labelResolution;

        public FormBackdoor()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Writes whole milliseconds with a unit, so 42 shows as "42 ms"; every update here touches
        /// a control, so it must be called from the form's UI thread.
        /// </summary>
        public void UpdateLatency(long ms)
        {
            labelLatency.Text = ms.ToString() + " ms";
        }

        public void UpdateInFPS(float fps)
        {
            // One rounded decimal in the current culture: 29.97 shows as "30.0".
            labelInFPS.Text = fps.ToString("0.0");
        }

        public void UpdateOutFPS(float fps)
        {
            labelOutFPS.Text = fps.ToString("0.0");
        }

        public void UpdateCurrentReolution(int width, int height)
        {
            labelResolution.Text = width.ToString() + " x " + height.ToString();
        }

        private void OnBackdoorClosing(object sender, FormClosingEventArgs e)
        {
            // the main form keeps this instance and shows it again
            if (e.CloseReason == CloseReason.UserClosing)
            {
                // Other close reasons, such as application exit, are not cancelled, so they still
                // end the form.
                e.Cancel = true;
                this.Hide();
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

        private void InitializeComponent()
        {
            this.labelLatencyName = new System.Windows.Forms.Label();
            this.labelLatency = new System.Windows.Forms.Label();
            this.labelInFPSName = new System.Windows.Forms.Label();
            this.labelInFPS = new System.Windows.Forms.Label();
            this.labelOutFPSName = new System.Windows.Forms.Label();
            this.labelOutFPS = new System.Windows.Forms.Label();
            this.labelResolutionName = new System.Windows.Forms.Label();
            this.labelResolution = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelLatencyName
            // 
            this.labelLatencyName.ForeColor = System.Drawing.SystemColors.Control;
            this.labelLatencyName.Location = new System.Drawing.Point(15, 15);
            this.labelLatencyName.Name = "labelLatencyName";
            this.labelLatencyName.Size = new System.Drawing.Size(130, 20);
            this.labelLatencyName.Text = "Latency";
            // 
            // labelLatency
            // 
            this.labelLatency.ForeColor = System.Drawing.SystemColors.Control;
            this.labelLatency.Location = new System.Drawing.Point(150, 15);
            this.labelLatency.Name = "labelLatency";
            this.labelLatency.Size = new System.Drawing.Size(120, 20);
            this.labelLatency.Text = "-";
            // 
            // labelInFPSName
            // 
            this.labelInFPSName.ForeColor = System.Drawing.SystemColors.Control;
            this.labelInFPSName.Location = new System.Drawing.Point(15, 40);
            this.labelInFPSName.Name = "labelInFPSName";
            this.labelInFPSName.Size = new System.Drawing.Size(130, 20);
            this.labelInFPSName.Text = "Input FPS";
            // 
            // labelInFPS
            // 
            this.labelInFPS.ForeColor = System.Drawing.SystemColors.Control;
            this.labelInFPS.Location = new System.Drawing.Point(150, 40);
            this.labelInFPS.Name = "labelInFPS";
            this.labelInFPS.Size = new System.Drawing.Size(120, 20);
            this.labelInFPS.Text = "-";
            // 
            // labelOutFPSName
            // 
            this.labelOutFPSName.ForeColor = System.Drawing.SystemColors.Control;
            this.labelOutFPSName.Location = new System.Drawing.Point(15, 65);
            this.labelOutFPSName.Name = "labelOutFPSName";
            this.labelOutFPSName.Size = new System.Drawing.Size(130, 20);
            this.labelOutFPSName.Text = "Output FPS";
            // 
            // labelOutFPS
            // 
            this.labelOutFPS.ForeColor = System.Drawing.SystemColors.Control;
            this.labelOutFPS.Location = new System.Drawing.Point(150, 65);
            this.labelOutFPS.Name = "labelOutFPS";
            this.labelOutFPS.Size = new System.Drawing.Size(120, 20);
            this.labelOutFPS.Text = "-";
            // 
            // labelResolutionName
            // 
            this.labelResolutionName.ForeColor = System.Drawing.SystemColors.Control;
            this.labelResolutionName.Location = new System.Drawing.Point(15, 90);
            this.labelResolutionName.Name = "labelResolutionName";
            this.labelResolutionName.Size = new System.Drawing.Size(130, 20);
            this.labelResolutionName.Text = "Output resolution";
            // 
            // labelResolution
            // 
            this.labelResolution.ForeColor = System.Drawing.SystemColors.Control;
            this.labelResolution.Location = new System.Drawing.Point(150, 90);
            this.labelResolution.Name = "labelResolution";
            this.labelResolution.Size = new System.Drawing.Size(120, 20);
            this.labelResolution.Text = "-";
            // 
            // FormBackdoor
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(39)))), ((int)(((byte)(40)))), ((int)(((byte)(45)))));
            this.ClientSize = new System.Drawing.Size(285, 125);
            this.Controls.Add(this.labelResolution);
            this.Controls.Add(this.labelResolutionName);
            this.Controls.Add(this.labelOutFPS);
            this.Controls.Add(this.labelOutFPSName);
            this.Controls.Add(this.labelInFPS);
            this.Controls.Add(this.labelInFPSName);
            this.Controls.Add(this.labelLatency);
            this.Controls.Add(this.labelLatencyName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FormBackdoor";
            this.ShowInTaskbar = false;
            this.Text = "Test options";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnBackdoorClosing);
            this.ResumeLayout(false);
        }
    }
}
