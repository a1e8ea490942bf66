/*
 * Draws the inner dimension arrows between the selected anchor position and the outline edges, and
 * passes key and focus events from dimension text fields on to PerMaskettenVerschieben.
 * ArrowInside redraws the dimension layer and takes the bounding box of eckPoints. For each axis
 * it picks the outline edge nearer to the shape's reference point and adds a two-headed arrow plus
 * an editable Textfeld2D showing the gap. Masketten_TextChaned_Aussen stores the edited field, its
 * TextBoxId and its DataContext in window fields that PerMaskettenVerschieben reads. Return or
 * Tab, or losing focus while the left mouse button is down, starts that method.
 */
using AnchorDesign.Backend;
using AnchorDesign.Backend.Editoren.Editor2D;
using AnchorDesign.View.ViewModels;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;

namespace AnchorDesign.View.Views
{
    public partial class DuebelEditor : Window
    {
        /// <summary>
        /// Adds one horizontal and one vertical inner dimension for the current shape position, but
        /// only when neither MarkiereAN nor MarkierenSwitch is set; otherwise it only redraws the
        /// dimension layer. eckPoints must hold at least one point, because First() throws
        /// InvalidOperationException on an empty sequence.
        /// </summary>
        public void ArrowInside()
        {
            // The layer is cleared and redrawn before the inner arrows are added to Massketten2D
            // below.
            RemoveObjects(ref Massketten2D);
            drawMassketten(ref Massketten2D, ref G2DCanvas);
            // The canvas origin from NullPunktX/NullPunktY; outline corners in eckPoints are added
            // to it, so point.X + minXMK is the canvas x of the left outline edge.
            System.Windows.Point point = new System.Windows.Point();
            point.X = viewModel.NullPunktX;
            point.Y = viewModel.NullPunktY;
            PointCollection points = new PointCollection();
            PointCollection pointsV = new PointCollection();
            ObservableCollection<System.Windows.Point> points2D = new ObservableCollection<System.Windows.Point>();
            ObservableCollection<System.Windows.Point> points2DV = new ObservableCollection<System.Windows.Point>();
            // In this method the object is used only as the argument of Children.Remove in the two
            // vertical branches.
            Masskette2D Masskette2D = new Masskette2D(StartLineXCoordinate, StartLineYCoordinate, EndLineXCoordinate, EndLineYCoordinate, LineThichness, LineID);
            // Bounding box of the outline corners by sorting, e.g. corners (-200,-150) and
            // (300,250) give minX -200, maxX 300, minY -150, maxY 250.
            maxXMK = eckPoints.OrderByDescending(t => t.X).First().X;
            minXMK = eckPoints.OrderBy(t => t.X).First().X;
            maxYMK = eckPoints.OrderByDescending(t => t.Y).First().Y;
            minYMK = eckPoints.OrderBy(t => t.Y).First().Y;
            // A coordinate of exactly 0 counts as "no shape position" and falls back to the
            // origin; X and Y are checked separately.
            double shapeRefX = ShapesPositionXY.X == 0 ? viewModel.NullPunktX : ShapesPositionXY.X;
            double shapeRefY = ShapesPositionXY.Y == 0 ? viewModel.NullPunktY : ShapesPositionXY.Y;
            // Distances from the reference point to each of the four edges. Example: origin X 400,
            // minX -200, maxX 300, shape X 450 gives |400-200-450| = 250 and |400+300-450| = 50,
            // so the right (max) edge is chosen.
            var distanceFromMinMaxX = Math.Abs(point.X + minXMK - shapeRefX);
            var distanceFromMaxMaxX = Math.Abs(point.X + maxXMK - shapeRefX);
            var distanceFromMinMaxY = Math.Abs(point.Y + minYMK - shapeRefY);
            var distanceFromMaxMaxY = Math.Abs(point.Y + maxYMK - shapeRefY);
            if (!MarkiereAN && !MarkierenSwitch)
            {
                // The nearer edge wins; on a tie the max edge is used. The following else-if is
                // reached only when its condition already holds.
                if (distanceFromMinMaxX >= distanceFromMaxMaxX)
                {

                    Masskette2D.ArrowLine arrowLineInside = new Masskette2D.ArrowLine();
                    arrowLineInside.ArrowEnds = Masskette2D.ArrowEnds.Both;
                    arrowLineInside.Stroke = System.Windows.Media.Brushes.Black;
                    arrowLineInside.StrokeThickness = 1;

                    // The fallback is written back into ShapesPositionXY, so later calls and the
                    // arrow coordinates see the origin instead of 0.
                    if (ShapesPositionXY.X == 0)
                    {
                        ShapesPositionXY.X = viewModel.NullPunktX;
                    }
                    if (ShapesPositionXY.Y == 0)
                    {
                        ShapesPositionXY.Y = viewModel.NullPunktY;
                    }
                    // The arrow starts half the anchor width (ClickedAnchorW) right of the shape
                    // center and ends at the right outline edge, on the shape's y.
                    arrowLineInside.X1 = ShapesPositionXY.X + viewModel.ClickedAnchorW / 2;
                    arrowLineInside.Y1 = ShapesPositionXY.Y;
                    arrowLineInside.X2 = point.X + maxXMK;
                    arrowLineInside.Y2 = ShapesPositionXY.Y;
                    // The result is negative when the edge lies to the right, so adding it to the
                    // edge gives the midpoint. Example: shape X 450, edge 700 gives (450-700)/2 =
                    // -125 and a text position of 700-125 = 575. Despite the Y in its name, the
                    // variable below is used as the horizontal position.
                    double distance = (ShapesPositionXY.X - (point.X + maxXMK)) / 2;

                    double MasskettenTextfeldY = point.X + maxXMK - distance * (-1);

                    // Displayed gap from the shape center to the edge, 250 in the example; "0.#"
                    // shows at most one decimal, so 12.34 becomes "12.3" and 250 stays "250".
                    double MasskettenInnenTextWert = (point.X + maxXMK - ShapesPositionXY.X);
                    textfeld2D = new Textfeld2D(TextBoxWidth, TextBoxHeight, TextSize, ZommState, TextDegreeDirection, TextBoxId, TextboxInhalt, TextBoxstart, TextBoxend);
                    // Each of the four arrow directions gets its own fixed id (1336 to 1339),
                    // which overrides the TextBoxId passed to the constructor.
                    textfeld2D.TextBoxId = 1336;

                    textfeld2D.Background = System.Windows.Media.Brushes.Transparent;
                    // The field is placed 12 left of the midpoint and 5 below the arrow line.
                    Canvas.SetLeft(textfeld2D, (MasskettenTextfeldY - 12));
                    Canvas.SetTop(textfeld2D, ShapesPositionXY.Y + 5);
                    textfeld2D.KeyDown += MassketteInnen_TextChanged;
                    textfeld2D.PreviewKeyDown += Regex_PreviewTextInput;

                    textfeld2D.Text = MasskettenInnenTextWert.ToString("0.#");
                    Massketten2D.Children.Add(textfeld2D);
                    Massketten2D.Children.Add(arrowLineInside);

                }
                else if (distanceFromMinMaxX <= distanceFromMaxMaxX)
                {

                    Masskette2D.ArrowLine arrowLineInside = new Masskette2D.ArrowLine();
                    arrowLineInside.ArrowEnds = Masskette2D.ArrowEnds.Both;
                    arrowLineInside.Stroke = System.Windows.Media.Brushes.Black;

                    arrowLineInside.StrokeThickness = 1;

                    if (ShapesPositionXY.X == 0)
                    {
                        ShapesPositionXY.X = viewModel.NullPunktX;
                    }
                    if (ShapesPositionXY.Y == 0)
                    {
                        ShapesPositionXY.Y = viewModel.NullPunktY;
                    }
                    // Left-edge case: the arrow starts half the anchor width left of the shape
                    // center.
                    arrowLineInside.X1 = ShapesPositionXY.X - viewModel.ClickedAnchorW / 2;
                    arrowLineInside.Y1 = ShapesPositionXY.Y;
                    arrowLineInside.X2 = point.X + minXMK;
                    arrowLineInside.Y2 = ShapesPositionXY.Y;
                    // Here 5 is subtracted before halving. Example: shape X 450, left edge 200
                    // gives (450-5-200)/2 = 122.5, a text position of 322.5 and a displayed value
                    // of 250.
                    double distance = (ShapesPositionXY.X - 5 - (point.X + minXMK)) / 2;

                    double MasskettenTextfeldX = point.X + minXMK + distance;

                    double MasskettenInnenTextWert = (ShapesPositionXY.X - (point.X + minXMK));
                    textfeld2D = new Textfeld2D(TextBoxWidth, TextBoxHeight, TextSize, ZommState, TextDegreeDirection, TextBoxId, TextboxInhalt, TextBoxstart, TextBoxend);
                    textfeld2D.TextBoxId = 1337;

                    textfeld2D.Background = System.Windows.Media.Brushes.Transparent;
                    Canvas.SetLeft(textfeld2D, MasskettenTextfeldX - 12);
                    Canvas.SetTop(textfeld2D, ShapesPositionXY.Y + 5);
                    textfeld2D.Text = MasskettenInnenTextWert.ToString("0.#");
                    textfeld2D.KeyDown += MassketteInnen_TextChanged;
                    textfeld2D.PreviewKeyDown += Regex_PreviewTextInput;
                    Massketten2D.Children.Add(textfeld2D);
                    Massketten2D.Children.Add(arrowLineInside);
                }

                // The vertical edge is chosen independently of the horizontal one, by the same
                // nearer-edge rule; on a tie the max-Y edge wins.
                if (distanceFromMinMaxY >= distanceFromMaxMaxY)
                {
                    Massketten2D.Children.Remove(Masskette2D);
                    Masskette2D.ArrowLine arrowLineInside = new Masskette2D.ArrowLine();
                    arrowLineInside.ArrowEnds = Masskette2D.ArrowEnds.Both;
                    arrowLineInside.Stroke = System.Windows.Media.Brushes.Black;
                    arrowLineInside.StrokeThickness = 1;

                    if (ShapesPositionXY.X == 0)
                    {
                        ShapesPositionXY.X = viewModel.NullPunktX;
                    }
                    if (ShapesPositionXY.Y == 0)
                    {
                        ShapesPositionXY.Y = viewModel.NullPunktY;
                    }
                    arrowLineInside.X1 = ShapesPositionXY.X;
                    // The vertical arrow starts half the anchor height (ClickedAnchorH) from the
                    // shape center toward the max-Y edge.
                    arrowLineInside.Y1 = ShapesPositionXY.Y + viewModel.ClickedAnchorH / 2;
                    arrowLineInside.X2 = ShapesPositionXY.X;
                    arrowLineInside.Y2 = point.Y + maxYMK;
                    double distance = (ShapesPositionXY.Y - (point.Y + maxYMK)) / 2;

                    // Midpoint between shape and edge, computed as in the horizontal max-edge
                    // case.
                    double MasskettenTextfeldY = point.Y + maxYMK - distance * (-1);

                    double MasskettenInnenTextWert = (point.Y + maxYMK - ShapesPositionXY.Y);
                    textfeld2D = new Textfeld2D(TextBoxWidth, TextBoxHeight, TextSize, ZommState, TextDegreeDirection, TextBoxId, TextboxInhalt, TextBoxstart, TextBoxend);
                    textfeld2D.TextBoxId = 1338;

                    textfeld2D.Background = System.Windows.Media.Brushes.Transparent;
                    // The field is aligned with the arrow's x and placed 5 above the vertical
                    // midpoint.
                    Canvas.SetLeft(textfeld2D, ShapesPositionXY.X);
                    Canvas.SetTop(textfeld2D, MasskettenTextfeldY - 5);
                    textfeld2D.Text = MasskettenInnenTextWert.ToString("0.#");
                    textfeld2D.KeyDown += MassketteInnen_TextChanged;
                    textfeld2D.PreviewKeyDown += Regex_PreviewTextInput;
                    Massketten2D.Children.Add(textfeld2D);
                    Massketten2D.Children.Add(arrowLineInside);
                }
                else if (distanceFromMinMaxY <= distanceFromMaxMaxY)
                {
                    Massketten2D.Children.Remove(Masskette2D);
                    Masskette2D.ArrowLine arrowLineInside = new Masskette2D.ArrowLine();
                    arrowLineInside.ArrowEnds = Masskette2D.ArrowEnds.Both;
                    arrowLineInside.Stroke = System.Windows.Media.Brushes.Black;
                    arrowLineInside.StrokeThickness = 1;

                    if (ShapesPositionXY.X == 0)
                    {
                        ShapesPositionXY.X = viewModel.NullPunktX;
                    }
                    if (ShapesPositionXY.Y == 0)
                    {
                        ShapesPositionXY.Y = viewModel.NullPunktY;
                    }
                    arrowLineInside.X1 = ShapesPositionXY.X;
                    arrowLineInside.Y1 = ShapesPositionXY.Y - viewModel.ClickedAnchorH / 2;
                    arrowLineInside.X2 = ShapesPositionXY.X;
                    arrowLineInside.Y2 = point.Y + minYMK;
                    double distance = (ShapesPositionXY.Y - (point.Y + minYMK)) / 2;

                    // Unlike the left-edge case, no 5 is subtracted before halving, so this is the
                    // exact midpoint.
                    double MasskettenTextfeldY = point.Y + minYMK + distance;

                    double MasskettenInnenTextWert = (ShapesPositionXY.Y - (point.Y + minYMK));
                    textfeld2D = new Textfeld2D(TextBoxWidth, TextBoxHeight, TextSize, ZommState, TextDegreeDirection, TextBoxId, TextboxInhalt, TextBoxstart, TextBoxend);
                    textfeld2D.TextBoxId = 1339;

                    textfeld2D.Background = System.Windows.Media.Brushes.Transparent;
                    Canvas.SetLeft(textfeld2D, ShapesPositionXY.X);
                    Canvas.SetTop(textfeld2D, MasskettenTextfeldY - 5);
                    textfeld2D.Text = MasskettenInnenTextWert.ToString("0.#");

                    textfeld2D.KeyDown += MassketteInnen_TextChanged;
                    textfeld2D.PreviewKeyDown += Regex_PreviewTextInput;
                    Massketten2D.Children.Add(textfeld2D);
                    Massketten2D.Children.Add(arrowLineInside);

                }
            }

        }

       
        private void MaskettenYTextfeld_Clicked(object sender, MouseButtonEventArgs e)
        {

        }
        private void MaskettenTextfeld_Clicked(object sender, MouseButtonEventArgs e)
        {

        }

       

