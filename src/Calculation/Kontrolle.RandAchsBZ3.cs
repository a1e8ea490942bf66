/*
 * Checks the edge and axial distances of neighbouring dowel pairs in one group against a required
 * projected concrete area, and reports the values that fall short. Both check methods walk every
 * pair of dowels in mvm.DuebelListe whose spacing is not below Av_smin. For standard groups they
 * keep only pairs that are neighbours in the hole grid of ivm.SelectedAnkerGruppe, and for other
 * groups they keep every such pair. They then turn the pair's X and Z offsets into an equivalent
 * spacing along one axis. getFlaeche_Aspef computes the area from an edge distance and a spacing;
 * getRandabstand steps up the edge distance and getAchsabstand steps up the spacing until that
 * area reaches the requirement chosen by ivm.SelectedBetonZustand. Findings go out through
 * setMeldungen, StatusRandabstand, StatusAchsabstand and ListeRotMarkierteTextfelder, not through
 * the boolean results.
 */
using AnchorDesign.View;
using AnchorDesign.View.ViewModels;
using AnchorDesign.View.Views;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Threading;

namespace AnchorDesign.Calculation
{
    /// <summary>
    /// Festlegung der Kontrollen.
    /// </summary>
    public abstract partial class Kontrolle
    {
        /// <summary>
        /// Rändere Überprüfung für Spezialfall: Achs < sminy ODER achs < sminx
        /// </summary>
        /// <returns>True: Bestanden, False: Nicht bestanden</returns>
        private static bool checkRand_fuerAchs_BZ3()
        {
            // Nothing below sets this to false, so the method returns true; shortfalls are
            // reported through mvm.StatusRandabstand and setMeldungen instead.
            bool erfuellt = true;
            /// Links, Rechts, Oben, Unten
            double rand_links = MainWindow.mainViewModel.DuebelListe.OrderBy(t => t.MyPosition.X).First().RandLinks;
            double rand_rechts = MainWindow.mainViewModel.DuebelListe.OrderBy(t => t.MyPosition.X).Last().RandRechts;
            double rand_oben = MainWindow.mainViewModel.DuebelListe.OrderBy(t => t.MyPosition.Z).First().RandOben;
            double rand_unten = MainWindow.mainViewModel.DuebelListe.OrderBy(t => t.MyPosition.Z).Last().RandUnten;
            // The outermost dowel on each side is kept so a pair's requirement can be shifted by
            // that pair's inset from the group's outer row or column.
            Duebel l_Duebel_x = MainWindow.mainViewModel.DuebelListe.OrderBy(t => t.MyPosition.X).First();
            Duebel r_Duebel_x = MainWindow.mainViewModel.DuebelListe.OrderBy(t => t.MyPosition.X).Last();
            Duebel o_Duebel_z = MainWindow.mainViewModel.DuebelListe.OrderBy(t => t.MyPosition.Z).First();
            Duebel u_Duebel_z = MainWindow.mainViewModel.DuebelListe.OrderBy(t => t.MyPosition.Z).Last();
            // For each side, the message text (meldung), the spacing that produced it (schritt)
            // and the dowel-number label of the pair (cx_/cy_) are overwritten together. An empty
            // meldung means no pair raised that side.
            string meldung_rand_oben = "";
            string schritt_rand_oben = "";
            string meldung_rand_unten = "";
            string schritt_rand_unten = "";
            string meldung_rand_rechts = "";
            string schritt_rand_rechts = "";
            string meldung_rand_links = "";
            string schritt_rand_links = "";
            string cx_oben = "";
            string cx_unten = "";
            string cy_links = "";
            string cy_rechts = "";


            // Required area is Av_Apr_req_g, or Av_Apr_req_u when the selected concrete state has
            // Id 1. getRandabstand, getAchsabstand and checkAchs_fuerRand_BZ3 repeat the same
            // choice.
            double flaeche_ASpef_erforderlich = MainWindow.mainViewModel.SelectedAnchor.Av_Apr_req_g;
            if (ivm.SelectedBetonZustand.Id == 1)
            {
                flaeche_ASpef_erforderlich = MainWindow.mainViewModel.SelectedAnchor.Av_Apr_req_u;
            }

            // Visits each unordered pair once (j starts at i + 1), so a group of n dowels gives
            // n·(n−1)/2 pairs.
            for (int i = 0; i < mvm.DuebelListe.Count(); i++)
            {
                for (int j = i + 1; j < mvm.DuebelListe.Count(); j++)
                {
                    // Achsabstaende of dowel i is indexed by the other dowel's list position.
                    // Pairs spaced closer than Av_smin are skipped here.
                    if (!(mvm.DuebelListe[i].Achsabstaende[j] < MainWindow.mainViewModel.SelectedAnchor.Av_smin))
                    {
                        // Grid column (AchsX) and row (AchsY) of both dowels' holes are read at
                        // the same indices as DuebelListe, so the two lists must stay aligned and
                        // equally long.
                        var AnkerGruppenPositionX = ivm.SelectedAnkerGruppe.Loecher[i].AchsX;
                        var AnkerGruppenPositionX_oben_links = ivm.SelectedAnkerGruppe.Loecher[j].AchsX;

                        var AnkerGruppenPositionY = ivm.SelectedAnkerGruppe.Loecher[i].AchsY;
                        var AnkerGruppenPositionY_oben_links = ivm.SelectedAnkerGruppe.Loecher[j].AchsY;

                        // For a standard group a pair passes only if its holes share a grid column
                        // or a row, which excludes diagonal neighbours. When StdAnkergruppe is
                        // false this test and the next one let every pair through.
                        if (AnkerGruppenPositionX - AnkerGruppenPositionX_oben_links == 0 || AnkerGruppenPositionY - AnkerGruppenPositionY_oben_links == 0 || MainWindow.mainViewModel.StdAnkergruppe == false)
                        {
                            // Also requires both grid offsets to be at most 1. Together with the
                            // previous test, only direct horizontal or vertical neighbours (or
                            // identical holes) of a standard group remain.
                            if ((Math.Abs(AnkerGruppenPositionX - AnkerGruppenPositionX_oben_links) <= 1 && Math.Abs(AnkerGruppenPositionY - AnkerGruppenPositionY_oben_links) <= 1) || MainWindow.mainViewModel.StdAnkergruppe == false)

                            {
                                // Because j > i, index_min is i, and the label lists the lower
                                // list position's dowel number first, e.g. "3, 4".
                                int index_min = Math.Min(i, j);
                                int index_max = Math.Max(i, j);
                                string result = mvm.DuebelListe[index_min].DuebelNummer.ToString() + ", " + mvm.DuebelListe[index_max].DuebelNummer.ToString();
                                // Real offsets between the two dowels in Z (vertical here) and X,
                                // always non-negative.
                                double D_z = Math.Abs(mvm.DuebelListe[i].MyPosition.Z - mvm.DuebelListe[j].MyPosition.Z);
                                double D_x = Math.Abs(mvm.DuebelListe[i].MyPosition.X - mvm.DuebelListe[j].MyPosition.X);
                                double cmin_y = MainWindow.mainViewModel.SelectedAnchor.Av_smin;
                                double cmin_x = MainWindow.mainViewModel.SelectedAnchor.Av_smin;
                                // Maps the oblique pair onto an equivalent pure-X and pure-Z
                                // spacing on an ellipse with semi-axis Av_smin. Example with
                                // Av_smin = 100, D_x = 60, D_z = 80: achsabstand_x = √(3600 / (1 −
                                // 6400/10000)) = √(3600/0.36) = 100, and achsabstand_z =
                                // √(6400/0.64) = 100.
                                double achsabstand_x = Math.Sqrt(Math.Pow(D_x, 2) / (1 - Math.Pow(D_z, 2) / Math.Pow(cmin_y, 2)));
                                double achsabstand_z = Math.Sqrt(Math.Pow(D_z, 2) / (1 - Math.Pow(D_x, 2) / Math.Pow(cmin_x, 2)));
                                // When D_z reaches Av_smin the denominator above is zero or
                                // negative, giving infinity or NaN. Setting the spacing to 0 makes
                                // getFlaeche_Aspef and getRandabstand treat the pair like a single
                                // dowel with full width.
                                if (D_z >= cmin_y)
                                {
                                    achsabstand_x = 0;
                                }
                                // Same guard for the Z-equivalent spacing when the X offset alone
                                // reaches Av_smin.
                                if (D_x >= cmin_x)
                                {
                                    achsabstand_z = 0;
                                }
                                // Edge distance at which the pair, seen with its equivalent
                                // spacing, reaches the required area. A spacing of 0 makes
                                // getRandabstand search in steps of 5 instead of 1.
                                double randabstand_achsabstand_x = getRandabstand(achsabstand_x);
                                double randabstand_achsabstand_z = getRandabstand(achsabstand_z);
                                // Top and bottom use the X-equivalent spacing, because the pair
                                // lies side by side along that edge; left and right use the
                                // Z-equivalent spacing.
                                if (ivm.RandObenChecked == true)
                                {
                                    // Tests the area at the pair's smaller actual top edge
                                    // distance. Pairs with D_x = 0 sit one above the other and
                                    // never drive the top edge; a shortfall marks
                                    // StatusRandabstand even if the stored requirement does not
                                    // grow.
                                    if (getFlaeche_Aspef(achsabstand_x, Math.Min(mvm.DuebelListe[i].RandOben, mvm.DuebelListe[j].RandOben)) < flaeche_ASpef_erforderlich && D_x.Equals(0) == false)////Randabstände
                                    {
                                        // Distance in Z from the topmost dowel down to the upper
                                        // dowel of this pair. The edge distance measured at the
                                        // topmost dowel may be that much smaller.
                                        double rand_min_tatsaechlich = Math.Min(mvm.DuebelListe[i].MyPosition.Z, mvm.DuebelListe[j].MyPosition.Z) - o_Duebel_z.MyPosition.Z;
                                        // Example: the pair needs 150 and lies 50 below the
                                        // topmost dowel, so the topmost dowel needs 100. This
                                        // replaces rand_oben only if it exceeds the current value,
                                        // whether that is the actual distance or an earlier pair's
                                        // requirement.
                                        if (rand_oben < randabstand_achsabstand_x - rand_min_tatsaechlich)
                                        {
                                            rand_oben = randabstand_achsabstand_x - rand_min_tatsaechlich;
                                            meldung_rand_oben = "cy+ ≥ " + roundUp(rand_oben, 5.0);
                                            // The message shows sy only when the pair is offset
                                            // vertically as well; the offsets are formatted with
                                            // at most one decimal.
                                            if (D_z.Equals(0) == false)
                                            {
                                                schritt_rand_oben = "sx = " + D_x.ToString("0.#") + " / sy = " + D_z.ToString("0.#");
                                            }
                                            else
                                            {
                                                schritt_rand_oben = "sx = " + D_x.ToString("0.#");
                                            }
                                            // Keeps the label of the pair that set the current top
                                            // requirement, so the final message names that pair.
                                            cx_oben = result;
                                        }
                                        mvm.StatusRandabstand = 2;
                                    }
                                }
                                // Mirror of the top case, measured upward from the bottommost
                                // dowel (largest Z).
                                if (ivm.RandUntenChecked == true)
                                {

                                    if (getFlaeche_Aspef(achsabstand_x, Math.Min(mvm.DuebelListe[i].RandUnten, mvm.DuebelListe[j].RandUnten)) < flaeche_ASpef_erforderlich && D_x.Equals(0) == false)////Randabstände
                                    {
                                        // Distance in Z from the lower dowel of this pair down to
                                        // the bottommost dowel.
                                        double rand_min_tatsaechlich = u_Duebel_z.MyPosition.Z - Math.Max(mvm.DuebelListe[i].MyPosition.Z, mvm.DuebelListe[j].MyPosition.Z);
                                        if (rand_unten < randabstand_achsabstand_x - rand_min_tatsaechlich)
                                        {
                                            rand_unten = randabstand_achsabstand_x - rand_min_tatsaechlich;
                                            meldung_rand_unten = "cy- ≥ " + roundUp(rand_unten, 5.0);
                                            if (D_z.Equals(0) == false)
                                            {
                                                schritt_rand_unten = "sx = " + D_x.ToString("0.#") + " / sy = " + D_z.ToString("0.#");
                                            }
                                            else
                                            {
                                                schritt_rand_unten = "sx = " + D_x.ToString("0.#");
                                            }
                                            cx_unten = result;
                                        }
                                        mvm.StatusRandabstand = 2;
                                    }
                                }
                                // Left edge: uses the Z-equivalent spacing and skips pairs with
                                // D_z = 0, since those lie side by side horizontally and do not
                                // run along the left edge.
                                if (ivm.RandLinksChecked == true)
                                {

                                    if (getFlaeche_Aspef(achsabstand_z, Math.Min(mvm.DuebelListe[i].RandLinks, mvm.DuebelListe[j].RandLinks)) < flaeche_ASpef_erforderlich && D_z.Equals(0) == false)////Randabstände
                                    {
                                        // Distance in X from the leftmost dowel to this pair's
                                        // left dowel, subtracted from the pair's requirement as
                                        // for the top edge.
                                        double rand_min_tatsaechlich = Math.Min(mvm.DuebelListe[i].MyPosition.X, mvm.DuebelListe[j].MyPosition.X) - l_Duebel_x.MyPosition.X;
                                        if (rand_links < randabstand_achsabstand_z - rand_min_tatsaechlich)
                                        {
                                            rand_links = randabstand_achsabstand_z - rand_min_tatsaechlich;
                                            meldung_rand_links = "cx- ≥ " + roundUp(rand_links, 5.0);
                                            if (D_x.Equals(0) == false)
                                            {
                                                schritt_rand_links = "sy = " + D_z.ToString("0.#") + " / sx = " + D_x.ToString("0.#");
                                            }
                                            else
                                            {
                                                schritt_rand_links = "sy = " + D_z.ToString("0.#");
                                            }
                                            cy_links = result;
                                        }
                                        mvm.StatusRandabstand = 2;
                                    }
                                }
                                // Right edge mirrors the left, measured from the rightmost dowel
                                // (largest X).
                                if (ivm.RandRechtsChecked == true)
                                {

                                    if (getFlaeche_Aspef(achsabstand_z, Math.Min(mvm.DuebelListe[i].RandRechts, mvm.DuebelListe[j].RandRechts)) < flaeche_ASpef_erforderlich && D_z.Equals(0) == false)////Randabstände
                                    {
                                        // Distance in X from this pair's right dowel to the
                                        // rightmost dowel.
                                        double rand_min_tatsaechlich = r_Duebel_x.MyPosition.X - Math.Max(mvm.DuebelListe[i].MyPosition.X, mvm.DuebelListe[j].MyPosition.X);
                                        if (rand_rechts < randabstand_achsabstand_z - rand_min_tatsaechlich)
                                        {
                                            rand_rechts = randabstand_achsabstand_z - rand_min_tatsaechlich;
                                            meldung_rand_rechts = "cx+ ≥ " + roundUp(rand_rechts, 5.0);
                                            if (D_x.Equals(0) == false)
                                            {
                                                schritt_rand_rechts = "sy = " + D_z.ToString("0.#") + " / sx = " + D_x.ToString("0.#");
                                            }
                                            else
                                            {
                                                schritt_rand_rechts = "sy = " + D_z.ToString("0.#");
                                            }
                                            cy_rechts = result;
                                        }
                                        mvm.StatusRandabstand = 2;
                                    }
                                }


                            }

                        }
                    }




                }

            }
            // Raises one message per side at most, after all pairs, so only the largest
            // requirement per side and the pair that caused it are reported.
            if (meldung_rand_oben != "")
            {
                setMeldungen(cx_oben, "Achs_Rand", "oben", meldung_rand_oben, schritt_rand_oben);
            }
            if (meldung_rand_unten != "")
            {
                setMeldungen(cx_unten, "Achs_Rand", "unten", meldung_rand_unten, schritt_rand_unten);

            }
            if (meldung_rand_rechts != "")
            {

                setMeldungen(cy_rechts, "Achs_Rand", "rechts", meldung_rand_rechts, schritt_rand_rechts);
            }
            if (meldung_rand_links != "")
            {

                setMeldungen(cy_links, "Achs_Rand", "links", meldung_rand_links, schritt_rand_links);
            }

            // Stays true regardless of the pairs examined.
            return erfuellt;
        }

