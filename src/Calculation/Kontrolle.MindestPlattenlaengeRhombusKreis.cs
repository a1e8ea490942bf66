/*
 * Checks the anchor plate's outer dimensions and its dowel-to-plate-edge distances against
 * minimums derived from the dowel layout, for three plate families selected by a numeric material
 * code. Each setMindestPlattenlaenge_ method reads the dowels from mvm.DuebelListe, the hole
 * diameter and slot length from mvm and the plate corner points from ivm. It then appends the
 * names of too-small input fields to ListeRotMarkierteTextfelder and writes the computed minimums
 * into the tooltip strings on mvm. The 42000 variant ties width and height by the
 * equilateral-triangle ratio, the 50000 variant uses the two tangent-line helpers around each
 * dowel's clearance circle, and the 20000 variant uses one origin-centred circle. Nothing here
 * clears ListeRotMarkierteTextfelder, so each call adds to whatever it already holds.
 */
using AnchorDesign.Backend;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System;
using System.Runtime;
using System.Windows.Markup;
using AnchorDesign.View.ViewModels;
using AnchorDesign.View;
using System.Windows.Media.TextFormatting;
using MigraDoc.DocumentObjectModel;
using System.Windows.Media.Converters;

namespace AnchorDesign.Calculation
{
    public abstract partial class Kontrolle
    {

        #region MATERIALID_42000_MinimalePlattenlänge

