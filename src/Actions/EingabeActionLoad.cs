/*
 * Runs the load-case calculation for an anchor design. For each load case it works out per-anchor
 * tension, shear and resultant forces, checks whether a design is possible, and passes valid cases
 * to the Bemessung design routines. Execute is the entry point: it calls getErgebnisse on the main
 * case list and, if any case uses load mode 1, also on copies forced to the first
 * AnkerLastDataList entry. getErgebnisse selects each case in turn through
 * ivm.SelectedEinwirkungen, and every force helper reads that selection and writes into the
 * anchors' per-case EinwirkungDuebel entries and into an ErgebnisViewModel passed by ref. The
 * static fields mvm, ivm and ankerkraefteOkay carry state between the helpers, and the last region
 * clips the plate outline against the concrete edges to build the layer polygon handed to the
 * tension solver.
 */
using AnchorDesign.Backend;
using AnchorDesign.Calculation;
using AnchorDesign.Statics;
using AnchorDesign.View.ViewModels;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Media3D;
using Xceed.Wpf.AvalonDock.Layout;
using Point = System.Windows.Point;

namespace AnchorDesign.Actions
{
    /// <summary>
    /// WPF command for the load input; each Execute recalculates every load case, then restores the
    /// user's selected case, the message list and the overall calculation status.
    /// </summary>
    public class EingabeActionLoad : ICommand
    {
        #region Felder
        /// <summary>
        /// Set to true before each case's force calculation and set to false when the tension or
        /// shear solver gives up; getErgebnisse reads it after the helpers to report a failed force
        /// distribution, and the dynamic loops read it to stop early.
        /// </summary>
        private static bool ankerkraefteOkay = true;
        /// <summary>
        /// Shared by every instance and by the static helpers; set by the constructor and refreshed
        /// at the start of Execute and in berechneLayerEckpunkte.
        /// </summary>
        private static MainViewModel mvm;
        /// <summary>
        /// Set only in the constructor, so a command built while MainWindow.mainViewModel was null
        /// keeps whatever an earlier instance stored there.
        /// </summary>
        private static InputViewModel ivm;
        /// <summary>
        /// Held statically so the previous subscription can be removed before a new one is added;
        /// without that, each run with manual anchor loads would attach the handler to
        /// SelectionChanged one more time.
        /// </summary>
        private static SelectionChangedEventHandler changeVisibilityHandler;
        // Declare the CanExecuteChanged event handler.
        public event EventHandler CanExecuteChanged;
        #endregion
        // Sets whether or not this command can be executed.
        public bool CanExecute(object parameter)
        {
            return true;
        }
        public EingabeActionLoad()
        {
            // Without a main view model the static fields keep their old values, and Execute then
            // works with what an earlier instance set.
            if (MainWindow.mainViewModel == null) { return; }
            mvm = MainWindow.mainViewModel;
            ivm = mvm.InputViewModel;
        }

        /// <summary>
        /// Creates a new instance so that the constructor reloads mvm and ivm from the current main
        /// view model, then runs the instance Execute.
        /// </summary>
        public static void Execute(object Parameter, bool y)
        {
            var EA = new EingabeActionLoad();
            EA.Execute(Parameter);
        }

        // Berechnung

        public void Execute(object parameter)
        {
            // Only mvm is refreshed here; ivm still refers to the InputViewModel captured when
            // this instance was constructed.
            mvm = MainWindow.mainViewModel;
            // es muss mindestens ein LastFall vorhanden sein
            if (ivm.EinwirkungenListe == null || ivm.EinwirkungenListe.Count() == 0)
            {
                // With no load cases nothing is recalculated, and the existing results, messages
                // and status stay as they are.
                return;
            }

            // The docking panel handling runs only when the main window exists; the calculation
            // below runs either way.
            if (mvm.GetMainWindow() != null)
            {
                // Load mode Id 2 is the manual per-anchor mode, as the branch comments in
                // getErgebnisse mark it; for it the per-anchor input panel is switched on and kept
                // in step with the list selection.
                if (ivm.SelectedEinwirkungen.SelectedEinwirkungAnker.Id == 2)
                {
                    MainWindow.mainViewModel.AnsEinwirkungenAnkerChecked = true;
                    MainWindow.mainViewModel.GetMainWindow().LA_EinwirkungenDuebel.IsVisible = true;
                    // The old handler is detached first, so exactly one subscription exists after
                    // this block, however often Execute runs.
                    if (changeVisibilityHandler != null)
                        MainWindow.mainViewModel.GetMainWindow().EinwirkungenListView.SelectionChanged -= changeVisibilityHandler;
                    changeVisibilityHandler = AvalonDock_ChangeVisibility;
                    MainWindow.mainViewModel.GetMainWindow().EinwirkungenListView.SelectionChanged += changeVisibilityHandler;
                    // Calls the handler once right away; any non-null sender works, because the
                    // handler only returns early on null.
                    AvalonDock_ChangeVisibility("irgendwas", null);
                }
                else
                {
                    // For other modes the panel follows the stored AnsEinwirkungenAnkerChecked
                    // flag, which stays true once a manual-mode run has set it.
                    if (MainWindow.mainViewModel.AnsEinwirkungenAnkerChecked)
                        MainWindow.mainViewModel.GetMainWindow().LA_EinwirkungenDuebel.IsVisible = true;
                    else
                        MainWindow.mainViewModel.GetMainWindow().LA_EinwirkungenDuebel.IsVisible = false;
                }
            }


            // zwischenspeicher des aktuellen Ausgewählten LastFalls
            var selectedEinwirkung = new Einwirkungen(ivm.SelectedEinwirkungen);
            // A copy is taken because getErgebnisse reassigns ivm.SelectedEinwirkungen to each
            // case in turn. The copy's Id is used afterwards to find the user's case again, and
            // its StatusLF and StatusBerechnung become the starting values of every case.
            int aktStatusLF = selectedEinwirkung.StatusLF;
            bool aktStatusBerechnung = selectedEinwirkung.StatusBerechnung;

            // Becomes true when at least one case uses load mode Id 1, which triggers the extra
            // calculation on the copied list.
            bool stat = false;
            ObservableCollection<Einwirkungen> ElStatisch = new ObservableCollection<Einwirkungen>();
            ElStatisch.Clear();

            for (int i = 0; i < ivm.EinwirkungenListe.Count(); i++)
            {
                // Results are cleared first; getErgebnisse then gives every case a fresh result,
                // so the status loop at the end reads only results from this run.
                ivm.EinwirkungenListe[i].Ergebnis = null;
                if (ivm.EinwirkungenListe[i].SelectedEinwirkungAnker.Id == 1)
                {
                    stat = true;
                }
                ElStatisch.Add(new Einwirkungen(ivm.EinwirkungenListe[i]));
                // Each copy is forced to the first AnkerLastDataList entry, so the copies are
                // calculated in that load mode while the originals keep their own modes.
                ElStatisch.Last().SelectedEinwirkungAnker = AppStatics.AnkerLastDataList[0];
            }
            if (stat)
            {
                // The copied list is calculated first, so the main-list run that follows leaves
                // ivm.SelectedEinwirkungen pointing at a main-list object.
                ivm.EinwirkungenListeStat = getErgebnisse(ElStatisch, aktStatusLF, aktStatusBerechnung);
            }

            // getErgebnisse returns the same collection it receives, so this assignment keeps the
            // same list object, with updated entries.
            ivm.EinwirkungenListe = getErgebnisse(ivm.EinwirkungenListe, aktStatusLF, aktStatusBerechnung);

            // zurueckversetzung des aktuellen ausgewählten LastFalls nach Berechnung aller LastFälle
            for (int i = 0; i < ivm.EinwirkungenListe.Count(); i++)
            {
                // Matching by Id restores the user's selection; if no Id matches, the last case of
                // the list stays selected from the loop in getErgebnisse.
                if (ivm.EinwirkungenListe[i].Id == selectedEinwirkung.Id)
                {
                    ivm.SelectedEinwirkungen = ivm.EinwirkungenListe[i];
                    break;
                }
            }

            #region Meldungen updaten
            //alle allgemeinen Meldungen löschen
            MainWindow.mainViewModel.MeldungenListe.Clear();

            //alle allgemeinen Meldungen einfügen
            for (int j = 0; j < MainWindow.mainViewModel.MeldungenListeAbt.Count(); j++)
            {
                // General messages come first, then the selected case's own messages, so the list
                // always shows the messages of the case currently in view.
                MainWindow.mainViewModel.MeldungenListe.Add(MainWindow.mainViewModel.MeldungenListeAbt[j]);
            }
            //Meldungen des ausgewählten lastfalls einfügen
            if (ivm.SelectedEinwirkungen.Ergebnis != null)
            {
                // Only the selected case contributes its calculation messages; other cases keep
                // theirs in their own Ergebnis.
                for (int j = 0; j < ivm.SelectedEinwirkungen.Ergebnis.MeldungenListe.Count(); j++)
                {
                    MainWindow.mainViewModel.MeldungenListe.Add(ivm.SelectedEinwirkungen.Ergebnis.MeldungenListe[j]);

                }
            }
            #endregion

            // setze das gesamt Berechnungsergebnis auf 0
            MainWindow.mainViewModel.StatusBerechnung = 0;

            // DIN - Update
            for (int i = 0; i < ivm.EinwirkungenListe.Count(); i++)
            {
                // The overall status is the largest StatusLF among the cases; with StatusLF values
                // 0, 2 and 1 it ends as 2.
                if (ivm.EinwirkungenListe[i].StatusLF > MainWindow.mainViewModel.StatusBerechnung)
                {
                    MainWindow.mainViewModel.StatusBerechnung = ivm.EinwirkungenListe[i].StatusLF;
                }
                // A result whose StatusVdsM is positive infinity sets the status to -1. The loop
                // runs in list order, so a later case with a higher StatusLF replaces that -1.
                if (ivm.EinwirkungenListe[i].Ergebnis.StatusVdsM == Double.PositiveInfinity)
                {
                    MainWindow.mainViewModel.StatusBerechnung = -1;
                }
            }
        }

