/*
 * Handles three actions in the anchor editor window: a mouse-up on the concrete polygon hides the
 * slot-hole buttons, a button click transfers the edited coordinates to the main view model, and a
 * mouse-down on the centre control rescales and scrolls the drawing canvas. The transfer first
 * checks every pair of coordinates for overlap and, on the first clash, marks both text boxes red
 * and stops. Otherwise it groups the coordinates by distinct X and Y values, stores the spacings
 * between neighbouring groups, and builds holes that carry their group indices. It then sets plate
 * sizes and margins, rebuilds the anchor list, runs two actions and closes the window. Centring
 * reads only layout sizes and the plate's first corner point, and it writes only the canvas
 * transform, the scroll offsets and two view-model sizes.
 */
using AnchorDesign.Backend;
using System.Collections.Generic;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using AnchorDesign;
using AnchorDesign.Actions;
using AnchorDesign.View.Views;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Controls;
using AnchorDesign.Statics;
using AnchorDesign.Backend.Editoren.Editor2D;
using AnchorDesign.Backend.Editoren;
using AnchorDesign.View.ViewModels;
using Panel = System.Windows.Controls.Panel;
using Rectangle = System.Windows.Shapes.Rectangle;
using Point = System.Windows.Point;

namespace AnchorDesign.View.Views
{
    /// <summary>
    /// Interaktionslogik für DuebelEditor.xaml
    /// </summary>
    public partial class DuebelEditor : Window
    {
        /// <summary>
        /// Acts only while LanglochEditor is true. A click that reaches a Duebel2D returns before
        /// any type test, so anchors keep their buttons. A click on a rectangle taller than 100 or
        /// on any polygon hides all three hole-shape buttons.
        /// </summary>
        private void BetonPolygon_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (LanglochEditor)
            {
                // OriginalSource is the element actually hit. The as-cast yields null for anything
                // that is not a Shape, such as the canvas background, and then nothing changes.
                Shape clickedShape = e.OriginalSource as Shape;

                if (clickedShape != null)
                {
                    if (clickedShape as Duebel2D != null)
                        return;

                    if (clickedShape as Rectangle != null)
                    {
                        // Rectangles of 100 or less in height leave the buttons as they are.
                        if (((Rectangle)clickedShape).ActualHeight > 100) // Vertikaler Übersteck
                        {
                            // Hidden, unlike Collapsed, keeps each button's layout space, so the
                            // surrounding controls do not move when it disappears.
                            if (BTNLanglochVertikal.Visibility == Visibility.Visible)
                                BTNLanglochVertikal.Visibility = Visibility.Hidden;
                            if (BTNLanglochHorizontal.Visibility == Visibility.Visible)
                                BTNLanglochHorizontal.Visibility = Visibility.Hidden;

                            if (BTNLanglochZuRundloch.Visibility == Visibility.Visible)
                                BTNLanglochZuRundloch.Visibility = Visibility.Hidden;
                                       }
                    }

                    // Any polygon hit that is not a Duebel2D hides the buttons, with no size test.
                    if (clickedShape as Polygon != null)
                    {
                        if (BTNLanglochVertikal.Visibility == Visibility.Visible)
                            BTNLanglochVertikal.Visibility = Visibility.Hidden;
                        if (BTNLanglochHorizontal.Visibility == Visibility.Visible)
                            BTNLanglochHorizontal.Visibility = Visibility.Hidden;
                        if (BTNLanglochZuRundloch.Visibility == Visibility.Visible)
                            BTNLanglochZuRundloch.Visibility = Visibility.Hidden;
                    }

                 
                    }
                }
            }