        /// <summary>
        /// Minimum plate size and edge distances for material code 42000. Three passes over the
        /// dowels produce the distance needed beyond the outermost dowels on the negative-x,
        /// positive-x, top and bottom sides. These are checked against the edge inputs and then
        /// combined into the overall plate length x and height z, where height = side × √3 / 2.
        /// </summary>
        static void setMindestPlattenlaenge_42000() {
            // Dowels are grouped by identical X and ordered ascending, so First() is the leftmost
            // column and Last() the rightmost, and ElementAt(0) picks any dowel of that column.
            // The query is deferred and is evaluated again on each First() or Last() call. With an
            // empty DuebelListe the loops are skipped, but the Last() call for breiteText throws
            // InvalidOperationException.
            var loecher_xSortiert = from duebel in mvm.DuebelListe
                                    group duebel by (duebel.MyPosition.X) into og
                                    orderby og.Key
                                    select og;
            var loecher_zSortiert = from duebel in mvm.DuebelListe
                                    group duebel by (duebel.MyPosition.Z) into og
                                    orderby og.Key
                                    select og;
            var plattenProfile_XptsSortiert = from p in ivm.SelectedAnkerPlatte.PlattenEckpunkte
                                              orderby p.X
                                              select p;

            // Corner points sorted by Y, so Last().Y is the highest corner; the plate's Y is
            // compared directly with the dowels' Z coordinate.
            var plattenProfile_ZptsSortiert = from p in ivm.SelectedAnkerPlatte.PlattenEckpunkte
                                              orderby p.Y
                                              select p;

            // All four side minimums start at 1.2 × round-hole diameter, so the loops can only
            // raise them; e.g. a 14 mm hole gives 16.8.
            double min_xNeg = Math.Round(1.2 * mvm.DurchmesserRundloch, 3);
            double min_xPos = Math.Round(1.2 * mvm.DurchmesserRundloch, 3);
            double min_zOben = Math.Round(1.2 * mvm.DurchmesserRundloch, 3);
            double min_zUnten = Math.Round(1.2 * mvm.DurchmesserRundloch, 3);

            // First pass: for each dowel, the clearance it needs towards the side edges, reduced
            // by how far it sits inside the outermost column on that side.
            foreach (Duebel duebel in mvm.DuebelListe)//Min_xText
            {
                double min_x = Math.Round(1.2 * mvm.DurchmesserRundloch, 3);
                // Any hole whose LangLoch is not Rund needs at least 1.5 × diameter instead of 1.2
                // ×.
                if (!duebel.Loch.LangLoch.Rund)
                    min_x = Math.Max(min_x, 1.5 * mvm.DurchmesserRundloch);
                // Clearance measured along a line tilted by 30°; e.g. 16.8 / cos 30° = 19.399.
                var x_cos = Math.Round(min_x / Math.Cos(30 * (Math.PI / 180)), 3);
                // Extra horizontal reach of a 30° line over the vertical gap between the highest
                // plate corner and this dowel; e.g. a 60 mm gap gives 60 × tan 30° = 34.641.
                var z_tan = Math.Round((plattenProfile_ZptsSortiert.Last().Y - duebel.MyPosition.Z) * Math.Tan(30 * (Math.PI / 180)), 3);
                // An exact comparison with 2.5 selects slots of that width, which also add half of
                // (slot length − round-hole diameter). In both branches the bare 1.2 or 1.5 × d
                // value is replaced by the tilted sum.
                if (duebel.Loch.LangLoch.Breite.Equals(2.5))
                    min_x = (mvm.LaengeLangloch - mvm.DurchmesserRundloch) * 0.5 + x_cos + z_tan;
                else
                    min_x = Math.Round(x_cos + z_tan, 3);

                // x2 is this dowel's distance to the right of the leftmost dowel column.
                var x1 = loecher_xSortiert.First().ElementAt(0).MyPosition.X;
                var x2 = duebel.MyPosition.X - x1;
                // Subtracting x2 credits the dowel's position inside the group. E.g. min_x 54.0
                // for a dowel 40 mm right of the leftmost column asks for 14.0 beyond that column,
                // and it raises min_xNeg only if 14.0 exceeds the current value.
                min_xNeg = Math.Round(Math.Max(min_xNeg, Math.Round(min_x - x2, 3)), 3);


                // The same rule mirrored for the positive side, measured from the rightmost
                // column.
                var x3 = loecher_xSortiert.Last().ElementAt(0).MyPosition.X
                    - duebel.MyPosition.X;
                min_xPos = Math.Round(Math.Max(min_xPos, Math.Round(min_x - x3, 3)), 3);
            }

            // These become the distances from the origin to the required top and bottom plate
            // edges; both stay 0 when DuebelListe is empty.
            var ttz_oben = 0.0;
            var ttz_unten = 0.0;
            // Second pass: the distance required above the highest dowel row.
            foreach (Duebel duebel in mvm.DuebelListe)//Min_zText
            {
                double min_z = Math.Round(1.2 * mvm.DurchmesserRundloch, 3);
                // A slot of height 2.5 takes precedence and needs diameter plus half the slot
                // length; a slot of width 2.5 only raises the floor to 1.5 × diameter.
                if (duebel.Loch.LangLoch.Hoehe.Equals(2.5))
                    min_z = Math.Round(mvm.DurchmesserRundloch + 0.5 * mvm.LaengeLangloch, 3);
                else if (duebel.Loch.LangLoch.Breite.Equals(2.5))
                    min_z = Math.Round(Math.Max(min_z, 1.5 * mvm.DurchmesserRundloch), 3);

                // z_oben is how far this dowel lies below the top row, so lower dowels need less
                // overhang beyond that row.
                var z_oben = loecher_zSortiert.Last().ElementAt(0).MyPosition.Z - duebel.MyPosition.Z;
                var x_unten = Math.Round(plattenProfile_ZptsSortiert.Last().Y - loecher_zSortiert.Last().ElementAt(0).MyPosition.Z, 3);
                // The difference is rounded to one decimal before the running maximum is taken,
                // while the x side keeps three decimals.
                min_zOben = Math.Round(Math.Max(min_zOben, Math.Round(min_z - z_oben, 1)), 3);
                // Overwritten on every iteration, but min_zOben only grows, so the value left
                // after the loop is the absolute top-row Z plus the final required overhang.
                ttz_oben = Math.Round(Math.Abs(loecher_zSortiert.Last().ElementAt(0).MyPosition.Z) + min_zOben, 3);


            }
            // Third pass: the distance required below the lowest dowel row, built from 30° and 60°
            // lines.
            foreach (Duebel duebel in mvm.DuebelListe)//Min_zText
            {
                double min_z = Math.Round(1.2 * mvm.DurchmesserRundloch, 3);
                if (!duebel.Loch.LangLoch.Rund)
                    min_z = Math.Round(Math.Max(min_z, 1.5 * mvm.DurchmesserRundloch), 3);
                // The dowel's horizontal offset from the origin projected through a 60° line; e.g.
                // |X| = 50 gives 86.603.
                var x_tan = Math.Round(Math.Abs(duebel.MyPosition.X) * Math.Tan(60.0 * (Math.PI / 180)), 3);
                // Slots of width 2.5 extend that horizontal offset by half of (slot length −
                // diameter) before the projection.
                if (duebel.Loch.LangLoch.Breite.Equals(2.5))
                    x_tan = Math.Round(((mvm.LaengeLangloch - mvm.DurchmesserRundloch) * 0.5 +
                         Math.Abs(duebel.MyPosition.X)) * Math.Tan(60.0 * (Math.PI / 180)), 3);
                // Dividing by sin 30° doubles the clearance, so 16.8 becomes 33.6, and then x_tan
                // is added.
                min_z = Math.Round(Math.Round(min_z / Math.Sin(30.0 * (Math.PI / 180)), 3) + x_tan, 3);
                // Slots of height 2.5 also add half of (slot length − diameter) in the vertical
                // direction.
                if (duebel.Loch.LangLoch.Hoehe.Equals(2.5))
                    min_z = Math.Round((mvm.LaengeLangloch - mvm.DurchmesserRundloch) * 0.5 + min_z, 3);

                var z_unten = loecher_zSortiert.First().ElementAt(0).MyPosition.Z;
                var x_oben = plattenProfile_ZptsSortiert.First().Y;
                // z_unten2 is the dowel's height above the lowest row.
                var z_unten2 = duebel.MyPosition.Z - z_unten;

                // As on the top side, the difference is rounded to one decimal before the maximum
                // is taken.
                min_zUnten = Math.Round(Math.Max(min_zUnten, Math.Round(min_z - z_unten2, 1)), 3);
                // Absolute lowest-row Z plus the required overhang. Unlike ttz_oben, this sum is
                // not rounded.
                ttz_unten = Math.Abs(z_unten) + min_zUnten;

            }

            // Each edge input below its minimum is flagged by its property name.
            if (ivm.Rand_lxNegText < min_xNeg) MainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add(nameof(ivm.Rand_lxNegText));
            if (ivm.Rand_lxPosText < min_xPos) MainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add(nameof(ivm.Rand_lxPosText));
            // Rand_lyPosText is checked against the bottom requirement min_zUnten, and
            // Rand_lyNegText against the top requirement min_zOben.
            if (ivm.Rand_lyPosText < min_zUnten) MainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add(nameof(ivm.Rand_lyPosText));
            if (ivm.Rand_lyNegText < min_zOben) MainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add(nameof(ivm.Rand_lyNegText));

            // Span between the leftmost and rightmost dowel columns, used only for arrangement 2.
            double breiteText =
                loecher_xSortiert.Last().ElementAt(0).MyPosition.X -
                loecher_xSortiert.First().ElementAt(0).MyPosition.X;
            var z1 = loecher_zSortiert.Last().ElementAt(0).MyPosition.Z;
            var z2 = loecher_zSortiert.First().ElementAt(0).MyPosition.Z;

            // Height is the larger of 3 × ttz_oben and 1.5 × ttz_unten, rounded to one decimal;
            // e.g. ttz_oben 30 and ttz_unten 50 give max(90, 75) = 90.
            var z = Math.Round(Math.Max(ttz_oben * 3, ttz_unten / 2 * 3), 1);
            // Width is the side of an equilateral triangle with that height: 2 × 90 / √3 ≈ 103.92,
            // before roundUp with step 0.2.
            var x = roundUp((z * 2) / Math.Sqrt(3), 0.2);

            // For arrangement 2 the width comes straight from the x requirements and the height
            // follows from it; e.g. 20 + 100 + 20 = 140 gives 70 × √3 ≈ 121.24 before roundUp.
            if (MainWindow.mainViewModel.InputViewModel.SelectedAnkeranordnung == 2)
            {
                x = min_xNeg + breiteText + min_xPos;
                z = roundUp((x / 2) * (Math.Sqrt(3)), 0.2);
            }

            // Both sides are rounded to three decimals, so tiny floating-point differences do not
            // flag a field.
            if (Math.Round(ivm.DimxText, 3) < Math.Round(x, 3)) MainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add(nameof(ivm.DimxText));
            if (Math.Round(ivm.DimyText, 3) < Math.Round(z, 3)) MainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add(nameof(ivm.DimyText));

            // Tooltips use the bracketed form [txt]key::value[/txt], with the value formatted to
            // one decimal.
            mvm.Rand_lxNegTextTT = "[txt]Mindestabstand_zwischen_Duebelachse_Anbauteilrand::" + min_xNeg.ToString("0.0") + "[/txt]";
            mvm.Rand_lxPosTextTT = "[txt]Mindestabstand_zwischen_Duebelachse_Anbauteilrand::" + min_xPos.ToString("0.0") + "[/txt]";
            mvm.Rand_lyPosTextTT = "[txt]Mindestabstand_zwischen_Duebelachse_Anbauteilrand::" + min_zUnten.ToString("0.0") + "[/txt]";
            mvm.Rand_lyNegTextTT = "[txt]Mindestabstand_zwischen_Duebelachse_Anbauteilrand::" + min_zOben.ToString("0.0") + "[/txt]";

            // For plate Id 60000 only one length tooltip is shown, giving the larger of x and z,
            // and DimyTextTT is emptied.
            if (MainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.Id == 60000)
            {
                mvm.DimxTextTT = "[txt]Mindestlaenge_der_Ankerplatte_ph_mm::" + Math.Max(x, z).ToString("0.0") + "[/txt]";
                mvm.DimyTextTT = "";
            }
            else
            {
                // This comparison uses x without the three-decimal rounding applied above.
                if (ivm.DimxText < x) MainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add(nameof(ivm.DimxText));
                mvm.DimxTextTT = "[txt]Mindestlaenge_der_Ankerplatte_ph_mm::" + x.ToString("0.0") + "[/txt]";
                mvm.DimyTextTT = "[txt]Mindestlaenge_der_Ankerplatte_ph_mm::" + z.ToString("0.0") + "[/txt]";
            }

        }