        /// <summary>
        /// Calculates every case of EL in place and returns the same collection. For each case it
        /// selects the case, picks the design method letter, resets the statuses, asks
        /// Kontrolle.checkLoad whether the input allows a calculation, derives the anchor forces
        /// through the branch for the case's type, checks the preconditions, and runs the matching
        /// Bemessung routine. The ErgebnisViewModel built along the way becomes the case's
        /// Ergebnis.
        /// </summary>
        public ObservableCollection<Einwirkungen> getErgebnisse(ObservableCollection<Einwirkungen> EL, int aktStatusLF, bool aktStatusBerechnung)
        {
            var El = new ObservableCollection<Einwirkungen>();
            // El refers to EL itself, so every change lands in the caller's collection.
            El = EL;
            // Ermittlung der Zugkraftverteilung/Querkraftverteilung, Drucklast, Durchstanzkraft/Spalten
            for (int lf = 0; lf < El.Count(); lf++)
            {
                // zuerst mal den einzelnen LastFall auswählen
                ivm.SelectedEinwirkungen = El[lf];

                #region Prüfung ob für Berechnung vorbereitet & Parameter setzen
                // A new result object per case means that the summing helpers such as
                // getResultierende start from default values.
                var ergebnisse = new ErgebnisViewModel();
                ergebnisse.LastfallID = ivm.SelectedEinwirkungen.Id;

                // für welche Bemessung wird maßgebend.
                switch (ivm.SelectedBemessungsverfahren.Id)
                {
                    // Bemessungsverfahren Id 0 gives A and Id 1 gives Aplus. Id 2 takes the letter
                    // from the anchor's Property_Bemessungsverfahren: 1 gives B, 2 gives C,
                    // anything else gives A. Any other Id leaves CalcMethTyp at its default.
                    case 0:
                        ergebnisse.CalcMethTyp = "A";
                        break;
                    case 1:
                        ergebnisse.CalcMethTyp = "Aplus";
                        break;
                    case 2:
                        if (mvm.SelectedAnchor.Property_Bemessungsverfahren == 1)
                            ergebnisse.CalcMethTyp = "B";
                        else if (mvm.SelectedAnchor.Property_Bemessungsverfahren == 2)
                            ergebnisse.CalcMethTyp = "C";
                        else
                            ergebnisse.CalcMethTyp = "A";
                        break;
                }
                // Every case starts with the status values copied from the case that was selected
                // when Execute began; checkAbstandsmontage and checkLastEingabe only ever set
                // StatusBerechnung to false.
                ivm.SelectedEinwirkungen.StatusLF = aktStatusLF;
                ivm.SelectedEinwirkungen.StatusBerechnung = aktStatusBerechnung;


                // prüfung ob Berechnung möglich
                if (Kontrolle.checkLoad(ref ergebnisse, lf))
                {
                    // Action type 3 takes the Min/Max-based dynamic path, which splits the case
                    // into single cases and reduces their anchor forces to ranges.
                    if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 3)    // wechselwirkung
                    {
                        ankerkraefteOkay = true;
                        getZuglastDynamic(ref ergebnisse);
                        getQuerlastDynamic(ref ergebnisse);
                    }
                    else if (ivm.SelectedEinwirkungen.SelectedEinwirkungAnker.Id != 2)  // keine manuellen Lasten
                    {
                        // Load modes other than 2 distribute the case totals over the anchors
                        // through the tension and shear solvers.
                        ankerkraefteOkay = true;
                        if (ivm.SelectedEinwirkungen.SelectedEinwirkungAnker.Id == 1)   // elastische maximallast Anker
                        {
                            getZuglastElast(ref ergebnisse);
                        }
                        else
                        {
                            getZuglast(ref ergebnisse);
                        }
                        getQuerlast(ref ergebnisse);
                        getResultierende(ref ergebnisse);
                        //Ermittelte Lasten in LF speichern
                        ivm.SelectedEinwirkungen.UserZuglast = ergebnisse.SummeZuglast;
                        // The solver totals and centroids are stored on the case itself;
                        // getZuglastManuell reads these User fields back when the case is later
                        // calculated in manual mode.
                        ivm.SelectedEinwirkungen.UserDrucklast = ergebnisse.SummeDrucklast;
                        ivm.SelectedEinwirkungen.UserZx = ergebnisse.SchwerpunktZuglast[0];
                        ivm.SelectedEinwirkungen.UserZy = ergebnisse.SchwerpunktZuglast[1];
                        ivm.SelectedEinwirkungen.UserDx = ergebnisse.SchwerpunktDrucklast[0];
                        ivm.SelectedEinwirkungen.UserDy = ergebnisse.SchwerpunktDrucklast[1];


                    }
                    else  // manuelle Lasten
                    {
                        // Manual mode takes the per-anchor values the user entered on each
                        // anchor's SelectedEinwirkungDuebel instead of running a solver.
                        ankerkraefteOkay = true;
                        getZuglastManuell(ref ergebnisse);
                        getQuerlastManuell(ref ergebnisse);
                        getResultierendeManuell(ref ergebnisse);
                    }

                    // These flags are derived from the final totals, so they override any
                    // QuerkraefteVorhanden value set inside getQuerlast.
                    if (ergebnisse.SummeZuglast > 0)
                    {
                        ergebnisse.ZugkraefteVorhanden = true;
                    }
                    else
                    {
                        ergebnisse.ZugkraefteVorhanden = false;
                    }

                    if (ergebnisse.MaxQuerlast > 0)
                    {
                        ergebnisse.QuerkraefteVorhanden = true;
                    }
                    else
                    {
                        ergebnisse.QuerkraefteVorhanden = false;
                    }

                    // A solver failure in any branch stops the case here with message 30; when
                    // AppStatics.intern is set, the solvers' own error texts are added as well.
                    if (!ankerkraefteOkay)
                    {
                        ergebnisse.MeldungenListe.Add(new Meldungen(30, "Fehler_bei_der_Ermittlung_der_Ankerkraefte.", "Berechnung_gestoppt.", "Bitte_wenden_Sie_sich_an_unsere_technische_Abteilung."));
                        if (AppStatics.intern)
                        {
                            if (ergebnisse.FehlerTextZug != "")
                            {
                                ergebnisse.MeldungenListe.Add(new Meldungen(30, "Fehler Zugkraftberechnung: ", ergebnisse.FehlerTextZug, ""));
                            }
                            if (ergebnisse.FehlerTextQuerzug != "")
                            {
                                ergebnisse.MeldungenListe.Add(new Meldungen(30, "Fehler Querkraftberechnung: ", ergebnisse.FehlerTextQuerzug, ""));
                            }
                        }
                        El[lf].StatusBerechnung = false;
                    }
                    else if (!ergebnisse.ZugkraefteVorhanden && !ergebnisse.QuerkraefteVorhanden && ergebnisse.SummeDrucklast <= 0)
                    {
                        // A case with no tension, no shear and no compression is reported with
                        // message 20 and is not designed.
                        ergebnisse.MeldungenListe.Add(new Meldungen(20, "Es_wurde_keine_Belastung_eingegeben!", false, "", false, ""));
                        El[lf].StatusBerechnung = false;
                    }
                    else
                    {
                        // Both checks can only set StatusBerechnung to false; the design below
                        // runs only if it is still true afterwards.
                        checkAbstandsmontage(ref ergebnisse, lf);
                        checkLastEingabe(ref ergebnisse, lf);

                        if (El[lf].StatusBerechnung)       // prüfung ob zb A-Plus vor A aufgerufen wird
                        {
                            try
                            {
                                // Method B always uses calcEC2_VerfahrenB. For the other methods,
                                // action type 3 uses calcEC2_TR061 and all remaining cases use
                                // calcEC2.
                                if (ergebnisse.CalcMethTyp == "B")
                                {
                                    Bemessung.calcEC2_VerfahrenB(ref ergebnisse);
                                }
                                else if (El[lf].SelectedEinwirkung.Id == 3)  //seismischer lastfall
                                {
                                    Bemessung.calcEC2_TR061(ref ergebnisse);
                                }
                                else
                                {
                                    Bemessung.calcEC2(ref ergebnisse);
                                }
                            }
                            catch (InvalidOperationException)      // keine Querlastverteilung für einen Betonkantenfall
                            {
                                // The InvalidOperationException from the design routines is turned
                                // into the same message 30 as a failed force calculation, and the
                                // case is marked as not calculated.
                                ergebnisse.MeldungenListe.Add(new Meldungen(30, "Fehler_bei_der_Ermittlung_der_Ankerkraefte.", "Berechnung_gestoppt.", "Bitte_wenden_Sie_sich_an_unsere_technische_Abteilung."));
                                El[lf].StatusBerechnung = false;
                            }
                        }
                    }
                }
                else
                {
                    // When the input check fails, the stored totals and centroids are set to zero,
                    // so no solver values from an earlier run stay on the case.
                    ivm.SelectedEinwirkungen.UserZuglast = 0;
                    ivm.SelectedEinwirkungen.UserDrucklast = 0;
                    ivm.SelectedEinwirkungen.UserZx = 0;
                    ivm.SelectedEinwirkungen.UserZy = 0;
                    ivm.SelectedEinwirkungen.UserDx = 0;
                    ivm.SelectedEinwirkungen.UserDy = 0;
                }
                #endregion
                if (El[lf].Ergebnis == null)
                {
                    El[lf].Ergebnis = new ErgebnisViewModel();
                }
                // The case ends up with this iteration's result whether or not a design ran, so
                // its messages are always available to Execute.
                El[lf].Ergebnis = ergebnisse;
            }
            return El;
        }
        /// <summary>
        /// Walks through all layout contents of the docking manager, finds the one whose ContentId
        /// is panelEinwirkungenDuebel, and shows or hides it according to
        /// AnsEinwirkungenAnkerChecked; the search stops at the first match.
        /// </summary>
        public void AvalonDock_ChangeVisibility(object sender, EventArgs e)
        {
            // Execute calls this directly with a placeholder sender, so only a null sender is
            // skipped.
            if (sender == null) { return; }
            foreach (LayoutAnchorable item in MainWindow.mainViewModel.GetMainWindow()._dockingManager.Layout.Descendents().OfType<LayoutContent>())
            {
                if (item.ContentId == "panelEinwirkungenDuebel")
                {
                    if (MainWindow.mainViewModel.AnsEinwirkungenAnkerChecked == true)
                    {
                        item.IsVisible = true;
                        break;
                    }
                    else
                    {
                        item.IsVisible = false;
                        break;
                    }
                }
            }
        }
        #region Ermittle Lasten (Statisch)
        /// <summary>
        /// Decides whether the shear is designed with bending of the anchor shaft (BoolCalcBiegung)
        /// and records in NoCalcBiegung why it is not: 1 with no standoff, 2 when
        /// Bedingung6223Checked is set, 3 with no shear. It also blocks combinations that the
        /// messages mark as not covered, and it only ever writes false to StatusBerechnung.
        /// </summary>
        private static void checkAbstandsmontage(ref ErgebnisViewModel evm, int lf)
        {
            bool Status = true;
            // Equals(0) on a double compares exactly, so any nonzero shear, however small, takes
            // this branch.
            if (!evm.MaxQuerlast.Equals(0))
            {
                // Nutzung Abstandsmontage -> bedeutet es entsteht eine Biegebeanspruchung im Schaft des Ankers
                if (ivm.AbstandsmontageSelectedItem.ID > 0 || ivm.NichtmetallChecked)
                {
                    if (ivm.AbstandsmontageSelectedItem.ID == 1 && ivm.MetallChecked)                // Sonderfall Abstandsmontage + Metall + Mörtelschicht vorhanden
                    {
                        // Example: Av_MGewinde 12 gives a threshold of 6, so AbstandEText 8 takes
                        // this branch and AbstandEText 6 does not.
                        if (ivm.AbstandEText > (mvm.SelectedAnchor.Av_MGewinde / 2d))     // wenn Mörtelschicht + Kriterium überhalb, dann berechung möglich
                        {
                            // For action type 1 a layer thicker than half the thread size is
                            // rejected with message 30 and bending is switched off.
                            if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 1)   // sonderfall erdbeben ist nicht möglich
                            {
                                evm.MeldungenListe.Add(new Meldungen(30, "Nur_Befestigungen_unter_seismischer_Beanspruchung_mit_einer_Moertelausgleichsschicht_mit_einer_Dicke_e_kleiner_d_halbe_sind_durch_das_Bemessungsverfahren_abgedeckt.", false, "", false, ""));
                                evm.BoolCalcBiegung = false;
                                Status = false;
                            }
                            else
                            {
                                evm.BoolCalcBiegung = true;
                            }
                        }
                        else   // wenn Kriterium unterhalb, dann berechnung nach zweideutigkeit auswaehlen 
                        {
                            // At or below half the thread size, the choice follows
                            // Bedingung6223Checked: when unchecked the shear is designed with
                            // bending; when checked it is designed without bending and reason 2 is
                            // recorded.
                            if (!ivm.Bedingung6223Checked)
                            {
                                evm.BoolCalcBiegung = true;
                            }
                            else
                            {
                                evm.BoolCalcBiegung = false;
                                evm.NoCalcBiegung = 2;
                            }
                        }
                    }
                    else
                    {
                        evm.BoolCalcBiegung = true;
                    }
                }
                else  // keine abstandsmontage angeklickt
                {
                    // For anchor types 41000, 42000 and 43000, bending is switched on only with
                    // Montageart 0 and a DimtText below Av_tfixmin; otherwise BoolCalcBiegung
                    // keeps the value the new ErgebnisViewModel started with.
                    if (ivm.SelectedAnchorType.AnkerID == 41000 || ivm.SelectedAnchorType.AnkerID == 42000 || ivm.SelectedAnchorType.AnkerID == 43000)
                    {
                        if (ivm.SelectedMontageart.Id == 0 && ivm.DimtText < mvm.SelectedAnchor.Av_tfixmin) // Ausnahme: hohlschrauben Typ F
                        {
                            evm.BoolCalcBiegung = true;
                        }
                    }
                    else
                    {
                        // All other anchor types without standoff are designed without bending,
                        // with reason 1.
                        evm.BoolCalcBiegung = false;
                        evm.NoCalcBiegung = 1;
                    }
                }
            }
            else
            {
                // Without shear there is no lever-arm bending, so reason 3 is recorded.
                evm.BoolCalcBiegung = false;
                evm.NoCalcBiegung = 3;
            }

