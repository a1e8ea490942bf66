/*
 * Turns typed dimension values and mouse input into edits of a 2D anchor-plate drawing, then
 * repaints it. The drawing is a stack of child canvases (grid, concrete body, concrete edges,
 * axes, plate, dimension chains). Each draw method clears its own layer with RemoveObjects and
 * refills it from the current viewModel state, centred on (cx/2, cy/2) and multiplied by scale, so
 * any model change must be followed by a redraw. Anchor edits go through viewModel.Coordinatelist
 * and the matching Shape's Canvas.Left/Top, converting between model coordinates about
 * NullPunktX/NullPunktY with Y pointing up and canvas coordinates with Y pointing down.
 * Mouse-wheel zoom and background drag-panning act only on G2DCanvas's LayoutTransform and the
 * CanvasScroll offsets.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using AnchorDesign.View.ViewModels;
using AnchorDesign.Backend.Editoren.Editor2D;
using AnchorDesign.Backend;

namespace AnchorDesign.View.Views
{
    /// <summary>
    /// Interaction logic for DuebelEditor.xaml
    /// </summary>
    public partial class DuebelEditor : Window
    {
        /// <summary>
        /// On Return or Tab in a dimension-chain field, moves the clicked anchor: ids 1337 and 1336
        /// set its X distance from minXMK or maxXMK, and ids 1338 and 1339 set its Y distance from
        /// maxYMK or minYMK. The other coordinate is kept from Coordinatelist. The text is read
        /// with double.TryParse in the current culture, so empty or non-numeric input is ignored.
        /// </summary>
        private void MassketteInnen_TextChanged(object sender, KeyEventArgs e)
        {
            double Versatz;
            var textfeld = e.OriginalSource as Textfeld2D;
            var GetTextEingabe = textfeld.TextBoxId;
            // Stored before the key test, so every key press in any field updates
            // LastChangedTextboxid, not only the confirming one.
            viewModel.LastChangedTextboxid = GetTextEingabe;
            string textBoxContent;

            var textbox = (TextBox)e.Source;

            if (e.Key == Key.Return || e.Key == Key.Tab)
            {
                dynamic viewmodel;

                viewmodel = (e.Source as FrameworkElement).DataContext;

                if (GetTextEingabe == 1337 || GetTextEingabe == 1336 
                    ) //1337 == Links //1336 == Rechts
                {
                    if (GetTextEingabe == 1337)
                    {
                        textBoxContent = textbox.Text;
                        double eingabe;
                        if (!double.TryParse(textBoxContent, out eingabe)) return;
                        ChangedX = eingabe;
                        // Versatz is the anchor's left edge on the canvas, measured from the
                        // canvas centre plus minXMK. Example: Width 1000, minXMK -200,
                        // ClickedAnchorW 20, typed 50 gives 500 - 200 - 10 + 50 = 340.
                        Versatz = (G2DCanvas.Width / 2) + minXMK -
                            viewModel.ClickedAnchorW / 2 + ChangedX;
                    }
                    else if (GetTextEingabe == 1336)
                    {
                        textBoxContent = textbox.Text;
                        double eingabe;
                        if (!double.TryParse(textBoxContent, out eingabe)) return;
                        ChangedX = eingabe;
                        // Negated so the typed value counts inward from maxXMK. Example: Width
                        // 1000, maxXMK 200, ClickedAnchorW 20, typed 50 gives 500 + 200 - 10 - 50
                        // = 640.
                        ChangedX = (-1) * ChangedX;
                        Versatz = G2DCanvas.Width / 2 + maxXMK -
                            viewModel.ClickedAnchorW / 2 + ChangedX;
                    }
                    else
                    {
                        textBoxContent = textbox.Text;
                        Versatz = 0;
                    }


                    // Convert.ToInt16 throws an OverflowException for ids outside the short range.
                    int GetIDAnchor = Convert.ToInt16(((AnkergruppenEditorViewModel)viewmodel).IDClickedShape);


                    // Only X is being edited, so Y comes from the matching entry's yCoordinate. If
                    // ids repeat, the last match wins.
                    for (int i = 0; i < viewModel.Coordinatelist.Count; i++)
                    {
                        if (GetIDAnchor == viewModel.Coordinatelist[i].id)
                        {
                            SelectedAnkerY = viewModel.Coordinatelist[i].yCoordinate;
                        }
                    }

                    // Focus moves on to the next element in tab order for both Return and Tab, so
                    // the edited field loses focus after the commit.
                    var tr = new TraversalRequest(FocusNavigationDirection.Next);
                    UIElement keyboardFocus = (UIElement)sender;
                    keyboardFocus.MoveFocus(tr);

                    viewModel.YCoordinate = SelectedAnkerY;
                    // Converts the left edge back to a model X centre about NullPunktX. Continuing
                    // the 1337 example with NullPunktX 500: 340 + 10 - 500 = -150, which is 50 to
                    // the right of minXMK -200.
                    viewModel.XCoordinate = Versatz + (viewModel.ClickedAnchorW) / 2 - viewModel.NullPunktX;

                    for (int i = 0; i <= viewModel.Coordinatelist.Count - 1; i++)
                    {
                        if (GetIDAnchor == viewModel.Coordinatelist[i].id)
                        {
                            viewModel.Coordinatelist[i].XCoordinate =
                                viewModel.XCoordinate;
                            viewModel.Coordinatelist[i].YCoordinate =
                                viewModel.YCoordinate;

                            // ShapesPositionXY holds the anchor centre in canvas coordinates, so Y
                            // is flipped against NullPunktY.
                            ShapesPositionXY.X =
                                viewModel.XCoordinate + viewModel.NullPunktX;
                            ShapesPositionXY.Y =
                                viewModel.NullPunktY - viewModel.YCoordinate;


                            // Copy of DuebelListe2D, sorted by Uid as strings. Ordinal string
                            // order puts "10" before "2".
                            var Duebelshape = new List<Shape>();

                            foreach (Shape Duebelliste2DListe in DuebelListe2D)
                            {
                                Duebelshape.Add(Duebelliste2DListe);
                            }
                            var DuebelShapeList = new List<Shape>();

                            foreach (Shape ab in Duebelshape.OrderBy(s => s.Uid))
                            {
                                if (Duebelshape.Contains(ab))
                                {
                                    DuebelShapeList.Add(ab);
                                }
                            }

                            for (int i2 = 0; i2 < Duebelshape.Count; i2++)
                            {
                                // The shape is chosen by matching its numeric Uid to GetIDAnchor.
                                // Convert.ToInt32 throws if a Uid is not numeric.
                                if (GetIDAnchor == Convert.ToInt32(DuebelShapeList[i2].Uid))
                                {

                                    // Canvas.Left/Top are the top-left corner, so half the anchor
                                    // width and height are taken off the centre position.
                                    DuebelShapeList[i2].SetValue(Canvas.LeftProperty,
                                         viewModel.XCoordinate + viewModel.NullPunktX -
                                         viewModel.ClickedAnchorW / 2);
                                    DuebelShapeList[i2].SetValue(Canvas.TopProperty,
                                         viewModel.NullPunktY - viewModel.YCoordinate -
                                         viewModel.ClickedAnchorH / 2);

                                    // Ends any drag in progress and releases mouse capture from
                                    // activeRec, so later mouse moves no longer drag the anchor.
                                    _isRectDragInProg = false;
                                    activeRec.ReleaseMouseCapture();
                                    break;
                                }
                            }

                        }
                    }

                    // With DefaulMasketten cleared, StandardMassketten rebuilds the dimension
                    // chains from the updated coordinates. The concrete layers are repainted, and
                    // ToLanglochByPosition runs only after the model and shape positions agree.
                    DefaulMasketten = false;
                    StandardMassketten();

                    drawBeton(ref BetonPolygon, ref G2DCanvas,
                        System.Windows.Media.Colors.LightGray, 0.6, System.Windows.Media.Colors.Gray);
                    drawBetonRaender(ref BetonRaender, ref G2DCanvas,
                        System.Windows.Media.Colors.LightGray, 0.6, System.Windows.Media.Colors.LightGray);
                    LostFocusXY = false;
                    ToLanglochByPosition();
                }
                else if (GetTextEingabe == 1338 || GetTextEingabe == 1339)
                {
                    if (GetTextEingabe == 1339)
                    {
                        textBoxContent = textbox.Text;
                        double eingabe;
                        if (!double.TryParse(textBoxContent, out eingabe)) return;
                        ChangedY = eingabe;
                        // The Y offset is built the same way as X and also starts from
                        // G2DCanvas.Width / 2. Example: Width 1000, minYMK -200, ClickedAnchorH
                        // 20, typed 50 gives 500 - 200 - 10 + 50 = 340.
                        Versatz = (G2DCanvas.Width / 2) + minYMK - viewModel.ClickedAnchorH / 2 + ChangedY;
                    }
                    else if (GetTextEingabe == 1338)
                    {
                        textBoxContent = textbox.Text;
                        double eingabe;
                        if (!double.TryParse(textBoxContent, out eingabe)) return;
                        ChangedY = eingabe;
                        ChangedY = (-1) * ChangedY;
                        // Negated so the typed value counts inward from maxYMK. Example: maxYMK
                        // 200, typed 50 gives 500 + 200 - 10 - 50 = 640.
                        Versatz = G2DCanvas.Width / 2 + maxYMK - viewModel.ClickedAnchorH / 2 + ChangedY;
                    }
                    else
                    {
                        textBoxContent = textbox.Text;
                        Versatz = 0;
                    }

                    int GetIDAnchor = Convert.ToInt16(((AnkergruppenEditorViewModel)viewmodel).IDClickedShape);
                    

                    for (int i = 0; i < viewModel.Coordinatelist.Count; i++)
                    {
                        if (GetIDAnchor == viewModel.Coordinatelist[i].id)
                        {
                            // Only Y is being edited, so X comes from the matching entry's
                            // xCoordinate.
                            SelectedAnkerX = viewModel.Coordinatelist[i].xCoordinate;
                        }
                    }

                    TraversalRequest tr = new TraversalRequest(FocusNavigationDirection.Next);
                    UIElement keyboardFocus = (UIElement)sender;
                    keyboardFocus.MoveFocus(tr);

                    // Flips Versatz into a model Y centre. Continuing the 1339 example with
                    // NullPunktY 500 and ClickedAnchorH 20: 500 - 340 - 10 = 150.
                    viewModel.YCoordinate = viewModel.NullPunktY - Versatz - (viewModel.ClickedAnchorH / 2);
                    viewModel.XCoordinate = SelectedAnkerX;

                    for (int i = 0; i <= viewModel.Coordinatelist.Count - 1; i++)
                    {
                        if (GetIDAnchor == viewModel.Coordinatelist[i].id)
                        {
                            var Duebelshape = new List<Shape>();
                            // Refers to DuebelListe2D itself rather than a copy. Only the sorted
                            // DuebelShapeList is new.
                            Duebelshape = DuebelListe2D;

                            var DuebelShapeList = new List<Shape>();

                            foreach (Shape ab in Duebelshape.OrderBy(s => s.Uid))
                            {
                                if (Duebelshape.Contains(ab))
                                {
                                    DuebelShapeList.Add(ab);
                                    // Writes each sorted Uid to the console output.
                                    System.Console.WriteLine("----------------->  " + ab.Uid);
                                }
                            }

                            viewModel.Coordinatelist[i].XCoordinate =
                                viewModel.XCoordinate;
                            viewModel.Coordinatelist[i].YCoordinate =
                                viewModel.YCoordinate;

                            ShapesPositionXY.X =
                                viewModel.XCoordinate + viewModel.NullPunktX;
                            ShapesPositionXY.Y =
                                viewModel.NullPunktY - viewModel.YCoordinate;

                            // The shape is picked by matching its numeric Uid to GetIDAnchor, the
                            // anchor whose entry was just updated.
                            Shape DuebelAnker = DuebelShapeList.FirstOrDefault(s => GetIDAnchor == Convert.ToInt32(s.Uid));
                            if (DuebelAnker != null)
                            {
                                DuebelAnker.SetValue(Canvas.LeftProperty,
                                    viewModel.XCoordinate + viewModel.NullPunktX -
                                    viewModel.ClickedAnchorW / 2);
                                DuebelAnker.SetValue(Canvas.TopProperty,
                                    viewModel.NullPunktY - viewModel.YCoordinate -
                                    viewModel.ClickedAnchorH / 2);
                            }


                            _isRectDragInProg = false;
                            activeRec.ReleaseMouseCapture();
                            break;
                        }

                    }

                    DefaulMasketten = false;
                    StandardMassketten();

                    drawBeton(ref BetonPolygon, ref G2DCanvas,
                        System.Windows.Media.Colors.LightGray, 0.6, System.Windows.Media.Colors.Gray);
                    drawBetonRaender(ref BetonRaender, ref G2DCanvas,
                        System.Windows.Media.Colors.LightGray, 0.6, System.Windows.Media.Colors.LightGray);
                    LostFocusXY = false;
                    ToLanglochByPosition();
                }
            }
        }

        /// <summary>
        /// On Return in the plate-width field (id 10000), sets the plate width. All corners are
        /// made symmetric about the origin, keeping each corner's side. Example: 300 puts
        /// negative-X corners at -150 and all others, including any at X 0, at 150.
        /// </summary>
        private void TextBoxAnkerX_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                var textBoxPlatte = e.Source as Textfeld2D;
                SelectedTextfeldIdPlatte = textBoxPlatte.TextBoxId;
                if (SelectedTextfeldIdPlatte == 10000)
                {
                    double Zahl;
                    // Commas are swapped for periods before parsing in the invariant culture. A
                    // failed parse leaves Zahl at 0, which then becomes 1.
                    Double.TryParse(textBoxPlatte.Text.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out Zahl);
                    // Rounded to two decimals, so 12.345 becomes 12.35 with Math.Round's default
                    // to-even rounding at exact midpoints.
                    Zahl = Math.Round(Zahl, 2);

                    // A width of 0 is replaced by 1, so the plate never collapses to a line.
                    if (Zahl == 0)
                    {
                        Zahl = 1;
                    }
                    viewModel.DimX2D = Zahl;

                    for (int i = 0; i < aktiveAnkerPlatte.PlattenEckpunkte.Count; i++)
                    {
                        if (aktiveAnkerPlatte.PlattenEckpunkte[i].X < 0)
                        {
                            aktiveAnkerPlatte.PlattenEckpunkte[i].X = Zahl / 2 * -1;
                        }
                        else
                        {
                            aktiveAnkerPlatte.PlattenEckpunkte[i].X = Zahl / 2;
                        }
                    }
                    // The plate is centred, so the left and right differences are each half the
                    // width.
                    viewModel.DifferenzRechtsAnkerplatte = Zahl / 2;
                    viewModel.DifferenzLinksAnkerplatte = Zahl / 2;
                    viewModel.AnkerplattenRandX = Zahl;

                    StandardMassketten();

                    drawAnkerPlatte(ref Ankerplattenpolygon, ref G2DCanvas,
                    System.Windows.Media.Colors.DarkGray, 5, System.Windows.Media.Colors.Black);
                    drawBeton(ref BetonPolygon, ref G2DCanvas,
                        System.Windows.Media.Colors.LightGray, 0.6, System.Windows.Media.Colors.Black);
                    drawBetonRaender(ref BetonRaender, ref G2DCanvas,
                        System.Windows.Media.Colors.LightGray, 0.6, System.Windows.Media.Colors.LightGray);
                    // Marks the key as handled so it is not routed further.
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Same steps as TextBoxAnkerX_KeyDown for the plate height field (id 20000), applied to
        /// the corners' Y values and the top and bottom differences.
        /// </summary>
        private void TextBoxAnkerY_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                var textBoxPlatte = e.Source as Textfeld2D;
                SelectedTextfeldIdPlatteY = textBoxPlatte.TextBoxId;
                if (SelectedTextfeldIdPlatteY == 20000)
                {
                    double Zahl;
                    Double.TryParse(textBoxPlatte.Text.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out Zahl);
                    Zahl = Math.Round(Zahl, 2);

                    if (Zahl == 0)
                    {
                        Zahl = 1;
                    }
                    viewModel.DimY2D = Zahl;

                    for (int i = 0; i < aktiveAnkerPlatte.PlattenEckpunkte.Count; i++)
                    {
                        if (aktiveAnkerPlatte.PlattenEckpunkte[i].Y < 0)
                        {
                            aktiveAnkerPlatte.PlattenEckpunkte[i].Y = Zahl / 2 * -1;
                        }
                        else
                        {
                            aktiveAnkerPlatte.PlattenEckpunkte[i].Y = Zahl / 2;
                        }
                    }
                    viewModel.DiffernzObenAnkerplatte = Zahl / 2;
                    viewModel.DiffernzUntenAnkerplatte = Zahl / 2;
                    viewModel.AnkerplattenRandY = Zahl;

                    StandardMassketten();

                    drawAnkerPlatte(ref Ankerplattenpolygon, ref G2DCanvas,
                    System.Windows.Media.Colors.DarkGray, 5, System.Windows.Media.Colors.Black);
                    drawBeton(ref BetonPolygon, ref G2DCanvas,
                        System.Windows.Media.Colors.LightGray, 0.6, System.Windows.Media.Colors.Black);
                    drawBetonRaender(ref BetonRaender, ref G2DCanvas,
                        System.Windows.Media.Colors.LightGray, 0.6, System.Windows.Media.Colors.LightGray);
                    e.Handled = true;
                }
            }
        }
        /// <summary>
        /// True when d1 lies within ±1e-36 of d2. For values of ordinary size this is the same as
        /// exact equality, because the gap between neighbouring doubles near 1 is about 2e-16.
        /// </summary>
        private static bool dEquals(double d1, double d2)
        {
            return (d1 <= d2 + 1e-36) && (d1 >= d2 - 1e-36);
        }

        /// <summary>
        /// Zooms by a factor of 1.25 per wheel notch, clamped to 0.25..64. It then scrolls so the
        /// canvas point under the pointer stays under it. Example: scale 1 goes to 1.25, then
        /// 1.5625; from 60, one step up gives 75, which is clamped to 64.
        /// </summary>
        private void Zoom_Wheel_UP_DOWN(object sender, MouseWheelEventArgs e)
        {
            // p is the pointer in unscaled canvas coordinates; brP is the pointer within the
            // scroll viewport.
            var p = e.GetPosition(G2DCanvas);
            var brP = e.GetPosition(CanvasScroll);

            var scale = G2DCanvas.LayoutTransform as ScaleTransform;
            if (scale == null)
            {
                scale = new ScaleTransform();
                G2DCanvas.LayoutTransform = scale;
            }

            if (e.Delta > 0)
            {
                scale.ScaleX = scale.ScaleY = scale.ScaleX * 1.25;
                if (scale.ScaleX > 64)
                {
                    scale.ScaleX = scale.ScaleY = 64;
                }
            }
            else
            {
                scale.ScaleX = scale.ScaleY = scale.ScaleX / 1.25;
                if (scale.ScaleX < 0.25)
                {
                    scale.ScaleX = scale.ScaleY = 0.25;
                }
            }
            // Resetting to zero and calling UpdateLayout applies the new transform first, so
            // TranslatePoint gives the point's position in the scaled content.
            CanvasScroll.ScrollToHorizontalOffset(0);
            CanvasScroll.ScrollToVerticalOffset(0);
            UpdateLayout();
            // Scaled content position minus viewport position is the offset that puts p back under
            // the pointer. Example: p at (100,100) with scale 2 maps to (200,200); a pointer at
            // (50,50) gives offsets (150,150).
            var cP = G2DCanvas.TranslatePoint(p, CanvasScroll) - brP;
            CanvasScroll.ScrollToHorizontalOffset(cP.X);
            CanvasScroll.ScrollToVerticalOffset(cP.Y);
            UpdateLayout();
            e.Handled = true;
        }

        /// <summary>
        /// Removes children from the last index down, so no index shifts while removing.
        /// </summary>
        private void RemoveObjects(ref Canvas myCanvas)
        {
            for (int loop = myCanvas.Children.Count - 1; loop >= 0; loop--)
            {
                myCanvas.Children.RemoveAt(loop);
            }
        }

        /// <summary>
        /// Repaints every layer from current state. The dimension-chain layer is only cleared here.
        /// </summary>
        void redrawAll()
        {
            drawCanvasBackGround(0, ref HintergrundRaster, ref G2DCanvas);
            drawBeton(ref BetonPolygon, ref G2DCanvas, System.Windows.Media.Colors.LightGray, 0.6, System.Windows.Media.Colors.Black);
            drawBetonRaender(ref BetonRaender, ref G2DCanvas, System.Windows.Media.Colors.LightGray, 0.6, System.Windows.Media.Colors.LightGray);
            drawMiddleLines(ref Koordinatenachsen, ref G2DCanvas);
            drawAnkerPlatte(ref Ankerplattenpolygon, ref G2DCanvas, System.Windows.Media.Colors.DarkGray, 5, System.Windows.Media.Colors.Black);
            drawMassketten(ref Massketten2D, ref G2DCanvas);
        }

        /// <summary>
        /// Only empties the dimension-chain layer; nothing is added back.
        /// </summary>
        public void drawMassketten(ref Canvas myCanvas, ref Canvas parentCanvas)
        {
            RemoveObjects(ref myCanvas);
            
        }
        public void drawBeton(ref Canvas myCanvas, ref Canvas parentCanvas, Color fillColor, double opacity, Color lineColor)
        {
            RemoveObjects(ref myCanvas);

            // The concrete body uses BetonRaender.getPoints(400), centred at the canvas middle and
            // multiplied by scale. Fill and stroke both use fillColor.
            var rech = Beton2D.getRect(viewModel.BetonRaender.getPoints(400), fillColor, fillColor, opacity, new Point(cx / 2, cy / 2), scale);
            myCanvas.Children.Add(rech);
        }

        public void drawBetonRaender(ref Canvas myCanvas, ref Canvas parentCanvas, Color fillColor, double opacity, Color lineColor)
        {
            RemoveObjects(ref myCanvas);

            // Four edge polygons are built from the same 400-argument point set. The base one uses
            // lineColor as stroke and fillColor as fill, each with opacity 0.6.
            Polygon Betonraender = Beton2D.getBetonRaender(viewModel.BetonRaender.getPoints(400), lineColor, fillColor, cx, cy, scale, 0.6);
            myCanvas.Children.Add(Betonraender);

            Polygon BetonraenderOben = Beton2D.getBetonRaenderOben(viewModel.BetonRaender.getPoints(400), lineColor, fillColor, cx, cy, scale, 0.6);
            myCanvas.Children.Add(BetonraenderOben);

            Polygon BetonraenderUnten = Beton2D.getBetonRaenderUnten(viewModel.BetonRaender.getPoints(400), lineColor, fillColor, cx, cy, scale, 0.6);
            myCanvas.Children.Add(BetonraenderUnten);

            Polygon BetonraenderRechts = Beton2D.getBetonRaenderRechts(viewModel.BetonRaender.getPoints(400), lineColor, fillColor, cx, cy, scale, 0.6);
            myCanvas.Children.Add(BetonraenderRechts);

        }

        /// <summary>
        /// Reloads the active plate from the main window's selected plate on every call, so the
        /// drawing follows that selection. A null plate or id 30000 leaves the layer empty. Only
        /// the listed ids are drawn as a polygon; any other id also leaves the layer empty.
        /// </summary>
        public void drawAnkerPlatte(ref Canvas myCanvas, ref Canvas parentCanvas, Color fillColor, double opacity, Color strokeColor)
        {
            RemoveObjects(ref myCanvas);

            viewModel.AktiveAnkerplatte =
                MainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte;
            
            if(viewModel.AktiveAnkerplatte == null)
            {
                return;
            }
            if(viewModel.AktiveAnkerplatte.Id == 30000)
            {
                return;
            }
            if (viewModel.AktiveAnkerplatte.Id == 10000 
                || viewModel.AktiveAnkerplatte.Id == 20000
                || viewModel.AktiveAnkerplatte.Id == 40000
                || viewModel.AktiveAnkerplatte.Id == 41000
                || viewModel.AktiveAnkerplatte.Id == 42000
                || viewModel.AktiveAnkerplatte.Id == 43000
                || viewModel.AktiveAnkerplatte.Id == 50000
                || viewModel.AktiveAnkerplatte.Id == 60000)
            {
                Polygon ankerplatteViewModel = Ankerplatten2D.getPolygon(MainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.PlattenEckpunkte,
                                                                strokeColor, fillColor, cx, cy, scale, 1);
                myCanvas.Children.Add(ankerplatteViewModel);
            }
            
            // Reached only when a plate exists and is not id 30000. Releasing the left button over
            // this layer then runs Ankerplattenpolygon_MouseLeftButtonDown.
            Ankerplattenpolygon.MouseLeftButtonUp -= Ankerplattenpolygon_MouseLeftButtonDown;
            Ankerplattenpolygon.MouseLeftButtonUp += Ankerplattenpolygon_MouseLeftButtonDown;
        }

        /// <summary>
        /// Unless MarkiereAN is set, clears the selected anchor and resets the first
        /// Coordinatelist.Count entries of textBoxes to blue on white. textBoxes must have at least
        /// that many entries.
        /// </summary>
        private void Ankerplattenpolygon_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (!MarkiereAN)
            {
                AusgewaehlterAnker = null;
                for (int i = 0; i <= viewModel.Coordinatelist.Count - 1; i++)
                {
                    textBoxes[i].Background = System.Windows.Media.Brushes.RoyalBlue;
                    textBoxes[i].Foreground = System.Windows.Media.Brushes.White;
                }
            }
            DefaulMasketten = true;
        }

        /// <summary>
        /// Draws the two axes through the canvas centre (cx/2, cy/2), each spanning the parent
        /// canvas's full width or height.
        /// </summary>
        private void drawMiddleLines(ref Canvas myCanvas, ref Canvas parentCanvas)
        {
            RemoveObjects(ref myCanvas);
            double halfWidth = cx / 2;
            double halfHeight = cy / 2;
            // Y-Middle
            var newLine = new Line
            {
                Stroke = System.Windows.Media.Brushes.Black,
                X1 = halfWidth,
                X2 = halfWidth,
                Y1 = 0,
                Y2 = parentCanvas.Height
            };
            myCanvas.Children.Add(newLine);

            // X-Middle
            var newLine1 = new Line
            {
                Stroke = System.Windows.Media.Brushes.Black,
                X1 = 0,
                X2 = parentCanvas.Width,
                Y1 = halfHeight,
                Y2 = halfHeight
            };
            myCanvas.Children.Add(newLine1);
        }

        /// <summary>
        /// Always paints a white cx by cy rectangle. Grid lines follow only when ShowRaster is set.
        /// </summary>
        private void drawCanvasBackGround(int zIndex, ref Canvas myCanvas, ref Canvas parentCanvas)
        {
            RemoveObjects(ref myCanvas);
            
            double halfWidth = cx / 2;
            double halfHeight = cy / 2;
            var renctangle = new Rectangle
            {
                Width = cx,
                Height = cy,
                Fill = new SolidColorBrush(System.Windows.Media.Colors.White)
            };
            myCanvas.Children.Add(renctangle);


            if (!viewModel.ShowRaster)
            {
                return;
            }

            // A raster size below 1 is reset to 2. A step of zero or less would keep the loops
            // below from ever ending.
            if (viewModel.RasterSize < 1)
            {
                viewModel.RasterSize = 2;
            }

            // Grid lines are stepped outward from the centre in both directions, so one line
            // always passes through the centre. Example: cx 1000, RasterSize 10, scale 2 gives a
            // step of 20, with lines at 480, 460 … 20 and 500, 520 … 980.
            double tempValue = halfWidth - (viewModel.RasterSize * scale);
            while (tempValue > 0)
            {
                Line GridLineX = new Line
                {
                    Stroke = System.Windows.Media.Brushes.Gray,
                    X1 = tempValue,
                    X2 = tempValue,
                    Y1 = 0,
                    Y2 = cy
                };
                myCanvas.Children.Add(GridLineX);
                tempValue = tempValue - (viewModel.RasterSize * scale);
            }
            tempValue = halfWidth;
            while (tempValue < cx)
            {
                Line GridLineX = new Line
                {
                    Stroke = System.Windows.Media.Brushes.Gray,
                    X1 = tempValue,
                    X2 = tempValue,
                    Y1 = 0,
                    Y2 = cy
                };


                myCanvas.Children.Add(GridLineX);
                tempValue = tempValue + (viewModel.RasterSize * scale);
            }
            // The horizontal lines use the same step from halfHeight, up to 0 and down to cy.
            tempValue = halfHeight;
            while (tempValue > 0)
            {
                Line GridLineY = new Line
                {
                    Stroke = System.Windows.Media.Brushes.Gray,
                    X1 = 0,
                    X2 = cx,
                    Y1 = tempValue,
                    Y2 = tempValue
                };
                myCanvas.Children.Add(GridLineY);
                tempValue = tempValue - (viewModel.RasterSize * scale);
            }
            tempValue = halfHeight;
            while (tempValue < cy)
            {
                Line GridLineY = new Line
                {
                    Stroke = System.Windows.Media.Brushes.Gray,
                    X1 = 0,
                    X2 = cx,
                    Y1 = tempValue,
                    Y2 = tempValue
                };
                myCanvas.Children.Add(GridLineY);
                tempValue = tempValue + (viewModel.RasterSize * scale);
            }

            // Two short black lines forming a small cross at fixed positions multiplied by scale.
            // They are drawn only when the grid is shown.
            Line MarkerLineX = new Line
            {
                Stroke = System.Windows.Media.Brushes.Black,
                X1 = 897 * scale,
                X2 = 899 * scale,
                Y1 = 1000 * scale,
                Y2 = 1000 * scale
            };
            myCanvas.Children.Add(MarkerLineX);

            Line MarkerLineY = new Line
            {
                Stroke = System.Windows.Media.Brushes.Black,
                X1 = 898 * scale,
                X2 = 898 * scale,
                Y1 = 999.1 * scale,
                Y2 = 1000.1 * scale
            };
            myCanvas.Children.Add(MarkerLineY);
        }
        /// <summary>
        /// Repaints the background when the raster-size box loses focus, so a new RasterSize takes
        /// effect.
        /// </summary>
        private void RastergroessenEingabeBox_LostFocus(object sender, RoutedEventArgs e) {
            drawCanvasBackGround(0, ref HintergrundRaster, ref G2DCanvas);
        }
        #region Canvas

        /// <summary>
        /// While panning, the offset is the offset at press time plus how far the pointer has moved
        /// back. Example: pressed at x 300 with offset 100, now at x 250, scrolls to 150.
        /// </summary>
        private void HintergrundRaster_MouseMove(object sender, MouseEventArgs e)
        {
            // The release may not have reached HintergrundRaster_MouseUp (over an anchor, whose
            // handler marks it handled, or outside the canvas): the pan ends once the button is up.
            if (e.LeftButton == MouseButtonState.Released)
            {
                leftpressedBGMove = false;
            }
            if (leftpressedBGMove)
            {
                CanvasScroll.ScrollToHorizontalOffset(HorizontalOff + (scrollMousePoint.X - e.GetPosition(CanvasScroll).X));
                CanvasScroll.ScrollToVerticalOffset(VerticalOff + (scrollMousePoint.Y - e.GetPosition(CanvasScroll).Y));
                e.Handled = true;
            }
        }
        /// <summary>
        /// Diese Methode entklickt die Maus und beendet somit die Drag&Drop-Funktion am Canvas
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HintergrundRaster_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Clearing the flag stops HintergrundRaster_MouseMove from panning.
            leftpressedBGMove = false;
            if (leftpressedBGMove)
            {
                leftpressedBGMove = false;
                e.Handled = true;
            }
        }

        private void CheckBox_Click(object sender, RoutedEventArgs e)
        {
            // Repaints the background so toggling the checkbox shows or hides the grid.
            drawCanvasBackGround(0, ref HintergrundRaster, ref G2DCanvas);
        }

        /// <summary>
        /// Sets MarkiereGruppe on every press. Each branch requires e.Timestamp to equal the
        /// previous press's timestamp and _LastMouseDownWasDoubleClick to be false. A single click
        /// then starts panning from the current pointer and scroll offsets. A double click calls
        /// Ankersetzten with scrollMousePoint set to the pointer's canvas position.
        /// </summary>
        private void BetonPolygon_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            MarkiereGruppe = true;
            if (e.ClickCount == 1 && e.ChangedButton == MouseButton.Left && e.Timestamp == _LastMouseDownTime && !_LastMouseDownWasDoubleClick && !leftpressedBGMove)
            {
                scrollMousePoint = e.GetPosition(CanvasScroll);
                HorizontalOff = CanvasScroll.HorizontalOffset;
                VerticalOff = CanvasScroll.VerticalOffset;
                leftpressedBGMove = true;
                e.Handled = true;
            }
            if (e.ClickCount == 2 && e.ChangedButton == MouseButton.Left && e.Timestamp == _LastMouseDownTime && !_LastMouseDownWasDoubleClick)
            {
                scrollMousePoint = e.GetPosition(G2DCanvas);
                Ankersetzten();
                StandardMassketten();
            }
            // Updated only after both checks, so the comparisons above use the previous press's
            // timestamp.
            _LastMouseDownTime = e.Timestamp;
            base.OnMouseDown(e);
            // Same deselection as Ankerplattenpolygon_MouseLeftButtonDown, followed by a rebuild
            // of the dimension chains.
            if (!MarkiereAN)
            {
                AusgewaehlterAnker = null;
                for (int i = 0; i <= viewModel.Coordinatelist.Count - 1; i++)
                {
                    textBoxes[i].Background = System.Windows.Media.Brushes.RoyalBlue;
                    textBoxes[i].Foreground = System.Windows.Media.Brushes.White;
                }
            }
            StandardMassketten();
        }

        #endregion
    }
}
