/*
 * Runs a set of static input checks for the Kontrolle class. Each check reads the shared ivm and
 * mvm members and MainWindow.mainViewModel, appends Meldungen entries, and returns whether the
 * input passed. Most checks write into the ref ErgebnisViewModel's MeldungenListe.
 * checkAbstandsmontage has no evm parameter and writes into
 * MainWindow.mainViewModel.MeldungenListeAbt instead. In the code shown, every message with code
 * 30 goes with a false result, while code 1 messages never change the result. checkLastart also
 * resets and recomputes three class-level flags (statLFvorhanden, seisLFvorhanden,
 * brandLFvorhanden), which keep their values after it returns.
 */
using System;
using System.Linq;
using System.Windows;
using AnchorDesign.View;
using AnchorDesign.Backend;
using AnchorDesign.View.ViewModels;

namespace AnchorDesign.Calculation
{
    /// <summary>
    /// Eingabekontrolle
    /// </summary>
    public abstract partial class Kontrolle
    {
        /// <summary>
        /// Prueft auf Ankeranordnung und Einwirkung bei Anker 6.4.2
        /// </summary>
        /// <returns></returns>
        private static bool checkAnkeranordnung642(ref ErgebnisViewModel evm)
        {
            // Returns false only on one path: shear is present, an edge is selected,
            // StdAnkergruppe is false, and the gap flag that applies is unfilled. On that path,
            // either MzdSP is nonzero or the Ankergruppe642 case rejects the edge and shear
            // combination. Every other path keeps this initial true and adds no message.
            Boolean erg = true;
            // Records whether any of the four edge flags is set. The else-if chain stops at the
            // first flag that is set. That is enough here because only the yes/no value is read
            // later, while the switch reads the edge flags again by itself.
            Boolean randgewaehlt = false;

            if (ivm.RandLinksChecked)
            {
                randgewaehlt = true;
            }
            else if (ivm.RandRechtsChecked)
            {
                randgewaehlt = true;
            }
            else if (ivm.RandObenChecked)
            {
                randgewaehlt = true;
            }
            else if (ivm.RandUntenChecked)
            {
                randgewaehlt = true;
            }

            // Without shear, or without any selected edge, nothing below runs and true is
            // returned, for example tension only with the left edge set. Inside, the gap flag
            // checked depends on mvm.LanglochTbVisible: GapLLfilled when it is Visible, GapFilled
            // otherwise. The arrangement is examined only when that flag is false.
            if (ivm.SelectedEinwirkungen.QuerlastVorhanden && randgewaehlt)
            {
                //6.4.2
                if (MainWindow.mainViewModel.StdAnkergruppe == false)
                {
                    //Abfrage Ringspaltverfuellung
                    if (((mvm.LanglochTbVisible != Visibility.Visible) && (ivm.GapFilled == false)) ||
                        ((mvm.LanglochTbVisible == Visibility.Visible) && (ivm.GapLLfilled == false)))
                    {

                        //bei momentbelasteter randschraube immer Ringspaltverfllung
                        if (!ivm.SelectedEinwirkungen.MzdSP.Equals(0))
                        {
                            // A nonzero MzdSP fails at once, before the switch is reached. So
                            // while the applicable gap flag is false, this moment is rejected for
                            // every group number, whatever edges and shear components are given.
                            erg = false;
                        }
                        else
                        {

                            // The group numbers follow a few patterns. Cases 13501, 13503, 14302,
                            // 14411, 14413, 14523, 14526, 14623 and 14626 fail for a top or bottom
                            // edge or for a nonzero Vyd. Cases 13502, 13504, 14303, 14412, 14414,
                            // 14524, 14525, 14624 and 14625 fail for a left or right edge or for a
                            // nonzero Vxd. Cases 14521, 14522, 14621 and 14622 pass when at least
                            // one shear component is zero. Any number without a case falls to
                            // default and fails.
                            switch (MainWindow.mainViewModel.Ankergruppe642)
                            {
                                // Example: left edge set, Vxd 10, Vyd 0. Neither the top/bottom
                                // test nor the Vyd test fires, so erg stays true. With the same
                                // edge and Vyd 2, the second test sets erg false.
                                case 13501:

                                    if (ivm.RandObenChecked || ivm.RandUntenChecked)
                                    {
                                        // This break ends the whole switch, not only the if. So
                                        // once the edge test has failed, the shear test below it
                                        // is not evaluated.
                                        erg = false;
                                        break;
                                    }

                                    if (!ivm.SelectedEinwirkungen.Vyd.Equals(0))
                                    {
                                        erg = false;
                                        break;
                                    }
                                    erg = true;

                                    break;
                                // Mirror of 13501 with the axes swapped. Example: top edge set,
                                // Vxd 0, Vyd 5 passes. Adding a right edge, or any nonzero Vxd,
                                // makes it fail.
                                case 13502:

                                    if (ivm.RandLinksChecked || ivm.RandRechtsChecked)
                                    {
                                        erg = false;
                                        break;
                                    }

                                    if (!ivm.SelectedEinwirkungen.Vxd.Equals(0))
                                    {
                                        erg = false;
                                        break;
                                    }
                                    erg = true;

                                    break;
                                case 13503:

                                    if (ivm.RandObenChecked || ivm.RandUntenChecked)
                                    {
                                        erg = false;
                                        break;
                                    }

                                    if (!ivm.SelectedEinwirkungen.Vyd.Equals(0))
                                    {
                                        erg = false;
                                        break;
                                    }
                                    erg = true;

                                    break;
                                case 13504:

                                    if (ivm.RandLinksChecked || ivm.RandRechtsChecked)
                                    {
                                        erg = false;
                                        break;
                                    }

                                    if (!ivm.SelectedEinwirkungen.Vxd.Equals(0))
                                    {
                                        erg = false;
                                        break;
                                    }
                                    erg = true;

                                    break;
                                case 14301:

                                    if (!ivm.SelectedEinwirkungen.Vxd.Equals(0) || !ivm.SelectedEinwirkungen.Vyd.Equals(0))
                                    {
                                        erg = true;
                                        break;
                                    }
                                    erg = true;

                                    break;
                                case 14302:

                                    if (ivm.RandObenChecked || ivm.RandUntenChecked)
                                    {
                                        erg = false;
                                        break;
                                    }

                                    if (!ivm.SelectedEinwirkungen.Vyd.Equals(0))
                                    {
                                        erg = false;
                                        break;
                                    }
                                    erg = true;

                                    break;
                                case 14303:

                                    if (ivm.RandLinksChecked || ivm.RandRechtsChecked)
                                    {
                                        erg = false;
                                        break;
                                    }

                                    if (!ivm.SelectedEinwirkungen.Vxd.Equals(0))
                                    {
                                        erg = false;
                                        break;
                                    }
                                    erg = true;

                                    break;
                                case 14411:

                                    if (ivm.RandObenChecked || ivm.RandUntenChecked)
                                    {
                                        erg = false;
                                        break;
                                    }

                                    if (!ivm.SelectedEinwirkungen.Vyd.Equals(0))
                                    {
                                        erg = false;
                                        break;
                                    }
                                    erg = true;

                                    break;
                                case 14412:

                                    if (ivm.RandLinksChecked || ivm.RandRechtsChecked)
                                    {
                                        erg = false;
                                        break;
                                    }

                                    if (!ivm.SelectedEinwirkungen.Vxd.Equals(0))
                                    {
                                        erg = false;
                                        break;
                                    }
                                    erg = true;

                                    break;
                                case 14413:

                                    if (ivm.RandObenChecked || ivm.RandUntenChecked)
                                    {
                                        erg = false;
                                        break;
                                    }

                                    if (!ivm.SelectedEinwirkungen.Vyd.Equals(0))
                                    {
                                        erg = false;
                                        break;
                                    }
                                    erg = true;

                                    break;
                                case 14414:

                                    if (ivm.RandLinksChecked || ivm.RandRechtsChecked)
                                    {
                                        erg = false;
                                        break;
                                    }

                                    if (!ivm.SelectedEinwirkungen.Vxd.Equals(0))
                                    {
                                        erg = false;
                                        break;
                                    }
                                    erg = true;

                                    break;
                                // The edge flags are not consulted in this case, only the two
                                // shear components. Example: Vxd 3, Vyd 0 gives true; Vxd 3, Vyd 4
                                // gives false because both are nonzero.
                                case 14521:

                                    if (ivm.SelectedEinwirkungen.Vxd.Equals(0) || ivm.SelectedEinwirkungen.Vyd.Equals(0))
                                    {
                                        erg = true;
                                        break;
                                    }
                                    erg = false;

                                    break;
                                case 14523:

                                    if (ivm.RandObenChecked || ivm.RandUntenChecked)
                                    {
                                        erg = false;
                                        break;
                                    }

                                    if (!ivm.SelectedEinwirkungen.Vyd.Equals(0))
                                    {
                                        erg = false;
                                        break;
                                    }
                                    erg = true;

                                    break;
                                case 14525:

                                    if (ivm.RandLinksChecked || ivm.RandRechtsChecked)
                                    {
                                        erg = false;
                                        break;
                                    }

                                    if (!ivm.SelectedEinwirkungen.Vxd.Equals(0))
                                    {
                                        erg = false;
                                        break;
                                    }
                                    erg = true;

                                    break;
                                // Same rule as 14521: passes when Vxd or Vyd is zero and ignores
                                // which edges are selected.
                                case 14522:

                                    if (ivm.SelectedEinwirkungen.Vxd.Equals(0) || ivm.SelectedEinwirkungen.Vyd.Equals(0))
                                    {
                                        erg = true;
                                        break;
                                    }
                                    erg = false;

                                    break;
                                case 14524:

                                    if (ivm.RandLinksChecked || ivm.RandRechtsChecked)
                                    {
                                        erg = false;
                                        break;
                                    }

                                    if (!ivm.SelectedEinwirkungen.Vxd.Equals(0))
                                    {
                                        erg = false;
                                        break;
                                    }
                                    erg = true;

                                    break;
                                case 14526:

                                    if (ivm.RandObenChecked || ivm.RandUntenChecked)
                                    {
                                        erg = false;
                                        break;
                                    }

                                    if (!ivm.SelectedEinwirkungen.Vyd.Equals(0))
                                    {
                                        erg = false;
                                        break;
                                    }
                                    erg = true;

                                    break;
                                // Same rule as 14521: fails only when both Vxd and Vyd are
                                // nonzero.
                                case 14621:

                                    if (ivm.SelectedEinwirkungen.Vxd.Equals(0) || ivm.SelectedEinwirkungen.Vyd.Equals(0))
                                    {
                                        erg = true;
                                        break;
                                    }
                                    erg = false;

                                    break;
                                case 14623:

                                    if (ivm.RandObenChecked || ivm.RandUntenChecked)
                                    {
                                        erg = false;
                                        break;
                                    }

                                    if (!ivm.SelectedEinwirkungen.Vyd.Equals(0))
                                    {
                                        erg = false;
                                        break;
                                    }
                                    erg = true;

                                    break;
                                case 14625:

                                    if (ivm.RandLinksChecked || ivm.RandRechtsChecked)
                                    {
                                        erg = false;
                                        break;
                                    }

                                    if (!ivm.SelectedEinwirkungen.Vxd.Equals(0))
                                    {
                                        erg = false;
                                        break;
                                    }
                                    erg = true;

                                    break;
                                // Same rule as 14521: fails only when both shear components are
                                // nonzero.
                                case 14622:

                                    if (ivm.SelectedEinwirkungen.Vxd.Equals(0) || ivm.SelectedEinwirkungen.Vyd.Equals(0))
                                    {
                                        erg = true;
                                        break;
                                    }
                                    erg = false;

                                    break;
                                case 14624:

                                    if (ivm.RandLinksChecked || ivm.RandRechtsChecked)
                                    {
                                        erg = false;
                                        break;
                                    }

                                    if (!ivm.SelectedEinwirkungen.Vxd.Equals(0))
                                    {
                                        erg = false;
                                        break;
                                    }
                                    erg = true;

                                    break;
                                case 14626:

                                    if (ivm.RandObenChecked || ivm.RandUntenChecked)
                                    {
                                        erg = false;
                                        break;
                                    }

                                    if (!ivm.SelectedEinwirkungen.Vyd.Equals(0))
                                    {
                                        erg = false;
                                        break;
                                    }
                                    erg = true;

                                    break;
                                // Any Ankergruppe642 value not listed above is rejected. That
                                // leads to the gap-filling message below for every unlisted group
                                // number.
                                default:

                                    erg = false;

                                    break;
                            }
                        }

                        // One message is added per call whenever the MzdSP test or the switch
                        // produced false. The message is added only here inside the unfilled-gap
                        // branch, so every false result from this method comes with exactly one
                        // message.
                        if (!erg)
                        {
                            // Both branches add the same main text about needing gap filling. When
                            // the selected anchor lacks Property_gapFilling, a second text is
                            // attached stating that gap filling is not possible with this anchor.
                            // Otherwise that slot is left empty.
                            if (!mvm.SelectedAnchor.Property_gapFilling)
                            {
                                evm.MeldungenListe.Add(new Backend.Meldungen(30, "Die_eingegebene_Kombination_aus_Ankeranordnung_und_Einwirkung_erfordert_eine_Ringspaltverfuellung_um_eine_gleichmaessige_Querlastverteilung_auf_alle_Duebel_zu_gewaehrleisten.", false, "Ringspaltverfuellung_bei_gewaehlten_Anker_nicht_moeglich.", false, ""));
                            }
                            else
                            {
                                evm.MeldungenListe.Add(new Backend.Meldungen(30, "Die_eingegebene_Kombination_aus_Ankeranordnung_und_Einwirkung_erfordert_eine_Ringspaltverfuellung_um_eine_gleichmaessige_Querlastverteilung_auf_alle_Duebel_zu_gewaehrleisten.", false, "", false, ""));
                            }
                        }

                    }
                }
            }
            // True for every path that never reached the gap-filling branch, and for the switch
            // cases that accepted the input.
            return erg;
        }