        #endregion

        #region MATERIALID_42000_Hilfsfunktion

        /// <summary>
        /// Finds the two tangent lines from the point xKoord to the circle of the given radius
        /// around pointKreis and returns their Y-intercepts (values at X = 0), each through roundUp
        /// with step 0.1. E.g. xKoord (100, 0), centre (50, 0) and radius 10 give a2 = 50, tan
        /// alpha2 ≈ 0.2041, m = 0 and intercepts ≈ 20.41 and −20.41.
        /// </summary>
        private static List<double> getMinHoeheRaute(Point xKoord, Point pointKreis, double radius)
        {
            List<double> returnlist = new List<double>();
            var a2 = Math.Sqrt(Math.Pow(xKoord.X - pointKreis.X, 2) + Math.Pow(xKoord.Y - pointKreis.Y, 2));
            // If xKoord lies inside the circle there is no tangent, so both results are +Infinity,
            // and any later maximum over them becomes infinite.
            if (radius > a2) return new List<double> { double.PositiveInfinity, double.PositiveInfinity };
            // alpha2 is the angle between the line to the centre and each tangent, since sin
            // alpha2 = radius / distance.
            var alpha2 = Math.Asin(radius / a2);
            double min_z1 = 0;
            double min_z2 = 0;

            // Slope of the line from xKoord to the centre; when both points share the same X,
            // double division yields an infinite or NaN slope instead of throwing.
            double m = (pointKreis.Y - xKoord.Y) / (pointKreis.X - xKoord.X);

            // The two tangent slopes come from the tan(a − b) and tan(a + b) identities, which
            // rotate the centre line by −alpha2 and +alpha2.
            double m2 = (m - Math.Tan(alpha2)) / (1 + m * Math.Tan(alpha2));
            double m3 = (m + Math.Tan(alpha2)) / (1 - m * Math.Tan(alpha2));

            // Point-slope form evaluated at X = 0.
            min_z1 = roundUp(m2 * (0 - xKoord.X) + xKoord.Y, 0.1);
            min_z2 = roundUp(m3 * (0 - xKoord.X) + xKoord.Y, 0.1);

            returnlist.Add(min_z1);
            returnlist.Add(min_z2);

            return returnlist;
        }
        /// <summary>
        /// Counterpart of getMinHoeheRaute: finds the tangents from yKoord to the circle and
        /// returns their X-intercepts (values at Y = 0), each through roundUp with step 0.1.
        /// </summary>
        private static List<double> getMinBreiteRaute(Point yKoord, Point pointKreis, double radius)
        {
            List<double> returnlist = new List<double>();
            var a2 = Math.Sqrt(Math.Pow(pointKreis.X - yKoord.X, 2) + Math.Pow(pointKreis.Y - yKoord.Y, 2));
            if (radius > a2) return new List<double> { double.PositiveInfinity, double.PositiveInfinity };
            var alpha2 = Math.Asin(radius / a2);
            double min_x1 = 0;
            double min_x2 = 0;

            // When the centre is straight above or below yKoord, the centre line is vertical and
            // has no usable slope, so each tangent is taken at alpha2 from the vertical.
            if ((pointKreis.X - yKoord.X).Equals(0))
            {
                double num1 = (Math.Cos(alpha2));
                double denom = (Math.Sin(alpha2));
                double fraction1 = num1 / denom;
                // Dividing by cot alpha2 is multiplying by tan alpha2; e.g. yKoord (0, 100),
                // centre (0, 50) and radius 10 give ±100 × 0.2041 ≈ ±20.41.
                min_x1 = roundUp(-yKoord.Y / fraction1, 0.1);
                min_x2 = roundUp(yKoord.Y / fraction1, 0.1);
            }
            else
            {
                // Otherwise the same rotated slopes are used as in getMinHoeheRaute.
                double m = (pointKreis.Y - yKoord.Y) / (pointKreis.X - yKoord.X);

                double m2 = (m - Math.Tan(alpha2)) / (1 + m * Math.Tan(alpha2));
                double m3 = (m + Math.Tan(alpha2)) / (1 - m * Math.Tan(alpha2));

                // Point-slope form solved for the X at which each tangent reaches Y = 0.
                min_x1 = roundUp(((0 - yKoord.Y) / m2) + yKoord.X, 0.1);
                min_x2 = roundUp(((0 - yKoord.Y) / m3) + yKoord.X, 0.1);
            }
            returnlist.Add(min_x1);
            returnlist.Add(min_x2);
            return returnlist;
        }
        #endregion

