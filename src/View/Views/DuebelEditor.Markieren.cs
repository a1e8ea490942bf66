/*
 * Handles box selection and group dragging of anchors on the 2D editor canvas. MarkierenAn and
 * MarkierenAus switch marking mode, and the flag MarkiereAN gates the mouse handlers. In marking
 * mode, a left press captures the mouse and starts a rubber-band rectangle, and mouse move grows
 * it. Release adds each shape from DuebelListe2D lying strictly inside the rectangle to
 * viewModel.MarkierteDuebel and highlights its label. Once a selection exists, pressing and moving
 * shifts the marked anchors by the mouse delta, writes the new coordinates into
 * viewModel.Coordinatelist and repositions their shapes.
 */
using AnchorDesign.Backend;
using AnchorDesign.View.ViewModels;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using MessageBox = System.Windows.MessageBox;

namespace AnchorDesign.View.Views
{
    /// <summary>
    /// Interaction logic for DuebelEditor.xaml
    /// </summary>
    public partial class DuebelEditor : Window
    {
        #region Felder

        /// <summary>
        /// Scale factor of the editor view, defaulting to 1.0; every assigned value passes through
        /// OnCoerceScaleValue before OnScaleValueChanged sees it.
        /// </summary>
        public static readonly DependencyProperty ScaleValueDeditorProperty = DependencyProperty.Register("ScaleValueDeditor", typeof(double), typeof(DuebelEditor), new UIPropertyMetadata(1.0, OnScaleValueChanged, OnCoerceScaleValue));
        /// <summary>
        /// Casts DataContext on each access, so it only works while the window's DataContext is a
        /// MultipleSelectViewModel.
        /// </summary>
        AnchorDesign.View.ViewModels.MultipleSelectViewModel MultipleSelectVm
        {
            get { return (MultipleSelectViewModel)DataContext; }
        }
        private static readonly double DragThreshold = 5;
        /// <summary>
        /// Read once when the type is initialised, so MainWindow.mainViewModel must already exist
        /// before the first DuebelEditor is touched.
        /// </summary>
        static InputViewModel ivm = MainWindow.mainViewModel.InputViewModel;

        #endregion
        #region Funktionen
        /// <summary>
        /// Turns marking mode on when the Markieren toggle is checked. It is refused while the
        /// hole-shape toggle is active, because both modes use the same mouse input on the canvas.
        /// </summary>
        private void MarkierenAn(object sender, RoutedEventArgs e)
        {
            if (TogglebuttonLochform.IsChecked == true)
            {
                // Undoing the check here keeps the toggle in step with the fact that MarkierenAn
                // did not run.
                TogglebuttonMarkieren.IsChecked = false;
                return;
            }

            viewModel.MarkGroup = true;
            CanvasScroll.VerticalScrollBarVisibility = ScrollBarVisibility.Visible;
            CanvasScroll.HorizontalScrollBarVisibility = ScrollBarVisibility.Visible;
            // Scrolling by pixels rather than by items keeps the canvas position steady while a
            // selection box is drawn over it.
            CanvasScroll.CanContentScroll = false;
            // Raising the Markieren layer above the canvas content lets it receive the mouse
            // presses that drive the selection.
            Panel.SetZIndex(Markieren, 4);
            MarkierenSwitch = false;
            MarkiereAN = true;
            // Any single anchor chosen before is dropped, so single and group selection are never
            // active at once.
            AusgewaehlterAnker = null;
            // Assumes textBoxes holds at least as many labels as Coordinatelist has entries, one
            // per anchor by index.
            for (int i = 0; i <= viewModel.Coordinatelist.Count - 1; i++)
            {
                textBoxes[i].Background = Brushes.RoyalBlue;
                textBoxes[i].Foreground = Brushes.White;
            }
            // With DefaulMasketten set, StandardMassketten draws the default dimension chains
            // rather than those for a selection.
            DefaulMasketten = true;
            StandardMassketten();

        }