        /// <summary>
        /// Validates the coordinate list and writes it into MainWindow.mainViewModel.InputViewModel
        /// as a new anchor group, then closes the dialog. On a clash it returns early and leaves
        /// the main view model untouched.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Compares each coordinate with every entry, skipping the entry itself. Example: with
            // DurchmesserAnker 20, points (0, 0) and (15, -10) differ by 15 and 10, both below 21,
            // so both text boxes turn red and the method returns.
            foreach (var koor in viewModel.Coordinatelist)
            {
                for (int i = 0; i < viewModel.Coordinatelist.Count(); i++)
                {
                    var differenceX = koor.xCoordinate - viewModel.Coordinatelist[i].xCoordinate;
                    var differenceY = koor.yCoordinate - viewModel.Coordinatelist[i].yCoordinate;

                    // Flipping the sign turns each difference into its absolute value, so the test
                    // works in both directions.
                    if (differenceX <= 0)
                        differenceX *= -1;
                    if (differenceY <= 0)
                        differenceY *= -1;

                    if (koor != viewModel.Coordinatelist[i] && differenceX < DurchmesserAnker + 1 && differenceY < DurchmesserAnker + 1)
                    {
                        // textBoxes is indexed in step with Coordinatelist, so i and IndexOf(koor)
                        // select the rows of the two clashing points.
                        textBoxes[i].Foreground = Brushes.Red;
                        textBoxes[viewModel.Coordinatelist.IndexOf(koor)].Foreground = Brushes.Red;
                        return;
                    }
                }
            }

            // The grouping query is deferred: each Count() and ElementAt below re-enumerates
            // Coordinatelist, so the list must stay unchanged while this method runs. Example: X
            // values 0, 100, 100 and 250 give keys 0, 100 and 250, and Achsabstaende_sx becomes
            // {0, 100, 150}, where the leading 0 comes from the initializer.
            var achsabständex_gruppiert_sx = viewModel.Coordinatelist.OrderBy(x => x.XCoordinate).GroupBy(x => x.XCoordinate).OrderBy(newGroup => newGroup.Key);
            MainWindow.mainViewModel.InputViewModel.Achsabstaende_sx = new ObservableCollection<double> { 0 };
            for (int i = 0; i < achsabständex_gruppiert_sx.Count() - 1; i++)
            {
                double achsabstand_seite1 = achsabständex_gruppiert_sx.ElementAt(i + 1).Key - achsabständex_gruppiert_sx.ElementAt(i).Key;
                MainWindow.mainViewModel.InputViewModel.Achsabstaende_sx.Add(achsabstand_seite1);
            }

            // Y groups are sorted in descending order, so key i minus key i+1 is never negative.
            // Example: Y values 80, 0 and -50 give Achsabstaende_sy {0, 80, 50}.
            var achsabständex_gruppiert_sy = viewModel.Coordinatelist.OrderBy(y => y.YCoordinate).GroupBy(y => y.YCoordinate).OrderByDescending(newGroup => newGroup.Key);
            MainWindow.mainViewModel.InputViewModel.Achsabstaende_sy = new ObservableCollection<double> { 0 };
            for (int i = 0; i < achsabständex_gruppiert_sy.Count() - 1; i++)
            {
                double achsabstand_seite1 = achsabständex_gruppiert_sy.ElementAt(i).Key - achsabständex_gruppiert_sy.ElementAt(i + 1).Key;
                MainWindow.mainViewModel.InputViewModel.Achsabstaende_sy.Add(achsabstand_seite1);
            }

            // SelectedAnkerGruppe ends up as the last entry of AppStatics.AnkerGruppenListe, which
            // must not be empty because Last() throws on an empty list. The action then runs with
            // the same ID that is written to the group.
            MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe = new AnkerGruppe();
            MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe =
                AppStatics.AnkerGruppenListe.Last();
            MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.ID = 90000;
            new AnkerGruppenAction().Execute(90000);

            // The picture, the counts and the holes are written to whatever SelectedAnkerGruppe
            // holds after the action has run.
            MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Picture =
                "Images/Ankerplatten/Ankereditor/AnkerEditor.png";

