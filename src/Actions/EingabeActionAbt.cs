/*
 * Turns the entered plate size, spacing lists and load combinations into a positioned anchor
 * group, and stores every result on the shared view models. Execute runs a fixed sequence. It
 * copies the load texts, derives dependent plate dimensions and optionally rebuilds a circular
 * layout. It then places the anchors and their centroid offset, derives spacing labels, edge
 * distances and group classifications, and builds the plate, profile and concrete outlines. Last,
 * it refers the loads to the centroid, advises gap filling and calls Kontrolle.checkAll. Each step
 * reads values the previous steps wrote into the static mvm and ivm references, so the order of
 * the calls inside Execute matters. The static helpers at the end build circles and rotate or
 * shift point lists, with angles in degrees.
 */
using AnchorDesign.View;
using AnchorDesign.View.ViewModels;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using AnchorDesign.Backend;
using static System.Math;
using Newtonsoft.Json;
using AnchorDesign.Calculation;
using PdfSharp.Pdf;
using PdfSharp.Drawing;


namespace AnchorDesign.Actions
{
    /// <summary>
    /// An ICommand whose Execute performs the complete input pass described above. It holds no
    /// per-instance state, so any instance acts on the same shared view models.
    /// </summary>
    public class EingabeActionAbt : ICommand
    {
        #region Fields

        // Definition des Viewmodels (InputViewModel) und des übergeordneten Viewmodels (MainViewModel)
        private static MainViewModel mvm;
        /// <summary>
        /// Both references are static and therefore shared by every instance. The constructor sets
        /// both. Execute re-reads only mvm, so ivm keeps whatever the most recent successful
        /// constructor call stored, and Execute needs an instance to have been built once
        /// MainWindow.mainViewModel existed.
        /// </summary>
        private static InputViewModel ivm;

        #endregion

        /// <summary>
        /// Bedingung für Befehlsausführung
        /// </summary>
        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// Always returns true, so the command is never disabled through CanExecute and Execute has
        /// to guard its own preconditions.
        /// </summary>
        public bool CanExecute(object parameter)
        {
            // No condition is evaluated here. The loading flag and the empty load list are checked
            // at the start of Execute instead.
            return true;
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        public EingabeActionAbt()
        {

            // If the main view model does not exist yet, the static fields are left untouched and
            // keep any references set by an earlier instance.
            if (MainWindow.mainViewModel == null)
            {
                return;
            }

            // The main view model and its input view model are cached so that every helper can
            // reach them without passing parameters.
            mvm = MainWindow.mainViewModel;
            // ivm is assigned only here, so this is the only place where the input view model
            // reference is refreshed.
            ivm = MainWindow.mainViewModel.InputViewModel;          

        }

        /// <summary>
        /// Eingabe von Ankerplattenabmessungen und Einwirkungen. Ausgabe einer vorläufigen Ankergruppengeometrie und von werden im Viewmodel 
        /// abgelegt.
        /// </summary>
        public void Execute(object parameter)
        {
            // Re-read on every run so that the steps below always write into the current main view
            // model.
            mvm = MainWindow.mainViewModel;

            //Abbrechen, falls die Listen noch nicht initialisiert sind.
            if (mvm.LadevorgangAktiv == true)
            {
                // Nothing is recomputed while a loading operation is flagged as active. The
                // previous positions, outlines and flags stay as they were.
                return;
            }
            // With no load combination there is nothing to transfer to the anchor centroid, so the
            // whole pass is skipped and none of the geometry below is rebuilt either.
            if (ivm.EinwirkungenListe == null || ivm.EinwirkungenListe.Count() == 0)
            {
                return;
            }

            // Angaben zu den Einwirkungskombinationen im MainViewModel hinterlegen
            if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 3) //Querschnitt mit Minimal- und Maximalwerten
            {
                // Combination type 3 carries a minimum and a maximum for every component, and only
                // the Min/Max texts on the main view model are refreshed. Only the selected
                // combination is copied here, while modifiziereEinwirkungen later walks all
                // entries of EinwirkungenListe.
                mvm.NzdMinText = ivm.SelectedEinwirkungen.NzdMin;
                mvm.VxdMinText = ivm.SelectedEinwirkungen.VxdMin;
                mvm.VydMinText = ivm.SelectedEinwirkungen.VydMin;
                mvm.MzdMinText = ivm.SelectedEinwirkungen.MzdMin;
                mvm.MxdMinText = ivm.SelectedEinwirkungen.MxdMin;
                mvm.MydMinText = ivm.SelectedEinwirkungen.MydMin;
                mvm.NzdMaxText = ivm.SelectedEinwirkungen.NzdMax;
                mvm.VxdMaxText = ivm.SelectedEinwirkungen.VxdMax;
                mvm.VydMaxText = ivm.SelectedEinwirkungen.VydMax;
                mvm.MzdMaxText = ivm.SelectedEinwirkungen.MzdMax;
                mvm.MxdMaxText = ivm.SelectedEinwirkungen.MxdMax;
                mvm.MydMaxText = ivm.SelectedEinwirkungen.MydMax;
            }
            else
            {
                // Every other combination type carries one value per component. The Min/Max texts
                // keep whatever they held before.
                mvm.NzdText = ivm.SelectedEinwirkungen.Nzd;
                mvm.VxdText = ivm.SelectedEinwirkungen.Vxd;
                mvm.VydText = ivm.SelectedEinwirkungen.Vyd;
                mvm.MzdText = ivm.SelectedEinwirkungen.Mzd;
                mvm.MxdText = ivm.SelectedEinwirkungen.Mxd;
                mvm.MydText = ivm.SelectedEinwirkungen.Myd;
            }

            // Abmessungswert aus der Kreisplattenangabe übernehmen
            if (mvm.DimRundTbVisible == Visibility.Visible)
            {
                // Round plate: the Y dimension is forced to the diameter so that code reading
                // DimyText sees the true extent. For example, a radius of 150 gives 300.
                ivm.DimyText = ivm.SelectedAnkerPlatte.PlattenRadius * 2;
                ivm.DimxText = ivm.DimyText;
            }
            if (mvm.DimRingTbVisible == Visibility.Visible)
            {
                ivm.DimxText = ivm.SelectedAnkerPlatte.PlattenRadius * 2;
            }

            // Abmessungswert aus der Dreiecksdimensionierungsgrafik übernehmen
            if (ivm.SelectedAnkerPlatte.Id == 40000 || ivm.SelectedAnkerPlatte.Id == 42000)
            {
                // Triangle plates 40000 and 42000 take DimxText as the side length and derive the
                // triangle height √3/2·a, rounded to 0.1. For example, a side of 200 gives 173.2.
                ivm.DimyText = Round(0.5 * Sqrt(3) * ivm.DimxText, 1);
            }
            if(ivm.SelectedAnkerPlatte.Id == 41000 || ivm.SelectedAnkerPlatte.Id == 43000)
            {
                // The 90° and 270° triangles take DimyText as the side and derive DimxText the
                // same way. For example, 300 gives 259.8. Only one of these two branches can
                // apply, because a plate has one Id.
                ivm.DimxText = Round(0.5 * Sqrt(3) * ivm.DimyText, 1);
            }
            
            // Anzahl der Achsabstände der Ankergruppe durch User definiert
            if (mvm.RundeAnkergruppeVisible == Visibility.Visible)
            {
                // For a circular group the spacing lists, spacing counts and hole list are
                // regenerated from diameter, anchor count and angle, and they replace any spacings
                // typed in before.
                setAnkerlayout();
            }

            // 0-Einträge in den Achsabständen durch einen sehr kleinen Wert ersetzen, damit die Ankerplatte an allen Koordinaten gewölbt gezeichnet wird
            for(int i = 1; i < ivm.Achsabstaende_sx.Count; i++)
            {
                // Index 0 is skipped because it is the leading entry that every position sum
                // starts from. A zero spacing at a later index becomes 1, which also raises the
                // spacing totals below by 1 for each replaced entry.
                if(ivm.Achsabstaende_sx[i] == 0)
                {
                    ivm.Achsabstaende_sx[i] = 1;
                }
            }
            // The same replacement for the row spacings, again leaving index 0 unchanged.
            for (int i = 1; i < ivm.Achsabstaende_sy.Count; i++)
            {
                if (ivm.Achsabstaende_sy[i] == 0)
                {
                    ivm.Achsabstaende_sy[i] = 1;
                }
            }

            // Prüfung, ob es eine Änderung der Ankerkoordinaten gegenüber der zuletzt eingegebenen Ankeranordnung gibt
            double tempSummeAchsX = mvm.SummeAchsX;
            // The previous totals are kept so that a change in the overall spacing can be
            // detected. For example, spacings {0, 100, 100} give a total of 200.
            mvm.SummeAchsX = 0;
            // The total includes index 0, so a nonzero leading entry also counts towards
            // SummeAchsX.
            for (int i = 0; i < ivm.Achsabstaende_sx.Count; i++)
            {
                mvm.SummeAchsX = mvm.SummeAchsX +ivm.Achsabstaende_sx[i];
            }
            // Same bookkeeping for the row direction, feeding SummeAchsY.
            double tempSummeAchsY = mvm.SummeAchsY;
            mvm.SummeAchsY = 0;
            for (int i = 0; i < ivm.Achsabstaende_sy.Count; i++)
            {
                mvm.SummeAchsY = mvm.SummeAchsY + ivm.Achsabstaende_sy[i];
            }

            // Exact double comparison, so any change of the X total, including one caused by the
            // zero replacement above, runs AnkerPosAction for axis "x". Only the total is
            // compared, so reordering spacings with the same sum does not trigger it. It runs as
            // well when plate size, spacings and the two edge distances no longer add up (a new
            // plate size, or an edge distance the user typed), so the distances follow first.
            if (!mvm.SummeAchsX.Equals(tempSummeAchsX) || Round(ivm.DimxText - mvm.SummeAchsX - ivm.Rand_lxNegText - ivm.Rand_lxPosText, 3) != 0)
            {
                // A new AnkerPosAction is created for each call. It runs before
                // BerechneDuebelPosition reads Rand_lxNegText and the spacing lists.
                AnkerPosAction ank = new AnkerPosAction();
                ank.Execute("x");
            }

            // Same change test for the Y total, running AnkerPosAction for axis "y"; a ring plate
            // takes its outer diameter DimxText, as AnkerPosAction does.
            if (!mvm.SummeAchsY.Equals(tempSummeAchsY) || Round((ivm.SelectedAnkerPlatte.Id == 60000 ? ivm.DimxText : ivm.DimyText) - mvm.SummeAchsY - ivm.Rand_lyPosText - ivm.Rand_lyNegText, 3) != 0)
            {
                AnkerPosAction ank = new AnkerPosAction();
                ank.Execute("y");
            }

            // Setzen der Dimensionen der Ankerplatte durch den User. Diese können später geändert werden durch Nutzung der Dimensionierungsgrafik.
            AnkergruppenEditorViewModel agmvm = MainWindow.mainViewModel.AnkerGruppenEditorViewModel;
            // The editor view model receives the plate size after the round and triangle
            // adjustments above, so it sees the derived values rather than the raw input.
            agmvm.AnkerplattenRandX = ivm.DimxText;
            // From here the order is fixed. Hole sizes come first. Positions follow and rebuild
            // DuebelListe and VerschiebungDlx/Dly. Spacing labels and classifications read
            // DuebelListe and the spacing lists. The plate corners must exist before
            // BerechneBetonFlaeche reads them. The load transfer runs last because it uses the
            // centroid shift.
            agmvm.AnkerplattenRandY = ivm.DimyText;

            // Lochdimensionen werden berechnet
            setLochdimensionen();

            // Ankerpositionen werdne berechnet
            BerechneDuebelPosition(mvm.SummeAchsX, mvm.SummeAchsY); //XY

            // Ankerabstände werden berechnet
            BestimmeDuebelAbstaende(); //XY

            // Prüfen, ob es sich um eine Standard-Ankergruppe handelt. Auswirkungen bei Verwendung der Bemessung nach ETAG, für Zwischenwerte beim Durchsetanzwert (Nrk,p in der ETAG001, Annex C)
            mvm.StdAnkergruppe = getStandardAnkergruppe(); //XY

            // Prüfen, ob es sich um eine Rechteck-Ankergruppe handelt. Auswirkungen bei Verwendung der Bemessung nach ETAG, für Zwischenwerte beim Durchsetanzwert (Nrk,p in der ETAG001, Annex C)
            mvm.RechteckAnkergruppe = getRechteckAnkergruppe(); //XY

            // Prüfen, ob es sich um eine 6-Anker Ankergruppe handelt. Auswirkungen bei Verwendung der Bemessung nach ETAG. Bestimmung einer Iterationsvariablen mvm.Ankergruppe642, falls die Positionen mehrdeutig sind.
            mvm.Ankergruppe642 = get642Ankergruppe(); //XY

            // Liste mit den Punkten der Ankerplattenaussenkanten erstellen
            ivm.SelectedAnkerPlatte.PlattenEckpunkte = BerechnePlattenEckpunkte(); //XY

            // Profieckpunkte nach der Positionierung im Koordinatenursprung
            if (ivm.SelectedProfilreihe.Id != 1000)
            {
                // Profile series 1000 has an empty case in BerechneProfilEckpunkte, so its stored
                // points are left as they are. The empty type string requests the sub-polygons
                // plus the outline rather than only the enlarged warning outline.
                ivm.SelectedProfildimension.ProfilEckpunkte = BerechneProfilEckpunkte("");
            }

            //Aufzeigen des Betonrands bzw. der Betonrandfläche
            mvm.RealBetonFlaeche = BerechneBetonFlaeche(); //XY

            // Benötigte Werte, die zu Beginn noch nict zur Verfügung stehen
            modifiziereEinwirkungen(); //XY

            // Des User dazu raten, eine Verfüllung zwischen Anbauteil und Betonuntergrund im Falle von einem großen Spalt in der Lastrichtung auszuführen, sofern dies nicht bereits geschehen ist
            setVerfuellung();

            // Klasse für grafische Darstellung der Korrosionsschutzschicht (Zwischenschicht) aufrufen
            new ZwischenschichtAction().Execute(null);

            //Durchführung der Kontrollen, ob die Berechnungsvoraussetzungen alle erfüllt sind.
            Kontrolle.checkAll();

        }

        /// <summary>
        /// Ankerlayout einer runden Ankergruppe aus Durchmesser, Ankeranzahl und Winkel bestimmen
        /// </summary>
        private void setAnkerlayout()
        {
            // Half of the angle between neighbouring anchors. For example, 8 anchors are 45°
            // apart, which gives a WinkelText of 22.5.
            mvm.WinkelText = 360 / mvm.InputViewModel.AnzAnker / 2d;

            // The list created here is replaced on the next line by the one that
            // createAnchorCircle returns.
            List<Point2D> X = new List<Point2D>();
            // Anchor points on a circle centred at the origin, turned by the user angle
            // WinkelUser.
            X = createAnchorCircle(mvm.InputViewModel.DurchmesserText, mvm.InputViewModel.AnzAnker, mvm.InputViewModel.WinkelUser);

            // Points are grouped by their X rounded to 5 decimals, so anchors that share a column
            // up to rounding noise collapse into one key. With 4 anchors, diameter 200 and angle
            // 0, the points are (−100, 0), (0, 100), (100, 0) and (0, −100), which gives the X
            // keys −100, 0 and 100.
            var points_sx = X.GroupBy(g => Round(g.X, 5)).OrderBy(og => og.Key);
            // A new collection replaces the old one. It starts with the leading 0 that the
            // position sums need and then receives one difference per neighbouring pair of
            // columns, giving {0, 100, 100} in the example above.
            mvm.InputViewModel.Achsabstaende_sx = new ObservableCollection<double>() { 0 };
            // points_sx is a deferred query, so each Count() and ElementAt call below regroups and
            // resorts the points. The results are the same every time because X does not change.
            for (int i = 0; i < points_sx.Count() - 1; i++)
            {
                // The keys are ascending, so every column spacing is positive.
                double sx = points_sx.ElementAt(i + 1).Key - points_sx.ElementAt(i).Key;
                mvm.InputViewModel.Achsabstaende_sx.Add(sx);
            }

            // The Y keys are sorted in descending order, so row 0 is the highest point and the row
            // spacings are still positive. The example gives the keys 100, 0 and −100 and the
            // spacings {0, 100, 100}.
            var points_sy = X.GroupBy(g => Round(g.Y, 5)).OrderByDescending(og => og.Key);
            mvm.InputViewModel.Achsabstaende_sy = new ObservableCollection<double>() { 0 };
            for (int i = 0; i < points_sy.Count() - 1; i++)
            {
                // The earlier key minus the later one keeps the difference positive for the
                // descending order.
                double sy = points_sy.ElementAt(i).Key - points_sy.ElementAt(i + 1).Key;
                mvm.InputViewModel.Achsabstaende_sy.Add(sy);
            }

            // AnzSx and AnzSy count the gaps, not the columns and rows: three columns give 2.
            mvm.InputViewModel.SelectedAnkerGruppe.AnzSx = points_sx.Count() - 1;
            mvm.InputViewModel.SelectedAnkerGruppe.AnzSy = points_sy.Count() - 1;

            // The hole list is rebuilt from scratch, so holes defined earlier, including their
            // slot sizes, are discarded.
            mvm.InputViewModel.SelectedAnkerGruppe.Loecher = new List<Loch>();
            foreach (Point2D p in X)
            {
                // The column index is the position of the point's rounded X among the ordered
                // keys. The keys come from the same rounding of the same points, so a match is
                // always found.
                int indexX = 0;
                for (int i = 0; i < points_sx.Count(); i++)
                {
                    if (points_sx.ElementAt(i).Key.Equals(Round(p.X, 5)))
                    {
                        indexX = i;
                        break;
                    }
                }

                // The row index counts from the highest point down, matching the descending Y
                // keys.
                int indexY = 0;
                for (int i = 0; i < points_sy.Count(); i++)
                {
                    if (points_sy.ElementAt(i).Key.Equals(Round(p.Y, 5)))
                    {
                        indexY = i;
                        break;
                    }
                }
                // Y is stored negated, so holes use a downward-positive Y while the circle was
                // built upward-positive. BerechneDuebelPosition later overwrites X and Y from the
                // spacings and these indices, so only the indices survive. The two LochDim(1, 1,
                // true) arguments are passed as they stand.
                mvm.InputViewModel.SelectedAnkerGruppe.Loecher.Add(new Loch(new LochDim(1, 1, true), new LochDim(1, 1, true), null, p.X, p.Y*-1, indexY, indexX));
            }

        }

