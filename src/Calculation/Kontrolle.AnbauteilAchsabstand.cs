/*
 * Runs static plausibility checks on the current anchor design input: through-hole size,
 * temperature range, drilling method, service life, anchor layout, fixture thickness and support,
 * profile dimensions and anchor spacing. Each check starts with ret = true, reads the inputs from
 * MainWindow.mainViewModel, mvm and ivm, and compares them with limits of the selected anchor. Any
 * finding becomes a Meldungen entry, added either to the list of a passed ErgebnisViewModel or to
 * MeldungenListeAbt, with some findings also added to FehlerListe. Every level-30 finding added
 * here sets the result to false, while level-1 and level-10 findings leave it true. Besides the
 * message lists, the checks write names of fields to highlight into ListeRotMarkierteTextfelder,
 * and the spacing checks rebuild each anchor's distance lists and set StatusAchsabstand.
 */
using AnchorDesign.Backend;
using AnchorDesign.Statics;
using AnchorDesign.View.ViewModels;
using Newtonsoft.Json;
using System;
using System.Linq;

namespace AnchorDesign.Calculation
{
    public abstract partial class Kontrolle
    {
        /// <summary>
        /// Checks the clearance hole in the fixture against the selected anchor and adds findings
        /// to evm.MeldungenListe; evm itself is never reassigned. The gap-not-filled branch can
        /// return false early. Any path that gets past those early returns ends in the shared
        /// oversize notice at the bottom, which only fires while ret is still true.
        /// </summary>
        private static bool checkDurchgangsloch(ref ErgebnisViewModel evm)
        {
            bool ret = true;


            double DurchgangslochAnbauteil = MainWindow.mainViewModel.DurchmesserRundloch;

            // When LanglochTbVisible is 0, the smaller of the round-hole diameter and the slot
            // length is used. Example: a round hole of 14 and a slot length of 12 give an
            // effective hole of 12. Otherwise the round-hole diameter alone counts.
            if (MainWindow.mainViewModel.LanglochTbVisible == 0)
            {
                DurchgangslochAnbauteil = Math.Min(MainWindow.mainViewModel.DurchmesserRundloch, MainWindow.mainViewModel.LaengeLangloch);
            }

            // A hole no larger than Av_dA_Anbauteil is a blocking error, but the method still
            // continues to the gap checks below. The message shows Av_df as its minimum value.
            if (DurchgangslochAnbauteil <= MainWindow.mainViewModel.SelectedAnchor.Av_dA_Anbauteil)
            {
                var av_df = MainWindow.mainViewModel.SelectedAnchor.Av_df.ToString();
                evm.MeldungenListe.Add(new Meldungen(30, "Das_Durchgangsloch_im_Anbauteil_ist_kleiner_oder_gleich_dem_Durchmesser_des_gewaehlten_Ankers!", "Mindestwert_mm::" + av_df, ""));

                ret = false;
            }
            else if (DurchgangslochAnbauteil < MainWindow.mainViewModel.SelectedAnchor.Av_df_dm && MainWindow.mainViewModel.InputViewModel.SelectedMontageart.Id == 0 && MainWindow.mainViewModel.InputViewModel.DfUserChecked)
            {
                // This reached only when the hole passed the first test, Montageart Id is 0 and
                // DfUserChecked is set. The level-1 notice leaves ret unchanged.
                var av_df_dm = MainWindow.mainViewModel.SelectedAnchor.Av_df_dm.ToString();
                evm.MeldungenListe.Add(new Meldungen(1, "Das_Durchgangsloch_im_Anbauteil_ist_kleiner_als_der_empfohlene_Wert_fuer_Durchsteckmontage.", "Mindestwert_mm::" + av_df_dm, ""));
            }
            // The gap between anchor and fixture is not marked as filled: the checks below reject
            // combinations that need a filled gap or a hole within the assessed diameter.
            if (!ivm.GapFilled)
            {
                if (MainWindow.mainViewModel.SelectedAnchor.Av_Montage != 1 && ivm.SelectedMontageart.Id == 0)
                {
                    // && binds tighter than ||, so this reads as Type_ChemicalAnchor || (AnkerID
                    // 91000 && AnkerdimensionID != 5). Any chemical anchor therefore triggers it,
                    // whatever its dimension.
                    if (MainWindow.mainViewModel.SelectedAnchor.Type_ChemicalAnchor || ivm.SelectedAnchorType.AnkerID == 91000 && ivm.SelectedAnchorDimension.AnkerdimensionID != 5)
                    {
                        evm.MeldungenListe.Add(new Meldungen(30, "Bei_Durchsteckmontage_muss_der_Ringspalt_im_Anbauteil_nach_dem_Setzen_vollstaendig_mit_Moertel_verfuellt_sein.", false, "", false, ""));
                        ret = false;
                        return ret;
                    }
                }
                // Applies only when the selected action (Einwirkung) has Id 1. The condition is
                // true if Av_dfSeis is set and the hole exceeds it, or if the hole exceeds Av_df.
                // The reported diameter is Av_dfSeis whenever that is positive, otherwise Av_df.
                if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 1)
                {
                    if (MainWindow.mainViewModel.SelectedAnchor.Av_dfSeis > 0 && MainWindow.mainViewModel.DurchmesserRundloch > MainWindow.mainViewModel.SelectedAnchor.Av_dfSeis || MainWindow.mainViewModel.DurchmesserRundloch > MainWindow.mainViewModel.SelectedAnchor.Av_df)
                    {
                        var durchgangsloch = mvm.SelectedAnchor.Av_df.ToString();
                        if (MainWindow.mainViewModel.SelectedAnchor.Av_dfSeis > 0)
                            durchgangsloch = mvm.SelectedAnchor.Av_dfSeis.ToString();

                        evm.MeldungenListe.Add(new Meldungen(30, "Der_gewaehlte_Durchmesser_df_des_Durchgangslochs_im_Anbauteil_entspricht_nicht_den_Vorgaben_in_der_Bewertung.",
                                                             "Durchgangsloch_laut_Bewertung::" + durchgangsloch,
                                                             "Der_Spalt_zwischen_Anker_und_Anbauteil_muß_mit_Moertel_ausreichender_Druckfestigkeit_oder_mit_anderen_geeigneten_Mitteln_beseitigt_werden."));
                        ret = false;
                        return ret;
                    }
                }
                // An oversized round hole only blocks here when a shear load is present. The
                // advice text depends on whether the anchor allows gap filling, and either way the
                // method returns false. Without shear load, control falls through to the level-1
                // notice at the end.
                if (MainWindow.mainViewModel.DurchmesserRundloch > MainWindow.mainViewModel.SelectedAnchor.Av_df)
                {
                    var durchgangsloch = mvm.SelectedAnchor.Av_df.ToString();

                    if (ivm.SelectedEinwirkungen.QuerlastVorhanden)
                    {
                        if (MainWindow.mainViewModel.SelectedAnchor.Property_gapFilling == false)
                        {
                            evm.MeldungenListe.Add(new Meldungen(30, "Der_gewaehlte_Durchmesser_df_des_Durchgangslochs_im_Anbauteil_entspricht_nicht_den_Vorgaben_in_der_Bewertung.",
                                                                 "Durchgangsloch_laut_Bewertung::" + durchgangsloch,
                                                                 "Ein_Nachweis_mit_Querlast_ist_nicht_moeglich."));
                        }
                        else
                        {
                            evm.MeldungenListe.Add(new Meldungen(30, "Der_gewaehlte_Durchmesser_df_des_Durchgangslochs_im_Anbauteil_entspricht_nicht_den_Vorgaben_in_der_Bewertung.",
                                                                 "Durchgangsloch_laut_Bewertung::" + durchgangsloch,
                                                                 "Der_Spalt_zwischen_Anker_und_Anbauteil_muß_mit_Moertel_ausreichender_Druckfestigkeit_oder_mit_anderen_geeigneten_Mitteln_beseitigt_werden."));
                        }
                        return false;
                    }

                }
            }
            else
            {
                // This is the gap-filled branch. It repeats the anchor condition of the unfilled
                // branch, but only when a slot is shown (LanglochTbVisible 0), gap filling is
                // checked and the slot gap is not filled. Here it sets ret false without
                // returning, so the gap-filling capability check below still runs.
                if (mvm.LanglochTbVisible == 0 && ivm.GapFilledChecked && !ivm.GapLLfilled && ivm.SelectedMontageart.Id == 0)
                {
                    if (MainWindow.mainViewModel.SelectedAnchor.Type_ChemicalAnchor || ivm.SelectedAnchorType.AnkerID == 91000 && ivm.SelectedAnchorDimension.AnkerdimensionID != 5)
                    {
                        evm.MeldungenListe.Add(new Meldungen(30, "Bei_Durchsteckmontage_muss_der_Ringspalt_im_Anbauteil_nach_dem_Setzen_vollstaendig_mit_Moertel_verfuellt_sein.", false, "", false, ""));
                        ret = false;


                    }
                }
                // Gap filling was requested, but the anchor's Property_gapFilling is false.
                if (!MainWindow.mainViewModel.SelectedAnchor.Property_gapFilling)
                {
                    evm.MeldungenListe.Add(new Meldungen(30, "Ringspaltverfuellung_bei_gewaehlten_Anker_nicht_moeglich.", false, "", false, ""));
                    ret = false;
                }
            }


