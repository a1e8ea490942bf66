/*
 * Computes a torsion factor for the shear check of a two-anchor group at one concrete edge, and
 * returns it together with the resistances it compared along the way. The factor starts at 1. It
 * is raised to 1.25 only when four things hold: the two anchors' shear components toward the
 * chosen edge have strictly opposite signs, the anchor pair lies within 45 degrees of the relevant
 * axis, at least one resistance ratio exceeds 0.7, and the spacing between the anchors does not
 * exceed the resulting distance limit. Anchor positions, edge distances and per-load-case forces
 * come from MainWindow.mainViewModel, flags and the selected load case from ivm, and Av_hef from
 * mvm.SelectedAnchor. Partial factors and previously computed failure cases come from evm, and
 * they must already be filled in before this runs.
 */
using AnchorDesign.Backend;
using AnchorDesign.View;
using AnchorDesign.View.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;

namespace AnchorDesign.Calculation
{
    public abstract partial class CalcQuerlasten
    {

        /// <summary>
        /// Returns a list whose element 0 is always the factor (1 or 1.25). The elements after it
        /// depend on how far the method gets: index 1 is the shear resistance vrQuer, index 2 the
        /// edge-failure resistance and index 3 the pryout resistance. An early exit leaves only [1]
        /// or [1, vrQuer]. rand selects the edge by its German name ("rechts", "links", "oben",
        /// "unten"). Any other value skips every branch and yields [1, vrQuer].
        /// </summary>
        private static List<double> getPsiTorsion_vor1327(ref ErgebnisViewModel evm, string rand, double vRk1)
        {
            // Stays 1 unless a branch below proves the spacing condition; it is written into
            // element 0 only at the very end.
            double psiTorsion = 1;

            // Element 0 is reserved for the factor, so every early return already yields a valid
            // factor of 1.
            List<double> ausnutzungen = new List<double>();
            ausnutzungen.Add(psiTorsion);

            //Wenn nur ein Duebelpaar angezeigt wird ist Faktor 1
            if (MainWindow.mainViewModel.DuebelListe.Count() != 2)
                return ausnutzungen;

            //Wenn das Biegemoment um die schwache Achse sp=0 ist, ist der Faktor 1
            if (ivm.SelectedEinwirkungen.MzdSP.Equals(0))
                return ausnutzungen;

            //determine axis
            double x1 = MainWindow.mainViewModel.DuebelListe[0].MyPosition.X;
            // The positions use the X and Z coordinates, so the anchor pair is treated as lying in
            // the X–Z plane.
            double z1 = MainWindow.mainViewModel.DuebelListe[0].MyPosition.Z;
            double x2 = MainWindow.mainViewModel.DuebelListe[1].MyPosition.X;
            double z2 = MainWindow.mainViewModel.DuebelListe[1].MyPosition.Z;

            // Both angles are computed up front: right/left edges test angleToY, top/bottom edges
            // test angleToX.
            double angleToY = CalculateAngleToAxis(x1, z1, x2, z2, "y");
            double angleToX = CalculateAngleToAxis(x1, z1, x2, z2, "x");

            // Default roles: anchor 0 is the main anchor and anchor 1 the secondary one. The
            // branches swap them so that the main anchor is the one whose shear points the
            // edge-specific direction.
            int mainDistAnchorIndex = 0;
            int secDistAnchorIndex = 1;

            // Example: vRk1 = 20, AlphaH = 1, GammaMcV = 1.5 gives vrQuer = 13.33. If load case Id
            // 1 is selected, this is further scaled by the three reduction factors.
            double vrQuer = vRk1 * evm.AlphaH / evm.GammaMcV;
            if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 1)
            {
                vrQuer *= evm.AlphaEqVc * evm.RedFactDeltaVeq * evm.AlphaGap;
            }
            // Added before any edge logic, so index 1 is present in every result past the
            // two-anchor and MzdSP checks.
            ausnutzungen.Add(vrQuer);

