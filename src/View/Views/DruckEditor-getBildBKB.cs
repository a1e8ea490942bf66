/*
 * Draws a plan view for one concrete edge breakout case and returns it as PNG bytes. The view
 * holds the anchor plate, the four concrete edges, the coordinate axes, the numbered dowel holes
 * and scaled load arrows, all built on a Canvas that is never shown. The extents of the plate and
 * edges are computed first and set the origin offsets distance and distance2, which every later
 * shape adds to its own coordinates. For the arrows, one pass over the loads finds a common length
 * scale and a second pass draws them. The image size comes from the same extents. All inputs
 * besides the parameters are read from MainWindow.mainViewModel and ivm.
 */
using AnchorDesign.Backend;
using AnchorDesign.View.ViewModels;
using System;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.IO;
using System.Windows.Media.Imaging;
using System.Collections.Generic;
using System.Windows.Media;
using System.Windows.Shapes;
using Path = System.Windows.Shapes.Path;

namespace AnchorDesign.View.Views
{
    public partial class DruckEditor : Window
    {
        /// <summary>
        /// Erstellt ein Bild der Querlasten an der BK mit Richtungspfeilen
        /// </summary>
        /// <param name="lf"> Lastfallnummer </param>
        public static byte[] getPictureBKB(int lf, double xx, double yy, FallBetonkantenbruch fallBKB, string typ)
        {
            // typ selects the dowel set and the arrow kind: "V" uses the case's own dowel group
            // and draws the loads from Querlasten_V_Rand, "M" uses the full DuebelListe and draws
            // Querlasten_M, and any other value draws holes and labels with no arrows.
            var duebelGr = new List<Duebel>();
            if(typ == "V")
            {
                duebelGr = fallBKB.MassgBetonkantenbruch.DuebelGruppeLV;
            } else
            {
                duebelGr = MainWindow.mainViewModel.DuebelListe.ToList();
            }

            Canvas canvas = new();
            double xmin = 0;
            double xmax = 0;
            double ymin = 0;
            double ymax = 0;
            // Half of the selected anchor's Av_df; each dowel number label is shifted by this
            // amount right of and below its hole centre.
            double offset = MainWindow.mainViewModel.SelectedAnchor.Av_df / 2;
            // Modifikatoren
            double fontsize = 10;
            double linethickness = 0.50;
            double distance = 5;
            double distance2 = 10;
            double factor = 1;

            // The plate branch runs only for a plate Id above 0 other than 30000. Otherwise no
            // plate is drawn, factor stays 1 and the extents fall back to a fixed ±50 square.
            if (ivm.SelectedAnkerPlatte.Id != 30000 && ivm.SelectedAnkerPlatte.Id > 0)
            {
                // The scale factor is taken from whichever dimension dominates. Example: DimxText
                // 300 and DimyText 200 give a ratio of 1.5, so factor = 200 / yy, and yy = 100
                // gives 2. That doubles the font size to 20 and the margins to 10 and 20.
                if (ivm.DimxText / ivm.DimyText > 2)
                {
                    factor = ivm.DimxText / xx;
                }
                else
                {
                    factor = ivm.DimyText / yy;
                }

                // The factor > 0 guard keeps the defaults when the ratio comes out zero or
                // negative, so fonts and margins never shrink to zero.
                if (factor > 0)
                {
                    fontsize = 10 * factor;
                    distance *= factor;
                    distance2 *= factor;
                }

                var platte = new List<Point2D>(ivm.SelectedAnkerPlatte.PlattenEckpunkte);
                // Sorting and taking First and Last gives the minimum and maximum of the corner
                // coordinates. First throws if the plate has no corner points.
                xmin = platte.OrderBy(t => t.X).Select(t => t.X).First();
                xmax = platte.OrderBy(t => t.X).Select(t => t.X).Last();
                ymin = platte.OrderBy(t => t.Y).Select(t => t.Y).First();
                ymax = platte.OrderBy(t => t.Y).Select(t => t.Y).Last();

                // The extents grow to include the concrete edges. The left margin is widened by
                // |xmin| and the top margin by |ymin|, so the most negative x and y land about
                // 5·factor and 10·factor inside the canvas. Edge distances to the left and upward
                // are stored as positive values and negated here.
                xmin = Math.Min(xmin, -1 * MainWindow.mainViewModel.BetonrandXneg);
                distance += Math.Abs(xmin);
                xmax = Math.Max(xmax, MainWindow.mainViewModel.BetonrandXpos);
                ymin = Math.Min(ymin, -1 * MainWindow.mainViewModel.BetonrandYpos);
                distance2 += Math.Abs(ymin);
                ymax = Math.Max(ymax, MainWindow.mainViewModel.BetonrandYneg);


                // Ankerplatte
                Path betonplatte = new Path();
                betonplatte.Stroke = Brushes.Black;
                betonplatte.Fill = Brushes.White;
                betonplatte.StrokeThickness = linethickness;
                // Stroke widths are multiplied by factor throughout so that lines keep their
                // weight relative to the scaled text.
                if (factor > 0)
                {
                    betonplatte.StrokeThickness = linethickness * factor;
                }

                betonplatte.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                betonplatte.VerticalAlignment = System.Windows.VerticalAlignment.Center;

                PathFigure myPathFigure = new PathFigure();
                PathFigure myPathFigure2 = new PathFigure();

                PathGeometry myPathGeometry = new PathGeometry();
                // For plate Id 60000 the corner list is split into two halves, and each becomes a
                // separate figure in the same geometry. With an odd count the second half takes
                // the extra point: 7 corners become 3 and 4.
                if (MainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.Id == 60000)
                {
                    var polyLine1 = new List<Point2D>();
                    var polyLine2 = new List<Point2D>();
                    for (int i = 0; i < MainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.PlattenEckpunkte.Count / 2; i++)
                    {
                        polyLine1.Add(MainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.PlattenEckpunkte[i]);
                    }
                    for (int i = MainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.PlattenEckpunkte.Count / 2; i < MainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.PlattenEckpunkte.Count; i++)
                    {
                        polyLine2.Add(MainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.PlattenEckpunkte[i]);
                    }


                    myPathFigure = getPolyLine(polyLine1, distance, distance2);
                    myPathGeometry.Figures.Add(myPathFigure);

                    myPathFigure2 = getPolyLine(polyLine2, distance, distance2);
                    myPathGeometry.Figures.Add(myPathFigure2);

                }
                else
                {
                    // Every other plate is one polyline figure through all of its corners, offset
                    // by the origin margins.
                    myPathFigure = getPolyLine(ivm.SelectedAnkerPlatte.PlattenEckpunkte, distance, distance2);
                    myPathGeometry.Figures.Add(myPathFigure);
                }
                betonplatte.Data = myPathGeometry;

                canvas.Children.Add(betonplatte);
            }
            else
            {
                xmin = -50;
                xmax = 50;
                ymin = xmin;
                ymax = xmax;
            }

            // BK rechteckig
            LineGeometry b_lg_1 = new(new(distance - MainWindow.mainViewModel.BetonrandXneg, distance2 - MainWindow.mainViewModel.BetonrandYpos), new(distance + MainWindow.mainViewModel.BetonrandXpos, distance2 - MainWindow.mainViewModel.BetonrandYpos));
            // The line is widened into a thin area geometry so the Path can stroke it. The visible
            // width then comes from StrokeThickness (2·factor), not from the 0.1 pen.
            Geometry b_g_1 = b_lg_1.GetWidenedPathGeometry(new Pen(System.Windows.Media.Brushes.Black, 0.1));

            Path b_p_1 = new Path();
            b_p_1.Stroke = Brushes.Black;
            b_p_1.Fill = Brushes.White;
            b_p_1.StrokeThickness = 2;
            if (factor > 0)
            {
                b_p_1.StrokeThickness = 2 * factor;
            }
            // An edge is drawn solid only when its checkbox (top here) is set; an unchecked edge
            // gets a 1-on, 2-off dash pattern. The other three edges follow the same rule with
            // their own flags.
            if (!ivm.RandObenChecked)
            {
                b_p_1.StrokeDashArray = new System.Windows.Media.DoubleCollection
                {
                    1,
                    2
                };
            }
            b_p_1.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            b_p_1.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            b_p_1.Data = b_g_1;
            canvas.Children.Add(b_p_1);


            // Lower edge, at BetonrandYneg below the origin, spanning the same x range as the
            // upper edge.
            LineGeometry b_lg_2 = new(new(distance - MainWindow.mainViewModel.BetonrandXneg, distance2 + MainWindow.mainViewModel.BetonrandYneg), new(distance + MainWindow.mainViewModel.BetonrandXpos, distance2 + MainWindow.mainViewModel.BetonrandYneg));
            Geometry b_g_2 = b_lg_2.GetWidenedPathGeometry(new Pen(System.Windows.Media.Brushes.Black, 0.1));

            Path b_p_2 = new Path();
            b_p_2.Stroke = Brushes.Black;
            b_p_2.Fill = Brushes.White;
            b_p_2.StrokeThickness = 2;
            if (factor > 0)
            {
                b_p_2.StrokeThickness = 2 * factor;
            }
            if (!ivm.RandUntenChecked)
            {
                b_p_2.StrokeDashArray = new System.Windows.Media.DoubleCollection
                {
                    1,
                    2
                };
            }
            b_p_2.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            b_p_2.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            b_p_2.Data = b_g_2;
            canvas.Children.Add(b_p_2);

            // Right edge, a vertical line at BetonrandXpos right of the origin, joining the ends
            // of the upper and lower edges.
            LineGeometry b_lg_3 = new(new(distance + MainWindow.mainViewModel.BetonrandXpos, distance2 - MainWindow.mainViewModel.BetonrandYpos), new(distance + MainWindow.mainViewModel.BetonrandXpos, distance2 + MainWindow.mainViewModel.BetonrandYneg));
            Geometry b_g_3 = b_lg_3.GetWidenedPathGeometry(new Pen(System.Windows.Media.Brushes.Black, 0.1));

            Path b_p_3 = new Path();
            b_p_3.Stroke = Brushes.Black;
            b_p_3.Fill = Brushes.White;
            b_p_3.StrokeThickness = 2;
            if (factor > 0)
            {
                b_p_3.StrokeThickness = 2 * factor;
            }
            if (!ivm.RandRechtsChecked)
            {
                b_p_3.StrokeDashArray = new System.Windows.Media.DoubleCollection
                {
                    1,
                    2
                };
            }
            b_p_3.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            b_p_3.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            b_p_3.Data = b_g_3;
            canvas.Children.Add(b_p_3);

            // Left edge, a vertical line at BetonrandXneg left of the origin, closing the
            // rectangle.
            LineGeometry b_lg_4 = new(new(distance - MainWindow.mainViewModel.BetonrandXneg, distance2 - MainWindow.mainViewModel.BetonrandYpos), new(distance - MainWindow.mainViewModel.BetonrandXneg, distance2 + MainWindow.mainViewModel.BetonrandYneg));
            Geometry b_g_4 = b_lg_4.GetWidenedPathGeometry(new Pen(System.Windows.Media.Brushes.Black, 0.1));

            Path b_p_4 = new Path();
            b_p_4.Stroke = System.Windows.Media.Brushes.Black;
            b_p_4.Fill = System.Windows.Media.Brushes.White;
            b_p_4.StrokeThickness = 2;
            if (factor > 0)
            {
                b_p_4.StrokeThickness = 2 * factor;
            }
            if (!ivm.RandLinksChecked)
            {
                b_p_4.StrokeDashArray = new System.Windows.Media.DoubleCollection
                {
                    1,
                    2
                };
            }
            b_p_4.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            b_p_4.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            b_p_4.Data = b_g_4;
            canvas.Children.Add(b_p_4);

            // Koordinatenachsen
            Path b_p_5 = new Path();
            b_p_5.Stroke = System.Windows.Media.Brushes.ForestGreen;
            b_p_5.StrokeThickness = linethickness;
            if (factor > 0)
            {
                b_p_5.StrokeThickness = linethickness * factor;
            }
            b_p_5.StrokeDashArray = new System.Windows.Media.DoubleCollection
            {
                2
            };

            // The x axis runs from the origin to 10·factor past xmax, and its label sits 5·factor
            // before the axis end. The y axis runs upward on screen, to 10·factor beyond ymin.
            LineGeometry myLineGeometry = new(new(distance, distance2), new(distance + xmax + 10 * factor, distance2));
            TextBlock xlabel = new TextBlock();
            xlabel.FontSize = fontsize;
            xlabel.Text = "x";
            Canvas.SetTop(xlabel, distance2 - 1 * factor);
            Canvas.SetLeft(xlabel, distance + xmax + 5 * factor);

            canvas.Children.Add(xlabel);

            LineGeometry myLineGeometry2 = new(new(distance, distance2), new(distance, distance2 + ymin - 10 * factor));
            TextBlock ylabel = new TextBlock();
            ylabel.FontSize = fontsize;
            ylabel.Text = "y";
            // The y label is placed at a fixed −5·factor from the canvas top instead of at the
            // axis end, so with a large |ymin| it can sit away from the axis tip.
            Canvas.SetTop(ylabel, -5 * factor);
            Canvas.SetLeft(ylabel, distance + 5 * factor);

            canvas.Children.Add(ylabel);

            GeometryGroup lineGeometryGroup = new();
            lineGeometryGroup.Children.Add(myLineGeometry);
            lineGeometryGroup.Children.Add(myLineGeometry2);

            b_p_5.Data = lineGeometryGroup;

            canvas.Children.Add(b_p_5);

            // Löcher/Dübel
            if (ivm.SelectedAnkerGruppe.Loecher != null && ivm.SelectedAnkerGruppe.Loecher.Count > 0)
            {
                var loecherKoordinaten = new List<Point2D>();
                Path lochpath = new();
                Canvas.SetTop(lochpath, distance2);
                Canvas.SetLeft(lochpath, distance);
                lochpath.Stroke = Brushes.Blue;
                lochpath.StrokeThickness = linethickness;
                if (factor > 0)
                {
                    lochpath.StrokeThickness = linethickness * factor;
                }
                foreach (var anker in duebelGr)
                {
                    // Each hole is drawn as a polygon centred at the dowel's Loch position plus
                    // the origin offsets. Its size comes from the hole's Breite and Hoehe.
                    Polygon polygon = getPolygon(createHole(anker.Loch.ApLoch.Breite, anker.Loch.ApLoch.Hoehe, 36), Colors.Black, Colors.Black, distance + anker.Loch.X, distance2 + anker.Loch.Y, linethickness, factor, 1);

                    canvas.Children.Add(polygon);

                    TextBlock ankernummer = new TextBlock();
                    ankernummer.FontSize = fontsize;
                    ankernummer.Text = anker.DuebelNummer.ToString();
                    Canvas.SetTop(ankernummer, distance2 + anker.Loch.Y + offset);
                    Canvas.SetLeft(ankernummer, distance + anker.Loch.X + offset);

                    canvas.Children.Add(ankernummer);

                }
            }

            if (typ == "V")
            {
                // The third entry of each load row is compared with DuebelNummer below, so it
                // carries a dowel number. Sorting both lists by that number lets the drawing loop
                // pair them by position.
                var querL = fallBKB.Querlasten_V_Rand.OrderBy(oq => oq.ElementAt(2));
                var duebelG = duebelGr.OrderBy(om => om.DuebelNummer);
                double max_querL = 0;
                double max_querLduebelId = 0;
                double max_querLduebelX = 0;
                double max_querLduebelY = 0;
                double dlQuLVmax = 0;
                // First pass: this loop only computes the arrow length scale, and nothing is
                // drawn. The running maximum load magnitude and its dowel number and components
                // are tracked as it goes.
                for (int i = 0; i < fallBKB.Querlasten_V_Rand.Count(); i++)
                {
                    double qX = fallBKB.Querlasten_V_Rand.ElementAt(i)[0];
                    double qY = fallBKB.Querlasten_V_Rand.ElementAt(i)[1];

                    double qQ = Math.Sqrt(Math.Pow(qX, 2) + Math.Pow(qY, 2));
                    if (max_querL < qQ)
                    {
                        max_querL = qQ;
                        max_querLduebelId = fallBKB.Querlasten_V_Rand.ElementAt(i)[2];
                        max_querLduebelX = qX;
                        max_querLduebelY = qY;
                    }
                    if (qQ > 0)
                    {
                        // The dowel looked up is the one whose number matches the largest load
                        // found so far, not the current row. If no number matches, the new
                        // Duebel(0) placeholder is used.
                        Duebel duebel = new Duebel(0);
                        foreach (var d in duebelGr)
                        {
                            if (d.DuebelNummer == (int)max_querLduebelId)
                            {
                                duebel = d;
                            }

                        }
                        // Distances are measured from the dowel's MyPosition X and Z, not from
                        // Loch, against the bounding box lines. The side comes from the sign of
                        // the maximum load's components: negative x uses the line at xmin,
                        // positive x uses xmax, negative y uses ymax and positive y uses ymin. A
                        // zero component leaves that part at 0.
                        Point2D punktDuebel = new Point2D(duebel.MyPosition.X, duebel.MyPosition.Z);
                        double dX = 0;
                        if (max_querLduebelX < 0)
                        {
                            dX = distPunktGerade(new Point2D(xmin, ymin), new Point2D(xmin, ymax), punktDuebel);
                        }
                        else if (max_querLduebelX > 0)
                        {
                            dX = distPunktGerade(new Point2D(xmax, ymin), new Point2D(xmax, ymax), punktDuebel);
                        }
                        double dY = 0;
                        if (max_querLduebelY < 0)
                        {
                            dY = distPunktGerade(new Point2D(xmin, ymax), new Point2D(xmax, ymax), punktDuebel);
                        }
                        else if (max_querLduebelY > 0)
                        {
                            dY = distPunktGerade(new Point2D(xmin, ymin), new Point2D(xmax, ymin), punktDuebel);
                        }

                        // dMin combines the two distances. Example: dX = 30 and dY = 40 give 50.
                        double dMin = Math.Sqrt(Math.Pow(dX, 2) + Math.Pow(dY, 2));

                        // Zero marks "no scale yet". The first nonzero load sets the scale from
                        // the current maximum, and later loads can only lower it to the smallest
                        // 0.5·dMin/qQ. Example: dMin 50 and max 25 give 1 drawing unit per load
                        // unit, so that arrow reaches half of dMin.
                        if (dlQuLVmax.Equals(0))
                        {
                            dlQuLVmax = (0.50 * dMin / max_querL);
                        }
                        else
                        {
                            dlQuLVmax = Math.Min(dlQuLVmax, (0.50 * dMin / qQ));
                        }
                    }


                }


                if (ivm.SelectedAnkerGruppe.Loecher != null && ivm.SelectedAnkerGruppe.Loecher.Count > 0)
                {
                    // Second pass: the i-th load row in dowel-number order is drawn at the i-th
                    // dowel in number order. The two lists must match one to one, and ElementAt
                    // throws if there are fewer dowels than load rows.
                    for (int i = 0; i < querL.Count(); i++)
                    {
                        double qX = querL.ElementAt(i)[0];
                        double qY = querL.ElementAt(i)[1];

                        double qQ = Math.Sqrt(Math.Pow(qX, 2) + Math.Pow(qY, 2));
                        var d = duebelG.ElementAt(i);

                        double length = qQ * dlQuLVmax;
                        // Atan2 gives the load direction in degrees in the drawing's x/y sense.
                        // Example: qX = 0 and qY = 5 give 90°.
                        double angleDegrees = Math.Atan2(qY, qX) * (180 / Math.PI);

                        // Rows with zero load, or any row when the scale stayed 0, get no arrow.
                        if (length > 0)
                        {
                            Polyline pl = new Polyline();
                            pl.Stroke = Brushes.DarkRed;
                            pl.StrokeThickness = linethickness;
                            if (factor > 0)
                            {
                                pl.StrokeThickness = linethickness * factor;
                            }
                            pl.FillRule = FillRule.Nonzero;
                            PointCollection polylinePoints = new PointCollection();
                            // The shaft is built pointing along +x from the hole centre and then
                            // rotated about that centre. The angle is negated because canvas y
                            // points down, so a positive y load points up on screen: 90° becomes a
                            // −90° turn.
                            polylinePoints.Add(new System.Windows.Point(distance + d.Loch.X, distance2 + d.Loch.Y));
                            polylinePoints.Add(new System.Windows.Point(distance + d.Loch.X + length, distance2 + d.Loch.Y));
                            pl.Points = polylinePoints;

                            pl.RenderTransform = new RotateTransform(-1 * angleDegrees, distance + d.Loch.X, distance2 + d.Loch.Y);

                            canvas.Children.Add(pl);

                            Polygon p = new Polygon();
                            p.Stroke = Brushes.DarkRed;
                            p.StrokeThickness = linethickness;
                            if (factor > 0)
                            {
                                p.StrokeThickness = linethickness * factor;
                            }
                            p.Fill = Brushes.DarkRed;

                            // The arrowhead is a filled diamond-like triangle at the shaft tip,
                            // 5·factor long and 2·factor wide. It gets the same rotation about the
                            // hole centre so it stays aligned with the shaft.
                            PointCollection polygonPoints = new PointCollection();
                            polygonPoints.Add(new System.Windows.Point(distance + d.Loch.X + length, distance2 + d.Loch.Y));
                            polygonPoints.Add(new System.Windows.Point(distance + d.Loch.X + length, distance2 + d.Loch.Y + 1 * factor));
                            polygonPoints.Add(new System.Windows.Point(distance + d.Loch.X + length + 5 * factor, distance2 + d.Loch.Y));
                            polygonPoints.Add(new System.Windows.Point(distance + d.Loch.X + length, distance2 + d.Loch.Y - 1 * factor));
                            polygonPoints.Add(new System.Windows.Point(distance + d.Loch.X + length, distance2 + d.Loch.Y));
                            p.Points = polygonPoints;

                            p.RenderTransform = new RotateTransform(-1 * angleDegrees, distance + d.Loch.X, distance2 + d.Loch.Y);

                            canvas.Children.Add(p);
                        }


                    }

                }
            }

            if (typ == "M")
            {
                // Moment rows follow the same two-pass scheme as the shear loads. The first two
                // entries are the components and the third is the dowel number, and the arrows are
                // drawn in dark blue.
                var momente = fallBKB.Querlasten_M.OrderBy(oq => oq.ElementAt(2));
                var duebelG = duebelGr.OrderBy(om => om.DuebelNummer);
                double max_m = 0;
                double max_maid = 0;
                double max_mx = 0;
                double max_my = 0;
                double dmaM = 0;
                // Finds the common scale so that arrow lengths depend on the largest moment and on
                // the box lines around its dowel.
                for (int i = 0; i < fallBKB.Querlasten_M.Count(); i++)
                {
                    double mx = fallBKB.Querlasten_M.ElementAt(i)[0];
                    double my = fallBKB.Querlasten_M.ElementAt(i)[1];

                    double m = Math.Sqrt(Math.Pow(mx, 2) + Math.Pow(my, 2));
                    if (max_m < m)
                    {
                        max_m = m;
                        max_maid = fallBKB.Querlasten_M.ElementAt(i)[2];
                        max_mx = mx;
                        max_my = my;
                    }
                    if (m > 0)
                    {
                        Duebel duebel = new Duebel(0);
                        foreach (var d in duebelGr)
                        {
                            if (d.DuebelNummer == (int)max_maid)
                            {
                                duebel = d;
                            }

                        }
                        Point2D punktDuebel = new Point2D(duebel.MyPosition.X, duebel.MyPosition.Z);
                        double dX = 0;
                        if (max_mx < 0)
                        {
                            dX = distPunktGerade(new Point2D(xmin, ymin), new Point2D(xmin, ymax), punktDuebel);
                        }
                        else if (max_mx > 0)
                        {
                            dX = distPunktGerade(new Point2D(xmax, ymin), new Point2D(xmax, ymax), punktDuebel);
                        }
                        double dY = 0;
                        if (max_my < 0)
                        {
                            dY = distPunktGerade(new Point2D(xmin, ymax), new Point2D(xmax, ymax), punktDuebel);
                        }
                        else if (max_my > 0)
                        {
                            dY = distPunktGerade(new Point2D(xmin, ymin), new Point2D(xmax, ymin), punktDuebel);
                        }

                        double dMin = Math.Sqrt(Math.Pow(dX, 2) + Math.Pow(dY, 2));

                        // Same zero-sentinel scaling: the first nonzero moment uses the running
                        // maximum, and later ones keep the smallest 0.5·dMin/m.
                        if (dmaM.Equals(0))
                        {
                            dmaM = (0.50 * dMin / max_m);
                        }
                        else
                        {
                            dmaM = Math.Min(dmaM, (0.50 * dMin / m));
                        }
                    }
                }


                if (ivm.SelectedAnkerGruppe.Loecher != null && ivm.SelectedAnkerGruppe.Loecher.Count > 0)
                {
                    // Moments pair with dowels by index in number order, as the shear loads do, so
                    // the counts must agree.
                    for (int i = 0; i < momente.Count(); i++)
                    {
                        double mx = momente.ElementAt(i)[0];
                        double my = momente.ElementAt(i)[1];

                        double m = Math.Sqrt(Math.Pow(mx, 2) + Math.Pow(my, 2));
                        var d = duebelG.ElementAt(i);

                        double length = m * dmaM;
                        double angleDegrees = Math.Atan2(my, mx) * (180 / Math.PI);

                        if (length > 0)
                        {
                            Polyline pl = new Polyline();
                            pl.Stroke = Brushes.DarkBlue;
                            pl.StrokeThickness = linethickness;
                            if (factor > 0)
                            {
                                pl.StrokeThickness = linethickness * factor;
                            }
                            pl.FillRule = FillRule.Nonzero;
                            PointCollection polylinePoints = new PointCollection();
                            polylinePoints.Add(new System.Windows.Point(distance + d.Loch.X, distance2 + d.Loch.Y));
                            polylinePoints.Add(new System.Windows.Point(distance + d.Loch.X + length, distance2 + d.Loch.Y));
                            pl.Points = polylinePoints;

                            pl.RenderTransform = new RotateTransform(-1 * angleDegrees, distance + d.Loch.X, distance2 + d.Loch.Y);

                            canvas.Children.Add(pl);

                            Polygon p = new Polygon();
                            p.Stroke = Brushes.DarkBlue;
                            p.StrokeThickness = linethickness;
                            if (factor > 0)
                            {
                                p.StrokeThickness = linethickness * factor;
                            }
                            p.Fill = Brushes.DarkBlue;

                            PointCollection polygonPoints = new PointCollection();
                            polygonPoints.Add(new System.Windows.Point(distance + d.Loch.X + length, distance2 + d.Loch.Y));
                            polygonPoints.Add(new System.Windows.Point(distance + d.Loch.X + length, distance2 + d.Loch.Y + 1 * factor));
                            polygonPoints.Add(new System.Windows.Point(distance + d.Loch.X + length + 5 * factor, distance2 + d.Loch.Y));
                            polygonPoints.Add(new System.Windows.Point(distance + d.Loch.X + length, distance2 + d.Loch.Y - 1 * factor));
                            polygonPoints.Add(new System.Windows.Point(distance + d.Loch.X + length, distance2 + d.Loch.Y));
                            p.Points = polygonPoints;

                            p.RenderTransform = new RotateTransform(-1 * angleDegrees, distance + d.Loch.X, distance2 + d.Loch.Y);

                            canvas.Children.Add(p);
                        }
                    }

                }
            }
            // The image size spans the combined plate and edge extents plus margins of 15·factor
            // and 20·factor. Example: xmin −60, xmax 60 and factor 1 give a width of 135.
            double gwidth = xmax - xmin + 15;
            double gheight = ymax - ymin + 20;

            if (factor > 0)
            {
                gwidth = xmax - xmin + 15 * factor;
                gheight = ymax - ymin + 20 * factor;
            }

            Size size = new Size(gwidth, gheight);
            // The bitmap has three times the pixels at 288 DPI, which is three times the 96 DPI
            // WPF unit, so the drawing keeps its logical size at a higher resolution. The int cast
            // applies before the multiply: 135.7 becomes 135·3 = 405 pixels.
            RenderTargetBitmap pngImage = new RenderTargetBitmap((int)size.Width * 3, (int)size.Height * 3, 288, 288, PixelFormats.Pbgra32);
            // The canvas is never placed in a window, so Measure and Arrange run layout by hand.
            // Only then does Render draw the children at their Canvas positions.
            canvas.Measure(size);
            canvas.Arrange(new Rect(size));
            pngImage.Render(canvas);
            byte[] returnImage = new byte[1024];
            PngBitmapEncoder encoder = new PngBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(pngImage));

            // The rendered frame is encoded as PNG into memory, and the stream's bytes become the
            // return value.
            using (MemoryStream ms = new MemoryStream())
            {
                encoder.Save(ms);
                returnImage = ms.ToArray();
            }
            pngImage.Clear();
            pngImage = null;
            return returnImage;
        }
    }
}
