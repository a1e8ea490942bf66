/*
 * The state of the main window that every action, check and view reads through
 * MainWindow.mainViewModel: the visibility and enabled flags of the ribbon, the positions and
 * drawing limits derived from the input, the messages and tool tips of the checks, the project
 * and program settings, and the child view models (InputViewModel for the input,
 * UIControlsViewModel for camera, mouse and undo). The constructor creates the children and the
 * lists; it touches no AppStatics, because static initialisers read MainWindow.mainViewModel,
 * which is assigned only after the constructor returns. Setters raise PropertyChanged, as the
 * missing MainWindow.xaml and the code-behind bindings (camera rotation, Massketten tool tips)
 * bind to them.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using AnchorDesign.Actions;
using AnchorDesign.Backend;
using AnchorDesign.Backend.Save;
using AnchorDesign.Statics;
using AnchorDesign.Utils.Update;

namespace AnchorDesign.View.ViewModels
{
    /// <summary>
    /// Holds the main window's state as one notifying object. Nearly every member is a field paired
    /// with a property whose setter stores the value and raises PropertyChanged under its own name
    /// through OnPropertyChanged, so a binding rereads it. A few setters do more: ZeichenPause and
    /// Skalierung also announce the computed IsNotCalculating and Scalefactor, SelectedSprache
    /// switches the program language, and SelectedSpracheAusdruck clears two DruckEditor statics.
    /// The constructor builds the two child view models, copies the stored user settings in through
    /// setValuesFromBenutzerUmgebung, and ties the auto-calculation label to language changes. The
    /// methods start the calculation chain, push hole sizes into the selected anchor group, and
    /// keep the update text of the status bar in step with two update handlers and the current
    /// language.
    /// </summary>
    public class MainViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Raised only through OnPropertyChanged. A computed property such as IsNotCalculating or
        /// Scalefactor has no setter of its own, so its notice has to come from the setter of the
        /// value it reads.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills propertyName with the caller's name, so each setter calls
        /// OnPropertyChanged() with no argument and raises, for example, "Bearbeiter". A call made
        /// from outside a setter passes the name as a string, as gapSizeChanged does. With no
        /// subscriber attached, nothing happens.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Order matters here. setValuesFromBenutzerUmgebung assigns SelectedSprache through its
        /// setter, which hands the stored language to LanguageSwitcher.setLanguage. Only then is
        /// the auto-calculation label looked up, so it is read after the stored language has been
        /// applied rather than before.
        /// </summary>
        public MainViewModel()
        {
            // Both child view models are get-only and created once, here. Every binding to them
            // therefore sees the same instance for the life of this view model.
            InputViewModel = new InputViewModel();
            UIControlsViewModel = new UIControlsViewModel();
            // Needs AppStatics.benutzerSpezifischeWerte to be non-null, because every line of
            // setValuesFromBenutzerUmgebung dereferences it.
            setValuesFromBenutzerUmgebung(AppStatics.benutzerSpezifischeWerte);
            // the toggle's label, which AutoCalc_Click and each language switch set anew
            AutoCalcLabel = (string)Application.Current.TryFindResource("Automatische_Berechnung");
            // The static LanguageChanged event keeps this lambda, and through it this view model,
            // for as long as the event lives. TryFindResource returns null for a missing key, so a
            // missing resource leaves the label null instead of throwing.
            View.Lang.LanguageSwitcher.LanguageChanged += (sender, e) => AutoCalcLabel = (string)Application.Current.TryFindResource("Automatische_Berechnung");
        }

        // MainWindow loads the settings file into AppStatics.benutzerSpezifischeWerte before it makes this view model:
        // the reverse of BenutzerUmgebung.setValuesFromMVM. An empty recent file or folder list holds the "---" entry the
        // actions remove; an empty layout list holds the standard layout that the start writes (index 0, not deletable).
        private void setValuesFromBenutzerUmgebung(BenutzerUmgebung werte)
        {
            // The settings strings are copied as they stand, through the properties, so each
            // raises PropertyChanged. A null value in the settings replaces the "" start value of
            // the field with null.
            DateiPfad = werte.savedir;
            IngBuero = werte.ingBuero;
            Bearbeiter = werte.bearbeiter;
            Email = werte.email;
            Telefon = werte.telefon;
            ProxyServer = werte.ProxyServerAdresse;
            ProxyPort = werte.ProxyServerPort;
            ProxyUserName = werte.ProxyAnmeldeName;
            // ProxyPassword holds the result of Helper.DecryptPassword, not the text kept in the
            // settings object.
            ProxyPassword = Helper.DecryptPassword(werte.ProxyPasswort);
            TxtLetztesUpdate = werte.lastUpdateDate;
            TxtletzteConnection = werte.lastConnectionDate;
            // Picks the language whose SprachenKuerzel equals the stored code. If no entry
            // matches, or the code is null, entry 0 is chosen, so the list must hold at least one
            // language. The print language assigned on the next line falls back to this choice
            // instead of entry 0. Because this assignment goes through the property, setLanguage
            // already runs here, during construction.
            SelectedSprache = AppStatics.verfuegbareSprachen.FirstOrDefault(s => s.SprachenKuerzel == werte.sprache) ?? AppStatics.verfuegbareSprachen[0];
            // the field, not the property: its setter resets DruckEditor's statics, whose initialiser reads MainWindow.mainViewModel
            selectedSpracheAusdruck = AppStatics.verfuegbareSprachen.FirstOrDefault(s => s.SprachenKuerzel == werte.spracheAusdruck) ?? SelectedSprache;
            // Same lookup, matched by Id. An unknown or missing stored Id gives entry 0, so
            // PapierFormatDataList must not be empty.
            SelectedPapierFormat = AppStatics.PapierFormatDataList.FirstOrDefault(a => a.Id == werte.papierformat) ?? AppStatics.PapierFormatDataList[0];
            // Same rule for the update search setting: the matching Id, else entry 0 of
            // UpdateSucheDataList.
            SelectedUpdatesuche = AppStatics.UpdateSucheDataList.FirstOrDefault(a => a.Id == werte.selectedUpdateSuche) ?? AppStatics.UpdateSucheDataList[0];
            // One loop serves three lists. Each pair joins a view-model list with the saved
            // collection that fills it. The view-model lists are the get-only collections created
            // at field initialisation, so they are empty when this runs, and entries are appended
            // in their saved order.
            foreach (var (liste, gespeichert) in new[] { (RecentFiles, werte.recentFiles), (RecentFolder, werte.recentFolder), (RecentLayouts, werte.recentLayouts) })
            {
                // A null saved collection is treated as an empty one, so a settings file that
                // lacks one of the lists does not fail here.
                foreach (RecentData eintrag in gespeichert ?? new ObservableCollection<RecentData>())
                    liste.Add(eintrag);
                // liste == RecentLayouts compares references, which singles out the layout list:
                // only it receives the standard layout entry, while the two other lists get a
                // "---" placeholder. Example: with recentFiles null and recentLayouts holding two
                // entries, RecentFiles ends with the single "---" entry, and RecentLayouts keeps
                // its two entries with no standard entry added.
                if (liste.Count == 0)
                    liste.Add(liste == RecentLayouts ? new RecentData("Standard-DesktopLayout.ini", Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Standard-Desktop") : new RecentData("---", "---", "---"));
            }
            // Selects the layout by Shortname. When the stored name is null or matches nothing,
            // the first entry is chosen. The loop above guarantees RecentLayouts is never empty at
            // this point, so index 0 always exists. Example: with only the standard entry present,
            // SelectedLayout becomes the "Standard-Desktop" entry.
            SelectedLayout = RecentLayouts.FirstOrDefault(r => r.Shortname == werte.selectedLayout) ?? RecentLayouts[0];
        }

        #region Unter-ViewModels und Listen

        /// <summary>
        /// Get-only: these children cannot be replaced after construction, so no PropertyChanged is
        /// ever needed for them.
        /// </summary>
        public InputViewModel InputViewModel { get; }
        public UIControlsViewModel UIControlsViewModel { get; }

        // the stand-off installation lists of the ribbon are the lists of AppStatics
        public ObservableCollection<ListAbstandsMontage> AbstandsmontageDataList => AppStatics.AbstandsmontageDataList;
        /// <summary>
        /// Expression-bodied, so every read returns whatever AppStatics holds at that moment. If
        /// AppStatics swaps in another collection, no notice is raised here; a binding sees the new
        /// list only when it reads the property again.
        /// </summary>
        public ObservableCollection<ListAbstandsMontage> AbstandsmontageNichtmetallDataList => AppStatics.AbstandsmontageNichtmetallDataList;

        // tool tips of the spacing dimension chains, bound by index (Massketten); Kontrolle refills them
        public ObservableCollection<string> Achsabstaende_sxTT { get; } = new ObservableCollection<string>();
        /// <summary>
        /// Like every get-only list in this region, these collections can change only in place and
        /// never as a new instance. A binding made once therefore follows all later additions and
        /// removals through the collection's own CollectionChanged.
        /// </summary>
        public ObservableCollection<string> Achsabstaende_syTT { get; } = new ObservableCollection<string>();
        /// <summary>
        /// Errors and hints are held in two separate lists; nothing in this class moves entries
        /// between them or into MeldungenListe.
        /// </summary>
        public ObservableCollection<Meldungen> FehlerListe { get; } = new ObservableCollection<Meldungen>();
        public ObservableCollection<Meldungen> HinweisListe { get; } = new ObservableCollection<Meldungen>();
        // MeldungenListe is what the message panel shows: MeldungenListeAbt plus the messages of the selected load case
        public ObservableCollection<Meldungen> MeldungenListe { get; } = new ObservableCollection<Meldungen>();
        /// <summary>
        /// Filled apart from MeldungenListe; this class does not combine the two lists itself.
        /// </summary>
        public ObservableCollection<Meldungen> MeldungenListeAbt { get; } = new ObservableCollection<Meldungen>();
        public ObservableCollection<string> ListeRotMarkierteTextfelder { get; } = new ObservableCollection<string>();
        public ObservableCollection<Aufzaehlung> ListeLayoutNames { get; } = new ObservableCollection<Aufzaehlung>();
        // the load cases chosen for the report (EditorShowAction fills it)
        public ObservableCollection<Einwirkungen> PrintableEinwirkungenListe { get; } = new ObservableCollection<Einwirkungen>();
        /// <summary>
        /// In this class the three recent lists are filled only by setValuesFromBenutzerUmgebung,
        /// which leaves each of them with at least one entry.
        /// </summary>
        public ObservableCollection<RecentData> RecentFiles { get; } = new ObservableCollection<RecentData>();
        public ObservableCollection<RecentData> RecentFolder { get; } = new ObservableCollection<RecentData>();
        public ObservableCollection<RecentData> RecentLayouts { get; } = new ObservableCollection<RecentData>();

        #endregion

        #region Berechnete Werte

        /// <summary>
        /// Built anew on every read from AppStatics.firmaTxt, and it raises no notice of its own
        /// when firmaTxt changes. A null firmaTxt concatenates as empty text, giving " Anchor
        /// Design".
        /// </summary>
        public string AppTitleFirma => AppStatics.firmaTxt + " Anchor Design";

        // VerankerungstiefeAction sets ZeichenPause for the time of a calculation
        public bool IsNotCalculating => !ZeichenPause;

        // Skalierung is in percent
        public double Scalefactor => Skalierung / 100;

        // the approval document of the selected anchor in the program language; "" when there is none
        public string SelectedAnchorAssessmentUri
        {
            // Computed on each read. Neither the SelectedAnchor setter nor the SelectedSprache
            // setter announces this property by name.
            get
            {
                // A language code starting with "de", such as "de" or "de-AT", picks the German
                // document; any other code, or no SelectedSprache at all, picks the English one.
                // The ?. operator turns a null anchor into a null URI.
                string uri = SelectedSprache != null && SelectedSprache.SprachenKuerzel.StartsWith("de") ? SelectedAnchor?.Av_NummerUriMKTde : SelectedAnchor?.Av_NummerUriMKTen;
                // Turns a null URI into "", so a reader never receives null. Example: a null
                // anchor gives "".
                return uri ?? "";
            }
        }

        // folder of the report and its pictures before they are saved elsewhere
        public string TempDateiPfad => Path.GetTempPath();

        #endregion

        #region Eigenschaften

        // the update button PeriodicCheck puts into the status bar
        public Button UpdateButton { get; set; }

        private bool zeichenPause;
        /// <summary>
        /// This one setter raises two notices, because IsNotCalculating is computed from this
        /// field. Without the second notice, a control bound to IsNotCalculating would keep its old
        /// state. Example: setting true makes IsNotCalculating false.
        /// </summary>
        public bool ZeichenPause { get => zeichenPause; set { zeichenPause = value; OnPropertyChanged(); OnPropertyChanged("IsNotCalculating"); } }
        private double skalierung = 100;
        /// <summary>
        /// The scale starts at 100, which gives a Scalefactor of 1.0. Setting 150 gives 1.5 and
        /// setting 50 gives 0.5; the division is done on doubles, so no fraction is lost. Both
        /// notices are raised on every assignment.
        /// </summary>
        public double Skalierung { get => skalierung; set { skalierung = value; OnPropertyChanged(); OnPropertyChanged("Scalefactor"); } }
        // the update state as text for the status bar button
        private string txtUpdateVorhanden = "";
        /// <summary>
        /// Holds only the text. The status bar button's Content is copied from it by
        /// updateButtonStatusBar_eventCompatibleMethod.
        /// </summary>
        public string TxtUpdateVorhanden { get => txtUpdateVorhanden; set { txtUpdateVorhanden = value; OnPropertyChanged(); } }
        private double a3_wert;
        public double A3_wert { get => a3_wert; set { a3_wert = value; OnPropertyChanged(); } }
        private bool abstandETextEnabled;
        public bool AbstandETextEnabled { get => abstandETextEnabled; set { abstandETextEnabled = value; OnPropertyChanged(); } }
        /// <summary>
        /// Visibility fields that have no initialiser start at the enum's default value, Visible.
        /// Only ErgebnisseNotVisible starts Collapsed.
        /// </summary>
        private Visibility achsabstaendeVisible;
        public Visibility AchsabstaendeVisible { get => achsabstaendeVisible; set { achsabstaendeVisible = value; OnPropertyChanged(); } }
        private Visibility achsSx1TextVisible;
        public Visibility AchsSx1TextVisible { get => achsSx1TextVisible; set { achsSx1TextVisible = value; OnPropertyChanged(); } }
        private Visibility achsSx2TextVisible;
        public Visibility AchsSx2TextVisible { get => achsSx2TextVisible; set { achsSx2TextVisible = value; OnPropertyChanged(); } }
        private Visibility achsSy1TextVisible;
        public Visibility AchsSy1TextVisible { get => achsSy1TextVisible; set { achsSy1TextVisible = value; OnPropertyChanged(); } }
        private Visibility achsSy2TextVisible;
        public Visibility AchsSy2TextVisible { get => achsSy2TextVisible; set { achsSy2TextVisible = value; OnPropertyChanged(); } }
        private bool alphaTextEnabled;
        public bool AlphaTextEnabled { get => alphaTextEnabled; set { alphaTextEnabled = value; OnPropertyChanged(); } }
        private int ankergruppe642;
        public int Ankergruppe642 { get => ankergruppe642; set { ankergruppe642 = value; OnPropertyChanged(); } }
        private Visibility ankergruppeEditorVisible;
        public Visibility AnkergruppeEditorVisible { get => ankergruppeEditorVisible; set { ankergruppeEditorVisible = value; OnPropertyChanged(); } }
        private bool ankergruppeEnabled;
        public bool AnkergruppeEnabled { get => ankergruppeEnabled; set { ankergruppeEnabled = value; OnPropertyChanged(); } }
        private Visibility ankergruppeMehrfachVisible;
        public Visibility AnkergruppeMehrfachVisible { get => ankergruppeMehrfachVisible; set { ankergruppeMehrfachVisible = value; OnPropertyChanged(); } }
        private AnkergruppenEditorViewModel ankerGruppenEditorViewModel;
        /// <summary>
        /// Null until it is assigned from outside; the constructor does not create it.
        /// </summary>
        public AnkergruppenEditorViewModel AnkerGruppenEditorViewModel { get => ankerGruppenEditorViewModel; set { ankerGruppenEditorViewModel = value; OnPropertyChanged(); } }
        private Visibility ankergruppeVisible;
        public Visibility AnkergruppeVisible { get => ankergruppeVisible; set { ankergruppeVisible = value; OnPropertyChanged(); } }
        private ObservableCollection<AnkerLaengen> ankerlaengen;
        /// <summary>
        /// Starts null, unlike DuebelListe, so any reader must handle null until this is set.
        /// Assigning a whole new collection raises PropertyChanged, so bindings switch to the new
        /// instance.
        /// </summary>
        public ObservableCollection<AnkerLaengen> Ankerlaengen { get => ankerlaengen; set { ankerlaengen = value; OnPropertyChanged(); } }
        private bool ansAnkerplatteChecked;
        public bool AnsAnkerplatteChecked { get => ansAnkerplatteChecked; set { ansAnkerplatteChecked = value; OnPropertyChanged(); } }
        private bool ansEinwirkungenAnkerChecked;
        public bool AnsEinwirkungenAnkerChecked { get => ansEinwirkungenAnkerChecked; set { ansEinwirkungenAnkerChecked = value; OnPropertyChanged(); } }
        private bool ansLastenChecked;
        public bool AnsLastenChecked { get => ansLastenChecked; set { ansLastenChecked = value; OnPropertyChanged(); } }
        private bool ansUntergrundChecked;
        public bool AnsUntergrundChecked { get => ansUntergrundChecked; set { ansUntergrundChecked = value; OnPropertyChanged(); } }
        private int anzahl_Ladevorgang;
        /// <summary>
        /// A plain counter with no limit or reset in this class.
        /// </summary>
        public int Anzahl_Ladevorgang { get => anzahl_Ladevorgang; set { anzahl_Ladevorgang = value; OnPropertyChanged(); } }
        // the product name of the firm until a file gives the title its name
        private string appTitle;
        /// <summary>
        /// A null title reads as AppTitleFirma. Setting a value shows that value, and setting null
        /// again returns to the firm title. Example: after assigning "x.ads" the title reads
        /// "x.ads"; after assigning null it reads the firm text followed by " Anchor Design".
        /// </summary>
        public string AppTitle { get => appTitle ?? AppTitleFirma; set { appTitle = value; OnPropertyChanged(); } }
        private Visibility ausdruckIntern;
        public Visibility AusdruckIntern { get => ausdruckIntern; set { ausdruckIntern = value; OnPropertyChanged(); } }
        private int auswahlDruckLastfaelle;
        public int AuswahlDruckLastfaelle { get => auswahlDruckLastfaelle; set { auswahlDruckLastfaelle = value; OnPropertyChanged(); } }
        // on: the start calculates the default design (MainWindow calls startBerechnungen), which Kontrolle stops while it is off
        private bool autoCalcChecked = true;
        /// <summary>
        /// Starts true, so automatic calculation is on before any setting or user action changes
        /// it.
        /// </summary>
        public bool AutoCalcChecked { get => autoCalcChecked; set { autoCalcChecked = value; OnPropertyChanged(); } }
        private string autoCalcLabel = "";
        /// <summary>
        /// Starts as "" and is replaced in the constructor by the resource text of the current
        /// language.
        /// </summary>
        public string AutoCalcLabel { get => autoCalcLabel; set { autoCalcLabel = value; OnPropertyChanged(); } }
        private bool autoSkalierung;
        public bool AutoSkalierung { get => autoSkalierung; set { autoSkalierung = value; OnPropertyChanged(); } }
        private string bauvorhaben = "";
        /// <summary>
        /// The project texts start as "" rather than null, so they can be joined into text without
        /// checks until a null is assigned.
        /// </summary>
        public string Bauvorhaben { get => bauvorhaben; set { bauvorhaben = value; OnPropertyChanged(); } }
        private string bearbeiter = "";
        public string Bearbeiter { get => bearbeiter; set { bearbeiter = value; OnPropertyChanged(); } }
        private string bemerkung = "";
        public string Bemerkung { get => bemerkung; set { bemerkung = value; OnPropertyChanged(); } }
        private double betonrandXneg;
        public double BetonrandXneg { get => betonrandXneg; set { betonrandXneg = value; OnPropertyChanged(); } }
        private double betonrandXpos;
        public double BetonrandXpos { get => betonrandXpos; set { betonrandXpos = value; OnPropertyChanged(); } }
        private double betonrandYneg;
        public double BetonrandYneg { get => betonrandYneg; set { betonrandYneg = value; OnPropertyChanged(); } }
        private double betonrandYpos;
        public double BetonrandYpos { get => betonrandYpos; set { betonrandYpos = value; OnPropertyChanged(); } }
        private int bohrertyp;
        public int Bohrertyp { get => bohrertyp; set { bohrertyp = value; OnPropertyChanged(); } }
        private bool brandBtChecked;
        public bool BrandBtChecked { get => brandBtChecked; set { brandBtChecked = value; OnPropertyChanged(); } }
        private double cameraRotationX;
        /// <summary>
        /// CameraRotationX and CameraRotationY are doubles, while CameraRotationZ is an int. A
        /// fractional Z angle therefore has to be converted before it is assigned.
        /// </summary>
        public double CameraRotationX { get => cameraRotationX; set { cameraRotationX = value; OnPropertyChanged(); } }
        private double cameraRotationY;
        public double CameraRotationY { get => cameraRotationY; set { cameraRotationY = value; OnPropertyChanged(); } }
        private int cameraRotationZ;
        public int CameraRotationZ { get => cameraRotationZ; set { cameraRotationZ = value; OnPropertyChanged(); } }
        private int counterFile;
        /// <summary>
        /// A plain counter; nothing in this class increments it.
        /// </summary>
        public int CounterFile { get => counterFile; set { counterFile = value; OnPropertyChanged(); } }
        private string dateiName = "";
        public string DateiName { get => dateiName; set { dateiName = value; OnPropertyChanged(); } }
        private string dateiPfad = "";
        /// <summary>
        /// Set from the settings' savedir in the constructor; "" only if the view model were built
        /// without settings.
        /// </summary>
        public string DateiPfad { get => dateiPfad; set { dateiPfad = value; OnPropertyChanged(); } }
        private string dickehTextTT = "";
        /// <summary>
        /// The tool tip texts start as "" and are set from outside; no setter here formats them.
        /// </summary>
        public string DickehTextTT { get => dickehTextTT; set { dickehTextTT = value; OnPropertyChanged(); } }
        private Visibility dimDickeTbVisible;
        public Visibility DimDickeTbVisible { get => dimDickeTbVisible; set { dimDickeTbVisible = value; OnPropertyChanged(); } }
        private Visibility dimRingTbVisible;
        public Visibility DimRingTbVisible { get => dimRingTbVisible; set { dimRingTbVisible = value; OnPropertyChanged(); } }
        private Visibility dimRundTbVisible;
        public Visibility DimRundTbVisible { get => dimRundTbVisible; set { dimRundTbVisible = value; OnPropertyChanged(); } }
        private string dimtTextTT = "";
        public string DimtTextTT { get => dimtTextTT; set { dimtTextTT = value; OnPropertyChanged(); } }
        private Visibility dimXTbVisible;
        public Visibility DimXTbVisible { get => dimXTbVisible; set { dimXTbVisible = value; OnPropertyChanged(); } }
        private string dimxTextTT = "";
        public string DimxTextTT { get => dimxTextTT; set { dimxTextTT = value; OnPropertyChanged(); } }
        private Visibility dimYTbVisible;
        public Visibility DimYTbVisible { get => dimYTbVisible; set { dimYTbVisible = value; OnPropertyChanged(); } }
        private string dimyTextTT = "";
        public string DimyTextTT { get => dimyTextTT; set { dimyTextTT = value; OnPropertyChanged(); } }
        private bool drucktDynamic;
        public bool DrucktDynamic { get => drucktDynamic; set { drucktDynamic = value; OnPropertyChanged(); } }
        private bool drucktUebersicht;
        public bool DrucktUebersicht { get => drucktUebersicht; set { drucktUebersicht = value; OnPropertyChanged(); } }
        private bool druckvorgangAktiv;
        public bool DruckvorgangAktiv { get => druckvorgangAktiv; set { druckvorgangAktiv = value; OnPropertyChanged(); } }
        private ObservableCollection<Duebel> duebelListe = new ObservableCollection<Duebel>();
        /// <summary>
        /// Starts as an empty collection rather than null. The setter can swap in another instance:
        /// bindings follow the swap through PropertyChanged, but handlers attached to the old
        /// collection's CollectionChanged see no later changes.
        /// </summary>
        public ObservableCollection<Duebel> DuebelListe { get => duebelListe; set { duebelListe = value; OnPropertyChanged(); } }
        private double durchmesserRundloch;
        public double DurchmesserRundloch { get => durchmesserRundloch; set { durchmesserRundloch = value; OnPropertyChanged(); } }
        private string durchmesserTextTT = "";
        public string DurchmesserTextTT { get => durchmesserTextTT; set { durchmesserTextTT = value; OnPropertyChanged(); } }
        private bool dynaBtChecked;
        public bool DynaBtChecked { get => dynaBtChecked; set { dynaBtChecked = value; OnPropertyChanged(); } }
        private string email = "";
        public string Email { get => email; set { email = value; OnPropertyChanged(); } }
        private Visibility ergebnisseNotVisible = Visibility.Collapsed;
        /// <summary>
        /// The only Visibility field given an explicit start value. The pair starts with
        /// ErgebnisseVisible Visible and ErgebnisseNotVisible Collapsed, and nothing in this class
        /// keeps them opposite, so each must be set on its own.
        /// </summary>
        public Visibility ErgebnisseNotVisible { get => ergebnisseNotVisible; set { ergebnisseNotVisible = value; OnPropertyChanged(); } }
        private Visibility ergebnisseVisible;
        public Visibility ErgebnisseVisible { get => ergebnisseVisible; set { ergebnisseVisible = value; OnPropertyChanged(); } }
        private ObservableCollection<Achs4Rand> exist_achs_sx;
        /// <summary>
        /// Both axis lists start null until a caller assigns them.
        /// </summary>
        public ObservableCollection<Achs4Rand> Exist_achs_sx { get => exist_achs_sx; set { exist_achs_sx = value; OnPropertyChanged(); } }
        private ObservableCollection<Achs4Rand> exist_achs_sy;
        public ObservableCollection<Achs4Rand> Exist_achs_sy { get => exist_achs_sy; set { exist_achs_sy = value; OnPropertyChanged(); } }
        private Visibility festigkeitsklasseVisible;
        public Visibility FestigkeitsklasseVisible { get => festigkeitsklasseVisible; set { festigkeitsklasseVisible = value; OnPropertyChanged(); } }
        private bool filledLLEnabled;
        public bool FilledLLEnabled { get => filledLLEnabled; set { filledLLEnabled = value; OnPropertyChanged(); } }
        private bool hefTextEnabled;
        public bool HefTextEnabled { get => hefTextEnabled; set { hefTextEnabled = value; OnPropertyChanged(); } }
        private double hoehePrintAusgleich;
        public double HoehePrintAusgleich { get => hoehePrintAusgleich; set { hoehePrintAusgleich = value; OnPropertyChanged(); } }
        private string imgClose = "Images/close_weiss.png";
        /// <summary>
        /// The three window-button icons start as these relative image paths, and their setters can
        /// swap in other paths.
        /// </summary>
        public string ImgClose { get => imgClose; set { imgClose = value; OnPropertyChanged(); } }
        private string imgMaxWindow = "Images/window_klein_weiss.png";
        public string ImgMaxWindow { get => imgMaxWindow; set { imgMaxWindow = value; OnPropertyChanged(); } }
        private string imgMinWindow = "Images/window_min_weiss.png";
        public string ImgMinWindow { get => imgMinWindow; set { imgMinWindow = value; OnPropertyChanged(); } }
        private string ingBuero = "";
        /// <summary>
        /// Like Bearbeiter, Email and Telefon, this starts as "" and is overwritten from the
        /// settings in the constructor.
        /// </summary>
        public string IngBuero { get => ingBuero; set { ingBuero = value; OnPropertyChanged(); } }
        private Visibility kopfformVisible;
        public Visibility KopfformVisible { get => kopfformVisible; set { kopfformVisible = value; OnPropertyChanged(); } }
        private string labelAchsSx1 = "";
        public string LabelAchsSx1 { get => labelAchsSx1; set { labelAchsSx1 = value; OnPropertyChanged(); } }
        private string labelAchsSy1 = "";
        public string LabelAchsSy1 { get => labelAchsSy1; set { labelAchsSy1 = value; OnPropertyChanged(); } }
        private bool ladeAlteDatei;
        /// <summary>
        /// The load-related flags are plain values; their setters only notify and do not start or
        /// stop anything.
        /// </summary>
        public bool LadeAlteDatei { get => ladeAlteDatei; set { ladeAlteDatei = value; OnPropertyChanged(); } }
        private bool ladevorgangAktiv;
        public bool LadevorgangAktiv { get => ladevorgangAktiv; set { ladevorgangAktiv = value; OnPropertyChanged(); } }
        private double laengeLangloch;
        public double LaengeLangloch { get => laengeLangloch; set { laengeLangloch = value; OnPropertyChanged(); } }
        private Visibility langlochTbVisible;
        public Visibility LanglochTbVisible { get => langlochTbVisible; set { langlochTbVisible = value; OnPropertyChanged(); } }
        private bool lastenRedundant;
        public bool LastenRedundant { get => lastenRedundant; set { lastenRedundant = value; OnPropertyChanged(); } }
        private bool lFAktiv;
        public bool LFAktiv { get => lFAktiv; set { lFAktiv = value; OnPropertyChanged(); } }
        private bool lFAuswahl;
        public bool LFAuswahl { get => lFAuswahl; set { lFAuswahl = value; OnPropertyChanged(); } }
        private bool lFfehlerfrei;
        public bool LFfehlerfrei { get => lFfehlerfrei; set { lFfehlerfrei = value; OnPropertyChanged(); } }
        private Visibility lokaleDatenAbweichung;
        public Visibility LokaleDatenAbweichung { get => lokaleDatenAbweichung; set { lokaleDatenAbweichung = value; OnPropertyChanged(); } }
        private bool massketteZeichnen;
        public bool MassketteZeichnen { get => massketteZeichnen; set { massketteZeichnen = value; OnPropertyChanged(); } }
        private Visibility masstab_sichtbar;
        public Visibility Masstab_sichtbar { get => masstab_sichtbar; set { masstab_sichtbar = value; OnPropertyChanged(); } }
        private double maxPunktBildOben;
        /// <summary>
        /// The four drawing bounds start at 0 and are only stored here; nothing in this class
        /// checks that a minimum lies below its maximum.
        /// </summary>
        public double MaxPunktBildOben { get => maxPunktBildOben; set { maxPunktBildOben = value; OnPropertyChanged(); } }
        private double maxPunktBildRechts;
        public double MaxPunktBildRechts { get => maxPunktBildRechts; set { maxPunktBildRechts = value; OnPropertyChanged(); } }
        private bool menubandMinimiert;
        public bool MenubandMinimiert { get => menubandMinimiert; set { menubandMinimiert = value; OnPropertyChanged(); } }
        private Visibility metallAbstandsmontageVisible;
        public Visibility MetallAbstandsmontageVisible { get => metallAbstandsmontageVisible; set { metallAbstandsmontageVisible = value; OnPropertyChanged(); } }
        private double minPunktBildLinks;
        public double MinPunktBildLinks { get => minPunktBildLinks; set { minPunktBildLinks = value; OnPropertyChanged(); } }
        private double minPunktBildUnten;
        public double MinPunktBildUnten { get => minPunktBildUnten; set { minPunktBildUnten = value; OnPropertyChanged(); } }
        private double moertelFestigkeit;
        public double MoertelFestigkeit { get => moertelFestigkeit; set { moertelFestigkeit = value; OnPropertyChanged(); } }
        private bool moertelFestigkeitTextEnabled;
        public bool MoertelFestigkeitTextEnabled { get => moertelFestigkeitTextEnabled; set { moertelFestigkeitTextEnabled = value; OnPropertyChanged(); } }
        private Visibility moertelVisible;
        public Visibility MoertelVisible { get => moertelVisible; set { moertelVisible = value; OnPropertyChanged(); } }
        private double mxdMaxText;
        /// <summary>
        /// Each design force or moment has three doubles here: the value (…Text), a minimum
        /// (…MinText) and a maximum (…MaxText). This class stores them without checking that the
        /// value lies between its bounds.
        /// </summary>
        public double MxdMaxText { get => mxdMaxText; set { mxdMaxText = value; OnPropertyChanged(); } }
        private double mxdMinText;
        public double MxdMinText { get => mxdMinText; set { mxdMinText = value; OnPropertyChanged(); } }
        private double mxdText;
        public double MxdText { get => mxdText; set { mxdText = value; OnPropertyChanged(); } }
        private double mydMaxText;
        public double MydMaxText { get => mydMaxText; set { mydMaxText = value; OnPropertyChanged(); } }
        private double mydMinText;
        public double MydMinText { get => mydMinText; set { mydMinText = value; OnPropertyChanged(); } }
        private double mydText;
        public double MydText { get => mydText; set { mydText = value; OnPropertyChanged(); } }
        private double mzdMaxText;
        public double MzdMaxText { get => mzdMaxText; set { mzdMaxText = value; OnPropertyChanged(); } }
        private double mzdMinText;
        public double MzdMinText { get => mzdMinText; set { mzdMinText = value; OnPropertyChanged(); } }
        private double mzdText;
        public double MzdText { get => mzdText; set { mzdText = value; OnPropertyChanged(); } }
        // starts as the 3D parts' own default (true), so InitializeComponent binding them runs no drawing before the first design exists
        private bool neuZeichnen = true;
        public bool NeuZeichnen { get => neuZeichnen; set { neuZeichnen = value; OnPropertyChanged(); } }
        private Visibility nichtmetallAbstandsmontageVisible;
        public Visibility NichtmetallAbstandsmontageVisible { get => nichtmetallAbstandsmontageVisible; set { nichtmetallAbstandsmontageVisible = value; OnPropertyChanged(); } }
        private double nzdMaxText;
        public double NzdMaxText { get => nzdMaxText; set { nzdMaxText = value; OnPropertyChanged(); } }
        private double nzdMinText;
        public double NzdMinText { get => nzdMinText; set { nzdMinText = value; OnPropertyChanged(); } }
        private double nzdText;
        public double NzdText { get => nzdText; set { nzdText = value; OnPropertyChanged(); } }
        private OldViewModel oldViewModel;
        /// <summary>
        /// Null until assigned; nothing in the constructor creates it.
        /// </summary>
        public OldViewModel OldViewModel { get => oldViewModel; set { oldViewModel = value; OnPropertyChanged(); } }
        private bool onceUpdateClose;
        public bool OnceUpdateClose { get => onceUpdateClose; set { onceUpdateClose = value; OnPropertyChanged(); } }
        private bool optimierteGrafikChecked;
        public bool OptimierteGrafikChecked { get => optimierteGrafikChecked; set { optimierteGrafikChecked = value; OnPropertyChanged(); } }
        private double panelHeight;
        /// <summary>
        /// The panel sizes start at 0 and are only stored and announced here.
        /// </summary>
        public double PanelHeight { get => panelHeight; set { panelHeight = value; OnPropertyChanged(); } }
        private Visibility panelS1Visible;
        public Visibility PanelS1Visible { get => panelS1Visible; set { panelS1Visible = value; OnPropertyChanged(); } }
        private Visibility panelS2Visible;
        public Visibility PanelS2Visible { get => panelS2Visible; set { panelS2Visible = value; OnPropertyChanged(); } }
        private double panelWidth;
        public double PanelWidth { get => panelWidth; set { panelWidth = value; OnPropertyChanged(); } }
        private bool parameterAnkerAuswahlAction;
        public bool ParameterAnkerAuswahlAction { get => parameterAnkerAuswahlAction; set { parameterAnkerAuswahlAction = value; OnPropertyChanged(); } }
        private Visibility pn_LFsichtbar;
        public Visibility Pn_LFsichtbar { get => pn_LFsichtbar; set { pn_LFsichtbar = value; OnPropertyChanged(); } }
        private string position = "";
        public string Position { get => position; set { position = value; OnPropertyChanged(); } }
        private bool profileEnabled;
        public bool ProfileEnabled { get => profileEnabled; set { profileEnabled = value; OnPropertyChanged(); } }
        private string projektnr = "";
        public string Projektnr { get => projektnr; set { projektnr = value; OnPropertyChanged(); } }
        private string proxyPassword = "";
        /// <summary>
        /// Holds the decrypted text after construction. ProxyPort is kept as text rather than a
        /// number, and stays "" when no port is stored.
        /// </summary>
        public string ProxyPassword { get => proxyPassword; set { proxyPassword = value; OnPropertyChanged(); } }
        private string proxyPort = "";
        public string ProxyPort { get => proxyPort; set { proxyPort = value; OnPropertyChanged(); } }
        private string proxyServer = "";
        public string ProxyServer { get => proxyServer; set { proxyServer = value; OnPropertyChanged(); } }
        private string proxyUserName = "";
        public string ProxyUserName { get => proxyUserName; set { proxyUserName = value; OnPropertyChanged(); } }
        private bool rand_lxNegFixed;
        /// <summary>
        /// The four fixed flags and the two auto flags of the edge distances start false; their
        /// setters only notify.
        /// </summary>
        public bool Rand_lxNegFixed { get => rand_lxNegFixed; set { rand_lxNegFixed = value; OnPropertyChanged(); } }
        private string rand_lxNegTextTT = "";
        public string Rand_lxNegTextTT { get => rand_lxNegTextTT; set { rand_lxNegTextTT = value; OnPropertyChanged(); } }
        private bool rand_lxPosFixed;
        public bool Rand_lxPosFixed { get => rand_lxPosFixed; set { rand_lxPosFixed = value; OnPropertyChanged(); } }
        private string rand_lxPosTextTT = "";
        public string Rand_lxPosTextTT { get => rand_lxPosTextTT; set { rand_lxPosTextTT = value; OnPropertyChanged(); } }
        private bool rand_lyNegFixed;
        public bool Rand_lyNegFixed { get => rand_lyNegFixed; set { rand_lyNegFixed = value; OnPropertyChanged(); } }
        private string rand_lyNegTextTT = "";
        public string Rand_lyNegTextTT { get => rand_lyNegTextTT; set { rand_lyNegTextTT = value; OnPropertyChanged(); } }
        private bool rand_lyPosFixed;
        public bool Rand_lyPosFixed { get => rand_lyPosFixed; set { rand_lyPosFixed = value; OnPropertyChanged(); } }
        private string rand_lyPosTextTT = "";
        public string Rand_lyPosTextTT { get => rand_lyPosTextTT; set { rand_lyPosTextTT = value; OnPropertyChanged(); } }
        private Visibility randabstaendeVisible;
        public Visibility RandabstaendeVisible { get => randabstaendeVisible; set { randabstaendeVisible = value; OnPropertyChanged(); } }
        private bool randCxMinusTextEnabled;
        public bool RandCxMinusTextEnabled { get => randCxMinusTextEnabled; set { randCxMinusTextEnabled = value; OnPropertyChanged(); } }
        private string randCxMinusTextTT = "";
        public string RandCxMinusTextTT { get => randCxMinusTextTT; set { randCxMinusTextTT = value; OnPropertyChanged(); } }
        private bool randCxPlusTextEnabled;
        public bool RandCxPlusTextEnabled { get => randCxPlusTextEnabled; set { randCxPlusTextEnabled = value; OnPropertyChanged(); } }
        private string randCxPlusTextTT = "";
        public string RandCxPlusTextTT { get => randCxPlusTextTT; set { randCxPlusTextTT = value; OnPropertyChanged(); } }
        private bool randCyMinusTextEnabled;
        public bool RandCyMinusTextEnabled { get => randCyMinusTextEnabled; set { randCyMinusTextEnabled = value; OnPropertyChanged(); } }
        private string randCyMinusTextTT = "";
        public string RandCyMinusTextTT { get => randCyMinusTextTT; set { randCyMinusTextTT = value; OnPropertyChanged(); } }
        private bool randCyPlusTextEnabled;
        public bool RandCyPlusTextEnabled { get => randCyPlusTextEnabled; set { randCyPlusTextEnabled = value; OnPropertyChanged(); } }
        private string randCyPlusTextTT = "";
        public string RandCyPlusTextTT { get => randCyPlusTextTT; set { randCyPlusTextTT = value; OnPropertyChanged(); } }
        private bool randlx_auto;
        public bool Randlx_auto { get => randlx_auto; set { randlx_auto = value; OnPropertyChanged(); } }
        private bool randly_auto;
        public bool Randly_auto { get => randly_auto; set { randly_auto = value; OnPropertyChanged(); } }
        private List<Point2D> realBetonFlaeche;
        /// <summary>
        /// Null until assigned. Changing a point inside the list raises nothing; only assigning a
        /// new list notifies the bindings.
        /// </summary>
        public List<Point2D> RealBetonFlaeche { get => realBetonFlaeche; set { realBetonFlaeche = value; OnPropertyChanged(); } }
        private Visibility rechnetGerade;
        public Visibility RechnetGerade { get => rechnetGerade; set { rechnetGerade = value; OnPropertyChanged(); } }
        private bool rechteckAnkergruppe;
        public bool RechteckAnkergruppe { get => rechteckAnkergruppe; set { rechteckAnkergruppe = value; OnPropertyChanged(); } }
        private Visibility rundeAnkergruppeVisible;
        public Visibility RundeAnkergruppeVisible { get => rundeAnkergruppeVisible; set { rundeAnkergruppeVisible = value; OnPropertyChanged(); } }
        private bool savePrintFileChecked;
        public bool SavePrintFileChecked { get => savePrintFileChecked; set { savePrintFileChecked = value; OnPropertyChanged(); } }
        private bool seismischBtChecked;
        public bool SeismischBtChecked { get => seismischBtChecked; set { seismischBtChecked = value; OnPropertyChanged(); } }
        private int seitennummer = 1;
        /// <summary>
        /// Page numbering starts at 1, not 0.
        /// </summary>
        public int Seitennummer { get => seitennummer; set { seitennummer = value; OnPropertyChanged(); } }
        private Zulassungswerte selectedAnchor = new Zulassungswerte();
        /// <summary>
        /// Starts as a fresh Zulassungswerte rather than null, so code that reads it before any
        /// anchor is chosen finds empty values instead of null. SelectedAnchorAssessmentUri reads
        /// its two URIs.
        /// </summary>
        public Zulassungswerte SelectedAnchor { get => selectedAnchor; set { selectedAnchor = value; OnPropertyChanged(); } }
        private AnkerLaengen selectedAnchorLaengen;
        public AnkerLaengen SelectedAnchorLaengen { get => selectedAnchorLaengen; set { selectedAnchorLaengen = value; OnPropertyChanged(); } }
        private string selectedDate = "";
        public string SelectedDate { get => selectedDate; set { selectedDate = value; OnPropertyChanged(); } }
        private Aufzaehlung selectedLaengeAusdruck;
        public Aufzaehlung SelectedLaengeAusdruck { get => selectedLaengeAusdruck; set { selectedLaengeAusdruck = value; OnPropertyChanged(); } }
        private Aufzaehlung selectedLaengeAusdruckIntern;
        public Aufzaehlung SelectedLaengeAusdruckIntern { get => selectedLaengeAusdruckIntern; set { selectedLaengeAusdruckIntern = value; OnPropertyChanged(); } }
        private Aufzaehlung selectedLaengeAusdruckStandard;
        public Aufzaehlung SelectedLaengeAusdruckStandard { get => selectedLaengeAusdruckStandard; set { selectedLaengeAusdruckStandard = value; OnPropertyChanged(); } }
        private RecentData selectedLayout;
        /// <summary>
        /// The constructor always points this at an entry of RecentLayouts. A later assignment may
        /// be any RecentData, including null.
        /// </summary>
        public RecentData SelectedLayout { get => selectedLayout; set { selectedLayout = value; OnPropertyChanged(); } }
        private Aufzaehlung selectedPapierFormat;
        public Aufzaehlung SelectedPapierFormat { get => selectedPapierFormat; set { selectedPapierFormat = value; OnPropertyChanged(); } }
        private Aufzaehlung selectedShortname;
        public Aufzaehlung SelectedShortname { get => selectedShortname; set { selectedShortname = value; OnPropertyChanged(); } }
        private SprachenListe selectedSprache;
        /// <summary>
        /// The notice is raised first and the language is switched second, passing the code and
        /// true. Every non-null assignment calls setLanguage, even when the same language is set
        /// again and also during construction. Assigning null stores null without switching the
        /// language.
        /// </summary>
        public SprachenListe SelectedSprache { get => selectedSprache; set { selectedSprache = value; OnPropertyChanged(); if (value != null) View.Lang.LanguageSwitcher.setLanguage(value.SprachenKuerzel, true); } }
        private SprachenListe selectedSpracheAusdruck;
        /// <summary>
        /// Each assignment resets the two DruckEditor statics to null, even when the same language
        /// is assigned again. The constructor writes the field instead, so this reset does not run
        /// at start.
        /// </summary>
        public SprachenListe SelectedSpracheAusdruck { get => selectedSpracheAusdruck; set { selectedSpracheAusdruck = value; OnPropertyChanged(); View.Views.DruckEditor.PrintLanguage = null; View.Views.DruckEditor.PrintLanguageFirma = null; } }
        private int selectedTempBereich;
        public int SelectedTempBereich { get => selectedTempBereich; set { selectedTempBereich = value; OnPropertyChanged(); } }
        private Aufzaehlung selectedUpdatesuche;
        public Aufzaehlung SelectedUpdatesuche { get => selectedUpdatesuche; set { selectedUpdatesuche = value; OnPropertyChanged(); } }
        private Aufzaehlung selectedValidParameter = AppStatics.ValidParameterDataList[0];
        /// <summary>
        /// The field initialiser runs before the constructor body, so ValidParameterDataList is
        /// read as soon as the object is created, and it must hold at least one entry.
        /// </summary>
        public Aufzaehlung SelectedValidParameter { get => selectedValidParameter; set { selectedValidParameter = value; OnPropertyChanged(); } }
        private string sLDateiName = "";
        public string SLDateiName { get => sLDateiName; set { sLDateiName = value; OnPropertyChanged(); } }
        private int spalteAlphaSus;
        public int SpalteAlphaSus { get => spalteAlphaSus; set { spalteAlphaSus = value; OnPropertyChanged(); } }
        private int spalteAnkerkraefte;
        public int SpalteAnkerkraefte { get => spalteAnkerkraefte; set { spalteAnkerkraefte = value; OnPropertyChanged(); } }
        private Visibility stahlAPvisible;
        public Visibility StahlAPvisible { get => stahlAPvisible; set { stahlAPvisible = value; OnPropertyChanged(); } }
        private Visibility standardAusdruck;
        public Visibility StandardAusdruck { get => standardAusdruck; set { standardAusdruck = value; OnPropertyChanged(); } }
        private bool statischBtChecked;
        public bool StatischBtChecked { get => statischBtChecked; set { statischBtChecked = value; OnPropertyChanged(); } }
        private int statusAchsabstand;
        /// <summary>
        /// The status values start at 0; this class only stores them and does not interpret them.
        /// </summary>
        public int StatusAchsabstand { get => statusAchsabstand; set { statusAchsabstand = value; OnPropertyChanged(); } }
        private double statusAnkerplatte;
        public double StatusAnkerplatte { get => statusAnkerplatte; set { statusAnkerplatte = value; OnPropertyChanged(); } }
        private double statusBauteildicke;
        public double StatusBauteildicke { get => statusBauteildicke; set { statusBauteildicke = value; OnPropertyChanged(); } }
        private int statusBerechnung;
        public int StatusBerechnung { get => statusBerechnung; set { statusBerechnung = value; OnPropertyChanged(); } }
        private int statusRandabstand;
        public int StatusRandabstand { get => statusRandabstand; set { statusRandabstand = value; OnPropertyChanged(); } }
        private int statusRandabstandBrand;
        public int StatusRandabstandBrand { get => statusRandabstandBrand; set { statusRandabstandBrand = value; OnPropertyChanged(); } }
        private bool stdAnkergruppe;
        public bool StdAnkergruppe { get => stdAnkergruppe; set { stdAnkergruppe = value; OnPropertyChanged(); } }
        private double steifigkeitAnkerplatte;
        public double SteifigkeitAnkerplatte { get => steifigkeitAnkerplatte; set { steifigkeitAnkerplatte = value; OnPropertyChanged(); } }
        private double summeAchsX;
        public double SummeAchsX { get => summeAchsX; set { summeAchsX = value; OnPropertyChanged(); } }
        private double summeAchsY;
        public double SummeAchsY { get => summeAchsY; set { summeAchsY = value; OnPropertyChanged(); } }
        private string tbOldValue = "";
        public string TbOldValue { get => tbOldValue; set { tbOldValue = value; OnPropertyChanged(); } }
        private string telefon = "";
        public string Telefon { get => telefon; set { telefon = value; OnPropertyChanged(); } }
        private string tempbereichText = "";
        public string TempbereichText { get => tempbereichText; set { tempbereichText = value; OnPropertyChanged(); } }
        private Visibility tempVisible;
        public Visibility TempVisible { get => tempVisible; set { tempVisible = value; OnPropertyChanged(); } }
        private Visibility translationVisible;
        public Visibility TranslationVisible { get => translationVisible; set { translationVisible = value; OnPropertyChanged(); } }
        private string txtInstallVersion = "";
        public string TxtInstallVersion { get => txtInstallVersion; set { txtInstallVersion = value; OnPropertyChanged(); } }
        private string txtletzteConnection = "";
        public string TxtletzteConnection { get => txtletzteConnection; set { txtletzteConnection = value; OnPropertyChanged(); } }
        private string txtLetztesUpdate = "";
        public string TxtLetztesUpdate { get => txtLetztesUpdate; set { txtLetztesUpdate = value; OnPropertyChanged(); } }
        private string txtUpdateVersionsNummer = "";
        public string TxtUpdateVersionsNummer { get => txtUpdateVersionsNummer; set { txtUpdateVersionsNummer = value; OnPropertyChanged(); } }
        private bool userCancel;
        public bool UserCancel { get => userCancel; set { userCancel = value; OnPropertyChanged(); } }
        private double userSkalierung = 100;
        /// <summary>
        /// Starts at 100 and is independent of Skalierung: setting it changes neither Skalierung
        /// nor Scalefactor.
        /// </summary>
        public double UserSkalierung { get => userSkalierung; set { userSkalierung = value; OnPropertyChanged(); } }
        private string validationDateiName = "";
        public string ValidationDateiName { get => validationDateiName; set { validationDateiName = value; OnPropertyChanged(); } }
        private string validationDateiPfad = "";
        public string ValidationDateiPfad { get => validationDateiPfad; set { validationDateiPfad = value; OnPropertyChanged(); } }
        private double validSerieEnd;
        /// <summary>
        /// The series start, end and step start at 0, and no relation between them is checked here.
        /// </summary>
        public double ValidSerieEnd { get => validSerieEnd; set { validSerieEnd = value; OnPropertyChanged(); } }
        private double validSerieSchrittweite;
        public double ValidSerieSchrittweite { get => validSerieSchrittweite; set { validSerieSchrittweite = value; OnPropertyChanged(); } }
        private double validSerieStart;
        public double ValidSerieStart { get => validSerieStart; set { validSerieStart = value; OnPropertyChanged(); } }
        private double verschiebungDlx;
        public double VerschiebungDlx { get => verschiebungDlx; set { verschiebungDlx = value; OnPropertyChanged(); } }
        private double verschiebungDly;
        public double VerschiebungDly { get => verschiebungDly; set { verschiebungDly = value; OnPropertyChanged(); } }
        private bool vorButtonEnabled;
        public bool VorButtonEnabled { get => vorButtonEnabled; set { vorButtonEnabled = value; OnPropertyChanged(); } }
        private double vxdMaxText;
        public double VxdMaxText { get => vxdMaxText; set { vxdMaxText = value; OnPropertyChanged(); } }
        private double vxdMinText;
        public double VxdMinText { get => vxdMinText; set { vxdMinText = value; OnPropertyChanged(); } }
        private double vxdText;
        public double VxdText { get => vxdText; set { vxdText = value; OnPropertyChanged(); } }
        private double vydMaxText;
        public double VydMaxText { get => vydMaxText; set { vydMaxText = value; OnPropertyChanged(); } }
        private double vydMinText;
        public double VydMinText { get => vydMinText; set { vydMinText = value; OnPropertyChanged(); } }
        private double vydText;
        public double VydText { get => vydText; set { vydText = value; OnPropertyChanged(); } }
        private double windowStateParam;
        /// <summary>
        /// Kept as a double, although WPF's own WindowState is an enum.
        /// </summary>
        public double WindowStateParam { get => windowStateParam; set { windowStateParam = value; OnPropertyChanged(); } }
        private double winkelText;
        public double WinkelText { get => winkelText; set { winkelText = value; OnPropertyChanged(); } }
        private bool zurueckButtonEnabled;
        public bool ZurueckButtonEnabled { get => zurueckButtonEnabled; set { zurueckButtonEnabled = value; OnPropertyChanged(); } }
        private bool zwischenwerteChecked;
        public bool ZwischenwerteChecked { get => zwischenwerteChecked; set { zwischenwerteChecked = value; OnPropertyChanged(); } }

        #endregion

        #region Methoden

        /// <summary>
        /// Reads Application.Current.MainWindow anew on each call. The as cast returns null while
        /// no main window is set or when it is not a MainWindow, so callers must be ready for null.
        /// </summary>
        public MainWindow GetMainWindow()
        {
            return Application.Current.MainWindow as MainWindow;
        }

        /// <summary>
        /// Starts the calculation chain as every input change does: VerankerungstiefeAction sets
        /// the anchor, places the anchors (EingabeActionAbt), checks and calculates every load case
        /// (Kontrolle, EingabeActionLast) and redraws. It returns at once while the input is
        /// incomplete or a file is loading.
        /// </summary>
        public void startBerechnungen()
        {
            // the view switches start on here, not in their fields: Massketten, built by InitializeComponent, draws with them before any anchor is placed
            AnsUntergrundChecked = AnsAnkerplatteChecked = AnsLastenChecked = true;
            // The three view switches are set on every call, even when they are already on, so any
            // call turns a hidden view back on. Each assignment raises its own notice before the
            // action starts. Execute receives null as its parameter.
            new VerankerungstiefeAction().Execute(null);
        }

        /// <summary>
        /// The hole sizes (DurchmesserRundloch, LaengeLangloch, set by EingabeActionAbt before the
        /// anchors are placed) have changed: each hole of the selected group gets them in mm
        /// (ApLoch; a slot, marked by LangLoch 2.5, along its axis), and the views bound to them
        /// read them again.
        /// </summary>
        public void gapSizeChanged()
        {
            // Needs InputViewModel.SelectedAnkerGruppe and its Loecher to be non-null. The current
            // DurchmesserRundloch and LaengeLangloch are read afresh for each hole.
            foreach (Loch loch in InputViewModel.SelectedAnkerGruppe.Loecher)
            {
                // Breite gets LaengeLangloch only when the slot is wider than it is high, and
                // Hoehe only when it is higher than it is wide. Example: a LangLoch of 2.5 by 1
                // gives ApLoch LaengeLangloch by DurchmesserRundloch; 1 by 2.5 gives the reverse;
                // equal sides give DurchmesserRundloch on both, which is a round hole.
                loch.ApLoch.Breite = loch.LangLoch.Breite > loch.LangLoch.Hoehe ? LaengeLangloch : DurchmesserRundloch;
                loch.ApLoch.Hoehe = loch.LangLoch.Hoehe > loch.LangLoch.Breite ? LaengeLangloch : DurchmesserRundloch;
            }
            // The names are passed by hand because this method is not a setter. The two values
            // were not changed here, but the notices make every binding to them read them again.
            OnPropertyChanged("DurchmesserRundloch");
            OnPropertyChanged("LaengeLangloch");
        }

        #region Update-Status

        // set by Helper.validateNewUpdateVersion through the two handlers below
        private bool softwareHasNewUpdate;

        /// <summary>
        /// Only sets the flag; the text changes on the next call of
        /// updateButtonStatusBar_eventCompatibleMethod. The (object, EventArgs) signature lets it
        /// be attached to an event.
        /// </summary>
        public void SoftwareHasNewUpdate(object sender, EventArgs e)
        {
            softwareHasNewUpdate = true;
        }

        /// <summary>
        /// The counterpart: it clears the flag and likewise leaves the text as it is.
        /// </summary>
        public void SoftwareOnNewestState(object sender, EventArgs e)
        {
            softwareHasNewUpdate = false;
        }

        /// <summary>
        /// Sets TxtUpdateVorhanden for the state named ("SoftwareHasNewUpdate" or
        /// "SoftwareOnNewestState") in the current language.
        /// </summary>
        public void dynamicChange_TxtUpdateVorhanden(string status)
        {
            // An exact, case-sensitive comparison. Any other string, null included, gives the
            // no-update text. FindResource throws when a key is missing, unlike the
            // TryFindResource used in the constructor.
            if (status == "SoftwareHasNewUpdate")
                TxtUpdateVorhanden = Application.Current.FindResource("Eine_neue_Version_ist_verfuegbar.").ToString();
            else
                TxtUpdateVorhanden = Application.Current.FindResource("Kein_Update_verfuegbar.").ToString();
        }

        /// <summary>
        /// Writes the update state into the status bar button; as an event handler it runs again
        /// after each language change (updateButtonStatusBar_eventSubscriber).
        /// </summary>
        public void updateButtonStatusBar_eventCompatibleMethod(object sender, EventArgs e)
        {
            // Turns the flag back into one of the two state names, so the text always matches the
            // last handler that ran. Example: after SoftwareHasNewUpdate, the new-version text.
            dynamicChange_TxtUpdateVorhanden(softwareHasNewUpdate ? "SoftwareHasNewUpdate" : "SoftwareOnNewestState");
            // UpdateButton is null until assigned. In that case only TxtUpdateVorhanden is
            // updated.
            if (UpdateButton != null)
                UpdateButton.Content = TxtUpdateVorhanden;
        }

        public void updateButtonStatusBar_eventSubscriber()
        {
            // Each call adds one more subscription, and nothing here removes it. After two calls,
            // the handler runs twice on every language change.
            View.Lang.LanguageSwitcher.LanguageChanged += updateButtonStatusBar_eventCompatibleMethod;
        }

        #endregion

        #endregion
    }
}
