/*
 * Moves an anchor to coordinates typed into its grid row when Return or Tab is pressed, and keeps
 * the drawing, the anchor list and the hole list of the selected anchor group in step with it. The
 * key handler converts the entered model coordinates into a canvas position using the anchor's
 * extent. It tracks how far anchors come within 100 units of the concrete border and passes the
 * largest distances to the view model. It then repositions the anchor shape and turns round holes
 * that share a truncated X with a horizontal slot into slot-shaped rectangles, rebuilding the hole
 * list and axis spacings. Two small handlers give a clicked TextBox keyboard focus and select all
 * of its text.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Drawing.Printing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using AnchorDesign.Backend;
using AnchorDesign.View.ViewModels;
using Rectangle = System.Windows.Shapes.Rectangle;
using Point = System.Windows.Point;
using Brushes = System.Windows.Media.Brushes;
using Ellipse = System.Windows.Shapes.Ellipse;
using Shape = System.Windows.Shapes.Shape;




namespace AnchorDesign.View.Views
{
    public partial class DuebelEditor : Window
    {
        #region Zeichnungsvorgänge & andere

        /// <summary>
        /// Handles only Return and Tab; any other key leaves all state unchanged. The event source
        /// must be a FrameworkElement whose DataContext is a Coordinates row, because the casts
        /// below rely on that.
        /// </summary>
        public void XCoordinateTextBox_KeyDown(object sender, System.Windows.Input.KeyEventArgs e) // Event bei der händischen Eingabe der Ankerkoordinaten
        {

            if (e.Key == System.Windows.Input.Key.Return || e.Key == System.Windows.Input.Key.Tab) // Eingabetaste oder Tabulatortaste
            {
                dynamic dataContext = (e.Source as FrameworkElement).DataContext;

                // On the first confirmation in a different row, the position comes from the values
                // already stored in that row. A repeat confirmation in the same row reads the
                // typed strings instead.
                if (TextBoxXId != ((Coordinates)dataContext).Id) // Unterscheidung, ob ein anderer Anker bearbeitet wird
                {
                    TextBoxXId = ((Coordinates)dataContext).Id; //X-Textbox übernimmt die Ankernummer
                    enteredPosition_Y = double.Parse(((Coordinates)dataContext).YCoordinate.ToString());
                    enteredPosition_X = double.Parse(((Coordinates)dataContext).XCoordinate.ToString());
                }
                else
                {
                    TextBoxXId = ((Coordinates)dataContext).Id;
                    // If either string fails to parse, the handler returns before anything is
                    // moved or redrawn. Because of short-circuiting, X is not parsed when Y
                    // already fails.
                    if (!double.TryParse(YCoordinatesTextBox, out double parsedY) || !double.TryParse(XCoordinatesTextBox, out double parsedX))
                    {
                        return;
                    }
                    enteredPosition_Y = parsedY;
                    enteredPosition_X = parsedX;
                }

                // Both extents stay 0 if no row matches TextBoxXId, so the shape is then placed by
                // its top-left corner instead of its centre.
                double durchmesserHorizontal = 0; // Ausdehnung des Ankers in der X-Achse
                double durchmesserVertikal = 0; // Ausdehung des Ankers in der Y-Achse

                #region SrollPoint Berechnung für die verdällte Koordinateneingabe
                #region X-Koordinaten-Berechnung
                // The loop does not break, so the last row with a matching Id decides the extents.
                // Loecher is read at the same index i as the coordinate row, so both lists must be
                // in the same order.
                for (int i = 0; i <= viewModel.Coordinatelist.Count - 1; i++)
                {
                    #region rundlochBedingungSchleife
                    if (TextBoxXId == viewModel.Coordinatelist[i].Id) // Se
                    //lektion des aktuellen Ankers
                    {
                        if (viewModel.Coordinatelist[i].rundloch == false)
                        {
                            // Both branches use the width as the horizontal extent and the height
                            // as the vertical extent. Whether the slot is wider or taller only
                            // changes the order of the two assignments.
                            if (MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[i].ApLoch.Breite > MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[i].ApLoch.Hoehe)
                            {
                                durchmesserHorizontal = MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[i].ApLoch.Breite;
                                durchmesserVertikal = MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[i].ApLoch.Hoehe;
                                /*
                                 * Langloch behandeln
                                 */
                            }
                            else
                            {
                                durchmesserVertikal = MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[i].ApLoch.Hoehe;
                                durchmesserHorizontal = MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[i].ApLoch.Breite;
                                /*
*Langloch behandeln*/
                            }

                        }
                        else
                        {
                            durchmesserHorizontal = DurchmesserAnker;
                            durchmesserVertikal = DurchmesserAnker;
                        }
                    }
                }
                #endregion

                // Converts model coordinates (origin at the canvas centre, Y upward) to the
                // shape's top-left canvas position. Example: a 1000 x 800 canvas, a round anchor
                // of 20 and input X=50, Y=30 give left 500-10+50=540 and top 400-10-30=360.
                scrollMousePoint.Y = (G2DCanvas.Height / 2) - (durchmesserVertikal / 2) - enteredPosition_Y;
                scrollMousePoint.X = (G2DCanvas.Width / 2) - (durchmesserHorizontal / 2) + enteredPosition_X;
                #endregion
                #endregion


                #region Eingabe und Übergabe der aktuellen Koordinaten
                var leftx = scrollMousePoint.X;
                var topy = scrollMousePoint.Y;

                #region Prüfvariablen für Betonrand
                viewModel.RealAnkerSetX = leftx;             // X-Koordinate, nachdem die TextBoxen bestätigt werden. Der Anker befindet sich anschließend automatisch in der neuen Pisition                 
                viewModel.RealAnkerSetY = topy;              //Y-Koordinate, nachdem die TextBoxen bestätigt werden. Der Anker befindet sich anschließend automatisch in der neuen Pisition

                // The edge checks below work on these copies, and 100 is the minimum distance kept
                // to the concrete outline given by SmallestX/SmallestY and RWidht/Rheight.
                RealSetAnkerX = viewModel.RealAnkerSetX;
                RealSetAnkerY = viewModel.RealAnkerSetY;


                // Example: SmallestX=200, RWidht=600 and an anchor at 750 give 850 > 800, so
                // DifferenzRechts becomes 50. DifferenzRechts2 is a member field and keeps the
                // largest value seen over all entries.
                if ((RealSetAnkerX + 100) > (SmallestX + RWidht))
                {
                    mustChangeSizeRight = true;

                    DifferenzRechts = (RealSetAnkerX + 100) - (SmallestX + RWidht);

                    if (DifferenzRechts >= DifferenzRechts2)
                    {
                        DifferenzRechts2 = DifferenzRechts;
                    }
                }

                // Example: SmallestX=200 and an anchor at 250 give 250 < 300, so DifferenzLinks =
                // 200-250+100 = 50.
                if (RealSetAnkerX < SmallestX + 100)
                {
                    mustChangeSizeLeft = true;
                    DifferenzLinks = SmallestX - RealSetAnkerX + 100;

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
                // The bottom distance is stored as a negative number, and DifferenzUnten2 keeps
                // the smallest one. Example: SmallestY=0, Rheight=500, Y=450 gives 450-500 = -50,
                // then -(−50+100) = -50. Y=550 gives 50, which becomes -150.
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

                /*
                 *  Übergabe der Variablen zum VM
                 */
                viewModel.DifferenzLinks = DifferenzLinks2;
                // The view model receives the running extremes, not this entry's values, so a
                // later anchor farther from the border never reduces them.
                viewModel.DifferenzRechts = DifferenzRechts2;
                viewModel.DifferenzOben = DifferenzOben2;
                viewModel.DifferenzUnten = DifferenzUnten2;

                #endregion

                // Removing before adding ensures OnBindingListChanged is registered only once,
                // however often the handler runs.
                viewModel.Coordinatelist.ListChanged -= OnBindingListChanged;
                viewModel.Coordinatelist.ListChanged += OnBindingListChanged; // Anmelden zur Collection
                ((UIElement)sender).MoveFocus(new System.Windows.Input.TraversalRequest(System.Windows.Input.FocusNavigationDirection.Next));

                // The active rectangle takes the Uid from ClickedClassID. UidToInt is parsed from
                // it further down.
                activeRec.CaptureMouse();
                activeRec.Uid = ClickedClassID.ToString();

                #region Prüfvariablen für den Fokusverlust
                // Canvas position kept for the focus-loss checks; it also becomes the position of
                // the Loch appended at the end of the handler.
                leftxProp = leftx;
                TopyProp = topy;
                #endregion

                #region Eingabevariablen für die Collection
                // Model coordinates as entered, copied into the matching row below.
                viewModel.YCoordinate = enteredPosition_Y;
                viewModel.XCoordinate = enteredPosition_X;
                #endregion

                #endregion

                #region Aktualisieren der aktuellen Koordinaten
                // Convert.ToInt32 throws if ClickedClassID's text is not an integer.
                UidToInt = Convert.ToInt32(activeRec.Uid);
                //Anpassen der Textbox-Koordinaten mit der neuen Koordinate

                /*
                 * Als Erklärung für die Anzahl von Koordinate-Objekte,
                 * nicht wundern bitte, dass ist nur die Index-Grösse 
                 * der Koordinatenliste.
                 * Das "Anzahl.Count" hört mit dem Index auch auf...
                 *   
                 */
                for (int i = 0; i <= viewModel.Coordinatelist.Count - 1; i++)
                {
                    // DuebelListe2D is indexed by the row Id here, so its entries must line up
                    // with the Ids. Clearing the drag flag and releasing capture stops the shape
                    // from following the mouse after it has been set by keyboard.
                    if (TextBoxXId == viewModel.Coordinatelist[i].Id)
                    {

                        viewModel.Coordinatelist[i].XCoordinate = viewModel.XCoordinate;
                        viewModel.Coordinatelist[i].YCoordinate = viewModel.YCoordinate;
                        DuebelListe2D[TextBoxXId].SetValue(Canvas.LeftProperty, leftx);
                        DuebelListe2D[TextBoxXId].SetValue(Canvas.TopProperty, topy);
                        _isRectDragInProg = false;
                        activeRec.ReleaseMouseCapture();

                        break;
                    }
                }
                #endregion

                #region ToolTip für die ersetzten Anker
                // Compares every ordered pair of rows. A round hole j whose X matches the X of a
                // horizontal slot i is replaced by a slot-shaped hole. Both X values pass through
                // TruncateFunction before the exact equality test.
                for (int i = 0; i < viewModel.Coordinatelist.Count; i++)
                {

                    for (int j = 0; j < viewModel.Coordinatelist.Count; j++)
                    {

                        if ((viewModel.Coordinatelist[i].id != viewModel.Coordinatelist[j].id) && (viewModel.Coordinatelist[i].rundloch == false) && (viewModel.Coordinatelist[j].rundloch == true))
                        {
                            double tempValueToDouble = 0; 

                            double tempCoordinate = Convert.ToDouble(TruncateFunction(viewModel.Coordinatelist[i].xCoordinate.ToString()));
                            tempValueToDouble = Convert.ToDouble(TruncateFunction(viewModel.Coordinatelist[j].xCoordinate.ToString()));

                            if ((tempValueToDouble == tempCoordinate) && (viewModel.Coordinatelist[i].horizontal == true)) // Langlocheingtragung über die Mousscrollposition
                            {
                                var Mainviewmodel = MainWindow.mainViewModel;
                                // The replacement hole takes the slot length from the main view
                                // model as width and the round-hole diameter as height.
                                durchmesserHorizontal = Mainviewmodel.LaengeLangloch;
                                durchmesserVertikal = Mainviewmodel.DurchmesserRundloch;

                                //Wiedereintragung
                                #region Wiedereintragung neuer Zeilen

                                if (j <= MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher.Count)
                                {
                                    // Discards the group's hole list and rebuilds it from the
                                    // coordinate rows, together with the axis spacings derived
                                    // from them.
                                    MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher = new List<Loch>();

                                    // result and result2 are deferred queries, so each Count() and
                                    // ElementAt call re-runs the sort and grouping. Example for X
                                    // values 0, 0, 100, 250: the groups are 0, 100, 250, so
                                    // Achsabstaende_sx becomes [0, 100, 150].
                                    var result = viewModel.Coordinatelist.OrderBy(x => x.XCoordinate).GroupBy(x => x.XCoordinate).OrderBy(newGroup => newGroup.Key);
                                    MainWindow.mainViewModel.InputViewModel.Achsabstaende_sx = new ObservableCollection<double>() { 0 };

                                    for (int i1 = 0; i1 < result.Count() - 1; ++i1)
                                    {
                                        double temp = result.ElementAt(i1 + 1).Key - result.ElementAt(i1).Key;
                                        MainWindow.mainViewModel.InputViewModel.Achsabstaende_sx.Add(temp);
                                    }
                                    // Y groups are ordered from top to bottom, so consecutive
                                    // differences are positive. Example: Y values 100, 0, 0 give
                                    // groups 100, 0 and Achsabstaende_sy = [0, 100].
                                    var result2 = viewModel.Coordinatelist.OrderBy(y => y.YCoordinate).GroupBy(y => y.YCoordinate).OrderByDescending(newGroup => newGroup.Key);
                                    MainWindow.mainViewModel.InputViewModel.Achsabstaende_sy = new ObservableCollection<double>() { 0 };

                                    // Take(1) makes the body run once when there is at least one
                                    // row and not at all for an empty list, so Y spacings are
                                    // added only once.
                                    foreach (var resulty in result.Take(1))
                                    {
                                        for (int i1 = 0; i1 < result2.Count() - 1; ++i1)
                                        {
                                            double temp = result2.ElementAt(i1).Key - result2.ElementAt(i1 + 1).Key;

                                            MainWindow.mainViewModel.InputViewModel.Achsabstaende_sy.Add(temp);
                                        }
                                    }

                                    foreach (var coordinatelistItem in viewModel.Coordinatelist)
                                    {
                                        int tempIdX = 0;

                                        // The index of the row's X group becomes its column index.
                                        // It stays 0 when no key equals the row's xCoordinate.
                                        for (int ix = 0; ix < result.Count(); ix++)
                                        {
                                            if (result.ElementAt(ix).Key.Equals(coordinatelistItem.xCoordinate))
                                            {
                                                tempIdX = ix;
                                                break;
                                            }
                                        }


                                        int tempIdY = 0;

                                        for (int ix = 0; ix < result2.Count(); ix++)
                                        {
                                            if (result2.ElementAt(ix).Key.Equals(coordinatelistItem.yCoordinate))
                                            {
                                                tempIdY = ix;
                                                break;
                                            }
                                        }

                                        // Rows are added in Coordinatelist order, so Loecher[j]
                                        // below belongs to row j. Y is stored negated, and the Y
                                        // group index comes before the X group index.
                                        MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher.Add(
                                            new Loch(new LochDim(1, 1, true), new LochDim(1, 1, true), null, coordinatelistItem.xCoordinate, -1 * coordinatelistItem.yCoordinate, tempIdY,
                                                tempIdX));
                                    }
                                }

                                #endregion

                                // Turns hole j into a non-round hole with the slot dimensions.
                                // This overwrites the LochDim(1, 1, true) set during the rebuild.
                                MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[j].ApLoch.Rund = false;
                                MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[j].ApLoch.Breite = durchmesserHorizontal;
                                MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[j].ApLoch.Hoehe = durchmesserVertikal;

                                // Matching elements are collected first and removed in a second
                                // loop, because removing from Children while enumerating it throws
                                // InvalidOperationException.
                                Collection<UIElement> elementsToRemove = new Collection<UIElement>();
                                foreach (var visual in Koordinatenachsen.Children)
                                {
                                    // Only canvas children whose Uid begins with digits and equals
                                    // row j's id are removed, so the old shape of hole j
                                    // disappears.
                                    if (Regex.IsMatch((visual as UIElement).Uid, @"^\d+") && (visual as UIElement).Uid == viewModel.Coordinatelist[j].id.ToString())
                                    {
                                        elementsToRemove.Add(visual as UIElement);
                                    }
                                }
                                //remove un needed elements
                                foreach (var visual in elementsToRemove)
                                {
                                    Koordinatenachsen.Children.Remove(visual);
                                }


                                #region XAML-Änderung
                                // Position and id are read before the row is removed. The
                                // replacement row is inserted at the same index j so the
                                // index-based lists stay aligned.
                                leftx = viewModel.Coordinatelist[j].xCoordinate;
                                topy = viewModel.Coordinatelist[j].yCoordinate;
                                int id = viewModel.Coordinatelist[j].id;

                                viewModel.Coordinatelist.Remove(viewModel.Coordinatelist[j]);

                                //Der Ersatzlochtyp wird in einer neuen Koordinatenzeile festgehalten
                                Rectangle tempRec = new Rectangle();

                                tempRec.Stroke = Brushes.White;
                                tempRec.StrokeThickness = 0.8;
                                tempRec.Fill = Brushes.RoyalBlue;

                                // Breite /-Höhe setzen
                                tempRec.Height = durchmesserVertikal;
                                tempRec.Width = durchmesserHorizontal;

                                tempRec.Width = durchmesserHorizontal;
                                tempRec.Height = durchmesserVertikal;
                                // Corner radius is half the shorter side, which rounds the short
                                // ends into a slot shape. Example: 60 x 20 gives radius 10. Equal
                                // sides leave the radius 0.
                                double tempRadius = 0;

                                if (durchmesserVertikal < durchmesserHorizontal)
                                {
                                    tempRadius = (durchmesserVertikal) / 2;
                                }
                                if (durchmesserVertikal > durchmesserHorizontal)
                                {
                                    tempRadius = (durchmesserHorizontal) / 2;
                                }
                                tempRec.RadiusX = tempRadius;
                                tempRec.RadiusY = tempRadius;

                                #endregion

                                #region Zeichnung der Ankervisuals
                                lochPunkte.Add(new Point(leftx, topy));

                                // AnchorCounter takes the size of the active group's hole list.
                                AnchorCounter = aktiveAnkerGruppe.Loecher.Count;

                                // ResetItem raises ListChanged for index j, so bound views refresh
                                // the new row before horizontal is set.
                                viewModel.Coordinatelist.Insert(j, new Coordinates(leftx, topy, j));
                                viewModel.Coordinatelist.ResetItem(j); // temporäre Variable gebraucht, bis zum letzten Event reset zugelassen wird
                                viewModel.Coordinatelist[j].horizontal = true;


                                // The same remove-then-add pairing as above keeps a single
                                // registration after the list was edited.
                                viewModel.Coordinatelist.ListChanged -= OnBindingListChanged;
                                viewModel.Coordinatelist.ListChanged += OnBindingListChanged; // Anmelden zur Collection
                                uniqueI++;

                                // Uses the same centre-origin mapping as the scroll point above;
                                // topy is negated because canvas Y grows downward.
                                var topTemp_definitive_X = (G2DCanvas.Width / 2) - (durchmesserHorizontal / 2) + leftx;
                                var topTemp_definitive_Y = ((G2DCanvas.Height / 2) - (durchmesserVertikal / 2)) + (topy * -1);

                                Canvas.SetLeft(tempRec, topTemp_definitive_X);
                                Canvas.SetTop(tempRec, topTemp_definitive_Y);

                                // Ids are zero-based, but tooltip and label show them starting at
                                // 1.
                                tempRec.ToolTip = (id + 1).ToString();
                                viewModel.TextDuebelID = (id + 1).ToString();

                                tempRec.Uid = id.ToString();

                                #region Textanzeige
                                activeTextBlock = new();
                                activeTextBlock.Text = (id + 1).ToString();

                                // The label at index j is replaced so textBoxes stays aligned with
                                // Coordinatelist.
                                textBoxes.RemoveAt(j);
                                activeTextBlock.Uid = tempRec.Uid.ToString();

                                textBoxes.Insert(j, activeTextBlock);
                                textBoxes[j].Background = Brushes.RoyalBlue;
                                textBoxes[j].Foreground = Brushes.White;


                                #region Rundung 
                                // Padding runs along the longer side so the label fits inside a
                                // horizontal or vertical slot.
                                if (durchmesserVertikal < durchmesserHorizontal) //Wenn Hoehe < Breite-> Hoehe = rundung an LinieRegelementsBreite
                                {
                                    activeTextBlock.Padding = new Thickness(4, 1, 4, 1);
                                }
                                else
                                {
                                    activeTextBlock.Padding = new Thickness(1.5, 4, 1.5, 4);
                                }
                                #endregion
                                activeTextBlock.FontSize = 6;
                                activeTextBlock.FontFamily = new System.Windows.Media.FontFamily("Arial");


                                #region Hintergrund
                                // The TextBlock is rendered through a bitmap cache as the
                                // rectangle's fill, so the number is drawn inside the shape.
                                // RenderAtScale 100 keeps it sharp when zoomed. This replaces the
                                // RoyalBlue fill set earlier; the blue now comes from the
                                // TextBlock's background.
                                var cacheb = new System.Windows.Media.BitmapCacheBrush();

                                cacheb.BitmapCache = new BitmapCache();
                                cacheb.BitmapCache.RenderAtScale = 100;
                                cacheb.Target = activeTextBlock;

                                cacheb.BitmapCache.SnapsToDevicePixels = true;

                                tempRec.Fill = cacheb;
                                #endregion
                                #endregion

                                #region Aufruf der UI-Elemente im Canvas
                                // Inserted at index j of the canvas children, matching the
                                // position used for the other lists.
                                Koordinatenachsen.Children.Insert(j, tempRec);
                                #endregion

                                #region Liste für die Eckankerüberprüfung
                                // The new rectangle replaces the old entry at j so later
                                // corner-anchor checks see the slot shape.
                                DuebelListe2D[j] = tempRec;
                                #endregion

                                #region MouseEvents für die Anker
                                // Without these handlers the new rectangle could not be dragged or
                                // opened by right-click like the other anchors.
                                tempRec.MouseRightButtonDown += EditorDuebel_MouseRightButtonDown;

                                tempRec.MouseLeftButtonDown += EditorDuebel_MouseLeftButtonDown;
                                tempRec.MouseLeftButtonUp += EditorDuebel_MouseLeftButtoUp;
                                tempRec.MouseMove += EditorDuebel_Mouse_Move;

                                #endregion
                                #endregion
                            }
                        }
                    }
                }

                // The appended Loch uses the stored canvas position, with Y negated. The next line
                // makes the group refer to the selected group's hole list.
                aktiveAnkerGruppe.Loecher.Add(new Loch(new LochDim(1, 1, true), new LochDim(1, 1, true), null, leftxProp, -1 * TopyProp, 0, 0));
                aktiveAnkerGruppe.Loecher = MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher;

                // Redraws the dimension chains, the concrete and its borders so they reflect the
                // moved anchor and the updated distances.
                StandardMassketten();

                drawBeton(ref BetonPolygon, ref G2DCanvas, Colors.LightGray, 0.6, Colors.Gray);
                drawBetonRaender(ref BetonRaender, ref G2DCanvas, Colors.LightGray, 0.6, Colors.LightGray);
                // Clears the focus-loss flag after the entry has been applied.
                LostFocusXY = false;
            }
            #endregion

        }

        //Event für den Fokus auf die Textbox

        private void XCoordinateTextBox1_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Suche nach Elternelement vom Typ Textbox:
            DependencyObject parent = e.OriginalSource as UIElement;
            // Walks up the visual tree from the clicked element until it reaches a TextBox. It
            // ends with null when the click was not inside one or the source was not a UIElement.
            while (parent != null && !(parent is System.Windows.Controls.TextBox))
            {
                parent = System.Windows.Media.VisualTreeHelper.GetParent(parent);
            }
            if (parent != null)
            {
                var textBox = (System.Windows.Controls.TextBox)parent;
                // Only a TextBox without keyboard focus is handled. Marking the event handled
                // stops further routing of this mouse-down, while clicks in an already focused box
                // behave normally.
                if (!textBox.IsKeyboardFocusWithin)
                {
                    // Wenn es nicht den Fokus hat, Fokus setzen
                    // und Event als behandelt markieren.
                    textBox.Focus();
                    e.Handled = true;
                } // If-Block Ende
            } // If Ende
        }

        //Event das beim Klick eintritt
        private static void SelectAllText(object sender, RoutedEventArgs e)
        {
            // Does nothing when the event did not start at a TextBox; otherwise selects the whole
            // text so typing replaces the old value.
            var textBox = e.OriginalSource as System.Windows.Controls.TextBox;
            if (textBox != null)
            {
                textBox.SelectAll();
            }
        }

        #endregion
    }

}
