/*
 * Applies a number typed into a dimension text field to anchor coordinates in
 * viewModel.Coordinatelist and moves the matching canvas elements. PerMaskettenVerschieben reads
 * textbox_1, SelectedTextfeldId and DataFromE, as stored by the key and focus handlers. It
 * branches on MarkiereAN (move a marked set of anchors or the single clicked anchor) and on
 * SelectedTextfeldId below or above 999 (X or Y dimension; Y field ids start at 1000). Each branch
 * groups anchors into columns or rows, derives a shift or new coordinate from the typed gap,
 * rewrites Coordinatelist, repositions DuebelListe2D elements and redraws the concrete outline.
 * The single-anchor branches also redraw the inner dimensions.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using System.Xml.Linq;
using System.Xml.Serialization;

using AnchorDesign.Backend;
using AnchorDesign.View.ViewModels;

using Newtonsoft.Json;


namespace AnchorDesign.View.Views
{
    /// <summary>
    /// Logik für DuebelEditor.xaml
    /// </summary>
    public partial class DuebelEditor : Window
    {
        #region Private Methods

        private void PerMaskettenVerschieben()
        {
            if (!double.TryParse(textbox_1.Text, out _)) return;
            // Shift applied to every marked anchor; if no case below assigns it, the marked
            // anchors keep their positions.
            double distance = 0;
            if (MarkiereAN)
            {
                // Ids below 999 belong to X-axis dimension fields.
                if (SelectedTextfeldId < 999) //Änderung in X_Achse
                {
                    var CollectionFromCanvasY = MakierteDuebelX_Achse;
                    // Rebuilds SortedMakierteDuebelX_Achse as all anchor positions ordered by X.
                    // Every point passes the Contains check because it comes from the same list.
                    ToSortedMakierteDuebelX_Achse.Clear();
                    SortedMakierteDuebelX_Achse.Clear();

                    for (int i = 0; i < viewModel.Coordinatelist.Count; i++)
                    {
                        ToSortedMakierteDuebelX_Achse.Add(new Point(viewModel.Coordinatelist[i].xCoordinate, viewModel.Coordinatelist[i].yCoordinate));
                    }
                    foreach (var point in ToSortedMakierteDuebelX_Achse.OrderBy(s => s.X))
                    {
                        if (ToSortedMakierteDuebelX_Achse.Contains(point))
                        {
                            SortedMakierteDuebelX_Achse.Add(point);
                        }
                    }
                    var DurchmesserRundloch = MainWindow.mainViewModel.DurchmesserRundloch;

                    // All anchors grouped into columns by XCoordinate, ascending. The query is
                    // deferred, so each Count, ElementAt, First or Last call below runs it again
                    // on the current Coordinatelist.
                    var xgruppen = viewModel.Coordinatelist.OrderBy(x => x.XCoordinate).GroupBy(x => x.XCoordinate).OrderBy(newGroup => newGroup.Key);

                    // Columns of the marked anchors, ascending by X; ygruppenNeu2 gives the same
                    // keys from the pre-sorted marked list.
                    var ygruppen = CollectionFromCanvasY.GroupBy(x => x.X).OrderBy(newGroup => newGroup.Key);
                    var ygruppenNeu2 = MakierteDuebelX_Achse.OrderBy(x => x.X).GroupBy(x => x.X).OrderBy(newGroup => newGroup.Key);

                    // Flat list of all marked positions; these are the points shifted by distance
                    // afterwards.
                    PointCollection xgruppenFrei = new PointCollection();
                    foreach (var newGroup in ygruppen)
                    {
                        foreach (var test in newGroup)
                        {
                            xgruppenFrei.Add(new Point(test.X, test.Y));
                        }
                    }

                    // Each column of all anchors that is also a marked column can set distance. A
                    // later match overwrites an earlier one, so the last matching case decides.
                    for (int i = 0; i < xgruppen.Count(); i++)
                    {
                        for (int j = 0; j < ygruppenNeu2.Count(); j++)
                        {
                            if (xgruppen.ElementAt(i).Key == ygruppenNeu2.ElementAt(j).Key)
                            {
                                // Case: the marked block does not start at the leftmost column but
                                // ends at the rightmost. The gap to the left neighbour column
                                // becomes the typed value. Example: columns 0, 100, 200, marked
                                // 100 and 200, typed 150 gives 0-100+150 = 50, so the block moves
                                // right by 50.
                                if (xgruppen.ElementAt(i).Key == ygruppenNeu2.First().Key)
                                {
                                    if (xgruppen.ElementAt(i).Key != xgruppen.First().Key)//Änderung in X_Achse
                                    {
                                        if (xgruppen.Last().Key == ygruppenNeu2.Last().Key)
                                        {
                                            distance = Convert.ToDouble(xgruppen.ElementAt(i - 1).Key) - Convert.ToDouble(xgruppen.ElementAt(i).Key) + Convert.ToDouble(textbox_1.Text);
                                        }
                                    }
                                }

                                // Case: the marked block starts at the leftmost column and ends
                                // before the last. The gap to the right neighbour becomes the
                                // typed value. Example: columns 0, 100, 200, marked 0 and 100,
                                // typed 150 gives at key 100: 200-100-150 = -50, so the block
                                // moves left by 50.
                                if (xgruppen.ElementAt(i).Key == ygruppenNeu2.Last().Key)
                                {
                                    if (xgruppen.ElementAt(i).Key != xgruppen.Last().Key)//Änderung in X_Achse
                                    {
                                        if (xgruppen.First().Key == ygruppenNeu2.First().Key)
                                        {
                                            distance = Convert.ToDouble(xgruppen.ElementAt(i + 1).Key) - Convert.ToDouble(xgruppen.ElementAt(i).Key) - Convert.ToDouble(textbox_1.Text);
                                        }
                                    }
                                }

                                if (xgruppen.ElementAt(i).Key == ygruppenNeu2.First().Key)
                                {
                                    if (xgruppen.ElementAt(i).Key == xgruppen.First().Key)//Änderung in X_Achse
                                    {
                                        Console.WriteLine("                                                                                             3       ");
                                    }
                                }

                                // Case: neither end column is marked. The field id is compared
                                // with the column index: id i-1 is the gap to the left, id i the
                                // gap to the right. Example: columns 0, 100, 200, marked 100,
                                // typed 40. Id 0 gives 0-100+40 = -60 (column to 40). Id 1 gives
                                // 200-100-40 = 60 (column to 160).
                                if (xgruppen.First().Key != ygruppenNeu2.First().Key)
                                {
                                    if (xgruppen.Last().Key != ygruppenNeu2.Last().Key)
                                    {
                                        if (SelectedTextfeldId == i - 1)
                                        {
                                            distance = Convert.ToDouble(xgruppen.ElementAt(i - 1).Key) - Convert.ToDouble(xgruppen.ElementAt(i).Key) + Convert.ToDouble(textbox_1.Text);
                                        }
                                        if (SelectedTextfeldId == i)
                                        {
                                            distance = Convert.ToDouble(xgruppen.ElementAt(i + 1).Key) - Convert.ToDouble(xgruppen.ElementAt(i).Key) + Convert.ToDouble(textbox_1.Text) * -1;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Shifts each marked position in X. The first Coordinatelist entry with the
                    // same x and y is updated, and break stops the search for that point.
                    // DuebelListe2D must use the same index order as Coordinatelist.
                    int test2 = 0;
                    for (int i = 0; i < xgruppenFrei.Count; i++)
                    {
                        for (test2 = 0; test2 < viewModel.Coordinatelist.Count(); test2++)
                        {
                            if (xgruppenFrei[i].X == viewModel.Coordinatelist[test2].xCoordinate)
                            {
                                if (xgruppenFrei[i].Y == viewModel.Coordinatelist[test2].yCoordinate)
                                {
                                    viewModel.Coordinatelist[test2].XCoordinate = xgruppenFrei[i].X + distance;
                                    viewModel.Coordinatelist[test2].YCoordinate = xgruppenFrei[i].Y;
                                    var UCR = DuebelListe2D;
                                    // Canvas placement uses G2DCanvas.Height for both axes, so the
                                    // origin sits at (H/2, H/2) and y grows upward. Example: H
                                    // 800, DurchmesserRundloch 20, x 50, y 30 gives Left 430 and
                                    // Top 350.
                                    UCR[test2].SetValue(Canvas.LeftProperty, G2DCanvas.Height / 2 - DurchmesserRundloch / 2 + viewModel.Coordinatelist[test2].XCoordinate);
                                    UCR[test2].SetValue(Canvas.TopProperty, G2DCanvas.Height / 2 - DurchmesserRundloch / 2 - viewModel.Coordinatelist[test2].YCoordinate);
                                    // Ends any rectangle drag in progress; activeRec must not be
                                    // null here.
                                    _isRectDragInProg = false;
                                    activeRec.ReleaseMouseCapture();
                                    break;
                                }
                            }
                        }
                    }
                    // After moving, DefaulMasketten is set, the outline and its edges are redrawn
                    // and LostFocusXY is cleared; return skips the Y branch.
                    DefaulMasketten = true;
                    drawBeton(ref BetonPolygon, ref G2DCanvas, Colors.LightGray, 0.6, Colors.Gray);
                    drawBetonRaender(ref BetonRaender, ref G2DCanvas, Colors.LightGray, 0.6, Colors.LightGray);
                    LostFocusXY = false;
                    return;
                }
                // Ids above 999 belong to Y-axis dimension fields.
                if (SelectedTextfeldId > 999)
                {
                    var CollectionFromCanvasY = MakierteDuebelY_Achse;
                    ToSortedMakierteDuebelY_Achse.Clear();
                    SortedMakierteDuebelY_Achse.Clear();
                    // Rebuilds SortedMakierteDuebelY_Achse as all anchor positions ordered by Y.
                    for (int i = 0; i < viewModel.Coordinatelist.Count; i++)
                    {
                        ToSortedMakierteDuebelY_Achse.Add(new Point(viewModel.Coordinatelist[i].xCoordinate, viewModel.Coordinatelist[i].yCoordinate));
                    }

                    foreach (var point in ToSortedMakierteDuebelY_Achse.OrderBy(s => s.Y))
                    {
                        if (ToSortedMakierteDuebelY_Achse.Contains(point))
                        {
                            SortedMakierteDuebelY_Achse.Add(point);
                        }
                    }

                    var DurchmesserRundloch = MainWindow.mainViewModel.DurchmesserRundloch;

                    // Rows of all anchors, ordered descending by Y, so index 0 is the highest row
                    // and i+1 is the next lower one. OrderBy(t => t.Key) below recovers the lowest
                    // and highest rows.
                    var ygruppen = viewModel.Coordinatelist.OrderBy(x => x.YCoordinate).GroupBy(x => x.YCoordinate).OrderByDescending(newGroup => newGroup.Key);

                    // Rows of the marked anchors, ascending by Y.
                    var ygruppenMarkiert = CollectionFromCanvasY.GroupBy(x => x.Y).OrderBy(newGroup => newGroup.Key);
                    var ygruppenNeu2 = MakierteDuebelY_Achse.OrderBy(x => x.Y).GroupBy(x => x.Y).OrderBy(newGroup => newGroup.Key);

                    PointCollection ygruppenFrei = new PointCollection();
                    foreach (var newGroup in ygruppenMarkiert)
                    {
                        foreach (var test in newGroup)
                        {
                            ygruppenFrei.Add(new Point(test.X, test.Y));
                        }
                    }

                    for (int i = 0; i < ygruppen.Count(); i++)
                    {
                        for (int j = 0; j < ygruppenNeu2.Count(); j++)
                        {
                            if (ygruppen.ElementAt(i).Key == ygruppenNeu2.ElementAt(j).Key)
                            {
                                // Case: the marked block does not start at the lowest row but
                                // reaches the highest. The gap to the next lower row becomes the
                                // typed value. Example: rows 200, 100, 0, marked 100 and 200,
                                // typed 150 gives -(100-0-150) = 50, so the block moves up 50.
                                if (ygruppen.ElementAt(i).Key == ygruppenNeu2.First().Key)
                                {
                                    if (ygruppen.ElementAt(i).Key != ygruppen.OrderBy(t => t.Key).First().Key)
                                    {
                                        if (ygruppen.OrderBy(t => t.Key).Last().Key == ygruppenNeu2.Last().Key)
                                        {
                                            distance = Convert.ToDouble(ygruppen.ElementAt(i).Key) - Convert.ToDouble(ygruppen.ElementAt(i + 1).Key) - Convert.ToDouble(textbox_1.Text);
                                            distance *= -1;
                                        }
                                    }
                                }

                                // Case: the marked block starts at the lowest row and ends below
                                // the highest. The two sign flips cancel, leaving higher row minus
                                // this row minus typed. Example: rows 200, 100, 0, marked 0 and
                                // 100, typed 150 gives 200-100-150 = -50, so the block moves down
                                // 50.
                                if (ygruppen.ElementAt(i).Key == ygruppenNeu2.Last().Key)
                                {
                                    if (ygruppen.ElementAt(i).Key != ygruppen.OrderBy(t => t.Key).Last().Key)
                                    {
                                        if (ygruppen.OrderBy(t => t.Key).First().Key == ygruppenNeu2.First().Key)
                                        {
                                            distance = (Convert.ToDouble(ygruppen.ElementAt(i - 1).Key) - Convert.ToDouble(ygruppen.ElementAt(i).Key) - Convert.ToDouble(textbox_1.Text)) * -1;
                                            distance *= -1;
                                        }
                                    }
                                }

                                if (ygruppen.ElementAt(i).Key == ygruppenNeu2.First().Key)
                                {
                                    if (ygruppen.ElementAt(i).Key == ygruppen.OrderBy(t => t.Key).First().Key)
                                    {
                                        Console.WriteLine("                                                                                             3       ");
                                    }
                                }

                                // Case: neither end row is marked; Y field ids are offset by 1000.
                                // Example: rows 200, 100, 0, marked 100 at i = 1, typed 40. Id
                                // 1000 gives 200-100-40 = 60 (row to 160, gap 40 to the row
                                // above). Id 1001 gives 0-100+40 = -60 (row to 40).
                                if (ygruppen.OrderBy(t => t.Key).First().Key != ygruppenNeu2.First().Key)
                                {
                                    if (ygruppen.OrderBy(t => t.Key).Last().Key != ygruppenNeu2.Last().Key)
                                    {
                                        if (SelectedTextfeldId == i + 1000 - 1)
                                        {
                                            distance = Convert.ToDouble(ygruppen.ElementAt(i - 1).Key) - Convert.ToDouble(ygruppen.ElementAt(i).Key) - Convert.ToDouble(textbox_1.Text);
                                        }
                                        if (SelectedTextfeldId == i + 1000)
                                        {
                                            distance = Convert.ToDouble(ygruppen.ElementAt(i + 1).Key) - Convert.ToDouble(ygruppen.ElementAt(i).Key) + Convert.ToDouble(textbox_1.Text);
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Shifts each marked position in Y, matching the first Coordinatelist entry
                    // with the same coordinates, as in the X branch.
                    for (int i = 0; i < ygruppenFrei.Count(); i++)
                    {
                        for (int j = 0; j < viewModel.Coordinatelist.Count(); j++)
                        {
                            if (ygruppenFrei[i].Y == viewModel.Coordinatelist[j].yCoordinate)
                            {
                                if (ygruppenFrei[i].X == viewModel.Coordinatelist[j].xCoordinate)
                                {
                                    viewModel.Coordinatelist[j].XCoordinate = ygruppenFrei[i].X;
                                    viewModel.Coordinatelist[j].YCoordinate = ygruppenFrei[i].Y + distance;
                                    var UCR = DuebelListe2D;
                                    UCR[j].SetValue(Canvas.LeftProperty, G2DCanvas.Height / 2 - DurchmesserRundloch / 2 + viewModel.Coordinatelist[j].XCoordinate);
                                    UCR[j].SetValue(Canvas.TopProperty, G2DCanvas.Height / 2 - DurchmesserRundloch / 2 - viewModel.Coordinatelist[j].YCoordinate);
                                    _isRectDragInProg = false;
                                    activeRec.ReleaseMouseCapture();
                                    break;
                                }
                            }
                        }
                    }
                    DefaulMasketten = true;
                    drawBeton(ref BetonPolygon, ref G2DCanvas, Colors.LightGray, 0.6, Colors.Gray);
                    drawBetonRaender(ref BetonRaender, ref G2DCanvas, Colors.LightGray, 0.6, Colors.LightGray);
                    LostFocusXY = false;
                    return;
                }
            }
            else if (MarkiereAN == false)
            {
                // DataFromE must be an AnkergruppenEditorViewModel; any other DataContext makes
                // the cast throw InvalidCastException.
                var X = DataFromE;
                if (SelectedTextfeldId < 999)
                {
                    int? IDClickedAnker = Convert.ToInt16(((AnkergruppenEditorViewModel)X).IDClickedShape);

                    // Looks up the clicked anchor by id. If several entries share the id, the last
                    // one wins; if none matches, SelectedAnkerX/Y and SelectedAnkerpoint keep
                    // their earlier values.
                    foreach (var Anker in viewModel.Coordinatelist)
                    {
                        if (IDClickedAnker == Anker.id)
                        {
                            SelectedAnkerY = Anker.yCoordinate;
                            SelectedAnkerX = Anker.xCoordinate;


                            SelectedAnkerpoint = new Point(SelectedAnkerX, SelectedAnkerY);
                        }
                    }

                    //Änderung in X_Achse
                    ToSortedCoordinatelistX_Achse.Clear();
                    // Rebuilds SortedCoordinatelistX_Achse as all anchor positions ascending by X.
                    SortedCoordinatelistX_Achse.Clear();
                    for (int i = 0; i < viewModel.Coordinatelist.Count; i++)
                    {
                        ToSortedCoordinatelistX_Achse.Add(new Point(viewModel.Coordinatelist[i].xCoordinate, viewModel.Coordinatelist[i].yCoordinate));
                    }
                    foreach (var point in ToSortedCoordinatelistX_Achse.OrderBy(s => s.X))
                    {
                        if (ToSortedCoordinatelistX_Achse.Contains(point))
                        {
                            SortedCoordinatelistX_Achse.Add(point);
                        }
                    }
                    var LangeLanloch = MainWindow.mainViewModel.LaengeLangloch;
                    var DurchmesserRundloch = MainWindow.mainViewModel.DurchmesserRundloch;
                    //Änderung in X_Achse
                    var xgruppen = viewModel.Coordinatelist.OrderBy(x => x.XCoordinate).GroupBy(x => x.XCoordinate).OrderBy(newGroup => newGroup.Key);
                    // pcKeypointInSortedXL gets the first anchor of each column (one per column),
                    // pcKeypointInSortedYR gets every anchor in column order.
                    PointCollection pcKeypointInSortedXL = new PointCollection();
                    PointCollection pcKeypointInSortedYR = new PointCollection();
                    bool withinSortedPointList = false;
                    bool IsHochargeInList = false;
                    bool ändererUntersterPoint = false;
                    bool ändererObersterPoint = false;
                    bool werdSchluss = false;
                    int? IDPointSortedYL = null;
                    foreach (var newGroup in xgruppen)
                    {
                        foreach (var test in newGroup)
                        {
                            pcKeypointInSortedYR.Add(new Point(test.xCoordinate, test.yCoordinate));
                        }
                        Coordinates point = newGroup.ElementAt(0);
                        Point p = new Point(point.xCoordinate, point.yCoordinate);
                        pcKeypointInSortedXL.Add(p);
                    }

                    var anzahlXGruppen = xgruppen.Count();
                    //Änderung in X_Achse
                    double ObersterPoint_X_Achse = SortedCoordinatelistX_Achse.OrderBy(t => t.X).Last().X;
                    double UnterstePoint_X_Achse = SortedCoordinatelistX_Achse.OrderBy(t => t.X).First().X;

                    double ObersterPoint_Y_Achse = SortedCoordinatelistY_Achse.OrderBy(t => t.X).Last().Y;
                    double UnterstePoint_Y_Achse = SortedCoordinatelistY_Achse.OrderBy(t => t.X).First().Y;

                    // First pass: decide which gap of the selected anchor is being edited and
                    // unlock the matching X text fields.
                    if (pcKeypointInSortedXL.Count() > 1)
                    {
                        // Entered for an anchor at either extreme point, or whenever there are
                        // exactly two columns.
                        if (SelectedAnkerpoint == new Point(UnterstePoint_X_Achse, UnterstePoint_Y_Achse) || SelectedAnkerpoint == new Point(ObersterPoint_X_Achse, ObersterPoint_Y_Achse) || anzahlXGruppen == 2)
                        {
                            // An anchor in the leftmost column edits its gap to the right
                            // neighbour and unlocks the first X field.
                            if (SelectedAnkerX == UnterstePoint_X_Achse || SelectedAnkerX == pcKeypointInSortedXL[0].X)//Änderung in X_Achse
                            {
                                textfeld2DCollectionIDX[0].IsReadOnly = false;
                                ändererUntersterPoint = true;
                            }

                            // pcKeypointInSortedXL[1] is the second column, so with two columns an
                            // anchor in the right column lands here. It edits the gap to its left
                            // neighbour and unlocks the last X field.
                            if (SelectedAnkerX == ObersterPoint_X_Achse || SelectedAnkerX == pcKeypointInSortedXL[1].X)//Änderung in X_Achse
                            {
                                ändererObersterPoint = true;
                                var HochPointUnterstenTB = textfeld2DCollectionIDX.Count() - 1;
                                textfeld2DCollectionIDX[HochPointUnterstenTB].IsReadOnly = false;
                            }
                        }
                        else
                        {
                            // This test holds whenever the two extreme points differ, so the inner
                            // checks decide.
                            if (SelectedAnkerpoint != new Point(UnterstePoint_X_Achse, UnterstePoint_Y_Achse) || SelectedAnkerpoint != new Point(ObersterPoint_X_Achse, ObersterPoint_Y_Achse))
                            {
                                // With exactly three columns a non-extreme anchor lies in the
                                // middle column, and both X fields are unlocked.
                                if (anzahlXGruppen == 3)
                                {
                                    textfeld2DCollectionIDX[0].IsReadOnly = false;
                                    textfeld2DCollectionIDX[1].IsReadOnly = false;
                                    IsHochargeInList = true;
                                }
                                else
                                {
                                    // Position of the anchor in the column-ordered list (IndexOf
                                    // gives -1 if absent). Id equal to it marks the gap to the
                                    // right, id one lower the gap to the left.
                                    IDPointSortedYL = pcKeypointInSortedYR.IndexOf(SelectedAnkerpoint);

                                    if (IDPointSortedYL.Value == SelectedTextfeldId)
                                    {
                                        withinSortedPointList = true;
                                    }
                                    if (IDPointSortedYL.Value - 1 == SelectedTextfeldId)
                                    {
                                        werdSchluss = true;
                                    }
                                }
                            }
                        }
                    }
                    //Änderung in X_Achse
                    foreach (var pointsInSortedXL in SortedCoordinatelistX_Achse)
                    {
                        if (pointsInSortedXL == SelectedAnkerpoint)
                        {
                            if (IsHochargeInList)
                            {
                                // Three columns, field 0: the leftmost X plus the typed gap.
                                // Example: columns 0, 100, 200, typed 40 gives 40.
                                if (SelectedTextfeldId == 0)
                                {
                                    try
                                    {
                                        NewXCoordinate = SortedCoordinatelistX_Achse[0].X + Convert.ToDouble(textbox_1.Text);
                                        IsHochargeInList = false;
                                        continue;
                                    }
                                    catch (Exception ex)
                                    {
                                        IsHochargeInList = false;
                                        continue;
                                    }
                                }
                                // Three columns, field 1: the third sorted position minus the
                                // typed gap, e.g. 200-40 = 160. Index 2 is the rightmost column
                                // only when each column holds one anchor.
                                if (SelectedTextfeldId == 1)
                                {
                                    try
                                    {
                                        NewXCoordinate = SortedCoordinatelistX_Achse[2].X - Convert.ToDouble(textbox_1.Text);
                                        IsHochargeInList = false;
                                    }
                                    catch (Exception ex)
                                    {
                                        IsHochargeInList = false;
                                    }
                                }
                            }

                            else if (ändererUntersterPoint)
                            {
                                // Leftmost anchor: the first sorted position with a different X
                                // (the next column) minus the typed gap. Example: columns 0 and
                                // 100, typed 40 gives 60.
                                for (int i = 0; i <= SortedCoordinatelistX_Achse.Count - 1; i++)
                                {
                                    if (SortedCoordinatelistX_Achse[i].X != SelectedAnkerX)
                                    {
                                        try
                                        {
                                            NewXCoordinate = SortedCoordinatelistX_Achse[i].X - Convert.ToDouble(textbox_1.Text);
                                            ändererUntersterPoint = false;
                                            break;
                                        }
                                        catch (Exception ex)
                                        {
                                            ändererUntersterPoint = false;
                                        }
                                    }
                                }

                            }
                            else if (ändererObersterPoint)
                            {
                                // Rightmost anchor: scanning from the end, the first different X
                                // (the previous column) plus the typed gap. Example: columns 0 and
                                // 100, typed 40 gives 40.
                                for (int i = SortedCoordinatelistX_Achse.Count() - 1; i >= 0; i--)
                                {
                                    if (SortedCoordinatelistX_Achse[i].X != SelectedAnkerX)
                                    {
                                        try
                                        {
                                            NewXCoordinate = SortedCoordinatelistX_Achse[i].X + Convert.ToDouble(textbox_1.Text);
                                            ändererObersterPoint = false;
                                            break;
                                        }
                                        catch (Exception ex)
                                        {
                                            ändererObersterPoint = false;
                                        }
                                    }
                                }

                            }
                            else
                            {
                                if (withinSortedPointList)
                                {
                                    try
                                    {
                                        // Gap to the right: the next sorted position's X minus the
                                        // typed value.
                                        int indexOfSeletztenPunkt = SortedCoordinatelistX_Achse.IndexOf(SelectedAnkerpoint);
                                        NewXCoordinate = SortedCoordinatelistX_Achse[indexOfSeletztenPunkt + 1].X - Convert.ToDouble(textbox_1.Text);
                                        withinSortedPointList = false;
                                        continue;
                                    }
                                    catch (Exception ex)
                                    {
                                        withinSortedPointList = false;
                                        continue;
                                    }
                                }

                                if (werdSchluss)
                                {
                                    try
                                    {
                                        // Gap to the left: the previous sorted position's X plus
                                        // the typed value.
                                        int indexOfSeletztenPunkt = SortedCoordinatelistX_Achse.IndexOf(SelectedAnkerpoint);
                                        NewXCoordinate = SortedCoordinatelistX_Achse[indexOfSeletztenPunkt - 1].X + Convert.ToDouble(textbox_1.Text);
                                        werdSchluss = false;
                                    }
                                    catch (Exception ex)
                                    {
                                        werdSchluss = false;
                                    }
                                }
                            }
                        }
                    }
                    // The last scroll mouse position is copied into leftxProp and TopyProp.
                    var xMousePositon = scrollMousePoint.X;
                    var yMousePositon = scrollMousePoint.Y;

                    // distance is reused from here as the gap between the anchor's column and its
                    // neighbour.
                    distance = 0;

                    leftxProp = xMousePositon;
                    TopyProp = yMousePositon;
                    // Third pass: finds the clicked anchor's column by matching its position
                    // against each group, then moves it in X so the edited gap equals the typed
                    // value.
                    for (int i = 0; i <= viewModel.Coordinatelist.Count - 1; i++)
                    {
                        if (IDClickedAnker == viewModel.Coordinatelist[i].id)
                        {
                            foreach (var newGroup in xgruppen)
                            {
                                foreach (var Anker in newGroup)
                                {
                                    if (viewModel.Coordinatelist[i].xCoordinate == Anker.xCoordinate &&
                                    viewModel.Coordinatelist[i].yCoordinate == Anker.yCoordinate)
                                    {
                                        // Leftmost column: both branches set newdistance to gap
                                        // minus typed. Example: columns 0 and 100, typed 40 gives
                                        // a gap of 100, newdistance 60, and X from 0 to 60. This
                                        // needs at least two columns, since gruppenListe[1] throws
                                        // ArgumentOutOfRangeException with one.
                                        if (newGroup.Key == xgruppen.First().Key)
                                        {
                                            //Änderung in X_Achse
                                            var gruppenListe = xgruppen.ToList();
                                            distance = newGroup.Key - gruppenListe[1].Key;
                                            if (distance < 0)
                                            {
                                                distance *= -1;
                                            }

                                            double newdistance;

                                            if (Convert.ToDouble(textbox_1.Text) > distance)
                                            {
                                                newdistance = distance - Convert.ToDouble(textbox_1.Text);
                                            }
                                            else
                                            {
                                                newdistance = distance - Convert.ToDouble(textbox_1.Text);
                                            }
                                            viewModel.Coordinatelist[i].XCoordinate = viewModel.Coordinatelist[i].XCoordinate + newdistance;
                                            // Y is reset to the value read when the anchor was
                                            // looked up.
                                            viewModel.Coordinatelist[i].YCoordinate = SelectedAnkerY;
                                            var UCR = DuebelListe2D;
                                            // The element at index TextBoxXId is placed, not the
                                            // one at i. A horizontal slot uses half of
                                            // LaengeLangloch for the Left offset, a vertical slot
                                            // for the Top offset, and a round hole half the
                                            // diameter for both. Example: H 800, length 40,
                                            // diameter 20, x 60, y 30, horizontal gives Left 440
                                            // and Top 360.
                                            if (viewModel.Coordinatelist[i].horizontal == true)
                                            {
                                                UCR[TextBoxXId].SetValue(Canvas.LeftProperty, (G2DCanvas.Height / 2) - LangeLanloch / 2 + viewModel.Coordinatelist[i].XCoordinate);
                                                UCR[TextBoxXId].SetValue(Canvas.TopProperty, (G2DCanvas.Height / 2) - DurchmesserRundloch / 2 - SelectedAnkerY);
                                            }
                                            else if (viewModel.Coordinatelist[i].vertikal == true)
                                            {
                                                UCR[TextBoxXId].SetValue(Canvas.LeftProperty, (G2DCanvas.Height / 2) - DurchmesserRundloch / 2 + viewModel.Coordinatelist[i].XCoordinate);
                                                UCR[TextBoxXId].SetValue(Canvas.TopProperty, (G2DCanvas.Height / 2) - LangeLanloch / 2 - SelectedAnkerY);
                                            }
                                            else
                                            {
                                                UCR[TextBoxXId].SetValue(Canvas.LeftProperty, (G2DCanvas.Height / 2) - DurchmesserRundloch / 2 + viewModel.Coordinatelist[i].XCoordinate);
                                                UCR[TextBoxXId].SetValue(Canvas.TopProperty, (G2DCanvas.Height / 2) - DurchmesserRundloch / 2 - SelectedAnkerY);
                                            }

                                            //Änderung in X_Achse
                                            _isRectDragInProg = false;
                                            activeRec.ReleaseMouseCapture();

                                        }
                                        else if (newGroup.Key == xgruppen.Last().Key)
                                        {
                                            //Änderung in X_Achse
                                            var gruppenListe = xgruppen.ToList();
                                            distance = newGroup.Key - gruppenListe[xgruppen.Count() - 2].Key;
                                            if (distance < 0)
                                            {
                                                distance *= -1;
                                            }

                                            if (Convert.ToDouble(textbox_1.Text) > distance)
                                            {
                                                var newdistance = Convert.ToDouble(textbox_1.Text) - distance;
                                                viewModel.Coordinatelist[i].XCoordinate = viewModel.Coordinatelist[i].XCoordinate + newdistance;
                                            }
                                            else
                                            {
                                                var newdistance = distance - Convert.ToDouble(textbox_1.Text);
                                                viewModel.Coordinatelist[i].XCoordinate = viewModel.Coordinatelist[i].XCoordinate - newdistance;
                                            }
                                            viewModel.Coordinatelist[i].YCoordinate = SelectedAnkerY;
                                            var UCR = DuebelListe2D;
                                            if (viewModel.Coordinatelist[i].horizontal == true)
                                            {
                                                UCR[TextBoxXId].SetValue(Canvas.LeftProperty, (G2DCanvas.Height / 2) - LangeLanloch / 2 + viewModel.Coordinatelist[i].XCoordinate);
                                                UCR[TextBoxXId].SetValue(Canvas.TopProperty, (G2DCanvas.Height / 2) - DurchmesserRundloch / 2 - SelectedAnkerY);
                                            }
                                            else if (viewModel.Coordinatelist[i].vertikal == true)
                                            {
                                                UCR[TextBoxXId].SetValue(Canvas.LeftProperty, (G2DCanvas.Height / 2) - DurchmesserRundloch / 2 + viewModel.Coordinatelist[i].XCoordinate);
                                                UCR[TextBoxXId].SetValue(Canvas.TopProperty, (G2DCanvas.Height / 2) - LangeLanloch / 2 - SelectedAnkerY);
                                            }
                                            else
                                            {
                                                UCR[TextBoxXId].SetValue(Canvas.LeftProperty, (G2DCanvas.Height / 2) - DurchmesserRundloch / 2 + viewModel.Coordinatelist[i].XCoordinate);
                                                UCR[TextBoxXId].SetValue(Canvas.TopProperty, (G2DCanvas.Height / 2) - DurchmesserRundloch / 2 - SelectedAnkerY);
                                            }

                                            _isRectDragInProg = false;
                                            activeRec.ReleaseMouseCapture();

                                        }
                                        else if (newGroup.Key != xgruppen.Last().Key)
                                        {
                                            if (newGroup.Key != xgruppen.First().Key)
                                            {
                                                //Änderung in X_Achse

                                                var gruppenListe = xgruppen.ToList();
                                                int gruppenIndex = 0;
                                                foreach (var gruppe in gruppenListe)
                                                {
                                                    if (newGroup.Key == gruppe.Key)
                                                    {
                                                        if (SelectedTextfeldId == ChangebleTextboxXID[1])
                                                        {
                                                            // Gap to the left. Example: columns 0, 100, 200,
                                                            // anchor at 100, typed 40 gives a gap of 100,
                                                            // newdistance -60, and X 40.
                                                            distance = gruppenListe[gruppenIndex].Key - gruppenListe[gruppenIndex - 1].Key;
                                                            var newdistance = Convert.ToDouble(textbox_1.Text) - distance;
                                                            viewModel.Coordinatelist[i].XCoordinate = viewModel.Coordinatelist[i].XCoordinate + newdistance;
                                                        }
                                                        else if (SelectedTextfeldId == ChangebleTextboxXID[0])
                                                        {
                                                            // Gap to the right; distance is negative here.
                                                            // Example: 100-200 = -100 gives newdistance
                                                            // -(40-100) = 60, X 160, and the gap to 200 becomes
                                                            // 40.
                                                            distance = gruppenListe[gruppenIndex].Key - gruppenListe[gruppenIndex + 1].Key;
                                                            var newdistance = (Convert.ToDouble(textbox_1.Text) + distance) * -1;
                                                            viewModel.Coordinatelist[i].XCoordinate = viewModel.Coordinatelist[i].XCoordinate + newdistance;
                                                        }
                                                        viewModel.Coordinatelist[i].YCoordinate = SelectedAnkerY;
                                                        var UCR = DuebelListe2D;
                                                        if (viewModel.Coordinatelist[i].horizontal == true)
                                                        {
                                                            UCR[TextBoxXId].SetValue(Canvas.LeftProperty, (G2DCanvas.Height / 2) - LangeLanloch / 2 + viewModel.Coordinatelist[i].XCoordinate);
                                                            UCR[TextBoxXId].SetValue(Canvas.TopProperty, (G2DCanvas.Height / 2) - DurchmesserRundloch / 2 - SelectedAnkerY);
                                                        }
                                                        else if (viewModel.Coordinatelist[i].vertikal == true)
                                                        {
                                                            UCR[TextBoxXId].SetValue(Canvas.LeftProperty, (G2DCanvas.Height / 2) - DurchmesserRundloch / 2 + viewModel.Coordinatelist[i].XCoordinate);
                                                            UCR[TextBoxXId].SetValue(Canvas.TopProperty, (G2DCanvas.Height / 2) - LangeLanloch / 2 - SelectedAnkerY);
                                                        }
                                                        else
                                                        {
                                                            UCR[TextBoxXId].SetValue(Canvas.LeftProperty, (G2DCanvas.Height / 2) - DurchmesserRundloch / 2 + viewModel.Coordinatelist[i].XCoordinate);
                                                            UCR[TextBoxXId].SetValue(Canvas.TopProperty, (G2DCanvas.Height / 2) - DurchmesserRundloch / 2 - SelectedAnkerY);
                                                        }

                                                        _isRectDragInProg = false;
                                                        activeRec.ReleaseMouseCapture();
                                                    }
                                                    gruppenIndex += 1;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // The outline is redrawn, then ArrowInsideDraw is cleared before
                    // InnereMaskettenDraw and CanChangeTextbox refresh the dimensions and field
                    // states.
                    drawBeton(ref BetonPolygon, ref G2DCanvas, Colors.LightGray, 0.6, Colors.Gray);
                    drawBetonRaender(ref BetonRaender, ref G2DCanvas, Colors.LightGray, 0.6, Colors.LightGray);
                    LostFocusXY = false;
                    ArrowInsideDraw = false;
                    InnereMaskettenDraw();
                    CanChangeTextbox();
                    return;

                }
                if (SelectedTextfeldId > 999)
                {
                    var eingabe = textbox_1.Text;
                    // The text was already checked by TryParse at the top, so this parse succeeds.
                    ChangedY = double.Parse(eingabe);
                    int? IDClickedAnker = Convert.ToInt16(((AnkergruppenEditorViewModel)X).IDClickedShape);

                    // Reads the clicked anchor's position. SelectedAnkerpoint is not updated in
                    // this branch, so the comparisons below use the point stored by the last X
                    // edit.
                    foreach (var Anker in viewModel.Coordinatelist)
                    {
                        if (IDClickedAnker == Anker.id)
                        {
                            SelectedAnkerY = Anker.YCoordinate;
                            SelectedAnkerX = Anker.XCoordinate;
                        }
                        else continue;

                    }

                    // Rebuilds SortedCoordinatelistY_Achse as all anchor positions ordered
                    // descending by Y, so index 0 is the highest.
                    ToSortedCoordinatelistY_Achse.Clear();
                    SortedCoordinatelistY_Achse.Clear();
                    for (int i = 0; i < viewModel.Coordinatelist.Count; i++)
                    {
                        ToSortedCoordinatelistY_Achse.Add(new Point(viewModel.Coordinatelist[i].xCoordinate, viewModel.Coordinatelist[i].yCoordinate));
                    }
                    foreach (var point in ToSortedCoordinatelistY_Achse.OrderByDescending(s => s.Y))
                    {
                        if (ToSortedCoordinatelistY_Achse.Contains(point))
                        {
                            SortedCoordinatelistY_Achse.Add(point);
                        }
                    }

                    var LangeLanloch = MainWindow.mainViewModel.LaengeLangloch;
                    var DurchmesserRundloch = MainWindow.mainViewModel.DurchmesserRundloch;

                    // Rows ascending by Y in this branch, unlike the descending order in the
                    // marked Y branch.
                    var ygruppen = viewModel.Coordinatelist.OrderBy(x => x.YCoordinate).GroupBy(x => x.YCoordinate).OrderBy(newGroup => newGroup.Key);
                    // The first anchor of each row, ascending, so index 0 is the lowest row.
                    PointCollection pcKeypointInGruppenY = new PointCollection();

                    bool withinSortedPointList = false;
                    bool IsHochargeInList = false;
                    bool ändererUntersterPoint = false;
                    bool ändererObersterPoint = false;
                    bool werdSchluss = false;
                    foreach (var newGroup in ygruppen)
                    {
                        Coordinates point = newGroup.ElementAt(0);
                        Point p = new Point(point.xCoordinate, point.yCoordinate);
                        pcKeypointInGruppenY.Add(p);
                    }


                    // Extremes stay 0 unless both sorted lists hold points. The X values come from
                    // the X list ordered by Y, the Y values from the Y list.
                    double UnterstePoint_Y_Achse = 0;
                    double UnterstePoint_X_Achse = 0;

                    double ObersterPoint_Y_Achse = 0;
                    double ObersterPoint_X_Achse = 0;

                    if (SortedCoordinatelistX_Achse.Count() != 0 && SortedCoordinatelistX_Achse.Count() != 0 && SortedCoordinatelistY_Achse.Count != 0 && SortedCoordinatelistY_Achse.Count() != 0)
                    {
                        ObersterPoint_X_Achse = SortedCoordinatelistX_Achse.OrderBy(t => t.Y).Last().X;
                        UnterstePoint_X_Achse = SortedCoordinatelistX_Achse.OrderBy(t => t.Y).First().X;

                        ObersterPoint_Y_Achse = SortedCoordinatelistY_Achse.OrderBy(t => t.Y).Last().Y;
                        UnterstePoint_Y_Achse = SortedCoordinatelistY_Achse.OrderBy(t => t.Y).First().Y;
                    }

                    var anzahlYGruppen = ygruppen.Count();

                    // First pass for Y: decide which gap is edited and unlock the matching Y text
                    // fields.
                    if (pcKeypointInGruppenY.Count() > 1)
                    {
                        if (SelectedAnkerpoint == new Point(UnterstePoint_X_Achse, UnterstePoint_Y_Achse) || SelectedAnkerpoint == new Point(ObersterPoint_X_Achse, ObersterPoint_Y_Achse) || anzahlYGruppen == 2)
                        {
                            // The lowest row, or with two rows the lower one, unlocks the last Y
                            // field and sets ändererObersterPoint.
                            if (SelectedAnkerY == UnterstePoint_Y_Achse || SelectedAnkerY == pcKeypointInGruppenY[0].Y)
                            {
                                var Unterster = textfeld2DCollectionIDY.Count() - 1;
                                textfeld2DCollectionIDY[Unterster].IsReadOnly = false;
                                ändererObersterPoint = true;
                            }

                            // The highest row, or the second-lowest row, unlocks the first Y field
                            // and sets ändererUntersterPoint.
                            if (SelectedAnkerY == ObersterPoint_Y_Achse || SelectedAnkerY == pcKeypointInGruppenY[1].Y)
                            {
                                textfeld2DCollectionIDY[0].IsReadOnly = false;
                                ändererUntersterPoint = true;
                            }
                        }
                        else
                        {
                            if (SelectedAnkerpoint != new Point(UnterstePoint_X_Achse, UnterstePoint_Y_Achse) || SelectedAnkerpoint != new Point(ObersterPoint_X_Achse, ObersterPoint_Y_Achse))
                            {
                                // With three rows a non-extreme anchor is in the middle row, and
                                // both Y fields are unlocked.
                                if (anzahlYGruppen == 3)
                                {
                                    textfeld2DCollectionIDY[0].IsReadOnly = false;
                                    textfeld2DCollectionIDY[1].IsReadOnly = false;
                                    IsHochargeInList = true;
                                }
                                else
                                {
                                    // Index in the descending list plus 1000 selects werdSchluss;
                                    // the index one lower plus 1000 selects withinSortedPointList.
                                    var IndexOfPointSortedYL = SortedCoordinatelistY_Achse.IndexOf(SelectedAnkerpoint);

                                    if (IndexOfPointSortedYL + 1000 == SelectedTextfeldId)
                                    {
                                        werdSchluss = true;
                                    }
                                    if (IndexOfPointSortedYL - 1 + 1000 == SelectedTextfeldId)
                                    {
                                        withinSortedPointList = true;
                                    }
                                }
                            }
                        }
                    }
                    // Second pass: computes NewYCoordinate for entries equal to
                    // SelectedAnkerpoint. Flags are cleared after use or on an exception, as in
                    // the X branch.
                    foreach (var pointsInSortedYL in SortedCoordinatelistY_Achse)
                    {
                        if (pointsInSortedYL == SelectedAnkerpoint)
                        {
                            if (IsHochargeInList)
                            {
                                // Three rows, field 1000: the highest Y minus the typed gap.
                                // Example: rows 200, 100, 0, typed 40 gives 160.
                                if (SelectedTextfeldId == 0 + 1000)
                                {
                                    try
                                    {
                                        NewYCoordinate = SortedCoordinatelistY_Achse[0].Y - Convert.ToDouble(textbox_1.Text);
                                        IsHochargeInList = false;
                                        continue;
                                    }
                                    catch (Exception ex)
                                    {
                                        IsHochargeInList = false;
                                        continue;
                                    }
                                }
                                // Three rows, field 1001: the third position from the top plus the
                                // typed gap, e.g. 0+40 = 40.
                                if (SelectedTextfeldId == 1 + 1000)
                                {
                                    try
                                    {
                                        NewYCoordinate = SortedCoordinatelistY_Achse[2].Y + Convert.ToDouble(textbox_1.Text);
                                        IsHochargeInList = false;
                                    }
                                    catch (Exception ex)
                                    {
                                        IsHochargeInList = false;
                                    }
                                }
                            }
                            else if (ändererUntersterPoint)
                            {
                                // From the top, the first position with a different Y plus the
                                // typed gap. Example: rows 0 and 100, anchor at 100, typed 40
                                // gives 40.
                                for (int i = 0; i <= SortedCoordinatelistY_Achse.Count - 1; i++)
                                {
                                    if (SortedCoordinatelistY_Achse[i].Y != SelectedAnkerY)
                                    {
                                        try
                                        {
                                            NewYCoordinate = SortedCoordinatelistY_Achse[i].Y + Convert.ToDouble(textbox_1.Text);
                                            ändererUntersterPoint = false;
                                            break;
                                        }
                                        catch (Exception ex)
                                        {
                                            ändererUntersterPoint = false;
                                        }
                                    }
                                }
                            }
                            else if (ändererObersterPoint)
                            {
                                // From the bottom, the first position with a different Y minus the
                                // typed gap. Example: rows 0 and 100, anchor at 0, typed 40 gives
                                // 60.
                                for (int i = SortedCoordinatelistY_Achse.Count - 1; i >= 0; i--)
                                {
                                    if (SortedCoordinatelistY_Achse[i].Y != SelectedAnkerY)
                                    {
                                        try
                                        {
                                            NewYCoordinate = SortedCoordinatelistY_Achse[i].Y - Convert.ToDouble(textbox_1.Text);
                                            ändererObersterPoint = false;
                                            break;
                                        }
                                        catch (Exception ex)
                                        {
                                            ändererObersterPoint = false;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                if (werdSchluss)
                                {
                                    try
                                    {
                                        // These two cases look up neighbours in
                                        // pcKeypointInSortedYR instead of
                                        // SortedCoordinatelistY_Achse.
                                        int indexOfSeletztenPunkt = pcKeypointInSortedYR.IndexOf(SelectedAnkerpoint);
                                        NewYCoordinate = pcKeypointInSortedYR[indexOfSeletztenPunkt - 1].Y + Convert.ToDouble(textbox_1.Text);
                                        werdSchluss = false;
                                        continue;
                                    }
                                    catch (Exception ex)
                                    {
                                        werdSchluss = false;
                                        continue;
                                    }
                                }

                                if (withinSortedPointList)
                                {
                                    try
                                    {
                                        int indexOfSeletztenPunkt = pcKeypointInSortedYR.IndexOf(SelectedAnkerpoint);
                                        NewYCoordinate = pcKeypointInSortedYR[indexOfSeletztenPunkt + 1].Y - Convert.ToDouble(textbox_1.Text);
                                        withinSortedPointList = false;
                                        break;
                                    }
                                    catch (Exception ex)
                                    {
                                        withinSortedPointList = false;
                                    }
                                }
                            }
                        }
                    }
                    var xMousePositon = scrollMousePoint.X;
                    var yMousePositon = scrollMousePoint.Y;

                    distance = 0;

                    leftxProp = xMousePositon;
                    TopyProp = yMousePositon;
                    // Third pass: finds the clicked anchor's row and moves it in Y so the edited
                    // gap equals the typed value. X is pinned to SelectedAnkerX, and the element
                    // at index i is placed.
                    for (int i = 0; i <= viewModel.Coordinatelist.Count - 1; i++)
                    {
                        if (IDClickedAnker == viewModel.Coordinatelist[i].id)
                        {
                            foreach (var newGroup in ygruppen)
                            {
                                foreach (var Anker in newGroup)
                                {
                                    if (viewModel.Coordinatelist[i].xCoordinate == Anker.xCoordinate &&
                                    viewModel.Coordinatelist[i].yCoordinate == Anker.yCoordinate)
                                    {
                                        // Lowest row: Y moves by gap minus typed. Example: rows 0
                                        // and 100, typed 40 gives Y 60. This needs at least two
                                        // rows, since gruppenListe[1] throws with one. The
                                        // placement here always uses the round-hole offset.
                                        if (newGroup.Key == ygruppen.First().Key)
                                        {
                                            var gruppenListe = ygruppen.ToList();
                                            distance = newGroup.Key - gruppenListe[1].Key;
                                            if (distance < 0)
                                            {
                                                distance *= -1;
                                            }

                                            double newdistance;

                                            if (Convert.ToDouble(textbox_1.Text) > distance)
                                            {
                                                newdistance = distance - Convert.ToDouble(textbox_1.Text);
                                            }
                                            else
                                            {
                                                newdistance = distance - Convert.ToDouble(textbox_1.Text);
                                            }
                                            viewModel.Coordinatelist[i].XCoordinate = SelectedAnkerX; 
                                            viewModel.Coordinatelist[i].YCoordinate = viewModel.Coordinatelist[i].YCoordinate + newdistance;
                                            var UCR = DuebelListe2D;
                                            UCR[i].SetValue(Canvas.LeftProperty, (G2DCanvas.Height / 2) - DurchmesserRundloch / 2 + SelectedAnkerX);
                                            UCR[i].SetValue(Canvas.TopProperty, (G2DCanvas.Height / 2) - DurchmesserRundloch / 2 - viewModel.Coordinatelist[i].YCoordinate);
                                            _isRectDragInProg = false;
                                            activeRec.ReleaseMouseCapture();
                                        }
                                        else if (newGroup.Key == ygruppen.Last().Key)
                                        {
                                            var gruppenListe = ygruppen.ToList();
                                            distance = newGroup.Key - gruppenListe[ygruppen.Count() - 2].Key;
                                            if (distance < 0)
                                            {
                                                distance *= -1;
                                            }
                                            if (Convert.ToDouble(textbox_1.Text) > distance)
                                            {
                                                var newdistance = Convert.ToDouble(textbox_1.Text) - distance;
                                                viewModel.Coordinatelist[i].YCoordinate = viewModel.Coordinatelist[i].YCoordinate + newdistance;
                                            }
                                            else
                                            {
                                                var newdistance = distance - Convert.ToDouble(textbox_1.Text);
                                                viewModel.Coordinatelist[i].YCoordinate = viewModel.Coordinatelist[i].YCoordinate - newdistance;
                                            }
                                            viewModel.Coordinatelist[i].XCoordinate = SelectedAnkerX;
                                            var UCR = DuebelListe2D;
                                            UCR[i].SetValue(Canvas.LeftProperty, (G2DCanvas.Height / 2) - DurchmesserRundloch / 2 + SelectedAnkerX);
                                            UCR[i].SetValue(Canvas.TopProperty, (G2DCanvas.Height / 2) - DurchmesserRundloch / 2 - viewModel.Coordinatelist[i].YCoordinate);
                                            _isRectDragInProg = false;
                                            activeRec.ReleaseMouseCapture();
                                        }
                                        else if (newGroup.Key != ygruppen.Last().Key)
                                        {
                                            if (newGroup.Key != ygruppen.First().Key)
                                            {
                                                var gruppenListe = ygruppen.ToList();
                                                int gruppenIndex = 0;
                                                foreach (var gruppe in gruppenListe)
                                                {
                                                    if (newGroup.Key == gruppe.Key)
                                                    {
                                                        // Middle row, ChangebleTextboxYID[1]: the gap to the
                                                        // row above; distance is negative. Example: rows 0,
                                                        // 100, 200, anchor at 100, typed 40 gives -100,
                                                        // newdistance 60, and Y 160.
                                                        if (SelectedTextfeldId == ChangebleTextboxYID[1])
                                                        {
                                                            distance = gruppenListe[gruppenIndex].Key - gruppenListe[gruppenIndex + 1].Key;
                                                            double newdistance = (Convert.ToDouble(textbox_1.Text) + distance) * -1;
                                                            viewModel.Coordinatelist[i].YCoordinate = viewModel.Coordinatelist[i].YCoordinate + newdistance;
                                                        }
                                                        else if (SelectedTextfeldId == ChangebleTextboxYID[0])
                                                        {
                                                            // Middle row, ChangebleTextboxYID[0]: the gap to the
                                                            // row below. Example: 100-0 = 100, newdistance
                                                            // 40-100 = -60, and Y 40.
                                                            distance = gruppenListe[gruppenIndex].Key - gruppenListe[gruppenIndex - 1].Key;
                                                            var newdistance = Convert.ToDouble(textbox_1.Text) - distance;
                                                            viewModel.Coordinatelist[i].YCoordinate = viewModel.Coordinatelist[i].YCoordinate + newdistance;
                                                        }
                                                        viewModel.Coordinatelist[i].XCoordinate = SelectedAnkerX;
                                                        var UCR = DuebelListe2D;
                                                        // Offsets depend on the slot orientation, as in the
                                                        // X branch, but index i is used here.
                                                        if (viewModel.Coordinatelist[i].vertikal == true)
                                                        {
                                                            UCR[i].SetValue(Canvas.LeftProperty, (G2DCanvas.Height / 2) - DurchmesserRundloch / 2 + SelectedAnkerX);
                                                            UCR[i].SetValue(Canvas.TopProperty, (G2DCanvas.Height / 2) - LangeLanloch / 2 - viewModel.Coordinatelist[i].YCoordinate);
                                                        }
                                                        else if (viewModel.Coordinatelist[i].horizontal == true)
                                                        {
                                                            UCR[i].SetValue(Canvas.LeftProperty, (G2DCanvas.Height / 2) - LangeLanloch / 2 + SelectedAnkerX);
                                                            UCR[i].SetValue(Canvas.TopProperty, (G2DCanvas.Height / 2) - DurchmesserRundloch / 2 - viewModel.Coordinatelist[i].YCoordinate);
                                                        }
                                                        else
                                                        {
                                                            UCR[i].SetValue(Canvas.LeftProperty, (G2DCanvas.Height / 2) - DurchmesserRundloch / 2 + SelectedAnkerX);
                                                            UCR[i].SetValue(Canvas.TopProperty, (G2DCanvas.Height / 2) - DurchmesserRundloch / 2 - viewModel.Coordinatelist[i].YCoordinate);
                                                        }

                                                        _isRectDragInProg = false;
                                                        activeRec.ReleaseMouseCapture();
                                                    }
                                                    gruppenIndex += 1;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Here the inner dimensions are redrawn before the outline, the reverse of the
                    // X branch.
                    ArrowInsideDraw = false;
                    InnereMaskettenDraw();
                    CanChangeTextbox();
                    drawBeton(ref BetonPolygon, ref G2DCanvas, Colors.LightGray, 0.6, Colors.Gray);
                    drawBetonRaender(ref BetonRaender, ref G2DCanvas, Colors.LightGray, 0.6, Colors.LightGray);
                    LostFocusXY = false;
                    return;
                }
            }
        }

        #endregion
    }
}
