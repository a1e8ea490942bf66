/*
 * Handles the 2D anchor editor canvas: placing new anchors at the mouse position, selecting and
 * dragging them, deleting them with a right click, and turning round holes into horizontal or
 * vertical slots. The code keeps three lists in step by index: viewModel.Coordinatelist,
 * DuebelListe2D and textBoxes. Canvas elements and holes are matched to them by the anchor id
 * stored in each Uid. Model coordinates have their origin at the canvas centre with y pointing up,
 * so every canvas conversion halves the canvas size and flips y. After most changes the handlers
 * redraw the dimension chains through StandardMassketten, and the mouse handlers also call
 * InnereMaskettenDraw and CanChangeTextbox.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using AnchorDesign.Backend;
using AnchorDesign.Backend.Editoren.Editor2D;
using System.Windows.Shapes;
using AnchorDesign.View.ViewModels;
using System.Text.RegularExpressions;

namespace AnchorDesign.View.Views
{
    /// <summary>
    /// Interaction logic for DuebelEditor.xaml
    /// </summary>
    public partial class DuebelEditor : Window
    {
        #region Ankersetzen

        /// <summary>
        /// Creates a round anchor at scrollMousePoint. It records the anchor in the coordinate,
        /// shape, label and hole lists, widens the concrete border when the anchor lies near or
        /// past an edge, and wires the mouse handlers.
        /// </summary>
        private void Ankersetzten()
        {
            Duebel2D duebel2d = new Duebel2D(duebel2Did, duebel2DXCoords, duebel2DYCoords, width, height, duebelColor);

            #region Canvas

            duebel2d.Stroke = Brushes.White;
            duebel2d.StrokeThickness = 0.8;
            duebel2d.Height = DurchmesserAnker;
            duebel2d.Width = DurchmesserAnker;

            // The new id is the highest existing id plus one, so ids 0, 1 and 4 give 5. Last()
            // needs at least one entry in Coordinatelist.
            duebel2d.Uid = (viewModel.Coordinatelist.OrderBy(t => t.id).Last().id + 1).ToString();

            // The tooltip and label show id + 1, so anchor id 5 is displayed as "6".
            duebel2d.Duebel2Did = Convert.ToInt32(duebel2d.Uid);
            Koordinatenachsen.Children.Add(duebel2d);

            // lochPunkte gets the click point followed by every hole of the active group. The loop
            // leaves Duebel2DXCoords/YCoords set to the last hole's position.
            lochPunkte.Add(new System.Windows.Point(scrollMousePoint.X, scrollMousePoint.Y));
            foreach (Loch l in aktiveAnkerGruppe.Loecher)
            {               
                lochPunkte.Add(new System.Windows.Point(l.X, l.Y));
                duebel2d.Duebel2DXCoords = l.X;
                duebel2d.Duebel2DYCoords = l.Y;
            }

            // Converts the click to model coordinates with the origin at the canvas centre. For a
            // 400-wide canvas, a diameter of 10 and a click at X 250, the result is (200 - 5 -
            // 250) · -1 = 55. Y is measured upward in the same way.
            double XCoordinateDuebel = ((G2DCanvas.Width / 2) - (DurchmesserAnker / 2) - scrollMousePoint.X) * -1;//Wie im node rot, X 39.5 bzw -39.5
            double YCoordinateDuebel = ((G2DCanvas.Height / 2) - (DurchmesserAnker / 2) - scrollMousePoint.Y);              //Wie im node blau, Y 84.0 bzw -84.0

            AnchorCounter++;
            viewModel.ListXPoint = XCoordinateDuebel;
            viewModel.ListYPoint = YCoordinateDuebel;

            DuebelListe2D.Add(duebel2d);
            // The coordinate entry keeps the upward Y. The hole added to aktiveAnkerGruppe.Loecher
            // stores the negated Y.
            viewModel.Coordinatelist.Add(new Backend.Coordinates(XCoordinateDuebel,YCoordinateDuebel, duebel2d.Duebel2Did));
            viewModel.Coordinatelist[viewModel.Coordinatelist.Count - 1].rundloch = true;
            aktiveAnkerGruppe.Loecher.Add(new Loch(new LochDim(1, 1, true), new LochDim(1, 1, true), null, XCoordinateDuebel,(-1) * YCoordinateDuebel, 0,0 ));
            uniqueI++;

            //Verschiebung des Ankers in den Bereich der Maus, da falsche Koordinaten Nannte

            duebel2d.SetValue(Canvas.LeftProperty, scrollMousePoint.X);//Hintergrund Punkt Koordinate klick
            // Tooltip and label both use id + 1, matching the numbering used in the other
            // handlers.
            duebel2d.SetValue(Canvas.TopProperty, scrollMousePoint.Y);
            duebel2d.ToolTip = (duebel2d.Duebel2Did + 1).ToString();

            //Adjustment der Leisten Borders
            viewModel.RealAnkerSetX = scrollMousePoint.X;
            viewModel.RealAnkerSetY = scrollMousePoint.Y;

            RealSetAnkerX = viewModel.RealAnkerSetX;
            RealSetAnkerY = viewModel.RealAnkerSetY;

            //Falls beyond rechts + Rand
            if (RealSetAnkerX > SmallestX + RWidht)
            {
                // Right overshoot is click X + 100 - (SmallestX + RWidht). With SmallestX 50,
                // RWidht 300 and a click at 400, it is 150. DifferenzRechts2 keeps the largest
                // value seen so far.
                mustChangeSizeRight = true;
                DifferenzRechts = RealSetAnkerX + 100 - (SmallestX + RWidht);

                if (DifferenzRechts >= DifferenzRechts2)
                {
                    DifferenzRechts2 = DifferenzRechts;
                }
            }
            //Falls links beyond + Rand
            if (RealSetAnkerX < SmallestX)
            {
                // Left overshoot is SmallestX - X + 100, so SmallestX 50 and a click at 30 give
                // 120. The largest value is kept.
                mustChangeSizeLeft = true;
                DifferenzLinks = SmallestX - RealSetAnkerX + 100;

                if (DifferenzLinks >= DifferenzLinks2)
                {
                    DifferenzLinks2 = DifferenzLinks;
                }
            }
            // The top edge is extended when the click lies less than 100 below SmallestY. The gap
            // SmallestY + 100 - Y is kept at its maximum.
            if (RealSetAnkerY < SmallestY + 100)
            {
                mustChangeSizeTop = true;
                DifferenzOben = SmallestY + 100 - RealSetAnkerY;

                if (DifferenzOben >= DifferenzOben2)
                {
                    DifferenzOben2 = DifferenzOben;
                }
            }

            // The bottom difference is stored as a negative number and the most negative value is
            // kept. With SmallestY 0 and Rheight 300, a click at 280 gives -20 and then -80; a
            // click at 350 gives 50 and then -150.
            if (RealSetAnkerY > SmallestY - 100 + Rheight)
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



            // The number label is not added to the canvas. It is drawn into a BitmapCacheBrush at
            // 1000× scale and used as the anchor's fill.
            duebel2d.TextBox = new System.Windows.Controls.TextBlock();
            duebel2d.TextBox.Text = (duebel2d.Duebel2Did + 1).ToString();


            duebel2d.TextBox.Foreground = Brushes.White;
            duebel2d.TextBox.Background = Brushes.RoyalBlue;
            duebel2d.TextBox.Padding = new Thickness(1.5);
            duebel2d.TextBox.FontFamily = new System.Windows.Media.FontFamily("Arial");
            duebel2d.TextBox.FontSize = 6;

            activeTextBlock = duebel2d.TextBox;
            activeTextBlock.Uid = duebel2d.Duebel2Did.ToString();
            // The label is appended to textBoxes, so its index matches the new Coordinatelist
            // entry.
            textBoxes.Add(activeTextBlock);

            BitmapCacheBrush txtTexture = new BitmapCacheBrush();
            txtTexture.BitmapCache = new BitmapCache();
            txtTexture.BitmapCache.RenderAtScale = 1000;
            txtTexture.Target = activeTextBlock;
            txtTexture.BitmapCache.SnapsToDevicePixels = true;

            duebel2d.Fill = txtTexture;
            // The view model gets the running extremes, not only the values from this click.
            viewModel.DifferenzLinks = DifferenzLinks2;
            viewModel.DifferenzRechts = DifferenzRechts2;
            viewModel.DifferenzOben = DifferenzOben2;
            viewModel.DifferenzUnten = DifferenzUnten2;



            // The concrete polygon and its edges are redrawn, presumably so that any border change
            // above becomes visible.
            drawBeton(ref BetonPolygon, ref G2DCanvas, System.Windows.Media.Colors.LightGray, 0.6, System.Windows.Media.Colors.Gray);
            drawBetonRaender(ref BetonRaender, ref G2DCanvas, System.Windows.Media.Colors.LightGray, 0.6, Colors.LightGray);


            // Two MouseMove handlers are attached: one for the background grid and one for
            // dragging the anchor.
            duebel2d.MouseMove += new MouseEventHandler(HintergrundRaster_MouseMove);
            duebel2d.MouseRightButtonDown += new System.Windows.Input.MouseButtonEventHandler(EditorDuebel_MouseRightButtonDown);
            duebel2d.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(EditorDuebel_MouseLeftButtonDown);
           duebel2d.MouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(EditorDuebel_MouseLeftButtoUp);
            duebel2d.MouseMove += new System.Windows.Input.MouseEventHandler(EditorDuebel_Mouse_Move);

            EditorDuebelMove =(System.Windows.Shapes.Rectangle) EditorDuebel;
            // Redraws the dimension chains with the new anchor included.
            StandardMassketten();
            #endregion
        }


        #endregion





        #region Leisten/ Anker Verschieben
        //############################################# Leisten Verschieben-Start #############################
        private void EditorDuebel_MouseLeftButtoUp(object sender, MouseButtonEventArgs e)
        {
            // e.OriginalSource must be a Shape; the cast throws otherwise.
            AusgewaehlterAnker = (Shape)e.OriginalSource;

            Shape shapeloch = (Shape)e.OriginalSource;


            // Ends the drag started in EditorDuebel_MouseLeftButtonDown and releases the mouse
            // capture taken there.
            DefaulMasketten = true;
            leftpressedAnkerMove = false;
            e.Handled = true;

            _isRectDragInProg = false;
            shapeloch.ReleaseMouseCapture();

            // Unlike the placement code, no half-diameter is subtracted here. A release at X 260
            // on a 400-wide canvas gives 60.
            double XCoordinateDuebel = ((G2DCanvas.Width / 2) - (e.GetPosition(G2DCanvas).X)) * -1;
            double YCoordinateDuebel = ((G2DCanvas.Height / 2) - (e.GetPosition(G2DCanvas).Y));

            viewModel.YCoordinate = YCoordinateDuebel;
            viewModel.XCoordinate = XCoordinateDuebel;

            // Slots are converted first so that the dimension chains and text boxes drawn next
            // include the changed hole shapes. Afterwards aktiveAnkerGruppe.Loecher is set to the
            // selected group's hole list.
            ToLanglochByPosition();
            StandardMassketten();
            InnereMaskettenDraw();
            CanChangeTextbox();
            aktiveAnkerGruppe.Loecher = MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher;

        }

        /// <summary>
        /// Compares every slot (rundloch false) with every round hole of a different id. A round
        /// hole whose truncated x matches a horizontal slot becomes a horizontal slot. One whose
        /// truncated y matches a vertical slot becomes a vertical slot.
        /// </summary>
        private void ToLanglochByPosition()
        {
            for (int i = 0; i <= viewModel.Coordinatelist.Count - 1; i++)
            {
                for (int i1 = 0; i1 < viewModel.Coordinatelist.Count; i1++)
                {
                    if (viewModel.Coordinatelist[i].id != viewModel.Coordinatelist[i1].id)//jeden Anker gegenüberstellen mit jedem Anderen, wo die IDs nicht gleich sind
                    {
                        if (viewModel.Coordinatelist[i].rundloch == false)
                        {
                            if (viewModel.Coordinatelist[i1].rundloch == true)
                            {
                                // Both x values go through TruncateFunction on their string form
                                // and are then compared for exact equality.
                                double a0 = Convert.ToDouble(TruncateFunction(viewModel.Coordinatelist[i].xCoordinate.ToString()));
                                if (Convert.ToDouble(TruncateFunction(viewModel.Coordinatelist[i1].xCoordinate.ToString())) == a0)
                                {
                                    if (viewModel.Coordinatelist[i].horizontal == true)
                                    {

                                        MainViewModel mvm = MainWindow.mainViewModel;
                                        // The hole at index i1 of the selected group's Loecher is
                                        // changed. This relies on Loecher having the same order as
                                        // Coordinatelist.
                                        double laenge = (double)mvm.LaengeLangloch;
                                        double breite = (double)mvm.DurchmesserRundloch;

                                        double posX = 0;
                                        double posY = 0;
                                        int idWert = 0;
                                        MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[i1].ApLoch.Rund = false;
                                        MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[i1].ApLoch.Breite = laenge;
                                        MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[i1].ApLoch.Hoehe = breite;
                                        viewModel.Coordinatelist[i1].rundloch =false;

                                        // Matching elements are collected first and removed
                                        // afterwards, because removing from Children while
                                        // enumerating it would throw.
                                        Collection<UIElement> foundElements = new Collection<UIElement>();

                                        foreach (UIElement children in Koordinatenachsen.Children)
                                        {
                                            if (Regex.IsMatch(children.Uid, @"^\d+") == true)//Idenfiziere den UIelements (TextBoxen und Langloeher) mit der zu löschenden Id
                                            {
                                                if (children.Uid == viewModel.Coordinatelist[i1].id.ToString())
                                                {
                                                    foundElements.Add(children);
                                                }

                                            }
                                        }
                                        foreach (UIElement identifier in foundElements)
                                        {
                                            Koordinatenachsen.Children.Remove(identifier);
                                        }
                                        posX = viewModel.Coordinatelist[i1].xCoordinate;
                                        posY = viewModel.Coordinatelist[i1].yCoordinate;
                                        idWert = viewModel.Coordinatelist[i1].id;

                                        // The entry is removed and a new Coordinates object with
                                        // the same position and id is inserted at the same index.
                                        // The shape list is updated the same way, so all the lists
                                        // stay aligned.
                                        viewModel.Coordinatelist.Remove(viewModel.Coordinatelist[i1]);

                                        DuebelListe2D.RemoveAt(i1);

                                        Rectangle EditorDuebelKanter = new Rectangle();
                                        EditorDuebelKanter.Stroke = Brushes.White;
                                        EditorDuebelKanter.StrokeThickness = 0.8;
                                        EditorDuebelKanter.Fill = Brushes.RoyalBlue;
                                        EditorDuebelKanter.Height = breite;
                                        EditorDuebelKanter.Width = laenge;
                                        EditorDuebelKanter.Width = laenge;
                                        EditorDuebelKanter.Height = breite;
                                        double rx = 0;

                                        // The corner radius is half the shorter side, which rounds
                                        // the slot ends. For laenge 20 and breite 10 it is 5;
                                        // equal sides leave it at 0.
                                        if (breite < laenge)
                                        {
                                            rx = (breite) / 2;
                                        }

                                        if (breite > laenge)
                                        {
                                            rx = (laenge) / 2;

                                        }
                                        EditorDuebelKanter.RadiusX = (rx);
                                        EditorDuebelKanter.RadiusY = (rx);

                                        lochPunkte.Add(new System.Windows.Point(posX, posY));
                                        AnchorCounter = (double)aktiveAnkerGruppe.Loecher.Count;
                                        viewModel.Coordinatelist.Insert(i1, new Backend.Coordinates(posX, posY, idWert));//Deleted Item Coordinates                                                                                               
                                        // ResetItem raises ListChanged for the replaced entry.
                                        // Removing the handler before adding it keeps one
                                        // subscription when there was at most one.
                                        viewModel.Coordinatelist.ResetItem(i1);
                                        viewModel.Coordinatelist[i1].horizontal = true;
                                        viewModel.Coordinatelist.ListChanged -= OnBindingListChanged;
                                        viewModel.Coordinatelist.ListChanged += OnBindingListChanged;
                                        uniqueI++;

                                        // Converts model to canvas coordinates for the rectangle's
                                        // top-left corner. For a 400 × 400 canvas, laenge 20,
                                        // breite 10 and position (55, 45), it gives left 245 and
                                        // top 150.
                                        double X = (G2DCanvas.Width / 2) - (laenge / 2) + posX;
                                        double Y = (G2DCanvas.Height / 2) - (breite / 2) + (posY) * (-1);

                                        Canvas.SetLeft(EditorDuebelKanter, X);//Hintergrund Punkt Koordinate klick
                                        Canvas.SetTop(EditorDuebelKanter, Y);
                                        EditorDuebelKanter.ToolTip = (idWert + 1).ToString();

                                        viewModel.TextDuebelID = (idWert + 1).ToString();
                                        EditorDuebelKanter.Uid = (idWert).ToString();
                                        activeTextBlock = new TextBlock();
                                        activeTextBlock.Uid = EditorDuebelKanter.Uid;
                                        // The new label replaces the old one at i1, keeping
                                        // textBoxes aligned with Coordinatelist.
                                        textBoxes[i1] = activeTextBlock;
                                        activeTextBlock.Foreground = Brushes.White;
                                        activeTextBlock.Background = Brushes.RoyalBlue;
                                        if (breite < laenge)
                                        {
                                            activeTextBlock.Padding = new Thickness(4, 1, 4, 1);
                                        }
                                        else
                                        {
                                            activeTextBlock.Padding = new Thickness(1.5, 4, 1.5, 4);

                                        }

                                        activeTextBlock.FontSize = 6;
                                        activeTextBlock.FontFamily = new System.Windows.Media.FontFamily("Arial");
                                        activeTextBlock.Text = (idWert + 1).ToString();
                                        BitmapCacheBrush txtTexture = new BitmapCacheBrush();
                                        txtTexture.BitmapCache = new BitmapCache();
                                        txtTexture.BitmapCache.RenderAtScale = 100;
                                        txtTexture.Target = activeTextBlock;
                                        txtTexture.BitmapCache.SnapsToDevicePixels = true;
                                        EditorDuebelKanter.Fill = txtTexture;

                                        Koordinatenachsen.Children.Insert(i1, EditorDuebelKanter);
                                        DuebelListe2D.Insert(i1, EditorDuebelKanter);

                                        EditorDuebelKanter.MouseRightButtonDown += new MouseButtonEventHandler(EditorDuebel_MouseRightButtonDown);//Prüft ob irgendein Anker mit Rechtsklick angeklickt wurde, prüft es mit irgendeinem Shape da jeder Anker ein Shape ist
                                        EditorDuebelKanter.MouseLeftButtonDown += new MouseButtonEventHandler(EditorDuebel_MouseLeftButtonDown);//Prüft ob irgendein Anker mit linken Mausklick angeklickt wurde, prüft es mit irgendeinem Shape da jeder Anker ein Shape ist
                                        EditorDuebelKanter.MouseLeftButtonUp += new MouseButtonEventHandler(EditorDuebel_MouseLeftButtoUp);//Implements mouse logic for Moving Anchors around
                                        EditorDuebelKanter.MouseLeftButtonUp += new MouseButtonEventHandler(EditorDuebel_MouseLeftButtoUp);
                                        EditorDuebelKanter.MouseMove += new MouseEventHandler(EditorDuebel_Mouse_Move);
                                    }

                                }
                                double a1 = Convert.ToDouble(TruncateFunction(viewModel.Coordinatelist[i].yCoordinate.ToString()));
                                if (Convert.ToDouble(TruncateFunction(viewModel.Coordinatelist[i1].yCoordinate.ToString())) == a1)
                                {

                                    // The vertical case mirrors the horizontal one with width and
                                    // height swapped. The hole's Breite is breite and its Hoehe is
                                    // laenge.
                                    if (viewModel.Coordinatelist[i].vertikal == true)
                                    {
                                        MainViewModel mvm = MainWindow.mainViewModel;
                                        double laenge = (double)mvm.LaengeLangloch; ;
                                        double breite = (double)mvm.DurchmesserRundloch; ;

                                        double posX = 0;
                                        double posY = 0;
                                        int idWert = 0;

                                        MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[i1].ApLoch.Rund = false;
                                        MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[i1].ApLoch.Breite = breite;
                                        MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[i1].ApLoch.Hoehe = laenge;

                                        viewModel.Coordinatelist[i1].rundloch = false;


                                        Collection<UIElement> foundElements = new Collection<UIElement>();

                                        foreach (UIElement children in Koordinatenachsen.Children)
                                        {
                                            if (Regex.IsMatch(children.Uid, @"^\d+") == true)//Idenfiziere den UIelements (TextBoxen und Langloeher) mit der zu löschenden Id
                                            {
                                                if (children.Uid == viewModel.Coordinatelist[i1].id.ToString())
                                                {
                                                    foundElements.Add(children);
                                                }

                                            }
                                        }
                                        foreach (UIElement identifier in foundElements)
                                        {
                                            Koordinatenachsen.Children.Remove(identifier);
                                        }

                                        posX = viewModel.Coordinatelist[i1].xCoordinate;
                                        posY = viewModel.Coordinatelist[i1].yCoordinate;
                                        idWert = viewModel.Coordinatelist[i1].id;
                                        viewModel.Coordinatelist.Remove(viewModel.Coordinatelist[i1]);
                                        DuebelListe2D.RemoveAt(i1);

                                        Rectangle EditorDuebelKanter = new Rectangle();
                                        EditorDuebelKanter.Stroke = Brushes.White;
                                        EditorDuebelKanter.StrokeThickness = 0.8;
                                        EditorDuebelKanter.Fill = Brushes.RoyalBlue;

                                        EditorDuebelKanter.Height = laenge;
                                        EditorDuebelKanter.Width = breite;

                                        EditorDuebelKanter.Width = breite;
                                        EditorDuebelKanter.Height = laenge;

                                        double rx = 0;

                                        if (breite < laenge)
                                        {
                                            rx = (breite) / 2;
                                        }

                                        if (breite > laenge)
                                        {
                                            rx = (laenge) / 2;
                                        }

                                        EditorDuebelKanter.RadiusX = (rx);
                                        EditorDuebelKanter.RadiusY = (rx);
                                        lochPunkte.Add(new System.Windows.Point(posX, posY));
                                        AnchorCounter = (double)aktiveAnkerGruppe.Loecher.Count;
                                        viewModel.Coordinatelist.Insert(i1, new Backend.Coordinates(posX, posY, idWert));//Deleted Item Coordinates                                                                                               
                                        viewModel.Coordinatelist.ResetItem(i1);
                                        viewModel.Coordinatelist[i1].vertikal = true;
                                        viewModel.Coordinatelist.ListChanged -= OnBindingListChanged;
                                        viewModel.Coordinatelist.ListChanged += OnBindingListChanged;
                                        uniqueI++;

                                        // Here the half-width uses breite and the half-height uses
                                        // laenge, matching the upright rectangle.
                                        double X = (G2DCanvas.Width / 2) - (breite / 2) + (posX);
                                        double Y = (G2DCanvas.Height / 2) - (laenge / 2) + (posY) * (-1);
                                        Canvas.SetLeft(EditorDuebelKanter, X);//Hintergrund Punkt Koordinate klick
                                        Canvas.SetTop(EditorDuebelKanter, Y);
                                        EditorDuebelKanter.ToolTip = (idWert + 1).ToString();
                                        viewModel.TextDuebelID = (idWert + 1).ToString();
                                        EditorDuebelKanter.Uid = (idWert).ToString();
                                        activeTextBlock = new TextBlock();
                                        activeTextBlock.Text = (idWert + 1).ToString();
                                        // The label is replaced by removal and insertion at i1,
                                        // which has the same effect as the assignment in the
                                        // horizontal branch.
                                        textBoxes.RemoveAt(i1);
                                        activeTextBlock.Uid = EditorDuebelKanter.Uid.ToString();
                                        textBoxes.Insert(i1, activeTextBlock);
                                        textBoxes[i1].Background = Brushes.RoyalBlue;
                                        textBoxes[i1].Foreground = Brushes.White;
                                        if (breite < laenge)
                                        {
                                            activeTextBlock.Padding = new Thickness(4, 1, 4, 1);
                                        }
                                        else
                                        {
                                            activeTextBlock.Padding = new Thickness(1.5, 4, 1.5, 4);

                                        }


                                        activeTextBlock.FontSize = 6;
                                        activeTextBlock.FontFamily = new System.Windows.Media.FontFamily("Arial");
                                        BitmapCacheBrush txtTexture = new BitmapCacheBrush();
                                        txtTexture.BitmapCache = new BitmapCache();
                                        txtTexture.BitmapCache.RenderAtScale = 100;
                                        txtTexture.Target = activeTextBlock;
                                        txtTexture.BitmapCache.SnapsToDevicePixels = true;
                                        EditorDuebelKanter.Fill = txtTexture;

                                        Koordinatenachsen.Children.Insert(i1, EditorDuebelKanter);
                                        DuebelListe2D.Insert(i1, EditorDuebelKanter);

                                        EditorDuebelKanter.MouseRightButtonDown += new MouseButtonEventHandler(EditorDuebel_MouseRightButtonDown);//Prüft ob irgendein Anker mit Rechtsklick angeklickt wurde, prüft es mit irgendeinem Shape da jeder Anker ein Shape ist
                                        EditorDuebelKanter.MouseLeftButtonDown += new MouseButtonEventHandler(EditorDuebel_MouseLeftButtonDown);//Prüft ob irgendein Anker mit linken Mausklick angeklickt wurde, prüft es mit irgendeinem Shape da jeder Anker ein Shape ist
                                        EditorDuebelKanter.MouseLeftButtonUp += new MouseButtonEventHandler(EditorDuebel_MouseLeftButtoUp);//Implements mouse logic for Moving Anchors around
                                        EditorDuebelKanter.MouseMove += new MouseEventHandler(EditorDuebel_Mouse_Move);

                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Highlights the clicked anchor's label. In slot editor mode it shows the slot buttons
        /// next to the anchor; otherwise it starts a drag. In both cases the dimension chains are
        /// redrawn afterwards.
        /// </summary>
        private void EditorDuebel_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            #region Marker Anteil
            MarkierenSwitch = false;
            Shape CurrentMarkedShape = (Shape)e.OriginalSource;



            // A shape with equal actual width and height is treated as a round anchor and reset to
            // DurchmesserAnker.
            if (CurrentMarkedShape.ActualWidth == CurrentMarkedShape.ActualHeight)
            {
                CurrentMarkedShape.Height = DurchmesserAnker;
                CurrentMarkedShape.Width = DurchmesserAnker;
            }



            if (e.OriginalSource is Shape)
            {

                // Every label is reset to blue first. Only the label at the clicked anchor's index
                // whose Uid matches turns dark red.
                int nummer = Convert.ToInt32(((Shape)e.OriginalSource).Uid);
                for (int i = 0; i <= viewModel.Coordinatelist.Count - 1; i++)
                {
                    textBoxes[i].Background = Brushes.RoyalBlue;
                    textBoxes[i].Foreground = Brushes.White;

                    if (nummer == viewModel.Coordinatelist[i].Id)
                    {
                        if (viewModel.Coordinatelist[i].Id.ToString().Equals(textBoxes[i].Uid) == true)
                        {
                            textBoxes[i].Background = Brushes.DarkRed;
                        }

                    }

                }
            }
            MainViewModel mvm = MainWindow.mainViewModel;
            #endregion
            #region Langloch Anteil
            if (LanglochEditor == true)
            {
                Shape RunderAnker = (Shape)e.OriginalSource;
                ShapeInfos = (Shape)e.OriginalSource;
                bool runderAnker = false;
                int test;
                // If the Uid is not a number, test stays 0 and the anchor with id 0 is used.
                int.TryParse(RunderAnker.Uid, out test);
                for (int i = 0; i < viewModel.Coordinatelist.Count(); i++)
                {
                    if (test == viewModel.Coordinatelist[i].Id)
                    {
                        runderAnker = viewModel.Coordinatelist[i].rundloch;
                    }
                }
                if (runderAnker == true)
                {
                    double posX = 0;
                    double posY = 0;
                    double laenge = (double)mvm.LaengeLangloch;
                    double breite = (double)mvm.DurchmesserRundloch;
                    for (int i = 0; i <= viewModel.Coordinatelist.Count - 1; i++)
                    {
                        if (test == viewModel.Coordinatelist[i].Id)
                        {
                            posX = viewModel.Coordinatelist[i].xCoordinate;
                            posY = viewModel.Coordinatelist[i].yCoordinate;
                            break;

                        }
                    }
                    // The buttons are placed relative to a horizontal slot's top-left corner
                    // around the clicked anchor's position.
                    double X = (G2DCanvas.Width / 2) - (laenge / 2) + (posX);
                    double Y = (G2DCanvas.Height / 2) - (breite / 2) + (posY) * (-1);



                    // Button visibility depends on the first entry in Coordinatelist that is
                    // horizontal or vertical, not on the clicked anchor. Round entries before it
                    // show both buttons.
                    int i1 = 0;
                    foreach (Backend.Coordinates item in viewModel.Coordinatelist)
                    {

                        if (viewModel.Coordinatelist[i1].horizontal == true)
                        {
                            BTNLanglochVertikal.Visibility = Visibility.Hidden;
                            BTNLanglochHorizontal.Visibility = Visibility.Visible;
                            break;
                        }
                        else if (viewModel.Coordinatelist[i1].vertikal == true)
                        {
                            BTNLanglochHorizontal.Visibility = Visibility.Hidden;
                            BTNLanglochVertikal.Visibility = Visibility.Visible;
                            break;
                        }
                        else if (viewModel.Coordinatelist[i1].rundloch == true)
                        {

                            BTNLanglochHorizontal.Visibility = Visibility.Visible;
                            BTNLanglochVertikal.Visibility = Visibility.Visible;
                        }
                        i1++;
                    }

                    // The vertical button goes at (X + 10, Y + 10) and the horizontal button 20
                    // units lower, at Y + 30.
                    Canvas.SetTop(BTNLanglochVertikal, Y + 10);
                    Canvas.SetTop(BTNLanglochVertikal, Y + 10);
                    Canvas.SetLeft(BTNLanglochVertikal, X + 10);
                    Canvas.SetLeft(BTNLanglochHorizontal, X + 10);
                    Canvas.SetTop(BTNLanglochHorizontal, Y + 30);
                }
                else
                {
                    // A slotted anchor only gets the button that turns it back into a round hole.
                    double posX = 0;
                    double posY = 0;
                    for (int i = 0; i <= viewModel.Coordinatelist.Count - 1; i++)
                    {
                        if (test == viewModel.Coordinatelist[i].Id)
                        {
                            posX = viewModel.Coordinatelist[i].xCoordinate;
                            posY = viewModel.Coordinatelist[i].yCoordinate;
                            break;

                        }
                    }
                    double laenge = (double)mvm.LaengeLangloch;
                    double breite = (double)mvm.DurchmesserRundloch;
                    double X = (G2DCanvas.Width / 2) - (laenge / 2) + (posX);
                    double Y = (G2DCanvas.Height / 2) - (breite / 2) + (posY) * (-1);
                    BTNLanglochZuRundloch.Visibility = Visibility.Visible;
                    Canvas.SetLeft(BTNLanglochZuRundloch, X + 10);
                    Canvas.SetTop(BTNLanglochZuRundloch, Y + 10);
                }
                ArrowInsideDraw = false;
            }
            #endregion
            #region Verschiebeanteil

            else
            {
                // Drag start. The shape captures the mouse so that the button-up event reaches it
                // even if the pointer leaves the shape.
                Shape Anteil2 = (Shape)e.OriginalSource;

                if (Anteil2.ActualWidth == Anteil2.ActualHeight)
                {
                    Anteil2.Height = DurchmesserAnker;
                    Anteil2.Width = DurchmesserAnker;
                }

                DefaulMasketten = false;
                leftpressedAnkerMove = true;

                _isRectDragInProg = true;
                viewModel.IDClickedShape = Anteil2.Uid;
                Anteil2.CaptureMouse();

                // The grab point is the shape's centre in its parent. An offset of (100, 50) and a
                // size of 10 give (105, 55).
                Vector offset = VisualTreeHelper.GetOffset((Shape)e.OriginalSource);
                var hintergrundOrigin = new Point(offset.X, offset.Y);

                viewModel.ClickedAnchorH = Anteil2.ActualHeight;
                viewModel.ClickedAnchorW = Anteil2.ActualWidth;
                ShapesPositionXY.X = hintergrundOrigin.X + Anteil2.ActualWidth / 2;
                ShapesPositionXY.Y = hintergrundOrigin.Y + Anteil2.ActualHeight / 2;

                // The coordinates are zeroed here and filled in again by
                // EditorDuebel_MouseLeftButtoUp on release.
                viewModel.YCoordinate = 0;
                viewModel.XCoordinate = 0;

                ArrowInsideDraw = true;
            }
            #endregion
            StandardMassketten();
            InnereMaskettenDraw();
            CanChangeTextbox();
        }

        /// <summary>
        /// Deletes the right-clicked anchor when more than one exists, so the last anchor cannot be
        /// removed.
        /// </summary>
        private void EditorDuebel_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (e.OriginalSource is Shape)
            {
                if (viewModel.Coordinatelist.Count > 1)
                {
                    Shape EditorDuebel2 = (Shape)e.OriginalSource;
                    Koordinatenachsen.Children.Remove(EditorDuebel2);
                    int duebelId = Convert.ToInt32(EditorDuebel2.Uid);
                    // The entry with the matching id is removed at the same index from the
                    // coordinate, shape and label lists, keeping them aligned.
                    for (int i = 0; i <= viewModel.Coordinatelist.Count - 1; i++)
                    {
                        if (duebelId == viewModel.Coordinatelist[i].Id)
                        {
                            viewModel.Coordinatelist.Remove(viewModel.Coordinatelist[i]);
                            DuebelListe2D.RemoveAt(i);
                            textBoxes.Remove(textBoxes[i]);
                        }

                    }
                    // Redraws the dimension chains without the deleted anchor.
                    StandardMassketten();

                }

            }
        }
        #endregion
    }
}
