/*
 * Commits a typed anchor position from the coordinate grid on Return or Tab, and in the slot-hole
 * editor sets which slot-hole buttons apply. The key handler takes X and Y either from the entry's
 * Coordinates object or from the XCoordinatesTextBox and YCoordinatesTextBox strings. It converts
 * the model point (Y up) to the anchor's canvas top-left (Y down), grows the stored border
 * differences when the anchor nears an edge, moves the shape and writes the entry back. It then
 * rebuilds any round hole at the same truncated Y as a vertical slot into a vertical slot, adds a
 * hole to aktiveAnkerGruppe and repaints dimension chains and concrete. Coordinatelist,
 * SelectedAnkerGruppe.Loecher, textBoxes and DuebelListe2D are indexed in parallel, so their
 * orders must match.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Shapes;
using System.Windows.Media;
using AnchorDesign.View.ViewModels;
using AnchorDesign.Backend;
using System.Text.RegularExpressions;
namespace AnchorDesign.View.Views
{
    /// <summary>
    /// Interaction logic for DuebelEditor.xaml
    /// </summary>
    public partial class DuebelEditor : Window
    {
        /// <summary>
        /// Eingangsereignis der Koordinateneingabe der y-Achse.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">Eventargument der Taste, einzugeben.</param>
        private void YCoordinateTextBox_KeyDown(object sender, KeyEventArgs e)
        {

            #region Input

            // Width (b) and height (h) of the edited hole, used to shift the centre to the
            // top-left corner; both stay 0 if no Coordinatelist entry has TextBoxId.
            double LastSelectedTexBoxLangLochergebnisb = 0;
            double LastSelectedTexBoxLangLochergebnish = 0;

            // Only Return and Tab commit; any other key leaves everything unchanged.
            if (e.Key == Key.Return || e.Key == Key.Tab)
            {
                dynamic dataContext = (e.Source as FrameworkElement).DataContext;

                // TextBoxId remembers the entry last committed. On the first commit for a
                // different entry the values come from its bound Coordinates object; on a repeat
                // commit for the same entry they come from the XCoordinatesTextBox and
                // YCoordinatesTextBox strings.
                if (TextBoxId != ((Coordinates)dataContext).Id)
                {
                    TextBoxId = ((Coordinates)dataContext).Id;
                    var inputTextXY = e.OriginalSource;

                    // Round-trips through ToString and Double.Parse, both in the current culture.
                    enteredPosition_Y = Double.Parse(((Coordinates)dataContext).YCoordinate.ToString());
                    enteredPosition_X = Double.Parse(((Coordinates)dataContext).XCoordinate.ToString());
                }
                else
                {
                    TextBoxId = ((Coordinates)dataContext).Id;
                    
                    var inputTextXY = e.OriginalSource;
                    double parsedY, parsedX;
                    // If either string fails to parse, the handler ends before anything moves;
                    // because of ||, a failed Y skips parsing X.
                    if (!double.TryParse(YCoordinatesTextBox, out parsedY) || !double.TryParse(XCoordinatesTextBox, out parsedX))
                        return;
                    enteredPosition_Y = parsedY;
                    enteredPosition_X = parsedX;

                }
                double realsetankerX;
                double realsetankerY;
                #region  Langloch


                // Position a in Coordinatelist is also the index into SelectedAnkerGruppe.Loecher,
                // so both lists must be in the same order.
                for (int a = 0; a <= viewModel.Coordinatelist.Count - 1; a++)
                {

                    if (TextBoxId == viewModel.Coordinatelist[a].Id)
                    {
                      
                        // Slotted holes take their size from ApLoch, and both branches give the
                        // same b and h; round holes use DurchmesserAnker for both.
                        if (viewModel.Coordinatelist[a].rundloch == false)
                        {
                            if(MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[a].ApLoch.Breite > MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[a].ApLoch.Hoehe)
                            {
                                
                                LastSelectedTexBoxLangLochergebnisb = MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[a].ApLoch.Breite;
                                LastSelectedTexBoxLangLochergebnish = MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[a].ApLoch.Hoehe;
                            }
                            else
                            {
                                LastSelectedTexBoxLangLochergebnish = MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[a].ApLoch.Hoehe;
                                LastSelectedTexBoxLangLochergebnisb = MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[a].ApLoch.Breite;
                            }
                          
                        }
                        else
                        {
                            LastSelectedTexBoxLangLochergebnisb = DurchmesserAnker;
                            LastSelectedTexBoxLangLochergebnish = DurchmesserAnker;
                        }


                    }



                }

                // Centre to canvas top-left, with Y subtracted because the canvas grows downward.
                // Example: canvas 1000 by 1000, b 20, h 10, X 50, Y 30 gives left 500 - 10 + 50 =
                // 540 and top 500 - 5 - 30 = 465.
                scrollMousePoint.Y = (G2DCanvas.Height / 2) - ((LastSelectedTexBoxLangLochergebnish) / 2) - enteredPosition_Y;
                scrollMousePoint.X = (G2DCanvas.Width / 2) - ((LastSelectedTexBoxLangLochergebnisb) / 2) + enteredPosition_X;
                realsetankerX = scrollMousePoint.X;
                realsetankerY = scrollMousePoint.Y;
              
                System.Windows.Shapes.Shape ActivRec = new System.Windows.Shapes.Rectangle();
                ActivRec = activeRec;

                viewModel.RealAnkerSetX = realsetankerX;
                viewModel.RealAnkerSetY = realsetankerY;
                RealSetAnkerX = viewModel.RealAnkerSetX;
                RealSetAnkerY = viewModel.RealAnkerSetY;
              



                // Each edge keeps a margin of 100. A shortfall sets that side's mustChangeSize
                // flag and its difference, and the *2 fields keep the largest shortfall so far
                // because they are not reset here. Example: SmallestX 0, RWidht 600, left 540: 640
                // > 600 gives DifferenzRechts 40.
                if (RealSetAnkerX + (100) > SmallestX + RWidht)
                {
                    mustChangeSizeRight = true;
                    DifferenzRechts = ((RealSetAnkerX + (100)) - (SmallestX + (RWidht)));
                    if(DifferenzRechts >= DifferenzRechts2)
                    {
                        DifferenzRechts2 = DifferenzRechts;
                    }
                  
                }

                // Example: SmallestX 0 and left 40 give DifferenzLinks 0 - 40 + 100 = 60.
                if (RealSetAnkerX < SmallestX + (100))
                {
                    mustChangeSizeLeft = true;
                    DifferenzLinks = (SmallestX - RealSetAnkerX) + (100);
                    if(DifferenzLinks >= DifferenzLinks2)
                    {
                        DifferenzLinks2 = DifferenzLinks;
                    }

                }

                if (RealSetAnkerY < SmallestY + (100))
                {
                    mustChangeSizeTop = true;
                    DifferenzOben = ((SmallestY + (100)) - RealSetAnkerY);
                    if (DifferenzOben >= DifferenzOben2)
                    {
                        DifferenzOben2 = DifferenzOben;
                    }

                }

                // Bottom differences are stored as negatives, and DifferenzUnten2 keeps the
                // smallest. The entry test makes DifferenzUnten greater than -100, so it becomes
                // -(distance past the edge + 100). Example: SmallestY 0, Rheight 500, top 450: -50
                // stays -50; top 550: 50 becomes -150.
                if (RealSetAnkerY > SmallestY - (100) + Rheight)
                {
                    mustChangeSizeBottom = true;
                    DifferenzUnten = (RealSetAnkerY - (SmallestY + Rheight));
                    if (DifferenzUnten > -100)
                    {
                        DifferenzUnten = ((DifferenzUnten + (100)) * -1);

                    }
                    if (DifferenzUnten <= DifferenzUnten2)
                    {
                        DifferenzUnten2 = DifferenzUnten;
                    }
                }
                // The view model receives the running extremes, not this call's values.
                viewModel.DifferenzLinks = DifferenzLinks2;
                viewModel.DifferenzRechts = DifferenzRechts2;
                viewModel.DifferenzOben = DifferenzOben2;
                viewModel.DifferenzUnten = DifferenzUnten2;


                //Eventhandler für die Koordinaten, ermöglicht es, dass das Ereigniss der Textboxen und der der Anker nach der Änderung von viewModel.YCoordinate und viewModel.XCoordinate zeitgleich eintreten.
                viewModel.Coordinatelist.ListChanged -= OnBindingListChanged;
                // Removing before adding keeps a single subscription however often this handler
                // runs.
                viewModel.Coordinatelist.ListChanged += OnBindingListChanged;

                (sender as FrameworkElement).MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                // Capture is taken here and released in the loop below when the matching entry is
                // found, which also ends any drag.
                activeRec.CaptureMouse();
                activeRec.Uid = ClickedClassID.ToString();
               



                // The canvas top-left is kept here for the new Loch added after the slot check.
                leftxProp = realsetankerX;
                TopyProp = realsetankerY;
                // Convert.ToInt32 throws a FormatException if ClickedClassID is not numeric, and
                // the same holds for activeRec.Uid a few lines below.
                int ProUIdint = Convert.ToInt32(ClickedClassID.ToString());



                  viewModel.YCoordinate = enteredPosition_Y;
                  viewModel.XCoordinate = enteredPosition_X;
                  UidToInt = Convert.ToInt32(activeRec.Uid);
                

                // Writes the committed values to the matching entry and moves its shape.
                // DuebelListe2D is indexed by TextBoxId itself, so each shape's position in that
                // list must equal its entry's id.
                for (int i = 0; i <= viewModel.Coordinatelist.Count - 1; i++)
                {
                    var StandardAnkerUid = StandardAnker.Uid;

                    if (TextBoxId == viewModel.Coordinatelist[i].Id)
                    {
                        viewModel.Coordinatelist[i].XCoordinate = viewModel.XCoordinate;
                        viewModel.Coordinatelist[i].YCoordinate = viewModel.YCoordinate;

                        var list = DuebelListe2D;
                        list[TextBoxId].SetValue(Canvas.LeftProperty, realsetankerX);
                        list[TextBoxId].SetValue(Canvas.TopProperty, realsetankerY);


                        _isRectDragInProg = false;
                        activeRec.ReleaseMouseCapture();

                        break;
                    }
                }
                #endregion

                #region DurchgeheCoordinateList

                // Pairs every slotted entry i with every round entry j that has a different id.
                for (int i = 0; i < viewModel.Coordinatelist.Count; i++)
                {

                    for (int j = 0; j < viewModel.Coordinatelist.Count; j++)
                    {

                        if(viewModel.Coordinatelist[i].id != viewModel.Coordinatelist[j].id
                            && viewModel.Coordinatelist[i].rundloch == false && viewModel.Coordinatelist[j].rundloch == true)
                        {

                            // Y values are compared after TruncateFunction, which cuts them to one
                            // decimal without rounding, so 12,34 and 12,39 both give 12,3 and
                            // match. The cut only happens when the current culture writes a comma
                            // decimal separator.
                            var Tempy = Convert.ToDouble(TruncateFunction(viewModel.Coordinatelist[i].yCoordinate.ToString()));
                         
                            if (Convert.ToDouble( TruncateFunction(viewModel.Coordinatelist[j].yCoordinate.ToString())) == Tempy)
                            {
                                // Only a vertical slot i converts j. Its hole becomes non-round,
                                // with Hohefromapploch (DurchmesserRundloch) as width and
                                // Breitefromapploch (LaengeLangloch) as height.
                                if (viewModel.Coordinatelist[i].vertikal == true)
                                {
                                    double Breitefromapploch = MainWindow.mainViewModel.LaengeLangloch;
                                    double Hohefromapploch = MainWindow.mainViewModel.DurchmesserRundloch;
                                    double xTemppunkt = 0;
                                    double yTempPunkt = 0;
                                    int IdPunkt = 0;
                                    MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[j].ApLoch.Rund = false;
                                    MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[j].ApLoch.Breite = Hohefromapploch;
                                    MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[j].ApLoch.Hoehe = Breitefromapploch;
                                    viewModel.Coordinatelist[j].rundloch = false;
                                    Collection<UIElement> HeapToRemove = new Collection<UIElement>();
                                    // Removes j's ellipse from the axes layer, matching only
                                    // children whose Uid starts with digits and equals j's id.
                                    // Matches are collected first and removed afterwards, so
                                    // Children is not changed while it is being enumerated.
                                    foreach (UIElement item in Koordinatenachsen.Children)
                                    {
                                        //The filter element is to remove any element except those with fields of numbers... This represents the Ellipses
                                        if (Regex.IsMatch(item.Uid, @"^\d+")
                                            && item.Uid == viewModel.Coordinatelist[j].id.ToString())

                                        {
                                            HeapToRemove.Add(item);
                                        }
                                    }
                                    foreach (UIElement item in HeapToRemove)
                                    {
                                        Koordinatenachsen.Children.Remove(item);
                                    }

                                    xTemppunkt = viewModel.Coordinatelist[j].xCoordinate;
                                    yTempPunkt = viewModel.Coordinatelist[j].yCoordinate;
                                    IdPunkt = viewModel.Coordinatelist[j].id;

                                    // Remove followed by Insert at j keeps Count and every index
                                    // unchanged, so the surrounding loops and the parallel lists
                                    // stay aligned.
                                    viewModel.Coordinatelist.Remove(viewModel.Coordinatelist[j]);


                                    // The rectangle is Hohefromapploch wide and Breitefromapploch
                                    // tall, with corners rounded by half the shorter side so the
                                    // ends form semicircles; equal sides leave radius 0. Example:
                                    // 14 by 40 gives radius 7.
                                    var rec = new System.Windows.Shapes.Rectangle();
                                    rec.Stroke = System.Windows.Media.Brushes.White;
                                    rec.StrokeThickness = 0.8;
                                    rec.Fill = System.Windows.Media.Brushes.RoyalBlue;
                                    rec.Height = Breitefromapploch;
                                    rec.Width = Hohefromapploch;
                                    rec.Width = Hohefromapploch;
                                    rec.Height = Breitefromapploch;
                                    double ArcRadius = 0;

                                    if (Hohefromapploch < Breitefromapploch)
                                        ArcRadius = Hohefromapploch / 2;

                                    if (Hohefromapploch > Breitefromapploch)
                                        ArcRadius = Breitefromapploch / 2;

                                    rec.RadiusX = ArcRadius;
                                    rec.RadiusY = ArcRadius;
                                    lochPunkte.Add(new System.Windows.Point(xTemppunkt, yTempPunkt));

                                    AnchorCounter = aktiveAnkerGruppe.Loecher.Count;
                                    // A new Coordinates with the same x, y and id takes j's place
                                    // and is flagged vertical; ResetItem raises ListChanged for
                                    // that position.
                                    viewModel.Coordinatelist.Insert(j, new Coordinates(xTemppunkt, yTempPunkt, IdPunkt));
                                    viewModel.Coordinatelist.ResetItem(j);
                                    viewModel.Coordinatelist[j].vertikal = true;
                                    viewModel.Coordinatelist.ListChanged -= OnBindingListChanged;
                                    viewModel.Coordinatelist.ListChanged += OnBindingListChanged;


                                    uniqueI++;


                                    //Offset ist die Distanz von der Mitte zum gegbenen Punkt, da nur positive Zahlen in X sonst kann der Anker links aus dem 2D verrutschen
                                    var offsetLochX = G2DCanvas.Width / 2 - ((Hohefromapploch) / 2) + (xTemppunkt);
                                    // Same centre-to-top-left conversion as above, with Y negated
                                    // for the downward canvas. Example: canvas 1000, width 14,
                                    // height 40, point (50, 30): left 500 - 7 + 50 = 543, top 500
                                    // - 20 - 30 = 450.
                                    var offsetLochY = G2DCanvas.Height / 2 - ((Breitefromapploch) / 2) + (yTempPunkt * -1);

                                    Canvas.SetLeft(rec, offsetLochX);
                                    Canvas.SetTop(rec, offsetLochY);

                                    // Labels show id + 1, so id 0 reads as 1.
                                    rec.ToolTip = (IdPunkt + 1).ToString();
                                    viewModel.TextDuebelID = (IdPunkt + 1).ToString();

                                    rec.Uid = IdPunkt.ToString();
                                    activeTextBlock = new TextBlock();
                                    activeTextBlock.Text = (IdPunkt +1).ToString();
                                    // The text block at j is replaced in place, so textBoxes stays
                                    // parallel to Coordinatelist.
                                    textBoxes.RemoveAt(j);
                                    activeTextBlock.Uid = rec.Uid.ToString();
                                    textBoxes.Insert(j ,activeTextBlock);
                                    //Setze die zurückgefärbten Farben wieder zu ihren ursprünglichen Farben der nicht ausgewählten Anker

                                    textBoxes[j].Background = System.Windows.Media.Brushes.RoyalBlue;
                                    textBoxes[j].Foreground = System.Windows.Media.Brushes.White;

                                    // Tall shapes get wider side padding, and wide shapes get more
                                    // padding at top and bottom.
                                    if(Hohefromapploch < Breitefromapploch)
                                        activeTextBlock.Padding = new System.Windows.Thickness(4, 1, 4, 1);
                                    else
                                        activeTextBlock.Padding = new System.Windows.Thickness(1.5, 4, 1.5, 4);

                                    activeTextBlock.FontSize = 6;
                                    activeTextBlock.FontFamily = new System.Windows.Media.FontFamily("Arial");
                                    // The label is painted into the rectangle through a
                                    // BitmapCacheBrush that targets the text block, replacing the
                                    // RoyalBlue fill. RenderAtScale 100 rasterises the label at
                                    // 100 times its size, so it stays sharp when zoomed.
                                    var BrushBitmapCache = new System.Windows.Media.BitmapCacheBrush();
                                    BrushBitmapCache.BitmapCache = new System.Windows.Media.BitmapCache();
                                    BrushBitmapCache.BitmapCache.RenderAtScale = 100;
                                    BrushBitmapCache.Target = activeTextBlock;
                                    BrushBitmapCache.BitmapCache.SnapsToDevicePixels = true;
                                    rec.Fill = BrushBitmapCache;

                                    // The new rectangle is inserted at child index j and replaces
                                    // DuebelListe2D[j]. It then gets the editor's anchor mouse
                                    // handlers so it can be selected and dragged.
                                    Koordinatenachsen.Children.Insert(j, rec);


                                    DuebelListe2D[j] = rec;

                                    rec.MouseRightButtonDown += EditorDuebel_MouseRightButtonDown;
                                    rec.MouseLeftButtonDown += EditorDuebel_MouseLeftButtonDown;
                                    rec.MouseLeftButtonUp += EditorDuebel_MouseLeftButtoUp;
                                    rec.MouseMove += EditorDuebel_Mouse_Move;

                                }
                            }
                        }

                    }
                }

                #endregion
            

                // The new Loch is placed at this commit's canvas top-left with Y negated for the
                // model's upward axis. After that, aktiveAnkerGruppe.Loecher is set to the
                // selected group's list.
                aktiveAnkerGruppe.Loecher.Add(new Loch(new LochDim(1, 1, true),new LochDim(1, 1, true),null, leftxProp,(-1)*TopyProp,0,0));
                aktiveAnkerGruppe.Loecher = MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher;
                // Dimension chains are rebuilt first, then the concrete body and edges are
                // repainted.
                StandardMassketten();
                drawBeton(ref BetonPolygon, ref G2DCanvas, Colors.LightGray, 0.6, Colors.Gray);
                drawBetonRaender(ref BetonRaender, ref G2DCanvas, Colors.LightGray, 0.6, Colors.LightGray);
                LostFocusXY = false;

            }


            #endregion
        }


        private void YCoordinateText_MouseDown(object sender, MouseButtonEventArgs e)
        {
           
        }



        #region START New Create Langloch
        #region LangToggle
        /// <summary>
        /// If the marking toggle is on, the hole-shape toggle is switched back off. Otherwise the
        /// handler sets the slot-button visibility flags from the selected group's holes and,
        /// unless MarkiereAN is set, deselects the anchor and rebuilds the default dimension
        /// chains.
        /// </summary>
        private void LangLochAn(object sender, RoutedEventArgs e)
        {
            if (TogglebuttonMarkieren.IsChecked == true)
            {
                TogglebuttonLochform.IsChecked = false;
            }
            else
            {
                LanglochEditor = true;
                bool checkhasrund = false;
                bool checkloch = false;

                #region StartLangLoch

                foreach (var item in MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher)

                {
                    // The inner scan over all holes gives the same two flags for every item:
                    // checkloch if any hole is not round, checkhasrund if any hole is round. Flags
                    // are only ever set to true here.
                    for (int icoordinate = 0; icoordinate < MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher.Count; icoordinate++)
                    {

                        if (MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[icoordinate].ApLoch.Rund == false)
                        {
                            checkloch = true;
                        }

                        if (MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[icoordinate].ApLoch.Rund == true)
                        {
                            checkhasrund = true;
                        }

                    }
                    // When any slot exists, each wider item enables the horizontal and
                    // back-to-round buttons, each taller item enables the vertical and
                    // back-to-round buttons, and a square item enables nothing. When no slot
                    // exists, both slot buttons are enabled.
                    if (checkloch == true)
                    {
                        if (item.ApLoch.Breite > item.ApLoch.Hoehe)
                        {
                            BTNLanglochHorizontalVisiblity = true;
                            BTNLanglochZuRundlochVisiblity = true;
                        }
                        if (item.ApLoch.Breite < item.ApLoch.Hoehe)
                        {
                            BTNLanglochVertikalVisiblity = true;
                            BTNLanglochZuRundlochVisiblity = true;
                        }
                    }
                    else if(checkloch == false || checkhasrund == true)
                    {
                        BTNLanglochVertikalVisiblity = true;
                        BTNLanglochHorizontalVisiblity = true;
                    }
                }
                #endregion
                // Deselection recolours the first Coordinatelist.Count text blocks to blue on
                // white, so textBoxes needs at least that many entries.
                if (MarkiereAN == false)
                {
                    AusgewaehlterAnker = null;

                    for (int i = 0; i <= viewModel.Coordinatelist.Count - 1; i++)
                    {
                        textBoxes[i].Background = System.Windows.Media.Brushes.RoyalBlue;
                        textBoxes[i].Foreground = System.Windows.Media.Brushes.White;

                    }
                    DefaulMasketten = true;
                    StandardMassketten();
                }
            }
        }

        /// <summary>
        /// Turning the editor off hides the two slot buttons directly through Visibility rather
        /// than through the flags, then deselects the same way as LangLochAn.
        /// </summary>
        private void LangLochAus(object sender, RoutedEventArgs e)
        {
            LanglochEditor = false;
            BTNLanglochVertikal.Visibility = Visibility.Hidden;
            BTNLanglochHorizontal.Visibility = Visibility.Hidden;




            if (MarkiereAN == false)
            {
                AusgewaehlterAnker = null;

                for (int i = 0; i <= viewModel.Coordinatelist.Count - 1; i++)
                {
                    textBoxes[i].Background = System.Windows.Media.Brushes.RoyalBlue;
                    textBoxes[i].Foreground = System.Windows.Media.Brushes.White;

                }
                DefaulMasketten = true;
                StandardMassketten();
            }
        }
        

        #endregion

        /// <summary>
        /// Keeps at most one digit after the first comma: "12,345" gives "12,3" and "1,2,3" gives
        /// "1,2". Text without a comma comes back unchanged, and null or empty input gives an empty
        /// string.
        /// </summary>
        public static string TruncateFunction(string value)
        {

            if (string.IsNullOrEmpty(value))
                return "";
            string[] split = value.Split(',');
            if (split.Length > 1)
            {
                string firstValue = split[0];
                string lastValue = split[1];
                lastValue = lastValue.Length > 1 ? lastValue.Substring(0, 1) : lastValue;
                return (firstValue + "," + lastValue);
            }
            return value;
        }
        #endregion


    }
}
