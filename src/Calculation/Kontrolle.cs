/*
 * Checks an anchor-design input and decides whether the design may proceed, in two steps: whether
 * dowel forces may be computed at all, and whether the selected load case may be designed.
 * checkAll runs the model-wide checks, collecting messages in MeldungenListeAbt. It combines their
 * results into a local statusBerechnung and the static boolKraefteRechnen, which checkLoad also
 * resets and returns. When forces are allowed, checkAll hands over to EingabeActionLast; otherwise
 * it zeroes the forces and marks every load case as not designed. The
 * setHint/setMindestPlattenlaenge routines build minimum-value tooltip strings and red-mark inputs
 * below the derived limits, and two helpers test whether tension varies linearly along collinear
 * dowels.
 */
using AnchorDesign.Actions;
using AnchorDesign.Backend;
using AnchorDesign.View;
using AnchorDesign.View.ViewModels;
using System;
using System.Linq;
using System.Management.Instrumentation;
using System.Windows;
using System.Windows.Media.Media3D;

namespace AnchorDesign.Calculation
{
    public abstract partial class Kontrolle
    {
        /// <summary>
        /// Runs one full validation pass. A failing check clears statusBerechnung but never stops
        /// the sequence, so a single pass reports every problem at once. Only the missing-anchor
        /// case, the missing-material case and an exception also block the force calculation.
        /// </summary>
        public static void checkAll(String parameter = "")
        {
            bool statusBerechnung = true;
            // boolKraefteRechnen is a static field shared with checkLoad, so every pass must reset
            // it to true before any check can clear it.
            boolKraefteRechnen = true;
            MainWindow.mainViewModel.ListeRotMarkierteTextfelder.Clear();
            // Status values are reset to 1 on every pass so that values left from an earlier pass
            // do not carry over into this one.
            mvm.StatusRandabstand = 1;
            mvm.StatusRandabstandBrand = 1;
            mvm.StatusAchsabstand = 1;
            mvm.StatusBauteildicke = 1;
            mvm.StatusAnkerplatte = 1;
            try
            {
                // Messages are gathered in MeldungenListeAbt and copied to MeldungenListe only at
                // the end, so the shown list changes once per pass.
                MainWindow.mainViewModel.FehlerListe.Clear();
                MainWindow.mainViewModel.MeldungenListeAbt.Clear();
                ivm.SelectedEinwirkungen.StatusLF = 0;
                // Without an anchor type or a material, the remaining checks are skipped entirely
                // and forces are not computed; only the message is shown.
                if (MainWindow.mainViewModel.InputViewModel.AnkerListe.Count == 0)
                {
                    MainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(30, "Es_wurde_kein_Ankertyp_ausgewaehlt."));
                    statusBerechnung = false;
                    boolKraefteRechnen = false;
                }
                else if (ivm.SelectedAnchorMaterial == null)
                {
                    MainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(30, "Der_gewaehlte_Werkstoff_ist_bei_diesem_Anker_nicht_verfuegbar."));
                    statusBerechnung = false;
                    boolKraefteRechnen = false;
                }
                else
                {
                    // A stopped automatic calculation blocks the design of the case but not the
                    // force calculation, because boolKraefteRechnen stays true here.
                    if (!MainWindow.mainViewModel.AutoCalcChecked)
                    {
                        MainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(30, "Die_automatische_Berechnung_ist_gestoppt.", "Bitte_erst_aktivieren."));
                        statusBerechnung = false;
                    }
                    if (!checkAnkeranordnung())
                    {
                        statusBerechnung = false;
                    }
                    if (!checkUntergrund())
                    {
                        statusBerechnung = false;
                    }
                    if (!checkMontagetyp())
                    {
                        statusBerechnung = false;
                    }
                    if (!checkBohrlochart())
                    {
                        statusBerechnung = false;
                    }
                    // Its result is not used: checkVerankerungstiefe only adds an information
                    // message and cannot fail the pass.
                    checkVerankerungstiefe();
                    if (!checkBauteildicke())
                    {
                        statusBerechnung = false;
                    }
                    if (!checkAnbauteil())
                    {
                        statusBerechnung = false;
                    }
                    if (!checkProfil())
                    {
                        statusBerechnung = false;
                    }
                    if (!checkTempBereich())
                    {
                        statusBerechnung = false;
                    }
                    if (!checkBohrverfahren())
                    {
                        statusBerechnung = false;
                    }
                    if (!checkNutzungsdauer())
                    {
                        statusBerechnung = false;
                    }

