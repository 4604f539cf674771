using System;
using System.Drawing;
using System.Windows.Forms;


namespace DalteLio
{
    public class FormLatestNotify : Form
    {
        private string m_link = "";

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label m_labelText;
        private System.Windows.Forms.LinkLabel m_linkLabelPage;
        private RoundedButton.RoundedButton m_roundedButtonOK;

        public FormLatestNotify(string link, string text, string ok, string link_text, string font)
        {
            m_link = link;
            InitializeComponent();

            m_labelText.Text = text;
            m_linkLabelPage.Text = link_text;
            m_roundedButtonOK.Text = ok;
            m_labelText.Font = new Font(font, 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            m_linkLabelPage.Font = new Font(font, 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            m_roundedButtonOK.Font = new Font(font, 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            m_linkLabelPage.Left = (this.ClientSize.Width - m_linkLabelPage.Width) / 2;
        }

        public void SetParentFormCenter(int x, int y)
        {
            int tmp_x = x - (this.Width / 2);
            int tmp_y = y - (this.Height / 2);

            this.Location = new Point(tmp_x, tmp_y);
        }

        private void OnLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start(m_link);
            }
            catch (Exception)
            {
                // no browser or no handler for the link: nothing to do
            }
        }

        private void roundedButtonOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void OnMouseEnterOK(object sender, EventArgs e)
        {
            m_roundedButtonOK.ForeColor = Color.Black;
        }

        private void OnMouseLeaveOK(object sender, EventArgs e)
        {
            m_roundedButtonOK.ForeColor = Color.White;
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
            this.m_labelText = new System.Windows.Forms.Label();
            this.m_linkLabelPage = new System.Windows.Forms.LinkLabel();
            this.m_roundedButtonOK = new RoundedButton.RoundedButton();
            this.SuspendLayout();
            // 
            // m_labelText
            // 
            this.m_labelText.BackColor = System.Drawing.Color.Transparent;
            this.m_labelText.ForeColor = System.Drawing.SystemColors.Control;
            this.m_labelText.Location = new System.Drawing.Point(15, 20);
            this.m_labelText.Name = "m_labelText";
            this.m_labelText.Size = new System.Drawing.Size(330, 55);
            this.m_labelText.TabIndex = 2;
            this.m_labelText.Text = "Studio is up to date.";
            this.m_labelText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_linkLabelPage
            // 
            this.m_linkLabelPage.AutoSize = true;
            this.m_linkLabelPage.BackColor = System.Drawing.Color.Transparent;
            this.m_linkLabelPage.LinkColor = System.Drawing.Color.DeepSkyBlue;
            this.m_linkLabelPage.Location = new System.Drawing.Point(130, 80);
            this.m_linkLabelPage.Name = "m_linkLabelPage";
            this.m_linkLabelPage.Padding = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.m_linkLabelPage.TabIndex = 1;
            this.m_linkLabelPage.TabStop = true;
            this.m_linkLabelPage.Text = "Download page";
            this.m_linkLabelPage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnLinkClicked);
            // 
            // m_roundedButtonOK
            // 
            this.m_roundedButtonOK.BackColor = System.Drawing.Color.Black;
            this.m_roundedButtonOK.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.m_roundedButtonOK.FlatAppearance.BorderSize = 2;
            this.m_roundedButtonOK.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.m_roundedButtonOK.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            this.m_roundedButtonOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_roundedButtonOK.ForeColor = System.Drawing.Color.White;
            this.m_roundedButtonOK.Location = new System.Drawing.Point(120, 115);
            this.m_roundedButtonOK.Name = "m_roundedButtonOK";
            this.m_roundedButtonOK.Size = new System.Drawing.Size(120, 30);
            this.m_roundedButtonOK.TabIndex = 0;
            this.m_roundedButtonOK.Text = "OK";
            this.m_roundedButtonOK.UseVisualStyleBackColor = false;
            this.m_roundedButtonOK.Click += new System.EventHandler(this.roundedButtonOK_Click);
            this.m_roundedButtonOK.MouseEnter += new System.EventHandler(this.OnMouseEnterOK);
            this.m_roundedButtonOK.MouseLeave += new System.EventHandler(this.OnMouseLeaveOK);
            // 
            // FormLatestNotify
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(39)))), ((int)(((byte)(40)))), ((int)(((byte)(45)))));
            this.ClientSize = new System.Drawing.Size(360, 160);
            this.Controls.Add(this.m_roundedButtonOK);
            this.Controls.Add(this.m_linkLabelPage);
            this.Controls.Add(this.m_labelText);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormLatestNotify";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "FormLatestNotify";
            this.ResumeLayout(false);
        }
    }
}
