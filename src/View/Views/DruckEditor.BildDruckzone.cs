/*
 * Renders a plan view of the selected anchor plate for one load case into a PNG byte array by
 * building a WPF Canvas off-screen. The single method reads the plate, anchor group and anchor
 * list from MainWindow.mainViewModel and ivm, and the calculation result from printingEinwirkung.
 * It then layers shapes onto the canvas in a fixed order: the plate outline cut along the neutral
 * line, the axes, the holes with anchor numbers, the force arrows per anchor, and the tension and
 * compression centroids. Every position is shifted by the margins d1 and d2 and sized by scale, so
 * both must be settled before any shape is added. The finished canvas is measured, arranged,
 * rendered to a RenderTargetBitmap and encoded as PNG.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using AnchorDesign.Backend;
using HorizontalAlignment = System.Windows.HorizontalAlignment;
using Point = System.Windows.Point;
using Point2D = AnchorDesign.Backend.Point2D;
using Brushes = System.Windows.Media.Brushes;

namespace AnchorDesign.View.Views
{
    public partial class DruckEditor : System.Windows.Window, System.Windows.Markup.IComponentConnector
    {
        /// <summary>
        /// Builds the picture for load case lf. xx and yy describe the box that the plate
        /// dimensions are compared against to derive scale, and lf appears only in the file name of
        /// the einzeln branch. Everything else comes from static state (MainWindow.mainViewModel,
        /// ivm, printingEinwirkung), so that state must already hold the plate, the anchors and the
        /// result to draw before this is called.
        /// </summary>
        public static byte[] getPictureDruckzone(int lf, double xx, double yy)
        {
            // Chooses the output path at the end: false encodes into memory and returns the bytes,
            // true writes a file instead.
            bool einzeln = false;
            Canvas myCanvaspart = new Canvas();
            // Bounding box of the plate corners in plate coordinates. Every edge test, edge
            // distance and the final canvas size read these four values.
            double MinX = 0, MinY = 0, MaxX = 0, MaxY = 0;
            double x_Count, x_Count1, x_Count2, x_Count3;
            // Half of the selected anchor's Av_df. It is used below as the offset of each anchor
            // number from its hole, in both x and y.
            double thicknessAxis = MainWindow.mainViewModel.SelectedAnchor.Av_df / 2;
            // Base sizes at scale 1: font 10, stroke 0.5, and 20-unit margins d1 (left) and d2
            // (top). The margins later also absorb the plate's negative extent.
            double textSize = 10;
            double thickness = 0.5;
            double d1 = 20;
            double d2 = 20;
            // scale_abmessung keeps the raw ratio for choosing the bitmap resolution at the end,
            // and scale is the copy used for sizing shapes. Both stay 1 when no plate is drawn.
            double scale_abmessung = 1;
            double scale = 1;

            // Plates with Id 30000 or a non-positive Id skip the outline and the neutral line, and
            // fall back to the fixed ±50 frame further down.
            if (ivm.SelectedAnkerPlatte.Id != 30000 && ivm.SelectedAnkerPlatte.Id > 0)
            {
                // Picks the dimension that limits the fit. If the plate is relatively wider than
                // the xx:yy box, width decides; otherwise height decides. Example: DimxText 300,
                // DimyText 200 and xx = yy = 150 give 1.5 > 1, so scale = 300 / 150 = 2.
                if ((ivm.DimxText / ivm.DimyText) > (xx / yy))
                {
                    scale_abmessung = ivm.DimxText / xx;
                }
                else
                {
                    scale_abmessung = ivm.DimyText / yy;
                }
                scale = scale_abmessung;
                // Text and margins grow with scale so they keep their size relative to the plate.
                // A zero or negative scale leaves these three values at their base sizes.
                if (scale > 0)
                {
                    textSize *= scale;
                    d1 *= scale;
                    d2 *= scale;
                }

                List<Point2D> pkte1 = new List<Point2D>();
                foreach (Point2D p in ivm.SelectedAnkerPlatte.PlattenEckpunkte)
                {
                    pkte1.Add(new Point2D(p.X, p.Y));
                }
                // Each edge is found by sorting the corners on one coordinate, so an empty corner
                // list makes First() throw. Adding the absolute minimum to the margin pushes
                // negative coordinates into view. Example: x from -100 to 100 with scale 2 gives
                // d1 = 40 + 100 = 140, so a point at MinX drawn at d1 + x lands 40 units from the
                // left.
                MinX = pkte1.OrderBy(t => t.X).First().X;
                d1 += Math.Abs(MinX);
                MaxX = pkte1.OrderBy(t => t.X).Last().X;
                MinY = pkte1.OrderBy(t => t.Y).First().Y;
                d2 += Math.Abs(MinY);
                MaxY = pkte1.OrderBy(t => t.Y).Last().Y;
                //x=0,y=0 ohne Verschiebung
                var myPathfDr = new System.Windows.Shapes.Path();
                // Black outline with white fill. The canvas draws children in the order they are
                // added, so everything added later paints over the plate.
                myPathfDr.Stroke = Brushes.Black;
                myPathfDr.Fill = Brushes.White;
                myPathfDr.StrokeThickness = thickness;
                // Stroke width follows the same scale rule as the text, keeping the line weight
                // proportional to the plate.
                if (scale > 0)
                {
                    myPathfDr.StrokeThickness = thickness * scale;
                }
                myPathfDr.HorizontalAlignment = HorizontalAlignment.Left;
                myPathfDr.VerticalAlignment = VerticalAlignment.Center;

                // These placeholders are replaced by the figures that getPolyLine returns.
                var myPathFigure = new PathFigure();

                var myPathFigure2 = new PathFigure();

                // Collects one or two figures so that the neutral-line cut below applies to the
                // whole outline at once.
                var myPathGeometry = new PathGeometry();
                // Plates with Id 60000 keep two outlines in one corner list. The first half of
                // PlattenEckpunkte forms one figure and the second half the other. With 9 corners
                // the split is 4 and 5, because Count / 2 rounds down.
                if (MainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.Id == 60000)
                {
                    List<Point2D> tempPlattenEcks = new List<Point2D>();
                    List<Point2D> tempPlattenEcks2 = new List<Point2D>();
                    for (int i = 0; i < MainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.PlattenEckpunkte.Count / 2; i++)
                    {
                        tempPlattenEcks.Add(MainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.PlattenEckpunkte[i]);
                    }


                    for (int i = MainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.PlattenEckpunkte.Count / 2; i < MainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.PlattenEckpunkte.Count; i++)
                    {
                        tempPlattenEcks2.Add(MainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.PlattenEckpunkte[i]);
                    }
                    // Both halves get the same d1 and d2 offsets as every other shape, which keeps
                    // them aligned with the holes and arrows.
                    myPathFigure = getPolyLine(tempPlattenEcks, d1, d2);
                    myPathGeometry.Figures.Add(myPathFigure);
                    myPathFigure2 = getPolyLine(tempPlattenEcks2, d1, d2);
                    myPathGeometry.Figures.Add(myPathFigure2);
                }
                else
                {
                    // Any other plate draws its whole corner list as a single figure.
                    myPathFigure = getPolyLine(ivm.SelectedAnkerPlatte.PlattenEckpunkte, d1, d2);
                    myPathGeometry.Figures.Add(myPathFigure);
                }
                // Without a compression centroid, the neutral-line cut and the centroid cross are
                // skipped and the plain outline is drawn.
                if (printingEinwirkung.Ergebnis.SchwerpunktDrucklast != null)
                {
                    // Collects where the neutral line crosses the bounding box. The line is A·x +
                    // B·y + 1 = 0, with A = NullinieA and B = NullinieB. It is taken in a frame
                    // whose y is the negated plate y, so the edge through MinY is y = -MinY and
                    // the edge through MaxY is y = -MaxY.
                    var punkte = new List<Point>();
                    // Crossing with the edge y = -MinY, solved for x.
                    var temp = (-1 - printingEinwirkung.Ergebnis.NullinieB * -1 * MinY) / printingEinwirkung.Ergebnis.NullinieA;
                    // The strict bounds drop crossings that fall exactly on a corner. If A is 0,
                    // temp is infinite or NaN, both comparisons fail and no point is added, so a
                    // line parallel to this edge is picked up only on the vertical edges.
                    if (temp > MinX && temp < MaxX)
                    {
                        punkte.Add(new System.Windows.Point(temp, (-1) * MinY));
                    }

                    // Crossing with the left edge x = MinX, solved for y and checked against the
                    // negated y range.
                    temp = (-1 - printingEinwirkung.Ergebnis.NullinieA * MinX) / printingEinwirkung.Ergebnis.NullinieB;
                    if (temp > (-1 * MaxY) && temp < (-1 * MinY))
                    {
                        punkte.Add(new System.Windows.Point(MinX, temp));
                    }
                    // Example: A = 0.02, B = 0, box x from -100 to 100 and y from -50 to 50. Both
                    // horizontal edges give x = -1 / 0.02 = -50. The vertical edges divide by zero
                    // and are dropped. punkte then holds (-50, 50) and (-50, -50), a vertical line
                    // at x = -50.
                    temp = (-1 - printingEinwirkung.Ergebnis.NullinieB * -1 * MaxY) / printingEinwirkung.Ergebnis.NullinieA;
                    if (temp > MinX && temp < MaxX)
                    {
                        punkte.Add(new System.Windows.Point(temp, (-1) * MaxY));
                    }
                    // Crossing with the right edge x = MaxX, using the same checks as the left
                    // edge.
                    temp = (-1 - printingEinwirkung.Ergebnis.NullinieA * MaxX) / printingEinwirkung.Ergebnis.NullinieB;
                    if (temp > (-1 * MaxY) && temp < (-1 * MinY))
                    {
                        punkte.Add(new System.Windows.Point(MaxX, temp));
                    }

                    // Only the first two crossings are used. With fewer than two, because the line
                    // misses the box or only touches corners, no cut is made.
                    if (punkte.Count() >= 2)
                    {
                        // Maps the crossings to the canvas: x is shifted by d1, and y is d2 minus
                        // the frame y, the same mapping the centroids use.
                        var line2 = new LineGeometry(new Point(d1 + punkte[0].X, d2 - punkte[0].Y), new Point(d1 + punkte[1].X, d2 - punkte[1].Y));

                        // Widening with a 0.1-wide pen turns the line into a thin area. Excluding
                        // that area from the plate geometry cuts a narrow strip out of the outline
                        // along the neutral line.
                        PathGeometry pg2 = line2.GetWidenedPathGeometry(new System.Windows.Media.Pen(System.Windows.Media.Brushes.Black, 0.1));
                        myPathGeometry = (System.Windows.Media.PathGeometry)Geometry.Combine(myPathGeometry, pg2, GeometryCombineMode.Exclude, null);
                        // The outline is added only after the cut, so it carries the modified
                        // geometry.
                        myPathfDr.Data = myPathGeometry;
                        myCanvaspart.Children.Add(myPathfDr);

                        // Blue cross at the compression centroid, added after the outline so it is
                        // drawn on top.
                        var myPath = new System.Windows.Shapes.Path();
                        myPath.Stroke = Brushes.Blue;


                        myPath.StrokeThickness = thickness;
                        if (scale > 0)
                        {
                            myPath.StrokeThickness = thickness * scale;
                        }

                        // Horizontal arm reaching 2.5·scale to each side of the centroid at (d1 +
                        // x, d2 - y).
                        x_Count = d1 + printingEinwirkung.Ergebnis.SchwerpunktDrucklast[0] - 2.5 * scale;
                        x_Count1 = d1 + printingEinwirkung.Ergebnis.SchwerpunktDrucklast[0] + 2.5 * scale;
                        x_Count2 = d2 - printingEinwirkung.Ergebnis.SchwerpunktDrucklast[1];
                        x_Count3 = d2 - printingEinwirkung.Ergebnis.SchwerpunktDrucklast[1];
                        LineGeometry myLine = new LineGeometry(new Point(x_Count, x_Count2), new Point(x_Count1, x_Count3));

                        // Vertical arm with the same half-length about the same centre.
                        x_Count = d1 + printingEinwirkung.Ergebnis.SchwerpunktDrucklast[0];
                        x_Count1 = d1 + printingEinwirkung.Ergebnis.SchwerpunktDrucklast[0];
                        x_Count2 = d2 - printingEinwirkung.Ergebnis.SchwerpunktDrucklast[1] - 2.5 * scale;
                        x_Count3 = d2 - printingEinwirkung.Ergebnis.SchwerpunktDrucklast[1] + 2.5 * scale;
                        var myLine2 = new LineGeometry(new Point(x_Count, x_Count2), new Point(x_Count1, x_Count3));
                        var myGeometryGroup1 = new GeometryGroup();
                        myGeometryGroup1.Children.Add(myLine);
                        myGeometryGroup1.Children.Add(myLine2);
                        myPath.Data = myGeometryGroup1;
                        myCanvaspart.Children.Add(myPath);
                    }
                    else
                    {
                        // Fewer than two crossings: the outline is drawn uncut and no cross is
                        // added.
                        myPathfDr.Data = myPathGeometry;
                        myCanvaspart.Children.Add(myPathfDr);
                    }
                }
                else
                {
                    // No compression centroid: the outline is drawn uncut.
                    myPathfDr.Data = myPathGeometry;
                    myCanvaspart.Children.Add(myPathfDr);
                }
            }
            else
            {
                // Without a drawable plate, the frame is a fixed square from -50 to 50 at scale 1.
                // This square sizes the axes, the arrow scaling and the canvas below. Example: d1
                // = d2 = 20 + 50 = 70.
                MinX = -50;
                d1 += Math.Abs(MinX);
                MaxX = 50;
                MinY = MinX;
                d2 += Math.Abs(MinY);
                MaxY = MaxX;
            }

            // Green coordinate axes from the origin at (d1, d2). They are drawn in both branches
            // above, with or without a plate outline.
            var myPath2 = new System.Windows.Shapes.Path();

            myPath2.Stroke = Brushes.ForestGreen;


            myPath2.StrokeThickness = thickness;
            if (scale > 0)
            {
                myPath2.StrokeThickness = thickness * scale;
            }

            // The x axis runs from the origin to 12·scale past the right edge MaxX.
            x_Count = d1;
            x_Count1 = d1 + MaxX + 12 * scale;
            x_Count2 = d2;
            x_Count3 = d2;
            var myLine3 = new LineGeometry(new Point(x_Count, x_Count2), new Point(x_Count1, x_Count3));
            // Arrowhead made of three lines: a vertical base of ±5·scale at the shaft end, and two
            // sides meeting at a tip 5·scale further right.
            var myLine4 = new LineGeometry(new Point(x_Count1, x_Count3 - 5 * scale), new Point(x_Count1, x_Count3 + 5 * scale));
            var myLine5 = new LineGeometry(new Point(x_Count1, x_Count3 + 5 * scale), new Point(x_Count1 + 5 * scale, x_Count3));
            var myLine6 = new LineGeometry(new Point(x_Count1 + 5 * scale, x_Count3), new Point(x_Count1, x_Count3 - 5 * scale));

            // The x label sits near the end of the x axis, with its top 1·scale above the shaft.
            TextBlock xAchse = new TextBlock();
            xAchse.FontSize = textSize;
            xAchse.Foreground = System.Windows.Media.Brushes.Green;
            xAchse.Text = "x";
            Canvas.SetTop(xAchse, d2 - 1 * scale);
            Canvas.SetLeft(xAchse, d1 + MaxX + 5 * scale);

            myCanvaspart.Children.Add(xAchse);

            // The y axis goes up on screen. Its end is d2 + MinY - 12·scale, which lies above the
            // origin when MinY is negative. With the ±50 frame and scale 1 it ends at 70 - 50 - 12
            // = 8.
            x_Count = d1;
            x_Count1 = d1;
            x_Count2 = d2;
            x_Count3 = d2 + MinY - 12 * scale;
            TextBlock yAchse = new TextBlock();
            yAchse.FontSize = textSize;
            yAchse.Foreground = System.Windows.Media.Brushes.Green;
            yAchse.Text = "y";
            // The y label is pinned 2·scale below the top of the canvas, not to the axis end.
            Canvas.SetTop(yAchse, 2 * scale);
            Canvas.SetLeft(yAchse, d1 + 5 * scale);

            myCanvaspart.Children.Add(yAchse);

            // Arrowhead with a horizontal base of ±5·scale and a tip 5·scale above the shaft end.
            var myLine7 = new LineGeometry(new Point(x_Count, x_Count2), new Point(x_Count1, x_Count3));
            var myLine8 = new LineGeometry(new Point(x_Count1 - 5 * scale, x_Count3), new Point(x_Count1 + 5 * scale, x_Count3));
            var myLine9 = new LineGeometry(new Point(x_Count1 + 5 * scale, x_Count3), new Point(x_Count1, x_Count3 - 5 * scale));
            var myLine10 = new LineGeometry(new Point(x_Count1, x_Count3 - 5 * scale), new Point(x_Count1 - 5 * scale, x_Count3));


            // All eight lines share one Path, so a single stroke setting covers both axes and
            // their heads.
            var myGeometryGroup = new GeometryGroup();
            myGeometryGroup.Children.Add(myLine3);
            myGeometryGroup.Children.Add(myLine4);
            myGeometryGroup.Children.Add(myLine5);
            myGeometryGroup.Children.Add(myLine6);
            myGeometryGroup.Children.Add(myLine7);
            myGeometryGroup.Children.Add(myLine8);
            myGeometryGroup.Children.Add(myLine9);
            myGeometryGroup.Children.Add(myLine10);
            myPath2.Data = myGeometryGroup;
            myCanvaspart.Children.Add(myPath2);

            //Holes
            if (ivm.SelectedAnkerGruppe.Loecher != null)
                if (ivm.SelectedAnkerGruppe.Loecher.Count > 0)
                {
                    // One hole is drawn for each entry in DuebelListe. Loecher only has to be
                    // non-null and non-empty. The outline comes from createHole with Breite, Hoehe
                    // and 36, placed at (d1 + Loch.X, d2 + Loch.Y).
                    foreach (Duebel d in MainWindow.mainViewModel.DuebelListe)
                    {
                        //Eckig
                        var myPolygon = getPolygon(createHole(d.Loch.ApLoch.Breite,
                            d.Loch.ApLoch.Hoehe, 36), System.Windows.Media.Colors.Black,
                            System.Windows.Media.Colors.White, d1 + d.Loch.X, d2 + d.Loch.Y, thickness,
                            scale, 1);
                        myCanvaspart.Children.Add(myPolygon);

                        // Anchor number, shifted right and down from the hole position by
                        // thicknessAxis in each direction.
                        TextBlock loechNr = new TextBlock();
                        loechNr.FontSize = textSize;
                        loechNr.Text = d.DuebelNummer.ToString();
                        Canvas.SetTop(loechNr, d2 + d.Loch.Y + thicknessAxis);
                        Canvas.SetLeft(loechNr, d1 + d.Loch.X + thicknessAxis);
                        myCanvaspart.Children.Add(loechNr);
                    }
                }

            //Haftkraefte bestimmen
            if (printingEinwirkung.SelectedEinwirkung.Id == 3)
            {
                // Reading element 0 throws when DuebelListe is empty. Positions use MyPosition.X
                // and MyPosition.Z as the plan x and y.
                Point2D dueb = new Point2D(MainWindow.mainViewModel.DuebelListe[0].MyPosition.X, MainWindow.mainViewModel.DuebelListe[0].MyPosition.Z);
                // faktor converts force into drawing length. It starts at 10000 and is lowered to
                // the smallest ratio of room over force, where room is the distance to the edge an
                // arrow points toward. If no anchor has a component that passes the sign tests,
                // faktor stays 10000 and those zero components give negative lengths, so no arrow
                // is drawn.
                double faktor = 10000;
                //Dübel
                for (int i = 0; i < MainWindow.mainViewModel.DuebelListe.Count(); i++)
                {
                    dueb = new Point2D(MainWindow.mainViewModel.DuebelListe[i].MyPosition.X, MainWindow.mainViewModel.DuebelListe[i].MyPosition.Z);
                    // A negative VxdMin points left, so its room is measured to the left edge x =
                    // MinX. Example: if distPunktGerade gives 40 and VxdMin is -8, the ratio is 5,
                    // and faktor drops to 5 unless another anchor gives less.
                    if (MainWindow.mainViewModel.DuebelListe[i].GetEinwirkungDuebelByID(printingEinwirkung.Id).VxdMin < 0)
                    {
                        double dist = distPunktGerade(new Point2D(MinX, MinY), new Point2D(MinX, MaxY), dueb);
                        if (faktor > dist / Math.Abs(MainWindow.mainViewModel.DuebelListe[i].GetEinwirkungDuebelByID(printingEinwirkung.Id).VxdMin))
                            faktor = dist / Math.Abs(MainWindow.mainViewModel.DuebelListe[i].GetEinwirkungDuebelByID(printingEinwirkung.Id).VxdMin);
                    }
                    // A positive Vxd points right, so its room is measured to the edge x = MaxX.
                    if (MainWindow.mainViewModel.DuebelListe[i].GetEinwirkungDuebelByID(printingEinwirkung.Id).Vxd > 0)
                    {
                        double dist = distPunktGerade(new Point2D(MaxX, MinY), new Point2D(MaxX, MaxY), dueb);
                        if (faktor > dist / Math.Abs(MainWindow.mainViewModel.DuebelListe[i].GetEinwirkungDuebelByID(printingEinwirkung.Id).Vxd))
                            faktor = dist / Math.Abs(MainWindow.mainViewModel.DuebelListe[i].GetEinwirkungDuebelByID(printingEinwirkung.Id).Vxd);
                    }
                    // A negative VydMin is measured to the edge through MaxY, and a positive Vyd
                    // to the edge through MinY, matching the directions these arrows are drawn in
                    // below.
                    if (MainWindow.mainViewModel.DuebelListe[i].GetEinwirkungDuebelByID(printingEinwirkung.Id).VydMin < 0)
                    {
                        double dist = distPunktGerade(new Point2D(MinX, MaxY), new Point2D(MaxX, MaxY), dueb);
                        if (faktor > dist / Math.Abs(MainWindow.mainViewModel.DuebelListe[i].GetEinwirkungDuebelByID(printingEinwirkung.Id).VydMin))
                            faktor = dist / Math.Abs(MainWindow.mainViewModel.DuebelListe[i].GetEinwirkungDuebelByID(printingEinwirkung.Id).VydMin);
                    }
                    if (MainWindow.mainViewModel.DuebelListe[i].GetEinwirkungDuebelByID(printingEinwirkung.Id).Vyd > 0)
                    {
                        double dist = distPunktGerade(new Point2D(MinX, MinY), new Point2D(MaxX, MinY), dueb);
                        if (faktor > dist / Math.Abs(MainWindow.mainViewModel.DuebelListe[i].GetEinwirkungDuebelByID(printingEinwirkung.Id).Vyd))
                            faktor = dist / Math.Abs(MainWindow.mainViewModel.DuebelListe[i].GetEinwirkungDuebelByID(printingEinwirkung.Id).Vyd);
                    }
                }

                //Loecher
                if (ivm.SelectedAnkerGruppe.Loecher != null)
                    if (ivm.SelectedAnkerGruppe.Loecher.Count > 0)
                    {
                        foreach (Duebel d in MainWindow.mainViewModel.DuebelListe)
                        {
                            // Arrow for VxdMin. The shaft is 6·scale shorter than the scaled
                            // force, and the 5·scale head follows it, so the tip stops 1·scale
                            // short. Example: |VxdMin| 4, faktor 5, scale 1 gives a shaft of 14
                            // with the tip at 19 instead of 20.
                            double length = Math.Abs(d.GetEinwirkungDuebelByID(printingEinwirkung.Id).VxdMin) * faktor - 6 * scale;
                            //Zug Zugkraft mit Drucklast
                            double dLast = d.GetEinwirkungDuebelByID(printingEinwirkung.Id).Vxd * faktor;
                            double shiftx = 0;

                            // When Vxd is also negative, both x parts point left. This arrow is
                            // then shortened by |Vxd|·faktor and starts that far left of the hole,
                            // so it continues past the Vxd arrow from the next loop instead of
                            // overlapping it. Its tip still ends 1·scale short of |VxdMin|·faktor
                            // from the hole.
                            if (dLast < 0)
                            {
                                length += dLast;
                                shiftx = Math.Abs(dLast);
                            }
                            else { dLast = 0; }

                            //x-Richtung
                            double y_value = d.GetEinwirkungDuebelByID(printingEinwirkung.Id).VxdMin;
                            double x_value = 0;
                            // Atan2(0, VxdMin) is 180° for a negative value and 0° otherwise, so
                            // the horizontal arrow is flipped about its start point to point left.
                            double ang = Math.Atan2(x_value, y_value) * 180 / Math.PI;
                            if (length > 0)
                            {
                                //Zeichnen Zugkraft ohne Drucklast bzw. Zugkraft
                                Polyline myPolyline = new Polyline();
                                // Colour rule in this loop: a positive VxdMin is dark red, and
                                // zero or negative is dodger blue. The Vxd loop uses the opposite
                                // sign test.
                                if (y_value > 0)
                                {
                                    myPolyline.Stroke = Brushes.DarkRed;
                                }
                                else
                                {
                                    myPolyline.Stroke = Brushes.DodgerBlue;
                                }
                                myPolyline.StrokeThickness = thickness;
                                if (scale > 0)
                                {
                                    myPolyline.StrokeThickness = thickness * scale;
                                }
                                myPolyline.FillRule = FillRule.Nonzero;
                                PointCollection myPointCollection = new PointCollection();
                                myPointCollection.Add(new System.Windows.Point(d1 + d.Loch.X - shiftx, d2 + d.Loch.Y));
                                myPointCollection.Add(new System.Windows.Point(d1 + d.Loch.X + length - shiftx, d2 + d.Loch.Y));
                                myPolyline.Points = myPointCollection;
                                // The rotation centre is the shaft start, including the shift, so
                                // a flipped arrow extends left from there.
                                myPolyline.RenderTransform = new RotateTransform(-1 * ang, d1 + d.Loch.X - shiftx, d2 + d.Loch.Y);
                                myCanvaspart.Children.Add(myPolyline);

                                //Zeichnen Pfeil Zugkraft ohne Drucklast bzw. Zugkraft
                                Polygon myPolygon2 = new Polygon();
                                if (y_value > 0)
                                {
                                    myPolygon2.Stroke = Brushes.DarkRed;
                                }
                                else
                                {
                                    myPolygon2.Stroke = Brushes.DodgerBlue;
                                }
                                myPolygon2.StrokeThickness = thickness;
                                if (scale > 0)
                                {
                                    myPolygon2.StrokeThickness = thickness * scale;
                                }
                                if (y_value > 0)
                                {
                                    myPolygon2.Fill = Brushes.DarkRed;
                                }
                                else
                                {
                                    myPolygon2.Fill = Brushes.DodgerBlue;
                                }
                                // The head is a closed five-point outline with a base of ±1·scale
                                // at the shaft end and a tip 5·scale further along. It is rotated
                                // about the same centre as the shaft so both turn together.
                                PointCollection myPointCollection22 = new PointCollection();
                                myPointCollection22.Add(new Point(d1 + d.Loch.X + length - shiftx, d2 + d.Loch.Y));
                                myPointCollection22.Add(new Point(d1 + d.Loch.X + length - shiftx, d2 + d.Loch.Y + 1 * scale));
                                myPointCollection22.Add(new Point(d1 + d.Loch.X + length - shiftx + 5 * scale, d2 + d.Loch.Y));
                                myPointCollection22.Add(new Point(d1 + d.Loch.X + length - shiftx, d2 + d.Loch.Y - 1 * scale));
                                myPointCollection22.Add(new Point(d1 + d.Loch.X + length - shiftx, d2 + d.Loch.Y));
                                myPolygon2.Points = myPointCollection22;
                                myPolygon2.RenderTransform = new RotateTransform(-1 * ang, d1 + d.Loch.X - shiftx, d2 + d.Loch.Y);
                                myCanvaspart.Children.Add(myPolygon2);
                            }
                        }
                        //x-Richtung Druck
                        foreach (Duebel d in MainWindow.mainViewModel.DuebelListe)
                        {
                            // Arrow for Vxd, shortened by 6·scale in the same way as the VxdMin
                            // arrow.
                            double length = Math.Abs(d.GetEinwirkungDuebelByID(printingEinwirkung.Id).Vxd) * faktor - 6 * scale;
                            //Druck bzw. Zugkraft mit Zuglast
                            double dLast = d.GetEinwirkungDuebelByID(printingEinwirkung.Id).VxdMin * faktor;
                            // When VxdMin is positive, both x parts point right. This arrow is
                            // then shortened by VxdMin·faktor and starts that far right of the
                            // hole, beyond the VxdMin arrow from the first loop.
                            if (dLast > 0)
                            {
                                length -= dLast;
                            }
                            else { dLast = 0; }
                            //x-Richtung
                            double y_value = d.GetEinwirkungDuebelByID(printingEinwirkung.Id).Vxd;
                            double x_value = 0;
                            // The angle is 180° for a negative Vxd, which flips the arrow about
                            // its start to point left.
                            double ang = Math.Atan2(x_value, y_value) * 180 / Math.PI;
                            if (length > 0)
                            {
                                //Zeichnen Druck bzw. Zugkraft mit Zuglast
                                Polyline myPolyline = new Polyline();
                                // Here a negative Vxd is dark red, and zero or positive is dodger
                                // blue.
                                if (y_value < 0)
                                {
                                    myPolyline.Stroke = Brushes.DarkRed;
                                }
                                else
                                {
                                    myPolyline.Stroke = Brushes.DodgerBlue;
                                }
                                myPolyline.StrokeThickness = thickness;
                                if (scale > 0)
                                {
                                    myPolyline.StrokeThickness = thickness * scale;
                                }
                                myPolyline.FillRule = FillRule.Nonzero;
                                PointCollection myPointCollection = new PointCollection();
                                myPointCollection.Add(new System.Windows.Point(d1 + d.Loch.X + dLast, d2 + d.Loch.Y));
                                myPointCollection.Add(new System.Windows.Point(d1 + d.Loch.X + length + dLast, d2 + d.Loch.Y));
                                myPolyline.Points = myPointCollection;
                                myPolyline.RenderTransform = new RotateTransform(-1 * ang, d1 + d.Loch.X + dLast, d2 + d.Loch.Y);
                                myCanvaspart.Children.Add(myPolyline);

                                //Zeichnen Pfeil Druck bzw. Zugkraft mit Zuglast
                                Polygon myPolygon2 = new Polygon();
                                if (y_value < 0)
                                {
                                    myPolygon2.Stroke = Brushes.DarkRed;
                                }
                                else
                                {
                                    myPolygon2.Stroke = Brushes.DodgerBlue;
                                }
                                myPolygon2.StrokeThickness = thickness;
                                if (scale > 0)
                                {
                                    myPolygon2.StrokeThickness = thickness * scale;
                                }
                                if (y_value < 0)
                                {
                                    myPolygon2.Fill = Brushes.DarkRed;
                                }
                                else
                                {
                                    myPolygon2.Fill = Brushes.DodgerBlue;
                                }
                                PointCollection myPointCollection22 = new PointCollection();
                                myPointCollection22.Add(new Point(d1 + d.Loch.X + length + dLast, d2 + d.Loch.Y));
                                myPointCollection22.Add(new Point(d1 + d.Loch.X + length + dLast, d2 + d.Loch.Y + 1 * scale));
                                myPointCollection22.Add(new Point(d1 + d.Loch.X + length + dLast + 5 * scale, d2 + d.Loch.Y));
                                myPointCollection22.Add(new Point(d1 + d.Loch.X + length + dLast, d2 + d.Loch.Y - 1 * scale));
                                myPointCollection22.Add(new Point(d1 + d.Loch.X + length + dLast, d2 + d.Loch.Y));

                                myPolygon2.Points = myPointCollection22;
                                myPolygon2.RenderTransform = new RotateTransform(-1 * ang, d1 + d.Loch.X + dLast, d2 + d.Loch.Y);
                                myCanvaspart.Children.Add(myPolygon2);
                            }
                        }

                        //y-Richtung
                        foreach (Duebel d in MainWindow.mainViewModel.DuebelListe)
                        {
                            // The y arrows follow the x loops: VydMin here and Vyd in the next
                            // loop, with the same 6·scale shortening and the same stacking when
                            // both have the same sign.
                            double length = Math.Abs(d.GetEinwirkungDuebelByID(printingEinwirkung.Id).VydMin) * faktor - 6 * scale;
                            //Zug Zugkraft mit Drucklast
                            double dLast = d.GetEinwirkungDuebelByID(printingEinwirkung.Id).Vyd * faktor;
                            double shift = 0;
                            // A negative Vyd stacks this arrow below the Vyd arrow. The start
                            // moves down by |Vyd|·faktor, because screen y grows downward.
                            if (dLast < 0)
                            {
                                length += dLast;
                                shift = Math.Abs(dLast);
                            }
                            else { dLast = 0; }

                            double x_value = 0;
                            double y_value = d.GetEinwirkungDuebelByID(printingEinwirkung.Id).VydMin;
                            // Atan2(VydMin, 0) is +90° for a positive value and -90° for a
                            // negative one. The transform uses the negated angle, so a positive
                            // value turns the horizontal shaft upward on screen and a negative
                            // value turns it downward.
                            double ang = Math.Atan2(y_value, x_value) * 180 / Math.PI;
                            if (length > 0)
                            {
                                //Zeichnen Zugkraft ohne Zuglast bzw. Zugkraft
                                Polyline myPolyline = new Polyline();
                                myPolyline.Stroke = Brushes.DarkRed;
                                // The sign test overrides the dark red set just above: a positive
                                // VydMin is dark red, and anything else is dodger blue.
                                if (y_value > 0)
                                {
                                    myPolyline.Stroke = Brushes.DarkRed;
                                }
                                else
                                {
                                    myPolyline.Stroke = Brushes.DodgerBlue;
                                }
                                myPolyline.StrokeThickness = thickness;
                                if (scale > 0)
                                {
                                    myPolyline.StrokeThickness = thickness * scale;
                                }
                                myPolyline.FillRule = FillRule.Nonzero;
                                PointCollection myPointCollection = new PointCollection();
                                myPointCollection.Add(new System.Windows.Point(d1 + d.Loch.X, d2 + d.Loch.Y + shift));
                                myPointCollection.Add(new System.Windows.Point(d1 + d.Loch.X + length, d2 + d.Loch.Y + shift));
                                myPolyline.Points = myPointCollection;
                                myPolyline.RenderTransform = new RotateTransform(-1 * ang, d1 + d.Loch.X, d2 + d.Loch.Y + shift);
                                myCanvaspart.Children.Add(myPolyline);

                                //Zeichnen Pfeil Druck bzw. Zugkraft ohne Zuglast
                                Polygon myPolygon2 = new Polygon();
                                if (y_value > 0)
                                {
                                    myPolygon2.Stroke = Brushes.DarkRed;
                                }
                                else
                                {
                                    myPolygon2.Stroke = Brushes.DodgerBlue;
                                }
                                myPolygon2.StrokeThickness = thickness;
                                if (scale > 0)
                                {
                                    myPolygon2.StrokeThickness = thickness * scale;
                                }
                                if (y_value > 0)
                                {
                                    myPolygon2.Fill = Brushes.DarkRed;
                                }
                                else
                                {
                                    myPolygon2.Fill = Brushes.DodgerBlue;
                                }
                                PointCollection myPointCollection22 = new PointCollection();
                                myPointCollection22.Add(new Point(d1 + d.Loch.X + length, d2 + d.Loch.Y + shift));
                                myPointCollection22.Add(new Point(d1 + d.Loch.X + length, d2 + d.Loch.Y + shift + 1 * scale));
                                myPointCollection22.Add(new Point(d1 + d.Loch.X + length + 5 * scale, d2 + d.Loch.Y + shift));
                                myPointCollection22.Add(new Point(d1 + d.Loch.X + length, d2 + d.Loch.Y + shift - 1 * scale));
                                myPointCollection22.Add(new Point(d1 + d.Loch.X + length, d2 + d.Loch.Y + shift));

                                myPolygon2.Points = myPointCollection22;
                                // The head rotates about the shifted start, the same centre as its
                                // shaft.
                                myPolygon2.RenderTransform = new RotateTransform(-1 * ang, d1 + d.Loch.X, d2 + d.Loch.Y + shift);
                                myCanvaspart.Children.Add(myPolygon2);
                            }
                        }
                        //y-Richtung Druck
                        foreach (Duebel d in MainWindow.mainViewModel.DuebelListe)
                        {
                            // Arrow for Vyd. A positive VydMin shortens it and moves its start up
                            // by VydMin·faktor, past the VydMin arrow.
                            double length = Math.Abs(d.GetEinwirkungDuebelByID(printingEinwirkung.Id).Vyd) * faktor - 6 * scale;
                            //Druck bzw. Zugkraft mit Zuglast
                            double dLast = d.GetEinwirkungDuebelByID(printingEinwirkung.Id).VydMin * faktor;
                            if (dLast > 0)
                            {
                                length -= dLast;
                            }
                            else { dLast = 0; }

                            double x_value = 0;
                            double y_value = d.GetEinwirkungDuebelByID(printingEinwirkung.Id).Vyd;
                            // A positive Vyd points up and a negative one points down, as in the
                            // previous loop. In this loop, dark red marks a negative Vyd.
                            double ang = Math.Atan2(y_value, x_value) * 180 / Math.PI;
                            if (length > 0)
                            {
                                //Zeichnen Druck bzw. Zugkraft mit Zuglast
                                Polyline myPolyline = new Polyline();

                                if (y_value < 0)
                                {
                                    myPolyline.Stroke = Brushes.DarkRed;
                                }
                                else
                                {
                                    myPolyline.Stroke = Brushes.DodgerBlue;
                                }

                                myPolyline.StrokeThickness = thickness;
                                if (scale > 0)
                                {
                                    myPolyline.StrokeThickness = thickness * scale;
                                }
                                myPolyline.FillRule = FillRule.Nonzero;
                                PointCollection myPointCollection = new PointCollection();
                                myPointCollection.Add(new System.Windows.Point(d1 + d.Loch.X, d2 + d.Loch.Y - dLast));
                                myPointCollection.Add(new System.Windows.Point(d1 + d.Loch.X + length, d2 + d.Loch.Y - dLast));
                                myPolyline.Points = myPointCollection;
                                // The rotation centre is the start raised by dLast, which keeps
                                // the stacked arrow on the same vertical line through the hole.
                                myPolyline.RenderTransform = new RotateTransform(-1 * ang, d1 + d.Loch.X, d2 + d.Loch.Y - dLast);
                                myCanvaspart.Children.Add(myPolyline);

                                //Zeichnen Pfeil Druck bzw. Zugkraft mit Zuglast
                                Polygon myPolygon2 = new Polygon();

                                if (y_value < 0)
                                {
                                    myPolygon2.Stroke = Brushes.DarkRed;
                                }
                                else
                                {
                                    myPolygon2.Stroke = Brushes.DodgerBlue;
                                }

                                myPolygon2.StrokeThickness = thickness;
                                if (scale > 0)
                                {
                                    myPolygon2.StrokeThickness = thickness * scale;
                                }
                                if (y_value < 0)
                                {
                                    myPolygon2.Fill = Brushes.DarkRed;
                                }
                                else
                                {
                                    myPolygon2.Fill = Brushes.DodgerBlue;
                                }
                                PointCollection myPointCollection22 = new PointCollection();
                                myPointCollection22.Add(new Point(d1 + d.Loch.X + length, d2 + d.Loch.Y - dLast));
                                myPointCollection22.Add(new Point(d1 + d.Loch.X + length, d2 + d.Loch.Y - dLast + 1 * scale));
                                myPointCollection22.Add(new Point(d1 + d.Loch.X + length + 5 * scale, d2 + d.Loch.Y - dLast));
                                myPointCollection22.Add(new Point(d1 + d.Loch.X + length, d2 + d.Loch.Y - dLast - 1 * scale));
                                myPointCollection22.Add(new Point(d1 + d.Loch.X + length, d2 + d.Loch.Y - dLast));

                                myPolygon2.Points = myPointCollection22;
                                myPolygon2.RenderTransform = new RotateTransform(-1 * ang, d1 + d.Loch.X, d2 + d.Loch.Y - dLast);
                                myCanvaspart.Children.Add(myPolygon2);
                            }
                        }
                    }
            }
            else
            {
                //max Resultierende finden
                double maxRes = MainWindow.mainViewModel.DuebelListe.OrderBy(t => t.GetEinwirkungDuebelByID(printingEinwirkung.Id).Vresd).Last().GetEinwirkungDuebelByID(printingEinwirkung.Id).Vresd;
                // maxRes is the largest Vresd over all anchors, taken by sorting ascending and
                // reading Last, so an empty anchor list throws there. With no positive resultant,
                // no force arrows are drawn.
                if (maxRes > 0)
                {
                    // The anchor with the largest resultant sets the starting faktor.
                    Duebel maxDuebel = MainWindow.mainViewModel.DuebelListe.OrderBy(t => t.GetEinwirkungDuebelByID(printingEinwirkung.Id).Vresd).Last();
                    double x_value = 0, y_value = 0, dist1 = 0;
                    x_value = maxDuebel.GetEinwirkungDuebelByID(printingEinwirkung.Id).Vxd;
                    y_value = maxDuebel.GetEinwirkungDuebelByID(printingEinwirkung.Id).Vyd;
                    Point2D p = new Point2D(maxDuebel.MyPosition.X, maxDuebel.MyPosition.Z);
                    // Room is measured to the edges the force points toward. The sign of Vxd picks
                    // the left or right edge, and the sign of Vyd picks the edge through MaxY or
                    // MinY. A zero component contributes 0.
                    if (x_value < 0)
                    {
                        dist1 = distPunktGerade(new Point2D(MinX, MinY), new Point2D(MinX, MaxY), p);
                    }
                    else if (x_value > 0)
                    {
                        dist1 = distPunktGerade(new Point2D(MaxX, MinY), new Point2D(MaxX, MaxY), p);
                    }
                    double dist2 = 0;
                    if (y_value < 0)
                    {
                        dist2 = distPunktGerade(new Point2D(MinX, MaxY), new Point2D(MaxX, MaxY), p);
                    }
                    else if (y_value > 0)
                    {
                        dist2 = distPunktGerade(new Point2D(MinX, MinY), new Point2D(MaxX, MinY), p);
                    }
                    // The two edge distances are combined like the legs of a right triangle.
                    double dist = Math.Sqrt(Math.Pow(dist1, 2) + Math.Pow(dist2, 2));
                    // Maps the largest resultant to half of its room. Example: dist1 30 and dist2
                    // 40 give dist 50; with maxRes 10, faktor is 2.5 and that anchor's arrow is 25
                    // long.
                    double faktor = 0.5 * dist / maxRes;
                    //Duebel finden, die am weitesten ueberstehen
                    foreach (Duebel d in MainWindow.mainViewModel.DuebelListe)
                    {
                        double res = d.GetEinwirkungDuebelByID(printingEinwirkung.Id).Vresd;
                        x_value = d.GetEinwirkungDuebelByID(printingEinwirkung.Id).Vxd;
                        y_value = d.GetEinwirkungDuebelByID(printingEinwirkung.Id).Vyd;
                        p = new Point2D(d.MyPosition.X, d.MyPosition.Z);
                        // Anchors whose two components are both exactly zero are skipped. Every
                        // other anchor may lower faktor to half its own room over its resultant.
                        if (x_value.Equals(0) && y_value.Equals(0))
                        {
                        }
                        else
                        {
                            dist1 = 0;
                            if (x_value < 0)
                            {
                                dist1 = distPunktGerade(new Point2D(MinX, MinY), new Point2D(MinX, MaxY), p);
                            }
                            else if (x_value > 0)
                            {
                                dist1 = distPunktGerade(new Point2D(MaxX, MinY), new Point2D(MaxX, MaxY), p);
                            }
                            dist2 = 0;
                            if (y_value < 0)
                            {
                                dist2 = distPunktGerade(new Point2D(MinX, MaxY), new Point2D(MaxX, MaxY), p);
                            }
                            else if (y_value > 0)
                            {
                                dist2 = distPunktGerade(new Point2D(MinX, MinY), new Point2D(MaxX, MinY), p);
                            }
                            dist = Math.Sqrt(Math.Pow(dist1, 2) + Math.Pow(dist2, 2));
                            // If res is 0 while dist is positive, the ratio is infinite and
                            // Math.Min keeps the current faktor.
                            faktor = Math.Min(faktor, 0.5 * dist / res);
                        }
                    }


                    //Loecher
                    if (ivm.SelectedAnkerGruppe.Loecher != null)
                        if (ivm.SelectedAnkerGruppe.Loecher.Count > 0)
                        {
                            foreach (Duebel d in MainWindow.mainViewModel.DuebelListe)
                            {
                                //Zeichnen Resultierende ohne Bodeneinbindung
                                double length = d.GetEinwirkungDuebelByID(printingEinwirkung.Id).Vresd * faktor;
                                x_value = d.GetEinwirkungDuebelByID(printingEinwirkung.Id).Vxd;
                                y_value = d.GetEinwirkungDuebelByID(printingEinwirkung.Id).Vyd;
                                // Direction in degrees from both components. The transform negates
                                // it so that a positive Vyd points up on screen. Example: Vxd 3
                                // and Vyd 3 give 45°, drawn up and to the right.
                                double ang = Math.Atan2(y_value, x_value) * 180 / Math.PI;
                                if (length > 0)
                                {

                                    //Zeichnen Zugkraft bzw. Resultierende ohne Bodeneinbindung
                                    Polyline myPolyline = new Polyline();
                                    // Resultant arrows are dark red whatever their direction.
                                    myPolyline.Stroke = Brushes.DarkRed;
                                    myPolyline.StrokeThickness = thickness;
                                    if (scale > 0)
                                    {
                                        myPolyline.StrokeThickness = thickness * scale;
                                    }
                                    myPolyline.FillRule = FillRule.Nonzero;
                                    PointCollection myPointCollection = new PointCollection();
                                    myPointCollection.Add(new System.Windows.Point(d1 + d.Loch.X, d2 + d.Loch.Y));
                                    myPointCollection.Add(new System.Windows.Point(d1 + d.Loch.X + length, d2 + d.Loch.Y));
                                    myPolyline.Points = myPointCollection;
                                    myPolyline.RenderTransform = new RotateTransform(-1 * ang, d1 + d.Loch.X, d2 + d.Loch.Y);
                                    myCanvaspart.Children.Add(myPolyline);

                                    //Zeichnen Pfeil Zugkraft bzw. Resultierende ohne Bodeneinbindung
                                    Polygon myPolygon2 = new Polygon();
                                    myPolygon2.Stroke = Brushes.DarkRed;
                                    myPolygon2.StrokeThickness = thickness;
                                    if (scale > 0)
                                    {
                                        myPolygon2.StrokeThickness = thickness * scale;
                                    }
                                    myPolygon2.Fill = Brushes.DarkRed;
                                    PointCollection myPointCollection22 = new PointCollection();
                                    myPointCollection22.Add(new Point(d1 + d.Loch.X + length, d2 + d.Loch.Y));
                                    myPointCollection22.Add(new Point(d1 + d.Loch.X + length, d2 + d.Loch.Y + 1 * scale));
                                    myPointCollection22.Add(new Point(d1 + d.Loch.X + length + 5 * scale, d2 + d.Loch.Y));
                                    myPointCollection22.Add(new Point(d1 + d.Loch.X + length, d2 + d.Loch.Y - 1 * scale));
                                    myPointCollection22.Add(new Point(d1 + d.Loch.X + length, d2 + d.Loch.Y));

                                    myPolygon2.Points = myPointCollection22;
                                    myPolygon2.RenderTransform = new RotateTransform(-1 * ang, d1 + d.Loch.X, d2 + d.Loch.Y);
                                    myCanvaspart.Children.Add(myPolygon2);
                                }
                            }
                        }
                }
            }
            //Schwerpunkt Zuglast
            if (printingEinwirkung.Ergebnis.SummeZuglast > 0)
            {
                // Tension centroid, drawn when SummeZuglast is positive. It sits at (d1 + x, d2 -
                // y) from SchwerpunktZuglast, the same mapping as the compression cross.
                var myPath12 = new System.Windows.Shapes.Path();
                myPath12.Stroke = Brushes.Blue;
                myPath12.Fill = Brushes.Blue;
                myPath12.StrokeThickness = thickness;
                if (scale > 0)
                {
                    myPath12.StrokeThickness = thickness * scale;
                }

                x_Count = d1 + printingEinwirkung.Ergebnis.SchwerpunktZuglast[0];
                x_Count1 = d2 - printingEinwirkung.Ergebnis.SchwerpunktZuglast[1];
                // Two concentric circles in one group, one with a fixed radius of 2.5 and one with
                // radius 2.5·scale. At scale 1 they coincide.
                var Ellipse = new EllipseGeometry(new Point(x_Count, x_Count1), 2.5, 2.5);
                var Ellipse2 = new EllipseGeometry(new Point(x_Count, x_Count1), 2.5 * scale, 2.5 * scale);
                var myGeometryGroup4 = new GeometryGroup();

                myGeometryGroup4.Children.Add(Ellipse);
                myGeometryGroup4.Children.Add(Ellipse2);
                myPath12.Data = myGeometryGroup4;
                myCanvaspart.Children.Add(myPath12);

                TextBlock sz = new TextBlock();
                sz.FontSize = textSize;
                sz.Text = "Z";
                // The Z label sits 15·scale above and 5·scale right of the tension centroid.
                Canvas.SetTop(sz, d2 - printingEinwirkung.Ergebnis.SchwerpunktZuglast[1] - 15 * scale);
                Canvas.SetLeft(sz, d1 + printingEinwirkung.Ergebnis.SchwerpunktZuglast[0] + 5 * scale);
                myCanvaspart.Children.Add(sz);
            }
            //Schwerpunkt Drucklast
            if (printingEinwirkung.Ergebnis.SummeDrucklast > 0)
            {
                // Compression centroid from SchwerpunktDrucklast, drawn when SummeDrucklast is
                // positive, as a single circle of fixed radius 2.5. It lands on the centre of the
                // blue cross whenever that cross was drawn with the outline.
                var myPath13 = new System.Windows.Shapes.Path();
                myPath13.Stroke = Brushes.Blue;
                myPath13.Fill = Brushes.Blue;
                myPath13.StrokeThickness = thickness;
                if (scale > 0)
                {
                    myPath13.StrokeThickness = thickness * scale;
                }

                x_Count = d1 + printingEinwirkung.Ergebnis.SchwerpunktDrucklast[0];
                x_Count1 = d2 - printingEinwirkung.Ergebnis.SchwerpunktDrucklast[1];
                var Ellipse3 = new EllipseGeometry(new Point(x_Count, x_Count1), 2.5, 2.5);
                var myGeometryGroup5 = new GeometryGroup();
                myGeometryGroup5.Children.Add(Ellipse3);
                myPath13.Data = myGeometryGroup5;
                myCanvaspart.Children.Add(myPath13);

                TextBlock sz = new TextBlock();
                sz.FontSize = textSize;
                sz.Text = "D";
                // The D label is offset only 1·scale up and 1·scale right, much closer than the Z
                // label.
                Canvas.SetTop(sz, d2 - printingEinwirkung.Ergebnis.SchwerpunktDrucklast[1] - 1 * scale);
                Canvas.SetLeft(sz, d1 + printingEinwirkung.Ergebnis.SchwerpunktDrucklast[0] + 1 * scale);
                myCanvaspart.Children.Add(sz);
            }
            double sizex = 0, sizex1 = 0;
            // The canvas size is the bounding box plus 38·scale in width and 40·scale in height,
            // which leaves room for margins, axis arrows and labels. Example: x from -100 to 100,
            // y from -50 to 50, scale 2 gives 276 by 180.
            sizex = MaxX - MinX + 38 * scale;
            sizex1 = MaxY - MinY + 40 * scale;

            var size = new System.Windows.Size(sizex, sizex1);
            // Placeholder bitmap, replaced in each of the three branches below.
            RenderTargetBitmap rtb = new RenderTargetBitmap(1, 1, 96, 96, PixelFormats.Pbgra32);

            // Pixel count and DPI grow together (3× the pixels at 288 = 3 × 96 dpi), so the image
            // keeps the canvas size in device-independent units while gaining detail. Scales under
            // 0.25 get 4×, scales over 10 get 1×, and all others, including the no-plate case, get
            // 3×. The int cast applies before the multiply: a width of 276.6 gives 276 × 3 = 828
            // pixels.
            if (scale_abmessung < 0.25)
            {
                rtb = new RenderTargetBitmap((int)size.Width * 4, (int)size.Height * 4, 384, 384, PixelFormats.Pbgra32);
            }
            else if (scale_abmessung > 10)
            {
                rtb = new RenderTargetBitmap((int)(size.Width), (int)(size.Height), 96, 96, PixelFormats.Pbgra32);
            }
            else
            {
                rtb = new RenderTargetBitmap((int)size.Width * 3, (int)size.Height * 3, 288, 288, PixelFormats.Pbgra32);
            }
            // The canvas is not placed in a window, so Measure and Arrange give it and its
            // positioned children a layout before Render draws them into the bitmap.
            myCanvaspart.Measure(size);
            myCanvaspart.Arrange(new Rect(size));
            rtb.Render(myCanvaspart);
            // Overwritten by the encoded bytes in the memory-stream branch.
            var png = new Byte[1024];
            PngBitmapEncoder png2 = new PngBitmapEncoder();
            // One PNG frame taken from the rendered bitmap.
            png2.Frames.Add(BitmapFrame.Create(rtb));
            if (einzeln)
            {
                // With einzeln set, the encoded image goes to a file under TempDateiPfad named
                // with lf, and the returned array is the one allocated above.
                using (Stream file = File.Create(MainWindow.mainViewModel.TempDateiPfad + "\\Lastfall" + lf.ToString() + ".bmp")) { png2.Save(file); }
            }
            else
            {
                using (var file = new System.IO.MemoryStream())
                {
                    // Encodes into memory, then copies the whole stream into the returned array.
                    png2.Save(file);
                    png = file.ToArray();
                }
            }
            // Clear runs only after the image has been encoded, so it does not change the bytes
            // already produced.
            rtb.Clear();
            rtb = null;
            return png;
        }
    }
}
