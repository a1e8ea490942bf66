/*
 * Turns the hole the user last picked (ShapeInfos) into a vertical slotted hole, then does the
 * same for every round hole whose y matches it. The editor keeps three collections in step by
 * position: viewModel.Coordinatelist, DuebelListe2D and textBoxes. The shapes on the
 * Koordinatenachsen canvas are linked to them by a numeric Uid. Each converted hole is taken out
 * of these, redrawn as a rounded rectangle and put back at its old position. In between, the
 * anchor group's Loecher list and the axis spacings Achsabstaende_sx/sy are rebuilt from
 * Coordinatelist. Slot width comes from DurchmesserRundloch and slot height from LaengeLangloch of
 * the main view model.
 */
using AnchorDesign.Backend;
using AnchorDesign.View.ViewModels;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;


namespace AnchorDesign.View.Views
{
    public partial class DuebelEditor : Window
    {
        /// <summary>
        /// Runs when the vertical-slot button is clicked. activeRec must already hold the selected
        /// shape, whose Uid is read both as a list position (index) and as a hole id.
        /// </summary>
        private void  BTNLanglochVertikal_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            activeRec = ShapeInfos;
            int index;
            // Convert.ToInt32 below throws on the same Uid if it is not numeric, so index is only
            // used after the parse has succeeded.
            Int32.TryParse(activeRec.Uid, out index);
            int LochForm = 0;
            MainViewModel mainViewModel = MainWindow.mainViewModel;
 
            // Width comes from the round-hole diameter and height from the slot length, so when
            // the length is the larger value the shape is taller than it is wide.
            double Lochbreite = mainViewModel.DurchmesserRundloch;
            double Lochhoehe = mainViewModel.LaengeLangloch;
            double xx1 = 0;
            double YY1 = 0;
            int dueID = 0;
            // The old shape leaves the canvas before its replacement is added. Its label entry in
            // textBoxes is replaced further down.
            Koordinatenachsen.Children.Remove(activeRec);
            int a = Convert.ToInt32(activeRec.Uid);
            // Linear search by Id. The match's position b is also used to remove from
            // DuebelListe2D, so both lists must hold the same hole at the same position. If no Id
            // matches, xx1, YY1 and dueID stay 0.
            for (int b = 0; b <= (viewModel.Coordinatelist.Count - 1); b++)
            {
                if (a == viewModel.Coordinatelist[b].Id)
                {
                    xx1 = viewModel.Coordinatelist[b].xCoordinate;
                    YY1 = viewModel.Coordinatelist[b].yCoordinate;
                    dueID = viewModel.Coordinatelist[b].id;
                    viewModel.Coordinatelist.Remove(viewModel.Coordinatelist[b]);
                    DuebelListe2D.Remove(DuebelListe2D[b]);



                    break;
                }
            }



            Rectangle rectangle = new Rectangle();
            rectangle.Stroke = Brushes.White;
            rectangle.StrokeThickness = 0.8;
            rectangle.Fill = Brushes.RoyalBlue;
            rectangle.Height = Lochhoehe;
            rectangle.Width = Lochbreite;
            rectangle.Width = Lochbreite;
            rectangle.Height = Lochhoehe;
            // Corner radius is half the shorter side, which gives round ends: width 10 and height
            // 25 give radius 5. When both sides are equal neither test holds and the corners stay
            // square.
            double radiusx = 0;
            if (Lochbreite < Lochhoehe)
            {
                radiusx = Lochbreite / 2;
            }
            if (Lochbreite > Lochhoehe)
            {
                radiusx = Lochhoehe / 2;
            }
            rectangle.RadiusX = radiusx;
            rectangle.RadiusY = radiusx;
            // Records the hole centre in model coordinates, with y not flipped.
            lochPunkte.Add(new Point(xx1, YY1));
            AnchorCounter = aktiveAnkerGruppe.Loecher.Count;
            rectangle.Uid = dueID.ToString();
            // Clamps the target position so Insert cannot go past the end: index 7 with 5 entries
            // left inserts at 5.
            if (index > viewModel.Coordinatelist.Count)
            {
                index = viewModel.Coordinatelist.Count;
            }
            // A new Coordinates object replaces the removed one at the same position, which is why
            // its rundloch and vertikal flags are set further down.
            viewModel.Coordinatelist.Insert(index,new Coordinates(xx1, YY1, dueID));
            viewModel.Coordinatelist.ResetItem(index);
            // Removing the handler before adding it means repeated runs of this handler do not
            // stack further subscriptions.
            viewModel.Coordinatelist.ListChanged -= OnBindingListChanged;
            viewModel.Coordinatelist.ListChanged += OnBindingListChanged;
           
