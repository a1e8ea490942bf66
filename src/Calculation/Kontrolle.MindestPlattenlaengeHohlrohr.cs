/*
 * Minimum-size checks for two more plate types, in the same pattern: required lengths and edge
 * distances are computed from the dowel positions and hole sizes in mvm and compared with the
 * values typed in ivm. The name of each field that breaks its limit is added to
 * ListeRotMarkierteTextfelder, and the limits are written into tooltip strings on mvm. The 60000
 * method sizes a ring from each dowel's distance to the origin. The 43000 method uses 30° and 60°
 * passes and equilateral-triangle ratios.
 */
using System;
using System.Linq;
using System.Windows;
using AnchorDesign.View;
using AnchorDesign.View.ViewModels;
using AnchorDesign.Backend;

namespace AnchorDesign.Calculation {
    public abstract partial class Kontrolle {

        #region setMindestPlattenlaenge

        /// <summary>
        /// Ring plate: each dowel's distance from the origin, plus or minus the edge distance and
        /// doubled, gives an outer and an inner diameter. The largest outer diameter is the minimum
        /// for DimxText, and the smallest inner diameter is the limit for DimyText.
        /// </summary>
        private static void setMindestPlattenlaenge_60000() {

            // Layout 2 gets no check: all six tooltips are cleared and nothing is marked.
            if (ivm.SelectedAnkeranordnung == 2) {

                mvm.DimxTextTT = "";
                mvm.DimyTextTT = "";

                mvm.Rand_lxNegTextTT = "";
                mvm.Rand_lxPosTextTT = "";
                mvm.Rand_lyPosTextTT = "";
                mvm.Rand_lyNegTextTT = "";

                return;
            }

            // maxX and maxZ hold the outer and inner diameters. The four Rand values start at 0,
            // so after the loop xRandNeg and zRandNeg are at most 0 and xRandPos and zRandPos are
            // at least 0.
            double maxX = 0;
            double maxZ = 0;
            double cMindestrand = 0;

            double xRandNeg = 0;
            double xRandPos = 0;
            double zRandNeg = 0;
            double zRandPos = 0;

            double x_offset = 0;

            // An indexed loop, so the first dowel can seed maxZ; with no dowels nothing runs and
            // both diameters stay 0.
            for (int i = 0; i < mvm.DuebelListe.Count; i++) {

                // Reset for each dowel because the slot branches below raise it to 1.5 × diameter.
                cMindestrand = Math.Round(1.2 * mvm.DurchmesserRundloch, 3);
                // Example for a round hole of diameter 10 at X 30, Z 40: radius 50, outer (50 +
                // 12) × 2 = 124 passed to roundUp with step 0.2, inner (50 − 12) × 2 = 76 with
                // step −0.2.
                double newX = roundUp((Math.Sqrt(Math.Pow(mvm.DuebelListe[i].MyPosition.X, 2) + Math.Pow(mvm.DuebelListe[i].MyPosition.Z, 2)) + cMindestrand) * 2, 0.2);
                double newZ = roundUp((Math.Sqrt(Math.Pow(mvm.DuebelListe[i].MyPosition.X, 2) + Math.Pow(mvm.DuebelListe[i].MyPosition.Z, 2)) - cMindestrand) * 2, -0.2);

                // With Breite 2.5, half the difference of ApLoch.Breite and ApLoch.Hoehe is added
                // to |X| for the outer diameter and subtracted for the inner one.
                if (mvm.DuebelListe[i].Loch.LangLoch.Breite.Equals(2.5)) {

                    cMindestrand = 1.5 * mvm.DurchmesserRundloch;

                    x_offset = Math.Abs(mvm.DuebelListe[i].Loch.ApLoch.Breite - mvm.DuebelListe[i].Loch.ApLoch.Hoehe) / 2;
                    newX = roundUp((Math.Sqrt(Math.Pow(Math.Abs(mvm.DuebelListe[i].MyPosition.X) + x_offset, 2) + Math.Pow(Math.Abs(mvm.DuebelListe[i].MyPosition.Z), 2)) + cMindestrand) * 2, 0.2);
                    newZ = roundUp((Math.Sqrt(Math.Pow((Math.Abs(mvm.DuebelListe[i].MyPosition.X) - x_offset), 2) + Math.Pow(Math.Abs(mvm.DuebelListe[i].MyPosition.Z), 2)) - cMindestrand) * 2, -0.2);

                }
                else if (mvm.DuebelListe[i].Loch.LangLoch.Breite.Equals(2.5) || mvm.DuebelListe[i].Loch.LangLoch.Hoehe.Equals(2.5)) {

                    // Reached only when Hoehe is 2.5, since Breite 2.5 is taken above; the same
                    // offset is applied along Z instead.
                    cMindestrand = 1.5 * mvm.DurchmesserRundloch;

                    x_offset = Math.Abs(mvm.DuebelListe[i].Loch.ApLoch.Breite - mvm.DuebelListe[i].Loch.ApLoch.Hoehe) / 2;
                    newX = roundUp((Math.Sqrt(Math.Pow(Math.Abs(mvm.DuebelListe[i].MyPosition.X), 2) + Math.Pow(Math.Abs(mvm.DuebelListe[i].MyPosition.Z) + x_offset, 2)) + cMindestrand) * 2, 0.2);
                    newZ = roundUp((Math.Sqrt(Math.Pow(Math.Abs(mvm.DuebelListe[i].MyPosition.X), 2) + Math.Pow((Math.Abs(mvm.DuebelListe[i].MyPosition.Z) - x_offset), 2)) - cMindestrand) * 2, -0.2);

                }

                // maxZ starts at 0, so without this seed Math.Min would keep it at 0.
                if (i == 0) {
                    maxZ = newZ;
                }

                maxX = Math.Max(newX, maxX);
                // The outer diameter is the largest over all dowels and the inner diameter the
                // smallest, floored at 0 when a dowel lies closer to the origin than the edge
                // distance.
                maxZ = Math.Max(0, Math.Min(newZ, maxZ));

                xRandNeg = Math.Min(mvm.DuebelListe[i].MyPosition.X, xRandNeg);
                xRandPos = Math.Max(mvm.DuebelListe[i].MyPosition.X, xRandPos);
                zRandNeg = Math.Min(mvm.DuebelListe[i].MyPosition.Z, zRandNeg);
                zRandPos = Math.Max(mvm.DuebelListe[i].MyPosition.Z, zRandPos);
            }

            // DimxText below the outer diameter is marked; both sides are rounded to three
            // decimals, so equal values pass.
            if (Math.Round(ivm.DimxText, 3) < Math.Round(maxX, 3)) {
                MainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("DimxText");
            }

            // DimyText is marked when it is larger than the inner diameter, so this limit is an
            // upper bound.
            if (Math.Round(ivm.DimyText, 3) > Math.Round(maxZ, 3)) {
                MainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("DimyText");
            }

            mvm.DimxTextTT = "[txt]Mindestlaenge_der_Ankerplatte_ph_mm::" + maxX.ToString("0.0") + "[/txt]";
            mvm.DimyTextTT = "[txt]Mindestlaenge_der_Ankerplatte_ph_mm::" + maxZ.ToString("0.0") + "[/txt]";

            // Each margin is the distance from the outermost dowel on that side to a circle of
            // diameter maxX around the origin, e.g. maxX 124 and leftmost X −30 give 62 − 30 = 32.
            // The Z margins use the same radius.
            double minRandXNeg = Math.Round(maxX / 2 + xRandNeg, 3);
            double minRandXPos = Math.Round(maxX / 2 - xRandPos, 3);
            double minRandZNeg = Math.Round(maxX / 2 + zRandNeg, 3);
            double minRandZPos = Math.Round(maxX / 2 - zRandPos, 3);

            if (Math.Round(ivm.Rand_lxNegText, 3) < minRandXNeg) {
                MainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("Rand_lxNegText");
            }
            if (Math.Round(ivm.Rand_lxPosText, 3) < minRandXPos) {
                MainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("Rand_lxPosText");
            }
            if (Math.Round(ivm.Rand_lyPosText, 3) < minRandZNeg) {
                MainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("Rand_lyPosText");
            }
            if (Math.Round(ivm.Rand_lyNegText, 3) < minRandZPos) {
                MainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("Rand_lyNegText");
            }

            // minRandZNeg goes to the positive y tooltip and minRandZPos to the negative one,
            // matching the checks above.
            mvm.Rand_lxNegTextTT = "[txt]Mindestabstand_zwischen_Duebelachse_Anbauteilrand::" + minRandXNeg.ToString("0.0") + "[/txt]";
            mvm.Rand_lxPosTextTT = "[txt]Mindestabstand_zwischen_Duebelachse_Anbauteilrand::" + minRandXPos.ToString("0.0") + "[/txt]";
            mvm.Rand_lyPosTextTT = "[txt]Mindestabstand_zwischen_Duebelachse_Anbauteilrand::" + minRandZNeg.ToString("0.0") + "[/txt]";
            mvm.Rand_lyNegTextTT = "[txt]Mindestabstand_zwischen_Duebelachse_Anbauteilrand::" + minRandZPos.ToString("0.0") + "[/txt]";
        }