        /// <summary>
        /// Rand-Abstand bei Betonzustand 3 Achse Kleiner sminy aus gewünschtem Achsanstand (z.B x- Achse)
        /// </summary>
        /// <param name="achsabstand"></param>
        /// <returns></returns>
        private static double getRandabstand(double achsabstand)
        {
            // Steps the edge distance c1neu upward from Av_cmin and computes the same projected
            // area as getFlaeche_Aspef for each candidate, stopping at the first c1neu whose area
            // reaches the requirement. The loop runs at least once, so the result is never below
            // the rounded Av_cmin.
            double c1neu = 0.0;
            double cmin = MainWindow.mainViewModel.SelectedAnchor.Av_cmin;
            double flaeche_ASpef_erforderlich = MainWindow.mainViewModel.SelectedAnchor.Av_Apr_req_g;

            if (ivm.SelectedBetonZustand.Id == 1)
            {
                flaeche_ASpef_erforderlich = MainWindow.mainViewModel.SelectedAnchor.Av_Apr_req_u;
            }
            double flaeche_ASpef = 0.0;
            int i = 0;
            // Step size in the search: 1 for a real spacing, 5 when achsabstand is 0, i.e. the
            // single-dowel case used by checkAchs_fuerRand_BZ3 and by pairs far apart.
            int schritte_ergebnisse = 1;
            if (achsabstand.Equals(0))
            {
                schritte_ergebnisse = 5;
            }

            do
            {
                // Candidate i is Av_cmin + step·i passed through roundUp with the step, e.g.
                // Av_cmin = 42, step 5 gives roundUp(42, 5), then roundUp(47, 5), and so on.
                c1neu = roundUp((cmin + (schritte_ergebnisse) * i), schritte_ergebnisse);
                // Member thick enough for the full height below the dowel: the height is 1.5·c +
                // hef, or 3·c when hef ≥ 1.5·c.
                if (ivm.DickehText > (MainWindow.mainViewModel.SelectedAnchor.SelectedHef + 1.5 * c1neu))
                {
                    // Width is 6·c for a single dowel (spacing 0) or when the spacing exceeds 3·c,
                    // otherwise 3·c plus the spacing.
                    if (achsabstand.Equals(0) || achsabstand > 3 * c1neu)
                    {
                        if (MainWindow.mainViewModel.SelectedAnchor.SelectedHef < (1.5 * c1neu))
                        {
                            flaeche_ASpef = 6 * c1neu * (1.5 * c1neu + MainWindow.mainViewModel.SelectedAnchor.SelectedHef);
                        }
                        else
                        {
                            flaeche_ASpef = 6 * c1neu * (3 * c1neu);
                        }
                    }
                    else
                    {
                        if (MainWindow.mainViewModel.SelectedAnchor.SelectedHef < (1.5 * c1neu))
                        {
                            flaeche_ASpef = (3 * c1neu + achsabstand) * (1.5 * c1neu + MainWindow.mainViewModel.SelectedAnchor.SelectedHef);
                        }
                        else
                        {
                            flaeche_ASpef = (3 * c1neu + achsabstand) * (3 * c1neu);
                        }
                    }
                }
                else
                {
                    // Thin member: height is limited to the thickness DickehText, reduced by hef −
                    // 1.5·c when hef ≥ 1.5·c.
                    if (achsabstand.Equals(0) || achsabstand > 3 * c1neu)
                    {
                        if (MainWindow.mainViewModel.SelectedAnchor.SelectedHef < (1.5 * c1neu))
                        {
                            flaeche_ASpef = 6 * c1neu * ivm.DickehText;
                        }
                        else
                        {
                            flaeche_ASpef = 6 * c1neu * (ivm.DickehText - MainWindow.mainViewModel.SelectedAnchor.SelectedHef + 1.5 * c1neu);
                        }
                    }
                    else
                    {
                        if (MainWindow.mainViewModel.SelectedAnchor.SelectedHef < (1.5 * c1neu))
                        {
                            flaeche_ASpef = (3 * c1neu + achsabstand) * ivm.DickehText;
                        }
                        else
                        {
                            flaeche_ASpef = (3 * c1neu + achsabstand) * (ivm.DickehText - MainWindow.mainViewModel.SelectedAnchor.SelectedHef + 1.5 * c1neu);
                        }
                    }
                }
                // Continues while the area is short. The area grows with c1neu in every branch, so
                // a larger candidate gets closer to the requirement.
                i++;
            } while (flaeche_ASpef_erforderlich > flaeche_ASpef);

            return c1neu;
        }