            uniqueI++;
            // The canvas origin is the canvas centre and model y points up, so left = W/2 −
            // width/2 + x and top = H/2 − height/2 − y. With a 1000×800 canvas and a 10×25 slot at
            // (50, 20), left is 545 and top is 367.5.
            double xx = (G2DCanvas.Width / 2) - (Lochbreite / 2) + xx1;
            double yy = (G2DCanvas.Height / 2) - (Lochhoehe / 2) + (YY1 * (-1));
            Canvas.SetLeft(rectangle, xx);
            Canvas.SetTop(rectangle, yy);
            // Ids are zero-based; the tooltip and label show id + 1.
            rectangle.ToolTip = (dueID + 1).ToString();
            viewModel.TextDuebelID = (dueID + 1).ToString();



            activeTextBlock = new TextBlock();
            activeTextBlock.Text = (dueID+1).ToString();

            // Clamps dueID so RemoveAt and Insert stay inside textBoxes. This clamped value is
            // also the DuebelListe2D position used below.
            if(dueID >=  textBoxes.Count)
            {
                dueID = textBoxes.Count - 1;
            }
            textBoxes.RemoveAt(dueID);
            activeTextBlock.Uid = rectangle.Uid.ToString();



            textBoxes.Insert(dueID, activeTextBlock);
            textBoxes[dueID].Background = System.Windows.Media.Brushes.RoyalBlue;
            textBoxes[dueID].Foreground = System.Windows.Media.Brushes.White;
            // Padding is larger at top and bottom for a tall slot and larger at the sides
            // otherwise.
            if (Lochbreite < Lochhoehe)
            {
                activeTextBlock.Padding = new Thickness(1.5, 4, 1.5, 4);

            }
            else
            {
                activeTextBlock.Padding = new Thickness(4, 1, 4, 1);
            }

            activeTextBlock.FontSize = 6;
            activeTextBlock.FontFamily = new FontFamily("Arial");


            // The label is not a canvas child. It is rendered through a BitmapCacheBrush into the
            // rectangle's fill, replacing the RoyalBlue fill set above. RenderAtScale 100 caches
            // the text at 100 times its size so it stays sharp when the canvas is scaled up.
            BitmapCacheBrush bitmapCacheBrush = new BitmapCacheBrush();
            bitmapCacheBrush.BitmapCache = new BitmapCache();
            bitmapCacheBrush.BitmapCache.RenderAtScale = 100;
            bitmapCacheBrush.Target = activeTextBlock;