            // Bending near a concrete edge is only accepted with method Aplus. Method A gets a
            // message pointing to the engineering solution, and the other methods get a plain
            // refusal.
            if (evm.BoolCalcBiegung && evm.CalcMethTyp != "Aplus" && ivm.AnzahlRaender > 0)
            {
                Status = false;
                if (evm.CalcMethTyp == "A")
                {
                    evm.MeldungenListe.Add(new Meldungen(30, "Befestigungen_bei_denen_die_Querlast_mit_einem_Hebelarm_einwirkt", "Die_Bemessung_nach_EN_1992-4_Fachpublikationen_bietet_eine_ingenieursmaeßige_Loesung.", ""));
                }
                else
                {
                    evm.MeldungenListe.Add(new Meldungen(30, "Befestigungen_bei_denen_die_Querlast_mit_einem_Hebelarm_einwirkt_koennen_randnah_nicht_nachgewiesen_werden", "", ""));
                }
            }

            // For anchor types 51000 and 52000, bending under action type 2 blocks the case.
            if (ivm.SelectedAnchorType.AnkerID == 51000 || ivm.SelectedAnchorType.AnkerID == 52000) //Duebel
            {
                if (evm.BoolCalcBiegung && ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 2)
                {
                    Status = false;
                    evm.MeldungenListe.Add(new Meldungen(30, "Der_ausgewaehlte_Duebel_kann_unter_Brandeinwirkung_mit_einer_Moertelausgleichsschicht_nur_mit_einer_Dicke_e_kleinergleich_d/2_bemessen_werden.", "", ""));
                }
            }

            if (!evm.MaxQuerlast.Equals(0))
            {
                // Applies only to Bemessungsverfahren 1 with standoff and a user-given hole
                // diameter. A hole wider than the anchor's Av_df is allowed only with AlphaText at
                // most 1; for example, Av_df 14 and User_dfText 16 block the case at AlphaText 2
                // and pass at AlphaText 1.
                if (ivm.SelectedBemessungsverfahren.Id == 1 && ivm.AbstandsmontageSelectedItem.ID > 0 && ivm.DfUserChecked)
                {
                    if (mvm.InputViewModel.User_dfText > mvm.SelectedAnchor.Av_df) // Durchgangslochdurchmesser zu gross
                    {
                        if (ivm.AlphaText > 1)
                        {
                            Status = false;
                            string Text = mvm.SelectedAnchor.Av_df.ToString();
                            evm.MeldungenListe.Add(new Meldungen(30, "Der_gewaehlte_Durchmesser_df_des_Durchgangslochs_im_Anbauteil_entspricht_nicht_den_Vorgaben_in_der_Bewertung.", "Durchgangsloch_laut_Bewertung::" + Text, "Eine_Bemessung_ist_nur_bei_einem_Einspanngrad_αM=1_ moeglich."));
                        }
                    }
                }

            }

