/*
 * Contains two more handlers of the DuebelEditor window. The first turns the selected slotted hole
 * back into a round hole of size DurchmesserAnker. It then reverts every horizontal slot that
 * shares its X and every vertical slot that shares its Y. Throughout, viewModel.Coordinatelist,
 * DuebelListe2D, textBoxes and the Koordinatenachsen canvas stay aligned by position and are
 * linked by numeric Uid. Between the two steps, the handler clears and rebuilds the anchor group's
 * Loecher list and the axis spacings Achsabstaende_sx/sy from Coordinatelist. The second handler
 * rescales the drawing canvas and moves the scroll position when the window is maximised or
 * restored, choosing the zoom from the plate size.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Ribbon;
using System.Windows.Input;
using System.Windows.Media;
using AnchorDesign.Backend;
using AnchorDesign.Backend.Editoren.Editor2D;
using AnchorDesign.View.ViewModels;

namespace AnchorDesign.View.Views
{
    /// <summary>
    /// Interaktionslogik für DuebelEditor.xaml
    /// </summary>
    public partial class DuebelEditor
    {
        #region set new Hole in line Felder
        /// <summary>
        /// Runs when the button to turn a slot back into a round hole is clicked. activeRec is the
        /// selected shape, and its Uid is read both as a list position (activeId) and as a hole id.
        /// </summary>
        private void BTNLanglochZuRundloch_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            activeRec = ShapeInfos;

            var ViewModel = MainWindow.mainViewModel;

            // If the Uid is not numeric, the Convert.ToInt32 call below throws, so activeId is
            // only used after a successful parse.
            int.TryParse(activeRec.Uid, out var activeId);
            var laengeLangloch = ViewModel.LaengeLangloch;
            var durchmesserRundloch = ViewModel.DurchmesserRundloch;

            double aktiveKoordinatenX = 0;
            double aktiveKoordinatenY = 0;
            // This value is written into the replacement coordinate's rundloch. It stays true
            // throughout, since it is only reassigned from a rundloch flag that has just been set
            // to true.
            var auswahlRundloch = true;
            int newId = 0;

            #region Get aktive Bohrloch Koordinaten

            // The selected shape leaves the canvas first; the search below finds its coordinate by
            // the same Uid.
            Koordinatenachsen.Children.Remove(activeRec);

            int idAufneuenKreis = Convert.ToInt32(activeRec.Uid);

            // Linear search by Id. Position ax is removed from both Coordinatelist and
            // DuebelListe2D, which relies on both holding the same hole at the same index. With no
            // match, the coordinates and newId stay 0.
            for (int ax = 0; ax <= viewModel.Coordinatelist.Count - 1; ax++)
            {
                if (idAufneuenKreis == viewModel.Coordinatelist[ax].Id)
                {
                    aktiveKoordinatenX = viewModel.Coordinatelist[ax].xCoordinate;
                    aktiveKoordinatenY = viewModel.Coordinatelist[ax].yCoordinate;
                    newId = viewModel.Coordinatelist[ax].id;

                    viewModel.Coordinatelist.Remove(viewModel.Coordinatelist[ax]);
                    DuebelListe2D.RemoveAt(ax);
                    break;
                }
            }

            #endregion Get aktive Bohrloch Koordinaten

            #region newrec

            // The round hole is a Duebel2D of width and height DurchmesserAnker, built from
            // constructor arguments held in fields of the window.
            Duebel2D newDeubel2D = new Duebel2D(duebel2Did, duebel2DXCoords, duebel2DYCoords, width, height, duebelColor)
            {
                Stroke = Brushes.White,
                StrokeThickness = 0.8,
                Fill = Brushes.RoyalBlue,
                Height = DurchmesserAnker,
                Width = DurchmesserAnker
            };

            #region new Hole in line with polyline + Windows.PointCollection


            // Windows.PointCollection
            lochPunkte.Add(new Point(aktiveKoordinatenX, aktiveKoordinatenY));
            // Taken from aktiveAnkerGruppe before Loecher is rebuilt further down.
            AnchorCounter = aktiveAnkerGruppe.Loecher.Count;

            #region Remplace Element

            // Clamped so Insert cannot run past the end: position 6 with 4 entries inserts at 4.
            if (activeId > viewModel.Coordinatelist.Count)
            {
                activeId = viewModel.Coordinatelist.Count;
            }

            // A new Coordinates object replaces the removed one at the old position. Its rundloch
            // flag is set further down, once the shape exists.
            viewModel.Coordinatelist.Insert(activeId, new Coordinates(aktiveKoordinatenX, aktiveKoordinatenY, newId));

            viewModel.Coordinatelist.ResetItem(activeId);
            // Detaching before attaching keeps each click from stacking a new subscription.
            viewModel.Coordinatelist.ListChanged -= OnBindingListChanged;
            viewModel.Coordinatelist.ListChanged += OnBindingListChanged;

            #endregion Remplace Element

            #endregion new Hole in line with polyline + Windows.PointCollection

            uniqueI++;

            #region Setze Bohrloch an die Position Der aktiven Koordinaten (X,Y)

            // Placement is centre-based with y flipped: a 12-unit hole at (50, 20) on a 1000×800
            // canvas sits at left 544 and top 374.
            double x2D = (G2DCanvas.Width / 2) - (DurchmesserAnker / 2) + aktiveKoordinatenX;
            double y2D = (G2DCanvas.Height / 2) - (DurchmesserAnker / 2) + (aktiveKoordinatenY * (-1));

            Canvas.SetLeft(newDeubel2D, x2D);
            Canvas.SetTop(newDeubel2D, y2D);

            // The visible number is the zero-based id plus one.
            newDeubel2D.ToolTip = (newId + 1).ToString();
            viewModel.TextDuebelID = (newId + 1).ToString(); ;
            newDeubel2D.Uid = newId.ToString();
            #region TextBlock in der Mitte des Bohrlochs

            activeTextBlock = new TextBlock();
            activeTextBlock.Text = (newId + 1).ToString();

            // Clamped so RemoveAt and Insert stay within textBoxes. The clamped newId is also the
            // DuebelListe2D position used below.
            if (newId >= textBoxes.Count)
            {
                newId = textBoxes.Count - 1;
            }
            textBoxes.RemoveAt(newId);
            activeTextBlock.Uid = newDeubel2D.Uid.ToString();
            textBoxes.Insert(newId, activeTextBlock);
            textBoxes[newId].Background = Brushes.RoyalBlue;
            textBoxes[newId].Foreground = Brushes.White;

            // Round holes get even padding on all sides instead of the orientation-dependent
            // padding that slots get.
            activeTextBlock.Padding = new Thickness(1.5);
            activeTextBlock.FontSize = 6;
            activeTextBlock.FontFamily = new FontFamily("Arial");

            // The label is drawn into the hole's fill through a cached bitmap rendered at 100
            // times scale, replacing the RoyalBlue fill from the initializer, so the text stays
            // sharp when the canvas is zoomed.
            BitmapCacheBrush bcb = new BitmapCacheBrush();
            bcb.BitmapCache = new BitmapCache();
            bcb.BitmapCache.RenderAtScale = 100;
            bcb.Target = activeTextBlock;
            bcb.BitmapCache.SnapsToDevicePixels = true;

            newDeubel2D.Fill = bcb;

            #endregion TextBlock in der Mitte des Bohrlochs

            Koordinatenachsen.Children.Add(newDeubel2D);

            #endregion Setze Bohrloch an die Position Der aktiven Koordinaten (X,Y)

            #region Remplace Element

            // Inserted at the label's (possibly clamped) position, which can differ from the
            // activeId used for Coordinatelist.
            DuebelListe2D.Insert(newId, newDeubel2D);

            #endregion Remplace Element

            #region setze rundloch = auswahlRundloch (True/Flase) nachdem neues Loch erzeugt wird.

            // Marks the clicked hole as round; the Loecher rebuild below reads this flag to choose
            // its dimensions.
            viewModel.Coordinatelist[activeId].rundloch = auswahlRundloch;

            #endregion setze rundloch = auswahlRundloch (True/Flase) nachdem neues Loch erzeugt wird.

            #region new Eventhandler for new deubel2D

            // Uses the same mouse handlers as every other hole shape, so the new one responds to
            // clicks and movement.
            newDeubel2D.MouseRightButtonDown += EditorDuebel_MouseRightButtonDown;
            newDeubel2D.MouseLeftButtonDown += EditorDuebel_MouseLeftButtonDown;
            newDeubel2D.MouseLeftButtonUp += EditorDuebel_MouseLeftButtoUp;
            newDeubel2D.MouseMove += EditorDuebel_Mouse_Move;

            #endregion new Eventhandler for new deubel2D

            #endregion newrec

            #region Button ausblenden

            // The context buttons disappear once a choice has been made.
            BTNLanglochHorizontal.Visibility = Visibility.Hidden;
            BTNLanglochVertikal.Visibility = Visibility.Hidden;
            BTNLanglochZuRundloch.Visibility = Visibility.Hidden;

            #endregion Button ausblenden
            // Loecher is emptied in place rather than replaced, so the same list object that the
            // last line of this handler hands to aktiveAnkerGruppe is refilled.
            MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher.Clear();

            // create Achsabstaende_sx & Achsabstaende_sy
            var group_sx = viewModel.Coordinatelist.OrderBy(x => x.XCoordinate).GroupBy(x => x.XCoordinate).OrderBy(newGroup => newGroup.Key);
            // group_sx orders the distinct X values ascending and is deferred, so every Count()
            // and ElementAt() re-runs it over the current Coordinatelist. Achsabstaende_sx starts
            // at 0 and then adds the gaps between neighbouring columns: X values −60, 0, 60 give
            // 0, 60, 60.
            MainWindow.mainViewModel.InputViewModel.Achsabstaende_sx = new ObservableCollection<double>
            {
                0
            };
            for (int c = 0; c < group_sx.Count() - 1; c++)
            {
                double achsabstaendeX = group_sx.ElementAt(c + 1).Key - group_sx.ElementAt(c).Key;
                MainWindow.mainViewModel.InputViewModel.Achsabstaende_sx.Add(achsabstaendeX);
            }

            // Rows are ordered by Y descending, top row first. Each gap is a row's Y minus the
            // next row's Y, so Y values 50, −50 give 0, 100.
            var group_sy = viewModel.Coordinatelist.OrderBy(y => y.YCoordinate).GroupBy(y => y.YCoordinate).OrderByDescending(newGroup => newGroup.Key);
            MainWindow.mainViewModel.InputViewModel.Achsabstaende_sy = new ObservableCollection<double>
            {
                0
            };
            for (int y = 0; y < group_sy.Count() - 1; y++)
            {
                double achsabstaendeY = group_sy.ElementAt(y).Key - group_sy.ElementAt(y + 1).Key;
                MainWindow.mainViewModel.InputViewModel.Achsabstaende_sy.Add(achsabstaendeY);
            }
            int auswahlLoch = 0;
            // Builds one Loch per coordinate in list order, so Loecher[i] and Coordinatelist[i]
            // describe the same hole.
            foreach (var value in viewModel.Coordinatelist)
            {
                // get x index
                int index_x = 0;
                // The column number is the position of this exact X in group_sx; it stays 0 when
                // nothing matches exactly.
                for (int ix = 0; ix < group_sx.Count(); ix++)
                {
                    if (group_sx.ElementAt(ix).Key.Equals(value.xCoordinate))
                    {
                        index_x = ix;
                        break;
                    }
                }

                // get y index
                int index_y = 0;
                // The row number is found the same way, in the descending group_sy.
                for (int iy = 0; iy < group_sy.Count(); iy++)
                {
                    if (group_sy.ElementAt(iy).Key.Equals(value.yCoordinate))
                    {
                        index_y = iy;
                        break;
                    }
                }


                #region  Normal Bohrloch, Language ,Rundloch
                // auswahlLoch counts in step with the foreach, so it indexes the current value.
                // Slots get LochDim(1, 2.5, false) for both dimension arguments and round holes
                // get LochDim(1, 1, true), with Y passed negated.
                if (!viewModel.Coordinatelist[auswahlLoch].rundloch)
                {
                    // add Langlöcher
                    MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher.Add(
                    new Loch(
                        new LochDim(1, 2.5, false),
                        new LochDim(1, 2.5, false),
                        null,
                        value.xCoordinate,
                        (-1) * value.yCoordinate,
                        index_y,
                        index_x
                        ));



                }
                else
                {
                    MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher.Add(
                    new Loch(
                        new LochDim(1, 1, true),
                        new LochDim(1, 1, true),
                        null,
                        value.xCoordinate,
                        (-1) * value.yCoordinate,
                        index_y,
                        index_x
                        ));

                }

                auswahlLoch++;

                #endregion  Normal Bohrloch, Language ,Rundloch
            }

            // Second pass: finds the slots that line up with the clicked hole and makes them round
            // as well.
            int _counter = 0;
            foreach (var loch in MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher)
            {
                double XCo1, XCo2, YCo1, YCo2;
                // All four values go through TruncateFunction, so the equality tests compare its
                // output rather than the raw doubles.
                XCo1 = Convert.ToDouble(TruncateFunction(viewModel.Coordinatelist[_counter].xCoordinate.ToString()));
                XCo2 = Convert.ToDouble(TruncateFunction(aktiveKoordinatenX.ToString()));
                YCo1 = Convert.ToDouble(TruncateFunction(viewModel.Coordinatelist[_counter].yCoordinate.ToString()));
                YCo2 = Convert.ToDouble(TruncateFunction(aktiveKoordinatenY.ToString()));

                // A horizontal slot joins in when it shares the clicked hole's X, and a vertical
                // slot when it shares its Y. The clicked hole was rebuilt with Rund true, so it
                // fails the next test.
                if ((XCo1 == XCo2 && viewModel.Coordinatelist[_counter].horizontal) || (YCo1 == YCo2 && viewModel.Coordinatelist[_counter].vertikal))
                {
                    if (loch.ApLoch.Rund == false)
                    {
                        #region Set Rundloch to true
                        // Sets the round flag; auswahlRundloch picks it up for the replacement
                        // coordinate created below.
                        viewModel.Coordinatelist[_counter].rundloch = true;
                        viewModel.Coordinatelist[_counter].horizontal = false;
                        auswahlRundloch = viewModel.Coordinatelist[_counter].rundloch;

                        #region  Delete Duebel2D
                        // Matching canvas children are gathered first and removed in a second
                        // loop, since Children cannot change while it is being enumerated. Uids
                        // are compared as strings, after the regex has filtered out those that do
                        // not start with a digit.
                        Collection<UIElement> deleteRundloc_Stroke = new Collection<UIElement>();

                        foreach (UIElement Element in Koordinatenachsen.Children)
                        {
                            if (System.Text.RegularExpressions.Regex.IsMatch(Element.Uid, @"^\d+") && Element.Uid.Equals(viewModel.Coordinatelist[_counter].id.ToString()))
                            {
                                deleteRundloc_Stroke.Add(Element);
                            }
                        }
                        foreach (var toRemove in deleteRundloc_Stroke)
                        {
                            Koordinatenachsen.Children.Remove(toRemove);
                        }

                        #endregion  Delete Duebel2D

                        #region Get Koordinaten

                        aktiveKoordinatenX = viewModel.Coordinatelist[_counter].xCoordinate;
                        aktiveKoordinatenY = viewModel.Coordinatelist[_counter].yCoordinate;
                        newId = viewModel.Coordinatelist[_counter].id;

                        #endregion Get Koordinaten

                        #region Delete Coordinates

                        // Removal and reinsertion happen at _counter, the position the foreach
                        // over Loecher has reached. Loecher itself is not modified, so the
                        // enumeration carries on.
                        viewModel.Coordinatelist.Remove(viewModel.Coordinatelist[_counter]);
                        DuebelListe2D.Remove(DuebelListe2D[_counter]);

                        #endregion Delete Coordinates

                        #region Edite Duebel2D

                        newDeubel2D = new Duebel2D(duebel2Did, duebel2DXCoords, duebel2DYCoords, width, height, duebelColor)
                        {
                            Stroke = Brushes.White,
                            StrokeThickness = 0.8,
                            Fill = Brushes.RoyalBlue,
                            Height = durchmesserRundloch,
                            Width = laengeLangloch,
                        };

                        #region new Hole in line with polyline + Windows.PointCollection


                        // Overrides the initializer's slot dimensions, so the hole becomes a
                        // DurchmesserAnker square like the clicked hole.
                        newDeubel2D.Height = DurchmesserAnker;
                        newDeubel2D.Width = DurchmesserAnker;
                        // Windows.PointCollection
                        lochPunkte.Add(new Point(aktiveKoordinatenX, aktiveKoordinatenY));

                        AnchorCounter = aktiveAnkerGruppe.Loecher.Count;

                        #endregion new Hole in line with polyline + Windows.PointCollection

                        #region Remplace Element

                        // The new coordinate takes the removed one's place. ResetItem is raised
                        // after the insert and again after rundloch is set, and the handler is
                        // re-attached once.
                        viewModel.Coordinatelist.Insert(_counter, new Coordinates(aktiveKoordinatenX, aktiveKoordinatenY, newId));


                        viewModel.Coordinatelist.ResetItem(_counter);
                        viewModel.Coordinatelist[_counter].rundloch = auswahlRundloch;
                        viewModel.Coordinatelist.ResetItem(_counter);
                        viewModel.Coordinatelist.ListChanged -= OnBindingListChanged;
                        viewModel.Coordinatelist.ListChanged += OnBindingListChanged;

                        #endregion Remplace Element

                        uniqueI++;

                        #region Set New Deubel2D

                        // Uses the same centre-based, y-flipped placement as the clicked hole.
                        double x2 = G2DCanvas.Width / 2 - DurchmesserAnker / 2 + aktiveKoordinatenX;
                        double y2 = G2DCanvas.Height / 2 - DurchmesserAnker / 2 + aktiveKoordinatenY * -1;

                        Canvas.SetLeft(newDeubel2D, x2);
                        Canvas.SetTop(newDeubel2D, y2);

                        newDeubel2D.ToolTip = (newId + 1).ToString();
                        viewModel.TextDuebelID = (newId + 1).ToString();

                        newDeubel2D.Uid = newId.ToString();

                        #region Add TextBlock

                        activeTextBlock = new TextBlock();
                        activeTextBlock.Text = (newId + 1).ToString();

                        // The label at _counter is replaced. Unlike newId above, _counter is not
                        // clamped, so textBoxes must have at least _counter + 1 entries.
                        textBoxes.RemoveAt(_counter);
                        activeTextBlock.Uid = newId.ToString();
                        textBoxes.Insert(_counter, activeTextBlock);
                        textBoxes[_counter].Background = Brushes.RoyalBlue;
                        textBoxes[_counter].Foreground = Brushes.White;

                        #region set text horizontal oder Vertikal

                        // Wider side padding is used when the round-hole diameter is below the
                        // slot length, and taller top and bottom padding otherwise.
                        if (durchmesserRundloch < laengeLangloch)
                        {
                            activeTextBlock.Padding = new Thickness(4, 1, 4, 1);
                        }
                        else
                        {
                            activeTextBlock.Padding = new Thickness(1.5, 4, 1.5, 4);
                        }

                        #endregion set text horizontal oder Vertikal

                        bcb = new BitmapCacheBrush();
                        bcb.BitmapCache = new BitmapCache();
                        bcb.BitmapCache.RenderAtScale = 100;
                        bcb.Target = activeTextBlock;
                        bcb.BitmapCache.SnapsToDevicePixels = true;

                        newDeubel2D.Fill = bcb;

                        #endregion Add TextBlock

                        // Inserted into Children at _counter while DuebelListe2D receives the
                        // shape at newId; the two positions differ whenever ids and list order
                        // differ.
                        Koordinatenachsen.Children.Insert(_counter, newDeubel2D);

                        #region Remplace Element

                        DuebelListe2D.Insert(newId, newDeubel2D);

                        #endregion Remplace Element

                        #region new Eventhandler for new deubel2D

                        newDeubel2D.MouseRightButtonDown += EditorDuebel_MouseRightButtonDown;
                        newDeubel2D.MouseLeftButtonDown += EditorDuebel_MouseLeftButtonDown;
                        newDeubel2D.MouseLeftButtonUp += EditorDuebel_MouseLeftButtoUp;
                        newDeubel2D.MouseMove += EditorDuebel_Mouse_Move;

                        #endregion new Eventhandler for new deubel2D

                        #endregion Set New Deubel2D

                        #endregion Edite Duebel2D

                        #endregion Set Rundloch to true
                    }
                }

                _counter++;
            }
            // Hands the rebuilt list to aktiveAnkerGruppe so both references share it.
            aktiveAnkerGruppe.Loecher = MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher;
        }

        #endregion set new Hole in line Felder

        /// <summary>
        /// Fits the plate drawing to the window after it is maximised or restored; a minimised
        /// window is left unchanged.
        /// </summary>
        private void Window_StateChanged(object sender, EventArgs e)
        {
            if (this.WindowState == WindowState.Maximized)
            {
                // Plate size is taken as twice the first corner's larger coordinate: corner (150,
                // 100) gives 300.
                var max_PlattenMassX_PlattenMassY = 0.0;
                if (viewModel.AktiveAnkerplatte.PlattenEckpunkte[0].X * 2 > viewModel.AktiveAnkerplatte.PlattenEckpunkte[0].Y * 2)
                {
                    max_PlattenMassX_PlattenMassY = (viewModel.AktiveAnkerplatte.PlattenEckpunkte[0].X * 2);
                }
                else
                {
                    max_PlattenMassX_PlattenMassY = (viewModel.AktiveAnkerplatte.PlattenEckpunkte[0].Y * 2);
                }

                // get the ScaleTransform
                ScaleTransform scale = G2DCanvas.LayoutTransform as ScaleTransform;
                // Using LayoutTransform rather than RenderTransform changes the canvas's layout
                // size, so the ScrollViewer's extent follows the zoom. A new ScaleTransform is set
                // when the canvas has no transform or one of another type.
                if (scale == null)
                {
                    scale = new ScaleTransform();
                    G2DCanvas.LayoutTransform = scale;
                }

                // Bands of 100 units pick a zoom that falls as the plate grows, with scroll
                // offsets multiplied by the same factor. For example, 300 lands in the 300–400
                // band with zoom 1.37, vertical offset 1.37 × 1080 = 1479.6 and horizontal offset
                // 1.37 × 980 = 1342.6. A size of 1 or less, like one of 1700 or more, falls to the
                // last branch with zoom 0.40.
                if (max_PlattenMassX_PlattenMassY > 1 && max_PlattenMassX_PlattenMassY < 200)
                {
                    // ScaleX and ScaleY are set equal in every branch, so it makes no difference
                    // which one multiplies each offset.
                    scale.ScaleX = 1.5;
                    scale.ScaleY = 1.5;
                    CanvasScroll.ScrollToVerticalOffset(scale.ScaleX * 1100);
                    CanvasScroll.ScrollToHorizontalOffset(scale.ScaleY * 1000);
                }
                else if (max_PlattenMassX_PlattenMassY >= 200 && max_PlattenMassX_PlattenMassY < 300)
                {
                    scale.ScaleX = 1.5;
                    scale.ScaleY = 1.5;
                    CanvasScroll.ScrollToVerticalOffset(scale.ScaleX * 1100);
                    CanvasScroll.ScrollToHorizontalOffset(scale.ScaleY * 1000);
                }
                else if (max_PlattenMassX_PlattenMassY >= 300 && max_PlattenMassX_PlattenMassY < 400)
                {
                    scale.ScaleX = 1.37;
                    scale.ScaleY = 1.37;
                    CanvasScroll.ScrollToVerticalOffset(scale.ScaleX * 1080);
                    CanvasScroll.ScrollToHorizontalOffset(scale.ScaleY * 980);
                }
                else if (max_PlattenMassX_PlattenMassY >= 400 && max_PlattenMassX_PlattenMassY < 500)
                {
                    scale.ScaleX = 1.22;
                    scale.ScaleY = 1.22;
                    CanvasScroll.ScrollToVerticalOffset(scale.ScaleX * 1030);
                    CanvasScroll.ScrollToHorizontalOffset(scale.ScaleY * 900);
                }
                else if (max_PlattenMassX_PlattenMassY >= 500 && max_PlattenMassX_PlattenMassY < 600)
                {
                    scale.ScaleX = 1.12;
                    scale.ScaleY = 1.12;
                    CanvasScroll.ScrollToVerticalOffset(scale.ScaleX * 987);
                    CanvasScroll.ScrollToHorizontalOffset(scale.ScaleY * 850);
                }
                else if (max_PlattenMassX_PlattenMassY >= 600 && max_PlattenMassX_PlattenMassY < 700)
                {
                    scale.ScaleX = 1.02;
                    scale.ScaleY = 1.02;
                    CanvasScroll.ScrollToVerticalOffset(scale.ScaleX * 940);
                    CanvasScroll.ScrollToHorizontalOffset(scale.ScaleY * 800);
                }
                else if (max_PlattenMassX_PlattenMassY >= 700 && max_PlattenMassX_PlattenMassY < 800)
                {
                    scale.ScaleX = 0.93;
                    scale.ScaleY = 0.93;
                    CanvasScroll.ScrollToVerticalOffset(scale.ScaleX * 880);
                    CanvasScroll.ScrollToHorizontalOffset(scale.ScaleY * 720);
                }
                else if (max_PlattenMassX_PlattenMassY >= 800 && max_PlattenMassX_PlattenMassY < 900)
                {
                    scale.ScaleX = 0.86;
                    scale.ScaleY = 0.86;
                    CanvasScroll.ScrollToVerticalOffset(scale.ScaleX * 835);
                    CanvasScroll.ScrollToHorizontalOffset(scale.ScaleY * 660);
                }
                else if (max_PlattenMassX_PlattenMassY >= 900 && max_PlattenMassX_PlattenMassY < 1000)
                {
                    scale.ScaleX = 0.80;
                    scale.ScaleY = 0.80;
                    CanvasScroll.ScrollToVerticalOffset(scale.ScaleX * 785);
                    CanvasScroll.ScrollToHorizontalOffset(scale.ScaleY * 600);
                }
                else if (max_PlattenMassX_PlattenMassY >= 1000 && max_PlattenMassX_PlattenMassY < 1100)
                {
                    scale.ScaleX = 0.75;
                    scale.ScaleY = 0.75;
                    CanvasScroll.ScrollToVerticalOffset(scale.ScaleX * 735);
                    CanvasScroll.ScrollToHorizontalOffset(scale.ScaleY * 540);
                }
                else if (max_PlattenMassX_PlattenMassY >= 1100 && max_PlattenMassX_PlattenMassY < 1200)
                {
                    scale.ScaleX = 0.70;
                    scale.ScaleY = 0.70;
                    CanvasScroll.ScrollToVerticalOffset(scale.ScaleX * 680);
                    CanvasScroll.ScrollToHorizontalOffset(scale.ScaleY * 470);
                }
                else if (max_PlattenMassX_PlattenMassY >= 1200 && max_PlattenMassX_PlattenMassY < 1300)
                {
                    scale.ScaleX = 0.66;
                    scale.ScaleY = 0.66;
                    CanvasScroll.ScrollToVerticalOffset(scale.ScaleX * 635);
                    CanvasScroll.ScrollToHorizontalOffset(scale.ScaleY * 400);
                }
                else if (max_PlattenMassX_PlattenMassY >= 1300 && max_PlattenMassX_PlattenMassY < 1400)
                {
                    scale.ScaleX = 0.62;
                    scale.ScaleY = 0.62;
                    CanvasScroll.ScrollToVerticalOffset(scale.ScaleX * 580);
                    CanvasScroll.ScrollToHorizontalOffset(scale.ScaleY * 370);
                }
                else if (max_PlattenMassX_PlattenMassY >= 1400 && max_PlattenMassX_PlattenMassY < 1500)
                {
                    scale.ScaleX = 0.58;
                    scale.ScaleY = 0.58;
                    CanvasScroll.ScrollToVerticalOffset(scale.ScaleX * 530);
                    CanvasScroll.ScrollToHorizontalOffset(scale.ScaleY * 400);
                }
                else if (max_PlattenMassX_PlattenMassY >= 1500 && max_PlattenMassX_PlattenMassY < 1700)
                {
                    scale.ScaleX = 0.52;
                    scale.ScaleY = 0.52;
                    CanvasScroll.ScrollToVerticalOffset(scale.ScaleX * 400);
                    CanvasScroll.ScrollToHorizontalOffset(scale.ScaleY * 400);
                }
                else
                {
                    scale.ScaleX = 0.40;
                    scale.ScaleY = 0.40;
                    CanvasScroll.ScrollToVerticalOffset(scale.ScaleX * 400);
                    CanvasScroll.ScrollToHorizontalOffset(scale.ScaleY * 400);
                }
            }

            // The restored window uses the same plate size, transform handling and band table as
            // the maximised case.
            if (this.WindowState == WindowState.Normal)
            {
                var max_PlattenMassX_PlattenMassY = 0.0;
                if (viewModel.AktiveAnkerplatte.PlattenEckpunkte[0].X * 2 > viewModel.AktiveAnkerplatte.PlattenEckpunkte[0].Y * 2)
                {
                    max_PlattenMassX_PlattenMassY = (viewModel.AktiveAnkerplatte.PlattenEckpunkte[0].X * 2);
                }
                else
                {
                    max_PlattenMassX_PlattenMassY = (viewModel.AktiveAnkerplatte.PlattenEckpunkte[0].Y * 2);
                }

                // get the ScaleTransform
                ScaleTransform scale = G2DCanvas.LayoutTransform as ScaleTransform;
                if (scale == null)
                {
                    scale = new ScaleTransform();
                    G2DCanvas.LayoutTransform = scale;
                }
                // These are the same bands as in the maximised case, so both states end with the
                // same zoom and scroll position for a given plate.
                if (max_PlattenMassX_PlattenMassY > 1 && max_PlattenMassX_PlattenMassY < 200)
                {
                    scale.ScaleX = 1.5;
                    scale.ScaleY = 1.5;
                    CanvasScroll.ScrollToVerticalOffset(scale.ScaleX * 1100);
                    CanvasScroll.ScrollToHorizontalOffset(scale.ScaleY * 1000);
                }
                else if (max_PlattenMassX_PlattenMassY >= 200 && max_PlattenMassX_PlattenMassY < 300)
                {
                    scale.ScaleX = 1.5;
                    scale.ScaleY = 1.5;
                    CanvasScroll.ScrollToVerticalOffset(scale.ScaleX * 1100);
                    CanvasScroll.ScrollToHorizontalOffset(scale.ScaleY * 1000);
                }
                else if (max_PlattenMassX_PlattenMassY >= 300 && max_PlattenMassX_PlattenMassY < 400)
                {
                    scale.ScaleX = 1.37;
                    scale.ScaleY = 1.37;
                    CanvasScroll.ScrollToVerticalOffset(scale.ScaleX * 1080);
                    CanvasScroll.ScrollToHorizontalOffset(scale.ScaleY * 980);
                }
                else if (max_PlattenMassX_PlattenMassY >= 400 && max_PlattenMassX_PlattenMassY < 500)
                {
                    scale.ScaleX = 1.22;
                    scale.ScaleY = 1.22;
                    CanvasScroll.ScrollToVerticalOffset(scale.ScaleX * 1030);
                    CanvasScroll.ScrollToHorizontalOffset(scale.ScaleY * 900);
                }
                else if (max_PlattenMassX_PlattenMassY >= 500 && max_PlattenMassX_PlattenMassY < 600)
                {
                    scale.ScaleX = 1.12;
                    scale.ScaleY = 1.12;
                    CanvasScroll.ScrollToVerticalOffset(scale.ScaleX * 987);
                    CanvasScroll.ScrollToHorizontalOffset(scale.ScaleY * 850);
                }
                else if (max_PlattenMassX_PlattenMassY >= 600 && max_PlattenMassX_PlattenMassY < 700)
                {
                    scale.ScaleX = 1.02;
                    scale.ScaleY = 1.02;
                    CanvasScroll.ScrollToVerticalOffset(scale.ScaleX * 940);
                    CanvasScroll.ScrollToHorizontalOffset(scale.ScaleY * 800);
                }
                else if (max_PlattenMassX_PlattenMassY >= 700 && max_PlattenMassX_PlattenMassY < 800)
                {
                    scale.ScaleX = 0.93;
                    scale.ScaleY = 0.93;
                    CanvasScroll.ScrollToVerticalOffset(scale.ScaleX * 880);
                    CanvasScroll.ScrollToHorizontalOffset(scale.ScaleY * 720);
                }
                else if (max_PlattenMassX_PlattenMassY >= 800 && max_PlattenMassX_PlattenMassY < 900)
                {
                    scale.ScaleX = 0.86;
                    scale.ScaleY = 0.86;
                    CanvasScroll.ScrollToVerticalOffset(scale.ScaleX * 835);
                    CanvasScroll.ScrollToHorizontalOffset(scale.ScaleY * 660);
                }
                else if (max_PlattenMassX_PlattenMassY >= 900 && max_PlattenMassX_PlattenMassY < 1000)
                {
                    scale.ScaleX = 0.80;
                    scale.ScaleY = 0.80;
                    CanvasScroll.ScrollToVerticalOffset(scale.ScaleX * 785);
                    CanvasScroll.ScrollToHorizontalOffset(scale.ScaleY * 600);
                }
                else if (max_PlattenMassX_PlattenMassY >= 1000 && max_PlattenMassX_PlattenMassY < 1100)
                {
                    scale.ScaleX = 0.75;
                    scale.ScaleY = 0.75;
                    CanvasScroll.ScrollToVerticalOffset(scale.ScaleX * 735);
                    CanvasScroll.ScrollToHorizontalOffset(scale.ScaleY * 540);
                }
                else if (max_PlattenMassX_PlattenMassY >= 1100 && max_PlattenMassX_PlattenMassY < 1200)
                {
                    scale.ScaleX = 0.70;
                    scale.ScaleY = 0.70;
                    CanvasScroll.ScrollToVerticalOffset(scale.ScaleX * 680);
                    CanvasScroll.ScrollToHorizontalOffset(scale.ScaleY * 470);
                }
                else if (max_PlattenMassX_PlattenMassY >= 1200 && max_PlattenMassX_PlattenMassY < 1300)
                {
                    scale.ScaleX = 0.66;
                    scale.ScaleY = 0.66;
                    CanvasScroll.ScrollToVerticalOffset(scale.ScaleX * 635);
                    CanvasScroll.ScrollToHorizontalOffset(scale.ScaleY * 400);
                }
                else if (max_PlattenMassX_PlattenMassY >= 1300 && max_PlattenMassX_PlattenMassY < 1400)
                {
                    scale.ScaleX = 0.62;
                    scale.ScaleY = 0.62;
                    CanvasScroll.ScrollToVerticalOffset(scale.ScaleX * 580);
                    CanvasScroll.ScrollToHorizontalOffset(scale.ScaleY * 370);
                }
                else if (max_PlattenMassX_PlattenMassY >= 1400 && max_PlattenMassX_PlattenMassY < 1500)
                {
                    scale.ScaleX = 0.58;
                    scale.ScaleY = 0.58;
                    CanvasScroll.ScrollToVerticalOffset(scale.ScaleX * 530);
                    CanvasScroll.ScrollToHorizontalOffset(scale.ScaleY * 400);
                }
                else if (max_PlattenMassX_PlattenMassY >= 1500 && max_PlattenMassX_PlattenMassY < 1700)
                {
                    scale.ScaleX = 0.52;
                    scale.ScaleY = 0.52;
                    CanvasScroll.ScrollToVerticalOffset(scale.ScaleX * 400);
                    CanvasScroll.ScrollToHorizontalOffset(scale.ScaleY * 400);
                }
                else
                {
                    scale.ScaleX = 0.40;
                    scale.ScaleY = 0.40;
                    CanvasScroll.ScrollToVerticalOffset(scale.ScaleX * 400);
                    CanvasScroll.ScrollToHorizontalOffset(scale.ScaleY * 400);
                }
            }

        }
    }
}
