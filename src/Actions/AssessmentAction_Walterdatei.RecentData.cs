using AnchorDesign.Backend;
using AnchorDesign.Backend.Save;
using AnchorDesign.View.ViewModels;
using Microsoft.Win32;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Input;

namespace AnchorDesign.Actions
{
    public partial class AssessmentAction_Walterdatei : ICommand
    {

        /// <summary>
        /// Prüft, ob eine Datei bereits vom System genutzt wird, um Datenverluste zu vermeiden
        /// und die Stabilität des Programms zu erhöhen.
        /// </summary>
        /// <param name="file">Der Dateipfad mit allen Infos.</param>
        /// <returns>
        /// Gibt false zurück, wenn die Datei NICHT geöffnet werden kann.
        /// Gibt true zurück, wenn die Datei geöffnet werden kann.
        /// </returns>
        private bool CanOpenFile(string file)
        {
            try
            {
                // Versuch, die Datei zu öffnen
                using (File.Open(file, FileMode.Open)) { return true; }
            }
            catch
            {
                return false;
            }
        }
        private void setRecentData(string filename, bool addDatei)
        {
            string pfad = Path.GetDirectoryName(filename);
            mvm.AppTitle = mvm.AppTitle;
            if (mvm.RecentFiles[0].Dateiname.Contains("---"))
            {
                mvm.RecentFiles.RemoveAt(0);
            }
            if (mvm.RecentFolder[0].Pfadname.Contains("---"))
            {
                mvm.RecentFolder.RemoveAt(0);
            }
            for (int i = 0; i < mvm.RecentFiles.Count(); i++)
            {
                if (mvm.RecentFiles[i].Dateiname.Contains(filename))
                {
                    mvm.RecentFiles.RemoveAt(i);
                    break;
                }
            }
            for (int i = 0; i < mvm.RecentFolder.Count(); i++)
            {
                if (mvm.RecentFolder[i].Pfadname.Contains(pfad))
                {
                    mvm.RecentFolder.RemoveAt(i);
                    break;
                }
            }

            if (addDatei)
            {
                mvm.RecentFiles.Insert(0, new RecentData(filename, pfad, ""));
                if (mvm.RecentFiles.Count() > 8)
                {
                    mvm.RecentFiles.Remove(mvm.RecentFiles.Last());
                }
                mvm.RecentFolder.Insert(0, new RecentData(filename, pfad, ""));
                if (mvm.RecentFolder.Count() > 8)
                {
                    mvm.RecentFolder.Remove(mvm.RecentFolder.Last());
                }
                mvm.AppTitle = "SELRANEX Anchor Design - [" + filename.ToString() + "]";
                mvm.SLDateiName = filename;              // Dateiname in variable speichern

                mvm.DateiPfad = Path.GetDirectoryName(filename);
                mvm.DateiName = Path.GetFileNameWithoutExtension(filename);
            }

            int datenGruppe = 1;
            SaveLoad.Save_BenutzerUmgebung(MainWindow.settingsFile, datenGruppe);
        }
    }
}
