/*
 * Computes a torsion-related factor for a group of exactly two anchors, for the concrete edge and
 * pryout checks on shear loads. CalculateAngleToAxis gives the orientation of the line joining the
 * two anchors, and getPsiTorsion uses it to decide whether the group is handled. getPsiTorsion
 * reads the anchor list and loads from MainWindow.mainViewModel, selections from ivm and mvm, and
 * check results from evm, so those results must already exist when it is called. It returns a list
 * whose first entry is the factor (1 or 1.25) and whose later entries carry the intermediate
 * values and the anchor numbers.
 */
using AnchorDesign.Backend;
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Diese Klasse dient zur Berechnung der Querlasten für die Nachweise der Betonkantenbrüche und der Pryout-Nachweise
/// </summary>

namespace AnchorDesign.Calculation
{
    public abstract partial class CalcQuerlasten
    {
        /// <summary>
        /// Returns the angle in degrees, from 0 to 90, between the line through (x1, y1) and (x2,
        /// y2) and the x axis, or the y axis when achse is "y". Any other achse value gives the
        /// x-axis angle. Because both differences are taken as absolute values, point order and
        /// direction do not matter. Example: (0,0) to (100,100) gives 45 for either axis; (0,0) to
        /// (100,0) gives 0 for "x" and 90 for "y"; two equal points give 0 for "x" and 90 for "y".
        /// </summary>
        private static double CalculateAngleToAxis(double x1, double y1, double x2, double y2, string achse)
        {
            double a = Math.Abs(x2 - x1);
            double b = Math.Atan2(Math.Abs(y2 - y1), a) * 180 / Math.PI;
            // The angle to the y axis is the complement of the angle to the x axis.
            if (achse == "y")
                b = 90 - b;

            return b;
        }

        /// <summary>
        /// Returns a list of values for the given edge ("rechts", "links", "oben" or "unten"). When
        /// the full calculation runs, the layout is: [0] factor, [1] vRkTorsion, [2] fRkcp, [3]
        /// vRkTorsion2, [4] fRdCp1, [5] vrkTorsionX, [6] number of the other anchor, [7] number of
        /// the critical anchor, with the numbers stored as doubles. On an early return only [0] = 1
        /// is present, or [0] = 1 and [1]. Any rand value that matches no case leaves [1] as the
        /// last entry and the factor at 1.
        /// </summary>
        private static List<double> getPsiTorsion(ref View.ViewModels.ErgebnisViewModel evm, String rand, double vRk1)
        {
            // The factor starts at 1. It becomes 1.25 only in the distance check of a case and is
            // written into slot 0 at the end, so early returns keep 1.
            double psi1Factor = 1;
            List<double> requestPsiFactor = new List<double>();
            requestPsiFactor.Add(psi1Factor);

            // Only two-anchor groups are handled. Any other count returns just the factor 1.
            if (MainWindow.mainViewModel.DuebelListe.Count() != 2)
                return requestPsiFactor;

            // When MzdSP is zero the factor stays 1 and nothing else is computed.
            if (ivm.SelectedEinwirkungen.MzdSP.Equals(0))
                return requestPsiFactor;


            // The anchor X and Z positions are used as the two plan coordinates. Z plays the role
            // of y in the angle calculation.
            double myAnf = MainWindow.mainViewModel.DuebelListe.ElementAt(0).MyPosition.X;
            double mzAnf = MainWindow.mainViewModel.DuebelListe.ElementAt(0).MyPosition.Z;
            double myEnd = MainWindow.mainViewModel.DuebelListe.ElementAt(1).MyPosition.X;
            double mzEnd = MainWindow.mainViewModel.DuebelListe.ElementAt(1).MyPosition.Z;

            // winkelY below 45 means |dZ| > |dX|, so the pair runs closer to the Z direction. This
            // is the condition used for the left and right edges. winkelX below 45 means |dX| >
            // |dZ| and is used for the top and bottom edges.
            double winkelY = CalculateAngleToAxis(myAnf, mzAnf, myEnd, mzEnd, "y");
            double winkelX = CalculateAngleToAxis(myAnf, mzAnf, myEnd, mzEnd, "x");

            // Defaults treat anchor 0 as critical and anchor 1 as the other one. A case swaps them
            // when anchor 1 carries the shear component that points toward the edge.
            int kritDuebelIndex = 0;
            int filterKritDuebelIndex = 1;

            //FRd,cp 
            double vRkTorsion = vRk1 * evm.AlphaH / evm.GammaMcV;
            // For the action with Id 1 the resistance is further reduced by AlphaEqVc,
            // RedFactDeltaVeq and AlphaGap. Other actions use only AlphaH and GammaMcV.
            if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 1)
                vRkTorsion = vRkTorsion * evm.AlphaEqVc * evm.RedFactDeltaVeq * evm.AlphaGap;

