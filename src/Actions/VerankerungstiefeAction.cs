/*
 * Runs when its WPF command fires. It first checks that every required input on the static
 * MainWindow.mainViewModel is present, then rebuilds SelectedAnchor as a new Zulassungswerte from
 * the current input selections and an anchorage depth, and runs one or more calculations through
 * EingabeActionAbt. When AutoCalcChecked and HefOptimiertChecked are both set, it searches for a
 * depth: it steps testHef up and down, rebuilds the anchor, recalculates, and reads each
 * Einwirkung's Ergebnis.StatusMax after every step. It then settles on a depth and adds Meldungen.
 * Every step that reaches the wait cursor ends with the same UI restore: the redraw flags, the 3D
 * children rebuilt from DuebelListe, and the progress bar and cursor reset. All state flows
 * through mainViewModel, so SelectedHef or Av_hef must be written before each Zulassungswerte is
 * built, and EingabeActionAbt must run after it.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using AnchorDesign.Backend;
using AnchorDesign.View;

namespace AnchorDesign.Actions
{
    /// <summary>
    /// Exposes the calculation as an ICommand, so a WPF control can bind to it. The command's only
    /// input is the shared MainWindow.mainViewModel; the command parameter is ignored.
    /// </summary>
    public class VerankerungstiefeAction : ICommand
    {
        /// <summary>
        /// This class never raises the event. Because CanExecute is constant, bound controls never
        /// need to re-query it.
        /// </summary>
        public event EventHandler CanExecuteChanged;
        /// <summary>
        /// Always allows execution. The real precondition checks live at the top of Execute, which
        /// returns silently when they fail.
        /// </summary>
        public bool CanExecute(object parameter)
        {
            return true;
        }

        /// <summary>
        /// Works entirely through the static MainWindow.mainViewModel and the application's
        /// MainWindow instance. The parameter is never read.
        /// </summary>
        public void Execute(object parameter)
        {
            // These guards return before the cursor or any view-model flag is changed, so an early
            // exit needs no cleanup.
            if (MainWindow.mainViewModel == null) return;
            if (MainWindow.mainViewModel.InputViewModel.SelectedProfildimension == null) return;
            // A load that is still running (LadevorgangAktiv) blocks the whole action.
            if (MainWindow.mainViewModel.LadevorgangAktiv) return;
            // An empty EinwirkungenListe stops here. Later code reads EinwirkungenListe[0] without
            // its own check, so it relies on this guard.
            if (MainWindow.mainViewModel.InputViewModel.EinwirkungenListe.Count() == 0) return;
            if (MainWindow.mainViewModel.InputViewModel.SelectedAnchorMaterial == null) return;
            if (MainWindow.mainViewModel.InputViewModel.SelectedAnchorDimension == null) return;
            // The wait cursor, ZeichenPause and RechnetGerade are reversed at the end of the
            // method, after the calculation and the 3D rebuild.
            Mouse.OverrideCursor = Cursors.Wait;
            // ZeichenPause stays true for the whole search loop, while SelectedAnchor is rebuilt
            // many times. It is set back to false only after all calculations are done.
            MainWindow.mainViewModel.ZeichenPause = true;
            MainWindow.mainViewModel.RechnetGerade = Visibility.Hidden;

            // With GapRecChecked, both gap-filled flags are cleared before any recalculation reads
            // them.
            if (MainWindow.mainViewModel.InputViewModel.GapRecChecked)
            {
                MainWindow.mainViewModel.InputViewModel.GapFilled = false;
                MainWindow.mainViewModel.InputViewModel.GapLLfilled = false;
            }
            // -1.0 is written as SelectedHef when the depth is to be optimized; otherwise the
            // user's HefText is used. The value goes onto the existing SelectedAnchor, so it must
            // already be non-null, and is then passed back into the constructor below.
            if (MainWindow.mainViewModel.InputViewModel.HefOptimiertChecked) MainWindow.mainViewModel.SelectedAnchor.SelectedHef = -1.0;
            else MainWindow.mainViewModel.SelectedAnchor.SelectedHef = MainWindow.mainViewModel.InputViewModel.HefText;

            // Chooses the constructor arguments: a selected steel strength wins and sends Kopfform
            // 0; otherwise a Kopfform sends strength 0; otherwise both are 0. The same three-way
            // choice is repeated inside the search loop and after it.
            if (MainWindow.mainViewModel.InputViewModel.SelectedAnchorStrength != null)
                MainWindow.mainViewModel.SelectedAnchor = new Zulassungswerte(MainWindow.mainViewModel.InputViewModel.SelectedAnchorType.AnkerID,
                MainWindow.mainViewModel.InputViewModel.SelectedAnchorMaterial.AnkermaterialID,
                MainWindow.mainViewModel.InputViewModel.SelectedAnchorStrength.StahlfestigkeitID,
                0,
                MainWindow.mainViewModel.InputViewModel.SelectedAnchorDimension.AnkerdimensionID,
                MainWindow.mainViewModel.SelectedAnchor.SelectedHef);
            else if (MainWindow.mainViewModel.InputViewModel.SelectedKopfform != null)
                MainWindow.mainViewModel.SelectedAnchor = new Zulassungswerte(MainWindow.mainViewModel.InputViewModel.SelectedAnchorType.AnkerID,
                MainWindow.mainViewModel.InputViewModel.SelectedAnchorMaterial.AnkermaterialID,
                0,
                MainWindow.mainViewModel.InputViewModel.SelectedKopfform.KopfformID,
                MainWindow.mainViewModel.InputViewModel.SelectedAnchorDimension.AnkerdimensionID,
                MainWindow.mainViewModel.SelectedAnchor.SelectedHef);
            else
                MainWindow.mainViewModel.SelectedAnchor = new Zulassungswerte(MainWindow.mainViewModel.InputViewModel.SelectedAnchorType.AnkerID,
                MainWindow.mainViewModel.InputViewModel.SelectedAnchorMaterial.AnkermaterialID,
                0,
                0,
                MainWindow.mainViewModel.InputViewModel.SelectedAnchorDimension.AnkerdimensionID,
                MainWindow.mainViewModel.SelectedAnchor.SelectedHef);

            // Runs after the new SelectedAnchor exists, so TempBereichAction sees the anchor that
            // was just built.
            new TempBereichAction().Execute(null);

            // SpalteAlphaSus is 60 for chemical anchors and 0 otherwise, set from the freshly
            // built anchor.
            if (MainWindow.mainViewModel.SelectedAnchor.Type_ChemicalAnchor) MainWindow.mainViewModel.SpalteAlphaSus = 60;
            else MainWindow.mainViewModel.SpalteAlphaSus = 0;
            // The window reference is used for the progress bar, the 3D visual and pgb further
            // down.
            MainWindow window = Application.Current.MainWindow as MainWindow;

            // TempVisible is shown for chemical anchors and for one specific Av_Nummer value, and
            // collapsed for all others.
            if (MainWindow.mainViewModel.SelectedAnchor.Type_ChemicalAnchor || MainWindow.mainViewModel.SelectedAnchor.Av_Nummer == "ETA-04/0092")
                MainWindow.mainViewModel.TempVisible = Visibility.Visible;
            else
                MainWindow.mainViewModel.TempVisible = Visibility.Collapsed;

            // Without AutoCalcChecked, only the single calculation at the end of this if/else
            // runs. No depth search happens and no Meldungen are added here.
            if (MainWindow.mainViewModel.AutoCalcChecked)
            {
                // The optimizing path disables manual depth entry first, so the user cannot change
                // HefText while the search writes to it.
                if (MainWindow.mainViewModel.InputViewModel.HefOptimiertChecked)
                {
                    MainWindow.mainViewModel.InputViewModel.HefUserChecked = false;
                    MainWindow.mainViewModel.HefTextEnabled = false;
                    if (MainWindow.mainViewModel.SelectedAnchor != null)
                    {
                        // The start depth is Av_hefMin for anchors with variable depth and Av_hef
                        // otherwise. When SeismischBtChecked is set, offsetH makes tempHef equal
                        // Av_hefMinEQ. For example, initHef 60 and Av_hefMinEQ 80 give offsetH 20
                        // and tempHef 80.
                        double offsetH = 0;
                        double initHef = MainWindow.mainViewModel.SelectedAnchor.Av_hefMin;
                        if (!MainWindow.mainViewModel.SelectedAnchor.Property_variableAnchorageDepth) initHef = MainWindow.mainViewModel.SelectedAnchor.Av_hef;
                        if (MainWindow.mainViewModel.SeismischBtChecked) offsetH = MainWindow.mainViewModel.SelectedAnchor.Av_hefMinEQ - initHef;
                        // tempHef is the lower bound for every Math.Max clamp in the loop, so
                        // testHef never steps back below the start depth.
                        double tempHef = initHef + offsetH;
                        double testHef = tempHef;
                        // schritt counts evaluated depths. Step 0 initialises the per-Einwirkung
                        // lists and records the first aeusser as letzteZu.
                        int schritt = 0;

                        // ergebnis ends the loop once a depth is accepted. Separately, maximalZu
                        // ends it when stepping should stop without such a result.
                        bool ergebnis = false;
                        // deltaHef is the amount added to testHef at the end of each pass: 10 for
                        // coarse steps, 1 for fine steps, and 0 to re-evaluate the same depth.
                        int deltaHef = 10;
                        // letzteZu holds the previous pass's aeusser. vorletzteZu holds a testHef
                        // remembered when a coarse step showed no improvement; it is used as a
                        // back-off floor and as the point where coarse stepping resumes.
                        double letzteZu = 0;
                        double vorletzteZu = 0;
                        // gleicheErg counts consecutive fine steps in which no unmarked Einwirkung
                        // changed its StatusMax.
                        int gleicheErg = 0;
                        bool maximalZu = false;
                        // bauteildickeZu only selects which message is added after the loop. It is
                        // set when component thickness limits the search and cleared in some
                        // back-off cases.
                        bool bauteildickeZu = false;
                        // newProg, lastProg, lastHef and hefDiff drive the progress bar only. They
                        // do not affect the search.
                        double newProg = 0;
                        double lastProg = 0;
                        double lastHef = tempHef;
                        double hefDiff = tempHef - MainWindow.mainViewModel.SelectedAnchor.Av_hefMin;
                        // precTrue holds the depth evaluated in the current pass. It is compared
                        // with the next testHef to detect a step backwards.
                        double precTrue = 0;
                        // After the loop, artefact collects the depth chosen from
                        // allowedTestHefForAuslastung. It stays 0 if no entry qualifies.
                        double artefact = 0;
                        ///Liste mit letzten Ergebnissen zu einwirkungen für Herausfind ob ein Wert < 1 Annodiert ist.
                        System.Collections.Generic.List<bool> testEinwirkungen = new System.Collections.Generic.List<bool>();
                        // The three lists are parallel to EinwirkungenListe and are filled only at
                        // step 0. They assume that list keeps the same length and order for the
                        // whole search. auslastungsgrad holds the previous pass's StatusMax
                        // values.
                        System.Collections.Generic.List<double> auslastungsgrad = new System.Collections.Generic.List<double>();
                        // minAuslastungsgrad holds the lowest StatusMax tracked per Einwirkung,
                        // and allowedTestHefForAuslastung holds the depth at which it was
                        // recorded.
                        System.Collections.Generic.List<double> minAuslastungsgrad = new System.Collections.Generic.List<double>();
                        System.Collections.Generic.List<double> allowedTestHefForAuslastung = new System.Collections.Generic.List<double>();
                        /// Maximales Hef verringern
                        do
                        {
                            // testHef is written into the current anchor's Av_hef, which is passed
                            // to the constructor below, so the rebuilt anchor uses the depth under
                            // test.
                            MainWindow.mainViewModel.SelectedAnchor.Av_hef = testHef;
                            if (MainWindow.mainViewModel.InputViewModel.SelectedAnchorStrength != null)
                                MainWindow.mainViewModel.SelectedAnchor = new Zulassungswerte(MainWindow.mainViewModel.InputViewModel.SelectedAnchorType.AnkerID,
                                MainWindow.mainViewModel.InputViewModel.SelectedAnchorMaterial.AnkermaterialID,
                                MainWindow.mainViewModel.InputViewModel.SelectedAnchorStrength.StahlfestigkeitID,
                                0,
                                MainWindow.mainViewModel.InputViewModel.SelectedAnchorDimension.AnkerdimensionID,
                                MainWindow.mainViewModel.SelectedAnchor.Av_hef);
                            else if (MainWindow.mainViewModel.InputViewModel.SelectedKopfform != null)
                                MainWindow.mainViewModel.SelectedAnchor = new Zulassungswerte(MainWindow.mainViewModel.InputViewModel.SelectedAnchorType.AnkerID,
                                MainWindow.mainViewModel.InputViewModel.SelectedAnchorMaterial.AnkermaterialID,
                                0,
                                MainWindow.mainViewModel.InputViewModel.SelectedKopfform.KopfformID,
                                MainWindow.mainViewModel.InputViewModel.SelectedAnchorDimension.AnkerdimensionID,
                                MainWindow.mainViewModel.SelectedAnchor.Av_hef);
                            else
                                MainWindow.mainViewModel.SelectedAnchor = new Zulassungswerte(MainWindow.mainViewModel.InputViewModel.SelectedAnchorType.AnkerID,
                                MainWindow.mainViewModel.InputViewModel.SelectedAnchorMaterial.AnkermaterialID,
                                0,
                                0,
                                MainWindow.mainViewModel.InputViewModel.SelectedAnchorDimension.AnkerdimensionID,
                                MainWindow.mainViewModel.SelectedAnchor.Av_hef);
                            // SelectedHef is the value the loop condition compares with Av_hefMax.
                            // It therefore always holds the depth just evaluated, not the next
                            // testHef.
                            MainWindow.mainViewModel.SelectedAnchor.SelectedHef = MainWindow.mainViewModel.SelectedAnchor.Av_hef;
                            /// Berechnung für Verringerung vom Hef
                            new EingabeActionAbt().Execute(null);
                            // aeusser becomes the largest StatusMax of all Einwirkungen. Because
                            // it starts at 0, it stays 0 when no value is positive.
                            double aeusser = 0;
                            precTrue = testHef;
                            for (int i = 0; i < MainWindow.mainViewModel.InputViewModel.EinwirkungenListe.Count(); i++)
                            {
                                if (MainWindow.mainViewModel.InputViewModel.EinwirkungenListe[i].Ergebnis.StatusMax > aeusser) aeusser = MainWindow.mainViewModel.InputViewModel.EinwirkungenListe[i].Ergebnis.StatusMax;
                                // On the first pass every Einwirkung gets its entries, so later
                                // passes can index all four lists by i.
                                if (schritt == 0)
                                {
                                    auslastungsgrad.Add(MainWindow.mainViewModel.InputViewModel.EinwirkungenListe[i].Ergebnis.StatusMax);//für das erste Hef die Auslastungsgrade einsammeln
                                    minAuslastungsgrad.Add(MainWindow.mainViewModel.InputViewModel.EinwirkungenListe[i].Ergebnis.StatusMax);
                                    testEinwirkungen.Add(false);
                                    allowedTestHefForAuslastung.Add(testHef);
                                }
                                // For StatusMax in (0, 1.01), a lower depth replaces the record.
                                // For example, allowed 120 and testHef 110 with StatusMax 0.95
                                // store 110 and 0.95.
                                if (MainWindow.mainViewModel.InputViewModel.EinwirkungenListe[i].Ergebnis.StatusMax > 0 && MainWindow.mainViewModel.InputViewModel.EinwirkungenListe[i].Ergebnis.StatusMax < 1.01)
                                {
                                    if (allowedTestHefForAuslastung[i] > testHef)
                                    {
                                        allowedTestHefForAuslastung[i] = testHef;
                                        minAuslastungsgrad[i] = MainWindow.mainViewModel.InputViewModel.EinwirkungenListe[i].Ergebnis.StatusMax;
                                    }
                                    else if (minAuslastungsgrad[i] > 1.0 && minAuslastungsgrad[i] > MainWindow.mainViewModel.InputViewModel.EinwirkungenListe[i].Ergebnis.StatusMax)
                                    {
                                        // At the same or a greater depth, the record is still
                                        // replaced when it sits above 1.0 and the new StatusMax is
                                        // lower. For example, a stored 1.005 is replaced by 0.98.
                                        allowedTestHefForAuslastung[i] = testHef;
                                        minAuslastungsgrad[i] = MainWindow.mainViewModel.InputViewModel.EinwirkungenListe[i].Ergebnis.StatusMax;
                                    }
                                }
                                else if (MainWindow.mainViewModel.InputViewModel.EinwirkungenListe[i].Ergebnis.StatusMax > 0 && MainWindow.mainViewModel.InputViewModel.EinwirkungenListe[i].Ergebnis.StatusMax < minAuslastungsgrad[i])
                                {
                                    // For positive StatusMax values of 1.01 or more, the lowest
                                    // seen is tracked with its depth. For example, a stored 1.4 at
                                    // depth 100 becomes 1.2 at depth 110.
                                    minAuslastungsgrad[i] = MainWindow.mainViewModel.InputViewModel.EinwirkungenListe[i].Ergebnis.StatusMax;
                                    allowedTestHefForAuslastung[i] = testHef;
                                }
                                //wenn die Auslastung besser ist als im aktuellem Hef, aber die gleiche Einwirkung nach einem kleinerem Hef bleibt :
                                //sagen dass der letzte einwirkung gleich ist und die Auslastung anschreiben
                                if (MainWindow.mainViewModel.InputViewModel.EinwirkungenListe[i].Ergebnis.StatusMax < auslastungsgrad[i] && testEinwirkungen[i] == false && MainWindow.mainViewModel.InputViewModel.EinwirkungenListe[i].Ergebnis.StatusMax <= 1.0 && deltaHef == 1)
                                {
                                    // Only in fine-step mode (deltaHef 1): an Einwirkung whose
                                    // StatusMax fell to 1.0 or less is marked. Marked entries are
                                    // then ignored by the equality checks that count unchanged
                                    // steps.
                                    testEinwirkungen[i] = true;
                                }
                            }
                            // The first branch needs all three Status values below 2 and a
                            // positive aeusser. Any status of 2 or more, or aeusser 0, sends the
                            // pass to the else branch.
                            if (MainWindow.mainViewModel.StatusRandabstand < 2 && MainWindow.mainViewModel.StatusAchsabstand < 2 && MainWindow.mainViewModel.StatusBauteildicke < 2 && aeusser > 0)
                            {//keine Gleichgewichtsverletzung bei den Einwirkungen, ansonsten überspringen zur Auslastung verringerung --> else
                                if (aeusser <= 1)//alles passt also jetzt genau prüfen
                                {
                                    // If the very first depth already gives aeusser ≤ 1, it is
                                    // accepted at once. The loop ends with SelectedHef at the
                                    // start depth, even though testHef is still advanced below.
                                    if (schritt == 0)
                                    {// einmal im max Hef testen ob alles passt
                                        ergebnis = true;
                                    }
                                    else if (deltaHef > 1)//zweites Mal testen mit verringertem Hef, die Einwirkungen passen alle
                                    {
                                        // Once a coarse step reaches aeusser ≤ 1, it steps back by
                                        // deltaHef and switches to fine steps. For example, 100
                                        // becomes 90 and then 91 after the final addition, so 91,
                                        // 92 and so on are probed until one is accepted.
                                        testHef = Math.Max(tempHef, testHef - deltaHef);
                                        deltaHef = 1;
                                    }
                                    else//drittes Mal testen, wenn alles passt: ergebnis true	
                                    {
                                        // With fine or zero steps, aeusser ≤ 1 accepts the depth
                                        // just evaluated.
                                        ergebnis = true;
                                    }
                                }
                                else if (aeusser > 1)//überhaupt halten dann ist Hef zu niedrig
                                {
                                    if (deltaHef > 1)//beim ersten Mal im großen Schritten
                                    {
                                        // If the next coarse step would reach Av_hefMax, the
                                        // search switches to fine steps. When it lands exactly on
                                        // the maximum, it first steps back 10. For example, 140
                                        // with a maximum of 150 goes to 130 and then 131, while
                                        // 145 simply continues at 146.
                                        if (testHef + deltaHef >= MainWindow.mainViewModel.SelectedAnchor.Av_hefMax)//aber wenn diese schon überschritten wird dann ist die Verankerungstife max Hef
                                        {
                                            if ((testHef + deltaHef).Equals(MainWindow.mainViewModel.SelectedAnchor.Av_hefMax))
                                            {
                                                testHef = Math.Max(tempHef, testHef - 10);
                                                MainWindow.mainViewModel.SelectedAnchor.SelectedHef = testHef;
                                                vorletzteZu = 0;
                                            }
                                            deltaHef = 1;
                                        }
                                        // This check runs even after the one above and can move
                                        // testHef again. DickehText equal to Av_hmin only switches
                                        // to fine steps. For a smaller value it steps back by the
                                        // shortfall plus 1; for example, hmin 100, DickehText 95
                                        // and testHef 120 give zu 6, so testHef becomes 114 and
                                        // then 115.
                                        if (MainWindow.mainViewModel.InputViewModel.DickehText <= MainWindow.mainViewModel.SelectedAnchor.Av_hmin)//aber wenn die Bauteildicke kleiner als Hmin wird
                                        {
                                            if (MainWindow.mainViewModel.InputViewModel.DickehText == MainWindow.mainViewModel.SelectedAnchor.Av_hmin)
                                            {
                                                deltaHef = 1;
                                            }
                                            else
                                            {
                                                double zu = MainWindow.mainViewModel.SelectedAnchor.Av_hmin - MainWindow.mainViewModel.InputViewModel.DickehText + 1;
                                                testHef = Math.Max(tempHef, testHef - zu);
                                                deltaHef = 1;
                                            }
                                        }
                                        else if (schritt == 0)
                                        {
                                            // On the first pass there is no earlier aeusser to
                                            // compare with, so only letzteZu is recorded.
                                            letzteZu = aeusser;
                                        }
                                        else if (aeusser > letzteZu || aeusser.Equals(letzteZu))
                                        {
                                            aeusser.Equals(letzteZu);
                                            // When a coarse step did not lower aeusser, it steps
                                            // back 20, but never below tempHef or the previous
                                            // vorletzteZu, and remembers the current depth. For
                                            // example, testHef 120 with vorletzteZu 0 and tempHef
                                            // 60 gives 100 and then 101, with vorletzteZu 120.
                                            double i = vorletzteZu;
                                            vorletzteZu = testHef;
                                            testHef = Math.Max(i, Math.Max(tempHef, testHef - 20));
                                            deltaHef = 1;
                                            // Equality with Av_hmin marks thickness as the limit
                                            // for the final message. It does not change testHef
                                            // here.
                                            if (MainWindow.mainViewModel.InputViewModel.DickehText == MainWindow.mainViewModel.SelectedAnchor.Av_hmin)//aber wenn die Bauteildicke kleiner als Hmin wird
                                            {
                                                bauteildickeZu = true;
                                            }
                                        }
                                    }
                                    else//bei 1er Schritten
                                    {
                                        // gleich stays true only if every unmarked Einwirkung has
                                        // the same StatusMax as in the previous pass. The first
                                        // change resets gleicheErg, and if the changed value is
                                        // 1.0 or less it is marked and the scan stops.
                                        bool gleich = true;
                                        for (int i = 0; i < MainWindow.mainViewModel.InputViewModel.EinwirkungenListe.Count(); i++)
                                        {
                                            if (!MainWindow.mainViewModel.InputViewModel.EinwirkungenListe[i].Ergebnis.StatusMax.Equals(auslastungsgrad[i]) && testEinwirkungen[i] == false)
                                            {
                                                gleich = false;
                                                gleicheErg = 0;
                                                if (MainWindow.mainViewModel.InputViewModel.EinwirkungenListe[i].Ergebnis.StatusMax <= 1.0)
                                                {
                                                    testEinwirkungen[i] = true;
                                                    break;
                                                }
                                            }
                                        }
                                        if (gleich)
                                        {
                                            gleicheErg++;
                                            // On the fifth unchanged fine step in a row, the
                                            // search steps back 5 with deltaHef 0, so that depth
                                            // is evaluated next without advancing. A sixth
                                            // unchanged pass sets maximalZu and ends the loop.
                                            if (gleicheErg == 5)
                                            {
                                                testHef = Math.Max(tempHef, testHef - 5);
                                                deltaHef = 0;
                                            }
                                            if (gleicheErg > 5)
                                            {
                                                maximalZu = true;
                                            }
                                        }
                                        else if (testHef == vorletzteZu)
                                        {
                                            deltaHef = 10;
                                            if (testHef + deltaHef * 2 >= MainWindow.mainViewModel.SelectedAnchor.Av_hefMax)
                                                deltaHef = 1;
                                        }
                                        // If the next step would pass Av_hefMax, testHef is
                                        // clamped and the loop stops through maximalZu.
                                        // SelectedHef keeps the last evaluated depth.
                                        if (testHef + deltaHef > MainWindow.mainViewModel.SelectedAnchor.Av_hefMax)
                                        {
                                            testHef = MainWindow.mainViewModel.SelectedAnchor.Av_hefMax;
                                            deltaHef = 0;
                                            maximalZu = true;
                                        }
                                    }
                                    /// Berechnung  HS
                                    auslastungsgrad.Clear();
                                    // The current StatusMax values become the comparison basis for
                                    // the next pass's equality check, and aeusser becomes
                                    // letzteZu.
                                    for (int i = 0; i < MainWindow.mainViewModel.InputViewModel.EinwirkungenListe.Count(); i++)
                                    {
                                        auslastungsgrad.Add(MainWindow.mainViewModel.InputViewModel.EinwirkungenListe[i].Ergebnis.StatusMax);
                                    }
                                    letzteZu = aeusser;
                                }
                            }
                            else
                            {//--> Hef Überschreitung prüfen
                                // This branch is reached when a Status value is 2 or more or
                                // aeusser is 0. A StatusBauteildicke of exactly 2 marks thickness
                                // as the limit.
                                if (MainWindow.mainViewModel.StatusBauteildicke == 2)
                                {
                                    bauteildickeZu = true;
                                }
                                // Here aeusser 0 also counts as ≤ 1. A coarse step backs off by
                                // deltaHef, switches to fine steps and clears the thickness flag,
                                // while a fine step stops the search without setting ergebnis.
                                if (aeusser <= 1)//alles passt dann den Hef verringern
                                {
                                    if (deltaHef > 1)
                                    {
                                        testHef = Math.Max(tempHef, testHef - deltaHef);
                                        deltaHef = 1;
                                        bauteildickeZu = false;
                                    }
                                    else
                                        maximalZu = true;
                                }
                                else if (aeusser > 1)//überhaupt halten dann ist Hef zu niedrig
                                {
                                    if (deltaHef > 1)//im großen Schritten
                                    {
                                        // This mirrors the Av_hefMax and Av_hmin handling in the
                                        // first branch with the same numbers.
                                        if (testHef + deltaHef >= MainWindow.mainViewModel.SelectedAnchor.Av_hefMax)//aber wenn diese schon überschritten wird dann ist die Verankerungstife max Hef
                                        {
                                            if ((testHef + deltaHef).Equals(MainWindow.mainViewModel.SelectedAnchor.Av_hefMax))
                                            {
                                                testHef = Math.Max(tempHef, testHef - 10);
                                                MainWindow.mainViewModel.SelectedAnchor.SelectedHef = testHef;
                                                vorletzteZu = 0;
                                            }
                                            deltaHef = 1;
                                        }
                                        if (MainWindow.mainViewModel.InputViewModel.DickehText <= MainWindow.mainViewModel.SelectedAnchor.Av_hmin)//aber wenn die Bauteildicke kleiner als Hmin wird
                                        {
                                            if (MainWindow.mainViewModel.InputViewModel.DickehText == MainWindow.mainViewModel.SelectedAnchor.Av_hmin)
                                            {
                                                deltaHef = 1;
                                            }
                                            else
                                            {
                                                double zu = MainWindow.mainViewModel.SelectedAnchor.Av_hmin - MainWindow.mainViewModel.InputViewModel.DickehText + 1;
                                                testHef = Math.Max(tempHef, testHef - zu);
                                                deltaHef = 1;
                                            }
                                        }
                                        else if (schritt == 0)
                                        {
                                            letzteZu = aeusser;
                                        }
                                        else if (aeusser > letzteZu || aeusser.Equals(letzteZu))
                                        {
                                            aeusser.Equals(letzteZu);
                                            double i = vorletzteZu;
                                            vorletzteZu = testHef;
                                            // This mirrors the first branch's no-improvement
                                            // back-off, except that thickness equal to Av_hmin
                                            // does not set bauteildickeZu here.
                                            testHef = Math.Max(i, Math.Max(tempHef, testHef - 20));
                                            deltaHef = 1;
                                        }
                                    }
                                    else//bei 1er Schritten
                                    {
                                        bool gleich = true;
                                        for (int i = 0; i < MainWindow.mainViewModel.InputViewModel.EinwirkungenListe.Count(); i++)
                                        {
                                            if (!MainWindow.mainViewModel.InputViewModel.EinwirkungenListe[i].Ergebnis.StatusMax.Equals(auslastungsgrad[i]) && testEinwirkungen[i] == false)
                                            {
                                                gleich = false;
                                                gleicheErg = 0;
                                                if (MainWindow.mainViewModel.InputViewModel.EinwirkungenListe[i].Ergebnis.StatusMax <= 1.0)
                                                {
                                                    testEinwirkungen[i] = true;
                                                    break;
                                                }
                                            }
                                        }
                                        if (gleich)
                                        {
                                            gleicheErg++;
                                            // Unlike the first branch, deltaHef is not set to 0
                                            // here. The step back of 5 is therefore followed by
                                            // the usual +1, so testHef - 4 is evaluated next.
                                            if (gleicheErg == 5)
                                            {
                                                testHef = Math.Max(tempHef, testHef - 5);
                                            }
                                            if (gleicheErg > 5)
                                            {
                                                maximalZu = true;
                                            }
                                        }
                                        else if (testHef == vorletzteZu)
                                        {
                                            deltaHef = 10;
                                            if (testHef + deltaHef * 2 >= MainWindow.mainViewModel.SelectedAnchor.Av_hefMax)
                                                deltaHef = 1;
                                        }
                                        if (testHef + deltaHef > MainWindow.mainViewModel.SelectedAnchor.Av_hefMax)
                                        {
                                            testHef = MainWindow.mainViewModel.SelectedAnchor.Av_hefMax;
                                            deltaHef = 0;
                                            maximalZu = true;
                                        }
                                    }
                                    /// Berechnung neue HS
                                    auslastungsgrad.Clear();
                                    // As in the first branch, the StatusMax values and aeusser are
                                    // stored for comparison in the next pass.
                                    for (int i = 0; i < MainWindow.mainViewModel.InputViewModel.EinwirkungenListe.Count(); i++)
                                    {
                                        auslastungsgrad.Add(MainWindow.mainViewModel.InputViewModel.EinwirkungenListe[i].Ergebnis.StatusMax);
                                    }
                                    letzteZu = aeusser;
                                }
                            }
                            // Every pass ends by adding deltaHef, including passes that have just
                            // set ergebnis or maximalZu.
                            testHef += deltaHef;
                            // A testHef below the depth just evaluated means a back-off. The
                            // progress baseline then moves to the current bar value and the new
                            // lower depth, so the bar does not jump back.
                            if (testHef < precTrue) { lastProg = newProg; lastHef = testHef; }
                            hefDiff = MainWindow.mainViewModel.SelectedAnchor.Av_hefMax - lastHef;
                            // The bar position is the share of the range from lastHef to
                            // Av_hefMax, scaled into the percent still left. For example, lastHef
                            // 60, Av_hefMax 160, lastProg 0 and testHef 70 give 10.
                            newProg = (testHef - lastHef) / hefDiff * (100 - lastProg) + lastProg;
                            // The bar is not updated on the first pass. Each pass then advances
                            // schritt; the loop continues while ergebnis is false, SelectedHef is
                            // below Av_hefMax and maximalZu is false.
                            if (schritt > 0)
                                window.setProgessbar(newProg, 4);
                            schritt++;

                        } while (ergebnis == false && (MainWindow.mainViewModel.SelectedAnchor.SelectedHef < MainWindow.mainViewModel.SelectedAnchor.Av_hefMax && maximalZu == false));
                        /// auf vorhandene Bauteildicke erhöhen
                        if (MainWindow.mainViewModel.SelectedAnchor.Property_variableAnchorageDepth)
                        {
                            // For variable-depth anchors, artefact becomes the largest recorded
                            // depth among Einwirkungen whose minimum StatusMax is below 1.01. If
                            // bauteildickeZu is set or SelectedHef equals Av_hefMax, every
                            // Einwirkung counts. For example, depths [90, 110] with minima [0.9,
                            // 1.3] give 90.
                            for (int i = 0; i < MainWindow.mainViewModel.InputViewModel.EinwirkungenListe.Count(); i++)
                            {
                                if (allowedTestHefForAuslastung[i] > artefact)
                                {
                                    if (minAuslastungsgrad[i] < 1.01 | bauteildickeZu || MainWindow.mainViewModel.SelectedAnchor.SelectedHef == MainWindow.mainViewModel.SelectedAnchor.Av_hefMax)
                                    {
                                        artefact = allowedTestHefForAuslastung[i];
                                    }
                                }
                            }
                            // A qualifying artefact below the loop's final depth replaces it. A
                            // difference of more than 1 clears the thickness flag, and the anchor
                            // is rebuilt, recalculated and written back to HefText.
                            if (artefact > 0 && artefact < MainWindow.mainViewModel.SelectedAnchor.SelectedHef)
                            {
                                if (MainWindow.mainViewModel.SelectedAnchor.SelectedHef - artefact > 1) bauteildickeZu = false;
                                MainWindow.mainViewModel.SelectedAnchor.Av_hef = artefact;
                                if (MainWindow.mainViewModel.InputViewModel.SelectedAnchorStrength != null)
                                    MainWindow.mainViewModel.SelectedAnchor = new Zulassungswerte(MainWindow.mainViewModel.InputViewModel.SelectedAnchorType.AnkerID,
                                    MainWindow.mainViewModel.InputViewModel.SelectedAnchorMaterial.AnkermaterialID,
                                    MainWindow.mainViewModel.InputViewModel.SelectedAnchorStrength.StahlfestigkeitID,
                                    0,
                                    MainWindow.mainViewModel.InputViewModel.SelectedAnchorDimension.AnkerdimensionID,
                                    MainWindow.mainViewModel.SelectedAnchor.Av_hef);
                                else if (MainWindow.mainViewModel.InputViewModel.SelectedKopfform != null)
                                    MainWindow.mainViewModel.SelectedAnchor = new Zulassungswerte(MainWindow.mainViewModel.InputViewModel.SelectedAnchorType.AnkerID,
                                    MainWindow.mainViewModel.InputViewModel.SelectedAnchorMaterial.AnkermaterialID,
                                    0,
                                    MainWindow.mainViewModel.InputViewModel.SelectedKopfform.KopfformID,
                                    MainWindow.mainViewModel.InputViewModel.SelectedAnchorDimension.AnkerdimensionID,
                                    MainWindow.mainViewModel.SelectedAnchor.Av_hef);
                                else
                                    MainWindow.mainViewModel.SelectedAnchor = new Zulassungswerte(MainWindow.mainViewModel.InputViewModel.SelectedAnchorType.AnkerID,
                                    MainWindow.mainViewModel.InputViewModel.SelectedAnchorMaterial.AnkermaterialID,
                                    0,
                                    0,
                                    MainWindow.mainViewModel.InputViewModel.SelectedAnchorDimension.AnkerdimensionID,
                                    MainWindow.mainViewModel.SelectedAnchor.Av_hef);

                                MainWindow.mainViewModel.SelectedAnchor.SelectedHef = MainWindow.mainViewModel.SelectedAnchor.Av_hef;
                                MainWindow.mainViewModel.InputViewModel.HefText = MainWindow.mainViewModel.SelectedAnchor.SelectedHef;

                                new EingabeActionAbt().Execute(null);
                                if (bauteildickeZu)
                                {
                                    // Exactly one message is chosen: the thickness limit, the
                                    // multi-Einwirkung message, or, for a single Einwirkung, the
                                    // single one when its StatusBerechnung is true. Index 0 is
                                    // safe because of the empty-list guard at the top.
                                    MainWindow.mainViewModel.MeldungenListe.Add(new Meldungen(1, "Maximale_Verankerungstiefe_fuer_vorhandene_Bauteildicke_erreicht.", "", ""));
                                }
                                else if (MainWindow.mainViewModel.InputViewModel.EinwirkungenListe.Count() > 1)
                                {
                                    MainWindow.mainViewModel.MeldungenListe.Add(new Meldungen(1, "Optimale_Verankerungstiefe_erreicht_In_weiteren_Lastfaellen_ist_keine_Verbesserung_durch_die_Erhoehung_der_Verankerungstiefe_mehr_moeglich.", "", ""));
                                }
                                else if (MainWindow.mainViewModel.InputViewModel.EinwirkungenListe[0].StatusBerechnung)
                                {
                                    MainWindow.mainViewModel.MeldungenListe.Add(new Meldungen(1, "Optimale_Verankerungstiefe_erreicht_Es_ist_keine_Verbesserung_durch_die_Erhoehung_der_Verankerungstiefe_mehr_moeglich.", "", ""));
                                }
                            }
                            else
                            {
                                // With no better artefact, the loop's final depth is kept as
                                // HefText, without a further recalculation.
                                MainWindow.mainViewModel.InputViewModel.HefText = MainWindow.mainViewModel.SelectedAnchor.SelectedHef;

                                // The maximum-depth message can be added together with one of the
                                // messages below.
                                if (MainWindow.mainViewModel.SelectedAnchor.SelectedHef >= MainWindow.mainViewModel.SelectedAnchor.Av_hefMax)
                                {
                                    MainWindow.mainViewModel.MeldungenListe.Add(new Meldungen(1, "Maximale_Verankerungstiefe_erreicht.", "", ""));
                                }
                                if (bauteildickeZu)
                                {
                                    MainWindow.mainViewModel.MeldungenListe.Add(new Meldungen(1, "Maximale_Verankerungstiefe_fuer_vorhandene_Bauteildicke_erreicht.", "", ""));
                                }
                                else
                                {
                                    // The two ergebnis tests exclude each other, so at most one of
                                    // these optimum messages is added. Both are suppressed when
                                    // bauteildickeZu is set.
                                    if (ergebnis && MainWindow.mainViewModel.StatusBerechnung > 20)
                                    {
                                        MainWindow.mainViewModel.MeldungenListe.Add(new Meldungen(1, "Optimale_Verankerungstiefe_erreicht_In_weiteren_Lastfaellen_ist_keine_Verbesserung_durch_die_Erhoehung_der_Verankerungstiefe_mehr_moeglich.", "", ""));
                                    }
                                    if (MainWindow.mainViewModel.InputViewModel.EinwirkungenListe[0].StatusBerechnung && ergebnis == false)
                                    {
                                        MainWindow.mainViewModel.MeldungenListe.Add(new Meldungen(1, "Optimale_Verankerungstiefe_erreicht_Es_ist_keine_Verbesserung_durch_die_Erhoehung_der_Verankerungstiefe_mehr_moeglich.", "", ""));
                                    }
                                }
                            }
                        }
                        // The bar is set to 100 also for anchors without variable depth. Those
                        // anchors skip the block above, so their HefText and Meldungen stay as the
                        // loop left them.
                        window.setProgessbar(100, 4);
                    }
                }
                else
                {
                    // Without optimization, the manual depth entry is re-enabled and one
                    // calculation runs with the HefText depth already built into SelectedAnchor.
                    MainWindow.mainViewModel.InputViewModel.HefUserChecked = true;
                    MainWindow.mainViewModel.HefTextEnabled = true;

                    new EingabeActionAbt().Execute(null);
                }
            }
            else
            {
                // Without AutoCalcChecked, a single calculation runs with the anchor built at the
                // top.
                new EingabeActionAbt().Execute(null);
            }
            // The flags set before the calculation are restored before the 3D scene is rebuilt.
            MainWindow.mainViewModel.RechnetGerade = Visibility.Visible;
            MainWindow.mainViewModel.ZeichenPause = false;
            // Flipping NeuZeichnen guarantees a changed value on every run, whatever it was
            // before.
            MainWindow.mainViewModel.NeuZeichnen = !MainWindow.mainViewModel.NeuZeichnen;
            // The 3D children are cleared and re-added from DuebelListe, and each Duebel's
            // position is updated, so the scene matches the new SelectedAnchor.
            window.duebelModelVisual3D.Children.Clear();
            for (int i = 0; i < MainWindow.mainViewModel.DuebelListe.Count(); i++)
            {
                window.duebelModelVisual3D.Children.Add(MainWindow.mainViewModel.DuebelListe[i]);
                MainWindow.mainViewModel.DuebelListe[i].ankerPositionAendern();
            }
            // Resetting pgb and the cursor ends the run. Both are reached on every path past the
            // guard clauses that returns normally.
            window.pgb.Value = 0;
            Mouse.OverrideCursor = Cursors.Arrow;
        }

        /// <summary>
        /// Rounds the magnitude of number up to a multiple of fixedBase and keeps its sign. For
        /// example, 23 with base 5 gives 25, and -23 gives -25. A zero number or a zero base
        /// returns number unchanged.
        /// </summary>
        private static double roundUp(double number, double fixedBase)
        {
            if (fixedBase != 0 && number != 0)
            {
                double sign = (number > 0) ? 1 : -1;

                // Working on the positive magnitude makes Math.Ceiling round away from zero for
                // negative inputs too; the sign is restored afterwards.
                number *= sign;
                number /= fixedBase;
                number = (int)Math.Ceiling(number) * fixedBase;
                number *= sign;
            }
            return number;
        }
    }
}
