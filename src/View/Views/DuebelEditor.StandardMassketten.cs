/*
 * Builds the dimension chains (Massketten) of the 2D anchor editor inside Massketten2D. When
 * DefaulMasketten is set, it draws blue line paths from the point lists of a Masskette2D built
 * from the editor's line fields. It then places text boxes showing the distances between
 * consecutive sorted intersection points along X and Y, the plate width and height, and any
 * selected edge margins; otherwise it hands off to InnereMaskettenDraw. The X pass and the Y pass
 * each walk a sorted list held in a field, use the fields p and q as running indices, and clear
 * the list when done, so each call starts from empty lists. Each label is centred on its segment
 * by putting its left or top edge at the segment start plus half the length minus 10, and values
 * use the format "0.#", so 12.34 reads "12.3" and 40 reads "40". The plate width and height boxes
 * are enabled, bordered and wired to their own key handlers, while the distance labels are
 * disabled.
 */
using AnchorDesign.Backend;
using AnchorDesign.Backend.Editoren.Editor2D;
using AnchorDesign.View.ViewModels;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Shapes;

namespace AnchorDesign.View.Views
{
    /// <summary>
    /// Interaktionslogik für DuebelEditor.xaml
    /// </summary>
    public partial class DuebelEditor: Window
    {
        #region __________________________StandardMassketten __________________________
        /// <summary>
        /// Entry point for the dimension layout. SelectedAnkerPlatte.Id is read before branching,
        /// so a plate must be selected even when the else path runs. The default path calls Last()
        /// on the sorted Y list and indexes the plate point lists at [0] and [1] without checks, so
        /// an empty Y list or fewer than two plate points ends in an exception.
        /// </summary>
        public void StandardMassketten()
        {

            #region *** äußere Massketten ***


            // Massketten2D and G2DCanvas are passed by ref, so these calls may replace the
            // containers themselves; everything added below goes into whatever Massketten2D refers
            // to after they return.
            RemoveObjects(ref Massketten2D);
            drawMassketten(ref Massketten2D, ref G2DCanvas);
            // Origin of the drawing in canvas coordinates; anchor coordinates, the minX/minY edge
            // tests and the margin label positions below are all shifted by it.
            Point Nullpunkt = new Point(viewModel.NullPunktX, viewModel.NullPunktY);
            PointCollection AnkerplattenX_Achse = new PointCollection();
            PointCollection AnkerplattenY_Achse = new PointCollection();
            // Built once before the branch so the loop headers below have point lists to
            // enumerate; every later instance is built from the same editor fields.
            Masskette2D maskette2D = new Masskette2D(StartLineXCoordinate, StartLineYCoordinate, EndLineXCoordinate, EndLineYCoordinate, LineThichness, LineID);
            // Throws if no plate is selected; read again before the Y pass, where id 40000 changes
            // the sign of the displayed Y values.
            int AnkerPlatteId = MainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.Id;
            List<Point2D> AnkerPlattenEcken = new List<Point2D>();
            #endregion

            #region *** Innere Massketten ***

            if (DefaulMasketten == true)
            {
                int z = 0;
                int y = 0;
                int h = 0;
                int o = 0;
                // The foreach enumerates the Startpoints of the instance that existed when the
                // loop began, while the body replaces maskette2D and indexes the new instance's
                // Startpoints and Endpoints with z, so those lists need at least as many entries
                // as the enumerated one.
                foreach (Point item in maskette2D.Startpoints)
                {
                    maskette2D = new Masskette2D(StartLineXCoordinate, StartLineYCoordinate, EndLineXCoordinate, EndLineYCoordinate, LineThichness, LineID);
                    // The shared geometry's endpoints are overwritten with pair z, so each Path
                    // shows exactly one line of the chain.
                    maskette2D.MassketteGeo.StartPoint = maskette2D.Startpoints[z];
                    maskette2D.MassketteGeo.EndPoint = maskette2D.Endpoints[z];
                    // Each line gets its own Path with a 1-pixel blue stroke that uses the
                    // geometry of its own fresh Masskette2D.
                    System.Windows.Shapes.Path Ddd_Masskette = new System.Windows.Shapes.Path();
                    Ddd_Masskette.Stroke = System.Windows.Media.Brushes.Blue;
                    Ddd_Masskette.StrokeThickness = 1;
                    Ddd_Masskette.Data = maskette2D.MassketteGeo;
                    Massketten2D.Children.Add(Ddd_Masskette);


                    // One read-only, transparent box per chain line, filled from the TextboxInhalt
                    // field; no Canvas position is set for it here.
                    textfeld2D = new Textfeld2D( TextBoxWidth,  TextBoxHeight, TextSize, ZommState, TextDegreeDirection, TextBoxId, TextboxInhalt, TextBoxstart, TextBoxend);
                    textfeld2D.Background = System.Windows.Media.Brushes.Transparent;
                    textfeld2D.BorderThickness = new Thickness(0);
                    textfeld2D.IsReadOnly = true;
                    double TopX2D = maskette2D.Endpoints[z].X;
                    double LeftX2D = maskette2D.Startpoints[z].X;
                    double TopY2D = maskette2D.Endpoints[z].Y;
                    double LeftY2D = maskette2D.Startpoints[z].Y;
                    Massketten2D.Children.Add(textfeld2D);
                    z++;
                }


                // Same pattern for the helper lines: index y pairs HilfslineStart with
                // HilfslineEnde.
                foreach (Point item in maskette2D.HilfslineStart)
                {
                    maskette2D = new Masskette2D(StartLineXCoordinate, StartLineYCoordinate, EndLineXCoordinate, EndLineYCoordinate, LineThichness, LineID);
                    maskette2D.MassketteGeo.StartPoint = maskette2D.HilfslineStart[y];
                    maskette2D.MassketteGeo.EndPoint = maskette2D.HilfslineEnde[y];
                    System.Windows.Shapes.Path Ddd_Masskette = new System.Windows.Shapes.Path();
                    Ddd_Masskette.Stroke = System.Windows.Media.Brushes.Blue;
                    Ddd_Masskette.StrokeThickness = 1;
                    Ddd_Masskette.Data = maskette2D.MassketteGeo;
                    Massketten2D.Children.Add(Ddd_Masskette);
                    y++;
                }

                // Concrete edge lines, pairing BetonLineStart with BetonLineEnde by h; the top and
                // bottom margin labels later take their X from the largest X in BetonLineStart.
                foreach (Point item in maskette2D.BetonLineStart)
                {
                    maskette2D = new Masskette2D(StartLineXCoordinate, StartLineYCoordinate, EndLineXCoordinate, EndLineYCoordinate, LineThichness, LineID); 
                    maskette2D.MassketteGeo.StartPoint = maskette2D.BetonLineStart[h];
                    maskette2D.MassketteGeo.EndPoint = maskette2D.BetonLineEnde[h];
                    System.Windows.Shapes.Path ddd_Masskette = new System.Windows.Shapes.Path();
                    ddd_Masskette.Stroke = System.Windows.Media.Brushes.Blue;
                    ddd_Masskette.StrokeThickness = 1;
                    ddd_Masskette.Data = maskette2D.MassketteGeo;
                    Massketten2D.Children.Add(ddd_Masskette);
                    h++;
                }


                // Converts each anchor coordinate from the view model into canvas space by adding
                // the origin, e.g. (50, -30) with origin (400, 300) becomes (450, 270); this
                // method only appends to AnkerPoints and never clears it.
                for (int k = 0; k < viewModel.Coordinatelist.Count; k++)
                {
                    AnkerPoints.Add(new Point(viewModel.Coordinatelist[k].XCoordinate + Nullpunkt.X, viewModel.Coordinatelist[k].YCoordinate + Nullpunkt.Y));
                }
                // Anchor helper lines, paired by o. The maskette2D left after this loop supplies
                // the intersection, chain start/end and plate point lists used for the rest of the
                // method.
                foreach (Point item in maskette2D.AnkerHilfsLinieStart)
                {
                    maskette2D = new Masskette2D(StartLineXCoordinate, StartLineYCoordinate, EndLineXCoordinate, EndLineYCoordinate,LineThichness, LineID); 
                    maskette2D.MassketteGeo.StartPoint = maskette2D.AnkerHilfsLinieStart[o];
                    maskette2D.MassketteGeo.EndPoint = maskette2D.AnkerHilfsLinieEnde[o];
                    System.Windows.Shapes.Path Ddd_Masskette = new System.Windows.Shapes.Path();
                    Ddd_Masskette.Stroke = System.Windows.Media.Brushes.Blue;
                    Ddd_Masskette.StrokeThickness = 1;
                    Ddd_Masskette.Data = maskette2D.MassketteGeo;
                    Massketten2D.Children.Add(Ddd_Masskette);
                    o++;
                }





                // Appends the X intersection points in ascending X order to the field
                // SortedSchnittpunkteX_Achse, which the X pass clears once it has finished.
                foreach (var item in maskette2D.SchnittpunkteX_Achse.OrderBy(s => s.X))
                {
                    if (maskette2D.SchnittpunkteX_Achse.Contains(item))
                    {
                        SortedSchnittpunkteX_Achse.Add(item);
                    }
                }
                // Y intersection points in ascending Y; the same field drives the Y pass and is
                // cleared at its end.
                var alteSortierung = maskette2D.SchnittpunkteY_Achse.OrderBy(s => s.Y);
                int b = 0;
                foreach (var item in alteSortierung)
                {
                    if (maskette2D.SchnittpunkteY_Achse.Contains(item))
                    {
                        SortedSchnittpunkteY_Achse.Add(item);
                    }
                    b++;
                }


                #region * Schnittpunkte x-Achse *
                // p is a field used as the index of the current sorted X point; a positive value
                // left over from an earlier call is reset here.
                if (p > 0)
                {
                    p = 0;
                }
                // x limits the label for the distance from the largest X to the chain end to one
                // box, even if several points share that X.
                int x = 0;
                // Each pass handles point p. For p == 0 it labels the distance from the chain
                // start, and for p > 0 the gap to point p-1. The last gap and the tail to the
                // chain end are labelled when p reaches the end of the list.
                foreach (Point item in SortedSchnittpunkteX_Achse)
                {

                    // These extremes are recomputed in every iteration from the same lists, so
                    // they stay constant across the loop. LastpointMasskette is the largest X and
                    // FirstpointMasskette the smallest. LastpointMassketteY is the largest Y,
                    // which the Y pass below reads, and it throws here if the Y list is empty.
                    Point Точка = SortedSchnittpunkteX_Achse.OrderBy(t => t.X).Last();
                    LastpointMasskette = Точка.X;
                    Point точка = SortedSchnittpunkteX_Achse.OrderBy(t => t.X).First();
                    FirstpointMasskette = точка.X;
                    Point точкаY = SortedSchnittpunkteY_Achse.OrderBy(t => t.Y).Last();
                    LastpointMassketteY = точкаY.Y;

                    // Position of the first point equal to the last one; with repeated end points,
                    // e.g. (10,0), (40,0), (40,0), this is 1, so the last-gap label fires at p ==
                    // 1.
                    var DimestionXachse = SortedSchnittpunkteX_Achse.IndexOf(SortedSchnittpunkteX_Achse.Last());
                    #region Masse Außen
                    if (p > 0)
                    {
                        // Middle gaps are drawn only when X strictly increases and the current
                        // point is not yet the largest X, so repeated X values and the final gap
                        // get no label here. Example: previous 100 and current 160 give 60, placed
                        // at left 100 + 30 - 10 = 120.
                        if (SortedSchnittpunkteX_Achse[p].X > SortedSchnittpunkteX_Achse[p - 1].X)
                        {
                            if (SortedSchnittpunkteX_Achse[p].X < LastpointMasskette)
                            {
                                double DimestionX1 = SortedSchnittpunkteX_Achse[p].X - SortedSchnittpunkteX_Achse[p - 1].X;


                                // Each label is a new Textfeld2D stored in the shared field
                                // textfeld2D, built from the editor's text box fields and then
                                // positioned with Canvas.SetLeft/SetTop.
                                textfeld2D = new Textfeld2D( TextBoxWidth,  TextBoxHeight, TextSize, ZommState, TextDegreeDirection, TextBoxId, TextboxInhalt, TextBoxstart, TextBoxend);
                                textfeld2D.Background = System.Windows.Media.Brushes.Transparent;
                                Canvas.SetLeft(textfeld2D, SortedSchnittpunkteX_Achse[p - 1].X + (DimestionX1 / 2) - 10);
                                Canvas.SetTop(textfeld2D, SortedSchnittpunkteX_Achse[p - 1].Y);
                                textfeld2D.Text = DimestionX1.ToString("0.#");
                                textfeld2D.KeyDown += Masketten_TextChaned_Aussen;
                                textfeld2D.PreviewKeyDown += this.Regex_PreviewTextInput;
                                textfeld2D.LostFocus += LostFocusTextfeld;
                                textfeld2D.BorderThickness = new Thickness(0);
                                textfeld2D.IsEnabled = false;
                                Massketten2D.Children.Add(textfeld2D);


                            }
                        }
                        // Gap from point p-1 to the largest X, labelled only at index
                        // DimestionXachse and only when nonzero. Example: sorted X 10, 40, 90 give
                        // 90 - 40 = 50 at p == 2.
                        double DimestionX2 = LastpointMasskette - SortedSchnittpunkteX_Achse[p - 1].X;
                        #region Masse Mittelachsen
                        if (DimestionX2 != 0 & p == DimestionXachse)
                        {
                            textfeld2D = new Textfeld2D( TextBoxWidth,  TextBoxHeight, TextSize, ZommState, TextDegreeDirection, TextBoxId, TextboxInhalt, TextBoxstart, TextBoxend);
                            textfeld2D.Background = System.Windows.Media.Brushes.Transparent;
                            Canvas.SetLeft(textfeld2D, SortedSchnittpunkteX_Achse[p - 1].X + (DimestionX2 / 2) - 10);
                            Canvas.SetTop(textfeld2D, SortedSchnittpunkteX_Achse[p - 1].Y);
                            textfeld2D.IsEnabled = false;
                            textfeld2D.Text = DimestionX2.ToString("0.#");
                            textfeld2D.KeyDown += Masketten_TextChaned_Aussen;
                            textfeld2D.PreviewKeyDown += this.Regex_PreviewTextInput;
                            textfeld2D.LostFocus += LostFocusTextfeld;
                            Massketten2D.Children.Add(textfeld2D);
                        }
                        #endregion

                        #region Masse Außen
                        // Tail from the largest X to the chain end EndeMassketteX_Achse[0].X,
                        // drawn once because of x. A zero or negative tail is placed 20 higher
                        // than a positive one, while the left position is the same in both
                        // branches.
                        if (LastpointMasskette == SortedSchnittpunkteX_Achse[p].X & x == 0)
                        {
                            double DimestionX1 = maskette2D.EndeMassketteX_Achse[0].X - LastpointMasskette;
                            textfeld2D = new Textfeld2D( TextBoxWidth,  TextBoxHeight, TextSize, ZommState, TextDegreeDirection, TextBoxId, TextboxInhalt, TextBoxstart, TextBoxend);
                            textfeld2D.Background = System.Windows.Media.Brushes.Transparent;
                            if (DimestionX1 > 0)
                            {
                                Canvas.SetLeft(textfeld2D, SortedSchnittpunkteX_Achse[p].X + (DimestionX1 / 2) - 10);
                                Canvas.SetTop(textfeld2D, SortedSchnittpunkteX_Achse[p].Y);
                            }
                            else
                            {
                                Canvas.SetLeft(textfeld2D, SortedSchnittpunkteX_Achse[p].X + (DimestionX1 / 2) - 10);
                                Canvas.SetTop(textfeld2D, SortedSchnittpunkteX_Achse[p].Y - 20);
                            }
                            textfeld2D.Text = DimestionX1.ToString("0.#");
                            textfeld2D.KeyDown += Masketten_TextChaned_Aussen;
                            textfeld2D.PreviewKeyDown += this.Regex_PreviewTextInput;
                            textfeld2D.LostFocus += LostFocusTextfeld;
                            textfeld2D.PreviewKeyDown += this.Regex_PreviewTextInput;
                            textfeld2D.IsEnabled = false;
                            x++;
                            Massketten2D.Children.Add(textfeld2D);
                        }
                        #endregion
                    }
                    #endregion

                    #region Masse Aussen & Innen
                    //Masse Aussen & Erste Innen
                    if (p == 0)
                    {
                        #region Masse Aussen
                        // First point right of the plate's left edge (minX shifted by the origin):
                        // label its distance from the chain start. Example: start 200 and first
                        // point 260 give 60 at left 200 + 30 - 10 = 220.
                        if (SortedSchnittpunkteX_Achse[p].X > minX + Nullpunkt.X)
                        {
                            double DimestionX1 = SortedSchnittpunkteX_Achse[p].X - maskette2D.StartMassketteX_Achse[0].X;
                            textfeld2D = new Textfeld2D( TextBoxWidth,  TextBoxHeight, TextSize, ZommState, TextDegreeDirection, TextBoxId, TextboxInhalt, TextBoxstart, TextBoxend);
                            textfeld2D.Background = System.Windows.Media.Brushes.Transparent;
                            Canvas.SetLeft(textfeld2D, maskette2D.StartMassketteX_Achse[p].X + (DimestionX1 / 2) - 10);
                            Canvas.SetTop(textfeld2D, maskette2D.StartMassketteX_Achse[p].Y);
                            textfeld2D.Text = DimestionX1.ToString("0.#");
                            textfeld2D.KeyDown += Masketten_TextChaned_Aussen;
                            textfeld2D.PreviewKeyDown += this.Regex_PreviewTextInput;
                            textfeld2D.LostFocus += LostFocusTextfeld;
                            textfeld2D.IsEnabled = false;
                            Massketten2D.Children.Add(textfeld2D);

                            // With a single point the p > 0 branch never runs, so the tail to the
                            // chain end is drawn here instead, in light gray and only when
                            // positive.
                            if (LastpointMasskette == SortedSchnittpunkteX_Achse[p].X)
                            {
                                double DimestionX2 = maskette2D.EndeMassketteX_Achse[0].X - LastpointMasskette;
                                if (DimestionX2 > 0)
                                {
                                    textfeld2D = new Textfeld2D( TextBoxWidth,  TextBoxHeight, TextSize, ZommState, TextDegreeDirection, TextBoxId, TextboxInhalt, TextBoxstart, TextBoxend);
                                    textfeld2D.Background = System.Windows.Media.Brushes.Transparent;
                                    textfeld2D.Foreground = System.Windows.Media.Brushes.LightGray;
                                    Canvas.SetLeft(textfeld2D, SortedSchnittpunkteX_Achse[p].X + (DimestionX2 / 2) - 10);
                                    Canvas.SetTop(textfeld2D, SortedSchnittpunkteX_Achse[p].Y);
                                    textfeld2D.KeyDown += Masketten_TextChaned_Aussen;
                                    textfeld2D.PreviewKeyDown += this.Regex_PreviewTextInput;
                                    textfeld2D.LostFocus += LostFocusTextfeld;
                                    textfeld2D.IsEnabled = false;
                                    textfeld2D.Text = DimestionX2.ToString("0.#");
                                    Massketten2D.Children.Add(textfeld2D);
                                }
                            }

                        }
                        #endregion Masse Aussen

                        #region Masse innen
                        else
                        {
                            // First point at or left of the plate's left edge: label the distance
                            // from the chain start, capped at the plate width
                            // AnkerPlattenXAchse[1].X - [0].X, and place it 20 higher. Example:
                            // distance 180 with width 150 shows 150, at left start + 75 - 10.
                            double DimestionX2 = SortedSchnittpunkteX_Achse[p].X - maskette2D.StartMassketteX_Achse[0].X;

                            double DimestionX = DimestionX2;

                            if (DimestionX > maskette2D.AnkerPlattenXAchse[p + 1].X - maskette2D.AnkerPlattenXAchse[p].X )
                            {
                                DimestionX = maskette2D.AnkerPlattenXAchse[p + 1].X - maskette2D.AnkerPlattenXAchse[p].X;
                            }


                            textfeld2D = new Textfeld2D( TextBoxWidth,  TextBoxHeight, TextSize, ZommState, TextDegreeDirection, TextBoxId, TextboxInhalt, TextBoxstart, TextBoxend);
                            textfeld2D.Background = System.Windows.Media.Brushes.Transparent;
                            Canvas.SetLeft(textfeld2D, maskette2D.StartMassketteX_Achse[p].X + (DimestionX / 2) - 10);
                            Canvas.SetTop(textfeld2D, maskette2D.StartMassketteX_Achse[p].Y - 20);
                            textfeld2D.IsEnabled = false;
                            textfeld2D.Text = DimestionX.ToString("0.#");
                            textfeld2D.KeyDown += Masketten_TextChaned_Aussen;
                            textfeld2D.PreviewKeyDown += this.Regex_PreviewTextInput;
                            textfeld2D.LostFocus += LostFocusTextfeld;
                            textfeld2D.PreviewKeyDown += this.Regex_PreviewTextInput;
                            Massketten2D.Children.Add(textfeld2D);
                        }
                        #endregion
                    }
                    #endregion
                    // Advances the shared index to the next sorted point.
                    p++;
                }
                #endregion

                // Emptied so the next call starts from an empty X list; the Y list is cleared at
                // the end of the Y pass.
                SortedSchnittpunkteX_Achse.Clear();


                // Leaves AnkerplattenpunktX referring to the plate X list. With an empty list the
                // body never runs and the field keeps its earlier value, so the [1] access below
                // needs two points either way.
                foreach (Point item in maskette2D.AnkerPlattenXAchse)
                {
                    AnkerplattenpunktX = maskette2D.AnkerPlattenXAchse;
                }
                #region Masse Ankerplatten
                // Plate width label: editable, bordered, 100 below the first plate point, tagged
                // with TextBoxId 10000 and wired to TextBoxAnkerX_KeyDown. Example: plate points
                // at 150 and 450 give 300, at left 150 + 150 - 10 = 290.
                double DimestionPlattenX = AnkerplattenpunktX[1].X - AnkerplattenpunktX[0].X;
                textfeld2D = new Textfeld2D( TextBoxWidth,  TextBoxHeight, TextSize, ZommState, TextDegreeDirection, TextBoxId, TextboxInhalt, TextBoxstart, TextBoxend);
                textfeld2D.Background = System.Windows.Media.Brushes.Transparent;
                Canvas.SetLeft(textfeld2D, AnkerplattenpunktX[0].X + (DimestionPlattenX / 2) - 10);
                Canvas.SetTop(textfeld2D, AnkerplattenpunktX[0].Y + 100);
                textfeld2D.Text = DimestionPlattenX.ToString("0.#");
                textfeld2D.KeyDown += TextBoxAnkerX_KeyDown;
                textfeld2D.PreviewKeyDown += this.Regex_PreviewTextInput;
                textfeld2D.TextBoxId = 10000;
                textfeld2D.IsEnabled = true;
                
                textfeld2D.BorderThickness = new Thickness(1);
                Massketten2D.Children.Add(textfeld2D);



                #endregion

                #region Masse Abstände
                //Abstand Rand
                double RandRechts = viewModel.RandAbstandRechts * (-1);
                // Left and right margins are negated here and subtracted below, so the left total
                // equals minX + RandAbstandLinks and the right total equals -(maxX +
                // RandAbstandRechts).
                double RandLinks = viewModel.RandAbstandLinks * (-1);
                double RandOben = viewModel.RandAbstandOben;
                double RandUnten = viewModel.RandAbstandUnten;

                BetonX_Achse.Clear();
                BetonY_Achse.Clear();
                // AnkerplattenpunktY ends up referring to AnkerPlattenYAchse unless that list is
                // empty, in which case it keeps its earlier value.
                foreach (Point item in maskette2D.AnkerPlattenYAchse)
                {
                    AnkerplattenpunktY = maskette2D.AnkerPlattenYAchse;




                }


                // Left margin, shown only when checked, placed left of minX by half its value at
                // the same top as the plate width label. Example: minX -150 and margin 300 give
                // 150, at left origin - 150 - 75 - 10.
                if (MainWindow.mainViewModel.InputViewModel.RandLinksChecked)
                {
                    double RandGesamtLinks = minX - RandLinks;
                    textfeld2D = new Textfeld2D( TextBoxWidth,  TextBoxHeight, TextSize, ZommState, TextDegreeDirection, TextBoxId, TextboxInhalt, TextBoxstart, TextBoxend);
                    textfeld2D.Background = System.Windows.Media.Brushes.Transparent;
                    Canvas.SetLeft(textfeld2D, Nullpunkt.X + minX - (RandGesamtLinks / 2) - 10);
                    Canvas.SetTop(textfeld2D, AnkerplattenpunktX[0].Y + 100);
                    textfeld2D.Text = RandGesamtLinks.ToString("0.#");
                    textfeld2D.IsEnabled = false;
                    Massketten2D.Children.Add(textfeld2D);
                }

                // Right margin, placed at origin + maxX plus half its value minus 10. Example:
                // maxX 150 and margin 100 give -250, at left origin + 150 - 125 - 10.
                if (MainWindow.mainViewModel.InputViewModel.RandRechtsChecked)
                {
                    double RandGesamtRechts = (maxX - RandRechts) * (-1);
                    textfeld2D = new Textfeld2D( TextBoxWidth,  TextBoxHeight, TextSize, ZommState, TextDegreeDirection, TextBoxId, TextboxInhalt, TextBoxstart, TextBoxend);
                    textfeld2D.Background = System.Windows.Media.Brushes.Transparent;
                    Canvas.SetLeft(textfeld2D, Nullpunkt.X + maxX + (RandGesamtRechts / 2) - 10);
                    Canvas.SetTop(textfeld2D, AnkerplattenpunktX[0].Y + 100);
                    textfeld2D.Text = RandGesamtRechts.ToString("0.#");
                    textfeld2D.IsEnabled = false;
                    Massketten2D.Children.Add(textfeld2D);
                }
                // Top margin shows RandAbstandOben + minY. Its X is the largest X of
                // BetonLineStart (Max throws if that list is empty), and its top is origin - maxY
                // minus half the value minus 10.
                if (MainWindow.mainViewModel.InputViewModel.RandObenChecked)
                {
                    double marginHorizon = maskette2D.BetonLineStart.Max(t => t.X);
                    double RandGesamtOben = RandOben + minY;
                    textfeld2D = new Textfeld2D( TextBoxWidth,  TextBoxHeight, TextSize, ZommState, TextDegreeDirection, TextBoxId, TextboxInhalt, TextBoxstart, TextBoxend);
                    textfeld2D.Background = System.Windows.Media.Brushes.Transparent;
                    Canvas.SetLeft(textfeld2D, marginHorizon);
                    Canvas.SetTop(textfeld2D, Nullpunkt.Y - maxY - (RandGesamtOben / 2) - 10);
                    textfeld2D.IsEnabled = false;
                        textfeld2D.Text = RandGesamtOben.ToString("0.#");
                    Massketten2D.Children.Add(textfeld2D);
                }
                // Bottom margin shows -(RandAbstandUnten + maxY), at the same X and at origin +
                // maxY plus half the value minus 10.
                if (MainWindow.mainViewModel.InputViewModel.RandUntenChecked)
                {
                    double marginHorizon = maskette2D.BetonLineStart.Max(t => t.X);
                    double RandGesamtUnten = (RandUnten + maxY) * (-1);
                    textfeld2D = new Textfeld2D( TextBoxWidth,  TextBoxHeight, TextSize, ZommState, TextDegreeDirection, TextBoxId, TextboxInhalt, TextBoxstart, TextBoxend);
                    textfeld2D.Background = System.Windows.Media.Brushes.Transparent;
                    Canvas.SetLeft(textfeld2D, marginHorizon);
                    Canvas.SetTop(textfeld2D, Nullpunkt.Y + maxY + (RandGesamtUnten / 2) - 10);
                    textfeld2D.Text = RandGesamtUnten.ToString("0.#");
                    textfeld2D.IsEnabled = false;
                    Massketten2D.Children.Add(textfeld2D);
                }
                #endregion
                #region Y-Achse 
                // Read again for the Y pass. Id 40000 negates the displayed Y values, while every
                // label position below uses the unnegated differences held in the Hight variables.
                AnkerPlatteId = MainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.Id;
                AnkerPlattenEcken = MainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.PlattenEckpunkte;
                // Index of the first point equal to the last Y point; the final-gap label fires at
                // that index.
                var DimestionYachse = SortedSchnittpunkteY_Achse.IndexOf(SortedSchnittpunkteY_Achse.Last());
                #region Y-Achse Achse Schnittpunkte
                // q mirrors p for the Y axis and is reset the same way; e limits the tail label to
                // one box.
                if (q > 0)
                {
                    q = 0;
                }
                int e = 0;
                // LastpointMassketteY, compared below, is assigned inside the X loop, so it
                // belongs to this call only if the X list had at least one point.
                foreach (Point item in SortedSchnittpunkteY_Achse)
                {
                    if (q == 0)
                    {
                        // First Y point with a greater Y than minY shifted by the origin: label
                        // its distance from the chain start StartMassketteY_Achse[0]. Example:
                        // start 200 and point 260 give 60 (or -60 for id 40000), at top 200 + 30 -
                        // 10 = 220.
                        if (SortedSchnittpunkteY_Achse[q].Y > minY + Nullpunkt.Y)
                        {
                            double DimestionY1;
                            if (AnkerPlatteId == 40000)
                            {
                                DimestionY1 = (SortedSchnittpunkteY_Achse[q].Y - maskette2D.StartMassketteY_Achse[0].Y) * (-1);
                            }
                            else
                            {
                                DimestionY1 = SortedSchnittpunkteY_Achse[q].Y - maskette2D.StartMassketteY_Achse[0].Y;
                            }
                            double Hight1 = 0;
                            Hight1 = SortedSchnittpunkteY_Achse[q].Y - maskette2D.StartMassketteY_Achse[0].Y;
                            textfeld2D = new Textfeld2D( TextBoxWidth,  TextBoxHeight, TextSize, ZommState, TextDegreeDirection, TextBoxId, TextboxInhalt, TextBoxstart, TextBoxend);
                            textfeld2D.Background = System.Windows.Media.Brushes.Transparent;
                            Canvas.SetLeft(textfeld2D, maskette2D.StartMassketteY_Achse[q].X);
                            Canvas.SetTop(textfeld2D, maskette2D.StartMassketteY_Achse[q].Y + (Hight1 / 2) - 10);
                            textfeld2D.IsEnabled = false;
                            textfeld2D.Text = DimestionY1.ToString("0.#");
                            Massketten2D.Children.Add(textfeld2D);

                            // Single-point or first-is-last case: tail to EndeMassketteY_Achse[0]
                            // in light gray, drawn when the value after any sign flip is zero or
                            // more; unlike the X tail, zero is included.
                            if (LastpointMassketteY == SortedSchnittpunkteY_Achse[q].Y)
                            {
                                double DimestionY2 = 0;
                                if (AnkerPlatteId == 40000)
                                {
                                    DimestionY2 = (maskette2D.EndeMassketteY_Achse[0].Y - LastpointMassketteY) * (-1);
                                }
                                else
                                {
                                    DimestionY2 = maskette2D.EndeMassketteY_Achse[0].Y - LastpointMassketteY;
                                }
                                double Hight2 = 0;
                                Hight2 = maskette2D.EndeMassketteY_Achse[0].Y - LastpointMassketteY;
                                if (DimestionY2 >= 0)
                                {
                                    textfeld2D = new Textfeld2D( TextBoxWidth,  TextBoxHeight, TextSize, ZommState, TextDegreeDirection, TextBoxId, TextboxInhalt, TextBoxstart, TextBoxend);
                                    textfeld2D.Background = System.Windows.Media.Brushes.Transparent;
                                    textfeld2D.Foreground = System.Windows.Media.Brushes.LightGray;
                                    Canvas.SetLeft(textfeld2D, SortedSchnittpunkteY_Achse[q].X);
                                    Canvas.SetTop(textfeld2D, SortedSchnittpunkteY_Achse[q].Y + (Hight2 / 2) - 10);
                                    textfeld2D.IsEnabled = false;
                                    textfeld2D.Text = DimestionY2.ToString("0.#");
                                    Massketten2D.Children.Add(textfeld2D);
                                }
                            }
                        }
                        else
                        {
                            // First Y point not past that edge: distance from the chain start,
                            // capped at the X difference of AnkerPlattenYAchse[1] and [0], the
                            // same span shown as the plate height below.
                            double DimestionY1 = 0;
                            if (AnkerPlatteId == 40000)
                            {
                                DimestionY1 = (SortedSchnittpunkteY_Achse[q].Y - maskette2D.StartMassketteY_Achse[0].Y) * (-1);
                            }
                            else
                            {
                                DimestionY1 = SortedSchnittpunkteY_Achse[q].Y - maskette2D.StartMassketteY_Achse[0].Y;
                            }
                            double Hight1 = 0;
                            Hight1 = SortedSchnittpunkteY_Achse[q].Y - maskette2D.StartMassketteY_Achse[0].Y;
                            double DimestionYy = DimestionY1;
                            if (DimestionYy > maskette2D.AnkerPlattenYAchse[q + 1].X - maskette2D.AnkerPlattenYAchse[q].X)
                            {
                                DimestionYy = maskette2D.AnkerPlattenYAchse[q + 1].X - maskette2D.AnkerPlattenYAchse[q].X;
                            }
                            textfeld2D = new Textfeld2D( TextBoxWidth,  TextBoxHeight, TextSize, ZommState, TextDegreeDirection, TextBoxId, TextboxInhalt, TextBoxstart, TextBoxend);
                            textfeld2D.Background = System.Windows.Media.Brushes.Transparent;
                            Canvas.SetLeft(textfeld2D, maskette2D.StartMassketteY_Achse[q].X);
                            Canvas.SetTop(textfeld2D, maskette2D.StartMassketteY_Achse[q].Y + (Hight1 / 2) - 10);
                            textfeld2D.IsEnabled = false;
                            textfeld2D.Text = DimestionYy.ToString("0.#");
                            Massketten2D.Children.Add(textfeld2D);
                        }
                    }
                    if (q > 0)
                    {
                        // Tail label for the largest Y, drawn once through e; both placement
                        // branches set the same position.
                        if (LastpointMassketteY == SortedSchnittpunkteY_Achse[q].Y && e == 0)
                        {
                            double DimestionY2 = 0;
                            if (AnkerPlatteId == 40000)
                            {
                                DimestionY2 = (maskette2D.EndeMassketteY_Achse[0].Y - LastpointMassketteY) * (-1);
                            }
                            else
                            {
                                DimestionY2 = maskette2D.EndeMassketteY_Achse[0].Y - LastpointMassketteY;
                            }
                            double Hight2 = 0;
                            Hight2 = maskette2D.EndeMassketteY_Achse[0].Y - LastpointMassketteY;
                            textfeld2D = new Textfeld2D( TextBoxWidth,  TextBoxHeight, TextSize, ZommState, TextDegreeDirection, TextBoxId, TextboxInhalt, TextBoxstart, TextBoxend);
                            textfeld2D.Background = System.Windows.Media.Brushes.Transparent;
                            if (DimestionY2 > 0)
                            {
                                Canvas.SetLeft(textfeld2D, SortedSchnittpunkteY_Achse[q].X);
                                Canvas.SetTop(textfeld2D, SortedSchnittpunkteY_Achse[q].Y + (Hight2 / 2) - 10);
                            }
                            else
                            {
                                Canvas.SetLeft(textfeld2D, SortedSchnittpunkteY_Achse[q].X);
                                Canvas.SetTop(textfeld2D, SortedSchnittpunkteY_Achse[q].Y + (Hight2 / 2) - 10);
                            }
                            textfeld2D.Text = DimestionY2.ToString("0.#");
                            textfeld2D.IsEnabled = false;
                            e++;
                            Massketten2D.Children.Add(textfeld2D);
                        }
                        // Last gap from point q-1 to the largest Y, drawn at index DimestionYachse
                        // when nonzero; unlike the other Y values, this one is not negated for id
                        // 40000.
                        double Textfeld3Tag;
                        Textfeld3Tag = LastpointMassketteY - SortedSchnittpunkteY_Achse[q - 1].Y;
                        if (Textfeld3Tag != 0 & q == DimestionYachse)
                        {
                            textfeld2D = new Textfeld2D( TextBoxWidth,  TextBoxHeight, TextSize, ZommState, TextDegreeDirection, TextBoxId, TextboxInhalt, TextBoxstart, TextBoxend);
                            textfeld2D.Background = System.Windows.Media.Brushes.Transparent;
                            Canvas.SetLeft(textfeld2D, SortedSchnittpunkteY_Achse[q - 1].X);
                            Canvas.SetTop(textfeld2D, SortedSchnittpunkteY_Achse[q - 1].Y + (Textfeld3Tag / 2) - 10);
                            textfeld2D.Text = Textfeld3Tag.ToString("0.#");
                            textfeld2D.IsEnabled = false;
                            Massketten2D.Children.Add(textfeld2D);
                        }
                        // Middle gaps between strictly increasing Y values below the largest Y,
                        // placed at point q-1's X. Example: 120 then 170 give 50, at top 120 + 25
                        // - 10 = 135.
                        if (SortedSchnittpunkteY_Achse[q].Y > SortedSchnittpunkteY_Achse[q - 1].Y)
                        {
                            if (SortedSchnittpunkteY_Achse[q].Y < LastpointMassketteY)
                            {
                                double DimestionY1 = 0;
                                if (AnkerPlatteId == 40000)
                                {
                                    DimestionY1 = (SortedSchnittpunkteY_Achse[q].Y - SortedSchnittpunkteY_Achse[q - 1].Y) * (-1);
                                }
                                else
                                {
                                    DimestionY1 = SortedSchnittpunkteY_Achse[q].Y - SortedSchnittpunkteY_Achse[q - 1].Y;
                                }
                                double Hight1 = 0;
                                Hight1 = SortedSchnittpunkteY_Achse[q].Y - SortedSchnittpunkteY_Achse[q - 1].Y;
                                textfeld2D = new Textfeld2D( TextBoxWidth,  TextBoxHeight, TextSize, ZommState, TextDegreeDirection, TextBoxId, TextboxInhalt, TextBoxstart, TextBoxend);
                                textfeld2D.Background = System.Windows.Media.Brushes.Transparent;
                                Canvas.SetLeft(textfeld2D, SortedSchnittpunkteY_Achse[q - 1].X);
                                Canvas.SetTop(textfeld2D, SortedSchnittpunkteY_Achse[q - 1].Y + (Hight1 / 2) - 10);
                                textfeld2D.Text = DimestionY1.ToString("0.#");
                                textfeld2D.IsEnabled = false;
                                Massketten2D.Children.Add(textfeld2D);
                            }
                        }
                    }
                    // Advances the shared Y index.
                    q++;
                }
                #endregion

                #region Y-Achse Ankerplatte
                // Same assignment as before the margins; AnkerplattenpunktY refers to
                // AnkerPlattenYAchse unless that list is empty.
                foreach (Point item in maskette2D.AnkerPlattenYAchse)
                {
                    AnkerplattenpunktY = maskette2D.AnkerPlattenYAchse;
                }
                // Plate height label: the span comes from the X components of the two plate Y-axis
                // points, which also set its vertical position. It sits 50 right of the first
                // sorted Y point, is tagged with TextBoxId 20000 and is editable through
                // TextBoxAnkerY_KeyDown. Example: 100 and 400 give 300, at top 100 + 150 - 10 =
                // 240.
                double DimestionPlattenY = AnkerplattenpunktY[1].X - AnkerplattenpunktY[0].X;
                textfeld2D = new Textfeld2D( TextBoxWidth,  TextBoxHeight, TextSize, ZommState, TextDegreeDirection, TextBoxId, TextboxInhalt, TextBoxstart, TextBoxend);
                textfeld2D.Background = System.Windows.Media.Brushes.Transparent;
                Canvas.SetLeft(textfeld2D, SortedSchnittpunkteY_Achse[0].X + 50);
                Canvas.SetTop(textfeld2D, AnkerplattenpunktY[0].X + (DimestionPlattenY / 2) - 10);
                textfeld2D.Text = DimestionPlattenY.ToString("0.#");
                textfeld2D.KeyDown += TextBoxAnkerY_KeyDown;
                textfeld2D.PreviewKeyDown += this.Regex_PreviewTextInput;
                textfeld2D.TextBoxId = 20000;
                textfeld2D.BorderThickness = new Thickness(1);
                Massketten2D.Children.Add(textfeld2D);
                // Enabling after the box is added has the same effect as before; the field
                // textfeld2D still refers to this box when the method returns.
                textfeld2D.IsEnabled = true;
                // Emptied for the next call, matching the X list above.
                SortedSchnittpunkteY_Achse.Clear();
                #endregion
                   #endregion
            }
            else
            {
                // Non-default layout: only the setup above runs, then InnereMaskettenDraw draws
                // the chains.
                InnereMaskettenDraw();
            }
            #endregion
        }
        #endregion
       
    }
}