        /// <summary>
        /// Einwirkungen auf den Schwerpunkt der Ankergruppe beziehen und vorhandene Lastarten bestimmen
        /// </summary>
        private void modifiziereEinwirkungen()
        {
            // The same guard as in Execute, repeated because this method reads every combination
            // and its Id.
            if (ivm.EinwirkungenListe != null && ivm.EinwirkungenListe.Count > 0)
            {
                // Each combination is handled on its own, and its flags depend only on its own
                // values and the anchor loads stored under its Id.
                for (int i2 = 0; i2 < ivm.EinwirkungenListe.Count; i2++)
                {
                    // All three flags are reset first so that a combination which has lost a
                    // component does not keep an old flag.
                    ivm.EinwirkungenListe[i2].ZuglastVorhanden = false;
                    ivm.EinwirkungenListe[i2].QuerlastVorhanden = false;
                    ivm.EinwirkungenListe[i2].DrucklastVorhanden = false;

                    // For combinations whose anchor-load selection has Id 2, the flags come from
                    // the loads already stored per anchor rather than from the section forces. No
                    // SP moments are computed in this branch.
                    if (ivm.EinwirkungenListe[i2].SelectedEinwirkungAnker.Id == 2)
                    {
                        // EinwirkungenDuebel is indexed by the combination's Id, so every anchor
                        // needs an entry at that index or the lookup fails.
                        for (int i = 0; i < mvm.DuebelListe.Count(); i++)
                        {
                            // Tension is set when any single anchor has a positive Nzd.
                            if (mvm.DuebelListe[i].EinwirkungenDuebel[ivm.EinwirkungenListe[i2].Id].Nzd > 0)
                            {
                                ivm.EinwirkungenListe[i2].ZuglastVorhanden = true;
                            }
                            // Shear is set when any anchor has a nonzero Vxd or Vyd. Exact
                            // comparison with 0 means that even rounding residue counts.
                            if (!mvm.DuebelListe[i].EinwirkungenDuebel[ivm.EinwirkungenListe[i2].Id].Vxd.Equals(0) || !mvm.DuebelListe[i].EinwirkungenDuebel[ivm.EinwirkungenListe[i2].Id].Vyd.Equals(0))
                            {
                                ivm.EinwirkungenListe[i2].QuerlastVorhanden = true;
                            }
                            if (mvm.DuebelListe[i].EinwirkungenDuebel[ivm.EinwirkungenListe[i2].Id].Nzd < 0)
                            {
                                ivm.EinwirkungenListe[i2].DrucklastVorhanden = true;
                            }
                        }
                    }
                    else if (ivm.EinwirkungenListe[i2].SelectedEinwirkung.Id == 3)
                    {
                        // The moment about X is moved to the anchor centroid: the lever arm is
                        // ExzentricYText minus VerschiebungDly, divided by 1000, times the normal
                        // force. For example, MxdMin 2, arm 40 → 0.04, NzdMin −10 and NzdMax 20
                        // give candidates 1.6 and 2.8, so MxdMinSP is 1.6. The maximum pairs
                        // MxdMax with both normal-force bounds in the same way.
                        ivm.EinwirkungenListe[i2].MxdMinSP = Min(ivm.EinwirkungenListe[i2].MxdMin + (ivm.ExzentricYText - mvm.VerschiebungDly) / 1000 * ivm.EinwirkungenListe[i2].NzdMin, ivm.EinwirkungenListe[i2].MxdMin + (ivm.ExzentricYText - mvm.VerschiebungDly) / 1000 * ivm.EinwirkungenListe[i2].NzdMax);
                        ivm.EinwirkungenListe[i2].MxdMaxSP = Max(ivm.EinwirkungenListe[i2].MxdMax + (ivm.ExzentricYText - mvm.VerschiebungDly) / 1000 * ivm.EinwirkungenListe[i2].NzdMin, ivm.EinwirkungenListe[i2].MxdMax + (ivm.ExzentricYText - mvm.VerschiebungDly) / 1000 * ivm.EinwirkungenListe[i2].NzdMax);
                        // The moment about Y uses the X eccentricity minus VerschiebungDlx,
                        // combined with NzdMin and NzdMax in the same min/max pattern.
                        ivm.EinwirkungenListe[i2].MydMinSP = Min(ivm.EinwirkungenListe[i2].MydMin - (ivm.ExzentricXText - mvm.VerschiebungDlx) / 1000 * ivm.EinwirkungenListe[i2].NzdMin, ivm.EinwirkungenListe[i2].MydMin - (ivm.ExzentricXText - mvm.VerschiebungDlx) / 1000 * ivm.EinwirkungenListe[i2].NzdMax);
                        ivm.EinwirkungenListe[i2].MydMaxSP = Max(ivm.EinwirkungenListe[i2].MydMax - (ivm.ExzentricXText - mvm.VerschiebungDlx) / 1000 * ivm.EinwirkungenListe[i2].NzdMin, ivm.EinwirkungenListe[i2].MydMax - (ivm.ExzentricXText - mvm.VerschiebungDlx) / 1000 * ivm.EinwirkungenListe[i2].NzdMax);

                        // The torsion at the centroid is Mzd + arm_x·Vyd − arm_y·Vxd, evaluated
                        // for all eight corner combinations of Mzd, Vyd and Vxd minima and maxima.
                        // The envelope of these eight values gives MzdMinSP and MzdMaxSP.
                        List<double> MzdKR = new List<double>();
                        MzdKR.Add(ivm.EinwirkungenListe[i2].MzdMin + (ivm.ExzentricXText - mvm.VerschiebungDlx) / 1000 * ivm.EinwirkungenListe[i2].VydMin - (ivm.ExzentricYText - mvm.VerschiebungDly) / 1000 * ivm.EinwirkungenListe[i2].VxdMax);
                        MzdKR.Add(ivm.EinwirkungenListe[i2].MzdMin + (ivm.ExzentricXText - mvm.VerschiebungDlx) / 1000 * ivm.EinwirkungenListe[i2].VydMin - (ivm.ExzentricYText - mvm.VerschiebungDly) / 1000 * ivm.EinwirkungenListe[i2].VxdMin);
                        MzdKR.Add(ivm.EinwirkungenListe[i2].MzdMin + (ivm.ExzentricXText - mvm.VerschiebungDlx) / 1000 * ivm.EinwirkungenListe[i2].VydMax - (ivm.ExzentricYText - mvm.VerschiebungDly) / 1000 * ivm.EinwirkungenListe[i2].VxdMax);
                        MzdKR.Add(ivm.EinwirkungenListe[i2].MzdMin + (ivm.ExzentricXText - mvm.VerschiebungDlx) / 1000 * ivm.EinwirkungenListe[i2].VydMax - (ivm.ExzentricYText - mvm.VerschiebungDly) / 1000 * ivm.EinwirkungenListe[i2].VxdMin);
                        MzdKR.Add(ivm.EinwirkungenListe[i2].MzdMax + (ivm.ExzentricXText - mvm.VerschiebungDlx) / 1000 * ivm.EinwirkungenListe[i2].VydMin - (ivm.ExzentricYText - mvm.VerschiebungDly) / 1000 * ivm.EinwirkungenListe[i2].VxdMax);
                        MzdKR.Add(ivm.EinwirkungenListe[i2].MzdMax + (ivm.ExzentricXText - mvm.VerschiebungDlx) / 1000 * ivm.EinwirkungenListe[i2].VydMin - (ivm.ExzentricYText - mvm.VerschiebungDly) / 1000 * ivm.EinwirkungenListe[i2].VxdMin);
                        MzdKR.Add(ivm.EinwirkungenListe[i2].MzdMax + (ivm.ExzentricXText - mvm.VerschiebungDlx) / 1000 * ivm.EinwirkungenListe[i2].VydMax - (ivm.ExzentricYText - mvm.VerschiebungDly) / 1000 * ivm.EinwirkungenListe[i2].VxdMax);
                        MzdKR.Add(ivm.EinwirkungenListe[i2].MzdMax + (ivm.ExzentricXText - mvm.VerschiebungDlx) / 1000 * ivm.EinwirkungenListe[i2].VydMax - (ivm.ExzentricYText - mvm.VerschiebungDly) / 1000 * ivm.EinwirkungenListe[i2].VxdMin);

                        // The first candidate seeds both bounds, and the later candidates only
                        // widen them. For example, candidates 3, −1 and 5 give a minimum of −1 and
                        // a maximum of 5.
                        for (int i = 0; i < MzdKR.Count(); i++)
                        {
                            if (i == 0)
                            {
                                ivm.EinwirkungenListe[i2].MzdMaxSP = MzdKR[i];
                                ivm.EinwirkungenListe[i2].MzdMinSP = MzdKR[i];
                            }
                            if (ivm.EinwirkungenListe[i2].MzdMinSP > MzdKR[i])
                            {
                                ivm.EinwirkungenListe[i2].MzdMinSP = MzdKR[i];
                            }
                            if (ivm.EinwirkungenListe[i2].MzdMaxSP < MzdKR[i])
                            {
                                ivm.EinwirkungenListe[i2].MzdMaxSP = MzdKR[i];
                            }
                        }

                        // Tension is present if either normal-force bound is positive. A range
                        // from −10 to 20 therefore sets both tension and compression.
                        if (ivm.EinwirkungenListe[i2].NzdMin > 0 || ivm.EinwirkungenListe[i2].NzdMax > 0)
                        {
                            ivm.EinwirkungenListe[i2].ZuglastVorhanden = true;
                        }

                        if (ivm.EinwirkungenListe[i2].NzdMin < 0 || ivm.EinwirkungenListe[i2].NzdMax < 0)
                        {
                            ivm.EinwirkungenListe[i2].DrucklastVorhanden = true;
                        }

                        // Any nonzero moment about X, either as entered or after the shift to the
                        // centroid, sets both tension and compression, so a moment is treated as
                        // producing both.
                        if (!ivm.EinwirkungenListe[i2].MxdMin.Equals(0) || !ivm.EinwirkungenListe[i2].MxdMax.Equals(0) || !ivm.EinwirkungenListe[i2].MxdMinSP.Equals(0) || !ivm.EinwirkungenListe[i2].MxdMaxSP.Equals(0))
                        {
                            ivm.EinwirkungenListe[i2].DrucklastVorhanden = true;
                            ivm.EinwirkungenListe[i2].ZuglastVorhanden = true;
                        }

                        // The same rule applies to the moment about Y.
                        if (!ivm.EinwirkungenListe[i2].MydMin.Equals(0) || !ivm.EinwirkungenListe[i2].MydMax.Equals(0) || !ivm.EinwirkungenListe[i2].MydMinSP.Equals(0) || !ivm.EinwirkungenListe[i2].MydMaxSP.Equals(0))
                        {
                            ivm.EinwirkungenListe[i2].DrucklastVorhanden = true;
                            ivm.EinwirkungenListe[i2].ZuglastVorhanden = true;
                        }

                        // Shear is flagged by any nonzero shear bound or torsion bound. The
                        // shifted MzdMinSP and MzdMaxSP are not part of this test.
                        if (!ivm.EinwirkungenListe[i2].VxdMin.Equals(0) || !ivm.EinwirkungenListe[i2].VydMin.Equals(0) || !ivm.EinwirkungenListe[i2].MzdMin.Equals(0) || !ivm.EinwirkungenListe[i2].VxdMax.Equals(0) || !ivm.EinwirkungenListe[i2].VydMax.Equals(0) || !ivm.EinwirkungenListe[i2].MzdMax.Equals(0))
                        {
                            ivm.EinwirkungenListe[i2].QuerlastVorhanden = true;
                        }
                    }
                    else
                    {
                        // Single-value combination: the moment about X gains arm_y·Nzd, with the
                        // arm equal to ExzentricYText minus VerschiebungDly, divided by 1000.
                        ivm.EinwirkungenListe[i2].MxdSP = ivm.EinwirkungenListe[i2].Mxd + (ivm.ExzentricYText - mvm.VerschiebungDly) / 1000 * ivm.EinwirkungenListe[i2].Nzd;
                        // The moment about Y subtracts arm_x·Nzd. For example, Nzd 10 with an X
                        // arm of 100 and VerschiebungDlx 0 reduces Myd by 1.0.
                        ivm.EinwirkungenListe[i2].MydSP = ivm.EinwirkungenListe[i2].Myd - (ivm.ExzentricXText - mvm.VerschiebungDlx) / 1000 * ivm.EinwirkungenListe[i2].Nzd;
                        // Torsion at the centroid from the two shear forces and their arms, with
                        // the same sign rule as the min/max branch.
                        ivm.EinwirkungenListe[i2].MzdSP = ivm.EinwirkungenListe[i2].Mzd + (ivm.ExzentricXText - mvm.VerschiebungDlx) / 1000 * ivm.EinwirkungenListe[i2].Vyd - (ivm.ExzentricYText - mvm.VerschiebungDly) / 1000 * ivm.EinwirkungenListe[i2].Vxd;

                        // Positive Nzd marks tension and negative Nzd marks compression. Zero
                        // marks neither.
                        if (ivm.EinwirkungenListe[i2].Nzd > 0)
                        {
                            ivm.EinwirkungenListe[i2].ZuglastVorhanden = true;
                        }

                        if (ivm.EinwirkungenListe[i2].Nzd < 0)
                        {
                            ivm.EinwirkungenListe[i2].DrucklastVorhanden = true;
                        }

                        // A nonzero moment about either plate axis, either as entered or after the
                        // shift, sets both tension and compression.
                        if (!ivm.EinwirkungenListe[i2].Mxd.Equals(0) || !ivm.EinwirkungenListe[i2].Myd.Equals(0) || !ivm.EinwirkungenListe[i2].MxdSP.Equals(0) || !ivm.EinwirkungenListe[i2].MydSP.Equals(0))
                        {
                            ivm.EinwirkungenListe[i2].DrucklastVorhanden = true;
                            ivm.EinwirkungenListe[i2].ZuglastVorhanden = true;
                        }
                        // Shear is flagged from the entered Mzd, Vxd and Vyd. MzdSP alone does not
                        // set it.
                        if (!ivm.EinwirkungenListe[i2].Mzd.Equals(0) || !ivm.EinwirkungenListe[i2].Vxd.Equals(0) || !ivm.EinwirkungenListe[i2].Vyd.Equals(0))
                        {
                            ivm.EinwirkungenListe[i2].QuerlastVorhanden = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Randabstände in X-Richtung bestimmen
        /// </summary>
        /// <returns></returns>
        public double GetRandlxNeg() 
        {
            // The circumradius of the triangle whose side is DimyText, the same value
            // BerechnePlattenEckpunkte uses to draw it. For example, a side of 300 gives 173.2.
            double dplaty_sqr3 = Round(ivm.DimyText / Sqrt(3), 1);
            double lxNeg = 0;

            // Returns the left edge margin between the plate boundary and the first anchor column
            // for the given plate shape.
            switch (ivm.SelectedAnkerPlatte.Id)
            {
                case 41000: //Dreiecksplatte 90°
                    // Triangle at 90°: the circumradius minus half of the total spacing. For
                    // example, 173.2 − 100/2 = 123.2.
                    lxNeg = (dplaty_sqr3 - mvm.SummeAchsX / 2); break;
                case 43000: //Dreiecksplatte 270°
                    // Triangle at 270°: the plate width, minus the total spacing, minus the
                    // circumradius, minus half the total spacing, evaluated exactly as written.
                    lxNeg = (ivm.DimxText - mvm.SummeAchsX - dplaty_sqr3 - mvm.SummeAchsX / 2); break;
                default:    //alle anderen Plattenformen
                    // Every other shape centres the group: (300 − 200)/2 = 50 on each side.
                    lxNeg = ((ivm.DimxText - mvm.SummeAchsX) / 2); break;
            }

            return lxNeg;
        }

        /// <summary>
        /// Randabstände in Y-Richtung bestimmen
        /// </summary>
        /// <returns></returns>
        public double GetRandlyPos() 
        {
            // The circumradius of the triangle whose side is DimxText, used for the 0° and 180°
            // triangles.
            double dplatx_sqr3 = Round(ivm.DimxText / Sqrt(3), 1);
            double lyPos = 0;
            double dplaty = 0;

            // The Y extent comes from the round-plate radius or from DimyText. If neither text box
            // is visible it stays 0, and the default case below then returns minus half of the
            // total spacing.
            if (mvm.DimRundTbVisible == Visibility.Visible)
            {
                dplaty = ivm.SelectedAnkerPlatte.PlattenRadius * 2;
            }
            else if (mvm.DimDickeTbVisible == Visibility.Visible)
            {
                dplaty = ivm.DimyText;
            }


            // Returns the upper edge margin in the same way as GetRandlxNeg, keyed on the triangle
            // Ids that run along Y.
            switch (ivm.SelectedAnkerPlatte.Id)
            {
                case 40000: //Dreiecksplatte 0°
                    lyPos = (dplaty - mvm.SummeAchsY - dplatx_sqr3 - mvm.SummeAchsY / 2); break;
                case 42000: //Dreiecksplatte 180°
                    // Triangle at 180°: the circumradius minus half of the total spacing.
                    lyPos = (dplatx_sqr3 - mvm.SummeAchsY / 2); break;
                    
                default:    //alle anderen Plattenformen
                    // Algebraically (dplaty − SummeAchsY)/2, so the group is centred. For example,
                    // 300 and 200 give 50.
                    lyPos = (dplaty - mvm.SummeAchsY - ((dplaty - mvm.SummeAchsY) / 2)); break;
            }

            //Berücksichtigung der Achsabstände der Ankergruppe
            return lyPos;
        }

        private void PruefeAnkerPosition()
        {

        }

        /// <summary>
        /// Distanzen zu den Nachbarankern
        /// </summary>
        public void BestimmeDuebelAbstaende() //XY
        {
            // Pairs anchors in neighbouring rows and columns to build symmetric spacing labels. It
            // also stores one spacing per gap and the edge distances for each anchor. Rows are
            // grouped by MyPosition.Z, which serves as the plate Y.
            ObservableCollection<Achs4Rand> tempExist_achs_sx = new ObservableCollection<Achs4Rand>();
            ObservableCollection<Achs4Rand> tempExist_achs_sy = new ObservableCollection<Achs4Rand>();

            //Für jeden Anker wird die Liste der Ankerabstände initialisiert
            for (int i = 0; i < mvm.DuebelListe.Count; i++)
            {
                // Each anchor gets two label lists, one slot per anchor, indexed by anchor Id. Ids
                // must therefore run from 0 to n−1 in list order, as they do when
                // BerechneDuebelPosition creates Duebel(i).
                mvm.DuebelListe[i].Text_Achs_sx.Clear();
                mvm.DuebelListe[i].Text_Achs_sy.Clear();
                // Empty strings mark anchor pairs that are not linked by a spacing label.
                for (int i2 = 0; i2 < mvm.DuebelListe.Count; i2++)
                {
                    mvm.DuebelListe[i].Text_Achs_sx.Add("");
                    mvm.DuebelListe[i].Text_Achs_sy.Add("");
                }
            }

            // Alle Anker gruppieren nach Reihen
            var grouped_achs_sx = from s in mvm.DuebelListe
                                  orderby s.MyPosition.Z, s.MyPosition.X
                                  group s by s.MyPosition.Z into newGroup
                                  orderby newGroup.Key
                                  select newGroup;

            //Abstände definieren
            tempExist_achs_sx.Add(new Achs4Rand());

            //Zeilenweises Auswerten der übermittelten Abstände
            for (int i = 0; i < grouped_achs_sx.Count() - 1; i++)
            {
                // One Achs4Rand per gap between consecutive rows. Index 0 stays an empty
                // placeholder, so rows at Z 0, 100 and 250 give entries [empty, 100, 150].
                tempExist_achs_sx.Add(new Achs4Rand());
                // Every anchor of row i is paired with every anchor of row i+1. Anchors two or
                // more rows apart are never linked.
                for (int anker = 0; anker < grouped_achs_sx.ElementAt(i).Count(); anker++)
                {
                    // grouped_achs_sx is a deferred query, so each Count() and ElementAt call
                    // reruns the ordering and grouping. The results stay the same because the
                    // positions do not change inside the loop.
                    for (int i2 = 0; i2 < grouped_achs_sx.ElementAt(i + 1).Count(); i2++)
                    {
                        // The Ids are used as indexes into DuebelListe and into the label lists,
                        // which relies on the Id order above.
                        int indA = grouped_achs_sx.ElementAt(i).ElementAt(anker).Id;
                        int indB = grouped_achs_sx.ElementAt(i + 1).ElementAt(i2).Id;

                        // Rows are grouped by exact Z, so every anchor pair across two rows has
                        // the same Z difference, and repeated writes store the same value.
                        tempExist_achs_sx[i + 1].ReqAchsabstand = grouped_achs_sx.ElementAt(i + 1).ElementAt(i2).MyPosition.Z - grouped_achs_sx.ElementAt(i).ElementAt(anker).MyPosition.Z;
                        // The label is written in both directions, so the label matrix stays
                        // symmetric. The suffix is the gap number starting at 1, matching the
                        // index in the spacing list.
                        mvm.DuebelListe[indA].Text_Achs_sy[indB] = "Text_achs_sy" + (i + 1);
                        mvm.DuebelListe[indB].Text_Achs_sy[indA] = "Text_achs_sy" + (i + 1);
                    }
                }
            }
            // The list built from rows holds Y spacings, so it is assigned to Exist_achs_sy
            // despite its local name.
            mvm.Exist_achs_sy = tempExist_achs_sx;

            // Alle Anker gruppieren nach Spalten
            var grouped_achs_sy = from s in mvm.DuebelListe
                                  orderby s.MyPosition.X, s.MyPosition.Z
                                  group s by s.MyPosition.X into newGroup
                                  orderby newGroup.Key
                                  select newGroup;

            //Abstände definieren
            tempExist_achs_sy.Add(new Achs4Rand());

            //Zeilenweises Auswerten der übermittelten Abstände
            for (int i = 0; i < grouped_achs_sy.Count() - 1; i++)
            {
                // The column pass mirrors the row pass: anchors are grouped by exact X and each
                // gap gets one Achs4Rand.
                tempExist_achs_sy.Add(new Achs4Rand());
                for (int anker = 0; anker < grouped_achs_sy.ElementAt(i).Count(); anker++)
                {
                    for (int i2 = 0; i2 < grouped_achs_sy.ElementAt(i + 1).Count(); i2++)
                    {
                        int indA = grouped_achs_sy.ElementAt(i).ElementAt(anker).Id;
                        int indB = grouped_achs_sy.ElementAt(i + 1).ElementAt(i2).Id;

                        // The X difference between the anchors of two neighbouring columns is the
                        // same for every pair in those columns.
                        tempExist_achs_sy[i + 1].ReqAchsabstand = grouped_achs_sy.ElementAt(i + 1).ElementAt(i2).MyPosition.X - grouped_achs_sy.ElementAt(i).ElementAt(anker).MyPosition.X;
                        // Column labels go into Text_Achs_sx, symmetrically, with the gap number
                        // as suffix.
                        mvm.DuebelListe[indA].Text_Achs_sx[indB] = "Text_achs_sx" + (i + 1);
                        mvm.DuebelListe[indB].Text_Achs_sx[indA] = "Text_achs_sx" + (i + 1);
                    }
                }
            }
            // The list built from columns holds X spacings, so it is assigned to Exist_achs_sx.
            mvm.Exist_achs_sx = tempExist_achs_sy;

            // Alle Anker gruppieren nach Spalten
            var grouped_x = mvm.DuebelListe.OrderBy(x => x.MyPosition.X);
            // Sorted copies of the anchors: First and Last give the extreme anchors in X and Z
            // that the edge distances are measured from.
            var grouped_z = mvm.DuebelListe.OrderBy(y => y.MyPosition.Z);

            //Prüfung, ob Randebdingungen angegeben wurden
            if (ivm.RandLinksChecked || ivm.RandRechtsChecked || ivm.RandObenChecked || ivm.RandUntenChecked)
            {
                // Distances are only written for the edges that are checked. Unchecked edges keep
                // whatever value each anchor already held.
                for (int i = 0; i < mvm.DuebelListe.Count; i++)
                {
                    if (ivm.RandLinksChecked)
                    {
                        // The left distance is the edge offset plus the anchor's distance from the
                        // leftmost anchor. For example, offset 150, leftmost X −100 and anchor X 0
                        // give |−150 − 100 − 0| = 250.
                        mvm.DuebelListe[i].RandLinks = Round(Abs(-1 * ivm.RandCxMinusText + grouped_x.First().MyPosition.X - mvm.DuebelListe[i].MyPosition.X), 3);
                    }
                    if (ivm.RandRechtsChecked)
                    {
                        // The right distance is the offset beyond the rightmost anchor plus how
                        // far this anchor lies left of it.
                        mvm.DuebelListe[i].RandRechts = Round(Abs(ivm.RandCxPlusText + grouped_x.Last().MyPosition.X - mvm.DuebelListe[i].MyPosition.X), 3);
                    }
                    if (ivm.RandObenChecked)
                    {
                        // The smallest Z counts as the top row, so the top distance grows for
                        // anchors further down.
                        mvm.DuebelListe[i].RandOben = Round(Abs(-1 * ivm.RandCyPlusText + grouped_z.First().MyPosition.Z - mvm.DuebelListe[i].MyPosition.Z), 3);
                    }
                    if (ivm.RandUntenChecked)
                    {
                        // The bottom distance is measured from the anchor with the largest Z. All
                        // four distances are rounded to 3 decimals.
                        mvm.DuebelListe[i].RandUnten = Round(Abs(ivm.RandCyMinusText + grouped_z.Last().MyPosition.Z - mvm.DuebelListe[i].MyPosition.Z), 3);
                    }
                }
            }
        }

        /// <summary>
        /// Distanzen zu den Nachbarankern
        /// </summary>
        public void BestimmeDuebelAbstaende_Neu() //XY
        {
            // Builds the same label matrices and edge distances as BestimmeDuebelAbstaende, but
            // adds a condition per anchor pair and leaves the edge distances unrounded.
            ObservableCollection<Achs4Rand> tempExist_achs_sx = new ObservableCollection<Achs4Rand>();
            ObservableCollection<Achs4Rand> tempExist_achs_sy = new ObservableCollection<Achs4Rand>();

            //Für jeden Anker wird die Liste der Ankerabstände initialisiert
            for (int i = 0; i < mvm.DuebelListe.Count; i++)
            {
                mvm.DuebelListe[i].Text_Achs_sx.Clear();
                mvm.DuebelListe[i].Text_Achs_sy.Clear();
                for (int i2 = 0; i2 < mvm.DuebelListe.Count; i2++)
                {
                    mvm.DuebelListe[i].Text_Achs_sx.Add("");
                    mvm.DuebelListe[i].Text_Achs_sy.Add("");
                }
            }

            // Alle Anker gruppieren nach Reihen
            var grouped_achs_sx = from s in mvm.DuebelListe
                                  orderby s.MyPosition.Z, s.MyPosition.X
                                  group s by s.MyPosition.Z into newGroup
                                  orderby newGroup.Key
                                  select newGroup;

            //Abstände definieren
            tempExist_achs_sx.Add(new Achs4Rand());

            //Zeilenweises Auswerten der übermittelten Abstände
            for (int i = 0; i < grouped_achs_sx.Count() - 1; i++)
            {
                // Each anchor pair between two neighbouring rows is tested on its own rather than
                // the row gap being taken as a whole.
                for (int anker = 0; anker < grouped_achs_sx.ElementAt(i).Count(); anker++)
                {
                    for (int i2 = 0; i2 < grouped_achs_sx.ElementAt(i + 1).Count(); i2++)
                    {
                        int indA = grouped_achs_sx.ElementAt(i).ElementAt(anker).Id;
                        int indB = grouped_achs_sx.ElementAt(i + 1).ElementAt(i2).Id;

                        // askey is the Z difference used as the spacing, and askeycheck is the X
                        // offset between the two anchors.
                        double askey = grouped_achs_sx.ElementAt(i + 1).ElementAt(i2).MyPosition.Z - grouped_achs_sx.ElementAt(i).ElementAt(anker).MyPosition.Z;
                        double askeycheck = grouped_achs_sx.ElementAt(i + 1).ElementAt(i2).MyPosition.X - grouped_achs_sx.ElementAt(i).ElementAt(anker).MyPosition.X;
                        //Prüfung, ob der Abstand in X-Richtung den Wert 0 einnimmt. Falls ja, kann mindestens ein Abstand in Z-Richtung ausgewertet werden.
                        if (askeycheck.Equals(0) || (!askey.Equals(0)))
                        {
                            // A pair is used when the anchors are vertically aligned or at
                            // different heights. Every qualifying pair appends an entry, while the
                            // value is written at the gap index.
                            tempExist_achs_sx.Add(new Achs4Rand());
                            // If both differences are zero, the spacing is stored as 1 instead of
                            // 0.
                            if (askey.Equals(0) && askeycheck.Equals(0))
                            {
                                tempExist_achs_sx[i + 1].ReqAchsabstand = 1;
                            }
                            else
                            {
                                tempExist_achs_sx[i + 1].ReqAchsabstand = askey;
                            }

                            mvm.DuebelListe[indA].Text_Achs_sy[indB] = "Text_achs_sy" + (i + 1);
                            mvm.DuebelListe[indB].Text_Achs_sy[indA] = "Text_achs_sy" + (i + 1);
                        }
                    }
                }
            }
            // Assigned to Exist_achs_sy, as in the other variant.
            mvm.Exist_achs_sy = tempExist_achs_sx;

            // Alle Anker gruppieren nach Spalten
            var grouped_achs_sy = from s in mvm.DuebelListe
                                  orderby s.MyPosition.X, s.MyPosition.Z
                                  group s by s.MyPosition.X into newGroup
                                  orderby newGroup.Key
                                  select newGroup;

            //Abstände definieren
            tempExist_achs_sy.Add(new Achs4Rand());

            //Zeilenweises Auswerten der übermittelten Abstände
            for (int i = 0; i < grouped_achs_sy.Count() - 1; i++)
            {
                for (int anker = 0; anker < grouped_achs_sy.ElementAt(i).Count(); anker++)
                {
                    for (int i2 = 0; i2 < grouped_achs_sy.ElementAt(i + 1).Count(); i2++)
                    {
                        int indA = grouped_achs_sy.ElementAt(i).ElementAt(anker).Id;
                        int indB = grouped_achs_sy.ElementAt(i + 1).ElementAt(i2).Id;

                        double askey = grouped_achs_sy.ElementAt(i + 1).ElementAt(i2).MyPosition.X - grouped_achs_sy.ElementAt(i).ElementAt(anker).MyPosition.X;
                        double askeycheck = grouped_achs_sy.ElementAt(i + 1).ElementAt(i2).MyPosition.Z - grouped_achs_sy.ElementAt(i).ElementAt(anker).MyPosition.Z;
                        //Prüfung, ob der Abstand in Z-Richtung den Wert 0 einnimmt. Falls ja, kann mindestens ein Abstand in X-Richtung ausgewertet werden.
                        if (askeycheck.Equals(0) || (!askey.Equals(0)))
                        {
                            // The column pass applies the same condition with the roles of X and Z
                            // swapped.
                            tempExist_achs_sy.Add(new Achs4Rand());
                            if (askey.Equals(0) && askeycheck.Equals(0))
                            {
                                tempExist_achs_sy[i + 1].ReqAchsabstand = 1;
                            }
                            else
                            {
                                tempExist_achs_sy[i + 1].ReqAchsabstand = askey;
                            }

                            mvm.DuebelListe[indA].Text_Achs_sx[indB] = "Text_achs_sx" + (i + 1);
                            mvm.DuebelListe[indB].Text_Achs_sx[indA] = "Text_achs_sx" + (i + 1);
                        }
                    }
                }
            }
            // The column spacings go to Exist_achs_sx.
            mvm.Exist_achs_sx = tempExist_achs_sy;

            // Alle Anker gruppieren nach Spalten
            var grouped_x = mvm.DuebelListe.OrderBy(x => x.MyPosition.X);
            var grouped_z = mvm.DuebelListe.OrderBy(y => y.MyPosition.Z);

            //Prüfung, ob Randbedingungen angegeben wurden
            if (ivm.RandLinksChecked || ivm.RandRechtsChecked || ivm.RandObenChecked || ivm.RandUntenChecked)
            {
                for (int i = 0; i < mvm.DuebelListe.Count; i++)
                {
                    if (ivm.RandLinksChecked)
                    {
                        // The same edge formulas as in BestimmeDuebelAbstaende, without rounding
                        // to 3 decimals.
                        mvm.DuebelListe[i].RandLinks = Abs(-1 * ivm.RandCxMinusText + grouped_x.First().MyPosition.X - mvm.DuebelListe[i].MyPosition.X);
                    }
                    if (ivm.RandRechtsChecked)
                    {
                        mvm.DuebelListe[i].RandRechts = Abs(ivm.RandCxPlusText + grouped_x.Last().MyPosition.X - mvm.DuebelListe[i].MyPosition.X);
                    }
                    if (ivm.RandObenChecked)
                    {
                        mvm.DuebelListe[i].RandOben = Abs(-1 * ivm.RandCyPlusText + grouped_z.First().MyPosition.Z - mvm.DuebelListe[i].MyPosition.Z);
                    }
                    if (ivm.RandUntenChecked)
                    {
                        mvm.DuebelListe[i].RandUnten = Abs(ivm.RandCyMinusText + grouped_z.Last().MyPosition.Z - mvm.DuebelListe[i].MyPosition.Z);
                    }
                }
            }
        }

        /// <summary>
        /// Distanzen zu den Nachbarankern
        /// </summary>
        public void BestimmeDuebelAbstaende_orig() //XY
        {
            // Builds the same label matrices, per-gap spacings and edge distances as
            // BestimmeDuebelAbstaende, with one spacing entry per row or column gap, and leaves
            // the edge distances unrounded.
            ObservableCollection<Achs4Rand> tempExist_achs_sx = new ObservableCollection<Achs4Rand>();
            ObservableCollection<Achs4Rand> tempExist_achs_sy = new ObservableCollection<Achs4Rand>();

            //Für jeden Anker wird die Liste der Ankerabstände initialisiert
            for (int i = 0; i < mvm.DuebelListe.Count; i++)
            {
                mvm.DuebelListe[i].Text_Achs_sx.Clear();
                mvm.DuebelListe[i].Text_Achs_sy.Clear();
                for (int i2 = 0; i2 < mvm.DuebelListe.Count; i2++)
                {
                    mvm.DuebelListe[i].Text_Achs_sx.Add("");
                    mvm.DuebelListe[i].Text_Achs_sy.Add("");
                }
            }

            // Alle Anker gruppieren nach Reihen
            var grouped_achs_sx = from s in mvm.DuebelListe
                                  orderby s.MyPosition.Z, s.MyPosition.X
                                  group s by s.MyPosition.Z into newGroup
                                  orderby newGroup.Key
                                  select newGroup;

            //Abstände definieren
            tempExist_achs_sx.Add(new Achs4Rand());

            //Zeilenweises Auswerten der übermittelten Abstände
            for (int i = 0; i < grouped_achs_sx.Count() - 1; i++)
            {
                // One entry per gap between rows, with index 0 as the placeholder.
                tempExist_achs_sx.Add(new Achs4Rand());
                for (int anker = 0; anker < grouped_achs_sx.ElementAt(i).Count(); anker++)
                {
                    for (int i2 = 0; i2 < grouped_achs_sx.ElementAt(i + 1).Count(); i2++)
                    {
                        int indA = grouped_achs_sx.ElementAt(i).ElementAt(anker).Id;
                        int indB = grouped_achs_sx.ElementAt(i + 1).ElementAt(i2).Id;

                        // Every anchor pair across two rows yields the same Z difference, so the
                        // repeated writes agree.
                        tempExist_achs_sx[i + 1].ReqAchsabstand = grouped_achs_sx.ElementAt(i + 1).ElementAt(i2).MyPosition.Z - grouped_achs_sx.ElementAt(i).ElementAt(anker).MyPosition.Z;
                        mvm.DuebelListe[indA].Text_Achs_sy[indB] = "Text_achs_sy" + (i + 1);
                        mvm.DuebelListe[indB].Text_Achs_sy[indA] = "Text_achs_sy" + (i + 1);
                    }
                }
            }
            // The row spacings go to Exist_achs_sy.
            mvm.Exist_achs_sy = tempExist_achs_sx;

            // Alle Anker gruppieren nach Spalten
            var grouped_achs_sy = from s in mvm.DuebelListe
                                  orderby s.MyPosition.X, s.MyPosition.Z
                                  group s by s.MyPosition.X into newGroup
                                  orderby newGroup.Key
                                  select newGroup;

            //Abstände definieren
            tempExist_achs_sy.Add(new Achs4Rand());

            //Zeilenweises Auswerten der übermittelten Abstände
            for (int i = 0; i < grouped_achs_sy.Count() - 1; i++)
            {
                tempExist_achs_sy.Add(new Achs4Rand());
                for (int anker = 0; anker < grouped_achs_sy.ElementAt(i).Count(); anker++)
                {
                    for (int i2 = 0; i2 < grouped_achs_sy.ElementAt(i + 1).Count(); i2++)
                    {
                        int indA = grouped_achs_sy.ElementAt(i).ElementAt(anker).Id;
                        int indB = grouped_achs_sy.ElementAt(i + 1).ElementAt(i2).Id;

                        tempExist_achs_sy[i + 1].ReqAchsabstand = grouped_achs_sy.ElementAt(i + 1).ElementAt(i2).MyPosition.X - grouped_achs_sy.ElementAt(i).ElementAt(anker).MyPosition.X;
                        mvm.DuebelListe[indA].Text_Achs_sx[indB] = "Text_achs_sx" + (i + 1);
                        mvm.DuebelListe[indB].Text_Achs_sx[indA] = "Text_achs_sx" + (i + 1);
                    }
                }
            }
            // The column spacings go to Exist_achs_sx.
            mvm.Exist_achs_sx = tempExist_achs_sy;

            // Alle Anker gruppieren nach Spalten
            var grouped_x = mvm.DuebelListe.OrderBy(x => x.MyPosition.X);
            var grouped_z = mvm.DuebelListe.OrderBy(y => y.MyPosition.Z);

            //Prüfung, ob Randbedingungen angegeben wurden
            if (ivm.RandLinksChecked || ivm.RandRechtsChecked || ivm.RandObenChecked || ivm.RandUntenChecked)
            {
                for (int i = 0; i < mvm.DuebelListe.Count; i++)
                {
                    if (ivm.RandLinksChecked)
                    {
                        // Left edge distance, computed without rounding.
                        mvm.DuebelListe[i].RandLinks = Abs(-1 * ivm.RandCxMinusText + grouped_x.First().MyPosition.X - mvm.DuebelListe[i].MyPosition.X);
                    }
                    if (ivm.RandRechtsChecked)
                    {
                        mvm.DuebelListe[i].RandRechts = Abs(ivm.RandCxPlusText + grouped_x.Last().MyPosition.X - mvm.DuebelListe[i].MyPosition.X);
                    }
                    if (ivm.RandObenChecked)
                    {
                        mvm.DuebelListe[i].RandOben = Abs(-1 * ivm.RandCyPlusText + grouped_z.First().MyPosition.Z - mvm.DuebelListe[i].MyPosition.Z);
                    }
                    if (ivm.RandUntenChecked)
                    {
                        mvm.DuebelListe[i].RandUnten = Abs(ivm.RandCyMinusText + grouped_z.Last().MyPosition.Z - mvm.DuebelListe[i].MyPosition.Z);
                    }
                }
            }
        }

        /// <summary>
        /// Position der Anker im Koordinatensystem bestimmen
        /// </summary>
        public void BerechneDuebelPosition(double summeAchsX, double summeAchsY)
        {

            // Without an anchor list nothing is placed, and VerschiebungDlx/Dly keep their old
            // values.
            if (mvm.DuebelListe == null)
            {
                return;
            }

            // A new collection is built and assigned as a whole, so bindings to DuebelListe see
            // one replacement rather than a series of item changes.
            ObservableCollection<Duebel> ankerliste = new ObservableCollection<Duebel>();

            // One anchor per hole, in hole order, so anchor i always belongs to hole i.
            for (int i = 0; i < ivm.SelectedAnkerGruppe.Loecher.Count; i++)
            {
                // Called once for each hole, before that hole's anchor is created.
                mvm.gapSizeChanged();
                // The anchor's Id is the loop index, which the spacing methods rely on when they
                // index lists by Id.
                ankerliste.Add(new Duebel(i));
                ankerliste.Last().Loch = ivm.SelectedAnkerGruppe.Loecher[i];
                // The anchor with the same number in the list being replaced hands over its loads
                // the user entered (Nzd, Vxd, Vyd) of every load case; computed ones start at 0. The
                // constructor, not the Nzd setter, which would clear the resultants of the case.
                Duebel alterDuebel = mvm.DuebelListe.FirstOrDefault(d => d.DuebelNummer == ankerliste.Last().DuebelNummer);
                if (alterDuebel != null)
                {
                    foreach (Einwirkungen e in ivm.EinwirkungenListe)
                    {
                        EinwirkungDuebel alteLast = alterDuebel.GetEinwirkungDuebelByID(e.Id);
                        ankerliste.Last().EinwirkungenDuebel[e.Id] = new EinwirkungDuebel(e.Id, alteLast.Nzd, alteLast.Vxd, alteLast.Vyd, 0, 0, 0, 0, 0, 0);
                    }
                }
            }
            // Replacing the list drops every anchor object from the previous run together with its
            // distances; its loads live on in the new anchors of the same number.
            mvm.DuebelListe = ankerliste;

            //Mittelwertbestimmung
            double avgX = 0;
            // The sums of X and negated Y are accumulated to give the group centroid relative to
            // the plate centre.
            double avgY = 0;

            // Positions are recomputed from the spacing lists and the column and row indices, so
            // any X and Y already stored on the holes are overwritten.
            for (int i = 0; i < ivm.SelectedAnkerGruppe.Loecher.Count; i++)
            {
                //X-Koordinaten des Schwerpunkts
                double tempNeg = 0;
                // Cumulative spacing up to and including the hole's column. For example, spacings
                // {0, 100, 100} give 0, 100 and 200 for columns 0, 1 and 2. AchsX must be lower
                // than the number of spacings.
                for (int i2 = 0; i2 <= ivm.SelectedAnkerGruppe.Loecher[i].AchsX; i2++)
                {
                    tempNeg += ivm.Achsabstaende_sx[i2];
                }
                double tempXA = 0;

                // The starting point depends on the plate shape, and the cumulative spacing is
                // added to it.
                switch (ivm.SelectedAnkerPlatte.Id)
                {
                    // Plate 30000 has no outline (it is the empty case in
                    // BerechnePlattenEckpunkte), so the group is centred on the origin: a total of
                    // 200 gives −100, 0 and 100.
                    case 30000: ivm.SelectedAnkerGruppe.Loecher[i].X = (-1) * summeAchsX / 2 + tempNeg; break;
                    // Triangle at 90°: start at minus the circumradius plus the left margin.
                    case 41000:
                        tempXA = Round(ivm.DimyText / Sqrt(3), 1);
                        ivm.SelectedAnkerGruppe.Loecher[i].X = (-1) * tempXA + ivm.Rand_lxNegText + tempNeg;
                        break;
                    // Triangle at 270°: start at the circumradius minus the plate width plus the
                    // left margin.
                    case 43000:
                        tempXA = Round(ivm.DimyText / Sqrt(3), 1);
                        ivm.SelectedAnkerGruppe.Loecher[i].X = tempXA - ivm.DimxText + ivm.Rand_lxNegText + tempNeg;
                        break;
                    // Other plates start at the left plate edge plus the margin. For example,
                    // width 300, margin 50 and cumulative spacing 200 give 100.
                    default: ivm.SelectedAnkerGruppe.Loecher[i].X = (-1) * ivm.DimxText / 2 + ivm.Rand_lxNegText + tempNeg; break;
                }

                // The X values are summed for the centroid.
                avgX += ivm.SelectedAnkerGruppe.Loecher[i].X;


                //Y-Koordinaten des Schwerpunkts
                double tempPoz = 0;
                // Cumulative row spacing up to and including the hole's row. Row 0 gets the first
                // entry only.
                for (int i2 = 0; i2 <= ivm.SelectedAnkerGruppe.Loecher[i].AchsY; i2++)
                {
                    tempPoz += ivm.Achsabstaende_sy[i2];
                }


                // The same shape rules for Y, keyed on the triangle Ids that run along Y.
                switch (ivm.SelectedAnkerPlatte.Id)
                {
                    // No plate: the rows are centred on the origin.
                    case 30000: ivm.SelectedAnkerGruppe.Loecher[i].Y = (-1) * summeAchsY / 2 + tempPoz; break;
                    // Triangle at 180°: start at minus the circumradius plus the top margin.
                    case 42000:
                        tempXA = Round(ivm.DimxText / Sqrt(3), 1);
                        ivm.SelectedAnkerGruppe.Loecher[i].Y = (-1) * tempXA + ivm.Rand_lyPosText + tempPoz;
                        break;
                    // Triangle at 0°: start at the circumradius minus the plate height plus the
                    // top margin.
                    case 40000:
                        tempXA = Round(ivm.DimxText / Sqrt(3), 1);
                        ivm.SelectedAnkerGruppe.Loecher[i].Y = tempXA - ivm.DimyText + ivm.Rand_lyPosText + tempPoz;
                        break;
                    case 60000: ivm.SelectedAnkerGruppe.Loecher[i].Y = (-1) * ivm.DimxText / 2 + ivm.Rand_lyPosText + tempPoz; break; //Durchmesser Anschlusshohlrohr korrigieren
                    // Default: start at minus half the plate height plus the top margin. Y grows
                    // with the row index, so row 0 is the top.
                    default: ivm.SelectedAnkerGruppe.Loecher[i].Y = (-1) * ivm.DimyText / 2 + ivm.Rand_lyPosText + tempPoz; break;
                }

                // Y is subtracted, so VerschiebungDly is the mean of the negated Y. For example,
                // hole Y values of 50 and 150 give −100.
                avgY -= ivm.SelectedAnkerGruppe.Loecher[i].Y;
                // The anchor receives the final X and Y of its hole.
                mvm.DuebelListe[i].ankerPositionBerechnen(ivm.SelectedAnkerGruppe.Loecher[i].X, ivm.SelectedAnkerGruppe.Loecher[i].Y);
            }
            // The centroid shift is rounded to 3 decimals. With no holes both divisions are 0/0
            // and yield NaN.
            mvm.VerschiebungDlx = Round(avgX / ivm.SelectedAnkerGruppe.Loecher.Count(), 3);
            mvm.VerschiebungDly = Round(avgY / ivm.SelectedAnkerGruppe.Loecher.Count(), 3);
        }

        /// <summary>
        /// Ändert ivm.VerfuellungChecked abhängig vom ivm.DfUserText
        /// </summary>
        private void setVerfuellung()
        {
            // This method only ever sets the two gap flags to true and never clears them. A user
            // clearance hole wider than the anchor's Av_df_vm, with the gap considered and gap
            // filling supported by the anchor, turns them on.
            if (MainWindow.mainViewModel.InputViewModel.DfUserChecked && MainWindow.mainViewModel.InputViewModel.User_dfText > MainWindow.mainViewModel.SelectedAnchor.Av_df_vm)   //Angabe des Durchmessers der Aussparung im Anbauteil ist größer als der Durchmesser im Beton => Aufgehobene lichte Durchmesserlänge für Schrägverbinder
            {
                // Both conditions must hold: the gap is taken into account and the selected anchor
                // offers gap filling.
                if (MainWindow.mainViewModel.InputViewModel.GapRecChecked && MainWindow.mainViewModel.SelectedAnchor.Property_gapFilling) //Spalt wird berücksichtigt => Verfüllung notwendig
                {
                    MainWindow.mainViewModel.InputViewModel.GapFilled = true;
                    MainWindow.mainViewModel.InputViewModel.GapLLfilled = true;
                }
            }

            // In seismic design, gap filling is set whenever the gap is considered and the anchor
            // supports both gap filling and seismic use.
            if (MainWindow.mainViewModel.SeismischBtChecked && MainWindow.mainViewModel.InputViewModel.GapRecChecked && MainWindow.mainViewModel.SelectedAnchor.Property_gapFilling && MainWindow.mainViewModel.SelectedAnchor.Property_seismic)
            {
                MainWindow.mainViewModel.InputViewModel.GapFilled = true;
                MainWindow.mainViewModel.InputViewModel.GapLLfilled = true;
            }

            // The remaining rules apply only when the gap is considered and gap filling is
            // possible.
            if (MainWindow.mainViewModel.InputViewModel.GapRecChecked && MainWindow.mainViewModel.SelectedAnchor.Property_gapFilling) //Spalt wird berücksichtigt => Verfüllung notwendig
            {
                // Set when any combination has shear or torsion.
                bool checkQuer = false;
                // Only the single-value fields Vxd, Vyd and Mzd are read. The min/max fields of
                // type-3 combinations do not enter this test.
                for (int i = 0; i < MainWindow.mainViewModel.InputViewModel.EinwirkungenListe.Count(); i++)
                {
                    // The first combination with a nonzero shear force or torsion ends the search.
                    if (!MainWindow.mainViewModel.InputViewModel.EinwirkungenListe[i].Vxd.Equals(0) || !MainWindow.mainViewModel.InputViewModel.EinwirkungenListe[i].Vyd.Equals(0) || !MainWindow.mainViewModel.InputViewModel.EinwirkungenListe[i].Mzd.Equals(0))
                    {
                        checkQuer = true;
                        break;
                    }
                }
                // Without shear or torsion the edge and layout rules below are skipped.
                if (checkQuer)
                {
                    // A group that is not classed as standard and has at least one edge leads to
                    // gap filling.
                    if (!MainWindow.mainViewModel.StdAnkergruppe && MainWindow.mainViewModel.InputViewModel.AnzahlRaender > 0) //Es wird eine ausmittige Last angetragen und die Ankergruppe ist eine Randankergruppe => Verfüllung notwendig
                    {
                        MainWindow.mainViewModel.InputViewModel.GapFilled = true;
                        MainWindow.mainViewModel.InputViewModel.GapLLfilled = true;
                    }

                    //Prüfung der Ränder/Achsabstände, ob ein Herausziehen verhindert wird: Überprüfung des Achsabstands
                    if (MainWindow.mainViewModel.InputViewModel.RandObenChecked || MainWindow.mainViewModel.InputViewModel.RandUntenChecked)
                    {
                        // With a top or bottom edge, only the anchor group IDs listed here lead to
                        // gap filling. Any other ID falls through to default and leaves the flags
                        // as they are.
                        switch (mvm.InputViewModel.SelectedAnkerGruppe.ID)
                        {
                            case 10101:
                            case 10102:
                            case 10103:
                            case 10104:
                            case 13101:
                            case 13103:
                            case 13211:
                            case 13213:
                            case 13321:
                            case 13323:
                            case 13421:
                            case 13423:
                            case 16101:
                            case 16103:
                            case 16221:
                            case 16223:
                            case 16332:
                            case 16334:
                            case 16441:
                            case 16443:
                            case 18101:
                            case 18102:
                            case 18103:
                            case 18104:
                            case 18251:
                            case 18252:
                            case 18253:
                            case 18254:
                                MainWindow.mainViewModel.InputViewModel.GapFilled = true;
                                MainWindow.mainViewModel.InputViewModel.GapLLfilled = true;
                                break;
                            default: break;
                        }
                    }

                    if (MainWindow.mainViewModel.InputViewModel.RandLinksChecked || MainWindow.mainViewModel.InputViewModel.RandRechtsChecked)
                    {
                        // With a left or right edge, a second ID list applies. It shares the
                        // 10101–10104 and 18xxx entries with the list above but has its own 13xxx
                        // and 16xxx entries.
                        switch (mvm.InputViewModel.SelectedAnkerGruppe.ID)
                        {
                            case 10101:
                            case 10102:
                            case 10103:
                            case 10104:
                            case 13102:
                            case 13104:
                            case 13212:
                            case 13214:
                            case 13322:
                            case 13324:
                            case 13422:
                            case 13424:
                            case 16102:
                            case 16104:
                            case 16222:
                            case 16224:
                            case 16331:
                            case 16333:
                            case 16442:
                            case 16444:
                            case 18101:
                            case 18102:
                            case 18103:
                            case 18104:
                            case 18251:
                            case 18252:
                            case 18253:
                            case 18254:
                                MainWindow.mainViewModel.InputViewModel.GapFilled = true;
                                MainWindow.mainViewModel.InputViewModel.GapLLfilled = true;
                                break;
                            default: break;
                        }
                    }
                }
            }
            // SelectedAnchor is always rebuilt at this point. The gap rules above have read the
            // previous object's properties. Av_hef is read from the current object before it is
            // replaced, so the effective depth carries over.
            if (MainWindow.mainViewModel.InputViewModel.SelectedAnchorStrength != null)
            {
                // With a steel strength selected, the head-form argument is 0.
                MainWindow.mainViewModel.SelectedAnchor = new Zulassungswerte(MainWindow.mainViewModel.InputViewModel.SelectedAnchorType.AnkerID, MainWindow.mainViewModel.InputViewModel.SelectedAnchorMaterial.AnkermaterialID, MainWindow.mainViewModel.InputViewModel.SelectedAnchorStrength.StahlfestigkeitID, 0, MainWindow.mainViewModel.InputViewModel.SelectedAnchorDimension.AnkerdimensionID, MainWindow.mainViewModel.SelectedAnchor.Av_hef);
            }
            else if (MainWindow.mainViewModel.InputViewModel.SelectedKopfform != null)
            {
                MainWindow.mainViewModel.SelectedAnchor = new Zulassungswerte(MainWindow.mainViewModel.InputViewModel.SelectedAnchorType.AnkerID, MainWindow.mainViewModel.InputViewModel.SelectedAnchorMaterial.AnkermaterialID, 0, MainWindow.mainViewModel.InputViewModel.SelectedKopfform.KopfformID, MainWindow.mainViewModel.InputViewModel.SelectedAnchorDimension.AnkerdimensionID, MainWindow.mainViewModel.SelectedAnchor.Av_hef);
            }
            else
            {
                MainWindow.mainViewModel.SelectedAnchor = new Zulassungswerte(MainWindow.mainViewModel.InputViewModel.SelectedAnchorType.AnkerID, MainWindow.mainViewModel.InputViewModel.SelectedAnchorMaterial.AnkermaterialID, 0, 0, MainWindow.mainViewModel.InputViewModel.SelectedAnchorDimension.AnkerdimensionID, MainWindow.mainViewModel.SelectedAnchor.Av_hef);
            }

        }

        /// <summary>
        /// Berechnung der Geometrie der Löcher
        /// </summary>
        private void setLochdimensionen()
        {
            //Wenn Bohrlochdurchmesser wählbar ist, wird abhängig vom Ankertyp der empfohlene Durchmesser eingestellt
            //Alternative wird vom User eingegeben df = df
            if (ivm.DfWaehlbarChecked)
            {
                // The recommended hole diameter of the selected anchor is used when the diameter
                // is selectable.
                mvm.DurchmesserRundloch = mvm.SelectedAnchor.Av_df;

                // The seismic diameter replaces it only in seismic design, when Av_dfSeis is not
                // negative and the installation type has Id 1.
                if (mvm.SeismischBtChecked && mvm.SelectedAnchor.Av_dfSeis >= 0 && ivm.SelectedMontageart.Id == 1)
                {
                    mvm.DurchmesserRundloch = mvm.SelectedAnchor.Av_dfSeis;
                }
            }
            else
            {
                // Otherwise the user's diameter is taken as it stands.
                mvm.DurchmesserRundloch = ivm.User_dfText;
            }


            //Schlitzlocheinstellungen
            //Wenn die Schlitzlochlänge fest vorgegeben ist, lässt sich die zulässige Größe des Lochdurchmesser rechnerisch einschränken (da die Mittelkraft durch den Querzug erzeugt werden muss)
            if (ivm.DflFestChecked)
            {
                // With a fixed slot length, the length follows the diameter choice. If neither
                // option below is checked, LaengeLangloch keeps its previous value.
                if (ivm.DfWaehlbarChecked)
                {
                    // 2.5 times Av_dA_Anbauteil. For example, 12 gives 30.
                    mvm.LaengeLangloch = 2.5 * mvm.SelectedAnchor.Av_dA_Anbauteil;
                }
                else if (ivm.DfUserChecked)
                {
                    // 2.5 times the user diameter minus 2. For example, 14 gives 30.
                    mvm.LaengeLangloch = 2.5 * (mvm.DurchmesserRundloch - 2);
                }
            }
            else
            {
                // A free slot length is the user's value taken as it stands.
                mvm.LaengeLangloch = ivm.User_dflText;
            }
        }

        /// <summary>
        /// Berechnung der Oberflächenkoordinaten des Betonbauteils
        /// </summary>
        /// <returns></returns>
        private List<Point2D> BerechneBetonFlaeche()
        {
            // Builds the concrete area as a closed rectangle around the holes and pushes its edges
            // into the editor and the display scaling.
            double yTopkt = 0, yBottomkt = 0, xLeftkt = 0, xRightkt = 0;
            double YpunktOben = 0, YpunktUnten = 0, XpunktLinks = 0, XpunktRechts = 0;
            List<Point2D> beton = new List<Point2D>();

            // The bounding box of the hole positions. An empty hole list makes First() throw
            // InvalidOperationException.
            var tempLochGroupX = ivm.SelectedAnkerGruppe.Loecher.OrderBy(x => x.X);
            xLeftkt = tempLochGroupX.First().X;
            xRightkt = tempLochGroupX.Last().X;

            // The smallest Y is the top, because hole Y grows downward.
            var tempLochGroupY = ivm.SelectedAnkerGruppe.Loecher.OrderBy(y => y.Y);
            yTopkt = tempLochGroupY.First().Y;
            yBottomkt = tempLochGroupY.Last().Y;

            // Without a defined edge, the concrete extends by the larger of 10·hef and 60·dnom.
            // For example, hef 100 and dnom 12 give 1000.
            if (!ivm.RandObenChecked)
            {
                // The same default distance is used on all four open sides.
                YpunktOben = yTopkt - Max(10 * mvm.SelectedAnchor.SelectedHef, 60 * mvm.SelectedAnchor.Av_dnom);
            }
            else
            {
                // With a defined edge, the user's distance from the outermost hole is used.
                YpunktOben = yTopkt - ivm.RandCyPlusText;
            }

            if (!ivm.RandUntenChecked)
            {
                YpunktUnten = yBottomkt + Max(10 * mvm.SelectedAnchor.SelectedHef, 60 * mvm.SelectedAnchor.Av_dnom);
            }
            else
            {
                YpunktUnten = yBottomkt + ivm.RandCyMinusText;
            }

            if (!ivm.RandLinksChecked)
            {
                XpunktLinks = xLeftkt - Max(10 * mvm.SelectedAnchor.SelectedHef, 60 * mvm.SelectedAnchor.Av_dnom);
            }
            else
            {
                XpunktLinks = xLeftkt - ivm.RandCxMinusText;
            }
            if (!ivm.RandRechtsChecked)
            {
                XpunktRechts = xRightkt + Max(10 * mvm.SelectedAnchor.SelectedHef, 60 * mvm.SelectedAnchor.Av_dnom);
            }
            else
            {
                XpunktRechts = xRightkt + ivm.RandCxPlusText;
            }

            // Five points, with the last repeating the first, so the rectangle is closed.
            beton.Add(new Point2D(XpunktRechts, YpunktUnten));
            beton.Add(new Point2D(XpunktRechts, YpunktOben));
            beton.Add(new Point2D(XpunktLinks, YpunktOben));
            beton.Add(new Point2D(XpunktLinks, YpunktUnten));
            beton.Add(new Point2D(XpunktRechts, YpunktUnten));

            // The editor view model receives the same four edge coordinates.
            AnkergruppenEditorViewModel aevm = MainWindow.mainViewModel.AnkerGruppenEditorViewModel;
            aevm.RandRechts = XpunktRechts;
            aevm.RandLinks = XpunktLinks;
            aevm.RandOben = YpunktOben;
            aevm.RandUnten = YpunktUnten;

            // The scale bar is hidden first. Each of the four calls below may set it to Visible,
            // so this reset has to come before them.
            mvm.Masstab_sichtbar = Visibility.Hidden;

            // These methods read DuebelListe and the plate corners, so the positions and
            // BerechnePlattenEckpunkte must already have run. Each one updates one display edge
            // and one image bound.
            BerechneBetonrandYpos();
            BerechneBetonrandXpos();
            BerechneBetonrandXneg();
            BerechneBetonrandYneg();

            return beton;
        }

        /// <summary>
        /// Berechnung der Koordinaten der Ankerplatte
        /// </summary>
        /// <returns></returns>
        private List<Point2D> BerechnePlattenEckpunkte()
        {

            // Zero dimensions become 1 for every plate except 30000, which has no outline.
            if (ivm.SelectedAnkerPlatte.Id != 30000)
            {
                // dEquals is effectively an exact zero test. Values within 1e-36 of 0 count as 0.
                if (dEquals(ivm.DimxText, 0))
                {
                    ivm.DimxText = 1;
                }
                if (dEquals(ivm.DimyText, 0))
                {
                    ivm.DimyText = 1;
                }
                if (dEquals(ivm.DimtText, 0))
                {
                    ivm.DimtText = 1;
                }

            }

            
            // Starts empty, so plate 30000 and any unmatched shapes that add nothing return no
            // points.
            List<Point2D> pOut = new List<Point2D>();
            // The outline is centred on the origin and rotated according to the plate Id. Closing
            // points are added only where shown.
            switch (ivm.SelectedAnkerPlatte.Id)
            {
                case 20000: //Kreisplatte
                    // 72 points at 5° steps, with no closing point.
                    pOut = createCircle(ivm.SelectedAnkerPlatte.PlattenRadius * 2, 72); break;
                case 40000: //Dreiecksplatte 0°
                    // Three points on the circumcircle, starting at the top. For example, side 200
                    // gives a radius of 115.5 and the points (0, 115.5), (−100.03, −57.75) and
                    // (100.03, −57.75).
                    pOut = createCircle(Round(ivm.DimxText / Sqrt(3), 1) * 2, 3);
                    // A new copy of the first point closes the triangle.
                    pOut.Add(new Point2D(pOut[0].X, pOut[0].Y));
                    break;
                case 41000: //Dreiecksplatte 90°
                    pOut = createCircle(Round(ivm.DimyText / Sqrt(3), 1) * 2, 3);
                    pOut.Add(new Point2D(pOut[0].X, pOut[0].Y));
                    // Rotated about the origin by 90°, with every coordinate rounded to 4
                    // decimals.
                    pOut = rotateFigure(pOut, 90);
                    break;
                case 42000: //Dreiecksplatte 180°
                    pOut = createCircle(Round(ivm.DimxText / Sqrt(3), 1) * 2, 3);
                    pOut.Add(new Point2D(pOut[0].X, pOut[0].Y));
                    pOut = rotateFigure(pOut, 180);
                    break;
                case 43000: //Dreiecksplatte 270°
                    pOut = createCircle(Round(ivm.DimyText / Sqrt(3), 1) * 2, 3);
                    pOut.Add(new Point2D(pOut[0].X, pOut[0].Y));
                    pOut = rotateFigure(pOut, 270);
                    break;
                case 50000: //Rhombusplatte
                    // The rhombus diagonals equal the plate width and height. The first point is
                    // repeated at the end.
                    double dplatx2 = ivm.DimxText / 2;
                    double dplaty2 = ivm.DimyText / 2;
                    pOut.Add(new Point2D(dplatx2, 0));
                    pOut.Add(new Point2D(0, dplaty2 * (-1)));
                    pOut.Add(new Point2D(dplatx2 * (-1), 0));
                    pOut.Add(new Point2D(0, dplaty2));
                    pOut.Add(new Point2D(dplatx2, 0));
                    break;
                case 60000: //Hohlrohr
                    // The outer ring of 72 points comes first, followed by its closing entry,
                    // which is the same Point2D object as the first point rather than a copy.
                    pOut = createCircle(ivm.SelectedAnkerPlatte.PlattenRadius*2, 72);
                    pOut.Add(pOut[0]);
                    List<Point2D> innerCircle = new List<Point2D>();
                    // The inner ring has diameter DimyText and follows in the same list, 73
                    // entries after the start.
                    innerCircle = createCircle(ivm.DimyText, 72);
                    foreach (Point2D p in innerCircle)
                    {
                        pOut.Add(p);
                    }
                    // The inner ring is closed with a reference to its own first point.
                    pOut.Add(innerCircle[0]);
                    break;
                // No plate: an empty list is returned.
                case 30000:
                    break;
                default:
                    // Rectangle corners in clockwise order starting at the upper right. No closing
                    // point is added.
                    pOut.Add(new Point2D(ivm.DimxText / 2, ivm.DimyText / 2));
                    pOut.Add(new Point2D(ivm.DimxText / 2, -ivm.DimyText / 2));
                    pOut.Add(new Point2D(-ivm.DimxText / 2, -ivm.DimyText / 2));
                    pOut.Add(new Point2D(-ivm.DimxText / 2, ivm.DimyText / 2)); break;
            }
            
            return pOut;
        }

        /// <summary>
        /// Berechnung der Oberflächenkoordinaten des Profils
        /// </summary>
        /// <returns></returns>
        public static List<List<Point2D>> BerechneProfilEckpunkte(string typ = "")
        {
            // Builds the profile outlines centred on the origin, rotated by WinkelProfilUser and
            // shifted by the eccentricity. The method is static and reads the static ivm, so an
            // instance must have been constructed first.
            List<List<Point2D>> points = new List<List<Point2D>>();
            // With "Warnung", every half dimension grows by 5 and every full thickness by 10,
            // giving an outline enlarged by 5 all round.
            double warningOffset = 0;
            if (typ == "Warnung")
            {
                warningOffset = 5;
            }
            // Catalogue dimensions are halved so that the shapes can be drawn symmetrically about
            // the origin.
            double width = ivm.SelectedProfildimension.Breite / 2 + warningOffset;
            double height = ivm.SelectedProfildimension.Hoehe / 2 + warningOffset;
            double webThickness = ivm.SelectedProfildimension.Stegdicke + 2 * warningOffset;
            double webThicknessHalf = ivm.SelectedProfildimension.Stegdicke / 2 + warningOffset;
            double flangeThickness = ivm.SelectedProfildimension.Flanschdicke + 2 * warningOffset;
            double flangeThicknessHalf = ivm.SelectedProfildimension.Flanschdicke / 2 + warningOffset;
            double angle = ivm.WinkelProfilUser;
            // User-defined dimensions replace the catalogue values, with the same offset rule.
            if (ivm.ProfilUserChecked)
            {
                width = ivm.UserProfilbreite * 0.5 + warningOffset;
                height = ivm.UserProfilhoehe * 0.5 + warningOffset;
                webThickness = ivm.UserProfilStegdicke + 2 * warningOffset;
                webThicknessHalf = webThickness * 0.5;
                flangeThickness = ivm.UserProfilFlanschdicke + 2 * warningOffset;
                flangeThicknessHalf = flangeThickness * 0.5;
            }
            double excentricx = MainWindow.mainViewModel.InputViewModel.ExzentricXText;
            // The Y eccentricity is negated, matching the negated Y used for the holes.
            double excentricy = (-1) * MainWindow.mainViewModel.InputViewModel.ExzentricYText;

            // For the empty type, each case adds its sub-polygons first and then the full outline,
            // so the outline is the last list. For "Warnung" only the enlarged outline is added,
            // except in case 18000.
            switch (ivm.SelectedProfilreihe.Id)
            {
                // Id 1000 adds nothing and returns an empty list.
                case 1000:
                    break;
                case 2000: // IPE profile
                case 3000: // IPB profile
                case 4000: // IPBv profile
                case 5000: // HEA profile
                case 6000: // HEB profile
                case 7000: // HEM profile
                case 8000: // steel beam
                    {
                        if (typ == "")
                        {
                            // Bottom flange piece of the I-section: a point set around the flange
                            // and the start of the web.
                            List<Point2D> q0 = new List<Point2D>();
                            q0.Add(new Point2D(0, -1 * height));
                            q0.Add(new Point2D(width, -1 * height));
                            q0.Add(new Point2D((-1) * width, -1 * height));
                            q0.Add(new Point2D((-1) * width, -1 * (height - flangeThickness)));
                            q0.Add(new Point2D((-1) * webThicknessHalf, -1 * (height - flangeThickness)));
                            q0.Add(new Point2D(0, -1 * height));
                            q0.Add(new Point2D(webThicknessHalf, -1 * (height - flangeThickness)));
                            q0.Add(new Point2D(width, -1 * (height - flangeThickness)));
                            q0 = modifyFigure(q0, angle, new Point2D(0, 0), excentricx, excentricy);
                            points.Add(q0);

                            // Top flange piece, the mirror image of the bottom flange about the X
                            // axis.
                            List<Point2D> q1 = new List<Point2D>();
                            q1.Add(new Point2D(0, height));
                            q1.Add(new Point2D(width, height));
                            q1.Add(new Point2D((-1) * width, height));
                            q1.Add(new Point2D((-1) * width, height - flangeThickness));
                            q1.Add(new Point2D((-1) * webThicknessHalf, height - flangeThickness));
                            q1.Add(new Point2D(0, height));
                            q1.Add(new Point2D(webThicknessHalf, height - flangeThickness));
                            q1.Add(new Point2D(width, height - flangeThickness));
                            q1 = modifyFigure(q1, angle, new Point2D(0, 0), excentricx, excentricy);
                            points.Add(q1);

                            // The web piece, from the centre to both flange roots.
                            List<Point2D> q2 = new List<Point2D>();
                            q2.Add(new Point2D(0, 0));
                            q2.Add(new Point2D(webThicknessHalf, -1 * (height - flangeThickness)));
                            q2.Add(new Point2D(0, -1 * height));
                            q2.Add(new Point2D((-1) * webThicknessHalf, -1 * (height - flangeThickness)));
                            q2.Add(new Point2D((-1) * webThicknessHalf, height - flangeThickness));
                            q2.Add(new Point2D(0, height));
                            q2.Add(new Point2D(webThicknessHalf, height - flangeThickness));
                            q2 = modifyFigure(q2, angle, new Point2D(0, 0), excentricx, excentricy);
                            points.Add(q2);
                        }

                        // The full I-section outline, 12 points running around both flanges and
                        // the web, not closed.
                        List<Point2D> q1o1 = new List<Point2D>();
                        q1o1.Add(new Point2D(width, -1 * height));
                        q1o1.Add(new Point2D((-1) * width, -1 * height));
                        q1o1.Add(new Point2D((-1) * width, -1 * (height - flangeThickness)));
                        q1o1.Add(new Point2D((-1) * webThicknessHalf, -1 * (height - flangeThickness)));
                        q1o1.Add(new Point2D((-1) * webThicknessHalf, height - flangeThickness));
                        q1o1.Add(new Point2D((-1) * width, height - flangeThickness));
                        q1o1.Add(new Point2D((-1) * width, height));
                        q1o1.Add(new Point2D(width, height));
                        q1o1.Add(new Point2D(width, height - flangeThickness));
                        q1o1.Add(new Point2D(webThicknessHalf, height - flangeThickness));
                        q1o1.Add(new Point2D(webThicknessHalf, -1 * (height - flangeThickness)));
                        q1o1.Add(new Point2D(width, -1 * (height - flangeThickness)));
                        q1o1 = modifyFigure(q1o1, angle, new Point2D(0, 0), excentricx, excentricy);
                        points.Add(q1o1);
                        break;
                    }
                case 9000: //U-Profile upside down
                    {
                        // by is the web's X offset from the centre, and dz is the area-weighted
                        // shift of the centroid in X. For example, width 100, height 200, web 6
                        // and flange 10 give dz = 1080·(−47)/3080 = −16.48, so every shape moves
                        // 16.48 in +X.
                        double by = (-1) * (width - webThicknessHalf);
                        double area1_2 = 2 * (height - flangeThickness) * webThickness;
                        double area3 = (2 * width) * flangeThickness;
                        double area4 = (2 * width) * flangeThickness;
                        double dz = Round((area1_2 * by) / (area1_2 + area3 + area4), 2);
                        // Three pieces are added: the bottom flange, the web at the left and the
                        // top flange.
                        if (typ == "")
                        {
                            List<Point2D> q0 = new List<Point2D>();
                            q0.Add(new Point2D(0 - dz, (-1) * (height - flangeThicknessHalf)));
                            q0.Add(new Point2D(width - dz, (-1) * height));
                            q0.Add(new Point2D((-1) * width - dz, (-1) * height));
                            q0.Add(new Point2D((-1) * (width - webThickness) - dz, (-1) * (height - flangeThickness)));
                            q0.Add(new Point2D(width - dz, (-1) * (height - flangeThickness)));
                            q0 = modifyFigure(q0, angle, new Point2D(0, 0), excentricx, excentricy);
                            points.Add(q0);

                            List<Point2D> q1 = new List<Point2D>();
                            q1.Add(new Point2D((-1) * (width - webThicknessHalf) - dz, 0));
                            q1.Add(new Point2D((-1) * width - dz, (-1) * height));
                            q1.Add(new Point2D((-1) * width - dz, height));
                            q1.Add(new Point2D((-1) * (width - webThickness) - dz, height - flangeThickness));
                            q1.Add(new Point2D((-1) * (width - webThickness) - dz, (-1) * (height - flangeThickness)));
                            q1 = modifyFigure(q1, angle, new Point2D(0, 0), excentricx, excentricy);
                            points.Add(q1);

                            List<Point2D> q3 = new List<Point2D>();
                            q3.Add(new Point2D(0 - dz, height - flangeThickness));
                            q3.Add(new Point2D((-1) * width - dz, height));
                            q3.Add(new Point2D(width - dz, height));
                            q3.Add(new Point2D(width - dz, height - flangeThickness));
                            q3.Add(new Point2D((-1) * (width - webThickness) - dz, height - flangeThickness));
                            q3 = modifyFigure(q3, angle, new Point2D(0, 0), excentricx, excentricy);
                            points.Add(q3);
                        }

                        List<Point2D> q2 = new List<Point2D>();
                        q2.Add(new Point2D(width - dz, (-1) * height));
                        q2.Add(new Point2D((-1) * width - dz, (-1) * height));
                        q2.Add(new Point2D((-1) * width - dz, height));
                        q2.Add(new Point2D(width - dz, height));
                        q2.Add(new Point2D(width - dz, height - flangeThickness));
                        q2.Add(new Point2D((-1) * (width - webThickness) - dz, height - flangeThickness));
                        q2.Add(new Point2D((-1) * (width - webThickness) - dz, (-1) * (height - flangeThickness)));
                        q2.Add(new Point2D(width - dz, (-1) * (height - flangeThickness)));
                        q2 = modifyFigure(q2, angle, new Point2D(0, 0), excentricx, excentricy);
                        points.Add(q2);
                        break;
                    }
                case 10000://U-profile upright
                    {
                        // For the upright U the centroid shift is in Y. For example, width 100,
                        // height 200, web 6 and flange 10 give dz = 2·470·(−95)/2140 = −41.73.
                        double by = (-1) * (height - flangeThicknessHalf);
                        double area1_2 = (width - webThicknessHalf) * flangeThickness;
                        double area3 = 2 * height * webThickness;

                        // Both flange areas appear twice, once per flange.
                        double dz = Round((area1_2 * by + area1_2 * by) / (area1_2 + area1_2 + area3), 2);

                        if (typ == "")
                        {
                            List<Point2D> q0 = new List<Point2D>();
                            q0.Add(new Point2D(0, (-1) * (height - flangeThicknessHalf) - dz));
                            q0.Add(new Point2D(width, (-1) * height - dz));
                            q0.Add(new Point2D((-1) * width, (-1) * height - dz));
                            q0.Add(new Point2D((-1) * width, (-1) * (height - flangeThickness) - dz));
                            q0.Add(new Point2D((-1) * webThicknessHalf, (-1) * (height - flangeThickness) - dz));
                            q0.Add(new Point2D((-1) * webThicknessHalf, height - dz));
                            q0.Add(new Point2D(webThicknessHalf, height - dz));
                            q0.Add(new Point2D(webThicknessHalf, (-1) * (height - flangeThickness) - dz));
                            q0.Add(new Point2D(width, (-1) * (height - flangeThickness) - dz));
                            q0 = modifyFigure(q0, angle, new Point2D(0, 0), excentricx, excentricy);
                            points.Add(q0);
                        }


                        // The full upright U outline, shifted by −dz in Y, not closed.
                        List<Point2D> q1m = new List<Point2D>();
                        q1m.Add(new Point2D(width, (-1) * height - dz));
                        q1m.Add(new Point2D((-1) * width, (-1) * height - dz));
                        q1m.Add(new Point2D((-1) * width, (-1) * (height - flangeThickness) - dz));
                        q1m.Add(new Point2D((-1) * webThicknessHalf, (-1) * (height - flangeThickness) - dz));
                        q1m.Add(new Point2D((-1) * webThicknessHalf, height - dz));
                        q1m.Add(new Point2D(webThicknessHalf, height - dz));
                        q1m.Add(new Point2D(webThicknessHalf, (-1) * (height - flangeThickness) - dz));
                        q1m.Add(new Point2D(width, (-1) * (height - flangeThickness) - dz));
                        q1m = modifyFigure(q1m, angle, new Point2D(0, 0), excentricx, excentricy);
                        points.Add(q1m);
                        break;
                    }
                case 11000:  //U-profile
                    {
                        // This U section is drawn without a centroid shift, so the origin stays at
                        // the bounding-box centre.
                        if (typ == "")
                        {
                            List<Point2D> q0 = new List<Point2D>();
                            q0.Add(new Point2D(0, (-1) * (height - flangeThicknessHalf)));
                            q0.Add(new Point2D(webThicknessHalf, (-1) * height));
                            q0.Add(new Point2D((-1) * width, (-1) * height));
                            q0.Add(new Point2D((-1) * width, (-1) * (height - flangeThickness)));
                            q0.Add(new Point2D((-1) * webThicknessHalf, (-1) * (height - flangeThickness)));
                            q0 = modifyFigure(q0, angle, new Point2D(0, 0), excentricx, excentricy);
                            points.Add(q0);

                            List<Point2D> q1 = new List<Point2D>();
                            q1.Add(new Point2D(0, 0));
                            q1.Add(new Point2D((-1) * webThicknessHalf, (-1) * (height - flangeThickness)));
                            q1.Add(new Point2D((-1) * webThicknessHalf, height));
                            q1.Add(new Point2D(webThicknessHalf, height - flangeThickness));
                            q1.Add(new Point2D(webThicknessHalf, (-1) * height));
                            q1 = modifyFigure(q1, angle, new Point2D(0, 0), excentricx, excentricy);
                            points.Add(q1);

                            List<Point2D> q3 = new List<Point2D>();
                            q3.Add(new Point2D(0, height - flangeThicknessHalf));
                            q3.Add(new Point2D(width, height));
                            q3.Add(new Point2D((-1) * webThicknessHalf, height));
                            q3.Add(new Point2D((-1) * (webThicknessHalf - flangeThickness), height - flangeThickness));
                            q3.Add(new Point2D(width, height - flangeThickness));
                            q3 = modifyFigure(q3, angle, new Point2D(0, 0), excentricx, excentricy);
                            points.Add(q3);
                        }
                        // The full outline of this U, eight points, not closed.
                        List<Point2D> q2 = new List<Point2D>();
                        q2.Add(new Point2D(webThicknessHalf, (-1) * height));
                        q2.Add(new Point2D((-1) * width, (-1) * height));
                        q2.Add(new Point2D((-1) * width, (-1) * (height - flangeThickness)));
                        q2.Add(new Point2D((-1) * webThicknessHalf, (-1) * (height - flangeThickness)));
                        q2.Add(new Point2D((-1) * webThicknessHalf, height));
                        q2.Add(new Point2D(width, height));
                        q2.Add(new Point2D(width, height - flangeThickness));
                        q2.Add(new Point2D(webThicknessHalf, height - flangeThickness));
                        q2 = modifyFigure(q2, angle, new Point2D(0, 0), excentricx, excentricy);
                        points.Add(q2);
                        break;
                    }
                case 12000://L-profile
                case 12100://L-profile
                    {
                        // by is the vertical leg's X offset, and dy and dyy are the Y centres of
                        // the two legs. For example, width and height 100 with thickness 6 give dx
                        // = −22.77 and dzz = 22.77.
                        double by = (-1) * (width - webThicknessHalf);
                        double dy = (-1) * height + (2 * height - webThickness) / 2;
                        double dyy = height - webThicknessHalf;

                        double area1_3 = ((2 * height - webThickness) * webThickness);
                        double area2_4 = (2 * width) * webThickness;
                        // Area-weighted centroid in X, rounded to 2 decimals.
                        double dx = Round((area1_3 * by) / (area1_3 + area2_4), 2);
                        // Area-weighted centroid in Y from both legs, rounded to 2 decimals.
                        double dzz = Round((area1_3 * dy + area2_4 * dyy) / (area1_3 + area2_4), 2);

                        if (typ == "")
                        {
                            List<Point2D> q0 = new List<Point2D>();
                            q0.Add(new Point2D((-1) * (width - webThicknessHalf) - dx, 0 - dzz));
                            q0.Add(new Point2D((-1) * width - dx, (-1) * height - dzz));
                            q0.Add(new Point2D((-1) * width - dx, height - dzz));
                            q0.Add(new Point2D((-1) * (width - webThickness) - dx, height - webThickness - dzz));
                            q0.Add(new Point2D((-1) * (width - webThickness) - dx, (-1) * height - dzz));
                            q0 = modifyFigure(q0, angle, new Point2D(0, 0), excentricx, excentricy);
                            points.Add(q0);

                            List<Point2D> q2 = new List<Point2D>();
                            q2.Add(new Point2D(0 - dx, height - webThicknessHalf - dzz));
                            q2.Add(new Point2D(width - dx, height - dzz));
                            q2.Add(new Point2D((-1) * width - dx, height - dzz));
                            q2.Add(new Point2D((-1) * (width - webThickness) - dx, height - webThickness - dzz));
                            q2.Add(new Point2D(width - dx, height - webThickness - dzz));
                            q2 = modifyFigure(q2, angle, new Point2D(0, 0), excentricx, excentricy);
                            points.Add(q2);
                        }
                        // The full L outline: six points, shifted so that the centroid sits at the
                        // origin before rotation.
                        List<Point2D> q1 = new List<Point2D>();
                        q1.Add(new Point2D((-1) * (width - webThickness) - dx, (-1) * height - dzz));
                        q1.Add(new Point2D((-1) * width - dx, (-1) * height - dzz));
                        q1.Add(new Point2D((-1) * width - dx, height - dzz));
                        q1.Add(new Point2D(width - dx, height - dzz));
                        q1.Add(new Point2D(width - dx, height - webThickness - dzz));
                        q1.Add(new Point2D((-1) * (width - webThickness) - dx, height - webThickness - dzz));
                        q1 = modifyFigure(q1, angle, new Point2D(0, 0), excentricx, excentricy);
                        points.Add(q1);
                        break;
                    }
                case 13000://T-profile
                    {
                        if (typ == "")
                        {
                            // Four arms of a cross meeting at the origin: right, bottom, top and
                            // left.
                            List<Point2D> q0 = new List<Point2D>();
                            q0.Add(new Point2D(0, 0));
                            q0.Add(new Point2D(width, -1 * webThicknessHalf));
                            q0.Add(new Point2D(webThicknessHalf, -1 * webThicknessHalf));
                            q0.Add(new Point2D(0, 0));
                            q0.Add(new Point2D(webThicknessHalf, webThicknessHalf));
                            q0.Add(new Point2D(width, webThicknessHalf));
                            q0 = modifyFigure(q0, angle, new Point2D(0, 0), excentricx, excentricy);
                            points.Add(q0);

                            List<Point2D> g = new List<Point2D>();
                            g.Add(new Point2D(0, 0));
                            g.Add(new Point2D(-1 * webThicknessHalf, -1 * height));
                            g.Add(new Point2D(-1 * webThicknessHalf, -1 * webThicknessHalf));
                            g.Add(new Point2D(0, 0));
                            g.Add(new Point2D(webThicknessHalf, -1 * webThicknessHalf));
                            g.Add(new Point2D(webThicknessHalf, -1 * height));
                            g = modifyFigure(g, angle, new Point2D(0, 0), excentricx, excentricy);
                            points.Add(g);


                            List<Point2D> f = new List<Point2D>();
                            f.Add(new Point2D(0, height - webThicknessHalf));
                            f.Add(new Point2D(-1 * webThicknessHalf, +1 * height));
                            f.Add(new Point2D(-1 * webThicknessHalf, +1 * webThicknessHalf));
                            f.Add(new Point2D(0, 0));
                            f.Add(new Point2D(webThicknessHalf, webThicknessHalf));
                            f.Add(new Point2D(webThicknessHalf, +1 * height));
                            f = modifyFigure(f, angle, new Point2D(0, 0), excentricx, excentricy);
                            points.Add(f);


                            List<Point2D> h = new List<Point2D>();
                            h.Add(new Point2D(0, 0));
                            h.Add(new Point2D(-1 * width, -1 * webThicknessHalf));
                            h.Add(new Point2D(-1 * webThicknessHalf, -1 * webThicknessHalf));
                            h.Add(new Point2D(0, 0));
                            h.Add(new Point2D(-1 * webThicknessHalf, webThicknessHalf));
                            h.Add(new Point2D(-1 * width, webThicknessHalf));
                            h = modifyFigure(h, angle, new Point2D(0, 0), excentricx, excentricy);
                            points.Add(h);
                        }
                        // The full cross outline of 12 points, not closed.
                        List<Point2D> e = new List<Point2D>();
                        e.Add(new Point2D(width, -1 * webThicknessHalf));
                        e.Add(new Point2D(webThicknessHalf, -1 * webThicknessHalf));
                        e.Add(new Point2D(webThicknessHalf, -1 * height));
                        e.Add(new Point2D(-1 * webThicknessHalf, -1 * height));
                        e.Add(new Point2D(-1 * webThicknessHalf, -1 * webThicknessHalf));
                        e.Add(new Point2D(-1 * width, -1 * webThicknessHalf));
                        e.Add(new Point2D(-1 * width, webThicknessHalf));
                        e.Add(new Point2D(-1 * webThicknessHalf, webThicknessHalf));
                        e.Add(new Point2D(-1 * webThicknessHalf, height));
                        e.Add(new Point2D(webThicknessHalf, height));
                        e.Add(new Point2D(webThicknessHalf, webThicknessHalf));
                        e.Add(new Point2D(width, webThicknessHalf));
                        e = modifyFigure(e, angle, new Point2D(0, 0), excentricx, excentricy);
                        points.Add(e);
                        break;
                    }
                case 14000://round tubular profile
                    {
                        if (typ == "")
                        {
                            List<Point2D> q0 = new List<Point2D>();
                            // A circle of diameter twice the half height with 36 points. It is
                            // only shifted, since rotating a circle about its centre changes
                            // nothing.
                            q0 = createCircle(height * 2, 36);
                            foreach (Point2D p in q0)
                            {
                                p.X += excentricx;
                                p.Y += excentricy;
                            }
                            points.Add(q0);
                        }

                        // The outline is the same circle as above. It is added in both modes.
                        List<Point2D> q1 = new List<Point2D>();
                        q1 = createCircle(height * 2, 36);
                        foreach (Point2D p in q1)
                        {
                            p.X += excentricx;
                            p.Y += excentricy;
                        }
                        points.Add(q1);

                        break;
                    }
                case 15000:
                case 16000:
                    {
                        if (typ == "")
                        {
                            // A solid rectangle with its first point at the centre, used as a fan
                            // for filling.
                            List<Point2D> q0 = new List<Point2D>();
                            q0.Add(new Point2D(0, 0));
                            q0.Add(new Point2D(width, -1 * height));
                            q0.Add(new Point2D(-1 * width, -1 * height));
                            q0.Add(new Point2D(-1 * width, height));
                            q0.Add(new Point2D(width, height));
                            q0 = modifyFigure(q0, angle, new Point2D(0, 0), excentricx, excentricy);
                            points.Add(q0);
                        }
                        // The rectangle outline with four corners, not closed.
                        List<Point2D> q1 = new List<Point2D>();
                        q1.Add(new Point2D(width, -1 * height));
                        q1.Add(new Point2D(-1 * width, -1 * height));
                        q1.Add(new Point2D(-1 * width, height));
                        q1.Add(new Point2D(width, height));

                        q1 = modifyFigure(q1, angle, new Point2D(0, 0), excentricx, excentricy);
                        points.Add(q1);
                        break;
                    }
                case 17000: //L-profile 45°, load next to the outer part of the hexagonal profile
                    {
                        if (typ == "")
                        {
                            // Two parallel bars at the left and right edges, each starting from
                            // its mid-line point.
                            List<Point2D> q0 = new List<Point2D>();
                            q0.Add(new Point2D((-1) * (width - webThicknessHalf), 0)); //1
                            q0.Add(new Point2D(-1 * width, -1 * height));
                            q0.Add(new Point2D(-1 * width, height));
                            q0.Add(new Point2D(-1 * (width - webThickness), height));
                            q0.Add(new Point2D((-1) * (width - webThickness), (-1) * (height))); //5
                            q0 = modifyFigure(q0, angle, new Point2D(0, 0), excentricx, excentricy);
                            points.Add(q0);



                            List<Point2D> q1 = new List<Point2D>();
                            q1.Add(new Point2D(width - webThicknessHalf, 0)); //1
                            q1.Add(new Point2D(width, -1 * height));
                            q1.Add(new Point2D(width, height));
                            q1.Add(new Point2D(width - webThickness, height));
                            q1.Add(new Point2D(width - webThickness, (-1) * (height))); //5
                            q1 = modifyFigure(q1, angle, new Point2D(0, 0), excentricx, excentricy);
                            points.Add(q1);
                        }
                        // Both bars in one list: four points on the left, then four on the right.
                        List<Point2D> q2 = new List<Point2D>();
                        q2.Add(new Point2D((-1) * width, -1 * height));
                        q2.Add(new Point2D((-1) * width, height));
                        q2.Add(new Point2D((-1) * (width - webThickness), height));
                        q2.Add(new Point2D((-1) * (width - webThickness), (-1) * height));
                        q2.Add(new Point2D(width, (-1) * height));
                        q2.Add(new Point2D(width, height));
                        q2.Add(new Point2D(width - webThickness, height));
                        q2.Add(new Point2D(width - webThickness, (-1) * height));
                        q2 = modifyFigure(q2, angle, new Point2D(0, 0), excentricx, excentricy);
                        points.Add(q2);
                        break;
                    }
                case 18000://external reinforcement with hexagonal profile
                    {
                        if (typ == "")
                        {
                            // For the empty type, the outer and inner circles are separate lists,
                            // both passed through modifyFigure.
                            List<Point2D> q0 = new List<Point2D>();
                            q0 = createCircle(width * 2, 36);
                            q0 = modifyFigure(q0, angle, new Point2D(0, 0), excentricx, excentricy);

                            points.Add(q0);

                            List<Point2D> q1 = new List<Point2D>();
                            q1 = createCircle((width - webThickness) * 2, 36);
                            q1 = modifyFigure(q1, angle, new Point2D(0, 0), excentricx, excentricy);

                            points.Add(q1);
                        }
                        else
                        {
                            // For "Warnung", one list holds the outer ring followed by the inner
                            // ring. Both are shifted but not rotated.
                            List<Point2D> q2 = new List<Point2D>();
                            q2 = createCircle(width * 2, 36);
                            foreach (Point2D p in q2)
                            {
                                p.X += excentricx;
                                p.Y += excentricy;
                            }
                            // The inner ring gets new, shifted points appended after the 36 outer
                            // points.
                            foreach (Point2D p in createCircle((width - webThickness) * 2, 36))
                            {
                                q2.Add(new Point2D(p.X + excentricx, p.Y + excentricy));
                            }
                            points.Add(q2);
                        }
                        break;
                    }
                case 19000: // hollow profile
                case 20000: // hollow profile
                    {
                        if (typ == "")
                        {
                            // The four walls of the hollow section: bottom, left, top and right,
                            // each starting from its mid-wall point.
                            List<Point2D> q0 = new List<Point2D>();
                            q0.Add(new Point2D(0, -1 * (height - webThicknessHalf)));
                            q0.Add(new Point2D(width, -1 * height));
                            q0.Add(new Point2D(-1 * width, -1 * height));
                            q0.Add(new Point2D(-1 * (width - webThickness), -1 * (height - webThickness)));
                            q0.Add(new Point2D(width - webThickness, -1 * (height - webThickness)));
                            q0 = modifyFigure(q0, angle, new Point2D(0, 0), excentricx, excentricy);
                            points.Add(q0);

                            List<Point2D> q1 = new List<Point2D>();
                            q1.Add(new Point2D(-1 * (width - webThicknessHalf), 0));
                            q1.Add(new Point2D(-1 * width, -1 * height));
                            q1.Add(new Point2D(-1 * width, height));
                            q1.Add(new Point2D(-1 * (width - webThickness), height - webThickness));
                            q1.Add(new Point2D(-1 * (width - webThickness), -1 * (height - webThickness)));
                            q1 = modifyFigure(q1, angle, new Point2D(0, 0), excentricx, excentricy);
                            points.Add(q1);

                            List<Point2D> q3 = new List<Point2D>();
                            q3.Add(new Point2D(0, height - webThicknessHalf));
                            q3.Add(new Point2D(-1 * width, height));
                            q3.Add(new Point2D(width, height));
                            q3.Add(new Point2D(width - webThickness, height - webThickness));
                            q3.Add(new Point2D(-1 * (width - webThickness), height - webThickness));
                            q3 = modifyFigure(q3, angle, new Point2D(0, 0), excentricx, excentricy);
                            points.Add(q3);

                            List<Point2D> q4 = new List<Point2D>();
                            q4.Add(new Point2D(width - webThicknessHalf, 0));
                            q4.Add(new Point2D(width, -1 * height));
                            q4.Add(new Point2D(width, height));
                            q4.Add(new Point2D(width - webThickness, height - webThickness));
                            q4.Add(new Point2D(width - webThickness, -1 * (height - webThickness)));
                            q4 = modifyFigure(q4, angle, new Point2D(0, 0), excentricx, excentricy);
                            points.Add(q4);
                        }

                        // The outer rectangle, closed back to its first corner, followed by the
                        // inner rectangle, also closed, in one list of 10 points.
                        List<Point2D> q2 = new List<Point2D>();
                        q2.Add(new Point2D(width, -1 * height));
                        q2.Add(new Point2D(-1 * width, -1 * height));
                        q2.Add(new Point2D(-1 * width, height));
                        q2.Add(new Point2D(width, height));
                        q2.Add(new Point2D(width, -1 * height));
                        q2.Add(new Point2D(width - webThickness, -1 * (height - webThickness)));
                        q2.Add(new Point2D(-1 * (width - webThickness), -1 * (height - webThickness)));
                        q2.Add(new Point2D(-1 * (width - webThickness), height - webThickness));
                        q2.Add(new Point2D(width - webThickness, height - webThickness));
                        q2.Add(new Point2D(width - webThickness, -1 * (height - webThickness)));

                        q2 = modifyFigure(q2, angle, new Point2D(0, 0), excentricx, excentricy);

                        points.Add(q2);

                        break;
                    }
                // Unknown profile series add nothing, so the result is an empty list.
                default:
                    break;
            }


            return points;
        }

        /// <summary>
        /// Prüfung, ob der Betonrand für die Darstellung des Betonrandbereichs ausgedehnt werden muss
        /// </summary>
        private void BerechneBetonrandXneg()
        {
            // Sets the left display edge of the concrete and the leftmost image bound. The
            // defaults are −200 for the edge and a margin of 100.
            double randlinks = -200;
            double massstab = 100;

            // The X of the leftmost anchor. An empty anchor list makes First() throw.
            var centerPositionX = mvm.DuebelListe.OrderBy(t => t.MyPosition.X).First().MyPosition.X;

            double lochPosX = 0;

            //Bestimmung des Massstabs mit den Punkten der Ankerplatte
            List<Point2D> tempXPunkte = new List<Point2D>();
            // The leftmost plate corner X is used only when a plate outline exists. Otherwise it
            // stays 0.
            if (mvm.InputViewModel.SelectedAnkerPlatte.Id != 30000 && mvm.InputViewModel.SelectedAnkerPlatte.Id > 0)
            {
                tempXPunkte.Add(mvm.InputViewModel.SelectedAnkerPlatte.PlattenEckpunkte.OrderBy(t => t.X).First());
                lochPosX = tempXPunkte.OrderBy(t => t.X).First().X;

            }

            double valX = 0;
            // Only a leftward eccentricity counts. A positive value is clamped to 0.
            double excentricXPosNeu = Min(0, ivm.ExzentricXText);
            if (ivm.RandLinksChecked == true)
            {
                // The drawn distance is capped at the larger of 1000 and 200 beyond the leftmost
                // plate point or load. For example, anchor −100, distance 5000 and plate −150 draw
                // the edge at −1100.
                randlinks = centerPositionX - Min(Max(1000, (-1) * Min(excentricXPosNeu, lochPosX) + 200), ivm.RandCxMinusText);
                // If the true edge lies further out than the drawn one, as in the example where
                // −5100 is less than −1100, the scale bar is shown.
                if (centerPositionX - ivm.RandCxMinusText < randlinks)
                {
                    mvm.Masstab_sichtbar = Visibility.Visible;
                }
            }
            else
            {
                // Without an edge, the boundary is 100 beyond the leftmost of anchor, load and
                // plate, but at least at −200. For example, min(−100, 0, −150) − 100 gives −250.
                randlinks = Min(randlinks, Min(Min(centerPositionX, excentricXPosNeu), lochPosX) - massstab);
            }
            // Stored as a positive distance.
            mvm.BetonrandXneg = (-1) * randlinks;
            valX = Min(centerPositionX, Min(excentricXPosNeu, lochPosX));
            // The image bound covers both the drawn edge and the leftmost object.
            mvm.MinPunktBildLinks = Min(randlinks, valX);
        }

        private void BerechneBetonrandXpos()
        {
            // Mirror of the left edge for the right side, with defaults of +200 and a margin of
            // 100.
            double randrechts = 200;
            double massstab = 100;

            // The X of the rightmost anchor.
            var centerPositionX = mvm.DuebelListe.OrderBy(t => t.MyPosition.X).Last().MyPosition.X;

            double lochPosX = 0;

            //Bestimmung des Massstabs mit den Punkten der Ankerplatte
            List<Point2D> tempXPunkte = new List<Point2D>();
            if (mvm.InputViewModel.SelectedAnkerPlatte.Id != 30000 && mvm.InputViewModel.SelectedAnkerPlatte.Id > 0)
            {
                tempXPunkte.Add(mvm.InputViewModel.SelectedAnkerPlatte.PlattenEckpunkte.OrderBy(t => t.X).Last());
                lochPosX = tempXPunkte.OrderBy(t => t.X).Last().X;

            }

            double valX = 0;
            double excentricXPosNeu = Max(0, ivm.ExzentricXText);
            if (ivm.RandRechtsChecked == true)
            {
                // Capped like the left edge: the drawn distance is at most max(1000, 200 beyond
                // the rightmost plate point or load).
                randrechts = centerPositionX + Min(Max(1000, Max(excentricXPosNeu, lochPosX) + 200), ivm.RandCxPlusText);
                if (randrechts < centerPositionX + ivm.RandCxPlusText)
                {
                    mvm.Masstab_sichtbar = Visibility.Visible;
                }
            }
            else
            {
                // Without an edge, the boundary is 100 beyond the rightmost object, but at least
                // at 200.
                randrechts = Max(randrechts, Max(Max(centerPositionX, excentricXPosNeu), lochPosX) + massstab);
            }
            // The right edge is stored with its sign unchanged.
            mvm.BetonrandXpos = randrechts;
            valX = Max(centerPositionX, Max(excentricXPosNeu, lochPosX));
            mvm.MaxPunktBildRechts = Max(randrechts, valX);
        }

        private void BerechneBetonrandYpos()
        {
            double randoben = 200;
            double massstab = 100;

            // Z grows downward, so the smallest Z, negated, gives the top anchor in an
            // upward-positive frame.
            var centerPositionZ = (-1) * mvm.DuebelListe.OrderBy(t => t.MyPosition.Z).First().MyPosition.Z;

            double lochPosY = 0;

            //Bestimmung des Massstabs mit den Punkten der Ankerplatte
            List<Point2D> tempXPunkte = new List<Point2D>();
            if (mvm.InputViewModel.SelectedAnkerPlatte.Id != 30000 && mvm.InputViewModel.SelectedAnkerPlatte.Id > 0)
            {
                tempXPunkte.Add(mvm.InputViewModel.SelectedAnkerPlatte.PlattenEckpunkte.OrderBy(t => t.Y).Last());
                lochPosY = tempXPunkte.OrderBy(t => t.Y).Last().Y;

            }

            double valY = 0;
            // Only an upward eccentricity counts. A negative value is clamped to 0.
            double excentricYPosNeu = Max(0, ivm.ExzentricYText);
            if (ivm.RandObenChecked == true)
            {
                // Capped like the sideways edges: the drawn top distance is at most max(1000, 200
                // above the highest plate point or load).
                randoben = centerPositionZ + Min(Max(1000, Max(excentricYPosNeu, lochPosY) + 200), ivm.RandCyPlusText);
                if (randoben < centerPositionZ + ivm.RandCyPlusText)
                {
                    mvm.Masstab_sichtbar = Visibility.Visible;
                }
            }
            else
            {
                randoben = Max(randoben, Max(Max(centerPositionZ, excentricYPosNeu), lochPosY) + massstab);
            }
            mvm.BetonrandYpos = randoben;
            valY = Max(centerPositionZ, Max(excentricYPosNeu, lochPosY));
            mvm.MaxPunktBildOben = Max(randoben, valY);
        }

        private void BerechneBetonrandYneg()
        {
            double randunten = -200;
            double massstab = 100;

            // The largest Z, negated, gives the bottom anchor in the upward-positive frame.
            var centerPositionZ = (-1) * mvm.DuebelListe.OrderBy(t => t.MyPosition.Z).Last().MyPosition.Z;

            double lochPosY = 0;

            //Bestimmung des Massstabs mit den Punkten der Ankerplatte
            List<Point2D> tempXPunkte = new List<Point2D>();
            if (mvm.InputViewModel.SelectedAnkerPlatte.Id != 30000 && mvm.InputViewModel.SelectedAnkerPlatte.Id > 0)
            {
                tempXPunkte.Add(mvm.InputViewModel.SelectedAnkerPlatte.PlattenEckpunkte.OrderBy(t => t.Y).First());
                lochPosY = tempXPunkte.OrderBy(t => t.Y).First().Y;

            }

            double valY = 0;
            double excentricYPosNeu = Min(0, ivm.ExzentricYText);
            if (ivm.RandUntenChecked == true)
            {
                // Capped like the top edge, measured downward.
                randunten = centerPositionZ - Min(Max(1000, (-1) * Min(excentricYPosNeu, lochPosY) + 200), ivm.RandCyMinusText);
                if (centerPositionZ - ivm.RandCyMinusText < randunten)
                {
                    mvm.Masstab_sichtbar = Visibility.Visible;
                }
            }
            else
            {
                randunten = Min(randunten, Min(Min(centerPositionZ, excentricYPosNeu), lochPosY) - massstab);
            }
            // Stored as a positive distance.
            mvm.BetonrandYneg = (-1) * randunten;
            valY = Min(centerPositionZ, Min(excentricYPosNeu, lochPosY));
            mvm.MinPunktBildUnten = Min(randunten, valY);
        }

        /// <summary>
        /// Prüfen, ob es sich um eine Standard-Ankergruppe handelt. Auswirkungen bei Verwendung der Bemessung nach ETAG, für Zwischenwerte beim Durchsetanzwert (Nrk,p in der ETAG001, Annex C)
        /// </summary>
        /// <returns></returns>
        private static bool getStandardAnkergruppe() //XY
        {
            // Classifies the group by its anchor count and by the entry counts of the spacing
            // lists. For layouts other than 8 anchors it does not check which grid positions are
            // occupied.
            bool stdBool = true;
            // Each list holds the leading 0 plus one entry per gap, so its count equals the number
            // of columns or rows.
            int achsX = mvm.InputViewModel.Achsabstaende_sx.Count();
            int achsY = mvm.InputViewModel.Achsabstaende_sy.Count();
            // Counts 1, 2, 3, 4, 6, 8 and 9 have fixed rules.
            switch (mvm.DuebelListe.Count())
            {
                case 1:
                    stdBool = true; break;
                // Two anchors are standard only in a single line, 2×1 or 1×2.
                case 2:
                    if ((achsX == 2 & achsY == 1) || (achsX == 1 & achsY == 2))
                    {
                        stdBool = true;
                    }
                    else
                    {
                        stdBool = false;
                    }
                    break;
                case 3:
                    if ((achsX == 3 & achsY == 1) || (achsX == 1 & achsY == 3))
                    {
                        stdBool = true;
                    }
                    else
                    {
                        stdBool = false;
                    }
                    break;
                case 4:
                    if (achsX == 2 & achsY == 2)
                    {
                        stdBool = true;
                    }
                    else
                    {
                        stdBool = false;
                    }
                    break;
                case 6:
                    if ((achsX == 3 & achsY == 2) || (achsX == 2 & achsY == 3))
                    {
                        stdBool = true;
                    }
                    else
                    {
                        stdBool = false;
                    }
                    break;
                // Eight anchors on a 3×3 grid are standard only if none of them sits in the centre
                // position at column 1, row 1.
                case 8:
                    if (achsX == 3 & achsY == 3)
                    {
                        foreach (Loch t in mvm.InputViewModel.SelectedAnkerGruppe.Loecher)
                        {
                            // An anchor in the centre makes the group non-standard. Otherwise the
                            // initial true stays.
                            if (t.AchsX == 1 && t.AchsY == 1) { stdBool = false; break; }
                        }
                    }
                    else
                    {
                        stdBool = false;
                    }
                    break;
                // Nine anchors are standard when they fill a 3×3 grid.
                case 9:
                    if (achsX == 3 & achsY == 3)
                    {
                        stdBool = true;
                    }
                    else
                    {
                        stdBool = false;
                    }
                    break;
                // For any other anchor count the method returns false.
                default:
                    for (int i = 1; i <= mvm.DuebelListe.Count(); i++)
                    {
                        if (mvm.DuebelListe.Count() % i == 0)
                        {
                            if ((achsX == i & achsY == mvm.DuebelListe.Count() / i) || (achsX == mvm.DuebelListe.Count() / i & achsY == i))
                            {
                                stdBool = true; break;
                            }
                        }
                    }
                    stdBool = false; break;
            }
            return stdBool;
        }

        /// <summary>
        /// Prüfen, ob es sich um eine Rechteck-Ankergruppe handelt. Auswirkungen bei Verwendung der Bemessung nach ETAG, für Zwischenwerte beim Durchsetanzwert (Nrk,p in der ETAG001, Annex C)
        /// </summary>
        /// <returns></returns>
        private static bool getRechteckAnkergruppe() //XY
        {
            // True when the column and row counts multiply to the anchor count in either
            // orientation. For example, 6 anchors with 3 columns and 2 rows give true.
            bool stdBool = true;
            int achsX = mvm.InputViewModel.Achsabstaende_sx.Count();
            int achsY = mvm.InputViewModel.Achsabstaende_sy.Count();

            // Starts from false, so only a matching divisor sets true.
            stdBool = false;
            // Every divisor i of the anchor count is tried as the number of columns or rows.
            for (int i = 1; i <= mvm.DuebelListe.Count(); i++)
            {
                if (mvm.DuebelListe.Count() % i == 0)
                {
                    // For 6 anchors the divisors 1, 2, 3 and 6 are tried, so 3 columns by 2 rows
                    // matches at i = 2.
                    if ((achsX == i & achsY == mvm.DuebelListe.Count() / i) || (achsX == mvm.DuebelListe.Count() / i & achsY == i))
                    {
                        stdBool = true; break;
                    }
                }
            }
            return stdBool;
        }

        /// <summary>
        /// Prüfen, ob es sich um eine 6-Anker Ankergruppe handelt. Auswirkungen bei Verwendung der Bemessung nach ETAG. Bestimmung einer Iterationsvariablen mvm.Ankergruppe642, falls die Positionen mehrdeutig sind.'Theoretisch kann man die 642 auch verkürzen und sagen dass die erste Position auch ausreicht.
        /// </summary>
        /// <returns></returns>
        private static int get642Ankergruppe() //XY
        {
            // Returns 0 or one pattern code. Only groups of 3 or 4 anchors on 3-wide grids are
            // examined, and the first matching pattern decides.
            int iterationValue = 0;

            // Column and row counts, each including the leading 0 entry.
            int achsX = mvm.InputViewModel.Achsabstaende_sx.Count();
            int achsY = mvm.InputViewModel.Achsabstaende_sy.Count();
            switch (mvm.DuebelListe.Count())
            {
                // Three anchors on a 2×3 or 3×2 grid: four patterns are tried in order, each
                // requiring three holes at fixed column/row indices with a slot dimension of 1 and
                // equal spacings.
                case 3:
                    // The grid test accepts both orientations, while each pattern below fixes the
                    // indices it looks for.
                    if ((achsX == 2 & achsY == 3) || (achsX == 3 & achsY == 2))
                    {
                        foreach (Loch t in mvm.InputViewModel.SelectedAnkerGruppe.Loecher)
                        {
                            // The first pattern looks for holes at (0,2), (1,1) and (0,0) whose
                            // LangLoch.Breite equals 1.
                            if (t.AchsX == 0 && t.AchsY == 2 && t.LangLoch.Breite.Equals(1))
                            {
                                foreach (Loch t2 in mvm.InputViewModel.SelectedAnkerGruppe.Loecher)
                                {
                                    if (t2.AchsX == 1 && t2.AchsY == 1 && t2.LangLoch.Breite.Equals(1))
                                    {
                                        foreach (Loch y in mvm.InputViewModel.SelectedAnkerGruppe.Loecher)
                                        {
                                            if (y.AchsX == 0 && y.AchsY == 0 && y.LangLoch.Breite.Equals(1))
                                            {
                                                // The pattern matches only when both row spacings
                                                // are exactly equal.
                                                if (mvm.InputViewModel.Achsabstaende_sy[1].Equals(mvm.InputViewModel.Achsabstaende_sy[2]))
                                                {
                                                    iterationValue = 13503; break;
                                                }
                                            }
                                        }
                                        // A break leaves only the innermost loop, so each
                                        // enclosing loop checks iterationValue and breaks in turn.
                                        if (iterationValue > 0) { break; }
                                    }
                                }
                                if (iterationValue > 0) { break; }
                            }
                            if (iterationValue > 0) { break; }
                        }
                        // The second pattern runs only if the first failed. It uses holes at
                        // (2,0), (1,1) and (0,0) with Hoehe 1 and equal column spacings.
                        if (iterationValue == 0)
                        {
                            foreach (Loch t in mvm.InputViewModel.SelectedAnkerGruppe.Loecher)
                            {
                                if (t.AchsX == 2 && t.AchsY == 0 && t.LangLoch.Hoehe.Equals(1))
                                {
                                    foreach (Loch t2 in mvm.InputViewModel.SelectedAnkerGruppe.Loecher)
                                    {
                                        if (t2.AchsX == 1 && t2.AchsY == 1 && t2.LangLoch.Hoehe.Equals(1))
                                        {
                                            foreach (Loch y in mvm.InputViewModel.SelectedAnkerGruppe.Loecher)
                                            {
                                                if (y.AchsX == 0 && y.AchsY == 0 && y.LangLoch.Hoehe.Equals(1))
                                                {
                                                    if (mvm.InputViewModel.Achsabstaende_sx[1].Equals(mvm.InputViewModel.Achsabstaende_sx[2]))
                                                    {
                                                        iterationValue = 13504; break;
                                                    }
                                                }
                                            }
                                            if (iterationValue > 0) { break; }
                                        }
                                    }
                                    if (iterationValue > 0) { break; }
                                }
                                if (iterationValue > 0) { break; }
                            }
                        }
                        // The third pattern uses holes at (1,2), (1,0) and (0,1) with Hoehe 1 and
                        // equal row spacings.
                        if (iterationValue == 0)
                        {
                            foreach (Loch u22 in mvm.InputViewModel.SelectedAnkerGruppe.Loecher)
                            {
                                if (u22.AchsX == 1 && u22.AchsY == 2 && u22.LangLoch.Hoehe.Equals(1))
                                {
                                    foreach (Loch u23 in mvm.InputViewModel.SelectedAnkerGruppe.Loecher)
                                    {
                                        if (u23.AchsX == 1 && u23.AchsY == 0 && u23.LangLoch.Hoehe.Equals(1))
                                        {
                                            foreach (Loch u24 in mvm.InputViewModel.SelectedAnkerGruppe.Loecher)
                                            {
                                                if (u24.AchsX == 0 && u24.AchsY == 1 && u24.LangLoch.Hoehe.Equals(1))
                                                {
                                                    if (mvm.InputViewModel.Achsabstaende_sy[1].Equals(mvm.InputViewModel.Achsabstaende_sy[2]))
                                                    {
                                                        iterationValue = 13501; break;
                                                    }
                                                }
                                            }
                                            if (iterationValue > 0) { break; }
                                        }
                                    }
                                    if (iterationValue > 0) { break; }
                                }
                                if (iterationValue > 0) { break; }
                            }
                        }
                        // The fourth pattern uses holes at (1,0), (2,1) and (0,1) with Breite 1
                        // and equal column spacings.
                        if (iterationValue == 0)
                        {
                            foreach (Loch u32 in mvm.InputViewModel.SelectedAnkerGruppe.Loecher)
                            {
                                if (u32.AchsX == 2 && u32.AchsY == 1 && u32.LangLoch.Breite.Equals(1))
                                {
                                    foreach (Loch u33 in mvm.InputViewModel.SelectedAnkerGruppe.Loecher)
                                    {
                                        if (u33.AchsX == 1 && u33.AchsY == 0 && u33.LangLoch.Breite.Equals(1))
                                        {
                                            foreach (Loch u34 in mvm.InputViewModel.SelectedAnkerGruppe.Loecher)
                                            {
                                                if (u34.AchsX == 0 && u34.AchsY == 1 && u34.LangLoch.Breite.Equals(1))
                                                {
                                                    if (mvm.InputViewModel.Achsabstaende_sx[1].Equals(mvm.InputViewModel.Achsabstaende_sx[2]))
                                                    {
                                                        iterationValue = 13502; break;
                                                    }
                                                }
                                            }
                                            if (iterationValue > 0) { break; }
                                        }
                                    }
                                    if (iterationValue > 0) { break; }
                                }
                                if (iterationValue > 0) { break; }
                            }
                        }
                    }
                    break;
                // Four anchors: only the diamond on a 3×3 grid, with holes at (1,0), (0,1), (2,1)
                // and (1,2), is examined.
                case 4:
                    // Both spacing lists need three entries here, so index 2 exists for the
                    // spacing comparisons.
                    if (achsX == 3 && achsY == 3)
                    {
                        foreach (Loch u4 in mvm.InputViewModel.SelectedAnkerGruppe.Loecher)
                        {
                            if (u4.AchsX == 1 && u4.AchsY == 0)
                            {
                                foreach (Loch u in mvm.InputViewModel.SelectedAnkerGruppe.Loecher)
                                {
                                    if (u.AchsX == 0 && u.AchsY == 1)
                                    {
                                        foreach (Loch o in mvm.InputViewModel.SelectedAnkerGruppe.Loecher)
                                        {
                                            if (o.AchsX == 2 && o.AchsY == 1)
                                            {
                                                foreach (Loch s in mvm.InputViewModel.SelectedAnkerGruppe.Loecher)
                                                {
                                                    if (s.AchsX == 1 && s.AchsY == 2)
                                                    {
                                                        // The code depends on which of the four holes are
                                                        // round and which spacing pairs are equal. The
                                                        // branches are tried from all round to two slotted
                                                        // holes.
                                                        if (u4.LangLoch.Rund && u.LangLoch.Rund && o.LangLoch.Rund && s.LangLoch.Rund)
                                                        {
                                                            // All four round: equal row and column spacings give
                                                            // one code. Otherwise equal rows alone are tested,
                                                            // then equal columns alone.
                                                            if (mvm.InputViewModel.Achsabstaende_sy[1].Equals(mvm.InputViewModel.Achsabstaende_sy[2]))
                                                            {
                                                                //x
                                                                if (mvm.InputViewModel.Achsabstaende_sx[1].Equals(mvm.InputViewModel.Achsabstaende_sx[2]))
                                                                {
                                                                    //x+y
                                                                    iterationValue = 14301; break;
                                                                }
                                                                //x
                                                            }
                                                            if (mvm.InputViewModel.Achsabstaende_sy[1].Equals(mvm.InputViewModel.Achsabstaende_sy[2]))
                                                            {
                                                                iterationValue = 14302; break;
                                                                //y
                                                            }
                                                            if (mvm.InputViewModel.Achsabstaende_sx[1].Equals(mvm.InputViewModel.Achsabstaende_sx[2]))
                                                            {
                                                                iterationValue = 14303; break;
                                                                //y
                                                            }
                                                        }
                                                        else if (u.LangLoch.Rund && o.LangLoch.Rund && s.LangLoch.Rund)
                                                        {
                                                            // Three round holes with one slotted: each position
                                                            // of the slotted hole has its own code and requires
                                                            // one specific pair of equal spacings.
                                                            if (mvm.InputViewModel.Achsabstaende_sx[1].Equals(mvm.InputViewModel.Achsabstaende_sx[2]))
                                                            {
                                                                iterationValue = 14412; break;
                                                                //x

                                                            }
                                                        }
                                                        else if (u4.LangLoch.Rund && o.LangLoch.Rund && s.LangLoch.Rund)
                                                        {
                                                            if (mvm.InputViewModel.Achsabstaende_sy[1].Equals(mvm.InputViewModel.Achsabstaende_sy[2]))
                                                            {
                                                                iterationValue = 14411; break;
                                                                //y
                                                            }

                                                        }
                                                        else if (u.LangLoch.Rund && u4.LangLoch.Rund && s.LangLoch.Rund)
                                                        {
                                                            if (mvm.InputViewModel.Achsabstaende_sy[1].Equals(mvm.InputViewModel.Achsabstaende_sy[2]))
                                                            {
                                                                iterationValue = 14413; break;
                                                                //y
                                                            }

                                                        }
                                                        else if (u.LangLoch.Rund && o.LangLoch.Rund && u4.LangLoch.Rund)
                                                        {
                                                            if (mvm.InputViewModel.Achsabstaende_sx[1].Equals(mvm.InputViewModel.Achsabstaende_sx[2]))
                                                            {
                                                                iterationValue = 14414; break;
                                                                //x

                                                            }
                                                        }
                                                        else
                                                        {
                                                            // Two opposite slots of the same orientation with
                                                            // two round holes: the code depends on the slot
                                                            // direction and on which spacing pairs are equal.
                                                            if (u4.LangLoch.Breite > 1 && u.LangLoch.Rund && o.LangLoch.Rund && s.LangLoch.Breite > 1)
                                                            {
                                                                if (mvm.InputViewModel.Achsabstaende_sy[1].Equals(mvm.InputViewModel.Achsabstaende_sy[2]))
                                                                {
                                                                    //x
                                                                    if (mvm.InputViewModel.Achsabstaende_sx[1].Equals(mvm.InputViewModel.Achsabstaende_sx[2]))
                                                                    {
                                                                        //x+y
                                                                        iterationValue = 14521; break;
                                                                    }
                                                                    //x
                                                                }
                                                                if (mvm.InputViewModel.Achsabstaende_sy[1].Equals(mvm.InputViewModel.Achsabstaende_sy[2]))
                                                                {
                                                                    iterationValue = 14523; break;
                                                                    //y
                                                                }
                                                                if (mvm.InputViewModel.Achsabstaende_sx[1].Equals(mvm.InputViewModel.Achsabstaende_sx[2]))
                                                                {
                                                                    iterationValue = 14525; break;
                                                                    //y
                                                                }
                                                            }
                                                            else if (u4.LangLoch.Hoehe > 1 && u.LangLoch.Rund && o.LangLoch.Rund && s.LangLoch.Hoehe > 1)
                                                            {
                                                                // Both spacing pairs equal give the first code. The
                                                                // single-axis codes follow in the order written,
                                                                // columns tested before rows here.
                                                                if (mvm.InputViewModel.Achsabstaende_sy[1].Equals(mvm.InputViewModel.Achsabstaende_sy[2]))
                                                                {
                                                                    //x
                                                                    if (mvm.InputViewModel.Achsabstaende_sx[1].Equals(mvm.InputViewModel.Achsabstaende_sx[2]))
                                                                    {
                                                                        //x+y
                                                                        iterationValue = 14622; break;
                                                                    }
                                                                    //x
                                                                }
                                                                if (mvm.InputViewModel.Achsabstaende_sx[1].Equals(mvm.InputViewModel.Achsabstaende_sx[2]))
                                                                {
                                                                    iterationValue = 14624; break;
                                                                    //y
                                                                }
                                                                if (mvm.InputViewModel.Achsabstaende_sy[1].Equals(mvm.InputViewModel.Achsabstaende_sy[2]))
                                                                {
                                                                    iterationValue = 14626; break;
                                                                    //x
                                                                }
                                                            }
                                                            else if (u.LangLoch.Breite > 1 && u4.LangLoch.Rund && s.LangLoch.Rund && o.LangLoch.Breite > 1)
                                                            {
                                                                if (mvm.InputViewModel.Achsabstaende_sy[1].Equals(mvm.InputViewModel.Achsabstaende_sy[2]))
                                                                {
                                                                    //x
                                                                    if (mvm.InputViewModel.Achsabstaende_sx[1].Equals(mvm.InputViewModel.Achsabstaende_sx[2]))
                                                                    {
                                                                        //x+y
                                                                        iterationValue = 14621; break;
                                                                    }
                                                                    //x
                                                                }
                                                                if (mvm.InputViewModel.Achsabstaende_sy[1].Equals(mvm.InputViewModel.Achsabstaende_sy[2]))
                                                                {
                                                                    iterationValue = 14623; break;
                                                                    //y
                                                                }
                                                                if (mvm.InputViewModel.Achsabstaende_sx[1].Equals(mvm.InputViewModel.Achsabstaende_sx[2]))
                                                                {
                                                                    iterationValue = 14625; break;
                                                                    //y
                                                                }
                                                            }
                                                            else if (u.LangLoch.Hoehe > 1 && u4.LangLoch.Rund && s.LangLoch.Rund && o.LangLoch.Hoehe > 1)
                                                            {
                                                                if (mvm.InputViewModel.Achsabstaende_sy[1].Equals(mvm.InputViewModel.Achsabstaende_sy[2]))
                                                                {
                                                                    //x
                                                                    if (mvm.InputViewModel.Achsabstaende_sx[1].Equals(mvm.InputViewModel.Achsabstaende_sx[2]))
                                                                    {
                                                                        //x+y
                                                                        iterationValue = 14522; break;
                                                                    }
                                                                    //x
                                                                }
                                                                if (mvm.InputViewModel.Achsabstaende_sx[1].Equals(mvm.InputViewModel.Achsabstaende_sx[2]))
                                                                {
                                                                    iterationValue = 14524; break;
                                                                    //y
                                                                }
                                                                if (mvm.InputViewModel.Achsabstaende_sy[1].Equals(mvm.InputViewModel.Achsabstaende_sy[2]))
                                                                {
                                                                    iterationValue = 14526; break;
                                                                    //x
                                                                }
                                                            }
                                                        }
                                                    }
                                                    // Each nested loop leaves once a code has been
                                                    // found, so the first match stands.
                                                    if (iterationValue > 0) { break; }
                                                }
                                            }
                                            if (iterationValue > 0) { break; }
                                        }
                                    }
                                    if (iterationValue > 0) { break; }
                                }
                            }
                            if (iterationValue > 0) { break; }
                        }

                    }
                    break;
            }

            // 0 means that no ambiguous pattern was recognised.
            return iterationValue;
        }

        /// <summary>
        /// Erstellen einer Liste mit Punkten für die Ankerflächengeometrie bzw. den darstellbaren Achsabständen.
        /// </summary>
        /// <param name="circleDurchmesser"></param>
        /// <param name="sectorAnzahl"></param>
        /// <param name="winkel"></param>
        /// <returns></returns>
        private static List<Point2D> createAnchorCircle(double circleDurchmesser, double sectorAnzahl, double winkel) //X
        {
            // Points are placed at equal angles on a circle. With angle 0 the first point is (−r,
            // 0) and the next lies at the top, so the points run clockwise.
            List<Point2D> points = new List<Point2D>();

            double x;
            double y;
            // Half of the diameter gives the radius.
            double r = circleDurchmesser / 2;
            // Floating-point division: 8 sectors give 45°.
            double grad = 360 / sectorAnzahl;

            // sectorAnzahl is a double, so the loop runs for every integer index below it, which
            // is ceiling(sectorAnzahl) times.
            for (int i = 0; i < sectorAnzahl; i++)
            {
                // if side is 90° apart, then point will be point 0°
                y = r * Cos(grad * i * (PI / 180) - PI / 2 + winkel * (PI / 180));
                // Sine for X and cosine for Y, offset by −90° and turned by the user angle. For
                // example, r 100 with 4 sectors gives (−100, 0), (0, 100), (100, 0) and (0, −100).
                x = r * Sin(grad * i * (PI / 180) - PI / 2 + winkel * (PI / 180));
                points.Add(new Point2D(x, y));
            }
            return points;
        }

        /// <summary>
        /// erstellen einer Liste mit Punkten für die Ankerplattengeometrie.
        /// </summary>
        /// <param name="durchmesser"></param>
        /// <param name="sectorAnzahl"></param>
        /// <returns></returns>
        public static List<Point2D> createCircle(double durchmesser, double sectorAnzahl) //X
        {
            // Returns sectorAnzahl points on a circle centred at the origin, starting at the top
            // (0, r), with no closing point.
            List<Point2D> points = new List<Point2D>();

            double x;
            double y;
            // The negative step makes the points run counter-clockwise from the top. For example,
            // 3 sectors gives −120°.
            double deg = (-1) * 360 / sectorAnzahl;
            double r = durchmesser / 2;

            for (int i = 0; i < sectorAnzahl; i++)
            {
                // For radius 115.5 and 3 sectors the points are (0, 115.5), (−100.03, −57.75) and
                // (100.03, −57.75).
                y = r * Cos(deg * i * (PI / 180));
                x = r * Sin(deg * i * (PI / 180));
                points.Add(new Point2D(x, y));
            }
            return points;
        }

        /// <summary>
        /// Bestimmung nur einer Rotation mit Bezug zum Koordinatensystem. Muss um einen Gelenkpunkt rotiert werden, muss die Funktion rotateFigure mit Mittelpunkt aufgerufen werden.
        /// </summary>
        /// <param name="points"></param>
        /// <param name="phi"></param>
        /// <returns></returns>
        private static List<Point2D> rotateFigure(List<Point2D> points, double phi) //X
        {
            // Rotates counter-clockwise about the origin by phi degrees and returns new points,
            // leaving the input list unchanged.
            List<Point2D> pointsOut = new List<Point2D>();
            double x;
            double y;

            for (int i = 0; i < points.Count; i++)
            {
                // Standard rotation: x' = x·cos φ − y·sin φ. For example, (0, 115.5) turned by 90°
                // gives (−115.5, 0).
                double val = points[i].X * Cos(phi * (PI / 180)) - points[i].Y * Sin(phi * (PI / 180));
                // Rounded to 4 decimals, which also removes residues such as 7e-15 from the cosine
                // of 90°.
                x = Round(val, 4);
                val = points[i].X * Sin(phi * (PI / 180)) + points[i].Y * Cos(phi * (PI / 180));
                y = Round(val, 4);
                pointsOut.Add(new Point2D(x, y));
            }
            return pointsOut;
        }

        /// <summary>
        /// Bestimmung einer Rotation mit Bezug zum Koordinatensystem sowie zu einem zu wählenden Achsenpunkt.
        /// </summary>
        /// <param name="points"></param>
        /// <param name="phi"></param>
        /// <param name="center"></param>
        /// <returns></returns>
        private static List<Point2D> rotateFigure(List<Point2D> points, double phi, Point2D center) //X
        {
            // Rotates about an arbitrary centre by shifting to the centre, rotating and shifting
            // back. The coordinates are not rounded.
            List<Point2D> pointsOut = new List<Point2D>();
            double x;
            double y;

            for (int i = 0; i < points.Count; i++)
            {
                Point2D temP = points[i];
                // The centre is subtracted before the rotation and added back after it.
                double val = (temP.X - center.X) * Cos(phi * (PI / 180)) - (temP.Y - center.Y) * Sin(phi * (PI / 180)) + center.X;
                x = val;
                val = (temP.X - center.X) * Sin(phi * (PI / 180)) + (temP.Y - center.Y) * Cos(phi * (PI / 180)) + center.Y;
                y = val;
                pointsOut.Add(new Point2D(x, y));
            }
            return pointsOut;
        }

        /// <summary>
        /// Rotation und Translation für das Profil.
        /// </summary>
        /// <param name="points"></param>
        /// <param name="phi"></param>
        /// <param name="center"></param>
        /// <param name="dex"></param>
        /// <param name="dey"></param>
        /// <returns></returns>
        private static List<Point2D> modifyFigure(List<Point2D> points, double phi, Point2D center, double dex, double dey) //X
        {
            // Rotates about the centre, rounds to 4 decimals and then translates by dex and dey,
            // so the offsets are added after rounding and stay exact.
            List<Point2D> pointsOut = new List<Point2D>();
            double x;
            double y;

            for (int i = 0; i < points.Count; i++)
            {
                Point2D temP = points[i];
                double val = (temP.X - center.X) * Cos(phi * (PI / 180)) - (temP.Y - center.Y) * Sin(phi * (PI / 180)) + center.X;
                // The same rotation formula as rotateFigure with a centre.
                x = Round(val, 4);
                val = (temP.X - center.X) * Sin(phi * (PI / 180)) + (temP.Y - center.Y) * Cos(phi * (PI / 180)) + center.Y;
                y = Round(val, 4);
                // The translation is applied to the rounded coordinates of every point.
                pointsOut.Add(new Point2D(x + dex, y + dey));
            }
            return pointsOut;
        }

        /// <summary>
        /// Rotates a single WPF point about a centre by the given angle in degrees.
        /// </summary>
        private static System.Windows.Point RotatePoint(System.Windows.Point pointToRotate, System.Windows.Point centerPoint, double angleInDegrees)
        {
            // Degrees are converted to radians once, and both trigonometric values are reused for
            // X and Y.
            double angleInRadians = angleInDegrees * (Math.PI / 180);
            double cosTheta = Math.Cos(angleInRadians);
            double sinTheta = Math.Sin(angleInRadians);
            // Both coordinates are cast to int, which truncates toward zero: 2.7 becomes 2 and
            // −2.7 becomes −2.
            return new System.Windows.Point
            {
                X =
                    (int)(
                        (cosTheta * (pointToRotate.X - centerPoint.X) -
                        sinTheta * (pointToRotate.Y - centerPoint.Y) + centerPoint.X)),
                Y =
                    (int)
                    (sinTheta * (pointToRotate.X - centerPoint.X) +
                    cosTheta * (pointToRotate.Y - centerPoint.Y) + centerPoint.Y)
            };
        }
         
        /// <summary>
        /// Konservative Vergleichsfunktion.
        /// </summary>
        /// <param name="d1"></param>
        /// <param name="d2"></param>
        /// <returns></returns>
        private static bool dEquals(double d1, double d2)
        {
            // Near zero, values within 1e-36 count as equal. For larger numbers adding 1e-36
            // leaves a double unchanged, so the test becomes exact equality. NaN is never equal to
            // anything.
            if (d1 <= d2 + 1e-36 && d1 >= d2 - 1e-36)
            {
                return true;
            }
            return false;
        }
    }
}