                    // boolAbst collects the basic spacing and edge-distance checks separately,
                    // because the anchor-specific checks below depend on them passing.
                    bool boolAbst = true;
                    // sammlung is emptied before the spacing checks of this pass run.
                    sammlung.Clear();

                    // Standard anchor groups use their own minimum-spacing rule; freely arranged
                    // groups use the general one.
                    if (mvm.StdAnkergruppe)
                    {
                        if (!checkMindestAchsabstand_std())
                        {
                            boolAbst = false;
                        }
                    }
                    else
                    {
                        if (!checkMindestAchsabstand())
                        {
                            boolAbst = false;
                        }
                    }

                    if (!checkMindestRandabstand())
                    {
                        boolAbst = false;
                    }

                    // For TypeCalc_RandAchs 1 or 2, the interdependent spacing-from-edge and
                    // edge-from-spacing checks run only when the basic distances passed. Types 1
                    // and 2 call them in opposite order, and both call getMeldungen whether or not
                    // the checks ran.
                    if (MainWindow.mainViewModel.SelectedAnchor.TypeCalc_RandAchs == 1)
                    {
                        if (boolAbst)
                        {
                            if (!checkAchs_fuerRand()) statusBerechnung = false;
                            if (!checkRand_fuerAchs()) statusBerechnung = false;
                        }
                        else
                        { statusBerechnung = false; }
                        getMeldungen();
                    }
                    else if (MainWindow.mainViewModel.SelectedAnchor.TypeCalc_RandAchs == 2)
                    {
                        if (boolAbst)
                        {
                            if (!checkRand_fuerAchs_BZ3()) statusBerechnung = false;
                            if (!checkAchs_fuerRand_BZ3()) statusBerechnung = false;
                        }
                        else
                        { statusBerechnung = false; }
                        getMeldungen();
                    }
                    else
                    {
                        // For any other calculation type, boolAbst is folded straight into the
                        // status; an earlier failure is never turned back to true.
                        if (statusBerechnung) statusBerechnung = boolAbst;
                    }

                    if (!checkLoecherAnkerplatte())
                    {
                        statusBerechnung = false;
                    }
                    if (!checkProfilAnkerplatte())
                    {
                        statusBerechnung = false;
                    }
                    // The "Warnung" pass of checkLoecherProfil runs only when the "Fehler" pass
                    // succeeded. A failing "Fehler" pass therefore suppresses the second check,
                    // while either failure fails the case.
                    if (checkLoecherProfil("Fehler"))
                    {
                        if (!checkLoecherProfil("Warnung"))
                        {
                            statusBerechnung = false;
                        }
                    }
                    else
                    {
                        statusBerechnung = false;
                    }
                    if (!checkAbstandsmontage())
                    {
                        statusBerechnung = false;
                    }
                }

