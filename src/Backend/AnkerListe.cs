/*
 * Holds the display data of one anchor product for WPF list boxes and tooltips. Most of the data
 * is resource keys, which are turned into text each time they are read. Name, Beschreibungen and
 * TtPropertyBild1 to TtPropertyBild4 each look their keys up through
 * Application.Current.FindResource, and they blank out or skip any key that is not found. Every
 * constructor chains to the parameterless one, which subscribes to
 * LanguageSwitcher.LanguageChanged. A language switch therefore raises PropertyChanged for those
 * six texts, and bound controls read them again. The picture file name is picked from a dictionary
 * keyed by anchor ID and indexed by AppStatics.firma, either at construction or later through
 * setBild.
 */
using AnchorDesign.Statics;
using AnchorDesign.View.Lang;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;

namespace AnchorDesign.Backend
{
    /// <summary>
    /// Enthält die Daten für einen Anker, welche in den Listboxen und ToolTips angezeigt werden:
    /// - Name aus der Übersetzungsdatei
    /// - Bild
    /// - Mehrere Beschreibungen aus der Übersetzungsdatei
    /// - 4 Bilder für die Bewertung
    /// - mehrere Boolean-Werte für Bewertungen
    /// - ToolTips zu den Bildern
    /// </summary>
    public class AnkerListe : INotifyPropertyChanged
    {
        //Grunddaten
        private string name = "";
        /// <summary>
        /// Appended to the translated name after a space, or after a space and a line break for one
        /// particular name key. It is never looked up in the resources.
        /// </summary>
        private string nameSuffix = "";
        /// <summary>
        /// File name of the product picture. The data constructors or setBild choose it from the
        /// per-ID list, and the copy constructor takes it over unchanged.
        /// </summary>
        private string bild = "";
        /// <summary>
        /// Resource keys for the description lines. A null list and an empty list both give an
        /// empty Beschreibungen text. The list is held by reference, so changes the caller makes
        /// later show up on the next read.
        /// </summary>
        private List<string> beschreibungen = null;

        //Bewertungsbilder und ToolTips
        private string propertyBild1 = "";
        /// <summary>
        /// Each rating icon path is compared in its TtPropertyBild getter against five fixed image
        /// paths to choose the tooltip keys. Any other path, including an empty one, leaves the
        /// tooltip key list as it was.
        /// </summary>
        private string propertyBild2 = "";
        private string propertyBild3 = "";
        private string propertyBild4 = "";
        double scaleFactorHint = 1;

        //ToolTips für die Eigenschaftsbilder
        private List<string> ttPropertyBild1 = null;
        /// <summary>
        /// Tooltip key lists for the icons, one per icon. Whenever the icon path matches a known
        /// image, the getters overwrite the list with a fresh two-key list. Otherwise the list
        /// keeps its previous content, which stays null unless ttPropertyBild1 was set through
        /// Property1Schluessel, the only setter among them.
        /// </summary>
        private List<string> ttPropertyBild2 = null;
        private List<string> ttPropertyBild3 = null;
        private List<string> ttPropertyBild4 = null;

        //Boolean-Werte (für die Bewertung)
        private bool chemisch = false;
        /// <summary>
        /// Chemisch and Mechanisch, like Vorsteckmontage and Durchsteckmontage, are stored as
        /// separate flags. Nothing in the class keeps them opposite to each other, so callers set
        /// both.
        /// </summary>
        private bool mechanisch = false;
        private bool vorsteckmontage = false;
        private bool durchsteckmontage = false;
        /// <summary>
        /// Set by both data constructors and copied by the copy constructor. It is read only
        /// through NurUngerissen and is not tied to PropUngerissen or PropGerissen.
        /// </summary>
        private bool nurUngerissen = false;
        private bool aussenGewinde = false;
        private bool innenGewinde = false;
        private bool ohneGewinde = false;
        private bool senkKopf = false;
        private bool bolzenKopf = false;
        private bool schraubenKopf = false;
        /// <summary>
        /// Only the constructor with the leading bool and the copy constructor set this flag. The
        /// other data constructor leaves it false.
        /// </summary>
        private bool internerAnker = false;

        //Eigenschaften
        private bool propGerissen = false;
        /// <summary>
        /// Suitability flags, stored independently of the rating icons. The tooltip texts depend
        /// only on the icon paths, so setting a flag changes no icon or tooltip.
        /// </summary>
        private bool propUngerissen = false;
        private bool propSeismic = false;
        private bool propBrand = false;
        private bool propMehrfach = false;
        private bool propDynamic = false;

        /// <summary>
        /// Usable plugs as untyped objects. The class only stores and hands out the reference, and
        /// the copy constructor shares the same list.
        /// </summary>
        private List<object> duebel = null;
        /// <summary>
        /// Steel grades. The copy constructor shares this collection with its source, so items
        /// added through one instance are seen by the other.
        /// </summary>
        private ObservableCollection<Stahlsorte> stahlSorten = null;

        /// <summary>
        /// Key into the picture dictionary. setBild reads this field, so it must hold the right ID
        /// before setBild is called.
        /// </summary>
        private int ankerID = 0;
        
        //PropertyChanged für WPF-Listboxen
        public event PropertyChangedEventHandler PropertyChanged;