            // Both lengths stay 0 unless their ratio tests pass. With both at 0, the distance
            // check can only pass when the relevant coordinate difference is 0.
            double vRkTorsion2 = 0;
            double vrkTorsionX = 0;
            // Slot 1 is filled before the switch, so it is present in every return except the two
            // guard returns above.
            requestPsiFactor.Add(vRkTorsion);

            switch (rand)
            {

                // Right edge: only shear with Vxd < 0 is considered. The four cases follow the
                // same steps with mirrored signs, edges and axes.
                case "rechts":
                    if (MainWindow.mainViewModel.DuebelListe[0].GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id).Vxd < 0 ||
                        MainWindow.mainViewModel.DuebelListe[1].GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id).Vxd < 0)
                    {
                        // Together with the check above, this continues only when the two anchors
                        // have Vxd of opposite strict sign, one below 0 and one above 0. If both
                        // are at or below 0, the group returns with factor 1.
                        if (MainWindow.mainViewModel.DuebelListe[0].GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id).Vxd <= 0 &&
               MainWindow.mainViewModel.DuebelListe[1].GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id).Vxd <= 0)
                            return requestPsiFactor;


                        // The anchor with negative Vxd becomes critical. Opposite signs guarantee
                        // that exactly one of them qualifies.
                        if (MainWindow.mainViewModel.DuebelListe[1].GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id).Vxd < 0)
                        {
                            kritDuebelIndex = 1;
                            filterKritDuebelIndex = 0;
                        }

                        // The calculation runs only when the anchors lie closer to the Z
                        // direction. Otherwise the function returns with factor 1 and two entries.
                        if (winkelY < 45)
                        {
                            // lcr1 first holds the critical anchor's distance to the right edge.
                            // It is later reused for the other anchor's distance.
                            double lcr1 = MainWindow.mainViewModel.DuebelListe[kritDuebelIndex].RandRechts;
                            double fRkBKB = 0;

                            // Chooses the edge failure resistance on the perpendicular edges. With
                            // both top and bottom checked, the critical anchor picks top if it is
                            // closer to the top, otherwise bottom, including on a tie. With only
                            // one checked, that edge counts only if the critical anchor is closer
                            // to it, otherwise 0. With neither checked, 0. This indexing needs
                            // each case list to have at least one case with at least one entry.
                            if (ivm.RandObenChecked && ivm.RandUntenChecked)
                            {
                                if (MainWindow.mainViewModel.DuebelListe[kritDuebelIndex].RandOben < MainWindow.mainViewModel.DuebelListe[filterKritDuebelIndex].RandOben)
                                    fRkBKB = evm.FaelleBetonkantenbruchObenBKB[0].Betonkantenbrueche[0].FRk;
                                else
                                    fRkBKB = evm.FaelleBetonkantenbruchUntenBKB[0].Betonkantenbrueche[0].FRk;
                            }
                            else
                                if (ivm.RandObenChecked)
                            {
                                if (MainWindow.mainViewModel.DuebelListe[kritDuebelIndex].RandOben < MainWindow.mainViewModel.DuebelListe[filterKritDuebelIndex].RandOben)
                                    fRkBKB = evm.FaelleBetonkantenbruchObenBKB[0].Betonkantenbrueche[0].FRk;
                                else
                                    fRkBKB = 0;
                            }
                            else
                                    if (ivm.RandUntenChecked)
                            {
                                if (MainWindow.mainViewModel.DuebelListe[kritDuebelIndex].RandUnten < MainWindow.mainViewModel.DuebelListe[filterKritDuebelIndex].RandUnten)
                                    fRkBKB = evm.FaelleBetonkantenbruchUntenBKB[0].Betonkantenbrueche[0].FRk;
                                else
                                    fRkBKB = 0;
                            }

                            // Zero here, when no edge applies, blocks the ratio test below and
                            // keeps vRkTorsion2 at 0.
                            double fRkcp = fRkBKB / evm.GammaMcV;
                            requestPsiFactor.Add(fRkcp);

                            // Example: vRkTorsion 8 and fRkcp 10 give a ratio of 0.8 > 0.7, so
                            // with lcr1 = 100 vRkTorsion2 = 150. With fRkcp 20 the ratio is 0.4
                            // and it stays 0.
                            if (fRkcp > 0 && (vRkTorsion / fRkcp) > 0.7)
                                vRkTorsion2 = 1.5 * lcr1;

                            requestPsiFactor.Add(vRkTorsion2);

                            // Finds the pryout result whose group starts with the critical anchor.
                            // If several entries match, the last one wins. If none matches, fRdCp1
                            // stays 0 and vrkTorsionX stays 0.
                            double fRdCp1 = 0;
                            for (int i = 0; i < evm.PryoutBetonausbrueche_hef.Count(); i++)
                            {
                                if (evm.PryoutBetonausbrueche_hef[i].DuebelGruppe[0].DuebelNummer == MainWindow.mainViewModel.DuebelListe[kritDuebelIndex].DuebelNummer)
                                {
                                    // For chemical anchors the smaller of concrete breakout and
                                    // pull-out is used, read at the same index i. The two pryout
                                    // lists must therefore line up entry by entry.
                                    if (mvm.SelectedAnchor.Type_ChemicalAnchor == true)
                                        fRdCp1 = Math.Min(evm.PryoutBetonausbrueche_hef[i].FRd, evm.PryoutHerausziehen_hef[i].FRd);
                                    else
                                        fRdCp1 = evm.PryoutBetonausbrueche_hef[i].FRd;
                                }
                            }
                            requestPsiFactor.Add(fRdCp1);
                            // The second length is based on the other anchor's distance to the
                            // same edge.
                            lcr1 = MainWindow.mainViewModel.DuebelListe[filterKritDuebelIndex].RandRechts;

                            // Example: Av_hef = 80 and lcr1 = 200 give 120 + 300 = 420 when the
                            // ratio exceeds 0.7.
                            if (fRdCp1 > 0 && (vRkTorsion / fRdCp1) > 0.7)
                                vrkTorsionX = 1.5 * mvm.SelectedAnchor.Av_hef + 1.5 * lcr1;

                            requestPsiFactor.Add(vrkTorsionX);
                            // The anchor spacing along Z is compared with the larger of the two
                            // lengths. Example: spacing 300 with lengths 150 and 420 gives 300 <=
                            // 420, so the factor is 1.25.
                            if (Math.Abs(MainWindow.mainViewModel.DuebelListe[0].MyPosition.Z - MainWindow.mainViewModel.DuebelListe[1].MyPosition.Z) <= Math.Max(vrkTorsionX, vRkTorsion2))
                                psi1Factor = 1.25;

                            // The anchor numbers are appended as doubles, other anchor first, then
                            // the critical one, at slots 6 and 7.
                            requestPsiFactor.Add(MainWindow.mainViewModel.DuebelListe[filterKritDuebelIndex].DuebelNummer);
                            requestPsiFactor.Add(MainWindow.mainViewModel.DuebelListe[kritDuebelIndex].DuebelNummer);
                        }
                        else
                            return requestPsiFactor;//funktioniert bis 45°

                    }
                    break;

                // Left edge: mirrors the right case with Vxd > 0 as the critical sign and
                // RandLinks as the distance.
                case "links":
                    if (MainWindow.mainViewModel.DuebelListe[0].GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id).Vxd > 0 ||
                        MainWindow.mainViewModel.DuebelListe[1].GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id).Vxd > 0)
                    {
                        // Proceeds only when the two Vxd values have opposite strict sign. If both
                        // are at or above 0, the factor stays 1.
                        if (MainWindow.mainViewModel.DuebelListe[0].GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id).Vxd >= 0 &&
               MainWindow.mainViewModel.DuebelListe[1].GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id).Vxd >= 0)
                            return requestPsiFactor;

                        if (MainWindow.mainViewModel.DuebelListe[1].GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id).Vxd > 0)
                        {
                            kritDuebelIndex = 1;
                            filterKritDuebelIndex = 0;
                        }

                        // The same Z-direction condition as for the right edge, so the left and
                        // right cases differ only in sign and distance.
                        if (winkelY < 45)
                        {
                            double lcr1 = MainWindow.mainViewModel.DuebelListe[kritDuebelIndex].RandLinks;
                            double fRkBKB = 0;


                            // Edge selection is identical to the right case, comparing top and
                            // bottom distances of the critical and the other anchor.
                            if (ivm.RandObenChecked && ivm.RandUntenChecked)
                            {
                                if (MainWindow.mainViewModel.DuebelListe[kritDuebelIndex].RandOben < MainWindow.mainViewModel.DuebelListe[filterKritDuebelIndex].RandOben)
                                    fRkBKB = evm.FaelleBetonkantenbruchObenBKB[0].Betonkantenbrueche[0].FRk;
                                else
                                    fRkBKB = evm.FaelleBetonkantenbruchUntenBKB[0].Betonkantenbrueche[0].FRk;
                            }
                            else
                                if (ivm.RandObenChecked)
                            {
                                if (MainWindow.mainViewModel.DuebelListe[kritDuebelIndex].RandOben < MainWindow.mainViewModel.DuebelListe[filterKritDuebelIndex].RandOben)
                                    fRkBKB = evm.FaelleBetonkantenbruchObenBKB[0].Betonkantenbrueche[0].FRk;
                                else
                                    fRkBKB = 0;
                            }
                            else
                                    if (ivm.RandUntenChecked)
                            {
                                if (MainWindow.mainViewModel.DuebelListe[kritDuebelIndex].RandUnten < MainWindow.mainViewModel.DuebelListe[filterKritDuebelIndex].RandUnten)
                                    fRkBKB = evm.FaelleBetonkantenbruchUntenBKB[0].Betonkantenbrueche[0].FRk;
                                else
                                    fRkBKB = 0;
                            }

                            double fRkcp = fRkBKB / evm.GammaMcV;
                            requestPsiFactor.Add(fRkcp);

                            if (fRkcp > 0 && (vRkTorsion / fRkcp) > 0.7)
                                vRkTorsion2 = 1.5 * lcr1;

                            requestPsiFactor.Add(vRkTorsion2);
                            double fRdCp1 = 0;
                            // Same pryout lookup as above, keyed on the critical anchor number,
                            // with the last match winning.
                            for (int i = 0; i < evm.PryoutBetonausbrueche_hef.Count(); i++)
                            {
                                if (evm.PryoutBetonausbrueche_hef[i].DuebelGruppe[0].DuebelNummer == MainWindow.mainViewModel.DuebelListe[kritDuebelIndex].DuebelNummer)
                                {
                                    if (mvm.SelectedAnchor.Type_ChemicalAnchor == true)
                                        fRdCp1 = Math.Min(evm.PryoutBetonausbrueche_hef[i].FRd, evm.PryoutHerausziehen_hef[i].FRd);
                                    else
                                        fRdCp1 = evm.PryoutBetonausbrueche_hef[i].FRd;
                                }
                            }
                            requestPsiFactor.Add(fRdCp1);
                            lcr1 = MainWindow.mainViewModel.DuebelListe[filterKritDuebelIndex].RandLinks;

                            if (fRdCp1 > 0 && (vRkTorsion / fRdCp1) > 0.7)
                                vrkTorsionX = 1.5 * mvm.SelectedAnchor.Av_hef + 1.5 * lcr1;

                            requestPsiFactor.Add(vrkTorsionX);
                            // Like the right edge, the spacing is measured along Z.
                            if (Math.Abs(MainWindow.mainViewModel.DuebelListe[0].MyPosition.Z - MainWindow.mainViewModel.DuebelListe[1].MyPosition.Z) <= Math.Max(vrkTorsionX, vRkTorsion2))
                                psi1Factor = 1.25;

                            requestPsiFactor.Add(MainWindow.mainViewModel.DuebelListe[filterKritDuebelIndex].DuebelNummer);
                            requestPsiFactor.Add(MainWindow.mainViewModel.DuebelListe[kritDuebelIndex].DuebelNummer);

                        }
                        else
                            return requestPsiFactor;//funktioniert bis 45°
                    }
                    break;

                // Top edge: uses Vyd < 0 as the critical sign, RandOben as the distance, and the
                // right and left edges as the perpendicular edges.
                case "oben":
                    if (MainWindow.mainViewModel.DuebelListe[0].GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id).Vyd < 0 ||
                        MainWindow.mainViewModel.DuebelListe[1].GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id).Vyd < 0)
                    {
                        // Continues only when the Vyd values have opposite strict sign.
                        if (MainWindow.mainViewModel.DuebelListe[0].GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id).Vyd <= 0 &&
                       MainWindow.mainViewModel.DuebelListe[1].GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id).Vyd <= 0)
                            return requestPsiFactor;


                        if (MainWindow.mainViewModel.DuebelListe[1].GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id).Vyd < 0)
                        {
                            kritDuebelIndex = 1;
                            filterKritDuebelIndex = 0;
                        }

                        // Here the pair must lie closer to the X direction, so winkelX is tested
                        // instead of winkelY.
                        if (winkelX < 45)
                        {
                            double lcr1 = MainWindow.mainViewModel.DuebelListe[kritDuebelIndex].RandOben;
                            double fRkBKB = 0;


                            // With both right and left checked, right is chosen when the critical
                            // anchor is closer to the right edge, otherwise left, including on a
                            // tie.
                            if (ivm.RandRechtsChecked && ivm.RandLinksChecked)
                            {
                                if (MainWindow.mainViewModel.DuebelListe[kritDuebelIndex].RandRechts < MainWindow.mainViewModel.DuebelListe[filterKritDuebelIndex].RandRechts)
                                    fRkBKB = evm.FaelleBetonkantenbruchRechtsBKB[0].Betonkantenbrueche[0].FRk;
                                else
                                    fRkBKB = evm.FaelleBetonkantenbruchLinksBKB[0].Betonkantenbrueche[0].FRk;
                            }
                            else
                                if (ivm.RandRechtsChecked)
                            {
                                if (MainWindow.mainViewModel.DuebelListe[kritDuebelIndex].RandRechts < MainWindow.mainViewModel.DuebelListe[filterKritDuebelIndex].RandRechts)
                                    fRkBKB = evm.FaelleBetonkantenbruchRechtsBKB[0].Betonkantenbrueche[0].FRk;
                                else
                                    fRkBKB = 0;
                            }
                            else
                                    if (ivm.RandLinksChecked)
                            {
                                if (MainWindow.mainViewModel.DuebelListe[kritDuebelIndex].RandLinks < MainWindow.mainViewModel.DuebelListe[filterKritDuebelIndex].RandLinks)
                                    fRkBKB = evm.FaelleBetonkantenbruchLinksBKB[0].Betonkantenbrueche[0].FRk;
                                else
                                    fRkBKB = 0;
                            }

                            double fRkcp = fRkBKB / evm.GammaMcV;
                            requestPsiFactor.Add(fRkcp);

                            if (fRkcp > 0 && (vRkTorsion / fRkcp) > 0.7)
                                vRkTorsion2 = 1.5 * lcr1;
                            // The same 1.5 times distance rule applies, with lcr1 taken from the
                            // top edge distance.
                            requestPsiFactor.Add(vRkTorsion2);
                            double fRdCp1 = 0;
                            for (int i = 0; i < evm.PryoutBetonausbrueche_hef.Count(); i++)
                            {
                                if (evm.PryoutBetonausbrueche_hef[i].DuebelGruppe[0].DuebelNummer == MainWindow.mainViewModel.DuebelListe[kritDuebelIndex].DuebelNummer)
                                {
                                    if (mvm.SelectedAnchor.Type_ChemicalAnchor == true)
                                        fRdCp1 = Math.Min(evm.PryoutBetonausbrueche_hef[i].FRd, evm.PryoutHerausziehen_hef[i].FRd);
                                    else
                                        fRdCp1 = evm.PryoutBetonausbrueche_hef[i].FRd;
                                }
                            }
                            requestPsiFactor.Add(fRdCp1);
                            lcr1 = MainWindow.mainViewModel.DuebelListe[filterKritDuebelIndex].RandOben;

                            // Uses the other anchor's top edge distance for the pryout-based
                            // length.
                            if (fRdCp1 > 0 && (vRkTorsion / fRdCp1) > 0.7)
                                vrkTorsionX = 1.5 * mvm.SelectedAnchor.Av_hef + 1.5 * lcr1;

                            requestPsiFactor.Add(vrkTorsionX);
                            // For the top and bottom edges the spacing is measured along X,
                            // matching the winkelX condition.
                            if (Math.Abs(MainWindow.mainViewModel.DuebelListe[0].MyPosition.X - MainWindow.mainViewModel.DuebelListe[1].MyPosition.X) <= Math.Max(vrkTorsionX, vRkTorsion2))
                                psi1Factor = 1.25;

                            requestPsiFactor.Add(MainWindow.mainViewModel.DuebelListe[filterKritDuebelIndex].DuebelNummer);
                            requestPsiFactor.Add(MainWindow.mainViewModel.DuebelListe[kritDuebelIndex].DuebelNummer);
                        }
                        else
                            return requestPsiFactor;//funktioniert bis 45°
                    }
                    break;

                // Bottom edge: uses Vyd > 0 as the critical sign and RandUnten as the distance.
                // Otherwise it matches the top case.
                case "unten":
                    if (MainWindow.mainViewModel.DuebelListe[0].GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id).Vyd > 0 ||
                        MainWindow.mainViewModel.DuebelListe[1].GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id).Vyd > 0)
                    {
                        // If both Vyd values are at or above 0, no opposite-sign pair exists and
                        // the factor stays 1.
                        if (MainWindow.mainViewModel.DuebelListe[0].GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id).Vyd >= 0 &&
               MainWindow.mainViewModel.DuebelListe[1].GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id).Vyd >= 0)
                            return requestPsiFactor;

                        if (MainWindow.mainViewModel.DuebelListe[1].GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id).Vyd > 0)
                        {
                            kritDuebelIndex = 1;
                            filterKritDuebelIndex = 0;
                        }

                        // As for the top edge, only pairs closer to the X direction are
                        // calculated.
                        if (winkelX < 45)
                        {
                            double lcr1 = MainWindow.mainViewModel.DuebelListe[kritDuebelIndex].RandUnten;
                            double fRkBKB = 0;

                            // The perpendicular edge choice compares right and left distances
                            // exactly as in the top case.
                            if (ivm.RandRechtsChecked && ivm.RandLinksChecked)
                            {
                                if (MainWindow.mainViewModel.DuebelListe[kritDuebelIndex].RandRechts < MainWindow.mainViewModel.DuebelListe[filterKritDuebelIndex].RandRechts)
                                    fRkBKB = evm.FaelleBetonkantenbruchRechtsBKB[0].Betonkantenbrueche[0].FRk;
                                else
                                    fRkBKB = evm.FaelleBetonkantenbruchLinksBKB[0].Betonkantenbrueche[0].FRk;
                            }
                            else
                                if (ivm.RandRechtsChecked)
                            {
                                if (MainWindow.mainViewModel.DuebelListe[kritDuebelIndex].RandRechts < MainWindow.mainViewModel.DuebelListe[filterKritDuebelIndex].RandRechts)
                                    fRkBKB = evm.FaelleBetonkantenbruchRechtsBKB[0].Betonkantenbrueche[0].FRk;
                                else
                                    fRkBKB = 0;
                            }
                            else
                                    if (ivm.RandLinksChecked)
                            {
                                if (MainWindow.mainViewModel.DuebelListe[kritDuebelIndex].RandLinks < MainWindow.mainViewModel.DuebelListe[filterKritDuebelIndex].RandLinks)
                                    fRkBKB = evm.FaelleBetonkantenbruchLinksBKB[0].Betonkantenbrueche[0].FRk;
                                else
                                    fRkBKB = 0;
                            }

                            double fRkcp = fRkBKB / evm.GammaMcV;
                            requestPsiFactor.Add(fRkcp);

                            if (fRkcp > 0 && (vRkTorsion / fRkcp) > 0.7)
                                vRkTorsion2 = 1.5 * lcr1;

                            requestPsiFactor.Add(vRkTorsion2);

                            double fRdCp1 = 0;
                            // Pryout lookup for the bottom case, following the same matching and
                            // chemical anchor rule.
                            for (int i = 0; i < evm.PryoutBetonausbrueche_hef.Count(); i++)
                            {
                                if (evm.PryoutBetonausbrueche_hef[i].DuebelGruppe[0].DuebelNummer == MainWindow.mainViewModel.DuebelListe[kritDuebelIndex].DuebelNummer)
                                {
                                    if (mvm.SelectedAnchor.Type_ChemicalAnchor == true)
                                        fRdCp1 = Math.Min(evm.PryoutBetonausbrueche_hef[i].FRd, evm.PryoutHerausziehen_hef[i].FRd);
                                    else
                                        fRdCp1 = evm.PryoutBetonausbrueche_hef[i].FRd;
                                }
                            }
                            requestPsiFactor.Add(fRdCp1);
                            lcr1 = MainWindow.mainViewModel.DuebelListe[filterKritDuebelIndex].RandUnten;

                            if (fRdCp1 > 0 && (vRkTorsion / fRdCp1) > 0.7)
                                vrkTorsionX = 1.5 * mvm.SelectedAnchor.Av_hef + 1.5 * lcr1;

                            requestPsiFactor.Add(vrkTorsionX);
                            // The spacing along X is checked against the larger length. Since |dX|
                            // > |dZ| here, both lengths at 0 never pass.
                            if (Math.Abs(MainWindow.mainViewModel.DuebelListe[0].MyPosition.X - MainWindow.mainViewModel.DuebelListe[1].MyPosition.X) <= Math.Max(vrkTorsionX, vRkTorsion2))
                                psi1Factor = 1.25;

                            requestPsiFactor.Add(MainWindow.mainViewModel.DuebelListe[filterKritDuebelIndex].DuebelNummer);
                            requestPsiFactor.Add(MainWindow.mainViewModel.DuebelListe[kritDuebelIndex].DuebelNummer);
                        }
                        else
                            return requestPsiFactor;//funktioniert bis 45°
                    }
                    break;
            }
            // Slot 0 is written last, after the cases have possibly raised the factor to 1.25.
            // Returns that leave earlier keep the initial 1.
            requestPsiFactor[0] = psi1Factor;
            return requestPsiFactor;
        }

    }
}
