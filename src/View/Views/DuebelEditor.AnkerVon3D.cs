/*
 * Turns the holes of the active anchor group into draggable shapes on a 2D canvas. While the
 * shapes move, it keeps their coordinates, the plate's edge offsets and the concrete drawing in
 * step. AnkerVon3DÜbernehmen builds one labelled shape per hole, appends matching entries to the
 * view model's coordinate list and wires each shape to the mouse handlers. It expects that list
 * and the point list to start empty, because it addresses new entries by hole index. A left-button
 * move goes through EditorDuebel_Mouse_Move into AnkerVerschieben, which repositions the shape,
 * widens the edge offsets, writes the new coordinate back and redraws. The key filters limit the
 * coordinate boxes to numeric input, and the text-changed handlers store the box strings that
 * AnkerVerschieben parses on each move.
 */
using AnchorDesign.Backend;
using AnchorDesign.Backend.Editoren;
using AnchorDesign.Backend.Editoren.Editor2D;
using AnchorDesign.View.ViewModels;
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

namespace AnchorDesign.View.Views
{
    /// <summary>
    /// Interaktionslogik für DuebelEditor.xaml.
    /// </summary>
    public partial class DuebelEditor : Window
    {
        /// <summary>
        /// Walks the holes in order with a running index, so the index-th shape, label, point and
        /// coordinate entry all describe the same hole. Slotted holes (Rund false) become rounded
        /// rectangles, and round holes become Duebel2D circles of the current round-hole diameter.
        /// </summary>
        public void AnkerVon3DÜbernehmen()
        {
            int index = 0;
            foreach (Loch loch in aktiveAnkerGruppe.Loecher)
            {
                // Read on every pass, so all round holes in one call get the same diameter from
                // the main view model.
                DurchmesserAnker = MainWindow.mainViewModel.DurchmesserRundloch;
                if (aktiveAnkerGruppe.Loecher[index].ApLoch.Rund == false)
                {
                    var breite = aktiveAnkerGruppe.Loecher[index].ApLoch.Breite;
                    var höhe = aktiveAnkerGruppe.Loecher[index].ApLoch.Hoehe;
                    var rec = new Rectangle
                    {
                        Stroke = System.Windows.Media.Brushes.White,
                        StrokeThickness = 0.8,
                        Width = breite,
                        Height = höhe,
                    };
                    // Stays 0 when height equals width, which gives a square with sharp corners
                    // and sets neither the horizontal nor the vertical flag.
                    double recRadius = 0.0;

                    lochPunkte.Add(new System.Windows.Point(loch.X, loch.Y));
                    AnchorCounter = aktiveAnkerGruppe.Loecher.Count;
                    // Y is stored negated because canvas Y grows downward while the coordinate
                    // list uses upward Y. The entry gets uniqueI before the increment below.
                    viewModel.Coordinatelist.Add(new Backend.Coordinates(loch.X, loch.Y * -1, this.uniqueI));
                    // Addressing by index assumes Coordinatelist was empty before this call;
                    // otherwise the flag would land on an older entry.
                    viewModel.Coordinatelist[index].rundloch = false;
                    // The corner radius is half the shorter side, which gives the slot round ends:
                    // breite 30 and höhe 12 give radius 6 and a horizontal slot.
                    if (höhe < breite)
                    {
                        recRadius = höhe / 2;
                        viewModel.Coordinatelist[index].horizontal = true;
                    }
                    if (höhe > breite)
                    {
                        recRadius = breite / 2;
                        viewModel.Coordinatelist[index].vertikal = true;
                    }

                    rec.RadiusX = recRadius;
                    rec.RadiusY = recRadius;
                    viewModel.Coordinatelist.ListChanged -= OnBindingListChanged;
                    viewModel.Coordinatelist.ListChanged += OnBindingListChanged;
                    // After this increment the tooltip and TextDuebelID show one more than the id
                    // stored in the entry: with uniqueI 0 the entry gets 0 and the tooltip reads
                    // 1.
                    uniqueI++;

                    // Positions are measured from the canvas centre, offset by the hole position
                    // and by half the shape size so the shape is centred on the hole: canvas width
                    // 400, breite 20 and X 50 give left 200 - 10 + 50 = 240.
                    double DuebelRecX = G2DCanvas.Width / 2 - (breite) / 2 + loch.X;
                    double DuebelRecY = G2DCanvas.Height / 2 - (höhe) / 2 + loch.Y;
                    Canvas.SetLeft(rec, DuebelRecX);
                    Canvas.SetTop(rec, DuebelRecY);
                    rec.ToolTip = uniqueI.ToString();
                    viewModel.TextDuebelID = uniqueI.ToString();
                    // The Uid holds the hole index. AnkerVerschieben parses it to find the
                    // matching coordinate entry and compares it with the label's Uid.
                    rec.Uid = (index).ToString();
                    // The label shows the one-based hole number. It is never added to the canvas;
                    // it is painted into the shape through the bitmap brush below.
                    activeTextBlock = new TextBlock()
                    {
                        Text = (index + 1).ToString(),
                        Foreground = System.Windows.Media.Brushes.White,
                        Background = System.Windows.Media.Brushes.RoyalBlue,
                        Uid = (index).ToString()
                    };
                    textBoxes.Add(activeTextBlock);
                    // Horizontal slots get wider side padding and other shapes get taller padding,
                    // so the label stretches along the slot's long axis.
                    if (höhe < breite)
                        activeTextBlock.Padding = new System.Windows.Thickness(4, 1, 4, 1);
                    else
                        activeTextBlock.Padding = new System.Windows.Thickness(1.5, 4, 1.5, 4);
                    activeTextBlock.FontSize = 6;
                    activeTextBlock.FontFamily = new System.Windows.Media.FontFamily("Arial");
                    // Caching the label at scale 100 keeps the 6-point text sharp when the brush
                    // stretches it over the shape.
                    var textBrush = new BitmapCacheBrush();
                    textBrush.BitmapCache = new BitmapCache();
                    textBrush.BitmapCache.RenderAtScale = 100;
                    textBrush.Target = activeTextBlock;
                    textBrush.BitmapCache.SnapsToDevicePixels = true;
                    rec.Fill = textBrush;
                    Koordinatenachsen.Children.Add(rec);

                    DuebelListe2D.Add(rec);

                    // Copies the round flag to the same index of the main view model's selected
                    // group, which must have at least as many holes as the active group.
                    MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[index].ApLoch.Rund = aktiveAnkerGruppe.Loecher[index].ApLoch.Rund;

                    rec.MouseRightButtonDown += this.EditorDuebel_MouseRightButtonDown;
                    rec.MouseLeftButtonDown += this.EditorDuebel_MouseLeftButtonDown;
                    rec.MouseLeftButtonUp += this.EditorDuebel_MouseLeftButtoUp;
                    rec.MouseMove += this.EditorDuebel_Mouse_Move;
                    index++;
                }
                else
                {
                    // The initializer overrides the constructor arguments with this hole's index,
                    // position and diameter. Duebel2Did is replaced again with uniqueI further
                    // down.
                    var duebel2D = new Duebel2D(duebel2Did, duebel2DXCoords, duebel2DYCoords, width, height, duebelColor)
                    {
                        Stroke = Brushes.White,
                        Duebel2Did = index,
                        Duebel2DXCoords = loch.X,
                        Duebel2DYCoords = loch.Y,
                        Width = DurchmesserAnker,
                        Height = DurchmesserAnker
                    };
                    DuebelListe2D.Add(duebel2D);

                    lochPunkte.Add(new System.Windows.Point(loch.X, loch.Y));
                    AnchorCounter = aktiveAnkerGruppe.Loecher.Count;
                    viewModel.Coordinatelist.Add(new Backend.Coordinates(loch.X, loch.Y * -1, this.uniqueI));
                    viewModel.Coordinatelist[index].rundloch = true;
                    viewModel.Coordinatelist.ListChanged -= OnBindingListChanged;
                    viewModel.Coordinatelist.ListChanged += OnBindingListChanged;
                    uniqueI++;

                    // Same centring as for slots, with the diameter used as both width and height.
                    double ABDeubelNewLeft = G2DCanvas.Width / 2 - (DurchmesserAnker / 2) + loch.X;
                    double ABDeubelNewTop = G2DCanvas.Height / 2 - (DurchmesserAnker / 2) + loch.Y;
                    Canvas.SetLeft(duebel2D, ABDeubelNewLeft);
                    Canvas.SetTop(duebel2D, ABDeubelNewTop);
                    duebel2D.ToolTip = uniqueI.ToString();
                    viewModel.TextDuebelID = uniqueI.ToString();

                    // Unlike a slot's label, a round hole's label text is uniqueI after the
                    // increment, not index + 1.
                    duebel2D.TextBox = new TextBlock()
                    {
                        Text = uniqueI.ToString(),
                        Uid = (index).ToString()
                    };
                    duebel2D.Uid = (index).ToString();
                    duebel2D.Duebel2Did = uniqueI;
                    activeTextBlock = new TextBlock();
                    // activeTextBlock now refers to this shape's label, so the Uid and styling set
                    // next apply to the label itself. After the loop it holds the last hole's
                    // label.
                    activeTextBlock = duebel2D.TextBox;
                    activeTextBlock.Uid = (index).ToString();
                    duebel2D.TextBox.Foreground = Brushes.White;
                    duebel2D.TextBox.Background = Brushes.RoyalBlue;
                    duebel2D.TextBox.Padding = new Thickness(1.5);
                    textBoxes.Add(activeTextBlock);
                    duebel2D.TextBox.FontFamily = new System.Windows.Media.FontFamily("Arial");
                    duebel2D.TextBox.FontSize = 6;
                    var textBrush = new BitmapCacheBrush();
                    textBrush.BitmapCache = new BitmapCache();
                    textBrush.BitmapCache.RenderAtScale = 100;
                    textBrush.Target = activeTextBlock;
                    textBrush.BitmapCache.SnapsToDevicePixels = true;
                    duebel2D.Fill = textBrush;
                    Koordinatenachsen.Children.Add(duebel2D);

                    duebel2D.MouseRightButtonDown += this.EditorDuebel_MouseRightButtonDown;
                    duebel2D.MouseLeftButtonDown += this.EditorDuebel_MouseLeftButtonDown;
                    duebel2D.MouseLeftButtonUp += this.EditorDuebel_MouseLeftButtoUp;
                    duebel2D.MouseMove += this.EditorDuebel_Mouse_Move;
                    duebel2D.MouseEnter += this.EditorDuebel_Mouse_Enter;
                    index++;
                }
            }
        }
        private void EditorDuebel_Mouse_Enter(object sender, MouseEventArgs e)
        {
            var des = e.Source as Duebel2D;
        }