        /// <summary>
        /// Lädt den im Wörterbuch nachgetragenen Namen
        /// falls der Name doch nicht vorhanden ist, so wird der Name einfach als leerer String übergeben
        /// Ergebnis: "Bolzenanker M12"
        /// </summary>
        public string Name
        {
            get
            {
                string temp = "";
                try
                {
                    // A key missing from the loaded resource dictionaries makes FindResource
                    // throw. The catch turns that into an empty name instead of breaking the list
                    // binding. Because the lookup runs on every read, the text follows whichever
                    // language dictionary is loaded at that moment.
                    temp = Application.Current.FindResource(name).ToString();
                }
                catch (Exception)
                {
                    // An empty translation still gets the suffix appended below, so the result is
                    // never null.
                    temp = "";
                }

                // For this single key the suffix goes on its own line, and the space stays in
                // front of the line break. For example, resource text "X" with suffix "M16" gives
                // "X \nM16", so the list entry shows two lines.
                if (name == "Injektionssystem_mit_Betonstahl")
                    return temp + " \n" + nameSuffix;
                // Every other key gives the name, one space and the suffix, for example "Anker"
                // and "M16" give "Anker M16". If the key is missing, the result starts with that
                // space, and an empty suffix leaves a trailing space.
                return temp + " " + nameSuffix;
            }
        }
        /// <summary>
        /// Gibt den Schlüssel des Namens aus der Übersetzungsdatei zurück
        /// </summary>
        public string OriginalName
        {
            // Returns the raw resource key, not the translated text. It is the same value as the
            // NameSchluessel getter.
            get { return name; }
        }
        /// <summary>
        /// Dateiname des Bildes
        /// Ergebnis: "Images/img_ankerChem200.png"
        /// </summary>
        public string Bild
        {
            get
            {
                return bild;
            }
        }

        public double ScaleFactorHint
        {
            get
            {
                // Reads the static main view model on every call instead of the scaleFactorHint
                // field, so MainWindow.mainViewModel must be assigned before any binding reads
                // this property. The class raises no change notification for it.
                return MainWindow.mainViewModel.Scalefactor;
            }
        }

        /// <summary>
        /// Lädt alle nachgetragenen Beschreibungen aus der Übersetzungsdatei
        /// und fügt alle zusammen
        /// Jede Beschreibung steht in einer eigenen Zeile mit vorangestelltem Punkt
        /// Ergebnis: " · Durchsteckmontage der Ankerstange\r\n · Verwendbar ohne Abstände und Randabstände\r\n · Werksseitige Vorsteckmontage"
        /// </summary>
        public string Beschreibungen
        {
            get
            {
                // Null and empty lists are answered before the loop, so the result is never null.
                if (beschreibungen == null)
                    return "";
                if (beschreibungen.Count == 0)
                    return "";

                string temp = "";

                // A key that is not found throws inside the try and is skipped without a
                // placeholder. If the first key is missing, the second one becomes the first line
                // and gets no leading line break.
                foreach (string tempstring in beschreibungen)
                {
                    try
                    {
                        // Each key is translated again on every read, so the lines follow the
                        // current language.
                        string temp2 = Application.Current.FindResource(tempstring).ToString();

                        // The first found line gets only the bullet prefix, and each later line is
                        // preceded by CRLF and the bullet. For example, keys resolving to "A" and
                        // "B" give " · A\r\n · B".
                        if (temp.Equals(""))
                            temp = " · " + temp2;
                        else
                            temp = temp + "\r\n · " + temp2;
                    }
                    catch (Exception)
                    {

                    }
                }
                // If no key was found the result is empty, the same as for an empty list.
                return temp;
            }
        }

        public void setBeschreibungen(List<string> lst)
        {
            // Replaces the key list, as the BeschreibungSchluessel setter does. No PropertyChanged
            // is raised, so a bound control shows the new lines only once it reads Beschreibungen
            // again, for example after the next language switch.
            beschreibungen = lst;
        }

