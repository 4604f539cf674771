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
        private System.Windows.Forms.PictureBox m_pictureBoxAppIcon;
        private System.Windows.Forms.Label m_labelTitle;
        private System.Windows.Forms.PictureBox m_pictureBoxClose;
        private System.Windows.Forms.PictureBox m_pictureBoxStudioLogo;
        private System.Windows.Forms.Label m_labelAppName;
        private System.Windows.Forms.Label m_labelVersion;
        private System.Windows.Forms.Label m_labelCopyright;
        private System.Windows.Forms.PictureBox m_pictureBoxPoweredBy;

        public FormAbout(Image powered_by, Image studio_logo, Image close, Image close_focus, Image app_icon)
        {
            m_image_close = close;
            m_image_close_focus = close_focus;
            InitializeComponent();

            m_pictureBoxPoweredBy.Image = powered_by;
            m_pictureBoxStudioLogo.Image = studio_logo;
            m_pictureBoxClose.Image = close;
            m_pictureBoxAppIcon.Image = app_icon;
        }

        public void SetControlTexts(string version_text, string version, string title, string app_name, string copyright, string font, bool is_staging)
        {
            m_labelTitle.Text = title;
            m_labelAppName.Text = app_name;
            m_labelVersion.Text = version_text + " " + version + (is_staging ? " (staging)" : "");
            m_labelCopyright.Text = copyright;
            m_labelTitle.Font = new Font(font, 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            m_labelAppName.Font = new Font(font, 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            m_labelVersion.Font = new Font(font, 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            m_labelCopyright.Font = new Font(font, 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        }

        public void ChangeAboutFormPosition(int x, int y, int w, int h)
        {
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
            m_pictureBoxClose.Image = m_image_close_focus;
        }

        private void OnMouseLeaveClose(object sender, EventArgs e)
        {
            m_pictureBoxClose.Image = m_image_close;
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
            this.m_pictureBoxAppIcon = new System.Windows.Forms.PictureBox();
            this.m_labelTitle = new System.Windows.Forms.Label();
            this.m_pictureBoxClose = new System.Windows.Forms.PictureBox();
            this.m_pictureBoxStudioLogo = new System.Windows.Forms.PictureBox();
            this.m_labelAppName = new System.Windows.Forms.Label();
            this.m_labelVersion = new System.Windows.Forms.Label();
            this.m_labelCopyright = new System.Windows.Forms.Label();
            this.m_pictureBoxPoweredBy = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.m_pictureBoxAppIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pictureBoxClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pictureBoxStudioLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pictureBoxPoweredBy)).BeginInit();
            this.SuspendLayout();
            // 
            // m_pictureBoxAppIcon
            // 
            this.m_pictureBoxAppIcon.Location = new System.Drawing.Point(12, 10);
            this.m_pictureBoxAppIcon.Name = "m_pictureBoxAppIcon";
            this.m_pictureBoxAppIcon.Size = new System.Drawing.Size(20, 20);
            this.m_pictureBoxAppIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.m_pictureBoxAppIcon.TabStop = false;
            // 
            // m_labelTitle
            // 
            this.m_labelTitle.BackColor = System.Drawing.Color.Transparent;
            this.m_labelTitle.ForeColor = System.Drawing.SystemColors.Control;
            this.m_labelTitle.Location = new System.Drawing.Point(38, 10);
            this.m_labelTitle.Name = "m_labelTitle";
            this.m_labelTitle.Size = new System.Drawing.Size(300, 20);
            this.m_labelTitle.TabIndex = 0;
            this.m_labelTitle.Text = "About";
            this.m_labelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_pictureBoxClose
            // 
            this.m_pictureBoxClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_pictureBoxClose.Location = new System.Drawing.Point(368, 10);
            this.m_pictureBoxClose.Name = "m_pictureBoxClose";
            this.m_pictureBoxClose.Size = new System.Drawing.Size(20, 20);
            this.m_pictureBoxClose.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.m_pictureBoxClose.TabStop = false;
            this.m_pictureBoxClose.Click += new System.EventHandler(this.pictureBoxClose_Click);
            this.m_pictureBoxClose.MouseEnter += new System.EventHandler(this.OnMouseEnterClose);
            this.m_pictureBoxClose.MouseLeave += new System.EventHandler(this.OnMouseLeaveClose);
            // 
            // m_pictureBoxStudioLogo
            // 
            this.m_pictureBoxStudioLogo.Location = new System.Drawing.Point(100, 50);
            this.m_pictureBoxStudioLogo.Name = "m_pictureBoxStudioLogo";
            this.m_pictureBoxStudioLogo.Size = new System.Drawing.Size(200, 64);
            this.m_pictureBoxStudioLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.m_pictureBoxStudioLogo.TabStop = false;
            // 
            // m_labelAppName
            // 
            this.m_labelAppName.BackColor = System.Drawing.Color.Transparent;
            this.m_labelAppName.ForeColor = System.Drawing.SystemColors.Control;
            this.m_labelAppName.Location = new System.Drawing.Point(10, 124);
            this.m_labelAppName.Name = "m_labelAppName";
            this.m_labelAppName.Size = new System.Drawing.Size(380, 32);
            this.m_labelAppName.TabIndex = 1;
            this.m_labelAppName.Text = "DalteLio";
            this.m_labelAppName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_labelVersion
            // 
            this.m_labelVersion.BackColor = System.Drawing.Color.Transparent;
            this.m_labelVersion.ForeColor = System.Drawing.SystemColors.Control;
            this.m_labelVersion.Location = new System.Drawing.Point(10, 160);
            this.m_labelVersion.Name = "m_labelVersion";
            this.m_labelVersion.Size = new System.Drawing.Size(380, 22);
            this.m_labelVersion.TabIndex = 2;
            this.m_labelVersion.Text = "Version";
            this.m_labelVersion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_labelCopyright
            // 
            this.m_labelCopyright.BackColor = System.Drawing.Color.Transparent;
            this.m_labelCopyright.ForeColor = System.Drawing.SystemColors.Control;
            this.m_labelCopyright.Location = new System.Drawing.Point(10, 184);
            this.m_labelCopyright.Name = "m_labelCopyright";
            this.m_labelCopyright.Size = new System.Drawing.Size(380, 40);
            this.m_labelCopyright.TabIndex = 3;
            this.m_labelCopyright.Text = "Copyright";
            this.m_labelCopyright.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_pictureBoxPoweredBy
            // 
            this.m_pictureBoxPoweredBy.Location = new System.Drawing.Point(125, 232);
            this.m_pictureBoxPoweredBy.Name = "m_pictureBoxPoweredBy";
            this.m_pictureBoxPoweredBy.Size = new System.Drawing.Size(150, 48);
            this.m_pictureBoxPoweredBy.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.m_pictureBoxPoweredBy.TabStop = false;
            // 
            // FormAbout
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(39)))), ((int)(((byte)(40)))), ((int)(((byte)(45)))));
            this.ClientSize = new System.Drawing.Size(400, 295);
            this.Controls.Add(this.m_pictureBoxPoweredBy);
            this.Controls.Add(this.m_labelCopyright);
            this.Controls.Add(this.m_labelVersion);
            this.Controls.Add(this.m_labelAppName);
            this.Controls.Add(this.m_pictureBoxStudioLogo);
            this.Controls.Add(this.m_pictureBoxClose);
            this.Controls.Add(this.m_labelTitle);
            this.Controls.Add(this.m_pictureBoxAppIcon);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormAbout";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "FormAbout";
            ((System.ComponentModel.ISupportInitialize)(this.m_pictureBoxAppIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pictureBoxClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pictureBoxStudioLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pictureBoxPoweredBy)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