        /// <summary>
        /// Acts only on shapes moved with the left button held. The shape under the pointer becomes
        /// the active one, but the move does nothing until _isRectDragInProg is set.
        /// </summary>
        private void EditorDuebel_Mouse_Move(object sender, MouseEventArgs e)
        {
            if (sender is System.Windows.Shapes.Shape && e.LeftButton == MouseButtonState.Pressed)
            {
                activeRec = (Shape)e.OriginalSource;
                MoveableDuebel = activeRec;
                if (!_isRectDragInProg)
                {
                    // Zeroing the stored pointer position and marking the event handled leaves the
                    // shape where it is.
                    mousePos.X = 0;
                    mousePos.Y = 0;
                    e.Handled = true;
                    return;
                }
                mousePos = e.GetPosition(G2DCanvas);
                ShapesPositionXY = e.GetPosition(G2DCanvas);
                // Only Y is rounded, to two decimals, before AnkerVerschieben converts the
                // position.
                ShapesPositionXY.Y = System.Math.Round(ShapesPositionXY.Y, 2);
                AnkerVerschieben();
            }
        }

        /// <summary>
        /// Centres the active shape on the pointer and grows the edge offsets when the shape comes
        /// within 100 units of the plate limits. It then writes the new position to the shape's
        /// coordinate entry and redraws.
        /// </summary>
        public void AnkerVerschieben()
        {
            left = mousePos.X - activeRec.ActualWidth / 2;
            top = mousePos.Y - activeRec.ActualHeight / 2;
            Canvas.SetLeft(activeRec, left);
            Canvas.SetTop(activeRec, top);
            // The label moves only when activeTextBlock belongs to this shape. In that case left
            // and top hold the label's position, not the shape's, when they are stored below.
            if (activeTextBlock.Uid == activeRec.Uid)
            {
                left = mousePos.X - activeTextBlock.ActualWidth / 2;
                top = mousePos.Y - activeTextBlock.ActualHeight / 2;
                Canvas.SetLeft(activeTextBlock, left);
                Canvas.SetTop(activeTextBlock, top);
            }
            viewModel.RealAnkerSetX = left;
            viewModel.RealAnkerSetY = top;
            RealSetAnkerX = viewModel.RealAnkerSetX;
            RealSetAnkerY = viewModel.RealAnkerSetY;

            // Right edge: the overhang of X plus a 100 margin beyond SmallestX + RWidht. With
            // SmallestX 0, RWidht 300 and X 250 the difference is 350 - 300 = 50. Each field
            // ending in 2 keeps the largest value seen, and nothing here lowers it.
            if (RealSetAnkerX + 100 > SmallestX + RWidht)
            {
                mustChangeSizeRight = true;
                DifferenzRechts = (RealSetAnkerX + 100) - (SmallestX + RWidht);
                if (DifferenzRechts >= DifferenzRechts2)
                {
                    DifferenzRechts2 = DifferenzRechts;
                }
            }
            if (RealSetAnkerX < SmallestX + 100)
            {
                mustChangeSizeLeft = true;
                // With SmallestX 0 and X 40, the left difference is 0 - 40 + 100 = 60.
                DifferenzLinks = (SmallestX - RealSetAnkerX) + 100;
                if (DifferenzLinks >= DifferenzLinks2)
                {
                    DifferenzLinks2 = DifferenzLinks;
                }
            }
            if (RealSetAnkerY < SmallestY + 100)
            {
                mustChangeSizeTop = true;
                DifferenzOben = (SmallestY + 100) - RealSetAnkerY;
                if (DifferenzOben >= DifferenzOben2)
                {
                    DifferenzOben2 = DifferenzOben;
                }
            }
            // The bottom value is kept negative and tracked as a minimum. SmallestY 0, Rheight 300
            // and Y 320 give 20, which becomes -(20 + 100) = -120. Y 280 passes the test, gives
            // -20 and becomes -(-20 + 100) = -80.
            if (RealSetAnkerY > (SmallestY - 100) + Rheight)
            {
                mustChangeSizeBottom = true;
                DifferenzUnten = RealSetAnkerY - (SmallestY + Rheight);
                if (DifferenzUnten > -100)
                {
                    DifferenzUnten = (DifferenzUnten + 100) * -1;
                }
                if (DifferenzUnten <= DifferenzUnten2)
                {
                    DifferenzUnten2 = DifferenzUnten;
                }
            }
            viewModel.DifferenzLinks = DifferenzLinks2;
            viewModel.DifferenzRechts = DifferenzRechts2;
            viewModel.DifferenzOben = DifferenzOben2;
            viewModel.DifferenzUnten = DifferenzUnten2;

            viewModel.Coordinatelist.ListChanged -= OnBindingListChanged;
            viewModel.Coordinatelist.ListChanged += OnBindingListChanged;
            // ResetBindings raises a reset ListChanged event, so controls bound to the list
            // re-read every entry.
            viewModel.Coordinatelist.ResetBindings();
            // Setting the flag and capturing the mouse keeps move events going to this shape even
            // when the pointer outruns it.
            _isRectDragInProg = true;
            activeRec.CaptureMouse();
            // Double.TryParse uses the current culture; a box with empty or non-numeric text
            // gives 0 instead of throwing.
            Double.TryParse(YCoordinatesTextBox, out enteredPosition_Y);
            Double.TryParse(XCoordinatesTextBox, out enteredPosition_X);
            // Converts the pointer position to centre-based coordinates with upward Y. A 400 by
            // 400 canvas, HGroesse 10 and pointer (250, 150) give X 250 - 200 - 5 = 45 and Y 200 -
            // 5 - 150 = 45.
            leftxProp = ShapesPositionXY.X - (G2DCanvas.Width / 2) - HGroesse / 2;
            TopyProp = G2DCanvas.Height / 2 - HGroesse / 2 - ShapesPositionXY.Y;
            // Only the first entry whose Id equals the shape's Uid is updated. With no match, no
            // entry changes but the redraw still runs.
            int ClickedRecCoordinateId = Convert.ToInt32(activeRec.Uid);
            viewModel.XCoordinate = leftxProp;
            viewModel.YCoordinate = TopyProp;
            for (int i = 0; i <= viewModel.Coordinatelist.Count - 1; i++)
            {
                if (ClickedRecCoordinateId == viewModel.Coordinatelist[i].Id)
                { 
                    viewModel.Coordinatelist[i].XCoordinate = viewModel.XCoordinate;
                    viewModel.Coordinatelist[i].YCoordinate = viewModel.YCoordinate;
                    break;
                }
            }
            StandardMassketten();
            drawBeton(ref BetonPolygon, ref G2DCanvas, Colors.LightGray, 0.6, Colors.Gray);
            drawBetonRaender(ref BetonRaender, ref G2DCanvas, Colors.LightGray, 0.6, Colors.LightGray);
        }
        private void OnBindingListChanged(object sender, ListChangedEventArgs e)
        {
        }