        #region MATERIALID_50000_MinimalePlattenlänge/Breite


        /// <summary>
        /// Minimum plate size for material code 50000. Each dowel's clearance circle is enclosed by
        /// tangents drawn from the plate's outer X corner on the axis and from its top or bottom Y
        /// corner on the axis. The largest intercepts give half the plate width and height, and the
        /// edge minimums follow from these and the dowel extremes.
        /// </summary>
        static void setMindestPlattenlaenge_50000()
        {
            // First() and Last() of these sorted lists supply the extreme corner coordinates that
            // serve as tangent origins.
            var plattenProfile_XptsSortiert = from p in ivm.SelectedAnkerPlatte.PlattenEckpunkte
                                              orderby p.X
                                              select p;

            var plattenProfile_ZptsSortiert = from p in ivm.SelectedAnkerPlatte.PlattenEckpunkte
                                              orderby p.Y
                                              select p;
            // Arrangement 2 is not checked for this plate type: all six tooltips are emptied and
            // no field is flagged.
            if (MainWindow.mainViewModel.InputViewModel.SelectedAnkeranordnung == 2)
            {
                mvm.DimxTextTT = "";
                mvm.DimyTextTT = "";
                mvm.Rand_lxNegTextTT = "";
                mvm.Rand_lxPosTextTT = "";
                mvm.Rand_lyPosTextTT = "";
                mvm.Rand_lyNegTextTT = "";
                return;
            }

            // dimx and dimy are the full plate width and height; the extreme trackers start at 0,
            // so the origin always counts as inside the dowel extent.
            double dimx = 0;
            double dimy = 0;
            double radius = Math.Round(1.2 * mvm.DurchmesserRundloch, 3);
            double xMin = 0;
            double xMax = 0;
            double zMin = 0;
            double zMax = 0;
            double xMin_text = 0;
            double zMin_text = 0;
            double breite_text = 0;
            double hoehe_text = 0;

            // The intercept trackers hoehe_text, zMin_text, breite_text and xMin_text are not
            // reset between dowels, so each dowel's min_z and min_x already include all earlier
            // dowels.
            for (int i = 0; i < mvm.DuebelListe.Count(); i++)
            {
                double xOffset = 0;
                double zOffset = 0;
                radius = Math.Round(1.2 * mvm.DurchmesserRundloch, 3);

                // Slots of width 2.5 get a radius of 1.5 × diameter, and their centre moves along
                // X, away from the origin, by half the difference between ApLoch's Breite and
                // Hoehe; e.g. 30 and 18 give a shift of 6.
                if (mvm.DuebelListe[i].Loch.LangLoch.Breite.Equals(2.5))
                {
                    radius = (1.5) * mvm.DurchmesserRundloch;
                    xOffset = Math.Abs(mvm.DuebelListe[i].Loch.ApLoch.Breite - mvm.DuebelListe[i].Loch.ApLoch.Hoehe) / 2;
                    if (mvm.DuebelListe[i].MyPosition.X < 0)
                        xOffset = -1 * xOffset;
                }
                else if (mvm.DuebelListe[i].Loch.LangLoch.Hoehe.Equals(2.5))
                {
                    // Slots of height 2.5 shift along Z instead; the sign flips when Z > 0 because
                    // Z is negated when the centre is built below.
                    radius = (1.5) * mvm.DurchmesserRundloch;
                    zOffset = Math.Abs(mvm.DuebelListe[i].Loch.ApLoch.Breite - mvm.DuebelListe[i].Loch.ApLoch.Hoehe) / 2;
                    if (mvm.DuebelListe[i].MyPosition.Z > 0)
                        zOffset = -1 * zOffset;
                }
                Point xKoord = new Point();
                Point yKoord = new Point();
                // The centre in plane coordinates: X unchanged, Z negated into Y, plus the slot
                // offset.
                Point pointKreis = new Point(mvm.DuebelListe[i].MyPosition.X + xOffset, -1 * mvm.DuebelListe[i].MyPosition.Z + zOffset);
                // Tangents for the height start on the axis at the plate's extreme X on the
                // dowel's side.
                if (mvm.DuebelListe[i].MyPosition.X < 0)
                {
                    xKoord = new Point(plattenProfile_XptsSortiert.First().X, 0);
                }
                else
                {
                    xKoord = new Point(plattenProfile_XptsSortiert.Last().X, 0);
                }

                List<double> minHoeheRaute = new List<double>();
                minHoeheRaute = getMinHoeheRaute(xKoord, pointKreis, radius);

                // Largest and smallest Y-intercept so far; min_z takes the larger magnitude of the
                // two as half the needed plate height.
                for (int j = 0; j < minHoeheRaute.Count(); j++)
                {
                    hoehe_text = Math.Max(minHoeheRaute[j], hoehe_text);
                    zMin_text = Math.Min(minHoeheRaute[j], zMin_text);
                }
                double min_z = Math.Max(Math.Abs(hoehe_text), Math.Abs(zMin_text));

                // Dowels with negative Z have positive Y after negation, so they use the highest
                // corner; all others use the lowest.
                if (mvm.DuebelListe[i].MyPosition.Z < 0)
                {
                    yKoord = new Point(0, plattenProfile_ZptsSortiert.Last().Y);
                }
                else
                {
                    yKoord = new Point(0, plattenProfile_ZptsSortiert.First().Y);
                }
                List<double> minBreiteRaute = new List<double>();
                minBreiteRaute = getMinBreiteRaute(yKoord, pointKreis, radius);
                // The loop bound comes from minHoeheRaute, and both helper lists always hold two
                // entries.
                for (int j = 0; j < minHoeheRaute.Count(); j++)
                {
                    breite_text = Math.Max(minBreiteRaute[j], breite_text);
                    xMin_text = Math.Min(minBreiteRaute[j], xMin_text);
                }
                double min_x = Math.Max(Math.Abs(breite_text), Math.Abs(xMin_text));


                // Doubling turns a half-extent into a full size; e.g. an intercept of 62.3
                // requires 124.6.
                dimx = Math.Max(min_x * 2, dimx);
                dimy = Math.Max(min_z * 2, dimy);

                // Dowel extremes, used below for the edge minimums.
                xMin = Math.Min(mvm.DuebelListe[i].MyPosition.X, xMin);
                xMax = Math.Max(mvm.DuebelListe[i].MyPosition.X, xMax);
                zMin = Math.Min(mvm.DuebelListe[i].MyPosition.Z, zMin);
                zMax = Math.Max(mvm.DuebelListe[i].MyPosition.Z, zMax);


            }

            // Both dimension inputs are compared after rounding to three decimals.
            if (Math.Round(ivm.DimxText, 3) < Math.Round(dimx, 3)) MainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add(nameof(ivm.DimxText));
            if (Math.Round(ivm.DimyText, 3) < Math.Round(dimy, 3)) MainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add(nameof(ivm.DimyText));


            mvm.DimxTextTT = "[txt]Mindestlaenge_der_Ankerplatte_ph_mm::" + dimx.ToString("0.0") + "[/txt]";
            mvm.DimyTextTT = "[txt]Mindestlaenge_der_Ankerplatte_ph_mm::" + dimy.ToString("0.0") + "[/txt]";


            // An edge minimum is half the plate size minus how far the outermost dowel reaches on
            // that side; e.g. dimx 200 and xMin −60 give 40.0 on the negative side.
            var min_xNegText = Math.Round(dimx / 2 + xMin, 3);
            var min_xPosText = Math.Round(dimx / 2 - xMax, 3);
            // Rand_lyPosText pairs with the lowest dowel Z (zMin), and Rand_lyNegText with the
            // highest (zMax).
            var min_ZPosText = Math.Round(dimy / 2 + zMin, 3);
            var min_zNegText = Math.Round(dimy / 2 - zMax, 3);

            if (Math.Round(ivm.Rand_lxNegText, 3) < min_xNegText) MainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add(nameof(ivm.Rand_lxNegText));
            if (Math.Round(ivm.Rand_lxPosText, 3) < min_xPosText) MainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add(nameof(ivm.Rand_lxPosText));
            if (Math.Round(ivm.Rand_lyPosText, 3) < min_ZPosText) MainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add(nameof(ivm.Rand_lyPosText));
            if (Math.Round(ivm.Rand_lyNegText, 3) < min_zNegText) MainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add(nameof(ivm.Rand_lyNegText));

            mvm.Rand_lxNegTextTT = "[txt]Mindestabstand_zwischen_Duebelachse_Anbauteilrand::" + min_xNegText.ToString("0.0") + "[/txt]";
            mvm.Rand_lxPosTextTT = "[txt]Mindestabstand_zwischen_Duebelachse_Anbauteilrand::" + min_xPosText.ToString("0.0") + "[/txt]";
            mvm.Rand_lyPosTextTT = "[txt]Mindestabstand_zwischen_Duebelachse_Anbauteilrand::" + min_ZPosText.ToString("0.0") + "[/txt]";
            mvm.Rand_lyNegTextTT = "[txt]Mindestabstand_zwischen_Duebelachse_Anbauteilrand::" + min_zNegText.ToString("0.0") + "[/txt]";

        }
        #endregion
        #region MATERIALID_20000_MinimalePlattenlänge/Breite