        /// <summary>
        /// Achs-Abstand Berechnung Betonzustand 2 Rand kleiner cmin in x-y Richtung
        /// </summary>
        /// <param name="randabstand"></param>
        /// <returns></returns>
        private static double getAchsabstand(double randabstand)
        {
            // Holds the edge distance fixed and raises the spacing newS from Av_smin in steps of
            // 1, using the same area formula. It returns the first spacing that reaches the
            // required area, or the spacing at which the area stops changing.
            double newS = 0.0;
            double sMin = MainWindow.mainViewModel.SelectedAnchor.Av_smin;
            double flaeche_ASpef_erforderlich = MainWindow.mainViewModel.SelectedAnchor.Av_Apr_req_g;
            if (ivm.SelectedBetonZustand.Id == 1)
            {
                flaeche_ASpef_erforderlich = MainWindow.mainViewModel.SelectedAnchor.Av_Apr_req_u;
            }
            double flaeche_ASpef = 0.0;
            double flaeche_ASpef_alt = 0.0;
            int i = 0;

            do
            {
                // Keeps the previous area so the loop can stop once the area no longer grows. That
                // happens as soon as newS exceeds 3·randabstand and the width is capped at
                // 6·randabstand. An area of 0 on the first pass also ends the loop.
                flaeche_ASpef_alt = flaeche_ASpef;
                // Candidates are Av_smin, Av_smin + 1, … each passed through roundUp with step
                // 1.0.
                newS = roundUp((sMin + (i)), 1.0);
                // Same four-way split as getFlaeche_Aspef, with randabstand fixed and newS as the
                // spacing.
                if (ivm.DickehText > (MainWindow.mainViewModel.SelectedAnchor.SelectedHef + 1.5 * randabstand))
                {
                    if (newS > 3 * randabstand)
                    {
                        if (MainWindow.mainViewModel.SelectedAnchor.SelectedHef < (1.5 * randabstand))
                        {
                            flaeche_ASpef = 6 * randabstand * (1.5 * randabstand + MainWindow.mainViewModel.SelectedAnchor.SelectedHef);
                        }
                        else
                        {
                            flaeche_ASpef = 6 * randabstand * (3 * randabstand);
                        }
                    }
                    else
                    {
                        if (MainWindow.mainViewModel.SelectedAnchor.SelectedHef < (1.5 * randabstand))
                        {
                            flaeche_ASpef = (3 * randabstand + newS) * (1.5 * randabstand + MainWindow.mainViewModel.SelectedAnchor.SelectedHef);
                        }
                        else
                        {
                            flaeche_ASpef = (3 * randabstand + newS) * (3 * randabstand);
                        }
                    }
                }
                else
                {
                    if (newS > 3 * randabstand)
                    {
                        if (MainWindow.mainViewModel.SelectedAnchor.SelectedHef < (1.5 * randabstand))
                        {
                            flaeche_ASpef = 6 * randabstand * ivm.DickehText;
                        }
                        else
                        {
                            flaeche_ASpef = 6 * randabstand * (ivm.DickehText - MainWindow.mainViewModel.SelectedAnchor.SelectedHef + 1.5 * randabstand);
                        }
                    }
                    else
                    {
                        if (MainWindow.mainViewModel.SelectedAnchor.SelectedHef < (1.5 * randabstand))
                        {
                            flaeche_ASpef = (3 * randabstand + newS) * ivm.DickehText;
                        }
                        else
                        {
                            flaeche_ASpef = (3 * randabstand + newS) * (ivm.DickehText - MainWindow.mainViewModel.SelectedAnchor.SelectedHef + 1.5 * randabstand);
                        }
                    }
                }
                // Example: c = 100 with a large requirement. Spacing 300 gives width 600, and
                // spacing 301 also gives 600 because 301 > 3·c, so the area is unchanged and 301
                // is returned even though the area is still short.
                i++;
            } while (flaeche_ASpef_erforderlich > flaeche_ASpef && flaeche_ASpef_alt != flaeche_ASpef);

            return newS;
        }

