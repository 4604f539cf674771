/*
 * A borderless About dialog. The caller passes its images to the constructor, then sets the texts
 * and font with SetControlTexts and centres the dialog over a rectangle with
 * ChangeAboutFormPosition. The close picture swaps to its focus image on hover and closes the form
 * on click.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


namespace DalteLio
{
    public class FormAbout : Form
    {
        private Image m_image_close;
        private Image m_image_close_focus;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.PictureBox pictureBoxAppIcon;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.PictureBox pictureBoxClose;
        private System.Windows.Forms.PictureBox pictureBoxStudioLogo;
        private System.Windows.Forms.Label labelAppName;
        private System.Windows.Forms.Label labelVersion;
        private System.Windows.Forms.Label labelCopyright;
        private System.Windows.Forms.PictureBox pictureBoxPoweredBy;

        /// <summary>
        /// Only the two close images are kept in fields, for the hover handlers; the other images
        /// are just assigned to their picture boxes.
        /// </summary>
        public FormAbout(Image powered_by, Image studio_logo, Image close, Image close_focus, Image app_icon)
        {
            m_image_close = close;
            m_image_close_focus = close_focus;
            InitializeComponent();

            pictureBoxPoweredBy.Image = powered_by;
            pictureBoxStudioLogo.Image = studio_logo;
            pictureBoxClose.Image = close;
            pictureBoxAppIcon.Image = app_icon;
        }

        public void SetControlTexts(string version_text, string version, string title, string app_name, string copyright, string font, bool is_staging)
        {
            labelTitle.Text = title;
            labelAppName.Text = app_name;
            // When is_staging is set, a suffix is added: "Version" with "1.2" gives "Version 1.2
            // (staging)".
            labelVersion.Text = version_text + " " + version + (is_staging ? " (staging)" : "");
            labelCopyright.Text = copyright;
            // Only the font family comes from the caller. The sizes are fixed in points: 14.25 for
            // the app name and 9 for the other labels.
            labelTitle.Font = new Font(font, 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            labelAppName.Font = new Font(font, 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            labelVersion.Font = new Font(font, 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            labelCopyright.Font = new Font(font, 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        }

        public void ChangeAboutFormPosition(int x, int y, int w, int h)
        {
            // Integer centring: a 960x600 rectangle at (100, 50) and this 400x295 form give (100 +
            // 280, 50 + 152) = (380, 202).
            int tmp_x = x + ((w - this.Width) / 2);
            int tmp_y = y + ((h - this.Height) / 2);

            this.Location = new Point(tmp_x, tmp_y);
        }

        private void pictureBoxClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void OnMouseEnterClose(object sender, EventArgs e)
        {
            pictureBoxClose.Image = m_image_close_focus;
        }

        private void OnMouseLeaveClose(object sender, EventArgs e)
        {
            pictureBoxClose.Image = m_image_close;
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
        /// StartPosition is Manual, so the Location set by ChangeAboutFormPosition is the one the
        /// form opens at.
        /// </summary>
        private void InitializeComponent()
        {
            this.pictureBoxAppIcon = new System.Windows.Forms.PictureBox();
            this.labelTitle = new System.Windows.Forms.Label();
            this.pictureBoxClose = new System.Windows.Forms.PictureBox();
            this.pictureBoxStudioLogo = new System.Windows.Forms.PictureBox();
            this.labelAppName = new System.Windows.Forms.Label();
            this.labelVersion = new System.Windows.Forms.Label();
            this.labelCopyright = new System.Windows.Forms.Label();
            this.pictureBoxPoweredBy = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAppIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxStudioLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPoweredBy)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBoxAppIcon
            // 
            this.pictureBoxAppIcon.Location = new System.Drawing.Point(12, 10);
            this.pictureBoxAppIcon.Name = "pictureBoxAppIcon";
            this.pictureBoxAppIcon.Size = new System.Drawing.Size(20, 20);
            this.pictureBoxAppIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxAppIcon.TabStop = false;
            // 
            // labelTitle
            // 
            this.labelTitle.BackColor = System.Drawing.Color.Transparent;
            this.labelTitle.ForeColor = System.Drawing.SystemColors.Control;
            this.labelTitle.Location = new System.Drawing.Point(38, 10);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(300, 20);
            this.labelTitle.TabIndex = 0;
            this.labelTitle.Text = "About";
            this.labelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pictureBoxClose
            // 
            this.pictureBoxClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxClose.Location = new System.Drawing.Point(368, 10);
            this.pictureBoxClose.Name = "pictureBoxClose";
            this.pictureBoxClose.Size = new System.Drawing.Size(20, 20);
            this.pictureBoxClose.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxClose.TabStop = false;
            this.pictureBoxClose.Click += new System.EventHandler(this.pictureBoxClose_Click);
            this.pictureBoxClose.MouseEnter += new System.EventHandler(this.OnMouseEnterClose);
            this.pictureBoxClose.MouseLeave += new System.EventHandler(this.OnMouseLeaveClose);
            // 
            // pictureBoxStudioLogo
            // 
            this.pictureBoxStudioLogo.Location = new System.Drawing.Point(100, 50);
            this.pictureBoxStudioLogo.Name = "pictureBoxStudioLogo";
            this.pictureBoxStudioLogo.Size = new System.Drawing.Size(200, 64);
            this.pictureBoxStudioLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxStudioLogo.TabStop = false;
            // 
            // labelAppName
            // 
            this.labelAppName.BackColor = System.Drawing.Color.Transparent;
            this.labelAppName.ForeColor = System.Drawing.SystemColors.Control;
            this.labelAppName.Location = new System.Drawing.Point(10, 124);
            this.labelAppName.Name = "labelAppName";
            this.labelAppName.Size = new System.Drawing.Size(380, 32);
            this.labelAppName.TabIndex = 1;
            this.labelAppName.Text = "DalteLio";
            this.labelAppName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelVersion
            // 
            this.labelVersion.BackColor = System.Drawing.Color.Transparent;
            this.labelVersion.ForeColor = System.Drawing.SystemColors.Control;
            this.labelVersion.Location = new System.Drawing.Point(10, 160);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Size = new System.Drawing.Size(380, 22);
            this.labelVersion.TabIndex = 2;
            this.labelVersion.Text = "Version";
            this.labelVersion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelCopyright
            // 
            this.labelCopyright.BackColor = System.Drawing.Color.Transparent;
            this.labelCopyright.ForeColor = System.Drawing.SystemColors.Control;
            this.labelCopyright.Location = new System.Drawing.Point(10, 184);
            this.labelCopyright.Name = "labelCopyright";
            this.labelCopyright.Size = new System.Drawing.Size(380, 40);
            this.labelCopyright.TabIndex = 3;
            this.labelCopyright.Text = "Copyright";
            this.labelCopyright.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pictureBoxPoweredBy
            // 
            this.pictureBoxPoweredBy.Location = new System.Drawing.Point(125, 232);
            this.pictureBoxPoweredBy.Name = "pictureBoxPoweredBy";
            this.pictureBoxPoweredBy.Size = new System.Drawing.Size(150, 48);
            this.pictureBoxPoweredBy.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxPoweredBy.TabStop = false;
            // 
            // FormAbout
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(39)))), ((int)(((byte)(40)))), ((int)(((byte)(45)))));
            this.ClientSize = new System.Drawing.Size(400, 295);
            this.Controls.Add(this.pictureBoxPoweredBy);
            this.Controls.Add(this.labelCopyright);
            this.Controls.Add(this.labelVersion);
            this.Controls.Add(this.labelAppName);
            this.Controls.Add(this.pictureBoxStudioLogo);
            this.Controls.Add(this.pictureBoxClose);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.pictureBoxAppIcon);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormAbout";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "FormAbout";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAppIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxStudioLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPoweredBy)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
