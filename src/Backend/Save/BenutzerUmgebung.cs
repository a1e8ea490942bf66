/*
 * Holds one user's environment settings as public fields: save folder, contact data, languages,
 * paper format, proxy login, update-search choice and recent file, folder and layout lists. It
 * fills them with empty defaults, with given values, or from the static MainWindow.mainViewModel.
 * Both the constructor taking true and setValuesFromMVM read that view model. setValuesFromMVM
 * returns without change when it is null, while the constructor dereferences it directly. The
 * recent lists are copied into new ObservableCollection instances, so adding to or removing from
 * the view model's lists later does not change these, though the RecentData entries themselves are
 * shared.
 */
using System;
using System.Collections.ObjectModel;

namespace AnchorDesign.Backend.Save
{
    /// <summary>
    /// Plain field container; every member is a public field, so any code holding the object may
    /// overwrite any setting directly.
    /// </summary>
    public class BenutzerUmgebung
    {
        public string savedir;                              // Der Speicherort
        public String ingBuero;                             // Ingenieur-Büro
        public String bearbeiter;                           // Bearbeiter
        public String email;                                // EMail-Adresse
        public String telefon;                              // Telefonnummer
        public string spracheAusdruck;                      // Ausgabesprache
        public int papierformat;                            // Das Papierformat
        public string sprache;                              // Die Sprache
        /// <summary>
        /// Null after the parameterless and the eight-argument constructors, and a fresh collection
        /// after the Boolean one or setValuesFromMVM with group 1 or 3.
        /// </summary>
        public ObservableCollection<RecentData> recentFiles;// Die zuletzt geöffneten Dateien.
        public String selectedLayout;                       // Das ausgewählte Layout
        public String ProxyServerAdresse;                   // Die Adresse des verwendeten Proxy-Servers
        public String ProxyServerPort;                      // Der Port des verwendeten Proxy-Servers
        public String ProxyAnmeldeName;                     // Username
        public String ProxyPasswort;                        // Passwort für Username
        public int selectedUpdateSuche;                     // enthält die eingestellte Update-Suche
        public String lastUpdateDate;                     // enthält das Datum des letzten Updates
        public String lastConnectionDate;                     // enthält das Datum der letzten Internetverbindung

        public ObservableCollection<RecentData> recentFolder;    // enthält die zuletzt geöffneten Verzeichnisse
        public ObservableCollection<RecentData> recentLayouts;    // enthält die zuletzt geöffneten Layouts

        /// <summary>
        /// Sets every string field to "" and the numbers to 0, but leaves recentFiles, recentFolder
        /// and recentLayouts null, so callers must create those lists before adding to them.
        /// </summary>
        public BenutzerUmgebung()
        {

            this.savedir = "";
            this.ingBuero = "";
            this.bearbeiter = "";
            this.email = "";
            this.telefon = "";
            this.spracheAusdruck = "";
            this.papierformat = 0;
            this.sprache = "";
            this.recentFiles = null;
            this.selectedLayout = "";
            this.ProxyServerAdresse = "";
            this.ProxyServerPort = "";
            this.ProxyAnmeldeName = "";
            this.ProxyPasswort = "";
            this.selectedUpdateSuche = 0;
            this.lastUpdateDate = "";
            this.lastConnectionDate = "";


        }

