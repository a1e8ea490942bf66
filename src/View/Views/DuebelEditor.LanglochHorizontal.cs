/*
 * Converts the hole shape recorded in ShapeInfos into a horizontal slot and turns every round hole
 * in the same X column into a slot as well. The shape's coordinate entry, canvas shape, label and
 * DuebelListe2D slot are each removed and rebuilt as a rounded rectangle, using the slot length
 * and the round-hole diameter from the main view model. If the selected anchor group has too few
 * holes, its hole list and axis spacings are rebuilt from the coordinate list. A second pass over
 * that hole list rebuilds each round hole whose truncated X matches the converted hole. At the
 * end, the active group and the selected group hold the same hole list object.
 */
using AnchorDesign.Backend;
using AnchorDesign.View.ViewModels;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Media;
using System.Net.Http.Headers;
using System.Runtime.CompilerServices;
using System.Security.Policy;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Forms;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using System.Windows.Shapes;
using Brushes = System.Windows.Media.Brushes;
using Point = System.Windows.Point;
using Rectangle = System.Windows.Shapes.Rectangle;
using Size = System.Windows.Size;

namespace AnchorDesign.View.Views
{
    /// <summary>
    /// Interaktionslogik für DuebelEditor.xaml
    /// </summary>
    public partial class DuebelEditor : Window
    {
        // getesteter Rotationspunkt für Langlöcher 
        private void BTNLanglochHorizontal_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Everything below acts on this shape, so the shape recorded in ShapeInfos is the one
            // converted.
            activeRec = ShapeInfos;
           
            int index;
            // TryParse leaves index at 0 when the Uid is not a number. Index is the position where
            // the new coordinate entry is inserted and the Loch that receives the slot size.
            int.TryParse(activeRec.Uid, out index);
            int t = 0;

            var currentViewModel = MainWindow.mainViewModel;

            //quadratloch
            double a = currentViewModel.LaengeLangloch;
            //rundloch
            double d = currentViewModel.DurchmesserRundloch;

            // These hold the removed entry's values so the slot is rebuilt at the same place with
            // the same id. When no entry matches they stay 0, which puts the slot at the canvas
            // centre with id 0.
            double oldX = 0;
            double oldY = 0;
            int oldId = 0;

            // The old shape leaves the canvas before the slot is added, so the two never overlap.
            Koordinatenachsen.Children.Remove(activeRec);
            int rechteckId = Convert.ToInt32(activeRec.Uid);

            // Only the first entry whose Id equals the shape's Uid is taken. DuebelListe2D is
            // trimmed at the same position, which assumes it runs parallel to Coordinatelist.
            for (int i = 0; i <= viewModel.Coordinatelist.Count - 1; i++)
            {
                if (rechteckId == viewModel.Coordinatelist[i].Id)
                {
                    oldX = viewModel.Coordinatelist[i].xCoordinate;
                    oldY = viewModel.Coordinatelist[i].yCoordinate;
                    oldId = viewModel.Coordinatelist[i].id;
                    viewModel.Coordinatelist.Remove(viewModel.Coordinatelist[i]);
                    DuebelListe2D.Remove(DuebelListe2D[i]);
                    break;
                }

            }

            // Width is the slot length a and height is the diameter d, so a longer than d lies
            // horizontally.
            Rectangle rechteck = new Rectangle();

            rechteck.Stroke = Brushes.White;
            rechteck.StrokeThickness = .8;
            rechteck.Fill = Brushes.RoyalBlue;
            rechteck.Height = d;
            rechteck.Width = a;
            rechteck.Width = a;
            rechteck.Height = d;

            // The radius is half the shorter side, which gives round ends: a 30 and d 12 give 6.
            // Equal sides leave 0 and a sharp square.
            double borderRadius = 0;
            if (d < a)
            {
                borderRadius = d / 2;
            }
            else if (d > a)
            {
                borderRadius = a / 2;
            }
            rechteck.RadiusX = borderRadius;
            rechteck.RadiusY = borderRadius;

            lochPunkte.Add(new Point(oldX, oldY));
            AnchorCounter = aktiveAnkerGruppe.Loecher.Count;

            // Clamped so Insert never gets a position past the end. Index 5 with 3 entries becomes
            // 3, which appends.
            if (index > viewModel.Coordinatelist.Count)
                index = viewModel.Coordinatelist.Count;

