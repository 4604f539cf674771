using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;

namespace DalteLio
{
    public partial class DalteLio
    {
        // Sends the current flicker setting (0 auto, 1 50 Hz, 2 60 Hz) to the camera: through the
        // core for USB, over the camera's HTTP API for LAN, on a thread of its own as the EV value.
        private void set_powerline_level_to_device()
        {
            if (!m_connected_to_LAN)
            {
                IVCCoreService_inst.SetPowerlineFrequency(m_currentFlickerSetting);
            }
            else
            {
                Thread send_powerline_handle = new Thread(() => Osc_api_handler_inst.SendPowerlineLevel(m_lan_camera_ip, m_currentFlickerSetting));
                send_powerline_handle.Start();
            }
        }

        // Records the flicker choice and marks its button the way OnMouseLeavePowerlineButtons
        // does, dropping the hover fill of a clicked button so its accent text stays readable.
        // The device itself is set by the flicker timer, so repeated calls send it once.
        private void SetFlickerSetting(int level)
        {
            m_currentFlickerSetting = level;
            Button[] buttons = { buttonAuto, button50HZ, button60HZ };
            for (int i = 0; i < buttons.Length; i++)
            {
                Color color = (i == level) ? m_button_color : Color.FromArgb(216, 216, 216);
                buttons[i].BackColor = Color.Transparent;
                buttons[i].FlatAppearance.BorderColor = color;
                buttons[i].ForeColor = color;
            }
        }

        private void SetFlickerAuto()
        {
            SetFlickerSetting(0);
        }

        private void SetFlicker50Hz()
        {
            SetFlickerSetting(1);
        }

        private void SetFlicker60Hz()
        {
            SetFlickerSetting(2);
        }

        private void buttonAuto_Click(object sender, EventArgs e)
        {
            SetFlickerAuto();
        }

        private void button50HZ_Click(object sender, EventArgs e)
        {
            SetFlicker50Hz();
        }

        private void button60HZ_Click(object sender, EventArgs e)
        {
            SetFlicker60Hz();
        }

        // Flicker timer (1 s): only a setting that changed since the last tick reaches the device.
        // Every preset takes the same flicker level, so switching presets keeps it.
        private void SetFlickerValue(object sender, EventArgs e)
        {
            if (m_currentFlickerSetting != m_previousFlickerSetting)
            {
                set_powerline_level_to_device();
                json_handler_inst.SetPresetsFlickerValue(m_currentFlickerSetting);
                m_previousFlickerSetting = m_currentFlickerSetting;
            }
        }

        // EV timer (1 s): only the newest queued EV and camera gamma are sent; the values queued
        // before them while a bar was dragged are dropped.
        private void SetEVOnTrackbarValueChanged(object sender, EventArgs e)
        {
            bool has_ev = false;
            bool has_gamma = false;
            float ev_value = 0;
            int gamma_value = 0;
            lock (m_monitor)
            {
                while (m_ev_queued_value.Count > 0)
                {
                    ev_value = m_ev_queued_value.Dequeue();
                    has_ev = true;
                }
                while (m_gamma_queued_value.Count > 0)
                {
                    gamma_value = m_gamma_queued_value.Dequeue();
                    has_gamma = true;
                }
            }
            if (has_ev)
            {
                IVCCoreService_inst.SetCameraEV(ev_value);
            }
            if (has_gamma)
            {
                IVCCoreService_inst.SetCameraGamma(gamma_value);
            }
        }

        // Runs on its own thread, so the HTTP request never blocks the UI.
        private void network_send_EV_value()
        {
            Osc_api_handler_inst.SendEVValue(m_lan_camera_ip, (float)m_EV_value / 100f);
        }

        // A bar moved by the user (not by a preset being applied) while a non-custom preset is
        // selected makes the setting custom. The custom slot's stored values are not applied, so
        // the bars keep what the user set.
        private void SwitchToCustomPreset()
        {
            if (m_check_preset_name && customComboBoxPresets.Items.Count > m_preset_custom_id &&
                customComboBoxPresets.SelectedIndex != m_preset_custom_id)
            {
                m_apply_custom_value = false;
                customComboBoxPresets.SelectedIndex = m_preset_custom_id;
            }
        }

        private void trackBarEV_ValueChanged(object sender, EventArgs e)
        {
            // The bar holds hundredths: 150 is an EV of 1.50.
            m_EV_value = trackBarEV.Value;
            float ev_value = (float)m_EV_value / 100f;
            alphaBlendTextBoxEV.Text = ev_value.ToString("0.00");
            if (!m_connected_to_LAN)
            {
                lock (m_monitor)
                {
                    m_ev_queued_value.Enqueue(ev_value);
                }
            }
            else
            {
                Thread send_ev_handle = new Thread(network_send_EV_value);
                send_ev_handle.Start();
            }
            SwitchToCustomPreset();
        }