        /// <summary>
        /// Repositioning happens on focus loss only while the left mouse button is held, that is
        /// when focus leaves because of a click.
        /// </summary>
        private void LostFocusTextfeld(object sender, RoutedEventArgs e)
        {
            if (Mouse.LeftButton == MouseButtonState.Pressed)
            {
                PerMaskettenVerschieben();
            }
        }
        /// <summary>
        /// Expects the key event's Source to be a TextBox and its OriginalSource a Textfeld2D. A
        /// different source makes the cast throw InvalidCastException, or the TextBoxId access
        /// throw NullReferenceException.
        /// </summary>
        private void Masketten_TextChaned_Aussen(object sender, KeyEventArgs e)
        {
            TextBox txtb = (TextBox)e.Source;
            // textbox_1 is the field whose text PerMaskettenVerschieben parses and applies.
            textbox_1 = (TextBox)e.Source;
            Textfeld2D textt = e.OriginalSource as Textfeld2D;
            SelectedTextfeldId = textt.TextBoxId;
            uie = e.OriginalSource as UIElement;
            // DataFromE is cast to AnkergruppenEditorViewModel in PerMaskettenVerschieben to find
            // the clicked anchor's id.
            DataFromE = (e.Source as FrameworkElement).DataContext;
            textt = e.OriginalSource as Textfeld2D;
            SelectedTextfeldId = textt.TextBoxId;
            // Only Return or Tab commit the typed value; other keys just refresh the stored
            // selection fields.
            if (e.Key == Key.Return || e.Key == Key.Tab)
            {
                PerMaskettenVerschieben();
            }
        }
    }
}