                // This copy is skipped when an exception is thrown, so MeldungenListe then keeps
                // the messages of the previous pass.
                MainWindow.mainViewModel.MeldungenListe.Clear();
                for (int i = 0; i < MainWindow.mainViewModel.MeldungenListeAbt.Count(); i++)
                {
                    MainWindow.mainViewModel.MeldungenListe.Add(MainWindow.mainViewModel.MeldungenListeAbt[i]);
                }
            }
            catch (Exception e)
            {
                // Any exception in the checks fails both the design and the force calculation
                // instead of propagating to the caller.
                Console.WriteLine(e);
                statusBerechnung = false;
                boolKraefteRechnen = false;
            }

            // When forces may not be computed, the dowel forces of the selected load case and its
            // user loads are set to zero, so no stale forces remain visible or feed later steps.
            if (!boolKraefteRechnen)
            {
                statusBerechnung = false;
                for (int jj = 0; jj < mvm.DuebelListe.Count; jj++)
                {
                    MainWindow.mainViewModel.DuebelListe.ElementAt(jj).GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id).Nzd = 0;
                    MainWindow.mainViewModel.DuebelListe.ElementAt(jj).GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id).Vxd = 0;
                    MainWindow.mainViewModel.DuebelListe.ElementAt(jj).GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id).Vyd = 0;
                    MainWindow.mainViewModel.DuebelListe.ElementAt(jj).GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id).Vresd = 0;
                    ivm.SelectedEinwirkungen.UserZuglast = 0;
                    ivm.SelectedEinwirkungen.UserDrucklast = 0;
                    ivm.SelectedEinwirkungen.UserZx = 0;
                    ivm.SelectedEinwirkungen.UserZy = 0;
                    ivm.SelectedEinwirkungen.UserDx = 0;
                    ivm.SelectedEinwirkungen.UserDy = 0;
                }
            }
            // The status is written to the selected load case before the tooltips are built and
            // before EingabeActionLast runs.
            ivm.SelectedEinwirkungen.StatusBerechnung = statusBerechnung;
            // The tooltips and red marks are rebuilt on every pass, including a failed one.
            setHintMindestabstaende();
            if (boolKraefteRechnen)
            {
                // The visibility is read after Execute returns, so it reflects the status as
                // EingabeActionLast leaves it rather than the value set just above.
                new EingabeActionLast().Execute("Kontrolle");
                // the rows only for a designed case (EingabeActionLast clears StatusBerechnung of a case it could not design)
                MainWindow.mainViewModel.ErgebnisseVisible = ivm.SelectedEinwirkungen.StatusBerechnung ? Visibility.Visible : Visibility.Collapsed;
                MainWindow.mainViewModel.ErgebnisseNotVisible = ivm.SelectedEinwirkungen.StatusBerechnung ? Visibility.Collapsed : Visibility.Visible;
            }
            else
            {
                // Without usable forces, the results are hidden for every load case, not only the
                // selected one.
                MainWindow.mainViewModel.ErgebnisseVisible = Visibility.Collapsed;
                MainWindow.mainViewModel.ErgebnisseNotVisible = Visibility.Visible;
                // A missing Ergebnis is created first, so the reset below can write StatusMax and
                // StatusMaxText on every case. statusBerechnung is always false at this point.
                for (int jj = 0; jj < ivm.EinwirkungenListe.Count(); jj++)
                {
                    if (ivm.EinwirkungenListe[jj].Ergebnis == null)
                    {
                        ivm.EinwirkungenListe[jj].Ergebnis = new ErgebnisViewModel();
                    }
                    ivm.EinwirkungenListe[jj].StatusBerechnung = statusBerechnung;
                    ivm.EinwirkungenListe[jj].Ergebnis.StatusMax = 0;
                    ivm.EinwirkungenListe[jj].Ergebnis.StatusMaxText = "-";
                }
                // Flipping NeuZeichnen rather than assigning a fixed value guarantees the property
                // changes, whatever it held before.
                MainWindow.mainViewModel.NeuZeichnen = !MainWindow.mainViewModel.NeuZeichnen;
            }
        }

        /// <summary>
        /// Adds an information-only message (level 1) when the anchor has Property_Kap73 and the
        /// design method Id is below 2. It returns nothing, so it never affects the status.
        /// </summary>
        public static void checkVerankerungstiefe()
        {
            if (mvm.SelectedAnchor.Property_Kap73 && ivm.SelectedBemessungsverfahren.Id < 2)
            {
                MainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(1, "Befestigungen_mit_Verankerungstiefen_hef40mm_sind_auf_die_Verwendung_statisch_unbestimmter_Bauteile_unter_Innenraumbedingungen_beschraenkt.", true, "Die_Lastuebertragung_im_Falle_des_Ausfalls_auf_andere_Befestigungsmittel_muss_bei_der_Lastermittlung_beruecksichtigt_werden.", true, "Alternativ_kann_auch_das_Bemessungsverfahren_EN1992_4_Redundante_nichttragende_Systeme_gewaehlt_werden."));
            }
        }

        /// <summary>
        /// Checks one load case, with index lf in EinwirkungenListe, against its result model. It
        /// returns whether forces may be computed, while a failed design is recorded directly on
        /// the case. Some checks clear only statusBerechnung, meaning forces are still valid but
        /// the case cannot be designed. Others clear boolKraefteRechnen, which also fails the case.
        /// </summary>
        public static Boolean checkLoad(ref ErgebnisViewModel evm, int lf)
        {
            Boolean statusBerechnung = true;
            boolKraefteRechnen = true;

            // With automatic calculation stopped, the method returns true at once:
            // boolKraefteRechnen was just set, and the local status is discarded, so the case
            // status stays untouched.
            if (!MainWindow.mainViewModel.AutoCalcChecked)
            {
                statusBerechnung = false;
                return boolKraefteRechnen;
            }

            try
            {
                if (!checkBetonfestigkeit(ref evm))
                {
                    statusBerechnung = false;
                }
                if (!checkVerankerungstiefe(ref evm))
                {
                    statusBerechnung = false;
                }
                // An attachment, slotted-hole, displacement, upper/lower-load or torsion failure
                // invalidates the forces themselves; the other checks only block the design.
                if (!checkAnbauteil(ref evm))
                {
                    boolKraefteRechnen = false;
                }
                if (!checkLastart(ref evm))
                {
                    statusBerechnung = false;
                }
                if (!checkDurchgangsloch(ref evm))
                {
                    statusBerechnung = false;
                }
                if (!checkAnkeranordnung(ref evm))
                {
                    statusBerechnung = false;
                }
                if (!checkAnkeranordnung642(ref evm))
                {
                    statusBerechnung = false;
                }
                if (!checkLanglochanordnung(ref evm))
                {
                    boolKraefteRechnen = false;
                }

                if (!checkSpaltbewehrung(ref evm))
                {
                    statusBerechnung = false;
                }
                if (!checkVerschiebung(ref evm))
                {
                    boolKraefteRechnen = false;
                }
                if (!checkAbstandsmontage(ref evm))
                {
                    statusBerechnung = false;
                }

                // Its result is ignored; only its effect on evm remains.
                checkBohrlochart(ref evm);

                // The upper/lower-load check applies only to actions with Id 3; for every other
                // action it is not evaluated.
                if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 3 && !checkUnterOberlast(ref evm))
                {
                    boolKraefteRechnen = false;
                }

                //torsion
                if (!checkTorsion(ref evm))
                {
                    boolKraefteRechnen = false;
                }

                if (!checkBrandRand(ref evm))
                {
                    statusBerechnung = false;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                statusBerechnung = false;
                boolKraefteRechnen = false;
            }

            // The zeroed forces belong to the selected load case (ivm.SelectedEinwirkungen.Id),
            // which is not necessarily the case at index lf.
            if (!boolKraefteRechnen)
            {
                statusBerechnung = false;
                for (int jj = 0; jj < mvm.DuebelListe.Count; jj++)
                {
                    MainWindow.mainViewModel.DuebelListe.ElementAt(jj).GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id).Nzd = 0;
                    MainWindow.mainViewModel.DuebelListe.ElementAt(jj).GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id).Vxd = 0;
                    MainWindow.mainViewModel.DuebelListe.ElementAt(jj).GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id).Vyd = 0;
                    MainWindow.mainViewModel.DuebelListe.ElementAt(jj).GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id).Vresd = 0;
                }
            }

            // The case status is only ever cleared here, never set to true, so a failure recorded
            // earlier for this case is kept.
            if (!statusBerechnung)
            {
                ivm.EinwirkungenListe[lf].StatusBerechnung = statusBerechnung;
            }

            return boolKraefteRechnen;
        }

        /// <summary>
        /// Tests whether dowel tension varies linearly, treating X and Z as plan coordinates and
        /// Nzd as height. Each dowel from the third onward that lies exactly on the plan line
        /// through the first two must also lie on the line through their (X, Nzd, Z) points. Dowels
        /// off that line are not tested. The distance is compared exactly with 0, so any rounding
        /// in the positions makes a dowel count as off the line.
        /// </summary>
        private static Boolean checkDuebelkraefte()
        {
            Boolean retVal = true;
            Boolean boolLinear = true;

            // With two or fewer dowels, any two points lie on one line, so there is nothing to
            // test and the method returns true.
            if (mvm.DuebelListe.Count() > 2)
            {
                for (int ii = 2; ii < mvm.DuebelListe.Count(); ii++)
                {
                    double dist = distPunktGerade(new Point3D(mvm.DuebelListe[0].MyPosition.X, 0, mvm.DuebelListe[0].MyPosition.Z), new Point3D(mvm.DuebelListe[1].MyPosition.X, 0, mvm.DuebelListe[1].MyPosition.Z), new Point3D(mvm.DuebelListe[ii].MyPosition.X, 0, mvm.DuebelListe[ii].MyPosition.Z));
                    if (dist.Equals(0))
                    {
                        if (!distPunktGerade(new Point3D(mvm.DuebelListe[0].MyPosition.X, mvm.DuebelListe[0].SelectedEinwirkungDuebel.Nzd, mvm.DuebelListe[0].MyPosition.Z), new Point3D(mvm.DuebelListe[1].MyPosition.X, mvm.DuebelListe[1].SelectedEinwirkungDuebel.Nzd, mvm.DuebelListe[1].MyPosition.Z), new Point3D(mvm.DuebelListe[ii].MyPosition.X, mvm.DuebelListe[ii].SelectedEinwirkungDuebel.Nzd, mvm.DuebelListe[ii].MyPosition.Z)).Equals(0))
                            boolLinear = false;
                    }
                }
                // A single non-linear dowel is enough to add the message and return false.
                if (!boolLinear)
                {
                    MainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(30, "Das Bemessungsverfahren kann nur bei einer linearen Lastverteilung auf die Anker angewendet werden.", "", ""));
                    retVal = false;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Runs the same linearity test as checkDuebelkraefte, without adding a message. With fewer
        /// than three dowels the loop does not run and the method returns true.
        /// </summary>
        private static bool checkLinearitaet()
        {
            Boolean boolLinear = true;
            for (int ii = 2; ii < mvm.DuebelListe.Count(); ii++)
            {
                double dist = distPunktGerade(new Point3D(mvm.DuebelListe[0].MyPosition.X, 0, mvm.DuebelListe[0].MyPosition.Z), new Point3D(mvm.DuebelListe[1].MyPosition.X, 0, mvm.DuebelListe[1].MyPosition.Z), new Point3D(mvm.DuebelListe[ii].MyPosition.X, 0, mvm.DuebelListe[ii].MyPosition.Z));
                if (dist.Equals(0))
                {
                    if (!distPunktGerade(new Point3D(mvm.DuebelListe[0].MyPosition.X, mvm.DuebelListe[0].SelectedEinwirkungDuebel.Nzd, mvm.DuebelListe[0].MyPosition.Z), new Point3D(mvm.DuebelListe[1].MyPosition.X, mvm.DuebelListe[1].SelectedEinwirkungDuebel.Nzd, mvm.DuebelListe[1].MyPosition.Z), new Point3D(mvm.DuebelListe[ii].MyPosition.X, mvm.DuebelListe[ii].SelectedEinwirkungDuebel.Nzd, mvm.DuebelListe[ii].MyPosition.Z)).Equals(0))
                        boolLinear = false;
                }
            }

            return boolLinear;
        }

        /// <summary>
        /// Builds the minimum-value tooltips for thickness, spacing, round-group diameter and edge
        /// distance, then dispatches the plate-length limits by plate type. The "0" format rounds
        /// these values to whole millimetres.
        /// </summary>
        static void setHintMindestabstaende()
        {
            mvm.DickehTextTT = "[txt]Mindestbauteildicke_ph_mm:: " + MainWindow.mainViewModel.SelectedAnchor.Av_hmin.ToString("0") + "[/txt]";

            MainWindow.mainViewModel.Achsabstaende_sxTT.Clear();
            MainWindow.mainViewModel.Achsabstaende_syTT.Clear();
            // The spacing tooltip lists are refilled with one empty entry per spacing input, so
            // their indices line up with Achsabstaende_sx and Achsabstaende_sy before
            // setHintMindestachsabstaende runs.
            for (int ii = 0; ii < ivm.Achsabstaende_sx.Count; ii++)
                MainWindow.mainViewModel.Achsabstaende_sxTT.Add("");
            for (int ii = 0; ii < ivm.Achsabstaende_sy.Count; ii++)
                MainWindow.mainViewModel.Achsabstaende_syTT.Add("");

            // The minimum attachment thickness uses the reduced value when it is positive, then
            // the normal value when positive, and otherwise falls back to 1 mm.
            if (MainWindow.mainViewModel.SelectedAnchor.Av_tfixminred > 0)
            {
                mvm.DimtTextTT = "[txt]Mindestanbauteildicke_ph_mm:: " + MainWindow.mainViewModel.SelectedAnchor.Av_tfixminred.ToString("0") + "[/txt]";
            }
            else
            {
                if (MainWindow.mainViewModel.SelectedAnchor.Av_tfixmin > 0)
                {
                    mvm.DimtTextTT = "[txt]Mindestanbauteildicke_ph_mm:: " + MainWindow.mainViewModel.SelectedAnchor.Av_tfixmin.ToString("0") + "[/txt]";
                }
                else
                {
                    mvm.DimtTextTT = "[txt]Mindestanbauteildicke_ph_mm:: " + (1.0).ToString("0") + "[/txt]";
                }
            }
            if (MainWindow.mainViewModel.RundeAnkergruppeVisible == Visibility.Visible)
            {
                // For anchors evenly spaced on a circle of diameter D, neighbours are D·sin(π/n)
                // apart, so D = smin / sin(π/n) is the smallest diameter that keeps smin. Example:
                // n = 4 and smin = 50 give 50 / 0.7071 = 70.7 before rounding up.
                double rad = roundUp(MainWindow.mainViewModel.SelectedAnchor.Av_smin / Math.Sin(Math.PI / MainWindow.mainViewModel.InputViewModel.AnzAnker), 1);
                mvm.DurchmesserTextTT = "[txt]Minimaler_Durchmesser_ph_mm:: " + rad.ToString("0") + "[/txt]";
            }
            setHintMindestachsabstaende();

            double cmin = MainWindow.mainViewModel.SelectedAnchor.Av_cmin;

            // For anchor types 21000 and 22000, the minimum edge distance is replaced by
            // getRandabstand(0) when the area at cmin falls short of the required area. The
            // required area is the Av_Apr_req_u value for concrete state Id 1 and Av_Apr_req_g
            // otherwise.
            if (ivm.SelectedAnchorType.AnkerID == 21000 || ivm.SelectedAnchorType.AnkerID == 22000)
            {
                double Aspef = getFlaeche_Aspef(0, cmin);
                double Aspef_req = MainWindow.mainViewModel.SelectedAnchor.Av_Apr_req_g;
                if (ivm.SelectedBetonZustand.Id == 1)
                {
                    Aspef_req = MainWindow.mainViewModel.SelectedAnchor.Av_Apr_req_u;
                }

                if (Aspef < Aspef_req)
                {
                    cmin = getRandabstand(0);
                }
            }
            // One shared cmin is shown for all four edges.
            mvm.RandCyMinusTextTT = "[txt]Minimaler_Randabstand_ph_mm:: " + cmin.ToString("0") + "[/txt]";
            mvm.RandCxMinusTextTT = "[txt]Minimaler_Randabstand_ph_mm:: " + cmin.ToString("0") + "[/txt]";
            mvm.RandCyPlusTextTT = "[txt]Minimaler_Randabstand_ph_mm:: " + cmin.ToString("0") + "[/txt]";
            mvm.RandCxPlusTextTT = "[txt]Minimaler_Randabstand_ph_mm:: " + cmin.ToString("0") + "[/txt]";

            // Only the listed plate types get plate-length limits; any other type clears the edge
            // and length tooltips.
            if (ivm.SelectedAnkerPlatte.Id == 10000)
            {
                setMindestPlattenlaenge();
            }
            else if (ivm.SelectedAnkerPlatte.Id == 20000)
            {
                setMindestPlattenlaenge_20000();
            }
            else if (ivm.SelectedAnkerPlatte.Id == 40000)
            {
                setMindestPlattenlaenge_40000();
            }
            else if (ivm.SelectedAnkerPlatte.Id == 41000)
            {
                setMindestPlattenlaenge_41000();
            }
            else if (ivm.SelectedAnkerPlatte.Id == 42000)
            {
                setMindestPlattenlaenge_42000();
            }
            else if (ivm.SelectedAnkerPlatte.Id == 43000)
            {
                setMindestPlattenlaenge_43000();
            }
            else if (ivm.SelectedAnkerPlatte.Id == 50000)
            {
                setMindestPlattenlaenge_50000();
            }
            else if (ivm.SelectedAnkerPlatte.Id == 60000)
            {
                setMindestPlattenlaenge_60000();
            }
            else
            {
                mvm.Rand_lxNegTextTT = "";
                mvm.Rand_lxPosTextTT = "";
                mvm.Rand_lyPosTextTT = "";
                mvm.Rand_lyNegTextTT = "";
                mvm.DimxTextTT = "";
                mvm.DimyTextTT = "";
            }
        }
        /// <summary>
        /// Derives the minimum distance from the dowel axes to the plate edges and the minimum
        /// plate lengths. Inputs below these limits are added to the red-mark list, and the limits
        /// are written to tooltips.
        /// </summary>
        private static void setMindestPlattenlaenge()
        {
            IOrderedEnumerable<IGrouping<double, Duebel>> dueListX;
            IOrderedEnumerable<IGrouping<double, Duebel>> dueListY;


            // Grouping by X gives the dowel columns and grouping by Z gives the rows, both sorted.
            // First() and Last() are therefore the outermost column or row on each side.
            dueListX = from g in mvm.DuebelListe
                       group g by g.MyPosition.X into og
                       orderby og.Key
                       select og;

            dueListY = from g in mvm.DuebelListe
                       group g by g.MyPosition.Z into og
                       orderby og.Key
                       select og;
            // Each side starts at 1.2 × the round-hole diameter; a slot in an outer dowel on that
            // side raises or replaces it.
            double rMin_dxNeg = 1.2 * mvm.DurchmesserRundloch;
            double rMin_dxPos = 1.2 * mvm.DurchmesserRundloch;

            foreach (Duebel d in dueListX.First())
            {
                // When a slot Breite equals 2.5, the limit becomes diameter + half the slot
                // length, replacing the default. A matching Hoehe only raises the limit to at
                // least 1.5 × diameter. Example with diameter 14 and slot length 20: the default
                // is 16.8, the Breite case gives 24, and the Hoehe case gives max(16.8, 21) = 21.
                if (Equals(d.Loch.LangLoch.Breite, 2.5))
                {
                    rMin_dxNeg = mvm.DurchmesserRundloch + 0.5 * mvm.LaengeLangloch;
                }
                else if (Equals(d.Loch.LangLoch.Hoehe, 2.5))
                {
                    rMin_dxNeg = Math.Max(rMin_dxNeg, 1.5 * mvm.DurchmesserRundloch);
                }
            }
            foreach (Duebel d in dueListX.Last())
            {
                if (Equals(d.Loch.LangLoch.Breite, 2.5))
                {
                    rMin_dxPos = mvm.DurchmesserRundloch + 0.5 * mvm.LaengeLangloch;
                }
                else if (Equals(d.Loch.LangLoch.Hoehe, 2.5))
                {
                    rMin_dxPos = Math.Max(rMin_dxPos, 1.5 * mvm.DurchmesserRundloch);
                }
            }
            double rMin_dyNeg = 1.2 * mvm.DurchmesserRundloch;
            double rMin_dyPos = 1.2 * mvm.DurchmesserRundloch;
            foreach (Duebel d in dueListY.First())
            {
                if (Equals(d.Loch.LangLoch.Hoehe, 2.5))
                {
                    rMin_dyNeg = mvm.DurchmesserRundloch + 0.5 * mvm.LaengeLangloch;
                }
                else if (Equals(d.Loch.LangLoch.Breite, 2.5))
                {
                    rMin_dyNeg = Math.Max(rMin_dyNeg, 1.5 * mvm.DurchmesserRundloch);
                }
            }
            foreach (Duebel d in dueListY.Last())
            {
                if (Equals(d.Loch.LangLoch.Hoehe, 2.5))
                {
                    rMin_dyPos = mvm.DurchmesserRundloch + 0.5 * mvm.LaengeLangloch;
                }
                else if (Equals(d.Loch.LangLoch.Breite, 2.5))
                {
                    rMin_dyPos = Math.Max(rMin_dyPos, 1.5 * mvm.DurchmesserRundloch);
                }
            }

            // Validation of Edge-Distances
            if (Math.Round(ivm.Rand_lxNegText, 3) < rMin_dxNeg) MainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("Rand_lxNegText");
            if (Math.Round(ivm.Rand_lxPosText, 3) < rMin_dxPos) MainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("Rand_lxPosText");
            // In Y the pairing is crossed: the lowest Z row's limit (rMin_dyNeg) is checked
            // against Rand_lyPosText, and the highest row's against Rand_lyNegText, the same
            // pairing the tooltips below use. Inputs are rounded to three decimals before
            // comparing.
            if (Math.Round(ivm.Rand_lyNegText, 3) < rMin_dyPos) MainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("Rand_lyNegText");
            if (Math.Round(ivm.Rand_lyPosText, 3) < rMin_dyNeg) MainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("Rand_lyPosText");

            // Minimum plate length Lx / Ly
            var dd1 = dueListX.Last().ElementAt(0).MyPosition.X - dueListX.First().ElementAt(0).MyPosition.X;
            var dd2 = dueListY.Last().ElementAt(0).MyPosition.Z - dueListY.First().ElementAt(0).MyPosition.Z;
            // dd1 and dd2 are the spans between the outermost columns and rows. The default
            // minimum length adds the edge limit of each side, e.g. 16.8 + 200 + 24 = 240.8.
            var minPlLenX = rMin_dxNeg + dd1 + rMin_dxPos;
            var minPlLenY = rMin_dyPos + dd2 + rMin_dyNeg;

            // Arrangement 0 assumes the dowels are centred on the plate, so the larger side limit
            // applies on both sides; with the numbers above, 2 × 24 + 200 = 248.
            if (MainWindow.mainViewModel.InputViewModel.SelectedAnkeranordnung == 0)
            {
                minPlLenX = 2 * Math.Max(rMin_dxNeg, rMin_dxPos) + dd1;
                minPlLenY = 2 * Math.Max(rMin_dyPos, rMin_dyNeg) + dd2;
            }
            else if (MainWindow.mainViewModel.InputViewModel.SelectedAnkeranordnung == 1)
            {
                double cx = 0, cy = 0;
                // For arrangement 1, the centroid of the holes is built from spacing sums: each
                // hole's coordinate adds Achsabstaende_sx (or _sy) up to and including its axis
                // index.
                for (int i = 0; i < MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher.Count(); i++)
                {
                    double t = 0;
                    for (int j = 0; j <= MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[i].AchsX; j++)
                    {
                        t = t + MainWindow.mainViewModel.InputViewModel.Achsabstaende_sx[j];
                    }
                    cx = cx + t;
                    t = 0;
                    for (int j = 0; j <= MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[i].AchsY; j++)
                    {
                        t = t + MainWindow.mainViewModel.InputViewModel.Achsabstaende_sy[j];
                    }
                    cy = cy + t;
                }
                // delta is the centroid offset from half of SummeAchsX or SummeAchsY. The length
                // then doubles the side limit plus that offset, taking rMin_dxNeg or rMin_dyNeg
                // for a positive offset and the Pos limit minus the offset otherwise. Example:
                // rMin_dxNeg = 16.8, deltax = 10 and dd1 = 200 give (16.8 + 10) × 2 + 200 = 253.6.
                double deltax = cx / MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher.Count() - MainWindow.mainViewModel.SummeAchsX / 2;
                double deltay = cy / MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher.Count() - MainWindow.mainViewModel.SummeAchsY / 2;
                if (deltax > 0)
                {
                    minPlLenX = (rMin_dxNeg + deltax) * 2 + dd1;
                }
                else
                {
                    minPlLenX = (rMin_dxPos - deltax) * 2 + dd1;
                }
                if (deltay > 0)
                {
                    minPlLenY = (rMin_dyNeg + deltay) * 2 + dd2;
                }
                else
                {
                    minPlLenY = (rMin_dyPos - deltay) * 2 + dd2;
                }
            }
            mvm.Rand_lxNegTextTT = "[txt]Mindestabstand_zwischen_Duebelachse_Anbauteilrand::" + rMin_dxNeg.ToString("0.0") + "[/txt]";
            mvm.Rand_lxPosTextTT = "[txt]Mindestabstand_zwischen_Duebelachse_Anbauteilrand::" + rMin_dxPos.ToString("0.0") + "[/txt]";
            mvm.Rand_lyPosTextTT = "[txt]Mindestabstand_zwischen_Duebelachse_Anbauteilrand::" + rMin_dyNeg.ToString("0.0") + "[/txt]";
            mvm.Rand_lyNegTextTT = "[txt]Mindestabstand_zwischen_Duebelachse_Anbauteilrand::" + rMin_dyPos.ToString("0.0") + "[/txt]";
            // Both sides are rounded to three decimals, so differences below that precision do not
            // mark the field.
            if (Math.Round(ivm.DimxText, 3) < Math.Round(minPlLenX, 3)) MainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("DimxText");
            if (Math.Round(ivm.DimyText, 3) < Math.Round(minPlLenY, 3)) MainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("DimyText");
            // Plate type 60000 shows a single length, the larger of both, on the X field and
            // leaves the Y tooltip empty, while DimyText is still checked above.
            if (MainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.Id == 60000)
            {
                mvm.DimxTextTT = "[txt]Mindestlaenge_der_Ankerplatte_ph_mm::" + Math.Max(minPlLenX, minPlLenY).ToString("0.0") + "[/txt]";
                mvm.DimyTextTT = "";
            }
            else
            {
                mvm.DimxTextTT = "[txt]Mindestlaenge_der_Ankerplatte_ph_mm::" + minPlLenX.ToString("0.0") + "[/txt]";
                mvm.DimyTextTT = "[txt]Mindestlaenge_der_Ankerplatte_ph_mm::" + minPlLenY.ToString("0.0") + "[/txt]";
            }
        }
    }
}
