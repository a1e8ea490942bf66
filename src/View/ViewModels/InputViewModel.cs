/*
 * The design inputs of the open file: concrete, edges, plate, anchor choice, load cases and the
 * options of the ribbon. MainViewModel creates the one instance (mainViewModel.InputViewModel),
 * the ribbon text boxes of MainWindow bind to it TwoWay, and the actions and the calculation read
 * it. Every setter raises PropertyChanged: the view follows values that actions write, and the undo
 * code of MainWindow reads the name of the bound property and writes it back by that name. No setter
 * starts a job; the handlers write the values first and then run the actions themselves. The four
 * plate edge distances also note which side the user set (randabstandGeschrieben).
 * ToString is not overridden, as the undo code looks for "InputViewModel" in the binding source.
 */
using AnchorDesign.Backend;
using AnchorDesign.Statics;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace AnchorDesign.View.ViewModels
{
    /// <summary>
    /// Every setter below stores its field before raising PropertyChanged, so a handler that reads
    /// the property gets the new value. No setter compares with the old value, so writing the same
    /// value again still notifies.
    /// </summary>
    public class InputViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// AnkerListe and EinwirkungenListe are only cleared and filled by their users, never
        /// assigned before the first use, so they start empty here. The start (neueEingabe) reads
        /// the plate, the anchor group, the axis distances and the stand-off entry before it sets
        /// them (AnkerplattenformAction, AnkerGruppenAction, AbstandsmontageAction), so these start
        /// with the entries it then chooses.
        /// </summary>
        public InputViewModel()
        {
            // Fields are set directly here, not through the properties. Construction therefore
            // raises no PropertyChanged, skips the Fck logic of SelectedBetonfestigkeit and never
            // calls randabstandGeschrieben, so MainWindow.mainViewModel is not touched.
            ankerListe = new ObservableCollection<AnkerListe>();
            einwirkungenListe = new ObservableCollection<Einwirkungen>();
            // The axis-distance lists start empty. Ankerdimensionen, AnchorKopfformen,
            // AnchorStahlSorten, AnchorStahlfestigkeiten, Profildimensionen and
            // EinwirkungenListeStat are not created here and read null until assigned.
            achsabstaende_sx = new ObservableCollection<double>();
            achsabstaende_sy = new ObservableCollection<double>();
            // These are fixed indexes. AnkerplattenformDataList needs at least 2 entries,
            // AnkerGruppenListe at least 30 and AbstandsmontageDataList at least 1, or
            // construction throws on an index out of range.
            selectedAnkerPlatte = AppStatics.AnkerplattenformDataList[1];
            // The selected group is built by new AnkerGruppe from entry 29, rather than being that
            // list entry itself.
            selectedAnkerGruppe = new AnkerGruppe(AppStatics.AnkerGruppenListe[29]);
            // Only AbstandsmontageSelectedItem gets a start entry.
            // AbstandsmontageDataListSelectedItem and
            // AbstandsmontageNichtmetallDataListSelectedItem stay null until set.
            abstandsmontageSelectedItem = AppStatics.AbstandsmontageDataList[0];
        }

        /// <summary>
        /// Like every ...Text property here, this is a double. A text box bound to it hands over
        /// the converted number, and text that cannot be converted never reaches the setter.
        /// </summary>
        private double abstandEText;
        public double AbstandEText
        {
            get { return abstandEText; }
            set
            {
                abstandEText = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// This is one of three separate stand-off selections. Their setters do not update one
        /// another, so each keeps its own value.
        /// </summary>
        private ListAbstandsMontage abstandsmontageDataListSelectedItem;
        public ListAbstandsMontage AbstandsmontageDataListSelectedItem
        {
            get { return abstandsmontageDataListSelectedItem; }
            set
            {
                abstandsmontageDataListSelectedItem = value;
                OnPropertyChanged();
            }
        }

        private ListAbstandsMontage abstandsmontageNichtmetallDataListSelectedItem;
        public ListAbstandsMontage AbstandsmontageNichtmetallDataListSelectedItem
        {
            get { return abstandsmontageNichtmetallDataListSelectedItem; }
            set
            {
                abstandsmontageNichtmetallDataListSelectedItem = value;
                OnPropertyChanged();
            }
        }

        private ListAbstandsMontage abstandsmontageSelectedItem;
        public ListAbstandsMontage AbstandsmontageSelectedItem
        {
            get { return abstandsmontageSelectedItem; }
            set
            {
                abstandsmontageSelectedItem = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Replacing the whole collection raises PropertyChanged for Achsabstaende_sx. Adding or
        /// removing single values raises only the collection's own CollectionChanged, not this
        /// property's notification.
        /// </summary>
        private ObservableCollection<double> achsabstaende_sx;
        public ObservableCollection<double> Achsabstaende_sx
        {
            get { return achsabstaende_sx; }
            set
            {
                achsabstaende_sx = value;
                OnPropertyChanged();
            }
        }

        private ObservableCollection<double> achsabstaende_sy;
        public ObservableCollection<double> Achsabstaende_sy
        {
            get { return achsabstaende_sy; }
            set
            {
                achsabstaende_sy = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Each ...AnkerListe flag is stored on its own. Setting one clears no other flag and
        /// filters nothing in this class.
        /// </summary>
        private bool alleEigenschaftenListe;
        public bool AlleEigenschaftenListe
        {
            get { return alleEigenschaftenListe; }
            set
            {
                alleEigenschaftenListe = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// AlphaText is stored as given; no setter in this class reads it or derives another value
        /// from it.
        /// </summary>
        private double alphaText;
        public double AlphaText
        {
            get { return alphaText; }
            set
            {
                alphaText = value;
                OnPropertyChanged();
            }
        }

        private ObservableCollection<Kopfform> anchorKopfformen;
        public ObservableCollection<Kopfform> AnchorKopfformen
        {
            get { return anchorKopfformen; }
            set
            {
                anchorKopfformen = value;
                OnPropertyChanged();
            }
        }

        private ObservableCollection<Stahlfestigkeiten> anchorStahlfestigkeiten;
        public ObservableCollection<Stahlfestigkeiten> AnchorStahlfestigkeiten
        {
            get { return anchorStahlfestigkeiten; }
            set
            {
                anchorStahlfestigkeiten = value;
                OnPropertyChanged();
            }
        }

        private ObservableCollection<Stahlsorte> anchorStahlSorten;
        public ObservableCollection<Stahlsorte> AnchorStahlSorten
        {
            get { return anchorStahlSorten; }
            set
            {
                anchorStahlSorten = value;
                OnPropertyChanged();
            }
        }

        private ObservableCollection<AnkerDimensionen> ankerdimensionen;
        public ObservableCollection<AnkerDimensionen> Ankerdimensionen
        {
            get { return ankerdimensionen; }
            set
            {
                ankerdimensionen = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// In type positions, such as ObservableCollection&lt;AnkerListe&gt; and the field
        /// selectedAnchorType, the name AnkerListe means the element class. As a simple name in an
        /// expression inside this class it means this property, because the property's type is the
        /// collection, not AnkerListe.
        /// </summary>
        private ObservableCollection<AnkerListe> ankerListe;
        public ObservableCollection<AnkerListe> AnkerListe
        {
            get { return ankerListe; }
            set
            {
                ankerListe = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// AnzahlRaender is stored as entered. Nothing here derives it from the four Rand...Checked
        /// flags or keeps it in step with them.
        /// </summary>
        private int anzahlRaender;
        public int AnzahlRaender
        {
            get { return anzahlRaender; }
            set
            {
                anzahlRaender = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// AnzAnker is a plain count. Setting it does not resize AnkerListe, the axis-distance
        /// lists or anything else.
        /// </summary>
        private int anzAnker;
        public int AnzAnker
        {
            get { return anzAnker; }
            set
            {
                anzAnker = value;
                OnPropertyChanged();
            }
        }

        private bool aussenGewindeAnkerListe;
        public bool AussenGewindeAnkerListe
        {
            get { return aussenGewindeAnkerListe; }
            set
            {
                aussenGewindeAnkerListe = value;
                OnPropertyChanged();
            }
        }

        private bool bedingung6223Checked;
        public bool Bedingung6223Checked
        {
            get { return bedingung6223Checked; }
            set
            {
                bedingung6223Checked = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// BetondeckungText starts at 0.0 and is written only from outside; no setter here reads
        /// it.
        /// </summary>
        private double betondeckungText;
        public double BetondeckungText
        {
            get { return betondeckungText; }
            set
            {
                betondeckungText = value;
                OnPropertyChanged();
            }
        }

        private bool bolzenkopfAnkerListe;
        public bool BolzenkopfAnkerListe
        {
            get { return bolzenkopfAnkerListe; }
            set
            {
                bolzenkopfAnkerListe = value;
                OnPropertyChanged();
            }
        }

        private bool chemieAnkerListe;
        public bool ChemieAnkerListe
        {
            get { return chemieAnkerListe; }
            set
            {
                chemieAnkerListe = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// DeltaNText and DeltaVText are independent doubles; writing one leaves the other
        /// unchanged.
        /// </summary>
        private double deltaNText;
        public double DeltaNText
        {
            get { return deltaNText; }
            set
            {
                deltaNText = value;
                OnPropertyChanged();
            }
        }

        private double deltaVText;
        public double DeltaVText
        {
            get { return deltaVText; }
            set
            {
                deltaVText = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// DflFestChecked and DflUserChecked are independent fields. Setting one true does not set
        /// the other false, so any either-or between them is kept by whoever writes them.
        /// </summary>
        private bool dflFestChecked;
        public bool DflFestChecked
        {
            get { return dflFestChecked; }
            set
            {
                dflFestChecked = value;
                OnPropertyChanged();
            }
        }

        private bool dflUserChecked;
        public bool DflUserChecked
        {
            get { return dflUserChecked; }
            set
            {
                dflUserChecked = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The same holds for DfUserChecked and DfWaehlbarChecked: each setter writes only its own
        /// field.
        /// </summary>
        private bool dfUserChecked;
        public bool DfUserChecked
        {
            get { return dfUserChecked; }
            set
            {
                dfUserChecked = value;
                OnPropertyChanged();
            }
        }

        private bool dfWaehlbarChecked;
        public bool DfWaehlbarChecked
        {
            get { return dfWaehlbarChecked; }
            set
            {
                dfWaehlbarChecked = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// DickehText, DimtText, DimxText and DimyText are stored as given; no setter here checks
        /// them for zero or negative values.
        /// </summary>
        private double dickehText;
        public double DickehText
        {
            get { return dickehText; }
            set
            {
                dickehText = value;
                OnPropertyChanged();
            }
        }

        private double dimtText;
        public double DimtText
        {
            get { return dimtText; }
            set
            {
                dimtText = value;
                OnPropertyChanged();
            }
        }

        private double dimxText;
        public double DimxText
        {
            get { return dimxText; }
            set
            {
                dimxText = value;
                OnPropertyChanged();
            }
        }

        private double dimyText;
        public double DimyText
        {
            get { return dimyText; }
            set
            {
                dimyText = value;
                OnPropertyChanged();
            }
        }

        private double durchmesserText;
        public double DurchmesserText
        {
            get { return durchmesserText; }
            set
            {
                durchmesserText = value;
                OnPropertyChanged();
            }
        }

        private bool durchsteckAnkerListe;
        public bool DurchsteckAnkerListe
        {
            get { return durchsteckAnkerListe; }
            set
            {
                durchsteckAnkerListe = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The setter replaces the reference and notifies. Clearing or filling the existing
        /// collection goes through its CollectionChanged instead, so a list set here is reused
        /// until replaced.
        /// </summary>
        private ObservableCollection<Einwirkungen> einwirkungenListe;
        public ObservableCollection<Einwirkungen> EinwirkungenListe
        {
            get { return einwirkungenListe; }
            set
            {
                einwirkungenListe = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// EinwirkungenListeStat is not created by the constructor, so it reads null until
        /// assigned, unlike EinwirkungenListe.
        /// </summary>
        private ObservableCollection<Einwirkungen> einwirkungenListeStat;
        public ObservableCollection<Einwirkungen> EinwirkungenListeStat
        {
            get { return einwirkungenListeStat; }
            set
            {
                einwirkungenListeStat = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// ExzentricXText and ExzentricYText are independent doubles that start at 0.0.
        /// </summary>
        private double exzentricXText;
        public double ExzentricXText
        {
            get { return exzentricXText; }
            set
            {
                exzentricXText = value;
                OnPropertyChanged();
            }
        }

        private double exzentricYText;
        public double ExzentricYText
        {
            get { return exzentricYText; }
            set
            {
                exzentricYText = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Fck is written by the SelectedBetonfestigkeit and FckTextboxText setters as well as
        /// directly. Each write raises its own PropertyChanged after the notification of the
        /// property that forwarded it.
        /// </summary>
        private double fck;
        public double Fck
        {
            get { return fck; }
            set
            {
                fck = value;
                OnPropertyChanged();
            }
        }

        private double fckTextboxText;
        public double FckTextboxText
        {
            get { return fckTextboxText; }
            set
            {
                fckTextboxText = value;
                OnPropertyChanged();
                // With no class selected, ?. yields null, and null == 9 is false, so the box value
                // is stored but Fck keeps its value. With class Id 9 selected, typing 45 sets
                // FckTextboxText to 45 and then Fck to 45. With any other class selected, Fck
                // stays at that class's number.
                if (selectedBetonfestigkeit?.Id == 9)
                    Fck = value;
            }
        }

        private double gammaMText;
        public double GammaMText
        {
            get { return gammaMText; }
            set
            {
                gammaMText = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// GapFilled is a field of its own, separate from GapFilledChecked, GapNotFilledChecked and
        /// GapRecChecked. No setter here derives one of them from the others.
        /// </summary>
        private bool gapFilled;
        public bool GapFilled
        {
            get { return gapFilled; }
            set
            {
                gapFilled = value;
                OnPropertyChanged();
            }
        }

        private bool gapFilledChecked;
        public bool GapFilledChecked
        {
            get { return gapFilledChecked; }
            set
            {
                gapFilledChecked = value;
                OnPropertyChanged();
            }
        }

        private bool gapLLfilled;
        public bool GapLLfilled
        {
            get { return gapLLfilled; }
            set
            {
                gapLLfilled = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// GapNotFilledChecked, GapFilledChecked and GapRecChecked do not clear each other, so more
        /// than one can be true at the same time here.
        /// </summary>
        private bool gapNotFilledChecked;
        public bool GapNotFilledChecked
        {
            get { return gapNotFilledChecked; }
            set
            {
                gapNotFilledChecked = value;
                OnPropertyChanged();
            }
        }

        private bool gapRecChecked;
        public bool GapRecChecked
        {
            get { return gapRecChecked; }
            set
            {
                gapRecChecked = value;
                OnPropertyChanged();
            }
        }

        private bool hefOptimiertChecked;
        public bool HefOptimiertChecked
        {
            get { return hefOptimiertChecked; }
            set
            {
                hefOptimiertChecked = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// HefText is independent of HefOptimiertChecked and HefUserChecked; checking either flag
        /// does not change the stored value.
        /// </summary>
        private double hefText;
        public double HefText
        {
            get { return hefText; }
            set
            {
                hefText = value;
                OnPropertyChanged();
            }
        }

        private bool hefUserChecked;
        public bool HefUserChecked
        {
            get { return hefUserChecked; }
            set
            {
                hefUserChecked = value;
                OnPropertyChanged();
            }
        }

        private bool innenGewindeAnkerListe;
        public bool InnenGewindeAnkerListe
        {
            get { return innenGewindeAnkerListe; }
            set
            {
                innenGewindeAnkerListe = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Jahre100ButtonChecked and Years100ButtonChecked are two distinct fields, and writing one
        /// leaves the other unchanged.
        /// </summary>
        private bool jahre100ButtonChecked;
        public bool Jahre100ButtonChecked
        {
            get { return jahre100ButtonChecked; }
            set
            {
                jahre100ButtonChecked = value;
                OnPropertyChanged();
            }
        }

        private double kurzzeitText;
        public double KurzzeitText
        {
            get { return kurzzeitText; }
            set
            {
                kurzzeitText = value;
                OnPropertyChanged();
            }
        }

        private double langzeitText;
        public double LangzeitText
        {
            get { return langzeitText; }
            set
            {
                langzeitText = value;
                OnPropertyChanged();
            }
        }

        private bool lastZyklenUnbekanntChecked;
        public bool LastZyklenUnbekanntChecked
        {
            get { return lastZyklenUnbekanntChecked; }
            set
            {
                lastZyklenUnbekanntChecked = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// MaterialName starts null, not empty, until it is assigned.
        /// </summary>
        private string materialName;
        public string MaterialName
        {
            get { return materialName; }
            set
            {
                materialName = value;
                OnPropertyChanged();
            }
        }

        private bool mechanischeAnkerListe;
        public bool MechanischeAnkerListe
        {
            get { return mechanischeAnkerListe; }
            set
            {
                mechanischeAnkerListe = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// MetallChecked and NichtmetallChecked are stored separately; setting one does not reset
        /// the other.
        /// </summary>
        private bool metallChecked;
        public bool MetallChecked
        {
            get { return metallChecked; }
            set
            {
                metallChecked = value;
                OnPropertyChanged();
            }
        }

        private double moertelFestigkeitText;
        public double MoertelFestigkeitText
        {
            get { return moertelFestigkeitText; }
            set
            {
                moertelFestigkeitText = value;
                OnPropertyChanged();
            }
        }

        private bool nichtmetallChecked;
        public bool NichtmetallChecked
        {
            get { return nichtmetallChecked; }
            set
            {
                nichtmetallChecked = value;
                OnPropertyChanged();
            }
        }

        private bool ohneGewindeAnkerListe;
        public bool OhneGewindeAnkerListe
        {
            get { return ohneGewindeAnkerListe; }
            set
            {
                ohneGewindeAnkerListe = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// PhiUserChecked is only stored; no setter here switches WinkelUser or WinkelProfilUser on
        /// or off with it.
        /// </summary>
        private bool phiUserChecked;
        public bool PhiUserChecked
        {
            get { return phiUserChecked; }
            set
            {
                phiUserChecked = value;
                OnPropertyChanged();
            }
        }

        private bool profilConsiderChecked;
        public bool ProfilConsiderChecked
        {
            get { return profilConsiderChecked; }
            set
            {
                profilConsiderChecked = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Replacing Profildimensionen does not change SelectedProfildimension, which can keep an
        /// entry of the previous list.
        /// </summary>
        private ObservableCollection<Profildimension> profildimensionen;
        public ObservableCollection<Profildimension> Profildimensionen
        {
            get { return profildimensionen; }
            set
            {
                profildimensionen = value;
                OnPropertyChanged();
            }
        }

        private bool profilUserChecked;
        public bool ProfilUserChecked
        {
            get { return profilUserChecked; }
            set
            {
                profilUserChecked = value;
                OnPropertyChanged();
            }
        }

        private bool propBrandAnkerListe;
        public bool PropBrandAnkerListe
        {
            get { return propBrandAnkerListe; }
            set
            {
                propBrandAnkerListe = value;
                OnPropertyChanged();
            }
        }

        private bool propDynamicAnkerListe;
        public bool PropDynamicAnkerListe
        {
            get { return propDynamicAnkerListe; }
            set
            {
                propDynamicAnkerListe = value;
                OnPropertyChanged();
            }
        }

        private bool propFibresAnkerListe;
        public bool PropFibresAnkerListe
        {
            get { return propFibresAnkerListe; }
            set
            {
                propFibresAnkerListe = value;
                OnPropertyChanged();
            }
        }

        private bool propGerissenAnkerListe;
        public bool PropGerissenAnkerListe
        {
            get { return propGerissenAnkerListe; }
            set
            {
                propGerissenAnkerListe = value;
                OnPropertyChanged();
            }
        }

        private bool propMehrfachAnkerListe;
        public bool PropMehrfachAnkerListe
        {
            get { return propMehrfachAnkerListe; }
            set
            {
                propMehrfachAnkerListe = value;
                OnPropertyChanged();
            }
        }

        private bool propSeismicAnkerListe;
        public bool PropSeismicAnkerListe
        {
            get { return propSeismicAnkerListe; }
            set
            {
                propSeismicAnkerListe = value;
                OnPropertyChanged();
            }
        }

        private bool propUngerissenAnkerListe;
        public bool PropUngerissenAnkerListe
        {
            get { return propUngerissenAnkerListe; }
            set
            {
                propUngerissenAnkerListe = value;
                OnPropertyChanged();
            }
        }

        private double rand_lxNegText;
        public double Rand_lxNegText
        {
            get { return rand_lxNegText; }
            set
            {
                rand_lxNegText = value;
                // All four setters follow the same order: the field first, then
                // randabstandGeschrieben, then this property's notification. A listener of
                // SelectedAnkeranordnung therefore hears of the change to 2 before this edge
                // distance's own PropertyChanged, and can already read the new distance.
                randabstandGeschrieben(true, true);
                OnPropertyChanged();
            }
        }

        private double rand_lxPosText;
        public double Rand_lxPosText
        {
            get { return rand_lxPosText; }
            set
            {
                rand_lxPosText = value;
                // With neg = false, a user write here fixes the positive x side: Rand_lxPosFixed
                // becomes true and Rand_lxNegFixed false.
                randabstandGeschrieben(true, false);
                OnPropertyChanged();
            }
        }

        private double rand_lyNegText;
        public double Rand_lyNegText
        {
            get { return rand_lyNegText; }
            set
            {
                rand_lyNegText = value;
                // Here x = false, so only the y flags are touched: a user write makes
                // Rand_lyNegFixed true and Rand_lyPosFixed false.
                randabstandGeschrieben(false, true);
                OnPropertyChanged();
            }
        }

        private double rand_lyPosText;
        public double Rand_lyPosText
        {
            get { return rand_lyPosText; }
            set
            {
                rand_lyPosText = value;
                // A user write here makes Rand_lyPosFixed true and Rand_lyNegFixed false, and it
                // resets Randly_auto but not Randlx_auto.
                randabstandGeschrieben(false, false);
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// AnkerPosAction sets Randlx_auto/Randly_auto before each of its own writes of a plate
        /// edge distance; any other write is the user's (ribbon box, dimension chain, 2D editor,
        /// file): its side becomes the fixed one of the axis, the opposite one follows in
        /// AnkerPosAction, and the arrangement becomes user-defined (2). Every write takes the flag
        /// back.
        /// </summary>
        private void randabstandGeschrieben(bool x, bool neg)
        {
            // The view model is read on each call, so MainWindow.mainViewModel must exist before
            // any plate edge distance is written.
            MainViewModel mvm = MainWindow.mainViewModel;
            // This tests only the auto flag of the written axis. For example, AnkerPosAction sets
            // Randly_auto = true and writes Rand_lyPosText: the test fails, so the fixed flags and
            // SelectedAnkeranordnung stay as they are, and Randly_auto goes back to false. The
            // next y write without the flag counts as the user's.
            if (!(x ? mvm.Randlx_auto : mvm.Randly_auto))
            {
                if (x)
                {
                    // Exactly one side of the axis ends up fixed. A write to the negative side
                    // sets Rand_lxNegFixed true and Rand_lxPosFixed false, and a write to the
                    // positive side does the reverse.
                    mvm.Rand_lxNegFixed = neg;
                    mvm.Rand_lxPosFixed = !neg;
                }
                else
                {
                    mvm.Rand_lyNegFixed = neg;
                    mvm.Rand_lyPosFixed = !neg;
                }
                // This goes through the property, so it raises its own PropertyChanged even when
                // the arrangement was already 2.
                SelectedAnkeranordnung = 2;
            }
            // This runs for user and automatic writes alike and resets only the written axis's
            // flag. Randlx_auto is left as it is when a y distance is written.
            if (x)
                mvm.Randlx_auto = false;
            else
                mvm.Randly_auto = false;
        }

        private bool randAlleChecked;
        public bool RandAlleChecked
        {
            get { return randAlleChecked; }
            set
            {
                randAlleChecked = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Unlike the four Rand_l...Text setters, these four RandC... setters do not call
        /// randabstandGeschrieben. Writing them leaves the fixed sides, the auto flags and
        /// SelectedAnkeranordnung untouched.
        /// </summary>
        private double randCxMinusText;
        public double RandCxMinusText
        {
            get { return randCxMinusText; }
            set
            {
                randCxMinusText = value;
                OnPropertyChanged();
            }
        }

        private double randCxPlusText;
        public double RandCxPlusText
        {
            get { return randCxPlusText; }
            set
            {
                randCxPlusText = value;
                OnPropertyChanged();
            }
        }

        private double randCyMinusText;
        public double RandCyMinusText
        {
            get { return randCyMinusText; }
            set
            {
                randCyMinusText = value;
                OnPropertyChanged();
            }
        }

        private double randCyPlusText;
        public double RandCyPlusText
        {
            get { return randCyPlusText; }
            set
            {
                randCyPlusText = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The four side flags and RandAlleChecked are independent fields. Setting RandAlleChecked
        /// does not set the four sides, and no setter here counts them into AnzahlRaender.
        /// </summary>
        private bool randLinksChecked;
        public bool RandLinksChecked
        {
            get { return randLinksChecked; }
            set
            {
                randLinksChecked = value;
                OnPropertyChanged();
            }
        }

        private bool randObenChecked;
        public bool RandObenChecked
        {
            get { return randObenChecked; }
            set
            {
                randObenChecked = value;
                OnPropertyChanged();
            }
        }

        private bool randRechtsChecked;
        public bool RandRechtsChecked
        {
            get { return randRechtsChecked; }
            set
            {
                randRechtsChecked = value;
                OnPropertyChanged();
            }
        }

        private bool randUntenChecked;
        public bool RandUntenChecked
        {
            get { return randUntenChecked; }
            set
            {
                randUntenChecked = value;
                OnPropertyChanged();
            }
        }

        private bool schraubenkopfAnkerListe;
        public bool SchraubenkopfAnkerListe
        {
            get { return schraubenkopfAnkerListe; }
            set
            {
                schraubenkopfAnkerListe = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The SelectedAnchor... properties are not checked against Ankerdimensionen,
        /// AnchorStahlSorten or the other lists. A value that is not in the current list is stored
        /// as it is.
        /// </summary>
        private AnkerDimensionen selectedAnchorDimension;
        public AnkerDimensionen SelectedAnchorDimension
        {
            get { return selectedAnchorDimension; }
            set
            {
                selectedAnchorDimension = value;
                OnPropertyChanged();
            }
        }

        private Stahlsorte selectedAnchorMaterial;
        public Stahlsorte SelectedAnchorMaterial
        {
            get { return selectedAnchorMaterial; }
            set
            {
                selectedAnchorMaterial = value;
                OnPropertyChanged();
            }
        }

        private Stahlfestigkeiten selectedAnchorStrength;
        public Stahlfestigkeiten SelectedAnchorStrength
        {
            get { return selectedAnchorStrength; }
            set
            {
                selectedAnchorStrength = value;
                OnPropertyChanged();
            }
        }

        private AnkerListe selectedAnchorType;
        public AnkerListe SelectedAnchorType
        {
            get { return selectedAnchorType; }
            set
            {
                selectedAnchorType = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// This is an int code. The only value this class itself writes is 2, from
        /// randabstandGeschrieben.
        /// </summary>
        private int selectedAnkeranordnung;
        public int SelectedAnkeranordnung
        {
            get { return selectedAnkeranordnung; }
            set
            {
                selectedAnkeranordnung = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Replacing the group raises PropertyChanged only for this property; changes made inside
        /// the AnkerGruppe object are not reported here.
        /// </summary>
        private AnkerGruppe selectedAnkerGruppe;
        public AnkerGruppe SelectedAnkerGruppe
        {
            get { return selectedAnkerGruppe; }
            set
            {
                selectedAnkerGruppe = value;
                OnPropertyChanged();
            }
        }

        private AnkerPlatte selectedAnkerPlatte;
        public AnkerPlatte SelectedAnkerPlatte
        {
            get { return selectedAnkerPlatte; }
            set
            {
                selectedAnkerPlatte = value;
                OnPropertyChanged();
            }
        }

        private Aufzaehlung selectedAPStahlsorte;
        public Aufzaehlung SelectedAPStahlsorte
        {
            get { return selectedAPStahlsorte; }
            set
            {
                selectedAPStahlsorte = value;
                OnPropertyChanged();
            }
        }

        private Aufzaehlung selectedBemessungsverfahren;
        public Aufzaehlung SelectedBemessungsverfahren
        {
            get { return selectedBemessungsverfahren; }
            set
            {
                selectedBemessungsverfahren = value;
                OnPropertyChanged();
            }
        }

        private Aufzaehlung selectedBetonfestigkeit;
        public Aufzaehlung SelectedBetonfestigkeit
        {
            get { return selectedBetonfestigkeit; }
            set
            {
                selectedBetonfestigkeit = value;
                // This notification is raised before Fck is updated, so a listener of
                // SelectedBetonfestigkeit still reads the old Fck.
                OnPropertyChanged();
                // the calculation reads Fck: the class's fck (C20/25 -> 20), or the user's value for "benutzerdefiniert" (9)
                if (value != null)
                    Fck = value.Id == 9 ? FckTextboxText : double.Parse(value.NamensKuerzel.Substring(1, value.NamensKuerzel.IndexOf('/') - 1));
            }
        }

        private Aufzaehlung selectedBetonZustand;
        public Aufzaehlung SelectedBetonZustand
        {
            get { return selectedBetonZustand; }
            set
            {
                selectedBetonZustand = value;
                OnPropertyChanged();
            }
        }

        private Aufzaehlung selectedBohrlochart;
        public Aufzaehlung SelectedBohrlochart
        {
            get { return selectedBohrlochart; }
            set
            {
                selectedBohrlochart = value;
                OnPropertyChanged();
            }
        }

        private Aufzaehlung selectedBohrverfahren;
        public Aufzaehlung SelectedBohrverfahren
        {
            get { return selectedBohrverfahren; }
            set
            {
                selectedBohrverfahren = value;
                OnPropertyChanged();
            }
        }

        private Aufzaehlung selectedBrandEinseitig;
        public Aufzaehlung SelectedBrandEinseitig
        {
            get { return selectedBrandEinseitig; }
            set
            {
                selectedBrandEinseitig = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// This does not have to be an element of EinwirkungenListe; clearing that list leaves this
        /// reference as it was.
        /// </summary>
        private Einwirkungen selectedEinwirkungen;
        public Einwirkungen SelectedEinwirkungen
        {
            get { return selectedEinwirkungen; }
            set
            {
                selectedEinwirkungen = value;
                OnPropertyChanged();
            }
        }

        private Aufzaehlung selectedFasern;
        public Aufzaehlung SelectedFasern
        {
            get { return selectedFasern; }
            set
            {
                selectedFasern = value;
                OnPropertyChanged();
            }
        }

        private Aufzaehlung selectedFlaechenbewehrung;
        public Aufzaehlung SelectedFlaechenbewehrung
        {
            get { return selectedFlaechenbewehrung; }
            set
            {
                selectedFlaechenbewehrung = value;
                OnPropertyChanged();
            }
        }

        private Aufzaehlung selectedFws;
        public Aufzaehlung SelectedFws
        {
            get { return selectedFws; }
            set
            {
                selectedFws = value;
                OnPropertyChanged();
            }
        }

        private Kopfform selectedKopfform;
        public Kopfform SelectedKopfform
        {
            get { return selectedKopfform; }
            set
            {
                selectedKopfform = value;
                OnPropertyChanged();
            }
        }

        private Aufzaehlung selectedMontageart;
        public Aufzaehlung SelectedMontageart
        {
            get { return selectedMontageart; }
            set
            {
                selectedMontageart = value;
                OnPropertyChanged();
            }
        }

        private Profildimension selectedProfildimension;
        public Profildimension SelectedProfildimension
        {
            get { return selectedProfildimension; }
            set
            {
                selectedProfildimension = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// SelectedProfilreihe and SelectedProfildimension are set separately; choosing a new
        /// series does not reset the chosen dimension.
        /// </summary>
        private Profilreihe selectedProfilreihe;
        public Profilreihe SelectedProfilreihe
        {
            get { return selectedProfilreihe; }
            set
            {
                selectedProfilreihe = value;
                OnPropertyChanged();
            }
        }

        private Aufzaehlung selectedRandbewehrung;
        public Aufzaehlung SelectedRandbewehrung
        {
            get { return selectedRandbewehrung; }
            set
            {
                selectedRandbewehrung = value;
                OnPropertyChanged();
            }
        }

        private Aufzaehlung selectedRedundantLimit;
        public Aufzaehlung SelectedRedundantLimit
        {
            get { return selectedRedundantLimit; }
            set
            {
                selectedRedundantLimit = value;
                OnPropertyChanged();
            }
        }

        private Aufzaehlung selectedSeismLeistungskat;
        public Aufzaehlung SelectedSeismLeistungskat
        {
            get { return selectedSeismLeistungskat; }
            set
            {
                selectedSeismLeistungskat = value;
                OnPropertyChanged();
            }
        }

        private Aufzaehlung selectedSeismVerschiebung;
        public Aufzaehlung SelectedSeismVerschiebung
        {
            get { return selectedSeismVerschiebung; }
            set
            {
                selectedSeismVerschiebung = value;
                OnPropertyChanged();
            }
        }

        private Aufzaehlung selectedSpaltbewehrung;
        public Aufzaehlung SelectedSpaltbewehrung
        {
            get { return selectedSpaltbewehrung; }
            set
            {
                selectedSpaltbewehrung = value;
                OnPropertyChanged();
            }
        }

        private Aufzaehlung selectedTypAnbauteil;
        public Aufzaehlung SelectedTypAnbauteil
        {
            get { return selectedTypAnbauteil; }
            set
            {
                selectedTypAnbauteil = value;
                OnPropertyChanged();
            }
        }

        private bool senkkopfAnkerListe;
        public bool SenkkopfAnkerListe
        {
            get { return senkkopfAnkerListe; }
            set
            {
                senkkopfAnkerListe = value;
                OnPropertyChanged();
            }
        }

        private bool spannungsnachweisChecked;
        public bool SpannungsnachweisChecked
        {
            get { return spannungsnachweisChecked; }
            set
            {
                spannungsnachweisChecked = value;
                OnPropertyChanged();
            }
        }

        private bool starreAPChecked;
        public bool StarreAPChecked
        {
            get { return starreAPChecked; }
            set
            {
                starreAPChecked = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// User_dflText and User_dfText are stored whether or not DflUserChecked or DfUserChecked
        /// is set.
        /// </summary>
        private double user_dflText;
        public double User_dflText
        {
            get { return user_dflText; }
            set
            {
                user_dflText = value;
                OnPropertyChanged();
            }
        }

        private double user_dfText;
        public double User_dfText
        {
            get { return user_dfText; }
            set
            {
                user_dfText = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// UserAnzahlLastwechsel and UserAnzahln1Text are ints, unlike the other user values. A
        /// bound text such as "2.5" does not convert to int, so it never reaches these setters.
        /// </summary>
        private int userAnzahlLastwechsel;
        public int UserAnzahlLastwechsel
        {
            get { return userAnzahlLastwechsel; }
            set
            {
                userAnzahlLastwechsel = value;
                OnPropertyChanged();
            }
        }

        private int userAnzahln1Text;
        public int UserAnzahln1Text
        {
            get { return userAnzahln1Text; }
            set
            {
                userAnzahln1Text = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The User... dimensions and material values are stored as given; no setter here checks
        /// them for zero or negative values.
        /// </summary>
        private double userEModul;
        public double UserEModul
        {
            get { return userEModul; }
            set
            {
                userEModul = value;
                OnPropertyChanged();
            }
        }

        private double userFedlimText;
        public double UserFedlimText
        {
            get { return userFedlimText; }
            set
            {
                userFedlimText = value;
                OnPropertyChanged();
            }
        }

        private double userProfilbreite;
        public double UserProfilbreite
        {
            get { return userProfilbreite; }
            set
            {
                userProfilbreite = value;
                OnPropertyChanged();
            }
        }

        private double userProfilFlanschdicke;
        public double UserProfilFlanschdicke
        {
            get { return userProfilFlanschdicke; }
            set
            {
                userProfilFlanschdicke = value;
                OnPropertyChanged();
            }
        }

        private double userProfilhoehe;
        public double UserProfilhoehe
        {
            get { return userProfilhoehe; }
            set
            {
                userProfilhoehe = value;
                OnPropertyChanged();
            }
        }

        private double userProfilStegdicke;
        public double UserProfilStegdicke
        {
            get { return userProfilStegdicke; }
            set
            {
                userProfilStegdicke = value;
                OnPropertyChanged();
            }
        }

        private double userStreckgrenze;
        public double UserStreckgrenze
        {
            get { return userStreckgrenze; }
            set
            {
                userStreckgrenze = value;
                OnPropertyChanged();
            }
        }

        private bool vorsteckAnkerListe;
        public bool VorsteckAnkerListe
        {
            get { return vorsteckAnkerListe; }
            set
            {
                vorsteckAnkerListe = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// WinkelProfilUser and WinkelUser are two separate doubles; writing one leaves the other
        /// as it was.
        /// </summary>
        private double winkelProfilUser;
        public double WinkelProfilUser
        {
            get { return winkelProfilUser; }
            set
            {
                winkelProfilUser = value;
                OnPropertyChanged();
            }
        }

        private double winkelUser;
        public double WinkelUser
        {
            get { return winkelUser; }
            set
            {
                winkelUser = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Years100ButtonChecked and Years50ButtonChecked do not clear each other, so both can be
        /// true at once here.
        /// </summary>
        private bool years100ButtonChecked;
        public bool Years100ButtonChecked
        {
            get { return years100ButtonChecked; }
            set
            {
                years100ButtonChecked = value;
                OnPropertyChanged();
            }
        }

        private bool years50ButtonChecked;
        public bool Years50ButtonChecked
        {
            get { return years50ButtonChecked; }
            set
            {
                years50ButtonChecked = value;
                OnPropertyChanged();
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The raised name is the exact property name, such as "Rand_lxNegText". The undo code
        /// writes back by that name, so renaming a property changes the name it receives.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // With no subscriber the event field is null and nothing is raised.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