        /// <summary>
        /// Aufruf in PerformTests.
        /// v.1.8.3
        /// </summary>
        /// <returns>true = check o.k. </returns>
        private static bool checkLanglochanordnung(ref ErgebnisViewModel evm)
        {
            // Works only when the slot gap is unfilled (GapLLfilled false). It counts the dowels
            // in DuebelListe whose LangLoch.Breite or LangLoch.Hoehe exceeds 1. It fails when
            // every dowel has such a width while Vxd is nonzero, or when every dowel has such a
            // height while Vyd is nonzero.
            Boolean erg = true;
            // The two counters are independent. A dowel with both Breite and Hoehe above 1 is
            // counted in both.
            int countLanglochBreite = 0;
            int countLanglochHoehe = 0;

            // With GapLLfilled true nothing is counted and true is returned without any message.
            if (ivm.GapLLfilled == false)
            {

                //Langloeher unverfuellt laenge
                for (int i = 0; i < mvm.DuebelListe.Count(); i++)
                {
                    // The comparison is strictly greater than 1, so a value of exactly 1 is not
                    // counted. Example: three dowels with Breite 5, 5 and 1 give
                    // countLanglochBreite 2.
                    if (mvm.DuebelListe.ElementAt(i).Loch.LangLoch.Breite > 1)
                    {
                        ++countLanglochBreite;
                    }
                    if (mvm.DuebelListe.ElementAt(i).Loch.LangLoch.Hoehe > 1)
                    {
                        ++countLanglochHoehe;
                    }
                }

                // Equality with Count means every dowel was counted. With 2 of 3 counted, no
                // message is added. For an empty DuebelListe both counts are 0 and equal Count 0,
                // so the message is added whenever the matching shear component is nonzero.
                if (mvm.DuebelListe.Count() == countLanglochBreite)
                {
                    if (!ivm.SelectedEinwirkungen.Vxd.Equals(0))
                    {
                        evm.MeldungenListe.Add(new Meldungen(30, "Es_sind_ausschliesslich_unverfuellte_Langloecher_in_Richtung_der_angreifenden_Querlast_angeordnet_Bitte_Lochanordnung_pruefen.", false, "", false, ""));
                        erg = false;
                    }
                }

                // This test runs independently of the width test. When every dowel is counted in
                // both directions and both Vxd and Vyd are nonzero, the same message is added
                // twice and erg is false.
                if (mvm.DuebelListe.Count() == countLanglochHoehe)
                {
                    if (!ivm.SelectedEinwirkungen.Vyd.Equals(0))
                    {
                        evm.MeldungenListe.Add(new Meldungen(30, "Es_sind_ausschliesslich_unverfuellte_Langloecher_in_Richtung_der_angreifenden_Querlast_angeordnet_Bitte_Lochanordnung_pruefen.", false, "", false, ""));
                        erg = false;
                    }
                }

            }

            return erg;
        }