        /// <summary>
        /// Teilwirksamene Fläche Ase,p Ermittlung aus Rand- und Achsabstand Einzeldübel angelehnt an ^ 09.2021
        /// </summary>
        /// <param name="achsabstand"></param>
        /// <param name="randabstand"></param>
        /// <returns></returns>
        private static double getFlaeche_Aspef(double achsabstand, double randabstand)
        {
            // Projected area for one edge distance and one spacing. A spacing of 0 or above
            // 3·randabstand uses the full width 6·randabstand, otherwise 3·randabstand plus the
            // spacing. Example: c = 100, hef = 120, thickness 400, spacing 200: 400 > 270, width
            // 300 + 200 = 500, height 150 + 120 = 270, area 135000.
            double flaeche_ASpef = 0.0;

            // Thickness test: the member is deep enough when DickehText exceeds hef +
            // 1.5·randabstand; otherwise the height is tied to the thickness.
            if (ivm.DickehText > (MainWindow.mainViewModel.SelectedAnchor.SelectedHef + 1.5 * randabstand))
            {
                // achsabstand = 0 is how callers pass "no neighbouring dowel", and it gives the
                // same width as a spacing wider than 3·randabstand.
                if (achsabstand.Equals(0) || achsabstand > 3 * randabstand)
                {
                    // The height below the dowel is 1.5·randabstand + hef while hef is below
                    // 1.5·randabstand, and 3·randabstand otherwise.
                    if (MainWindow.mainViewModel.SelectedAnchor.SelectedHef < (1.5 * randabstand))
                    {
                        flaeche_ASpef = 6 * randabstand * (1.5 * randabstand + MainWindow.mainViewModel.SelectedAnchor.SelectedHef);
                    }
                    else
                    {
                        flaeche_ASpef = 6 * randabstand * (3 * randabstand);
                    }
                }
                else
                {
                    if (MainWindow.mainViewModel.SelectedAnchor.SelectedHef < (1.5 * randabstand))
                    {
                        flaeche_ASpef = (3 * randabstand + achsabstand) * (1.5 * randabstand + MainWindow.mainViewModel.SelectedAnchor.SelectedHef);
                    }
                    else
                    {
                        flaeche_ASpef = (3 * randabstand + achsabstand) * (3 * randabstand);
                    }
                }
            }
            else
            {
                // Thin member, same width rule as above.
                if (achsabstand.Equals(0) || achsabstand > 3 * randabstand)
                {
                    // With hef < 1.5·randabstand the full thickness is the height; otherwise the
                    // height is the thickness minus hef plus 1.5·randabstand.
                    if (MainWindow.mainViewModel.SelectedAnchor.SelectedHef < (1.5 * randabstand))
                    {
                        flaeche_ASpef = 6 * randabstand * ivm.DickehText;
                    }
                    else
                    {
                        flaeche_ASpef = 6 * randabstand * (ivm.DickehText - MainWindow.mainViewModel.SelectedAnchor.SelectedHef + 1.5 * randabstand);
                    }
                }
                else
                {
                    if (MainWindow.mainViewModel.SelectedAnchor.SelectedHef < (1.5 * randabstand))
                    {
                        flaeche_ASpef = (3 * randabstand + achsabstand) * ivm.DickehText;
                    }
                    else
                    {
                        flaeche_ASpef = (3 * randabstand + achsabstand) * (ivm.DickehText - MainWindow.mainViewModel.SelectedAnchor.SelectedHef + 1.5 * randabstand);
                    }
                }
            }
            // An infinite randabstand (an unchecked side from checkAchs_fuerRand_BZ3) yields an
            // infinite or undefined area rather than a finite one.
            return flaeche_ASpef;
        }