        /// <summary>
        /// TRUE -> Chemischer Anker
        /// FALSE -> meschanischer Anker
        /// </summary>
        public bool Chemisch
        {
            get { return chemisch; }
            set { chemisch = value; }
        }
        /// <summary>
        /// TRUE -> mechanischer Anker
        /// FALSE -> chemischer Anker
        /// </summary>
        public bool Mechanisch
        {
            get { return mechanisch; }
            set { mechanisch = value; }
        }
        /// <summary>
        /// TRUE -> Vorsteckmontage
        /// FALSE -> Durchsteckmontage
        /// </summary>
        public bool Vorsteckmontage
        {
            get { return vorsteckmontage; }
            set { vorsteckmontage = value; }
        }
        /// <summary>
        /// TRUE -> Durchsteckmontage
        /// FALSE -> Vorsteckmontage
        /// </summary>
        public bool Durchsteckmontage
        {
            get { return durchsteckmontage; }
            set { durchsteckmontage = value; }
        }
        /// <summary>
        /// TRUE -> Außengewinde
        /// FALSE -> andere Bauform
        /// </summary>
        public bool AussenGewinde
        {
            get { return aussenGewinde; }
            set { aussenGewinde = value; }
        }
        /// <summary>
        /// TRUE -> Innengewinde
        /// FALSE -> andere Bauform
        /// </summary>
        public bool InnenGewinde
        {
            get { return innenGewinde; }
            set { innenGewinde = value; }
        }
        /// <summary>
        /// TRUE -> Ohne Gewinde
        /// FALSE -> andere Bauform
        /// </summary>
        public bool OhneGewinde
        {
            get { return ohneGewinde; }
            set { ohneGewinde = value; }
        }
        /// <summary>
        /// TRUE -> Senkkopfausführung
        /// FALSE -> andere Kopfart
        /// </summary>
        public bool SenkKopf
        {
            get { return senkKopf; }
            set { senkKopf = value; }
        }
        /// <summary>
        /// TRUE -> Bolzenkopfausführung
        /// FALSE -> andere Kopfart
        /// </summary>
        public bool BolzenKopf
        {
            get { return bolzenKopf; }
            set { bolzenKopf = value; }
        }
        /// <summary>
        /// TRUE -> Schraubenkopfausführung
        /// FALSE -> andere Kopfart
        /// </summary>
        public bool SchraubenKopf
        {
            get { return schraubenKopf; }
            set { schraubenKopf = value; }
        }
        /// <summary>
        /// Gibt an ob der Anker ein interner Ankern für eine Betonverbundbewehrung ist oder nicht
        /// </summary>
        public bool InternerAnker
        {
            get { return internerAnker; }
            set { internerAnker = value; }
        }
        /// <summary>
        /// Lädt das Bild des Bewertungssymbols
        /// </summary>
        public string PropertyBild1
        {
            get { return propertyBild1; }
            // A new path changes which tooltip keys TtPropertyBild1 builds on its next read. No
            // notification is raised for the icon or its tooltip.
            set { propertyBild1 = value; }
        }
        /// <summary>
        /// Lädt das Bild des Bewertungssymbols
        /// </summary>
        public string PropertyBild2
        {
            get { return propertyBild2; }
            // Same as PropertyBild1, but for the second icon and TtPropertyBild2.
            set { propertyBild2 = value; }
        }
        /// <summary>
        /// Lädt das Bild des Bewertungssymbols
        /// </summary>
        public string PropertyBild3
        {
            get { return propertyBild3; }
            set { propertyBild3 = value; }
        }
        /// <summary>
        /// Lädt das Bild des Bewertungssymbols
        /// </summary>
        public string PropertyBild4
        {
            get { return propertyBild4; }
            set { propertyBild4 = value; }
        }






        /// <summary>
        /// TRUE -> Anker ist für folgende Einwirkungen geeignet
        /// FALSE -> Anker ist nicht für folgende Einwirkungen geeignet
        /// </summary>
        public bool PropGerissen
        {
            get { return propGerissen; }
            set { propGerissen = value; }
        }
        /// <summary>
        /// TRUE -> Anker ist für folgende Einwirkungen geeignet
        /// FALSE -> Anker ist nicht für folgende Einwirkungen geeignet
        /// </summary>
        public bool PropUngerissen
        {
            get { return propUngerissen; }
            set { propUngerissen = value; }
        }
        /// <summary>
        /// TRUE -> Anker ist für folgende Einwirkungen geeignet
        /// FALSE -> Anker ist nicht für folgende Einwirkungen geeignet
        /// </summary>
        public bool PropSeismic
        {
            get { return propSeismic; }
            set { propSeismic = value; }
        }
        /// <summary>
        /// TRUE -> Anker ist für folgende Einwirkungen geeignet
        /// FALSE -> Anker ist nicht für folgende Einwirkungen geeignet
        /// </summary>
        public bool PropBrand
        {
            get { return propBrand; }
            set { propBrand = value; }
        }
        /// <summary>
        /// TRUE -> Anker ist für folgende Einwirkungen geeignet
        /// FALSE -> Anker ist nicht für folgende Einwirkungen geeignet
        /// </summary>
        public bool PropMehrfach
        {
            get { return propMehrfach; }
            set { propMehrfach = value; }
        }
        /// <summary>
        /// TRUE -> Anker ist für folgende Einwirkungen geeignet
        /// FALSE -> Anker ist nicht für folgende Einwirkungen geeignet
        /// </summary>
        public bool PropDynamic
        {
            get { return propDynamic; }
            set { propDynamic = value; }
        }







        /// <summary>
        /// Gibt die verwendbaren Dübel des Ankers an
        /// </summary>
        public List<object> Duebel
        {
            get { return duebel; }
            // Hands out the stored list itself, so callers can change the plugs of this instance
            // and of any copy that shares the list.
            set { duebel = value; }
        }

        /// <summary>
        /// Schlüssel für den Namen
        /// </summary>
        public string NameSchluessel { get => name; set => name = value; }
        /// <summary>
        /// Schlüssel mehrerer Beschreibungen
        /// </summary>
        public List<string> BeschreibungSchluessel { get => beschreibungen; set => beschreibungen = value; }
        /// <summary>
        /// Schlüssel des ToolTips für das erste Bewertungssymbol
        /// </summary>
        public List<string> Property1Schluessel { get => ttPropertyBild1; set => ttPropertyBild1 = value; }
        /// <summary>
        /// Changing the suffix, or the key through NameSchluessel, raises no PropertyChanged for
        /// Name. The displayed name therefore updates only when Name is read again, for example
        /// after a language switch.
        /// </summary>
        public string NameSuffix { get => nameSuffix; set => nameSuffix = value; }
        public bool NurUngerissen { get => nurUngerissen; set => nurUngerissen = value; }
        public ObservableCollection<Stahlsorte> StahlSorten { get => stahlSorten; set => stahlSorten = value; }
        /// <summary>
        /// Changing the ID does not reload the picture. Call setBild afterwards with the picture
        /// dictionary.
        /// </summary>
        public int AnkerID { get => ankerID; set => ankerID = value; }