        /// <summary>
        /// The dowel rows in Z get their margins from a 30° pass, the negative x margin comes from
        /// a straight pass and the positive x margin from a 60° pass, and side lengths follow from
        /// equilateral-triangle ratios. At least one dowel and one corner point are needed, as
        /// First and Last throw on empty input.
        /// </summary>
        private static void setMindestPlattenlaenge_43000() {

            //1.Punkt: Mindestlänge_X_1&2 + Mindestrand_lxNeg + Mindestrand_lxPos
            var punkt1 = mvm.DuebelListe.GroupBy(g => g.MyPosition.X).OrderBy(og => og.Key);
            // Dowels grouped by Z and sorted, so First is the lowest row and Last the highest;
            // punkt1 does the same for X, and punkt1Platte sorts the corner points by X.
            var punkt1Z = mvm.DuebelListe.GroupBy(g => g.MyPosition.Z).OrderBy(og => og.Key);
            var punkt1Platte = ivm.SelectedAnkerPlatte.PlattenEckpunkte.OrderBy(og => og.X);
            // Four running maxima, all starting at 1.2 × diameter: MAXZ for the positive y margin,
            // mAXZ for the negative one, and mAXX_Neg and mAXX_Pos for x.
            double MAXZ = Math.Round(1.2 * mvm.DurchmesserRundloch, 3);
            double mAXX_Neg = Math.Round(1.2 * mvm.DurchmesserRundloch, 3);
            double mAXX_Pos = Math.Round(1.2 * mvm.DurchmesserRundloch, 3);
            double mAXZ = Math.Round(1.2 * mvm.DurchmesserRundloch, 3);
            foreach (var dueb in mvm.DuebelListe) {
                double cMindestrand = Math.Round(1.2 * mvm.DurchmesserRundloch, 3);

                if (!dueb.Loch.LangLoch.Rund) {
                    cMindestrand = Math.Round(Math.Max(cMindestrand, 1.5 * mvm.DurchmesserRundloch), 3);
                }

                double mind_Abstand_Duebel120 = Math.Round(cMindestrand / Math.Cos(30 * (Math.PI / 180)), 3);
                // Offset by tan 30° per unit the dowel lies right of the leftmost plate corner; 20
                // gives 11.547, added to 13.856 for a base of 12.
                double z_Abstand_duebel120 = Math.Round((dueb.MyPosition.X - punkt1Platte.First().X) * Math.Tan(30 * (Math.PI / 180)), 3);
                // A slot with Hoehe 2.5 adds half of LaengeLangloch minus the diameter.
                if (dueb.Loch.LangLoch.Hoehe.Equals(2.5)) {
                    double laenge = (mvm.LaengeLangloch - mvm.DurchmesserRundloch) * 0.5;
                    mind_Abstand_Duebel120 = Math.Round(laenge + mind_Abstand_Duebel120 + z_Abstand_duebel120, 3);
                }
                else {
                    mind_Abstand_Duebel120 = Math.Round(mind_Abstand_Duebel120 + z_Abstand_duebel120, 3);
                }
                // Lowest row in Z: the needed distance minus the dowel's height above that row,
                // rounded to one decimal, is the margin below.
                double dueb_letzte_Zeile = punkt1Z.First().ElementAt(0).MyPosition.Z;
                double Z_Abstand_Duebel_neg = dueb.MyPosition.Z - dueb_letzte_Zeile;
                double mindAbstand_Rand_Neg = Math.Round(mind_Abstand_Duebel120 - Z_Abstand_Duebel_neg, 1);

                // The highest row in Z gives the margin above in the same way.
                double dueb_unterste_Zeile = punkt1Z.Last().ElementAt(0).MyPosition.Z;
                double Z_Abstand_Duebel_pos = dueb_unterste_Zeile - dueb.MyPosition.Z;
                double mindAbstand_Rand_Pos = Math.Round(mind_Abstand_Duebel120 - Z_Abstand_Duebel_pos, 1);

                MAXZ = Math.Round(Math.Max(MAXZ, mindAbstand_Rand_Neg), 3);
                mAXZ = Math.Round(Math.Max(mAXZ, mindAbstand_Rand_Pos), 3);
            }

            // Distances from the origin to the needed left and right edges, left after their loops
            // as inputs to the side-length formula.
            double linie1MindAbstand = 0;
            double linie2MindAbstand = 0;
            foreach (var dueb in mvm.DuebelListe) {
                double cMindestrand = Math.Round(1.2 * mvm.DurchmesserRundloch, 3);
                // Straight pass toward −X: diameter plus half of LaengeLangloch when Breite is
                // 2.5, and at least 1.5 × diameter when only Hoehe is 2.5.
                if (dueb.Loch.LangLoch.Breite.Equals(2.5)) {
                    cMindestrand = Math.Round(mvm.DurchmesserRundloch + 0.5 * mvm.LaengeLangloch, 3);

                }
                else if (dueb.Loch.LangLoch.Hoehe.Equals(2.5)) {

                    cMindestrand = Math.Round(Math.Max(cMindestrand, 1.5 * mvm.DurchmesserRundloch), 3);

                }
                // X of the leftmost column; dowels further right need less margin, and Math.Max
                // discards negative results.
                double rand_vergleichswert_neg = punkt1.First().ElementAt(0).MyPosition.X;
                double z_abstand_duebel_neg = dueb.MyPosition.X - rand_vergleichswert_neg;
                double randabstand_neg = cMindestrand - z_abstand_duebel_neg;


                mAXX_Neg = Math.Round(Math.Max(mAXX_Neg, Math.Round(randabstand_neg, 1)), 3);
                // After the loop this holds |leftmost X| plus the final margin, rounded to one
                // decimal.
                linie1MindAbstand = Math.Round(Math.Abs(rand_vergleichswert_neg) + mAXX_Neg, 1);
            }

            foreach (var dueb in mvm.DuebelListe) {
                double cMindestrand = Math.Round(1.2 * mvm.DurchmesserRundloch, 3);
                if (!dueb.Loch.LangLoch.Rund) {
                    cMindestrand = Math.Round(Math.Max(cMindestrand, 1.5 * mvm.DurchmesserRundloch), 3);
                }

                // 60° pass: |Z| × tan 60° (about 1.732), widened by half of LaengeLangloch minus
                // the diameter when Hoehe is 2.5.
                double Z_Offset = Math.Round(Math.Abs(dueb.MyPosition.Z) * Math.Tan(60 * (Math.PI / 180)), 3);
                if (dueb.Loch.LangLoch.Hoehe.Equals(2.5)) {
                    double laenge = (mvm.LaengeLangloch - mvm.DurchmesserRundloch) * 0.5;
                    Z_Offset = Math.Round((laenge + Math.Abs(dueb.MyPosition.Z)) * Math.Tan(60 * (Math.PI / 180)), 3);
                }
                // Dividing by sin 30° doubles the base distance, giving 24 for a diameter of 10,
                // before the offset is added; Breite 2.5 adds the slot term.
                double mind_Abstand_Duebel60 = Math.Round(Math.Round(cMindestrand / Math.Sin(30 * (Math.PI / 180)), 3) + Z_Offset, 3);
                if (dueb.Loch.LangLoch.Breite.Equals(2.5)) {
                    double laenge = (mvm.LaengeLangloch - mvm.DurchmesserRundloch) * 0.5;
                    mind_Abstand_Duebel60 = Math.Round(laenge + mind_Abstand_Duebel60, 3);
                }


                // Rightmost column in X; each dowel's gap to it is subtracted before the running
                // maximum is taken.
                double dueb_letzte_Zeile = punkt1.Last().ElementAt(0).MyPosition.X;
                double z_abstand_duebel = dueb_letzte_Zeile - dueb.MyPosition.X;
                double randabstand_pos = mind_Abstand_Duebel60 - z_abstand_duebel;
                mAXX_Pos = Math.Round(Math.Max(mAXX_Pos, Math.Round(randabstand_pos, 1)), 3);

                // Not rounded; after the loop this holds the final positive x margin plus
                // |rightmost X|.
                linie2MindAbstand = mAXX_Pos + Math.Abs(dueb_letzte_Zeile);
            }

            // A typed margin strictly below its minimum marks the field; the y fields are compared
            // with MAXZ and mAXZ.
            if (ivm.Rand_lxNegText < mAXX_Neg) {
                MainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("Rand_lxNegText");
            }
            if (ivm.Rand_lxPosText < mAXX_Pos) {
                MainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("Rand_lxPosText");
            }
            if (ivm.Rand_lyPosText < MAXZ) {
                MainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("Rand_lyPosText");
            }
            if (ivm.Rand_lyNegText < mAXZ) {
                MainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("Rand_lyNegText");
            }


            mvm.Rand_lxNegTextTT = "[txt]Mindestabstand_zwischen_Duebelachse_Anbauteilrand::" + mAXX_Neg.ToString("0.0") + "[/txt]";
            mvm.Rand_lxPosTextTT = "[txt]Mindestabstand_zwischen_Duebelachse_Anbauteilrand::" + mAXX_Pos.ToString("0.0") + "[/txt]";
            mvm.Rand_lyPosTextTT = "[txt]Mindestabstand_zwischen_Duebelachse_Anbauteilrand::" + MAXZ.ToString("0.0") + "[/txt]";
            mvm.Rand_lyNegTextTT = "[txt]Mindestabstand_zwischen_Duebelachse_Anbauteilrand::" + mAXZ.ToString("0.0") + "[/txt]";

            // Spread between the highest and lowest dowel rows, used only for layout 2.
            double zAbstand_Duebelreihen = punkt1Z.Last().ElementAt(0).MyPosition.Z - punkt1Z.First().ElementAt(0).MyPosition.Z;

            // The larger of 3 × the left distance and 1.5 × the right distance is the minimum
            // DimxText, and DimyText follows as × 2/√3. Example: 40 and 60 give 120, then 120 × 2
            // / 1.732 = 138.56 before roundUp.
            double min_Dimx = Math.Round(Math.Max(linie1MindAbstand * 3, linie2MindAbstand / 2 * 3), 1);
            double min_Dimy = roundUp(min_Dimx * 2 / Math.Sqrt(3), 0.2);
            // Layout 2 builds DimyText from the two y margins plus the row spread, then derives
            // DimxText as DimyText / 2 × √3.
            if (MainWindow.mainViewModel.InputViewModel.SelectedAnkeranordnung == 2) {
                min_Dimy = MAXZ + zAbstand_Duebelreihen + mAXZ;
                min_Dimx = roundUp(min_Dimy / 2 * Math.Sqrt(3), 0.2);
            }

            if (Math.Round(ivm.DimxText, 3) < Math.Round(min_Dimx, 3)) {
                MainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("DimxText");
            }

            if (Math.Round(ivm.DimyText, 3) < Math.Round(min_Dimy, 3)) {
                MainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("DimyText");
            }

            // For plate Id 60000, one tooltip with the larger length goes on the x field and the y
            // tooltip is emptied. Otherwise DimyText gets a second, unrounded test against four
            // decimals and both tooltips are set.
            if (MainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.Id == 60000) {
                mvm.DimxTextTT = "[txt]Mindestlaenge_der_Ankerplatte_ph_mm::" + Math.Max(min_Dimx, min_Dimy).ToString("0.0") + "[/txt]";
                mvm.DimyTextTT = "";
            }
            else {
                if (ivm.DimyText < Math.Round(min_Dimy, 4)) {
                    MainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("DimyText");
                }
                mvm.DimxTextTT = "[txt]Mindestlaenge_der_Ankerplatte_ph_mm::" + min_Dimx.ToString("0.0") + "[/txt]";
                mvm.DimyTextTT = "[txt]Mindestlaenge_der_Ankerplatte_ph_mm::" + min_Dimy.ToString("0.0") + "[/txt]";
            }
        }
        #endregion
    }


}