            // The counts are the number of spacings, one less than the number of distinct values;
            // three X groups give AnzSx 2. An empty coordinate list would give -1 here, and
            // First() further down would throw, so at least one coordinate is expected.
            MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.AnzSx = achsabständex_gruppiert_sx.Count()-1;
            MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.AnzSy = achsabständex_gruppiert_sy.Count()-1;
                 
            // count advances once per loop pass, so Coordinatelist[count] is the same entry as
            // coords. LanglochTbVisible starts collapsed and becomes visible only if a slot hole
            // is added.
            MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher = new List<Loch>();
            int count = 0;
            MainWindow.mainViewModel.LanglochTbVisible = Visibility.Collapsed;
            foreach (var coords in viewModel.Coordinatelist)
            {

                // Position of this X among the ascending X groups; in the example above, X = 100
                // gives 1. The keys are compared with exact double equality, and the index stays 0
                // if no key matches.
                int indexX = 0; // index im gruppieten sx
                for (int i = 0; i < achsabständex_gruppiert_sx.Count(); i++)
                {
                    if (achsabständex_gruppiert_sx.ElementAt(i).Key.Equals(coords.xCoordinate))
                    {
                        indexX = i;
                        break;
                    }
                }

                // Counted from the largest Y, because the Y groups descend; Y = 80 gives 0 and Y =
                // -50 gives 2.
                int indexY = 0; // index im gruppieten sy
                for (int i = 0; i < achsabständex_gruppiert_sy.Count(); i++)
                {
                    if (achsabständex_gruppiert_sy.ElementAt(i).Key.Equals(coords.yCoordinate))
                    {
                        indexY = i;
                        break;
                    }
                }

                if (count <= viewModel.Coordinatelist.Count())
                {
                    // Round entries get a 1 by 1 hole flagged true. Non-round entries get a 2.5 by
                    // 1 hole when horizontal and a 1 by 2.5 hole when vertical. Both flags set
                    // adds two holes, and neither flag set adds none.
                    if (!viewModel.Coordinatelist[count].rundloch)
                    {
                        if (viewModel.Coordinatelist[count].horizontal)
                        {
                            MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher.Add(new Loch(new LochDim(2.5, 1, false), // Loch X - w
                                new LochDim(2.5, 1, false), // Loch Y - h
                                null, // Loch raduis
                                coords.XCoordinate, // Loch x - Koordinate,
                                // ! Backend Koordinate zeigt nach oben | WPF nach unten
                                -1 * coords.YCoordinate, // Loch y - Koordinate 
                                indexY, // index im gruppieten y
                                indexX // index im gruppieten x
                            ));
                            MainWindow.mainViewModel.LanglochTbVisible = Visibility.Visible;
                        }

                        if (viewModel.Coordinatelist[count].vertikal)
                        {
                            MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher.Add(new Loch(new LochDim(1, 2.5, false), //Loch X - w
                                new LochDim(1, 2.5, false), // Loch Y - h
                                null, // Loch raduis
                                coords.XCoordinate, // Loch x - Koordinate,
                                // ! Backend Koordinate zeigt nach oben | WPF nach unten
                                -1 * coords.YCoordinate, // Loch y - Koordinate 
                                indexY, // index im gruppieten y
                                indexX // index im gruppieten x
                                ));
                            MainWindow.mainViewModel.LanglochTbVisible = Visibility.Visible;
                        }
                    }
                    else
                    {
                        MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher.Add(new Loch(new LochDim(1, 1, true), // Loch X - w
                            new LochDim(1, 1, true), // Loch Y - h
                            null, // Loch raduis
                            coords.XCoordinate, // Loch x - Koordinate,
                            // ! Backend Ausgabe oben | WPF unten
                            -1 * coords.YCoordinate, // Loch y - Koordinate 
                            indexY, // index im gruppieten y
                            indexX // index im gruppieten x
                       ));
                    }
                }


                count++;

            }



