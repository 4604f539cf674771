// Update server stand-in for DalteLio: the program served as studio_installer.exe and, inside
// firmware.zip, as FWUpdateChecker.exe. It appends "<program name> ran <args>" to
// $HOME/daltelio-update-ran.log and exits. serve.sh compiles it with mcs; not part of the app.
using System;
using System.IO;
using System.Reflection;

namespace DalteLioUpdateStub
{
    public class Installer
    {
        public static void Main(string[] args)
        {
            string name = Path.GetFileName(Assembly.GetEntryAssembly().Location);
            string marker = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "daltelio-update-ran.log");
            File.AppendAllText(marker, name + " ran " + string.Join(" ", args) + Environment.NewLine);
        }
    }
}