        /// <summary>
        /// Achs Überprüfung für Spezialfall (Achs < randmin OR Rand<randxx)
        /// </summary>
        /// <returns>True: Bestanden, False: Nicht bestanden</returns>
        private static bool checkAchs_fuerRand_BZ3()
        {
            // Nothing below sets this to false; shortfalls go to StatusAchsabstand, setMeldungen
            // and ListeRotMarkierteTextfelder.
            bool erfuellt = true;
            for (int i = 0; i < mvm.DuebelListe.Count(); i++)
            {
                for (int j = i + 1; j < mvm.DuebelListe.Count(); j++)
                {
                    // Same pair walk and neighbour filter as checkRand_fuerAchs_BZ3, but here the
                    // edge distances are given and the spacing is checked.
                    if (!(mvm.DuebelListe[i].Achsabstaende[j] < MainWindow.mainViewModel.SelectedAnchor.Av_smin))
                    {
                        int index_min = Math.Min(i, j);
                        int index_max = Math.Max(i, j);
                        string result = mvm.DuebelListe[index_min].DuebelNummer.ToString() + ", " + mvm.DuebelListe[index_max].DuebelNummer.ToString();

                        // Grid positions are used both for the neighbour test and for naming the
                        // spacing text fields to mark at the end.
                        var AnkerGruppenPositionX = ivm.SelectedAnkerGruppe.Loecher[i].AchsX;
                        var AnkerGruppenPositionX_oben_links = ivm.SelectedAnkerGruppe.Loecher[j].AchsX;

                        var AnkerGruppenPositionY = ivm.SelectedAnkerGruppe.Loecher[i].AchsY;
                        var AnkerGruppenPositionY_oben_links = ivm.SelectedAnkerGruppe.Loecher[j].AchsY;

                        // For standard groups, only direct horizontal or vertical neighbours pass
                        // these two tests; for other groups every pair is examined.
                        if (AnkerGruppenPositionX - AnkerGruppenPositionX_oben_links == 0 || AnkerGruppenPositionY - AnkerGruppenPositionY_oben_links == 0 || MainWindow.mainViewModel.StdAnkergruppe == false)
                        {
                            if ((Math.Abs(AnkerGruppenPositionX - AnkerGruppenPositionX_oben_links) <= 1 && Math.Abs(AnkerGruppenPositionY - AnkerGruppenPositionY_oben_links) <= 1) || MainWindow.mainViewModel.StdAnkergruppe == false)
                            {
                                double D_z = Math.Abs(mvm.DuebelListe[i].MyPosition.Z - mvm.DuebelListe[j].MyPosition.Z);
                                double D_x = Math.Abs(mvm.DuebelListe[i].MyPosition.X - mvm.DuebelListe[j].MyPosition.X);

                                // The smaller edge distance of the two dowels on each checked
                                // side. Unchecked sides become +∞, so Math.Min below ignores them.
                                double Rand_z = ivm.RandObenChecked ? Math.Min(mvm.DuebelListe[i].RandOben, mvm.DuebelListe[j].RandOben) : Double.PositiveInfinity;
                                double Rand_z2 = ivm.RandUntenChecked ? Math.Min(mvm.DuebelListe[i].RandUnten, mvm.DuebelListe[j].RandUnten) : Double.PositiveInfinity;
                                double Rand_x = ivm.RandLinksChecked ? Math.Min(mvm.DuebelListe[i].RandLinks, mvm.DuebelListe[j].RandLinks) : Double.PositiveInfinity;
                                double Rand_x2 = ivm.RandRechtsChecked ? Math.Min(mvm.DuebelListe[i].RandRechts, mvm.DuebelListe[j].RandRechts) : Double.PositiveInfinity;
                                string Rand_Meldung = "";

                                // Message names the nearer of top and bottom. On a tie, or when
                                // both are unchecked, the bottom value is shown.
                                if (Rand_z < Rand_z2)
                                {
                                    Rand_Meldung = "cy+ = " + Rand_z.ToString("0.#");
                                }
                                else
                                {
                                    Rand_Meldung = "cy- = " + Rand_z2.ToString("0.#");
                                }
                                string achsabstand_rand_Meldung = "";


                                // Message names the nearer of left and right; on a tie the right
                                // value is shown.
                                if (Rand_x < Rand_x2)
                                {
                                    achsabstand_rand_Meldung = "cx- = " + Rand_x.ToString("0.#");
                                }
                                else
                                {
                                    achsabstand_rand_Meldung = "cx+ = " + Rand_x2.ToString("0.#");
                                }


                                // Governing edge distances: Rand_min for top or bottom, which
                                // limits the spacing along X, and Rand_min2 for left or right,
                                // which limits it along Z.
                                double Rand_min = Math.Min(Rand_z, Rand_z2);
                                double Rand_min2 = Math.Min(Rand_x, Rand_x2);

                                // Edge distance at which a single dowel (spacing 0) reaches the
                                // required area. Pairs whose governing edge is below this are not
                                // checked for spacing.
                                double rand_min = getRandabstand(0);
                                double cmin_x = MainWindow.mainViewModel.SelectedAnchor.Av_smin;
                                double cmin_y = MainWindow.mainViewModel.SelectedAnchor.Av_smin;
                                // Same ellipse mapping as in checkRand_fuerAchs_BZ3. Here the
                                // fallbacks use the real offset (D_x or D_z) instead of 0 when the
                                // other offset reaches Av_smin.
                                double sminx = Math.Sqrt(Math.Pow(D_x, 2) / (1 - Math.Pow(D_z, 2) / Math.Pow(cmin_x, 2)));
                                double sminy = Math.Sqrt(Math.Pow(D_z, 2) / (1 - Math.Pow(D_x, 2) / Math.Pow(cmin_y, 2)));
                                if (D_z >= cmin_x)
                                {
                                    sminx = D_x;
                                }
                                if (D_x >= cmin_y)
                                {
                                    sminy = D_z;
                                }

                                // The area at the equivalent spacing and the governing edge. If it
                                // is short, the spacing is replaced below by the one
                                // getAchsabstand finds for that edge.
                                double flaeche_ASpef_x = getFlaeche_Aspef(sminx, Rand_min);
                                double flaeche_ASpef_y = getFlaeche_Aspef(sminy, Rand_min2);
                                // Required area selected by concrete state, as in the other
                                // methods.
                                double flaeche_ASpef_erforderlich = MainWindow.mainViewModel.SelectedAnchor.Av_Apr_req_g;
                                if (ivm.SelectedBetonZustand.Id == 1)
                                {
                                    flaeche_ASpef_erforderlich = MainWindow.mainViewModel.SelectedAnchor.Av_Apr_req_u;
                                }
                                // If the area is already met, sminx stays the equivalent spacing
                                // of the actual pair.
                                if (flaeche_ASpef_x < flaeche_ASpef_erforderlich)
                                {
                                    sminx = getAchsabstand(Rand_min); // hier scaling wenn nicht ok
                                }

                                if (flaeche_ASpef_y < flaeche_ASpef_erforderlich)
                                {
                                    sminy = getAchsabstand(Rand_min2);
                                }

                                // Spacing along X is checked only when a top or bottom edge is
                                // active and that edge is at least rand_min.
                                if (ivm.RandUntenChecked || ivm.RandObenChecked)
                                {
                                    if (Rand_min >= rand_min)
                                    {
                                        double sminx_Neu = 0.0;
                                        // Converts the required equivalent spacing back to a
                                        // required real X offset for the pair's D_z. When D_z
                                        // exceeds Av_smin, sminx_Neu stays 0 and no shortfall is
                                        // possible.
                                        if (D_z <= MainWindow.mainViewModel.SelectedAnchor.Av_smin)
                                        {
                                            // Example with Av_smin = 100, D_x = 60, D_z = 80: an
                                            // area-driven sminx of 120 gives √(0.36·14400) = 72 >
                                            // 60, so the message "sx ≥ roundUp(72, 5) / sy = 80"
                                            // is raised. If sminx stayed at its equivalent 100,
                                            // the result would be exactly 60 and nothing would be
                                            // reported.
                                            sminx_Neu = System.Math.Round((Math.Sqrt((1 - Math.Pow(D_z, 2) / Math.Pow(cmin_y, 2)) * Math.Pow(sminx, 2))), 4);

                                        }
                                        // Unlike checkRand_fuerAchs_BZ3, each failing pair is
                                        // reported on its own, immediately.
                                        if (D_x < sminx_Neu)
                                        {
                                            mvm.StatusAchsabstand = 2;
                                            string Achsabstand_Meldung = "sx ≥ " + roundUp(sminx_Neu, 5.0);
                                            if (D_z.Equals(0) == false)
                                            {
                                                Achsabstand_Meldung = "sx ≥ " + roundUp(sminx_Neu, 5.0) + " / sy = " + D_z.ToString("0.#");
                                            }


                                            // The side named in the message is the nearer of top
                                            // and bottom, matching Rand_Meldung.
                                            if (Rand_z < Rand_z2)
                                            {
                                                setMeldungen(result, "Rand_Achs", "oben", Rand_Meldung, Achsabstand_Meldung);
                                            }
                                            else
                                            {
                                                setMeldungen(result, "Rand_Achs", "unten", Rand_Meldung, Achsabstand_Meldung);
                                            }

                                            // Marks the X-spacing fields between the two holes'
                                            // grid columns. Field numbers are one-based, so
                                            // columns 2 and 3 mark "Text_achs_sx3". Identical
                                            // columns mark nothing.
                                            for (int k = Math.Min(AnkerGruppenPositionX, AnkerGruppenPositionX_oben_links); k < Math.Max(AnkerGruppenPositionX, AnkerGruppenPositionX_oben_links); k++)
                                            {
                                                MainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("Text_achs_sx" + (k + 1).ToString());
                                            }

                                        }
                                    }
                                }
                                // Mirror check for spacing along Z, governed by the nearer left or
                                // right edge.
                                if (ivm.RandRechtsChecked || ivm.RandLinksChecked)
                                {
                                    if (Rand_min2 >= rand_min)
                                    {
                                        double sminy_Neu = 0.0;
                                        if (D_x <= MainWindow.mainViewModel.SelectedAnchor.Av_smin)
                                        {
                                            // Back-conversion for Z; it stays 0 when D_x exceeds
                                            // Av_smin.
                                            sminy_Neu = System.Math.Round((Math.Sqrt((1 - Math.Pow(D_x, 2) / Math.Pow(cmin_x, 2)) * Math.Pow(sminy, 2))), 4);

                                        }
                                        // A vertical offset below the required value sets
                                        // StatusAchsabstand and reports the nearer of left and
                                        // right.
                                        if (D_z < sminy_Neu)
                                        {
                                            string Achsabstand_Meldung = "sy ≥ " + roundUp(sminy_Neu, 5.0);
                                            if (D_x.Equals(0) == false)
                                            {
                                                Achsabstand_Meldung = "sy ≥ " + roundUp(sminy_Neu, 5.0) + " / sx = " + D_x.ToString("0.#");
                                            }

                                            mvm.StatusAchsabstand = 2;

                                            if (Rand_x < Rand_x2)
                                            {
                                                setMeldungen(result, "Rand_Achs", "links", achsabstand_rand_Meldung, Achsabstand_Meldung);
                                            }
                                            else
                                            {
                                                setMeldungen(result, "Rand_Achs", "rechts", achsabstand_rand_Meldung, Achsabstand_Meldung);
                                            }

                                            // Marks the Y-spacing fields between the two holes'
                                            // grid rows, with one-based field numbers as for sx.
                                            for (int l = Math.Min(AnkerGruppenPositionY, AnkerGruppenPositionY_oben_links); l < Math.Max(AnkerGruppenPositionY, AnkerGruppenPositionY_oben_links); l++)
                                            {
                                                MainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("Text_achs_sy" + (l + 1).ToString());
                                            }
                                        }


                                    }
                                }
                            }
                        }

                    }
                }
            }

            // Stays true regardless of the pairs examined.
            return erfuellt;
        }

    }
}