            // A zero leaves the plate width already in DimxText unchanged; the same applies to
            // DimY2D below.
            if (viewModel.DimX2D != 0)
                MainWindow.mainViewModel.InputViewModel.DimxText =
                    viewModel.DimX2D; //--- weist die x - Richtung der Ankerplatte den "gemessenen" bzw. zugewiesenen Wert zu.

            if (viewModel.DimY2D != 0)
                MainWindow.mainViewModel.InputViewModel.DimyText =
                    viewModel.DimY2D;//--- weist die y - Richtung der Ankerplatte den "gemessenen" bzw. zugewiesenen Wert zu.

            // First() is the smallest X, because the X groups ascend. Example: DimxText 300 and
            // smallest X -100 give 150 + (-100) = 50.
            MainWindow.mainViewModel.InputViewModel.Rand_lxNegText = MainWindow.mainViewModel.InputViewModel.DimxText / 2 +
                                                  achsabständex_gruppiert_sx.First().Key; // Rand_lxNeg = Plattenbreite/2 + NiedrigsterXWert

            // For a plate with Id 60000 the y margin is based on DimxText; every other plate uses
            // DimyText. First() of the descending Y groups is the largest Y. Example: DimyText 200
            // and largest Y 80 give 100 - 80 = 20.
            if (MainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.Id == 60000)
            {
                MainWindow.mainViewModel.InputViewModel.Rand_lyPosText = MainWindow.mainViewModel.InputViewModel.DimxText / 2 +
                                                  -1 * achsabständex_gruppiert_sy.First().Key;
            }
            else
            {
                MainWindow.mainViewModel.InputViewModel.Rand_lyPosText = MainWindow.mainViewModel.InputViewModel.DimyText / 2 +
                                                      -1 * achsabständex_gruppiert_sy.First().Key;
            }

            // Builds one Duebel per hole, numbered by list position, with its Loch linked.
            // gapSizeChanged is called before each anchor is added. The finished collection
            // replaces DuebelListe as a whole.
            var DuebelList = new ObservableCollection<Duebel>();
            for (var i = 0; i < MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher.Count; i++)
            {
                MainWindow.mainViewModel.gapSizeChanged();
                DuebelList.Add(new Duebel(i));
                DuebelList.Last().Loch = MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[i];
            }
            MainWindow.mainViewModel.DuebelListe = DuebelList;

            MainWindow.mainViewModel.InputViewModel.SelectedAnkeranordnung = 2;


            // Runs with null once all input values have been written; Close then ends the dialog.
            new VerankerungstiefeAction().Execute(null);
            