            bitmapCacheBrush.BitmapCache.SnapsToDevicePixels = true;
            rectangle.Fill = bitmapCacheBrush;
            Koordinatenachsen.Children.Add(rectangle);
            DuebelListe2D.Insert(dueID, rectangle);
            // Loecher is rebuilt from scratch only when the clicked position is within its current
            // count. Loecher[index] is accessed after this block either way.
            if (index <= MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher.Count)
            { 

                MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher = new List<Loch>();
                // Distinct X values in ascending order. The query is deferred, so each Count() and
                // ElementAt() re-runs it over Coordinatelist as it is at that moment.
                var ordered2 = from x in viewModel.Coordinatelist
                               orderby x.XCoordinate
                               group x by x.XCoordinate into newGroup
                               orderby newGroup.Key
                               select newGroup.Key;
                // sx starts with 0 and then holds the gaps between neighbouring columns: X values
                // −50, 0, 50 give 0, 50, 50.
                MainWindow.mainViewModel.InputViewModel.Achsabstaende_sx = new ObservableCollection<double>();
                MainWindow.mainViewModel.InputViewModel.Achsabstaende_sx.Add(0);
                for (int i = 0; i < ordered2.Count()-1; i++)
                {
                    var newSX = ordered2.ElementAt(i + 1) - ordered2.ElementAt(i);
                    MainWindow.mainViewModel.InputViewModel.Achsabstaende_sx.Add(newSX);
                }
                // Distinct Y values in descending order, so rows run from top to bottom: Y values
                // 40, 0, −40 give sy values 0, 40, 40.
                var ordered = from y in viewModel.Coordinatelist
                              orderby y.YCoordinate
                              group y by y.YCoordinate into newGroup
                              orderby newGroup.Key descending
                              select newGroup.Key;
                MainWindow.mainViewModel.InputViewModel.Achsabstaende_sy = new ObservableCollection<double>();
                MainWindow.mainViewModel.InputViewModel.Achsabstaende_sy.Add(0);
                for (int i = 0; i < ordered.Count() - 1; i++)
                {
                    var newSY = ordered.ElementAt(i) - ordered.ElementAt(i + 1);
                    MainWindow.mainViewModel.InputViewModel.Achsabstaende_sy.Add(newSY);
                }
                

                int count = 0;
                // Builds one Loch per coordinate in list order. A hole's column and row numbers
                // are the positions of its exact X and Y in the sorted lists, falling back to 0
                // when no value matches.
                foreach (Coordinates co in viewModel.Coordinatelist)
                {
                    int countX = 0;
                    for (int i = 0; i < ordered2.Count(); i++)
                    {
                        if (ordered2.ElementAt(i).Equals(co.xCoordinate))
                        {
                            countX = i;
                            break;
                        }
                    }
                    int countY = 0;
                    for (int i = 0; i < ordered.Count(); i++)
                    {
                        if (ordered.ElementAt(i).Equals(co.yCoordinate))
                        {
                            countY = i;
                            break;
                        }
                    }
                    // Non-round holes get LochDim(1, 2.5, false) and round ones LochDim(1, 1,
                    // true), with Y passed negated.
                    if (!viewModel.Coordinatelist[count].rundloch)
                    {
                        MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher.Add(new Loch(new LochDim(1, 2.5, false), new LochDim(1, 2.5, false), null, co.xCoordinate, -1 * co.yCoordinate, countY, countX));

                    }
                    else
                    {
                        MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher.Add(new Loch(new LochDim(1, 1, true), new LochDim(1, 1, true), null, co.xCoordinate, -1 * co.yCoordinate, countY, countX));
                    }
                    count++;



                }
            }
            // Only the clicked hole gets the real slot size here. Rebuilt entries for other
            // non-round holes carry the default dimensions.
            MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[index].ApLoch.Rund = false;
            MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[index].ApLoch.Breite = Lochbreite;
            MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[index].ApLoch.Hoehe = Lochhoehe;
            viewModel.Coordinatelist[index].rundloch = false;
            viewModel.Coordinatelist[index].vertikal = true;
            // Uses the same mouse handlers as the other hole shapes, so the new rectangle reacts
            // to clicks and movement like them.
            rectangle.MouseRightButtonDown += EditorDuebel_MouseRightButtonDown;
           
            rectangle.MouseLeftButtonDown += EditorDuebel_MouseLeftButtonDown;
            rectangle.MouseLeftButtonUp += EditorDuebel_MouseLeftButtoUp;
            rectangle.MouseMove += EditorDuebel_Mouse_Move;
            LochForm++;

            // Hides the shape's context buttons once a choice has been made.
            BTNLanglochHorizontal.Visibility = Visibility.Hidden;
            BTNLanglochVertikal.Visibility = Visibility.Hidden;
            BTNLanglochZuRundloch.Visibility = Visibility.Hidden;
     
