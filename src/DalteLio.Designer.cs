namespace DalteLio
{
    partial class DalteLio
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelTopBorder = new System.Windows.Forms.Panel();
            this.panelCaption = new System.Windows.Forms.Panel();
            this.pictureBoxIcon = new System.Windows.Forms.PictureBox();
            this.labelAppName = new System.Windows.Forms.Label();
            this.pictureBoxSimpleUI = new System.Windows.Forms.PictureBox();
            this.pictureBoxMinimize = new System.Windows.Forms.PictureBox();
            this.pictureBoxMaximize = new System.Windows.Forms.PictureBox();
            this.pictureBoxClose = new System.Windows.Forms.PictureBox();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.ConnectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.LANToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.UVCToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DisconnectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.EditToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ClearRectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CheckUpdateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.issueReportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.manualToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AboutStudioToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.testOptionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rectContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.autoTrackingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pinToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.transformToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.globalContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.detectBodyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.autoTrackingToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.removeAllROIsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.trayContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.restorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.detectBodyToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.autoTrackingToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panelMain = new System.Windows.Forms.Panel();
            this.panelMainUpper = new System.Windows.Forms.Panel();
            this.buttonNotification = new System.Windows.Forms.Button();
            this.roundedButtonEditBasePosition = new RoundedButton.RoundedButton();
            this.roundedButtonFOV1 = new RoundedButton.RoundedButton();
            this.roundedButtonFOV2 = new RoundedButton.RoundedButton();
            this.roundedButtonFOV3 = new RoundedButton.RoundedButton();
            this.roundedButtonOK = new RoundedButton.RoundedButton();
            this.roundedButtonCancel = new RoundedButton.RoundedButton();
            this.panelMainMiddle = new System.Windows.Forms.Panel();
            this.panelConnectionError = new System.Windows.Forms.Panel();
            this.pictureBoxConnectionError = new System.Windows.Forms.PictureBox();
            this.labelConnectionError = new System.Windows.Forms.Label();
            this.buttonRetry = new System.Windows.Forms.Button();
            this.panelGeneralEntry = new System.Windows.Forms.Panel();
            this.pictureBoxUVC = new System.Windows.Forms.PictureBox();
            this.buttonUVCEntry = new System.Windows.Forms.Button();
            this.buttonLANEntry = new System.Windows.Forms.Button();
            this.flowLayoutPanelMDNS = new System.Windows.Forms.FlowLayoutPanel();
            this.panelMainLower = new System.Windows.Forms.Panel();
            this.panelNavigatorContainer = new System.Windows.Forms.Panel();
            this.panelOptions = new System.Windows.Forms.Panel();
            this.panelToolsCaption = new System.Windows.Forms.Panel();
            this.labelTools = new System.Windows.Forms.Label();
            this.buttonLessTools = new System.Windows.Forms.Button();
            this.panelToolsContent = new System.Windows.Forms.Panel();
            this.buttonAutoDetect = new System.Windows.Forms.Button();
            this.labelAutoDetect = new System.Windows.Forms.Label();
            this.pictureBoxLight = new System.Windows.Forms.PictureBox();
            this.pictureBoxAutoTracking = new System.Windows.Forms.PictureBox();
            this.labelAutoTracking = new System.Windows.Forms.Label();
            this.roundedButtonAutoDetect = new RoundedButton.RoundedButton();
            this.roundedButtonAutoTracking = new RoundedButton.RoundedButton();
            this.pictureBoxFaceScan = new System.Windows.Forms.PictureBox();
            this.buttonImageMirror = new System.Windows.Forms.Button();
            this.labelImageMirror = new System.Windows.Forms.Label();
            this.panelDisplayModeCaption = new System.Windows.Forms.Panel();
            this.labelDisplayMode = new System.Windows.Forms.Label();
            this.panelDisplaModeContent = new System.Windows.Forms.Panel();
            this.panelDisplayMode = new System.Windows.Forms.Panel();
            this.buttonComposeMode = new System.Windows.Forms.Button();
            this.buttonFocusMode = new System.Windows.Forms.Button();
            this.buttonDisplayModeBodyfit = new System.Windows.Forms.Button();
            this.buttonDisplayModeAudiofit = new System.Windows.Forms.Button();
            this.buttonGridMode = new System.Windows.Forms.Button();
            this.buttonPipMode = new System.Windows.Forms.Button();
            this.buttonSpeakerMode = new System.Windows.Forms.Button();
            this.buttonTopdownMode = new System.Windows.Forms.Button();
            this.button360Mode = new System.Windows.Forms.Button();
            this.buttonScrollUp = new System.Windows.Forms.Button();
            this.buttonScrollDown = new System.Windows.Forms.Button();
            this.panelEffectCaption = new System.Windows.Forms.Panel();
            this.labelEffect = new System.Windows.Forms.Label();
            this.buttonLessEffect = new System.Windows.Forms.Button();
            this.panelEffectContent = new System.Windows.Forms.Panel();
            this.customComboBoxPresets = new ComboBoxCtrl.CustomComboBox();
            this.buttonAdvancedSetting = new System.Windows.Forms.Button();
            this.labelAdvancedSetting = new System.Windows.Forms.Label();
            this.panelAdvancedSetting = new System.Windows.Forms.Panel();
            this.labelEV = new System.Windows.Forms.Label();
            this.trackBarEV = new MACTrackBarLib.MACTrackBar();
            this.alphaBlendTextBoxEV = new AlphaBlendTextBox.AlphaBlendTextBox();
            this.labelFlicker = new System.Windows.Forms.Label();
            this.buttonAuto = new RoundedButton.RoundedButton();
            this.button50HZ = new RoundedButton.RoundedButton();
            this.button60HZ = new RoundedButton.RoundedButton();
            this.labelLighting = new System.Windows.Forms.Label();
            this.trackBarLighting = new MACTrackBarLib.MACTrackBar();
            this.alphaBlendTextBoxLighting = new AlphaBlendTextBox.AlphaBlendTextBox();
            this.label3DNR = new System.Windows.Forms.Label();
            this.trackBar3DNR = new MACTrackBarLib.MACTrackBar();
            this.alphaBlendTextBox3DNR = new AlphaBlendTextBox.AlphaBlendTextBox();
            this.labelGamma = new System.Windows.Forms.Label();
            this.trackBarGamma = new MACTrackBarLib.MACTrackBar();
            this.alphaBlendTextBoxGamma = new AlphaBlendTextBox.AlphaBlendTextBox();
            this.panelOptionRemain = new System.Windows.Forms.Panel();
            this.panelContainPoweredBy = new System.Windows.Forms.Panel();
            this.pictureBoxPoweredBy = new System.Windows.Forms.PictureBox();
            this.panelCaption.SuspendLayout();
            this.menuStrip.SuspendLayout();
            this.rectContextMenu.SuspendLayout();
            this.globalContextMenu.SuspendLayout();
            this.trayContextMenu.SuspendLayout();
            this.panelMain.SuspendLayout();
            this.panelOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTopBorder
            // 
            this.panelTopBorder.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(31)))), ((int)(((byte)(35)))));
            this.panelTopBorder.Cursor = System.Windows.Forms.Cursors.SizeNS;
            this.panelTopBorder.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTopBorder.Name = "panelTopBorder";
            this.panelTopBorder.Size = new System.Drawing.Size(1272, 4);
            this.panelTopBorder.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnBorderMouseDown);
            this.panelTopBorder.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnBorderMouseMove);
            this.panelTopBorder.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnBorderMouseUp);
            // 
            // panelCaption
            // 
            this.panelCaption.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(31)))), ((int)(((byte)(35)))));
            this.panelCaption.Controls.Add(this.pictureBoxIcon);
            this.panelCaption.Controls.Add(this.labelAppName);
            this.panelCaption.Controls.Add(this.pictureBoxSimpleUI);
            this.panelCaption.Controls.Add(this.pictureBoxMinimize);
            this.panelCaption.Controls.Add(this.pictureBoxMaximize);
            this.panelCaption.Controls.Add(this.pictureBoxClose);
            this.panelCaption.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelCaption.Name = "panelCaption";
            this.panelCaption.Size = new System.Drawing.Size(1272, 34);
            this.panelCaption.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnCaptionMouseDown);
            this.panelCaption.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnCaptionMouseMove);
            this.panelCaption.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnCaptionMouseUp);
            // 
            // pictureBoxIcon
            // 
            this.pictureBoxIcon.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBoxIcon.Location = new System.Drawing.Point(8, 5);
            this.pictureBoxIcon.Name = "pictureBoxIcon";
            this.pictureBoxIcon.Size = new System.Drawing.Size(24, 24);
            // 
            // labelAppName
            // 
            this.labelAppName.AutoSize = true;
            this.labelAppName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(216)))), ((int)(((byte)(216)))));
            this.labelAppName.Location = new System.Drawing.Point(40, 9);
            this.labelAppName.Name = "labelAppName";
            this.labelAppName.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnCaptionMouseDown);
            this.labelAppName.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnCaptionMouseMove);
            this.labelAppName.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnCaptionMouseUp);
            // 
            // pictureBoxSimpleUI
            // 
            this.pictureBoxSimpleUI.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.pictureBoxSimpleUI.Location = new System.Drawing.Point(1140, 5);
            this.pictureBoxSimpleUI.Name = "pictureBoxSimpleUI";
            this.pictureBoxSimpleUI.Size = new System.Drawing.Size(24, 24);
            this.pictureBoxSimpleUI.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxSimpleUI.Click += new System.EventHandler(this.pictureBoxSimpleUI_Click);
            // 
            // pictureBoxMinimize
            // 
            this.pictureBoxMinimize.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.pictureBoxMinimize.Location = new System.Drawing.Point(1172, 5);
            this.pictureBoxMinimize.Name = "pictureBoxMinimize";
            this.pictureBoxMinimize.Size = new System.Drawing.Size(24, 24);
            this.pictureBoxMinimize.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxMinimize.Click += new System.EventHandler(this.pictureBoxMinimize_Click);
            // 
            // pictureBoxMaximize
            // 
            this.pictureBoxMaximize.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.pictureBoxMaximize.Location = new System.Drawing.Point(1204, 5);
            this.pictureBoxMaximize.Name = "pictureBoxMaximize";
            this.pictureBoxMaximize.Size = new System.Drawing.Size(24, 24);
            this.pictureBoxMaximize.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxMaximize.Click += new System.EventHandler(this.pictureBoxMaximize_Click);
            // 
            // pictureBoxClose
            // 
            this.pictureBoxClose.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.pictureBoxClose.Location = new System.Drawing.Point(1236, 5);
            this.pictureBoxClose.Name = "pictureBoxClose";
            this.pictureBoxClose.Size = new System.Drawing.Size(24, 24);
            this.pictureBoxClose.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxClose.Click += new System.EventHandler(this.pictureBoxClose_Click);
            // 
            // menuStrip
            // 
            this.menuStrip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(31)))), ((int)(((byte)(35)))));
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ConnectToolStripMenuItem,
            this.EditToolStripMenuItem,
            this.AboutToolStripMenuItem});
            this.menuStrip.Name = "menuStrip";
            // 
            // ConnectToolStripMenuItem
            // 
            this.ConnectToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.LANToolStripMenuItem,
            this.UVCToolStripMenuItem,
            this.DisconnectToolStripMenuItem});
            this.ConnectToolStripMenuItem.Name = "ConnectToolStripMenuItem";
            this.ConnectToolStripMenuItem.Text = "Connect";
            // 
            // LANToolStripMenuItem
            // 
            this.LANToolStripMenuItem.Name = "LANToolStripMenuItem";
            this.LANToolStripMenuItem.Text = "LAN";
            this.LANToolStripMenuItem.Click += new System.EventHandler(this.LANToolStripMenuItem_Click);
            // 
            // UVCToolStripMenuItem
            // 
            this.UVCToolStripMenuItem.Name = "UVCToolStripMenuItem";
            this.UVCToolStripMenuItem.Text = "USB";
            this.UVCToolStripMenuItem.Click += new System.EventHandler(this.UVCToolStripMenuItem_Click);
            // 
            // DisconnectToolStripMenuItem
            // 
            this.DisconnectToolStripMenuItem.Name = "DisconnectToolStripMenuItem";
            this.DisconnectToolStripMenuItem.Text = "Disconnect";
            this.DisconnectToolStripMenuItem.Click += new System.EventHandler(this.DisconnectToolStripMenuItem_Click);
            // 
            // EditToolStripMenuItem
            // 
            this.EditToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ClearRectToolStripMenuItem});
            this.EditToolStripMenuItem.Name = "EditToolStripMenuItem";
            this.EditToolStripMenuItem.Text = "Edit";
            // 
            // ClearRectToolStripMenuItem
            // 
            this.ClearRectToolStripMenuItem.Name = "ClearRectToolStripMenuItem";
            this.ClearRectToolStripMenuItem.Text = "Clean all";
            this.ClearRectToolStripMenuItem.Click += new System.EventHandler(this.ClearRectToolStripMenuItem_Click);
            // 
            // AboutToolStripMenuItem
            // 
            this.AboutToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CheckUpdateToolStripMenuItem,
            this.issueReportToolStripMenuItem,
            this.manualToolStripMenuItem,
            this.AboutStudioToolStripMenuItem,
            this.testOptionsToolStripMenuItem});
            this.AboutToolStripMenuItem.Name = "AboutToolStripMenuItem";
            this.AboutToolStripMenuItem.Text = "Help";
            // 
            // CheckUpdateToolStripMenuItem
            // 
            this.CheckUpdateToolStripMenuItem.Name = "CheckUpdateToolStripMenuItem";
            this.CheckUpdateToolStripMenuItem.Text = "Check update";
            this.CheckUpdateToolStripMenuItem.Click += new System.EventHandler(this.CheckUpdateToolStripMenuItem_Click);
            // 
            // issueReportToolStripMenuItem
            // 
            this.issueReportToolStripMenuItem.Name = "issueReportToolStripMenuItem";
            this.issueReportToolStripMenuItem.Text = "Issue report";
            this.issueReportToolStripMenuItem.Click += new System.EventHandler(this.issueReportToolStripMenuItem_Click);
            // 
            // manualToolStripMenuItem
            // 
            this.manualToolStripMenuItem.Name = "manualToolStripMenuItem";
            this.manualToolStripMenuItem.Text = "Manual";
            this.manualToolStripMenuItem.Visible = false;
            this.manualToolStripMenuItem.Click += new System.EventHandler(this.manualToolStripMenuItem_Click);
            // 
            // AboutStudioToolStripMenuItem
            // 
            this.AboutStudioToolStripMenuItem.Name = "AboutStudioToolStripMenuItem";
            this.AboutStudioToolStripMenuItem.Text = "About";
            this.AboutStudioToolStripMenuItem.Click += new System.EventHandler(this.AboutStudioToolStripMenuItem_Click);
            // 
            // testOptionsToolStripMenuItem
            // 
            this.testOptionsToolStripMenuItem.Name = "testOptionsToolStripMenuItem";
            this.testOptionsToolStripMenuItem.Text = "Test options";
            this.testOptionsToolStripMenuItem.Click += new System.EventHandler(this.testOptionsToolStripMenuItem_Click);
            // 
            // rectContextMenu
            // 
            this.rectContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.autoTrackingToolStripMenuItem,
            this.pinToolStripMenuItem,
            this.transformToolStripMenuItem,
            this.deleteToolStripMenuItem});
            this.rectContextMenu.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(216)))), ((int)(((byte)(216)))));
            this.rectContextMenu.Name = "rectContextMenu";
            // 
            // autoTrackingToolStripMenuItem
            // 
            this.autoTrackingToolStripMenuItem.Name = "autoTrackingToolStripMenuItem";
            this.autoTrackingToolStripMenuItem.Text = "Auto tracking";
            this.autoTrackingToolStripMenuItem.Click += new System.EventHandler(this.autoTrackingToolStripMenuItem_Click);
            // 
            // pinToolStripMenuItem
            // 
            this.pinToolStripMenuItem.Name = "pinToolStripMenuItem";
            this.pinToolStripMenuItem.Text = "Pin";
            this.pinToolStripMenuItem.Click += new System.EventHandler(this.pinToolStripMenuItem_Click);
            // 
            // transformToolStripMenuItem
            // 
            this.transformToolStripMenuItem.Name = "transformToolStripMenuItem";
            this.transformToolStripMenuItem.Text = "Transform";
            this.transformToolStripMenuItem.Click += new System.EventHandler(this.transformToolStripMenuItem_Click);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Text = "Delete";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // globalContextMenu
            // 
            this.globalContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.detectBodyToolStripMenuItem,
            this.autoTrackingToolStripMenuItem1,
            this.removeAllROIsToolStripMenuItem});
            this.globalContextMenu.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(216)))), ((int)(((byte)(216)))));
            this.globalContextMenu.Name = "globalContextMenu";
            // 
            // detectBodyToolStripMenuItem
            // 
            this.detectBodyToolStripMenuItem.Name = "detectBodyToolStripMenuItem";
            this.detectBodyToolStripMenuItem.Text = "Auto-detect";
            this.detectBodyToolStripMenuItem.Click += new System.EventHandler(this.detectBodyToolStripMenuItem_Click);
            // 
            // autoTrackingToolStripMenuItem1
            // 
            this.autoTrackingToolStripMenuItem1.Name = "autoTrackingToolStripMenuItem1";
            this.autoTrackingToolStripMenuItem1.Text = "Face tracking";
            this.autoTrackingToolStripMenuItem1.Click += new System.EventHandler(this.autoTrackingToolStripMenuItem1_Click);
            // 
            // removeAllROIsToolStripMenuItem
            // 
            this.removeAllROIsToolStripMenuItem.Name = "removeAllROIsToolStripMenuItem";
            this.removeAllROIsToolStripMenuItem.Text = "Clean all";
            this.removeAllROIsToolStripMenuItem.Click += new System.EventHandler(this.removeAllROIsToolStripMenuItem_Click);
            // 
            // notifyIcon
            // 
            this.notifyIcon.ContextMenuStrip = this.trayContextMenu;
            this.notifyIcon.Text = "DalteLio";
            this.notifyIcon.Visible = true;
            this.notifyIcon.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon_MouseDoubleClick);
            // 
            // trayContextMenu
            // 
            this.trayContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.restorToolStripMenuItem,
            this.detectBodyToolStripMenuItem1,
            this.autoTrackingToolStripMenuItem2,
            this.exitToolStripMenuItem});
            this.trayContextMenu.Name = "trayContextMenu";
            // 
            // restorToolStripMenuItem
            // 
            this.restorToolStripMenuItem.Name = "restorToolStripMenuItem";
            this.restorToolStripMenuItem.Text = "Restore";
            this.restorToolStripMenuItem.Click += new System.EventHandler(this.restorToolStripMenuItem_Click);
            // 
            // detectBodyToolStripMenuItem1
            // 
            this.detectBodyToolStripMenuItem1.Name = "detectBodyToolStripMenuItem1";
            this.detectBodyToolStripMenuItem1.Text = "Auto-detect";
            this.detectBodyToolStripMenuItem1.Click += new System.EventHandler(this.detectBodyToolStripMenuItem_Click);
            // 
            // autoTrackingToolStripMenuItem2
            // 
            this.autoTrackingToolStripMenuItem2.Name = "autoTrackingToolStripMenuItem2";
            this.autoTrackingToolStripMenuItem2.Text = "Face tracking";
            this.autoTrackingToolStripMenuItem2.Click += new System.EventHandler(this.autoTrackingToolStripMenuItem1_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.panelMainLower);
            this.panelMain.Controls.Add(this.panelMainMiddle);
            this.panelMain.Controls.Add(this.panelMainUpper);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Name = "panelMain";
            // 
            // panelMainUpper
            // 
            this.panelMainUpper.Controls.Add(this.buttonNotification);
            this.panelMainUpper.Controls.Add(this.roundedButtonEditBasePosition);
            this.panelMainUpper.Controls.Add(this.roundedButtonFOV1);
            this.panelMainUpper.Controls.Add(this.roundedButtonFOV2);
            this.panelMainUpper.Controls.Add(this.roundedButtonFOV3);
            this.panelMainUpper.Controls.Add(this.roundedButtonOK);
            this.panelMainUpper.Controls.Add(this.roundedButtonCancel);
            this.panelMainUpper.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelMainUpper.Name = "panelMainUpper";
            this.panelMainUpper.Size = new System.Drawing.Size(942, 100);
            // 
            // buttonNotification
            // 
            this.buttonNotification.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.buttonNotification.FlatAppearance.BorderSize = 0;
            this.buttonNotification.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonNotification.Location = new System.Drawing.Point(5, 5);
            this.buttonNotification.Name = "buttonNotification";
            this.buttonNotification.Size = new System.Drawing.Size(30, 30);
            this.buttonNotification.Visible = false;
            this.buttonNotification.Click += new System.EventHandler(this.buttonNotification_Click);
            // 
            // roundedButtonEditBasePosition
            // 
            this.roundedButtonEditBasePosition.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.roundedButtonEditBasePosition.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.roundedButtonEditBasePosition.ForeColor = System.Drawing.Color.White;
            this.roundedButtonEditBasePosition.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.roundedButtonEditBasePosition.Location = new System.Drawing.Point(5, 65);
            this.roundedButtonEditBasePosition.Name = "roundedButtonEditBasePosition";
            this.roundedButtonEditBasePosition.Size = new System.Drawing.Size(30, 30);
            this.roundedButtonEditBasePosition.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.roundedButtonEditBasePosition.Visible = false;
            this.roundedButtonEditBasePosition.Click += new System.EventHandler(this.roundedButtonEditBasePosition_Click);
            this.roundedButtonEditBasePosition.MouseEnter += new System.EventHandler(this.OnMouseEnterBase);
            this.roundedButtonEditBasePosition.MouseLeave += new System.EventHandler(this.OnMouseLeaveBase);
            // 
            // roundedButtonFOV1
            // 
            this.roundedButtonFOV1.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.roundedButtonFOV1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.roundedButtonFOV1.ForeColor = System.Drawing.Color.White;
            this.roundedButtonFOV1.Location = new System.Drawing.Point(300, 60);
            this.roundedButtonFOV1.Name = "roundedButtonFOV1";
            this.roundedButtonFOV1.Size = new System.Drawing.Size(90, 30);
            this.roundedButtonFOV1.Visible = false;
            this.roundedButtonFOV1.Click += new System.EventHandler(this.roundedButtonFOV1_Click);
            this.roundedButtonFOV1.MouseEnter += new System.EventHandler(this.ModifyForeColorOnMouseEnterRoundedButtons);
            this.roundedButtonFOV1.MouseLeave += new System.EventHandler(this.OnMouseLeaveFOVButtons);
            // 
            // roundedButtonFOV2
            // 
            this.roundedButtonFOV2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.roundedButtonFOV2.Location = new System.Drawing.Point(400, 60);
            this.roundedButtonFOV2.Name = "roundedButtonFOV2";
            this.roundedButtonFOV2.Size = new System.Drawing.Size(90, 30);
            this.roundedButtonFOV2.Visible = false;
            this.roundedButtonFOV2.Click += new System.EventHandler(this.roundedButtonFOV2_Click);
            this.roundedButtonFOV2.MouseEnter += new System.EventHandler(this.ModifyForeColorOnMouseEnterRoundedButtons);
            this.roundedButtonFOV2.MouseLeave += new System.EventHandler(this.OnMouseLeaveFOVButtons);
            // 
            // roundedButtonFOV3
            // 
            this.roundedButtonFOV3.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.roundedButtonFOV3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.roundedButtonFOV3.ForeColor = System.Drawing.Color.White;
            this.roundedButtonFOV3.Location = new System.Drawing.Point(500, 60);
            this.roundedButtonFOV3.Name = "roundedButtonFOV3";
            this.roundedButtonFOV3.Size = new System.Drawing.Size(90, 30);
            this.roundedButtonFOV3.Visible = false;
            this.roundedButtonFOV3.Click += new System.EventHandler(this.roundedButtonFOV3_Click);
            this.roundedButtonFOV3.MouseEnter += new System.EventHandler(this.ModifyForeColorOnMouseEnterRoundedButtons);
            this.roundedButtonFOV3.MouseLeave += new System.EventHandler(this.OnMouseLeaveFOVButtons);
            // 
            // roundedButtonOK
            // 
            this.roundedButtonOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.roundedButtonOK.Location = new System.Drawing.Point(700, 15);
            this.roundedButtonOK.Name = "roundedButtonOK";
            this.roundedButtonOK.Size = new System.Drawing.Size(100, 30);
            this.roundedButtonOK.Visible = false;
            this.roundedButtonOK.Click += new System.EventHandler(this.roundedButtonOK_Click);
            // 
            // roundedButtonCancel
            // 
            this.roundedButtonCancel.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.roundedButtonCancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            this.roundedButtonCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.roundedButtonCancel.ForeColor = System.Drawing.Color.White;
            this.roundedButtonCancel.Location = new System.Drawing.Point(820, 15);
            this.roundedButtonCancel.Name = "roundedButtonCancel";
            this.roundedButtonCancel.Size = new System.Drawing.Size(100, 30);
            this.roundedButtonCancel.Visible = false;
            this.roundedButtonCancel.Click += new System.EventHandler(this.roundedButtonCancel_Click);
            this.roundedButtonCancel.MouseEnter += new System.EventHandler(this.OnMouseEnterCancel);
            this.roundedButtonCancel.MouseLeave += new System.EventHandler(this.OnMouseLeaveCancel);
            // 
            // panelMainMiddle
            // 
            this.panelMainMiddle.BackColor = System.Drawing.Color.Black;
            this.panelMainMiddle.Controls.Add(this.panelConnectionError);
            this.panelMainMiddle.Controls.Add(this.panelGeneralEntry);
            this.panelMainMiddle.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelMainMiddle.Name = "panelMainMiddle";
            this.panelMainMiddle.Size = new System.Drawing.Size(942, 503);
            // 
            // panelConnectionError
            // 
            this.panelConnectionError.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.panelConnectionError.Controls.Add(this.pictureBoxConnectionError);
            this.panelConnectionError.Controls.Add(this.labelConnectionError);
            this.panelConnectionError.Controls.Add(this.buttonRetry);
            this.panelConnectionError.Location = new System.Drawing.Point(321, 194);
            this.panelConnectionError.Name = "panelConnectionError";
            this.panelConnectionError.Size = new System.Drawing.Size(300, 115);
            // 
            // pictureBoxConnectionError
            // 
            this.pictureBoxConnectionError.Location = new System.Drawing.Point(134, 10);
            this.pictureBoxConnectionError.Name = "pictureBoxConnectionError";
            this.pictureBoxConnectionError.Size = new System.Drawing.Size(32, 32);
            this.pictureBoxConnectionError.Visible = false;
            // 
            // labelConnectionError
            // 
            this.labelConnectionError.AutoSize = true;
            this.labelConnectionError.Location = new System.Drawing.Point(80, 55);
            this.labelConnectionError.Name = "labelConnectionError";
            // 
            // buttonRetry
            // 
            this.buttonRetry.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonRetry.Location = new System.Drawing.Point(90, 85);
            this.buttonRetry.Name = "buttonRetry";
            this.buttonRetry.Size = new System.Drawing.Size(120, 30);
            this.buttonRetry.Visible = false;
            this.buttonRetry.Click += new System.EventHandler(this.buttonRetry_Click);
            // 
            // panelGeneralEntry
            // 
            this.panelGeneralEntry.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.panelGeneralEntry.Controls.Add(this.pictureBoxUVC);
            this.panelGeneralEntry.Controls.Add(this.buttonUVCEntry);
            this.panelGeneralEntry.Controls.Add(this.buttonLANEntry);
            this.panelGeneralEntry.Controls.Add(this.flowLayoutPanelMDNS);
            this.panelGeneralEntry.Location = new System.Drawing.Point(271, 120);
            this.panelGeneralEntry.Name = "panelGeneralEntry";
            this.panelGeneralEntry.Size = new System.Drawing.Size(400, 260);
            this.panelGeneralEntry.Visible = false;
            // 
            // pictureBoxUVC
            // 
            this.pictureBoxUVC.Location = new System.Drawing.Point(184, 0);
            this.pictureBoxUVC.Name = "pictureBoxUVC";
            this.pictureBoxUVC.Size = new System.Drawing.Size(32, 32);
            // 
            // buttonUVCEntry
            // 
            this.buttonUVCEntry.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonUVCEntry.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(216)))), ((int)(((byte)(216)))));
            this.buttonUVCEntry.Location = new System.Drawing.Point(60, 45);
            this.buttonUVCEntry.Name = "buttonUVCEntry";
            this.buttonUVCEntry.Size = new System.Drawing.Size(130, 32);
            this.buttonUVCEntry.Text = "USB";
            this.buttonUVCEntry.Click += new System.EventHandler(this.buttonUVCEntry_Click);
            // 
            // buttonLANEntry
            // 
            this.buttonLANEntry.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonLANEntry.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(216)))), ((int)(((byte)(216)))));
            this.buttonLANEntry.Location = new System.Drawing.Point(210, 45);
            this.buttonLANEntry.Name = "buttonLANEntry";
            this.buttonLANEntry.Size = new System.Drawing.Size(130, 32);
            this.buttonLANEntry.Text = "LAN";
            this.buttonLANEntry.Click += new System.EventHandler(this.buttonLANEntry_Click);
            // 
            // flowLayoutPanelMDNS
            // 
            this.flowLayoutPanelMDNS.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanelMDNS.Location = new System.Drawing.Point(60, 90);
            this.flowLayoutPanelMDNS.Name = "flowLayoutPanelMDNS";
            this.flowLayoutPanelMDNS.Size = new System.Drawing.Size(280, 160);
            // 
            // panelMainLower
            // 
            this.panelMainLower.Controls.Add(this.panelNavigatorContainer);
            this.panelMainLower.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelMainLower.Name = "panelMainLower";
            this.panelMainLower.Size = new System.Drawing.Size(942, 60);
            // 
            // panelNavigatorContainer
            // 
            this.panelNavigatorContainer.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelNavigatorContainer.Name = "panelNavigatorContainer";
            this.panelNavigatorContainer.Size = new System.Drawing.Size(260, 60);
            this.panelNavigatorContainer.VisibleChanged += new System.EventHandler(this.panelNavigatorContainer_VisibleChanged);
            // 
            // panelOptions
            // 
            this.panelOptions.Controls.Add(this.panelOptionRemain);
            this.panelOptions.Controls.Add(this.panelContainPoweredBy);
            this.panelOptions.Controls.Add(this.panelEffectContent);
            this.panelOptions.Controls.Add(this.panelEffectCaption);
            this.panelOptions.Controls.Add(this.panelDisplaModeContent);
            this.panelOptions.Controls.Add(this.panelDisplayModeCaption);
            this.panelOptions.Controls.Add(this.panelToolsContent);
            this.panelOptions.Controls.Add(this.panelToolsCaption);
            this.panelOptions.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelOptions.Name = "panelOptions";
            this.panelOptions.Size = new System.Drawing.Size(330, 700);
            this.panelOptions.VisibleChanged += new System.EventHandler(this.optionPanelVisibleChanged);
            // 
            // panelToolsCaption
            // 
            this.panelToolsCaption.Controls.Add(this.labelTools);
            this.panelToolsCaption.Controls.Add(this.buttonLessTools);
            this.panelToolsCaption.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelToolsCaption.Name = "panelToolsCaption";
            this.panelToolsCaption.Size = new System.Drawing.Size(313, 36);
            // 
            // labelTools
            // 
            this.labelTools.AutoSize = true;
            this.labelTools.Location = new System.Drawing.Point(15, 10);
            this.labelTools.Name = "labelTools";
            // 
            // buttonLessTools
            // 
            this.buttonLessTools.FlatAppearance.BorderSize = 0;
            this.buttonLessTools.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonLessTools.Location = new System.Drawing.Point(270, 4);
            this.buttonLessTools.Name = "buttonLessTools";
            this.buttonLessTools.Size = new System.Drawing.Size(28, 28);
            this.buttonLessTools.Click += new System.EventHandler(this.buttonLessTools_Click);
            // 
            // panelToolsContent
            // 
            this.panelToolsContent.Controls.Add(this.buttonAutoDetect);
            this.panelToolsContent.Controls.Add(this.labelAutoDetect);
            this.panelToolsContent.Controls.Add(this.pictureBoxLight);
            this.panelToolsContent.Controls.Add(this.pictureBoxAutoTracking);
            this.panelToolsContent.Controls.Add(this.labelAutoTracking);
            this.panelToolsContent.Controls.Add(this.roundedButtonAutoDetect);
            this.panelToolsContent.Controls.Add(this.roundedButtonAutoTracking);
            this.panelToolsContent.Controls.Add(this.pictureBoxFaceScan);
            this.panelToolsContent.Controls.Add(this.buttonImageMirror);
            this.panelToolsContent.Controls.Add(this.labelImageMirror);
            this.panelToolsContent.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelToolsContent.Name = "panelToolsContent";
            this.panelToolsContent.Size = new System.Drawing.Size(313, 130);
            this.panelToolsContent.Visible = false;
            // 
            // buttonAutoDetect
            // 
            this.buttonAutoDetect.FlatAppearance.BorderSize = 0;
            this.buttonAutoDetect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonAutoDetect.Location = new System.Drawing.Point(15, 8);
            this.buttonAutoDetect.Name = "buttonAutoDetect";
            this.buttonAutoDetect.Size = new System.Drawing.Size(44, 24);
            this.buttonAutoDetect.Click += new System.EventHandler(this.buttonAutoDetect_Click);
            // 
            // labelAutoDetect
            // 
            this.labelAutoDetect.AutoSize = true;
            this.labelAutoDetect.Location = new System.Drawing.Point(65, 12);
            this.labelAutoDetect.Name = "labelAutoDetect";
            this.labelAutoDetect.Click += new System.EventHandler(this.labelAutoDetect_Click);
            // 
            // pictureBoxLight
            // 
            this.pictureBoxLight.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBoxLight.Location = new System.Drawing.Point(270, 10);
            this.pictureBoxLight.Name = "pictureBoxLight";
            this.pictureBoxLight.Size = new System.Drawing.Size(20, 20);
            // 
            // pictureBoxAutoTracking
            // 
            this.pictureBoxAutoTracking.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBoxAutoTracking.Location = new System.Drawing.Point(35, 48);
            this.pictureBoxAutoTracking.Name = "pictureBoxAutoTracking";
            this.pictureBoxAutoTracking.Size = new System.Drawing.Size(18, 18);
            this.pictureBoxAutoTracking.Click += new System.EventHandler(this.pictureBoxAutoTracking_Click);
            // 
            // labelAutoTracking
            // 
            this.labelAutoTracking.AutoSize = true;
            this.labelAutoTracking.Location = new System.Drawing.Point(65, 49);
            this.labelAutoTracking.Name = "labelAutoTracking";
            this.labelAutoTracking.Click += new System.EventHandler(this.pictureBoxAutoTracking_Click);
            // 
            // roundedButtonAutoDetect
            // 
            this.roundedButtonAutoDetect.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.roundedButtonAutoDetect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.roundedButtonAutoDetect.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(216)))), ((int)(((byte)(216)))));
            this.roundedButtonAutoDetect.Location = new System.Drawing.Point(15, 8);
            this.roundedButtonAutoDetect.Name = "roundedButtonAutoDetect";
            this.roundedButtonAutoDetect.Size = new System.Drawing.Size(130, 32);
            this.roundedButtonAutoDetect.Visible = false;
            this.roundedButtonAutoDetect.Click += new System.EventHandler(this.roundedButtonAutoDetect_Click);
            // 
            // roundedButtonAutoTracking
            // 
            this.roundedButtonAutoTracking.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.roundedButtonAutoTracking.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.roundedButtonAutoTracking.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(216)))), ((int)(((byte)(216)))));
            this.roundedButtonAutoTracking.Location = new System.Drawing.Point(155, 8);
            this.roundedButtonAutoTracking.Name = "roundedButtonAutoTracking";
            this.roundedButtonAutoTracking.Size = new System.Drawing.Size(130, 32);
            this.roundedButtonAutoTracking.Visible = false;
            this.roundedButtonAutoTracking.Click += new System.EventHandler(this.roundedButtonAutoTracking_Click);
            // 
            // pictureBoxFaceScan
            // 
            this.pictureBoxFaceScan.Location = new System.Drawing.Point(135, 46);
            this.pictureBoxFaceScan.Name = "pictureBoxFaceScan";
            this.pictureBoxFaceScan.Size = new System.Drawing.Size(40, 40);
            this.pictureBoxFaceScan.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxFaceScan.Visible = false;
            // 
            // buttonImageMirror
            // 
            this.buttonImageMirror.FlatAppearance.BorderSize = 0;
            this.buttonImageMirror.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonImageMirror.Location = new System.Drawing.Point(15, 90);
            this.buttonImageMirror.Name = "buttonImageMirror";
            this.buttonImageMirror.Size = new System.Drawing.Size(44, 24);
            this.buttonImageMirror.Click += new System.EventHandler(this.buttonImageMirror_Click);
            // 
            // labelImageMirror
            // 
            this.labelImageMirror.AutoSize = true;
            this.labelImageMirror.Location = new System.Drawing.Point(65, 94);
            this.labelImageMirror.Name = "labelImageMirror";
            this.labelImageMirror.Click += new System.EventHandler(this.buttonImageMirror_Click);
            // 
            // panelDisplayModeCaption
            // 
            this.panelDisplayModeCaption.Controls.Add(this.labelDisplayMode);
            this.panelDisplayModeCaption.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelDisplayModeCaption.Name = "panelDisplayModeCaption";
            this.panelDisplayModeCaption.Size = new System.Drawing.Size(313, 36);
            // 
            // labelDisplayMode
            // 
            this.labelDisplayMode.AutoSize = true;
            this.labelDisplayMode.Location = new System.Drawing.Point(15, 10);
            this.labelDisplayMode.Name = "labelDisplayMode";
            // 
            // panelDisplaModeContent
            // 
            this.panelDisplaModeContent.AutoSize = true;
            this.panelDisplaModeContent.Controls.Add(this.panelDisplayMode);
            this.panelDisplaModeContent.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelDisplaModeContent.Name = "panelDisplaModeContent";
            // 
            // panelDisplayMode
            // 
            this.panelDisplayMode.Controls.Add(this.buttonComposeMode);
            this.panelDisplayMode.Controls.Add(this.buttonFocusMode);
            this.panelDisplayMode.Controls.Add(this.buttonDisplayModeBodyfit);
            this.panelDisplayMode.Controls.Add(this.buttonDisplayModeAudiofit);
            this.panelDisplayMode.Controls.Add(this.buttonGridMode);
            this.panelDisplayMode.Controls.Add(this.buttonPipMode);
            this.panelDisplayMode.Controls.Add(this.buttonSpeakerMode);
            this.panelDisplayMode.Controls.Add(this.buttonTopdownMode);
            this.panelDisplayMode.Controls.Add(this.button360Mode);
            this.panelDisplayMode.Controls.Add(this.buttonScrollUp);
            this.panelDisplayMode.Controls.Add(this.buttonScrollDown);
            this.panelDisplayMode.Location = new System.Drawing.Point(0, 0);
            this.panelDisplayMode.Name = "panelDisplayMode";
            this.panelDisplayMode.Size = new System.Drawing.Size(300, 90);
            // 
            // buttonComposeMode
            // 
            this.buttonComposeMode.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.buttonComposeMode.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonComposeMode.Name = "buttonComposeMode";
            this.buttonComposeMode.Click += new System.EventHandler(this.buttonComposeMode_Click);
            // 
            // buttonFocusMode
            // 
            this.buttonFocusMode.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.buttonFocusMode.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonFocusMode.Name = "buttonFocusMode";
            this.buttonFocusMode.Click += new System.EventHandler(this.buttonFocusMode_Click);
            // 
            // buttonDisplayModeBodyfit
            // 
            this.buttonDisplayModeBodyfit.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.buttonDisplayModeBodyfit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonDisplayModeBodyfit.Name = "buttonDisplayModeBodyfit";
            this.buttonDisplayModeBodyfit.Click += new System.EventHandler(this.buttonDisplayModeBodyfit_Click);
            // 
            // buttonDisplayModeAudiofit
            // 
            this.buttonDisplayModeAudiofit.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.buttonDisplayModeAudiofit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonDisplayModeAudiofit.Name = "buttonDisplayModeAudiofit";
            this.buttonDisplayModeAudiofit.Click += new System.EventHandler(this.buttonDisplayModeAudiofit_Click);
            // 
            // buttonGridMode
            // 
            this.buttonGridMode.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.buttonGridMode.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonGridMode.Name = "buttonGridMode";
            this.buttonGridMode.Click += new System.EventHandler(this.buttonGridMode_Click);
            // 
            // buttonPipMode
            // 
            this.buttonPipMode.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.buttonPipMode.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonPipMode.Name = "buttonPipMode";
            this.buttonPipMode.Click += new System.EventHandler(this.buttonPipMode_Click);
            // 
            // buttonSpeakerMode
            // 
            this.buttonSpeakerMode.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.buttonSpeakerMode.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonSpeakerMode.Name = "buttonSpeakerMode";
            this.buttonSpeakerMode.Click += new System.EventHandler(this.buttonSpeakerMode_Click);
            // 
            // buttonTopdownMode
            // 
            this.buttonTopdownMode.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.buttonTopdownMode.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonTopdownMode.Name = "buttonTopdownMode";
            this.buttonTopdownMode.Click += new System.EventHandler(this.buttonTopdownMode_Click);
            // 
            // button360Mode
            // 
            this.button360Mode.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.button360Mode.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button360Mode.Name = "button360Mode";
            this.button360Mode.Click += new System.EventHandler(this.button360Mode_Click);
            // 
            // buttonScrollUp
            // 
            this.buttonScrollUp.FlatAppearance.BorderSize = 0;
            this.buttonScrollUp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonScrollUp.Location = new System.Drawing.Point(5, 0);
            this.buttonScrollUp.Name = "buttonScrollUp";
            this.buttonScrollUp.Size = new System.Drawing.Size(30, 12);
            this.buttonScrollUp.Visible = false;
            this.buttonScrollUp.Click += new System.EventHandler(this.buttonScrollUp_Click);
            // 
            // buttonScrollDown
            // 
            this.buttonScrollDown.FlatAppearance.BorderSize = 0;
            this.buttonScrollDown.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonScrollDown.Location = new System.Drawing.Point(5, 116);
            this.buttonScrollDown.Name = "buttonScrollDown";
            this.buttonScrollDown.Size = new System.Drawing.Size(30, 12);
            this.buttonScrollDown.Visible = false;
            this.buttonScrollDown.Click += new System.EventHandler(this.buttonScrollDown_Click);
            // 
            // panelEffectCaption
            // 
            this.panelEffectCaption.Controls.Add(this.labelEffect);
            this.panelEffectCaption.Controls.Add(this.buttonLessEffect);
            this.panelEffectCaption.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEffectCaption.Name = "panelEffectCaption";
            this.panelEffectCaption.Size = new System.Drawing.Size(313, 36);
            // 
            // labelEffect
            // 
            this.labelEffect.AutoSize = true;
            this.labelEffect.Location = new System.Drawing.Point(15, 10);
            this.labelEffect.Name = "labelEffect";
            // 
            // buttonLessEffect
            // 
            this.buttonLessEffect.FlatAppearance.BorderSize = 0;
            this.buttonLessEffect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonLessEffect.Location = new System.Drawing.Point(270, 4);
            this.buttonLessEffect.Name = "buttonLessEffect";
            this.buttonLessEffect.Size = new System.Drawing.Size(28, 28);
            this.buttonLessEffect.Click += new System.EventHandler(this.buttonLessEffect_Click);
            // 
            // panelEffectContent
            // 
            this.panelEffectContent.AutoSize = true;
            this.panelEffectContent.Controls.Add(this.customComboBoxPresets);
            this.panelEffectContent.Controls.Add(this.buttonAdvancedSetting);
            this.panelEffectContent.Controls.Add(this.labelAdvancedSetting);
            this.panelEffectContent.Controls.Add(this.panelAdvancedSetting);
            this.panelEffectContent.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEffectContent.Name = "panelEffectContent";
            this.panelEffectContent.Visible = false;
            // 
            // customComboBoxPresets
            // 
            this.customComboBoxPresets.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.customComboBoxPresets.Location = new System.Drawing.Point(15, 5);
            this.customComboBoxPresets.Name = "customComboBoxPresets";
            this.customComboBoxPresets.Size = new System.Drawing.Size(280, 24);
            this.customComboBoxPresets.SelectedIndexChanged += new System.EventHandler(this.customComboBoxPresets_SelectedIndexChanged);
            // 
            // buttonAdvancedSetting
            // 
            this.buttonAdvancedSetting.FlatAppearance.BorderSize = 0;
            this.buttonAdvancedSetting.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonAdvancedSetting.Location = new System.Drawing.Point(15, 38);
            this.buttonAdvancedSetting.Name = "buttonAdvancedSetting";
            this.buttonAdvancedSetting.Size = new System.Drawing.Size(44, 24);
            this.buttonAdvancedSetting.Click += new System.EventHandler(this.buttonAdvancedSetting_Click);
            // 
            // labelAdvancedSetting
            // 
            this.labelAdvancedSetting.AutoSize = true;
            this.labelAdvancedSetting.Location = new System.Drawing.Point(65, 42);
            this.labelAdvancedSetting.Name = "labelAdvancedSetting";
            // 
            // panelAdvancedSetting
            // 
            this.panelAdvancedSetting.Controls.Add(this.labelEV);
            this.panelAdvancedSetting.Controls.Add(this.trackBarEV);
            this.panelAdvancedSetting.Controls.Add(this.alphaBlendTextBoxEV);
            this.panelAdvancedSetting.Controls.Add(this.labelFlicker);
            this.panelAdvancedSetting.Controls.Add(this.buttonAuto);
            this.panelAdvancedSetting.Controls.Add(this.button50HZ);
            this.panelAdvancedSetting.Controls.Add(this.button60HZ);
            this.panelAdvancedSetting.Controls.Add(this.labelLighting);
            this.panelAdvancedSetting.Controls.Add(this.trackBarLighting);
            this.panelAdvancedSetting.Controls.Add(this.alphaBlendTextBoxLighting);
            this.panelAdvancedSetting.Controls.Add(this.label3DNR);
            this.panelAdvancedSetting.Controls.Add(this.trackBar3DNR);
            this.panelAdvancedSetting.Controls.Add(this.alphaBlendTextBox3DNR);
            this.panelAdvancedSetting.Controls.Add(this.labelGamma);
            this.panelAdvancedSetting.Controls.Add(this.trackBarGamma);
            this.panelAdvancedSetting.Controls.Add(this.alphaBlendTextBoxGamma);
            this.panelAdvancedSetting.Location = new System.Drawing.Point(0, 70);
            this.panelAdvancedSetting.Name = "panelAdvancedSetting";
            this.panelAdvancedSetting.Size = new System.Drawing.Size(313, 300);
            this.panelAdvancedSetting.Visible = false;
            // 
            // labelEV
            // 
            this.labelEV.AutoSize = true;
            this.labelEV.Location = new System.Drawing.Point(15, 5);
            this.labelEV.Name = "labelEV";
            // 
            // trackBarEV
            // 
            this.trackBarEV.AutoSize = false;
            this.trackBarEV.Location = new System.Drawing.Point(15, 25);
            this.trackBarEV.Name = "trackBarEV";
            this.trackBarEV.Size = new System.Drawing.Size(220, 30);
            this.trackBarEV.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBarEV.ValueChanged += new System.EventHandler(this.trackBarEV_ValueChanged);
            // 
            // alphaBlendTextBoxEV
            // 
            this.alphaBlendTextBoxEV.Location = new System.Drawing.Point(245, 27);
            this.alphaBlendTextBoxEV.Name = "alphaBlendTextBoxEV";
            this.alphaBlendTextBoxEV.ReadOnly = true;
            this.alphaBlendTextBoxEV.Size = new System.Drawing.Size(50, 22);
            this.alphaBlendTextBoxEV.Text = "0.00";
            // 
            // labelFlicker
            // 
            this.labelFlicker.AutoSize = true;
            this.labelFlicker.Location = new System.Drawing.Point(15, 62);
            this.labelFlicker.Name = "labelFlicker";
            // 
            // buttonAuto
            // 
            this.buttonAuto.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonAuto.Location = new System.Drawing.Point(15, 84);
            this.buttonAuto.Name = "buttonAuto";
            this.buttonAuto.Size = new System.Drawing.Size(80, 28);
            this.buttonAuto.Click += new System.EventHandler(this.buttonAuto_Click);
            this.buttonAuto.MouseEnter += new System.EventHandler(this.OnMouseEnterPowerlineButtons);
            this.buttonAuto.MouseLeave += new System.EventHandler(this.OnMouseLeavePowerlineButtons);
            // 
            // button50HZ
            // 
            this.button50HZ.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button50HZ.Location = new System.Drawing.Point(110, 84);
            this.button50HZ.Name = "button50HZ";
            this.button50HZ.Size = new System.Drawing.Size(80, 28);
            this.button50HZ.Click += new System.EventHandler(this.button50HZ_Click);
            this.button50HZ.MouseEnter += new System.EventHandler(this.OnMouseEnterPowerlineButtons);
            this.button50HZ.MouseLeave += new System.EventHandler(this.OnMouseLeavePowerlineButtons);
            // 
            // button60HZ
            // 
            this.button60HZ.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button60HZ.Location = new System.Drawing.Point(205, 84);
            this.button60HZ.Name = "button60HZ";
            this.button60HZ.Size = new System.Drawing.Size(80, 28);
            this.button60HZ.Click += new System.EventHandler(this.button60HZ_Click);
            this.button60HZ.MouseEnter += new System.EventHandler(this.OnMouseEnterPowerlineButtons);
            this.button60HZ.MouseLeave += new System.EventHandler(this.OnMouseLeavePowerlineButtons);
            // 
            // labelLighting
            // 
            this.labelLighting.AutoSize = true;
            this.labelLighting.Location = new System.Drawing.Point(15, 122);
            this.labelLighting.Name = "labelLighting";
            // 
            // trackBarLighting
            // 
            this.trackBarLighting.AutoSize = false;
            this.trackBarLighting.Location = new System.Drawing.Point(15, 142);
            this.trackBarLighting.Name = "trackBarLighting";
            this.trackBarLighting.Size = new System.Drawing.Size(220, 30);
            this.trackBarLighting.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBarLighting.ValueChanged += new System.EventHandler(this.trackBarLighting_ValueChanged);
            // 
            // alphaBlendTextBoxLighting
            // 
            this.alphaBlendTextBoxLighting.Location = new System.Drawing.Point(245, 144);
            this.alphaBlendTextBoxLighting.Name = "alphaBlendTextBoxLighting";
            this.alphaBlendTextBoxLighting.ReadOnly = true;
            this.alphaBlendTextBoxLighting.Size = new System.Drawing.Size(50, 22);
            // 
            // label3DNR
            // 
            this.label3DNR.AutoSize = true;
            this.label3DNR.Location = new System.Drawing.Point(15, 180);
            this.label3DNR.Name = "label3DNR";
            // 
            // trackBar3DNR
            // 
            this.trackBar3DNR.AutoSize = false;
            this.trackBar3DNR.Location = new System.Drawing.Point(15, 200);
            this.trackBar3DNR.Name = "trackBar3DNR";
            this.trackBar3DNR.Size = new System.Drawing.Size(220, 30);
            this.trackBar3DNR.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBar3DNR.ValueChanged += new System.EventHandler(this.trackBar3DNR_ValueChanged);
            // 
            // alphaBlendTextBox3DNR
            // 
            this.alphaBlendTextBox3DNR.Location = new System.Drawing.Point(245, 202);
            this.alphaBlendTextBox3DNR.Name = "alphaBlendTextBox3DNR";
            this.alphaBlendTextBox3DNR.ReadOnly = true;
            this.alphaBlendTextBox3DNR.Size = new System.Drawing.Size(50, 22);
            // 
            // labelGamma
            // 
            this.labelGamma.AutoSize = true;
            this.labelGamma.Location = new System.Drawing.Point(15, 238);
            this.labelGamma.Name = "labelGamma";
            // 
            // trackBarGamma
            // 
            this.trackBarGamma.AutoSize = false;
            this.trackBarGamma.Location = new System.Drawing.Point(15, 258);
            this.trackBarGamma.Name = "trackBarGamma";
            this.trackBarGamma.Size = new System.Drawing.Size(220, 30);
            this.trackBarGamma.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBarGamma.ValueChanged += new System.EventHandler(this.trackBarGamma_ValueChanged);
            // 
            // alphaBlendTextBoxGamma
            // 
            this.alphaBlendTextBoxGamma.Location = new System.Drawing.Point(245, 260);
            this.alphaBlendTextBoxGamma.Name = "alphaBlendTextBoxGamma";
            this.alphaBlendTextBoxGamma.ReadOnly = true;
            this.alphaBlendTextBoxGamma.Size = new System.Drawing.Size(50, 22);
            // 
            // panelOptionRemain
            // 
            this.panelOptionRemain.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelOptionRemain.Name = "panelOptionRemain";
            this.panelOptionRemain.Size = new System.Drawing.Size(313, 20);
            // 
            // panelContainPoweredBy
            // 
            this.panelContainPoweredBy.Controls.Add(this.pictureBoxPoweredBy);
            this.panelContainPoweredBy.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelContainPoweredBy.Name = "panelContainPoweredBy";
            this.panelContainPoweredBy.Size = new System.Drawing.Size(313, 40);
            // 
            // pictureBoxPoweredBy
            // 
            this.pictureBoxPoweredBy.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBoxPoweredBy.Location = new System.Drawing.Point(100, 5);
            this.pictureBoxPoweredBy.Name = "pictureBoxPoweredBy";
            this.pictureBoxPoweredBy.Size = new System.Drawing.Size(110, 30);
            // 
            // DalteLio
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(39)))), ((int)(((byte)(40)))), ((int)(((byte)(45)))));
            this.ClientSize = new System.Drawing.Size(1280, 800);
            this.Controls.Add(this.panelMain);
            this.Controls.Add(this.panelOptions);
            this.Controls.Add(this.menuStrip);
            this.Controls.Add(this.panelCaption);
            this.Controls.Add(this.panelTopBorder);
            this.Font = new System.Drawing.Font("Yu Gothic UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(216)))), ((int)(((byte)(216)))));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MainMenuStrip = this.menuStrip;
            this.MinimumSize = new System.Drawing.Size(960, 600);
            this.Name = "DalteLio";
            this.Padding = new System.Windows.Forms.Padding(4, 0, 4, 4);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "DalteLio";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormVC_FormClosing);
            this.Shown += new System.EventHandler(this.FormVC_Shown);
            this.SizeChanged += new System.EventHandler(this.FormVC_SizeChanged);
            this.LocationChanged += new System.EventHandler(this.FormVC_LocationChanged);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnBorderMouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnBorderMouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnBorderMouseUp);
            this.panelCaption.ResumeLayout(false);
            this.panelCaption.PerformLayout();
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.rectContextMenu.ResumeLayout(false);
            this.globalContextMenu.ResumeLayout(false);
            this.trayContextMenu.ResumeLayout(false);
            this.panelMain.ResumeLayout(false);
            this.panelOptions.ResumeLayout(false);
            this.panelOptions.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Panel panelTopBorder;
        private System.Windows.Forms.Panel panelCaption;
        private System.Windows.Forms.PictureBox pictureBoxIcon;
        private System.Windows.Forms.Label labelAppName;
        private System.Windows.Forms.PictureBox pictureBoxSimpleUI;
        private System.Windows.Forms.PictureBox pictureBoxMinimize;
        private System.Windows.Forms.PictureBox pictureBoxMaximize;
        private System.Windows.Forms.PictureBox pictureBoxClose;
        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem ConnectToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem LANToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem UVCToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem DisconnectToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem EditToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ClearRectToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem AboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem CheckUpdateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem issueReportToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem manualToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem AboutStudioToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem testOptionsToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip rectContextMenu;
        private System.Windows.Forms.ToolStripMenuItem autoTrackingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pinToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem transformToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip globalContextMenu;
        private System.Windows.Forms.ToolStripMenuItem detectBodyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem autoTrackingToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem removeAllROIsToolStripMenuItem;
        private System.Windows.Forms.NotifyIcon notifyIcon;
        private System.Windows.Forms.ContextMenuStrip trayContextMenu;
        private System.Windows.Forms.ToolStripMenuItem restorToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem detectBodyToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem autoTrackingToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.Panel panelMain;
        private System.Windows.Forms.Panel panelMainUpper;
        private System.Windows.Forms.Button buttonNotification;
        private RoundedButton.RoundedButton roundedButtonEditBasePosition;
        private RoundedButton.RoundedButton roundedButtonFOV1;
        private RoundedButton.RoundedButton roundedButtonFOV2;
        private RoundedButton.RoundedButton roundedButtonFOV3;
        private RoundedButton.RoundedButton roundedButtonOK;
        private RoundedButton.RoundedButton roundedButtonCancel;
        private System.Windows.Forms.Panel panelMainMiddle;
        private System.Windows.Forms.Panel panelConnectionError;
        private System.Windows.Forms.PictureBox pictureBoxConnectionError;
        private System.Windows.Forms.Label labelConnectionError;
        private System.Windows.Forms.Button buttonRetry;
        private System.Windows.Forms.Panel panelGeneralEntry;
        private System.Windows.Forms.PictureBox pictureBoxUVC;
        private System.Windows.Forms.Button buttonUVCEntry;
        private System.Windows.Forms.Button buttonLANEntry;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelMDNS;
        private System.Windows.Forms.Panel panelMainLower;
        private System.Windows.Forms.Panel panelNavigatorContainer;
        private System.Windows.Forms.Panel panelOptions;
        private System.Windows.Forms.Panel panelToolsCaption;
        private System.Windows.Forms.Label labelTools;
        private System.Windows.Forms.Button buttonLessTools;
        private System.Windows.Forms.Panel panelToolsContent;
        private System.Windows.Forms.Button buttonAutoDetect;
        private System.Windows.Forms.Label labelAutoDetect;
        private System.Windows.Forms.PictureBox pictureBoxLight;
        private System.Windows.Forms.PictureBox pictureBoxAutoTracking;
        private System.Windows.Forms.Label labelAutoTracking;
        private RoundedButton.RoundedButton roundedButtonAutoDetect;
        private RoundedButton.RoundedButton roundedButtonAutoTracking;
        private System.Windows.Forms.PictureBox pictureBoxFaceScan;
        private System.Windows.Forms.Button buttonImageMirror;
        private System.Windows.Forms.Label labelImageMirror;
        private System.Windows.Forms.Panel panelDisplayModeCaption;
        private System.Windows.Forms.Label labelDisplayMode;
        private System.Windows.Forms.Panel panelDisplaModeContent;
        private System.Windows.Forms.Panel panelDisplayMode;
        private System.Windows.Forms.Button buttonComposeMode;
        private System.Windows.Forms.Button buttonFocusMode;
        private System.Windows.Forms.Button buttonDisplayModeBodyfit;
        private System.Windows.Forms.Button buttonDisplayModeAudiofit;
        private System.Windows.Forms.Button buttonGridMode;
        private System.Windows.Forms.Button buttonPipMode;
        private System.Windows.Forms.Button buttonSpeakerMode;
        private System.Windows.Forms.Button buttonTopdownMode;
        private System.Windows.Forms.Button button360Mode;
        private System.Windows.Forms.Button buttonScrollUp;
        private System.Windows.Forms.Button buttonScrollDown;
        private System.Windows.Forms.Panel panelEffectCaption;
        private System.Windows.Forms.Label labelEffect;
        private System.Windows.Forms.Button buttonLessEffect;
        private System.Windows.Forms.Panel panelEffectContent;
        private ComboBoxCtrl.CustomComboBox customComboBoxPresets;
        private System.Windows.Forms.Button buttonAdvancedSetting;
        private System.Windows.Forms.Label labelAdvancedSetting;
        private System.Windows.Forms.Panel panelAdvancedSetting;
        private System.Windows.Forms.Label labelEV;
        private MACTrackBarLib.MACTrackBar trackBarEV;
        private AlphaBlendTextBox.AlphaBlendTextBox alphaBlendTextBoxEV;
        private System.Windows.Forms.Label labelFlicker;
        private RoundedButton.RoundedButton buttonAuto;
        private RoundedButton.RoundedButton button50HZ;
        private RoundedButton.RoundedButton button60HZ;
        private System.Windows.Forms.Label labelLighting;
        private MACTrackBarLib.MACTrackBar trackBarLighting;
        private AlphaBlendTextBox.AlphaBlendTextBox alphaBlendTextBoxLighting;
        private System.Windows.Forms.Label label3DNR;
        private MACTrackBarLib.MACTrackBar trackBar3DNR;
        private AlphaBlendTextBox.AlphaBlendTextBox alphaBlendTextBox3DNR;
        private System.Windows.Forms.Label labelGamma;
        private MACTrackBarLib.MACTrackBar trackBarGamma;
        private AlphaBlendTextBox.AlphaBlendTextBox alphaBlendTextBoxGamma;
        private System.Windows.Forms.Panel panelOptionRemain;
        private System.Windows.Forms.Panel panelContainPoweredBy;
        private System.Windows.Forms.PictureBox pictureBoxPoweredBy;
    }
}
