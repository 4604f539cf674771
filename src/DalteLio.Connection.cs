using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace DalteLio
{
    public partial class DalteLio
    {
        // Status codes of the entry updates posted by the connect threads. The connecting and
        // searching updates are waited for (Invoke), so the windows are ready and reset before
        // the core connects and its first frame arrives.
        private const int c_entry_connecting = 0x01;
        private const int c_entry_not_found = 0x02;
        private const int c_entry_camera_list = 0x03;
        private const int c_entry_camera_error = 0x04;
        private const int c_entry_searching = 0x05;

        private IntPtr m_display_hwnd = IntPtr.Zero;
        // Each search or connect counts up; a search that is no longer the newest stops.
        private int m_connect_id = 0;

        /// <summary>
        /// Runs on a thread of its own: type 1 searches and connects the USB camera named in the
        /// config, type 2 looks for LAN cameras (the direct-mode camera first, then mDNS).
        /// </summary>
        private void Client_online(int type)
        {
            int connect_id = Interlocked.Increment(ref m_connect_id);
            if (type == 1)
            {
                Invoke(delegate_UVCEntry, c_entry_connecting);
                string[] names = json_handler_inst.GetCameraNames();
                string[] vids = json_handler_inst.GetCameraVids();
                string[] pids = json_handler_inst.GetCameraPids();
                int retry_time = json_handler_inst.GetConnectRetryTime();
                for (int retry = 1; retry <= retry_time; retry++)
                {
                    if (connect_id != m_connect_id)
                    {
                        return;
                    }
                    BeginInvoke(delegate_UVCRetry, retry);
                    for (int i = 0; i < names.Length; i++)
                    {
                        if (IVCCoreService_inst.ConnectUVCCamera(names[i], i < vids.Length ? vids[i] : null, i < pids.Length ? pids[i] : null))
                        {
                            DebugPrint("USB camera connected: " + names[i]);
                            m_connected_to_LAN = false;
                            OnCameraConnected();
                            return;
                        }
                    }
                    Thread.Sleep(500);
                }
                if (connect_id != m_connect_id)
                {
                    return;
                }
                DebugPrint("USB camera not found.");
                BeginInvoke(delegate_UVCEntry, c_entry_not_found);
            }
            else
            {
                Invoke(delegate_LANEntry, c_entry_searching);
                string direct_mode_ip = json_handler_inst.GetDirectModeCameraIP();
                // A direct-mode camera that answers the ping is taken first; an address that
                // answers without a camera behind it falls through to the mDNS search.
                bool direct_mode_answered = false;
                try
                {
                    direct_mode_answered = m_camera_finder.TryPingDirectModeCamera(direct_mode_ip);
                }
                catch (Exception)
                {
                    // Mono throws instead of replying when the address has no route, and a host
                    // name is no address: the camera did not answer.
                }
                if (direct_mode_answered)
                {
                    m_lan_camera_ip = direct_mode_ip;
                    if (ConnectLANCamera())
                    {
                        return;
                    }
                }
                m_camera_finder.ProbeForQuatadorCameras().Wait();
                if (connect_id != m_connect_id)
                {
                    return;
                }
                BeginInvoke(delegate_LANEntry, m_camera_finder.GetCupolaNameList().Count > 0 ? c_entry_camera_list : c_entry_not_found);
            }
        }

        /// <summary>
        /// Connects the camera at m_lan_camera_ip. Runs on a connect thread.
        /// </summary>
        private bool ConnectLANCamera()
        {
            Invoke(delegate_LANEntry, c_entry_connecting);
            if (!IVCCoreService_inst.ConnectLANCamera(m_lan_camera_ip))
            {
                DebugPrint("LAN camera did not answer: " + m_lan_camera_ip);
                return false;
            }
            DebugPrint("LAN camera connected: " + m_lan_camera_ip);
            m_connected_to_LAN = true;
            OnCameraConnected();
            return true;
        }

        /// <summary>
        /// After a connect: the controls and presets come up, and the camera's firmware is
        /// checked for an update on this thread.
        /// </summary>
        private void OnCameraConnected()
        {
            BeginInvoke(delegate_enable_buttons, true);
            BeginInvoke(delegate_set_preset_items);
            CheckForUpdates(IVCCoreService_inst.GetFirmwareVersion());
        }

        private void connect_UVC()
        {
            StartSearch(1);
        }

        /// <summary>
        /// A search started over a connected camera first leaves its screen as Disconnect does, so
        /// that a search that finds nothing ends as one from the general entry.
        /// </summary>
        private void StartSearch(int type)
        {
            if (m_first_frame_arrived)
            {
                BacktoGeneralEntry();
            }
            Thread thd = new Thread(() => Client_online(type));
            thd.Start();
        }

        private void LANEntry_connect()
        {
            Interlocked.Increment(ref m_connect_id);
            if (!ConnectLANCamera())
            {
                BeginInvoke(delegate_LANEntry, c_entry_camera_error);
            }
        }

        /// <summary>
        /// The windows the core renders into are created once, before the first connect, and
        /// handed to the core.
        /// </summary>
        private void PrepareForConnect()
        {
            if (m_mainHwnd == IntPtr.Zero)
            {
                m_mainHwnd = m_WindowCreator.CreateEditWindow(panelMainMiddle);
                m_display_hwnd = m_WindowCreator.CreateDisplayWindow(m_form_navigator.GetDisplayPanel());
                IVCCoreService_inst.SetWindowHandles(m_mainHwnd, m_display_hwnd);
            }
            m_first_frame_arrived = false;
            m_currentDisplaymode = -1;
            customComboBoxPresets.Items.Clear();
            panelGeneralEntry.Hide();
        }

        /// <summary>
        /// Shows the connection panel with a message; the error icon and Try again only for
        /// errors.
        /// </summary>
        private void ShowConnectionMessage(string message, bool is_error)
        {
            panelGeneralEntry.Hide();
            pictureBoxConnectionError.Visible = is_error;
            buttonRetry.Visible = is_error;
            panelConnectionError.Size = new Size(300, is_error ? 125 : 115);
            labelConnectionError.Text = message;
            labelConnectionError.Location = new Point(panelConnectionError.Width / 2 - labelConnectionError.Width / 2, labelConnectionError.Location.Y);
            panelConnectionError.Show();
        }

        private void UVCEntryUpdateUI(int status)
        {
            switch (status)
            {
                case c_entry_connecting:
                    PrepareForConnect();
                    ShowConnectionMessage(m_localized_strings.msg_searching, false);
                    break;
                case c_entry_not_found:
                    ShowConnectionMessage(m_localized_strings.error_msg_not_find, true);
                    break;
                case c_entry_camera_error:
                    IVCCoreService_inst.DisconnectCamera();
                    EnableControls(false);
                    if (m_mainHwnd != IntPtr.Zero)
                    {
                        m_WindowCreator.ShowWindow(m_mainHwnd, false);
                    }
                    ShowConnectionMessage(m_localized_strings.error_msg_occupied, true);
                    break;
            }
        }

        /// <summary>
        /// The first try keeps the searching message; each retry after it is counted.
        /// </summary>
        private void UVCRetryUpdateUI(int retry)
        {
            if (retry == 1)
            {
                return;
            }
            ShowConnectionMessage(string.Format("{0} ({1}/{2})", m_localized_strings.connect_msg, retry, json_handler_inst.GetConnectRetryTime()), false);
        }

        private void LANEntryUpdateUI(int status)
        {
            switch (status)
            {
                case c_entry_searching:
                    PrepareForConnect();
                    ShowConnectionMessage(m_localized_strings.msg_searching, false);
                    break;
                case c_entry_connecting:
                    PrepareForConnect();
                    ShowConnectionMessage(m_localized_strings.connect_msg, false);
                    break;
                case c_entry_camera_list:
                    ShowGeneralEntry("", m_camera_finder.GetCupolaNameList());
                    break;
                case c_entry_not_found:
                    ShowGeneralEntry(m_localized_strings.error_msg_not_find, new List<string>());
                    break;
                case c_entry_camera_error:
                    ShowGeneralEntry(m_localized_strings.error_msg_occupied, new List<string>());
                    break;
            }
        }

        /// <summary>
        /// The general entry: a message line, the USB and LAN entries and the LAN cameras found,
        /// each name a label that connects to that camera when clicked.
        /// </summary>
        private void ShowGeneralEntry(string message, List<string> camera_names)
        {
            panelConnectionError.Hide();
            flowLayoutPanelMDNS.Controls.Clear();
            Label message_label = new Label();
            message_label.AutoSize = true;
            message_label.Text = message;
            flowLayoutPanelMDNS.Controls.Add(message_label);
            foreach (string name in camera_names)
            {
                Label name_label = new Label();
                name_label.AutoSize = true;
                name_label.Cursor = Cursors.Hand;
                name_label.ForeColor = m_button_color;
                name_label.Text = name;
                name_label.Click += new EventHandler(MouseClickMDNSText);
                flowLayoutPanelMDNS.Controls.Add(name_label);
            }
            panelGeneralEntry.Show();
        }

        private void buttonUVCEntry_Click(object sender, EventArgs e)
        {
            panelGeneralEntry.Hide();
            connect_UVC();
        }

        private void buttonLANEntry_Click(object sender, EventArgs e)
        {
            StartSearch(2);
        }

        /// <summary>
        /// Disconnects the camera and returns to the general entry, from which either entry
        /// connects again.
        /// </summary>
        private void BacktoGeneralEntry()
        {
            DebugPrint("Back to general entry.");
            Interlocked.Increment(ref m_connect_id);
            IVCCoreService_inst.DisconnectCamera();
            m_first_frame_arrived = false;
            m_connected_to_LAN = false;
            if (m_mainHwnd != IntPtr.Zero)
            {
                m_WindowCreator.ShowWindow(m_mainHwnd, false);
            }
            if (m_enter_edit_base_mode)
            {
                roundedButtonCancel_Click(this, new EventArgs());
            }
            roundedButtonEditBasePosition.Hide();
            roundedButtonFOV1.Hide();
            roundedButtonFOV2.Hide();
            roundedButtonFOV3.Hide();
            EnableControls(false);
            ShowGeneralEntry("", new List<string>());
        }

        /// <summary>
        /// The tools, display modes, effects and the edit menu work only with a camera connected.
        /// </summary>
        private void EnableControls(bool enable)
        {
            panelToolsContent.Enabled = enable;
            panelDisplaModeContent.Enabled = enable;
            panelEffectContent.Enabled = enable;
            EditToolStripMenuItem.Enabled = enable;
            DisconnectToolStripMenuItem.Enabled = enable;
            detectBodyToolStripMenuItem1.Enabled = enable;
            autoTrackingToolStripMenuItem2.Enabled = enable;
        }

        /// <summary>
        /// Merged, the navigator follows the main window over its lower panel; split, it stands
        /// beside the main window and stays where the user moves it.
        /// </summary>
        public void MergeNavigatorToMainForm(bool merge)
        {
            // The owner's window exists before its navigator is shown, as the threads posting to
            // this form from the constructor on need.
            if (!IsHandleCreated)
            {
                CreateHandle();
            }
            m_form_navigator.Owner = this;
            m_form_navigator.SetMerged(merge);
            if (!merge)
            {
                // Beside the main window, kept inside the working area of its screen.
                Rectangle area = Screen.FromControl(this).WorkingArea;
                m_form_navigator.Location = new Point(Math.Max(area.Left, Math.Min(DesktopLocation.X + Width + 8, area.Right - m_form_navigator.Width)),
                                                      Math.Max(area.Top, Math.Min(DesktopLocation.Y, area.Bottom - m_form_navigator.Height)));
            }
            // The video's bands follow whether the navigator is merged.
            HandleNormalResizing();
        }

        /// <summary>
        /// The merged navigator is shown and hidden with its place in the main window (hidden in
        /// the simple UI).
        /// </summary>
        private void panelNavigatorContainer_VisibleChanged(object sender, EventArgs e)
        {
            if (m_form_navigator.IsMerged())
            {
                m_form_navigator.Visible = panelNavigatorContainer.Visible;
            }
        }

        private void DefaultLargeNavigatorEnabled()
        {
            if (json_handler_inst.GetDefaultLargeNavigator() && !m_form_navigator.IsLargeNavigator())
            {
                m_form_navigator.SetLarge(true);
                HandleNormalResizing();
            }
        }
    }
}