            BTNLanglochHorizontalVisiblity = false;
            int count2 = 0;
            // Second pass: every round hole whose y matches the clicked hole's y after
            // TruncateFunction becomes the same vertical slot. The comparison is on
            // TruncateFunction's output, not on the raw doubles.
            foreach (Loch lo in MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher)
            {
                double check1 = Convert.ToDouble(TruncateFunction(viewModel.Coordinatelist[count2].yCoordinate.ToString()));
                double check2 = Convert.ToDouble(TruncateFunction(YY1.ToString()));
                if (check1 == check2 && lo.ApLoch.Rund)
                {
                    MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[count2].ApLoch.Rund = false;
                    MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[count2].ApLoch.Breite = Lochbreite;
                    MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[count2].ApLoch.Hoehe = Lochhoehe;


                    // Matching canvas children are gathered first and removed afterwards, because
                    // Children cannot change while it is being enumerated. The regex test keeps
                    // Uids that do not begin with a digit away from Convert.ToInt32.
                    Collection<UIElement> removableElementList = new Collection<UIElement>();
                    foreach (UIElement elem1 in Koordinatenachsen.Children)
                    {
                        if (Regex.IsMatch(elem1.Uid, @"^\d+") && Convert.ToInt32(elem1.Uid) == viewModel.Coordinatelist[count2].id)
                        {
                            removableElementList.Add(elem1);
                        }
                    }
                    foreach (UIElement elem1 in removableElementList)
                    {

                        Koordinatenachsen.Children.Remove(elem1);
                    }
                    xx1 = viewModel.Coordinatelist[count2].xCoordinate;
                    YY1 = viewModel.Coordinatelist[count2].yCoordinate;
                    dueID = viewModel.Coordinatelist[count2].id;
                    // This is the same remove-and-reinsert at position count2 as for the clicked
                    // hole. The foreach runs over Loecher, a different list, so the enumeration is
                    // not disturbed.
                    viewModel.Coordinatelist.Remove(viewModel.Coordinatelist[count2]);
                    DuebelListe2D.Remove(DuebelListe2D[count2]);


                    Rectangle rectangle2 = new Rectangle();
                    rectangle2.Stroke = Brushes.White;
                    rectangle2.StrokeThickness = 0.8;
                    rectangle2.Fill = Brushes.RoyalBlue;
                    rectangle2.Height = Lochhoehe;
                    rectangle2.Width = Lochbreite;
                    rectangle2.Width = Lochbreite;
                    rectangle2.Height = Lochhoehe;
                    double radiusx2 = 0;
                    if (Lochbreite < Lochhoehe)
                    {
                        radiusx2= Lochbreite / 2;
                    }
                    if (Lochbreite > Lochhoehe)
                    {
                        radiusx2 = Lochhoehe / 2;
                    }
                    rectangle2.RadiusX = radiusx2;
                    rectangle2.RadiusY = radiusx2;
                    lochPunkte.Add(new Point(xx1, YY1));
                    AnchorCounter = aktiveAnkerGruppe.Loecher.Count;
                    rectangle2.Uid = dueID.ToString();
                    viewModel.Coordinatelist.Insert(count2,new Coordinates(xx1, YY1, dueID));
                    viewModel.Coordinatelist[count2].rundloch = false;
                    viewModel.Coordinatelist[count2].vertikal = true;
                    viewModel.Coordinatelist.ResetItem(count2);
                    viewModel.Coordinatelist.ListChanged -= OnBindingListChanged;
                    viewModel.Coordinatelist.ListChanged += OnBindingListChanged;

                    uniqueI++;
                    double xx2 = (G2DCanvas.Width / 2) - (Lochbreite / 2) + xx1;
                    double yy2 = (G2DCanvas.Height / 2) - (Lochhoehe / 2) + (YY1 * (-1));
                    Canvas.SetLeft(rectangle2, xx2);
                    Canvas.SetTop(rectangle2, yy2);
                    rectangle2.ToolTip = (dueID + 1).ToString();
                    viewModel.TextDuebelID = (dueID + 1).ToString();
                    rectangle2.Uid = dueID.ToString();


                    activeTextBlock = new TextBlock();
                    activeTextBlock.Text = (dueID + 1).ToString();



                    textBoxes.RemoveAt(count2);
                    activeTextBlock.Uid = rectangle2.Uid.ToString();



                    textBoxes.Insert(count2, activeTextBlock);
                    textBoxes[count2].Background = System.Windows.Media.Brushes.RoyalBlue;
                    textBoxes[count2].Foreground = System.Windows.Media.Brushes.White;
                    if (Lochbreite < Lochhoehe)
                    {
                        activeTextBlock.Padding = new Thickness(1.5, 4, 1.5, 4);

                    }
                    else
                    {
                        activeTextBlock.Padding = new Thickness(4, 1, 4, 1);
                    }

                    activeTextBlock.FontSize = 6;
                    activeTextBlock.FontFamily = new FontFamily("Arial");


                    bitmapCacheBrush = new BitmapCacheBrush();
                    bitmapCacheBrush.BitmapCache = new BitmapCache();
                    bitmapCacheBrush.BitmapCache.RenderAtScale = 100;
                    bitmapCacheBrush.Target = activeTextBlock;



                    bitmapCacheBrush.BitmapCache.SnapsToDevicePixels = true;
                    rectangle2.Fill = bitmapCacheBrush;

                    // Inserted into the canvas children at count2 rather than appended, while
                    // DuebelListe2D receives the shape at dueID.
                    Koordinatenachsen.Children.Insert(count2, rectangle2);
                    DuebelListe2D.Insert(dueID, rectangle2);


                    rectangle2.MouseRightButtonDown += EditorDuebel_MouseRightButtonDown;

                    rectangle2.MouseLeftButtonDown += EditorDuebel_MouseLeftButtonDown;
                    rectangle2.MouseLeftButtonUp += EditorDuebel_MouseLeftButtoUp;
                    rectangle2.MouseMove += EditorDuebel_Mouse_Move;
                }
                count2++;
            }
            // Both anchor-group references end up pointing to the same Loecher list.
            aktiveAnkerGruppe.Loecher = MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher;
        }
    }
}