        /// <summary>
        /// True snapshots the current view model, and false builds a blank environment whose
        /// language is the current thread culture. In the true branch spracheAusdruck,
        /// papierformat, selectedLayout and the update fields are not assigned and stay null or 0.
        /// </summary>
        public BenutzerUmgebung(Boolean aktuelleUmgebung)
        {
            if (aktuelleUmgebung)
            {
                this.savedir = MainWindow.mainViewModel.DateiPfad;

                this.ingBuero = MainWindow.mainViewModel.IngBuero;
                this.bearbeiter = MainWindow.mainViewModel.Bearbeiter;
                this.email = MainWindow.mainViewModel.Email;
                this.telefon = MainWindow.mainViewModel.Telefon;
                this.ProxyServerAdresse = MainWindow.mainViewModel.ProxyServer;
                this.ProxyServerPort = MainWindow.mainViewModel.ProxyPort;
                this.ProxyAnmeldeName = MainWindow.mainViewModel.ProxyUserName;
                // Copied exactly as the view model holds it, unlike setValuesFromMVM, which passes
                // the password through EncryptPassword first.
                this.ProxyPasswort = MainWindow.mainViewModel.ProxyPassword;
                // Throws if SelectedSprache is null, since its SprachenKuerzel is read without a
                // check.
                this.sprache = MainWindow.mainViewModel.SelectedSprache.SprachenKuerzel;
                this.recentFiles = new ObservableCollection<RecentData>(MainWindow.mainViewModel.RecentFiles);
                this.recentFolder = new ObservableCollection<RecentData>(MainWindow.mainViewModel.RecentFolder);
                this.recentLayouts = new ObservableCollection<RecentData>(MainWindow.mainViewModel.RecentLayouts);
            }
            else
            {

                this.savedir = "";
                this.ingBuero = "";
                this.bearbeiter = "";
                this.email = "";
                this.telefon = "";
                this.spracheAusdruck = "";
                this.papierformat = 0;
                this.ProxyServerAdresse = "";
                this.ProxyServerPort = "";
                this.ProxyAnmeldeName = "";
                this.ProxyPasswort = "";
                // The culture name of the running thread, for example "de-DE", becomes the
                // starting language instead of "".
                this.sprache = System.Threading.Thread.CurrentThread.CurrentCulture.ToString();
                this.recentFiles = new ObservableCollection<RecentData>();  
                this.recentFolder = new ObservableCollection<RecentData>();  
                this.recentLayouts = new ObservableCollection<RecentData>();  
            }
        }

        /// <summary>
        /// Only the eight given values are set; the proxy fields, selectedLayout, update fields and
        /// all three recent lists stay null or 0.
        /// </summary>
        public BenutzerUmgebung(string savedir, string ingBuero, string bearbeiter, string email, string tel, string spracheAusdruck, int papierformat, string sprache)
        {
            this.savedir = savedir;
            this.ingBuero = ingBuero;
            this.bearbeiter = bearbeiter;
            this.email = email;
            this.telefon = tel;
            this.spracheAusdruck = spracheAusdruck;
            this.papierformat = papierformat;
            this.sprache = sprache;
        }


