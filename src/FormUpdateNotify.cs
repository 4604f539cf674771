/*
 * A borderless two-button question with a "don't show again" check box, filled with strings and a
 * font family supplied by the caller. Each button sets DialogResult and closes the form, so a
 * caller using ShowDialog learns the choice from its return value and can then read DontShowAgain.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


namespace DalteLio
{
    public class FormUpdateNotify : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labelText;
        private System.Windows.Forms.CheckBox checkBoxNoAsk;
        private RoundedButton.RoundedButton roundedButtonUpdate;
        private RoundedButton.RoundedButton roundedButtonCancel;

        public FormUpdateNotify(string text, string no_ask, string update, string cancel, string font)
        {
            InitializeComponent();

            labelText.Text = text;
            checkBoxNoAsk.Text = no_ask;
            roundedButtonUpdate.Text = update;
            roundedButtonCancel.Text = cancel;
            labelText.Font = new Font(font, 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            checkBoxNoAsk.Font = new Font(font, 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            roundedButtonUpdate.Font = new Font(font, 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            roundedButtonCancel.Font = new Font(font, 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        }

        public bool DontShowAgain
        {
            get
            {
                // Reads the check box directly; after ShowDialog returns, the form is hidden
                // rather than disposed, so the value stays readable until the caller disposes it.
                return checkBoxNoAsk.Checked;
            }
        }

        public void SetParentFormCenter(int x, int y)
        {
            // Centres the form on (x, y); with no border, Width and Height are the 440 x 175
            // client size, so a centre of (960, 540) gives (740, 453), because 175 / 2 rounds down
            // to 87.
            int tmp_x = x - (this.Width / 2);
            int tmp_y = y - (this.Height / 2);

            this.Location = new Point(tmp_x, tmp_y);
        }

        private void roundedButtonUpdate_Click(object sender, EventArgs e)
        {
            // Update reports OK, and Cancel reports Cancel, which is also what ShowDialog returns
            // if the form is closed any other way.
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
            this.labelText = new System.Windows.Forms.Label();
            this.checkBoxNoAsk = new System.Windows.Forms.CheckBox();
            this.roundedButtonUpdate = new RoundedButton.RoundedButton();
            this.roundedButtonCancel = new RoundedButton.RoundedButton();
            this.SuspendLayout();
            // 
            // labelText
            // 
            this.labelText.BackColor = System.Drawing.Color.Transparent;
            this.labelText.ForeColor = System.Drawing.SystemColors.Control;
            this.labelText.Location = new System.Drawing.Point(15, 20);
            this.labelText.Name = "labelText";
            this.labelText.Size = new System.Drawing.Size(410, 60);
            this.labelText.TabIndex = 0;
            this.labelText.Text = "Latest version of studio is available now.";
            this.labelText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // checkBoxNoAsk
            // 
            this.checkBoxNoAsk.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxNoAsk.ForeColor = System.Drawing.SystemColors.Control;
            this.checkBoxNoAsk.Location = new System.Drawing.Point(30, 90);
            this.checkBoxNoAsk.Name = "checkBoxNoAsk";
            this.checkBoxNoAsk.Size = new System.Drawing.Size(380, 24);
            this.checkBoxNoAsk.TabIndex = 1;
            this.checkBoxNoAsk.Text = "Don't show again.";
            this.checkBoxNoAsk.UseVisualStyleBackColor = false;
            // 
            // roundedButtonUpdate
            // 
            this.roundedButtonUpdate.BackColor = System.Drawing.Color.Black;
            this.roundedButtonUpdate.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.roundedButtonUpdate.FlatAppearance.BorderSize = 2;
            this.roundedButtonUpdate.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.roundedButtonUpdate.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            this.roundedButtonUpdate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.roundedButtonUpdate.ForeColor = System.Drawing.Color.White;
            this.roundedButtonUpdate.Location = new System.Drawing.Point(80, 130);
            this.roundedButtonUpdate.Name = "roundedButtonUpdate";
            this.roundedButtonUpdate.Size = new System.Drawing.Size(130, 30);
            this.roundedButtonUpdate.TabIndex = 2;
            this.roundedButtonUpdate.Text = "Update now";
            this.roundedButtonUpdate.UseVisualStyleBackColor = false;
            this.roundedButtonUpdate.Click += new System.EventHandler(this.roundedButtonUpdate_Click);
            this.roundedButtonUpdate.MouseEnter += new System.EventHandler(this.OnMouseEnterButton);
            this.roundedButtonUpdate.MouseLeave += new System.EventHandler(this.OnMouseLeaveButton);
            // 
            // roundedButtonCancel
            // 
            this.roundedButtonCancel.BackColor = System.Drawing.Color.Black;
            this.roundedButtonCancel.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.roundedButtonCancel.FlatAppearance.BorderSize = 2;
            this.roundedButtonCancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.roundedButtonCancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            this.roundedButtonCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.roundedButtonCancel.ForeColor = System.Drawing.Color.White;
            this.roundedButtonCancel.Location = new System.Drawing.Point(230, 130);
            this.roundedButtonCancel.Name = "roundedButtonCancel";
            this.roundedButtonCancel.Size = new System.Drawing.Size(130, 30);
            this.roundedButtonCancel.TabIndex = 3;
            this.roundedButtonCancel.Text = "Cancel";
            this.roundedButtonCancel.UseVisualStyleBackColor = false;
            this.roundedButtonCancel.Click += new System.EventHandler(this.roundedButtonCancel_Click);
            this.roundedButtonCancel.MouseEnter += new System.EventHandler(this.OnMouseEnterButton);
            this.roundedButtonCancel.MouseLeave += new System.EventHandler(this.OnMouseLeaveButton);
            // 
            // FormUpdateNotify
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(39)))), ((int)(((byte)(40)))), ((int)(((byte)(45)))));
            this.ClientSize = new System.Drawing.Size(440, 175);
            this.Controls.Add(this.roundedButtonCancel);
            this.Controls.Add(this.roundedButtonUpdate);
            this.Controls.Add(this.checkBoxNoAsk);
            this.Controls.Add(this.labelText);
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