        /// <summary>
        /// Aufruf in PerformTests.
        /// v.1.8.3 
        /// </summary>
        /// <returns>true = check o.k. </returns>
        private static bool checkLastart(ref ErgebnisViewModel evm)
        {
            // Branches on SelectedEinwirkung.Id of the current load, using the Ids 0 to 3 labelled
            // by the comments. It adds errors (code 30, erg false) or warnings (code 1) per
            // branch. It then rescans the whole EinwirkungenListe to set the three class-level
            // flags. Warnings that follow an `if (erg)` are added only while no error has been
            // found so far in this call.
            Boolean erg = true;

            ///statische Belastung
            if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 0)
            {
                //Ringspaltverfuellung nicht auf ganzer laenge
                if (erg)
                {
                    // Warning only, erg unchanged. It requires the slot field to be Visible,
                    // GapFilled true but GapLLfilled false, and anchor type 21000. Any other
                    // anchor type gets no warning in the static branch.
                    if ((MainWindow.mainViewModel.LanglochTbVisible == Visibility.Visible) && (ivm.GapFilled && (!ivm.GapLLfilled) && (ivm.SelectedAnchorType.AnkerID == 21000)))
                    {
                        evm.MeldungenListe.Add(new Meldungen(1, "Der_Vorteil_der_Verfuellung_unter_Querbeanspruchung_kann_nur_bei_vollstaendiger_Verfuellung_angesetzt_werden.", "", ""));
                    }
                }
            }
            ///seismische Einwirkung
            if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 1)
            {
                // Bemessungsverfahren Id 2 rejects the seismic case outright. Every other seismic
                // check lives in the else branch, so this message is then the only seismic error.
                if (ivm.SelectedBemessungsverfahren.Id == 2)
                {
                    evm.MeldungenListe.Add(new Meldungen(30, "Die_Bewertung_fuer_die_Befestigung_redundanter_nichttragender_Systeme_enthaelt_keine_Widerstaende_für_seismische_Beanspruchungen.", false, "", false, ""));
                    erg = false;
                }
                else
                {
                    // The concrete-state test and the drilling-method test below are independent
                    // ifs. Both can add their own message in the same call before the anchor
                    // checks run.
                    if (ivm.SelectedBetonZustand.Id == 1)
                    {
                        evm.MeldungenListe.Add(new Meldungen(30, "Seismische_Einwirkungen_koennen_nur_unter_der_Annahme_von_gerissenem_Beton_bemessen_werden.", false, "", false, ""));
                        erg = false;
                    }

                    if (ivm.SelectedBohrverfahren.Id == 2)
                    {
                        evm.MeldungenListe.Add(new Meldungen(30, "Der_Nachweis_unter_seismischer_Beanspruchung_ist_in_diamantgebohrten_Loechern_nicht_moeglich.", false, "", false, ""));
                        erg = false;
                    }
                    // From here on an else-if chain reports only the first failing anchor
                    // condition. Example: a seismic anchor with Leistungskat 2 and Property_C2
                    // false gets the category message, and the steel and diameter flags are not
                    // examined.
                    if (!MainWindow.mainViewModel.SelectedAnchor.Property_seismic)
                    {
                        evm.MeldungenListe.Add(new Meldungen(30, "Der_Nachweis_unter_seismischer_Einwirkung_ist_nur_mit_den_entsprechend_gekennzeichneten_Produkten_moeglich.",
                            "Der_Produktfilter_kann_Sie_bei_der_Auswahl_unterstuetzen.", ""));
                        erg = false;
                    }
                    else if ((ivm.SelectedSeismLeistungskat.Id == 2) && (!MainWindow.mainViewModel.SelectedAnchor.Property_C2))
                    {
                        evm.MeldungenListe.Add(new Meldungen(30, "Der_ausgewaehlte_Anker_kann_nicht_in_der_gewaehlten_seismischen_Leistungskategorie_bemessen_werden.", "", ""));
                        erg = false;
                    }
                    else if ((ivm.SelectedSeismLeistungskat.Id == 1) && (!MainWindow.mainViewModel.SelectedAnchor.Property_steelC1))
                    {
                        // The category name is appended after "::" to the message key, so one key
                        // serves both C1 and C2.
                        String text = "C1";
                        evm.MeldungenListe.Add(new Meldungen(30, "Die_ausgewaehlte_Stahlsorte_oder_Stahlfestigkeit_kann_nicht_in_der_seismischen_Leistungskategorie_bemessen_werden.::" + text, false, "", false, ""));
                        erg = false;
                    }
                    else if ((ivm.SelectedSeismLeistungskat.Id == 2) && (!MainWindow.mainViewModel.SelectedAnchor.Property_steelC2))
                    {
                        String text = "C2";
                        evm.MeldungenListe.Add(new Meldungen(30, "Die_ausgewaehlte_Stahlsorte_oder_Stahlfestigkeit_kann_nicht_in_der_seismischen_Leistungskategorie_bemessen_werden.::" + text, false, "", false, ""));
                        erg = false;
                    }
                    else if (!MainWindow.mainViewModel.SelectedAnchor.Property_diameterC1 && !MainWindow.mainViewModel.SelectedAnchor.Property_diameterC2)
                    {
                        // Reached only after the seismic flag and the steel tests for the chosen
                        // category pass. It fails when neither diameter flag is set, whatever the
                        // category. So with Leistungskat 0 it fires before the missing-category
                        // test further down.
                        evm.MeldungenListe.Add(new Meldungen(30, "Die_ausgewaehlte_Ankergroesse_kann_nicht_unter_seismischer_Beanspruchung_bemessen_werden.", "", ""));
                        erg = false;
                    }
                    else if ((ivm.SelectedSeismLeistungskat.Id == 1) && (!MainWindow.mainViewModel.SelectedAnchor.Property_diameterC1))
                    {
                        String text = "C1";
                        evm.MeldungenListe.Add(new Meldungen(30, "Die_ausgewaehlte_Ankergroesse_kann_nicht_in_der_seismischen_Leistungskategorie_bemessen_werden.::" + text, false, "", false, ""));
                        erg = false;
                    }
                    else if ((ivm.SelectedSeismLeistungskat.Id == 2) && (!MainWindow.mainViewModel.SelectedAnchor.Property_diameterC2))
                    {
                        String text = "C2";
                        evm.MeldungenListe.Add(new Meldungen(30, "Die_ausgewaehlte_Ankergroesse_kann_nicht_in_der_seismischen_Leistungskategorie_bemessen_werden.::" + text, false, "", false, ""));
                        erg = false;
                    }
                    else if (ivm.SelectedSeismLeistungskat.Id == 0)
                    {
                        // Reached only when every anchor test above passed. A missing category
                        // combined with an anchor lacking both diameter flags therefore reports
                        // the diameter message instead of this one.
                        evm.MeldungenListe.Add(new Meldungen(30, "Es_wurde_keine_seismische_Leistungskategorie_im_Register_Einwirkungen_gewaehlt.", false, "", false, ""));
                        erg = false;
                    }
                }

                //Warnung: Ringspalt nicht verfuellt
                if (erg)
                {
                    // Warning only, and only while erg is still true. It needs GapFilled false, a
                    // seismic anchor, and Av_Montage other than 1. Av_Montage 1 suppresses the
                    // warning even with an unfilled gap.
                    if (ivm.GapFilled == false && mvm.SelectedAnchor.Property_seismic)
                    {
                        if (MainWindow.mainViewModel.SelectedAnchor.Av_Montage != 1)
                        {
                            evm.MeldungenListe.Add(new Meldungen(1, "Bei_Verankerungen_von_tragenden_Bauteilen_unter_seismischer_Beanspruchung_ist_der_Ringspalt_zu_verfuellen.",
                                "Nur_fuer_Verankerungen_von_nichttragenden_Bauteilen_in_untergeordneten_weniger_kritischen_Anwendungen_ist_ein_Ringspalt_zwischen_Duebel_und_Anbauteil_erlaubt.", ""));
                        }
                    }
                }

                //Warnung: Ringspalt nicht auf ganzer laenge
                if (erg)
                {
                    // Same idea as the static warning above, but for any anchor type and only when
                    // shear is present. Example: slot field Visible, GapFilled true, GapLLfilled
                    // false and shear present gives the warning.
                    if ((MainWindow.mainViewModel.LanglochTbVisible == Visibility.Visible) && (ivm.GapFilled && (!ivm.GapLLfilled) && (ivm.SelectedEinwirkungen.QuerlastVorhanden)))
                    {
                        evm.MeldungenListe.Add(new Meldungen(1, "Der_Vorteil_der_Verfuellung_unter_seismischer_Beanspruchung_kann_nur_bei_vollstaendiger_Verfuellung_angesetzt_werden.", "", ""));
                    }
                }
            }


