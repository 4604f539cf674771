using System;
using System.Drawing;
using System.Windows.Forms;


namespace DalteLio
{
    public class FormUpdateNotify : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label m_labelText;
        private System.Windows.Forms.CheckBox m_checkBoxNoAsk;
        private RoundedButton.RoundedButton m_roundedButtonUpdate;
        private RoundedButton.RoundedButton m_roundedButtonCancel;

        public FormUpdateNotify(string text, string no_ask, string update, string cancel, string font)
        {
            InitializeComponent();

            m_labelText.Text = text;
            m_checkBoxNoAsk.Text = no_ask;
            m_roundedButtonUpdate.Text = update;
            m_roundedButtonCancel.Text = cancel;
            m_labelText.Font = new Font(font, 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            m_checkBoxNoAsk.Font = new Font(font, 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            m_roundedButtonUpdate.Font = new Font(font, 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            m_roundedButtonCancel.Font = new Font(font, 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        }

        public bool DontShowAgain
        {
            get
            {
                return m_checkBoxNoAsk.Checked;
            }
        }

        public void SetParentFormCenter(int x, int y)
        {
            int tmp_x = x - (this.Width / 2);
            int tmp_y = y - (this.Height / 2);

            this.Location = new Point(tmp_x, tmp_y);
        }

        private void roundedButtonUpdate_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void roundedButtonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Both buttons turn their text black while hovered, over the white hover fill.
        /// </summary>
        private void OnMouseEnterButton(object sender, EventArgs e)
        {
            ((Control)sender).ForeColor = Color.Black;
        }

        private void OnMouseLeaveButton(object sender, EventArgs e)
        {
            ((Control)sender).ForeColor = Color.White;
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
            this.m_checkBoxNoAsk = new System.Windows.Forms.CheckBox();
            this.m_roundedButtonUpdate = new RoundedButton.RoundedButton();
            this.m_roundedButtonCancel = new RoundedButton.RoundedButton();
            this.SuspendLayout();
            // 
            // m_labelText
            // 
            this.m_labelText.BackColor = System.Drawing.Color.Transparent;
            this.m_labelText.ForeColor = System.Drawing.SystemColors.Control;
            this.m_labelText.Location = new System.Drawing.Point(15, 20);
            this.m_labelText.Name = "m_labelText";
            this.m_labelText.Size = new System.Drawing.Size(410, 60);
            this.m_labelText.TabIndex = 0;
            this.m_labelText.Text = "Latest version of studio is available now.";
            this.m_labelText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_checkBoxNoAsk
            // 
            this.m_checkBoxNoAsk.BackColor = System.Drawing.Color.Transparent;
            this.m_checkBoxNoAsk.ForeColor = System.Drawing.SystemColors.Control;
            this.m_checkBoxNoAsk.Location = new System.Drawing.Point(30, 90);
            this.m_checkBoxNoAsk.Name = "m_checkBoxNoAsk";
            this.m_checkBoxNoAsk.Size = new System.Drawing.Size(380, 24);
            this.m_checkBoxNoAsk.TabIndex = 1;
            this.m_checkBoxNoAsk.Text = "Don't show again.";
            this.m_checkBoxNoAsk.UseVisualStyleBackColor = false;
            // 
            // m_roundedButtonUpdate
            // 
            this.m_roundedButtonUpdate.BackColor = System.Drawing.Color.Black;
            this.m_roundedButtonUpdate.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.m_roundedButtonUpdate.FlatAppearance.BorderSize = 2;
            this.m_roundedButtonUpdate.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.m_roundedButtonUpdate.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            this.m_roundedButtonUpdate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_roundedButtonUpdate.ForeColor = System.Drawing.Color.White;
            this.m_roundedButtonUpdate.Location = new System.Drawing.Point(80, 130);
            this.m_roundedButtonUpdate.Name = "m_roundedButtonUpdate";
            this.m_roundedButtonUpdate.Size = new System.Drawing.Size(130, 30);
            this.m_roundedButtonUpdate.TabIndex = 2;
            this.m_roundedButtonUpdate.Text = "Update now";
            this.m_roundedButtonUpdate.UseVisualStyleBackColor = false;
            this.m_roundedButtonUpdate.Click += new System.EventHandler(this.roundedButtonUpdate_Click);
            this.m_roundedButtonUpdate.MouseEnter += new System.EventHandler(this.OnMouseEnterButton);
            this.m_roundedButtonUpdate.MouseLeave += new System.EventHandler(this.OnMouseLeaveButton);
            // 
            // m_roundedButtonCancel
            // 
            this.m_roundedButtonCancel.BackColor = System.Drawing.Color.Black;
            this.m_roundedButtonCancel.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.m_roundedButtonCancel.FlatAppearance.BorderSize = 2;
            this.m_roundedButtonCancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.m_roundedButtonCancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            this.m_roundedButtonCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_roundedButtonCancel.ForeColor = System.Drawing.Color.White;
            this.m_roundedButtonCancel.Location = new System.Drawing.Point(230, 130);
            this.m_roundedButtonCancel.Name = "m_roundedButtonCancel";
            this.m_roundedButtonCancel.Size = new System.Drawing.Size(130, 30);
            this.m_roundedButtonCancel.TabIndex = 3;
            this.m_roundedButtonCancel.Text = "Cancel";
            this.m_roundedButtonCancel.UseVisualStyleBackColor = false;
            this.m_roundedButtonCancel.Click += new System.EventHandler(this.roundedButtonCancel_Click);
            this.m_roundedButtonCancel.MouseEnter += new System.EventHandler(this.OnMouseEnterButton);
            this.m_roundedButtonCancel.MouseLeave += new System.EventHandler(this.OnMouseLeaveButton);
            // 
            // FormUpdateNotify
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(39)))), ((int)(((byte)(40)))), ((int)(((byte)(45)))));
            this.ClientSize = new System.Drawing.Size(440, 175);
            this.Controls.Add(this.m_roundedButtonCancel);
            this.Controls.Add(this.m_roundedButtonUpdate);
            this.Controls.Add(this.m_checkBoxNoAsk);
            this.Controls.Add(this.m_labelText);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormUpdateNotify";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "FormUpdateNotify";
            this.ResumeLayout(false);
        }
    }
}