        /// <summary>
        /// Copies selected parts of the view model into this object: 0 means user data, 1 means
        /// program settings, 3 means both. Any other value, for example 2, leaves the object
        /// unchanged, as does a null view model.
        /// </summary>
        public void setValuesFromMVM(int datenGruppe)
        {
            if (MainWindow.mainViewModel != null)
            {
                if (datenGruppe == 0 || datenGruppe == 3) // Userdaten
                {
                    this.ingBuero = MainWindow.mainViewModel.IngBuero;
                    this.bearbeiter = MainWindow.mainViewModel.Bearbeiter;
                    this.email = MainWindow.mainViewModel.Email;
                    this.telefon = MainWindow.mainViewModel.Telefon;
                    // The proxy fields are written in both groups, so with datenGruppe 3 they are
                    // assigned twice with the same values.
                    this.ProxyServerAdresse = MainWindow.mainViewModel.ProxyServer;
                    this.ProxyServerPort = MainWindow.mainViewModel.ProxyPort;
                    this.ProxyAnmeldeName = MainWindow.mainViewModel.ProxyUserName;
                    this.ProxyPasswort = AnchorDesign.Utils.Update.Helper.EncryptPassword(MainWindow.mainViewModel.ProxyPassword);
                }

                if (datenGruppe == 1 || datenGruppe == 3) // Programmeinstellungen
                {
                    this.ProxyServerAdresse = MainWindow.mainViewModel.ProxyServer;
                    this.ProxyServerPort = MainWindow.mainViewModel.ProxyPort;
                    this.ProxyAnmeldeName = MainWindow.mainViewModel.ProxyUserName;
                    this.ProxyPasswort = AnchorDesign.Utils.Update.Helper.EncryptPassword(MainWindow.mainViewModel.ProxyPassword);
                    this.savedir = MainWindow.mainViewModel.DateiPfad;
                    // SelectedPapierFormat, SelectedSpracheAusdruck, SelectedSprache,
                    // SelectedLayout and SelectedUpdatesuche are dereferenced without checks, so
                    // any of them being null throws here after earlier fields were already
                    // overwritten.
                    this.papierformat = MainWindow.mainViewModel.SelectedPapierFormat.Id;
                    this.spracheAusdruck = MainWindow.mainViewModel.SelectedSpracheAusdruck.SprachenKuerzel; 
                    this.sprache = MainWindow.mainViewModel.SelectedSprache.SprachenKuerzel;
                    this.recentFiles = new ObservableCollection<RecentData>(MainWindow.mainViewModel.RecentFiles);
                    this.recentFolder = new ObservableCollection<RecentData>(MainWindow.mainViewModel.RecentFolder);
                    this.recentLayouts = new ObservableCollection<RecentData>(MainWindow.mainViewModel.RecentLayouts);
                    this.selectedLayout = MainWindow.mainViewModel.SelectedLayout.Shortname;                  
                    this.selectedUpdateSuche = MainWindow.mainViewModel.SelectedUpdatesuche.Id;
                    this.lastUpdateDate = MainWindow.mainViewModel.TxtLetztesUpdate;
                    this.lastConnectionDate = MainWindow.mainViewModel.TxtletzteConnection;
                    // Side effect on the view model rather than on this object: the current
                    // Skalierung becomes the stored UserSkalierung whenever program settings are
                    // taken over.
                    MainWindow.mainViewModel.UserSkalierung = MainWindow.mainViewModel.Skalierung;
                }     
            }
        }

    }
    /// <summary>
    /// One entry of a recent list; Shortname is the text meant for display, and Dateiname and
    /// Pfadname keep the full values.
    /// </summary>
    public class RecentData
    {
        private String dateiname;
        private String pfadname;
        private String shortname;

        public String Dateiname { get => dateiname; set { dateiname = value; } }
        public String Pfadname { get => pfadname; set { pfadname = value; } }
        public String Shortname { get => shortname; set { shortname = value; } }

        /// <summary>
        /// Chosen for new RecentData() over the all-optional constructor, because C# prefers the
        /// overload that needs no default arguments, so here no short name is derived.
        /// </summary>
        public RecentData()
        {
            this.dateiname = "";
            this.pfadname = "";
            this.shortname = "";
        }

        /// <summary>
        /// When no shortname is passed, a shortened display name is derived from dateiname; a
        /// non-empty shortname is kept as given.
        /// </summary>
        public RecentData(String dateiname = "", String pfadname = "", String shortname = "")
        {
            this.dateiname = dateiname;
            this.pfadname = pfadname;
            this.shortname = shortname;
            if(shortname == "")
            {
                // Nur der Dateiname wird übermittelt
                string home_dir = System.Environment.GetFolderPath(System.Environment.SpecialFolder.UserProfile);
                // For "D:\Daten\a.dat" this is "D:\"; for a relative name like "a.dat" it is "".
                string root_dir = System.IO.Path.GetPathRoot(dateiname);
                try
                {
                    this.shortname = dateiname.Replace(home_dir, "...");
                    this.shortname = this.shortname.Replace(root_dir, "...");
                }
                catch
                {
                    // Any exception from either Replace ends here, for example a null dateiname or
                    // an empty root, because String.Replace rejects an empty search value, and the
                    // entry then has no display name.
                    this.shortname = "";
                }
            }
        }
    }
}