        /// <summary>
        /// Erstellt die ToolTips für die Bewertungssymbole
        /// </summary>
        public string TtPropertyBild1
        {
            // Builds the tooltip of the first rating icon from resource keys, and derives the key
            // list from propertyBild1 again on each read.
            get
            {
                #region TEMPSTRINGS
                // Exact, case-sensitive path comparison. Each of the five known icon files maps to
                // the shared lead key plus one key of its own. An unknown path leaves
                // ttPropertyBild1 unchanged.
                if (propertyBild1 == "Images/img_crackedConcrete.png")
                {
                    // A new list is stored in the field on every matching read.
                    // Property1Schluessel then returns these keys, and any list set through it
                    // earlier is replaced.
                    ttPropertyBild1 = new List<string>();
                    ttPropertyBild1.Add("Bewertung_enthaelt_Tragfaehigkeiten_fuer");
                    ttPropertyBild1.Add("gerissenen_und_ungerissenen_Beton");
                }
                else if (propertyBild1 == "Images/img_seismic32.png")
                {
                    ttPropertyBild1 = new List<string>();
                    ttPropertyBild1.Add("Bewertung_enthaelt_Tragfaehigkeiten_fuer");
                    ttPropertyBild1.Add("Einwirkungen_unter_seism_Beanspruchung");
                }
                else if (propertyBild1 == "Images/img_fire32.png")
                {
                    ttPropertyBild1 = new List<string>();
                    ttPropertyBild1.Add("Bewertung_enthaelt_Tragfaehigkeiten_fuer");
                    ttPropertyBild1.Add("Einwirkungen_unter_Brandbeanspruchung");
                }
                else if (propertyBild1 == "Images/img_nutzung32.png")
                {
                    ttPropertyBild1 = new List<string>();
                    ttPropertyBild1.Add("Bewertung_enthaelt_Tragfaehigkeiten_fuer");
                    ttPropertyBild1.Add("Jahre100");
                }
                else if (propertyBild1 == "Images/img_dyna32.png")
                {
                    ttPropertyBild1 = new List<string>();
                    ttPropertyBild1.Add("Bewertung_enthaelt_Tragfaehigkeiten_fuer");
                    ttPropertyBild1.Add("Einwirkungen_unter_dyn_Beanspruchung");

                }
                #endregion
                // Reached with null when the path matched nothing and no list was ever assigned,
                // which gives an empty tooltip.
                if (ttPropertyBild1 == null)
                    return "";
                if (ttPropertyBild1.Count == 0)
                    return "";

                string temp = "";

                // Keys are joined with single spaces and no bullets, unlike Beschreibungen.
                foreach (string tempstring in ttPropertyBild1)
                {
                    try
                    {
                        // Looked up on every read so the tooltip follows the current language. A
                        // missing key throws and is dropped by the empty catch.
                        string temp2 = Application.Current.FindResource(tempstring).ToString();

                        // For example, a lead key resolving to "A" and a second key resolving to
                        // "B" give "A B". If only "B" resolves, the result is "B".
                        if (temp.Equals(""))
                            temp = temp2;
                        else
                            temp = temp + " " + temp2;
                    }
                    catch (Exception)
                    {

                    }
                }

                return temp;
            }
        }
        /// <summary>
        /// Erstellt die ToolTips für die Bewertungssymbole
        /// </summary>
        public string TtPropertyBild2
        {
            // Same key selection and joining as TtPropertyBild1, but driven by propertyBild2 and
            // stored in ttPropertyBild2. That list has no public setter, so it stays null until
            // the icon path matches a known file.
            get
            {
                #region PROPERTYBILD
                if (propertyBild2 == "Images/img_crackedConcrete.png")
                {
                    ttPropertyBild2 = new List<string>();
                    ttPropertyBild2.Add("Bewertung_enthaelt_Tragfaehigkeiten_fuer");
                    ttPropertyBild2.Add("gerissenen_und_ungerissenen_Beton");
                }
                else if (propertyBild2 == "Images/img_seismic32.png")
                {
                    ttPropertyBild2 = new List<string>();
                    ttPropertyBild2.Add("Bewertung_enthaelt_Tragfaehigkeiten_fuer");
                    ttPropertyBild2.Add("Einwirkungen_unter_seism_Beanspruchung");
                }
                else if (propertyBild2 == "Images/img_fire32.png")
                {
                    ttPropertyBild2 = new List<string>();
                    ttPropertyBild2.Add("Bewertung_enthaelt_Tragfaehigkeiten_fuer");
                    ttPropertyBild2.Add("Einwirkungen_unter_Brandbeanspruchung");
                }
                else if (propertyBild2 == "Images/img_nutzung32.png")
                {
                    ttPropertyBild2 = new List<string>();
                    ttPropertyBild2.Add("Bewertung_enthaelt_Tragfaehigkeiten_fuer");
                    ttPropertyBild2.Add("Jahre100");
                }
                else if (propertyBild2 == "Images/img_dyna32.png")
                {
                    ttPropertyBild2 = new List<string>();
                    ttPropertyBild2.Add("Bewertung_enthaelt_Tragfaehigkeiten_fuer");
                    ttPropertyBild2.Add("Einwirkungen_unter_dyn_Beanspruchung");

                }
                #endregion
                // An unmatched path with no earlier match gives an empty tooltip. After a match,
                // the old keys stay in place even if the path later changes to an unknown one.
                if (ttPropertyBild2 == null)
                    return "";
                if (ttPropertyBild2.Count == 0)
                    return "";

                string temp = "";

                foreach (string tempstring in ttPropertyBild2)
                {
                    try
                    {
                        string temp2 = Application.Current.FindResource(tempstring).ToString();

                        if (temp.Equals(""))
                            temp = temp2;
                        else
                            temp = temp + " " + temp2;
                    }
                    catch (Exception)
                    {

                    }
                }

                return temp;
            }
        }
        /// <summary>
        /// Erstellt die ToolTips für die Bewertungssymbole
        /// </summary>
        public string TtPropertyBild3
        {
            // Same selection and joining as TtPropertyBild1, driven by propertyBild3 and stored in
            // ttPropertyBild3.
            get
            {
                #region PROPERTYBILD
                if (propertyBild3 == "Images/img_crackedConcrete.png")
                {
                    ttPropertyBild3 = new List<string>();
                    ttPropertyBild3.Add("Bewertung_enthaelt_Tragfaehigkeiten_fuer");
                    ttPropertyBild3.Add("gerissenen_und_ungerissenen_Beton");
                }
                else if (propertyBild3 == "Images/img_seismic32.png")
                {
                    ttPropertyBild3 = new List<string>();
                    ttPropertyBild3.Add("Bewertung_enthaelt_Tragfaehigkeiten_fuer");
                    ttPropertyBild3.Add("Einwirkungen_unter_seism_Beanspruchung");
                }
                else if (propertyBild3 == "Images/img_fire32.png")
                {
                    ttPropertyBild3 = new List<string>();
                    ttPropertyBild3.Add("Bewertung_enthaelt_Tragfaehigkeiten_fuer");
                    ttPropertyBild3.Add("Einwirkungen_unter_Brandbeanspruchung");
                }
                else if (propertyBild3 == "Images/img_nutzung32.png")
                {
                    ttPropertyBild3 = new List<string>();
                    ttPropertyBild3.Add("Bewertung_enthaelt_Tragfaehigkeiten_fuer");
                    ttPropertyBild3.Add("Jahre100");
                }
                else if (propertyBild3 == "Images/img_dyna32.png")
                {
                    ttPropertyBild3 = new List<string>();
                    ttPropertyBild3.Add("Bewertung_enthaelt_Tragfaehigkeiten_fuer");
                    ttPropertyBild3.Add("Einwirkungen_unter_dyn_Beanspruchung");

                }
                #endregion
                // Null here means the third icon path has not matched a known file on any read so
                // far.
                if (ttPropertyBild3 == null)
                    return "";
                if (ttPropertyBild3.Count == 0)
                    return "";

                string temp = "";

                foreach (string tempstring in ttPropertyBild3)
                {
                    try
                    {
                        string temp2 = Application.Current.FindResource(tempstring).ToString();

                        if (temp.Equals(""))
                            temp = temp2;
                        else
                            temp = temp + " " + temp2;
                    }
                    catch (Exception)
                    {

                    }
                }

                return temp;
            }
        }
        /// <summary>
        /// Erstellt die ToolTips für die Bewertungssymbole
        /// </summary>
        public string TtPropertyBild4
        {
            // Same selection and joining as TtPropertyBild1, driven by propertyBild4 and stored in
            // ttPropertyBild4.
            get
            {
                #region PROPERTYBILD
                if (propertyBild4 == "Images/img_crackedConcrete.png")
                {
                    ttPropertyBild4 = new List<string>();
                    ttPropertyBild4.Add("Bewertung_enthaelt_Tragfaehigkeiten_fuer");
                    ttPropertyBild4.Add("gerissenen_und_ungerissenen_Beton");
                }
                else if (propertyBild4 == "Images/img_seismic32.png")
                {
                    ttPropertyBild4 = new List<string>();
                    ttPropertyBild4.Add("Bewertung_enthaelt_Tragfaehigkeiten_fuer");
                    ttPropertyBild4.Add("Einwirkungen_unter_seism_Beanspruchung");
                }
                else if (propertyBild4 == "Images/img_fire32.png")
                {
                    ttPropertyBild4 = new List<string>();
                    ttPropertyBild4.Add("Bewertung_enthaelt_Tragfaehigkeiten_fuer");
                    ttPropertyBild4.Add("Einwirkungen_unter_Brandbeanspruchung");
                }
                else if (propertyBild4 == "Images/img_nutzung32.png")
                {
                    ttPropertyBild4 = new List<string>();
                    ttPropertyBild4.Add("Bewertung_enthaelt_Tragfaehigkeiten_fuer");
                    ttPropertyBild4.Add("Jahre100");
                }
                else if (propertyBild4 == "Images/img_dyna32.png")
                {
                    ttPropertyBild4 = new List<string>();
                    ttPropertyBild4.Add("Bewertung_enthaelt_Tragfaehigkeiten_fuer");
                    ttPropertyBild4.Add("Einwirkungen_unter_dyn_Beanspruchung");

                }
                #endregion
                // Null here means the fourth icon path has not matched a known file on any read so
                // far.
                if (ttPropertyBild4 == null)
                    return "";
                if (ttPropertyBild4.Count == 0)
                    return "";

                string temp = "";

                foreach (string tempstring in ttPropertyBild4)
                {
                    try
                    {
                        string temp2 = Application.Current.FindResource(tempstring).ToString();

                        if (temp.Equals(""))
                            temp = temp2;
                        else
                            temp = temp + " " + temp2;
                    }
                    catch (Exception)
                    {

                    }
                }

                return temp;
            }
        }