            // The new entry carries no round or horizontal flag yet. Both are set further down,
            // after the Loch has been updated.
            viewModel.Coordinatelist.Insert(index, new Coordinates(oldX, oldY, oldId));
            // ResetItem raises an item-changed ListChanged event for this position, so bound
            // controls re-read the entry.
            viewModel.Coordinatelist.ResetItem(index);
            viewModel.Coordinatelist.ListChanged -= OnBindingListChanged;
            viewModel.Coordinatelist.ListChanged += OnBindingListChanged;
            uniqueI++;
            // Coordinates store upward Y, so Y is negated back for the canvas. With canvas 400, a
            // 30, d 12, oldX 50 and oldY 20, left is 200 - 15 + 50 = 235 and top is 200 - 6 - 20 =
            // 174.
            double leftPosition = G2DCanvas.Width / 2 - a / 2 + oldX;
            double topPosition = G2DCanvas.Height / 2 - d / 2 + (oldY * -1);
            Canvas.SetLeft(rechteck, leftPosition);
            Canvas.SetTop(rechteck, topPosition);
            // Tooltip and label show the one-based number, id 0 giving 1.
            rechteck.ToolTip = (oldId + 1).ToString();
            viewModel.TextDuebelID = (oldId + 1).ToString();
            rechteck.Uid = oldId.ToString();
            activeTextBlock = new TextBlock();
            activeTextBlock.Text = (oldId + 1).ToString();

            // Clamped to the last index so RemoveAt and Insert replace the label at that position
            // instead of going past the end.
            if (oldId >= textBoxes.Count)
            {
                oldId = textBoxes.Count - 1;
            }
            textBoxes.RemoveAt(oldId);
            activeTextBlock.Uid = rechteck.Uid.ToString();
            textBoxes.Insert(oldId, activeTextBlock);
            textBoxes[oldId].Background = Brushes.RoyalBlue;
            textBoxes[oldId].Foreground = Brushes.White;

            if (d < a)
            {
                activeTextBlock.Padding = new Thickness(4, 1, 4, 1);
            }
            else
            {
                activeTextBlock.Padding = new Thickness(1.5, 4, 1.5, 4);
            }
            activeTextBlock.FontSize = 6;
            activeTextBlock.FontFamily = new System.Windows.Media.FontFamily("Arial");

            // The label is painted into the slot through a bitmap cache at scale 100, which keeps
            // the 6-point text sharp when stretched.
            System.Windows.Media.BitmapCacheBrush brush3 = new System.Windows.Media.BitmapCacheBrush();
            brush3.BitmapCache = new System.Windows.Media.BitmapCache();
            brush3.BitmapCache.RenderAtScale = 100;
            brush3.Target = activeTextBlock;
            brush3.BitmapCache.SnapsToDevicePixels = true;

            rechteck.Fill = brush3;

            Koordinatenachsen.Children.Add(rechteck);
            // Inserted at the label's position, which may differ from index when oldId was
            // clamped.
            DuebelListe2D.Insert(oldId, rechteck);

            // When the selected group has no Loch at index, its hole list is replaced by one built
            // from every coordinate entry, and the axis spacings are recomputed.
            if (index >= MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher.Count)
            {
                MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher = new List<Loch>();

                // These are distinct X columns in ascending order. Spacings start with 0 and then
                // add neighbour differences: X 0, 0, 100, 250 give keys 0, 100, 250 and spacings
                // 0, 100, 150.
                var xGrouped = viewModel.Coordinatelist.OrderBy(x => x.XCoordinate).OrderBy(x => x.XCoordinate).GroupBy(newGroup => newGroup.XCoordinate).OrderBy(newGroup => newGroup.Key);
                MainWindow.mainViewModel.InputViewModel.Achsabstaende_sx = new ObservableCollection<double> { 0 };

                for (var i = 0; i < xGrouped.Count() - 1; i++)
                {
                    var achse = xGrouped.ElementAt(i + 1).Key - xGrouped.ElementAt(i).Key;
                    MainWindow.mainViewModel.InputViewModel.Achsabstaende_sx.Add(achse);
                }

                // Rows are sorted descending, so each key minus the next is positive: Y 50, 0, -40
                // give spacings 0, 50, 40.
                var yGrouped = viewModel.Coordinatelist.OrderBy(y => y.YCoordinate).OrderBy(y => y.YCoordinate).GroupBy(newGroup => newGroup.YCoordinate).OrderByDescending(newGroup => newGroup.Key);
                MainWindow.mainViewModel.InputViewModel.Achsabstaende_sy = new ObservableCollection<double> { 0 };

                // Take(1) runs the row loop once when there is at least one column, and not at all
                // for an empty list.
                foreach (var xElement in xGrouped.Take(1))
                {
                    for (var i = 0; i < yGrouped.Count() - 1; i++)
                    {
                        var achse = yGrouped.ElementAt(i).Key - yGrouped.ElementAt(i + 1).Key;
                        MainWindow.mainViewModel.InputViewModel.Achsabstaende_sy.Add(achse);
                    }
                }

                // schleifennummer follows the foreach position, so the round flag is read from the
                // same entry being converted.
                var schleifennummer = 0;
                foreach (var element in viewModel.Coordinatelist)
                {
                    // ix and iy are the entry's column and row positions, and stay 0 when no group
                    // key matches.
                    var ix = 0;
                    for (var i = 0; i < xGrouped.Count(); i++)
                    {
                        if (xGrouped.ElementAt(i).Key.Equals(element.xCoordinate))
                        {
                            ix = i;
                            break;
                        }
                    }

                    var iy = 0;
                    for (var i = 0; i < yGrouped.Count(); i++)
                    {
                        if (yGrouped.ElementAt(i).Key.Equals(element.yCoordinate))
                        {
                            iy = i;
                            break;
                        }
                    }

                    // Slots get LochDim(1, 2.5, false) and round holes get LochDim(1, 1, true). Y
                    // is negated back to the direction of the hole data.
                    if (!viewModel.Coordinatelist[schleifennummer].rundloch)
                        MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher.Add(
                            new Loch(new LochDim(1, 2.5, false), new LochDim(1, 2.5, false), null, element.xCoordinate, -1 * element.yCoordinate, iy, ix));
                    else
                        MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher.Add(
                            new Loch(new LochDim(1, 1, true), new LochDim(1, 1, true), null, element.xCoordinate, -1 * element.yCoordinate, iy, ix));

                    schleifennummer++;
                }
            }

