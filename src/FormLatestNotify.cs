/*
 * A borderless message box with a text line, a link and an OK button, filled with strings and a
 * font family supplied by the caller. The caller places it with SetParentFormCenter; clicking the
 * link hands the stored link to the shell, and OK closes the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


namespace DalteLio
{
    public class FormLatestNotify : Form
    {
        private string m_link = "";

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labelText;
        private System.Windows.Forms.LinkLabel linkLabelPage;
        private RoundedButton.RoundedButton roundedButtonOK;

        public FormLatestNotify(string link, string text, string ok, string link_text, string font)
        {
            m_link = link;
            // The controls exist only after InitializeComponent, so the caller's texts and fonts
            // must be applied after it.
            InitializeComponent();

            labelText.Text = text;
            linkLabelPage.Text = link_text;
            roundedButtonOK.Text = ok;
            labelText.Font = new Font(font, 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            linkLabelPage.Font = new Font(font, 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            roundedButtonOK.Font = new Font(font, 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            // The link label auto-sizes, so its width is read only after its text and font are
            // set; a 100-pixel link in the 360-pixel client lands at (360 - 100) / 2 = 130.
            linkLabelPage.Left = (this.ClientSize.Width - linkLabelPage.Width) / 2;
        }

        public void SetParentFormCenter(int x, int y)
        {
            // With no border, Width and Height equal the client size, so a 360 x 160 form centred
            // on (800, 600) is placed at (620, 520), which StartPosition.Manual leaves in place.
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
            roundedButtonOK.ForeColor = Color.Black;
        }

        private void OnMouseLeaveOK(object sender, EventArgs e)
        {
            roundedButtonOK.ForeColor = Color.White;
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
            this.labelText = new System.Windows.Forms.Label();
            this.linkLabelPage = new System.Windows.Forms.LinkLabel();
            this.roundedButtonOK = new RoundedButton.RoundedButton();
            this.SuspendLayout();
            // 
            // labelText
            // 
            this.labelText.BackColor = System.Drawing.Color.Transparent;
            this.labelText.ForeColor = System.Drawing.SystemColors.Control;
            this.labelText.Location = new System.Drawing.Point(15, 20);
            this.labelText.Name = "labelText";
            this.labelText.Size = new System.Drawing.Size(330, 55);
            this.labelText.TabIndex = 2;
            this.labelText.Text = "Studio is up to date.";
            this.labelText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // linkLabelPage
            // 
            this.linkLabelPage.AutoSize = true;
            this.linkLabelPage.BackColor = System.Drawing.Color.Transparent;
            this.linkLabelPage.LinkColor = System.Drawing.Color.DeepSkyBlue;
            this.linkLabelPage.Location = new System.Drawing.Point(130, 80);
            this.linkLabelPage.Name = "linkLabelPage";
            this.linkLabelPage.Padding = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.linkLabelPage.TabIndex = 1;
            this.linkLabelPage.TabStop = true;
            this.linkLabelPage.Text = "Download page";
            this.linkLabelPage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnLinkClicked);
            // 
            // roundedButtonOK
            // 
            this.roundedButtonOK.BackColor = System.Drawing.Color.Black;
            this.roundedButtonOK.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.roundedButtonOK.FlatAppearance.BorderSize = 2;
            this.roundedButtonOK.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.roundedButtonOK.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            this.roundedButtonOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.roundedButtonOK.ForeColor = System.Drawing.Color.White;
            this.roundedButtonOK.Location = new System.Drawing.Point(120, 115);
            this.roundedButtonOK.Name = "roundedButtonOK";
            this.roundedButtonOK.Size = new System.Drawing.Size(120, 30);
            this.roundedButtonOK.TabIndex = 0;
            this.roundedButtonOK.Text = "OK";
            this.roundedButtonOK.UseVisualStyleBackColor = false;
            this.roundedButtonOK.Click += new System.EventHandler(this.roundedButtonOK_Click);
            this.roundedButtonOK.MouseEnter += new System.EventHandler(this.OnMouseEnterOK);
            this.roundedButtonOK.MouseLeave += new System.EventHandler(this.OnMouseLeaveOK);
            // 
            // FormLatestNotify
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(39)))), ((int)(((byte)(40)))), ((int)(((byte)(45)))));
            this.ClientSize = new System.Drawing.Size(360, 160);
            this.Controls.Add(this.roundedButtonOK);
            this.Controls.Add(this.linkLabelPage);
            this.Controls.Add(this.labelText);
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