        /// <summary>
        /// Minimum size for material code 20000: a single value dim is used for both width and
        /// height. It is the diameter of an origin-centred circle that encloses every dowel's
        /// clearance circle.
        /// </summary>
        static void setMindestPlattenlaenge_20000() {

            // As for 50000, arrangement 2 only empties the tooltips and returns.
            if (MainWindow.mainViewModel.InputViewModel.SelectedAnkeranordnung == 2)
            {
                mvm.DimxTextTT = "";
                mvm.DimyTextTT = "";
                mvm.Rand_lxNegTextTT = "";
                mvm.Rand_lxPosTextTT = "";
                mvm.Rand_lyPosTextTT = "";
                mvm.Rand_lyNegTextTT = "";
                return;
            }

            double dim = 0;
            double radius = Math.Round(1.2 * mvm.DurchmesserRundloch, 3);
            double xMin = 0;
            double xMax = 0;
            double zMin = 0;
            double zMax = 0;
            for (int i = 0; i < mvm.DuebelListe.Count(); i++)
            {
                radius = Math.Round(1.2 * mvm.DurchmesserRundloch, 3);
                // Round hole: twice (distance from the origin + radius); e.g. a dowel at (30, 40)
                // with a 10 mm hole gives (50 + 12) × 2 = 124, before roundUp with step 0.2.
                double d = roundUp((Math.Sqrt(
                    Math.Pow(mvm.DuebelListe[i].MyPosition.X, 2) +
                    Math.Pow(mvm.DuebelListe[i].MyPosition.Z, 2)) + radius) * 2, 0.2);
                // Slot width 2.5: a radius of 1.5 × diameter, and half the difference of ApLoch's
                // sides added to |X| before the distance is taken.
                if (mvm.DuebelListe[i].Loch.LangLoch.Breite.Equals(2.5))
                {
                    radius = (1.5) * mvm.DurchmesserRundloch;
                    var offset = Math.Abs(mvm.DuebelListe[i].Loch.ApLoch.Breite - mvm.DuebelListe[i].Loch.ApLoch.Hoehe) / 2;
                    d = roundUp((Math.Sqrt(
                    Math.Pow(Math.Abs(mvm.DuebelListe[i].MyPosition.X) + offset, 2) +
                    Math.Pow(Math.Abs(mvm.DuebelListe[i].MyPosition.Z), 2)) + radius) * 2, 0.2);
                }
                else if (mvm.DuebelListe[i].Loch.LangLoch.Breite.Equals(2.5) || mvm.DuebelListe[i].Loch.LangLoch.Hoehe.Equals(2.5))
                {
                    // Reached only for slot height 2.5, because width 2.5 is taken by the first
                    // branch; here the offset is added to |Z|.
                    radius = (1.5) * mvm.DurchmesserRundloch;
                    var offset = Math.Abs(mvm.DuebelListe[i].Loch.ApLoch.Breite - mvm.DuebelListe[i].Loch.ApLoch.Hoehe) / 2;
                    d = roundUp((Math.Sqrt(
                    Math.Pow(Math.Abs(mvm.DuebelListe[i].MyPosition.X), 2) +
                    Math.Pow(Math.Abs(mvm.DuebelListe[i].MyPosition.Z) + offset, 2)) + radius) * 2, 0.2);
                }
                // dim keeps the largest diameter over all dowels and stays 0 when DuebelListe is
                // empty.
                dim = Math.Max(d, dim);

                xMin = Math.Min(mvm.DuebelListe[i].MyPosition.X, xMin);
                xMax = Math.Max(mvm.DuebelListe[i].MyPosition.X, xMax);
                zMin = Math.Min(mvm.DuebelListe[i].MyPosition.Z, zMin);
                zMax = Math.Max(mvm.DuebelListe[i].MyPosition.Z, zMax);


            }

            // Both dimension inputs are checked against the same dim.
            if (Math.Round(ivm.DimxText, 3) < Math.Round(dim, 3)) MainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add(nameof(ivm.DimxText));
            if (Math.Round(ivm.DimyText, 3) < Math.Round(dim, 3)) MainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add(nameof(ivm.DimyText));

            mvm.DimxTextTT = "[txt]Mindestlaenge_der_Ankerplatte_ph_mm::" + dim.ToString("0.0") + "[/txt]";
            mvm.DimyTextTT = "[txt]Mindestlaenge_der_Ankerplatte_ph_mm::" + dim.ToString("0.0") + "[/txt]";


            // Edge minimums are computed as for 50000, using dim / 2 as the half-size in both
            // directions.
            var min_xNegText = Math.Round(dim / 2 + xMin, 3);
            var min_xPosText = Math.Round(dim / 2 - xMax, 3);
            var min_ZPosText = Math.Round(dim / 2 + zMin, 3);
            var min_zNegText = Math.Round(dim / 2 - zMax, 3);

            if (Math.Round(ivm.Rand_lxNegText, 3) < min_xNegText) MainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add(nameof(ivm.Rand_lxNegText));
            if (Math.Round(ivm.Rand_lxPosText, 3) < min_xPosText) MainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add(nameof(ivm.Rand_lxPosText));
            if (Math.Round(ivm.Rand_lyPosText, 3) < min_ZPosText) MainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add(nameof(ivm.Rand_lyPosText));
            if (Math.Round(ivm.Rand_lyNegText, 3) < min_zNegText) MainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add(nameof(ivm.Rand_lyNegText));

            mvm.Rand_lxNegTextTT = "[txt]Mindestabstand_zwischen_Duebelachse_Anbauteilrand::" + min_xNegText.ToString("0.0") + "[/txt]";
            mvm.Rand_lxPosTextTT = "[txt]Mindestabstand_zwischen_Duebelachse_Anbauteilrand::" + min_xPosText.ToString("0.0") + "[/txt]";
            mvm.Rand_lyPosTextTT = "[txt]Mindestabstand_zwischen_Duebelachse_Anbauteilrand::" + min_ZPosText.ToString("0.0") + "[/txt]";
            mvm.Rand_lyNegTextTT = "[txt]Mindestabstand_zwischen_Duebelachse_Anbauteilrand::" + min_zNegText.ToString("0.0") + "[/txt]";

        }

        #endregion

    }
}