        /// <summary>
        /// Leaves marking mode, hides the scrollbars, lowers the Markieren layer and replaces the
        /// marked collection with an empty one, so no earlier selection survives the next time the
        /// mode is switched on.
        /// </summary>
        private void MarkierenAus(object sender, RoutedEventArgs e)
        {
            viewModel.MarkGroup = false;
            CanvasScroll.VerticalScrollBarVisibility = ScrollBarVisibility.Hidden;
            CanvasScroll.HorizontalScrollBarVisibility = ScrollBarVisibility.Hidden;
            CanvasScroll.CanContentScroll = true;
            Panel.SetZIndex(Markieren, 0);
            MarkierenSwitch = true;
            MarkiereGruppe = false;
            MarkiereAN = false;
            viewModel.MarkierteDuebel = new ObservableCollection<Shape>();
            if (viewModel.MarkierteDuebel.Count > 0)
            {
                viewModel.MarkierteDuebel.Clear();
            }
            for (int i = 0; i <= viewModel.Coordinatelist.Count - 1; i++)
            {
                textBoxes[i].Background = Brushes.RoyalBlue;
                textBoxes[i].Foreground = Brushes.White;
            }
            if (MarkiereAN == false)
            {
                AusgewaehlterAnker = null;
                for (int i = 0; i <= viewModel.Coordinatelist.Count - 1; i++)
                {
                    textBoxes[i].Background = Brushes.RoyalBlue;
                    textBoxes[i].Foreground = Brushes.White;
                }
                DefaulMasketten = true;
                StandardMassketten();
            }

            StandardMassketten();
        }
        /// <summary>
        /// Starts a selection or a drag, but only in marking mode, so presses outside that mode do
        /// nothing here.
        /// </summary>
        private void Grid_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (MarkiereAN)
            {
                Point currentPosition = e.GetPosition(this);

                var drag = currentPosition - origMouseDownPoint;
                // Stored in window coordinates because Grid_MouseMove measures its drag delta
                // against this point on each move.
                origMouseDownPoint = currentPosition;
                mouseDown = true;
                // The selection box uses coordinates relative to HintergrundRaster, not to the
                // window, so the two points stored here are in different spaces.
                this.mouseDownPos = e.GetPosition(HintergrundRaster);

                // Capturing the mouse keeps move and up events coming even if the pointer leaves
                // the Markieren element during the drag.
                Markieren.CaptureMouse();

                Canvas.SetLeft(selectionBox, mouseDownPos.X);
                Canvas.SetTop(selectionBox, mouseDownPos.Y);
                // The box starts with zero size at the press point and only grows in
                // Grid_MouseMove.
                selectionBox.Width = 0;
                selectionBox.Height = 0;

                selectionBox.Visibility = Visibility.Visible;
            }
        }
        /// <summary>
        /// Ends the press: releases capture, hides the box and, in marking mode, adds the enclosed
        /// anchors to the marked set.
        /// </summary>
        private void Grid_MouseUp(object sender, MouseButtonEventArgs e)
        {
            #region Alle AnkerGruppenbezogenenEigenschaften zurücksetzten

            if (!MarkiereAN)
            {
                for (int i = 0; i <= viewModel.Coordinatelist.Count - 1; i++)
                {
                    textBoxes[i].Background = Brushes.RoyalBlue;
                    textBoxes[i].Foreground = Brushes.White;
                }

            }

            #endregion
            this.mouseDown = false;

            Markieren.ReleaseMouseCapture();
            selectionBox.Visibility = Visibility.Collapsed;

            Point mouseUpPos = e.GetPosition(HintergrundRaster);
            // Width and height come from the box as Grid_MouseMove last sized it, so this stays
            // zero if the mouse never moved.
            dragRect = new Rect(this.mouseDownPos.X, this.mouseDownPos.Y, selectionBox.Width, selectionBox.Height);

            ListBox tb = new ListBox();
            // The foreach below is the body of this if, so the range test runs only in marking
            // mode.
            if (MarkiereAN)
            foreach (Shape child in DuebelListe2D)
            {
                #region RangeMarkieren

                // A shape's visual offset inside its parent is taken as its position and compared
                // with the corners of the drag.
                Vector vv = VisualTreeHelper.GetOffset(child);
                Point point = new Point(vv.X, vv.Y);

                // The four branches cover the four drag directions, and each test is strict, so a
                // shape exactly on an edge is left out. Dragging from (10,20) to (50,60) meets
                // this first branch for a shape at (30,40). Dragging from (10,20) to (5,60)
                // reverses x and meets the second branch for a shape at (7,40).
                if (point.X > this.mouseDownPos.X && point.X < mouseUpPos.X && point.Y > this.mouseDownPos.Y && point.Y < mouseUpPos.Y)
                {
                    // The Contains check keeps a shape from being listed twice when a later
                    // rectangle encloses it again.
                    if (!viewModel.MarkierteDuebel.Contains(child)) viewModel.MarkierteDuebel.Add(child);
                    for (int j = 0; j < textBoxes.Count(); j++)
                    {
                        textBoxes[j].Foreground = Brushes.White;
                        // Labels are matched to shapes by their Uid, so each anchor's label must
                        // carry the same Uid as its shape.
                        if (child.Uid == textBoxes[j].Uid)
                        {
                            textBoxes[j].Background = Brushes.DarkRed;
                        }
                    }
                }
                else if (point.X > mouseUpPos.X && point.X < this.mouseDownPos.X && point.Y > this.mouseDownPos.Y && point.Y < mouseUpPos.Y)
                {
                    if (!viewModel.MarkierteDuebel.Contains(child)) viewModel.MarkierteDuebel.Add(child);
                    for (int j = 0; j < textBoxes.Count(); j++)
                    {
                        textBoxes[j].Foreground = Brushes.White;
                        if (child.Uid == textBoxes[j].Uid)
                        {
                            textBoxes[j].Background = Brushes.DarkRed;
                        }
                    }
                }
                else if (point.X > mouseUpPos.X && point.X < this.mouseDownPos.X && point.Y > mouseUpPos.Y && point.Y < this.mouseDownPos.Y)
                {
                    if (!viewModel.MarkierteDuebel.Contains(child)) viewModel.MarkierteDuebel.Add(child);
                    for (int j = 0; j < textBoxes.Count(); j++)
                    {
                        textBoxes[j].Foreground = Brushes.White;
                        if (child.Uid == textBoxes[j].Uid)
                        {
                            textBoxes[j].Background = Brushes.DarkRed;
                        }
                    }
                }
                else if (point.X > this.mouseDownPos.X && point.X < mouseUpPos.X && point.Y > mouseUpPos.Y && point.Y < this.mouseDownPos.Y)
                {
                    if (!viewModel.MarkierteDuebel.Contains(child)) viewModel.MarkierteDuebel.Add(child);
                    for (int j = 0; j < textBoxes.Count(); j++)
                    {
                        textBoxes[j].Foreground = Brushes.White;
                        if (child.Uid == textBoxes[j].Uid)
                        {
                            textBoxes[j].Background = Brushes.DarkRed;
                        }
                    }
                }
                #endregion
            }
            // Clearing DefaulMasketten makes StandardMassketten draw the dimensions for the
            // current selection.
            isDraggingRectangle = true;
            DefaulMasketten = false;
            StandardMassketten();
            CanChangeTextbox();
        }
        /// <summary>
        /// With no selection it resizes the rubber-band box. Once anchors are marked, it moves them
        /// by the mouse movement since the previous event.
        /// </summary>
        private void Grid_MouseMove(object sender, MouseEventArgs e)
        {
            if (viewModel.MarkierteDuebel == null)
            {
                viewModel.MarkierteDuebel = new ObservableCollection<Shape>();
            }
            if (this.mouseDown && viewModel.MarkierteDuebel.Count == 0)
            {
                Point mousePos = e.GetPosition(HintergrundRaster);

                // Left and width are normalised so the width is never negative, whichever way the
                // mouse moves from the press point; the same is done for top and height below.
                if (mouseDownPos.X < mousePos.X)
                {
                    Canvas.SetLeft(selectionBox, mouseDownPos.X);
                    selectionBox.Width = mousePos.X - mouseDownPos.X;
                }
                else
                {
                    Canvas.SetLeft(selectionBox, mousePos.X);
                    selectionBox.Width = mouseDownPos.X - mousePos.X;
                }

                if (mouseDownPos.Y < mousePos.Y)
                {
                    Canvas.SetTop(selectionBox, mouseDownPos.Y + 135);
                    selectionBox.Height = mousePos.Y - mouseDownPos.Y;
                }
                else
                {
                    Canvas.SetTop(selectionBox, mousePos.Y + 135);
                    selectionBox.Height = mouseDownPos.Y - mousePos.Y;
                }
            }

            else if (this.mouseDown && viewModel.MarkierteDuebel.Count > 0)
            {
                AnkerViewModel MarkierterAnker = new AnkerViewModel();
                ListBox tb = new ListBox();
                tb.Items.Clear();
                this.DataContext = viewModel;
                ListBox lala = new ListBox();
                lala.ItemsSource = viewModel.MarkierteDuebel;

                DefaulMasketten = false;
                StandardMassketten();

                // The selected list is rebuilt from the marked shapes on every move, so it always
                // matches MarkierteDuebel.
                MultipleSelectVM.SelectedAnker.Clear();
                foreach (Shape child in viewModel.MarkierteDuebel)
                {
                    // Convert.ToInt16 throws if a shape's Uid is not a number that fits in a
                    // short.
                    int markierterDuebelId = Convert.ToInt16(child.Uid);
                    int i = 0;
                    // A linear search finds the coordinate entry whose id equals the shape's Uid;
                    // its position and id fill the duebel2D fields used just below.
                    foreach (Coordinates anker in viewModel.Coordinatelist)
                    {
                        int KID = viewModel.Coordinatelist[i].id;
                        if (markierterDuebelId == KID)
                        {
                            duebel2DXCoords = viewModel.Coordinatelist[i].xCoordinate;
                            duebel2DYCoords = viewModel.Coordinatelist[i].yCoordinate;
                            duebel2Did = KID;
                            break;
                        }
                        i++;
                    }

                    MarkierterAnker.X = duebel2DXCoords;
                    MarkierterAnker.Y = duebel2DYCoords;
                    MarkierterAnker.Height = child.ActualHeight;
                    MarkierterAnker.Width = child.ActualWidth;
                    MarkierterAnker.ID = duebel2Did;
                    AnkerViewModel selected = new AnkerViewModel(duebel2DXCoords, duebel2DYCoords, child.ActualWidth, child.ActualHeight, duebel2Did);
                    MultipleSelectVM.SelectedAnker.Add(selected);
                    tb.Items.Add(selected);
                }

                // 4. Get the current mouse position (your version)
                curMouseDownPoint = e.GetPosition(this);

                // 5. Calculate the amount that the mouse (your code)
                //    has moved since the last time we checked.
                dragDelta = curMouseDownPoint - origMouseDownPoint;

                // 6. Update the last position for the next time the event fires.
                origMouseDownPoint = curMouseDownPoint;

                // j walks MarkierteDuebel in the same order in which tb.Items was filled. Each
                // shape therefore lines up with its anchor only while every anchor matches exactly
                // one coordinate entry.
                int j = 0;
                foreach (AnkerViewModel a in tb.Items)
                {
                    for (int i = 0; i < viewModel.Coordinatelist.Count; i++)
                    {
                        if (a.ID == viewModel.Coordinatelist[i].Id)
                        {
                            // Starts from the stored coordinate rather than the copy built above,
                            // so each move adds only the latest increment.
                            a.X = viewModel.Coordinatelist[i].XCoordinate;
                            a.Y = viewModel.Coordinatelist[i].YCoordinate;
                            a.X = a.X + dragDelta.X;
                            // Screen y grows downwards and model y upwards, so the vertical delta
                            // is negated. A move from (100,100) to (105,98) gives a delta of
                            // (5,-2), which adds 5 to X and 2 to Y.
                            a.Y = a.Y + dragDelta.Y * -1;
                            viewModel.Coordinatelist[i].XCoordinate = a.X;
                            viewModel.Coordinatelist[i].YCoordinate = a.Y;
                            double Anker2DRadiusWidth_Length;
                            double Anker2DRadiusHeight_Width;
                            // A horizontal slot is as long as LaengeLangloch across and
                            // DurchmesserRundloch high, a vertical slot the other way round, and a
                            // round hole uses the diameter both ways.
                            if (viewModel.Coordinatelist[i].horizontal)
                            {
                                Anker2DRadiusWidth_Length = MainWindow.mainViewModel.LaengeLangloch;
                                Anker2DRadiusHeight_Width = MainWindow.mainViewModel.DurchmesserRundloch;
                            }
                            else if (viewModel.Coordinatelist[i].vertikal)
                            {
                                Anker2DRadiusWidth_Length = MainWindow.mainViewModel.DurchmesserRundloch;
                                Anker2DRadiusHeight_Width = MainWindow.mainViewModel.LaengeLangloch;
                            }
                            else
                            {
                                Anker2DRadiusWidth_Length = MainWindow.mainViewModel.DurchmesserRundloch;
                                Anker2DRadiusHeight_Width = MainWindow.mainViewModel.DurchmesserRundloch;
                            }

                            // The model origin sits at the canvas centre and the shape is placed
                            // by its top-left corner. With a canvas width of 400, a diameter of 20
                            // and X = 30, left becomes 200 - 10 + 30 = 220.
                            double calcLeft_Pos_Coordintes = G2DCanvas.Width / 2 - Anker2DRadiusWidth_Length / 2 + a.X;     //X-Koordinten bezogen an Drehachse einzeichnen
                            double calcTop_Pos_Coordinates = G2DCanvas.Height / 2 - Anker2DRadiusHeight_Width / 2 + a.Y * -1;     //Y-Koordinaten bezogen an Drehachse einzeichnen

                            Canvas.SetLeft(viewModel.MarkierteDuebel[j], calcLeft_Pos_Coordintes);
                            Canvas.SetTop(viewModel.MarkierteDuebel[j], calcTop_Pos_Coordinates);
                            j++;
                        }
                    }
                }

            }

            // Marking the event handled stops the move from reaching parent elements.
            e.Handled = true;

        }
        private void Button_Cancel(object sender, RoutedEventArgs e)
        {
            // A size typed here has moved the selected plate's corners and waits in DimX2D/DimY2D
            // for Übernehmen: both are undone, so the design stays as it was.
            MainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.PlattenEckpunkte = eckPunkteBeimOeffnen;
            viewModel.DimX2D = 0;
            viewModel.DimY2D = 0;
            this.Close();
        }
        /// <summary>
        /// Right-click in marking mode discards the selection and resets all labels, while the mode
        /// itself stays on.
        /// </summary>
        private void Grid_MouseRightDown(object sender, MouseButtonEventArgs e)
        {
            if (MarkiereAN)
            {
                viewModel.MarkierteDuebel = new ObservableCollection<Shape>();
                if (viewModel.MarkierteDuebel.Count > 0)
                {
                    viewModel.MarkierteDuebel.Clear();
                }
                for (int i = 0; i <= viewModel.Coordinatelist.Count - 1; i++)
                {
                    textBoxes[i].Background = Brushes.RoyalBlue;
                    textBoxes[i].Foreground = Brushes.White;
                }
            }
        }
        private void Grid_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Skalierung is a percentage, so 150 becomes 1.5 before OnCoerceScaleValue adjusts it
            // for this window.
            ScaleValueDeditor = (double)OnCoerceScaleValue(myWindow, MainWindow.mainViewModel.Skalierung / 100d);
        }
        #endregion
    }
}