        private void trackBarLighting_ValueChanged(object sender, EventArgs e)
        {
            m_lighting_value = trackBarLighting.Value;
            alphaBlendTextBoxLighting.Text = m_lighting_value.ToString();
            bool is_enabled = false;
            if (m_lighting_value != 0)
                is_enabled = true;
            float light_ratio = m_lighting_value / 100f;
            IVCCoreService_inst.SetLightRatio(is_enabled, light_ratio);
            SwitchToCustomPreset();
        }

        private void trackBar3DNR_ValueChanged(object sender, EventArgs e)
        {
            int nr_value = trackBar3DNR.Value;
            alphaBlendTextBox3DNR.Text = nr_value.ToString();
            bool is_enabled = false;
            if (nr_value != 0)
                is_enabled = true;
            // Same integer steps as the presets: 0..19 gives level 0, 100 gives 5.
            m_denoise_value = nr_value / 20;
            IVCCoreService_inst.SetDenoiseLevel(is_enabled, m_denoise_value);
            SwitchToCustomPreset();
        }

        private void trackBarGamma_ValueChanged(object sender, EventArgs e)
        {
            m_gamma_value = trackBarGamma.Value;
            alphaBlendTextBoxGamma.Text = m_gamma_value.ToString();
            bool is_enabled = false;
            if (m_gamma_value != 0)
                is_enabled = true;
            if (m_use_camera_gamma)
            {
                lock (m_monitor)
                {
                    m_gamma_queued_value.Enqueue(m_gamma_value);
                }
            }
            else
            {
                // Same 60 percent scaling as the presets apply.
                float gamma_ratio = (float)(1 - m_gamma_value * 0.6 / 100.0);
                IVCCoreService_inst.SetGammaRatio(is_enabled, gamma_ratio);
            }
            SwitchToCustomPreset();
        }

        private void buttonImageMirror_Click(object sender, EventArgs e)
        {
            m_enable_mirror = !m_enable_mirror;
            if (m_enable_mirror)
            {
                buttonImageMirror.Image = m_resource_loader.image_switch_on;
            }
            else
            {
                buttonImageMirror.Image = m_resource_loader.image_switch_off;
            }
            IVCCoreService_inst.SetMirror(m_enable_mirror);
        }

        // Restores what SaveSettings keeps and nothing else reads back: the image-mirror switch.
        // The preset, FOV and tracking are read where they are applied.
        private void ChangeControlValuesbyRegistry()
        {
            RegistryKey rk = Registry.CurrentUser.CreateSubKey(string.Format(@"Software\PRILALOR\{0}", typeof(Program).Assembly.GetName().Name));
            // The switch starts off, so only a saved "on" needs a toggle.
            if ((int)rk.GetValue("image_mirror", 0) == 1)
            {
                buttonImageMirror_Click(this, new EventArgs());
            }
        }

        // Called on the real exit: the registry values read back at the next start (as DWORDs,
        // which the readers unbox straight to int), then the config and presets files.
        private void SaveSettings()
        {
            // The custom slot's values are otherwise kept only when leaving it, so an exit on the
            // custom slot keeps them too.
            if (m_preset_list != null && customComboBoxPresets.SelectedIndex == m_preset_custom_id)
            {
                m_preset_list[m_preset_custom_id].ev_value = trackBarEV.Value / 100f;
                m_preset_list[m_preset_custom_id].flickr_level = m_currentFlickerSetting;
                m_preset_list[m_preset_custom_id].lighting_value = trackBarLighting.Value;
                m_preset_list[m_preset_custom_id].nr_value = trackBar3DNR.Value;
                m_preset_list[m_preset_custom_id].gamma_value = m_gamma_value;
            }

            using (RegistryKey rk = Registry.CurrentUser.CreateSubKey(string.Format(@"Software\PRILALOR\{0}", typeof(Program).Assembly.GetName().Name)))
            {
                // Before a camera has connected the combo is empty and the saved preset and FOV
                // have not been read back, so what was saved is kept.
                if (customComboBoxPresets.SelectedIndex >= 0)
                {
                    rk.SetValue("focus_preset_id", customComboBoxPresets.SelectedIndex, RegistryValueKind.DWord);
                    // The committed FOV: an edit left open at exit keeps the one before it; a
                    // 180 degree camera's FOV buttons apply at once, outside any edit.
                    int fov_setting = m_enter_edit_base_mode ? m_pre_FOV_setting : m_current_FOV_setting;
                    rk.SetValue("fov_setting", fov_setting, RegistryValueKind.DWord);
                }
                rk.SetValue("auto_tracking", m_auto_detect_tracking_enabled ? 1 : 0, RegistryValueKind.DWord);
                rk.SetValue("image_mirror", m_enable_mirror ? 1 : 0, RegistryValueKind.DWord);
            }

            json_handler_inst.SaveCustomConfigFile(custom_config_path);
            json_handler_inst.SavePresets(presets_path);
        }
    }
}
