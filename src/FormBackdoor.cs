using System;
using System.Drawing;
using System.Windows.Forms;


namespace DalteLio
{
    public class FormBackdoor : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label m_labelLatencyName;
        private System.Windows.Forms.Label m_labelLatency;
        private System.Windows.Forms.Label m_labelInFPSName;
        private System.Windows.Forms.Label m_labelInFPS;
        private System.Windows.Forms.Label m_labelOutFPSName;
        private System.Windows.Forms.Label m_labelOutFPS;
        private System.Windows.Forms.Label m_labelResolutionName;
        private System.Windows.Forms.Label m_labelResolution;

        public FormBackdoor()
        {
            InitializeComponent();
        }

        public void UpdateLatency(long ms)
        {
            m_labelLatency.Text = ms.ToString() + " ms";
        }

        public void UpdateInFPS(float fps)
        {
            m_labelInFPS.Text = fps.ToString("0.0");
        }

        public void UpdateOutFPS(float fps)
        {
            m_labelOutFPS.Text = fps.ToString("0.0");
        }

        public void UpdateCurrentReolution(int width, int height)
        {
            m_labelResolution.Text = width.ToString() + " x " + height.ToString();
        }

        private void OnBackdoorClosing(object sender, FormClosingEventArgs e)
        {
            // the main form keeps this instance and shows it again
            if (e.CloseReason == CloseReason.UserClosing)
            {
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
            this.m_labelLatencyName = new System.Windows.Forms.Label();
            this.m_labelLatency = new System.Windows.Forms.Label();
            this.m_labelInFPSName = new System.Windows.Forms.Label();
            this.m_labelInFPS = new System.Windows.Forms.Label();
            this.m_labelOutFPSName = new System.Windows.Forms.Label();
            this.m_labelOutFPS = new System.Windows.Forms.Label();
            this.m_labelResolutionName = new System.Windows.Forms.Label();
            this.m_labelResolution = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // m_labelLatencyName
            // 
            this.m_labelLatencyName.ForeColor = System.Drawing.SystemColors.Control;
            this.m_labelLatencyName.Location = new System.Drawing.Point(15, 15);
            this.m_labelLatencyName.Name = "m_labelLatencyName";
            this.m_labelLatencyName.Size = new System.Drawing.Size(130, 20);
            this.m_labelLatencyName.Text = "Latency";
            // 
            // m_labelLatency
            // 
            this.m_labelLatency.ForeColor = System.Drawing.SystemColors.Control;
            this.m_labelLatency.Location = new System.Drawing.Point(150, 15);
            this.m_labelLatency.Name = "m_labelLatency";
            this.m_labelLatency.Size = new System.Drawing.Size(120, 20);
            this.m_labelLatency.Text = "-";
            // 
            // m_labelInFPSName
            // 
            this.m_labelInFPSName.ForeColor = System.Drawing.SystemColors.Control;
            this.m_labelInFPSName.Location = new System.Drawing.Point(15, 40);
            this.m_labelInFPSName.Name = "m_labelInFPSName";
            this.m_labelInFPSName.Size = new System.Drawing.Size(130, 20);
            this.m_labelInFPSName.Text = "Input FPS";
            // 
            // m_labelInFPS
            // 
            this.m_labelInFPS.ForeColor = System.Drawing.SystemColors.Control;
            this.m_labelInFPS.Location = new System.Drawing.Point(150, 40);
            this.m_labelInFPS.Name = "m_labelInFPS";
            this.m_labelInFPS.Size = new System.Drawing.Size(120, 20);
            this.m_labelInFPS.Text = "-";
            // 
            // m_labelOutFPSName
            // 
            this.m_labelOutFPSName.ForeColor = System.Drawing.SystemColors.Control;
            this.m_labelOutFPSName.Location = new System.Drawing.Point(15, 65);
            this.m_labelOutFPSName.Name = "m_labelOutFPSName";
            this.m_labelOutFPSName.Size = new System.Drawing.Size(130, 20);
            this.m_labelOutFPSName.Text = "Output FPS";
            // 
            // m_labelOutFPS
            // 
            this.m_labelOutFPS.ForeColor = System.Drawing.SystemColors.Control;
            this.m_labelOutFPS.Location = new System.Drawing.Point(150, 65);
            this.m_labelOutFPS.Name = "m_labelOutFPS";
            this.m_labelOutFPS.Size = new System.Drawing.Size(120, 20);
            this.m_labelOutFPS.Text = "-";
            // 
            // m_labelResolutionName
            // 
            this.m_labelResolutionName.ForeColor = System.Drawing.SystemColors.Control;
            this.m_labelResolutionName.Location = new System.Drawing.Point(15, 90);
            this.m_labelResolutionName.Name = "m_labelResolutionName";
            this.m_labelResolutionName.Size = new System.Drawing.Size(130, 20);
            this.m_labelResolutionName.Text = "Output resolution";
            // 
            // m_labelResolution
            // 
            this.m_labelResolution.ForeColor = System.Drawing.SystemColors.Control;
            this.m_labelResolution.Location = new System.Drawing.Point(150, 90);
            this.m_labelResolution.Name = "m_labelResolution";
            this.m_labelResolution.Size = new System.Drawing.Size(120, 20);
            this.m_labelResolution.Text = "-";
            // 
            // FormBackdoor
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(39)))), ((int)(((byte)(40)))), ((int)(((byte)(45)))));
            this.ClientSize = new System.Drawing.Size(285, 125);
            this.Controls.Add(this.m_labelResolution);
            this.Controls.Add(this.m_labelResolutionName);
            this.Controls.Add(this.m_labelOutFPS);
            this.Controls.Add(this.m_labelOutFPSName);
            this.Controls.Add(this.m_labelInFPS);
            this.Controls.Add(this.m_labelInFPSName);
            this.Controls.Add(this.m_labelLatency);
            this.Controls.Add(this.m_labelLatencyName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FormBackdoor";
            this.ShowInTaskbar = false;
            this.Text = "Test options";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnBackdoorClosing);
            this.ResumeLayout(false);
        }
    }
}