            // First half of a sign filter: returns when both anchors' shear components point the
            // same non-negative (right/top) or non-positive (left/bottom) way.
            switch (rand)
            {
                case "rechts":
                    //Wenn innerrer Ankerabstand vorlieht ist Faktor 1
                    if (MainWindow.mainViewModel.DuebelListe[0].GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id).Vxd >= 0 &&
                        MainWindow.mainViewModel.DuebelListe[1].GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id).Vxd >= 0)
                        return ausnutzungen;
                    break;

                case "links":
                    if (MainWindow.mainViewModel.DuebelListe[0].GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id).Vxd <= 0 &&
                        MainWindow.mainViewModel.DuebelListe[1].GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id).Vxd <= 0)
                        return ausnutzungen;
                    break;

                case "oben":
                    if (MainWindow.mainViewModel.DuebelListe[0].GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id).Vyd >= 0 &&
                        MainWindow.mainViewModel.DuebelListe[1].GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id).Vyd >= 0)
                        return ausnutzungen;
                    break;

                case "unten":
                    if (MainWindow.mainViewModel.DuebelListe[0].GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id).Vyd <= 0 &&
                        MainWindow.mainViewModel.DuebelListe[1].GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id).Vyd <= 0)
                        return ausnutzungen;
                    break;

                // An unknown edge name falls through here and also matches none of the branches
                // below, so the factor stays 1.
                default:
                    break;
            }
            if (rand == "rechts")
            {
                // Second half of the sign filter. Together with the switch above, processing
                // continues only if one anchor's Vxd is strictly positive and the other's strictly
                // negative; a zero on either anchor always leads to a return.
                if (MainWindow.mainViewModel.DuebelListe[0].GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id).Vxd <= 0 &&
                    MainWindow.mainViewModel.DuebelListe[1].GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id).Vxd <= 0)
                    return ausnutzungen;

                // With signs already known to be opposite, this makes the anchor with negative Vxd
                // the main one. On the left edge the positive one becomes main, on the top edge
                // the negative Vyd, and on the bottom edge the positive Vyd.
                if (MainWindow.mainViewModel.DuebelListe[1].GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id).Vxd < 0)
                {
                    mainDistAnchorIndex = 1;
                    secDistAnchorIndex = 0;
                }
                //fall in wich hef is relevant
                if (angleToY < 45)
                {
                    double bkbNZ1 = 0.0;
                    double bkbQuer = 0.0;

                    // ca first holds the main anchor's distance to the right edge; it is later
                    // overwritten with the secondary anchor's distance.
                    double ca = MainWindow.mainViewModel.DuebelListe[mainDistAnchorIndex].RandRechts;

                    //Bruchlast der relevanten Betonkantenbrüche ermitteln.
                    double frkBKB = 0.0;
                    // With both perpendicular edges active, the main anchor's nearer one is used;
                    // equal distances pick the bottom edge. Only the first failure case and its
                    // first entry are read.
                    if (ivm.RandObenChecked && ivm.RandUntenChecked)
                    {
                        if (MainWindow.mainViewModel.DuebelListe[mainDistAnchorIndex].RandOben < MainWindow.mainViewModel.DuebelListe[mainDistAnchorIndex].RandUnten)
                        {
                            frkBKB = evm.FaelleBetonkantenbruchObenBKB[0].Betonkantenbrueche[0].FRk;
                        }
                        else
                        {
                            frkBKB = evm.FaelleBetonkantenbruchUntenBKB[0].Betonkantenbrueche[0].FRk;
                        }
                    }
                    else if (ivm.RandObenChecked)
                    {
                        // With only one perpendicular edge active, its failure load counts only if
                        // the main anchor is strictly closer to it than the secondary anchor;
                        // otherwise it is 0. With neither edge active it also stays 0.
                        if (MainWindow.mainViewModel.DuebelListe[mainDistAnchorIndex].RandOben <
                            MainWindow.mainViewModel.DuebelListe[secDistAnchorIndex].RandOben)
                            frkBKB = evm.FaelleBetonkantenbruchObenBKB[0].Betonkantenbrueche[0].FRk;
                        else
                            frkBKB = 0;
                    }
                    else if (ivm.RandUntenChecked)
                    {
                        if (MainWindow.mainViewModel.DuebelListe[mainDistAnchorIndex].RandUnten <
                            MainWindow.mainViewModel.DuebelListe[secDistAnchorIndex].RandUnten)
                            frkBKB = evm.FaelleBetonkantenbruchUntenBKB[0].Betonkantenbrueche[0].FRk;
                        else
                            frkBKB = 0;
                    }

                    // A zero frkBKB gives vrkBKB = 0, which the vrkBKB > 0 guard below treats as
                    // "no edge-failure limit".
                    double vrkBKB = frkBKB / evm.GammaMcV;
                    ausnutzungen.Add(vrkBKB);

                    //1st case Info -> hef1st >> hef2nd
                    if (vrkBKB > 0 && vrQuer / vrkBKB > 0.7)
                    {
                        // Example: vrQuer = 13.33 and vrkBKB = 10 give a ratio of 1.33 > 0.7, so
                        // with ca = 100 the limit becomes 150.
                        bkbNZ1 = 1.5 * ca;
                    }

                    //2nd case -> hef1rst = hef2nd
                    double vrBe = 0;
                    // Takes the design pryout resistance of the failure case whose first anchor is
                    // the main anchor. If several match, the last one wins; if none match, vrBe
                    // stays 0.
                    for (int i = 0; i < evm.PryoutBetonausbrueche_hef.Count(); i++)
                    {
                        if (evm.PryoutBetonausbrueche_hef[i].DuebelGruppe[0].DuebelNummer == MainWindow.mainViewModel.DuebelListe[mainDistAnchorIndex].DuebelNummer)
                        {
                            vrBe = evm.PryoutBetonausbrueche_hef[i].FRd;
                        }
                    }
                    ausnutzungen.Add(vrBe);

                    // The pryout-based limit uses the secondary anchor's edge distance, unlike
                    // bkbNZ1, which used the main anchor's.
                    ca = MainWindow.mainViewModel.DuebelListe[secDistAnchorIndex].RandRechts;

                    // Example: Av_hef = 80 and ca = 60 give bkbQuer = 120 + 90 = 210 when the
                    // ratio exceeds 0.7.
                    if (vrQuer / vrBe > 0.7)
                    {
                        bkbQuer = 1.5 * mvm.SelectedAnchor.Av_hef + 1.5 * ca;
                    }

                    // If neither ratio exceeded 0.7, both limits are 0 and the factor can only
                    // rise when the anchors share the same Z.
                    var maxAbstand = System.Math.Max(bkbQuer, bkbNZ1);

                    // For right/left edges the spacing is measured along Z; the top/bottom
                    // branches measure along X instead.
                    var DistAnchorMainZ = Math.Abs(MainWindow.mainViewModel.DuebelListe[0].MyPosition.Z -
                        MainWindow.mainViewModel.DuebelListe[1].MyPosition.Z);

                    //Ausnutzung wird auf 1.25 gesetzt wenn min. überschritten wird
                    if (DistAnchorMainZ <= maxAbstand)
                        psiTorsion = 1.25;
                }
                else
                    return ausnutzungen;
            }
            else if (rand == "links")
            {
                // Mirrors the right-edge branch with the signs reversed. It continues only when
                // the anchors' Vxd values are strictly opposite.
                if (MainWindow.mainViewModel.DuebelListe[0].GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id).Vxd >= 0 &&
                    MainWindow.mainViewModel.DuebelListe[1].GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id).Vxd >= 0)
                    return ausnutzungen;

                if (MainWindow.mainViewModel.DuebelListe[1].GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id).Vxd > 0)
                {
                    mainDistAnchorIndex = 1;
                    secDistAnchorIndex = 0;
                }

                //fall in wich hef is relevant
                if (angleToY < 45)
                {
                    double bkbNZ1 = 0.0;
                    double bkbQuer = 0.0;

                    // From here the logic matches the right-edge branch, except that the left-edge
                    // distance is used and the pryout resistance comes from getVRdcp2 instead of
                    // the list search.
                    double ca = MainWindow.mainViewModel.DuebelListe[mainDistAnchorIndex].RandLinks;

                    //Bruchlast der relevanten Betonkantenbrüche ermitteln.
                    double frkBKB = 0.0;
                    // The rule for choosing the perpendicular edge is the same as in the
                    // right-edge branch: the main anchor's nearer edge if both are active, and a
                    // single active edge only if the main anchor is closer to it.
                    if (ivm.RandObenChecked && ivm.RandUntenChecked)
                    {
                        if (MainWindow.mainViewModel.DuebelListe[mainDistAnchorIndex].RandOben < MainWindow.mainViewModel.DuebelListe[mainDistAnchorIndex].RandUnten)
                        {
                            frkBKB = evm.FaelleBetonkantenbruchObenBKB[0].Betonkantenbrueche[0].FRk;
                        }
                        else
                        {
                            frkBKB = evm.FaelleBetonkantenbruchUntenBKB[0].Betonkantenbrueche[0].FRk;
                        }
                    }
                    else if (ivm.RandObenChecked)
                    {
                        if (MainWindow.mainViewModel.DuebelListe[mainDistAnchorIndex].RandOben < MainWindow.mainViewModel.DuebelListe[secDistAnchorIndex].RandOben)
                            frkBKB = evm.FaelleBetonkantenbruchObenBKB[0].Betonkantenbrueche[0].FRk;
                        else
                            frkBKB = 0;
                    }
                    else if (ivm.RandUntenChecked)
                    {
                        if (MainWindow.mainViewModel.DuebelListe[mainDistAnchorIndex].RandUnten < MainWindow.mainViewModel.DuebelListe[secDistAnchorIndex].RandUnten)
                            frkBKB = evm.FaelleBetonkantenbruchUntenBKB[0].Betonkantenbrueche[0].FRk;
                        else
                            frkBKB = 0;
                    }

                    double vrkBKB = frkBKB / evm.GammaMcV;
                    ausnutzungen.Add(vrkBKB);

                    //1st case Info -> hef1st >> hef2nd
                    if (vrkBKB > 0 && vrQuer / vrkBKB > 0.7)
                    {
                        bkbNZ1 = 1.5 * ca;
                    }

                    //2nd case -> hef1rst = hef2nd
                    double vrkCC = 0;
                    // getVRdcp2 is given the main anchor, and its result is stored as the fourth
                    // list element.
                    vrkCC = getVRdcp2(ref evm, MainWindow.mainViewModel.DuebelListe[mainDistAnchorIndex]);

                    ausnutzungen.Add(vrkCC);

                    //CA Abstand links
                    ca = MainWindow.mainViewModel.DuebelListe[secDistAnchorIndex].RandLinks;

                    // Compared against the same 0.7 threshold as the edge-failure ratio; either
                    // check alone can set a non-zero limit.
                    if (vrQuer / vrkCC > 0.7)
                    {
                        bkbQuer = 1.5 * mvm.SelectedAnchor.Av_hef + 1.5 * ca;
                    }

                    var maxAbstand = System.Math.Max(bkbQuer, bkbNZ1);

                    var DistAnchorMainZ = Math.Abs(MainWindow.mainViewModel.DuebelListe[0].MyPosition.Z -
                        MainWindow.mainViewModel.DuebelListe[1].MyPosition.Z);

                    //Ausnutzung wird auf 1.25 gesetzt wenn min. überschritten wird
                    if (DistAnchorMainZ <= maxAbstand)
                        psiTorsion = 1.25;
                }
                else
                    return ausnutzungen;
            }
            else if (rand == "oben")
            {
                // The top-edge branch works on Vyd. It returns when both anchors' values are
                // non-positive, which, together with the switch, leaves only strictly opposite
                // signs.
                if (MainWindow.mainViewModel.DuebelListe[0].GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id).Vyd <= 0 &&
                    MainWindow.mainViewModel.DuebelListe[1].GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id).Vyd <= 0)
                    return ausnutzungen;

                // The anchor with negative Vyd becomes main.
                if (MainWindow.mainViewModel.DuebelListe[1].GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id).Vyd < 0)
                {
                    mainDistAnchorIndex = 1;
                    secDistAnchorIndex = 0;
                }

                //fall in wich hef is relevant
                if (angleToX < 45)
                {
                    double bkbNZ1 = 0.0;
                    double bkbQuer = 0.0;

                    // Perpendicular to the top edge are the right and left edges, so their flags
                    // and failure cases take the place of top and bottom.
                    double ca = MainWindow.mainViewModel.DuebelListe[mainDistAnchorIndex].RandOben;

                    //Bruchlast der relevanten Betonkantenbrüche ermitteln.
                    double frkBKB = 0.0;
                    // With both side edges active, the main anchor's nearer side is used; equal
                    // distances pick the left edge.
                    if (ivm.RandRechtsChecked && ivm.RandLinksChecked)
                    {
                        if (MainWindow.mainViewModel.DuebelListe[mainDistAnchorIndex].RandRechts < MainWindow.mainViewModel.DuebelListe[mainDistAnchorIndex].RandLinks)
                        {
                            frkBKB = evm.FaelleBetonkantenbruchRechtsBKB[0].Betonkantenbrueche[0].FRk;
                        }
                        else
                        {
                            frkBKB = evm.FaelleBetonkantenbruchLinksBKB[0].Betonkantenbrueche[0].FRk;
                        }
                    }
                    else if (ivm.RandRechtsChecked)
                    {
                        if (MainWindow.mainViewModel.DuebelListe[mainDistAnchorIndex].RandRechts < MainWindow.mainViewModel.DuebelListe[secDistAnchorIndex].RandRechts)
                            frkBKB = evm.FaelleBetonkantenbruchRechtsBKB[0].Betonkantenbrueche[0].FRk;
                        else
                            frkBKB = 0;
                    }
                    else if (ivm.RandLinksChecked)
                    {
                        if (MainWindow.mainViewModel.DuebelListe[mainDistAnchorIndex].RandLinks < MainWindow.mainViewModel.DuebelListe[secDistAnchorIndex].RandLinks)
                            frkBKB = evm.FaelleBetonkantenbruchLinksBKB[0].Betonkantenbrueche[0].FRk;
                        else
                            frkBKB = 0;
                    }

                    // Same 0.7 ratio rule as for the other edges, using ca = the main anchor's
                    // top-edge distance.
                    double vrkBKB = frkBKB / evm.GammaMcV;
                    ausnutzungen.Add(vrkBKB);

                    //1st case Info -> hef1st >> hef2nd
                    if (vrkBKB > 0 && vrQuer / vrkBKB > 0.7)
                    {
                        bkbNZ1 = 1.5 * ca;
                    }

                    //2nd case -> hef1rst = hef2nd
                    double vrkCC = 0;
                    vrkCC = getVRdcp2(ref evm, MainWindow.mainViewModel.DuebelListe[mainDistAnchorIndex]);

                    ausnutzungen.Add(vrkCC);

                    //CA Abstand oben
                    ca = MainWindow.mainViewModel.DuebelListe[secDistAnchorIndex].RandOben;

                    if (vrQuer / vrkCC > 0.7)
                    {
                        bkbQuer = 1.5 * mvm.SelectedAnchor.Av_hef + 1.5 * ca;
                    }

                    var maxAbstand = System.Math.Max(bkbQuer, bkbNZ1);

                    // For top/bottom edges the spacing is measured along X, the axis parallel to
                    // the edge.
                    var DistAnchorMainX = Math.Abs(MainWindow.mainViewModel.DuebelListe[0].MyPosition.X -
                        MainWindow.mainViewModel.DuebelListe[1].MyPosition.X);

                    //Ausnutzung wird auf 1.25 gesetzt wenn min. überschritten wird
                    if (DistAnchorMainX <= maxAbstand)
                        psiTorsion = 1.25;
                }
                else
                    return ausnutzungen;
            }
            else if (rand == "unten")
            {
                // The bottom-edge branch mirrors the top edge with the signs reversed; the anchor
                // with positive Vyd becomes main.
                if (MainWindow.mainViewModel.DuebelListe[0].GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id).Vyd >= 0 &&
                    MainWindow.mainViewModel.DuebelListe[1].GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id).Vyd >= 0)
                    return ausnutzungen;

                if (MainWindow.mainViewModel.DuebelListe[1].GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id).Vyd > 0)
                {
                    mainDistAnchorIndex = 1;
                    secDistAnchorIndex = 0;
                }

                //fall in wich hef is relevant
                if (angleToX < 45)
                {
                    double bkbNZ1 = 0.0;
                    double bkbQuer = 0.0;

                    // ca starts as the main anchor's bottom-edge distance and is later replaced by
                    // the secondary anchor's distance for the pryout-based limit.
                    double ca = MainWindow.mainViewModel.DuebelListe[mainDistAnchorIndex].RandUnten;

                    //Bruchlast der relevanten Betonkantenbrüche ermitteln.
                    double frkBKB = 0.0;
                    // The side-edge selection is the same as in the top-edge branch.
                    if (ivm.RandRechtsChecked && ivm.RandLinksChecked)
                    {
                        if (MainWindow.mainViewModel.DuebelListe[mainDistAnchorIndex].RandRechts < MainWindow.mainViewModel.DuebelListe[mainDistAnchorIndex].RandLinks)
                        {
                            frkBKB = evm.FaelleBetonkantenbruchRechtsBKB[0].Betonkantenbrueche[0].FRk;
                        }
                        else
                        {
                            frkBKB = evm.FaelleBetonkantenbruchLinksBKB[0].Betonkantenbrueche[0].FRk;
                        }
                    }
                    else if (ivm.RandRechtsChecked)
                    {
                        if (MainWindow.mainViewModel.DuebelListe[mainDistAnchorIndex].RandRechts < MainWindow.mainViewModel.DuebelListe[secDistAnchorIndex].RandRechts)
                            frkBKB = evm.FaelleBetonkantenbruchRechtsBKB[0].Betonkantenbrueche[0].FRk;
                        else
                            frkBKB = 0;
                    }
                    else if (ivm.RandLinksChecked)
                    {
                        if (MainWindow.mainViewModel.DuebelListe[mainDistAnchorIndex].RandLinks < MainWindow.mainViewModel.DuebelListe[secDistAnchorIndex].RandLinks)
                            frkBKB = evm.FaelleBetonkantenbruchLinksBKB[0].Betonkantenbrueche[0].FRk;
                        else
                            frkBKB = 0;
                    }

                    // A zero frkBKB here again disables the edge-failure limit through the vrkBKB
                    // > 0 guard.
                    double vrkBKB = frkBKB / evm.GammaMcV;
                    ausnutzungen.Add(vrkBKB);

                    //1st case Info -> hef1st >> hef2nd
                    if (vrkBKB > 0 && vrQuer / vrkBKB > 0.7)
                    {
                        bkbNZ1 = 1.5 * ca;
                    }

                    //2nd case -> hef1rst = hef2nd
                    double vrkCC = 0;
                    vrkCC = getVRdcp2(ref evm, MainWindow.mainViewModel.DuebelListe[mainDistAnchorIndex]);

                    ausnutzungen.Add(vrkCC);

                    //CA Abstand unten
                    ca = MainWindow.mainViewModel.DuebelListe[secDistAnchorIndex].RandUnten;

                    if (vrQuer / vrkCC > 0.7)
                    {
                        bkbQuer = 1.5 * mvm.SelectedAnchor.Av_hef + 1.5 * ca;
                    }

                    var maxAbstand = System.Math.Max(bkbQuer, bkbNZ1);

                    // Example: anchors at X = 0 and X = 120 give a spacing of 120. With a limit of
                    // 150 the factor becomes 1.25; with a limit of 100 it stays 1.
                    var DistAnchorMainX = Math.Abs(MainWindow.mainViewModel.DuebelListe[0].MyPosition.X -
                        MainWindow.mainViewModel.DuebelListe[1].MyPosition.X);

                    //Ausnutzung wird auf 1.25 gesetzt wenn min. überschritten wird
                    if (DistAnchorMainX <= maxAbstand)
                        psiTorsion = 1.25;
                }
                else
                    return ausnutzungen;
            }
            // Element 0 is written here only, so the factor is updated only on paths that reach
            // the end of the method.
            ausnutzungen[0] = psiTorsion;
            return ausnutzungen;
        }
    }
}
