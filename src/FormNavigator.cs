/*
 * A borderless preview window: a header with a title and size and split buttons, docked over a
 * black panel that fills the rest. Size and merge state live in two flags. SetLarge resizes the
 * form and updates the size button and tooltip, while the split button only asks
 * DalteLio.static_inst for the opposite state, and m_is_merged changes only through SetMerged.
 * Header mouse events drag the form only while it is split.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DalteLio
{
    /// <summary>
    /// The output preview. It hosts the display window the core renders into. Merged, it sits
    /// under the left of the main window's video and follows the main window; split, it is
    /// a window of its own that is moved by its header. Small shows 256 x 144, large 512 x 288.
    /// </summary>
    public class FormNavigator : Form
    {
        private const int c_header_height = 26;
        private const int c_small_width = 256;

        private Image m_split_image;
        private Image m_merge_image;
        private Image m_expand_more_image;
        private Image m_expand_less_image;
        private bool m_is_merged = true;
        private bool m_is_large = false;
        private bool m_enable_tips = false;
        private string m_tips_larger = "";
        private string m_tips_smaller = "";
        private Point m_drag_start;
        private bool m_dragging = false;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panelHeader;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.PictureBox pictureBoxSplit;
        private System.Windows.Forms.PictureBox pictureBoxSize;
        private System.Windows.Forms.Panel panelDisplay;
        private System.Windows.Forms.ToolTip toolTip;

        public FormNavigator(Image split, Image merge, Image expand_more, Image expand_less)
        {
            m_split_image = split;
            m_merge_image = merge;
            m_expand_more_image = expand_more;
            m_expand_less_image = expand_less;
            InitializeComponent();
            pictureBoxSplit.Image = m_split_image;
            pictureBoxSize.Image = m_expand_more_image;
            ApplySize();
        }

        /// <summary>
        /// The panel the display window is created in.
        /// </summary>
        public Control GetDisplayPanel()
        {
            return panelDisplay;
        }

        /// <summary>
        /// Only stores the flag; the tooltip follows it on the next SetControlTexts or SetLarge
        /// call, since both run UpdateTips.
        /// </summary>
        public void EnableToolTips(bool enable)
        {
            m_enable_tips = enable;
        }

        public void SetControlTexts(string app_name, string navigator_name, string tips_larger, string tips_smaller, string font)
        {
            Text = app_name;
            labelTitle.Text = navigator_name;
            labelTitle.Font = new Font(font, 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            m_tips_larger = tips_larger;
            m_tips_smaller = tips_smaller;
            UpdateTips();
        }

        public bool IsLargeNavigator()
        {
            return m_is_large;
        }

        public bool IsMerged()
        {
            return m_is_merged;
        }

        public void SetMerged(bool merged)
        {
            m_is_merged = merged;
            // The button shows the action a click would take: the split image while merged, the
            // merge image while split.
            pictureBoxSplit.Image = merged ? m_split_image : m_merge_image;
        }

        public void SetLarge(bool large)
        {
            m_is_large = large;
            pictureBoxSize.Image = large ? m_expand_less_image : m_expand_more_image;
            ApplySize();
            UpdateTips();
        }

        /// <summary>
        /// Places the merged navigator at the top left of the area (x, y + diff, width, height)
        /// of the main window, where (x, y) is the main window's location. A split navigator stays
        /// where it is unless force is set.
        /// </summary>
        public void UpdateFormVCDesktopLocationandSize(int x, int y, int width, int height, int diff, bool force)
        {
            if (m_is_merged || force)
            {
                Location = new Point(x, y + diff);
            }
        }

        private void ApplySize()
        {
            // Small gives 256 x (144 + 26) = 256 x 170, matching the designer's client size; large
            // gives 512 x (288 + 26) = 512 x 314. Without a border, the whole Size is client area.
            int width = m_is_large ? c_small_width * 2 : c_small_width;
            Size = new Size(width, width * 9 / 16 + c_header_height);
        }

        private void UpdateTips()
        {
            // The tip describes what a click would do: the smaller text while large, the larger
            // text while small; null removes the tip when tips are off.
            toolTip.SetToolTip(pictureBoxSize, m_enable_tips ? (m_is_large ? m_tips_smaller : m_tips_larger) : null);
        }

        private void pictureBoxSplit_Click(object sender, EventArgs e)
        {
            DalteLio.static_inst.MergeNavigatorToMainForm(!m_is_merged);
        }

        private void pictureBoxSize_Click(object sender, EventArgs e)
        {
            // The resize comes first, so the form's size and IsLargeNavigator already reflect the
            // new state when HandleNormalResizing runs.
            SetLarge(!m_is_large);
            DalteLio.static_inst.HandleNormalResizing();
        }

        private void OnHeaderMouseDown(object sender, MouseEventArgs e)
        {
            // A drag starts only when the form is split and the left button is pressed; otherwise
            // moves are ignored until the next press.
            m_dragging = !m_is_merged && e.Button == MouseButtons.Left;
            m_drag_start = e.Location;
        }

        private void OnHeaderMouseMove(object sender, MouseEventArgs e)
        {
            if (m_dragging)
            {
                // The form moves along with the cursor, so the grab point keeps its header
                // coordinates and the offset from it is the step: a press at (10, 5) followed by a
                // move to (14, 8) shifts the form by (4, 3).
                Location = new Point(Location.X + e.X - m_drag_start.X, Location.Y + e.Y - m_drag_start.Y);
            }
        }

        private void OnHeaderMouseUp(object sender, MouseEventArgs e)
        {
            m_dragging = false;
        }

        protected override void Dispose(bool disposing)
        {
            // components owns the tooltip, so disposing it releases the tooltip along with the
            // form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The control added last docks first, so the split button sits at the far right with the
        /// size button to its left, and the header docks on top before the display panel fills what
        /// is left.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelHeader = new System.Windows.Forms.Panel();
            this.labelTitle = new System.Windows.Forms.Label();
            this.pictureBoxSplit = new System.Windows.Forms.PictureBox();
            this.pictureBoxSize = new System.Windows.Forms.PictureBox();
            this.panelDisplay = new System.Windows.Forms.Panel();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.panelHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelHeader
            // 
            this.panelHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(31)))), ((int)(((byte)(35)))));
            this.panelHeader.Controls.Add(this.labelTitle);
            this.panelHeader.Controls.Add(this.pictureBoxSize);
            this.panelHeader.Controls.Add(this.pictureBoxSplit);
            this.panelHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelHeader.Name = "panelHeader";
            this.panelHeader.Size = new System.Drawing.Size(256, 26);
            this.panelHeader.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnHeaderMouseDown);
            this.panelHeader.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnHeaderMouseMove);
            this.panelHeader.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnHeaderMouseUp);
            // 
            // labelTitle
            // 
            this.labelTitle.AutoSize = true;
            this.labelTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(216)))), ((int)(((byte)(216)))));
            this.labelTitle.Location = new System.Drawing.Point(6, 5);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Text = "Navigator";
            // 
            // pictureBoxSize
            // 
            this.pictureBoxSize.Dock = System.Windows.Forms.DockStyle.Right;
            this.pictureBoxSize.Name = "pictureBoxSize";
            this.pictureBoxSize.Size = new System.Drawing.Size(26, 26);
            this.pictureBoxSize.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxSize.Click += new System.EventHandler(this.pictureBoxSize_Click);
            // 
            // pictureBoxSplit
            // 
            this.pictureBoxSplit.Dock = System.Windows.Forms.DockStyle.Right;
            this.pictureBoxSplit.Name = "pictureBoxSplit";
            this.pictureBoxSplit.Size = new System.Drawing.Size(26, 26);
            this.pictureBoxSplit.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxSplit.Click += new System.EventHandler(this.pictureBoxSplit_Click);
            // 
            // panelDisplay
            // 
            this.panelDisplay.BackColor = System.Drawing.Color.Black;
            this.panelDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelDisplay.Name = "panelDisplay";
            // 
            // FormNavigator
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(39)))), ((int)(((byte)(40)))), ((int)(((byte)(45)))));
            this.ClientSize = new System.Drawing.Size(256, 170);
            this.Controls.Add(this.panelDisplay);
            this.Controls.Add(this.panelHeader);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormNavigator";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Navigator";
            this.panelHeader.ResumeLayout(false);
            this.panelHeader.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
