/*
 * Computes the forces on each anchor for every load case of the current input, checks them and
 * runs the matching design calculation, storing one ErgebnisViewModel per load case. Execute is
 * the entry point: it takes each load case in turn and points ivm.SelectedEinwirkungen at it,
 * because every static helper reads the load case from there rather than from a parameter. Tension
 * and shear are either solved through Zug.Tension and Quer.Shear (getZuglast, getQuerlast), taken
 * from manual per-anchor input, or, for the dynamic action (Id 3), built from every min/max/zero
 * combination of the components. Any solver failure clears the shared flag ankerkraefteOkay, which
 * Execute checks before the Abstandsmontage and load checks and the Bemessung call. The helpers
 * after getQuerlast clip the base plate to the concrete edges (berechneLayerEckpunkte) using a
 * point-in-polygon test and line intersections.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using System.Windows.Media.Media3D;
using System.Windows;
using Xceed.Wpf.AvalonDock.Layout;
using AnchorDesign.Calculation;
using AnchorDesign.View.ViewModels;
using AnchorDesign.Backend;
using AnchorDesign.View;
using AnchorDesign.Statics;
using System.Collections.ObjectModel;

namespace AnchorDesign.Actions {
    /// <summary>
    /// WPF command wired to the calculation; all working state lives in static fields, so every
    /// instance and every static helper shares one set of view-model references and one error flag.
    /// </summary>
    public class EingabeActionLast : ICommand {
        /// <summary>
        /// Main view model, refreshed in the constructor, at the start of Execute and in
        /// berechneLayerEckpunkte; the helpers read anchor data, edge distances and the anchor list
        /// from it.
        /// </summary>
        private static View.ViewModels.MainViewModel mvm;
        /// <summary>
        /// Input view model taken from mvm in the constructor; Execute needs it set before it runs,
        /// since it reads ivm.EinwirkungenListe as its first step.
        /// </summary>
        private static View.ViewModels.InputViewModel ivm;
        /// <summary>
        /// Shared success flag for the anchor-force solvers: Execute sets it true before each load
        /// case, and getZuglast or getQuerlast set it false when a solver fails, which stops the
        /// dynamic loops early and makes Execute add an error message.
        /// </summary>
        private static bool ankerkraefteOkay = true;
        /// <summary>
        /// Remembers the SelectionChanged handler added last, so that Execute can remove it before
        /// adding the next one and the list view never carries more than one of them.
        /// </summary>
        private static System.Windows.Controls.SelectionChangedEventHandler registrierterHandler;

        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// The command is always enabled; CanExecuteChanged is never raised in this class.
        /// </summary>
        public bool CanExecute(object parameter) {
            return true;
        }

        /// <summary>
        /// Picks up the view models from the main window; if it does not exist yet, the static
        /// references keep whatever an earlier instance stored.
        /// </summary>
        public EingabeActionLast() {
            if (MainWindow.mainViewModel == null) {
                return;
            }
            mvm = MainWindow.mainViewModel;
            ivm = mvm.InputViewModel;
        }
        /// <summary>
        /// Static shortcut for callers without an instance: it builds one, which refreshes mvm and
        /// ivm, and runs the normal Execute on it.
        /// </summary>
        public static void Execute(object Parameter, bool y) {
            new EingabeActionLast().Execute(Parameter);
        }

        /// <summary>
        /// Recomputes every load case, rebuilds the message list from the selected case and sets
        /// mvm.StatusBerechnung to the worst StatusLF of all cases.
        /// </summary>
        public void Execute(object parameter) {
            mvm = MainWindow.mainViewModel;

            // With no load cases there is nothing to calculate, and the existing results and
            // messages stay unchanged.
            if (ivm.EinwirkungenListe == null || ivm.EinwirkungenListe.Count() == 0) {
                return;
            }

            // Adjusts the dock panel for per-anchor loads before calculating; this only depends on
            // the currently selected load case, not on the loop below.
            if (MainWindow.mainViewModel.GetMainWindow() != null) {
                // Anchor-load mode 2 means loads entered per anchor by hand; choosing it switches
                // the shared flag on, and it stays on when later cases use another mode.
                if (ivm.SelectedEinwirkungen.SelectedEinwirkungAnker.Id == 2) {
                    MainWindow.mainViewModel.AnsEinwirkungenAnkerChecked = true;
                    MainWindow.mainViewModel.GetMainWindow().LA_EinwirkungenDuebel.IsVisible = true;
                    // Removing the stored handler first keeps the list view at one subscription
                    // even when Execute runs many times, each time on a new instance.
                    MainWindow.mainViewModel.GetMainWindow().EinwirkungenListView.SelectionChanged -= registrierterHandler;
                    registrierterHandler = this.AvalonDock_ChangeVisibility;
                    MainWindow.mainViewModel.GetMainWindow().EinwirkungenListView.SelectionChanged += registrierterHandler;
                    // Any non-null sender gets past the guard in AvalonDock_ChangeVisibility, so
                    // this direct call applies the visibility at once without waiting for a
                    // selection change.
                    AvalonDock_ChangeVisibility("irgendwas", null);
                } else {
                    // For other modes the panel follows the flag, so it stays visible once any
                    // load case has used manual anchor loads.
                    if (MainWindow.mainViewModel.AnsEinwirkungenAnkerChecked) {
                        MainWindow.mainViewModel.GetMainWindow().LA_EinwirkungenDuebel.IsVisible = true;
                    } else {
                        MainWindow.mainViewModel.GetMainWindow().LA_EinwirkungenDuebel.IsVisible = false;
                    }
                }
            }

            // Copy of the selected load case taken before the loop overwrites
            // ivm.SelectedEinwirkungen; its Id restores the selection afterwards and its status
            // fields seed every case below.
            Einwirkungen SelectedEinwirkungen = new Einwirkungen(ivm.SelectedEinwirkungen);

            // The helpers read the load case through ivm.SelectedEinwirkungen, so the assignment
            // in the next line must happen before any of them is called.
            for (int EinwirkungenCount = 0; EinwirkungenCount < ivm.EinwirkungenListe.Count(); EinwirkungenCount++) {
                ivm.SelectedEinwirkungen = ivm.EinwirkungenListe[EinwirkungenCount];

                //Aufbau des Evm
                ErgebnisViewModel evm = new ErgebnisViewModel();

                evm.LastfallID = ivm.SelectedEinwirkungen.Id;

                // Maps the chosen design method to the letter code used by the checks and by
                // Bemessung: 0 gives A, 1 gives Aplus, and 2 takes B or C from the anchor's own
                // property, falling back to A; any other Id leaves CalcMethTyp unset.
                switch (ivm.SelectedBemessungsverfahren.Id) {
                    case 0:
                        evm.CalcMethTyp = "A";
                        break;
                    case 1:
                        evm.CalcMethTyp = "Aplus";
                        break;
                    case 2:
                        if (mvm.SelectedAnchor.Property_Bemessungsverfahren == 1) {
                            evm.CalcMethTyp = "B";
                        } else if (mvm.SelectedAnchor.Property_Bemessungsverfahren == 2) {
                            evm.CalcMethTyp = "C";
                        } else {
                            evm.CalcMethTyp = "A";
                        }
                        break;
                }
                // Every case starts from the status values of the case selected at entry, so a
                // stop flagged in an earlier run is cleared before the checks below can set it
                // again.
                ivm.SelectedEinwirkungen.StatusLF = SelectedEinwirkungen.StatusLF;
                ivm.SelectedEinwirkungen.StatusBerechnung = SelectedEinwirkungen.StatusBerechnung;
                // Kontrolle.checkLoad decides whether this case is calculated at all; when it
                // returns false only the User totals are zeroed and an empty result is stored.
                if (Kontrolle.checkLoad(ref evm, EinwirkungenCount)) {
                    // Three ways to get anchor forces: dynamic action (Id 3) through the min/max
                    // combinations, manual per-anchor input (anchor mode 2), or the tension and
                    // shear solvers for the case's own loads.
                    if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 3) {//dyn. Einwirkung?
                        ankerkraefteOkay = true;
                        getZuglastDynamic(ref evm);
                        getQuerlastDynamic(ref evm);
                    } else {
                        // Manual mode reads the forces the user typed per anchor and only derives
                        // the totals and resultants.
                        if (ivm.SelectedEinwirkungen.SelectedEinwirkungAnker.Id == 2) {
                            ankerkraefteOkay = true;
                            getZuglastManuell(ref evm);
                            getQuerlastManuell(ref evm);
                            getResultierendeManuell(ref evm);
                        } else {
                            // Automatic mode solves the forces and then copies the tension and
                            // compression totals and centroids into the User fields, which
                            // getZuglastManuell reads back when the case is later calculated in
                            // manual mode.
                            ankerkraefteOkay = true;
                            getZuglast(ref evm);
                            getQuerlast(ref evm);
                            getResultierende(ref evm);

                            ivm.SelectedEinwirkungen.UserZuglast = evm.SummeZuglast;
                            ivm.SelectedEinwirkungen.UserDrucklast = evm.SummeDrucklast;
                            ivm.SelectedEinwirkungen.UserZx = evm.SchwerpunktZuglast[0];
                            ivm.SelectedEinwirkungen.UserZy = evm.SchwerpunktZuglast[1];
                            ivm.SelectedEinwirkungen.UserDx = evm.SchwerpunktDrucklast[0];
                            ivm.SelectedEinwirkungen.UserDy = evm.SchwerpunktDrucklast[1];
                        }
                    }


                    // These flags are set from the final totals and override the value getQuerlast
                    // wrote during the solve.
                    if (evm.SummeZuglast > 0) {
                        evm.ZugkraefteVorhanden = true;
                    } else {
                        evm.ZugkraefteVorhanden = false;
                    }

                    if (evm.MaxQuerlast > 0) {
                        evm.QuerkraefteVorhanden = true;
                    } else {
                        evm.QuerkraefteVorhanden = false;
                    }

                    // A solver failure has priority over every other check; the solver's own error
                    // text is added only when AppStatics.intern is set.
                    if (!ankerkraefteOkay) {
                        evm.MeldungenListe.Add(new Meldungen(30, "Fehler_bei_der_Ermittlung_der_Ankerkraefte.", "Berechnung_gestoppt.", "Bitte_wenden_Sie_sich_an_unsere_technische_Abteilung."));

                        if (AppStatics.intern) {
                            if (evm.FehlerTextZug != "") {
                                evm.MeldungenListe.Add(new Meldungen(30, "Fehler Zugkraftberechnung: ", evm.FehlerTextZug, ""));
                            }
                            if (evm.FehlerTextQuerzug != "") {
                                evm.MeldungenListe.Add(new Meldungen(30, "Fehler Querkraftberechnung: ", evm.FehlerTextQuerzug, ""));
                            }
                        }

                        ivm.EinwirkungenListe[EinwirkungenCount].StatusBerechnung = false;
                    } else if (!evm.ZugkraefteVorhanden && !evm.QuerkraefteVorhanden && evm.SummeDrucklast <= 0) {
                        evm.MeldungenListe.Add(new Meldungen(20, "Es_wurde_keine_Belastung_eingegeben!", false, "", false, ""));
                        ivm.EinwirkungenListe[EinwirkungenCount].StatusBerechnung = false;
                    } else {
                        //Abstandsmontage überprüfen
                        checkAbstandsmontage(ref evm, EinwirkungenCount);

                        // Last - Eingabe überprüfen
                        checkLastEingabe(ref evm, EinwirkungenCount);

                        // The Abstandsmontage and load checks only ever set StatusBerechnung to
                        // false, so the design runs only if the status copied at the start of the
                        // loop was true and no check failed.
                        if (ivm.EinwirkungenListe[EinwirkungenCount].StatusBerechnung) {
                            try {
                                // Method B has its own routine; otherwise dynamic cases use
                                // calcEC2_TR061 and everything else calcEC2. Only
                                // InvalidOperationException is caught here; other exceptions leave
                                // Execute.
                                if (evm.CalcMethTyp == "B") {
                                    Bemessung.calcEC2_VerfahrenB(ref evm);
                                } else if (ivm.EinwirkungenListe[EinwirkungenCount].SelectedEinwirkung.Id == 3) {
                                    Bemessung.calcEC2_TR061(ref evm);
                                } else {
                                    Bemessung.calcEC2(ref evm);
                                }
                            } catch (InvalidOperationException) { // keine Querlastverteilung für einen Betonkantenfall
                                evm.MeldungenListe.Add(new Meldungen(30, "Fehler_bei_der_Ermittlung_der_Ankerkraefte.", "Berechnung_gestoppt.", "Bitte_wenden_Sie_sich_an_unsere_technische_Abteilung."));
                                ivm.EinwirkungenListe[EinwirkungenCount].StatusBerechnung = false;
                            }
                        }
                    }
                } else {
                    // Zeroing the User totals means a later switch to manual mode for this case
                    // starts from zero rather than from stale solver results.
                    ivm.SelectedEinwirkungen.UserZuglast = 0;
                    ivm.SelectedEinwirkungen.UserDrucklast = 0;
                    ivm.SelectedEinwirkungen.UserZx = 0;
                    ivm.SelectedEinwirkungen.UserZy = 0;
                    ivm.SelectedEinwirkungen.UserDx = 0;
                    ivm.SelectedEinwirkungen.UserDy = 0;
                }
                if (ivm.EinwirkungenListe[EinwirkungenCount].Ergebnis == null) {
                    ivm.EinwirkungenListe[EinwirkungenCount].Ergebnis = new ErgebnisViewModel();
                }
                // The new result replaces any earlier one, so each case always holds the
                // ErgebnisViewModel of this run.
                ivm.EinwirkungenListe[EinwirkungenCount].Ergebnis = evm;
            }

            // Restores the selection to the case with the saved Id; if no case has that Id, the
            // last case of the loop stays selected.
            for (int i = 0; i < ivm.EinwirkungenListe.Count(); i++) {
                if (ivm.EinwirkungenListe[i].Id == SelectedEinwirkungen.Id) {
                    ivm.SelectedEinwirkungen = ivm.EinwirkungenListe[i];
                    break;
                }
            }

            // The shown messages are rebuilt from scratch: first the entries of MeldungenListeAbt,
            // then those of the selected case's result.
            MainWindow.mainViewModel.MeldungenListe.Clear();
            for (int j = 0; j < MainWindow.mainViewModel.MeldungenListeAbt.Count; j++) {
                MainWindow.mainViewModel.MeldungenListe.Add(MainWindow.mainViewModel.MeldungenListeAbt[j]);
            }

            if (ivm.SelectedEinwirkungen.Ergebnis != null) {
                for (int j = 0; j < ivm.SelectedEinwirkungen.Ergebnis.MeldungenListe.Count(); j++) {
                    MainWindow.mainViewModel.MeldungenListe.Add(ivm.SelectedEinwirkungen.Ergebnis.MeldungenListe[j]);
                }
            }

            // Overall status is the largest StatusLF of all cases; a result whose StatusVdsM is
            // positive infinity sets it to -1 at that point in the loop.
            mvm.StatusBerechnung = 0;
            for (int lfcount = 0; lfcount < ivm.EinwirkungenListe.Count; lfcount++) {
                if (ivm.EinwirkungenListe[lfcount].StatusLF > mvm.StatusBerechnung) {
                    mvm.StatusBerechnung = ivm.EinwirkungenListe[lfcount].StatusLF;
                }
                if (ivm.EinwirkungenListe[lfcount].Ergebnis.StatusVdsM == double.PositiveInfinity) {
                    mvm.StatusBerechnung = -1;
                }
            }
        }

        /// <summary>
        /// Shows or hides the dock panel with ContentId "panelEinwirkungenDuebel" according to
        /// AnsEinwirkungenAnkerChecked; it is both the SelectionChanged handler and called directly
        /// from Execute.
        /// </summary>
        public void AvalonDock_ChangeVisibility(object sender, EventArgs e) {
            // A null sender makes the call do nothing, which is why Execute passes a non-null
            // placeholder.
            if (sender == null) {
                return;
            }
            // Walks every content element in the docking layout and stops after the first one with
            // the wanted ContentId.
            foreach (LayoutAnchorable anchorable in MainWindow.mainViewModel.GetMainWindow()._dockingManager.Layout.Descendents().OfType<LayoutContent>()) {
                if (anchorable.ContentId != "panelEinwirkungenDuebel") {
                    continue;
                }
                if (MainWindow.mainViewModel.AnsEinwirkungenAnkerChecked) {
                    anchorable.IsVisible = true;
                } else {
                    anchorable.IsVisible = false;
                }
                break;
            }
        }



        private static void checkAbstandsmontage(ref ErgebnisViewModel evm, int lf) {
            bool statusAbstandsmontage = true;

            // Without shear there is no lever arm to consider, so only this branch can turn
            // bending on.
            if (!evm.MaxQuerlast.Equals(0d)) {
                // Either a stand-off installation is chosen or a non-metal option is checked.
                if (ivm.AbstandsmontageSelectedItem.ID > 0 || ivm.NichtmetallChecked) {
                    // Stand-off type 1 with metal compares the stand-off e with half the thread
                    // size, e.g. M12 gives 6, so e = 8 counts as the larger case.
                    if (ivm.AbstandsmontageSelectedItem.ID == 1 && ivm.MetallChecked) {
                        // For the action with Id 1 a thicker layer is not covered and the case is
                        // stopped; for other actions bending is calculated.
                        if (ivm.AbstandEText > (mvm.SelectedAnchor.Av_MGewinde / 2d)) {
                            if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 1) {
                                evm.MeldungenListe.Add(new Meldungen(30, "Nur_Befestigungen_unter_seismischer_Beanspruchung_mit_einer_Moertelausgleichsschicht_mit_einer_Dicke_e_kleiner_d_halbe_sind_durch_das_Bemessungsverfahren_abgedeckt.", false, "", false, ""));
                                evm.BoolCalcBiegung = false;
                                statusAbstandsmontage = false;
                            } else {
                                evm.BoolCalcBiegung = true;
                            }
                        } else {
                            // For e up to half the thread size, bending is dropped only when
                            // Bedingung6223Checked is set, recorded as code 2.
                            if (!ivm.Bedingung6223Checked) {
                                evm.BoolCalcBiegung = true;
                            } else {
                                evm.BoolCalcBiegung = false;
                                evm.NoCalcBiegung = 2;
                            }
                        }

                    } else {
                        evm.BoolCalcBiegung = true;
                    }
                } else {
                    // No stand-off: the anchor types 41000, 42000 and 43000 get bending only for
                    // Montageart 0 with a fixture thinner than Av_tfixmin; otherwise
                    // BoolCalcBiegung is left as the result object had it.
                    if (ivm.SelectedAnchorType.AnkerID == 41000 || ivm.SelectedAnchorType.AnkerID == 42000 || ivm.SelectedAnchorType.AnkerID == 43000) {
                        if (ivm.SelectedMontageart.Id == 0 && ivm.DimtText < mvm.SelectedAnchor.Av_tfixmin) {
                            evm.BoolCalcBiegung = true;
                        }
                    } else {
                        // Every other anchor type without stand-off has no lever arm, recorded as
                        // code 1.
                        evm.BoolCalcBiegung = false;
                        evm.NoCalcBiegung = 1;
                    }
                }
            } else {
                evm.BoolCalcBiegung = false;
                evm.NoCalcBiegung = 3;
            }

            // A lever arm near an edge can only be designed with method Aplus; methods A and the
            // others get different messages, and both stop the case.
            if (evm.BoolCalcBiegung && evm.CalcMethTyp != "Aplus" && ivm.AnzahlRaender > 0) {
                statusAbstandsmontage = false;
                if (evm.CalcMethTyp == "A") {
                    evm.MeldungenListe.Add(new Meldungen(30, "Befestigungen_bei_denen_die_Querlast_mit_einem_Hebelarm_einwirkt", "Die_Bemessung_nach_EN_1992-4_Fachpublikationen_bietet_eine_ingenieursmaeßige_Loesung.", ""));
                } else {
                    evm.MeldungenListe.Add(new Meldungen(30, "Befestigungen_bei_denen_die_Querlast_mit_einem_Hebelarm_einwirkt_koennen_randnah_nicht_nachgewiesen_werden", "", ""));
                }
            }

            // Anchor types 51000 and 52000 cannot take a lever arm under the action with Id 2.
            if (ivm.SelectedAnchorType.AnkerID == 51000 || ivm.SelectedAnchorType.AnkerID == 52000) {
                if (evm.BoolCalcBiegung && ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 2) {
                    statusAbstandsmontage = false;
                    evm.MeldungenListe.Add(new Meldungen(30, "Der_ausgewaehlte_Duebel_kann_unter_Brandeinwirkung_mit_einer_Moertelausgleichsschicht_nur_mit_einer_Dicke_e_kleinergleich_d/2_bemessen_werden.", "", ""));
                }
            }

            // With method Id 1 (Aplus), shear, a stand-off and a user hole diameter larger than
            // the anchor's Av_df, the case is only allowed when AlphaText is at most 1.
            if (!evm.MaxQuerlast.Equals(0d) && ivm.SelectedBemessungsverfahren.Id == 1 && ivm.AbstandsmontageSelectedItem.ID > 0 && ivm.DfUserChecked && mvm.InputViewModel.User_dfText > mvm.SelectedAnchor.Av_df && ivm.AlphaText > 1) {
                statusAbstandsmontage = false;
                string test = mvm.SelectedAnchor.Av_df.ToString();
                evm.MeldungenListe.Add(new Meldungen(30, "Der_gewaehlte_Durchmesser_df_des_Durchgangslochs_im_Anbauteil_entspricht_nicht_den_Vorgaben_in_der_Bewertung.", "Durchgangsloch_laut_Bewertung::" + test, "Eine_Bemessung_ist_nur_bei_einem_Einspanngrad_αM=1_ moeglich."));
            }

            // The check only ever clears StatusBerechnung, so a stop set by an earlier check is
            // never undone here.
            if (!statusAbstandsmontage) {
                ivm.EinwirkungenListe[lf].StatusBerechnung = statusAbstandsmontage;

            }
        }

        /// <summary>
        /// Manual per-anchor shear loads are rejected when any concrete edge is selected; like
        /// checkAbstandsmontage it only ever sets StatusBerechnung to false.
        /// </summary>
        private static void checkLastEingabe(ref ErgebnisViewModel evm, int lf) {
            bool statusLastEingabe = true;

            // Only anchor-load mode 2 (manual) with shear present is affected; tension alone
            // passes.
            if (ivm.SelectedEinwirkungen.SelectedEinwirkungAnker.Id == 2) {
                if (evm.QuerkraefteVorhanden) {
                    if (ivm.RandLinksChecked || ivm.RandRechtsChecked || ivm.RandObenChecked || ivm.RandUntenChecked) {
                        evm.MeldungenListe.Add(new Meldungen(30, "Bei manuellen Lasten ist noch kein Betonkantenbruch programmiert und kann demzufolge auch noch nicht bemessen werden.", false, "", false, ""));
                        statusLastEingabe = false;
                    }
                }
            }

            if (!statusLastEingabe) {
                ivm.EinwirkungenListe[lf].StatusBerechnung = statusLastEingabe;
            }
        }

        /// <summary>
        /// Sums the per-anchor forces of the current case into its result and finds the largest
        /// resultant; compression is ignored by clamping Nzd at zero.
        /// </summary>
        private static void getResultierende(ref ErgebnisViewModel evm) {
            evm.AnzahlAnkerMF = 0;
            for (int i = 0; i < MainWindow.mainViewModel.DuebelListe.Count; i++) {
                var einwirkungDuebel = MainWindow.mainViewModel.DuebelListe[i].GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id);
                // Example: Nzd = -2, Vxd = 3, Vyd = 4 gives nzd = 0 and fresd = sqrt(0 + 9 + 16) =
                // 5.
                double nzd = einwirkungDuebel.Nzd > 0 ? einwirkungDuebel.Nzd : 0d;
                double vxd = einwirkungDuebel.Vxd;
                double vyd = einwirkungDuebel.Vyd;
                double fresd = Math.Sqrt(Math.Pow(nzd, 2) + Math.Pow(vxd, 2) + Math.Pow(vyd, 2));
                einwirkungDuebel.Fresd = fresd;
                evm.NgEd += nzd;
                evm.VxgEd += vxd;
                evm.VygEd += vyd;
                if (fresd > evm.MaxSchraegzuglast) {
                    evm.MaxSchraegzuglast = fresd;
                }
                // AnzahlAnkerMF counts only anchors whose resultant is above zero.
                if (fresd > 0) {
                    evm.AnzahlAnkerMF++;
                }
            }
            // FgEd is the magnitude of the load case's own Nzd, Vxd and Vyd, not of the per-anchor
            // sums.
            for (int i = 0; i < mvm.DuebelListe.Count(); i++) {
                evm.FgEd = Math.Sqrt(Math.Pow(ivm.SelectedEinwirkungen.Nzd, 2) + Math.Pow(ivm.SelectedEinwirkungen.Vxd, 2) + Math.Pow(ivm.SelectedEinwirkungen.Vyd, 2));
            }
        }

        /// <summary>
        /// For a dynamic action, solves tension for every combination of max, min and zero of Nzd,
        /// Mxd and Myd and keeps per anchor the extreme forces and their range.
        /// </summary>
        private static void getZuglastDynamic(ref ErgebnisViewModel evm) {
            List<List<double>> lastWerte = new List<List<double>>();
            // Each component holds max, min and zero; anzahlWerte decides how many of these are
            // used, always starting with the first entry (max).
            lastWerte.Add(new List<double>() { ivm.SelectedEinwirkungen.NzdMax, ivm.SelectedEinwirkungen.NzdMin, 0d });
            lastWerte.Add(new List<double>() { ivm.SelectedEinwirkungen.MxdMax, ivm.SelectedEinwirkungen.MxdMin, 0d });
            lastWerte.Add(new List<double>() { ivm.SelectedEinwirkungen.MydMax, ivm.SelectedEinwirkungen.MydMin, 0d });

            List<int> anzahlWerte = new List<int>();
            for (int i = 0; i < lastWerte.Count; i++) {
                anzahlWerte.Add(0);
                // Both zero: only the first entry (0) is used. Signs differ: all three, so zero is
                // also tried. Same sign but different values: max and min. Equal values: max only.
                if (lastWerte[i][0].Equals(0d) && lastWerte[i][1].Equals(0d)) {
                    anzahlWerte[i] = 1;
                } else if (!Math.Sign(lastWerte[i][0]).Equals(Math.Sign(lastWerte[i][1]))) {
                    anzahlWerte[i] = 3;
                } else if (!lastWerte[i][0].Equals(lastWerte[i][1])) {
                    anzahlWerte[i] = 2;
                } else {
                    anzahlWerte[i] = 1;
                }
            }

            List<double> minNzd = new List<double>();
            List<double> maxNzd = new List<double>();
            int kombinationen = 0;
            // Example: Nzd 10/-4, Mxd 0/0, Myd 3/3 gives 3 × 1 × 1 = 3 combinations, each appended
            // to lfEinwirkungen and solved by getZuglast, which reads the last entry.
            for (int nz = 0; nz < anzahlWerte[0]; nz++) {
                for (int mx = 0; mx < anzahlWerte[1]; mx++) {
                    for (int my = 0; my < anzahlWerte[2]; my++) {
                        evm.lfEinwirkungen.Add(new Einwirkungen(lastWerte[0][nz], 0d, 0d, lastWerte[1][mx], lastWerte[2][my], 0d, 0.5, 0, false, 0));
                        getZuglast(ref evm);
                        // A failed solve ends the whole method, so no anchor receives tension
                        // values for this case.
                        if (!ankerkraefteOkay) {
                            return;
                        }
                        for (int d = 0; d < mvm.DuebelListe.Count(); d++) {
                            double nzd = evm.lfEinwirkungen.Last().lf_EinwirkungDuebel[d].Nzd;
                            // The first combination fills the min and max lists, one entry per
                            // anchor; later combinations only narrow or widen them.
                            if (kombinationen == 0) {
                                minNzd.Add(nzd);
                                maxNzd.Add(nzd);
                            }
                            minNzd[d] = Math.Min(minNzd[d], nzd);
                            maxNzd[d] = Math.Max(maxNzd[d], nzd);
                        }
                        kombinationen++;
                    }
                }
            }

            // Per anchor Nzd becomes the maximum and DeltaNEd the range max - min; NElod is the
            // minimum only when the anchor has Property_fatigueBemI, else 0. SummeZuglast adds up
            // the ranges, e.g. anchors with ranges 6 and 4 give 10.
            for (int d = 0; d < mvm.DuebelListe.Count(); d++) {
                double deltaNzd = maxNzd[d] - minNzd[d];
                var einwirkungDuebel = MainWindow.mainViewModel.DuebelListe[d].GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id);
                if (!mvm.SelectedAnchor.Property_fatigueBemI) {
                    einwirkungDuebel.NElod = 0;
                } else {
                    einwirkungDuebel.NElod = minNzd[d];
                }
                einwirkungDuebel.DeltaNEd = deltaNzd;
                einwirkungDuebel.Nzd = maxNzd[d];
                evm.SummeZuglast += deltaNzd;
            }
        }

        /// <summary>
        /// Solves the tension and compression in the anchor group with Zug.Tension from the plate
        /// outline, anchor positions, moments and stiffnesses; for dynamic cases the forces go into
        /// the last lfEinwirkungen entry, otherwise onto the anchors and the result totals.
        /// </summary>
        private static void getZuglast(ref ErgebnisViewModel evm) {
            double abmessungX = 0;
            double abmessungY = 0;
            int anzahlEckpunkte = 0;
            List<Point2D> layerEckpunkte = new List<Point2D>();
            // An empty corner list (plate without corners) sends the solver down the
            // GetParameter_1 path below.
            layerEckpunkte = berechneLayerEckpunkte();
            anzahlEckpunkte = layerEckpunkte.Count();

            // Y is negated for the solver, as are the anchor positions, whose 3D Z coordinate
            // serves as the plan Y.
            Point[] eckpunkte = new Point[anzahlEckpunkte];
            for (int i = 0; i < anzahlEckpunkte; i++) {
                eckpunkte[i] = new Point(layerEckpunkte[i].X, -1d * layerEckpunkte[i].Y);
            }

            Point[] duebelPositionen = new Point[MainWindow.mainViewModel.DuebelListe.Count];
            for (int i = 0; i < MainWindow.mainViewModel.DuebelListe.Count; i++) {
                var position = MainWindow.mainViewModel.DuebelListe[i].MyPosition;
                duebelPositionen[i] = new Point(position.X, -1d * position.Z);
            }

            int gewinde = MainWindow.mainViewModel.SelectedAnchor.Av_MGewinde;
            double nzd = ivm.SelectedEinwirkungen.Nzd;
            double mxd = ivm.SelectedEinwirkungen.MxdSP;
            double myd = ivm.SelectedEinwirkungen.MydSP;
            // Dynamic cases solve the combination appended last by getZuglastDynamic instead of
            // the case's own Nzd and moments.
            if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 3) {
                nzd = evm.lfEinwirkungen.Last().Nzd;
                mxd = evm.lfEinwirkungen.Last().Mxd;
                myd = evm.lfEinwirkungen.Last().Myd;
            }

            Point verschiebung = new Point(mvm.VerschiebungDlx, mvm.VerschiebungDly);

            double eModulBeton = 0;
            double eModulMoertel = 0;
            // Only stand-off type 1 uses a mortar layer; its modulus steps with the mortar
            // strength, e.g. 27 gives 31000 and anything from 50 up gives 37000.
            if (ivm.AbstandsmontageSelectedItem.ID == 1) {
                if (MainWindow.mainViewModel.MoertelFestigkeit < 20) {
                    eModulMoertel = 27000;
                } else if (MainWindow.mainViewModel.MoertelFestigkeit < 25) {
                    eModulMoertel = 30000;
                } else if (MainWindow.mainViewModel.MoertelFestigkeit < 30) {
                    eModulMoertel = 31000;
                } else if (MainWindow.mainViewModel.MoertelFestigkeit < 35) {
                    eModulMoertel = 33000;
                } else if (MainWindow.mainViewModel.MoertelFestigkeit < 40) {
                    eModulMoertel = 34000;
                } else if (MainWindow.mainViewModel.MoertelFestigkeit < 45) {
                    eModulMoertel = 35000;
                } else if (MainWindow.mainViewModel.MoertelFestigkeit < 50) {
                    eModulMoertel = 36000;
                } else {
                    eModulMoertel = 37000;
                }
            }

            // fcm = fck + 8, and the concrete modulus is 22·(fcm/10)^0.3 rounded and times 1000;
            // fck = 25 gives fcm = 33, 22·3.3^0.3 ≈ 31.48, so 31000.
            double fcm = ivm.Fck + 8;
            eModulBeton = Math.Round(22 * Math.Pow(fcm / 10, 0.3)) * 1000;
            double eModul;
            // With a mortar layer the softer of the two moduli is used, e.g. concrete 31000 and
            // mortar 27000 gives 27000.
            if (eModulMoertel > 0) {
                eModul = Math.Min(eModulBeton, eModulMoertel);
            } else {
                eModul = eModulBeton;
            }
            double eModulStahl = 210000;

            int abstandsmontageTyp = 0;
            // Translates the stand-off choice to the solver's code: 1 becomes 3, 2 becomes 1, 3
            // and 4 become 2, anything else 0.
            switch (ivm.AbstandsmontageSelectedItem.ID) {
                case 1:
                    abstandsmontageTyp = 3;
                    break;
                case 2:
                    abstandsmontageTyp = 1;
                    break;
                case 3:
                case 4:
                    abstandsmontageTyp = 2;
                    break;
                default:
                    abstandsmontageTyp = 0;
                    break;
            }

            int kennung = 62836915;

            int ankerArt;
            // Rebar is checked first, so an anchor flagged as both rebar and screw counts as rebar
            // (2); screws are 3, all others 1.
            if (MainWindow.mainViewModel.SelectedAnchor.Type_Rebar) {
                ankerArt = 2;
            } else if (MainWindow.mainViewModel.SelectedAnchor.Type_Screw) {
                ankerArt = 3;
            } else {
                ankerArt = 1;
            }

            bool druckAusgabe = false;
            if (AppStatics.dll_druck) {
                druckAusgabe = true;
            }

            // The bore diameter is passed only for screws; for all other anchor types it stays 0.
            double bohrlochDurchmesser = 0;
            if (ankerArt == 3) {
                bohrlochDurchmesser = MainWindow.mainViewModel.SelectedAnchor.Av_d0;
            }

            // Grid division of 100 by 100 passed to the solver.
            int teilungX = 100;
            int teilungY = 100;

            // With no tension load and no moments the solver is skipped and all tension results
            // are zero.
            if (dEquals(nzd, 0) && dEquals(mxd, 0) && dEquals(myd, 0)) {
                if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 3) {
                    // Dynamic combinations get a fresh list with one zero entry per anchor, so
                    // getZuglastDynamic can read an entry for every anchor index.
                    evm.lfEinwirkungen.Last().lf_EinwirkungDuebel = new ObservableCollection<EinwirkungDuebel>();
                    for (int i = 0; i < mvm.DuebelListe.Count(); i++) {
                        EinwirkungDuebel einwirkungDuebel = new EinwirkungDuebel();
                        einwirkungDuebel.Nzd = 0;
                        evm.lfEinwirkungen.Last().lf_EinwirkungDuebel.Add(einwirkungDuebel);
                    }
                    return;
                }
                for (int i = 0; i < MainWindow.mainViewModel.DuebelListe.Count; i++) {
                    MainWindow.mainViewModel.DuebelListe[i].GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id).Nzd = 0;
                }
                // Anchor-load mode 1 zeroes only the MaxZuglastStat and SummeZuglastStat totals
                // and leaves the other totals as they were.
                if (MainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen.SelectedEinwirkungAnker.Id == 1) {
                    evm.MaxZuglastStat = 0;
                    evm.SummeZuglastStat = 0;
                    return;
                }
                evm.MaxZuglast = 0;
                evm.SummeZuglast = 0;
                evm.SummeDrucklast = 0;
                evm.DistanzZugDruckpunkt = 0;
                return;
            }

            // Which GetParameter variant is used depends only on whether the plate has corner
            // points.
            Zug.Tension tension = new Zug.Tension();
            if (anzahlEckpunkte == 0) {
                tension.GetParameter_1(1068, abmessungX, abmessungY, anzahlEckpunkte, duebelPositionen, gewinde, nzd, mxd, myd, verschiebung, eModul, eModulStahl, abstandsmontageTyp, kennung, druckAusgabe, ankerArt, bohrlochDurchmesser, teilungX, teilungY);
            } else {
                tension.GetParameter_2(eckpunkte, duebelPositionen, gewinde, nzd, mxd, myd, verschiebung, eModul, eModulStahl, abstandsmontageTyp, kennung, druckAusgabe, ankerArt, bohrlochDurchmesser, teilungX, teilungY);
            }

            bool berechnet = false;
            int versuche = 0;
            // GetTension is tried up to ten times; each exception counts as one try and a call
            // without exception ends the loop.
            while (!berechnet && versuche < 10) {
                try {
                    tension.GetTension();
                    berechnet = true;
                } catch (Exception) {
                    versuche++;
                }
            }
            // The case fails when a1 is false or all ten tries threw; the shared flag is cleared
            // and a2 is kept as the error text shown to internal users.
            if (!tension.a1 || versuche == 10) {
                ankerkraefteOkay = false;
                evm.FehlerTextZug = tension.a2;
                return;
            }

            // For dynamic combinations the per-anchor tension, rounded to 4 decimals, goes into a
            // new list on the last lfEinwirkungen entry, and no totals are set.
            if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 3) {
                evm.lfEinwirkungen.Last().lf_EinwirkungDuebel = new ObservableCollection<EinwirkungDuebel>();
                for (int i = 0; i < mvm.DuebelListe.Count(); i++) {
                    EinwirkungDuebel einwirkungDuebel = new EinwirkungDuebel();
                    einwirkungDuebel.Nzd = Math.Round(tension.a7[i], 4);
                    evm.lfEinwirkungen.Last().lf_EinwirkungDuebel.Add(einwirkungDuebel);
                }
                return;
            }

            // a7 is indexed in the same order as DuebelListe, matching the order of the positions
            // passed to the solver.
            for (int i = 0; i < MainWindow.mainViewModel.DuebelListe.Count; i++) {
                MainWindow.mainViewModel.DuebelListe[i].GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id).Nzd = Math.Round(tension.a7[i], 4);
            }
            // The maximum tension is never negative, even if the solver's value is.
            evm.MaxZuglast = Math.Max(0, Math.Round(tension.a8, 4));
            evm.SummeZuglast = Math.Round(tension.a9, 3);
            evm.SchwerpunktZuglast[0] = tension.a10[0];
            evm.SchwerpunktZuglast[1] = tension.a10[1];
            evm.SummeDrucklast = Math.Round(tension.a14, 3);
            evm.SchwerpunktDrucklast[0] = tension.a15[0];
            evm.SchwerpunktDrucklast[1] = tension.a15[1];
            // Straight-line distance between the tension and compression centroids, e.g. (3, 4)
            // and (0, 0) give 5.
            evm.DistanzZugDruckpunkt = Math.Sqrt(Math.Pow(evm.SchwerpunktZuglast[0] - evm.SchwerpunktDrucklast[0], 2) + Math.Pow(evm.SchwerpunktZuglast[1] - evm.SchwerpunktDrucklast[1], 2));
            evm.ZugkraftSchwerpunktvorhanden = tension.a5;
            evm.DruckkraftSchwerpunktvorhanden = tension.a6;
            evm.Betondehnung_max = tension.a11;
            evm.Druckspannung_max = tension.a12;
            evm.Druckspannung_max_Koord_x[0] = tension.a13[0];
            evm.Druckspannung_max_Koord_x[1] = tension.a13[1];
            evm.NullinieA = tension.a3;
            evm.NullinieB = tension.a4;
        }

        /// <summary>
        /// Manual mode: the largest typed anchor tension becomes MaxZuglast and the totals and
        /// centroids come from the case's User fields rather than from a solver.
        /// </summary>
        private static void getZuglastManuell(ref ErgebnisViewModel evm) {
            evm.MaxZuglast = 0;
            evm.SummeZuglast = 0;
            evm.SummeDrucklast = 0;
            for (int i = 0; i < MainWindow.mainViewModel.DuebelListe.Count; i++) {
                // Reads SelectedEinwirkungDuebel of each anchor, not the entry looked up by the
                // case Id as in the automatic path.
                double nzd = MainWindow.mainViewModel.DuebelListe[i].SelectedEinwirkungDuebel.Nzd;
                if (nzd > evm.MaxZuglast) {
                    evm.MaxZuglast = nzd;
                }
            }
            // These User values are the ones Execute stored after the last automatic solve, or
            // zero after a failed load check.
            evm.SummeZuglast = ivm.SelectedEinwirkungen.UserZuglast;
            evm.SummeDrucklast = ivm.SelectedEinwirkungen.UserDrucklast;
            evm.SchwerpunktZuglast[0] = ivm.SelectedEinwirkungen.UserZx;
            evm.SchwerpunktZuglast[1] = ivm.SelectedEinwirkungen.UserZy;
            evm.SchwerpunktDrucklast[0] = ivm.SelectedEinwirkungen.UserDx;
            evm.SchwerpunktDrucklast[1] = ivm.SelectedEinwirkungen.UserDy;
            evm.DistanzZugDruckpunkt = Math.Sqrt(Math.Pow(evm.SchwerpunktZuglast[0] - evm.SchwerpunktDrucklast[0], 2) + Math.Pow(evm.SchwerpunktZuglast[1] - evm.SchwerpunktDrucklast[1], 2));
        }

        /// <summary>
        /// Shear counterpart of getZuglastDynamic for Vxd, Vyd and Mzd; it keeps per anchor the
        /// extreme Vxd and Vyd over all combinations and derives the shear range DeltaVEd and the
        /// lower load VElod for the fatigue design.
        /// </summary>
        private static void getQuerlastDynamic(ref ErgebnisViewModel evm) {
            List<List<double>> lastWerte = new List<List<double>>();
            // Same max, min, zero layout and same rules for the number of values used as in
            // getZuglastDynamic.
            lastWerte.Add(new List<double>() { ivm.SelectedEinwirkungen.VxdMax, ivm.SelectedEinwirkungen.VxdMin, 0d });
            lastWerte.Add(new List<double>() { ivm.SelectedEinwirkungen.VydMax, ivm.SelectedEinwirkungen.VydMin, 0d });
            lastWerte.Add(new List<double>() { ivm.SelectedEinwirkungen.MzdMax, ivm.SelectedEinwirkungen.MzdMin, 0d });

            // Example: Vxd 4/-2, Vyd 0/0 and Mzd 1/1 give 3 × 1 × 1 = 3 combinations.
            List<int> anzahlWerte = new List<int>();
            for (int i = 0; i < lastWerte.Count; i++) {
                anzahlWerte.Add(0);
                if (lastWerte[i][0].Equals(0d) && lastWerte[i][1].Equals(0d)) {
                    anzahlWerte[i] = 1;
                } else if (!Math.Sign(lastWerte[i][0]).Equals(Math.Sign(lastWerte[i][1]))) {
                    anzahlWerte[i] = 3;
                } else if (!lastWerte[i][0].Equals(lastWerte[i][1])) {
                    anzahlWerte[i] = 2;
                } else {
                    anzahlWerte[i] = 1;
                }
            }

            List<double> minVxd = new List<double>();
            List<double> maxVxd = new List<double>();
            List<double> minVyd = new List<double>();
            List<double> maxVyd = new List<double>();
            int kombinationen = 0;
            // Each combination is appended to lfEinwirkungen and solved by getQuerlast, which
            // reads the last entry; a failed solve ends the method before any anchor is written.
            for (int vx = 0; vx < anzahlWerte[0]; vx++) {
                for (int vy = 0; vy < anzahlWerte[1]; vy++) {
                    for (int mz = 0; mz < anzahlWerte[2]; mz++) {
                        evm.lfEinwirkungen.Add(new Einwirkungen(0d, lastWerte[0][vx], lastWerte[1][vy], 0d, 0d, lastWerte[2][mz], 0.5, 0, false, 0));
                        getQuerlast(ref evm);
                        if (!ankerkraefteOkay) {
                            return;
                        }
                        for (int d = 0; d < mvm.DuebelListe.Count(); d++) {
                            double vxd = evm.lfEinwirkungen.Last().lf_EinwirkungDuebel[d].Vxd;
                            double vyd = evm.lfEinwirkungen.Last().lf_EinwirkungDuebel[d].Vyd;
                            if (kombinationen == 0) {
                                minVxd.Add(vxd);
                                maxVxd.Add(vxd);
                                minVyd.Add(vyd);
                                maxVyd.Add(vyd);
                            }
                            minVxd[d] = Math.Min(minVxd[d], vxd);
                            maxVxd[d] = Math.Max(maxVxd[d], vxd);
                            minVyd[d] = Math.Min(minVyd[d], vyd);
                            maxVyd[d] = Math.Max(maxVyd[d], vyd);
                        }
                        kombinationen++;
                    }
                }
            }

            // First store the raw extremes on each anchor; the branches below may overwrite them.
            for (int d = 0; d < mvm.DuebelListe.Count(); d++) {
                var einwirkungDuebel = MainWindow.mainViewModel.DuebelListe[d].GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id);
                einwirkungDuebel.VxdMin = minVxd[d];
                einwirkungDuebel.Vxd = maxVxd[d];
                einwirkungDuebel.VydMin = minVyd[d];
                einwirkungDuebel.Vyd = maxVyd[d];
            }

            // Without Property_fatigueBemI the negative and positive parts of each direction are
            // added as magnitudes and VElod is 0; the clamped values replace the raw extremes on
            // the anchor.
            if (!mvm.SelectedAnchor.Property_fatigueBemI) {
                for (int d = 0; d < mvm.DuebelListe.Count(); d++) {
                    // A minimum above zero adds nothing and a maximum below zero adds nothing;
                    // otherwise the magnitude is taken.
                    if (minVxd[d] > 0) {
                        minVxd[d] = 0;
                    } else {
                        minVxd[d] = Math.Abs(minVxd[d]);
                    }
                    if (maxVxd[d] < 0) {
                        maxVxd[d] = 0;
                    } else {
                        maxVxd[d] = Math.Abs(maxVxd[d]);
                    }
                    if (minVyd[d] > 0) {
                        minVyd[d] = 0;
                    } else {
                        minVyd[d] = Math.Abs(minVyd[d]);
                    }
                    if (maxVyd[d] < 0) {
                        maxVyd[d] = 0;
                    } else {
                        maxVyd[d] = Math.Abs(maxVyd[d]);
                    }
                    var einwirkungDuebel = MainWindow.mainViewModel.DuebelListe[d].GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id);
                    einwirkungDuebel.VElod = 0;
                    // Example: Vx from -3 to 5 and Vy from 2 to 4 give (3 + 5) and (0 + 4), so
                    // DeltaVEd = sqrt(64 + 16) ≈ 8.944.
                    double deltaVed = Math.Sqrt(Math.Pow(maxVxd[d] + minVxd[d], 2) + Math.Pow(maxVyd[d] + minVyd[d], 2));
                    einwirkungDuebel.DeltaVEd = deltaVed;
                    einwirkungDuebel.VxdMin = minVxd[d];
                    einwirkungDuebel.Vxd = maxVxd[d];
                    einwirkungDuebel.VydMin = minVyd[d];
                    einwirkungDuebel.Vyd = maxVyd[d];
                    // MaxQuerlast keeps the largest range of all anchors, rounded to 4 decimals.
                    if (evm.MaxQuerlast < deltaVed) {
                        evm.MaxQuerlast = Math.Round(deltaVed, 4);
                    }
                }
                return;
            }

            // The branch below is chosen from the signs of the load case's own min and max shear,
            // not from the per-anchor values.
            int vorzeichenVxdMin = Math.Sign(ivm.SelectedEinwirkungen.VxdMin);
            int vorzeichenVxdMax = Math.Sign(ivm.SelectedEinwirkungen.VxdMax);
            int vorzeichenVydMin = Math.Sign(ivm.SelectedEinwirkungen.VydMin);
            int vorzeichenVydMax = Math.Sign(ivm.SelectedEinwirkungen.VydMax);

            // True when at least one direction has both min and max equal to zero.
            bool richtungOhneLast = (ivm.SelectedEinwirkungen.VxdMin.Equals(0d) && ivm.SelectedEinwirkungen.VxdMax.Equals(0d))
                || (ivm.SelectedEinwirkungen.VydMin.Equals(0d) && ivm.SelectedEinwirkungen.VydMax.Equals(0d));

            if (!richtungOhneLast) {
                // Both directions loaded and one of them changes sign (min negative, max
                // positive): same magnitude sum as above with VElod 0, but the anchors keep the
                // raw extremes.
                if (vorzeichenVxdMin + vorzeichenVxdMax == 0 || vorzeichenVydMin + vorzeichenVydMax == 0) {
                    for (int d = 0; d < mvm.DuebelListe.Count(); d++) {
                        if (minVxd[d] > 0) {
                            minVxd[d] = 0;
                        } else {
                            minVxd[d] = Math.Abs(minVxd[d]);
                        }
                        if (maxVxd[d] < 0) {
                            maxVxd[d] = 0;
                        } else {
                            maxVxd[d] = Math.Abs(maxVxd[d]);
                        }
                        if (minVyd[d] > 0) {
                            minVyd[d] = 0;
                        } else {
                            minVyd[d] = Math.Abs(minVyd[d]);
                        }
                        if (maxVyd[d] < 0) {
                            maxVyd[d] = 0;
                        } else {
                            maxVyd[d] = Math.Abs(maxVyd[d]);
                        }
                        var einwirkungDuebel = MainWindow.mainViewModel.DuebelListe[d].GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id);
                        einwirkungDuebel.VElod = 0;
                        double deltaVed = Math.Sqrt(Math.Pow(maxVxd[d] + minVxd[d], 2) + Math.Pow(maxVyd[d] + minVyd[d], 2));
                        einwirkungDuebel.DeltaVEd = deltaVed;
                        if (evm.MaxQuerlast < deltaVed) {
                            evm.MaxQuerlast = Math.Round(deltaVed, 4);
                        }
                    }
                    return;
                }

                // Both directions loaded without sign change: VElod combines the smaller
                // magnitudes and DeltaVEd the ranges, e.g. Vx 2..5 and Vy 1..3 give VElod = sqrt(4
                // + 1) ≈ 2.236 and DeltaVEd = sqrt(9 + 4) ≈ 3.606.
                for (int d = 0; d < mvm.DuebelListe.Count(); d++) {
                    double vxElod = Math.Min(Math.Abs(minVxd[d]), Math.Abs(maxVxd[d]));
                    double vyElod = Math.Min(Math.Abs(minVyd[d]), Math.Abs(maxVyd[d]));
                    var einwirkungDuebel = MainWindow.mainViewModel.DuebelListe[d].GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id);
                    einwirkungDuebel.VElod = Math.Sqrt(Math.Pow(vxElod, 2) + Math.Pow(vyElod, 2));
                    // Ranges are taken with signs, so two negative extremes still give a positive
                    // range when max is the less negative one.
                    double deltaVxd = maxVxd[d] - minVxd[d];
                    double deltaVyd = maxVyd[d] - minVyd[d];
                    double deltaVed = Math.Sqrt(Math.Pow(deltaVxd, 2) + Math.Pow(deltaVyd, 2));
                    einwirkungDuebel.DeltaVEd = deltaVed;
                    if (evm.MaxQuerlast < deltaVed) {
                        evm.MaxQuerlast = Math.Round(deltaVed, 4);
                    }
                }
                return;
            }

            // One direction without load and a loaded direction that is positive: VElod is the
            // larger of the two minima and the range runs from it to the larger maximum.
            if ((ivm.SelectedEinwirkungen.VxdMin >= 0 && ivm.SelectedEinwirkungen.VxdMax > 0) || (ivm.SelectedEinwirkungen.VydMin >= 0 && ivm.SelectedEinwirkungen.VydMax > 0)) {
                for (int d = 0; d < mvm.DuebelListe.Count(); d++) {
                    double vElod = Math.Max(minVxd[d], minVyd[d]);
                    double deltaVed = Math.Max(maxVxd[d], maxVyd[d]) - vElod;
                    var einwirkungDuebel = MainWindow.mainViewModel.DuebelListe[d].GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id);
                    einwirkungDuebel.VElod = vElod;
                    einwirkungDuebel.DeltaVEd = deltaVed;
                    if (evm.MaxQuerlast < deltaVed) {
                        evm.MaxQuerlast = Math.Round(deltaVed, 4);
                    }
                }
                return;
            }

            // Loaded direction negative: range from the smaller minimum to the smaller maximum,
            // VElod is the magnitude of that maximum.
            if ((ivm.SelectedEinwirkungen.VxdMin < 0 && ivm.SelectedEinwirkungen.VxdMax <= 0) || (ivm.SelectedEinwirkungen.VydMin < 0 && ivm.SelectedEinwirkungen.VydMax <= 0)) {
                for (int d = 0; d < mvm.DuebelListe.Count(); d++) {
                    double minimum = Math.Min(minVxd[d], minVyd[d]);
                    double maximum = Math.Min(maxVxd[d], maxVyd[d]);
                    double deltaVed = maximum - minimum;
                    var einwirkungDuebel = MainWindow.mainViewModel.DuebelListe[d].GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id);
                    einwirkungDuebel.VElod = Math.Abs(maximum);
                    einwirkungDuebel.DeltaVEd = deltaVed;
                    if (evm.MaxQuerlast < deltaVed) {
                        evm.MaxQuerlast = Math.Round(deltaVed, 4);
                    }
                }
                return;
            }

            // Remaining case, e.g. a loaded direction whose min is negative and max positive:
            // range is the sum of both magnitudes; with -2 and 5 this gives DeltaVEd = 7 and VElod
            // = -2.
            for (int d = 0; d < mvm.DuebelListe.Count(); d++) {
                double minimum = Math.Abs(Math.Min(minVxd[d], minVyd[d]));
                double maximum = Math.Max(maxVxd[d], maxVyd[d]);
                double deltaVed = maximum + minimum;
                var einwirkungDuebel = MainWindow.mainViewModel.DuebelListe[d].GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id);
                einwirkungDuebel.VElod = -1d * Math.Min(minimum, maximum);
                einwirkungDuebel.DeltaVEd = deltaVed;
                if (evm.MaxQuerlast < deltaVed) {
                    evm.MaxQuerlast = Math.Round(deltaVed, 4);
                }
            }
        }

        /// <summary>
        /// Solves the shear per anchor with Quer.Shear from the positions, slotted holes, loads,
        /// eccentricity and the gap state; dynamic combinations write to the last lfEinwirkungen
        /// entry, other cases onto the anchors and MaxQuerlast.
        /// </summary>
        private static void getQuerlast(ref ErgebnisViewModel evm) {
            Point[] duebelPositionen = new Point[MainWindow.mainViewModel.DuebelListe.Count];
            for (int i = 0; i < MainWindow.mainViewModel.DuebelListe.Count; i++) {
                var position = MainWindow.mainViewModel.DuebelListe[i].MyPosition;
                duebelPositionen[i] = new Point(position.X, -1d * position.Z);
            }

            // One row per hole: column 0 is set when LangLoch.Breite equals 2.5, column 1 when
            // LangLoch.Hoehe does, and Breite wins when both do.
            bool[,] langloecher = new bool[ivm.SelectedAnkerGruppe.Loecher.Count, 2];
            for (int i = 0; i < ivm.SelectedAnkerGruppe.Loecher.Count; i++) {
                if (dEquals(ivm.SelectedAnkerGruppe.Loecher[i].LangLoch.Breite, 2.5)) {
                    langloecher[i, 0] = true;
                    langloecher[i, 1] = false;
                } else if (dEquals(ivm.SelectedAnkerGruppe.Loecher[i].LangLoch.Hoehe, 2.5)) {
                    langloecher[i, 0] = false;
                    langloecher[i, 1] = true;
                } else {
                    langloecher[i, 0] = false;
                    langloecher[i, 1] = false;
                }
            }

            // Dynamic cases use the combination appended last by getQuerlastDynamic.
            double vxd = ivm.SelectedEinwirkungen.Vxd;
            double vyd = ivm.SelectedEinwirkungen.Vyd;
            double mzd = ivm.SelectedEinwirkungen.Mzd;
            if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 3) {
                vxd = evm.lfEinwirkungen.Last().Vxd;
                vyd = evm.lfEinwirkungen.Last().Vyd;
                mzd = evm.lfEinwirkungen.Last().Mzd;
            }

            Point exzentrizitaet = new Point(ivm.ExzentricXText, ivm.ExzentricYText);

            // The gap counts as unfilled when the slotted-hole box is visible and the gap is
            // checked as filled but GapLLfilled is not set.
            bool spaltVerfuellt = ivm.GapFilled;
            if (MainWindow.mainViewModel.LanglochTbVisible == Visibility.Visible && ivm.GapFilledChecked && !ivm.GapLLfilled) {
                spaltVerfuellt = false;
            }

            int kennung = 23671850;

            bool druckAusgabe = false;
            if (AppStatics.dll_druck) {
                druckAusgabe = true;
            }

            // Without shear and torsion the solver is skipped and every anchor gets zero shear;
            // MaxQuerlast is set to 0 only for non-dynamic cases.
            if (dEquals(vxd, 0) && dEquals(vyd, 0) && dEquals(mzd, 0)) {
                evm.QuerkraefteVorhanden = false;
                if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 3) {
                    evm.lfEinwirkungen.Last().lf_EinwirkungDuebel = new ObservableCollection<EinwirkungDuebel>();
                    for (int i = 0; i < mvm.DuebelListe.Count(); i++) {
                        EinwirkungDuebel einwirkungDuebel = new EinwirkungDuebel();
                        einwirkungDuebel.Vresd = 0;
                        einwirkungDuebel.Vxd = 0;
                        einwirkungDuebel.Vyd = 0;
                        evm.lfEinwirkungen.Last().lf_EinwirkungDuebel.Add(einwirkungDuebel);
                    }
                    return;
                }
                for (int i = 0; i < MainWindow.mainViewModel.DuebelListe.Count; i++) {
                    var einwirkungDuebel = MainWindow.mainViewModel.DuebelListe[i].GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id);
                    einwirkungDuebel.Vresd = 0;
                    einwirkungDuebel.Vxd = 0;
                    einwirkungDuebel.Vyd = 0;
                }
                evm.MaxQuerlast = 0;
                return;
            }

            // Set before the solve; Execute later overwrites it from MaxQuerlast.
            evm.QuerkraefteVorhanden = true;
            Quer.Shear shear = new Quer.Shear();
            shear.GetParameter(duebelPositionen, langloecher, vxd, vyd, mzd, exzentrizitaet, spaltVerfuellt, kennung, druckAusgabe);

            // A try counts when GetShear returns false or throws; after ten such tries the loop
            // ends.
            bool berechnet = false;
            int versuche = 0;
            while (!berechnet && versuche < 10) {
                try {
                    berechnet = shear.GetShear();
                    if (!berechnet) {
                        versuche++;
                    }
                } catch (Exception) {
                    versuche++;
                }
            }
            // After the loop, an unsolved shear always means ten tries were used; the shared flag
            // is cleared and a2 becomes the error text.
            if (!berechnet && versuche >= 10) {
                ankerkraefteOkay = false;
                evm.FehlerTextQuerzug = shear.a2;
                return;
            }

            // Dynamic combinations get a new list with per-anchor shear rounded to 5 decimals, and
            // MaxQuerlast is left to getQuerlastDynamic.
            if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 3) {
                evm.lfEinwirkungen.Last().lf_EinwirkungDuebel = new ObservableCollection<EinwirkungDuebel>();
                for (int i = 0; i < mvm.DuebelListe.Count(); i++) {
                    EinwirkungDuebel einwirkungDuebel = new EinwirkungDuebel();
                    einwirkungDuebel.Vresd = Math.Round(shear.a3[i], 5);
                    einwirkungDuebel.Vxd = Math.Round(shear.a4[i], 5);
                    einwirkungDuebel.Vyd = Math.Round(shear.a5[i], 5);
                    evm.lfEinwirkungen.Last().lf_EinwirkungDuebel.Add(einwirkungDuebel);
                }
                return;
            }

            for (int i = 0; i < MainWindow.mainViewModel.DuebelListe.Count; i++) {
                var einwirkungDuebel = MainWindow.mainViewModel.DuebelListe[i].GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id);
                einwirkungDuebel.Vresd = Math.Round(shear.a3[i], 5);
                einwirkungDuebel.Vxd = Math.Round(shear.a4[i], 5);
                einwirkungDuebel.Vyd = Math.Round(shear.a5[i], 5);
                // The comparison uses the value rounded to 3 decimals but stores it rounded to 4:
                // with 1.2345 stored, 1.23456 compares as 1.235 and is stored as 1.2346.
                if (evm.MaxQuerlast < Math.Round(shear.a3[i], 3)) {
                    evm.MaxQuerlast = Math.Round(shear.a3[i], 4);
                }
            }
        }

        /// <summary>
        /// Manual mode: each anchor's resultant shear is the length of its typed Vxd and Vyd, e.g.
        /// 3 and 4 give 5, and the largest becomes MaxQuerlast.
        /// </summary>
        private static void getQuerlastManuell(ref ErgebnisViewModel evm) {
            evm.MaxQuerlast = 0;
            for (int i = 0; i < MainWindow.mainViewModel.DuebelListe.Count; i++) {
                var einwirkungDuebel = MainWindow.mainViewModel.DuebelListe[i].SelectedEinwirkungDuebel;
                // The computed resultant is written back onto the anchor's selected entry,
                // overwriting any typed Vresd.
                double vresd = Math.Sqrt(Math.Pow(einwirkungDuebel.Vxd, 2) + Math.Pow(einwirkungDuebel.Vyd, 2));
                einwirkungDuebel.Vresd = vresd;
                if (einwirkungDuebel.Vresd > evm.MaxQuerlast) {
                    evm.MaxQuerlast = einwirkungDuebel.Vresd;
                }
            }
        }

        /// <summary>
        /// Manual resultant per anchor and its maximum; unlike getResultierende, a negative Nzd is
        /// not clamped, so compression adds to it.
        /// </summary>
        private static void getResultierendeManuell(ref ErgebnisViewModel evm) {
            evm.MaxSchraegzuglast = 0;
            for (int i = 0; i < MainWindow.mainViewModel.DuebelListe.Count; i++) {
                var einwirkungDuebel = MainWindow.mainViewModel.DuebelListe[i].SelectedEinwirkungDuebel;
                // Example: Nzd = -2, Vxd = 3, Vyd = 6 gives 7 here, while getResultierende would
                // give sqrt(9 + 36) ≈ 6.708.
                double fresd = Math.Sqrt(Math.Pow(einwirkungDuebel.Nzd, 2) + Math.Pow(einwirkungDuebel.Vxd, 2) + Math.Pow(einwirkungDuebel.Vyd, 2));
                einwirkungDuebel.Fresd = fresd;
                if (einwirkungDuebel.Fresd > evm.MaxSchraegzuglast) {
                    evm.MaxSchraegzuglast = einwirkungDuebel.Fresd;
                }
            }
        }

        /// <summary>
        /// Returns the outline of the base plate limited to the concrete edges, as the corner list
        /// for the tension solver; an empty list means the plate has no corners.
        /// </summary>
        private static List<Point2D> berechneLayerEckpunkte() {
            mvm = MainWindow.mainViewModel;
            double x = 0;
            double y = 0;
            List<Point2D> layerEckpunkte = new List<Point2D>();
            // A plate without corners yields an empty list, which makes getZuglast use
            // GetParameter_1.
            if (ivm.SelectedAnkerPlatte.PlattenEckpunkte.Count < 1) {
                return layerEckpunkte;
            }

            int plattenId = ivm.SelectedAnkerPlatte.Id;
            // Plates 10000, 20000 and 60000 only move each corner inward onto the nearest edge,
            // e.g. corner (120, -80) with BetonrandXpos 100 and BetonrandYpos 50 becomes (100,
            // -50).
            if (plattenId == 10000 || plattenId == 20000 || plattenId == 60000) {
                foreach (Point2D eckpunkt in ivm.SelectedAnkerPlatte.PlattenEckpunkte) {
                    if (eckpunkt.X < 0) {
                        x = Math.Max(eckpunkt.X, -1d * mvm.BetonrandXneg);
                    } else {
                        x = Math.Min(eckpunkt.X, mvm.BetonrandXpos);
                    }
                    // Negative Y is limited by BetonrandYpos and positive Y by BetonrandYneg, the
                    // same pairing as in the concrete rectangle below.
                    if (eckpunkt.Y < 0) {
                        y = Math.Max(eckpunkt.Y, -1d * mvm.BetonrandYpos);
                    } else {
                        y = Math.Min(eckpunkt.Y, mvm.BetonrandYneg);
                    }
                    layerEckpunkte.Add(new Point2D(x, y));
                }
                return layerEckpunkte;
            }

            // Concrete outline as a closed ring, its first corner repeated at the end, because
            // ContainsPoint2D only tests edges between consecutive points.
            List<Point2D> betonEckpunkte = new List<Point2D>();
            betonEckpunkte.Add(new Point2D(-1d * mvm.BetonrandXneg, -1d * mvm.BetonrandYpos));
            betonEckpunkte.Add(new Point2D(mvm.BetonrandXpos, -1d * mvm.BetonrandYpos));
            betonEckpunkte.Add(new Point2D(mvm.BetonrandXpos, mvm.BetonrandYneg));
            betonEckpunkte.Add(new Point2D(-1d * mvm.BetonrandXneg, mvm.BetonrandYneg));
            betonEckpunkte.Add(new Point2D(-1d * mvm.BetonrandXneg, -1d * mvm.BetonrandYpos));

            var plattenEckpunkte = ivm.SelectedAnkerPlatte.PlattenEckpunkte;
            // The clipped outline collects three kinds of points: plate corners inside the
            // concrete, crossings of plate edges with concrete edges, and concrete corners inside
            // the plate.
            for (int i = 0; i < plattenEckpunkte.Count - 1; i++) {
                int naechster = i + 1;
                bool innerhalb = true;
                // Each plate edge contributes its end corner when that lies inside the concrete
                // (boundary included); crossings are searched only when either end is outside.
                if (!ContainsPoint2D(new Point2D(plattenEckpunkte[i].X, plattenEckpunkte[i].Y), betonEckpunkte)) {
                    innerhalb = false;
                }
                if (ContainsPoint2D(new Point2D(plattenEckpunkte[i + 1].X, plattenEckpunkte[i + 1].Y), betonEckpunkte)) {
                    layerEckpunkte.Add(new Point2D(plattenEckpunkte[i + 1].X, plattenEckpunkte[i + 1].Y));
                } else {
                    innerhalb = false;
                }
                // findeX and findeY intersect the infinite line through the edge, so a crossing is
                // kept only when it lies within both the concrete and the plate outline.
                if (!innerhalb) {
                    // Crossing with the concrete edge at Y = -BetonrandYpos; the following three
                    // calls do the same for the other three edges.
                    double schnittYpos = findeX(plattenEckpunkte[i], plattenEckpunkte[naechster], -1d * mvm.BetonrandYpos);
                    if (!double.IsNaN(schnittYpos) && ContainsPoint2D(new Point2D(schnittYpos, -1d * mvm.BetonrandYpos), betonEckpunkte) && ContainsPoint2D(new Point2D(schnittYpos, -1d * mvm.BetonrandYpos), plattenEckpunkte)) {
                        layerEckpunkte.Add(new Point2D(schnittYpos, -1d * mvm.BetonrandYpos));
                    }
                    double schnittYneg = findeX(plattenEckpunkte[i], plattenEckpunkte[naechster], mvm.BetonrandYneg);
                    if (!double.IsNaN(schnittYneg) && ContainsPoint2D(new Point2D(schnittYneg, mvm.BetonrandYneg), betonEckpunkte) && ContainsPoint2D(new Point2D(schnittYneg, mvm.BetonrandYneg), plattenEckpunkte)) {
                        layerEckpunkte.Add(new Point2D(schnittYneg, mvm.BetonrandYneg));
                    }
                    double schnittXneg = findeY(plattenEckpunkte[i], plattenEckpunkte[naechster], -1d * mvm.BetonrandXneg);
                    if (!double.IsNaN(schnittXneg) && ContainsPoint2D(new Point2D(-1d * mvm.BetonrandXneg, schnittXneg), betonEckpunkte) && ContainsPoint2D(new Point2D(-1d * mvm.BetonrandXneg, schnittXneg), plattenEckpunkte)) {
                        layerEckpunkte.Add(new Point2D(-1d * mvm.BetonrandXneg, schnittXneg));
                    }
                    double schnittXpos = findeY(plattenEckpunkte[i], plattenEckpunkte[naechster], mvm.BetonrandXpos);
                    if (!double.IsNaN(schnittXpos) && ContainsPoint2D(new Point2D(mvm.BetonrandXpos, schnittXpos), betonEckpunkte) && ContainsPoint2D(new Point2D(mvm.BetonrandXpos, schnittXpos), plattenEckpunkte)) {
                        layerEckpunkte.Add(new Point2D(mvm.BetonrandXpos, schnittXpos));
                    }
                }
            }

            // Concrete corners covered by the plate become corners of the clipped outline.
            foreach (Point2D betonEckpunkt in betonEckpunkte) {
                if (ContainsPoint2D(betonEckpunkt, plattenEckpunkte)) {
                    layerEckpunkte.Add(betonEckpunkt);
                }
            }

            if (MainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.Id != 60000) {
                // Points are ordered by atan2(dx, dy) around their average, largest first, so the
                // solver gets them as one ring.
                Point2D avgPoint = new Point2D(layerEckpunkte.Average(t => t.X), layerEckpunkte.Average(t => t.Y));
                layerEckpunkte = layerEckpunkte.OrderByDescending(p => Math.Atan2(p.X - avgPoint.X, p.Y - avgPoint.Y)).ToList();
            }
            return layerEckpunkte;
        }

        /// <summary>
        /// Point-in-polygon test by counting edge crossings of a horizontal ray to the right;
        /// returns true for points inside or on the boundary. The polygon must be given as a closed
        /// ring, since only consecutive pairs are tested.
        /// </summary>
        public static bool ContainsPoint2D(Point2D Point2D, List<Point2D> points) {
            int ergebnis = -1;
            List<Point2D> polygon = new List<Point2D>();
            polygon.AddRange(points);
            // Each crossing flips the sign of the start value -1, and a point on an edge makes it
            // 0; an odd number of crossings or a boundary hit gives a result of at least 0.
            for (int i = 0; i < polygon.Count - 1; i++) {
                ergebnis *= ContainsPoint2DInternal(Point2D, polygon[i], polygon[i + 1]);
            }
            // Example: square (0,0),(2,0),(2,2),(0,2),(0,0) and point (1,1): only the edge x = 2
            // is crossed, -1 becomes 1, so true; for (3,1) nothing is crossed and -1 gives false.
            return ergebnis >= 0;
        }

        /// <summary>
        /// Returns 0 when A lies on edge BC, -1 when the ray from A to the right crosses BC, and 1
        /// otherwise.
        /// </summary>
        private static int ContainsPoint2DInternal(Point2D A, Point2D B, Point2D C) {
            // Horizontal edge at A's height: 0 if A lies between its ends, else 1, since a ray
            // along an edge does not count as crossing it.
            if (dEquals(A.Y, B.Y) && dEquals(A.Y, C.Y)) {
                if ((B.X <= A.X && A.X <= C.X) || (C.X <= A.X && A.X <= B.X)) {
                    return 0;
                }
                return 1;
            }
            // Orders the edge so B is the lower end, which the half-open height test below relies
            // on.
            if (B.Y > C.Y) {
                Point2D tausch = B;
                B = C;
                C = tausch;
            }
            // A on the lower end counts as on the edge.
            if (dEquals(A.Y, B.Y) && dEquals(A.X, B.X)) {
                return 0;
            }
            // The edge counts only when A's height is above B and at most C, so a vertex shared by
            // two edges is not counted twice.
            if (A.Y <= B.Y || A.Y > C.Y) {
                return 1;
            }
            // Positive cross product means A lies left of the upward edge, so the ray to the right
            // crosses it; zero means A lies on its line.
            double kreuzprodukt = (B.X - A.X) * (C.Y - A.Y) - (B.Y - A.Y) * (C.X - A.X);
            if (dEquals(kreuzprodukt, 0)) {
                return 0;
            }
            if (kreuzprodukt > 0) {
                return -1;
            }
            if (kreuzprodukt < 0) {
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Y where the line through P1 and P2 meets x = AbstX, truncated toward zero to two
        /// decimals; NaN for a vertical line. Example: (0,0), (10,20) and AbstX = 3 give 6.
        /// </summary>
        private static double findeY(Point2D P1, Point2D P2, double AbstX) {
            double y;
            if (dEquals(P2.X - P1.X, 0)) {
                y = double.NaN;
            } else {
                y = (P2.Y - P1.Y) / (P2.X - P1.X) * (AbstX - P1.X) + P1.Y;
            }
            // Truncation cuts rather than rounds: 2.567 becomes 2.56 and -2.567 becomes -2.56; NaN
            // stays NaN.
            return Math.Truncate(y * 100) / 100;
        }

        /// <summary>
        /// X where the line through P1 and P2 meets y = AbstY, with the same truncation; NaN for a
        /// horizontal line. Example: (0,0), (10,20) and AbstY = 5 give 2.5.
        /// </summary>
        private static double findeX(Point2D P1, Point2D P2, double AbstY) {
            double x;
            if (dEquals(P2.Y - P1.Y, 0)) {
                x = double.NaN;
            } else {
                x = (P2.X - P1.X) / (P2.Y - P1.Y) * (AbstY - P1.Y) + P1.X;
            }
            return Math.Truncate(x * 100) / 100;
        }

        /// <summary>
        /// Equality with a tolerance of 1e-36, which only absorbs differences far below ordinary
        /// rounding errors, so it acts almost as an exact comparison.
        /// </summary>
        private static bool dEquals(double d1, double d2) {
            if (d1 <= d2 + 1e-36 && d1 >= d2 - 1e-36) {
                return true;
            }
            return false;
        }
    }
}