            // After a rebuild this position exists, because index was clamped before the insert
            // grew the coordinate list.
            MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[index].ApLoch.Rund = false;
            MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[index].ApLoch.Breite = a;
            MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[index].ApLoch.Hoehe = d;

            viewModel.Coordinatelist[index].rundloch = false;
            viewModel.Coordinatelist[index].horizontal = true;

            // The slot gets the same drag handlers as the other shapes, without the MouseEnter
            // handler.
            rechteck.MouseRightButtonDown += EditorDuebel_MouseRightButtonDown;
            rechteck.MouseLeftButtonDown += EditorDuebel_MouseLeftButtonDown;
            rechteck.MouseLeftButtonUp += EditorDuebel_MouseLeftButtoUp;
            rechteck.MouseMove += EditorDuebel_Mouse_Move;
            t++;

            // The conversion buttons are hidden once a conversion is done.
            BTNLanglochHorizontal.Visibility = Visibility.Hidden;
            BTNLanglochVertikal.Visibility = Visibility.Hidden;
            BTNLanglochZuRundloch.Visibility = Visibility.Hidden;
            BTNLanglochVertikalVisiblity = false;

            int g = 0;


            // prüft ob schon rechtecke einmal vorhanden gewesen waren anhand des Loch Objekt der SelectedAnkergruppe !

            if ((MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher.Count()) != (viewModel.Coordinatelist.Count()))
            {
                // This runs only when the counts differ. The four-argument Loch takes Y as stored,
                // unlike the rebuild above, which negates it.
                MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher.Clear();
                foreach (var element in viewModel.Coordinatelist)
                {
                    MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher.Add(new Loch(element.xCoordinate, element.yCoordinate, 0, 0));
                }
            }