        /// <summary>
        /// Kontruktor wird aufgerufen, wenn initialisiert wird (Alle Bools, welche nicht true gesetzt werden sind standardgemäß false)
        /// </summary>
        public AnkerListe()
        {
            // LanguageChanged is static, so it keeps a reference to every instance created, copies
            // included. Every one of them raises its text notifications on each language switch.
            LanguageSwitcher.LanguageChanged += languageChanged;
            scaleFactorHint = 1;
        }

        private void languageChanged(object sender, EventArgs e)
        {
            // Raising these six names makes bound controls call the getters again, which repeat
            // the resource lookups in the new language. The picture, flags and lists do not depend
            // on the language and are not raised.
            this.OnPropertyChanged("Name");
            this.OnPropertyChanged("Beschreibungen");
            this.OnPropertyChanged("TtPropertyBild1");
            this.OnPropertyChanged("TtPropertyBild2");
            this.OnPropertyChanged("TtPropertyBild3");
            this.OnPropertyChanged("TtPropertyBild4");
        }

        /// <summary>
        /// Kontruktor wird aufgerufen, wenn Daten einzeln übergeben werden (Alle Bools, welche nicht true gesetzt werden sind standardgemäß false)
        /// </summary>
        /// <param name="nameSchluessel">Schlüssel der Namens aus der Übersetzungsdatei</param>
        /// <param name="nameSuffix">Unveränderlicher Name mit Dünnem Leerzeichen davor</param>
        /// <param name="bild">Dateinamen der Bilder je Anker-ID und Firma</param>
        /// <param name="beschreibungen">Mehrere SChlüssel der Beschreibungen aus der Übersetzungsdatei</param>
        /// <param name="propertyBild1">Bild des Bewertungssymbols (Leer möglich)</param>
        /// <param name="propertyBild2">Bild des Bewertungssymbols (Leer möglich)</param>
        /// <param name="propertyBild3">Bild des Bewertungssymbols (Leer möglich)</param>
        /// <param name="propertyBild4">Bild des Bewertungssymbols (Leer möglich)</param>
        /// <param name="chemisch">TRUE -> Chemischer Anker / FALSE -> mechanischer Anker</param>
        /// <param name="mechanisch">TRUE -> meschanischer Anker / FALSE -> chemischer Anker</param>
        /// <param name="vorsteckmontage">TRUE -> Vorsteckmontage / FALSE -> Durchsteckmontage</param>
        /// <param name="durchsteckmontage">TRUE -> Durchsteckmontage / FALSE -> Vorsteckmontage</param>
        /// <param name="aussenGewinde">TRUE -> Außengewinde / FALSE -> andere Bauform</param>
        /// <param name="innenGewinde">TRUE -> Innengewinde / FALSE -> andere Bauform</param>
        /// <param name="ohneGewinde">TRUE -> Ohne Gewinde / FALSE -> andere Bauform</param>
        /// <param name="senkKopf">TRUE -> Senkkopfausführung / FALSE -> andere Kopfart</param>
        /// <param name="bolzenKopf">TRUE -> Bolzenkopfausführung / FALSE -> andere Kopfart</param>
        /// <param name="schraubenKopf">TRUE -> Schraubenkopfausführung / FALSE -> andere Kopfart</param>
        /// <param name="propGerissen">TRUE -> Anker ist für folgende Einwirkungen geeignet / FALSE -> Anker ist nicht für folgende Einwirkungen geeignet</param>
        /// <param name="propUngerissen">TRUE -> Anker ist für folgende Einwirkungen geeignet / FALSE -> Anker ist nicht für folgende Einwirkungen geeignet</param>
        /// <param name="propSeismic">TRUE -> Anker ist für folgende Einwirkungen geeignet / FALSE -> Anker ist nicht für folgende Einwirkungen geeignet</param>
        /// <param name="propBrand">TRUE -> Anker ist für folgende Einwirkungen geeignet / FALSE -> Anker ist nicht für folgende Einwirkungen geeignet</param>
        /// <param name="propMehrfach">TRUE -> Anker ist für folgende Einwirkungen geeignet / FALSE -> Anker ist nicht für folgende Einwirkungen geeignet</param>
        /// <param name="propDynamic">TRUE -> Anker ist für folgende Einwirkungen geeignet / FALSE -> Anker ist nicht für folgende Einwirkungen geeignet</param>
        /// <param name="duebel">Liste mit allen verwendbaren Dübeln</param>
        public AnkerListe(string nameSchluessel, string nameSuffix, ref Dictionary<int, List<string>> bild, List<string> beschreibungen, string propertyBild1, string propertyBild2, string propertyBild3,
                string propertyBild4, bool chemisch, bool mechanisch, bool vorsteckmontage, bool durchsteckmontage, bool nurUngerissen, bool aussenGewinde,
                bool innenGewinde, bool ohneGewinde, bool senkKopf, bool bolzenKopf, bool schraubenKopf, bool propGerissen,
                bool propUngerissen, bool propSeismic, bool propBrand, bool propMehrfach, bool propDynamic, List<object> duebel, ObservableCollection<Stahlsorte> stahlsorten, int ankerID) : this()
        {
            // Keys are stored as given. Nothing is translated here, because the getters translate
            // on every read.
            name = nameSchluessel;
            this.nameSuffix = nameSuffix;
            // Picks the picture for the current AppStatics.firma from the list stored under
            // ankerID, and falls back to the first entry when the index is past the end. For
            // example, ["a.png", "b.png"] gives "b.png" with firma 1 and "a.png" with firma 3. The
            // fallback indexes the same entry, so an ID missing from the dictionary, or an empty
            // list, still throws out of the constructor.
            try { this.bild = bild[ankerID].ToArray()[AppStatics.firma]; } catch { this.bild = bild[ankerID].ToArray()[0]; }
            // Kept by reference, not copied.
            this.beschreibungen = beschreibungen;
            // Icon paths may be empty. The tooltip getters then leave their key lists at null and
            // return empty text.
            this.propertyBild1 = propertyBild1;
            this.propertyBild2 = propertyBild2;
            this.propertyBild3 = propertyBild3;
            this.propertyBild4 = propertyBild4;

            this.chemisch = chemisch;
            this.mechanisch = mechanisch;
            this.vorsteckmontage = vorsteckmontage;
            this.durchsteckmontage = durchsteckmontage;
            this.nurUngerissen = nurUngerissen;
            this.aussenGewinde = aussenGewinde;
            this.innenGewinde = innenGewinde;
            this.ohneGewinde = ohneGewinde;
            this.senkKopf = senkKopf;
            this.bolzenKopf = bolzenKopf;
            this.schraubenKopf = schraubenKopf;

            this.propGerissen = propGerissen;
            this.propUngerissen = propUngerissen;
            this.propSeismic = propSeismic;
            this.propBrand = propBrand;
            this.propMehrfach = propMehrfach;
            this.propDynamic = propDynamic;

            this.duebel = duebel;
            this.stahlSorten = stahlsorten;

            // Set last, but the picture lookup above uses the ankerID parameter, so the order does
            // not matter here. setBild later reads this field.
            this.ankerID = ankerID;
        }

