using System;
using System.IO;
using System.Net;
using System.Text;
using Newtonsoft.Json.Linq;

namespace DalteLio
{
    /// <summary>
    /// HTTP client of the app: reads the latest-version file from the update server and sends
    /// image options to a LAN camera through its OSC-style command API.
    /// </summary>
    public class OSC_APIHandler
    {
        private const int c_timeout_ms = 5000;

        private bool m_has_new_version = false;
        private bool m_has_new_fw_version = false;
        private string m_download_page_link = "";
        private string m_studio_download_link = "";
        private string m_fw_download_link = "";

        /// <summary>
        /// Reads the latest-version JSON at update_link and compares its versions with the given
        /// ones. On any failure nothing is newer and the links stay empty.
        /// </summary>
        public void CheckLatestVersion(string update_link, string studio_version, string fw_version)
        {
            m_has_new_version = false;
            m_has_new_fw_version = false;
            m_download_page_link = "";
            m_studio_download_link = "";
            m_fw_download_link = "";

            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(update_link);
                request.Method = "GET";
                request.Timeout = c_timeout_ms;
                request.ReadWriteTimeout = c_timeout_ms;

                string text;
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                {
                    text = reader.ReadToEnd();
                }

                JObject latest = JObject.Parse(text);
                string latest_studio = (string)latest["studio_version"];
                string latest_fw = (string)latest["fw_version"];
                string page_link = (string)latest["download_page"] ?? "";
                string studio_link = (string)latest["studio_link"] ?? "";
                string fw_link = (string)latest["fw_link"] ?? "";

                m_download_page_link = page_link;
                m_studio_download_link = studio_link;
                m_fw_download_link = fw_link;
                m_has_new_version = IsNewer(latest_studio, studio_version);
                m_has_new_fw_version = IsNewer(latest_fw, fw_version);
            }
            catch (Exception)
            {
                // server down or file malformed: keep the reset values
            }
        }

        public bool GetHasNewVersion()
        {
            return m_has_new_version;
        }

        public bool GetHasNewFWVersion()
        {
            return m_has_new_fw_version;
        }

        public string GetDownloadPageLink()
        {
            return m_download_page_link;
        }

        public string GetStudioDownloadLink()
        {
            return m_studio_download_link;
        }

        public string GetFWDownloadLink()
        {
            return m_fw_download_link;
        }

        /// <summary>
        /// Sets the exposure compensation of the camera at ip.
        /// </summary>
        public bool SendEVValue(string ip, float ev)
        {
            JObject options = new JObject();
            options["exposureCompensation"] = ev;
            return SendOptions(ip, options);
        }

        /// <summary>
        /// Sets the anti-flicker level of the camera at ip: 0 auto, 1 50 Hz, 2 60 Hz.
        /// </summary>
        public bool SendPowerlineLevel(string ip, int level)
        {
            JObject options = new JObject();
            options["_powerLineFrequency"] = level;
            return SendOptions(ip, options);
        }

        /// <summary>
        /// A missing or malformed version is never newer. Unset parts count as 0, so 1.0.0
        /// equals 1.0.0.0.
        /// </summary>
        private static bool IsNewer(string latest, string current)
        {
            Version latest_ver;
            Version current_ver;
            if (!Version.TryParse(latest, out latest_ver) || !Version.TryParse(current, out current_ver))
            {
                return false;
            }
            return FillVersion(latest_ver) > FillVersion(current_ver);
        }

        private static Version FillVersion(Version v)
        {
            return new Version(v.Major, v.Minor, Math.Max(v.Build, 0), Math.Max(v.Revision, 0));
        }

        /// <summary>
        /// POSTs camera.setOptions with the given options; true when the camera answers 200
        /// with state "done".
        /// </summary>
        private bool SendOptions(string ip, JObject options)
        {
            JObject parameters = new JObject();
            parameters["options"] = options;
            JObject command = new JObject();
            command["name"] = "camera.setOptions";
            command["parameters"] = parameters;

            try
            {
                byte[] body = Encoding.UTF8.GetBytes(command.ToString(Newtonsoft.Json.Formatting.None));

                HttpWebRequest request = (HttpWebRequest)WebRequest.Create("http://" + ip + "/osc/commands/execute");
                request.Method = "POST";
                request.ContentType = "application/json;charset=utf-8";
                request.Accept = "application/json";
                request.Timeout = c_timeout_ms;
                request.ReadWriteTimeout = c_timeout_ms;
                request.ContentLength = body.Length;
                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(body, 0, body.Length);
                }

                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                {
                    if (response.StatusCode != HttpStatusCode.OK)
                    {
                        return false;
                    }
                    JObject result = JObject.Parse(reader.ReadToEnd());
                    return (string)result["state"] == "done";
                }
            }
            catch (Exception)
            {
                // no answer, HTTP error or bad JSON
                return false;
            }
        }
    }
}
