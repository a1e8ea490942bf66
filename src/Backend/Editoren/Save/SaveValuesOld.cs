/*
 * Takes values read from a legacy project file and applies them to the application's main and
 * input view models. Along the way it translates old codes, flags and 1-based or swapped indices
 * into entries of the current AppStatics and view-model lists. The fields are public and are not
 * set by this class. ladeMVM reads them, rewrites some edge distances, and writes the results
 * through the static mvm and ivm references. The load runs with mvm.LadevorgangAktiv set to true.
 * Property assignments are interleaved with Action calls whose order matters, for example the
 * anchor list before the anchor choice and the plate form before the anchor group. At the end the
 * flag is cleared, VerankerungstiefeAction runs, and focus returns to the main window's list.
 */
using AnchorDesign.Actions;
using AnchorDesign.Statics;
using AnchorDesign.View;
using AnchorDesign.View.ViewModels;
using AnchorDesign.View.Views;
using AnchorDesign.View.Views.CustomMessageBox;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace AnchorDesign.Backend.Editoren.Save
{
    /// <summary>
    /// Diese Klasse enthält alle Werte, welche aus (alten) Dateien gelesen werden für späteren Zugriff
    /// Attribute sind so benannt wie in den Dateien
    /// </summary>
    public class SaveValuesOld
    {
        public string projektnr_3;
        public string bauvorhaben_4;
        public string bemerkung_5;
        public string ingBuero_6;
        public string bearbeiter_7;
        public string position_8;
        public string email;
        public string selectedDate;
        /// <summary>
        /// Used directly as an index into AppStatics.BemessungsverfahrenDataList. ladeMVM rejects
        /// any value above 1 with error #165.
        /// </summary>
        public int selectedBemessungsverfahrenID_165;
        /// <summary>
        /// Legacy anchor code. The large switch in ladeMVM turns it into an anchor list number, a
        /// steel sort and, for some families, a steel strength or head form ID. A code not listed
        /// there aborts the load with error #24.
        /// </summary>
        public int ankerID_24;
        /// <summary>
        /// Applied inverted in ladeMVM: true here sets ivm.HefOptimiertChecked to false, and false
        /// sets it to true.
        /// </summary>
        public bool hefOptimiertChecked_35;
        public double hefText_36;
        /// <summary>
        /// A value of 0 selects the second entry of BetonZustandDataList. Any other value selects
        /// the first.
        /// </summary>
        public int selectedBetonzustand_27;
        public int selectedBetonfestigkeit_163;//ist fck in N/mm²
        public double fckTextUser;
        /// <summary>
        /// Edge distances for the four sides. A value of 0 or less means that side has no edge.
        /// ladeMVM overwrites such a value with 200 in the field itself before copying it to the
        /// view model.
        /// </summary>
        public double randCxMinusText_14;
        public double randCxPlusText_15;
        public double randCyPlusText_16;
        public double randCyMinusText_17;
        /// <summary>
        /// Only the exact value 4 turns on ivm.RandAlleChecked. Every other count clears it.
        /// </summary>
        public int anzahlRaender_19;
        public bool randLinksChecked;
        public bool randRechtsChecked;
        public bool randObenChecked;
        public bool randUntenChecked;
        public double dickehText_26;
        public double langzeitText_33;
        public double kurzzeitText_34;
        /// <summary>
        /// Mapped by position rather than used as an index: 1 selects list entry 2, 2 selects entry
        /// 1, and anything else selects entry 0.
        /// </summary>
        public int selectedBohrverfahren_32;
        public int selectedBohrlochart_31;
        public int selectedMontageart;
        /// <summary>
        /// A value of 1 selects the first entry of its list and any other value the second.
        /// selectedFlaechenbewehrung_29 follows the same rule.
        /// </summary>
        public int selectedSpaltbewehrung_180;
        public int selectedRandbewehrung_28;
        public int selectedFlaechenbewehrung_29;
        public double betondeckungText_179;
        public int selectedAnkerPlatteID_119;
        /// <summary>
        /// Legacy group index from 0 to 48. ladeMVM turns it into an anchor group code plus a plate
        /// form. Any other value falls back to group 11101 on plate form 10000.
        /// </summary>
        public int selectedAnkergruppeId_18;
        public double dimxText_9;
        public double dimyText_10;
        /// <summary>
        /// A plate thickness of exactly 0 is loaded as 10.
        /// </summary>
        public double dimtText_21;
        /// <summary>
        /// Spacings between anchor rows. A second spacing is only used when the first one on the
        /// same axis is positive.
        /// </summary>
        public double sx1_11;
        public double sx2_126;
        public double sy1_12;
        public double sy2_13;
        public ObservableCollection<double> achsabstaende_sx;
        public ObservableCollection<double> achsabstaende_sy;
        public bool ankerPosMittigChecked;
        public double rand_lxNegText_120;
        public double rand_lyPosText_121;
        public bool dfUserChecked;
        /// <summary>
        /// Despite being a double, this acts as a flag: a negative value clears ivm.DflUserChecked,
        /// and 0 or more sets it.
        /// </summary>
        public double dflUserChecked_128;
        /// <summary>
        /// Any non-zero value marks the user-defined df as chosen and clears DfWaehlbarChecked.
        /// </summary>
        public double dfTextUser_127;
        public double dflTextUser_129;
        /// <summary>
        /// Drives all three gap options: filled when true, not filled when false. The recommended
        /// option is always cleared on load.
        /// </summary>
        public bool gapFilled_160;
        public bool gapRecChecked;
        public bool gapFilledChecked;
        public bool gapNotFilledChecked;
        public bool metallChecked;
        public bool nichtmetallChecked;
        /// <summary>
        /// 0 means a metal attachment and any other value non-metal. This choice also decides which
        /// Abstandsmontage list the mounting ID is looked up in.
        /// </summary>
        public int matAnbauteil_176;
        /// <summary>
        /// Stored 1-based. ladeMVM subtracts 1 before indexing SeismLeistungskatDataList.
        /// </summary>
        public int selectedSeismLeistungskatID_136;
        /// <summary>
        /// A negative value selects the second entry of SeismVerschiebungDataList. 0 or more
        /// selects the first.
        /// </summary>
        public int selectedSeismVerschiebungID_137;
        public double deltaNtext_138;
        public double deltaVtext_139;
        /// <summary>
        /// 0 selects entry 2 of FwsDataList. Any other value n selects entry n - 1, so 1 gives
        /// entry 0.
        /// </summary>
        public int selectedFwsId_38;
        public int selectedBrandEinseitigID;
        public double exzentricXText_123;
        public double exzentricYText_124;
        public bool years100ButtonChecked;//false->50
        public int selectedRedundantLimitID;
        public int userAnzahln1Text;
        public double userFedlimText;
        /// <summary>
        /// Mounting ID from the file. ladeMVM swaps 2 and 3 and turns 5 into 0 before using it as a
        /// list index.
        /// </summary>
        public int abstandsmontageSelectedItemId_111;
        public bool bedingung6223Checked_177;
        public double moertelFestigkeitText_178;
        public double abstandEText_20;
        public double alphaText_23;
        public int selectedEinwirkungenID;
        /// <summary>
        /// Components of the first load case. It is only created when at least one of the six is
        /// non-zero.
        /// </summary>
        public double nzd_39;
        public double vxd_40;
        public double vyd_41;
        public double mxd_42;
        public double myd_43;
        public double mzd_44;
        public double alphasus_166;
        /// <summary>
        /// Components of the second load case, built the same way as the first but from its own
        /// alpha value and with type index 1.
        /// </summary>
        public double nzdeq_130;
        public double vxdeq_131;
        public double vydeq_132;
        public double mxdeq_133;
        public double mydeq_134;
        public double mzdeq_135;
        public double alphasus_170;
        /// <summary>
        /// Components of the third load case. This case is skipped only when nzd_113 is NaN, so an
        /// all-zero set still creates it.
        /// </summary>
        public double nzd_113;
        public double vxd_114;
        public double vyd_115;
        public double mxd_116;
        public double myd_117;
        public double mzd_118;

        public SaveValuesOld()
        {
        }

        /// <summary>
        /// Klasse, um die Input Felder zu resetten
        /// </summary>
        public class Element
        {
            public string inputTag;
            public object datafield;
        }

        /// <summary>
        /// Both references come from static field initializers, so all instances share them. They
        /// reflect whatever MainWindow.mainViewModel holds when the type is initialized. ivm is
        /// declared after mvm, and that textual order makes mvm available when ivm's initializer
        /// reads mvm.InputViewModel.
        /// </summary>
        private static MainViewModel mvm = MainWindow.mainViewModel;
        private static InputViewModel ivm = mvm.InputViewModel;

        /// <summary>
        /// Ladet die .ad Werte der Datei zur Kompatibilität
        /// </summary>
        public void ladeMVM()
        {
            // Set before any view-model property changes so that setters and actions can tell a
            // file load is in progress. Both early returns below and the normal end of the method
            // set it back to false.
            mvm.LadevorgangAktiv = true;
            
            // Header texts are copied unchanged, and before the compatibility checks. A rejected
            // file still leaves these six values in the main view model.
            mvm.Projektnr = projektnr_3;
            mvm.Bauvorhaben = bauvorhaben_4;
            mvm.Bemerkung = bemerkung_5;
            mvm.IngBuero = ingBuero_6;
            mvm.Bearbeiter = bearbeiter_7;
            mvm.Position = position_8;

            // Only calculation method IDs 0 and 1 are accepted. Higher values show error #165 and
            // stop the load, leaving the remaining input as it was.
            if (selectedBemessungsverfahrenID_165 > 1)
            {
                CustomMessageBox.Show("Die Datei ist nicht kompatibel.", "Fehler #165", MessageBoxButton.OK);
                mvm.LadevorgangAktiv = false;
                return;
            }
            // The method is selected first, and both actions run right after it, before any anchor
            // list or anchor choice is loaded below.
            ivm.SelectedBemessungsverfahren = AppStatics.BemessungsverfahrenDataList.ElementAt(selectedBemessungsverfahrenID_165);
            new CalcMethodAction().Execute(null);
            new AlleAnkerListeAction().Execute(null);
            // The stored flag is applied inverted. A file value of true clears
            // HefOptimiertChecked, and false sets it.
            if (hefOptimiertChecked_35)
            {
                ivm.HefOptimiertChecked = false;
            }
            else
            {
                ivm.HefOptimiertChecked = true;
            }
            ivm.HefText = hefText_36;

            //Auswertung AnkerID
            int ankerNr = 31000;
            int stahlsorte = 100;
            int stahlfestigkeitID = -1;
            int kopfformID = -1;
            int ankerdimensionID = 0;

            // Each legacy code fixes a list number and steel sort, plus a strength ID for the
            // families that have one, or a head form ID for the 81000/82000 families. Example:
            // code 66200 gives ankerNr 111000, stahlsorte 100, stahlfestigkeitID 880 and
            // kopfformID -1. Code 92200 gives ankerNr 82000, stahlsorte 500, stahlfestigkeitID -1
            // and kopfformID 3.
            switch (ankerID_24)
            {
                case 3000:
                    ankerNr = 11000;
                    stahlsorte = 100;
                    break;
                case 3100:
                    ankerNr = 11000;
                    stahlsorte = 200;
                    break;
                case 3200:
                    ankerNr = 11000;
                    stahlsorte = 300;
                    break;
                case 13000:
                    ankerNr = 11000;
                    stahlsorte = 500;
                    break;
                case 13100:
                    ankerNr = 11000;
                    stahlsorte = 600;
                    break;
                case 42000:
                    ankerNr = 42000;
                    stahlsorte = 100;
                    break;
                case 10000:
                    ankerNr = 42000;
                    stahlsorte = 500;
                    break;
                case 43000:
                    ankerNr = 42000;
                    stahlsorte = 600;
                    break;
                case 42100:
                    ankerNr = 45000;
                    stahlsorte = 100;
                    break;
                case 10100:
                    ankerNr = 45000;
                    stahlsorte = 500;
                    break;
                case 43100:
                    ankerNr = 45000;
                    stahlsorte = 600;
                    break;
                case 17100:
                    ankerNr = 61000;
                    stahlsorte = 100;
                    break;
                case 17200:
                    ankerNr = 62000;
                    stahlsorte = 100;
                    break;
                case 17300:
                    ankerNr = 63000;
                    stahlsorte = 100;
                    break;
                case 17400:
                    ankerNr = 61000;
                    stahlsorte = 500;
                    break;
                case 17500:
                    ankerNr = 62000;
                    stahlsorte = 500;
                    break;
                case 17600:
                    ankerNr = 63000;
                    stahlsorte = 500;
                    break;
                case 19000:
                    ankerNr = 31000;
                    stahlsorte = 100;
                    break;
                case 22000:
                    ankerNr = 31000;
                    stahlsorte = 500;
                    break;
                case 25000:
                    ankerNr = 31000;
                    stahlsorte = 600;
                    break;
                case 31000:
                    ankerNr = 131000;
                    stahlsorte = 100;
                    stahlfestigkeitID = 580;
                    break;
                case 32000:
                    ankerNr = 131000;
                    stahlsorte = 100;
                    stahlfestigkeitID = 880;
                    break;
                case 33000:
                    ankerNr = 131000;
                    stahlsorte = 500;
                    stahlfestigkeitID = 70;
                    break;
                case 34000:
                    ankerNr = 131000;
                    stahlsorte = 600;
                    stahlfestigkeitID = 70;
                    break;
                case 37000:
                    ankerNr = 91000;
                    stahlsorte = 100;
                    break;
                case 38000:
                    ankerNr = 91000;
                    stahlsorte = 500;
                    break;
                case 39000:
                    ankerNr = 91000;
                    stahlsorte = 600;
                    break;
                case 48000:
                    ankerNr = 92000;
                    stahlsorte = 100;
                    break;
                case 49000:
                    ankerNr = 92000;
                    stahlsorte = 500;
                    break;
                case 50000:
                    ankerNr = 92000;
                    stahlsorte = 600;
                    break;
                case 66000:
                    ankerNr = 111000;
                    stahlsorte = 100;
                    stahlfestigkeitID = 460;
                    break;
                case 66700:
                    ankerNr = 111000;
                    stahlsorte = 100;
                    stahlfestigkeitID = 480;
                    break;
                case 66100:
                    ankerNr = 111000;
                    stahlsorte = 100;
                    stahlfestigkeitID = 580;
                    break;
                case 66200:
                    ankerNr = 111000;
                    stahlsorte = 100;
                    stahlfestigkeitID = 880;
                    break;
                case 66300:
                    ankerNr = 111000;
                    stahlsorte = 500;
                    stahlfestigkeitID = 70;
                    break;
                case 66400:
                    ankerNr = 111000;
                    stahlsorte = 600;
                    stahlfestigkeitID = 70;
                    break;
                case 66500:
                    ankerNr = 113000;
                    stahlsorte = 1000;
                    stahlfestigkeitID = 108;
                    break;
                case 66600:
                    ankerNr = 113000;
                    stahlsorte = 1000;
                    stahlfestigkeitID = 115;
                    break;
                case 74100:
                    ankerNr = 112000;
                    stahlsorte = 100;
                    stahlfestigkeitID = 580;
                    break;
                case 74200:
                    ankerNr = 112000;
                    stahlsorte = 100;
                    stahlfestigkeitID = 880;
                    break;
                case 74300:
                    ankerNr = 112000;
                    stahlsorte = 500;
                    stahlfestigkeitID = 70;
                    break;
                case 74400:
                    ankerNr = 112000;
                    stahlsorte = 500;
                    stahlfestigkeitID = 70;
                    break;
                case 91100:
                    ankerNr = 81000;
                    stahlsorte = 100;
                    kopfformID = 1;
                    break;
                case 91200:
                    ankerNr = 82000;
                    stahlsorte = 500;
                    kopfformID = 1;
                    break;
                case 92100:
                    ankerNr = 81000;
                    stahlsorte = 100;
                    kopfformID = 3;
                    break;
                case 92200:
                    ankerNr = 82000;
                    stahlsorte = 500;
                    kopfformID = 3;
                    break;
                case 93100:
                    ankerNr = 81000;
                    stahlsorte = 100;
                    kopfformID = 4;
                    break;
                case 93200:
                    ankerNr = 82000;
                    stahlsorte = 500;
                    kopfformID = 4;
                    break;
                case 95100:
                    ankerNr = 81000;
                    stahlsorte = 100;
                    kopfformID = 7;
                    break;
                case 94100:
                    ankerNr = 81000;
                    stahlsorte = 100;
                    kopfformID = 6;
                    break;
                case 71100:
                    ankerNr = 101000;
                    stahlsorte = 100;
                    stahlfestigkeitID = 460;
                    break;
                case 71200:
                    ankerNr = 101000;
                    stahlsorte = 100;
                    stahlfestigkeitID = 480;
                    break;
                case 71300:
                    ankerNr = 101000;
                    stahlsorte = 100;
                    stahlfestigkeitID = 580;
                    break;
                case 71400:
                    ankerNr = 101000;
                    stahlsorte = 100;
                    stahlfestigkeitID = 580;
                    break;
                case 71500:
                    ankerNr = 101000;
                    stahlsorte = 100;
                    stahlfestigkeitID = 880;
                    break;
                case 71600:
                    ankerNr = 101000;
                    stahlsorte = 500;
                    stahlfestigkeitID = 70;
                    break;
                case 71700:
                    ankerNr = 101000;
                    stahlsorte = 600;
                    stahlfestigkeitID = 70;
                    break;
                case 71800:
                    ankerNr = 103000;
                    stahlsorte = 1000;
                    stahlfestigkeitID = 108;
                    break;
                case 71900:
                    ankerNr = 103000;
                    stahlsorte = 1000;
                    stahlfestigkeitID = 115;
                    break;
                // Two legacy codes share one case label set here, so 72100 and 80100 load the same
                // anchor. The three following pairs do the same.
                case 72100:
                case 80100:
                    ankerNr = 102000;
                    stahlsorte = 100;
                    stahlfestigkeitID = 580;
                    break;
                case 72200:
                case 80200:
                    ankerNr = 102000;
                    stahlsorte = 100;
                    stahlfestigkeitID = 880;
                    break;
                case 72300:
                case 80300:
                    ankerNr = 102000;
                    stahlsorte = 500;
                    stahlfestigkeitID = 70;
                    break;
                case 72400:
                case 80400:
                    ankerNr = 102000;
                    stahlsorte = 500;
                    stahlfestigkeitID = 70;
                    break;
                case 97100:
                    ankerNr = 21000;
                    stahlsorte = 100;
                    break;
                case 97200:
                    ankerNr = 21000;
                    stahlsorte = 500;
                    break;
                case 97300:
                    ankerNr = 21000;
                    stahlsorte = 600;
                    break;
                case 104100:
                    ankerNr = 141000;
                    stahlsorte = 100;
                    stahlfestigkeitID = 580;
                    break;
                case 104200:
                    ankerNr = 141000;
                    stahlsorte = 100;
                    stahlfestigkeitID = 880;
                    break;
                case 104400:
                    ankerNr = 141000;
                    stahlsorte = 500;
                    stahlfestigkeitID = 70;
                    break;
                case 104500:
                    ankerNr = 141000;
                    stahlsorte = 600;
                    stahlfestigkeitID = 70;
                    break;
                // An unknown code shows error #24, resets the loading flag and returns. The
                // header, calculation method and hef values set above stay applied.
                default:
                    CustomMessageBox.Show("Die Datei ist nicht kompatibel.", "Fehler #24", MessageBoxButton.OK);
                    mvm.LadevorgangAktiv = false;
                    return;
            }
            // The list for ankerNr is loaded first. The following call then chooses steel sort,
            // strength, head form and dimension from it.
            new AnkerListeAction().LadeAnkerListe(ankerNr);

            new AnkerAuswahlAction().LadeAnkerAuswahl(stahlsorte, stahlfestigkeitID, kopfformID, ankerdimensionID);

            // The legacy flag maps the other way round to the list order: 0 selects entry 1 and
            // every other value selects entry 0.
            if (selectedBetonzustand_27 == 0)
            {
                ivm.SelectedBetonZustand = AppStatics.BetonZustandDataList.ElementAt(1);
            }
            else
            {
                ivm.SelectedBetonZustand = AppStatics.BetonZustandDataList.ElementAt(0);
            }

            // Known strengths map to fixed list positions, and position 1 is never chosen here.
            // Any other value, including 0, selects the entry at position 9 and copies the raw
            // number into FckTextboxText. Example: 30 selects position 4, while 55 selects
            // position 9 with FckTextboxText set to 55.
            switch (selectedBetonfestigkeit_163)
            {
                case 12:
                    ivm.SelectedBetonfestigkeit = AppStatics.BetonfestigkeitDatalist.ElementAt(0);
                    break;
                case 20:
                    ivm.SelectedBetonfestigkeit = AppStatics.BetonfestigkeitDatalist.ElementAt(2);
                    break;
                case 25:
                    ivm.SelectedBetonfestigkeit = AppStatics.BetonfestigkeitDatalist.ElementAt(3);
                    break;
                case 30:
                    ivm.SelectedBetonfestigkeit = AppStatics.BetonfestigkeitDatalist.ElementAt(4);
                    break;
                case 35:
                    ivm.SelectedBetonfestigkeit = AppStatics.BetonfestigkeitDatalist.ElementAt(5);
                    break;
                case 40:
                    ivm.SelectedBetonfestigkeit = AppStatics.BetonfestigkeitDatalist.ElementAt(6);
                    break;
                case 45:
                    ivm.SelectedBetonfestigkeit = AppStatics.BetonfestigkeitDatalist.ElementAt(7);
                    break;
                case 50:
                    ivm.SelectedBetonfestigkeit = AppStatics.BetonfestigkeitDatalist.ElementAt(8);
                    break;
                default:
                    ivm.SelectedBetonfestigkeit = AppStatics.BetonfestigkeitDatalist.ElementAt(9);
                    ivm.FckTextboxText = selectedBetonfestigkeit_163;
                    break;
            }

            // RandAlleChecked is true only for exactly 4 edges. The randAlle action runs with that
            // state before the single sides are set.
            ivm.AnzahlRaender = anzahlRaender_19;
            if (anzahlRaender_19 == 4)
            {
                ivm.RandAlleChecked = true;
            }
            else
            {
                ivm.RandAlleChecked = false;
            }
            new RaenderAction().Execute("randAlle");
            // All four side flags are cleared so that only sides with a positive distance in the
            // file get switched on below.
            ivm.RandLinksChecked = false;
            ivm.RandRechtsChecked = false;
            ivm.RandObenChecked = false;
            ivm.RandUntenChecked = false;
            
            // A distance of 0 or less leaves the side unchecked and replaces the value with 200,
            // so the textbox still shows a number. Example: randCxMinusText_14 = 0 keeps
            // RandLinksChecked false and writes 200 to RandCxMinusText. A value of 150 checks the
            // side and keeps 150.
            if (randCxMinusText_14 > 0)
            {
                ivm.RandLinksChecked = true;
            }
            else
            {
                randCxMinusText_14 = 200;
            }
            if (randCxPlusText_15 > 0)
            {
                ivm.RandRechtsChecked = true;
            }
            else
            {
                randCxPlusText_15 = 200;
            }
            if (randCyPlusText_16 > 0)
            {
                ivm.RandObenChecked = true;
            }
            else
            {
                randCyPlusText_16 = 200;
            }
            if (randCyMinusText_17 > 0)
            {
                ivm.RandUntenChecked = true;
            }
            else
            {
                randCyMinusText_17 = 200;
            }

            // All four distances are written before any per-side action runs. Each action then
            // sees its final checked state and its value.
            ivm.RandCxMinusText = randCxMinusText_14;
            ivm.RandCxPlusText = randCxPlusText_15;
            ivm.RandCyPlusText = randCyPlusText_16;
            ivm.RandCyMinusText = randCyMinusText_17;
            new RaenderAction().Execute("randLinks");
            new RaenderAction().Execute("randRechts");
            new RaenderAction().Execute("randOben");
            new RaenderAction().Execute("randUnten");
            ivm.DickehText = dickehText_26;
            ivm.LangzeitText = langzeitText_33;
            ivm.KurzzeitText = kurzzeitText_34;
            // Positions 1 and 2 are swapped between the file and the list: a file value of 1
            // selects entry 2 and 2 selects entry 1. Any other value, including 0, selects entry
            // 0.
            if (selectedBohrverfahren_32 == 1)
            {
                ivm.SelectedBohrverfahren = AppStatics.BohrverfahrenDataList.ElementAt(2);
            }
            else if (selectedBohrverfahren_32 == 2)
            {
                ivm.SelectedBohrverfahren = AppStatics.BohrverfahrenDataList.ElementAt(1);
            }
            else
            {
                ivm.SelectedBohrverfahren = AppStatics.BohrverfahrenDataList.ElementAt(0);
            }
            // Used as a direct index without translation. The same holds for
            // selectedRandbewehrung_28 below.
            ivm.SelectedBohrlochart = AppStatics.BohrlochartDataList.ElementAt(selectedBohrlochart_31);  
            // A value of 1 selects entry 0 and anything else entry 1. The Flaechenbewehrung check
            // below uses the same rule.
            if (selectedSpaltbewehrung_180 == 1)
            {
                ivm.SelectedSpaltbewehrung = AppStatics.SpaltbewehrungDataList.ElementAt(0);
            }
            else
            {
                ivm.SelectedSpaltbewehrung = AppStatics.SpaltbewehrungDataList.ElementAt(1);
            }
            ivm.SelectedRandbewehrung = AppStatics.RandbewehrungDataList.ElementAt(selectedRandbewehrung_28);
            if (selectedFlaechenbewehrung_29 == 1)
            {
                ivm.SelectedFlaechenbewehrung = AppStatics.FlaechenbewehrungDataList.ElementAt(0);
            }
            else
            {
                ivm.SelectedFlaechenbewehrung = AppStatics.FlaechenbewehrungDataList.ElementAt(1);
            }
            ivm.BetondeckungText = betondeckungText_179;

            //Auswertung Ankergruppe      
            int plattenArt = 10000;
            int ankerGruppe = 11101;
            // Indices 0 to 37 use plate form 10000 with their own group codes. Indices 38 to 47
            // use plate form 20000 with a subset of the same codes. Index 48 uses plate form 30000
            // with group 11101. Example: index 40 gives group 12102 on plate form 20000, while
            // index 60 falls back to 11101 on 10000.
            switch (selectedAnkergruppeId_18)
            {
                case 0:
                    ankerGruppe = 11101;
                    plattenArt = 10000;
                    break;
                case 1:
                    ankerGruppe = 12101;
                    plattenArt = 10000;
                    break;
                case 2:
                    ankerGruppe = 12102;
                    plattenArt = 10000;
                    break;
                case 3:
                    ankerGruppe = 12211;
                    plattenArt = 10000;
                    break;
                case 4:
                    ankerGruppe = 12212;
                    plattenArt = 10000;
                    break;
                case 5:
                    ankerGruppe = 12213;
                    plattenArt = 10000;
                    break;
                case 6:
                    ankerGruppe = 12214;
                    plattenArt = 10000;
                    break;
                case 7:
                    ankerGruppe = 13101;
                    plattenArt = 10000;
                    break;
                case 8:
                    ankerGruppe = 13102;
                    plattenArt = 10000;
                    break;
                case 9:
                    ankerGruppe = 13211;
                    plattenArt = 10000;
                    break;
                case 10:
                    ankerGruppe = 13212;
                    plattenArt = 10000;
                    break;
                case 11:
                    ankerGruppe = 13213;
                    plattenArt = 10000;
                    break;
                case 12:
                    ankerGruppe = 13214;
                    plattenArt = 10000;
                    break;
                case 13:
                    ankerGruppe = 13321;
                    plattenArt = 10000;
                    break;
                case 14:
                    ankerGruppe = 13322;
                    plattenArt = 10000;
                    break;
                case 15:
                    ankerGruppe = 13323;
                    plattenArt = 10000;
                    break;
                case 16:
                    ankerGruppe = 13324;
                    plattenArt = 10000;
                    break;
                case 17:
                    ankerGruppe = 13421;
                    plattenArt = 10000;
                    break;
                case 18:
                    ankerGruppe = 13422;
                    plattenArt = 10000;
                    break;
                case 19:
                    ankerGruppe = 14101;
                    plattenArt = 10000;
                    break;
                case 20:
                    ankerGruppe = 14221;
                    plattenArt = 10000;
                    break;
                case 21:
                    ankerGruppe = 14222;
                    plattenArt = 10000;
                    break;
                case 22:
                    ankerGruppe = 14223;
                    plattenArt = 10000;
                    break;
                case 23:
                    ankerGruppe = 14224;
                    plattenArt = 10000;
                    break;
                case 24:
                    ankerGruppe = 16101;
                    plattenArt = 10000;
                    break;
                case 25:
                    ankerGruppe = 16102;
                    plattenArt = 10000;
                    break;
                case 26:
                    ankerGruppe = 16221;
                    plattenArt = 10000;
                    break;
                case 27:
                    ankerGruppe = 16222;
                    plattenArt = 10000;
                    break;
                case 28:
                    ankerGruppe = 16223;
                    plattenArt = 10000;
                    break;
                case 29:
                    ankerGruppe = 16224;
                    plattenArt = 10000;
                    break;
                case 30:
                    ankerGruppe = 16332;
                    plattenArt = 10000;
                    break;
                case 31:
                    ankerGruppe = 16333;
                    plattenArt = 10000;
                    break;
                case 32:
                    ankerGruppe = 16334;
                    plattenArt = 10000;
                    break;
                case 33:
                    ankerGruppe = 16331;
                    plattenArt = 10000;
                    break;
                case 34:
                    ankerGruppe = 16441;
                    plattenArt = 10000;
                    break;
                case 35:
                    ankerGruppe = 16442;
                    plattenArt = 10000;
                    break;
                case 36:
                    ankerGruppe = 16443;
                    plattenArt = 10000;
                    break;
                case 37:
                    ankerGruppe = 16444;
                    plattenArt = 10000;
                    break;
                case 38:
                    ankerGruppe = 11101;
                    plattenArt = 20000;
                    break;
                case 39:
                    ankerGruppe = 12101;
                    plattenArt = 20000;
                    break;
                case 40:
                    ankerGruppe = 12102;
                    plattenArt = 20000;
                    break;
                case 41:
                    ankerGruppe = 12211;
                    plattenArt = 20000;
                    break;
                case 42:
                    ankerGruppe = 12212;
                    plattenArt = 20000;
                    break;
                case 43:
                    ankerGruppe = 12213;
                    plattenArt = 20000;
                    break;
                case 44:
                    ankerGruppe = 12214;
                    plattenArt = 20000;
                    break;
                case 45:
                    ankerGruppe = 13101;
                    plattenArt = 20000;
                    break;
                case 46:
                    ankerGruppe = 13102;
                    plattenArt = 20000;
                    break;
                case 47:
                    ankerGruppe = 14101;
                    plattenArt = 20000;
                    break;
                case 48:
                    ankerGruppe = 11101;
                    plattenArt = 30000;
                    break;
                default:
                    ankerGruppe = 11101;
                    plattenArt = 10000;
                    break;
            }
            // The plate form action runs before the group action, so the group is chosen for the
            // plate form just set.
            new AnkerplattenformAction().Execute(plattenArt);
            new AnkerGruppenAction().Execute(ankerGruppe);            
            ivm.DimxText = dimxText_9;
            ivm.DimyText = dimyText_10;
            // double.Equals is used with 0 promoted to 0.0. Only an exact zero, including -0.0, is
            // replaced by a thickness of 10.
            if (dimtText_21.Equals(0))
            {
                ivm.DimtText = 10;
            }
            else
            {
                ivm.DimtText = dimtText_21;
            }
            // Each spacing list is rebuilt starting with 0. The second spacing is only added when
            // the first is positive, so a list holds one to three entries. Example: sx1 = 150 and
            // sx2 = 0 give [0, 150], while sx1 = 0 and sx2 = 80 give [0].
            ivm.Achsabstaende_sx.Clear();
            ivm.Achsabstaende_sx.Add(0);
            if (sx1_11 > 0)
            {
                ivm.Achsabstaende_sx.Add(sx1_11);
                if (sx2_126 > 0)
                {
                    ivm.Achsabstaende_sx.Add(sx2_126);
                }
            }
            ivm.Achsabstaende_sy.Clear();
            ivm.Achsabstaende_sy.Add(0);
            if (sy1_12 > 0)
            {
                ivm.Achsabstaende_sy.Add(sy1_12);
                if (sy2_13 > 0)
                {
                    ivm.Achsabstaende_sy.Add(sy2_13);
                }
            }
            ivm.Rand_lxNegText = rand_lxNegText_120;
            ivm.Rand_lyPosText = rand_lyPosText_121;
            // The user df counts as chosen whenever its value is non-zero. DfWaehlbarChecked
            // always gets the opposite state so exactly one of the two options is on.
            if (dfTextUser_127 != 0)
            {
                ivm.DfUserChecked = true;
            }
            else
            {
                ivm.DfUserChecked = false;
            }            
            ivm.DfWaehlbarChecked = !ivm.DfUserChecked;
            // The dfl choice is taken from the sign of a number, not from a bool. Only a negative
            // value clears it.
            if (dflUserChecked_128 < 0)
            {
                ivm.DflUserChecked = false;
            }
            else
            {
                ivm.DflUserChecked = true;
            }
            // The user df and dfl values are copied even when their options are off. The textboxes
            // then keep the file's numbers.
            ivm.User_dfText = dfTextUser_127;
            ivm.User_dflText = dflTextUser_129;
            // The recommended gap option is always cleared. Filled and not-filled take opposite
            // states from the single file flag, and GapFilled mirrors it.
            ivm.GapRecChecked = false;
            ivm.GapFilledChecked = gapFilled_160;
            ivm.GapNotFilledChecked = !gapFilled_160;
            ivm.GapFilled = gapFilled_160;
            // Exactly one material option ends up checked. AbstandsmontageAction then runs with
            // "Material" after both flags are final.
            if (matAnbauteil_176 == 0)
            {
                ivm.MetallChecked = true;
                ivm.NichtmetallChecked = false;
            }
            else
            {
                ivm.MetallChecked = false;
                ivm.NichtmetallChecked = true;
            }
            new AbstandsmontageAction().Execute("Material");
            // The file stores this ID 1-based, so 1 selects the first entry.
            ivm.SelectedSeismLeistungskat = AppStatics.SeismLeistungskatDataList.ElementAt(selectedSeismLeistungskatID_136 - 1);
            // The sign alone decides: negative selects entry 1, and 0 or more selects entry 0.
            if (selectedSeismVerschiebungID_137 < 0)
            {
                ivm.SelectedSeismVerschiebung = AppStatics.SeismVerschiebungDataList.ElementAt(1);
            }
            else
            {
                ivm.SelectedSeismVerschiebung = AppStatics.SeismVerschiebungDataList.ElementAt(0);
            }
            ivm.DeltaNText = deltaNtext_138;
            ivm.DeltaVText = deltaVtext_139;           
            // 0 selects entry 2. Any other ID n selects entry n - 1, so 3 selects entry 2 as well.
            if (selectedFwsId_38 == 0)
            {
                ivm.SelectedFws = AppStatics.FwsDataList.ElementAt(2);
            }
            else
            {
                ivm.SelectedFws = AppStatics.FwsDataList.ElementAt(selectedFwsId_38 - 1);
            }
            // From here the fire, service life, redundancy, n1 and fedlim inputs are set to fixed
            // values regardless of the file. The values are: the first fire entry, 50 years, the
            // first redundancy limit, n1 = 4 and fedlim = 3.
            ivm.SelectedBrandEinseitig = AppStatics.BrandEinseitigDataList.ElementAt(0);
            ivm.ExzentricXText=exzentricXText_123;
            ivm.ExzentricYText = exzentricYText_124;
            ivm.Years100ButtonChecked = false;
            ivm.Years50ButtonChecked = true;
            ivm.Jahre100ButtonChecked = false;
            ivm.SelectedRedundantLimit=AppStatics.RedundanteLimitsDataList.ElementAt(0);
            ivm.UserAnzahln1Text = 4;
            ivm.UserFedlimText = 3;
            // Example of the remapping below: a stored 2 becomes 3, 3 becomes 2, 5 becomes 0, and
            // any other value such as 1 or 4 passes through unchanged.
            int realselectedVorInstallationId = abstandsmontageSelectedItemId_111;
            if (abstandsmontageSelectedItemId_111 == 2)//in alt ist drin und dran invertiert
            {
                realselectedVorInstallationId = 3;
            }
            if (abstandsmontageSelectedItemId_111 == 3)
            {
                realselectedVorInstallationId = 2;
            }
            if (abstandsmontageSelectedItemId_111 == 5)
            {
                realselectedVorInstallationId = 0;
            }
            // The list is chosen by the MetallChecked state set from matAnbauteil_176 above, so
            // the same index can select different items for metal and non-metal parts.
            if (ivm.MetallChecked)
            {
                ivm.AbstandsmontageSelectedItem = mvm.AbstandsmontageDataList.ElementAt(realselectedVorInstallationId);
            }
            else
            {
                ivm.AbstandsmontageSelectedItem = mvm.AbstandsmontageNichtmetallDataList.ElementAt(realselectedVorInstallationId);
            }
            // The chosen item is assigned to both list selections as well, whichever list it came
            // from.
            ivm.AbstandsmontageDataListSelectedItem = ivm.AbstandsmontageSelectedItem;
            ivm.AbstandsmontageNichtmetallDataListSelectedItem = ivm.AbstandsmontageSelectedItem;
            ivm.Bedingung6223Checked = bedingung6223Checked_177;
            ivm.MoertelFestigkeitText = moertelFestigkeitText_178;
            ivm.AbstandEText = abstandEText_20;
            ivm.AlphaText = alphaText_23;

            // The load-case list is emptied and Einwirkungen.resetIDs runs before any new
            // Einwirkungen is constructed below.
            ivm.EinwirkungenListe.Clear();
            Einwirkungen.resetIDs();
            // The first load case is added only if at least one of its six components is non-zero.
            // Its alpha value is passed along but not checked. Example: all zero except mzd_44 = 2
            // still adds the case.
            if (!nzd_39.Equals(0) || !vxd_40.Equals(0) || !vyd_41.Equals(0) || !mxd_42.Equals(0) || !myd_43.Equals(0) || !mzd_44.Equals(0))
            {
                ivm.EinwirkungenListe.Add(new Einwirkungen(nzd_39, vxd_40, vyd_41, mxd_42, myd_43, mzd_44, alphasus_166, 0, "1", false, 0));
            }
            // The second case follows the same rule with its own alpha value, type index 1 and
            // label "2".
            if (!nzdeq_130.Equals(0) || !vxdeq_131.Equals(0) || !vydeq_132.Equals(0) || !mxdeq_133.Equals(0) || !mydeq_134.Equals(0) || !mzdeq_135.Equals(0))
            {
                ivm.EinwirkungenListe.Add(new Einwirkungen(nzdeq_130, vxdeq_131, vydeq_132, mxdeq_133, mydeq_134, mzdeq_135, alphasus_170, 1, "2", false, 0));
            }
            // double.Equals treats NaN as equal to NaN. The third case is therefore skipped only
            // when nzd_113 is NaN; a plain zero still adds it. Its alpha is fixed at 0.5 rather
            // than read from the file.
            if (!nzd_113.Equals(double.NaN))
            {
                ivm.EinwirkungenListe.Add(new Einwirkungen(nzd_113, vxd_114, vyd_115, mxd_116, myd_117, mzd_118, 0.5, 2, "3", false, 0));
            }
            // When no case was added, a single all-zero case with alpha 0.5 is created. The list
            // is then never empty, and First() below always finds an element.
            if (!ivm.EinwirkungenListe.Any())
            {
                ivm.EinwirkungenListe.Add(new Einwirkungen(0, 0, 0, 0, 0, 0, 0.5, 0, false, 0));
            }
            ivm.SelectedEinwirkungen = ivm.EinwirkungenListe.First();

            // Loading is marked finished before VerankerungstiefeAction runs. That action and the
            // UI calls below therefore run with LadevorgangAktiv false.
            mvm.LadevorgangAktiv = false;

            new VerankerungstiefeAction().Execute(null);
            // The main window's list scrolls to its selected item and takes keyboard focus.
            // UpdateLayout then forces an immediate layout pass of the application's main window.
            MainWindow.mainViewModel.GetMainWindow().lv.ScrollIntoView(MainWindow.mainViewModel.GetMainWindow().lv.SelectedItem);
            MainWindow.mainViewModel.GetMainWindow().lv.Focus();
            Application.Current.MainWindow.UpdateLayout();
        }
    }
}