            // The single & evaluates both operands, but for two bools it gives the same result as
            // &&. The notice is added only while ret is still true, so no earlier error is
            // repeated. It compares DurchmesserRundloch, not the effective hole computed above.
            if (MainWindow.mainViewModel.DurchmesserRundloch > MainWindow.mainViewModel.SelectedAnchor.Av_df & ret)
            {
                var durchgangsloch = mvm.SelectedAnchor.Av_df.ToString();
                evm.MeldungenListe.Add(new Meldungen(1, "Der_gewaehlte_Durchmesser_df_des_Durchgangslochs_im_Anbauteil_entspricht_nicht_den_Vorgaben_in_der_Bewertung.",
                                                         "Durchgangsloch_laut_Bewertung::" + durchgangsloch,
                                                         "Ein_Metallblech_welches_das_Loch_vollstaendig_abdeckt_und_mindestens_die_uebliche_Auflageflaeche_der_Uscheibe_auf_dem_Anbauteil_hat_soll_zusaetzlich_verwendet_werden…"));
            }


            return ret;
        }

        /// <summary>
        /// Checks the entered long-term and short-term temperatures against the selected anchor's
        /// upper limits and a fixed lower bound of -40. Any finding goes to MeldungenListeAbt.
        /// </summary>
        private static bool checkTempBereich()
        {
            bool ret = true;
            // The last element of Av_LTemp is the upper limit. Av_LTemp must not be empty, and
            // Av_KTemp must have at least as many entries, because the same index reads both.
            var count = mvm.SelectedAnchor.Av_LTemp.Count() - 1;

            // Example: if Av_LTemp is [24, 50], then count is 1 and the long-term limit is 50. A
            // long-term value of 60, or any value below -40, fails. The || operator
            // short-circuits, so the later terms are read only when the earlier ones pass.
            if (ivm.LangzeitText > MainWindow.mainViewModel.SelectedAnchor.Av_LTemp[count] ||
                ivm.KurzzeitText > MainWindow.mainViewModel.SelectedAnchor.Av_KTemp[count] ||
                ivm.LangzeitText < -40 ||
                ivm.KurzzeitText < -40)
            {
                // Chemical anchors get both the long-term and short-term ranges in the message.
                // Other anchors get a single range taken from Av_LTemp only, even when the
                // short-term value caused the failure.
                if (MainWindow.mainViewModel.SelectedAnchor.Type_ChemicalAnchor)
                {
                    var av_LTemp = MainWindow.mainViewModel.SelectedAnchor.Av_LTemp[count] + " °C";
                    var av_KTemp = MainWindow.mainViewModel.SelectedAnchor.Av_KTemp[count] + " °C";
                    MainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(30,
                        "Die_Temperaturen_liegen_außerhalb_des_zulaessigen_Temperaturbereichs_fuer_den_gewaehlten_Duebeltyp.",
                        "Langzeittemperatur_min_bis_max[1] -40 °C[/1][2] " + av_LTemp + @" [/2]",
                        "Kurzzeittemperatur_min_bis_max[1] -40 °C[/1][2] " + av_KTemp+ @" [/2]"
                        ));
                    ret = false;
                }
                else
                {
                    var av_tTemp = MainWindow.mainViewModel.SelectedAnchor.Av_LTemp[count] + " °C";
                    MainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(30,
                        "Die_Temperaturen_liegen_außerhalb_des_zulaessigen_Temperaturbereichs_fuer_den_gewaehlten_Duebeltyp.",
                        "Temperaturbereich_min_bis_max[1] -40 °C[/1][2] " + av_tTemp + @" [/2]",
                        ""
                        ));
                    ret = false;
                }
            }

            return ret;
        }


        /// <summary>
        /// Checks the chosen drilling type (Bohrertyp) against what the selected anchor supports.
        /// Findings go to MeldungenListeAbt. Each failing rule adds its own message, except the
        /// size rule, which is skipped once ret is already false.
        /// </summary>
        private static bool checkBohrverfahren()
        {
            bool ret = true;
            // Bohrertyp 1 fails when the anchor lacks Property_Diamantbohren. AnkerIDs 121000,
            // 122000 and 123000 get a different message text from all other anchors, but the
            // result is false in both cases.
            if (MainWindow.mainViewModel.Bohrertyp == 1 && MainWindow.mainViewModel.SelectedAnchor.Property_Diamantbohren == false)
            {
                if (ivm.SelectedAnchorType.AnkerID == 121000 || ivm.SelectedAnchorType.AnkerID == 122000 || ivm.SelectedAnchorType.AnkerID == 123000)
                {
                    MainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(30,
                        "Die_Verwendung_der_Duebel_in_diamantgebohrten_Loecher_ist_nur_in_ungerissenem_Beton_moeglich.",
                        "",
                        ""

                        ));
                }
                else
                {
                    MainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(30,
                    "Der_ausgewaehlte_Duebel_kann_nur_in_hammergebohrten_Bohrloechern_bemessen_werden.",
                    "In_diamantgebohrten_Bohrloechern_kann_das_Injektionssystem_VMZ_verwendet_werden.",
                    ""

                    ));
                }
                ret = false;
            }

            // Bohrertyp 2 fails when the anchor lacks Property_OhneReinigung.
            if (MainWindow.mainViewModel.Bohrertyp == 2 && MainWindow.mainViewModel.SelectedAnchor.Property_OhneReinigung == false)
            {
                MainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(30,
                    "Der_gewaehlte_Duebel_kann_nur_mit_dem_folgenden_Bohrverfahren_bemessen_werden",
                    "Bohren_mit_anschliessender_Reinigung_mit_Hammerbohrer_Druckluftbohrer_oder_Saugbohrer",
                    "Bohrverfahren_fuer_hoechste_Widerstaende_waehlen"
                    ));
                ret = false;
            }

            // AnkerIDs 91000 and 92000 with any Bohrertyp above 0 fail when AnkerdimensionID is 2
            // or less. The trailing && ret suppresses this message when an earlier drilling rule
            // has already failed.
            if ((ivm.SelectedAnchorType.AnkerID == 91000 ||
                 ivm.SelectedAnchorType.AnkerID == 92000) &&
                 MainWindow.mainViewModel.Bohrertyp > 0 &&
                 !(ivm.SelectedAnchorDimension.AnkerdimensionID > 2) && ret)
            {
                MainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(30,
                    "Die_ausgewaehlte_Duebelgroeße_kann_mit_dem_ausgewaehlten_Bohrverfahren_nicht_bemessen_werden.",
                    false,
                    "",
                    false,
                    ""
                    ));
                ret = false;
            }
            if (ivm.SelectedAnchorType.AnkerID == 101000 ||
                ivm.SelectedAnchorType.AnkerID == 102000 ||
                ivm.SelectedAnchorType.AnkerID == 103000)
            {
                // For AnkerIDs 101000 to 103000, the combination of Bohrertyp 2 and Bohrlochart Id
                // 2 is rejected. This runs regardless of the earlier results.
                if (MainWindow.mainViewModel.Bohrertyp == 2 && ivm.SelectedBohrlochart.Id == 2)
                {
                    MainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(30,
                       "Die_Kombination_Saugbohrer_ohne_Reinigung_und_wassergefuelltes_Bohrloch_ist_bei_dem_gewaehlten_Anker_nicht_moeglich.",
                       true,
                       "Das_mit_einem_Saugbohrer_erstellte_Bohrloch_ist_vor_einlaufendem_Wasser_zu_schuetzen...",
                       false,
                       ""
                       ));
                    ret = false;
                }
            }

            return ret;
        }

        /// <summary>
        /// Fails only when the 100-year option is checked and the anchor lacks Property_100Jahre.
        /// Otherwise the result is true.
        /// </summary>
        private static bool checkNutzungsdauer()
        {
            bool ret = true;
            if (ivm.Jahre100ButtonChecked)
            {
                if (MainWindow.mainViewModel.SelectedAnchor.Property_100Jahre == false)
                {
                    MainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(30,
                        "Der_ausgewaehlte_Duebel_kann_bei_einer_geplanten_Nutzungsdauer_von_100_Jahren_nicht_verwendet_werden.",
                        "Eine_geplante_Nutzungsdauer_von_100_Jahren_ist_nur_mit_den_entsprechend_gekennzeichneten_Produkten_moeglich.",
                        ""
                        ));
                    ret = false;
                }
            }
            return ret;
        }

        /// <summary>
        /// Fails only when Bemessungsverfahren Id is 0 and StdAnkergruppe is false.
        /// </summary>
        private static bool checkAnkeranordnung()
        {
            bool ret = true;

            if (ivm.SelectedBemessungsverfahren.Id == 0)
            {
                if (!MainWindow.mainViewModel.StdAnkergruppe)
                {
                    MainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(30,
                        "Die_gewaehlte_Ankeranordnung_ist_nicht_durch_die_EN1992-4_2018_abgedeckt.",
                        "Die_Bemessung_nach_EN_1992-4_Fachpublikationen_bietet_eine_ingenieursmaeßige_Loesung.",
                        ""
                        ));
                    ret = false;
                }
            }
            return ret;
        }

        /// <summary>
        /// Checks the fixture thickness DimtText against the anchor's minimum thicknesses, and the
        /// ring-plate diameters. Findings go to MeldungenListeAbt. A failing thickness also
        /// highlights the DimtText field.
        /// </summary>
        private static bool checkAnbauteil()
        {
            bool ret = true;
            // A positive Av_tfixminred takes priority. Below it is a hard error regardless of
            // load. Between it and Av_tfixmin, only a shear load matters.
            if (mvm.SelectedAnchor.Av_tfixminred > 0)
            {
                if (ivm.DimtText < mvm.SelectedAnchor.Av_tfixminred)
                {
                    var av_tfixminred = MainWindow.mainViewModel.SelectedAnchor.Av_tfixminred.ToString();
                    MainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("DimtText");
                    MainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(20,
                        "Die_minimale_Anbauteildicke_ist_unterschritten!",
                        "Mindestwert_mm::" + av_tfixminred,
                        ""
                        ));
                    ret = false;
                }
                else if (ivm.DimtText < mvm.SelectedAnchor.Av_tfixmin && ivm.SelectedEinwirkungen.QuerlastVorhanden)
                {
                    var av_tfixmin = MainWindow.mainViewModel.SelectedAnchor.Av_tfixmin.ToString();
                    // Example: with tfixminred 5, tfixmin 10, a thickness of 7 and a shear load,
                    // AnkerIDs 41000 to 43000 get a level-1 notice and ret stays true. For any
                    // other anchor, this band adds nothing.
                    if (ivm.SelectedAnchorType.AnkerID == 41000 || ivm.SelectedAnchorType.AnkerID == 42000 || ivm.SelectedAnchorType.AnkerID == 43000)
                    {
                        MainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(1,
                            "Die_minimale_Anbauteildicke_ist_unterschritten!",
                            "Mindestwert_mm::" + av_tfixmin,
                            "Die_Anbauteildicke_kann_bis_zum_Wert_der_Vorsteckmontage_reduziert_werden_wenn_die_Querlast_mit_Hebelarm_bemessen_wird."));
                    }
                }
            }
            else if (mvm.SelectedAnchor.Av_tfixmin > 0)
            {
                // This rule is reached only when Av_tfixminred is not positive. Under Av_tfixmin
                // it fails only if a shear load is present.
                if (ivm.DimtText < mvm.SelectedAnchor.Av_tfixmin && ivm.SelectedEinwirkungen.QuerlastVorhanden)
                {
                    var av_tfixmin = MainWindow.mainViewModel.SelectedAnchor.Av_tfixmin.ToString();
                    MainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("DimtText");
                    MainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(20,
                        "Die_minimale_Anbauteildicke_ist_unterschritten!",
                        "Mindestwert_mm::" + av_tfixmin,
                        ""
                        ));
                    ret = false;
                }
            }
            // For plate Id 60000, DimxText must strictly exceed DimyText. Equal values also fail.
            if (ivm.SelectedAnkerPlatte.Id == 60000 && ivm.DimxText <= ivm.DimyText)
            {
                MainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(30,
                        "Der_Innendurchmesser_darf_nicht_groesser_oder_gleich_dem_Aussendurchmesser_sein!",
                        "",
                        ""
                        ));
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Checks the user-entered profile dimensions (web thickness, flange thickness, width and
        /// height) for the selected Profilreihe. Every finding is a level-20 message in
        /// MeldungenListeAbt and sets ret false.
        /// </summary>
        private static bool checkProfil()
        {
            bool ret = true;

            // Profilreihe 1000, or profiles not entered by the user, are not checked.
            if (ivm.SelectedProfilreihe.Id == 1000)
            {
                return ret;
            }
            if (ivm.ProfilUserChecked == false)
            {
                return ret;
            }

            // For series 17000 and 18000, the web thickness must be below half the width. Example:
            // a width of 100 with a thickness of 50 fails because 50 >= 50.
            if (ivm.SelectedProfilreihe.Id == 17000 || ivm.SelectedProfilreihe.Id == 18000)
            {
                //Stegbreitenkontrolle
                if (ivm.UserProfilStegdicke >= ivm.UserProfilbreite / 2)
                {
                    MainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(20,
                        "Stegbreite_kontrollieren!",
                        "",
                        ""
                        ));
                    ret = false;
                }
                // The zero test is independent of the half-width test, so a series can get the
                // same message twice.
                if (ivm.UserProfilStegdicke.Equals(0))
                {
                    MainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(20,
                        "Stegbreite_kontrollieren!",
                        "",
                        ""
                        ));
                    ret = false;
                }
            }
            else if (ivm.SelectedProfilreihe.Id == 19000)
            {
                //Stegbreitenkontrolle
                if (ivm.UserProfilStegdicke >= ivm.UserProfilbreite / 2 || ivm.UserProfilStegdicke >= ivm.UserProfilhoehe / 2)
                {
                    MainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(20,
                        "Stegbreite_kontrollieren!",
                        "",
                        ""
                        ));
                    ret = false;
                }
                // Series 19000 compares the web thickness against both half the width and half the
                // height, and also rejects a thickness of zero.
                if (ivm.UserProfilStegdicke.Equals(0))
                {
                    MainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(20,
                        "Stegbreite_kontrollieren!",
                        "",
                        ""
                        ));
                    ret = false;
                }
            }

            else
            {
                //Stegbreitenkontrolle
                if (ivm.UserProfilStegdicke >= ivm.UserProfilbreite || ivm.UserProfilStegdicke >= ivm.UserProfilhoehe)
                {
                    // For all other series, web and flange thickness must each be below both the
                    // full width and the full height.
                    MainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(20,
                        "Stegbreite_kontrollieren!",
                        "",
                        ""
                        ));
                    ret = false;
                }

                //Flanschbreitenkontrolle
                if (ivm.UserProfilFlanschdicke >= ivm.UserProfilbreite || ivm.UserProfilFlanschdicke >= ivm.UserProfilhoehe)
                {
                    MainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(20,
                        "Flanschdicke_kontrollieren!",
                        "",
                        ""
                        ));
                    ret = false;
                }
                // A zero web thickness is accepted only for series 14000 to 16000, inclusive.
                if (ivm.UserProfilStegdicke.Equals(0) && (ivm.SelectedProfilreihe.Id < 14000 || ivm.SelectedProfilreihe.Id > 16000))
                {
                    MainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(20,
                        "Stegbreite_kontrollieren!",
                        "",
                        ""
                        ));
                    ret = false;
                }
                // A zero flange thickness is rejected only for series below 12000.
                if (ivm.SelectedProfilreihe.Id < 12000)
                {
                    if (ivm.UserProfilFlanschdicke.Equals(0))
                    {
                        MainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(20,
                            "Flanschdicke_kontrollieren!",
                            "",
                            ""
                            ));
                        ret = false;
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Checks whether the fixture can carry the given actions. It covers metal for Einwirkung
        /// Id 1, full bearing of plate 60000 near an edge, and moments without an anchor plate.
        /// Findings go to evm.MeldungenListe, and each one sets ret false.
        /// </summary>
        private static bool checkAnbauteil(ref ErgebnisViewModel evm)
        {
            bool ret = true;

            if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 1)
            {
                if (ivm.NichtmetallChecked)
                {
                    evm.MeldungenListe.Add(new Meldungen(30, "Fuer_Befestigungen_mit_seismischer_Beanspruchung_ist_ein_Anbauteil_aus_Metall_erforderlich.",
                                                                false,
                                                                "",
                                                                false,
                                                                ""
                                                                ));
                    ret = false;
                }
            }

            // Applies to plate 60000 when AbstandsmontageSelectedItem.ID is 1 or less. The edges
            // are tried in the order left, right, top, bottom. Only the first edge that is checked
            // and has its Rand_l value greater than its RandC value is evaluated, so at most one
            // message is added.
            if (ivm.SelectedAnkerPlatte.Id == 60000 && ivm.AbstandsmontageSelectedItem.ID <= 1)
            {
                // Left and right edges fail on any MxdSP. Left fails on a negative MydSP, right on
                // a positive one. The top and bottom edges mirror this, with the two moments
                // swapped.
                if (ivm.RandLinksChecked && ivm.Rand_lxNegText > ivm.RandCxMinusText)
                {
                    if (ivm.SelectedEinwirkungen.MxdSP != 0 || ivm.SelectedEinwirkungen.MydSP < 0)
                    {
                        evm.MeldungenListe.Add(new Meldungen(30, "Das_Anbauteil_liegt_nicht_vollflaechig_auf_dem_Untergrund_auf!", "", ""));
                        ret = false;
                    }
                }
                else if (ivm.RandRechtsChecked && ivm.Rand_lxPosText > ivm.RandCxPlusText)
                {
                    if (ivm.SelectedEinwirkungen.MxdSP != 0 || ivm.SelectedEinwirkungen.MydSP > 0)
                    {
                        evm.MeldungenListe.Add(new Meldungen(30, "Das_Anbauteil_liegt_nicht_vollflaechig_auf_dem_Untergrund_auf!", "", ""));
                        ret = false;
                    }
                }
                else if (ivm.RandObenChecked && ivm.Rand_lyPosText > ivm.RandCyPlusText)
                {
                    if (ivm.SelectedEinwirkungen.MydSP != 0 || ivm.SelectedEinwirkungen.MxdSP < 0)
                    {
                        evm.MeldungenListe.Add(new Meldungen(30, "Das_Anbauteil_liegt_nicht_vollflaechig_auf_dem_Untergrund_auf!", "", ""));
                        ret = false;
                    }
                }
                else if (ivm.RandUntenChecked && ivm.Rand_lyNegText > ivm.RandCyMinusText)
                {
                    if (ivm.SelectedEinwirkungen.MydSP != 0 || ivm.SelectedEinwirkungen.MxdSP > 0)
                    {
                        evm.MeldungenListe.Add(new Meldungen(30, "Das_Anbauteil_liegt_nicht_vollflaechig_auf_dem_Untergrund_auf!", "", ""));
                        ret = false;
                    }
                }
            }

            // Plate 30000 fails on any nonzero moment about either axis.
            if (ivm.SelectedAnkerPlatte.Id == 30000)
            {
                if (ivm.SelectedEinwirkungen.MydSP != 0 || ivm.SelectedEinwirkungen.MxdSP != 0)
                {
                    evm.MeldungenListe.Add(new Meldungen(30, "Fuer_die_Uebertragung_von_Biegemomenten_ist_eine_Ankerplatte_erforderlich.", "", ""));
                    ret = false;
                }
            }
            return ret;
        }


        /// <summary>
        /// Rebuilds each anchor's distance lists from its position, then checks every pair of
        /// anchors against the minimum spacing. It highlights the spacing input fields between the
        /// two anchors. Level-30 findings go to MeldungenListeAbt. Level-10 findings go to both
        /// MeldungenListeAbt and FehlerListe and leave ret true.
        /// </summary>
        private static bool checkMindestAchsabstand()
        {
            bool ret = true;
            string Achsabstand = "";

            // The second threshold equals Av_smin unless AppStatics.intern is set, in which case
            // it becomes Av_d0. Without intern, every spacing below Av_smin is therefore level 30.
            double Achsabstand_erf_mm_standard = mvm.SelectedAnchor.Av_smin;
            double Achsabstand_erf_mm_nichtstandard = Achsabstand_erf_mm_standard;
            if (AppStatics.intern)
            {
                Achsabstand_erf_mm_nichtstandard = mvm.SelectedAnchor.Av_d0;
            }


            // After this loop, every anchor holds one entry per anchor in Achsabstaende, where
            // entry j is the distance to anchor j and its own entry is 0. The four ReqAchsRand
            // lists are reset to zeros of the same length. The pair loop below indexes
            // Achsabstaende[j], which relies on this.
            for (int i = 0; i < mvm.DuebelListe.Count; i++)
            {
                mvm.DuebelListe[i].Achsabstaende.Clear();
                mvm.DuebelListe[i].ReqAchsRandrechts.Clear();
                mvm.DuebelListe[i].ReqAchsRandoben.Clear();
                mvm.DuebelListe[i].ReqAchsRandlinks.Clear();
                mvm.DuebelListe[i].ReqAchsRandunten.Clear();


                for (int j = 0; j < mvm.DuebelListe.Count; j++)
                {
                    double ax = mvm.DuebelListe[i].MyPosition.X;
                    double az = mvm.DuebelListe[i].MyPosition.Z;

                    double bx = mvm.DuebelListe[j].MyPosition.X;
                    double bz = mvm.DuebelListe[j].MyPosition.Z;

                    // The distance is Euclidean in the X–Z plane, and Y is ignored. Example:
                    // positions (0, 0) and (30, 40) give 50.
                    double ab = Math.Sqrt(Math.Pow(bz - az, 2) + Math.Pow(bx - ax, 2));
                    mvm.DuebelListe[i].Achsabstaende.Add(ab);

                    mvm.DuebelListe[i].ReqAchsRandlinks.Add(0);
                    mvm.DuebelListe[i].ReqAchsRandrechts.Add(0);
                    mvm.DuebelListe[i].ReqAchsRandoben.Add(0);
                    mvm.DuebelListe[i].ReqAchsRandunten.Add(0);
                }
            }

            for (int i = 0; i < mvm.DuebelListe.Count; i++)
            {
                // Starting j at i + 1 checks each unordered pair once and skips the zero
                // self-distance.
                for (int j = i + 1; j < mvm.DuebelListe.Count; j++) //Achsabstand überprüfen
                {
                    if (mvm.DuebelListe[i].Achsabstaende[j] < Achsabstand_erf_mm_standard)
                    {
                        mvm.StatusAchsabstand = 2;
                        Achsabstand = mvm.DuebelListe[i].DuebelNummer.ToString() + ", " + mvm.DuebelListe[j].DuebelNummer.ToString();
                        // Example: with intern set, smin 60 and d0 12, a spacing of 50 falls
                        // between the two thresholds, so it is level 10 and ret stays true. Any
                        // level-30 message still reports Av_smin as the minimum.
                        if (mvm.DuebelListe[i].Achsabstaende[j] < Achsabstand_erf_mm_nichtstandard)
                        {
                            MainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(30,
                                "Anker_Nr_ph::" + Achsabstand.ToString(),
                                "Achsabstand_zu_klein!",
                                "Mindestwert_mm::" + Achsabstand_erf_mm_standard.ToString()));
                            ret = false;
                        }
                        else
                        {
                            MainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(10,
                                "Anker_Nr_ph::" + Achsabstand.ToString(),
                                "Achsabstand_zu_klein!",
                                "Mindestwert_mm::" + Achsabstand_erf_mm_standard.ToString()));
                            MainWindow.mainViewModel.FehlerListe.Add(new Meldungen(10,
                                "Anker_Nr_ph::" + Achsabstand.ToString(),
                                false,
                                "Achsabstand_zu_klein!",
                                false,
                                "Mindestwert_mm::" + Achsabstand_erf_mm_standard.ToString()));
                        }
                        // Loecher is indexed with the same i and j as DuebelListe, so it needs at
                        // least as many entries, in the same order.
                        int Index_Dx = ivm.SelectedAnkerGruppe.Loecher[i].AchsX;
                        int Index_Dx2 = ivm.SelectedAnkerGruppe.Loecher[j].AchsX;
                        int Index_Dy = ivm.SelectedAnkerGruppe.Loecher[i].AchsY;
                        int Index_Dy2 = ivm.SelectedAnkerGruppe.Loecher[j].AchsY;

                        // When RundeAnkergruppeVisible is 0, only DurchmesserText is highlighted.
                        // Otherwise the grid-spacing fields between the two anchors are
                        // highlighted.
                        if (mvm.RundeAnkergruppeVisible == 0)
                        {
                            MainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("DurchmesserText");
                        }
                        else
                        {
                            // Example: AchsX values of 0 and 2 highlight Text_achs_sx1 and
                            // Text_achs_sx2. Equal indices add nothing. The same field can be
                            // added again for other pairs.
                            for (int c = Math.Min(Index_Dx, Index_Dx2); c < Math.Max(Index_Dx, Index_Dx2); c++)
                            {
                                MainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("Text_achs_sx" + (c + 1));
                            }
                            for (int c = Math.Min(Index_Dy, Index_Dy2); c < Math.Max(Index_Dy, Index_Dy2); c++)
                            {
                                MainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("Text_achs_sy" + (c + 1));
                            }
                        }
                    }
                }
            }


            return ret;
        }

        /// <summary>
        /// Rebuilds the per-anchor distance lists exactly as checkMindestAchsabstand does. The
        /// checks themselves, however, run on the entered spacing arrays ivm.Achsabstaende_sx and
        /// ivm.Achsabstaende_sy. Each direction produces at most one summary message.
        /// </summary>
        private static bool checkMindestAchsabstand_std()
        {
            bool ret = true;
            double Achsabstand_erf_mm_standard = MainWindow.mainViewModel.SelectedAnchor.Av_smin;
            double Achsabstand_erf_mm_nichtstandard = Achsabstand_erf_mm_standard;
            if (AppStatics.intern)
            {
                Achsabstand_erf_mm_nichtstandard = mvm.SelectedAnchor.Av_d0;
            }

            for (int i = 0; i < mvm.DuebelListe.Count; i++)
            {
                mvm.DuebelListe[i].Achsabstaende.Clear();
                mvm.DuebelListe[i].ReqAchsRandrechts.Clear();
                mvm.DuebelListe[i].ReqAchsRandoben.Clear();
                mvm.DuebelListe[i].ReqAchsRandlinks.Clear();
                mvm.DuebelListe[i].ReqAchsRandunten.Clear();


                for (int j = 0; j < mvm.DuebelListe.Count; j++)
                {


                    double ax = mvm.DuebelListe[i].MyPosition.X;
                    double az = mvm.DuebelListe[i].MyPosition.Z;
                    double bx = mvm.DuebelListe[j].MyPosition.X;
                    double bz = mvm.DuebelListe[j].MyPosition.Z;


                    double ab = Math.Sqrt(Math.Pow(bz - az, 2) + Math.Pow(bx - ax, 2));
                    mvm.DuebelListe[i].Achsabstaende.Add(ab);
                    mvm.DuebelListe[i].ReqAchsRandlinks.Add(0);
                    mvm.DuebelListe[i].ReqAchsRandrechts.Add(0);
                    mvm.DuebelListe[i].ReqAchsRandoben.Add(0);
                    mvm.DuebelListe[i].ReqAchsRandunten.Add(0);

                }
            }
            // Meldung1 and Meldung2 hold the worst level found in the x and y direction. They stay
            // 0 when no spacing is too small.
            int Meldung1 = 0;
            int Meldung2 = 0;

            // Entry 0 is never checked. Entry i maps to the field Text_achs_sx plus i, which
            // matches the c + 1 field numbering used by checkMindestAchsabstand.
            for (int i = 1; i < ivm.Achsabstaende_sx.Count(); i++)
            {
                if (ivm.Achsabstaende_sx[i] < Achsabstand_erf_mm_standard)
                {
                    mvm.StatusAchsabstand = 2;
                    if (ivm.Achsabstaende_sx[i] < Achsabstand_erf_mm_nichtstandard)
                    {
                        ret = false;
                        Meldung1 = 30;
                    }
                    else
                    {
                        // Math.Max keeps an earlier 30 from being lowered to 10. Example: with
                        // smin 60 and d0 45 under intern, spacings of 50 and 40 highlight both
                        // fields and end with a level of 30.
                        Meldung1 = Math.Max(Meldung1, 10);
                    }
                    MainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("Text_achs_sx" + i);
                }
            }
            for (int i = 1; i < ivm.Achsabstaende_sy.Count(); i++)
            {
                if (ivm.Achsabstaende_sy[i] < Achsabstand_erf_mm_standard)
                {
                    mvm.StatusAchsabstand = 2;
                    if (ivm.Achsabstaende_sy[i] < Achsabstand_erf_mm_nichtstandard)
                    {
                        Meldung2 = 30;
                        ret = false;
                    }
                    else
                    {
                        Meldung2 = Math.Max(Meldung2, 10);
                    }
                    MainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("Text_achs_sy" + i);
                }
            }
            // A level of 30 adds one blocking message to MeldungenListeAbt. A level of 10 adds the
            // message to both MeldungenListeAbt and FehlerListe. A level of 0 adds nothing.
            if (Meldung1 == 30)
            {
                MainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(30,
                "xRicht",
                "Achsabstand_zu_klein!",
                "Mindestwert_mm::" + Achsabstand_erf_mm_standard.ToString()));
            }
            else if (Meldung1 == 10)
            {
                MainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(10,
                "xRicht",
                "Achsabstand_zu_klein!",
                "Mindestwert_mm::" + Achsabstand_erf_mm_standard.ToString()));
                MainWindow.mainViewModel.FehlerListe.Add(new Meldungen(10,
               "xRicht",
               false,
               "Achsabstand_zu_klein!",
               false,
               "Mindestwert_mm::" + Achsabstand_erf_mm_standard.ToString()));
            }
            if (Meldung2 == 30)
            {
                MainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(30,
               "yRicht",
               "Achsabstand_zu_klein!",
               "Mindestwert_mm::" + Achsabstand_erf_mm_standard.ToString()));
            }
            else if (Meldung2 == 10)
            {
                MainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(10,
               "yRicht",
               "Achsabstand_zu_klein!",
               "Mindestwert_mm::" + Achsabstand_erf_mm_standard.ToString()));
                MainWindow.mainViewModel.FehlerListe.Add(new Meldungen(10,
              "yRicht",
              false,
              "Achsabstand_zu_klein!",
              false,
              "Mindestwert_mm::" + Achsabstand_erf_mm_standard.ToString()));
            }


            return ret;
        }
    }
}