        /// <summary>
        /// Chooses the picture again from a dictionary of file lists per anchor ID. The ref
        /// parameter is only read, never reassigned.
        /// </summary>
        public void setBild(ref Dictionary<int, List<string>> bild)
        {
            // Reads the ankerID field and the current AppStatics.firma at call time, so calling
            // this after either changes picks the picture again. It uses the same fallback to the
            // first entry and throws the same way for an unknown ID. It raises no PropertyChanged
            // for Bild.
            try { this.bild = bild[ankerID].ToArray()[AppStatics.firma]; }
            catch { this.bild = bild[ankerID].ToArray()[0]; }
        }

        /// <summary>
        /// Kontruktor wird aufgerufen, wenn Daten einzeln übergeben werden (Alle Bools, welche nicht true gesetzt werden sind standardgemäß false)
        /// </summary>
        /// <param name="nameSchluessel">Schlüssel der Namens aus der Übersetzungsdatei</param>
        /// <param name="nameSuffix">Unveränderlicher Name mit Dünnem Leerzeichen davor</param>
        /// <param name="bild">Dateinamen der Bilder je Anker-ID und Firma</param>
        /// <param name="beschreibungen">Mehrere SChlüssel der Beschreibungen aus der Übersetzungsdatei</param>
        /// <param name="propertyBild1">Bild des Bewertungssymbols (Leer möglich)</param>
        /// <param name="propertyBild2">Bild des Bewertungssymbols (Leer möglich)</param>
        /// <param name="propertyBild3">Bild des Bewertungssymbols (Leer möglich)</param>
        /// <param name="propertyBild4">Bild des Bewertungssymbols (Leer möglich)</param>
        /// <param name="chemisch">TRUE -> Chemischer Anker / FALSE -> mechanischer Anker</param>
        /// <param name="mechanisch">TRUE -> meschanischer Anker / FALSE -> chemischer Anker</param>
        /// <param name="vorsteckmontage">TRUE -> Vorsteckmontage / FALSE -> Durchsteckmontage</param>
        /// <param name="durchsteckmontage">TRUE -> Durchsteckmontage / FALSE -> Vorsteckmontage</param>
        /// <param name="aussenGewinde">TRUE -> Außengewinde / FALSE -> andere Bauform</param>
        /// <param name="innenGewinde">TRUE -> Innengewinde / FALSE -> andere Bauform</param>
        /// <param name="ohneGewinde">TRUE -> Ohne Gewinde / FALSE -> andere Bauform</param>
        /// <param name="senkKopf">TRUE -> Senkkopfausführung / FALSE -> andere Kopfart</param>
        /// <param name="bolzenKopf">TRUE -> Bolzenkopfausführung / FALSE -> andere Kopfart</param>
        /// <param name="schraubenKopf">TRUE -> Schraubenkopfausführung / FALSE -> andere Kopfart</param>
        /// <param name="propGerissen">TRUE -> Anker ist für folgende Einwirkungen geeignet / FALSE -> Anker ist nicht für folgende Einwirkungen geeignet</param>
        /// <param name="propUngerissen">TRUE -> Anker ist für folgende Einwirkungen geeignet / FALSE -> Anker ist nicht für folgende Einwirkungen geeignet</param>
        /// <param name="propSeismic">TRUE -> Anker ist für folgende Einwirkungen geeignet / FALSE -> Anker ist nicht für folgende Einwirkungen geeignet</param>
        /// <param name="propBrand">TRUE -> Anker ist für folgende Einwirkungen geeignet / FALSE -> Anker ist nicht für folgende Einwirkungen geeignet</param>
        /// <param name="propMehrfach">TRUE -> Anker ist für folgende Einwirkungen geeignet / FALSE -> Anker ist nicht für folgende Einwirkungen geeignet</param>
        /// <param name="propDynamic">TRUE -> Anker ist für folgende Einwirkungen geeignet / FALSE -> Anker ist nicht für folgende Einwirkungen geeignet</param>
        /// <param name="duebel">Liste mit allen verwendbaren Dübeln</param>
        public AnkerListe(bool internerAnker, string nameSchluessel, string nameSuffix, ref Dictionary<int, List<string>> bild, List<string> beschreibungen, string propertyBild1, string propertyBild2, string propertyBild3,
                       string propertyBild4, bool chemisch, bool mechanisch, bool vorsteckmontage, bool durchsteckmontage, bool nurUngerissen, bool aussenGewinde,
                       bool innenGewinde, bool ohneGewinde, bool senkKopf, bool bolzenKopf, bool schraubenKopf, bool propGerissen,
                       bool propUngerissen, bool propSeismic, bool propBrand, bool propMehrfach, bool propDynamic, List<object> duebel, ObservableCollection<Stahlsorte> stahlsorten, int ankerID) : this()
        {
            // The only difference from the other data constructor is this internal-anchor flag,
            // which that constructor leaves false.
            this.internerAnker = internerAnker;
            name = nameSchluessel;
            this.nameSuffix = nameSuffix;
            // Same picture selection and fallback as in the other data constructor.
            try { this.bild = bild[ankerID].ToArray()[AppStatics.firma]; } catch { this.bild = bild[ankerID].ToArray()[0]; }
            this.beschreibungen = beschreibungen;
            this.propertyBild1 = propertyBild1;
            this.propertyBild2 = propertyBild2;
            this.propertyBild3 = propertyBild3;
            this.propertyBild4 = propertyBild4;
            this.chemisch = chemisch;
            this.mechanisch = mechanisch;
            this.vorsteckmontage = vorsteckmontage;
            this.durchsteckmontage = durchsteckmontage;
            this.nurUngerissen = nurUngerissen;
            this.aussenGewinde = aussenGewinde;
            this.innenGewinde = innenGewinde;
            this.ohneGewinde = ohneGewinde;
            this.senkKopf = senkKopf;
            this.bolzenKopf = bolzenKopf;
            this.schraubenKopf = schraubenKopf;

            this.propGerissen = propGerissen;
            this.propUngerissen = propUngerissen;
            this.propSeismic = propSeismic;
            this.propBrand = propBrand;
            this.propMehrfach = propMehrfach;
            this.propDynamic = propDynamic;

            this.duebel = duebel;
            this.stahlSorten = stahlsorten;

            this.ankerID = ankerID;
        }