            // Any round hole whose truncated X equals the converted hole's X is also turned into a
            // slot, so a whole column converts. g indexes both the hole list and the coordinate
            // list.
            foreach (var loeLoch in MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher)
            {
                if (g <= (viewModel.Coordinatelist.Count()) - 1)
                {
                    var x1 = Convert.ToDouble(TruncateFunction(viewModel.Coordinatelist[g].xCoordinate.ToString()));
                    var x2 = Convert.ToDouble(TruncateFunction(oldX.ToString()));

                    if (x1 == x2)
                    {
                        if (loeLoch.ApLoch.Rund == true)
                        {
                            MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[g].ApLoch.Rund = false;
                            MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[g].ApLoch.Breite = a;
                            MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[g].ApLoch.Hoehe = d;

                            viewModel.Coordinatelist.ResetItem(g);

                            // Matches are collected first, because removing from Children while
                            // enumerating it throws.
                            Collection<UIElement> removableElementList = new Collection<UIElement>();
                            foreach (var zahl in Koordinatenachsen.Children)
                            {
                                // Only children whose Uid begins with digits are parsed. Among
                                // those, the ones with this entry's id are removed, which takes
                                // out the old round shape.
                                if (Regex.IsMatch(((UIElement)zahl).Uid, @"^\d+") && Convert.ToInt32(((UIElement)zahl).Uid) == viewModel.Coordinatelist[g].id)
                                {
                                    removableElementList.Add((UIElement)zahl);

                                }
                            }
                            if (removableElementList.Count > 0)
                            {
                                foreach (var removableElement in removableElementList)
                                {
                                    Koordinatenachsen.Children.Remove(removableElement);
                                }
                            }

                            // von oben 

                            oldX = viewModel.Coordinatelist[g].xCoordinate;
                            // oldX, oldY and oldId now describe entry g. Its truncated X already
                            // matched, so later comparisons stay on the same column.
                            oldY = viewModel.Coordinatelist[g].yCoordinate;
                            oldId = viewModel.Coordinatelist[g].id;
                            viewModel.Coordinatelist.Remove(viewModel.Coordinatelist[g]);
                            DuebelListe2D.Remove(DuebelListe2D[g]);

                            // wie oben 

                            rechteck = new Rectangle();

                            rechteck.Stroke = Brushes.White;
                            rechteck.StrokeThickness = .8;
                            rechteck.Fill = Brushes.RoyalBlue;
                            rechteck.Height = d;
                            rechteck.Width = a;

                            rechteck.Width = a;
                            rechteck.Height = d;

                            borderRadius = 0;
                            if (d < a)
                            {
                                borderRadius = d / 2;
                            }
                            else if (d > a)
                            {
                                borderRadius = a / 2;
                            }
                            rechteck.RadiusX = borderRadius;
                            rechteck.RadiusY = borderRadius;

                            lochPunkte.Add(new Point(oldX, oldY));
                            AnchorCounter = aktiveAnkerGruppe.Loecher.Count;

                            // The entry is reinserted at g with its id and flagged as a horizontal
                            // slot.
                            viewModel.Coordinatelist.Insert(g, new Coordinates(oldX, oldY, oldId));
                            viewModel.Coordinatelist[g].rundloch = false;
                            viewModel.Coordinatelist[g].horizontal = true;

                            viewModel.Coordinatelist.ResetItem(g);
                            viewModel.Coordinatelist.ListChanged -= OnBindingListChanged;
                            viewModel.Coordinatelist.ListChanged += OnBindingListChanged;
                            uniqueI++;

                            leftPosition = G2DCanvas.Width / 2 - a / 2 + oldX;
                            topPosition = G2DCanvas.Height / 2 - d / 2 + (oldY * -1);
                            Canvas.SetLeft(rechteck, leftPosition);
                            Canvas.SetTop(rechteck, topPosition);
                            rechteck.ToolTip = (oldId + 1).ToString();
                            viewModel.TextDuebelID = (oldId + 1).ToString();
                            rechteck.Uid = oldId.ToString();
                            activeTextBlock = new TextBlock();
                            activeTextBlock.Text = (oldId + 1).ToString();

                            // Each entry whose textBoXDuebelID equals oldId removes the label at
                            // that position and moves oldId there. With no match, oldId stays the
                            // id and the new label is inserted at that position.
                            for (int pp = 0; pp < viewModel.Coordinatelist.Count(); pp++)
                            {
                                if (oldId == viewModel.Coordinatelist[pp].textBoXDuebelID)
                                {
                                    textBoxes.RemoveAt(pp);
                                    oldId = pp;
                                }
                            }

                            activeTextBlock.Uid = rechteck.Uid.ToString();
                            textBoxes.Insert(oldId, activeTextBlock);
                            textBoxes[oldId].Background = Brushes.RoyalBlue;
                            textBoxes[oldId].Foreground = Brushes.White;

                            if (d < a)
                            {
                                activeTextBlock.Padding = new Thickness(4, 1, 4, 1);
                            }
                            else
                            {
                                activeTextBlock.Padding = new Thickness(1.5, 4, 1.5, 4);
                            }
                            activeTextBlock.FontSize = 6;
                            activeTextBlock.FontFamily = new System.Windows.Media.FontFamily("Arial");

                            brush3 = new System.Windows.Media.BitmapCacheBrush();
                            brush3.BitmapCache = new System.Windows.Media.BitmapCache();
                            brush3.BitmapCache.RenderAtScale = 100;
                            brush3.Target = activeTextBlock;
                            brush3.BitmapCache.SnapsToDevicePixels = true;

                            rechteck.Fill = brush3;

                            // The slot is inserted at position g of Children, which also sets its
                            // drawing order.
                            Koordinatenachsen.Children.Insert(g, rechteck);

                            // The slot is placed at the label position chosen above.
                            DuebelListe2D.Insert(oldId, rechteck);

                            rechteck.MouseRightButtonDown += EditorDuebel_MouseRightButtonDown;
                            rechteck.MouseLeftButtonDown += EditorDuebel_MouseLeftButtonDown;
                            rechteck.MouseLeftButtonUp += EditorDuebel_MouseLeftButtoUp;
                            rechteck.MouseMove += EditorDuebel_Mouse_Move;
                        }
                    }

                }

                // g advances for every Loch, matched or not, keeping both lists in step.
                g = g + 1;
            }
            // Both groups now refer to one list, so a change made through either shows in the
            // other.
            aktiveAnkerGruppe.Loecher = MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher;

        }
    }

}