        private void Rueckgaengig_MouseLeftButtonDown(object sender, MouseEventArgs e)
        {


        }

        /// <summary>
        /// Clearing the flag ends a drag, so the next mouse move returns without moving a shape.
        /// </summary>
        private void Groupbox_XY_Coordinates_Scroll(object sender, System.Windows.Controls.Primitives.ScrollEventArgs e)
        {
            _isRectDragInProg = false;
        }

        /// <summary>
        /// Key filter for the coordinate boxes: handled keys are swallowed and unhandled keys reach
        /// the box.
        /// </summary>
        private void Regex_PreviewTextInput(object sender, System.Windows.Input.KeyEventArgs e)
        {
            var key = e.Key;
            if (e.Key == Key.OemPeriod)
            {
                e.Handled = true;
                var selectionStart = ((TextBox)sender).SelectionStart;
                ((TextBox)sender).Text = ((TextBox)sender).Text.Insert(selectionStart, CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
                ((TextBox)sender).SelectionStart = selectionStart + 1;
                return;
            }
            // Minus keys are decided in this branch, which always returns, so they never reach the
            // list below.
            if (key == Key.OemMinus || key == Key.Subtract)
            {
                if (((TextBox)sender).SelectionStart == 0)
                {
                    if (!((TextBox)sender).Text.Contains("-"))
                    {
                        e.Handled = false;
                        return;
                    }
                    else
                    {
                        e.Handled = true;
                        return;
                    }
                }
                else
                {
                    e.Handled = true;
                    return;
                }
            }

            // Any key pressed with exactly Shift held is blocked, so shifted digit keys cannot
            // insert symbols.
            if (e.KeyboardDevice.Modifiers == System.Windows.Input.ModifierKeys.Shift)
            {
                e.Handled = true;
                return;
            }

            // Allows digits from both key rows, navigation and editing keys, the comma and the
            // numpad decimal. Everything else, including letters, is swallowed.
            if ((key >= Key.D0 && key <= Key.D9) ||
                (key >= Key.NumPad0 && key <= Key.NumPad9) ||
                key == Key.Tab ||
                key == Key.Return ||
                key == Key.Back ||
                key == Key.Delete ||
                key == Key.Left ||
                 key == Key.Right ||
                    key == Key.Right ||
                    key == Key.Right ||
                    key == Key.Right ||
                    key == Key.Right ||
                    key == Key.Home ||
                    key == Key.End
                || e.Key == Key.OemComma
                || e.Key == Key.Decimal)
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }



        /// <summary>
        /// Variant for the X/Y boxes without the period conversion, so the period key falls through
        /// and is swallowed by the final test.
        /// </summary>
        private void Regex_PreviewTextInputXY(object sender, System.Windows.Input.KeyEventArgs e)
        {
            var key = e.Key;

            if (key == Key.OemMinus || key == Key.Subtract)
            {
                // A minus is allowed only at the start of the text. It passes when the text has no
                // minus yet, or when the selection contains the existing one. So '-5' with the '-'
                // selected can be retyped, but a second minus cannot be added.
                if (((TextBox)sender).SelectionStart == 0)
                {
                    if (((TextBox)sender).Text.Contains("-"))
                    {
                        if (((TextBox)sender).SelectedText.Contains("-"))
                        {
                            e.Handled = false;
                        }
                        else
                        {
                            e.Handled = true;
                        }
                    }
                    else
                    {
                        e.Handled = false;
                    }

                }
                else
                {
                    e.Handled = true;
                }
                return;
            }

            if ((key >= Key.D0 && key <= Key.D9) ||
                (key >= Key.NumPad0 && key <= Key.NumPad9) ||
                key == Key.Tab ||
                key == Key.Return ||
                key == Key.Back ||
                key == Key.Delete ||
                key == Key.Left ||
                 key == Key.Right ||
                    key == Key.Right ||
                    key == Key.Right ||
                    key == Key.Right ||
                    key == Key.Right ||
                    key == Key.Home ||
                    key == Key.End
                || e.Key == Key.OemComma
                || e.Key == Key.Decimal
                || e.Key == Key.OemMinus
                )
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// The box's DataContext must be a Coordinates entry for the cast to work. The entry's Id
        /// and Classid are recorded as the clicked item.
        /// </summary>
        public void XCoordinateTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            var des = e.Source as FrameworkElement;
            var coordinates = des.DataContext;
            TextBoxXId = ((Backend.Coordinates)coordinates).Id;
            viewModel.TextBoxClicked = TextBoxXId;
            ClickedClassID = ((Backend.Coordinates)coordinates).Classid;
            // Stores the typed X text and the entry's current Y value so AnkerVerschieben can
            // parse both.
            XCoordinatesTextBox = ((TextBox)sender).Text;
            YCoordinatesTextBox = ((Backend.Coordinates)coordinates).YCoordinate.ToString();
        }

        /// <summary>
        /// Mirrors the X handler: stores the typed Y text plus the entry's current X value, without
        /// recording the clicked Id.
        /// </summary>
        public void YCoordinateTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            var des = e.Source as FrameworkElement;
            var coordinates = des.DataContext;

            XCoordinatesTextBox = ((Backend.Coordinates)coordinates).XCoordinate.ToString();
            YCoordinatesTextBox = ((TextBox)sender).Text;
        }
    }
}