            // Status is never written as true, so a false set earlier by another check is not
            // undone.
            if (!Status)
            {
                ivm.SelectedEinwirkungen.StatusBerechnung = Status;
            }
        }
        /// <summary>
        /// Blocks manual-load cases that have shear while any concrete edge is ticked, using
        /// message 30. It writes the status to ivm.EinwirkungenListe at index lf.
        /// </summary>
        private static void checkLastEingabe(ref ErgebnisViewModel evm, int lf)
        {
            bool Status = true;

            #region wenn manuelle Lasten, dann keine zugkraefte vorhanden
            if (ivm.SelectedEinwirkungen.SelectedEinwirkungAnker.Id == 2)
            {
                if (evm.QuerkraefteVorhanden)
                {
                    if (ivm.RandLinksChecked || ivm.RandRechtsChecked || ivm.RandObenChecked || ivm.RandUntenChecked)
                    {
                        evm.MeldungenListe.Add(new Meldungen(30, "Bei manuellen Lasten ist noch kein Betonkantenbruch programmiert und kann demzufolge auch noch nicht bemessen werden.", false, "", false, ""));
                        Status = false;
                    }
                }
            }
            #endregion

            if (!Status)
            {
                ivm.EinwirkungenListe[lf].StatusBerechnung = Status;
            }
        }
        private static void getResultierende(ref ErgebnisViewModel evm)
        {
            evm.AnzahlAnkerMF = 0;

            for (int i = 0; i < MainWindow.mainViewModel.DuebelListe.Count; i++)
            {
                double N;
                // Compression, that is a negative Nzd, counts as zero, so only tension enters the
                // resultant; for example, Nzd -2, Vx 3 and Vy 4 give F = 5.
                if (MainWindow.mainViewModel.DuebelListe[i].GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id).Nzd > 0)
                {
                    N = MainWindow.mainViewModel.DuebelListe[i].GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id).Nzd;
                }
                else
                {
                    N = 0;
                }
                double Vx = MainWindow.mainViewModel.DuebelListe[i].GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id).Vxd;
                double Vy = MainWindow.mainViewModel.DuebelListe[i].GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id).Vyd;

                double F = Math.Sqrt(Math.Pow(N, 2) + Math.Pow(Vx, 2) + Math.Pow(Vy, 2));
                MainWindow.mainViewModel.DuebelListe[i].GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id).Fresd = F;
                // The sums use +=, which works because getErgebnisse hands over a fresh
                // ErgebnisViewModel for each case.
                evm.NgEd += N;
                evm.VxgEd += Vx;
                evm.VygEd += Vy;
                if (F > evm.MaxSchraegzuglast)
                {
                    evm.MaxSchraegzuglast = F;
                }
                // Every anchor with a nonzero resultant counts toward AnzahlAnkerMF.
                if (F > 0)
                {
                    evm.AnzahlAnkerMF += 1;
                }
            }
            for (int i = 0; i < MainWindow.mainViewModel.DuebelListe.Count(); i++)
            {
                // The expression does not depend on i, so FgEd becomes the resultant of the case's
                // own Nzd, Vxd and Vyd whenever there is at least one anchor.
                evm.FgEd = Math.Sqrt(Math.Pow(ivm.SelectedEinwirkungen.Nzd, 2) + Math.Pow(ivm.SelectedEinwirkungen.Vxd, 2) + Math.Pow(ivm.SelectedEinwirkungen.Vyd, 2));
            }
        }
        #endregion
        #region Ermittle dynamische Lasten
        /// <summary>
        /// Splits the case's Min/Max tension loads into single load cases and solves each one with
        /// getZuglast. It then reduces the per-anchor tension to a range: Nzd becomes the largest
        /// value, DeltaNEd the spread, and NElod the smallest value when Property_fatigueBemI is
        /// set. Each single case is appended to evm.lfEinwirkungen, which getZuglast reads through
        /// Last().
        /// </summary>
        private static void getZuglastDynamic(ref ErgebnisViewModel evm)
        {
            // alle wirkenden kraefte in eine doppelt Liste aufnehmen
            List<List<double>> values = new List<List<double>>();
            // Each row is {Max, Min, 0.0} for Nzd, Mxd and Myd; countSigns sets how many leading
            // entries of each row are combined.
            values.Add(new List<double> { ivm.SelectedEinwirkungen.NzdMax, ivm.SelectedEinwirkungen.NzdMin, 0.0 });
            values.Add(new List<double> { ivm.SelectedEinwirkungen.MxdMax, ivm.SelectedEinwirkungen.MxdMin, 0.0 });
            values.Add(new List<double> { ivm.SelectedEinwirkungen.MydMax, ivm.SelectedEinwirkungen.MydMin, 0.0 });

            List<int> countSigns = new List<int>();
            //bestimmung wirkrichtungen kraefte
            for (int i = 0; i < values.Count(); i++)
            {
                // Both values zero gives 1, so only the zero Max is used. Opposite signs give 3
                // (Max, Min and 0.0), equal signs with different values give 2, and equal values
                // give 1. Examples: Max 10 with Min -5 gives 3, Max 10 with Min 4 gives 2, and 7
                // with 7 gives 1. Because Math.Sign(0) is 0, a zero paired with a nonzero value
                // counts as opposite signs.
                countSigns.Add(0);
                if (values.ElementAt(i)[0].Equals(0))
                {
                    if (values.ElementAt(i)[1].Equals(0))
                    {
                        countSigns[i] = 1;
                        continue;
                    }
                }
                if (values.ElementAt(i)[0].Equals(0))
                {
                    if (values.ElementAt(i)[1].Equals(0))
                    {
                        countSigns[i] = 2;
                        continue;
                    }
                }

                if (!Math.Sign(values.ElementAt(i)[0]).Equals(Math.Sign(values.ElementAt(i)[1])))
                {
                    countSigns[i] = 3;
                }
                else
                {
                    if (!values.ElementAt(i)[0].Equals(values.ElementAt(i)[1]))
                    {
                        countSigns[i] = 2;
                    }
                    else
                    {
                        countSigns[i] = 1;
                    }
                }
            }
            // einzellastfaelle erstellen
            var EventuellMax = new List<double>();
            var EventuellMin = new List<double>();
            int index = 0;
            // The nested loops build every combination, up to 3 × 3 × 3 = 27 single cases; counts
            // of 3, 2 and 1 give 6.
            for (int i = 0; i < countSigns[0]; i++)
            {
                for (int j = 0; j < countSigns[1]; j++)
                {
                    for (int k = 0; k < countSigns[2]; k++)
                    {
                        // The single case carries the chosen Nzd, Mxd and Myd, with no shear; the
                        // other constructor arguments are fixed values.
                        evm.lfEinwirkungen.Add(new Einwirkungen(values.ElementAt(0)[i], 0, 0, values.ElementAt(1)[j], values.ElementAt(2)[k], 0, 0.5, 0, false, 0));

                        // getZuglast sees action type 3 and stores the per-anchor result in this
                        // last single case rather than on the anchors.
                        getZuglast(ref evm);
                        // A failed solve ends the method at once, and getErgebnisse then reports
                        // the failure through ankerkraefteOkay.
                        if (!ankerkraefteOkay)
                        {
                            return;
                        }
                        for (int ll = 0; ll < mvm.DuebelListe.Count; ll++)
                        {
                            // The first single case seeds both lists; after that, EventuellMax
                            // keeps the smallest and EventuellMin the largest Nzd for each anchor.
                            if (index == 0)
                            {
                                EventuellMax.Add(evm.lfEinwirkungen.Last().lf_EinwirkungDuebel[ll].Nzd);
                                EventuellMin.Add(evm.lfEinwirkungen.Last().lf_EinwirkungDuebel[ll].Nzd);
                            }
                            EventuellMax[ll] = Math.Min(EventuellMax[ll], evm.lfEinwirkungen.Last().lf_EinwirkungDuebel[ll].Nzd);
                            EventuellMin[ll] = Math.Max(EventuellMin[ll], evm.lfEinwirkungen.Last().lf_EinwirkungDuebel[ll].Nzd);
                        }
                        index++;
                    }
                }
            }

            for (int ll = 0; ll < mvm.DuebelListe.Count; ll++)
            {
                // Example: an anchor with Nzd 2 in one single case and 9 in another gets a delta
                // of 7, Nzd 9 and, with Property_fatigueBemI set, NElod 2.
                double delta = EventuellMin[ll] - EventuellMax[ll];
                if (mvm.SelectedAnchor.Property_fatigueBemI == false)
                {
                    MainWindow.mainViewModel.DuebelListe.ElementAt(ll).GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id).NElod = 0.0;
                }
                else
                {
                    MainWindow.mainViewModel.DuebelListe.ElementAt(ll).GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id).NElod = EventuellMax[ll];
                }
                MainWindow.mainViewModel.DuebelListe.ElementAt(ll).GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id).DeltaNEd = delta;
                MainWindow.mainViewModel.DuebelListe.ElementAt(ll).GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id).Nzd = EventuellMin[ll];
                // SummeZuglast here is the sum of the per-anchor ranges, not a sum of tensions.
                evm.SummeZuglast += delta;

            }
        }
        #endregion
        /// <summary>
        /// Sets up the plate-and-anchor tension problem for the selected case and solves it with
        /// Zug.Tension. It builds the layer outline and the anchor positions in a y-up frame, picks
        /// the allowed compression stress, derives the solver options from the input, and then
        /// copies the per-anchor tension and the group values into the anchors' entries and into
        /// evm. For action type 3 it works on the last single case in evm.lfEinwirkungen instead of
        /// on the anchors.
        /// </summary>
        private static void getZuglast(ref ErgebnisViewModel evm)
        {
            var MyLayerEckpunkte = new List<Point2D>();
            // An empty outline, from a plate without corners, makes corners 0 and selects the
            // other solver parameter set below.
            MyLayerEckpunkte = berechneLayerEckpunkte();

            double aktMaxRzulHook = 0.0;
            double aktMaxRrecHook = 0.0;
            int corners = MyLayerEckpunkte.Count;

            Point[] arrMyPlatteEckpunkte = new Point[corners];
            // Plattengeometrie in DLX Form bringen (Kartesisches Koordinatentsyst.) y umdrehen
            for (int i = 0; i < corners; i++)
            {
                // Negating Y turns the layer coordinates into the frame the solver expects; a
                // corner at (50, 30) is passed as (50, -30).
                arrMyPlatteEckpunkte[i] = new Point(MyLayerEckpunkte[i].X, -1.0 * MyLayerEckpunkte[i].Y);
            }
            // Schrauben ermitteln Liste nach arry umwandeln (Schrauben-Position Transformieren)
            Point[] arrMySchraubenpositionen = new Point[MainWindow.mainViewModel.DuebelListe.Count];
            for (int i = 0; i < MainWindow.mainViewModel.DuebelListe.Count; i++)
            {
                //array arrMySchraubenPosition(i) hat keine z Koordinate mehr
                arrMySchraubenpositionen[i] = new Point(MainWindow.mainViewModel.DuebelListe.ElementAt(i).MyPosition.X, -1.0 * MainWindow.mainViewModel.DuebelListe.ElementAt(i).MyPosition.Z);

            }

            double wLastNormalkraft_control = ivm.SelectedEinwirkungen.Nzd;
            double wLastBiegemomentX_control = ivm.SelectedEinwirkungen.MxdSP;
            double wLastBiegemomentY_control = ivm.SelectedEinwirkungen.MydSP;

            // For action type 3 the loads of the current single case replace the case totals;
            // getZuglastDynamic adds that single case before each call.
            if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 3)
            {
                wLastNormalkraft_control = evm.lfEinwirkungen.Last().Nzd;
                wLastBiegemomentX_control = evm.lfEinwirkungen.Last().Mxd;
                wLastBiegemomentY_control = evm.lfEinwirkungen.Last().Myd;
            }

            var zShift = new Point(mvm.VerschiebungDlx, mvm.VerschiebungDly);

            double wSigmaMaxN = 0;
            double wSigmaMaxC = 0;

            #region macro zur bestimmung von sigmaMaxN und SigmaMaxC
            // With standoff ID 1, a second stress limit is stepped by MoertelFestigkeit in bands
            // of 5, from below 20 up to 50 and above; for example, 28 falls in the band below 30
            // and gives 31000.
            if (ivm.AbstandsmontageSelectedItem.ID == 1)
            {
                if (MainWindow.mainViewModel.MoertelFestigkeit < 20)
                {
                    wSigmaMaxC = 27000.0d;
                }
                else if (MainWindow.mainViewModel.MoertelFestigkeit < 25)
                {
                    wSigmaMaxC = 30000.0d;
                }
                else if (MainWindow.mainViewModel.MoertelFestigkeit < 30)
                {
                    wSigmaMaxC = 31000.0d;
                }
                else if (MainWindow.mainViewModel.MoertelFestigkeit < 35)
                {
                    wSigmaMaxC = 33000.0d;
                }
                else if (MainWindow.mainViewModel.MoertelFestigkeit < 40)
                {
                    wSigmaMaxC = 34000.0d;
                }
                else if (MainWindow.mainViewModel.MoertelFestigkeit < 45)
                {
                    wSigmaMaxC = 35000.0d;
                }
                else if (MainWindow.mainViewModel.MoertelFestigkeit < 50)
                {
                    wSigmaMaxC = 36000.0d;
                }
                else
                {
                    wSigmaMaxC = 37000.0d;
                }
            }
            // Example: Fck 30 gives fcm 38 and rs = 22 · 3.8^0.3 ≈ 32.84, which is rounded to 33
            // and scaled to 33000. Math.Round rounds a midpoint to the even number, so 32.5 would
            // become 32.
            var fcm = ivm.Fck + 8d;
            var rs = (22 * Math.Pow(fcm / 10, 0.3));
            wSigmaMaxN = Math.Round(rs) * 1000;
            double wMaxSpannung;
            // When a mortar limit exists, the smaller limit is used; with 33000 and 31000 the
            // solver gets 31000.
            if (wSigmaMaxC > 0)
            {
                wMaxSpannung = Math.Min(wSigmaMaxN, wSigmaMaxC);
            }
            else
            {
                wMaxSpannung = wSigmaMaxN;
            }
            #endregion

            double wmodulkunstoff = 210000;

            int mymontageartkunststoff = 0;
            // Standoff IDs map to the solver's mounting codes: 1 gives 3, 2 gives 1, 3 and 4 give
            // 2, and anything else gives 0.
            switch (ivm.AbstandsmontageSelectedItem.ID)
            {
                case 1:
                    mymontageartkunststoff = 3;
                    break;
                case 2:
                    mymontageartkunststoff = 1;
                    break;
                case 3:
                case 4:
                    mymontageartkunststoff = 2;
                    break;
                default:
                    mymontageartkunststoff = 0;
                    break;
            }

            int wKampffaktor = 62836915;
            int wDuebeltyp;
            // Rebar gives 2, screw gives 3, and all other anchors give 1; only type 3 passes a
            // nonzero Av_d0 further down.
            if (MainWindow.mainViewModel.SelectedAnchor.Type_Rebar)
            {
                wDuebeltyp = 2;
            }
            else if (MainWindow.mainViewModel.SelectedAnchor.Type_Screw)
            {
                wDuebeltyp = 3;
            }
            else
            {
                wDuebeltyp = 1;
            }

            bool wCheckDrucklasten = false;
            if (AppStatics.dll_druck)
            {
                wCheckDrucklasten = true;
            }

            double rwMadendurchmesser = 0.0;
            if (wDuebeltyp == 3)
            {
                rwMadendurchmesser = MainWindow.mainViewModel.SelectedAnchor.Av_d0;
            }

            int wGrobImkriterium = 100;
            int wFeinImkriterium = 100;

            //prüfe nur druckkrafteinleitung wenn nur diese wirkt
            if (dEquals(wLastNormalkraft_control, 0) && dEquals(wLastBiegemomentX_control, 0) && dEquals(wLastBiegemomentY_control, 0))
            {

                // Without axial load and moments no solver runs. Type 3 gets a zero tension entry
                // per anchor for the single case; other types get zero Nzd on the anchors and zero
                // totals.
                if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 3)
                {
                    evm.lfEinwirkungen.Last().lf_EinwirkungDuebel = new ObservableCollection<EinwirkungDuebel>();

                    for (int numberDuebel = 0; numberDuebel < mvm.DuebelListe.Count(); numberDuebel++)
                    {
                        var item = new EinwirkungDuebel();
                        item.Nzd = 0.0;
                        evm.lfEinwirkungen.Last().lf_EinwirkungDuebel.Add(item);
                    }
                }
                else
                {
                    for (int i = 0; i < MainWindow.mainViewModel.DuebelListe.Count; i++)
                    {
                        MainWindow.mainViewModel.DuebelListe.ElementAt(i).GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id).Nzd = 0.0; // wenn keine aktionen vorhanden Zugkraefte gleich null 
                    }
                    // Load mode 1 clears the Stat fields; the other modes clear the normal totals
                    // and the lever distance.
                    if (MainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen.SelectedEinwirkungAnker.Id == 1)
                    {
                        evm.MaxZuglastStat = 0;
                        evm.SummeZuglastStat = 0;
                    }
                    else
                    {
                        evm.MaxZuglast = 0;
                        evm.SummeZuglast = 0;
                        evm.SummeDrucklast = 0;
                        evm.DistanzZugDruckpunkt = 0;
                    }
                }
            }
            else
            {
                Zug.Tension myTension = new Zug.Tension();
                //Alle Parameter vom Benutzer werden als Übergabewert der Klasse TensionListAction.TensionList übergeben
                if (corners == 0)
                {
                    // Without layer corners the solver is set up through GetParameter_1 with fixed
                    // leading values; otherwise GetParameter_2 receives the outline.
                    myTension.GetParameter_1(1068, aktMaxRzulHook, aktMaxRrecHook, corners, arrMySchraubenpositionen, MainWindow.mainViewModel.SelectedAnchor.Av_MGewinde, wLastNormalkraft_control, wLastBiegemomentX_control, wLastBiegemomentY_control, zShift, wMaxSpannung, wmodulkunstoff, mymontageartkunststoff, wKampffaktor, wCheckDrucklasten, wDuebeltyp, rwMadendurchmesser, wGrobImkriterium, wFeinImkriterium);
                }
                else
                {
                    myTension.GetParameter_2(arrMyPlatteEckpunkte, arrMySchraubenpositionen, MainWindow.mainViewModel.SelectedAnchor.Av_MGewinde, wLastNormalkraft_control, wLastBiegemomentX_control, wLastBiegemomentY_control, zShift, wMaxSpannung, wmodulkunstoff, mymontageartkunststoff, wKampffaktor, wCheckDrucklasten, wDuebeltyp, rwMadendurchmesser, wGrobImkriterium, wFeinImkriterium);
                }

                bool calculated = false;
                int count = 0;

                // GetTension is tried up to 10 times; each exception counts as one failed try, so
                // ten exceptions leave count at 10.
                while (!calculated && count < 10)
                {
                    try
                    {
                        //lese Ausgangsparameter myTension.Ausgangsparameter aus
                        myTension.GetTension();
                        calculated = true;
                    }
                    catch (Exception)
                    {
                        count++;
                    }
                }
                //fehlercheck der Ausgabeparameter
                if (!myTension.a1 || count == 10)
                {
                    // Either a false a1 or ten failed tries marks the forces as not found, and a2
                    // is stored in FehlerTextZug for the internal messages.
                    ankerkraefteOkay = false;
                    evm.FehlerTextZug = myTension.a2;
                    return;
                }


                #region wenn seismische Last dann eigenen Vektor erstellen
                if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 3)
                {
                    // For action type 3 the per-anchor tension goes into a new collection on the
                    // single case, indexed like DuebelListe; the group values below are not set.
                    evm.lfEinwirkungen.Last().lf_EinwirkungDuebel = new ObservableCollection<EinwirkungDuebel>();

                    //über alle düblel iterieren
                    for (int i = 0; i < MainWindow.mainViewModel.DuebelListe.Count(); i++)
                    {
                        var item = new EinwirkungDuebel();
                        item.Nzd = Math.Round(myTension.a7[i], 4);
                        evm.lfEinwirkungen.Last().lf_EinwirkungDuebel.Add(item);
                    }
                    return;
                }
                #endregion

                for (int i = 0; i < MainWindow.mainViewModel.DuebelListe.Count; i++)
                {
                    //wandle eingangsdaten für TCL in Zugkraft pro Dübel um.
                    //Einführung rundung auf 4 Stellen nach Komma => Zugkraft = Zahl und Einheit N
                    MainWindow.mainViewModel.DuebelListe.ElementAt(i).GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id).Nzd = Math.Round(myTension.a7[i], 4);
                }

                // Zugkraft-Werte
                // Rueckgabe positiver Werte festlegen
                evm.MaxZuglast = Math.Max(0, Math.Round(myTension.a8, 4));
                // The tension sum is rounded to 3 decimals, while MaxZuglast above is clamped at
                // zero and rounded to 4.
                evm.SummeZuglast = Math.Round(myTension.a9, 3);
                evm.SchwerpunktZuglast[0] = myTension.a10[0];
                evm.SchwerpunktZuglast[1] = myTension.a10[1];

                // Drueckkraft-Werte
                evm.SummeDrucklast = Math.Round(myTension.a14, 3);
                // Example for the distance below: a tension centroid at (30, 40) and a compression
                // centroid at (0, 0) give 50.
                evm.SchwerpunktDrucklast[0] = myTension.a15[0];
                evm.SchwerpunktDrucklast[1] = myTension.a15[1];

                // Distanz/Abstand der Zug-zu Druckkraftschwerpunkte
                evm.DistanzZugDruckpunkt = Math.Sqrt(Math.Pow(evm.SchwerpunktZuglast[0] - evm.SchwerpunktDrucklast[0], 2.0) + Math.Pow(evm.SchwerpunktZuglast[1] - evm.SchwerpunktDrucklast[1], 2.0));

                // Zugkraftschwerpunkt im Dübelgrundriss
                evm.ZugkraftSchwerpunktvorhanden = myTension.a5;

                // Druckkraftschwerpunkt im Layer
                evm.DruckkraftSchwerpunktvorhanden = myTension.a6;

                // Ausnutzungsgrad Betondehnung
                evm.Betondehnung_max = myTension.a11;

                // Ausnutzungsgrad Beton/Verguss
                evm.Druckspannung_max = myTension.a12;
                evm.Druckspannung_max_Koord_x[0] = myTension.a13[0];
                evm.Druckspannung_max_Koord_x[1] = myTension.a13[1];

                evm.NullinieA = myTension.a3;
                evm.NullinieB = myTension.a4;
            }
        }
        private static void getZuglastElast(ref ErgebnisViewModel evm)
        {
        }
        /// <summary>
        /// Takes the user-entered values instead of solving. MaxZuglast is the largest per-anchor
        /// Nzd from SelectedEinwirkungDuebel, starting from 0, so anchors that are all in
        /// compression give 0. The totals and centroids come from the case's User fields, which the
        /// solver path stores there.
        /// </summary>
        private static void getZuglastManuell(ref ErgebnisViewModel evm)
        {
            evm.MaxZuglast = 0.0;
            evm.SummeZuglast = 0.0;
            evm.SummeDrucklast = 0.0;
            for (int i = 0; i < MainWindow.mainViewModel.DuebelListe.Count; i++)
            {
                double N = MainWindow.mainViewModel.DuebelListe.ElementAt(i).SelectedEinwirkungDuebel.Nzd;
                // maximale Zugkraft suchen
                if (N > evm.MaxZuglast)
                {
                    evm.MaxZuglast = N;
                }
            }
            evm.SummeZuglast = ivm.SelectedEinwirkungen.UserZuglast;
            evm.SummeDrucklast = ivm.SelectedEinwirkungen.UserDrucklast;
            evm.SchwerpunktZuglast[0] = ivm.SelectedEinwirkungen.UserZx;
            evm.SchwerpunktZuglast[1] = ivm.SelectedEinwirkungen.UserZy;
            evm.SchwerpunktDrucklast[0] = ivm.SelectedEinwirkungen.UserDx;
            evm.SchwerpunktDrucklast[1] = ivm.SelectedEinwirkungen.UserDy;
            // Same Euclidean distance as in getZuglast; equal centroids give 0.
            evm.DistanzZugDruckpunkt = Math.Sqrt(Math.Pow(evm.SchwerpunktZuglast[0] - evm.SchwerpunktDrucklast[0], 2.0) + Math.Pow(evm.SchwerpunktZuglast[1] - evm.SchwerpunktDrucklast[1], 2.0));
        }
        #region Ermittle dynamische Lasten
        /// <summary>
        /// Shear counterpart of getZuglastDynamic. It splits VxdMin/Max, VydMin/Max and MzdMin/Max
        /// into single cases, solves each with getQuerlast, and collects the smallest and largest
        /// Vx and Vy for each anchor. It then derives the shear range DeltaVEd and the constant
        /// part VElod by a rule chosen from Property_fatigueBemI and the signs of the input ranges,
        /// and MaxQuerlast keeps the largest range.
        /// </summary>
        private static void getQuerlastDynamic(ref ErgebnisViewModel evm)
        {
            List<List<double>> values = new List<List<double>>();
            values.Add(new List<double> { ivm.SelectedEinwirkungen.VxdMax, ivm.SelectedEinwirkungen.VxdMin, 0.0 });
            values.Add(new List<double> { ivm.SelectedEinwirkungen.VydMax, ivm.SelectedEinwirkungen.VydMin, 0.0 });
            values.Add(new List<double> { ivm.SelectedEinwirkungen.MzdMax, ivm.SelectedEinwirkungen.MzdMin, 0.0 });

            List<int> countSigns = new List<int>();
            //bestimmung wirkrichtungen kraefte
            for (int i = 0; i < values.Count(); i++)
            {
                // Same counting rule as in getZuglastDynamic: 1, 2 or 3 entries of {Max, Min, 0.0}
                // per load component.
                countSigns.Add(0);
                var value = values.ElementAt(i)[0];
                if (value.Equals(0))
                {
                    value = values.ElementAt(i)[1];
                    if (value.Equals(0))
                    {
                        countSigns[i] = 1;
                        continue;
                    }
                }
                value = values.ElementAt(i)[0];
                if (value.Equals(0))
                {
                    value = values.ElementAt(i)[1];
                    if (value.Equals(0))
                    {
                        countSigns[i] = 2;
                        continue;
                    }
                }
                if (!Math.Sign(values.ElementAt(i)[0]).Equals(Math.Sign(values.ElementAt(i)[1])))
                {
                    countSigns[i] = 3;
                }
                else
                {
                    value = values.ElementAt(i)[0];
                    if (!value.Equals(values.ElementAt(i)[1]))
                    {
                        countSigns[i] = 2;
                    }
                    else
                    {
                        countSigns[i] = 1;
                    }
                }
            }
            // einzellastfaelle erstellen
            var EventuellMaxVx = new List<double>();
            var EventuellMinVx = new List<double>();
            var EventuellMaxVy = new List<double>();
            var EventuellMinVy = new List<double>();
            int index = 0;
            for (int i = 0; i < countSigns[0]; i++)
            {
                for (int j = 0; j < countSigns[1]; j++)
                {
                    for (int k = 0; k < countSigns[2]; k++)
                    {
                        // The single case carries the chosen Vxd, Vyd and Mzd, with no axial load
                        // or bending.
                        evm.lfEinwirkungen.Add(new Einwirkungen(0, values.ElementAt(0)[i], values.ElementAt(1)[j], 0, 0, values.ElementAt(2)[k], 0.5, 0, false, 0));
                        getQuerlast(ref evm);
                        if (!ankerkraefteOkay)
                        {
                            return;
                        }
                        for (int ll = 0; ll < mvm.DuebelListe.Count; ll++)
                        {
                            if (index == 0)
                            {
                                // The first single case seeds all four lists; after that, the Max
                                // lists keep the smallest and the Min lists the largest value for
                                // each anchor.
                                EventuellMaxVx.Add(evm.lfEinwirkungen.Last().lf_EinwirkungDuebel[ll].Vxd);
                                EventuellMinVx.Add(evm.lfEinwirkungen.Last().lf_EinwirkungDuebel[ll].Vxd);
                                EventuellMaxVy.Add(evm.lfEinwirkungen.Last().lf_EinwirkungDuebel[ll].Vyd);
                                EventuellMinVy.Add(evm.lfEinwirkungen.Last().lf_EinwirkungDuebel[ll].Vyd);
                            }
                            EventuellMaxVx[ll] = Math.Min(EventuellMaxVx[ll], evm.lfEinwirkungen.Last().lf_EinwirkungDuebel[ll].Vxd);
                            EventuellMinVx[ll] = Math.Max(EventuellMinVx[ll], evm.lfEinwirkungen.Last().lf_EinwirkungDuebel[ll].Vxd);
                            EventuellMaxVy[ll] = Math.Min(EventuellMaxVy[ll], evm.lfEinwirkungen.Last().lf_EinwirkungDuebel[ll].Vyd);
                            EventuellMinVy[ll] = Math.Max(EventuellMinVy[ll], evm.lfEinwirkungen.Last().lf_EinwirkungDuebel[ll].Vyd);
                        }
                        index++;
                    }
                }
            }


            for (int ll = 0; ll < mvm.DuebelListe.Count; ll++)
            {
                // VxdMin and VydMin get the smallest values and Vxd and Vyd the largest; with
                // Property_fatigueBemI false they are overwritten below with magnitudes.
                MainWindow.mainViewModel.DuebelListe.ElementAt(ll).GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id).VxdMin = EventuellMaxVx[ll];
                MainWindow.mainViewModel.DuebelListe.ElementAt(ll).GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id).Vxd = EventuellMinVx[ll];
                MainWindow.mainViewModel.DuebelListe.ElementAt(ll).GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id).VydMin = EventuellMaxVy[ll];
                MainWindow.mainViewModel.DuebelListe.ElementAt(ll).GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id).Vyd = EventuellMinVy[ll];

            }
            // wenn dynamischer Momentenanteil nicht gestellt wird, d.h. das dynamische Biegemoment nicht über den Riegel abgedrückt wird, muss
            //das dynamische Biegemoment auf die Bolzen einzeln aufgebracht werden.

            if (mvm.SelectedAnchor.Property_fatigueBemI == false)
            {
                for (int ll = 0; ll < mvm.DuebelListe.Count; ll++)
                {
                    #region Betrag daraus machen
                    // A smallest value above zero and a largest value below zero become 0, and all
                    // other values become their magnitudes; for example, a smallest -3 and a
                    // largest 5 in x give 3 and 5.
                    if (EventuellMaxVx[ll] > 0) { EventuellMaxVx[ll] = 0; } else { EventuellMaxVx[ll] = Math.Abs(EventuellMaxVx[ll]); }
                    if (EventuellMinVx[ll] < 0) { EventuellMinVx[ll] = 0; } else { EventuellMinVx[ll] = Math.Abs(EventuellMinVx[ll]); }
                    if (EventuellMaxVy[ll] > 0) { EventuellMaxVy[ll] = 0; } else { EventuellMaxVy[ll] = Math.Abs(EventuellMaxVy[ll]); }
                    if (EventuellMinVy[ll] < 0) { EventuellMinVy[ll] = 0; } else { EventuellMinVy[ll] = Math.Abs(EventuellMinVy[ll]); }
                    #endregion

                    MainWindow.mainViewModel.DuebelListe.ElementAt(ll).GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id).VElod = 0.0;
                    // The range adds both magnitudes in each direction; with 3 + 5 = 8 in x and 0
                    // in y, the delta is 8.
                    double delta = Math.Sqrt(Math.Pow(EventuellMinVx[ll] + EventuellMaxVx[ll], 2) + Math.Pow(EventuellMinVy[ll] + EventuellMaxVy[ll], 2));
                    MainWindow.mainViewModel.DuebelListe.ElementAt(ll).GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id).DeltaVEd = delta;
                    MainWindow.mainViewModel.DuebelListe.ElementAt(ll).GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id).VxdMin = EventuellMaxVx[ll];
                    MainWindow.mainViewModel.DuebelListe.ElementAt(ll).GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id).Vxd = EventuellMinVx[ll];
                    MainWindow.mainViewModel.DuebelListe.ElementAt(ll).GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id).VydMin = EventuellMaxVy[ll];
                    MainWindow.mainViewModel.DuebelListe.ElementAt(ll).GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id).Vyd = EventuellMinVy[ll];
                    if (evm.MaxQuerlast < delta)
                    {
                        evm.MaxQuerlast = Math.Round(delta, 4);
                    }
                }
                return;
            }


            int signVxMin = Math.Sign(ivm.SelectedEinwirkungen.VxdMin);
            int signVxMax = Math.Sign(ivm.SelectedEinwirkungen.VxdMax);
            int signVyMin = Math.Sign(ivm.SelectedEinwirkungen.VydMin);
            int signVyMax = Math.Sign(ivm.SelectedEinwirkungen.VydMax);


            #region Einwirkungen in x- oder y-Richtung sind alle 0
            // If either direction has zero Min and Max, neither of the next two branches runs, and
            // the calculation continues with the hug sections further down.
            if ((ivm.SelectedEinwirkungen.VxdMin.Equals(0) && ivm.SelectedEinwirkungen.VxdMax.Equals(0)) || (ivm.SelectedEinwirkungen.VydMin.Equals(0) && ivm.SelectedEinwirkungen.VydMax.Equals(0)))
            {
                // dann geht es bei den hug-Faellen weiter
            }
            #endregion
            #region schnelleres Verfahren - Einwirkungen umklappen ====> gleiche Vorzeichen
            else if (signVxMin + signVxMax == 0 || signVyMin + signVyMax == 0)
            {
                // Reached when one direction has Min and Max of opposite sign, such as VxdMin -4
                // and VxdMax 4. The range is built as in the branch above, but VElod is 0 and the
                // anchors' Vx and Vy values stay as set earlier.
                for (int ll = 0; ll < mvm.DuebelListe.Count; ll++)
                {
                    #region Betrag daraus machen
                    if (EventuellMaxVx[ll] > 0) { EventuellMaxVx[ll] = 0; } else { EventuellMaxVx[ll] = Math.Abs(EventuellMaxVx[ll]); }
                    if (EventuellMinVx[ll] < 0) { EventuellMinVx[ll] = 0; } else { EventuellMinVx[ll] = Math.Abs(EventuellMinVx[ll]); }
                    if (EventuellMaxVy[ll] > 0) { EventuellMaxVy[ll] = 0; } else { EventuellMaxVy[ll] = Math.Abs(EventuellMaxVy[ll]); }
                    if (EventuellMinVy[ll] < 0) { EventuellMinVy[ll] = 0; } else { EventuellMinVy[ll] = Math.Abs(EventuellMinVy[ll]); }
                    #endregion

                    MainWindow.mainViewModel.DuebelListe.ElementAt(ll).GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id).VElod = 0.0;
                    double delta = Math.Sqrt(Math.Pow(EventuellMinVx[ll] + EventuellMaxVx[ll], 2) + Math.Pow(EventuellMinVy[ll] + EventuellMaxVy[ll], 2));
                    MainWindow.mainViewModel.DuebelListe.ElementAt(ll).GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id).DeltaVEd = delta;
                    // deltaVEd muss immer vorhanden sein, ansonsten wird es in der Bemessung nicht mit einbezogen
                    if (evm.MaxQuerlast < delta)
                    {
                        evm.MaxQuerlast = Math.Round(delta, 4);
                    }
                }
                return;
            }
            #endregion
            #region langsameres Verfahren - mehrere Einwirkungen sind größer 0 und mehrere kleiner 0
            else
            {
                // Reached when neither direction is all zero and neither has Min and Max of
                // opposite sign. Example: x from 2 to 6 and y from 1 to 3 at an anchor give VElod
                // = √(2² + 1²) ≈ 2.24 and delta = √((2−6)² + (1−3)²) ≈ 4.47.
                for (int ll = 0; ll < mvm.DuebelListe.Count; ll++)
                {
                    double VElodX = Math.Min(Math.Abs(EventuellMaxVx[ll]), Math.Abs(EventuellMinVx[ll]));
                    double VElodY = Math.Min(Math.Abs(EventuellMaxVy[ll]), Math.Abs(EventuellMinVy[ll]));
                    // The differences are negative or zero, but they are only squared, so their
                    // sign does not matter.
                    var Vxdyn = EventuellMaxVx[ll] - EventuellMinVx[ll];
                    var Vydyn = EventuellMaxVy[ll] - EventuellMinVy[ll];
                    var delta = Math.Sqrt(Math.Pow(Vxdyn, 2) + Math.Pow(Vydyn, 2));


                    MainWindow.mainViewModel.DuebelListe.ElementAt(ll).GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id).VElod = Math.Sqrt(Math.Pow(VElodX, 2) + Math.Pow(VElodY, 2));
                    MainWindow.mainViewModel.DuebelListe.ElementAt(ll).GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id).DeltaVEd = delta;
                    if (evm.MaxQuerlast < delta)
                    {
                        evm.MaxQuerlast = Math.Round(delta, 4);
                    }
                }
                return;

            }
            #endregion


            #region hug keine positiven Lasten
            // The hug sections are only reached when one direction has zero Min and Max. For
            // non-negative input, At is the larger of the smallest values and delta is the larger
            // of the largest values minus At; x from 2 to 6 with y at 0 gives At 2 and delta 4.
            if ((ivm.SelectedEinwirkungen.VxdMin >= 0 && ivm.SelectedEinwirkungen.VxdMax > 0) || (ivm.SelectedEinwirkungen.VydMin >= 0 && ivm.SelectedEinwirkungen.VydMax > 0))
            {
                for (int ll = 0; ll < mvm.DuebelListe.Count; ll++)
                {
                    double At = Math.Max(EventuellMaxVx[ll], EventuellMaxVy[ll]);          // hug berechnung
                    double delta = Math.Max(EventuellMinVx[ll], EventuellMinVy[ll]) - At;
                    MainWindow.mainViewModel.DuebelListe.ElementAt(ll).GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id).VElod = At;
                    MainWindow.mainViewModel.DuebelListe.ElementAt(ll).GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id).DeltaVEd = delta;
                    if (evm.MaxQuerlast < delta)
                    {
                        evm.MaxQuerlast = Math.Round(delta, 4);
                    }
                }
                return;
            }
            #endregion
            #region hug keine negativen Lasten
            // For non-positive input, At is the smaller of the largest values and delta runs from
            // the smaller of the smallest values up to At; x from -6 to -2 with y at 0 gives At
            // -2, delta 4 and VElod 2.
            if ((ivm.SelectedEinwirkungen.VxdMin < 0 && ivm.SelectedEinwirkungen.VxdMax <= 0) || (ivm.SelectedEinwirkungen.VydMin < 0 && ivm.SelectedEinwirkungen.VydMax <= 0))
            {

                for (int ll = 0; ll < mvm.DuebelListe.Count; ll++)
                {
                    double At = Math.Min(EventuellMinVx[ll], EventuellMinVy[ll]);          // hug berechnung
                    double delta = At - Math.Min(EventuellMaxVx[ll], EventuellMaxVy[ll]);
                    MainWindow.mainViewModel.DuebelListe.ElementAt(ll).GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id).VElod = Math.Abs(At);
                    MainWindow.mainViewModel.DuebelListe.ElementAt(ll).GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id).DeltaVEd = delta;
                    if (evm.MaxQuerlast < delta)
                    {
                        evm.MaxQuerlast = Math.Round(delta, 4);
                    }
                }
                return;
            }
            #endregion
            #region hug schraegen
            // All remaining cases, including the one where only Mzd varies, end here. At is the
            // magnitude of the smaller smallest value and Bt the larger largest value; x from -3
            // to 5 with y at 0 gives delta 8 and VElod -3.
            for (int ll = 0; ll < mvm.DuebelListe.Count; ll++)
            {
                double At = Math.Abs(Math.Min(EventuellMaxVx[ll], EventuellMaxVy[ll]));          // hug berechnung
                double Bt = Math.Max(EventuellMinVx[ll], EventuellMinVy[ll]);
                double delta = Bt + At;
                MainWindow.mainViewModel.DuebelListe.ElementAt(ll).GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id).VElod = -1.0 * Math.Min(At, Bt);
                MainWindow.mainViewModel.DuebelListe.ElementAt(ll).GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id).DeltaVEd = delta;
                if (evm.MaxQuerlast < delta)
                {
                    evm.MaxQuerlast = Math.Round(delta, 4);
                }
            }
            #endregion
        }
        #endregion
        /// <summary>
        /// Distributes the selected case's shear Vxd and Vyd and its torsion Mzd over the anchors
        /// with Quer.Shear, and stores Vresd, Vxd and Vyd per anchor; for action type 3 the values
        /// go into the last single case instead. It also sets QuerkraefteVorhanden and MaxQuerlast.
        /// </summary>
        private static void getQuerlast(ref ErgebnisViewModel evm)
        {
            #region Vorbereiten
            // Schrauben-Positionen in Array umschreiben
            Point[] arrMySchraubenpositionen = new Point[MainWindow.mainViewModel.DuebelListe.Count];
            // Anchor positions are built exactly as in getZuglast: X and negated Z.
            for (int i = 0; i < MainWindow.mainViewModel.DuebelListe.Count; i++)
            {
                // Array: arrMySchraubenPosition(i): keine z-Koordinate mehr
                arrMySchraubenpositionen[i] = new Point(MainWindow.mainViewModel.DuebelListe.ElementAt(i).MyPosition.X, -1.0 * MainWindow.mainViewModel.DuebelListe.ElementAt(i).MyPosition.Z);
            }

            //Dübellochbahnen
            var SlottedRebarConnectorDimension = new bool[ivm.SelectedAnkerGruppe.Loecher.Count, 2];
            // There is one row per hole of the selected anchor group, independent of the number of
            // anchors. A slot width of 2.5 sets the first flag, otherwise a slot height of 2.5
            // sets the second; because dEquals is practically exact, other values set neither
            // flag.
            for (int i = 0; i < ivm.SelectedAnkerGruppe.Loecher.Count; i++)
            {
                if (dEquals(ivm.SelectedAnkerGruppe.Loecher[i].LangLoch.Breite, 2.5))
                {
                    SlottedRebarConnectorDimension[i, 0] = true;
                    SlottedRebarConnectorDimension[i, 1] = false;
                }
                else if (dEquals(ivm.SelectedAnkerGruppe.Loecher[i].LangLoch.Hoehe, 2.5))
                {
                    SlottedRebarConnectorDimension[i, 0] = false;
                    SlottedRebarConnectorDimension[i, 1] = true;
                }
                else
                {
                    SlottedRebarConnectorDimension[i, 0] = false;
                    SlottedRebarConnectorDimension[i, 1] = false;
                }
            }

            // Einwirkungen
            double VLast_X = ivm.SelectedEinwirkungen.Vxd;
            double VLast_Y = ivm.SelectedEinwirkungen.Vyd;
            double VLast_W = ivm.SelectedEinwirkungen.Mzd;
            // For action type 3 the loads of the current single case replace the case totals, as
            // in getZuglast.
            if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 3) //seismische
            {
                VLast_X = evm.lfEinwirkungen.Last().Vxd;
                VLast_Y = evm.lfEinwirkungen.Last().Vyd;
                VLast_W = evm.lfEinwirkungen.Last().Mzd;
            }
            Point Exzentrizitaet = new Point(ivm.ExzentricXText, ivm.ExzentricYText);
            // GapFilled is the default; with the slot box visible, GapFilledChecked set and
            // GapLLfilled not set, the flag is forced to false.
            bool LGHoleWithoutClosure = ivm.GapFilled;
            if (MainWindow.mainViewModel.LanglochTbVisible == Visibility.Visible && ivm.GapFilledChecked && !ivm.GapLLfilled)
            {
                LGHoleWithoutClosure = false;
            }
            // Wichtungsfaktor für Lastverlauf auf Anbauteil
            int wkqlkriterium = 23671850;

            bool wCheckDrucklasten = false;
            if (AppStatics.dll_druck)
            {
                wCheckDrucklasten = true;
            }
            #endregion

            #region Sonderfall keine Last vorhanden
            // With no shear and no torsion the solver is skipped and zero entries are written;
            // MaxQuerlast is reset only outside action type 3.
            if (dEquals(VLast_X, 0) && dEquals(VLast_Y, 0) && dEquals(VLast_W, 0))
            {
                evm.QuerkraefteVorhanden = false;
                if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 3) // seismische lastfaelle werden in speciellen vektor geschoben
                {
                    evm.lfEinwirkungen.Last().lf_EinwirkungDuebel = new ObservableCollection<EinwirkungDuebel>();
                    for (int numberDuebel = 0; numberDuebel < mvm.DuebelListe.Count(); numberDuebel++)
                    {
                        var item = new EinwirkungDuebel();
                        item.Vresd = 0.0;
                        item.Vxd = 0.0;
                        item.Vyd = 0.0;
                        evm.lfEinwirkungen.Last().lf_EinwirkungDuebel.Add(item);
                    }
                }
                else
                {
                    for (int i = 0; i < MainWindow.mainViewModel.DuebelListe.Count; i++)
                    {
                        MainWindow.mainViewModel.DuebelListe.ElementAt(i).GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id).Vresd = 0.0;
                        MainWindow.mainViewModel.DuebelListe.ElementAt(i).GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id).Vxd = 0.0;
                        MainWindow.mainViewModel.DuebelListe.ElementAt(i).GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id).Vyd = 0.0;
                    }
                    evm.MaxQuerlast = 0.0;
                }
                return;
            }
            #endregion
            #region es soll gerechnet werden
            evm.QuerkraefteVorhanden = true;
            Quer.Shear myShear = new Quer.Shear();
            // The solver receives anchor positions, slot flags, loads, eccentricity, the hole
            // flag, a fixed weighting value and the compression switch.
            myShear.GetParameter(arrMySchraubenpositionen, SlottedRebarConnectorDimension, VLast_X, VLast_Y, VLast_W, Exzentrizitaet, LGHoleWithoutClosure, wkqlkriterium, wCheckDrucklasten);

            bool calculated = false;
            int count = 0;

            // Unlike the tension solver, GetShear can report failure by returning false as well as
            // by throwing; both count toward the 10 tries.
            while (!calculated && count < 10)
            {
                try
                {
                    calculated = myShear.GetShear();
                    if (!calculated)
                    {
                        count++;
                    }
                }
                catch (Exception)
                {
                    count++;
                }
            }

            // After the loop, calculated is false only when all 10 tries failed.
            if (!calculated && count >= 10)
            {
                ankerkraefteOkay = false;
                evm.FehlerTextQuerzug = myShear.a2;
                return;
            }

            // wenn seismischer lastfall, dann wird Zugkraftverlaufsvektor in dynamischen Vektor geschrieben (2)
            #region seismische Lastfälle eigenen Vektor
            if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 3)
            {
                // For action type 3 the per-anchor results go into a new collection on the single
                // case, indexed like DuebelListe, and MaxQuerlast is left untouched.
                evm.lfEinwirkungen.Last().lf_EinwirkungDuebel = new ObservableCollection<EinwirkungDuebel>();

                //über alle Düblel iterieren
                for (int i = 0; i < mvm.DuebelListe.Count(); i++)
                {
                    var item = new EinwirkungDuebel();
                    item.Vresd = Math.Round(myShear.a3[i], 5);
                    item.Vxd = Math.Round(myShear.a4[i], 5);
                    item.Vyd = Math.Round(myShear.a5[i], 5);
                    evm.lfEinwirkungen.Last().lf_EinwirkungDuebel.Add(item);
                }
                return;
            }
            #endregion

            // Ergebnisse kopieren und Querkraftvektoren
            for (int i = 0; i < MainWindow.mainViewModel.DuebelListe.Count; i++)
            {
                // Per-anchor values are rounded to 5 decimals.
                MainWindow.mainViewModel.DuebelListe.ElementAt(i).GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id).Vresd = Math.Round(myShear.a3[i], 5);
                MainWindow.mainViewModel.DuebelListe.ElementAt(i).GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id).Vxd = Math.Round(myShear.a4[i], 5);
                MainWindow.mainViewModel.DuebelListe.ElementAt(i).GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id).Vyd = Math.Round(myShear.a5[i], 5);
                // The comparison uses the value rounded to 3 decimals but stores it rounded to 4;
                // a per-anchor value of 1.23456 against a current 1.2 stores 1.2346.
                if (evm.MaxQuerlast < Math.Round(myShear.a3[i], 3))
                {
                    evm.MaxQuerlast = Math.Round(myShear.a3[i], 4);
                }
            }
            #endregion
        }
        /// <summary>
        /// For manual loads the shear per anchor is the resultant of the user's Vxd and Vyd on
        /// SelectedEinwirkungDuebel, so 3 and 4 give Vresd 5. MaxQuerlast is the largest of these,
        /// or 0 with no anchors.
        /// </summary>
        private static void getQuerlastManuell(ref ErgebnisViewModel evm)
        {
            evm.MaxQuerlast = 0.0;
            //Ergebnisse kopieren und querkraftvektoren
            for (int i = 0; i < MainWindow.mainViewModel.DuebelListe.Count; i++)
            {
                double vresd = Math.Sqrt(Math.Pow(MainWindow.mainViewModel.DuebelListe.ElementAt(i).SelectedEinwirkungDuebel.Vxd, 2) + Math.Pow(MainWindow.mainViewModel.DuebelListe.ElementAt(i).SelectedEinwirkungDuebel.Vyd, 2));
                MainWindow.mainViewModel.DuebelListe.ElementAt(i).SelectedEinwirkungDuebel.Vresd = vresd;
                if (MainWindow.mainViewModel.DuebelListe.ElementAt(i).SelectedEinwirkungDuebel.Vresd > evm.MaxQuerlast)
                {
                    evm.MaxQuerlast = MainWindow.mainViewModel.DuebelListe.ElementAt(i).SelectedEinwirkungDuebel.Vresd;
                }
            }
        }
        /// <summary>
        /// Builds the full resultant of Nzd, Vxd and Vyd per anchor. Unlike getResultierende, a
        /// negative Nzd counts with its magnitude, so Nzd -2 with no shear gives Fresd 2.
        /// </summary>
        private static void getResultierendeManuell(ref ErgebnisViewModel evm)
        {
            evm.MaxSchraegzuglast = 0.0;
            for (int i = 0; i < MainWindow.mainViewModel.DuebelListe.Count; i++)
            {
                double Fres = Math.Sqrt(Math.Pow(MainWindow.mainViewModel.DuebelListe.ElementAt(i).SelectedEinwirkungDuebel.Nzd, 2) + Math.Pow(MainWindow.mainViewModel.DuebelListe.ElementAt(i).SelectedEinwirkungDuebel.Vxd, 2) + Math.Pow(MainWindow.mainViewModel.DuebelListe.ElementAt(i).SelectedEinwirkungDuebel.Vyd, 2));
                MainWindow.mainViewModel.DuebelListe.ElementAt(i).SelectedEinwirkungDuebel.Fresd = Fres;
                if (MainWindow.mainViewModel.DuebelListe.ElementAt(i).SelectedEinwirkungDuebel.Fresd > evm.MaxSchraegzuglast)
                {
                    evm.MaxSchraegzuglast = MainWindow.mainViewModel.DuebelListe.ElementAt(i).SelectedEinwirkungDuebel.Fresd;
                }
            }
        }

        #region MyLayerEckpunkteBerechnung

        /// <summary>Berechnet die Eckpunkte des Layers. Die Liste der Eckpunkte
        /// beginnt in der linken, unteren Ecke und durchläuft die Punkte im mathematisch
        /// positiven Drehsinn (gegen den Uhrzeigersinn)
        /// </summary>
        /// <returns>GeometryPointCollection; (Koordinatesystem bzw. Koordinatenursprung in der Plattenmitte)</returns>
        private static List<Point2D> berechneLayerEckpunkte()
        {
            mvm = MainWindow.mainViewModel;
            // Layergeometrie erstellen
            double x = 0;
            double y = 0;
            List<Point2D> layer2D = new List<Point2D>();
            // A plate without corners returns an empty list, which getZuglast treats as corners 0.
            if (ivm.SelectedAnkerPlatte.PlattenEckpunkte.Count < 1) { return layer2D; }
            switch (ivm.SelectedAnkerPlatte.Id)
            {
                // Plate Ids 10000, 20000 and 60000 clip each corner separately: a negative X is
                // limited to -BetonrandXneg and a positive X to BetonrandXpos, a negative Y to
                // -BetonrandYpos and a positive Y to BetonrandYneg. With all edges at 100, a
                // corner at (150, -40) becomes (100, -40).
                case 10000:
                case 20000:
                case 60000:
                    foreach (var point in ivm.SelectedAnkerPlatte.PlattenEckpunkte)
                    {
                        if (point.X < 0)
                            x = Math.Max(point.X, -1 * mvm.BetonrandXneg);
                        else
                            x = Math.Min(point.X, mvm.BetonrandXpos);
                        if (point.Y < 0)
                            y = Math.Max(point.Y, -1 * mvm.BetonrandYpos);
                        else
                            y = Math.Min(point.Y, mvm.BetonrandYneg);
                        layer2D.Add(new Point2D(x, y));
                    }
                    break;
                default:
                    // Other plates are intersected with the concrete rectangle. The rectangle is
                    // stored as a closed ring whose first corner is repeated at the end, so
                    // ContainsPoint2D sees all four sides.
                    List<Point2D> BetonRand = new List<Point2D>();
                    BetonRand.Add(new Point2D(-1 * mvm.BetonrandXneg, -1 * mvm.BetonrandYpos));
                    BetonRand.Add(new Point2D(mvm.BetonrandXpos, -1 * mvm.BetonrandYpos));
                    BetonRand.Add(new Point2D(mvm.BetonrandXpos, mvm.BetonrandYneg));
                    BetonRand.Add(new Point2D(-1 * mvm.BetonrandXneg, mvm.BetonrandYneg));
                    BetonRand.Add(new Point2D(-1 * mvm.BetonrandXneg, -1 * mvm.BetonrandYpos));
                    // Each plate edge from corner i to corner i+1 is visited, so a
                    // PlattenEckpunkte list that repeats its first corner at the end covers every
                    // side.
                    for (int i = 0; i < ivm.SelectedAnkerPlatte.PlattenEckpunkte.Count - 1; i++)
                    {
                        int nextPoint = i + 1;
                        bool not_added = true;
                        if (!ContainsPoint2D(new Point2D(ivm.SelectedAnkerPlatte.PlattenEckpunkte[i].X, ivm.SelectedAnkerPlatte.PlattenEckpunkte[i].Y), BetonRand))
                        {
                            not_added = false;
                        }
                        // The edge's end corner is kept when it lies inside the concrete rectangle
                        // or on its boundary.
                        if (ContainsPoint2D(new Point2D(ivm.SelectedAnkerPlatte.PlattenEckpunkte[i + 1].X, ivm.SelectedAnkerPlatte.PlattenEckpunkte[i + 1].Y), BetonRand))
                        {
                            {
                                layer2D.Add(new Point2D(ivm.SelectedAnkerPlatte.PlattenEckpunkte[i + 1].X, ivm.SelectedAnkerPlatte.PlattenEckpunkte[i + 1].Y));
                            }
                        }
                        else
                        {
                            not_added = false;
                        }

                        // If either end lies outside, the line through the edge is tested against
                        // all four concrete edge lines; a crossing is kept only when it lies in
                        // both the rectangle and the plate.
                        if (!not_added)
                        {
                            double X = findeX(ivm.SelectedAnkerPlatte.PlattenEckpunkte[i], ivm.SelectedAnkerPlatte.PlattenEckpunkte[nextPoint], -1 * mvm.BetonrandYpos);
                            if (!Double.IsNaN(X) && ContainsPoint2D(new Point2D(X, -1 * mvm.BetonrandYpos), BetonRand) && ContainsPoint2D(new Point2D(X, -1 * mvm.BetonrandYpos), ivm.SelectedAnkerPlatte.PlattenEckpunkte))
                            {
                                {
                                    layer2D.Add(new Point2D(X, -1 * mvm.BetonrandYpos));
                                }
                            }
                            X = findeX(ivm.SelectedAnkerPlatte.PlattenEckpunkte[i], ivm.SelectedAnkerPlatte.PlattenEckpunkte[nextPoint], mvm.BetonrandYneg);
                            if (!Double.IsNaN(X) && ContainsPoint2D(new Point2D(X, mvm.BetonrandYneg), BetonRand) && ContainsPoint2D(new Point2D(X, mvm.BetonrandYneg), ivm.SelectedAnkerPlatte.PlattenEckpunkte))
                            {
                                {
                                    layer2D.Add(new Point2D(X, mvm.BetonrandYneg));
                                }
                            }
                            Double Y = findeY(ivm.SelectedAnkerPlatte.PlattenEckpunkte[i], ivm.SelectedAnkerPlatte.PlattenEckpunkte[nextPoint], -1 * mvm.BetonrandXneg);
                            if (!Double.IsNaN(Y) && ContainsPoint2D(new Point2D(-1 * mvm.BetonrandXneg, Y), BetonRand) && ContainsPoint2D(new Point2D(-1 * mvm.BetonrandXneg, Y), ivm.SelectedAnkerPlatte.PlattenEckpunkte))
                            {
                                {
                                    layer2D.Add(new Point2D(-1 * mvm.BetonrandXneg, Y));
                                }
                            }
                            Y = findeY(ivm.SelectedAnkerPlatte.PlattenEckpunkte[i], ivm.SelectedAnkerPlatte.PlattenEckpunkte[nextPoint], mvm.BetonrandXpos);
                            if (!Double.IsNaN(Y) && ContainsPoint2D(new Point2D(mvm.BetonrandXpos, Y), BetonRand) && ContainsPoint2D(new Point2D(mvm.BetonrandXpos, Y), ivm.SelectedAnkerPlatte.PlattenEckpunkte))
                            {
                                {
                                    layer2D.Add(new Point2D(mvm.BetonrandXpos, Y));
                                }
                            }
                        }
                    }
                    // Concrete corners inside the plate complete the outline where the plate
                    // reaches past the concrete edges.
                    foreach (var item in BetonRand)
                    {
                        if (ContainsPoint2D(item, ivm.SelectedAnkerPlatte.PlattenEckpunkte))
                        {
                            {
                                layer2D.Add(item);
                            }
                        }

                    }
                    // Except for plate 60000, the points are sorted by descending Math.Atan2(dx,
                    // dy) around their mean point, which puts them in a single rotational order
                    // instead of the order in which they were found.
                    if (mvm.InputViewModel.SelectedAnkerPlatte.Id != 60000)
                    {
                        Point2D avgPoint = new Point2D(layer2D.Average((t) => t.X), layer2D.Average((t) => t.Y));
                        layer2D = layer2D.OrderByDescending((p) => Math.Atan2(p.X - avgPoint.X, p.Y - avgPoint.Y)).ToList();
                    }
                    break;
            }
            return layer2D;
        }

        /// <summary>
        /// Point-in-polygon test by sign product. Each consecutive pair of points contributes 1
        /// when a ray from the point towards +x misses that edge, -1 when the ray crosses it, and 0
        /// when the point lies on it. Starting from -1, the product is non-negative for an odd
        /// number of crossings or for any boundary hit. The last point is not joined to the first,
        /// so the list must be closed; for the square (0,0),(2,0),(2,2),(0,2),(0,0), the point
        /// (1,1) crosses only the right edge and gives 1 (inside), while (3,1) crosses none and
        /// gives -1.
        /// </summary>
        public static bool ContainsPoint2D(Point2D Point2D, List<Point2D> points)
        {
            var Winkel = -1L;
            var myList = new List<Point2D>();
            myList.AddRange(points);

            for (int i = 0; i < myList.Count - 1; i++)
            {
                Winkel *= ContainsPoint2DInternal(Point2D, myList[i], myList[i + 1]);
            }
            return Winkel >= 0;
        }
        /// <summary>
        /// Decides one edge's factor for ContainsPoint2D: 0 if A lies on edge B–C, -1 if the edge
        /// spans A's height and A lies to its left, and 1 otherwise.
        /// </summary>
        private static int ContainsPoint2DInternal(Point2D A, Point2D B, Point2D C)
        {
            // punkt sonderfall, wenn A und B auf einer oberkante ist
            if (dEquals(A.Y, B.Y) && dEquals(A.Y, C.Y))
            {
                // A horizontal edge at A's height never counts as a crossing; it only tells
                // whether A lies on the edge.
                if ((B.X <= A.X && A.X <= C.X) || (C.X <= A.X && A.X <= B.X))
                {
                    return 0;
                }
                return 1;
            }

            // punkte umtauschen, damit B immer untenliegt
            if (B.Y > C.Y)
            {
                // Ordering the ends by Y lets the half-open test below treat rising and falling
                // edges the same way.
                Point2D dummy = B;
                B = C;
                C = dummy;
            }

            // sonderfall, punkt ist kan B
            if (dEquals(A.Y, B.Y) && dEquals(A.X, B.X))
            {
                return 0;
            }
            // kein punkt
            if (A.Y <= B.Y || A.Y > C.Y)
            {
                // The lower end is excluded and the upper end included, so a ray through a corner
                // shared by two edges counts for only one of them.
                return 1;
            }

            // berechnung
            double Winkel = ((B.X - A.X) * (C.Y - A.Y)) - ((B.Y - A.Y) * (C.X - A.X));

            // sonderfall auf linie
            if (dEquals(Winkel, 0))
            {
                // A zero cross product with A inside the edge's height range means A lies on the
                // edge itself.
                return 0; // punkt liegt auf der Linie
            }

            // punkt ist links
            if (Winkel > 0)
            {
                // A positive cross product of (B−A) and (C−A), with B below C, puts A on the left,
                // so the rightward ray crosses the edge; B (0,0), C (0,2) and A (−1,1) give 2.
                return -1;
            }
            // punkt ist rechts
            if (Winkel < 0)
            {
                return 1;
            }

            //zu sonderfall
            return 0; //eigentlich nicht möglich
        }
        /// <summary>
        /// Returns the Y of the line through P1 and P2 at the given X, not limited to the segment;
        /// a vertical line gives NaN. The result is truncated toward zero to 2 decimals, so 12.3456
        /// becomes 12.34 and −1.239 becomes −1.23, and NaN stays NaN.
        /// </summary>
        private static double findeY(Point2D P1, Point2D P2, double AbstX)
        {
            double Y;
            if (dEquals(P2.X - P1.X, 0))
            {
                Y = double.NaN;
            }
            else
            {
                Y = (P2.Y - P1.Y) / (P2.X - P1.X) * (AbstX - P1.X) + P1.Y;
            }

            return Math.Truncate(Y * 100) / 100;
        }
        /// <summary>
        /// Returns the X of the line through P1 and P2 at the given Y, or NaN for a horizontal
        /// line; P1 (0,0) and P2 (10,20) at Y 5 give 2.5, which the truncation leaves unchanged.
        /// </summary>
        private static double findeX(Point2D P1, Point2D P2, double AbstY)
        {
            double X;
            if (dEquals(P2.Y - P1.Y, 0))
            {
                X = double.NaN;
            }
            else
            {
                X = (P2.X - P1.X) / (P2.Y - P1.Y) * (AbstY - P1.Y) + P1.X;
            }

            return Math.Truncate(X * 100) / 100;
        }
        /// <summary>
        /// Tests equality within 1e-36, which for ordinary magnitudes is an exact comparison: 0.1 +
        /// 0.2 differs from 0.3 by about 5.6e-17 and returns false, and 0 matches only values
        /// closer to it than 1e-36.
        /// </summary>
        private static bool dEquals(double d1, double d2)
        {
            if (d1 <= d2 + 1e-36 && d1 >= d2 - 1e-36)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        #endregion
    }
}
