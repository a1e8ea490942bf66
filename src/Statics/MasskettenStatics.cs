/*
 * Builds the dimension chains, each a start point, an end point and a text key, that are drawn for
 * the dowel layout, plate outline, concrete edges and member thickness. getPointsMK reads all its
 * input from the shared MainWindow.mainViewModel and its InputViewModel. It first collects sorted
 * coordinate lists for dowels, plate extents, edge distances and heights, then chooses segments
 * from the flag combination passed in. Two independent if-chains run in turn: the first handles
 * the abt chains and the dub-without-ug spacing chains, and the second handles the ug chains and
 * the rund and ring cases, so one call can return entries from both. Each Point3D stores plan X
 * first, a height value second and plan Z third.
 */
using AnchorDesign.Backend;
using AnchorDesign.View;
using AnchorDesign.View.ViewModels;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Media.Media3D;

namespace AnchorDesign.Statics
{
    /// <summary>
    /// Holds only static helpers; being abstract, it cannot be instantiated.
    /// </summary>
    public abstract class MasskettenStatics
    {
        /// <summary>
        /// Returns a new collection on each call. Besides reading the view models, it writes
        /// Masstab_sichtbar when the thickness exceeds 720.
        /// </summary>
        public static ObservableCollection<MasskettenData> getPointsMK(bool ug, bool abt, bool dub, bool xDir, bool yDir, bool zDir, bool rund = false, bool ring = false)
        {
            MainViewModel mainViewModel = MainWindow.mainViewModel;
            InputViewModel inputViewModel = MainWindow.mainViewModel.InputViewModel;

            // _checkC_Left becomes true if either the left or the right edge checkbox is set, and
            // _checkC_Up if either the top or the bottom one is; they gate the ug edge chains in
            // the second chain.
            bool _checkC_Left = false;
            bool _checkC_Up = false;

            // dx and dy hold plate extents along plan X and plan Z, cx and cz the concrete edges,
            // dimension the plate bottom and top heights, and dickeh the member surface and
            // underside heights.
            List<double> dx = new List<double>();
            List<double> dy = new List<double>();
            List<double> cx = new List<double>();
            List<double> cz = new List<double>();
            List<double> duebelX = new List<double>();
            List<double> duebelZ = new List<double>();
            List<double> dimension = new List<double>();
            List<double> dickeh = new List<double>();
            ObservableCollection<MasskettenData> masskettenDuebel = new ObservableCollection<Backend.MasskettenData>();

            // Collects each distinct dowel X once; because the source is sorted by X, duebelX ends
            // up ascending, e.g. dowels at X = 50, -50, 50 give [-50, 50].
            foreach (var group in mainViewModel.DuebelListe.OrderBy(s => s.MyPosition.X).ThenBy(s => s.MyPosition.Z))
                if (!duebelX.Contains(group.MyPosition.X))
                    duebelX.Add(group.MyPosition.X);

            // Same as above for Z, giving the ascending distinct dowel rows in duebelZ.
            foreach (var group in mainViewModel.DuebelListe.OrderBy(s => s.MyPosition.Z))
                if (!duebelZ.Contains(group.MyPosition.Z))
                    duebelZ.Add(group.MyPosition.Z);

            // Rows of dowels sharing one Z, in ascending Z, so groupedDuebelZ.Last() is the row
            // with the largest Z and its first element carries that Z.
            var groupedDuebelZ = mainViewModel.DuebelListe
                .OrderBy(s => s.MyPosition.Z)
                .ThenByDescending(s => s.MyPosition.X)
                    .GroupBy(newItem => newItem.MyPosition.Z)
                    .OrderBy(newGroup => newGroup.Key);

            // Columns of dowels sharing one X, in ascending X, matching the order of duebelX, so
            // index i here is the same column as duebelX[i].
            var groupedDuebelZX = mainViewModel.DuebelListe
                .OrderBy(s => s.MyPosition.X)
                .ThenByDescending(s => s.MyPosition.Z)
                    .GroupBy(newItem => newItem.MyPosition.X)
                    .OrderBy(newGroup => newGroup.Key);

            double rndLeft = mainViewModel.BetonrandXneg;
            double rndDown = mainViewModel.BetonrandYneg;

            if (inputViewModel.RandLinksChecked)
            {
                _checkC_Left = true;
            }
            // Edge positions are added whatever the checkboxes say: cx is [-left distance, right
            // distance] and cz is [-top distance, bottom distance].
            cx.Add(-1 * rndLeft);
            if (inputViewModel.RandRechtsChecked)
            {
                _checkC_Left = true;
            }
            cx.Add(mainViewModel.BetonrandXpos);
            if (inputViewModel.RandObenChecked)
            {
                _checkC_Up = true;
            }
            cz.Add(-1 * mainViewModel.BetonrandYpos);
            if (inputViewModel.RandUntenChecked)
            {
                _checkC_Up = true;
            }
            cz.Add(rndDown);
            // dickeh is [0, -thickness]; thicknesses above 720 are stored as -720 and
            // Masstab_sichtbar is set to Visible.
            dickeh.Add(0);
            if (inputViewModel.DickehText <= 720)
            {
                dickeh.Add(-1 * inputViewModel.DickehText);
            }
            else
            {
                dickeh.Add(-720);
                MainWindow.mainViewModel.Masstab_sichtbar = Visibility.Visible;
            }

            // Plate Id 30000 leaves dx, dy and dimension empty; later branches either check Count
            // or exclude that Id before indexing them.
            if (inputViewModel.SelectedAnkerPlatte.Id != 30000)
            {
                // dimension holds heights from 0: with AbstandEText 20 and DimtText 15 it is [0,
                // 20, 35].
                dimension.Add(0);
                dimension.Add(inputViewModel.AbstandEText);
                dimension.Add(inputViewModel.AbstandEText + inputViewModel.DimtText);
                switch (inputViewModel.SelectedAnkerPlatte.Id)
                {
                    case 20000:
                        // Id 20000 takes DimxText for both directions.
                        dx.Add(-1 * inputViewModel.DimxText / 2);
                        dx.Add(inputViewModel.DimxText / 2);
                        dy.Add(-1 * inputViewModel.DimxText / 2);
                        dy.Add(inputViewModel.DimxText / 2);
                        break;
                    case 40000:
                    case 41000:
                    case 42000:
                    case 43000:
                        // Corner-point plates feed every corner's X into dx and Y into dy, so
                        // after sorting, index 0 and the last index are the extremes.
                        List<Point2D> points = new List<Point2D>();
                        points = inputViewModel.SelectedAnkerPlatte.PlattenEckpunkte;
                        for (int i = 0; i < points.Count; i++)
                            dx.Add(points[i].X);
                        for (int i = 0; i < points.Count; i++)
                            dy.Add(points[i].Y);
                        break;
                    // Id 60000 adds four dy values from both dimensions; with DimxText 300 and
                    // DimyText 200, dy sorts to [-150, -100, 100, 150].
                    case 60000:
                        dx.Add(-1 * inputViewModel.DimxText / 2);
                        dx.Add(inputViewModel.DimxText / 2);
                        dy.Add(-1 * inputViewModel.DimxText / 2);
                        dy.Add(-1 * inputViewModel.DimyText / 2);
                        dy.Add(inputViewModel.DimyText / 2);
                        dy.Add(inputViewModel.DimxText / 2);
                        break;
                    default:
                        dx.Add(-1 * inputViewModel.DimxText / 2);
                        dx.Add(inputViewModel.DimxText / 2);
                        dy.Add(-1 * inputViewModel.DimyText / 2);
                        dy.Add(inputViewModel.DimyText / 2);
                        break;
                }
            }
            // Sorting makes index 0 the minimum and the last index the maximum, which every edge
            // comparison below relies on.
            dx.Sort();
            dy.Sort();

            // Distinct drops a repeated height: with AbstandEText 0, [0, 0, 15] becomes [0, 15],
            // which is why the zDir branch checks Count > 2.
            dimension = dimension.Distinct().ToList();

            if (abt && xDir)
            {
                if (inputViewModel.SelectedAnkerPlatte.Id != 30000)
                {
                    double y;
                    double z;
                    // Puts the chain at the outermost of the bottom edge, the largest dowel row Z
                    // and the plate's largest Y, at plate-top height.
                    y = Math.Max(cz.Last(), Math.Max(groupedDuebelZ.Last().ElementAt(0).MyPosition.Z, dy.Last()));
                    z = dimension.Last();
                    // With dub the chain gives the two overhangs from the plate edges to the outer
                    // dowel columns; without it a single DimxText segment spans dx[0] to the last
                    // dx.
                    if (dub)
                    {
                        // When the plate's left edge lies left of the first dowel column, the
                        // segment runs from edge to dowel; otherwise the ends are swapped and the
                        // line moves 40 further along Z. For example, dx[0] = -100 and duebelX[0]
                        // = -60 give -100→-60.
                        if (dx[0] < duebelX[0])
                            masskettenDuebel.Add(new MasskettenData(new Point3D(dx[0], z, y), new Point3D(duebelX[0], z, y), "Rand_lxNegText"));
                        else
                            masskettenDuebel.Add(new MasskettenData(new Point3D(duebelX[0], z, y + 40), new Point3D(dx[0], z, y + 40), "Rand_lxNegText"));
                        if (duebelX[duebelX.Count - 1] < dx[dx.Count - 1])
                            masskettenDuebel.Add(new MasskettenData(new Point3D(duebelX[duebelX.Count - 1], z, y), new Point3D(dx[dx.Count - 1], z, y), "Rand_lxPosText"));
                        else
                            masskettenDuebel.Add(new MasskettenData(new Point3D(dx[dx.Count - 1], z, y + 40), new Point3D(duebelX[duebelX.Count - 1], z, y + 40), "Rand_lxPosText"));
                    }
                    else
                        masskettenDuebel.Add(new MasskettenData(new Point3D(dx[0], z, y), new Point3D(dx[dx.Count - 1], z, y), "DimxText"));
                }
            }
            else if (abt && yDir)
            {
                if (inputViewModel.SelectedAnkerPlatte.Id != 30000)
                {
                    double x;
                    double z;
                    // Mirrors the X case: the chain sits at the largest of the right edge, the
                    // rightmost dowel column X and the plate's largest X.
                    x = Math.Max(cx.Last(), Math.Max(groupedDuebelZX.Last().ElementAt(0).MyPosition.X, dx.Last()));
                    z = dimension.Last();
                    // With dub, plate edge to first dowel row and last dowel row to plate edge,
                    // swapped and shifted 40 when reversed; without dub, one segment over all of
                    // dy, labelled DimxText for Id 60000 and DimyText otherwise.
                    if (dub)
                    {
                        if (dy[0] < duebelZ[0])
                            masskettenDuebel.Add(new MasskettenData(new Point3D(x, z, dy[0]), new Point3D(x, z, duebelZ[0]), "Rand_lyPosText"));
                        else
                            masskettenDuebel.Add(new MasskettenData(new Point3D(x + 40, z, duebelZ[0]), new Point3D(x + 40, z, dy[0]), "Rand_lyPosText"));
                        if (duebelZ[duebelZ.Count - 1] < dy[dy.Count - 1])
                            masskettenDuebel.Add(new MasskettenData(new Point3D(x, z, duebelZ[duebelZ.Count - 1]), new Point3D(x, z, dy[dy.Count - 1]), "Rand_lyNegText"));
                        else
                            masskettenDuebel.Add(new MasskettenData(new Point3D(x + 40, z, dy[dy.Count - 1]), new Point3D(x + 40, z, duebelZ[duebelZ.Count - 1]), "Rand_lyNegText"));
                    }
                    else
                        if (inputViewModel.SelectedAnkerPlatte.Id == 60000)
                        masskettenDuebel.Add(new MasskettenData(new Point3D(x, z, dy[0]), new Point3D(x, z, dy[dy.Count - 1]), "DimxText"));
                    else
                        masskettenDuebel.Add(new MasskettenData(new Point3D(x, z, dy[0]), new Point3D(x, z, dy[dy.Count - 1]), "DimyText"));
                }
            }
            else if (abt && inputViewModel.SelectedAnkerPlatte.Id != 30000 && zDir)
            {
                // Segments run along the height axis at the outer corner, which takes the largest
                // X and Z of edges, dowels and plate.
                double x;
                double y;
                x = Math.Max(cx.Last(), Math.Max(groupedDuebelZX.Last().ElementAt(0).MyPosition.X, dx.Last()));
                y = Math.Max(cz.Last(), Math.Max(groupedDuebelZ.Last().ElementAt(0).MyPosition.Z, dy.Last()));
                // For example, [0, 20, 35] gives AbstandEText 0→20 and DimtText 20→35, while [0,
                // 15] gives only DimtText 0→15.
                if (dimension.Count > 2)
                {
                    masskettenDuebel.Add(new MasskettenData(new Point3D(x, dimension[0], y), new Point3D(x, dimension[1], y), "AbstandEText"));
                    masskettenDuebel.Add(new MasskettenData(new Point3D(x, dimension[1], y), new Point3D(x, dimension[2], y), "DimtText"));
                }
                else
                    masskettenDuebel.Add(new MasskettenData(new Point3D(x, dimension[0], y), new Point3D(x, dimension[1], y), "DimtText"));
            }
            else if ((dub && !ug) && xDir)
            {
                // dy and dimension are empty for plate Id 30000, so the fallbacks leave the plate
                // out of the maximum and take height dickeh[0], which is 0.
                double y = 0;
                if (dy.Count > 0)
                    y = Math.Max(cz.Last(), Math.Max(groupedDuebelZ.Last().ElementAt(0).MyPosition.Z, dy.Last()));
                else
                    y = Math.Max(cz.Last(), groupedDuebelZ.Last().ElementAt(0).MyPosition.Z);
                double z = 0;
                if (dimension.Count > 0)
                    z = dimension.Last();
                else
                    z = dickeh.First();
                // One segment per gap between adjacent dowel columns, numbered from 1: columns at
                // X = -50, 0, 50 give Text_achs_sx1 (-50→0) and Text_achs_sx2 (0→50).
                for (int i = 1; i < duebelX.Count; i++)
                {
                    masskettenDuebel.Add(new MasskettenData(new Point3D(groupedDuebelZX.ElementAt(i - 1).ElementAt(0).MyPosition.X, z, y),
                    new Point3D(groupedDuebelZX.ElementAt(i).ElementAt(0).MyPosition.X, z, y), "Text_achs_sx" + i.ToString()));
                }
            }
            else if ((dub && !ug) && yDir)
            {
                // Same placement rules as the X spacing branch, swapped to the outer X side.
                double x = 0;
                if (dx.Count > 0)
                    x = Math.Max(cx.Last(), Math.Max(groupedDuebelZX.Last().ElementAt(0).MyPosition.X, dx.Last()));
                else
                    x = Math.Max(cx.Last(), groupedDuebelZX.Last().ElementAt(0).MyPosition.X);
                double z = 0;
                if (dimension.Count > 0)
                    z = dimension.Last();
                else
                    z = dickeh.First();
                // groupedDuebelZ has one row per distinct Z, so this walks the same gaps as
                // duebelZ.
                for (int i = 1; i < groupedDuebelZ.Count(); i++)
                {
                    masskettenDuebel.Add(new MasskettenData(new Point3D(x, z, groupedDuebelZ.ElementAt(i - 1).ElementAt(0).MyPosition.Z),
                    new Point3D(x, z, groupedDuebelZ.ElementAt(i).ElementAt(0).MyPosition.Z), "Text_achs_sy" + i.ToString()));
                }
            }
            // Second chain, evaluated whatever the first one did; the ug edge chains also need one
            // of the matching edge checkboxes through the flags set above.
            if (ug && xDir && _checkC_Left)
            {
                double y = 0;
                // The chain runs at the smaller of the plate's smallest dy and cz[0].
                if (dy.Count > 0)
                    y = Math.Min(dy.First(), cz.First());
                else
                    y = cz.First();
                // Both dimension and dickeh start with 0, so z is 0 here whichever list is used.
                double z = 0;
                if (dimension.Count > 0)
                    z = Math.Min(dimension.First(), dickeh.First());
                else
                    z = dickeh.First();
                // Left edge to first dowel column, shifted 30 toward smaller Z with swapped ends
                // when the edge is not left of the dowel; then each dowel gap; then the last dowel
                // to the right edge. For example, cx = [-200, 150] and duebelX = [-50, 50] give
                // -200→-50, -50→50 and 50→150.
                if (inputViewModel.RandLinksChecked)
                {
                    if (cx[0] < duebelX[0])
                        masskettenDuebel.Add(new MasskettenData(new Point3D(cx[0], z, y), new Point3D(duebelX[0], z, y), "RandCxMinusText"));
                    else
                        masskettenDuebel.Add(new MasskettenData(new Point3D(duebelX[0], z, y - 30), new Point3D(cx[0], z, y - 30), "RandCxMinusText"));
                }
                for (int i = 1; i < duebelX.Count; i++)
                {
                    masskettenDuebel.Add(new MasskettenData(new Point3D(duebelX[i - 1], z, y), new Point3D(duebelX[i], z, y), "Text_achs_sx" + i.ToString()));
                }
                if (inputViewModel.RandRechtsChecked)
                {
                    if (duebelX[duebelX.Count - 1] < cx[cx.Count - 1])
                        masskettenDuebel.Add(new MasskettenData(new Point3D(duebelX[duebelX.Count - 1], z, y), new Point3D(cx[cx.Count - 1], z, y), "RandCxPlusText"));
                    else
                        masskettenDuebel.Add(new MasskettenData(new Point3D(cx[cx.Count - 1], z, y - 30), new Point3D(duebelX[duebelX.Count - 1], z, y - 30), "RandCxPlusText"));
                }
            }
            else if (ug && yDir && _checkC_Up)
            {
                double x = 0;
                // Same as the X edge chain, placed at the smaller of the plate's smallest dx and
                // cx[0].
                if (dx.Count > 0)
                    x = Math.Min(dx.First(), cx.First());
                else
                    x = cx.First();
                double z = 0;
                if (dimension.Count > 0)
                    z = Math.Min(dimension.First(), dickeh.First());
                else
                    z = dickeh.First();
                // Top edge cz[0] to the first dowel row, each row gap, then the last row to the
                // bottom edge, with a 30 shift toward smaller X when an edge is not outside the
                // dowel.
                if (inputViewModel.RandObenChecked)
                {
                    if (cz[0] < duebelZ[0])
                        masskettenDuebel.Add(new MasskettenData(new Point3D(x, z, cz[0]), new Point3D(x, z, duebelZ[0]), "RandCyPlusText"));
                    else
                        masskettenDuebel.Add(new MasskettenData(new Point3D(x - 30, z, duebelZ[0]), new Point3D(x - 30, z, cz[0]), "RandCyPlusText"));
                }
                for (int i = 1; i < duebelZ.Count; i++)
                {
                    masskettenDuebel.Add(new MasskettenData(new Point3D(x, z, duebelZ[i - 1]), new Point3D(x, z, duebelZ[i]), "Text_achs_sy" + i.ToString()));
                }
                if (inputViewModel.RandUntenChecked)
                {
                    if (duebelZ[duebelZ.Count - 1] < cz[cz.Count - 1])
                        masskettenDuebel.Add(new MasskettenData(new Point3D(x, z, duebelZ[duebelZ.Count - 1]), new Point3D(x, z, cz[cz.Count - 1]), "RandCyMinusText"));
                    else
                        masskettenDuebel.Add(new MasskettenData(new Point3D(x - 30, z, cz[cz.Count - 1]), new Point3D(x - 30, z, duebelZ[duebelZ.Count - 1]), "RandCyMinusText"));
                }
            }
            else if (ug && zDir)
            {
                // Thickness chain at the outer corner, from the surface at 0 down to -thickness,
                // which is clamped at -720.
                double x = 0;
                if (dx.Count > 0)
                    x = Math.Max(cx.Last(), Math.Max(groupedDuebelZX.Last().ElementAt(0).MyPosition.X, dx.Last()));
                else
                    x = Math.Max(cx.Last(), groupedDuebelZX.Last().ElementAt(0).MyPosition.X);
                double y = 0;
                if (dy.Count > 0)
                    y = Math.Max(cz.Last(), Math.Max(groupedDuebelZ.Last().ElementAt(0).MyPosition.Z, dy.Last()));
                else
                    y = Math.Max(cz.Last(), groupedDuebelZ.Last().ElementAt(0).MyPosition.Z);
                masskettenDuebel.Add(new MasskettenData(new Point3D(x, dickeh[0], y), new Point3D(x, dickeh[1], y), "DickehText"));
            }
            else if (rund)
            {
                // Diameter line through the first dowel, drawn 10 above the plate top. puX mirrors
                // its X about VerschiebungDlx (2·Dlx − X), and puY gives −Z − 2·Dly; e.g. X = 50
                // and Dlx = 10 give puX = −30.
                var deltaR = 10;
                var centerX = dimension.Last() + deltaR;
                var puX = -1 * (mainViewModel.DuebelListe[0].MyPosition.X - mainViewModel.VerschiebungDlx) + mainViewModel.VerschiebungDlx;
                var puY = -1 * (mainViewModel.DuebelListe[0].MyPosition.Z + mainViewModel.VerschiebungDly) - mainViewModel.VerschiebungDly;
                masskettenDuebel.Add(new MasskettenData(new Point3D(mainViewModel.DuebelListe[0].MyPosition.X, centerX, mainViewModel.DuebelListe[0].MyPosition.Z), new Point3D(puX, centerX, puY), "DurchmesserText"));
            }
            else if (ring)
            {
                // Spans dy[1] to dy[Count-2], skipping the outermost entries: with [-150, -100,
                // 100, 150] the segment runs from -100 to 100.
                var z = dimension.Last();
                var x = Math.Max(cx.Last(), Math.Max(groupedDuebelZX.Last().ElementAt(0).MyPosition.X, dx.Last()));
                masskettenDuebel.Add(new MasskettenData(new Point3D(x, z, dy[1]), new Point3D(x, z, dy[dy.Count-2]), "DimyText"));
            }
            // A call whose flags match no branch in either chain returns an empty collection.
            return masskettenDuebel;
        }

        /// <summary>
        /// Returns points spaced evenly on a circle of the given diameter around the origin,
        /// stepping by -360/sectorAnzahl degrees from angle 0; the constant converts degrees to
        /// radians.
        /// </summary>
        private static List<Point2D> createCircle(double durchmesser, double sectorAnzahl)
        {
            List<Point2D> punkte = new List<Point2D>();
            double y;
            double x;
            double ddtheta = -360 / sectorAnzahl;
            double r = durchmesser / 2;

            // i is compared with a double, so a fractional sectorAnzahl rounds the point count up,
            // e.g. 4.5 gives five points.
            for (int i = 0; i < sectorAnzahl; i++)
            {
                x = r * Math.Cos(0.017453292519943295769236907684886 * ddtheta * i);
                y = r * Math.Sin(0.017453292519943295769236907684886 * ddtheta * i);
                // Each point stores the sine term first and the cosine term second: diameter 100
                // with 4 sectors gives (0, 50), (-50, 0), (0, -50) and (50, 0), up to rounding.
                punkte.Add(new Point2D(y, x));
            }
            return punkte;
        }
    }
}
