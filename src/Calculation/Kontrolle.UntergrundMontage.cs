/*
 * Checks the current design input against the selected anchor's limits and builds the spacing
 * tooltips. Each check reads shared state through ivm, mvm and MainWindow.mainViewModel, adds
 * Meldungen entries to MeldungenListeAbt, FehlerListe or the passed ErgebnisViewModel's
 * MeldungenListe, and returns true unless a blocking condition was hit. Entries that only carry a
 * hint leave the returned status untouched. setHintMindestachsabstaende does not return a status:
 * it writes text into the Achsabstaende_sxTT and Achsabstaende_syTT arrays, whose entries must
 * already exist and be non-null, because it indexes them by axis key and compares them with "".
 */
using System;
using System.Linq;
using System.Windows;
using AnchorDesign.Backend;
using AnchorDesign.View;
using AnchorDesign.View.ViewModels;

namespace AnchorDesign.Calculation
{
    public abstract partial class Kontrolle
    {
        /// <summary>
        /// Builds tooltip text per axis gap: for each pair of neighbouring axis groups it finds the
        /// dowel pair that needs the largest minimum axis spacing and writes that text into every
        /// gap between the two group keys. Afterwards every entry still empty gets a default text
        /// ending in 1.
        /// </summary>
        private static void setHintMindestachsabstaende()
        {
            // Holds the last text found for the X direction; it is tested after each group pair to
            // decide whether tooltips get written.
            string addAchsenText = "";
            string achsenseperator = "";
            string addText = "";
            string addAchsenText_current = "";
            string addText_current = "";

            // Running maxima of the required spacing within one group pair; they are reset to 0
            // after each pair, so each pair reports its own largest value.
            double maxHelpSx = 0;
            double maxHelpSy = 0;

            // Dowels grouped by their hole's AchsX and AchsY values in ascending key order, so
            // index i and i+1 are neighbouring axes.
            var group_AchsX = from d in mvm.DuebelListe
                              group d by d.Loch.AchsX into newGroup
                              orderby newGroup.Key
                              select newGroup;
            var group_AchsY = from d in mvm.DuebelListe
                              group d by d.Loch.AchsY into newGroup
                              orderby newGroup.Key
                              select newGroup;

            // Runs to Count() - 1 because each step pairs group i with group i+1; with fewer than
            // two groups the loop body never runs.
            for (int i = 0; i < group_AchsX.Count() - 1; i++)
            {
                int sx_group1_key = 0;
                int sx_group2_key = 0;

                // Compares every dowel of group i with every dowel of group i+1.
                for (int y = 0; y < group_AchsX.ElementAt(i).Count(); y++)
                {
                    for (int g = 0; g < group_AchsX.ElementAt(i + 1).Count(); g++)
                    {
                        // Offset between the two dowels along MyPosition.Z, taken as an absolute
                        // value. It is the distance that counts toward Av_smin in this X pass.
                        double deltaAchsen_x = Math.Abs(group_AchsX.ElementAt(i + 1).ElementAt(g).MyPosition.Z - group_AchsX.ElementAt(i).ElementAt(y).MyPosition.Z);
                        double deltaAchsen_y = Math.Abs(group_AchsX.ElementAt(i + 1).ElementAt(g).MyPosition.X - group_AchsX.ElementAt(i).ElementAt(y).MyPosition.X);

                        double sx_min_achskachse = 0;
                        // Only pairs closer than Av_smin in Z need extra spacing. The required
                        // spacing is the other leg of a right triangle whose hypotenuse is
                        // Av_smin. Example: Av_smin 50 and Z offset 30 give sqrt(2500 - 900) = 40,
                        // which is then passed to roundUp. At an offset of Av_smin or more the
                        // value stays 0.
                        if (deltaAchsen_x < MainWindow.mainViewModel.SelectedAnchor.Av_smin)
                        {
                            sx_min_achskachse = Math.Sqrt(Math.Pow(MainWindow.mainViewModel.SelectedAnchor.Av_smin, 2) - Math.Pow(deltaAchsen_x, 2));
                            sx_min_achskachse = roundUp(sx_min_achskachse, 1);
                        }

                        // Orders the two Ids so the tooltip always names the lower Id first. The
                        // Ids are used directly as positions in mvm.DuebelListe.
                        int smallID = Math.Min(group_AchsX.ElementAt(i).ElementAt(y).Id, group_AchsX.ElementAt(i + 1).ElementAt(g).Id);
                        int largeID = Math.Max(group_AchsX.ElementAt(i).ElementAt(y).Id, group_AchsX.ElementAt(i + 1).ElementAt(g).Id);

                        

                        // Strict comparison against a maximum that starts at 0: a pair needing 0
                        // never produces text, and among equal values the first pair found is
                        // kept.
                        if (sx_min_achskachse > maxHelpSx)
                        {
                            maxHelpSx = sx_min_achskachse;
                            sx_group1_key = group_AchsX.ElementAt(i).Key;
                            sx_group2_key = group_AchsX.ElementAt(i + 1).Key;

                            // Text fragments use the [txt]…[/txt] markup with a key, "::" and a
                            // value. The spacing is printed with the "0" format, so no decimals
                            // appear.
                            string addDuebelNr = mvm.DuebelListe[smallID].DuebelNummer.ToString() + ", " + mvm.DuebelListe[largeID].DuebelNummer.ToString();
                            addAchsenText_current = "[txt]Anker_Nr_ph::" + addDuebelNr.ToString() + ": [/txt]";

                            addText_current = "[txt]Minimaler_Achsabstand_ph_mm::" + sx_min_achskachse.ToString("0") + "[/txt]";

                            achsenseperator = "[txt]\n[/txt]";


                            addAchsenText = addAchsenText_current + addText_current;
                        }
                    }
                }
                maxHelpSx = 0;

                // Writes to the tooltip slots from the lower key + 1 up to the higher key.
                // Example: keys 2 and 4 fill entries 3 and 4. The Contains check keeps the same
                // text from being appended twice; otherwise new text is joined with the line-break
                // separator.
                if (addAchsenText != "")
                {
                    for (int t1 = Math.Min(sx_group1_key, sx_group2_key); t1 < Math.Max(sx_group1_key, sx_group2_key); t1++)
                    {
                        if (MainWindow.mainViewModel.Achsabstaende_sxTT[t1 + 1] == "")
                        {
                            MainWindow.mainViewModel.Achsabstaende_sxTT[t1 + 1] = addAchsenText;
                        }
                        else if (!MainWindow.mainViewModel.Achsabstaende_sxTT[t1 + 1].Contains(addAchsenText))
                        {
                            MainWindow.mainViewModel.Achsabstaende_sxTT[t1 + 1] = MainWindow.mainViewModel.Achsabstaende_sxTT[t1 + 1] + achsenseperator + addAchsenText;
                        }
                    }
                }

            }

            // Same procedure for the Y grouping. Here the X offset of MyPosition is compared with
            // Av_smin, and the result goes into addText and Achsabstaende_syTT.
            for (int i = 0; i < group_AchsY.Count() - 1; i++)
            {
                int sy_group1_key = 0;
                int sy_group2_key = 0;

                for (int y = 0; y < group_AchsY.ElementAt(i).Count(); y++)
                {
                    for (int g = 0; g < group_AchsY.ElementAt(i + 1).Count(); g++)
                    {
                        double deltaAchsen_x = Math.Abs(group_AchsY.ElementAt(i + 1).ElementAt(g).MyPosition.Z - group_AchsY.ElementAt(i).ElementAt(y).MyPosition.Z);
                        double deltaAchsen_y = Math.Abs(group_AchsY.ElementAt(i + 1).ElementAt(g).MyPosition.X - group_AchsY.ElementAt(i).ElementAt(y).MyPosition.X);

                        double sy_min_achskachse = 0;
                        // Example: Av_smin 60 and X offset 36 give sqrt(3600 - 1296) = 48 before
                        // roundUp; no text is produced when the offset reaches 60.
                        if (deltaAchsen_y < MainWindow.mainViewModel.SelectedAnchor.Av_smin)
                        {
                            sy_min_achskachse = Math.Sqrt(Math.Pow(MainWindow.mainViewModel.SelectedAnchor.Av_smin, 2) - Math.Pow(deltaAchsen_y, 2));
                            sy_min_achskachse = roundUp(sy_min_achskachse, 1);
                        }

                        int smallID = Math.Min(group_AchsY.ElementAt(i).ElementAt(y).Id, group_AchsY.ElementAt(i + 1).ElementAt(g).Id);
                        int largeID = Math.Max(group_AchsY.ElementAt(i).ElementAt(y).Id, group_AchsY.ElementAt(i + 1).ElementAt(g).Id);

                        if (sy_min_achskachse > maxHelpSy)
                        {
                            maxHelpSy = sy_min_achskachse;
                            sy_group1_key = group_AchsY.ElementAt(i).Key;
                            sy_group2_key = group_AchsY.ElementAt(i + 1).Key;

                            string addDuebelNr = mvm.DuebelListe[smallID].DuebelNummer.ToString() + ", " + mvm.DuebelListe[largeID].DuebelNummer.ToString();
                            addAchsenText_current = "[txt]Anker_Nr_ph::" + addDuebelNr.ToString() + ": [/txt]";

                            addText_current = "[txt]Minimaler_Achsabstand_ph_mm::" + sy_min_achskachse.ToString("0") + "[/txt]";

                            achsenseperator = "[txt]\n[/txt]";


                            addText = addAchsenText_current + addText_current;
                        }
                    }
                }
                maxHelpSy = 0;

                if (addText != "")
                {
                    for (int t1 = Math.Min(sy_group1_key, sy_group2_key); t1 < Math.Max(sy_group1_key, sy_group2_key); t1++)
                    {
                        if (MainWindow.mainViewModel.Achsabstaende_syTT[t1 + 1] == "")
                        {
                            MainWindow.mainViewModel.Achsabstaende_syTT[t1 + 1] = addText;
                        }
                        else if (!MainWindow.mainViewModel.Achsabstaende_syTT[t1 + 1].Contains(addText))
                        {
                            MainWindow.mainViewModel.Achsabstaende_syTT[t1 + 1] = MainWindow.mainViewModel.Achsabstaende_syTT[t1 + 1] + achsenseperator + addText;
                        }
                    }
                }

            }

            // Any slot that no group pair filled gets a fallback text. The int 1 is concatenated
            // as the character "1".
            for (int i = 0; i < MainWindow.mainViewModel.Achsabstaende_sxTT.Count(); i++)
            {
                if (MainWindow.mainViewModel.Achsabstaende_sxTT[i] == "")
                {
                    MainWindow.mainViewModel.Achsabstaende_sxTT[i] = "[txt]Minimaler_Achsabstand_ph_mm::" + 1 + "[/txt]";
                }
            }

            for (int i = 0; i < MainWindow.mainViewModel.Achsabstaende_syTT.Count(); i++)
            {
                if (MainWindow.mainViewModel.Achsabstaende_syTT[i] == "")
                {
                    MainWindow.mainViewModel.Achsabstaende_syTT[i] = "[txt]Minimaler_Achsabstand_ph_mm::" + 1 + "[/txt]";
                }
            }
        }
        /// <summary>
        /// Adds the two informational entries only when SelectedBemessungsverfahren.Id is 2; other
        /// values add nothing. checkUntergrund adds the same pair when its status stays true.
        /// </summary>
        private static void checkRedundant()
        {
            if (ivm.SelectedBemessungsverfahren.Id == 2)
            {
                MainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(1, "mind_n1_Befestigungspunkte", false, "", false, ""));
                MainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(1, "Die_Grenzwerte_fuer_redundante_nichttragende_Systeme_koennen_in_den_entsprechenden_nationalen_Anhaengen_abweichen.", false, "", false, ""));
            }
        }

        /// <summary>
        /// Checks whether the anchor's ratings match the chosen concrete state and design method.
        /// Each failing branch adds a code-30 entry to MeldungenListeAbt and returns false.
        /// </summary>
        private static bool checkUntergrund()
        {
            bool statusUntergrund = true;
            // Without Property_diameterEinzel the anchor is only accepted with a design method Id
            // of 2 or more; Ids 0 and 1 fail.
            if (!MainWindow.mainViewModel.SelectedAnchor.Property_diameterEinzel)
            {
                if (MainWindow.mainViewModel.InputViewModel.SelectedBemessungsverfahren.Id < 2)
                {
                    MainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(30, "Die_gewaehlte_Ankergroesse_hat_nur_eine_Bewertung_als_Verankerung_fuer_redundante_nichttragende_Systeme.", "Bitte_waehlen_Sie_das_Bemessungsverfahren_EN_1992-4_Redundante_nichttragende_System_aus.", ""));
                    statusUntergrund = false;
                }
            }
            else
            {
                // BetonZustand Id 0 leads to the checks based on Property_crackedConcrete; any
                // other Id only leads to the hef and method check below.
                if (ivm.SelectedBetonZustand.Id == 0)
                {
                    if (MainWindow.mainViewModel.SelectedAnchor.Property_crackedConcrete)
                    {
                        // With a crack rating, SelectedHef of 40 or more and method Id 2 yield an
                        // entry and false. At 39 or with another method Id, the status stays true.
                        if (MainWindow.mainViewModel.SelectedAnchor.SelectedHef >= 40 && MainWindow.mainViewModel.InputViewModel.SelectedBemessungsverfahren.Id == 2)
                        {
                            MainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(30, "Die_gewaehlte_Ankergroesse_hat_eine_Bewertung_fuer_gerissenen_Beton_und_kann_daher_als_Einzelduebel_nach_EN1992-4_bemessen_werden.", "", ""));
                            statusUntergrund = false;
                        }
                    }
                    else
                    {
                        // Without a crack rating, Property_steelMehrfach decides the next step.
                        // With it, the size must also have Property_sizeMehrfach, and the method
                        // Id must be 2 or more. Without it, the steel entry is added and false
                        // returned, and a missing Property_sizeMehrfach adds a second entry.
                        if (MainWindow.mainViewModel.SelectedAnchor.Property_steelMehrfach)
                        {
                            if (!MainWindow.mainViewModel.SelectedAnchor.Property_sizeMehrfach)
                            {
                                MainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(30, "Die_ausgewählte_Ankergroesse_ist_nur_fuer_Verankerungen_in_ungerissenem_Beton_geeignet.", "", ""));
                                statusUntergrund = false;
                            }
                            else if (MainWindow.mainViewModel.InputViewModel.SelectedBemessungsverfahren.Id < 2)
                            {
                                MainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(30, "Der_gewaehlte_Anker_ist_in_gerissenem_Beton_nur_als_Verankerung_fuer_redundante_nichttragende_Systeme_geeignet. ", "Bitte_waehlen_Sie_das_Bemessungsverfahren_EN_1992-4_Redundante_nichttragende_System_aus.", ""));
                                statusUntergrund = false;
                            }
                        }
                        else
                        {
                            MainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(30, "Die_ausgewaehlte_Stahlsorte_oder_Stahlfestigkeit_ist_nur_fuer_Verankerungen_in_ungerissenem_Beton_geeignet.", "", ""));
                            statusUntergrund = false;
                            if (!MainWindow.mainViewModel.SelectedAnchor.Property_sizeMehrfach)
                            {
                                MainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(30, "Die_ausgewählte_Ankergroesse_ist_nur_fuer_Verankerungen_in_ungerissenem_Beton_geeignet.", "", ""));
                                statusUntergrund = false;
                            }
                        }

                    }
                }
                else
                {
                    // This is the same hef/method condition as in the cracked case, with a
                    // different message key.
                    if (MainWindow.mainViewModel.SelectedAnchor.SelectedHef >= 40 && MainWindow.mainViewModel.InputViewModel.SelectedBemessungsverfahren.Id == 2)
                    {
                        MainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(30, "In_ungerissenem_Beton_kann_die_gewaehlte_Ankergroesse_als_Einzelduebel_nach_EN1992-4_bemessen_werden.", "", ""));
                        statusUntergrund = false;
                    }
                }
            }

            // Only with method Id 2 and no earlier failure are the two informational entries
            // appended, so a failed check never carries them.
            if (MainWindow.mainViewModel.InputViewModel.SelectedBemessungsverfahren.Id == 2)
            {
                if (statusUntergrund)
                {
                    MainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(1, "mind_n1_Befestigungspunkte", false, "", false, ""));
                    MainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(1, "Die_Grenzwerte_fuer_redundante_nichttragende_Systeme_koennen_in_den_entsprechenden_nationalen_Anhaengen_abweichen.", false, "", false, ""));
                }
            }


            return statusUntergrund;
        }
        /// <summary>
        /// Fails when Fck lies outside [Av_fckMin, Av_fckMax]. The limits themselves pass. The
        /// entry carries both limits as "fck_cyl_min::" and "fck_cyl_max::" parameters. Both checks
        /// run, so two entries can be added in one call.
        /// </summary>
        private static bool checkBetonfestigkeit(ref ErgebnisViewModel evm)
        {
            bool statusFestigkeit = true;
            if (ivm.Fck < MainWindow.mainViewModel.SelectedAnchor.Av_fckMin || ivm.Fck > MainWindow.mainViewModel.SelectedAnchor.Av_fckMax)
            {
                string str1 = MainWindow.mainViewModel.SelectedAnchor.Av_fckMin.ToString();
                string str2 = MainWindow.mainViewModel.SelectedAnchor.Av_fckMax.ToString();
                evm.MeldungenListe.Add(new Meldungen(30, "Die_gewaehlte_Betonfestigkeit_ist_nicht_durch_die_Bewertung_des_gewaehlten_Ankers_abgedeckt.", "fck_cyl_min::" + str1, "fck_cyl_max::" + str2));
                statusFestigkeit = false;
            }
            // Second, independent condition: an Fck below 20 together with Einwirkung Id 2 also
            // fails. Example: Fck 16 fails with Id 2 but passes with any other Id.
            if (ivm.Fck < 20 && ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 2)
            {
                evm.MeldungenListe.Add(new Meldungen(30, "Der_Nachweis_unter_Brandbeanspruchung_ist_nur_in_Beton_ab_einer_Festigkeit_fck_20Nmm2_moeglich.", "", ""));
                statusFestigkeit = false;
            }
            return statusFestigkeit;
        }

        /// <summary>
        /// Only reaches its single check when Einwirkung Id is 1, SeismLeistungskat Id is 2 and
        /// SeismVerschiebung Id is 1. Any other combination returns true without adding an entry.
        /// </summary>
        private static bool checkVerschiebung(ref ErgebnisViewModel evm)
        {
            bool statusVerschiebung = true;

            if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 1)
            {
                if (ivm.SelectedSeismLeistungskat.Id == 2)
                {
                    if (ivm.SelectedSeismVerschiebung.Id == 1)
                    {
                        // Either delta text equal to 0 is enough to fail.
                        if (ivm.DeltaNText.Equals(0) || ivm.DeltaVText.Equals(0))
                        {
                            evm.MeldungenListe.Add(new Meldungen(30, "Ohne_Verschiebung_unter_seismischer_Belastung_findet_keine_Lastübertragung_auf_den_Anker_statt.", false, "", false, ""));
                            statusVerschiebung = false;
                        }
                    }

                }

            }
            return statusVerschiebung;
        }
        /// <summary>
        /// Only anchors with Property_variableAnchorageDepth are checked; for all others the result
        /// is true. The upper bound is always Av_hefMax, while the lower bound depends on the
        /// Einwirkung.
        /// </summary>
        private static bool checkVerankerungstiefe(ref ErgebnisViewModel evm)
        {
            bool statusVerankerungstiefe = true;
            if (MainWindow.mainViewModel.SelectedAnchor.Property_variableAnchorageDepth)
            {
                if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 1)
                {
                    // With Einwirkung Id 1 the lower limit is Av_hefMinEQ instead of Av_hefMin.
                    // The parameter packs both limits into numbered tags. Example: limits 60 and
                    // 200 give "hefmin_hefmax[1]60[/1][2]200[/2]".
                    if (MainWindow.mainViewModel.SelectedAnchor.SelectedHef < MainWindow.mainViewModel.SelectedAnchor.Av_hefMinEQ || MainWindow.mainViewModel.SelectedAnchor.SelectedHef > MainWindow.mainViewModel.SelectedAnchor.Av_hefMax)
                    {
                        string str1 = "" + MainWindow.mainViewModel.SelectedAnchor.Av_hefMinEQ;
                        string str2 = "" + MainWindow.mainViewModel.SelectedAnchor.Av_hefMax;
                        evm.MeldungenListe.Add(new Meldungen(30, "Zulaessiger_Bereich_der_Verankerungstiefe", "hefmin_hefmax[1]" + str1 + "[/1][2]" + str2 + "[/2]", ""));
                        statusVerankerungstiefe = false;
                    }
                }
                else
                {
                    if (MainWindow.mainViewModel.SelectedAnchor.SelectedHef < MainWindow.mainViewModel.SelectedAnchor.Av_hefMin || MainWindow.mainViewModel.SelectedAnchor.SelectedHef > MainWindow.mainViewModel.SelectedAnchor.Av_hefMax)
                    {
                        string str1 = "" + MainWindow.mainViewModel.SelectedAnchor.Av_hefMin;
                        string str2 = "" + MainWindow.mainViewModel.SelectedAnchor.Av_hefMax;
                        evm.MeldungenListe.Add(new Meldungen(30, "Zulaessiger_Bereich_der_Verankerungstiefe", "hefmin_hefmax[1]" + str1 + "[/1][2]" + str2 + "[/2]", ""));
                        statusVerankerungstiefe = false;
                    }
                }
            }
            return statusVerankerungstiefe;
        }

        /// <summary>
        /// Checks the member thickness DickehText against the anchor's limits. It first resets
        /// StatusBauteildicke to 1, so a value of 2 left over from an earlier run is cleared before
        /// the check.
        /// </summary>
        private static bool checkBauteildicke()
        {
            bool statusBauteildicke = true;
            MainWindow.mainViewModel.StatusBauteildicke = 1;
            // Below Av_hmin, the text field is marked red and StatusBauteildicke is set to 2 in
            // every case. Whether the result also fails depends on the branches below.
            if (ivm.DickehText < MainWindow.mainViewModel.SelectedAnchor.Av_hmin)
            {
                string word = "" + MainWindow.mainViewModel.SelectedAnchor.Av_hmin;
                MainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("DickehText");
                MainWindow.mainViewModel.StatusBauteildicke = 2;

                // With Spaltbewehrung Id 1, being below Av_hmin fails outright, and the entry
                // names Av_hmin as the minimum.
                if (MainWindow.mainViewModel.InputViewModel.SelectedSpaltbewehrung.Id == 1)
                {
                    MainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(30, "Die_Bauteildicke_ist_nicht_ausreichend!", "Mindestwert_mm::" + word, ""));
                    statusBauteildicke = false;
                }
                else
                {
                    // For any other Spaltbewehrung, a positive Av_h0 or Av_h1 above the thickness
                    // still fails. Example: thickness 100, Av_hmin 120, Av_h0 110 fails. With
                    // Av_h0 and Av_h1 both 0 or at most 100, the next branch decides.
                    if ((MainWindow.mainViewModel.SelectedAnchor.Av_h0 > 0 && MainWindow.mainViewModel.SelectedAnchor.Av_h0 > ivm.DickehText)
                        || (MainWindow.mainViewModel.SelectedAnchor.Av_h1 > 0 && MainWindow.mainViewModel.SelectedAnchor.Av_h1 > ivm.DickehText))
                    {
                        MainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(30, "Die_Bauteildicke_ist_nicht_ausreichend!", "Mindestwert_mm::" + word, ""));
                        statusBauteildicke = false;
                    }
                    else
                    {
                        // With optimised hef selected and a variable-depth anchor, the thin member
                        // still fails.
                        if (MainWindow.mainViewModel.InputViewModel.HefOptimiertChecked && MainWindow.mainViewModel.SelectedAnchor.Property_variableAnchorageDepth)
                        {
                            MainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(30, "Die_Bauteildicke_ist_nicht_ausreichend!", "Mindestwert_mm::" + word, ""));
                            statusBauteildicke = false;
                        }
                        else
                        {
                            // Otherwise a code-10 entry goes to both MeldungenListeAbt and
                            // FehlerListe, but statusBauteildicke stays true.
                            MainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(10, "Die_Bauteildicke_ist_nicht_ausreichend!", "Mindestwert_mm::" + word, ""));
                            MainWindow.mainViewModel.FehlerListe.Add(new Meldungen(10, "Die_Bauteildicke_ist_nicht_ausreichend!", false, "Mindestwert_mm::" + word, true, ""));
                        }
                            
                    }

                }
            }
            // Independent of the checks above, and only when Av_hminR is positive: a thickness
            // below it adds a code-1 hint and does not change the result. Example: Av_hminR 150.4
            // is printed as "< 150".
            if (MainWindow.mainViewModel.SelectedAnchor.Av_hminR > 0 && ivm.DickehText < MainWindow.mainViewModel.SelectedAnchor.Av_hminR)
            {
                string word = "<" + " " + MainWindow.mainViewModel.SelectedAnchor.Av_hminR.ToString("0");
                MainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(1, "Bauteildicke_ph_mm::" + word, "Die_Rueckseite_des_Betonbauteils_muss_auf_Durchbruch_des_Bohrloches_ueberprueft_werden.", ""));
            }

            return statusBauteildicke;
        }

        /// <summary>
        /// Compares the chosen Montageart with the anchor's Av_Montage. With Montageart Id 0, an
        /// Av_Montage of 1 fails; with any other Montageart Id, an Av_Montage of 2 fails. All other
        /// combinations pass.
        /// </summary>
        private static bool checkMontagetyp()
        {
            bool statusMontage = true;
            if (ivm.SelectedMontageart.Id == 0)
            {
                if (MainWindow.mainViewModel.SelectedAnchor.Av_Montage == 1)
                {
                    // AnkerID 91000 and 92000 get a message about the diameter instead of the
                    // dowel; the result is false either way.
                    if (ivm.SelectedAnchorType.AnkerID == 91000 || ivm.SelectedAnchorType.AnkerID == 92000)
                    {
                        MainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(30, "Der_ausgewaehlte_Durchmesser_kann_nur_in_der_Vorsteckmontage_installiert_werden.", "", ""));
                    }
                    else
                    {
                        MainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(30, "Der_ausgewaehlte_Duebel_kann_nur_in_der_Vorsteckmontage_installiert_werden.", "", ""));
                    }
                    statusMontage = false;
                }
            }
            else
            {
                if (MainWindow.mainViewModel.SelectedAnchor.Av_Montage == 2)
                {
                    MainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(30, "Der_ausgewaehlte_Duebel_kann_nur_in_der_Durchsteckmontage_installiert_werden.", "", ""));
                    statusMontage = false;
                }
            }
            return statusMontage;
        }

        /// <summary>
        /// Bohrlochart Id 2 fails for anchors without Property_wassergefuellteBohrloecher. The
        /// message text is chosen by AnkerID: 91000/92000, 111000 to 113000 in steps of 1000, or
        /// any other.
        /// </summary>
        private static bool checkBohrlochart()
        {
            bool statusBohrlochart = true;
            if (ivm.SelectedBohrlochart.Id == 2 && !MainWindow.mainViewModel.SelectedAnchor.Property_wassergefuellteBohrloecher)
            {
                if (ivm.SelectedAnchorType.AnkerID == 91000 || ivm.SelectedAnchorType.AnkerID == 92000)
                {
                    MainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(30, "VMZ_mit_einem_erforderlichen_Bohrerdurchmesser_do_kleinergleich_12mm_duerfen_nur_im_trockenen_oder_nassen_Beton_gesetzt_werden_nicht_in_wassergefuellten_Bohrloechern.", "", ""));
                }
                else
                {
                    if (ivm.SelectedAnchorType.AnkerID == 111000 || ivm.SelectedAnchorType.AnkerID == 112000 || ivm.SelectedAnchorType.AnkerID == 113000)
                    {
                        MainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(30, "Der_gewaehlte_Anker_darf_mit_einem_erforderlichen_Bohrerdurchmesser_do_groessergleich_22mm_nur_im_trockenen_oder_nassen_Beton_gesetzt_werden_nicht_in_wassergefuellten_Bohrloechern.", "", ""));
                    }
                    else
                    {
                        MainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(30, "Der_gewaehlte_Anker_darf_nicht_in_wassergefuellten_Bohrloechern_gesetzt_werden.", "", ""));
                    }

                }

                statusBohrlochart = false;
            }
            // Independent of the result: any Bohrlochart Id above 0 with an AnkermaterialID below
            // 500 adds a code-1 hint. This can happen together with the failure above.
            if (ivm.SelectedBohrlochart.Id > 0 && MainWindow.mainViewModel.InputViewModel.SelectedAnchorMaterial.AnkermaterialID < 500)
            {
                MainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(1, "In_feuchten_oder_wassergefuellten_Bohrloechern_wird_der_Einsatz_von_EdelstahlAnkern_empfohlen.", "", ""));
            }
            return statusBohrlochart;
        }
    }
}
