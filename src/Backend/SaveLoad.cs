using AnchorDesign.Backend.Editoren.Save;
using AnchorDesign.Backend.Save;
using AnchorDesign.Statics;
using AnchorDesign.View.Views.CustomMessageBox;
using System;
using System.IO;
using System.Windows;
using System.Xml.Serialization;

namespace AnchorDesign.Backend
{
    /// <summary>
    /// Schreibt und liest die Dateien des Programms als XML: die Benutzerumgebung (settings.xml), die Bemessung (.MAD)
    /// und liest Dateien im alten Format (.SELRANEX). Jede Datei hat das Wurzelelement AnchorDesign mit dem Element data,
    /// darin die öffentlichen Felder der Datenklasse unter ihrem Namen (die Update-Prüfung schreibt /AnchorDesign/data/lastConnectionDate).
    /// </summary>
    public static class SaveLoad
    {
        [XmlRoot("AnchorDesign")]
        public class Datei<T>
        {
            public T data;
        }

        /// <summary>
        /// Übernimmt die Datengruppe (0 Benutzerdaten, 1 Programmeinstellungen, 3 beide) aus dem MainViewModel und speichert die Benutzerumgebung
        /// </summary>
        public static void Save_BenutzerUmgebung(string dateiName, int datenGruppe)
        {
            AppStatics.benutzerSpezifischeWerte.setValuesFromMVM(datenGruppe);
            speichern(dateiName, AppStatics.benutzerSpezifischeWerte);
        }

        /// <summary>
        /// Liest die Benutzerumgebung nach AppStatics.benutzerSpezifischeWerte; false, wenn die Datei nicht gelesen werden kann
        /// </summary>
        public static bool Load_BenutzerUmgebung(string dateiName)
        {
            try
            {
                AppStatics.benutzerSpezifischeWerte = laden<BenutzerUmgebung>(dateiName);
                return true;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return false;
            }
        }

        /// <summary>
        /// Speichert die aktuelle Bemessung
        /// </summary>
        public static void Save_SaveValues(string dateiName)
        {
            SaveValues werte = new SaveValues();
            werte.speichereMVM();
            speichern(dateiName, werte);
        }

        /// <summary>
        /// Öffnet eine gespeicherte Bemessung und setzt ihre Werte in die ViewModels; ihre Rückgängig-Liste beginnt neu
        /// (den Dateinamen setzt DateiOeffnenAction danach)
        /// </summary>
        public static void Load_SaveFile(string dateiName)
        {
            laden<SaveValues>(dateiName).ladeMVM();
            MainWindow.mainViewModel.OldViewModel.newOldValues();
        }

        /// <summary>
        /// Importiert eine Datei im alten Format; die Felder von SaveValuesOld heißen wie in diesen Dateien.
        /// Eine Datei anderer Form meldet, dass sie nicht kompatibel ist; eine importierte Bemessung beginnt ihre Rückgängig-Liste neu
        /// </summary>
        public static void Load_oldFileFormat(string dateiName)
        {
            SaveValuesOld werte;
            try
            {
                werte = laden<SaveValuesOld>(dateiName);
            }
            catch (InvalidOperationException)
            {
                CustomMessageBox.Show("Die Datei ist nicht kompatibel.", "Fehler", MessageBoxButton.OK);
                return;
            }
            werte.ladeMVM();
            MainWindow.mainViewModel.OldViewModel.newOldValues();
        }

        private static void speichern<T>(string dateiName, T daten)
        {
            using (StreamWriter writer = new StreamWriter(dateiName))
            {
                new XmlSerializer(typeof(Datei<T>)).Serialize(writer, new Datei<T> { data = daten });
            }
        }

        private static T laden<T>(string dateiName)
        {
            using (StreamReader reader = new StreamReader(dateiName))
            {
                return ((Datei<T>)new XmlSerializer(typeof(Datei<T>)).Deserialize(reader)).data;
            }
        }
    }
}