            Close();
        }



        /// <summary>
        /// Maximized windows centre on offsets computed from the layout sizes at scale 1. Normal
        /// windows pick a zoom band from the plate's first corner point. Any other window state
        /// does nothing.
        /// </summary>
        private void Zentrieren_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (WindowState == WindowState.Maximized)
            {
                 
                // Example: canvas width 3000, window width 1600, KoordinatenListe width 300 and
                // Lochform_aendern height 40 give 700 + 150 - 20 = 830. Canvas height 2000 and
                // window height 900 give a vertical value of 550 + 150 - 20 = 680.
                double newPositionHorizontal =  (G2DCanvas.ActualWidth - ActualWidth) / 2 + KoordinatenListe.ActualWidth / 2 - Lochform_aendern.ActualHeight / 2 ;
                double newPositionVertical = (G2DCanvas.ActualHeight - ActualHeight) / 2 + KoordinatenListe.ActualWidth/2- Lochform_aendern.ActualHeight / 2 ;
                
                // The computed offsets are also stored in viewModel, so code bound to
                // WindowSizewidth and WindowSizeHeight sees the same values.
                viewModel.WindowSizewidth = newPositionHorizontal;
                viewModel.WindowSizeHeight = newPositionVertical;

                var scale = new ScaleTransform();
                if (scale != null)
                {
                    // A fresh transform at scale 1 replaces any earlier zoom, so the offsets above
                    // refer to the unscaled canvas.
                    scale = new ScaleTransform();
                    G2DCanvas.LayoutTransform = scale;
                    scale.ScaleX = 1;
                    scale.ScaleY = 1; 
                }

                CanvasScroll.ScrollToVerticalOffset(newPositionVertical);
                   CanvasScroll.ScrollToHorizontalOffset(newPositionHorizontal);

            }

            else if (WindowState == WindowState.Normal)
            {
                double smallest = 0;
                var scale = new ScaleTransform();
                if (scale != null)
                {
                    // smallest holds the larger of twice X and twice Y of PlattenEckpunkte[0],
                    // which must have at least one point. Example: corner (150, 100) gives 300.
                    if (viewModel.AktiveAnkerplatte.PlattenEckpunkte[0].X * 2 > viewModel.AktiveAnkerplatte.PlattenEckpunkte[0].Y * 2)
                        smallest = viewModel.AktiveAnkerplatte.PlattenEckpunkte[0].X * 2;
                    else
                        smallest = viewModel.AktiveAnkerplatte.PlattenEckpunkte[0].Y * 2;


                    scale = new ScaleTransform();
                    // The transform is attached before its factors are set. Later changes to
                    // ScaleX and ScaleY still update the canvas layout, because WPF tracks changes
                    // on an unfrozen transform.
                    G2DCanvas.LayoutTransform = scale;



                    // Each band of 100, and one of 200 from 1500 to 1700, picks a smaller factor
                    // for a larger plate. Values of 1 or less and values of 1700 or more fall
                    // through to the final branch.
                    if (smallest > 1 && smallest < 200)
                    {
                        scale.ScaleX = 1.5;
                        scale.ScaleY = 1.5;


                        // Each band scrolls to its factor times two fixed base offsets; here 1.5 ×
                        // 1100 = 1650 vertically and 1.5 × 1000 = 1500 horizontally.
                        CanvasScroll.ScrollToVerticalOffset(scale.ScaleX * 1100);
                        CanvasScroll.ScrollToHorizontalOffset(scale.ScaleY * 1000);


                    }
                    else if (smallest >= 200 && smallest < 300)
                    {
                        scale.ScaleX = 1.5;
                        scale.ScaleY = 1.5;

                        CanvasScroll.ScrollToVerticalOffset(scale.ScaleX * 1100);
                        CanvasScroll.ScrollToHorizontalOffset(scale.ScaleY * 1000);
                    }
                    else if (smallest >= 300 && smallest < 400)
                    {
                        // With the example corner (150, 100), smallest is 300 and lands here: the
                        // vertical offset is 1.37 × 1080 = 1479.6 and the horizontal offset is
                        // 1.37 × 980 = 1342.6.
                        scale.ScaleX = 1.37;
                        scale.ScaleY = 1.37;

                        CanvasScroll.ScrollToVerticalOffset(scale.ScaleX * 1080);
                        CanvasScroll.ScrollToHorizontalOffset(scale.ScaleY * 980);


                    }
                    else if (smallest >= 400 && smallest < 500)
                    {
                        scale.ScaleX = 1.22;
                        scale.ScaleY = 1.22;
                        CanvasScroll.ScrollToVerticalOffset(scale.ScaleX * 1030);
                        CanvasScroll.ScrollToHorizontalOffset(scale.ScaleY * 900);


                    }
                    else if (smallest >= 500 && smallest < 600)
                    {
                        scale.ScaleX = 1.12;
                        scale.ScaleY = 1.12;
                        CanvasScroll.ScrollToVerticalOffset(scale.ScaleX * 987);
                        CanvasScroll.ScrollToHorizontalOffset(scale.ScaleY * 850);


                    }
                    else if (smallest >= 600 && smallest < 700)
                    {
                        scale.ScaleX = 1.02;
                        scale.ScaleY = 1.02;
                        CanvasScroll.ScrollToVerticalOffset(scale.ScaleX * 940);
                        CanvasScroll.ScrollToHorizontalOffset(scale.ScaleY * 800);

                    }
                    else if (smallest >= 700 && smallest < 800)
                    {
                        scale.ScaleX = 0.93;
                        scale.ScaleY = 0.93;
                        CanvasScroll.ScrollToVerticalOffset(scale.ScaleX * 880);
                        CanvasScroll.ScrollToHorizontalOffset(scale.ScaleY * 720);


                    }
                    else if (smallest >= 800 && smallest < 900)
                    {
                        scale.ScaleX = 0.86;
                        scale.ScaleY = 0.86;
                        CanvasScroll.ScrollToVerticalOffset(scale.ScaleX * 835);
                        CanvasScroll.ScrollToHorizontalOffset(scale.ScaleY * 660);


                    }
                    else if (smallest >= 900 && smallest < 1000)
                    {
                        scale.ScaleX = 0.8;
                        scale.ScaleY = 0.8;
                        CanvasScroll.ScrollToVerticalOffset(scale.ScaleX * 785);
                        CanvasScroll.ScrollToHorizontalOffset(scale.ScaleY * 600);


                    }
                    else if (smallest >= 1000 && smallest < 1100)
                    {
                        scale.ScaleX = 0.75;
                        scale.ScaleY = 0.75;

                        CanvasScroll.ScrollToVerticalOffset(scale.ScaleX * 735);
                        CanvasScroll.ScrollToHorizontalOffset(scale.ScaleY * 540);


                    }
                    else if (smallest >= 1100 && smallest < 1200)
                    {
                        scale.ScaleX = 0.7;
                        scale.ScaleY = 0.7;

                        CanvasScroll.ScrollToVerticalOffset(scale.ScaleX * 680);
                        CanvasScroll.ScrollToHorizontalOffset(scale.ScaleY * 470);

                    }
                    else if (smallest >= 1200 && smallest < 1300)
                    {
                        scale.ScaleX = 0.66;
                        scale.ScaleY = 0.66;

                        CanvasScroll.ScrollToVerticalOffset(scale.ScaleX * 635);
                        CanvasScroll.ScrollToHorizontalOffset(scale.ScaleY * 400);


                    }
                    else if (smallest >= 1300 && smallest < 1400)
                    {
                        scale.ScaleX = 0.62;
                        scale.ScaleY = 0.62;

                        CanvasScroll.ScrollToVerticalOffset(scale.ScaleX * 580);
                        CanvasScroll.ScrollToHorizontalOffset(scale.ScaleY * 370);


                    }
                    else if (smallest >= 1400 && smallest < 1500)
                    {
                        scale.ScaleX = 0.58;
                        scale.ScaleY = 0.58;
                        CanvasScroll.ScrollToVerticalOffset(scale.ScaleX * 530);
                        CanvasScroll.ScrollToHorizontalOffset(scale.ScaleY * 400);


                    }
                    else if (smallest >= 1500 && smallest < 1700)
                    {
                        // Example: corner (800, 500) gives 1600, a factor of 0.52 and offsets of
                        // 208 on both axes.
                        scale.ScaleX = 0.52;
                        scale.ScaleY = 0.52;

                        CanvasScroll.ScrollToVerticalOffset(scale.ScaleX * 400);
                        CanvasScroll.ScrollToHorizontalOffset(scale.ScaleY * 400);

                    }

                    else
                    {
                        // Example: corner (900, 400) gives 1800 and a scale of 0.40, so both
                        // scroll offsets are 0.40 × 400 = 160.
                        scale.ScaleX = 0.40;
                        scale.ScaleY = 0.40;


                        CanvasScroll.ScrollToVerticalOffset(scale.ScaleX * 400);
                        CanvasScroll.ScrollToHorizontalOffset(scale.ScaleY * 400);
                    }


                }
            }
        }
    }
}