            ///Brandbeanspruchung
            if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 2)
            {
                // Else-if chain: the fire flag is tested first, then the diameter flag, then the
                // concrete state, and only the first failure reports. The concrete test fails for
                // BetonZustand 1 in every case, or for BetonZustand 0 together with Spaltbewehrung
                // 1. BetonZustand 0 with Spaltbewehrung 0 passes.
                if (!MainWindow.mainViewModel.SelectedAnchor.Property_fire)
                {
                    evm.MeldungenListe.Add(new Meldungen(30, "Der_Nachweis_unter_Brandbeanspruchung_ist_nur_mit_den_entsprechend_gekennzeichneten_Produkten_moeglich.",
                        "Der_Produktfilter_kann_Sie_bei_der_Auswahl_unterstuetzen.", ""));
                    erg = false;
                }
                else if (!MainWindow.mainViewModel.SelectedAnchor.Property_diameterFire)
                {
                    evm.MeldungenListe.Add(new Meldungen(30, "Die_ausgewaehlte_Ankergroesse_kann_nicht_unter_Brandbeanspruchung_bemessen_werden.", false, "", false, ""));
                    erg = false;
                }
                else if (ivm.SelectedBetonZustand.Id == 1 || (ivm.SelectedBetonZustand.Id == 0 && ivm.SelectedSpaltbewehrung.Id == 1))
                {
                    evm.MeldungenListe.Add(new Meldungen(30, "Der_Nachweis_der_Tragfaehigkeit_unter_Brandbeanspruchung_ist_nur_unter_der_Annahme_von_gerissenem_Beton_mit_Bewehrung_gegen_Spalten_moeglich.", false, "", false, ""));
                    erg = false;
                }
            }

            ///Ermuedungsbeanspruchung
            if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 3)
            {
                if (!MainWindow.mainViewModel.SelectedAnchor.Property_fatigue)
                {
                    evm.MeldungenListe.Add(new Meldungen(30, "Der_Nachweis_unter_ermuedungsrelevanter_Beanspruchung_ist_nur_mit_den_entsprechend_gekennzeichneten_Produkten_moeglich.",
                        "Der_Produktfilter_kann_Sie_bei_der_Auswahl_unterstuetzen.", ""));
                    erg = false;
                }

                if (MainWindow.mainViewModel.SelectedAnchor.Property_fatigueBemI == false)
                {
                    // Threshold of 1000000 load cycles, read through
                    // MainWindow.mainViewModel.InputViewModel. Example: 500000 gives the warning,
                    // while 1000000 or more gives none. This is a warning only and leaves erg
                    // unchanged.
                    if (MainWindow.mainViewModel.InputViewModel.UserAnzahlLastwechsel < 1000000)
                    {
                        evm.MeldungenListe.Add(new Meldungen(1, "Die_Bewertung_enthaelt_keine_Werte_fuer_das_Bemessungsverfahren_I...", false, "", false, ""));
                    }
                }
            }

            // These are class-level fields, not locals. They are reset on every call so they
            // reflect only this scan, and they keep their values after the method returns.
            statLFvorhanden = false;
            seisLFvorhanden = false;
            brandLFvorhanden = false;

            for (int i = 0; i < ivm.EinwirkungenListe.Count(); i++)
            {
                if (ivm.EinwirkungenListe[i].SelectedEinwirkung.Id == 0)
                {
                    // A static load case sets its flag only when it has tension, compression or
                    // shear. Seismic and fire cases set theirs by Id alone, and Id 3 sets no flag.
                    if (ivm.EinwirkungenListe[i].ZuglastVorhanden || ivm.EinwirkungenListe[i].DrucklastVorhanden || ivm.EinwirkungenListe[i].QuerlastVorhanden)
                    {
                        statLFvorhanden = true;
                    }
                }
                if (ivm.EinwirkungenListe[i].SelectedEinwirkung.Id == 1)
                {
                    seisLFvorhanden = true;
                }
                if (ivm.EinwirkungenListe[i].SelectedEinwirkung.Id == 2)
                {
                    brandLFvorhanden = true;
                }
            }

            //Warnungen bei seismischer Einwirkung oder Brandbeanspruchung
            if (erg)
            {
                // This warning needs four things: erg still true, the current load seismic or
                // fire, no static case with any load in the list, and at least one seismic or fire
                // case in the list. It only adds a warning; the return value is unchanged.
                if ((ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 1) || (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 2))
                {
                    if (!statLFvorhanden)
                    {
                        if (seisLFvorhanden || brandLFvorhanden)
                        {
                            evm.MeldungenListe.Add(new Meldungen(1, "Es_wurden_keine_statischen_quasistatischen_Einwirkungen_eingegeben.", false, "Der_Nachweis_unter_statischer_quasistatischer_Einwirkung_ist_zusaetzlich_erforderlich.", false, ""));
                        }
                    }
                }
            }
            return erg;
        }

        /// <summary>
        /// Compares the six cyclic Max/Min pairs for Nzd, Vxd, Vyd, Mxd, Myd and Mzd. Any pair with
        /// Max strictly below Min fails, adding one message however many pairs fail. Equal values
        /// are accepted. Example: NzdMax 5 with NzdMin 8 gives false, while 8 with 8 gives true.
        /// </summary>
        private static bool checkUnterOberlast(ref ErgebnisViewModel evm)
        {
            Boolean erg = true;

            if ((ivm.SelectedEinwirkungen.NzdMax < ivm.SelectedEinwirkungen.NzdMin) || (ivm.SelectedEinwirkungen.VxdMax < ivm.SelectedEinwirkungen.VxdMin) || (ivm.SelectedEinwirkungen.VydMax < ivm.SelectedEinwirkungen.VydMin) || (ivm.SelectedEinwirkungen.MxdMax < ivm.SelectedEinwirkungen.MxdMin) || (ivm.SelectedEinwirkungen.MydMax < ivm.SelectedEinwirkungen.MydMin) || (ivm.SelectedEinwirkungen.MzdMax < ivm.SelectedEinwirkungen.MzdMin))
            {
                evm.MeldungenListe.Add(new Meldungen(30, "Die_zyklische_Oberlast_darf_nicht_kleiner_als_die_zyklische_Unterlast_sein.", false, "", false, ""));
                erg = false;
            }

            return erg;
        }

        /// <summary>
        /// Fails when Mzd or MzdSP is nonzero and DuebelListe holds exactly one dowel. Two or more
        /// dowels pass, and so does an empty list, since its count 0 is not 1.
        /// </summary>
        private static bool checkTorsion(ref ErgebnisViewModel evm)
        {
            Boolean erg = true;

            if (!ivm.SelectedEinwirkungen.Mzd.Equals(0) || !ivm.SelectedEinwirkungen.MzdSP.Equals(0))
            {
                if (MainWindow.mainViewModel.DuebelListe.Count() == 1)
                {
                    evm.MeldungenListe.Add(new Meldungen(30, "An_einem_Einzelduebel_ist_ein_Lastangriff_der_ein_Torsionsmoment_erzeugt_nicht_moeglich.", false, "", false, ""));
                    erg = false;
                }
            }
            return erg;
        }

        /// <summary>
        /// All three outer conditions must hold: BetonZustand 0, Spaltbewehrung 1 and tension
        /// present. Then either an edge count above 0 or a thickness below Av_hmin is needed, and
        /// finally an anchor lacking Property_ohneSpaltbewehrung. Example: 0 edges, DickehText 120
        /// and Av_hmin 100 pass without the anchor flag being read. With DickehText 80, the flag
        /// decides.
        /// </summary>
        private static bool checkSpaltbewehrung(ref ErgebnisViewModel evm)
        {
            Boolean erg = true;


            if ((ivm.SelectedBetonZustand.Id == 0) && (ivm.SelectedSpaltbewehrung.Id == 1) && ivm.SelectedEinwirkungen.ZuglastVorhanden)
            {
                if ((ivm.AnzahlRaender > 0) || (ivm.DickehText < MainWindow.mainViewModel.SelectedAnchor.Av_hmin))
                {
                    if (!MainWindow.mainViewModel.SelectedAnchor.Property_ohneSpaltbewehrung)
                    {
                        evm.MeldungenListe.Add(new Meldungen(30, "Der_ausgewaehlte_Anker_kann_nur_mit_vorhandener_Rissbreitenbewehrung_wk0,3mm_nachgewiesen_werden.", "Alternativen:_BZ3_BSZ_oder_ein_chemischer_Anker", ""));
                        erg = false;
                    }
                }
            }

            return erg;
        }

        /// <summary>
        /// Takes no ErgebnisViewModel and adds all its messages to
        /// MainWindow.mainViewModel.MeldungenListeAbt. AbstandsmontageSelectedItem.ID values 2 and
        /// 3 get specific product checks, and any ID above 1 needs an intermediate layer. The
        /// result gathered so far gates the nut-height and gap-filling warnings at the end, so any
        /// earlier failure suppresses them.
        /// </summary>
        private static bool checkAbstandsmontage()
        {
            Boolean erg = true;

            // bei Abstandsmontage muss eine Zwischenschicht eingegeben werden:

            if (ivm.AbstandsmontageSelectedItem.ID > 1 & ivm.AbstandEText <= 0)
            {
                // The condition above uses the non-short-circuit &, so both sides are evaluated,
                // but the result is the same as with &&. Example: ID 2 with AbstandEText 0 fails
                // here, and the later warnings are then skipped because erg is false.
                MainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(30, "Es_wurde_keine_Zwischenschicht_eingegeben.", false, "", false, ""));
                erg = false;
            }


            ////Abfrage bzgl. Montageart
            if (ivm.SelectedAnchorType.AnkerID == 91000)
            {
                // For type 91000, only dimension IDs 18, 20, 22, 24 and 26 are examined. Any other
                // dimension passes without a message because the switch has no other case. Within
                // those sizes, ID 2 and ID 3 each add their own error text.
                switch (ivm.SelectedAnchorDimension.AnkerdimensionID)
                {
                    case 18:
                    case 20:
                    case 22:
                    case 24:
                    case 26:
                        if (ivm.AbstandsmontageSelectedItem.ID == 2)
                        {
                            MainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(30, "Abstandsmontage:::", "Bei_diesem_Duebel_besteht_keine_Moeglichkeit_zum_rueckseitigen_Kontern_des_Anbauteils.",
                                "Fuer_Abstandsmontage_mit_oder_ohne_Verspannung_gegen_den_Beton_VMZ_LG_waehlen."));
                            erg = false;
                        }
                        if (ivm.AbstandsmontageSelectedItem.ID == 3)
                        {
                            MainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(30, "Abstandsmontage:::", "Bei_diesem_Duebel_reicht_das_Gewinde_nicht_bis_zur_Betonoberflaeche.",
                                "Fuer_Abstandsmontage_mit_oder_ohne_Verspannung_gegen_den_Beton_VMZ_LG_waehlen."));
                            erg = false;
                        }
                        break;
                }
            }
            else
            {
                // For every other type, ID 2 needs Property_AMohneKonterungMoeglich. Only the
                // message text depends on Type_Screw; both variants set erg false.
                if (ivm.AbstandsmontageSelectedItem.ID == 2)
                {
                    if (!MainWindow.mainViewModel.SelectedAnchor.Property_AMohneKonterungMoeglich)
                    {
                        if (MainWindow.mainViewModel.SelectedAnchor.Type_Screw)
                        {
                            MainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(30, "Abstandsmontage:::", "Der_ausgewaehlte_Duebeltyp_ist_aufgrund_seiner_Geometrie_nicht_fuer_die_ausgewaehlte Abstandsmontage_geeignet.", ""));
                        }
                        else
                        {
                            MainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(30, "Abstandsmontage:::", "Der_ausgewaehlte_Duebeltyp_muss_zum_Verspreizen_gegen_einen_druckfesten_Untergrund_verspannt_werden.", ""));
                        }
                        erg = false;
                    }

                }
                // ID 3 without Property_AMKonterungAmBetonMoeglich fails. With that flag set, an
                // informational code 1 message about needing thread up to the surface is added and
                // erg stays true.
                if (ivm.AbstandsmontageSelectedItem.ID == 3)
                {
                    if (!MainWindow.mainViewModel.SelectedAnchor.Property_AMKonterungAmBetonMoeglich)
                    {
                        MainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(30, "Abstandsmontage:::", "Der_ausgewaehlte_Duebeltyp_ist_aufgrund_seiner_Geometrie_nicht_fuer_die_ausgewaehlte Abstandsmontage_geeignet.", ""));
                        erg = false;
                    }
                    else
                    {
                        MainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(1, "Abstandsmontage:::", "Bei_Abstandsmontage_mit_Kontermutter_am_Untergrund_ist_ein_Gewinde_bis_zur_Oberflaeche_notwendig.", ""));
                    }
                }
            }

            //zsl. pruefen, ob nennhoehe der Kontermutter o.k.
            if (erg)
            {
                // The threshold is twice the nut height plus one. Example: Av_Mutterhoehe 8 gives
                // 17, so AbstandEText 16 warns and 17 does not. This is a warning only; the result
                // is unchanged.
                if ((ivm.AbstandsmontageSelectedItem.ID == 3) && (MainWindow.mainViewModel.InputViewModel.AbstandEText < (MainWindow.mainViewModel.SelectedAnchor.Av_Mutterhoehe * 2 + 1)))
                {
                    MainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(1, "Abstandsmontage:::", false, "Der_Abstand_zwischen_Betonoberflaeche_und_Unterkante_Stahlplatte_ist_fuer_zwei_Muttern_nicht_ausreichend.",
                        true, "Alternative_Loesung_Abstandsmontage_mit_Huelse"));
                }
                // ID 2 compares against a single nut height. Example: Av_Mutterhoehe 8 with
                // AbstandEText 7 warns, while 8 does not.
                if ((ivm.AbstandsmontageSelectedItem.ID == 2) && (MainWindow.mainViewModel.InputViewModel.AbstandEText < MainWindow.mainViewModel.SelectedAnchor.Av_Mutterhoehe))
                {
                    MainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(1, "Abstandsmontage:::", false, "Der_Abstand_zwischen_Betonoberflaeche_und_Unterkante_Stahlplatte_ist_fuer_eine_Kontermutter_nicht_ausreichend.",
                        true, "Alternative_Loesung_Abstandsmontage_mit_Huelse"));
                }
            }


            //Warnung bei Ringspaltverfuellung:
            if (erg)
            {
                // Any ID above 1 combined with GapFilled true adds this warning. It is reached
                // only if no earlier test in this method failed.
                if ((ivm.AbstandsmontageSelectedItem.ID > 1) && (ivm.GapFilled))
                {
                    MainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(1, "Bei_dieser_Art_der_Abstandsmontage_ist_eine_nachtraegliche_Verfuellung_des_Ringspaltes_nur_unter_erhoehtem_Montageaufwand_moeglich.", false, "", false, ""));
                }
            }

            // False whenever any code 30 message was added above. True otherwise, even when
            // warnings were added.
            return erg;
        }

        /// <summary>
        /// Returns nothing and never fails. It adds one warning to evm when the selected anchor is
        /// a screw type and the current load has Id 2; otherwise it adds nothing.
        /// </summary>
        private static void checkBohrlochart(ref ErgebnisViewModel evm)
        {
            //Warnung bei Schraubanker unter Brandbeanspruchung
            if (MainWindow.mainViewModel.SelectedAnchor.Type_Screw && ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 2)
            {
                evm.MeldungenListe.Add(new Meldungen(1, "Unter_Brandbeanspruchung_ist_im_nassen_Beton_die_Setztiefe_im_Vergleich_mit_den_angegebenen_Werten_um_mindestens_30mm_zu_erhoehen.", "", ""));
            }

        }
    }
}
