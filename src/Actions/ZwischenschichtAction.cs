/*
 * Computes the outline of an intermediate layer under the selected anchor plate by limiting the
 * plate's corners to the concrete edge rectangle, then sets A3_wert on the main view model from
 * the chosen stand-off mounting. Execute first stores the result of berechneLayerEckpunkte on the
 * selected plate and then picks A3_wert. The view models are held in static fields, so all
 * instances share them. For most plate ids the outline is built by clipping polygon edges against
 * the rectangle, using ContainsPoint2D for point-in-polygon tests and findeX/findeY for
 * intersections with the rectangle's sides.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AnchorDesign.Backend;

namespace AnchorDesign.Actions
{
    /// <summary>
    /// Implementation der Berechnungen zu zusätlichen Platten oder Zwischenschichten
    /// </summary>
    public class ZwischenschichtAction : System.Windows.Input.ICommand
    {
        /// <summary>
        /// Statische Instanz des Hauptfenster ViewModels
        /// </summary>
        private static View.ViewModels.MainViewModel mvm;
        /// <summary>
        /// Statische Instanz des Eingabe ViewModels
        /// </summary>
        private static View.ViewModels.InputViewModel ivm;
        /// <summary>
        /// Event welches auf Freigabe zur Benutzung des zugehörigen Buttons feuert
        /// </summary>
        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// Methode um auszuführen ob unterliegender Button ausführbar ist
        /// </summary>
        /// <param name="parameter">Sonderparameter aus XAML</param>
        /// <returns>Button ausführbar(immer true)</returns>
        public bool CanExecute(object parameter)
        {
            return true;
        }


        /// <summary>
        /// Construktor, speichert statische Instanzen der NAchschlagsystem unabhängigen ViewModels
        /// </summary>
        public ZwischenschichtAction()
        {
            // If the main view model does not exist yet, the static fields keep whatever an
            // earlier instance stored, or stay null, and Execute then dereferences ivm anyway.
            if (MainWindow.mainViewModel == null)
            {
                return;
            }

            // These are static, so the most recently constructed instance sets the view models for
            // every instance.
            mvm = MainWindow.mainViewModel;
            ivm = MainWindow.mainViewModel.InputViewModel;
        }

        /// <summary>
        /// Methode die beim aktivieren des zugehrödingen
        /// Buttons aufgerufen wird
        /// </summary>
        /// <param name="parameter">Sonderparameter aus XAML</param>
        public void Execute(object parameter)
        {
            // The layer corners are recalculated on every run and replace the plate's previous
            // list before A3_wert is chosen.
            ivm.SelectedAnkerPlatte.LayerEckpunkte = berechneLayerEckpunkte();

            switch (ivm.AbstandsmontageSelectedItem.ID)
            {
                case 1: //Normale abstandsmontage

                    // Example: with Av_MGewinde 16 and AbstandEText 10, 10 > 8 gives A3_wert 1.
                    // With AbstandEText 6 and MoertelFestigkeit 30, neither condition holds, so
                    // A3_wert is 0.
                    if (ivm.AbstandEText > mvm.SelectedAnchor.Av_MGewinde / 2 ||
                        mvm.MoertelFestigkeit < 30)
                    {
                        mvm.A3_wert = 1;
                        break;
                    }

                    mvm.A3_wert = 0;
                    break;

                case 3: //abstandsmontage bis 0

                    mvm.A3_wert = 0;
                    break;

                // Any mounting ID other than 1 or 3 gives A3_wert 1.
                default:
                    mvm.A3_wert = 1;
                    break;
            }
        }


        /// <summary>
        /// Diese Methode wan auf dem aktuell ausgewählten Objekt der Layer- Eckpunkte berechnet
        /// </summary>
        /// <returns>Liste von Layer- Eckpunkte XPos YPos</returns>
        private List<Point2D> berechneLayerEckpunkte()
        {
            mvm = MainWindow.mainViewModel;
            double lXpos = 0;
            double lYpos = 0;
            var tmpListLayerEckpunkte =
                new List<Point2D>(); //mvm aktualisieren                                                           
            // A plate with no corners yields an empty list, which also skips the centroid sort
            // further down.
            if (ivm.SelectedAnkerPlatte.PlattenEckpunkte.Count < 1)
            {
                return tmpListLayerEckpunkte;
            }
            switch (ivm.SelectedAnkerPlatte.Id)
            {
                // For these ids each corner is clamped into x from -BetonrandXneg to BetonrandXpos
                // and y from -BetonrandYpos to BetonrandYneg, keeping count and order. Example:
                // with BetonrandXneg 100 and BetonrandYneg 30, the corner (-150, 40) becomes
                // (-100, 30).
                case 10000:
                case 20000:
                case 60000:
                    foreach (Point2D eckpunkt in ivm.SelectedAnkerPlatte.PlattenEckpunkte)
                    {
                        if (eckpunkt.X < 0)
                        {
                            lXpos = Math.Max(eckpunkt.X, -1 * mvm.BetonrandXneg);
                        }
                        else
                        {
                            lXpos = Math.Min(eckpunkt.X, mvm.BetonrandXpos);
                        }

                        if (eckpunkt.Y < 0)
                        {
                            lYpos = Math.Max(eckpunkt.Y, -1 * mvm.BetonrandYpos);
                        }
                        else
                        {
                            lYpos = Math.Min(eckpunkt.Y, mvm.BetonrandYneg);
                        }

                        tmpListLayerEckpunkte.Add(new Point2D(lXpos, lYpos));
                    }
                    break;
                default:
                    // This is a closed rectangle: the first corner is repeated at the end, so the
                    // consecutive pairs that ContainsPoint2D walks include the closing side.
                    List<Point2D> limitPoints = new List<Point2D>();
                    limitPoints.Add(new Point2D(-1 * mvm.BetonrandXneg, -1 * mvm.BetonrandYpos));
                    limitPoints.Add(new Point2D(mvm.BetonrandXpos, -1 * mvm.BetonrandYpos));
                    limitPoints.Add(new Point2D(mvm.BetonrandXpos, mvm.BetonrandYneg));
                    limitPoints.Add(new Point2D(-1 * mvm.BetonrandXneg, mvm.BetonrandYneg));
                    limitPoints.Add(new Point2D(-1 * mvm.BetonrandXneg, -1 * mvm.BetonrandYpos));
                    // Only edges between consecutive list entries are processed, so the closing
                    // edge of the plate is handled only if its list repeats the first corner at
                    // the end.
                    for (int i = 0; i < ivm.SelectedAnkerPlatte.PlattenEckpunkte.Count - 1; i++)
                    {
                        int ip = i + 1;
                        // noSchnitt stays true only when both ends of the edge lie in or on the
                        // rectangle. In that case only the end point is added, because the start
                        // point was already added as the end of the previous edge.
                        bool noSchnitt = true;
                        //// prüfen ob punkt auf einer kante liegt bzw gleichzeitig
                        if (this.ContainsPoint2D(
                             new Point2D(ivm.SelectedAnkerPlatte.PlattenEckpunkte[i].X,
                                 ivm.SelectedAnkerPlatte.PlattenEckpunkte[i].Y),
                             limitPoints) == false)
                        {
                            noSchnitt = false;
                        }

                        if (this.ContainsPoint2D(new Point2D(ivm.SelectedAnkerPlatte.PlattenEckpunkte[i + 1].X,
                                     ivm.SelectedAnkerPlatte.PlattenEckpunkte[i + 1].Y),
                                 limitPoints) == true)
                        {
                            tmpListLayerEckpunkte.Add(new Point2D(
                                ivm.SelectedAnkerPlatte.PlattenEckpunkte[i + 1].X,
                                ivm.SelectedAnkerPlatte.PlattenEckpunkte[i + 1].Y));
                        }
                        else { noSchnitt = false; }

                        if (noSchnitt == false)
                        {
                            // findeX and findeY work on the infinite line through the two corners,
                            // and they return NaN for a line parallel to that side. A hit is
                            // therefore kept only if it lies within both the rectangle and the
                            // plate outline.
                            var xForyNeg = findeX(ivm.SelectedAnkerPlatte.PlattenEckpunkte[i],
                                ivm.SelectedAnkerPlatte.PlattenEckpunkte[ip],
                                -1 * mvm.BetonrandYpos);
                            if (!double.IsNaN(xForyNeg) &&
                                this.ContainsPoint2D(new Point2D(xForyNeg, -1 * mvm.BetonrandYpos), limitPoints) == true && this.ContainsPoint2D(new Point2D(xForyNeg, -1 * mvm.BetonrandYpos), ivm.SelectedAnkerPlatte.PlattenEckpunkte) == true)
                            {
                                tmpListLayerEckpunkte.Add(new Point2D(xForyNeg, -1 * mvm.BetonrandYpos));
                            }

                            var xForyPos = findeX(ivm.SelectedAnkerPlatte.PlattenEckpunkte[i],
                                ivm.SelectedAnkerPlatte.PlattenEckpunkte[ip],
                                mvm.BetonrandYneg);
                            if (!double.IsNaN(xForyPos) &&
                                this.ContainsPoint2D(new Point2D(xForyPos, mvm.BetonrandYneg), limitPoints) == true && this.ContainsPoint2D(new Point2D(xForyPos, mvm.BetonrandYneg), ivm.SelectedAnkerPlatte.PlattenEckpunkte) == true)
                            {
                                tmpListLayerEckpunkte.Add(new Point2D(xForyPos, mvm.BetonrandYneg));
                            }

                            var yForxNeg = findeY(ivm.SelectedAnkerPlatte.PlattenEckpunkte[i],
                                ivm.SelectedAnkerPlatte.PlattenEckpunkte[ip],
                               -1 * mvm.BetonrandXneg);
                            if (!double.IsNaN(yForxNeg) &&
                                this.ContainsPoint2D(new Point2D(-1 * mvm.BetonrandXneg, yForxNeg), limitPoints) == true && this.ContainsPoint2D(new Point2D(-1 * mvm.BetonrandXneg, yForxNeg), ivm.SelectedAnkerPlatte.PlattenEckpunkte) == true)
                            {
                                tmpListLayerEckpunkte.Add(new Point2D(-1 * mvm.BetonrandXneg, yForxNeg));
                            }

                            var yForxPos = findeY(ivm.SelectedAnkerPlatte.PlattenEckpunkte[i],
                                ivm.SelectedAnkerPlatte.PlattenEckpunkte[ip],
                                mvm.BetonrandXpos);
                            if (!double.IsNaN(yForxPos) &&
                                this.ContainsPoint2D(new Point2D(mvm.BetonrandXpos, yForxPos), limitPoints) == true && this.ContainsPoint2D(new Point2D(mvm.BetonrandXpos, yForxPos), ivm.SelectedAnkerPlatte.PlattenEckpunkte) == true)
                            {
                                tmpListLayerEckpunkte.Add(new Point2D(mvm.BetonrandXpos, yForxPos));
                            }
                        }
                    }

                    // Rectangle corners covered by the plate are added as well. The repeated
                    // corner of limitPoints is added twice when covered, which also shifts the
                    // centroid used below.
                    foreach (Point2D limitPoint in limitPoints)
                    {
                        if(this.ContainsPoint2D(limitPoint, ivm.SelectedAnkerPlatte.PlattenEckpunkte) == true)
                        {
                            tmpListLayerEckpunkte.Add(limitPoint);
                        }
                    }

                    if (MainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.Id == 60000)
                    {
                        return tmpListLayerEckpunkte;
                    }

                    // The centroid is the plain average of the collected points. Average throws
                    // InvalidOperationException if no point was collected.
                    Point2D avgPoint = new Point2D(tmpListLayerEckpunkte.Average(t=>t.X), tmpListLayerEckpunkte.Average(t => t.Y));
                    // The key is Atan2(dx, dy), an angle measured from +Y toward +X, sorted
                    // descending. Example around the centroid (0, 0): (0,-1) gets π, (1,0) gets
                    // π/2, (0,1) gets 0 and (-1,0) gets -π/2, which orders the points
                    // counterclockwise. The resulting outline is not closed.
                    tmpListLayerEckpunkte =  tmpListLayerEckpunkte.OrderByDescending(x => Math.Atan2( (x.X - avgPoint.X),(x.Y- avgPoint.Y))).ToList() ;

                    break;
            }
            return tmpListLayerEckpunkte;
        }

        public bool ContainsPoint2D(Point2D Point2D, List<Point2D> points)
        {
            // The product is 0 once the point lies on any edge. Otherwise each edge crossing a ray
            // toward +X contributes -1, so a starting value of -1 becomes positive after an odd
            // number of crossings.
            int counter = -1; // -1 da zuerst *1 gerechnet wird.

            List<Point2D> cyclePoints = new List<Point2D>();
            cyclePoints.AddRange(points);

            // Only consecutive pairs are tested; a closing edge exists only if the list repeats
            // its first point.
            for (int i = 0; i < cyclePoints.Count - 1; i++)
            {
                counter *= this.ContainsPoint2DInternal(Point2D, cyclePoints[i], cyclePoints[i + 1]);
            }
            // True means either on the boundary (0) or inside (an odd number of crossings).
            // Example: for the square (0,0),(2,0),(2,2),(0,2),(0,0) and the point (1,1), the
            // factors are 1, -1, 1, 1, giving 1, so the result is true.
            if (counter >= 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        private int ContainsPoint2DInternal(Point2D A, Point2D B, Point2D C)
        {
            // A horizontal edge at A's height returns 0 when A lies between its ends, and 1
            // otherwise.
            if (dEquals(A.Y, B.Y) && dEquals(A.Y, C.Y))
            {
                if ((B.X <= A.X && A.X <= C.X) ||
                    (C.X <= A.X && A.X <= B.X))
                {
                    return 0;
                }
                else
                {
                    return 1;
                }
            }
            // After the swap, B is the lower end, which the half-open span test and the sign of
            // Delta rely on.
            if (B.Y > C.Y)
            {
                Point2D hp = B;
                B = C;
                C = hp;
            }

            if (dEquals(A.Y, B.Y) && dEquals(A.X, B.X))
            {
                return 0;
            }

            // An edge counts only if A.Y lies in (B.Y, C.Y]. This keeps a shared vertex from being
            // counted by both adjacent edges.
            if (A.Y <= B.Y || A.Y > C.Y)
            {
                return 1;
            }
            else
            {
                // This is the cross product of B-A and C-A. Example: for A (0,0), B (1,-1) and C
                // (1,1), Delta is 2, so the edge lies to A's right and counts as a crossing (-1).
                double Delta = (B.X - A.X) * (C.Y - A.Y) - (B.Y - A.Y) * (C.X - A.X);
                if (dEquals(Delta, 0))
                {
                    return 0;
                }
                else if (Delta > 0)
                {
                    return -1;
                }
                else if (Delta < 0)
                {
                    return 1;
                }
                else { return 0; }
            }
        }
        /// <summary>
        /// Y in Abh. vom X
        /// </summary>
        /// <param name="P1">Erster Punkt</param>
        /// <param name="P2">Zweiter Punkt</param>
        /// <param name="AbstX">Abstand des zweiten Punktes auf der X-Achse darüber soll auf der Y-Achse berechnet werden.</param>
        /// <returns></returns>
        private static double findeY(Point2D P1, Point2D P2, double AbstX)
        {
            // Returns y on the line through P1 and P2 at x = AbstX, or NaN for a vertical line.
            // Example: P1 (0,0), P2 (4,2) and AbstX 2 give 1.
            if (dEquals((P2.X - P1.X), 0))
            {
                return double.NaN;
            }
            else
            {
                return ((P2.Y - P1.Y) / (P2.X - P1.X) * (AbstX - P1.X) + P1.Y);
            }
        }
        /// <summary>
        /// X in Abh. vom Y
        /// </summary>
        /// <param name="P1">Erster Punkt</param>
        /// <param name="P2">Zweiter Punkt</param>
        /// <param name="AbstY">Abstand des zweiten Punktes auf der Y-Achse darüber soll auf der X-Achse berechnet werden.</param>
        /// <returns></returns>
        private static double findeX(Point2D P1, Point2D P2, double AbstY)
        {
            // Returns x on the line through P1 and P2 at y = AbstY, or NaN for a horizontal line.
            // Example: P1 (0,0), P2 (4,2) and AbstY 1 give 2.
            if (dEquals((P2.Y - P1.Y), 0))
            {
                return double.NaN;
            }
            else
            {
                return ((P2.X - P1.X) / (P2.Y - P1.Y) * (AbstY - P1.Y) + P1.X);
            }
        }

        private static bool dEquals(double d1, double d2)
        {
            // The tolerance is absolute and inclusive, so it suits small coordinates equally at
            // any magnitude only in absolute terms.
            var epsilon = 1e-11;
            if (d1 <= d2 + epsilon && d1 >= d2 - epsilon)
            {
                return true;
            }
            else { return false; }
        }
    }
}
