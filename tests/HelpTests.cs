/*
 * Runs end-to-end checks of the studio's update, about and issue-report features against a local
 * update server. UpdateServer is an xUnit class fixture, so one script process serves every test
 * here, and each test rewrites the served latest.json through Serve. The HelpTests constructor
 * runs before each test: it resets both served versions to 1.0.0 and removes the marker file. Each
 * dialog's callback is set up before the action that opens it. Results come from private fields,
 * the marker file and debug.log.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Xunit;

namespace DalteLio.Tests
{
    /// <summary>
    /// The update server stand-in (stubs/update/serve.sh) on the shipped config's port.
    /// </summary>
    public class UpdateServer : IDisposable
    {
        public const string Page = "http://127.0.0.1:8731/", Link = Page + "latest.json";
        /// <summary>
        /// A fresh folder for each fixture instance. The script gets it through
        /// DALTELIO_UPDATE_DIR, Serve writes into it and Dispose deletes it recursively.
        /// </summary>
        readonly string m_folder = Path.Combine(Path.GetTempPath(), "daltelio-update-" + Guid.NewGuid().ToString("N"));
        readonly Process m_process;

        public UpdateServer()
        {
            // Walks up from the working directory to the first folder holding
            // stubs/update/serve.sh, so tests must run from somewhere beneath that folder.
            string root = Directory.GetCurrentDirectory();
            while (!File.Exists(Path.Combine(root, "stubs", "update", "serve.sh")))
            {
                root = Path.GetDirectoryName(root);
            }
            ProcessStartInfo info = new ProcessStartInfo("bash", string.Format("\"{0}\"", Path.Combine(root, "stubs", "update", "serve.sh")));
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            info.EnvironmentVariables["DALTELIO_UPDATE_DIR"] = m_folder;
            // PYTHONUNBUFFERED makes any Python process in this environment write its output at
            // once instead of buffering it, so the banner reaches the redirected pipe without
            // delay.
            info.EnvironmentVariables["PYTHONUNBUFFERED"] = "1";
            m_process = Process.Start(info);
            // Reads and drops output lines until one starts with "Serving HTTP"; the constructor
            // does not return before the script prints such a line.
            while (!m_process.StandardOutput.ReadLine().StartsWith("Serving HTTP"))
            {
            }
        }

        /// <summary>
        /// Overwrites latest.json. The links always point at Page, so only the two version strings
        /// differ between calls.
        /// </summary>
        public void Serve(string studio_version, string fw_version)
        {
            File.WriteAllText(Path.Combine(m_folder, "latest.json"), new JObject
            {
                ["studio_version"] = studio_version, ["studio_link"] = Page + "studio_installer.exe",
                ["fw_version"] = fw_version, ["fw_link"] = Page + "firmware.zip", ["download_page"] = Page,
            }.ToString());
        }

        public void Dispose()
        {
            m_process.Kill();
            m_process.WaitForExit();
            Directory.Delete(m_folder, true);
        }
    }

    public class HelpTests : IClassFixture<UpdateServer>
    {
        static readonly string s_marker = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "daltelio-update-ran.log");
        readonly UpdateServer m_server;

        /// <summary>
        /// xUnit builds a new HelpTests for each test but passes the one shared UpdateServer, so
        /// this reset runs before every test. File.Delete does not throw when the marker is absent.
        /// </summary>
        public HelpTests(UpdateServer server)
        {
            m_server = server;
            m_server.Serve("1.0.0", "1.0.0");
            File.Delete(s_marker);
        }

        static string Log()
        {
            string path = Path.Combine(App.SettingsFolder, "debug.log");
            return File.Exists(path) ? File.ReadAllText(path) : "";
        }

        /// <summary>
        /// The Controls string indexer searches only the form's direct children, so the button must
        /// sit directly on the form. An unknown name gives null, and the click then throws.
        /// </summary>
        static void Press(Form form, string button)
        {
            ((Button)form.Controls[button]).PerformClick();
        }

        static bool IsMessageBox(Form form)
        {
            return form.GetType().Name == "MessageBoxForm";
        }

        [Fact]
        public void NewerStudioShowsTheBellWhoseUpdateNowInstallsTheStudioAndClosesTheWindow()
        {
            // Studio 9.9.9 is newer than the running 1.0.0 that the About test expects, so the
            // start-up check shows the bell.
            m_server.Serve("9.9.9", "1.0.0");
            using (App app = new App("attached=0"))
            {
                Ui.WaitFor(() => app.Control<Control>("buttonNotification").Visible, "the bell");
                string text = null;
                Ui.OnForm<FormUpdateNotify>(f => { text = f.Controls["labelText"].Text; Press(f, "roundedButtonCancel"); });
                app.Click("CheckUpdateToolStripMenuItem_Click");
                Ui.WaitFor(() => text != null, "the notify from Check update");
                Assert.Equal("Latest version of studio is available now.", text);

                // Update is pressed on the next notify, which is opened by invoking the bell's
                // click handler. Single fails unless exactly one progress window exists
                // afterwards.
                Ui.OnForm<FormUpdateNotify>(f => Press(f, "roundedButtonUpdate"));
                FormUpdateProgress progress = Ui.Run(() =>
                {
                    Priv.Call(app.Form, "buttonNotification_Click", app.Form, EventArgs.Empty);
                    return Application.OpenForms.OfType<FormUpdateProgress>().Single();
                });
                // The marker must show that the installer ran before both windows are expected to
                // be disposed; the bar is then read at 100.
                Ui.WaitFor(() => File.Exists(s_marker) && File.ReadAllText(s_marker).Contains("studio_installer.exe ran"), "the studio installer");
                Ui.WaitFor(() => app.Form.IsDisposed && progress.IsDisposed, "the windows to close");
                Assert.Equal(100, Ui.Run(() => Priv.Get<ProgressBar>(progress, "progressBar1").Value));
            }
        }

        [Fact]
        public void NewerFirmwareAfterConnectUpdatesTheCameraAndDontShowAgainIsRemembered()
        {
            m_server.Serve("1.0.0", "9.9.9");
            string text = null;
            // Set before the App is built, since this notify comes during start-up. The don't-ask
            // box is ticked before Update is pressed, so both happen in the same dialog.
            Ui.OnForm<FormUpdateNotify>(f =>
            {
                text = f.Controls["labelText"].Text;
                ((CheckBox)f.Controls["checkBoxNoAsk"]).Checked = true;
                // A package left unpacked by an earlier update is in the way of this one's files.
                Directory.CreateDirectory(Path.Combine(App.SettingsFolder, "update_package"));
                File.WriteAllText(Path.Combine(App.SettingsFolder, "update_package", "FWUpdateChecker.exe"), "");
                Press(f, "roundedButtonUpdate");
            });
            using (App app = new App("firmware=1.0.0"))
            {
                Ui.WaitFor(() => File.Exists(s_marker) && File.ReadAllText(s_marker).Contains("FWUpdateChecker.exe ran"), "the firmware updater");
                Assert.Equal("Latest version of firmware is available now.", text);
                Ui.WaitFor(() => app.Form.IsDisposed, "the main window to close");
            }

            bool shown_again = false;
            Timer watch = Ui.OnForm<FormUpdateNotify>(f => { shown_again = true; f.Close(); });
            // The log is removed so the check below can only match lines from this second start,
            // while the watcher records any notify.
            File.Delete(Path.Combine(App.SettingsFolder, "debug.log"));
            using (App app = new App("firmware=1.0.0", null, true))
            {
                app.WaitConnected();
                // This line shows the second start found the firmware newer, so a missing notify
                // comes from the remembered don't-ask choice rather than from a skipped check.
                Ui.WaitFor(() => Log().Contains("firmware (1.0.0) newer = True"), "the second firmware check");
                Ui.Pump(500);
                Ui.Run(() => watch.Stop());
                Assert.False(shown_again);
            }
        }

        /// <summary>
        /// The first case uses the shipped link while 1.0.0 is served, so nothing is newer. The
        /// second asks port 8732, where this fixture runs no server, and expects a different page.
        /// </summary>
        [Theory]
        [InlineData(UpdateServer.Link, UpdateServer.Page)]
        [InlineData("http://127.0.0.1:8732/latest.json", "https://downloads.camvendor.example/")]
        public void CheckUpdateSaysStudioIsUpToDateWhenNothingNewerIsServedOrTheServerIsDown(string update_link, string page)
        {
            using (App app = new App("attached=0", c => { c["update_link"][0]["link"] = update_link; }))
            {
                Ui.WaitFor(() => Log().Contains("Update check:"), "the start-up check");
                string text = null;
                string link = null;
                Ui.OnForm<FormLatestNotify>(f => { text = f.Controls["labelText"].Text; link = Priv.Get<string>(f, "m_link"); Press(f, "roundedButtonOK"); });
                app.Click("CheckUpdateToolStripMenuItem_Click");
                Assert.Equal("Studio is up to date.", text);
                Assert.Equal(page, link);
                Assert.False(app.Control<Control>("buttonNotification").Visible);
            }
        }

        [Theory]
        [InlineData("9.9.9", "1.0.0", true)]
        [InlineData("1.0.0", "1.0.0", false)]
        [InlineData("v2", "1.0.0", false)]
        public void OnlyAWellFormedHigherVersionCountsAsNewer(string served, string current, bool newer)
        {
            // Both versions are served as the same string, and the same current version is passed
            // for both, so the two flags agree. "v2" is not a dotted version and must not count as
            // newer.
            m_server.Serve(served, served);
            OSC_APIHandler handler = new OSC_APIHandler();
            handler.CheckLatestVersion(UpdateServer.Link, current, current);
            Assert.Equal(newer, handler.GetHasNewVersion());
            Assert.Equal(newer, handler.GetHasNewFWVersion());
        }

        [Theory]
        [InlineData("zh-TW,default", "zh-TW", "zh-TW")]
        [InlineData("zh-TW,default", "fr-FR", "default")]
        [InlineData("zh-TW", "fr-FR", "https://studio.vendor.example/")]
        public void UpdateLinkPrefersTheCultureEntryThenTheDefaultOne(string names, string culture, string expected)
        {
            string path = Path.GetTempFileName();
            // Each name becomes an update_link entry whose name and link are both that name, so
            // the returned link shows which entry was chosen. With no culture match and no
            // default, a built-in page comes back.
            File.WriteAllText(path, new JObject { ["update_link"] = new JArray(names.Split(',').Select(n => new JObject { ["name"] = n, ["link"] = n })) }.ToString());
            JSONHandler handler = new JSONHandler();
            handler.ReadCustomConfigFile(path);
            // The file is gone before the lookup, so GetUpdateLink answers from what
            // ReadCustomConfigFile kept.
            File.Delete(path);
            Assert.Equal(expected, handler.GetUpdateLink(culture));
        }

        [Fact]
        public void AboutShowsTheStudioVersion()
        {
            using (App app = new App("attached=0"))
            {
                app.Click("AboutStudioToolStripMenuItem_Click");
                Form about = Ui.Run(() => Application.OpenForms.OfType<FormAbout>().Single());
                Assert.Equal("Version 1.0.0", Ui.Run(() => about.Controls["labelVersion"].Text));
                Ui.Run(() => about.Close());
            }
        }

        [Fact]
        public void IssueReportPacksTheLogIntoAZipAndSaysWhere()
        {
            using (App app = new App("attached=0"))
            {
                Ui.WaitFor(() => Log().Contains("Update check:"), "a logged line");
                string text = null;
                // The message box's private text is kept and the box is closed; IsMessageBox
                // singles it out.
                Ui.OnForm<Form>(f => { text = Priv.Get<string>(f, "msgbox_text"); f.Close(); }, IsMessageBox);
                app.Click("issueReportToolStripMenuItem_Click");
                // Single demands exactly one log zip in the settings folder, so a zip left by
                // another run fails here. The message must name this file.
                string zip = Directory.GetFiles(App.SettingsFolder, "DalteLio_log_*.zip").Single();
                Assert.Contains(Path.GetFileName(zip), text);
                string unpacked = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
                ZipFile.ExtractToDirectory(zip, unpacked);
                Assert.Contains("Update check:", File.ReadAllText(Path.Combine(unpacked, "debug.log")));
                Directory.Delete(unpacked, true);
            }
        }

        [Fact]
        public void RenderErrorNoticeIsShownOnlyOnce()
        {
            string text = null;
            // Set before the App starts, because the notice appears while connecting.
            Ui.OnForm<Form>(f => { text = Priv.Get<string>(f, "msgbox_text"); f.Close(); }, IsMessageBox);
            using (App app = new App("render_error=1"))
            {
                app.WaitConnected();
                Ui.WaitFor(() => text != null, "the render error notice");
                Assert.StartsWith("It Seems your VGA driver is not installed properly", text);

                bool shown_again = false;
                Timer watch = Ui.OnForm<Form>(f => { shown_again = true; f.Close(); }, IsMessageBox);
                app.Click("DisconnectToolStripMenuItem_Click");
                app.Click("buttonUVCEntry_Click");
                app.WaitConnected();
                Ui.Pump(500);
                Ui.Run(() => watch.Stop());
                Assert.False(shown_again);
            }
        }
    }
}
