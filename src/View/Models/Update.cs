using System;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using Configuration = AnchorDesign.Utils.Update.Configuration;

namespace AnchorDesign.View.Models
{
    /// <summary>
    /// Installs a downloaded update (Updater.DownloadFileCompleted)
    /// </summary>
    public static class Update
    {
        /// <summary>
        /// Startet das heruntergeladene Setup (Stable, bei "True" im letzten Eintrag Beta) mit den Befehlszeilen-Einträgen
        /// (Installationspfad, Exe-Name, Prozess-Id, Proxy-Server, -Port, -Benutzer, -Passwort, Beta) als Argumenten
        /// und beendet das Programm, damit das Setup dessen Dateien ersetzen kann
        /// </summary>
        public static void ExecuteInstaller(string[] CommandStringArray)
        {
            string setup = Convert.ToBoolean(CommandStringArray[7]) ?
                Configuration.localPath_SELRANEXOrdner_neuAnchorExeBeta :
                Configuration.localPath_SELRANEXOrdner_neuAnchorExeStable;

            Process.Start(setup, string.Join(" ", CommandStringArray.Select(s => "\"" + s + "\"")));
            // the install has started: closing the main window must not start another Updater (install on exit)
            MainWindow.mainViewModel.OnceUpdateClose = false;
            Application.Current.Shutdown();
        }
    }
}