        /// <summary>
        /// Copies every field from another instance. Lists and collections are shared rather than
        /// cloned, and the chained constructor gives the copy its own language subscription.
        /// </summary>
        public AnkerListe(AnkerListe ankerListe) : this()
        {
            this.internerAnker = ankerListe.internerAnker;
            name = ankerListe.NameSchluessel;
            nameSuffix = ankerListe.NameSuffix;
            // Takes the already chosen file name, so the copy keeps the source's picture even if
            // AppStatics.firma has changed since.
            bild = ankerListe.Bild;
            // The same key list object as the source, so changes to it affect both instances.
            beschreibungen = ankerListe.BeschreibungSchluessel;
            // The tooltip key lists are not copied. The copy derives them from these icon paths on
            // its first tooltip read, so a list set through Property1Schluessel on the source is
            // lost unless the path matches a known icon.
            propertyBild1 = ankerListe.propertyBild1;
            propertyBild2 = ankerListe.propertyBild2;
            propertyBild3 = ankerListe.propertyBild3;
            propertyBild4 = ankerListe.propertyBild4;
            chemisch = ankerListe.Chemisch;
            mechanisch = ankerListe.Mechanisch;
            vorsteckmontage = ankerListe.Vorsteckmontage;
            durchsteckmontage = ankerListe.Durchsteckmontage;
            nurUngerissen = ankerListe.NurUngerissen;
            aussenGewinde = ankerListe.AussenGewinde;
            innenGewinde = ankerListe.InnenGewinde;
            ohneGewinde = ankerListe.OhneGewinde;
            senkKopf = ankerListe.SenkKopf;
            bolzenKopf = ankerListe.BolzenKopf;
            schraubenKopf = ankerListe.SchraubenKopf;

            propGerissen = ankerListe.propGerissen;
            propUngerissen = ankerListe.propUngerissen;
            propSeismic = ankerListe.propSeismic;
            propBrand = ankerListe.propBrand;
            propMehrfach = ankerListe.propMehrfach;
            propDynamic = ankerListe.propDynamic;

            // Shared reference, like stahlSorten below.
            duebel = ankerListe.Duebel;
            stahlSorten = ankerListe.stahlSorten;

            // Copied so that setBild on the copy looks up the same dictionary entry.
            ankerID = ankerListe.ankerID;
        }

        /// <summary>
        /// OnPropertyChanged muss aufgerufen werden, wenn sich Werte geändert haben (verwendung für WPF-Listboxen)
        /// </summary>
        /// <param name="propertyName"></param>
        public virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            // Copying the delegate to a local keeps the null check and the call on the same value,
            // even if a handler is removed in between. CallerMemberName fills in the calling
            // member's name when no argument is passed, which is why languageChanged passes the
            // property names explicitly.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
