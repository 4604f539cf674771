using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace DalteLio
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(CreateMainForm());
        }

        /// <summary>
        /// Reads the config, the texts of the current UI culture and the images, and creates the
        /// main window. The shipped config and presets are copied to the user's folder on the
        /// first start, so the settings written back on exit have a file to go to.
        /// </summary>
        internal static DalteLio CreateMainForm()
        {
            string app_name = typeof(Program).Assembly.GetName().Name;
            string user_folder = string.Format("{0}\\{1}", Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), app_name);
            Directory.CreateDirectory(user_folder);
            foreach (string file_name in new[] { "Custom config.json", "Presets.json" })
            {
                string shipped = string.Format(@"{0}\customfiles\{1}", Directory.GetCurrentDirectory(), file_name);
                string user_file = string.Format("{0}\\{1}", user_folder, file_name);
                if (!File.Exists(user_file) && File.Exists(shipped))
                {
                    File.Copy(shipped, user_file);
                }
            }

            string culture_name = CultureInfo.CurrentUICulture.Name;
            JSONHandler json_handler = new JSONHandler();
            json_handler.ReadCustomConfigFile(string.Format("{0}\\Custom config.json", user_folder));
            json_handler.ReadLocalizedStrings(string.Format(@"{0}\customfiles\Localization.{1}.json", Directory.GetCurrentDirectory(), culture_name));
            return new DalteLio(new ResourceLoader(), json_handler, culture_name);
        }
    }
}
