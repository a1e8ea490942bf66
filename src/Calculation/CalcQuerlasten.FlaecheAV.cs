/*
 * Computes an area for one edge named by rand, in a plane spanned by the coordinate along that
 * edge and a depth. Per row (left/right) or per column (bottom/top), one anchor is chosen: the
 * first or last by position. Chosen anchors that lie in the triangle spanned from another chosen
 * anchor are dropped. Each remaining anchor contributes rectangles reaching 1.5 times its edge
 * distance to both sides and into the depth, with the depth capped by ivm.DickehText and outer
 * sides by the neighbouring edge distances. Pieces of neighbours are cut at the midpoint of their
 * reaches and merged with Geometry.Combine in union mode, and the merged area is returned rounded
 * to one decimal.
 */
using AnchorDesign.Backend;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace AnchorDesign.Calculation
{
    /// <summary>
    /// Berechnungsklasse für die Querlasten
    /// </summary>
    public abstract partial class CalcQuerlasten
    {
        private static double getFlaecheAV(String rand, List<View.Duebel> duebelliste)
        {
            // VNRandrechts carries the result for every side, not just the right edge, and stays 0
            // for any rand outside the four cases.
            double VNRandrechts = 0;
            // Rows: anchors grouped by equal Z, with rows sorted by Z. Within each row anchors
            // stay in ascending X, because the OrderBy before GroupBy keeps its order inside each
            // group. Exact double equality decides row membership, so slightly different Z values
            // form separate rows.
            List<IGrouping<double, View.Duebel>> gruppenDbZ = duebelliste.OrderBy(s => s.MyPosition.X)
                .GroupBy(g => g.MyPosition.Z)
                .OrderBy(og => og.Key).ToList();
            // Columns: the same with the axes swapped, grouped by X and sorted by Z inside each
            // column.
            List<IGrouping<double, View.Duebel>> gruppenDbX = duebelliste.OrderBy(s => s.MyPosition.Z)
                .GroupBy(g => g.MyPosition.X)
                .OrderBy(og => og.Key).ToList();
            switch (rand)
            {
                // Right edge: one anchor per row, the one with the smallest X, with Z as the
                // horizontal axis of the area.
                case "rechts":
                    List<int> gleicheZ1 = new List<int>();
                    // With a single row nothing can be excluded, so the triangle test is skipped.
                    if (gruppenDbZ.Count() > 1)
                    {
                        for (int i = 0; i < gruppenDbZ.Count(); i++)
                        {
                            List<Point2D> PZ1 = new List<Point2D>();
                            // Triangle from the anchor to two points at X + RandRechts, spread by
                            // 1.5 × RandRechts down and up in Z. For example, an anchor at X 0, Z
                            // 100 with RandRechts 50 gives (0,100), (50,25) and (50,175).
                            PZ1.Add(new Point2D(gruppenDbZ.ElementAt(i).First().MyPosition.X, gruppenDbZ.ElementAt(i).First().MyPosition.Z));
                            PZ1.Add(new Point2D(gruppenDbZ.ElementAt(i).First().MyPosition.X + gruppenDbZ.ElementAt(i).First().RandRechts, gruppenDbZ.ElementAt(i).First().MyPosition.Z - gruppenDbZ.ElementAt(i).First().RandRechts * 1.5));
                            PZ1.Add(new Point2D(gruppenDbZ.ElementAt(i).First().MyPosition.X + gruppenDbZ.ElementAt(i).First().RandRechts, gruppenDbZ.ElementAt(i).First().MyPosition.Z + gruppenDbZ.ElementAt(i).First().RandRechts * 1.5));
                            for (int j = 0; j < gruppenDbZ.Count(); j++)
                            {
                                if (i != j)
                                {
                                    // Each other row's chosen anchor for which ContainsPoint2D
                                    // returns true for this triangle is recorded once by
                                    // DuebelNummer. Anchors sharing a DuebelNummer would therefore
                                    // all be dropped below.
                                    if (ContainsPoint2D(new Point2D(gruppenDbZ.ElementAt(j).First().MyPosition.X, gruppenDbZ.ElementAt(j).First().MyPosition.Z), PZ1) && !gleicheZ1.Contains(gruppenDbZ.ElementAt(j).First().DuebelNummer))
                                    { gleicheZ1.Add(gruppenDbZ.ElementAt(j).First().DuebelNummer); }
                                }
                            }
                        }
                    }

                    // The remaining chosen anchors, in ascending Z, feed the area. If every row is
                    // excluded or duebelliste is empty, First() below throws
                    // InvalidOperationException.
                    List<View.Duebel> ungleicheZ1 = new List<View.Duebel>();
                    for (int i = 0; i < gruppenDbZ.Count(); i++)
                    {
                        if (!gleicheZ1.Contains(gruppenDbZ.ElementAt(i).First().DuebelNummer))
                        {
                            ungleicheZ1.Add(gruppenDbZ.ElementAt(i).First());
                        }
                    }
                    {
                    // Start piece: reaches 1.5 × RandRechts below the first anchor's Z, shortened
                    // to RandOben when that is positive. For example, RandRechts 100 and RandOben
                    // 80 give 80 instead of 150.
                    var offset1 = ungleicheZ1.First().RandRechts * 1.5;
                    if (ungleicheZ1.First().RandOben > 0)
                    {
                        offset1 = Math.Min(ungleicheZ1.First().RandOben, offset1);
                    }
                    var p01 = new Point(ungleicheZ1.First().MyPosition.Z - offset1, 0);
                    // The depth of every piece is 1.5 × the edge distance, capped by
                    // ivm.DickehText. Rect accepts its two corners in any order and spans the box
                    // between them.
                    var p11 = new Point(ungleicheZ1.First().MyPosition.Z, Math.Min(ivm.DickehText, ungleicheZ1.First().RandRechts * 1.5));
                    var randGeo1 = new RectangleGeometry(new Rect(p01, p11));
                    PathGeometry unionGeo1 = new PathGeometry();
                    unionGeo1.AddGeometry(randGeo1);
                    unionGeo1.GetArea();
                    // For each neighbouring pair, o1 is how far anchor i reaches upward in Z and
                    // o2 is how far anchor i+1 reaches downward; oM1 is their midpoint.
                    for (int i = 0; i < ungleicheZ1.Count() - 1; i++)
                    {
                        var o1 = ungleicheZ1[i].MyPosition.Z + ungleicheZ1[i].RandRechts * 1.5;
                        var o2 = ungleicheZ1[i + 1].MyPosition.Z - ungleicheZ1[i + 1].RandRechts * 1.5;
                        var oM1 = (o2 + o1) / 2;
                        // Midpoint below anchor i: only the lower piece of anchor i+1 is added,
                        // with its start raised to Z − RandOben when RandOben is positive.
                        if (oM1 < ungleicheZ1[i].MyPosition.Z)
                        {
                            o2 = ungleicheZ1[i + 1].RandOben > 0 ? Math.Max(ungleicheZ1[i + 1].MyPosition.Z - ungleicheZ1[i + 1].RandOben, o2) : o2;
                            p01 = new Point(o2, 0);
                            p11 = new Point(ungleicheZ1[i + 1].MyPosition.Z, Math.Min(ivm.DickehText, ungleicheZ1[i + 1].RandRechts * 1.5));
                        }
                        else
                            if (oM1 > ungleicheZ1[i + 1].MyPosition.Z)
                        {
                            o1 = Math.Max(ungleicheZ1[i].MyPosition.Z + ungleicheZ1[i].RandUnten, o1);
                            p01 = new Point(ungleicheZ1[i].MyPosition.Z, 0);
                            p11 = new Point(o1, Math.Min(ivm.DickehText, ungleicheZ1[i].RandRechts * 1.5));
                        }
                        else
                        {
                            // Otherwise both pieces are cut at the midpoint so they meet without
                            // overlap. For Z 0 and 200 with RandRechts 100, o1 = 150, o2 = 50 and
                            // oM1 = 100, giving [0,100] and [100,200]. With the second anchor at
                            // 400, o2 = 250 and oM1 = 200, so [0,150] and [250,400] leave a gap.
                            o1 = Math.Min(o1, oM1);
                            o2 = Math.Max(o2, oM1);
                            p01 = new Point(ungleicheZ1[i].MyPosition.Z, 0);
                            p11 = new Point(o1, Math.Min(ivm.DickehText, ungleicheZ1[i].RandRechts * 1.5));
                            var midGeo1 = new RectangleGeometry(new Rect(p01, p11));
                            PathGeometry midgeom1 = new PathGeometry();
                            midgeom1.AddGeometry(midGeo1);
                            midgeom1.GetArea();
                            // The upper piece of anchor i is merged here. The lower piece of
                            // anchor i+1 stays in p01/p11 and is merged after the branch, just
                            // like the single pieces of the other two branches.
                            unionGeo1 = Geometry.Combine(unionGeo1, midGeo1, GeometryCombineMode.Union, null);
                            unionGeo1.GetArea();
                            p01 = new Point(o2, 0);
                            p11 = new Point(ungleicheZ1[i + 1].MyPosition.Z, Math.Min(ivm.DickehText, ungleicheZ1[i + 1].RandRechts * 1.5));
                        }
                        var randGeo11 = new RectangleGeometry(new Rect(p01, p11));
                        PathGeometry randgeom11 = new PathGeometry();
                        randgeom11.AddGeometry(randGeo11);
                        randgeom11.GetArea();
                        // Union mode counts overlapping regions once, so pieces that touch or
                        // overlap are not added twice.
                        unionGeo1 = Geometry.Combine(unionGeo1, randGeo11, GeometryCombineMode.Union, null);
                        unionGeo1.GetArea();
                    }
                    // End piece above the last anchor: 1.5 × RandRechts, shortened to RandUnten
                    // when that is positive. With a single remaining anchor, the start and end
                    // pieces are its whole area.
                    var offset11 = ungleicheZ1.Last().RandRechts * 1.5;
                    if (ungleicheZ1.Last().RandUnten > 0)
                    {
                        offset11 = Math.Min(ungleicheZ1.Last().RandUnten, offset11);
                    }
                    var p02 = new Point(ungleicheZ1.Last().MyPosition.Z, 0);
                    var p12 = new Point(ungleicheZ1.Last().MyPosition.Z + offset11,
                        Math.Min(ivm.DickehText, ungleicheZ1.Last().RandRechts * 1.5));
                    var randGeo2 = new RectangleGeometry(new Rect(p02, p12));
                    unionGeo1 = Geometry.Combine(unionGeo1, randGeo2, GeometryCombineMode.Union, null);
                    // The merged area is rounded to one decimal.
                    VNRandrechts = Math.Round(unionGeo1.GetArea(), 1);
                    }
                    break;

                // Left edge: the same steps as for the right edge with RandLinks as reach, but
                // each row's last anchor (largest X) is taken.
                case "links":
                    List<int> gleicheZ2 = new List<int>();
                    if (gruppenDbZ.Count() > 1)
                    {
                        for (int i = 0; i < gruppenDbZ.Count(); i++)
                        {
                            List<Point2D> PZ2 = new List<Point2D>();
                            PZ2.Add(new Point2D(gruppenDbZ.ElementAt(i).Last().MyPosition.X, gruppenDbZ.ElementAt(i).Last().MyPosition.Z));
                            // The triangle opens toward smaller X: corners at X − RandLinks, Z ∓
                            // 1.5 × RandLinks.
                            PZ2.Add(new Point2D(gruppenDbZ.ElementAt(i).Last().MyPosition.X - gruppenDbZ.ElementAt(i).Last().RandLinks, gruppenDbZ.ElementAt(i).Last().MyPosition.Z - gruppenDbZ.ElementAt(i).Last().RandLinks * 1.5));
                            PZ2.Add(new Point2D(gruppenDbZ.ElementAt(i).Last().MyPosition.X - gruppenDbZ.ElementAt(i).Last().RandLinks, gruppenDbZ.ElementAt(i).Last().MyPosition.Z + gruppenDbZ.ElementAt(i).Last().RandLinks * 1.5));
                            for (int j = 0; j < gruppenDbZ.Count(); j++)
                            {
                                if (i != j)
                                {
                                    // The exclusion check compares the last anchors of the other
                                    // rows, so only one anchor per row ever takes part.
                                    if (ContainsPoint2D(new Point2D(gruppenDbZ.ElementAt(j).Last().MyPosition.X, gruppenDbZ.ElementAt(j).Last().MyPosition.Z), PZ2) && !gleicheZ2.Contains(gruppenDbZ.ElementAt(j).Last().DuebelNummer))
                                    { gleicheZ2.Add(gruppenDbZ.ElementAt(j).Last().DuebelNummer); }
                                }
                            }
                        }
                    }

                    List<View.Duebel> ungleicheZ2 = new List<View.Duebel>();
                    for (int i = 0; i < gruppenDbZ.Count(); i++)
                    {
                        if (!gleicheZ2.Contains(gruppenDbZ.ElementAt(i).Last().DuebelNummer))
                        {
                            ungleicheZ2.Add(gruppenDbZ.ElementAt(i).Last());
                        }
                    }

                    {
                        // Start piece below the first anchor in Z: 1.5 × RandLinks, capped by
                        // RandOben when positive. For example, RandLinks 40 and RandOben 0 keep
                        // the full 60.
                        var offset2 = ungleicheZ2.First().RandLinks * 1.5;
                        if (ungleicheZ2.First().RandOben > 0)
                        {
                            offset2 = Math.Min(ungleicheZ2.First().RandOben, offset2);
                        }
                        var p02 = new Point(ungleicheZ2.First().MyPosition.Z - offset2, 0);
                        var p12 = new Point(ungleicheZ2.First().MyPosition.Z, Math.Min(ivm.DickehText, ungleicheZ2.First().RandLinks * 1.5));
                        var randGeo1 = new RectangleGeometry(new Rect(p02, p12));
                        PathGeometry unionGeo1 = new PathGeometry();
                        unionGeo1.AddGeometry(randGeo1);
                        unionGeo1.GetArea();
                        for (int i = 0; i < ungleicheZ2.Count() - 1; i++)
                        {
                            var o1 = ungleicheZ2[i].MyPosition.Z + ungleicheZ2[i].RandLinks * 1.5;
                            var o2 = ungleicheZ2[i + 1].MyPosition.Z - ungleicheZ2[i + 1].RandLinks * 1.5;
                            var oM1 = (o2 + o1) / 2;
                            // Same three-way split at the midpoint as for the right edge, with
                            // RandLinks setting each reach.
                            if (oM1 < ungleicheZ2[i].MyPosition.Z)
                            {
                                o2 = ungleicheZ2[i + 1].RandOben > 0 ? Math.Max(ungleicheZ2[i + 1].MyPosition.Z - ungleicheZ2[i + 1].RandOben, o2) : o2;
                                p02 = new Point(o2, 0);
                                p12 = new Point(ungleicheZ2[i + 1].MyPosition.Z, Math.Min(ivm.DickehText, ungleicheZ2[i + 1].RandLinks * 1.5));
                            }
                            else
                                if (oM1 > ungleicheZ2[i + 1].MyPosition.Z)
                            {
                                // Midpoint past anchor i+1: anchor i's piece reaches at least
                                // RandUnten above it.
                                o1 = Math.Max(ungleicheZ2[i].MyPosition.Z + ungleicheZ2[i].RandUnten, o1);
                                p02 = new Point(ungleicheZ2[i].MyPosition.Z, 0);
                                p12 = new Point(o1, Math.Min(ivm.DickehText, ungleicheZ2[i].RandLinks * 1.5));
                            }
                            else
                            {
                                // Overlapping reaches are cut at oM1, so each anchor keeps the
                                // part on its own side.
                                o1 = Math.Min(o1, oM1);
                                o2 = Math.Max(o2, oM1);
                                p02 = new Point(ungleicheZ2[i].MyPosition.Z, 0);
                                p12 = new Point(o1, Math.Min(ivm.DickehText, ungleicheZ2[i].RandLinks * 1.5));
                                var midGeo1 = new RectangleGeometry(new Rect(p02, p12));
                                PathGeometry midgeom1 = new PathGeometry();
                                midgeom1.AddGeometry(midGeo1);
                                midgeom1.GetArea();
                                unionGeo1 = Geometry.Combine(unionGeo1, midGeo1, GeometryCombineMode.Union, null);
                                unionGeo1.GetArea();
                                p02 = new Point(o2, 0);
                                p12 = new Point(ungleicheZ2[i + 1].MyPosition.Z,
                                    Math.Min(ivm.DickehText, ungleicheZ2[i + 1].RandLinks * 1.5));
                            }
                            var randGeo11 = new RectangleGeometry(new Rect(p02, p12));
                            PathGeometry randgeom11 = new PathGeometry();
                            randgeom11.AddGeometry(randGeo11);
                            randgeom11.GetArea();
                            unionGeo1 = Geometry.Combine(unionGeo1, randGeo11, GeometryCombineMode.Union, null);
                            unionGeo1.GetArea();
                        }
                        // End piece above the last anchor in Z, capped by RandUnten when positive.
                        var offset11 = ungleicheZ2.Last().RandLinks * 1.5;
                        if (ungleicheZ2.Last().RandUnten > 0)
                        {
                            offset11 = Math.Min(ungleicheZ2.Last().RandUnten, offset11);
                        }

                        var p022 = new Point(ungleicheZ2.Last().MyPosition.Z, 0);
                        var p122 = new Point(ungleicheZ2.Last().MyPosition.Z + offset11,
                            Math.Min(ivm.DickehText, ungleicheZ2.Last().RandLinks * 1.5));
                        var randGeo2 = new RectangleGeometry(new Rect(p022, p122));
                        unionGeo1 = Geometry.Combine(unionGeo1, randGeo2, GeometryCombineMode.Union, null);
                        // The left-edge area is rounded to one decimal like the others.
                        VNRandrechts = Math.Round(unionGeo1.GetArea(), 1);
                    }
                    break;

                // Bottom edge: columns instead of rows, with each column's first anchor (smallest
                // Z), X as the horizontal axis and RandUnten as reach.
                case "unten":
                    List<int> gleicheZ3 = new List<int>();
                    if (gruppenDbX.Count() > 1)
                    {
                        for (int i = 0; i < gruppenDbX.Count(); i++)
                        {
                            List<Point2D> PZ3 = new List<Point2D>();
                            PZ3.Add(new Point2D(gruppenDbX.ElementAt(i).First().MyPosition.X, gruppenDbX.ElementAt(i).First().MyPosition.Z));
                            // Triangle corners at X ∓ 1.5 × RandUnten, Z + RandUnten. For example,
                            // an anchor at X 100, Z 0 with RandUnten 40 gives (100,0), (40,40) and
                            // (160,40).
                            PZ3.Add(new Point2D(gruppenDbX.ElementAt(i).First().MyPosition.X - gruppenDbX.ElementAt(i).First().RandUnten * 1.5, gruppenDbX.ElementAt(i).First().MyPosition.Z + gruppenDbX.ElementAt(i).First().RandUnten));
                            PZ3.Add(new Point2D(gruppenDbX.ElementAt(i).First().MyPosition.X + gruppenDbX.ElementAt(i).First().RandUnten * 1.5, gruppenDbX.ElementAt(i).First().MyPosition.Z + gruppenDbX.ElementAt(i).First().RandUnten));
                            for (int j = 0; j < gruppenDbX.Count(); j++)
                            {
                                if (i != j)
                                {
                                    if (ContainsPoint2D(new Point2D(gruppenDbX.ElementAt(j).First().MyPosition.X, gruppenDbX.ElementAt(j).First().MyPosition.Z), PZ3) && !gleicheZ3.Contains(gruppenDbX.ElementAt(j).First().DuebelNummer))
                                    { gleicheZ3.Add(gruppenDbX.ElementAt(j).First().DuebelNummer); }
                                }
                            }
                        }
                    }

                    // Remaining anchors are listed in ascending X, the order of the column keys.
                    List<View.Duebel> ungleicheZ3 = new List<View.Duebel>();
                    for (int i = 0; i < gruppenDbX.Count(); i++)
                    {
                        if (!gleicheZ3.Contains(gruppenDbX.ElementAt(i).First().DuebelNummer))
                        {
                            ungleicheZ3.Add(gruppenDbX.ElementAt(i).First());
                        }
                    }
                    {
                        // Start piece toward smaller X, capped by RandLinks when positive. The end
                        // piece and the past-neighbour branch use RandRechts instead.
                        var offset3 = ungleicheZ3.First().RandUnten * 1.5;
                        if (ungleicheZ3.First().RandLinks > 0)
                        {
                            offset3 = Math.Min(ungleicheZ3.First().RandLinks, offset3);
                        }
                        var p03 = new Point(ungleicheZ3.First().MyPosition.X - offset3, 0);
                        var p13 = new Point(ungleicheZ3.First().MyPosition.X, Math.Min(ivm.DickehText, ungleicheZ3.First().RandUnten * 1.5));
                        var randGeo1 = new RectangleGeometry(new Rect(p03, p13));
                        PathGeometry unionGeo1 = new PathGeometry();
                        unionGeo1.AddGeometry(randGeo1);
                        unionGeo1.GetArea();
                        for (int i = 0; i < ungleicheZ3.Count() - 1; i++)
                        {
                            var o1 = ungleicheZ3[i].MyPosition.X + ungleicheZ3[i].RandUnten * 1.5;
                            var o2 = ungleicheZ3[i + 1].MyPosition.X - ungleicheZ3[i + 1].RandUnten * 1.5;
                            var oM1 = (o2 + o1) / 2;
                            // Midpoint before anchor i: only the next anchor's piece is added,
                            // with its start raised to X − RandLinks when RandLinks is positive.
                            if (oM1 < ungleicheZ3[i].MyPosition.X)
                            {
                                o2 = ungleicheZ3[i + 1].RandLinks > 0 ? Math.Max(ungleicheZ3[i + 1].MyPosition.X - ungleicheZ3[i + 1].RandLinks, o2) : o2;
                                p03 = new Point(o2, 0);
                                p13 = new Point(ungleicheZ3[i + 1].MyPosition.X, Math.Min(ivm.DickehText, ungleicheZ3[i + 1].RandUnten * 1.5));
                            }
                            else
                                if (oM1 > ungleicheZ3[i + 1].MyPosition.X)
                            {
                                // Midpoint past anchor i+1: anchor i's piece reaches at least
                                // RandRechts beyond its X.
                                o1 = Math.Max(ungleicheZ3[i].MyPosition.X + ungleicheZ3[i].RandRechts, o1);
                                p03 = new Point(ungleicheZ3[i].MyPosition.X, 0);
                                p13 = new Point(o1, Math.Min(ivm.DickehText, ungleicheZ3[i].RandUnten * 1.5));
                            }
                            else
                            {
                                // Both reaches are cut at the midpoint, as in the row-based cases.
                                o1 = Math.Min(o1, oM1);
                                o2 = Math.Max(o2, oM1);
                                p03 = new Point(ungleicheZ3[i].MyPosition.X, 0);
                                p13 = new Point(o1, Math.Min(ivm.DickehText, ungleicheZ3[i].RandUnten * 1.5));
                                var midGeo1 = new RectangleGeometry(new Rect(p03, p13));
                                PathGeometry midgeom1 = new PathGeometry();
                                midgeom1.AddGeometry(midGeo1);
                                midgeom1.GetArea();
                                unionGeo1 = Geometry.Combine(unionGeo1, midGeo1, GeometryCombineMode.Union, null);
                                unionGeo1.GetArea();
                                p03 = new Point(o2, 0);
                                p13 = new Point(ungleicheZ3[i + 1].MyPosition.X,
                                    Math.Min(ivm.DickehText, ungleicheZ3[i + 1].RandUnten * 1.5));
                            }
                            var randGeo11 = new RectangleGeometry(new Rect(p03, p13));
                            PathGeometry randgeom11 = new PathGeometry();
                            randgeom11.AddGeometry(randGeo11);
                            randgeom11.GetArea();
                            unionGeo1 = Geometry.Combine(unionGeo1, randGeo11, GeometryCombineMode.Union, null);
                            unionGeo1.GetArea();
                        }
                        // End piece beyond the last anchor in X, capped by RandRechts when
                        // positive.
                        var offset11 = ungleicheZ3.Last().RandUnten * 1.5;
                        if (ungleicheZ3.Last().RandRechts > 0)
                        {
                            offset11 = Math.Min(ungleicheZ3.Last().RandRechts, offset11);
                        }
                        var p03b = new Point(ungleicheZ3.Last().MyPosition.X, 0);
                        var p13b = new Point(ungleicheZ3.Last().MyPosition.X + offset11,
                            Math.Min(ivm.DickehText, ungleicheZ3.Last().RandUnten * 1.5));
                        var randGeo2 = new RectangleGeometry(new Rect(p03b, p13b));
                        unionGeo1 = Geometry.Combine(unionGeo1, randGeo2, GeometryCombineMode.Union, null);
                        // The bottom-edge area is rounded to one decimal.
                        VNRandrechts = Math.Round(unionGeo1.GetArea(), 1);
                    }
                    break;

                // Top edge: columns with each column's last anchor (largest Z), X as the
                // horizontal axis and RandOben as reach.
                case "oben":
                    List<int> gleicheZ4 = new List<int>();
                    if (gruppenDbX.Count() > 1)
                    {
                        for (int i = 0; i < gruppenDbX.Count(); i++)
                        {
                            List<Point2D> PZ4 = new List<Point2D>();
                            PZ4.Add(new Point2D(gruppenDbX.ElementAt(i).Last().MyPosition.X, gruppenDbX.ElementAt(i).Last().MyPosition.Z));
                            // The triangle opens toward smaller Z: corners at X ∓ 1.5 × RandOben,
                            // Z − RandOben.
                            PZ4.Add(new Point2D(gruppenDbX.ElementAt(i).Last().MyPosition.X - gruppenDbX.ElementAt(i).Last().RandOben * 1.5, gruppenDbX.ElementAt(i).Last().MyPosition.Z - gruppenDbX.ElementAt(i).Last().RandOben));
                            PZ4.Add(new Point2D(gruppenDbX.ElementAt(i).Last().MyPosition.X + gruppenDbX.ElementAt(i).Last().RandOben * 1.5, gruppenDbX.ElementAt(i).Last().MyPosition.Z - gruppenDbX.ElementAt(i).Last().RandOben));
                            for (int j = 0; j < gruppenDbX.Count(); j++)
                            {
                                if (i != j)
                                {
                                    if (ContainsPoint2D(new Point2D(gruppenDbX.ElementAt(j).Last().MyPosition.X, gruppenDbX.ElementAt(j).Last().MyPosition.Z), PZ4) && !gleicheZ4.Contains(gruppenDbX.ElementAt(j).Last().DuebelNummer))
                                    { gleicheZ4.Add(gruppenDbX.ElementAt(j).Last().DuebelNummer); }
                                }
                            }
                        }
                    }

                    List<View.Duebel> ungleicheZ4 = new List<View.Duebel>();
                    for (int i = 0; i < gruppenDbX.Count(); i++)
                    {
                        if (!gleicheZ4.Contains(gruppenDbX.ElementAt(i).Last().DuebelNummer))
                        {
                            ungleicheZ4.Add(gruppenDbX.ElementAt(i).Last());
                        }
                    }
                    {
                        // The start cap is RandLinks and the end cap RandRechts, as for the bottom
                        // edge.
                        var offset4 = ungleicheZ4.First().RandOben * 1.5;
                        if (ungleicheZ4.First().RandLinks > 0)
                        {
                            offset4 = Math.Min(ungleicheZ4.First().RandLinks, offset4);
                        }
                        var p04 = new Point(ungleicheZ4.First().MyPosition.X - offset4, 0);
                        var p14 = new Point(ungleicheZ4.First().MyPosition.X, Math.Min(ivm.DickehText, ungleicheZ4.First().RandOben * 1.5));
                        var randGeo1 = new RectangleGeometry(new Rect(p04, p14));
                        PathGeometry unionGeo1 = new PathGeometry();
                        unionGeo1.AddGeometry(randGeo1);
                        unionGeo1.GetArea();
                        for (int i = 0; i < ungleicheZ4.Count() - 1; i++)
                        {
                            var o1 = ungleicheZ4[i].MyPosition.X + ungleicheZ4[i].RandOben * 1.5;
                            var o2 = ungleicheZ4[i + 1].MyPosition.X - ungleicheZ4[i + 1].RandOben * 1.5;
                            var oM1 = (o2 + o1) / 2;
                            // Midpoint before anchor i: only the next anchor's piece is added,
                            // with its start raised to X − RandLinks when positive.
                            if (oM1 < ungleicheZ4[i].MyPosition.X)
                            {
                                o2 = ungleicheZ4[i + 1].RandLinks > 0 ? Math.Max(ungleicheZ4[i + 1].MyPosition.X - ungleicheZ4[i + 1].RandLinks, o2) : o2;
                                p04 = new Point(o2, 0);
                                p14 = new Point(ungleicheZ4[i + 1].MyPosition.X, Math.Min(ivm.DickehText, ungleicheZ4[i + 1].RandOben * 1.5));
                            }
                            else
                                if (oM1 > ungleicheZ4[i + 1].MyPosition.X)
                            {
                                // Midpoint past anchor i+1: anchor i's piece reaches at least
                                // RandRechts beyond it.
                                o1 = Math.Max(ungleicheZ4[i].MyPosition.X + ungleicheZ4[i].RandRechts, o1);
                                p04 = new Point(ungleicheZ4[i].MyPosition.X, 0);
                                p14 = new Point(o1, Math.Min(ivm.DickehText, ungleicheZ4[i].RandOben * 1.5));
                            }
                            else
                            {
                                // Overlapping reaches meet at the midpoint instead of overlapping.
                                o1 = Math.Min(o1, oM1);
                                o2 = Math.Max(o2, oM1);
                                p04 = new Point(ungleicheZ4[i].MyPosition.X, 0);
                                p14 = new Point(o1, Math.Min(ivm.DickehText, ungleicheZ4[i].RandOben * 1.5));
                                var midGeo1 = new RectangleGeometry(new Rect(p04, p14));
                                PathGeometry midgeom1 = new PathGeometry();
                                midgeom1.AddGeometry(midGeo1);
                                midgeom1.GetArea();
                                unionGeo1 = Geometry.Combine(unionGeo1, midGeo1, GeometryCombineMode.Union, null);
                                unionGeo1.GetArea();
                                p04 = new Point(o2, 0);
                                p14 = new Point(ungleicheZ4[i + 1].MyPosition.X,
                                    Math.Min(ivm.DickehText, ungleicheZ4[i + 1].RandOben * 1.5));
                            }
                            var randGeo11 = new RectangleGeometry(new Rect(p04, p14));
                            PathGeometry randgeom11 = new PathGeometry();
                            randgeom11.AddGeometry(randGeo11);
                            randgeom11.GetArea();
                            unionGeo1 = Geometry.Combine(unionGeo1, randGeo11, GeometryCombineMode.Union, null);
                            unionGeo1.GetArea();
                        }
                        // End piece beyond the last anchor in X: 1.5 × RandOben, capped by
                        // RandRechts when positive.
                        var offset11 = ungleicheZ4.Last().RandOben * 1.5;
                        if (ungleicheZ4.Last().RandRechts > 0)
                        {
                            offset11 = Math.Min(ungleicheZ4.Last().RandRechts, offset11);
                        }
                        var p04b = new Point(ungleicheZ4.Last().MyPosition.X, 0);
                        var p14b = new Point(ungleicheZ4.Last().MyPosition.X + offset11,
                            Math.Min(ivm.DickehText, ungleicheZ4.Last().RandOben * 1.5));
                        var randGeo2 = new RectangleGeometry(new Rect(p04b, p14b));
                        unionGeo1 = Geometry.Combine(unionGeo1, randGeo2, GeometryCombineMode.Union, null);
                        VNRandrechts = Math.Round(unionGeo1.GetArea(), 1);
                    }
                    break;
            }
            // Returns the rounded union area, or 0 when rand matched no case.
            return VNRandrechts;
        }
    }
}
