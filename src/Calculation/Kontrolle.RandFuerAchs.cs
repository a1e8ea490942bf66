/*
 * Checks, for every pair of dowels whose stored axis spacing is at least the selected anchor's
 * minimum spacing, whether the edge distances at the enabled edges are large enough for that
 * spacing. Each edge that falls short produces a message through setMeldungen. Dowel positions and
 * edge distances come from MainWindow.mainViewModel and mvm, anchor values from SelectedAnchor,
 * and thickness and edge switches from ivm. The required edge distance comes from
 * interpolierterAchsabstand, interpolierterRandabstand and goalSeek, and is raised in steps of 1
 * until the pair's spacing passes. Any shortfall also sets mvm.StatusRandabstand to 2.
 */
using AnchorDesign.View;
using System;
using System.Linq;

namespace AnchorDesign.Calculation
{
    public abstract partial class Kontrolle
    {

        /// <summary>
        /// Findings reach the caller only through setMeldungen and mvm.StatusRandabstand. The four
        /// edge checks per pair are independent: top and bottom test along Z, while left and right
        /// use the same steps with sx and sy swapped.
        /// </summary>
        private static bool checkRand_fuerAchs()
        {
            // No step below assigns this local again, so the method returns true on every path
            // that completes.
            bool fehler = true;
            // Each query sorts the dowel list again. First and Last throw
            // InvalidOperationException on an empty list, so at least one dowel must exist before
            // this method runs. orderby is a stable sort, so ties on X keep list order. This value
            // is the left edge distance of the dowel with the smallest X.
            double fehlerMinX = (from t in MainWindow.mainViewModel.DuebelListe orderby t.MyPosition.X select t).First().RandLinks;
            // This is the right edge distance of the dowel with the largest X, which is the last
            // element after the ascending sort.
            double fehlerMaxX = (from t in MainWindow.mainViewModel.DuebelListe orderby t.MyPosition.X select t).Last().RandRechts;

            // The smallest Z is paired with RandOben, so along Z the top edge lies at the low end.
            // fehlerMinY is therefore the top edge distance of the topmost dowel.
            double fehlerMinY = (from t in MainWindow.mainViewModel.DuebelListe orderby t.MyPosition.Z select t).First().RandOben;
            // This is the bottom edge distance of the dowel with the largest Z.
            double fehlerMaxY = (from t in MainWindow.mainViewModel.DuebelListe orderby t.MyPosition.Z select t).Last().RandUnten;

            // These outermost dowels serve as reference points: each pair's requirement is shifted
            // by the pair's offset from them before it is compared with fehlerMinX, fehlerMaxX,
            // fehlerMinY or fehlerMaxY.
            AnchorDesign.View.Duebel rLinks = (from t in MainWindow.mainViewModel.DuebelListe orderby t.MyPosition.X select t).First();
            AnchorDesign.View.Duebel rRechts = (from t in MainWindow.mainViewModel.DuebelListe orderby t.MyPosition.X select t).Last();

            AnchorDesign.View.Duebel rOben = (from t in MainWindow.mainViewModel.DuebelListe orderby t.MyPosition.Z select t).First();
            AnchorDesign.View.Duebel rUnten = (from t in MainWindow.mainViewModel.DuebelListe orderby t.MyPosition.Z select t).Last();

            // Per-edge message buffers. Within one pair each edge takes at most one branch, so
            // each buffer is written at most once before it is emitted and cleared.
            String strRandInput_Oben = "";
            String strA_Oben = "";
            String strRandInput_Unten = "";
            String strA_Unten = "";
            String strRandInput_Rechts = "";
            String strA_Rechts = "";
            String strRandInput_Links = "";
            String strA_Links = "";

            // nameDuebelNummerRand holds the pair label for the top edge. The other three hold the
            // labels for bottom, right and left.
            String nameDuebelNummerRand = "";
            String nameDuebelNummerUnten = "";
            String nameDuebelNummerRechts = "";
            String nameDuebelNummerLinks = "";
            // Together with the inner loop starting at loop + 1, each unordered pair is visited
            // exactly once. A single dowel yields no pairs and no messages.
            for (int loop = 0; loop < mvm.DuebelListe.Count(); loop++)
            {
                for (int innerloop = (loop + 1); innerloop < mvm.DuebelListe.Count(); innerloop++)
                {
                    // The spacing read here is the one the loop dowel stores at the other dowel's
                    // list index. Only pairs at or above Av_smin go on to the edge checks; closer
                    // pairs are skipped.
                    if (!(mvm.DuebelListe[loop].Achsabstaende[(int)innerloop] < MainWindow.mainViewModel.SelectedAnchor.Av_smin))
                    {
                        // innerloop is always greater than loop, so i is loop and j is innerloop.
                        // The label lists the earlier dowel first, for example "3, 7".
                        int i = Math.Min(loop, innerloop);
                        int j = Math.Max(loop, innerloop);
                        var nametemp = mvm.DuebelListe[i].DuebelNummer.ToString() + ", " + mvm.DuebelListe[j].DuebelNummer.ToString();
                        // sy is the offset along Z and sx the offset along X, both non-negative.
                        // Which of them is exactly zero, compared with Equals, picks the branch
                        // below: both nonzero is a diagonal pair, and one zero is an aligned pair.
                        double sy = Math.Abs(mvm.DuebelListe[loop].MyPosition.Z - mvm.DuebelListe[innerloop].MyPosition.Z);
                        double sx = Math.Abs(mvm.DuebelListe[loop].MyPosition.X - mvm.DuebelListe[innerloop].MyPosition.X);
                        // Every branch reassigns these before reading them. A value raised during
                        // the top check therefore never leaks into the bottom check of the same
                        // pair.
                        double cRandNeu = MainWindow.mainViewModel.SelectedAnchor.Av_cmin;
                        double cRandXNeu = MainWindow.mainViewModel.SelectedAnchor.Av_cmin;
                        if (ivm.RandObenChecked)
                        {
                            // The tighter of the two top distances governs the pair.
                            double min_entfernung_zu_rand = Math.Min(mvm.DuebelListe[loop].RandOben, mvm.DuebelListe[innerloop].RandOben);
                            // This is how far the pair's upper dowel lies below the topmost dowel.
                            // For example, with rOben at Z 0 and the pair at Z 80 and 120, the
                            // offset is 80.
                            double min_entfernung_cy = Math.Min(mvm.DuebelListe[loop].MyPosition.Z, mvm.DuebelListe[innerloop].MyPosition.Z) - rOben.MyPosition.Z;
                            if (!sy.Equals(0) && !sx.Equals(0))
                            {
                                // Max lifts the edge distance to at least Av_cmin before looking
                                // up the matching spacing aNeu.
                                double aNeu = interpolierterAchsabstand(Math.Max(MainWindow.mainViewModel.SelectedAnchor.Av_cmin, min_entfernung_zu_rand));
                                // A horizontal offset of aNeu or more needs no further top-edge
                                // check for this pair.
                                if (sx < aNeu)
                                {
                                    // This is the target handed to goalSeek: min(thickness, hef +
                                    // 1.5c) × (3c + aNeu). For example, with thickness 200, hef
                                    // 100, c 60 and aNeu 150, it is min(200, 190) × 330 = 62700.
                                    double hefBeiTesta = Math.Min(ivm.DickehText, (mvm.SelectedAnchor.Av_hef + (1.5 * min_entfernung_zu_rand))) * (3 * min_entfernung_zu_rand + aNeu);
                                    double uTesta = sy;
                                    cRandNeu = min_entfernung_zu_rand;

                                    // goalSeek starts from sy with tolerance 0.0001. Its result is
                                    // used as the Z semi-axis of the ellipse in the next step.
                                    uTesta = goalSeek(uTesta, ivm.DickehText, mvm.SelectedAnchor.Av_hef, cRandNeu, hefBeiTesta, 0.0001);

                                    // a = aNeu · √(1 − (sy/uTesta)²), rounded to 4 places, is the
                                    // horizontal spacing needed at this vertical offset. For
                                    // example, aNeu 150, sy 60 and uTesta 100 give √0.64 · 150 =
                                    // 120, so sx 90 enters the loop.
                                    double a = Math.Round((Math.Sqrt((1 - (Math.Pow(sy, 2) / Math.Pow(uTesta, 2))) * Math.Pow(aNeu, 2))), 4);
                                    // Each pass raises c by 1 and recomputes aNeu, the target,
                                    // uTesta and a from the new c. The pass count grows with the
                                    // shortfall, and every pass calls goalSeek again.
                                    while (sx < a)
                                    {
                                        cRandNeu += 1;
                                        // uTesta is reset so every goalSeek call starts from the
                                        // same point, sy.
                                        uTesta = sy;
                                        aNeu = interpolierterAchsabstand(cRandNeu);
                                        hefBeiTesta = Math.Min(ivm.DickehText, (mvm.SelectedAnchor.Av_hef + (1.5 * cRandNeu))) * (3 * cRandNeu + aNeu);
                                        uTesta = goalSeek(uTesta, ivm.DickehText, mvm.SelectedAnchor.Av_hef, cRandNeu, hefBeiTesta, 0.0001);
                                        a = Math.Round((Math.Sqrt((1 - (Math.Pow(sy, 2) / Math.Pow(uTesta, 2))) * Math.Pow(aNeu, 2))), 4);
                                    }
                                    // cRandNeu started at min_entfernung_zu_rand, so this holds
                                    // only if the loop raised it at least once.
                                    if (min_entfernung_zu_rand < cRandNeu)
                                    {
                                        // The pair's requirement is translated to the topmost
                                        // dowel by subtracting its offset. For example, with
                                        // cRandNeu 95 and offset 80, the top row needs 15. If
                                        // fehlerMinY is 40, no message is written, but the status
                                        // below is still set.
                                        if ((fehlerMinY < (cRandNeu - min_entfernung_cy)))
                                        {
                                            strRandInput_Oben = "cy+ ≥ " + roundUp((cRandNeu - min_entfernung_cy), 1);
                                            strA_Oben = "sx = " + sx.ToString("0.#") + " / " + "sy = " + sy.ToString("0.#");
                                            nameDuebelNummerRand = nametemp;
                                        }

                                        // The status is set whenever the pair itself is short,
                                        // even when the outermost dowel already covers the
                                        // requirement and no text is stored.
                                        mvm.StatusRandabstand = 2;
                                    }
                                }
                            }
                            else if (sx.Equals(0))
                            {
                                double aNeu = interpolierterAchsabstand(Math.Max(MainWindow.mainViewModel.SelectedAnchor.Av_cmin, min_entfernung_zu_rand));

                                // The target is computed once from the pair's current edge
                                // distance and stays fixed while c is raised below.
                                double hefBeiTesta = Math.Min(ivm.DickehText, (mvm.SelectedAnchor.Av_hef + (1.5 * min_entfernung_zu_rand))) * (3 * min_entfernung_zu_rand + aNeu);
                                cRandNeu = min_entfernung_zu_rand;
                                // hefTesta uses the pair's combined extent sy + c. For example,
                                // with thickness 200, hef 100, c 50, sy 20 and a target of 52500,
                                // it first gives 200 × 210 = 42000. The loop then reaches c = 68,
                                // where 200 × 264 = 52800.
                                double hefTesta = Math.Min(ivm.DickehText, (mvm.SelectedAnchor.Av_hef + (1.5 * (sy + cRandNeu)))) * (3 * (cRandNeu + sy));
                                // The loop stops at the first whole step of c whose hefTesta
                                // reaches the target, so the result overshoots by less than one
                                // step.
                                while (hefTesta < hefBeiTesta)
                                {
                                    cRandNeu += 1;
                                    hefTesta = Math.Min(ivm.DickehText, (mvm.SelectedAnchor.Av_hef + (1.5 * (sy + cRandNeu)))) * (3 * (cRandNeu + sy));
                                }

                                if (min_entfernung_zu_rand < cRandNeu)
                                {
                                    if ((fehlerMinY < (cRandNeu - min_entfernung_cy)))
                                    {
                                        strRandInput_Oben = "cy- ≥ " + roundUp((cRandNeu - min_entfernung_cy), 1);
                                        strA_Oben = "sy = " + sy.ToString("0.#");
                                        nameDuebelNummerRand = nametemp;
                                    }

                                    mvm.StatusRandabstand = 2;
                                }
                            }
                            else
                            {
                                // For a horizontally aligned pair, the required top distance comes
                                // directly from interpolierterRandabstand for the spacing sx, with
                                // no iteration.
                                cRandNeu = interpolierterRandabstand(sx);

                                if (min_entfernung_zu_rand < cRandNeu)
                                {
                                    if ((fehlerMinY < (cRandNeu - min_entfernung_cy)))
                                    {
                                        strRandInput_Oben = "cy+ ≥ " + roundUp((cRandNeu - min_entfernung_cy), 1);
                                        strA_Oben = "sx = " + sx.ToString("0.#");
                                        nameDuebelNummerRand = nametemp;
                                    }

                                    mvm.StatusRandabstand = 2;
                                }
                            }
                        }
                        // The bottom check mirrors the top check, with offsets measured from the
                        // dowel with the largest Z and compared against fehlerMaxY.
                        if (ivm.RandUntenChecked)
                        {
                            double min_entfernung_zu_rand = Math.Min(mvm.DuebelListe[loop].RandUnten, mvm.DuebelListe[innerloop].RandUnten);
                            // This is how far the pair's lower dowel lies above the bottommost
                            // dowel. It is zero when the pair contains that dowel.
                            double min_entfernung_cy = rUnten.MyPosition.Z - Math.Max(mvm.DuebelListe[loop].MyPosition.Z, mvm.DuebelListe[innerloop].MyPosition.Z);
                            if (!sy.Equals(0) && !sx.Equals(0))
                            {
                                double aNeu = interpolierterAchsabstand(Math.Max(MainWindow.mainViewModel.SelectedAnchor.Av_cmin, min_entfernung_zu_rand));
                                // As in the top check, only a horizontal offset below aNeu needs
                                // the iterative search.
                                if (sx < aNeu)
                                {
                                    double hefBeiTesta = Math.Min(ivm.DickehText, (mvm.SelectedAnchor.Av_hef + (1.5 * min_entfernung_zu_rand))) * (3 * min_entfernung_zu_rand + aNeu);
                                    double uTesta = sy;
                                    cRandNeu = min_entfernung_zu_rand;

                                    uTesta = goalSeek(uTesta, ivm.DickehText, mvm.SelectedAnchor.Av_hef, cRandNeu, hefBeiTesta, 0.0001);

                                    double a = Math.Round((Math.Sqrt((1 - (Math.Pow(sy, 2) / Math.Pow(uTesta, 2))) * Math.Pow(aNeu, 2))), 4);
                                    while (sx < a)
                                    {
                                        cRandNeu += 1;
                                        uTesta = sy;
                                        aNeu = interpolierterAchsabstand(cRandNeu);
                                        hefBeiTesta = Math.Min(ivm.DickehText, (mvm.SelectedAnchor.Av_hef + (1.5 * cRandNeu))) * (3 * cRandNeu + aNeu);
                                        uTesta = goalSeek(uTesta, ivm.DickehText, mvm.SelectedAnchor.Av_hef, cRandNeu, hefBeiTesta, 0.0001);
                                        a = Math.Round((Math.Sqrt((1 - (Math.Pow(sy, 2) / Math.Pow(uTesta, 2))) * Math.Pow(aNeu, 2))), 4);
                                    }
                                    // This holds only if the while loop raised cRandNeu above the
                                    // pair's own bottom distance.
                                    if (min_entfernung_zu_rand < cRandNeu)
                                    {
                                        // The shortfall is reported only if the bottommost dowel's
                                        // own distance is below the translated requirement.
                                        if ((fehlerMaxY < (cRandNeu - min_entfernung_cy)))
                                        {
                                            strRandInput_Unten = "cy- ≥ " + roundUp((cRandNeu - min_entfernung_cy), 1);
                                            strA_Unten = "sx = " + sx.ToString("0.#") + " / " + "sy = " + sy.ToString("0.#");
                                            nameDuebelNummerUnten = nametemp;
                                        }

                                        mvm.StatusRandabstand = 2;
                                    }
                                }
                            }
                            else if (sx.Equals(0))
                            {
                                double aNeu = interpolierterAchsabstand(Math.Max(MainWindow.mainViewModel.SelectedAnchor.Av_cmin, min_entfernung_zu_rand));

                                double hefBeiTesta = Math.Min(ivm.DickehText, (mvm.SelectedAnchor.Av_hef + (1.5 * min_entfernung_zu_rand))) * (3 * min_entfernung_zu_rand + aNeu);
                                cRandNeu = min_entfernung_zu_rand;
                                // This uses the same combined extent sy + c as the top check, and
                                // the target stays fixed during the loop.
                                double hefTesta = Math.Min(ivm.DickehText, (mvm.SelectedAnchor.Av_hef + (1.5 * (sy + cRandNeu)))) * (3 * (cRandNeu + sy));
                                while (hefTesta < hefBeiTesta)
                                {
                                    cRandNeu += 1;
                                    hefTesta = Math.Min(ivm.DickehText, (mvm.SelectedAnchor.Av_hef + (1.5 * (sy + cRandNeu)))) * (3 * (cRandNeu + sy));
                                }

                                if (min_entfernung_zu_rand < cRandNeu)
                                {
                                    if ((fehlerMaxY < (cRandNeu - min_entfernung_cy)))
                                    {
                                        strRandInput_Unten = "cy- ≥ " + roundUp((cRandNeu - min_entfernung_cy), 1);
                                        strA_Unten = "sy = " + sy.ToString("0.#");
                                        nameDuebelNummerUnten = nametemp;
                                    }

                                    mvm.StatusRandabstand = 2;
                                }
                            }
                            else
                            {
                                // A horizontally aligned pair gets its bottom requirement directly
                                // from the spacing sx.
                                cRandNeu = interpolierterRandabstand(sx);

                                if (min_entfernung_zu_rand < cRandNeu)
                                {
                                    if ((fehlerMaxY < (cRandNeu - min_entfernung_cy)))
                                    {
                                        strRandInput_Unten = "cy- ≥ " + roundUp((cRandNeu - min_entfernung_cy), 1);
                                        strA_Unten = "sx = " + sx.ToString("0.#");
                                        nameDuebelNummerUnten = nametemp;
                                    }

                                    mvm.StatusRandabstand = 2;
                                }
                            }
                        }

                        // The left check swaps the axes. sy must reach the ellipse value a, and sx
                        // is the offset fed to goalSeek. The result goes into cRandXNeu, not
                        // cRandNeu.
                        if (ivm.RandLinksChecked)
                        {
                            double min_entfernung_zu_rand = Math.Min(mvm.DuebelListe[loop].RandLinks, mvm.DuebelListe[innerloop].RandLinks);
                            // This is how far the pair's left dowel lies from the leftmost dowel.
                            double min_entfernung_cx = Math.Min(mvm.DuebelListe[loop].MyPosition.X, mvm.DuebelListe[innerloop].MyPosition.X) - rLinks.MyPosition.X;
                            if (!sy.Equals(0) && !sx.Equals(0))
                            {
                                double aNeu = interpolierterAchsabstand(Math.Max(MainWindow.mainViewModel.SelectedAnchor.Av_cmin, min_entfernung_zu_rand));

                                // Only a vertical offset below aNeu needs the iterative search on
                                // this edge.
                                if (sy < aNeu)
                                {
                                    double hefBeiTesta = Math.Min(ivm.DickehText, (mvm.SelectedAnchor.Av_hef + (1.5 * min_entfernung_zu_rand))) * (3 * min_entfernung_zu_rand + aNeu);
                                    double uTesta = sx;
                                    cRandXNeu = min_entfernung_zu_rand;

                                    uTesta = goalSeek(uTesta, ivm.DickehText, mvm.SelectedAnchor.Av_hef, cRandXNeu, hefBeiTesta, 0.0001);

                                    // a = aNeu · √(1 − (sx/uTesta)²) is the spacing needed along Z
                                    // at this horizontal offset, rounded to 4 places.
                                    double a = Math.Round((Math.Sqrt((1 - (Math.Pow(sx, 2) / Math.Pow(uTesta, 2))) * Math.Pow(aNeu, 2))), 4);
                                    // Each pass raises the left edge distance by 1 and recomputes
                                    // aNeu, the target, uTesta and a until sy reaches a.
                                    while (sy < a)
                                    {
                                        cRandXNeu += 1;
                                        uTesta = sx;
                                        aNeu = interpolierterAchsabstand(cRandXNeu);
                                        hefBeiTesta = Math.Min(ivm.DickehText, (mvm.SelectedAnchor.Av_hef + (1.5 * cRandXNeu))) * (3 * cRandXNeu + aNeu);
                                        uTesta = goalSeek(uTesta, ivm.DickehText, mvm.SelectedAnchor.Av_hef, cRandXNeu, hefBeiTesta, 0.0001);
                                        a = Math.Round((Math.Sqrt((1 - (Math.Pow(sx, 2) / Math.Pow(uTesta, 2))) * Math.Pow(aNeu, 2))), 4);
                                    }
                                    if (min_entfernung_zu_rand < cRandXNeu)
                                    {
                                        // The requirement is translated to the leftmost dowel and
                                        // compared with fehlerMinX.
                                        if ((fehlerMinX < (cRandXNeu - min_entfernung_cx)))
                                        {
                                            strRandInput_Links = "cx- ≥ " + roundUp((cRandXNeu - min_entfernung_cx), 1);
                                            strA_Links = "sy = " + sy.ToString("0.#") + " / " + "sx = " + sx.ToString("0.#");
                                            nameDuebelNummerLinks = nametemp;
                                        }

                                        mvm.StatusRandabstand = 2;
                                    }
                                }
                            }
                            else if (sy.Equals(0))
                            {
                                double aNeu = interpolierterAchsabstand(Math.Max(MainWindow.mainViewModel.SelectedAnchor.Av_cmin, min_entfernung_zu_rand));

                                double hefBeiTesta = Math.Min(ivm.DickehText, (mvm.SelectedAnchor.Av_hef + (1.5 * min_entfernung_zu_rand))) * (3 * min_entfernung_zu_rand + aNeu);
                                cRandXNeu = min_entfernung_zu_rand;
                                double hefTesta = Math.Min(ivm.DickehText, (mvm.SelectedAnchor.Av_hef + (1.5 * (sx + cRandXNeu)))) * (3 * (cRandXNeu + sx));
                                while (hefTesta < hefBeiTesta)
                                {
                                    cRandXNeu += 1;
                                    hefTesta = Math.Min(ivm.DickehText, (mvm.SelectedAnchor.Av_hef + (1.5 * (sx + cRandXNeu)))) * (3 * (cRandXNeu + sx));
                                }

                                if (min_entfernung_zu_rand < cRandXNeu)
                                {
                                    if ((fehlerMinX < (cRandXNeu - min_entfernung_cx)))
                                    {
                                        strRandInput_Links = "cx- ≥ " + roundUp((cRandXNeu - min_entfernung_cx), 1);
                                        strA_Links = "sx = " + sx.ToString("0.#");
                                        nameDuebelNummerLinks = nametemp;
                                    }

                                    mvm.StatusRandabstand = 2;
                                }
                            }
                            else
                            {
                                // For a vertically aligned pair, the left requirement comes
                                // directly from interpolierterRandabstand for the spacing sy.
                                cRandXNeu = interpolierterRandabstand(sy);

                                if (min_entfernung_zu_rand < cRandXNeu)
                                {
                                    if ((fehlerMinX < (cRandXNeu - min_entfernung_cx)))
                                    {
                                        strRandInput_Links = "cx- ≥ " + roundUp((cRandXNeu - min_entfernung_cx), 1);
                                        strA_Links = "sy = " + sy.ToString("0.#");
                                        nameDuebelNummerLinks = nametemp;
                                    }

                                    mvm.StatusRandabstand = 2;
                                }
                            }
                        }
                        // The right check mirrors the left check, with offsets measured from the
                        // dowel with the largest X and compared against fehlerMaxX.
                        if (ivm.RandRechtsChecked)
                        {
                            double min_entfernung_zu_rand = Math.Min(mvm.DuebelListe[loop].RandRechts, mvm.DuebelListe[innerloop].RandRechts);
                            // This is how far the pair's right dowel lies from the rightmost
                            // dowel.
                            double min_entfernung_cx = rRechts.MyPosition.X - Math.Max(mvm.DuebelListe[loop].MyPosition.X, mvm.DuebelListe[innerloop].MyPosition.X);
                            if (!sy.Equals(0) && !sx.Equals(0))
                            {
                                double aNeu = interpolierterAchsabstand(Math.Max(MainWindow.mainViewModel.SelectedAnchor.Av_cmin, min_entfernung_zu_rand));

                                if (sy < aNeu)
                                {
                                    double hefBeiTesta = Math.Min(ivm.DickehText, (mvm.SelectedAnchor.Av_hef + (1.5 * min_entfernung_zu_rand))) * (3 * min_entfernung_zu_rand + aNeu);
                                    double uTesta = sx;
                                    cRandXNeu = min_entfernung_zu_rand;

                                    uTesta = goalSeek(uTesta, ivm.DickehText, mvm.SelectedAnchor.Av_hef, cRandXNeu, hefBeiTesta, 0.0001);

                                    double a = Math.Round((Math.Sqrt((1 - (Math.Pow(sx, 2) / Math.Pow(uTesta, 2))) * Math.Pow(aNeu, 2))), 4);
                                    // The loop stops once sy reaches the ellipse value computed
                                    // for the raised right edge distance.
                                    while (sy < a)
                                    {
                                        cRandXNeu += 1;
                                        uTesta = sx;
                                        aNeu = interpolierterAchsabstand(cRandXNeu);
                                        hefBeiTesta = Math.Min(ivm.DickehText, (mvm.SelectedAnchor.Av_hef + (1.5 * cRandXNeu))) * (3 * cRandXNeu + aNeu);
                                        uTesta = goalSeek(uTesta, ivm.DickehText, mvm.SelectedAnchor.Av_hef, cRandXNeu, hefBeiTesta, 0.0001);
                                        a = Math.Round((Math.Sqrt((1 - (Math.Pow(sx, 2) / Math.Pow(uTesta, 2))) * Math.Pow(aNeu, 2))), 4);
                                    }
                                    if (min_entfernung_zu_rand < cRandXNeu)
                                    {
                                        // The shortfall is reported only if the rightmost dowel's
                                        // own right distance is below the translated requirement.
                                        if ((fehlerMaxX < (cRandXNeu - min_entfernung_cx)))
                                        {
                                            strRandInput_Rechts = "cx+ ≥ " + roundUp((cRandXNeu - min_entfernung_cx), 1);
                                            strA_Rechts = "sy = " + sy.ToString("0.#") + " / " + "sx = " + sx.ToString("0.#");
                                            nameDuebelNummerRechts = nametemp;
                                        }

                                        mvm.StatusRandabstand = 2;
                                    }
                                }
                            }
                            else if (sy.Equals(0))
                            {
                                double aNeu = interpolierterAchsabstand(Math.Max(MainWindow.mainViewModel.SelectedAnchor.Av_cmin, min_entfernung_zu_rand));

                                double hefBeiTesta = Math.Min(ivm.DickehText, (mvm.SelectedAnchor.Av_hef + (1.5 * min_entfernung_zu_rand))) * (3 * min_entfernung_zu_rand + aNeu);
                                cRandXNeu = min_entfernung_zu_rand;
                                // The combined extent sx + c must reach the target fixed from the
                                // starting edge distance.
                                double hefTesta = Math.Min(ivm.DickehText, (mvm.SelectedAnchor.Av_hef + (1.5 * (sx + cRandXNeu)))) * (3 * (cRandXNeu + sx));
                                while (hefTesta < hefBeiTesta)
                                {
                                    cRandXNeu += 1;
                                    hefTesta = Math.Min(ivm.DickehText, (mvm.SelectedAnchor.Av_hef + (1.5 * (sx + cRandXNeu)))) * (3 * (cRandXNeu + sx));
                                }

                                if (min_entfernung_zu_rand < cRandXNeu)
                                {
                                    if ((fehlerMaxX < (cRandXNeu - min_entfernung_cx)))
                                    {
                                        strRandInput_Rechts = "cx+ ≥ " + roundUp((cRandXNeu - min_entfernung_cx), 1);
                                        strA_Rechts = "sx = " + sx.ToString("0.#");
                                        nameDuebelNummerRechts = nametemp;
                                    }

                                    mvm.StatusRandabstand = 2;
                                }
                            }
                            else
                            {
                                // For a vertically aligned pair, the right requirement comes
                                // directly from the spacing sy.
                                cRandXNeu = interpolierterRandabstand(sy);

                                if (min_entfernung_zu_rand < cRandXNeu)
                                {
                                    if ((fehlerMaxX < (cRandXNeu - min_entfernung_cx)))
                                    {
                                        strRandInput_Rechts = "cx+ ≥ " + roundUp((cRandXNeu - min_entfernung_cx), 1);
                                        strA_Rechts = "sy = " + sy.ToString("0.#");
                                        nameDuebelNummerRechts = nametemp;
                                    }

                                    mvm.StatusRandabstand = 2;
                                }
                            }
                        }

                        // Messages are emitted only after all four edges of the pair are checked,
                        // in the order top, bottom, right, left, with at most one message per
                        // edge. An empty buffer means that edge passed or was not enabled.
                        if (strRandInput_Oben != "")
                        {
                            setMeldungen(nameDuebelNummerRand, "Achs_Rand", "oben", strRandInput_Oben, strA_Oben);
                        }
                        if (strRandInput_Unten != "")
                        {
                            setMeldungen(nameDuebelNummerUnten, "Achs_Rand", "unten", strRandInput_Unten, strA_Unten);
                        }
                        if (strRandInput_Rechts != "")
                        {
                            setMeldungen(nameDuebelNummerRechts, "Achs_Rand", "rechts", strRandInput_Rechts, strA_Rechts);
                        }
                        if (strRandInput_Links != "")
                        {
                            setMeldungen(nameDuebelNummerLinks, "Achs_Rand", "links", strRandInput_Links, strA_Links);
                        }
                        // All buffers and labels are cleared so the next pair reports only its own
                        // findings and never repeats this pair's messages.
                        strRandInput_Oben = "";
                        strA_Oben = "";
                        strRandInput_Unten = "";
                        strA_Unten = "";
                        strRandInput_Rechts = "";
                        strA_Rechts = "";
                        strRandInput_Links = "";
                        strA_Links = "";
                        nameDuebelNummerRand = "";
                        nameDuebelNummerUnten = "";
                        nameDuebelNummerRechts = "";
                        nameDuebelNummerLinks = "";

                    }
                }
            }

            // This returns the local set at the start, which is true.
            return fehler;
        }

    }
}
