using System;
using System.Drawing;
using System.Windows.Forms;

namespace DalteLio
{
    public partial class DalteLio
    {
        // Light toggles done so far in the current blink run.
        private int m_auto_detect_light_count = 0;

        /// <summary>
        /// Old layout: the auto-detect switch. Detection runs in the core until switched off, and
        /// since tracking needs detection, switching it off also turns tracking off.
        /// </summary>
        private void DetectBody()
        {
            m_auto_detect_enabled = !m_auto_detect_enabled;
            IVCCoreService_inst.EnableAutoDetect(m_auto_detect_enabled);
            if (m_auto_detect_enabled)
            {
                buttonAutoDetect.Image = m_resource_loader.image_switch_on;
            }
            else
            {
                buttonAutoDetect.Image = m_resource_loader.image_switch_off;
                if (m_auto_detect_tracking_enabled)
                {
                    pictureBoxAutoTracking_Click(this, new EventArgs());
                }
            }
            EnableAutoDetectButton();
        }

        /// <summary>
        /// Old layout: the face-tracking checkbox. Turning tracking on while detection is off
        /// (start-up restore, menu) turns the auto-detect switch on first.
        /// </summary>
        private void pictureBoxAutoTracking_Click(object sender, EventArgs e)
        {
            m_auto_detect_tracking_enabled = !m_auto_detect_tracking_enabled;
            if (m_auto_detect_tracking_enabled && !m_auto_detect_enabled)
            {
                DetectBody();
            }
            IVCCoreService_inst.EnableAutoTracking(m_auto_detect_tracking_enabled);
            if (m_auto_detect_tracking_enabled)
            {
                pictureBoxAutoTracking.BackgroundImage = m_resource_loader.icon_checkbox_on;
            }
            else
            {
                pictureBoxAutoTracking.BackgroundImage = m_resource_loader.icon_checkbox_off;
            }
        }

        /// <summary>
        /// New layout: one detection pass; the face scan runs until OnAutoDetectDone stops it.
        /// </summary>
        private void roundedButtonAutoDetect_Click(object sender, EventArgs e)
        {
            StartAutoDetectFaceScanAnimation();
            IVCCoreService_inst.DoOneClickDetect();
        }

        /// <summary>
        /// New layout: toggles tracking, which keeps detection and the face scan running while on.
        /// The menu items reach the old layout's checkbox through here as well.
        /// </summary>
        private void roundedButtonAutoTracking_Click(object sender, EventArgs e)
        {
            if (m_new_detect_layout == false)
            {
                pictureBoxAutoTracking_Click(sender, e);
                return;
            }

            m_auto_detect_tracking_enabled = !m_auto_detect_tracking_enabled;
            IVCCoreService_inst.EnableAutoTracking(m_auto_detect_tracking_enabled);
            if (m_auto_detect_tracking_enabled)
            {
                roundedButtonAutoTracking.FlatAppearance.BorderColor = m_button_color;
                roundedButtonAutoTracking.ForeColor = m_button_color;
                StartAutoDetectFaceScanAnimation();
            }
            else
            {
                roundedButtonAutoTracking.FlatAppearance.BorderColor = Color.FromArgb(180, 180, 180);
                roundedButtonAutoTracking.ForeColor = Color.FromArgb(216, 216, 216);
                StopAutoDetectFaceScanAnimation();
            }
        }

        /// <summary>
        /// Swaps the switch, checkbox and light for the two rounded buttons and the face scan.
        /// </summary>
        private void ChangeDetectLayout()
        {
            buttonAutoDetect.Hide();
            labelAutoDetect.Hide();
            pictureBoxLight.Hide();
            pictureBoxAutoTracking.Hide();
            labelAutoTracking.Hide();
            roundedButtonAutoDetect.Show();
            roundedButtonAutoTracking.Show();
            pictureBoxFaceScan.Show();
        }

        private void EnableNewDetectButtons()
        {
            if (m_new_detect_layout)
            {
                m_new_detect_layout_button_enable = true;
                roundedButtonAutoDetect.Enabled = true;
                roundedButtonAutoTracking.Enabled = true;
            }
        }

        /// <summary>
        /// Like EnableAutoDetectButton in the old layout, this only disables the buttons; running
        /// detection or tracking is left as it is.
        /// </summary>
        private void DisableNewDetectButtons()
        {
            if (m_new_detect_layout)
            {
                m_new_detect_layout_button_enable = false;
                roundedButtonAutoDetect.Enabled = false;
                roundedButtonAutoTracking.Enabled = false;
            }
        }

        /// <summary>
        /// A new detection pass restarts the blink run.
        /// </summary>
        private void StartAutoDetectLightAnimation()
        {
            m_auto_detect_light_count = 0;
            m_auto_detect_light_timer.Start();
        }

        private void AutoDetectLightAnimation(object sender, EventArgs e)
        {
            if (m_auto_detect_light_count >= m_auto_detect_light_times)
            {
                m_auto_detect_light_timer.Stop();
                pictureBoxLight.BackgroundImage = m_resource_loader.icon_light_off;
                return;
            }

            // Even toggles light it, odd ones put it out.
            if (m_auto_detect_light_count % 2 == 0)
            {
                pictureBoxLight.BackgroundImage = m_resource_loader.icon_light_on;
            }
            else
            {
                pictureBoxLight.BackgroundImage = m_resource_loader.icon_light_off;
            }
            m_auto_detect_light_count++;
        }

        private void StartAutoDetectFaceScanAnimation()
        {
            m_auto_detect_face_scan_idx = 0;
            pictureBoxFaceScan.Image = m_resource_loader.icon_face_scan_active;
            m_auto_detect_scan_timer.Start();
        }

        private void StopAutoDetectFaceScanAnimation()
        {
            m_auto_detect_scan_timer.Stop();
            m_auto_detect_face_scan_idx = 0;
            pictureBoxFaceScan.Image = m_resource_loader.icon_face_scan_default;
        }

        /// <summary>
        /// 24 ticks of 41 ms make about one second: active for the first half, default for the
        /// second.
        /// </summary>
        private void AutoDetectFaceScanAnimation(object sender, EventArgs e)
        {
            m_auto_detect_face_scan_idx = (m_auto_detect_face_scan_idx + 1) % 24;
            if (m_auto_detect_face_scan_idx < 12)
            {
                pictureBoxFaceScan.Image = m_resource_loader.icon_face_scan_active;
            }
            else
            {
                pictureBoxFaceScan.Image = m_resource_loader.icon_face_scan_default;
            }
        }
    }
}
