/*
 * Decides which of the textboxes in textfeld2DCollectionIDX (X) and textfeld2DCollectionIDY (Y)
 * become editable after anchors are marked or clicked in the 2D editor. Anchor positions come from
 * viewModel.Coordinatelist and are grouped into axes: one group per distinct X value and one per
 * distinct Y value. The marked anchors, or the single clicked anchor, are then placed on those
 * axes by their smallest and largest coordinate, and box indices are picked from the axis indices.
 * An opened textbox gets IsReadOnly false and a border of 1, and its textBoxId is appended to
 * ChangebleTextboxXID or ChangebleTextboxYID. The point lists, the Selected fields, coor and
 * pcKeypointInSortedYR are members of the partial class and are overwritten on each call.
 */
using AnchorDesign.Backend;
using AnchorDesign.Backend.Editoren.Editor2D;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection.Emit;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Converters;
using Vektor = System.Windows.Vector;

namespace AnchorDesign.View.Views
{
    public partial class DuebelEditor : Window
    {
        // ---------- Private Members ---------- //
        private void CanChangeTextbox()
        {
            // There are three paths. In marking mode with at least one marked anchor and two or
            // more anchors, the code handles a set of marked anchors. Marking mode without that,
            // and the non-marking mode further down, both work from the single anchor whose id is
            // viewModel.IDClickedShape. Each path settles the X boxes first and then the Y boxes,
            // each from its own grouping of the same coordinates.
            if (MarkiereAN == true)// MarkiereAN Modus ist Aktiv 
            {
                // Two anchors are the fewest that can form two axes. This count also keeps every
                // First() and Last() on the all-anchor point lists below from running on an empty
                // list.
                if (viewModel.MarkierteDuebel.Count > 0 && viewModel.Coordinatelist.Count > 1)// wenn mindestens ein Anker markiert ist und mindestens zwei Anker vorhanden sind 
                {
                    //------------------------------------------------------------------------------------------ ----//
                    // leere die Listen, die zur Berechnung der Achsen der jeweiligen Anker verwendet werden
                    //------------------------------------------------------------------------------------------ ----//
                    MakierteDuebelX_Achse.Clear();
                    // These lists are members, so they are emptied before refilling. Otherwise
                    // points from an earlier call would stay in them and shift the smallest and
                    // largest values read further down.
                    ToSortedMakierteDuebelX_Achse.Clear();
                    SortedMakierteDuebelX_Achse.Clear();
                    MakierteDuebelY_Achse.Clear();
                    ToSortedMakierteDuebelY_Achse.Clear();
                    SortedMakierteDuebelY_Achse.Clear();
                    //------------------------------------------------------------------------------------------ ----//
                    // fülle die Liste der X_Achsen der Markierten Anker
                    //------------------------------------------------------------------------------------------ ----//
                    for (int q = 0; q < DuebelListe2D.Count; q++)
                    {
                        // A marked anchor is used only if its Uid also appears in DuebelListe2D.
                        // That list is walked in the outer loop, so the marked points are
                        // collected in DuebelListe2D order.
                        foreach (var Ankerposition in viewModel.MarkierteDuebel)
                        {
                            // Both Uids are compared as integers. A Uid string that is not a
                            // number makes Convert.ToInt32 throw a FormatException.
                            if (Convert.ToInt32(DuebelListe2D[q].Uid) == Convert.ToInt32(Ankerposition.Uid))
                            {
                                
                                // Console output only; it does not affect which boxes open.
                                Console.WriteLine("<------- DuebelANDMarkierte.Uid --------->       "  + Ankerposition.Uid );
                                foreach (var coordinates in viewModel.Coordinatelist)
                                {
                                    // The coordinate entry whose Id equals the Uid supplies the
                                    // position. If a Uid occurs twice in DuebelListe2D, its point
                                    // is added twice.
                                    if (Convert.ToInt32(Ankerposition.Uid) == coordinates.Id)
                                    {
                                        MakierteDuebelX_Achse.Add(new Point(coordinates.xCoordinate, coordinates.yCoordinate));
                                    
                                        // The same point goes into both the X list and the Y list.
                                        // Since the two lists are also cleared together, they
                                        // always hold identical points; they differ only in how
                                        // they are grouped later.
                                        MakierteDuebelY_Achse.Add(new Point(coordinates.xCoordinate, coordinates.yCoordinate));
                                        
                                    } 
                                }
                            }
                        }
                    }
                   
                    List <Point> Ankerpoints = new List<Point>();

                    for(int i = 0; i < viewModel.Coordinatelist.Count; i++)
                    {
                        Ankerpoints.Add(new Point(viewModel.Coordinatelist[i].xCoordinate, viewModel.Coordinatelist[i].yCoordinate));
                    }

                    for (int i = 0; i < MakierteDuebelX_Achse.Count; i++)
                    {
                        Ankerpoints.Add(new Point(MakierteDuebelX_Achse[i].X, MakierteDuebelX_Achse[i].Y));
                    }

                    Ankerpoints.Where((item) => Ankerpoints.Count((i) => item == i) == 1).ToList();


                    //------------------------------------------------------------------------------------------ ----//
                    // fülle die Liste der Koordinaten der jeweiligen Anker
                    //------------------------------------------------------------------------------------------ ----//
                    for (int i = 0; i < viewModel.Coordinatelist.Count; i++)
                    {
                        // Unlike the marked lists, the ToSorted lists take every anchor. The
                        // Sorted lists built from them supply the outer coordinates of the whole
                        // layout, not of the marking.
                        ToSortedMakierteDuebelX_Achse.Add(new Point(viewModel.Coordinatelist[i].xCoordinate, viewModel.Coordinatelist[i].yCoordinate));
                        ToSortedMakierteDuebelY_Achse.Add(new Point(viewModel.Coordinatelist[i].xCoordinate, viewModel.Coordinatelist[i].yCoordinate));
                    }

                    // sortiere die Liste der Punkte nach der Y Koordinate
                    foreach(var s in ToSortedMakierteDuebelY_Achse.OrderBy(s => s.Y))
                    {
                        // SortedMakierteDuebelY_Achse ends up holding all anchor points in
                        // ascending Y. OrderBy is stable, so points with equal Y keep their order
                        // from Coordinatelist.
                        if (ToSortedMakierteDuebelY_Achse.Contains(s))
                        {
                            SortedMakierteDuebelY_Achse.Add(s);
                        }
                        
                    }

                    // π gruppieren der Anker nach Y Koordinaten, absteigend π//
                    var sortedY = viewModel.Coordinatelist.OrderBy(y => y.yCoordinate).GroupBy(y => y.YCoordinate).OrderByDescending(newGroup => newGroup.Key);
                    
                    //------------------------------------------------------------------------------------------ ----//
                    // fülle die Liste der Punkte in der mehrere Anker mit gleich Y-Koordinaten gruppiert sind 
                    PointCollection keypointInSY = new PointCollection();
                    // sortedY above is a deferred LINQ query over Coordinatelist, so every
                    // foreach, Count(), OrderBy or ElementAt on it re-runs the sort and grouping.
                    // It has one group per distinct YCoordinate and is enumerated from the highest
                    // value to the lowest, so index 0 is the top axis.
                    PointCollection AnkernNachYAchseSortiert = new PointCollection();
                  
                    // keypointInSY receives one point per Y axis, so its count equals the number
                    // of distinct Y values. Example: anchors at Y 0, 0, 100 and 200 give three
                    // groups, and the key points come out in the order 200, 100, 0.
                    foreach (var grp in sortedY)
                    {
                        foreach(var item in grp)
                        {
                            AnkernNachYAchseSortiert.Add(new Point(item.xCoordinate, item.yCoordinate));
                        }    
                        // Groups produced by GroupBy are never empty, so ElementAt(0) always finds
                        // an anchor; it is the first anchor of that axis in Coordinatelist order.
                        var i = grp.ElementAt(0);
                        Point keypoint2 = new Point (i.xCoordinate, i.yCoordinate);
                        keypointInSY.Add(keypoint2);
                        
                     }

                    // gruppiere die markierten Anker nach Y Koordinaten
                    var sortedYMarkierteDuebeln = MakierteDuebelY_Achse.OrderBy(y => y.Y).GroupBy(y => y.Y).OrderBy(newGroup => newGroup.Key);

                     // sortiere die Liste der Punkte nach der X Koordinate
                     foreach (var s in ToSortedMakierteDuebelX_Achse.OrderBy(s => s.X))
                    {
                        // SortedMakierteDuebelX_Achse ends up holding all anchor points in
                        // ascending X, with ties kept in Coordinatelist order.
                        if (ToSortedMakierteDuebelX_Achse.Contains(s))
                        {
                            SortedMakierteDuebelX_Achse.Add(s);
                        }

                    }
                    // π gruppieren der Anker nach X Koordinaten π//
                    var sortedX = viewModel.Coordinatelist.OrderBy(x => x.XCoordinate).GroupBy(x => x.XCoordinate).OrderBy(newGroup => newGroup.Key);
                    //------------------------------------------------------------------------------------------ ----//
                    // fülle die Liste der Punkte in der mehrere Anker mit gleich X-Koordinaten gruppiert sind 
                    //------------------------------------------------------------------------------------------ ----//
                    PointCollection keypointInSX = new PointCollection();
                    // sortedX groups all anchors by XCoordinate in ascending order, unlike
                    // sortedY, so index 0 is the leftmost axis. Like sortedY, it is re-evaluated
                    // every time it is enumerated.
                    PointCollection AnkernNachXAchseSortiert = new PointCollection();
                    
                    // keypointInSX gets the first anchor of each X axis, left to right, so its
                    // count is the number of distinct X values.
                    foreach (var grp in sortedX)
                    {
                        foreach(var item in grp)
                        {
                            AnkernNachXAchseSortiert.Add(new Point(item.xCoordinate, item.yCoordinate));
                        }   
                        var i = grp.ElementAt(0);
                        Point keypoint3 = new Point (i.xCoordinate, i.yCoordinate);
                        keypointInSX.Add(keypoint3);
                    }

                    // gruppiere die markierten Anker nach X Koordinaten
                    var sortedTemp = MakierteDuebelX_Achse.OrderBy(x => x.X).GroupBy(x => x.X).OrderBy(newGroup => newGroup.Key);

                    // Hole die Achsen einschließlich des  letzen Ankers auf der X-Koordinate
                    var LastAanchrOnXAchse = SortedMakierteDuebelX_Achse.OrderBy(t => t.X).Last();
                    // sortedTemp groups only the marked points by X, ascending. LastX, FirstX,
                    // LastY and FirstY come from the Sorted lists, which hold every anchor, so
                    // they are the outer coordinates of the whole layout. The Coordinatelist count
                    // check keeps these lists non-empty.
                    double LastX = LastAanchrOnXAchse.X;

                    // Hole die Achsen einschließlich des ersten Ankers auf der X-Koordinate
                    var FirstAanchrOnXAchse = SortedMakierteDuebelX_Achse.OrderBy(t => t.X).First();
                    double FirstX = FirstAanchrOnXAchse.X;
                    // Hole die Achsen einschließlich des  letzen Ankers auf der Y-Koordinate
                    var LastAanchrOnYAchse = SortedMakierteDuebelY_Achse.OrderBy(t => t.Y).Last();
                    double LastY = LastAanchrOnYAchse.Y;

                    // Hole die Achsen einschließlich des ersten Ankers auf der Y-Koordinate
                    var FirstAanchrOnYAchse = SortedMakierteDuebelY_Achse.OrderBy(t => t.Y).First();
                    double FirstY = FirstAanchrOnYAchse.Y;

                    // Hole die Anzahl der X-Achsen aller Anker
                    int anzahlXAchsenAlle = sortedX.Count();
                    // Hole die Anzahl der X-Achsen der markierten Anker
                    int anzahlXAchsenMarkiert = sortedTemp.Count();

                    // inOrderx counts the X axes that all anchors and marked anchors share, but
                    // only when both have the same number of axes. Marked X values come from
                    // Coordinatelist, so equal counts mean the same axes, and inOrderx then equals
                    // sortedX.Count(). Otherwise it stays 0.
                    int inOrderx = 0;


                    //---- Ort seitwärts der Komponente-Anchor ------------------------------------------------
                    if (sortedTemp.Count() == sortedX.Count())
                    {
                        foreach (var sortAY in sortedX)
                        {
                            foreach (var sortedAYAU in sortedTemp)
                            {
                                // The keys are distinct within each grouping, so each shared axis
                                // adds exactly one to inOrderx.
                                if (sortAY.Key == sortedAYAU.Key)
                                {
                                    inOrderx++;
                                }
                            }
                        }
                    }
                    // Given how inOrderx is counted, this block runs exactly when the marked
                    // anchors lie on fewer X axes than the whole layout. If every axis carries a
                    // mark, this block leaves the X boxes untouched. In this path the id lists are
                    // not cleared, so ids are appended to whatever they already hold.
                    if (inOrderx != sortedX.Count() && anzahlXAchsenAlle != anzahlXAchsenMarkiert ) 
                    {
                        // This arm covers three distinct X axes and uses boxes 0 and 1. Worked
                        // with axes at X 0, 100, 200: marks on 0 and 100 open box 1; marks only on
                        // 0 open box 0; marks on 100 and 200 open box 0; marks only on 200 open
                        // box 1; marks only on 100 open both. The order of the tests matters,
                        // because a marking that starts on the leftmost axis is settled before any
                        // Last() comparison runs.
                        if (keypointInSX.Count() == 3)// π drei X-Achsen vorhanden π
                        {

                            // The marks start on the leftmost axis and cover more than one axis.
                            // Three axes are excluded by the block condition, so they cover
                            // exactly two.
                            if (sortedX.OrderBy(t => t.Key).First().Key == sortedTemp.OrderBy(t => t.Key).First().Key && sortedTemp.Count() > 1)
                            {
                               
                                textfeld2DCollectionIDX[1].IsReadOnly = false;
                                textfeld2DCollectionIDX[1].BorderThickness = new Thickness(1);
                                ChangebleTextboxXID.Add(textfeld2DCollectionIDX[1].textBoxId);

                            }
                            else if (sortedX.OrderBy(t => t.Key).First().Key == sortedTemp.OrderBy(t => t.Key).First().Key && sortedTemp.Count() == 1)
                            {

                                // Only the leftmost axis carries marks.
                                textfeld2DCollectionIDX[0].IsReadOnly = false;
                                textfeld2DCollectionIDX[0].BorderThickness = new Thickness(1);
                                ChangebleTextboxXID.Add(textfeld2DCollectionIDX[0].textBoxId);

                            }
                            else if (sortedX.OrderBy(t => t.Key).Last().Key == sortedTemp.OrderBy(t => t.Key).Last().Key && sortedTemp.Count() > 1)
                            {
                                // The marks cover the two right-hand axes.
                                textfeld2DCollectionIDX[0].IsReadOnly = false;
                                textfeld2DCollectionIDX[0].BorderThickness = new Thickness(1);
                                ChangebleTextboxXID.Add(textfeld2DCollectionIDX[0].textBoxId);
                                
                             }
                            else if (sortedX.OrderBy(t => t.Key).Last().Key == sortedTemp.OrderBy(t => t.Key).Last().Key && sortedTemp.Count() == 1)
                            {
                                // Only the rightmost axis carries marks.
                                textfeld2DCollectionIDX[1].IsReadOnly = false;
                                textfeld2DCollectionIDX[1].BorderThickness = new Thickness(1);
                                ChangebleTextboxXID.Add(textfeld2DCollectionIDX[1].textBoxId);

                            }
                            else if (sortedX.OrderBy(t => t.Key).First().Key != sortedTemp.OrderBy(t => t.Key).First().Key && sortedX.OrderBy(t => t.Key).Last().Key != sortedTemp.OrderBy(t => t.Key).Last().Key)
                            {
                        
                                // The marks touch neither outer axis, so only the middle axis
                                // carries them, and the boxes on both sides open.
                                textfeld2DCollectionIDX[1].IsReadOnly = false;
                                textfeld2DCollectionIDX[1].BorderThickness = new Thickness(1);
                                ChangebleTextboxXID.Add(textfeld2DCollectionIDX[1].textBoxId);

                                textfeld2DCollectionIDX[0].IsReadOnly = false;
                                textfeld2DCollectionIDX[0].BorderThickness = new Thickness(1);
                                ChangebleTextboxXID.Add(textfeld2DCollectionIDX[0].textBoxId);
                            }

                        }

                        else if (viewModel.Coordinatelist.Count() > 3)// ++++++++++  es existieren mehr als 3 Anker ++++++++++++++++++++
                        {
                            
                            // This arm tests the number of anchors, not axes. It therefore also
                            // runs for two axes, or for four or more, as long as there are more
                            // than three anchors. Several marked points may still share one axis.
                            if (MakierteDuebelX_Achse.Count() > 1)// mehr als ein markierter Anker
                            {
                                // For each marked point on the leftmost axis, the walk finds the
                                // axis of the rightmost mark and opens the box with that axis
                                // index. Index 0 and indices past the box list are skipped.
                                // Example with axes 0, 100, 200, 300 and marks at 0 and 100: the
                                // rightmost mark is on index 1, so box 1 opens. The walk repeats
                                // for each marked point on the leftmost axis, so the same id can
                                // be added more than once.
                                foreach (var m in MakierteDuebelX_Achse)
                                {
                                    if (sortedX.OrderBy(t => t.Key).First().Key == m.X)
                                    {

                                        // i counts axes in sortedX order, starting at the
                                        // leftmost.
                                        int i = 0;

                                        foreach (var grp in sortedX)
                                        {
                                            if (sortedTemp.OrderBy(t => t.Key).Last().Key == grp.Key)
                                            {
                                                if (i < 1 || textfeld2DCollectionIDX.Count <= i)
                                                {
                                                    continue;
                                                }
                                                textfeld2DCollectionIDX[i].IsReadOnly = false;
                                                textfeld2DCollectionIDX[i].BorderThickness = new Thickness(1);
                                                ChangebleTextboxXID.Add(textfeld2DCollectionIDX[i].textBoxId);
                                            }
                                            i++;

                                        }
                                    }
                                }
                                // For each marked point on the rightmost axis, the walk finds the
                                // axis of the leftmost mark and opens the box one index lower.
                                // Example with axes 0, 100, 200, 300 and marks at 200 and 300: the
                                // leftmost mark is on index 2, so box 1 opens.
                                foreach (var m in MakierteDuebelX_Achse)
                                {
                                    if (sortedX.OrderBy(t => t.Key).Last().Key == m.X)
                                    {
                                        int i = 0;
                                        foreach (var grp in sortedX)
                                        {
                                            if (sortedTemp.OrderBy(t => t.Key).First().Key == grp.Key)
                                            {
                                                if (i < 1)
                                                {
                                                    continue;
                                                }
                                                textfeld2DCollectionIDX[i - 1].IsReadOnly = false;
                                                textfeld2DCollectionIDX[i - 1].BorderThickness = new Thickness(1);
                                                ChangebleTextboxXID.Add(textfeld2DCollectionIDX[i - 1].textBoxId);
                                            }
                                            i++;    
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Only one marked point remains here. On the leftmost axis it
                                // opens box 0; on the rightmost axis it opens the last box in the
                                // list.
                                if (sortedX.OrderBy(t => t.Key).First().Key == MakierteDuebelX_Achse[0].X)
                                {
                                    
                                    textfeld2DCollectionIDX[0].IsReadOnly = false;
                                    textfeld2DCollectionIDX[0].BorderThickness = new Thickness(1);
                                    ChangebleTextboxXID.Add(textfeld2DCollectionIDX[0].textBoxId);
                                }

                                else if (sortedX.OrderBy(t => t.Key).Last().Key == MakierteDuebelX_Achse[0].X)
                                {
                                    textfeld2DCollectionIDX[textfeld2DCollectionIDX.Count() - 1].IsReadOnly = false;
                                    textfeld2DCollectionIDX[textfeld2DCollectionIDX.Count() - 1].BorderThickness = new Thickness(1);
                                    ChangebleTextboxXID.Add(textfeld2DCollectionIDX[textfeld2DCollectionIDX.Count() - 1].textBoxId);
                                }
                                else if (sortedX.OrderBy(t => t.Key).First().Key == sortedTemp.OrderBy(at => at.Key).First().Key)
                                {
                                    var y = sortedX.OrderBy(t => t.Key).Last().Key;
                                    var x = sortedTemp.OrderBy(at => at.Key).Last().Key;
                                }
                            }
                        }
                    }

                    // This test runs after the blocks above, whatever they did. When the marks
                    // touch neither the leftmost nor the rightmost axis, the boxes just outside
                    // the marked span open. It needs at least two marked points; a single mark is
                    // left to the code above.
                    if (sortedX.OrderBy(t => t.Key).First().Key != sortedTemp.OrderBy(at => at.Key).First().Key
                        && sortedX.OrderBy(t => t.Key).Last().Key != sortedTemp.OrderBy(at => at.Key).Last().Key)
                    {
                        // Kopie der markierten Anker
                        List<Point> copy = new List<Point>();
                        // copy holds the marked points, and the loop reads its smallest and
                        // largest X.
                        foreach (var c in MakierteDuebelX_Achse)
                        {
                            copy.Add(c);
                        }

                        // Example with axes 0, 100, 200, 300 and marks at 100 and 200: at i = 1
                        // the key equals the smallest mark, so box 0 opens; at i = 2 it equals the
                        // largest, so box 2 opens. Two marks on one axis, both at 100, open boxes
                        // 0 and 1.
                        for (int i = 0; i < sortedX.Count(); i++)
                        {
                            if (copy.Count() > 1)
                            {
                                // sortedX.ElementAt(i) re-runs the grouped query on each call. The
                                // conversions keep both sides of the comparison as double.
                                var v = Convert.ToDouble(sortedX.ElementAt(i).Key);
                                if (v == Convert.ToDouble(copy.OrderBy(t => t.X).First().X))
                                {
                                    if (i < 1)
                                    {
                                        continue;
                                    }
                                    textfeld2DCollectionIDX[i - 1].IsReadOnly = false;
                                    textfeld2DCollectionIDX[i - 1].BorderThickness = new Thickness(1);
                                    ChangebleTextboxXID.Add(textfeld2DCollectionIDX[i - 1].textBoxId);
                                }
                                var g = Convert.ToDouble(sortedX.ElementAt(i).Key);
                                if (g == Convert.ToDouble(copy.OrderBy(t => t.X).Last().X))
                                {
                                    textfeld2DCollectionIDX[i].IsReadOnly = false;
                                    textfeld2DCollectionIDX[i].BorderThickness = new Thickness(1);
                                    ChangebleTextboxXID.Add(textfeld2DCollectionIDX[i].textBoxId);

                                }
                            }
                        }

                    }
                    else if (sortedTemp.Count() == 1 && textfeld2DCollectionIDX.Count != 0)
                    {
                        // The marks lie on exactly one X axis and at least one X box exists. A
                        // single box opens directly.
                        if (textfeld2DCollectionIDX.Count == 1)
                        {
                            textfeld2DCollectionIDX[0].IsReadOnly = false;
                            textfeld2DCollectionIDX[0].BorderThickness = new Thickness(1);
                            ChangebleTextboxXID.Add(textfeld2DCollectionIDX[0].textBoxId);

                        }
                        else if (textfeld2DCollectionIDX.Count > 1)
                        {
                            var c = textfeld2DCollectionIDX.Count();
                        }
                    }
                    // Berechnungen der Achsen von unten und von oben
                    // ---> Y Achs
                    // vergleicht die Gruppen aller Anker mit den Gruppen der markierten Anker
                    int inOrdery = 0;
                    // Same counting as inOrderx, applied to the Y axes.
                    if (sortedYMarkierteDuebeln.Count() == sortedY.Count())
                    {
                        foreach (var sortAY in sortedY)
                        {
                            foreach (var sortedAYAU in sortedYMarkierteDuebeln)
                            {
                                if (sortAY.Key == sortedAYAU.Key)
                                {
                                    inOrdery++;
                                }
                            }
                        }
                    }
                    // There is no separate count check here, but inOrdery stays 0 when the counts
                    // differ, so the effect is the same as for X. The block runs when the marks
                    // lie on fewer Y axes than the layout.
                    if (inOrdery != sortedY.Count())
                    {
                        // With three Y axes, the box choice mirrors the X case. Worked with Y axes
                        // 0, 100, 200: marks on 0 and 100 open box 0; marks only on 0 open box 1;
                        // marks on 100 and 200 open box 1; marks only on 200 open box 0; marks
                        // only on 100 open both. Minimum and maximum are taken through OrderBy(t
                        // => t.Key), so the descending order of sortedY does not affect these
                        // tests.
                        if (keypointInSY.Count() == 3)//  π drei Y-Achsen vorhanden π
                        {

                            if (sortedY.OrderBy(t => t.Key).First().Key == sortedYMarkierteDuebeln.OrderBy(t => t.Key).First().Key && sortedYMarkierteDuebeln.Count() > 1)
                            {
                                // These Console lines only print the compared keys.
                                Console.WriteLine("sortedY.OrderBy(t => t.Key).First().Key   " + sortedY.OrderBy(t => t.Key).First().Key);
                                Console.WriteLine("sortedYMarkierteDuebeln.OrderBy(t => t.Key).First().Key   " + sortedYMarkierteDuebeln.OrderBy(t => t.Key).First().Key);

                                textfeld2DCollectionIDY[0].IsReadOnly = false;
                                textfeld2DCollectionIDY[0].BorderThickness = new Thickness(1);
                                ChangebleTextboxYID.Add(textfeld2DCollectionIDY[0].textBoxId);

                            }
                            else if (sortedY.OrderBy(t => t.Key).First().Key == sortedYMarkierteDuebeln.OrderBy(t => t.Key).First().Key && sortedYMarkierteDuebeln.Count() == 1)
                            {
                                Console.WriteLine("sortedY.OrderBy(t => t.Key).First().Key   " + sortedY.OrderBy(t => t.Key).First().Key);
                                Console.WriteLine("sortedYMarkierteDuebeln.OrderBy(t => t.Key).First().Key   " + sortedYMarkierteDuebeln.OrderBy(t => t.Key).First().Key);

                                textfeld2DCollectionIDY[1].IsReadOnly = false;
                                textfeld2DCollectionIDY[1].BorderThickness = new Thickness(1);
                                ChangebleTextboxYID.Add(textfeld2DCollectionIDY[1].textBoxId);

                            }
                            else if (sortedY.OrderBy(t => t.Key).Last().Key == sortedYMarkierteDuebeln.OrderBy(t => t.Key).Last().Key && sortedYMarkierteDuebeln.Count() > 1)
                            {
                                Console.WriteLine("sortedY.OrderBy(t => t.Key).Last().Key   " + sortedY.OrderBy(t => t.Key).Last().Key);
                                Console.WriteLine("sortedYMarkierteDuebeln.OrderBy(t => t.Key).Last().Key   " + sortedYMarkierteDuebeln.OrderBy(t => t.Key).Last().Key);

                                textfeld2DCollectionIDY[1].IsReadOnly = false;
                                textfeld2DCollectionIDY[1].BorderThickness = new Thickness(1);
                                ChangebleTextboxYID.Add(textfeld2DCollectionIDY[1].textBoxId);

                            }
                            else if (sortedY.OrderBy(t => t.Key).Last().Key == sortedYMarkierteDuebeln.OrderBy(t => t.Key).Last().Key && sortedYMarkierteDuebeln.Count() == 1)
                            {
                                Console.WriteLine("sortedY.OrderBy(t => t.Key).Last().Key   " + sortedY.OrderBy(t => t.Key).Last().Key);
                                Console.WriteLine("sortedYMarkierteDuebeln.OrderBy(t => t.Key).Last().Key   " + sortedYMarkierteDuebeln.OrderBy(t => t.Key).Last().Key);

                                textfeld2DCollectionIDY[0].IsReadOnly = false;
                                textfeld2DCollectionIDY[0].BorderThickness = new Thickness(1);
                                ChangebleTextboxYID.Add(textfeld2DCollectionIDY[0].textBoxId);

                            }
                            else if (sortedY.OrderBy(t => t.Key).First().Key != sortedYMarkierteDuebeln.OrderBy(t => t.Key).First().Key
                                    && sortedY.OrderBy(t => t.Key).Last().Key != sortedYMarkierteDuebeln.OrderBy(t => t.Key).Last().Key)
                            {

                                Console.WriteLine("sortedY.OrderBy(t => t.Key).First().Key !=  " + sortedY.OrderBy(t => t.Key).First().Key);
                                Console.WriteLine("sortedYMarkierteDuebeln.OrderBy(t => t.Key).First().Key  != " + sortedYMarkierteDuebeln.OrderBy(t => t.Key).First().Key);

                                Console.WriteLine("sortedY.OrderBy(t => t.Key).Last().Key  != " + sortedY.OrderBy(t => t.Key).Last().Key);
                                Console.WriteLine("sortedYMarkierteDuebeln.OrderBy(t => t.Key).Last().Key !=  " + sortedYMarkierteDuebeln.OrderBy(t => t.Key).Last().Key);
                                
                                // The marks sit on the middle Y axis only, so both Y boxes open.
                                textfeld2DCollectionIDY[0].IsReadOnly = false;
                                textfeld2DCollectionIDY[0].BorderThickness = new Thickness(1);
                                ChangebleTextboxYID.Add(textfeld2DCollectionIDY[0].textBoxId);

                                textfeld2DCollectionIDY[1].IsReadOnly = false;
                                textfeld2DCollectionIDY[1].BorderThickness = new Thickness(1);
                                ChangebleTextboxYID.Add(textfeld2DCollectionIDY[1].textBoxId);
                            }
                        }

                        // für Komponente mit mehr Ankern senkrecht bauend
                        else if (keypointInSY.Count() > 3)
                        {
                            
                            // This arm counts Y axes, unlike the X side, so it runs for four or
                            // more distinct Y values. sortedY is walked from the top axis down, so
                            // i is counted from the highest Y.
                            if (MakierteDuebelY_Achse.Count() > 1)
                            {
                                //-----  bei mehr als einem markierten Anker auf der Y-Achse --------------------------
                                foreach (var m in MakierteDuebelY_Achse)
                                {
                                    // For each marked point on the lowest axis, the walk finds the
                                    // axis of the highest mark and opens the box one index lower.
                                    // Example with Y axes 300, 200, 100, 0 walked as indices 0 to
                                    // 3 and marks at 0 and 100: the highest mark, 100, is at i =
                                    // 2, so box 1 opens.
                                    if (sortedY.OrderBy(t => t.Key).First().Key == m.Y)
                                    {
                                        int i = 0;
                                        foreach (var grp in sortedY)
                                        {
                                            if (sortedYMarkierteDuebeln.OrderBy(t => t.Key).Last().Key == grp.Key)
                                            {
                                                if (i < 1 || i >= textfeld2DCollectionIDY.Count)
                                                {
                                                    continue;
                                                }
                                                textfeld2DCollectionIDY[i - 1].IsReadOnly = false;
                                                textfeld2DCollectionIDY[i - 1].BorderThickness = new Thickness(1);
                                                ChangebleTextboxYID.Add(textfeld2DCollectionIDY[i - 1].textBoxId);
                                            }
                                            i++;
                                        }
                                    }
                                }
                                foreach (var m in MakierteDuebelY_Achse)
                                {
                                    // For each marked point on the highest axis, the walk finds
                                    // the axis of the lowest mark and opens the box at that index.
                                    // Example with the same axes and marks at 300 and 200: the
                                    // lowest mark, 200, is at i = 1, so box 1 opens.
                                    if (sortedY.OrderBy(t => t.Key).Last().Key == m.Y)
                                    {
                                        int i = 0;
                                        foreach (var grp in sortedY)
                                        {
                                            if (sortedYMarkierteDuebeln.OrderBy(t => t.Key).First().Key == grp.Key)
                                            {
                                                if (i < 1 || i >= textfeld2DCollectionIDY.Count)
                                                {
                                                    continue;
                                                }
                                                textfeld2DCollectionIDY[i].IsReadOnly = false;
                                                textfeld2DCollectionIDY[i].BorderThickness = new Thickness(1);
                                                ChangebleTextboxYID.Add(textfeld2DCollectionIDY[i].textBoxId);
                                            }
                                            i++;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // A single marked point on the lowest Y axis opens the last Y box,
                                // and one on the highest axis opens box 0. This matches the
                                // top-down order of sortedY.
                                if (sortedY.OrderBy(t => t.Key).First().Key == MakierteDuebelY_Achse[0].Y)
                                {
                                   
                                    textfeld2DCollectionIDY[textfeld2DCollectionIDY.Count() - 1].IsReadOnly = false;
                                    textfeld2DCollectionIDY[textfeld2DCollectionIDY.Count() - 1].BorderThickness = new Thickness(1);
                                    ChangebleTextboxYID.Add(textfeld2DCollectionIDY[textfeld2DCollectionIDY.Count() - 1].textBoxId);

                                }
                                else if (sortedY.OrderBy(t => t.Key).Last().Key == MakierteDuebelY_Achse[0].Y)
                                {
                                   
                                    textfeld2DCollectionIDY[0].IsReadOnly = false;
                                    textfeld2DCollectionIDY[0].BorderThickness = new Thickness(1);
                                    ChangebleTextboxYID.Add(textfeld2DCollectionIDY[0].textBoxId);

                                }
                                else if (sortedY.OrderBy(t => t.Key).First().Key == sortedYMarkierteDuebeln.OrderBy(at => at.Key).First().Key)
                                {
                                    var y = sortedY.OrderBy(t => t.Key).Last().Key;
                                    var x = sortedYMarkierteDuebeln.OrderBy(at => at.Key).Last().Key;
                                }
                            }
                        }

                    }

                    // When the marks lie strictly between the lowest and highest Y axes and there
                    // are at least two marked points, the boxes just outside the marked span open.
                    if (sortedY.OrderBy(t => t.Key).First().Key != sortedYMarkierteDuebeln.OrderBy(at => at.Key).First().Key
                       && sortedY.OrderBy(t => t.Key).Last().Key != sortedYMarkierteDuebeln.OrderBy(at => at.Key).Last().Key)
                    {
                        List<Point> copy = new List<Point>();
                        foreach (var d in MakierteDuebelY_Achse)
                        {
                            copy.Add(d);
                        }
                        // j starts at the last index of sortedY, the lowest axis, and moves
                        // upward. Example with Y axes 300, 200, 100, 0 at indices 0 to 3 and marks
                        // at 100 and 200: j = 2 holds 100, the smallest mark, so box 2 opens; j =
                        // 1 holds 200, the largest, so box 0 opens.
                        for (int j = sortedY.Count() - 1; j >= 0; j--)
                        {
                            if (copy.Count() > 1)
                            {
                                var d = Convert.ToDouble(sortedY.ElementAt(j).Key);
                                if (d == Convert.ToDouble(copy.OrderBy(t => t.Y).First().Y))
                                {
                                    textfeld2DCollectionIDY[j].IsReadOnly = false;
                                    textfeld2DCollectionIDY[j].BorderThickness = new Thickness(1);
                                    ChangebleTextboxYID.Add(textfeld2DCollectionIDY[j].textBoxId);
                                }
                                var n = Convert.ToDouble(sortedY.ElementAt(j).Key);
                                // j > 0 keeps j - 1 at zero or above.
                                if (n == Convert.ToDouble(copy.OrderBy(t => t.Y).Last().Y) && j > 0 && j < textfeld2DCollectionIDY.Count)
                                {

                                    textfeld2DCollectionIDY[j - 1].IsReadOnly = false;
                                    textfeld2DCollectionIDY[j - 1].BorderThickness = new Thickness(1);
                                    ChangebleTextboxYID.Add(textfeld2DCollectionIDY[j - 1].textBoxId);

                                }
                            }
                        }
                    }
                    // π am unteren oberen MakierteDueben nur überlagern z.B am Armierungspunkt  π
                    else if (sortedYMarkierteDuebeln.Count() == 1 && textfeld2DCollectionIDY.Count != 0)
                    {
                        // The marks lie on exactly one Y axis. When there is a single Y box, it
                        // opens.
                        if (textfeld2DCollectionIDY.Count == 1)
                        {
                            textfeld2DCollectionIDY[0].IsReadOnly = false;
                            textfeld2DCollectionIDY[0].BorderThickness = new Thickness(1);
                            ChangebleTextboxYID.Add(textfeld2DCollectionIDY[0].textBoxId);

                        }
                        else if (textfeld2DCollectionIDY.Count > 1)
                        {
                            var c = textfeld2DCollectionIDY.Count();
                        }
                    }
                }
                else
                {
                    //--------------------------------------  !!!!!!! einen Anker angeklickt         ---------------------
                    //------------------------------------------------------------------------------------------ ----//
                    // hole die Position des angeklickten Ankers 
                    //------------------------------------------------------------------------------------------ ----//
                    int? output = Convert.ToInt16(viewModel.IDClickedShape);
                    // The clicked shape id goes through Convert.ToInt16, so a value outside the
                    // Int16 range makes the conversion throw. The lists below hold every anchor,
                    // because no marking is used on this path.
                    ToSortedCoordinatelistX_Achse.Clear();
                    SortedCoordinatelistX_Achse.Clear();


                    // SortedCoordinatelistX_Achse ends up holding every anchor in ascending X,
                    // with ties kept in Coordinatelist order.
                    for (int i = 0; i < viewModel.Coordinatelist.Count; i++)
                    {
                        ToSortedCoordinatelistX_Achse.Add(new Point(viewModel.Coordinatelist[i].xCoordinate, viewModel.Coordinatelist[i].yCoordinate));
                    }


                    // sortiere die Anker nach der X Koordinate

                    foreach(var s in ToSortedCoordinatelistX_Achse.OrderBy(s => s.X))
                    {
                        if (ToSortedCoordinatelistX_Achse.Contains(s))
                        {
                            SortedCoordinatelistX_Achse.Add(s);
                        }       
                    }

                    // The first anchor whose id equals the clicked id sets SelectedAnkerX,
                    // SelectedAnkerY and SelectedAnkerpoint. These are members, so if no id
                    // matches they keep the values from an earlier call.
                    for(int i = 0; i < viewModel.Coordinatelist.Count; i++)
                    {
                        if(viewModel.Coordinatelist[i].id == output) 
                    {
                            SelectedAnkerY = viewModel.Coordinatelist[i].yCoordinate;
                            SelectedAnkerX = viewModel.Coordinatelist[i].xCoordinate;
                            SelectedAnkerpoint = new Point(viewModel.Coordinatelist[i].xCoordinate, viewModel.Coordinatelist[i].yCoordinate);
                            break;
                        }
                    }
                    

                    //------------------------------------------------------------------------------------------ ----//
                    // hol dir die Anker einer Y-Koordinate
                    //------------------------------------------------------------------------------------------ ----//
                    ToSortedCoordinatelistY_Achse.Clear();
                    SortedCoordinatelistY_Achse.Clear();
                    // pcKeypointInSortedYR is a member. It is emptied here and refilled at the end
                    // of the Y handling below.
                    pcKeypointInSortedYR.Clear();

                    for (int i = 0; i < viewModel.Coordinatelist.Count; i++)
                    {
                        ToSortedCoordinatelistY_Achse.Add(new Point(viewModel.Coordinatelist[i].xCoordinate, viewModel.Coordinatelist[i].yCoordinate));
                    }

                    // SortedCoordinatelistY_Achse ends up holding every anchor in ascending Y.
                    foreach (var s in ToSortedCoordinatelistY_Achse.OrderBy(s => s.Y))
                    {
                        if (ToSortedCoordinatelistY_Achse.Contains(s))
                        {
                            SortedCoordinatelistY_Achse.Add(s);
                        }
                    }
                        //-----------------------------r
                        var sortedX = viewModel.Coordinatelist.OrderBy(c => c.XCoordinate).GroupBy(c => c.XCoordinate).OrderBy(newGroup => newGroup.Key);
                        // keypointInSX holds the first anchor of each X axis, left to right, and
                        // SortedAnkerinSY holds all anchors grouped by axis in the same order.
                        PointCollection keypointInSX = new PointCollection();
                        PointCollection SortedAnkerinSY = new PointCollection();


                        foreach (var grp in sortedX)
                        {
                            foreach(var item in grp)
                            {
                                SortedAnkerinSY.Add(new Point(item.xCoordinate, item.yCoordinate));
                            }
                            var i = grp.ElementAt(0);
                            Point keypoint = new Point(i.xCoordinate, i.yCoordinate);
                            keypointInSX.Add(keypoint);
                        }

                        // Hole die Achsen einschließlich des  letzen Ankers auf der X-Koordinate
                        var LastAanchrOnXAchse = SortedCoordinatelistX_Achse.OrderBy(t => t.X).Last();
                        double LastX = LastAanchrOnXAchse.X;

                        // Hole die Achsen einschließlich des ersten Ankers auf der X-Koordinate
                        var FirstAanchrOnXAchse = SortedCoordinatelistX_Achse.OrderBy(t => t.X).First();
                        double FirstX = FirstAanchrOnXAchse.X;
                        // Hole die Achsen einschließlich des  letzen Ankers auf der Y-Koordinate
                        var LastAanchrOnYAchse = SortedCoordinatelistY_Achse.OrderBy(t => t.X).Last();
                        // LastY and FirstY come from the Y-sorted list re-sorted by X. Because
                        // OrderBy is stable, the last point in Y order wins among anchors on the
                        // rightmost axis, and the first wins among the leftmost. So (FirstX,
                        // FirstY) is the lowest anchor on the leftmost axis and (LastX, LastY) the
                        // highest on the rightmost. Example: anchors (0,0), (0,50), (100,0),
                        // (100,50) give (0,0) and (100,50).
                        double LastY = LastAanchrOnYAchse.Y;

                        // Hole die Achsen einschließlich des ersten Ankers auf der Y-Koordinate
                        var FirstAanchrOnYAchse = SortedCoordinatelistY_Achse.OrderBy(t => t.X).First();
                        double FirstY = FirstAanchrOnYAchse.Y;

                        // x is the number of distinct X axes.
                        int x = sortedX.Count();

                        // The X id list is emptied, so afterwards it holds only the boxes chosen
                        // for this click.
                        ChangebleTextboxXID.Clear();
                        // With a single X axis, no X box is opened.
                        if (keypointInSX.Count() > 1)
                        {

                            // A corner anchor, or any anchor when there are only two axes, opens
                            // the box on its outer side. keypointInSX[0].X always equals FirstX,
                            // and keypointInSX[1].X is the second axis, so with two axes a click
                            // on either axis opens box 0 or the last box. Example with axes 0 and
                            // 100: a click at X = 100 opens the last box.
                            if (SelectedAnkerpoint == new Point(FirstX, FirstY) || SelectedAnkerpoint == new Point(LastX, LastY) || x == 2)
                            {
                                if (SelectedAnkerX == FirstX || SelectedAnkerX == keypointInSX[0].X)
                                {
                                    textfeld2DCollectionIDX[0].IsReadOnly = false;
                                    textfeld2DCollectionIDX[0].BorderThickness = new Thickness(1);
                                    ChangebleTextboxXID.Add(textfeld2DCollectionIDX[0].textBoxId);
                                }
                                if (SelectedAnkerX == LastX || SelectedAnkerX == keypointInSX[1].X)
                                {
                                    int i = textfeld2DCollectionIDX.Count() - 1;
                                    textfeld2DCollectionIDX[i].IsReadOnly = false;
                                    textfeld2DCollectionIDX[i].BorderThickness = new Thickness(1);
                                    ChangebleTextboxXID.Add(textfeld2DCollectionIDX[i].textBoxId);
                                }
                            }
                            else
                            {
                                // With at least two axes the two corners have different X, so an
                                // anchor cannot equal both, and the bracketed OR always holds. The
                                // test therefore reduces to x == 3, where any non-corner anchor
                                // opens boxes 0 and 1.
                                if ((SelectedAnkerpoint != new Point(FirstX, FirstY) || SelectedAnkerpoint != new Point(LastX, LastY)) && x == 3)
                                {
                                        textfeld2DCollectionIDX[0].IsReadOnly = false;
                                        textfeld2DCollectionIDX[1].IsReadOnly = false;

                                        ChangebleTextboxXID.Add(textfeld2DCollectionIDX[1].textBoxId);
                                        ChangebleTextboxXID.Add(textfeld2DCollectionIDX[0].textBoxId);
                                        textfeld2DCollectionIDX[0].BorderThickness = new Thickness(1);
                                        textfeld2DCollectionIDX[1].BorderThickness = new Thickness(1);
                                }
                                else if (SelectedAnkerpoint != new Point(FirstX, FirstY) || SelectedAnkerpoint != new Point(LastX, LastY))
                                {
                                    // Only non-corner anchors on four or more axes reach this
                                    // point, because two and three axes are handled above.
                                    int index = SortedCoordinatelistX_Achse.IndexOf(SelectedAnkerpoint);
                                    int indey = SortedAnkerinSY.IndexOf(SelectedAnkerpoint);

                                    var keyPairs = sortedX.ElementAt(0);
                                    var ind = 0;
                                    int indKey = 0;

                                    // The walk goes through sortedX from the leftmost axis. ind is
                                    // the axis index, and indKey records the index of the clicked
                                    // anchor's axis.
                                    foreach (var item in sortedX)
                                    {

                                        if (SelectedAnkerpoint.X == item.Key) // wenn SelectedAnkerpoint auf dieser X- Achse
                                        {

                                            indKey = ind;

                                            // The clicked point is written into the member coor,
                                            // whose yCoordinate the inner loop compares against
                                            // each anchor on the axis.
                                            coor.xCoordinate = SelectedAnkerpoint.X;
                                            coor.yCoordinate = SelectedAnkerpoint.Y;

                                            for (int k = 0; k < item.Count(); k++)
                                            {
                                                if (item.ElementAt(k).yCoordinate == coor.yCoordinate )
                                                {

                                                    // Example with axes 0, 100, 200, 300: an anchor on
                                                    // 300 opens box 2, one on 0 opens box 0, and one on
                                                    // 200 opens boxes 2 and 1. Each break ends the scan
                                                    // of this axis after the first matching anchor.
                                                    if (SelectedAnkerpoint.X == LastX )
                                                    {
                                                        textfeld2DCollectionIDX[indKey - 1].IsReadOnly = false;
                                                        textfeld2DCollectionIDX[indKey - 1].BorderThickness = new Thickness(1);
                                                        ChangebleTextboxXID.Add(textfeld2DCollectionIDX[indKey - 1].textBoxId);
                                                        break;
                                                    }
                                                    else if ( SelectedAnkerpoint.X == FirstX )
                                                    {
                                                        textfeld2DCollectionIDX[indKey].IsReadOnly = false;
                                                        textfeld2DCollectionIDX[indKey].BorderThickness = new Thickness(1);
                                                        ChangebleTextboxXID.Add(textfeld2DCollectionIDX[indKey].textBoxId);
                                                        break;
                                                    }
                                                    else
                                                    {
                                                        textfeld2DCollectionIDX[indKey].IsReadOnly = false;


                                                        textfeld2DCollectionIDX[indKey - 1].IsReadOnly = false;

                                                        textfeld2DCollectionIDX[indKey].BorderThickness = new Thickness(1);

                                                        ChangebleTextboxXID.Add(textfeld2DCollectionIDX[indKey].textBoxId);
                                                        textfeld2DCollectionIDX[indKey - 1].BorderThickness = new Thickness(1);
                                                        ChangebleTextboxXID.Add(textfeld2DCollectionIDX[indKey - 1].textBoxId);
                                                        break;
                                                    }

                                                }

                                            }

                                        }
                                        ind++;
                                    }
                                }
                            }
                        }
                        //-------------------------------- Y Koordinaten von oben nach unten

                        // --- Anker die sich auf selber Y Koordinate befinden
                        var sortedTemp = viewModel.Coordinatelist.OrderBy(y => y.YCoordinate).GroupBy(y => y.YCoordinate).OrderByDescending(newGroup => newGroup.Key);
                        // sortedTemp groups anchors by YCoordinate from the highest value to the
                        // lowest, and sortedTempS holds the same groups lowest first. Both are
                        // deferred and re-run every time they are used.
                        var sortedTempS = sortedTemp.Reverse();

                        // keypointInSortedYR takes the first anchor of each Y axis, top to bottom,
                        // so index 0 is the top axis.
                        PointCollection keypointInSortedYR = new PointCollection();
                        PointCollection AnkerinSortedYR = new PointCollection();


                        foreach (var grp in sortedTemp)
                        {
                            foreach (var item in grp)
                            {

                                AnkerinSortedYR.Add(new Point(item.xCoordinate, item.yCoordinate));

                            }
                            var i = grp.ElementAt(0);
                            Point keypointR = new Point(i.xCoordinate, i.yCoordinate);
                            keypointInSortedYR.Add(keypointR);
                        }

                        // amount is the number of distinct Y values.
                        int amount = sortedTemp.Count();

                        // Hole die Achsen einschließlich des  letzen Ankers auf der X-Koordinate
                        var LastAanchrOnXAchse2 = SortedCoordinatelistX_Achse.OrderBy(t => t.Y).Last();
                        // Here the roles swap. LastX2 and FirstX2 come from the X-sorted list
                        // re-sorted by Y, so with stable sorting (FirstX2, FirstY2) is the
                        // leftmost anchor of the lowest row and (LastX2, LastY2) the rightmost
                        // anchor of the highest row. Example: anchors (0,0), (100,0), (0,50),
                        // (100,50) give (0,0) and (100,50).
                        double LastX2 = LastAanchrOnXAchse2.X;

                        // Hole die Achsen einschließlich des ersten Ankers auf der X-Koordinate
                        var FirtsAnchrOnXAchse2 = SortedCoordinatelistX_Achse.OrderBy(t => t.Y).First();
                        double FirstX2 = FirtsAnchrOnXAchse2.X;
                        // Hole die Achsen einschließlich des  letzen Ankers auf der Y-Koordinate
                        var LastAanchrOnYAchse2 = SortedCoordinatelistY_Achse.OrderBy(t => t.Y).Last();
                        double LastY2 = LastAanchrOnYAchse2.Y;

                        // Hole die Achsen einschließlich des ersten Ankers auf der Y-Koordinate
                        var FirstAanchrOnYAchse2 = SortedCoordinatelistY_Achse.OrderBy(t => t.Y).First();
                        double FirstY2 = FirstAanchrOnYAchse2.Y;

                        // The Y id list is emptied, as the X list was above.
                        ChangebleTextboxYID.Clear();
                        if (keypointInSortedYR.Count() > 1)
                        {
                                // With three Y axes, any anchor other than the two corners opens Y
                                // boxes 0 and 1.
                                if (SelectedAnkerpoint != new Point(FirstX2, FirstY2) && SelectedAnkerpoint != new Point(LastX2, LastY2) && amount == 3)
                                {
                                    textfeld2DCollectionIDY[0].IsReadOnly = false;
                                    textfeld2DCollectionIDY[1].IsReadOnly = false;
                                    textfeld2DCollectionIDY[0].BorderThickness = new Thickness(1);
                                    textfeld2DCollectionIDY[1].BorderThickness = new Thickness(1);
                                    ChangebleTextboxYID.Add(textfeld2DCollectionIDY[1].textBoxId);
                                    ChangebleTextboxYID.Add(textfeld2DCollectionIDY[0].textBoxId);
                                }
                                else if (SelectedAnkerpoint != new Point(FirstX2, FirstY2) || SelectedAnkerpoint != new Point(LastX2, LastY2))
                                {


                                    // The two corners differ whenever there are two or more Y
                                    // axes, so this arm takes every remaining case. That includes
                                    // corners with three axes, any anchor with two axes, and any
                                    // anchor with four or more.
                                    int iy = AnkerinSortedYR.IndexOf(SelectedAnkerpoint);
                                    int ind = SortedCoordinatelistY_Achse.IndexOf(SelectedAnkerpoint);


                                    var sortedYR2 = SortedCoordinatelistY_Achse.Reverse<Point>();


                                    PointCollection what = new PointCollection();

                                    foreach (var a in sortedYR2)
                                    {
                                        what.Add(a);
                                    }
                                    PointCollection AnkerinSortedYR2 = new PointCollection();


                                    foreach (var grp in sortedTempS)
                                    {
                                        foreach (var item in grp)
                                        {

                                            AnkerinSortedYR2.Add(new Point(item.xCoordinate, item.yCoordinate));

                                        }
                                    }

                                    // These four values are recomputed from the same lists, so
                                    // they equal the values above.
                                    LastX2 = SortedCoordinatelistX_Achse.OrderBy(t => t.Y).Last().X;
                                    FirstX2 = SortedCoordinatelistX_Achse.OrderBy(t => t.Y).First().X;
                                    LastY2 = SortedCoordinatelistY_Achse.OrderBy(t => t.Y).Last().Y;
                                    FirstY2 = SortedCoordinatelistY_Achse.OrderBy(t => t.Y).First().Y;

                                    var keyPairY = sortedTemp.ElementAt(0); // Y-Achse
                                    var indY = 0;
                                    int indKeyYR = 0;

                                    // The walk goes through sortedTemp from the top axis. indKeyYR
                                    // gets the index of the clicked anchor's axis, and the clicked
                                    // point goes into coor for the X comparison.
                                    foreach (var item in sortedTemp)
                                    {
                                        if (SelectedAnkerpoint.Y == item.Key) // wenn SelectedAnkerpoint auf dieser Y- Achse
                                        {
                                            indKeyYR = indY;

                                            coor.xCoordinate = SelectedAnkerpoint.X;
                                            coor.yCoordinate = SelectedAnkerpoint.Y;

                                            for (int k = 0; k < item.Count(); k++)
                                            {
                                                if (item.ElementAt(k).xCoordinate == coor.xCoordinate)
                                                {
                                                    // Example with Y axes 300, 200, 100, 0 at indices 0
                                                    // to 3: an anchor on 300 opens box 0, one on 0 opens
                                                    // box 2, and one on 100 opens boxes 2 and 1. With
                                                    // two axes, 100 and 0, both the top anchor and the
                                                    // bottom anchor open box 0.
                                                    if (SelectedAnkerpoint.Y == LastY2)
                                                    {

                                                        textfeld2DCollectionIDY[indKeyYR].IsReadOnly = false;
                                                        textfeld2DCollectionIDY[indKeyYR].BorderThickness = new Thickness(1);
                                                        ChangebleTextboxYID.Add(textfeld2DCollectionIDY[indKeyYR].textBoxId);



                                                        break;
                                                    }
                                                    else if (SelectedAnkerpoint.Y == FirstY2)
                                                    {
                                                        textfeld2DCollectionIDY[indKeyYR - 1].IsReadOnly = false;
                                                        textfeld2DCollectionIDY[indKeyYR - 1].BorderThickness = new Thickness(1);
                                                        ChangebleTextboxYID.Add(textfeld2DCollectionIDY[indKeyYR - 1].textBoxId);
                                                        break;
                                                    }
                                                    else
                                                    {
                                                        textfeld2DCollectionIDY[indKeyYR].IsReadOnly = false;
                                                        textfeld2DCollectionIDY[indKeyYR - 1].IsReadOnly = false;

                                                        ChangebleTextboxYID.Add(textfeld2DCollectionIDY[indKeyYR].textBoxId);

                                                        ChangebleTextboxYID.Add(textfeld2DCollectionIDY[indKeyYR - 1].textBoxId);
                                                        textfeld2DCollectionIDY[indKeyYR].BorderThickness = new Thickness(1);
                                                        textfeld2DCollectionIDY[indKeyYR - 1].BorderThickness = new Thickness(1);
                                                        break;
                                                    }
                                                   
                                                }

                                            }
                                        }
                                        indY++;
                                    }

                                    // pcKeypointInSortedYR is refilled with the first anchor of
                                    // each Y axis from the lowest up, and it stays filled after
                                    // the call.
                                    foreach (var grp in sortedTempS)
                                    {
                                        foreach (var item in grp)
                                        {
                                            AnkerinSortedYR2.Add(new Point(item.xCoordinate, item.yCoordinate));
                                        }
                                        var i = grp.ElementAt(0);
                                        Point keypoint = new Point(i.xCoordinate, i.yCoordinate);
                                        pcKeypointInSortedYR.Add(keypoint);
                                    }
                                    var index = pcKeypointInSortedYR.IndexOf(SelectedAnkerpoint);
                                }
                        }
                }
            }
            else
            {
                   
                    //----------------  π  einzelner Anker Ox  π --------------------------------------------
                    int? outputt = Convert.ToInt16(viewModel.IDClickedShape);
                    // Non-marking mode repeats the clicked-anchor handling above, with different
                    // tests for the outer axes. The same Int16 conversion of IDClickedShape
                    // applies.
                    ToSortedCoordinatelistX_Achse.Clear();
                    SortedCoordinatelistX_Achse.Clear();


                    for (int i = 0; i < viewModel.Coordinatelist.Count; i++)
                    {
                        ToSortedCoordinatelistX_Achse.Add(new Point(viewModel.Coordinatelist[i].xCoordinate, viewModel.Coordinatelist[i].yCoordinate));
                    }


                    // sortiere die Anker nach der X Koordinate

                    foreach (var s in ToSortedCoordinatelistX_Achse.OrderBy(s => s.X))
                    {
                        if (ToSortedCoordinatelistX_Achse.Contains(s))
                        {
                            SortedCoordinatelistX_Achse.Add(s);
                        }
                    }

                    // Same lookup as above; when no id matches, the Selected fields keep their
                    // earlier values.
                    for (int i = 0; i < viewModel.Coordinatelist.Count; i++)
                    {
                        if (viewModel.Coordinatelist[i].id == outputt)
                        {
                            SelectedAnkerY = viewModel.Coordinatelist[i].yCoordinate;
                            SelectedAnkerX = viewModel.Coordinatelist[i].xCoordinate;
                            SelectedAnkerpoint = new Point(viewModel.Coordinatelist[i].xCoordinate, viewModel.Coordinatelist[i].yCoordinate);
                            break;
                        }
                    }


                    //------------------------------------------------------------------------------------------ ----//
                    // hol dir die Anker einer Y-Koordinate
                    //------------------------------------------------------------------------------------------ ----//
                    ToSortedCoordinatelistY_Achse.Clear();
                    SortedCoordinatelistY_Achse.Clear();
                    // pcKeypointInSortedYR is emptied here and refilled near the end of the Y
                    // handling.
                    pcKeypointInSortedYR.Clear();

                    for (int i = 0; i < viewModel.Coordinatelist.Count; i++)
                    {
                        ToSortedCoordinatelistY_Achse.Add(new Point(viewModel.Coordinatelist[i].xCoordinate, viewModel.Coordinatelist[i].yCoordinate));
                    }

                    foreach (var s in ToSortedCoordinatelistY_Achse.OrderBy(s => s.Y))
                    {
                        if (ToSortedCoordinatelistY_Achse.Contains(s))
                        {
                            SortedCoordinatelistY_Achse.Add(s);
                        }
                    }
                    //-----------------------------r
                    var sortedX = viewModel.Coordinatelist.OrderBy(c => c.XCoordinate).GroupBy(c => c.XCoordinate).OrderBy(newGroup => newGroup.Key);
                    // keypointInSX holds the first anchor of each X axis, left to right.
                    PointCollection keypointInSX = new PointCollection();
                    PointCollection SortedAnkerinSY = new PointCollection();


                    foreach (var grp in sortedX)
                    {
                        foreach (var item in grp)
                        {
                            SortedAnkerinSY.Add(new Point(item.xCoordinate, item.yCoordinate));
                        }
                        var i = grp.ElementAt(0);
                        Point keypoint = new Point(i.xCoordinate, i.yCoordinate);
                        keypointInSX.Add(keypoint);
                    }

                    // Hole die Achsen einschließlich des  letzen Ankers auf der X-Koordinate
                    var LastAanchrOnXAchse = SortedCoordinatelistX_Achse.OrderBy(t => t.X).Last();
                    double LastX = LastAanchrOnXAchse.X;

                    // Hole die Achsen einschließlich des ersten Ankers auf der X-Koordinate
                    var FirstAanchrOnXAchse = SortedCoordinatelistX_Achse.OrderBy(t => t.X).First();
                    double FirstX = FirstAanchrOnXAchse.X;
                    // Hole die Achsen einschließlich des  letzen Ankers auf der Y-Koordinate
                    var LastAanchrOnYAchse = SortedCoordinatelistY_Achse.OrderBy(t => t.X).Last();
                    double LastY = LastAanchrOnYAchse.Y;

                    // Hole die Achsen einschließlich des ersten Ankers auf der Y-Koordinate
                    var FirstAanchrOnYAchse = SortedCoordinatelistY_Achse.OrderBy(t => t.X).First();
                    // This is the same corner construction as above: (FirstX, FirstY) is the
                    // lowest anchor on the leftmost axis and (LastX, LastY) the highest on the
                    // rightmost.
                    double FirstY = FirstAanchrOnYAchse.Y;

                    // x is the number of distinct X axes.
                    int x = sortedX.Count();

                    // Only the boxes chosen for this click end up in the X id list.
                    ChangebleTextboxXID.Clear();
                    if (keypointInSX.Count() > 1)
                    {
                        //-----------------  achsen -----------

                        if (Convert.ToDouble(SelectedAnkerpoint.X) == LastX || Convert.ToDouble(SelectedAnkerpoint.X) == FirstX )
                        {
                            // Only the X coordinate is tested here, so any anchor on the leftmost
                            // or rightmost axis opens box 0 or the last box, not just the corner
                            // anchors. With two axes every anchor lies on one of them, so that
                            // case needs no separate test.
                            if (SelectedAnkerX == FirstX|| SelectedAnkerX == keypointInSX[0].X )
                            {
                                textfeld2DCollectionIDX[0].IsReadOnly = false;
                                textfeld2DCollectionIDX[0].BorderThickness = new Thickness(1);
                                ChangebleTextboxXID.Add(textfeld2DCollectionIDX[0].textBoxId);
                            }
                            // keypointInSX[1].X is the second axis, which is the rightmost when
                            // there are only two.
                            if (SelectedAnkerX == LastX || SelectedAnkerX == keypointInSX[1].X )
                            {
                                int i = textfeld2DCollectionIDX.Count() - 1;
                                textfeld2DCollectionIDX[i].IsReadOnly = false;
                                textfeld2DCollectionIDX[i].BorderThickness = new Thickness(1);
                                ChangebleTextboxXID.Add(textfeld2DCollectionIDX[i].textBoxId);
                            }
                        }
                        else
                        {
                            // Only anchors on inner axes get here, so the bracketed test always
                            // holds. With three axes the anchor is on the middle one and boxes 0
                            // and 1 open.
                            if ((Convert.ToDouble(SelectedAnkerpoint.X) != LastX || Convert.ToDouble(SelectedAnkerpoint.X) != FirstX) && x == 3)
                            {
                                    textfeld2DCollectionIDX[0].IsReadOnly = false;
                                    textfeld2DCollectionIDX[1].IsReadOnly = false;

                                    ChangebleTextboxXID.Add(textfeld2DCollectionIDX[1].textBoxId);
                                    ChangebleTextboxXID.Add(textfeld2DCollectionIDX[0].textBoxId);
                                    textfeld2DCollectionIDX[0].BorderThickness = new Thickness(1);
                                    textfeld2DCollectionIDX[1].BorderThickness = new Thickness(1);
                            }
                            else if (SelectedAnkerpoint != new Point(FirstX, FirstY) || SelectedAnkerpoint != new Point(LastX, LastY))
                            {
                                int index = SortedCoordinatelistX_Achse.IndexOf(SelectedAnkerpoint);
                                int indey = SortedAnkerinSY.IndexOf(SelectedAnkerpoint);

                                var keyPairs = sortedX.ElementAt(0);
                                // This is reached for four or more axes. The anchor lies on
                                // neither outer axis, so the walk ends in its last case and opens
                                // boxes indKey and indKey - 1. Example with axes 0, 100, 200, 300:
                                // an anchor on 200 opens boxes 2 and 1.
                                var ind = 0;
                                int indKey = 0;

                                foreach (var item in sortedX)
                                {

                                    if (SelectedAnkerpoint.X == item.Key) // wenn SelectedAnkerpoint auf dieser X- Achse
                                    {

                                        // indKey takes the index of the clicked anchor's axis, and
                                        // the point is copied into coor for the Y comparison.
                                        indKey = ind;

                                        coor.xCoordinate = SelectedAnkerpoint.X;
                                        coor.yCoordinate = SelectedAnkerpoint.Y;

                                        for (int k = 0; k < item.Count(); k++)
                                        {
                                            if (item.ElementAt(k).yCoordinate == coor.yCoordinate)
                                            {
                                                if (SelectedAnkerpoint.X == LastX)
                                                {
                                                    textfeld2DCollectionIDX[indKey - 1].IsReadOnly = false;
                                                    textfeld2DCollectionIDX[indKey - 1].BorderThickness = new Thickness(1);
                                                    ChangebleTextboxXID.Add(textfeld2DCollectionIDX[indKey - 1].textBoxId);
                                                    break;
                                                }
                                                else if (SelectedAnkerpoint.X == FirstX)
                                                {
                                                    textfeld2DCollectionIDX[indKey].IsReadOnly = false;
                                                    textfeld2DCollectionIDX[indKey].BorderThickness = new Thickness(1);
                                                    ChangebleTextboxXID.Add(textfeld2DCollectionIDX[indKey].textBoxId);
                                                    break;
                                                }
                                                else
                                                {
                                                    textfeld2DCollectionIDX[indKey].IsReadOnly = false;


                                                    textfeld2DCollectionIDX[indKey - 1].IsReadOnly = false;

                                                    textfeld2DCollectionIDX[indKey].BorderThickness = new Thickness(1);

                                                    ChangebleTextboxXID.Add(textfeld2DCollectionIDX[indKey].textBoxId);
                                                    textfeld2DCollectionIDX[indKey - 1].BorderThickness = new Thickness(1);
                                                    ChangebleTextboxXID.Add(textfeld2DCollectionIDX[indKey - 1].textBoxId);
                                                    break;
                                                }

                                            }

                                        }

                                    }
                                    ind++;
                                }
                            }
                        }
                    }
                    //-------------------------------- Y Koordinaten von oben nach unten

                    // --- Anker die sich auf selber Y Koordinate befinden
                    var sortedTemp = viewModel.Coordinatelist.OrderBy(y => y.YCoordinate).GroupBy(y => y.YCoordinate).OrderByDescending(newGroup => newGroup.Key);
                    // sortedTemp runs from the highest Y to the lowest, and sortedTempS lowest
                    // first; both re-run on each use.
                    var sortedTempS = sortedTemp.Reverse();

                    // keypointInSortedYR takes the first anchor of each Y axis, top to bottom.
                    PointCollection keypointInSortedYR = new PointCollection();
                    PointCollection AnkerinSortedYR = new PointCollection();


                    foreach (var grp in sortedTemp)
                    {
                        foreach (var item in grp)
                        {

                            AnkerinSortedYR.Add(new Point(item.xCoordinate, item.yCoordinate));

                        }
                        var i = grp.ElementAt(0);
                        Point keypointR = new Point(i.xCoordinate, i.yCoordinate);
                        keypointInSortedYR.Add(keypointR);
                    }

                    // amount is the number of distinct Y values.
                    int amount = sortedTemp.Count();

                    // Hole die Achsen einschließlich des  letzen Ankers auf der X-Koordinate
                    var LastAanchrOnXAchse2 = SortedCoordinatelistX_Achse.OrderBy(t => t.Y).Last();
                    // As above, (FirstX2, FirstY2) is the leftmost anchor of the lowest row and
                    // (LastX2, LastY2) the rightmost of the highest row.
                    double LastX2 = LastAanchrOnXAchse2.X;

                    // Hole die Achsen einschließlich des ersten Ankers auf der X-Koordinate
                    var FirtsAnchrOnXAchse2 = SortedCoordinatelistX_Achse.OrderBy(t => t.Y).First();
                    double FirstX2 = FirtsAnchrOnXAchse2.X;
                    // Hole die Achsen einschließlich des  letzen Ankers auf der Y-Koordinate
                    var LastAanchrOnYAchse2 = SortedCoordinatelistY_Achse.OrderBy(t => t.Y).Last();
                    double LastY2 = LastAanchrOnYAchse2.Y;

                    // Hole die Achsen einschließlich des ersten Ankers auf der Y-Koordinate
                    var FirstAanchrOnYAchse2 = SortedCoordinatelistY_Achse.OrderBy(t => t.Y).First();
                    double FirstY2 = FirstAanchrOnYAchse2.Y;

                    // Only the boxes chosen for this click end up in the Y id list.
                    ChangebleTextboxYID.Clear();
                    if (keypointInSortedYR.Count() > 1)
                    {
                        // This arm takes a corner anchor, or any anchor when there are exactly two
                        // Y axes. An anchor on the lowest axis opens the last Y box. One on the
                        // top axis opens box 0, since keypointInSortedYR[0] is the top axis
                        // because the groups run top down. These two cases open boxes without
                        // adding ids to ChangebleTextboxYID. Example with axes 100 and 0: a click
                        // at Y = 0 opens the last box.
                        if (SelectedAnkerpoint == new Point(FirstX2, FirstY2) || SelectedAnkerpoint == new Point(LastX2, LastY2) || amount == 2)
                        {
                            if (SelectedAnkerY == FirstY2)
                            {
                                int i = textfeld2DCollectionIDY.Count - 1;
                                textfeld2DCollectionIDY[i].IsReadOnly = false;
                                textfeld2DCollectionIDY[i].BorderThickness = new Thickness(1);

                            }
                            if (SelectedAnkerY == keypointInSortedYR[0].Y)
                            {
                                textfeld2DCollectionIDY[0].IsReadOnly = false;
                                textfeld2DCollectionIDY[0].BorderThickness = new Thickness(1);

                            }
                        }
                        else
                        {

                            // With three Y axes, an anchor off the lowest and highest axes lies on
                            // the middle one and opens boxes 0 and 1.
                            if (Convert.ToDouble(SelectedAnkerpoint.Y) != FirstY2 && Convert.ToDouble(SelectedAnkerpoint.Y) != LastY2 && amount == 3)
                            {
                                textfeld2DCollectionIDY[0].IsReadOnly = false;
                                textfeld2DCollectionIDY[1].IsReadOnly = false;
                                textfeld2DCollectionIDY[0].BorderThickness = new Thickness(1);
                                textfeld2DCollectionIDY[1].BorderThickness = new Thickness(1);
                                ChangebleTextboxYID.Add(textfeld2DCollectionIDY[1].textBoxId);
                                ChangebleTextboxYID.Add(textfeld2DCollectionIDY[0].textBoxId);
                            }
                            else if (SelectedAnkerpoint != new Point(FirstX2, FirstY2) || SelectedAnkerpoint != new Point(LastX2, LastY2))
                            {


                                // This is reached for four or more Y axes when the anchor is not a
                                // corner, though it may still lie on the top or bottom axis. The
                                // walk below uses the same index rules as in marking mode: on the
                                // top axis box indKeyYR, on the bottom axis box indKeyYR - 1,
                                // otherwise both.
                                int iy = AnkerinSortedYR.IndexOf(SelectedAnkerpoint);
                                int ind = SortedCoordinatelistY_Achse.IndexOf(SelectedAnkerpoint);


                                var sortedYR2 = SortedCoordinatelistY_Achse.Reverse<Point>();


                                PointCollection what = new PointCollection();

                                foreach (var a in sortedYR2)
                                {
                                    what.Add(a);
                                }
                                PointCollection AnkerinSortedYR2 = new PointCollection();


                                foreach (var grp in sortedTempS)
                                {
                                    foreach (var item in grp)
                                    {

                                        AnkerinSortedYR2.Add(new Point(item.xCoordinate, item.yCoordinate));

                                    }
                                }

                                LastX2 = SortedCoordinatelistX_Achse.OrderBy(t => t.Y).Last().X;
                                FirstX2 = SortedCoordinatelistX_Achse.OrderBy(t => t.Y).First().X;
                                LastY2 = SortedCoordinatelistY_Achse.OrderBy(t => t.Y).Last().Y;
                                FirstY2 = SortedCoordinatelistY_Achse.OrderBy(t => t.Y).First().Y;

                                var keyPairY = sortedTemp.ElementAt(0); // Y-Achse
                                var indY = 0;
                                int indKeyYR = 0;

                                foreach (var item in sortedTemp)
                                {
                                    if (SelectedAnkerpoint.Y == item.Key) // wenn SelectedAnkerpoint auf dieser Y- Achse
                                    {
                                        // indKeyYR is the index of the clicked anchor's axis,
                                        // counted from the top.
                                        indKeyYR = indY;

                                        coor.xCoordinate = SelectedAnkerpoint.X;
                                        coor.yCoordinate = SelectedAnkerpoint.Y;

                                        for (int k = 0; k < item.Count(); k++)
                                        {
                                            if (item.ElementAt(k).xCoordinate == coor.xCoordinate)
                                            {
                                                // Example with Y axes 300, 200, 100, 0: an anchor on
                                                // 300 that is not the corner opens box 0, one on 0
                                                // opens box 2, and one on 200 opens boxes 1 and 0.
                                                if (SelectedAnkerpoint.Y == LastY2)
                                                {

                                                    textfeld2DCollectionIDY[indKeyYR].IsReadOnly = false;
                                                    textfeld2DCollectionIDY[indKeyYR].BorderThickness = new Thickness(1);
                                                    ChangebleTextboxYID.Add(textfeld2DCollectionIDY[indKeyYR].textBoxId);



                                                    break;
                                                }
                                                else if (SelectedAnkerpoint.Y == FirstY2)
                                                {
                                                    textfeld2DCollectionIDY[indKeyYR - 1].IsReadOnly = false;
                                                    textfeld2DCollectionIDY[indKeyYR - 1].BorderThickness = new Thickness(1);
                                                    ChangebleTextboxYID.Add(textfeld2DCollectionIDY[indKeyYR - 1].textBoxId);
                                                    break;
                                                }
                                                else
                                                {
                                                    textfeld2DCollectionIDY[indKeyYR].IsReadOnly = false;
                                                    textfeld2DCollectionIDY[indKeyYR - 1].IsReadOnly = false;

                                                    ChangebleTextboxYID.Add(textfeld2DCollectionIDY[indKeyYR].textBoxId);

                                                    ChangebleTextboxYID.Add(textfeld2DCollectionIDY[indKeyYR - 1].textBoxId);
                                                    textfeld2DCollectionIDY[indKeyYR].BorderThickness = new Thickness(1);
                                                    textfeld2DCollectionIDY[indKeyYR - 1].BorderThickness = new Thickness(1);
                                                    break;
                                                }

                                            }

                                        }
                                    }
                                    indY++;
                                }

                                // pcKeypointInSortedYR is refilled with the first anchor of each Y
                                // axis from the lowest up, and it stays filled after the call.
                                foreach (var grp in sortedTempS)
                                {
                                    foreach (var item in grp)
                                    {
                                        AnkerinSortedYR2.Add(new Point(item.xCoordinate, item.yCoordinate));
                                    }
                                    var i = grp.ElementAt(0);
                                    Point keypoint = new Point(i.xCoordinate, i.yCoordinate);
                                    pcKeypointInSortedYR.Add(keypoint);
                                }
                                var index = pcKeypointInSortedYR.IndexOf(SelectedAnkerpoint);
                            }
                        }
                    }
            }
        }
    }
}
