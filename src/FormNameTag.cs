/*
 * A borderless strip of three 24-pixel image buttons at fixed spots; the close button hides the
 * form rather than closing it, so the owner can show the same instance again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DalteLio
{
    /// <summary>
    /// The name-tag box: add and delete buttons and a close button, with the images it is given.
    /// show_delete decides whether the delete button is offered.
    /// </summary>
    public class FormNameTag : Form
    {
        private System.Windows.Forms.PictureBox pictureBoxAdd;
        private System.Windows.Forms.PictureBox pictureBoxDelete;
        private System.Windows.Forms.PictureBox pictureBoxClose;

        public FormNameTag(Image add, Image delete, Image close, bool show_delete)
        {
            InitializeComponent();
            pictureBoxAdd.Image = add;
            pictureBoxDelete.Image = delete;
            // Positions are fixed, so a hidden delete button leaves its gap and the close button
            // stays at x = 65.
            pictureBoxDelete.Visible = show_delete;
            pictureBoxClose.Image = close;
        }

        private void pictureBoxClose_Click(object sender, EventArgs e)
        {
            Hide();
        }

        private void InitializeComponent()
        {
            this.pictureBoxAdd = new System.Windows.Forms.PictureBox();
            this.pictureBoxDelete = new System.Windows.Forms.PictureBox();
            this.pictureBoxClose = new System.Windows.Forms.PictureBox();
            this.SuspendLayout();
            // 
            // pictureBoxAdd
            // 
            this.pictureBoxAdd.Location = new System.Drawing.Point(5, 5);
            this.pictureBoxAdd.Name = "pictureBoxAdd";
            this.pictureBoxAdd.Size = new System.Drawing.Size(24, 24);
            this.pictureBoxAdd.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            // 
            // pictureBoxDelete
            // 
            this.pictureBoxDelete.Location = new System.Drawing.Point(35, 5);
            this.pictureBoxDelete.Name = "pictureBoxDelete";
            this.pictureBoxDelete.Size = new System.Drawing.Size(24, 24);
            this.pictureBoxDelete.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            // 
            // pictureBoxClose
            // 
            this.pictureBoxClose.Location = new System.Drawing.Point(65, 5);
            this.pictureBoxClose.Name = "pictureBoxClose";
            this.pictureBoxClose.Size = new System.Drawing.Size(24, 24);
            this.pictureBoxClose.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxClose.Click += new System.EventHandler(this.pictureBoxClose_Click);
            // 
            // FormNameTag
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(39)))), ((int)(((byte)(40)))), ((int)(((byte)(45)))));
            this.ClientSize = new System.Drawing.Size(94, 34);
            this.Controls.Add(this.pictureBoxAdd);
            this.Controls.Add(this.pictureBoxDelete);
            this.Controls.Add(this.pictureBoxClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormNameTag";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
        }
    }
}
