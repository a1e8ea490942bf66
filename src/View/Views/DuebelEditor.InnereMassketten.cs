/*
 * Redraws the dimension lines and distance text boxes of the anchor layout into Massketten2D. The
 * anchor offsets in viewModel.Coordinatelist are first turned into canvas points around the
 * NullPunkt reference point. With more than one anchor, the method draws these in turn: helper,
 * BetonLine and extension lines as blue paths, overall X and Y lines between the outermost
 * anchors, one text box per gap between neighbouring sorted intersection points, and read-only
 * edge-distance boxes for each checked Rand side. With one anchor or none, only the helper and
 * BetonLine paths and the edge-distance boxes are drawn. The method reads and writes many fields
 * of the partial class, such as the counters p and q, the box ID counters, the text box
 * collections and the Ankerplatten point lists; the fields minXMK, maxXMK, minYMK and maxYMK are
 * only read here.
 */
namespace AnchorDesign.View.Views
{
    public partial class DuebelEditor : System.Windows.Window, System.Windows.Markup.IComponentConnector, System.Windows.Markup.IStyleConnector
    {
        /// <summary>
        /// Adds WPF shapes and text boxes to Massketten2D.Children, so it has to run on the thread
        /// that owns that panel. Each segment box gets a TextBoxId and Name that count up in
        /// drawing order, and the box is stored in textfeld2DCollectionIDX or
        /// textfeld2DCollectionIDY. Through these the key, focus and click handlers wired below can
        /// tell the boxes apart.
        /// </summary>
        public void InnereMaskettenDraw()
        {
            // RemoveObjects runs before this method adds anything, so it cannot remove elements
            // created by this call. drawMassketten then works on Massketten2D and G2DCanvas, and
            // everything below is appended after it.
            RemoveObjects(ref Massketten2D);
            drawMassketten(ref Massketten2D, ref G2DCanvas);

            // Canvas origin for all anchor offsets. For example, NullPunkt (200, 300) and an
            // anchor at (100, 50) give the canvas point (300, 250) in FirstToLast below.
            System.Windows.Point referencePoint = new System.Windows.Point();
            referencePoint.X = viewModel.NullPunktX;
            referencePoint.Y = viewModel.NullPunktY;

            // The first foreach loops below enumerate only the lists of this instance. Each
            // iteration builds a fresh Masskette2D from the same six fields and indexes the fresh
            // instance's lists with its own counter. The fresh lists therefore must be at least as
            // long as the list being enumerated.
            Backend.Editoren.Editor2D.Masskette2D masskette2D = new Backend.Editoren.Editor2D.Masskette2D(StartLineXCoordinate, StartLineYCoordinate, EndLineXCoordinate, EndLineYCoordinate, LineThichness, LineID);

            //Pfeile innerhalb der Masketten in die Mitte verschieben, wenn die Anker breit oder weit auseinander liegen
            if (ArrowInsideDraw)
            {
                ArrowInside();
            }


            //neue Masketten

            //Längste masskette definieren 
            if (viewModel.Coordinatelist.Count > 1)
            {


                int i = 0;
                int hilfslinien = 0;
                int betonline = 0;
                int hilfslinienanker = 0;
                // Cleared so that only the current anchors take part in the min/max below. Later
                // in this method the list is cleared again only when the vertical overall line is
                // drawn.
                FirstToLast.Clear();


                // Y is subtracted from the reference Y because WPF canvas Y grows downward. A
                // positive anchor Y therefore ends up above the origin: reference Y 300 and anchor
                // Y 50 give canvas Y 250.
                for (int j = 0; j < viewModel.Coordinatelist.Count; j++)
                {
                    FirstToLast.Add(new System.Windows.Point()
                    {
                        X = viewModel.Coordinatelist[j].XCoordinate + referencePoint.X,
                        Y = referencePoint.Y - viewModel.Coordinatelist[j].YCoordinate,

                    });
                }
                // First and Last of an ascending OrderBy give the minimum and maximum. The Count >
                // 1 guard ensures the sequence is not empty, so First and Last cannot throw. With
                // canvas points (200, 300) and (300, 250), this yields FirstAnker 200, LastAnker
                // 300, FirstAnkerY 250 and LastAnkerY 300.
                this.FirstAnker = System.Linq.Enumerable.First(System.Linq.Enumerable.OrderBy(FirstToLast, (t) => t.X)).X;
                this.LastAnker = System.Linq.Enumerable.Last(System.Linq.Enumerable.OrderBy(FirstToLast, (t) => t.X)).X;
                this.FirstAnkerY = System.Linq.Enumerable.First(System.Linq.Enumerable.OrderBy(FirstToLast, (t) => t.Y)).Y;
                this.LastAnkerY = System.Linq.Enumerable.Last(System.Linq.Enumerable.OrderBy(FirstToLast, (t) => t.Y)).Y;



                // foreach evaluates masskette2D.HilfslineErweitertStart once, before the first
                // iteration. Reassigning masskette2D inside the loop does not change what is
                // enumerated, only which instance the index hilfslinien reads from.
                foreach (System.Windows.Point start in masskette2D.HilfslineErweitertStart)
                {
                    masskette2D = new Backend.Editoren.Editor2D.Masskette2D(StartLineXCoordinate, StartLineYCoordinate, EndLineXCoordinate, EndLineYCoordinate, LineThichness, LineID);
                    masskette2D.MassketteGeo.StartPoint = masskette2D.HilfslineErweitertStart[hilfslinien];
                    masskette2D.MassketteGeo.EndPoint = masskette2D.HilfslineErweitertEnde[hilfslinien];
                    System.Windows.Shapes.Path path = new System.Windows.Shapes.Path
                    {
                        Stroke = System.Windows.Media.Brushes.Blue,
                        StrokeThickness = 1,
                        Data = masskette2D.MassketteGeo,
                    };
                    Massketten2D.Children.Add(path);
                    hilfslinien++;
                }
                // masskette2D now holds the last instance from the helper-line loop, or still the
                // first instance if that loop had no items. Its BetonLineStart fixes how many
                // BetonLine paths are drawn, and betonline indexes the matching start and end
                // points.
                foreach (System.Windows.Point start in masskette2D.BetonLineStart)
                {
                    masskette2D = new Backend.Editoren.Editor2D.Masskette2D(StartLineXCoordinate, StartLineYCoordinate, EndLineXCoordinate, EndLineYCoordinate, LineThichness, LineID);
                    masskette2D.MassketteGeo.StartPoint = masskette2D.BetonLineStart[betonline];
                    masskette2D.MassketteGeo.EndPoint = masskette2D.BetonLineEnde[betonline];
                    System.Windows.Shapes.Path path = new System.Windows.Shapes.Path
                    {
                        Stroke = System.Windows.Media.Brushes.Blue,
                        StrokeThickness = 1,
                        Data = masskette2D.MassketteGeo,
                    };
                    Massketten2D.Children.Add(path);
                    betonline++;

                }
                i = 0;

                //Anchor line's
                for (i = 0; i < viewModel.Coordinatelist.Count; i++)
                {
                    // Only appended to here. Y is the reference Y plus the anchor Y, not minus it
                    // as in FirstToLast, so these points are not mirrored the way the FirstToLast
                    // points are.
                    AnkerPoints.Add(new System.Windows.Point()
                    {
                        X = viewModel.Coordinatelist[i].XCoordinate + referencePoint.X,
                        Y = viewModel.Coordinatelist[i].YCoordinate + referencePoint.Y,

                    });
                }
                // FirstToLast has not changed since the first calculation, so FirstAnker and
                // LastAnker get the same values again.
                this.FirstAnker = System.Linq.Enumerable.First(System.Linq.Enumerable.OrderBy(FirstToLast, (t) => t.X)).X;
                this.LastAnker = System.Linq.Enumerable.Last(System.Linq.Enumerable.OrderBy(FirstToLast, (t) => t.X)).X;

                // The overall horizontal line is skipped when either outermost canvas X is exactly
                // 0. With FirstAnker 200 and LastAnker 300, it runs from X 200 to X 300.
                if (FirstAnker != 0 && LastAnker != 0)
                {
                    masskette2D = new Backend.Editoren.Editor2D.Masskette2D(StartLineXCoordinate, StartLineYCoordinate, EndLineXCoordinate, EndLineYCoordinate, LineThichness, LineID);
                    // The line sits 5 units above (in canvas Y) the point at index 1 of
                    // AnkerHilfsLinieErweitertStart, so that list needs at least two entries.
                    masskette2D.MassketteGeo.StartPoint = new System.Windows.Point(FirstAnker, masskette2D.AnkerHilfsLinieErweitertStart[1].Y - 5);
                    masskette2D.MassketteGeo.EndPoint = new System.Windows.Point(LastAnker, masskette2D.AnkerHilfsLinieErweitertStart[1].Y - 5);
                    System.Windows.Shapes.Path path = new System.Windows.Shapes.Path
                    {
                        Stroke = System.Windows.Media.Brushes.Blue,
                        StrokeThickness = 1,
                        Data = masskette2D.MassketteGeo,
                    };
                    Massketten2D.Children.Add(path);
                }
                // y

                this.FirstAnkerY = System.Linq.Enumerable.First(System.Linq.Enumerable.OrderBy(FirstToLast, (t) => t.Y)).Y;
                this.LastAnkerY = System.Linq.Enumerable.Last(System.Linq.Enumerable.OrderBy(FirstToLast, (t) => t.Y)).Y;

                // This vertical line uses the vertical extent of the anchors. Its X is 5 units
                // right of point 0 of AnkerHilfsLinieErweitertStart, and it is skipped when either
                // outermost canvas Y is exactly 0.
                if (FirstAnkerY != 0 && LastAnkerY != 0)
                {
                    masskette2D = new Backend.Editoren.Editor2D.Masskette2D(StartLineXCoordinate, StartLineYCoordinate, EndLineXCoordinate, EndLineYCoordinate, LineThichness, LineID);
                    masskette2D.MassketteGeo.StartPoint = new System.Windows.Point(masskette2D.AnkerHilfsLinieErweitertStart[0].X + 5, FirstAnkerY);
                    masskette2D.MassketteGeo.EndPoint = new System.Windows.Point(masskette2D.AnkerHilfsLinieErweitertStart[0].X + 5, LastAnkerY);
                    System.Windows.Shapes.Path path = new System.Windows.Shapes.Path
                    {
                        Stroke = System.Windows.Media.Brushes.Blue,
                        StrokeThickness = 1,
                        Data = masskette2D.MassketteGeo,
                    };
                    Massketten2D.Children.Add(path);
                    // FirstToLast is emptied only when the vertical line is drawn. Otherwise it
                    // keeps the anchor points until the next call clears it at the start of this
                    // branch.
                    FirstToLast.Clear();
                }

                // The extension lines come from whichever instance masskette2D holds at this
                // point: the one from the vertical line if that was drawn, else the one from the
                // horizontal line, else the last one from the BetonLine loop.
                foreach (System.Windows.Point start in masskette2D.AnkerHilfsLinieErweitertStart)
                {
                    masskette2D = new Backend.Editoren.Editor2D.Masskette2D(StartLineXCoordinate, StartLineYCoordinate, EndLineXCoordinate, EndLineYCoordinate, LineThichness, LineID);
                    masskette2D.MassketteGeo.StartPoint = masskette2D.AnkerHilfsLinieErweitertStart[hilfslinienanker];
                    masskette2D.MassketteGeo.EndPoint = masskette2D.AnkerHilfsLinieErweitertEnde[hilfslinienanker];
                    System.Windows.Shapes.Path path = new System.Windows.Shapes.Path
                    {
                        Stroke = System.Windows.Media.Brushes.Blue,
                        StrokeThickness = 1,
                        Data = masskette2D.MassketteGeo,
                    };
                    Massketten2D.Children.Add(path);
                    hilfslinienanker++;
                }



                // Appends the intersection points in ascending X to SortedSchnittpunkteX_Achse.
                // Every item comes from the same list, so the Contains check passes for each one.
                // OrderBy is stable, so equal points keep their order. The target list is emptied
                // only after the X boxes are built, so it is expected to be empty on entry.
                foreach (System.Windows.Point item in System.Linq.Enumerable.OrderBy(masskette2D.SchnittpunkteX_Achse, (System.Windows.Point s) => s.X))
                {
                    if (masskette2D.SchnittpunkteX_Achse.Contains(item))
                    {
                        SortedSchnittpunkteX_Achse.Add(item);
                    }

                }


                foreach (System.Windows.Point item in System.Linq.Enumerable.OrderBy(masskette2D.SchnittpunkteY_Achse, (System.Windows.Point s) => s.Y))
                {
                    if (masskette2D.SchnittpunkteY_Achse.Contains(item))
                    {
                        SortedSchnittpunkteY_Achse.Add(item);
                    }

                }


                //Textboxen der Masskette werden hier gezeichnet
                if (p > 0)
                {
                    // p is a field that still holds the count from the previous call. Resetting
                    // it, the box index and the X box collection lets the loop below start reading
                    // SortedSchnittpunkteX_Achse at position 0 and number the boxes from 0.
                    p = 0;
                    indexTextbox = 0;
                    textfeld2DCollectionIDX.Clear();
                }

                foreach (System.Windows.Point item in SortedSchnittpunkteX_Achse)
                {
                    // These are recomputed on every iteration from the whole list, so they are the
                    // same each time. Last on SortedSchnittpunkteY_Achse throws if that list is
                    // empty. LastpointMassketteY is also read later by the Y boxes.
                    LastpointMasskette = System.Linq.Enumerable.Last(System.Linq.Enumerable.OrderBy(SortedSchnittpunkteX_Achse, (System.Windows.Point t) => t.X)).X;
                    FirstpointMasskette = System.Linq.Enumerable.First(System.Linq.Enumerable.OrderBy(SortedSchnittpunkteX_Achse, (System.Windows.Point t) => t.X)).X;
                    LastpointMassketteY = System.Linq.Enumerable.Last(System.Linq.Enumerable.OrderBy(SortedSchnittpunkteY_Achse, (System.Windows.Point t) => t.Y)).Y;
                    // IndexOf returns the first position equal to the last point. With X values
                    // 100, 160, 250, 250 it returns 2, not 3, so a repeated last point moves the
                    // closing box to that first position.
                    int lastindex2DMasketteControlX = SortedSchnittpunkteX_Achse.IndexOf(System.Linq.Enumerable.Last(SortedSchnittpunkteX_Achse));
                    if (p > 0)
                    {
                        // Worked case with sorted X 100, 160, 250. At p = 1, 160 is greater than
                        // 100 and less than 250, so a box showing 60 is placed. At p = 2, 250 is
                        // not less than the last X, so this branch adds nothing and the
                        // closing-gap branch below handles the gap.
                        if (SortedSchnittpunkteX_Achse[p].X > SortedSchnittpunkteX_Achse[p - 1].X && SortedSchnittpunkteX_Achse[p].X < LastpointMasskette)
                        {
                            TextfeldName = "TextfeldMasskette" + indexTextbox;
                            double actualValMasketteX = SortedSchnittpunkteX_Achse[p].X - SortedSchnittpunkteX_Achse[p - 1].X;
                            textfeld2D = new Backend.Editoren.Editor2D.Textfeld2D(TextBoxWidth, TextBoxHeight, TextSize, ZommState, TextDegreeDirection, TextBoxId, TextboxInhalt, TextBoxstart, TextBoxend)
                            {
                                Background = System.Windows.Media.Brushes.Transparent,

                            };
                            // Centres the box on the gap and shifts it 10 to the left. For a gap
                            // from 100 to 160, Left is 100 + 30 - 10 = 120, and Top is the Y of
                            // the left-hand point.
                            System.Windows.Controls.Canvas.SetLeft(textfeld2D, SortedSchnittpunkteX_Achse[p - 1].X + actualValMasketteX / 2 - 10);
                            System.Windows.Controls.Canvas.SetTop(textfeld2D, SortedSchnittpunkteX_Achse[p - 1].Y);
                            // The format "0.#" shows at most one decimal place, so 60 shows as 60
                            // and 37.24 as 37.2.
                            textfeld2D.Text = actualValMasketteX.ToString("0.#");
                            // The key, preview-key, focus and click handlers are shared by all
                            // segment boxes. Only TextBoxId and Name tell them which gap a box
                            // belongs to.
                            textfeld2D.KeyDown += this.Masketten_TextChaned_Aussen;
                            textfeld2D.PreviewKeyDown += this.Regex_PreviewTextInput;
                            textfeld2D.LostFocus += this.LostFocusTextfeld;
                            textfeld2D.MouseUp += this.MaskettenTextfeld_Clicked;
                            textfeld2D.TextBoxId = indexTextbox;
                            textfeld2D.Name = TextfeldName;
                            textfeld2D.IsReadOnly = viewModel.TextFeldReadOnly;
                            textfeld2D.BorderThickness = new System.Windows.Thickness(0);

                            indexTextbox++;


                            // textfeld2DCollectionIDX holds the X segment boxes in left-to-right
                            // order, matching their TextBoxId values starting at 0.
                            textfeld2DCollectionIDX.Add(textfeld2D);

                            Massketten2D.Children.Add(textfeld2D);
                        }
                        // Width of the closing gap, from the previous point to the largest X.
                        // Continuing the example: at p = 2 it is 250 - 160 = 90, giving a box
                        // showing 90 with Left 160 + 45 - 10 = 195.
                        double actualValMasketteX2 = this.LastpointMasskette - SortedSchnittpunkteX_Achse[p - 1].X;
                        // This value is computed at every p > 0, but a box is added only at the
                        // index found by IndexOf above and only for a non-zero width. So each call
                        // adds at most one closing X box.
                        if (actualValMasketteX2 != 0 && p == lastindex2DMasketteControlX)
                        {
                            TextfeldName = "TextfeldMasskette" + indexTextbox;
                            textfeld2D = new Backend.Editoren.Editor2D.Textfeld2D(TextBoxWidth, TextBoxHeight, TextSize, ZommState, TextDegreeDirection, TextBoxId, TextboxInhalt, TextBoxstart, TextBoxend)
                            {
                                Background = System.Windows.Media.Brushes.Transparent,

                            };
                            System.Windows.Controls.Canvas.SetLeft(textfeld2D, SortedSchnittpunkteX_Achse[p - 1].X + actualValMasketteX2 / 2 - 10);
                            System.Windows.Controls.Canvas.SetTop(textfeld2D, SortedSchnittpunkteX_Achse[p - 1].Y);
                            textfeld2D.Text = actualValMasketteX2.ToString("0.#");
                            textfeld2D.KeyDown += this.Masketten_TextChaned_Aussen;
                            textfeld2D.PreviewKeyDown += this.Regex_PreviewTextInput;
                            textfeld2D.LostFocus += this.LostFocusTextfeld;
                            textfeld2D.MouseUp += this.MaskettenTextfeld_Clicked;
                            textfeld2D.TextBoxId = indexTextbox;
                            textfeld2D.Name = TextfeldName;
                            textfeld2D.IsReadOnly = viewModel.TextFeldReadOnly;
                            textfeld2D.BorderThickness = new System.Windows.Thickness(0);

                            indexTextbox++;

                            textfeld2DCollectionIDX.Add(textfeld2D);

                            Massketten2D.Children.Add(textfeld2D);


                        }

                    }
                    p++;
                }
                // Emptied so that the next call's sorted list starts from nothing.
                SortedSchnittpunkteX_Achse.Clear();



                //Rand checked

                double attempMaxUnten = viewModel.RandAbstandRechts * -1;
                // The left and right edge distances are negated, while the top and bottom
                // distances are used as entered. Each of the four edge boxes below combines one of
                // these with minXMK, maxXMK, minYMK or maxYMK.
                double attempMinOben = viewModel.RandAbstandLinks * -1;
                double minYMKOben = viewModel.RandAbstandOben;
                double maxMaskYUnten = viewModel.RandAbstandUnten;

                // Both lists are only cleared in this method; neither is refilled here.
                BetonX_Achse.Clear();
                BetonY_Achse.Clear();
                // Each iteration assigns the whole list, so the loop only stores a reference to
                // masskette2D.AnkerPlattenYAchse when that list has at least one item. When it is
                // empty, AnkerplattenpunktY keeps its earlier value.
                foreach (var item in masskette2D.AnkerPlattenYAchse)
                {

                    AnkerplattenpunktY = masskette2D.AnkerPlattenYAchse;
                }
                foreach (var item in masskette2D.AnkerPlattenXAchse)
                {

                    AnkerplattenpunktX = masskette2D.AnkerPlattenXAchse;
                }

                //links
                if (MainWindow.mainViewModel.InputViewModel.RandLinksChecked)
                {

                    // The value is minXMK - (-RandAbstandLinks), which equals minXMK +
                    // RandAbstandLinks. For example, minXMK -50 and RandAbstandLinks 80 give 30,
                    // and Left becomes reference X - 50 - 15 - 10.
                    double actualValMasketteX12 = minXMK - attempMinOben;
                    textfeld2D = new Backend.Editoren.Editor2D.Textfeld2D(TextBoxWidth, TextBoxHeight, TextSize, ZommState, TextDegreeDirection, TextBoxId, TextboxInhalt, TextBoxstart, TextBoxend)
                    {
                        Background = System.Windows.Media.Brushes.Transparent,

                    };
                    System.Windows.Controls.Canvas.SetLeft(textfeld2D, referencePoint.X + minXMK - actualValMasketteX12 / 2 - 10);
                    // Top is 100 below point 0 of AnkerplattenpunktX, so that list must hold at
                    // least one point whenever this side is checked.
                    System.Windows.Controls.Canvas.SetTop(textfeld2D, AnkerplattenpunktX[0].Y + 100);
                    textfeld2D.Text = actualValMasketteX12.ToString("0.#");
                    textfeld2D.KeyDown += this.Masketten_TextChaned_Aussen;
                    textfeld2D.PreviewKeyDown += this.Regex_PreviewTextInput;
                    textfeld2D.LostFocus += this.LostFocusTextfeld;
                    textfeld2D.IsReadOnly = viewModel.TextFeldReadOnly;
                    // Edge boxes are disabled and get no MouseUp handler, TextBoxId or Name. They
                    // are also not stored in textfeld2DCollectionIDX, so the segment handlers
                    // cannot reach them through that collection.
                    textfeld2D.IsEnabled = false;
                    textfeld2D.BorderThickness = new System.Windows.Thickness(0);
                    Massketten2D.Children.Add(textfeld2D);
                }
                //rechts
                if (MainWindow.mainViewModel.InputViewModel.RandRechtsChecked)
                {
                    // The value works out to -(maxXMK + RandAbstandRechts). For example, maxXMK
                    // -150 and RandAbstandRechts 100 give 50, placed at reference X - 150 + 25 -
                    // 10.
                    double actualValMasketteX122 = (maxXMK - attempMaxUnten) * -1;
                    textfeld2D = new Backend.Editoren.Editor2D.Textfeld2D(TextBoxWidth, TextBoxHeight, TextSize, ZommState, TextDegreeDirection, TextBoxId, TextboxInhalt, TextBoxstart, TextBoxend)
                    {
                        Background = System.Windows.Media.Brushes.Transparent,

                    };
                    System.Windows.Controls.Canvas.SetLeft(textfeld2D, referencePoint.X + maxXMK + actualValMasketteX122 / 2 - 10);
                    System.Windows.Controls.Canvas.SetTop(textfeld2D, AnkerplattenpunktX[0].Y + 100);
                    textfeld2D.Text = actualValMasketteX122.ToString("0.#");
                    textfeld2D.KeyDown += this.Masketten_TextChaned_Aussen;
                    textfeld2D.PreviewKeyDown += this.Regex_PreviewTextInput;
                    textfeld2D.LostFocus += this.LostFocusTextfeld;
                    textfeld2D.IsEnabled = false;
                    textfeld2D.IsReadOnly = viewModel.TextFeldReadOnly;
                    textfeld2D.BorderThickness = new System.Windows.Thickness(0);
                    Massketten2D.Children.Add(textfeld2D);

                }
                //oben
                if (MainWindow.mainViewModel.InputViewModel.RandObenChecked)
                {

                    //x -Wert der masskette
                    double maxX = System.Linq.Enumerable.Max(masskette2D.BetonLineStart, (System.Windows.Point t) => t.X);

                    //y - wert aus dem wert der Eingabe 
                    double minYMKOUT = minYMKOben + minYMK;
                    // maxX is the largest X in BetonLineStart of the current instance; Max throws
                    // if that list is empty. The shown value is RandAbstandOben + minYMK, and Top
                    // moves up from the reference Y by maxYMK plus half that value and 10 more.
                    textfeld2D = new Backend.Editoren.Editor2D.Textfeld2D(TextBoxWidth, TextBoxHeight, TextSize, ZommState, TextDegreeDirection, TextBoxId, TextboxInhalt, TextBoxstart, TextBoxend)
                    {
                        Background = System.Windows.Media.Brushes.Transparent,

                    };
                    System.Windows.Controls.Canvas.SetLeft(textfeld2D, maxX);
                    System.Windows.Controls.Canvas.SetTop(textfeld2D, referencePoint.Y - maxYMK - minYMKOUT / 2 - 10);
                    textfeld2D.Text = minYMKOUT.ToString("0.#");
                    textfeld2D.KeyDown += this.Masketten_TextChaned_Aussen;
                    textfeld2D.PreviewKeyDown += this.Regex_PreviewTextInput;
                    textfeld2D.LostFocus += this.LostFocusTextfeld;
                    textfeld2D.IsReadOnly = viewModel.TextFeldReadOnly;
                    textfeld2D.IsEnabled = false;
                    textfeld2D.BorderThickness = new System.Windows.Thickness(0);
                    Massketten2D.Children.Add(textfeld2D);
                }
                //unten
                if (MainWindow.mainViewModel.InputViewModel.RandUntenChecked)
                {

                    //x -Wert der masskette
                    double maxX = System.Linq.Enumerable.Max(masskette2D.BetonLineStart, (System.Windows.Point t) => t.X);

                    //y - wert aus dem wert der Eingabe 
                    double maxYMaskOut2 = (maxMaskYUnten + maxYMK) * -1;
                    // The shown value is -(RandAbstandUnten + maxYMK), and Top is the reference Y
                    // + maxYMK plus half that value, minus 10. For example, RandAbstandUnten 40
                    // and maxYMK -100 give 60.
                    textfeld2D = new Backend.Editoren.Editor2D.Textfeld2D(TextBoxWidth, TextBoxHeight, TextSize, ZommState, TextDegreeDirection, TextBoxId, TextboxInhalt, TextBoxstart, TextBoxend)
                    {
                        Background = System.Windows.Media.Brushes.Transparent,

                    };
                    System.Windows.Controls.Canvas.SetLeft(textfeld2D, maxX);
                    System.Windows.Controls.Canvas.SetTop(textfeld2D, referencePoint.Y + maxYMK + maxYMaskOut2 / 2 - 10);
                    textfeld2D.Text = maxYMaskOut2.ToString("0.#");
                    textfeld2D.KeyDown += this.Masketten_TextChaned_Aussen;
                    textfeld2D.PreviewKeyDown += this.Regex_PreviewTextInput;
                    textfeld2D.LostFocus += this.LostFocusTextfeld;
                    textfeld2D.IsReadOnly = viewModel.TextFeldReadOnly;
                    textfeld2D.IsEnabled = false;
                    textfeld2D.BorderThickness = new System.Windows.Thickness(0);
                    Massketten2D.Children.Add(textfeld2D);
                }
                // Computed once before the Y loop. Last throws if SortedSchnittpunkteY_Achse is
                // empty, and a repeated largest Y moves this index to its first occurrence, as
                // with the X list.
                int lastindex2DMasketteControlY = SortedSchnittpunkteY_Achse.IndexOf(System.Linq.Enumerable.Last(SortedSchnittpunkteY_Achse));

                if (q > 0)
                {
                    // Y box IDs restart at 1000, keeping them apart from the X IDs that start at
                    // 0. The reset only happens when q is positive, so when q is still 0,
                    // indexYTextbox keeps its current value.
                    q = 0;
                    indexYTextbox = 1000;
                    textfeld2DCollectionIDY.Clear();
                }
                foreach (System.Windows.Point item in SortedSchnittpunkteY_Achse)
                {
                    if (q > 0)
                    {

                        // LastpointMassketteY was set inside the X loop. If
                        // SortedSchnittpunkteX_Achse was empty, that loop did not run, and this
                        // value still holds what an earlier call left in it.
                        double ActualMasketteY = this.LastpointMassketteY - SortedSchnittpunkteY_Achse[q - 1].Y;
                        // Unlike the X loop, the closing-gap check comes before the intermediate
                        // check. With sorted Y 200, 260, 330, at q = 2 this adds a box showing 70
                        // with Top 260 + 35 - 10 = 285.
                        if (ActualMasketteY != 0 && q == lastindex2DMasketteControlY)
                        {

                            TextfeldName = "TextfeldMasskette" + indexYTextbox;
                            textfeld2D = new Backend.Editoren.Editor2D.Textfeld2D(TextBoxWidth, TextBoxHeight, TextSize, ZommState, TextDegreeDirection, TextBoxId, TextboxInhalt, TextBoxstart, TextBoxend)
                            {
                                Background = System.Windows.Media.Brushes.Transparent,

                            };
                            // Y boxes keep the X of the upper point and are centred vertically on
                            // the gap.
                            System.Windows.Controls.Canvas.SetLeft(textfeld2D, SortedSchnittpunkteY_Achse[q - 1].X);
                            System.Windows.Controls.Canvas.SetTop(textfeld2D, SortedSchnittpunkteY_Achse[q - 1].Y + ActualMasketteY / 2 - 10);
                            textfeld2D.Text = ActualMasketteY.ToString("0.#");
                            textfeld2D.KeyDown += this.Masketten_TextChaned_Aussen;
                            textfeld2D.PreviewKeyDown += this.Regex_PreviewTextInput;
                            textfeld2D.LostFocus += this.LostFocusTextfeld;
                            textfeld2D.MouseUp += this.MaskettenYTextfeld_Clicked;
                            textfeld2D.TextBoxId = indexYTextbox;
                            textfeld2D.IsReadOnly = viewModel.TextFeldReadOnly;
                            textfeld2D.BorderThickness = new System.Windows.Thickness(0);
                            textfeld2D.Name = TextfeldName;
                            indexYTextbox++;


                            textfeld2DCollectionIDY.Add(textfeld2D);

                            Massketten2D.Children.Add(textfeld2D);

                        }
                        // Continuing the example: at q = 1, 260 lies strictly between 200 and 330,
                        // so a box showing 60 is added at Top 200 + 30 - 10 = 220. At the last
                        // index the strict less-than fails, so the closing gap gets only the box
                        // above.
                        if (SortedSchnittpunkteY_Achse[q].Y > SortedSchnittpunkteY_Achse[q - 1].Y && SortedSchnittpunkteY_Achse[q].Y < this.LastpointMassketteY)
                        {
                            double actualMasketteY = SortedSchnittpunkteY_Achse[q].Y - SortedSchnittpunkteY_Achse[q - 1].Y;
                            textfeld2D = new Backend.Editoren.Editor2D.Textfeld2D(TextBoxWidth, TextBoxHeight, TextSize, ZommState, TextDegreeDirection, TextBoxId, TextboxInhalt, TextBoxstart, TextBoxend);
                            // Here Name is set after the constructor, not in an initializer, which
                            // gives the same result as in the closing-gap branch. The ID still
                            // counts up from the same indexYTextbox.
                            TextfeldName = "TextfeldMasskette" + indexYTextbox;
                            textfeld2D.Background = System.Windows.Media.Brushes.Transparent;
                            System.Windows.Controls.Canvas.SetLeft(textfeld2D, SortedSchnittpunkteY_Achse[q - 1].X);
                            System.Windows.Controls.Canvas.SetTop(textfeld2D, SortedSchnittpunkteY_Achse[q - 1].Y + actualMasketteY / 2 - 10);
                            textfeld2D.Text = actualMasketteY.ToString("0.#");
                            textfeld2D.KeyDown += this.Masketten_TextChaned_Aussen;
                            textfeld2D.PreviewKeyDown += this.Regex_PreviewTextInput;
                            textfeld2D.LostFocus += this.LostFocusTextfeld;
                            textfeld2D.MouseUp += this.MaskettenYTextfeld_Clicked;
                            textfeld2D.IsReadOnly = viewModel.TextFeldReadOnly;
                            textfeld2D.BorderThickness = new System.Windows.Thickness(0);
                            textfeld2D.Name = TextfeldName;
                            textfeld2D.TextBoxId = indexYTextbox;
                            indexYTextbox++;

                            // textfeld2DCollectionIDY holds the Y boxes in the order they were
                            // added, so their IDs run from the reset value upward.
                            textfeld2DCollectionIDY.Add(textfeld2D);

                            Massketten2D.Children.Add(textfeld2D);
                        }


                    }

                    q++;
                }
                // Same assignment pattern as before: AnkerplattenpunktY changes only if
                // AnkerPlattenYAchse of the current instance has items.
                foreach (var item in masskette2D.AnkerPlattenYAchse)
                {
                    AnkerplattenpunktY = masskette2D.AnkerPlattenYAchse;
                }

                // Reading indices 1 and 0 needs at least two points in AnkerplattenpunktY;
                // otherwise the indexer throws.
                double minAnkerplutteX = AnkerplattenpunktY[1].X;
                double maxAnkerplutteX = AnkerplattenpunktY[0].X;

                // Emptied so that the next call sorts into an empty list.
                SortedSchnittpunkteY_Achse.Clear();
            }
            else
            {

                // With one anchor or none, this branch draws no overall lines, no extension lines
                // from AnkerHilfsLinieErweitertStart and no segment boxes. The counters p and q
                // and both segment collections are left as they are.
                int j = 0;
                int hilfslinien = 0;
                // BetonLine paths are drawn before the helper lines here, the reverse of the order
                // used in the other branch.
                foreach (System.Windows.Point start in masskette2D.BetonLineStart)
                {

                    masskette2D = new Backend.Editoren.Editor2D.Masskette2D(StartLineXCoordinate, StartLineYCoordinate, EndLineXCoordinate, EndLineYCoordinate, LineThichness, LineID);
                    masskette2D.MassketteGeo.StartPoint = masskette2D.BetonLineStart[j];
                    masskette2D.MassketteGeo.EndPoint = masskette2D.BetonLineEnde[j];
                    System.Windows.Shapes.Path path = new System.Windows.Shapes.Path
                    {
                        Stroke = System.Windows.Media.Brushes.Blue,
                        StrokeThickness = 1,
                        Data = masskette2D.MassketteGeo,
                    };
                    Massketten2D.Children.Add(path);
                    j++;
                }

                // Enumerates HilfslineErweitertStart of the last instance from the BetonLine loop,
                // or of the first instance if that loop had no items.
                foreach (System.Windows.Point start in masskette2D.HilfslineErweitertStart)
                {

                    masskette2D = new Backend.Editoren.Editor2D.Masskette2D(StartLineXCoordinate, StartLineYCoordinate, EndLineXCoordinate, EndLineYCoordinate, LineThichness, LineID);
                    masskette2D.MassketteGeo.StartPoint = masskette2D.HilfslineErweitertStart[hilfslinien];
                    masskette2D.MassketteGeo.EndPoint = masskette2D.HilfslineErweitertEnde[hilfslinien];
                    System.Windows.Shapes.Path path = new System.Windows.Shapes.Path
                    {
                        Stroke = System.Windows.Media.Brushes.Blue,
                        StrokeThickness = 1,
                        Data = masskette2D.MassketteGeo,
                    };
                    Massketten2D.Children.Add(path);
                    hilfslinien++;
                }
                #region abstandsBemangszungsMassketten

                // Same sign handling as in the other branch: left and right distances negated, top
                // and bottom used as entered.
                double attempMaxUnten = viewModel.RandAbstandRechts * -1;
                double attempMinOben = viewModel.RandAbstandLinks * -1;
                double minYMKOben = viewModel.RandAbstandOben;
                double maxMaskYUnten = viewModel.RandAbstandUnten;

                BetonX_Achse.Clear();
                BetonY_Achse.Clear();
               
                foreach (var item in masskette2D.AnkerPlattenYAchse)
                {

                    AnkerplattenpunktY = masskette2D.AnkerPlattenYAchse;
                }
                foreach (var item in masskette2D.AnkerPlattenXAchse)
                {

                    AnkerplattenpunktX = masskette2D.AnkerPlattenXAchse;
                }

                //links
                if (MainWindow.mainViewModel.InputViewModel.RandLinksChecked)
                {

                    // Same value and Left formula as the left edge box in the other branch. Here
                    // IsReadOnly is fixed to true instead of taken from
                    // viewModel.TextFeldReadOnly, and IsEnabled is not changed.
                    double actualValMasketteX12 = minXMK - attempMinOben;
                    textfeld2D = new Backend.Editoren.Editor2D.Textfeld2D(TextBoxWidth, TextBoxHeight, TextSize, ZommState, TextDegreeDirection, TextBoxId, TextboxInhalt, TextBoxstart, TextBoxend)
                    {
                        Background = System.Windows.Media.Brushes.Transparent,

                    };
                    System.Windows.Controls.Canvas.SetLeft(textfeld2D, referencePoint.X + minXMK - actualValMasketteX12 / 2 - 10);
                    // Needs at least one point in AnkerplattenpunktX, as the left edge box in the
                    // other branch does.
                    System.Windows.Controls.Canvas.SetTop(textfeld2D, AnkerplattenpunktX[0].Y + 100);
                    textfeld2D.Text = actualValMasketteX12.ToString("0.#");
                    textfeld2D.KeyDown += this.Masketten_TextChaned_Aussen;
                    textfeld2D.PreviewKeyDown += this.Regex_PreviewTextInput;
                    textfeld2D.LostFocus += this.LostFocusTextfeld;
                    textfeld2D.BorderThickness = new System.Windows.Thickness(0);
                    textfeld2D.IsReadOnly = true;
                    Massketten2D.Children.Add(textfeld2D);
                }
                // Rechts
                if (MainWindow.mainViewModel.InputViewModel.RandRechtsChecked)
                {

                    // Same formula as in the other branch, -(maxXMK + RandAbstandRechts). The box
                    // is read-only but stays enabled.
                    double actualValMasketteX122 = (maxXMK - attempMaxUnten) * -1;
                    textfeld2D = new Backend.Editoren.Editor2D.Textfeld2D(TextBoxWidth, TextBoxHeight, TextSize, ZommState, TextDegreeDirection, TextBoxId, TextboxInhalt, TextBoxstart, TextBoxend)
                    {
                        Background = System.Windows.Media.Brushes.Transparent,

                    };
                    System.Windows.Controls.Canvas.SetLeft(textfeld2D, referencePoint.X + maxXMK + actualValMasketteX122 / 2 - 10);
                    System.Windows.Controls.Canvas.SetTop(textfeld2D, AnkerplattenpunktX[0].Y + 100);
                    textfeld2D.Text = actualValMasketteX122.ToString("0.#");
                    textfeld2D.KeyDown += this.Masketten_TextChaned_Aussen;
                    textfeld2D.PreviewKeyDown += this.Regex_PreviewTextInput;
                    textfeld2D.LostFocus += this.LostFocusTextfeld;
                    textfeld2D.BorderThickness = new System.Windows.Thickness(0);
                    textfeld2D.IsReadOnly = true;
                    Massketten2D.Children.Add(textfeld2D);


                }

                //oben
                if (MainWindow.mainViewModel.InputViewModel.RandObenChecked)
                {

                    //x -Wert der masskette
                    double maxX = System.Linq.Enumerable.Max(masskette2D.BetonLineStart, (System.Windows.Point t) => t.X);

                    //y - wert aus dem wert der Eingabe 
                    double minYMKOUT = minYMKOben + minYMK;
                    // maxX comes from BetonLineStart of the current instance, and Max throws if it
                    // is empty. Value and Top match the top edge box in the other branch.
                    textfeld2D = new Backend.Editoren.Editor2D.Textfeld2D(TextBoxWidth, TextBoxHeight, TextSize, ZommState, TextDegreeDirection, TextBoxId, TextboxInhalt, TextBoxstart, TextBoxend)
                    {
                        Background = System.Windows.Media.Brushes.Transparent,

                    };
                    System.Windows.Controls.Canvas.SetLeft(textfeld2D, maxX);
                    System.Windows.Controls.Canvas.SetTop(textfeld2D, referencePoint.Y - maxYMK - minYMKOUT / 2 - 10);
                    textfeld2D.BorderThickness = new System.Windows.Thickness(0);
                    textfeld2D.IsReadOnly = true;
                    textfeld2D.Text = minYMKOUT.ToString("0.#");
                    textfeld2D.KeyDown += this.Masketten_TextChaned_Aussen;
                    textfeld2D.PreviewKeyDown += this.Regex_PreviewTextInput;
                    textfeld2D.LostFocus += this.LostFocusTextfeld;
                    Massketten2D.Children.Add(textfeld2D);
                }
                //unten
                if (MainWindow.mainViewModel.InputViewModel.RandUntenChecked)
                {

                    //x -Wert der masskette
                    double maxX = System.Linq.Enumerable.Max(masskette2D.BetonLineStart, (System.Windows.Point t) => t.X);

                    //y - wert aus dem wert der Eingabe 
                    double maxYMaskOut2 = (maxMaskYUnten + maxYMK) * -1;
                    // Value -(RandAbstandUnten + maxYMK) and Top match the bottom edge box in the
                    // other branch; only the read-only and enabled settings differ.
                    textfeld2D = new Backend.Editoren.Editor2D.Textfeld2D(TextBoxWidth, TextBoxHeight, TextSize, ZommState, TextDegreeDirection, TextBoxId, TextboxInhalt, TextBoxstart, TextBoxend)
                    {
                        Background = System.Windows.Media.Brushes.Transparent,

                    };
                    System.Windows.Controls.Canvas.SetLeft(textfeld2D, maxX);
                    System.Windows.Controls.Canvas.SetTop(textfeld2D, referencePoint.Y + maxYMK + maxYMaskOut2 / 2 - 10);
                    textfeld2D.BorderThickness = new System.Windows.Thickness(0);
                    textfeld2D.IsReadOnly = true;
                    textfeld2D.Text = maxYMaskOut2.ToString("0.#");
                    textfeld2D.KeyDown += this.Masketten_TextChaned_Aussen;
                    textfeld2D.PreviewKeyDown += this.Regex_PreviewTextInput;
                    textfeld2D.LostFocus += this.LostFocusTextfeld;

                    Massketten2D.Children.Add(textfeld2D);

                }

                #endregion
            }

        }
    }
}
