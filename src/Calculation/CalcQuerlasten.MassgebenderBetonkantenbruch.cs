/*
 * Runs the concrete edge failure check under shear for the edge named by rand ("links", "rechts",
 * "unten" or "oben"). Dowel groups arrive as cases k holding planes i. For each plane, a
 * Betonkantenbruch gets its edge distances, basic resistance and Psi factors, and is checked
 * against the shear from getQuerlastEbene. When boolPsi_T is set, it is refined with K_T from
 * getPsiTorsion. Results go into evm's plain per-edge lists when boolPsi_T is true, else into the
 * *BKB lists. Only with boolPsi_T does a final pass pick the governing plane per case and the
 * governing case.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using AnchorDesign.Backend;
using AnchorDesign.Calculation;
using AnchorDesign.View;
using AnchorDesign.View.ViewModels;
using AnchorDesign.View.Views;

namespace AnchorDesign.Calculation
{
    public abstract partial class CalcQuerlasten
    {
        /// <summary>
        /// ETA-20150067-iss2.pdf Gl.5.2.3.2
        /// </summary>
        public static void massgebenderBetonkantenbruch(ref ErgebnisViewModel evm, string rand, bool boolPsi_T)
        {
            // Teilsicherheit
            if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 2)
            {
                // Action Id 2 uses a partial factor of 1.0. Any other action multiplies the
                // anchor's installation factor by evm.GammaC, so GammaC has to be set on evm
                // before this call.
                evm.GammaMcV = 1.0;
            }
            else
            {
                evm.GammaMcV = mvm.SelectedAnchor.Av_gammaInstV * evm.GammaC;
            }

            // Anzahl Dübelgruppen
            var NDuebelGruppen = new List<List<List<Duebel>>>();
            // Each list holds cases k, each case holds planes i, and each plane is a list of
            // dowels. When the LV grouping is built separately it must have the same shape,
            // because it is indexed with the same k and i below.
            var NDuebelGruppenLV = new List<List<List<Duebel>>>();

            // && binds before ||, so the gap counts as filled either through GapFilled with
            // LanglochTbVisible collapsed, or through GapLLfilled with it visible. Only then, and
            // only for CalcMethTyp "A", are separate F and LV groupings built. In both other
            // branches the LV grouping is the same list object as the main one.
            if ((MainWindow.mainViewModel.LanglochTbVisible == Visibility.Collapsed
                 && MainWindow.mainViewModel.InputViewModel.GapFilled
                 || MainWindow.mainViewModel.LanglochTbVisible == Visibility.Visible
                 && MainWindow.mainViewModel.InputViewModel.GapLLfilled) && (evm.CalcMethTyp == "A"))
            {
                NDuebelGruppen = getBetonkantenFaelle_filledEC2(rand, "F");
                NDuebelGruppenLV = getBetonkantenFaelle_filledEC2(rand, "LV");

            }
            else
            {
                // CalcMethTyp "Aplus" with GapFilled uses the filled grouping. Here
                // LanglochTbVisible and GapLLfilled play no part.
                if (MainWindow.mainViewModel.InputViewModel.GapFilled && evm.CalcMethTyp == "Aplus")
                {
                    NDuebelGruppen = getBetonkantenFaelle_filled(rand);
                    NDuebelGruppenLV = NDuebelGruppen;
                }
                else
                {
                    // Every remaining combination, including method "A" without a filled gap, uses
                    // the plain grouping.
                    NDuebelGruppen = getBetonkantenFaelle(rand);
                    NDuebelGruppenLV = NDuebelGruppen;
                }
            }
            
            // Creates a fresh case list for this edge, so results from an earlier call for the
            // same edge and flag are dropped. boolPsi_T true selects the plain list, false the
            // *BKB list.
            switch (rand)
            {
                case "links":
                    if (boolPsi_T)
                    {
                        evm.FaelleBetonkantenbruchLinks = new List<FallBetonkantenbruch>();
                    }
                    else
                    {
                        evm.FaelleBetonkantenbruchLinksBKB = new List<FallBetonkantenbruch>();
                    }

                    break;
                case "rechts":
                    if (boolPsi_T)
                    {
                        evm.FaelleBetonkantenbruchRechts = new List<FallBetonkantenbruch>();
                    }
                    else
                    {
                        evm.FaelleBetonkantenbruchRechtsBKB = new List<FallBetonkantenbruch>();
                    }

                    break;
                case "unten":
                    if (boolPsi_T)
                    {
                        evm.FaelleBetonkantenbruchUnten = new List<FallBetonkantenbruch>();
                    }
                    else
                    {
                        evm.FaelleBetonkantenbruchUntenBKB = new List<FallBetonkantenbruch>();
                    }

                    break;
                case "oben":
                    if (boolPsi_T)
                    {
                        evm.FaelleBetonkantenbruchOben = new List<FallBetonkantenbruch>();
                    }
                    else
                    {
                        evm.FaelleBetonkantenbruchObenBKB = new List<FallBetonkantenbruch>();
                    }

                    break;
            }
            // One FallBetonkantenbruch is appended per case before its planes are computed, so
            // index k of the result list always matches index k of NDuebelGruppen.
            for (var k = 0; k < NDuebelGruppen.Count(); k++)
            {
                switch (rand)
                {
                    case "links":
                        if (boolPsi_T)
                        {
                            evm.FaelleBetonkantenbruchLinks.Add(new FallBetonkantenbruch());
                        }
                        else
                        {
                            evm.FaelleBetonkantenbruchLinksBKB.Add(new FallBetonkantenbruch());
                        }
                        break;
                    case "rechts":
                        if (boolPsi_T)
                        {
                            evm.FaelleBetonkantenbruchRechts.Add(new FallBetonkantenbruch());
                        }
                        else
                        {
                            evm.FaelleBetonkantenbruchRechtsBKB.Add(new FallBetonkantenbruch());
                        }
                        break;
                    case "unten":
                        if (boolPsi_T)
                        {
                            evm.FaelleBetonkantenbruchUnten.Add(new FallBetonkantenbruch());
                        }
                        else
                        {
                            evm.FaelleBetonkantenbruchUntenBKB.Add(new FallBetonkantenbruch());
                        }
                        break;
                    case "oben":
                        if (boolPsi_T)
                        {
                            evm.FaelleBetonkantenbruchOben.Add(new FallBetonkantenbruch());
                        }
                        else
                        {
                            evm.FaelleBetonkantenbruchObenBKB.Add(new FallBetonkantenbruch());
                        }
                        break;
                }
                for (var i = 0; i < NDuebelGruppen[k].Count(); i++)
                {
                    var Betonkantenbruch = new Betonkantenbruch();
                    Betonkantenbruch.DuebelGruppe = NDuebelGruppen[k][i];
                    if ((MainWindow.mainViewModel.LanglochTbVisible == Visibility.Collapsed
                         && MainWindow.mainViewModel.InputViewModel.GapFilled
                         || MainWindow.mainViewModel.LanglochTbVisible == Visibility.Visible
                         && MainWindow.mainViewModel.InputViewModel.GapLLfilled) && (evm.CalcMethTyp == "A"))
                    {
                        // In the EC2 path the LV group is the matching plane of the LV grouping.
                        // Otherwise every plane of case k uses the last plane of that case as its
                        // LV group, whatever i is.
                        Betonkantenbruch.DuebelGruppeLV = NDuebelGruppenLV[k][i];
                    }
                    else
                    {
                        Betonkantenbruch.DuebelGruppeLV = NDuebelGruppen[k].Last();
                    }

                    var DuebelListSorted1 = new List<Duebel>();
                    // Sorted1 orders the group by Z ascending. Sorted2 splits it into columns of
                    // equal X, ascending in X, and each column stays in Z order because GroupBy
                    // keeps source order. Sorted3 and Sorted4 do the same with X and Z swapped,
                    // giving rows of equal Z in X order.
                    DuebelListSorted1 = Betonkantenbruch.DuebelGruppe.OrderBy(s => s.MyPosition.Z).ToList();
                    var DuebelListSorted2 =
                        DuebelListSorted1.GroupBy(g => g.MyPosition.X).OrderBy(og => og.Key).ToList();

                    var DuebelListSorted3 = new List<Duebel>();
                    DuebelListSorted3 = Betonkantenbruch.DuebelGruppe.OrderBy(s => s.MyPosition.X).ToList();
                    var DuebelListSorted4 =
                        DuebelListSorted3.GroupBy(g => g.MyPosition.Z).OrderBy(og => og.Key).ToList();

                    // These stay 0 when the matching edge is not checked, and 0 is later read as
                    // no side edge. xOben and yUnten come from the whole group. xOben2 and yUnten2
                    // come from the one column or row at the same end of the order that RandC1 is
                    // taken from.
                    double xOben = 0, yUnten = 0, xOben2 = 0, yUnten2 = 0;
                    var helperL1 = new List<double[]>();
                    var helperL2 = new List<double>();
                    switch (rand)
                    {
                        // For the right edge, RandC1 is RandRechts of the dowel first in X order,
                        // and the side distances come from the first X column. Its first dowel in
                        // Z order gives RandOben, and its last gives RandUnten.
                        case "rechts":
                            if (ivm.RandObenChecked)
                            {
                                xOben = DuebelListSorted1.First().RandOben;
                            }

                            if (ivm.RandUntenChecked)
                            {
                                yUnten = DuebelListSorted1.Last().RandUnten;
                            }

                            if (ivm.RandObenChecked)
                            {
                                xOben2 = DuebelListSorted2.First().First().RandOben;
                            }

                            if (ivm.RandUntenChecked)
                            {
                                yUnten2 = DuebelListSorted2.First().Last().RandUnten;
                            }

                            if (ivm.RandRechtsChecked)
                            {
                                Betonkantenbruch.RandC1 = DuebelListSorted3.First().RandRechts;
                            }

                            break;
                        // Mirror of the right edge: the last dowel in X order and the last X
                        // column are used.
                        case "links":
                            if (ivm.RandObenChecked)
                            {
                                xOben = DuebelListSorted1.First().RandOben;
                            }

                            if (ivm.RandUntenChecked)
                            {
                                yUnten = DuebelListSorted1.Last().RandUnten;
                            }

                            if (ivm.RandObenChecked)
                            {
                                xOben2 = DuebelListSorted2.Last().First().RandOben;
                            }

                            if (ivm.RandUntenChecked)
                            {
                                yUnten2 = DuebelListSorted2.Last().Last().RandUnten;
                            }

                            if (ivm.RandLinksChecked)
                            {
                                Betonkantenbruch.RandC1 = DuebelListSorted3.Last().RandLinks;
                            }

                            break;
                        // For the bottom edge X and Z swap roles. RandC1 is RandUnten of the first
                        // dowel in Z order, and the side distances are RandLinks and RandRechts of
                        // the first and last dowel of the first Z row.
                        case "unten":
                            if (ivm.RandLinksChecked)
                            {
                                xOben = DuebelListSorted3.First().RandLinks;
                            }

                            if (ivm.RandRechtsChecked)
                            {
                                yUnten = DuebelListSorted3.Last().RandRechts;
                            }

                            if (ivm.RandLinksChecked)
                            {
                                xOben2 = DuebelListSorted4.First().First().RandLinks;
                            }

                            if (ivm.RandRechtsChecked)
                            {
                                yUnten2 = DuebelListSorted4.First().Last().RandRechts;
                            }

                            if (ivm.RandUntenChecked)
                            {
                                Betonkantenbruch.RandC1 = DuebelListSorted1.First().RandUnten;
                            }

                            break;
                        // Mirror of the bottom edge, using the last dowel in Z order and the last
                        // Z row.
                        case "oben":
                            if (ivm.RandLinksChecked)
                            {
                                xOben = DuebelListSorted3.First().RandLinks;
                            }

                            if (ivm.RandRechtsChecked)
                            {
                                yUnten = DuebelListSorted3.Last().RandRechts;
                            }

                            if (ivm.RandLinksChecked)
                            {
                                xOben2 = DuebelListSorted4.Last().First().RandLinks;
                            }

                            if (ivm.RandRechtsChecked)
                            {
                                yUnten2 = DuebelListSorted4.Last().Last().RandRechts;
                            }

                            if (ivm.RandObenChecked)
                            {
                                Betonkantenbruch.RandC1 = DuebelListSorted1.Last().RandOben;
                            }

                            break;
                    }

                    // randabstand abhängig von der Dübelgruppe
                    var Rand1calc = getAchsabstand(rand, Betonkantenbruch.DuebelGruppe, Betonkantenbruch.RandC1,
                        "sMax");

                    // Umrechnung von randabstand auf kleineren Achsabstand
                    if (Math.Min(xOben2, yUnten2) > 0 && (Math.Max(xOben2, yUnten2)) <= 1.5 * Betonkantenbruch.RandC1 && ivm.DickehText <= 1.5 * Betonkantenbruch.RandC1)
                    {
                        // Reduced only when both side distances are positive and both the larger
                        // one and the thickness are at most 1.5·RandC1. Then c1calc =
                        // max(c2max/1.5, h/1.5, Rand1calc/3). Example: RandC1 200, sides 150 and
                        // 250, h 240 and Rand1calc 300 give max(166.7, 160, 100) = 166.7.
                        var rpos = Math.Max(xOben2, yUnten2) / 1.5;
                        var hpos = ivm.DickehText / 1.5;
                        var rneg = Rand1calc / 3.0;
                        Betonkantenbruch.RandC1calc = Math.Max(Math.Max(rpos, hpos), rneg);
                        // psiT_YN() overrides the reduction after it was computed, so every factor
                        // below then works with the real RandC1.
                        if (psiT_YN())
                        {
                            Betonkantenbruch.RandC1calc = Betonkantenbruch.RandC1;
                        }
                    }
                    else
                    {
                        Betonkantenbruch.RandC1calc = Betonkantenbruch.RandC1;
                    }

                    // Id is the plane's index within its case, which is also the position it takes
                    // in Betonkantenbrueche.
                    Betonkantenbruch.Id = i;

                    // k-Wert
                    if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id > 0)
                    {
                        // evm.K9 is set again on every plane: 1.7 for any action Id above 0,
                        // otherwise 1.7 for concrete state Id 0 and 2.4 for any other state.
                        evm.K9 = 1.7;
                    }
                    else
                    {
                        if (ivm.SelectedBetonZustand.Id == 0)
                        {
                            evm.K9 = 1.7;
                        }
                        else
                        {
                            evm.K9 = 2.4;
                        }
                    }

                    // Psi-Faktoren ohne Dickeneinfluss
                    Betonkantenbruch.Alpha = 0.1 * Math.Pow(mvm.SelectedAnchor.Av_lf / Betonkantenbruch.RandC1calc, 0.5);
                    // Alpha and Beta shrink as c1calc grows. For example, lf 100, dnom 10 and
                    // c1calc 200 give Alpha = 0.1·sqrt(0.5) ≈ 0.0707 and Beta = 0.1·0.05^0.2 ≈
                    // 0.0549. F0Rk then scales with sqrt(Fck) and c1calc^1.5 and is divided by
                    // 1000.
                    Betonkantenbruch.Beta = 0.1 * Math.Pow(mvm.SelectedAnchor.Av_dnom / Betonkantenbruch.RandC1calc, 0.2);
                    Betonkantenbruch.F0Rk = evm.K9 * Math.Pow(mvm.SelectedAnchor.Av_dnom, Betonkantenbruch.Alpha) *
                                            Math.Pow(mvm.SelectedAnchor.Av_lf, Betonkantenbruch.Beta) *
                                            Math.Sqrt(evm.Fck) * Math.Pow(Betonkantenbruch.RandC1calc, 1.5) /
                                            1000;
                    if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 2)
                    {
                        // bei einem Rand Risserzeugung
                        if (ivm.SelectedFws.Id == 4)
                        {
                            // For action Id 2 the basic resistance is cut to 20 % when SelectedFws
                            // Id is 4, and to 25 % otherwise.
                            Betonkantenbruch.F0Rk = 0.2 * Betonkantenbruch.F0Rk;
                        }
                        else
                        {
                            Betonkantenbruch.F0Rk = 0.25 * Betonkantenbruch.F0Rk;
                        }
                    }

                    // Psi_A
                    Betonkantenbruch.A0V = 4.5 * Math.Pow(Betonkantenbruch.RandC1calc, 2);
                    // A0V = 4.5·c1calc², for example 45,000 for c1calc 100. Psi_A is the plain
                    // ratio AV/A0V with AV from getFlaecheAV, and no cap is applied here.
                    Betonkantenbruch.AV = getFlaecheAV(rand, Betonkantenbruch.DuebelGruppe);
                    Betonkantenbruch.Psi_A = Betonkantenbruch.AV / Betonkantenbruch.A0V;
                    // Psi_s
                    if (xOben2 > 0 && yUnten2 > 0)
                    {
                        // RandC2 is the smaller side distance when both exist, otherwise the one
                        // that is positive. With neither positive it takes yUnten2, which is then
                        // 0 or less.
                        Betonkantenbruch.RandC2 = Math.Min(xOben2, yUnten2);
                    }
                    else
                    {
                        if (xOben2 > 0)
                        {
                            Betonkantenbruch.RandC2 = xOben2;
                        }
                        else
                        {
                            Betonkantenbruch.RandC2 = yUnten2;
                        }
                    }

                    if (Math.Max(xOben, yUnten) > 0)
                    {
                        // Whether a side edge exists is judged from the group-wide xOben and
                        // yUnten, but the distance used is RandC2 of the edge column or row.
                        // Example: RandC2 150 and c1calc 200 give 0.7 + 0.3·0.5 = 0.85. The Min
                        // keeps the factor at 1 or below.
                        Betonkantenbruch.Psi_s = Math.Min(1,
                            0.7 + 0.3 * (Betonkantenbruch.RandC2 / (1.5 * Betonkantenbruch.RandC1calc)));
                    }
                    else
                    {
                        Betonkantenbruch.Psi_s = 1;
                    }

                    // Psi_h
                    Betonkantenbruch.Psi_h = Math.Max(1, Math.Sqrt(1.5 * Betonkantenbruch.RandC1calc / ivm.DickehText));
                    // Psi_re,V
                    if (ivm.SelectedBetonZustand.Id == 1)
                    {
                        // Psi_h above is at least 1 and grows once 1.5·c1calc exceeds the
                        // thickness; c1calc 200 and h 200 give sqrt(1.5) ≈ 1.22. Psi_re,V is 1.0
                        // for concrete state Id 1. Otherwise it is 1.2 for edge reinforcement Id
                        // 1, 1.4 for Id 2 only when hef reaches 2.5 times the concrete cover, and
                        // 1.0 in every other case.
                        Betonkantenbruch.Psi_reV = 1.0;
                    }
                    else
                    {
                        Betonkantenbruch.Psi_reV = 1.0;
                        var lb = 2.5 * ivm.BetondeckungText;
                        if (ivm.SelectedRandbewehrung.Id == 1)
                        {
                            Betonkantenbruch.Psi_reV = 1.2;
                        }
                        else if (ivm.SelectedRandbewehrung.Id == 2 && mvm.SelectedAnchor.Av_hef >= lb)
                        {
                            Betonkantenbruch.Psi_reV = 1.4;
                        }
                    }

                    // Psi_ec,V Mohrkreis-faktor (gilt für Dübelgruppe und Einzeldübel)
                    Betonkantenbruch.K_T = 1.0;

                    // getQuerlastEbene returns rows of value pairs or triples. Row 0 holds the
                    // design shear for the plane and its LV counterpart, row 1 the matching
                    // angles, and row 2 the matching eccentricities. Rows 3 and 4 hold the
                    // SumQskr, SumQpar and Moment triples. This first pass uses K_T 1.0; a larger
                    // K_T only enters in the rerun below.
                    helperL1 = getQuerlastEbene(rand, Betonkantenbruch.DuebelGruppe, Betonkantenbruch.DuebelGruppeLV, k,
                        i, Betonkantenbruch.K_T);
                    var Fqgd = helperL1[0][0];
                    var Fqgdlv = helperL1[0][1];
                    var AlphaVkr = helperL1[1][0];
                    var AlphaVkrlv = helperL1[1][1];
                    var hreal = helperL1[2][0];
                    var hreallv = helperL1[2][1];

                    Betonkantenbruch.SumQskr1 = helperL1[3][0];
                    Betonkantenbruch.SumQpar1 = helperL1[3][1];
                    Betonkantenbruch.Moment1 = helperL1[3][2];

                    Betonkantenbruch.SumQskr2 = helperL1[4][0];
                    Betonkantenbruch.SumQpar2 = helperL1[4][1];
                    Betonkantenbruch.Moment2 = helperL1[4][2];

                    Betonkantenbruch.EV = hreal;
                    // Example: EV 60 and c1calc 200 give 1/(1 + 120/600) ≈ 0.833. EV 0 gives
                    // exactly 1.
                    Betonkantenbruch.Psi_ec = Math.Min(1.0, 1 / (1 + 2 * Betonkantenbruch.EV / (3 * Betonkantenbruch.RandC1calc)));
                    // Psi_alpha, V
                    Betonkantenbruch.AlphaV = AlphaVkr;
                    // AlphaV is taken in radians. An angle of 0 gives 1, π/2 gives sqrt(1/0.25) =
                    // 2, and the Max keeps the factor at 1 or above.
                    Betonkantenbruch.Psi_alpha = Math.Max(1,
                        Math.Sqrt((1 /
                                   (Math.Pow(Math.Cos(Betonkantenbruch.AlphaV), 2) +
                                    Math.Pow(0.5 * Math.Sin(Betonkantenbruch.AlphaV), 2)))));

                    // This FRk and StatusFd are provisional. StatusFd serves only to compare
                    // against the LV variant below, and it is recomputed from FRd near the end of
                    // the plane.
                    Betonkantenbruch.FRk = Betonkantenbruch.F0Rk * Betonkantenbruch.Psi_A * Betonkantenbruch.Psi_s *
                                           Betonkantenbruch.Psi_h * Betonkantenbruch.Psi_ec * Betonkantenbruch.Psi_alpha *
                                           Betonkantenbruch.Psi_reV;
                    Betonkantenbruch.FgEd = Fqgd;
                    Betonkantenbruch.StatusFd = (Betonkantenbruch.FgEd / (Betonkantenbruch.FRk / evm.GammaMcV));
                    // nur notwendig, falls LV-Teilsicherheit anders ist
                    if (Fqgdlv > 0)
                    {
                        // The LV variant reuses every factor except eccentricity and angle; AV/A0V
                        // equals Psi_A.
                        var Psi_ec_lv = Math.Min(1.0, 1 / (1 + 2 * hreallv / (3 * Betonkantenbruch.RandC1calc)));
                        var Psi_alpha_lv = Math.Max(1,
                            Math.Sqrt((1 /
                                       (Math.Pow(Math.Cos(AlphaVkrlv), 2) +
                                        Math.Pow(0.5 * Math.Sin(AlphaVkrlv), 2)))));
                        var FRk_lv = Betonkantenbruch.F0Rk * Betonkantenbruch.AV / Betonkantenbruch.A0V *
                                     Betonkantenbruch.Psi_s * Betonkantenbruch.Psi_h * Psi_ec_lv * Psi_alpha_lv *
                                     Betonkantenbruch.Psi_reV;
                        var statuslv = Fqgdlv / (FRk_lv / evm.GammaMcV);
                        // If the LV load gives the higher utilization, its eccentricity, angle,
                        // resistance and load replace the plane's values. StatusFd itself is not
                        // updated here; it is only refreshed at the end.
                        if (statuslv > Betonkantenbruch.StatusFd)
                        {
                            // Abweichend von Standard - ACHTUNG: unerkennbarer Fehler in der Abbruchbedingung des Psi_alpha_V-Regelkreises wenn FRk größer wird
                            Betonkantenbruch.EV = hreallv;
                            Betonkantenbruch.Psi_ec = Math.Min(1.0,
                                1 / (1 + 2 * Betonkantenbruch.EV / (3 * Betonkantenbruch.RandC1calc)));
                            Betonkantenbruch.AlphaV = AlphaVkrlv;
                            Betonkantenbruch.Psi_alpha = Math.Max(1,
                                Math.Sqrt((1 /
                                           (Math.Pow(Math.Cos(Betonkantenbruch.AlphaV), 2) +
                                            Math.Pow(0.5 * Math.Sin(Betonkantenbruch.AlphaV), 2)))));
                            Betonkantenbruch.FRk = Betonkantenbruch.F0Rk * Betonkantenbruch.AV / Betonkantenbruch.A0V *
                                                   Betonkantenbruch.Psi_s * Betonkantenbruch.Psi_h *
                                                   Betonkantenbruch.Psi_ec * Betonkantenbruch.Psi_alpha *
                                                   Betonkantenbruch.Psi_reV;
                            Betonkantenbruch.FgEd = Fqgdlv;
                        }
                    }
                    // Drehmoment nur von Interesse falls KT>1
                    if (boolPsi_T)
                    {
                        // Drehmoment prüfen
                        var FaktorenDMI = getPsiTorsion(ref evm, rand, Betonkantenbruch.FRk);
                        // getPsiTorsion receives the current FRk, and element 0 of its result is
                        // K_T. Element 1 is read as VRdc1 when present. A result longer than two
                        // is read up to index 7, so it then needs at least eight entries. Dub1 and
                        // Dub2 store those numbers as text.
                        Betonkantenbruch.K_T = FaktorenDMI[0];

                        if (FaktorenDMI.Count() > 1)
                        {
                            Betonkantenbruch.VRdc1 = FaktorenDMI[1];
                        }

                        if (FaktorenDMI.Count() > 2)
                        {
                            Betonkantenbruch.VRdc2 = FaktorenDMI[2];
                            Betonkantenbruch.Scritc = FaktorenDMI[3];
                            Betonkantenbruch.VRdcp2 = FaktorenDMI[4];
                            Betonkantenbruch.Scritcp = FaktorenDMI[5];
                            Betonkantenbruch.Dub1 = FaktorenDMI[6].ToString();
                            Betonkantenbruch.Dub2 = FaktorenDMI[7].ToString();
                        }

                        if (Betonkantenbruch.K_T > 1.0)
                        {
                            // With K_T above 1 the shear split is redone with K_T passed to
                            // getQuerlastEbene. The same eccentricity, angle, resistance and LV
                            // comparison steps as in the first pass follow. At K_T 1.0 the
                            // first-pass values stand.
                            helperL1 = getQuerlastEbene(rand, Betonkantenbruch.DuebelGruppe,
                                Betonkantenbruch.DuebelGruppeLV, k, i, Betonkantenbruch.K_T);
                            Fqgd = helperL1[0][0];
                            Fqgdlv = helperL1[0][1];
                            AlphaVkr = helperL1[1][0];
                            AlphaVkrlv = helperL1[1][1];
                            hreal = helperL1[2][0];
                            hreallv = helperL1[2][1];

                            Betonkantenbruch.SumQskr1 = helperL1[3][0];
                            Betonkantenbruch.SumQpar1 = helperL1[3][1];
                            Betonkantenbruch.Moment1 = helperL1[3][2];

                            Betonkantenbruch.SumQskr2 = helperL1[4][0];
                            Betonkantenbruch.SumQpar2 = helperL1[4][1];
                            Betonkantenbruch.Moment2 = helperL1[4][2];

                            // Same eccentricity and angle formulas as the first pass, now applied
                            // to the values returned for the larger K_T.
                            Betonkantenbruch.EV = hreal;
                            Betonkantenbruch.Psi_ec = Math.Min(1.0,
                                1 / (1 + 2 * Betonkantenbruch.EV / (3 * Betonkantenbruch.RandC1calc)));
                            // Psi_alpha, V
                            Betonkantenbruch.AlphaV = AlphaVkr;
                            Betonkantenbruch.Psi_alpha = Math.Max(1,
                                Math.Sqrt((1 /
                                           (Math.Pow(Math.Cos(Betonkantenbruch.AlphaV), 2) +
                                            Math.Pow(0.5 * Math.Sin(Betonkantenbruch.AlphaV), 2)))));

                            Betonkantenbruch.FRk = Betonkantenbruch.F0Rk * Betonkantenbruch.Psi_A *
                                                   Betonkantenbruch.Psi_s * Betonkantenbruch.Psi_h *
                                                   Betonkantenbruch.Psi_ec * Betonkantenbruch.Psi_alpha *
                                                   Betonkantenbruch.Psi_reV;
                            Betonkantenbruch.FgEd = Fqgd;
                            Betonkantenbruch.StatusFd =
                                (Betonkantenbruch.FgEd / (Betonkantenbruch.FRk / evm.GammaMcV));
                            // nur notwendig, falls LV-Teilsicherheit anders ist
                            if (Fqgdlv > 0)
                            {
                                // Repeats the LV comparison on the rerun values; the winner again
                                // sets EV, AlphaV, FRk and FgEd.
                                var Psi_ec_lv = Math.Min(1.0,
                                    1 / (1 + 2 * hreallv / (3 * Betonkantenbruch.RandC1calc)));
                                var Psi_alpha_lv = Math.Max(1,
                                    Math.Sqrt((1 /
                                               (Math.Pow(Math.Cos(AlphaVkrlv), 2) +
                                                Math.Pow(0.5 * Math.Sin(AlphaVkrlv), 2)))));
                                var FRk_lv = Betonkantenbruch.F0Rk * Betonkantenbruch.AV / Betonkantenbruch.A0V *
                                             Betonkantenbruch.Psi_s * Betonkantenbruch.Psi_h * Psi_ec_lv *
                                             Psi_alpha_lv * Betonkantenbruch.Psi_reV;
                                var statuslv = Fqgdlv / (FRk_lv / evm.GammaMcV);
                                if (statuslv > Betonkantenbruch.StatusFd)
                                {
                                    // Abweichend von Standard - ACHTUNG: unerkennbarer Fehler in der Abbruchbedingung des Psi_alpha_V-Regelkreises wenn FRk größer wird
                                    Betonkantenbruch.EV = hreallv;
                                    Betonkantenbruch.Psi_ec = Math.Min(1.0,
                                        1 / (1 + 2 * Betonkantenbruch.EV / (3 * Betonkantenbruch.RandC1calc)));
                                    Betonkantenbruch.AlphaV = AlphaVkrlv;
                                    // Psi_alpha,V
                                    Betonkantenbruch.Psi_alpha = Math.Max(1,
                                        Math.Sqrt((1 /
                                                   (Math.Pow(Math.Cos(Betonkantenbruch.AlphaV), 2) +
                                                    Math.Pow(0.5 * Math.Sin(Betonkantenbruch.AlphaV), 2)))));
                                    Betonkantenbruch.FRk = Betonkantenbruch.F0Rk * Betonkantenbruch.AV /
                                                           Betonkantenbruch.A0V * Betonkantenbruch.Psi_s *
                                                           Betonkantenbruch.Psi_h * Betonkantenbruch.Psi_ec *
                                                           Betonkantenbruch.Psi_alpha * Betonkantenbruch.Psi_reV;
                                    Betonkantenbruch.FgEd = Fqgdlv;
                                }
                            }
                        }

                    }

                    // These reductions apply after every variant has been chosen: AlphaH always,
                    // and for action Id 1 also AlphaEqVc, RedFactDeltaVeq and AlphaGap, all read
                    // from evm.
                    Betonkantenbruch.FRk = Betonkantenbruch.FRk * evm.AlphaH;
                    //Hilti- Verhalten    
                    if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 1)
                    {
                        //Hilti- Verhalten    
                        Betonkantenbruch.FRk = Betonkantenbruch.FRk * evm.AlphaEqVc * evm.RedFactDeltaVeq * evm.AlphaGap;
                    }

                    // FRd divides the reduced FRk by the partial factor set at the start. FgEd
                    // stays as fixed by whichever variant won above.
                    Betonkantenbruch.FRd = Betonkantenbruch.FRk / evm.GammaMcV;
                    // Status prüfen
                    if (Betonkantenbruch.FRd.Equals(0))
                    {
                        // A zero FRd would make the quotient infinite or undefined, so the status
                        // is set to 0 instead. Otherwise it is FgEd/FRd rounded to four places,
                        // for example 12.3/20.0 = 0.615.
                        Betonkantenbruch.StatusFd = 0;
                    }
                    else
                    {
                        Betonkantenbruch.StatusFd = (Math.Round(Betonkantenbruch.FgEd / (Betonkantenbruch.FRd), 4));
                    }

                    if (boolPsi_T)
                    {
                        // Storage uses index k, which exists because a case entry was appended
                        // before the plane loop. Planes are added in order i.
                        switch (rand)
                        {
                            case "links":
                                evm.FaelleBetonkantenbruchLinks[k].Betonkantenbrueche.Add(Betonkantenbruch);
                                break;
                            case "rechts":
                                evm.FaelleBetonkantenbruchRechts[k].Betonkantenbrueche.Add(Betonkantenbruch);
                                break;
                            case "unten":
                                evm.FaelleBetonkantenbruchUnten[k].Betonkantenbrueche.Add(Betonkantenbruch);
                                break;
                            case "oben":
                                evm.FaelleBetonkantenbruchOben[k].Betonkantenbrueche.Add(Betonkantenbruch);
                                break;
                        }
                        // Only torsion-checked planes are written out. The file name carries the
                        // load combination name, the edge, and one-based case and plane numbers; k
                        // 0 and i 1 give "DübelGruppe1" and "Eb2".
                        saveDetails(Betonkantenbruch.ToString(),"_LF" + ivm.SelectedEinwirkungen.KombiName + "_Nachweis_BKB_Rand_" + rand + "_DübelGruppe" + (k+1) + "_Eb" + (i+1) + ".txt");
                    }
                    else
                    {
                        // Results without the torsion check go to the *BKB lists. They are neither
                        // written to a file nor reduced to a governing case below.
                        switch (rand)
                        {
                            case "links":
                                evm.FaelleBetonkantenbruchLinksBKB[k].Betonkantenbrueche.Add(Betonkantenbruch);
                                break;
                            case "rechts":
                                evm.FaelleBetonkantenbruchRechtsBKB[k].Betonkantenbrueche.Add(Betonkantenbruch);
                                break;
                            case "unten":
                                evm.FaelleBetonkantenbruchUntenBKB[k].Betonkantenbrueche.Add(Betonkantenbruch);
                                break;
                            case "oben":
                                evm.FaelleBetonkantenbruchObenBKB[k].Betonkantenbrueche.Add(Betonkantenbruch);
                                break;
                        }
                    }
                }
            }

            // und die massgebenden Berechnungen rausfiltern
            // Berechnungsgänge innerhalb EbenenListe vergleichen und die maßgebende Ebene ausfiltern
            int kmaxFall = 0, imaxFall = 0;
            // The governing selection runs only for boolPsi_T, and each edge branch repeats the
            // same steps on its own lists. The edge needs at least one case and each case at least
            // one plane, because index 0 is read as the starting maximum. There is no default
            // branch, so an unknown rand leaves every governing field untouched.
            if (boolPsi_T)
            {
                switch (rand)
                {
                    case "links":
                        for (var k = 0; k < evm.FaelleBetonkantenbruchLinks.Count(); k++)
                        {
                            // imaxFall restarts at 0 for each case. The strict > keeps the first
                            // plane when statuses tie.
                            imaxFall = 0;
                            for (var i = 0; i < evm.FaelleBetonkantenbruchLinks[k].Betonkantenbrueche.Count(); i++)
                            {
                                // Planes are compared by StatusFd, the rounded utilization
                                // FgEd/FRd set above.
                                if (evm.FaelleBetonkantenbruchLinks[k].Betonkantenbrueche[i].StatusFd >
                                    evm.FaelleBetonkantenbruchLinks[k].Betonkantenbrueche[imaxFall].StatusFd)
                                {
                                    imaxFall = i;
                                }
                            }

                            // The new Betonkantenbruch is overwritten at once by the governing
                            // plane from the list.
                            evm.FaelleBetonkantenbruchLinks[k].MassgBetonkantenbruch = new Betonkantenbruch();
                            evm.FaelleBetonkantenbruchLinks[k].MassgBetonkantenbruch =
                                evm.FaelleBetonkantenbruchLinks[k].Betonkantenbrueche[imaxFall];

                            // V loads are taken for the LV group of the governing plane, and M
                            // loads for the full dowel list of mvm.
                            evm.FaelleBetonkantenbruchLinks[k].Querlasten_V_Rand = getQuerlastFall(rand,
                                evm.FaelleBetonkantenbruchLinks[k].MassgBetonkantenbruch.DuebelGruppeLV, "V");
                            evm.FaelleBetonkantenbruchLinks[k].Querlasten_M = getQuerlastFall(rand,
                                mvm.DuebelListe.ToList(), "M");

                            // The governing case has the highest governing status. At k 0 the case
                            // compares with itself and nothing changes.
                            if (evm.FaelleBetonkantenbruchLinks[k].MassgBetonkantenbruch.StatusFd >
                                evm.FaelleBetonkantenbruchLinks[kmaxFall].MassgBetonkantenbruch.StatusFd)
                            {
                                kmaxFall = k;
                            }
                            else if (evm.FaelleBetonkantenbruchLinks[k].MassgBetonkantenbruch.StatusFd.Equals(evm.FaelleBetonkantenbruchLinks[kmaxFall].MassgBetonkantenbruch.StatusFd))
                            {
                                // On an exact tie, the case whose plane statuses add up higher
                                // wins. Maxima 0.8 and 0.8 with sums 1.2 and 1.5 pick the second
                                // case, and equal sums keep the earlier one.
                                double Disx = 0;
                                for (var i = 0;
                                    i < evm.FaelleBetonkantenbruchLinks[k].Betonkantenbrueche.Count();
                                    i++)
                                {
                                    // Disx sums every plane status of case k, and Disy those of
                                    // the current best case.
                                    Disx += evm.FaelleBetonkantenbruchLinks[k].Betonkantenbrueche[i].StatusFd;
                                }

                                double Disy = 0;
                                for (var i = 0;
                                    i < evm.FaelleBetonkantenbruchLinks[kmaxFall].Betonkantenbrueche.Count();
                                    i++)
                                {
                                    Disy += evm.FaelleBetonkantenbruchLinks[kmaxFall].Betonkantenbrueche[i].StatusFd;
                                }

                                if (Disx > Disy)
                                {
                                    kmaxFall = k;
                                }
                            }
                        }

                        // MassgFallLinks records the index of the governing case for the left
                        // edge, beside its governing plane.
                        evm.MassgFallBetonkantenbruchLinks = new Betonkantenbruch();
                        evm.MassgFallBetonkantenbruchLinks = evm.FaelleBetonkantenbruchLinks[kmaxFall].MassgBetonkantenbruch;
                        evm.MassgFallLinks = kmaxFall;
                        break;
                    case "rechts":
                        // Same selection as for the left edge, run on the right-edge lists.
                        for (var k = 0; k < evm.FaelleBetonkantenbruchRechts.Count(); k++)
                        {
                            imaxFall = 0;
                            for (var i = 0; i < evm.FaelleBetonkantenbruchRechts[k].Betonkantenbrueche.Count(); i++)
                            {
                                if (evm.FaelleBetonkantenbruchRechts[k].Betonkantenbrueche[i].StatusFd >
                                    evm.FaelleBetonkantenbruchRechts[k].Betonkantenbrueche[imaxFall].StatusFd)
                                {
                                    imaxFall = i;
                                }
                            }

                            // As for the left edge, the governing plane of this case replaces the
                            // placeholder.
                            evm.FaelleBetonkantenbruchRechts[k].MassgBetonkantenbruch = new Betonkantenbruch();
                            evm.FaelleBetonkantenbruchRechts[k].MassgBetonkantenbruch =
                                evm.FaelleBetonkantenbruchRechts[k].Betonkantenbrueche[imaxFall];

                            evm.FaelleBetonkantenbruchRechts[k].Querlasten_V_Rand = getQuerlastFall(rand,
                                evm.FaelleBetonkantenbruchRechts[k].MassgBetonkantenbruch.DuebelGruppeLV, "V");
                            evm.FaelleBetonkantenbruchRechts[k].Querlasten_M =
                                getQuerlastFall(rand, mvm.DuebelListe.ToList(), "M");

                            if (evm.FaelleBetonkantenbruchRechts[k].MassgBetonkantenbruch.StatusFd >
                                evm.FaelleBetonkantenbruchRechts[kmaxFall].MassgBetonkantenbruch.StatusFd)
                            {
                                kmaxFall = k;
                            }
                            else if (evm.FaelleBetonkantenbruchRechts[k].MassgBetonkantenbruch.StatusFd.Equals(evm.FaelleBetonkantenbruchRechts[kmaxFall].MassgBetonkantenbruch.StatusFd))
                            {
                                double Disx = 0;
                                for (var i = 0;
                                    i < evm.FaelleBetonkantenbruchRechts[k].Betonkantenbrueche.Count();
                                    i++)
                                {
                                    Disx += evm.FaelleBetonkantenbruchRechts[k].Betonkantenbrueche[i].StatusFd;
                                }

                                double Disy = 0;
                                for (var i = 0;
                                    i < evm.FaelleBetonkantenbruchRechts[kmaxFall].Betonkantenbrueche.Count();
                                    i++)
                                {
                                    Disy += evm.FaelleBetonkantenbruchRechts[kmaxFall].Betonkantenbrueche[i].StatusFd;
                                }

                                if (Disx > Disy)
                                {
                                    kmaxFall = k;
                                }
                            }
                        }

                        // Points to the governing plane of the governing right-edge case.
                        evm.MassgFallBetonkantenbruchRechts = new Betonkantenbruch();
                        evm.MassgFallBetonkantenbruchRechts =
                            evm.FaelleBetonkantenbruchRechts[kmaxFall].MassgBetonkantenbruch;
                        evm.MassgFallRechts = kmaxFall;
                        break;
                    case "unten":
                        // Same selection for the bottom edge.
                        for (var k = 0; k < evm.FaelleBetonkantenbruchUnten.Count(); k++)
                        {
                            imaxFall = 0;
                            for (var i = 0; i < evm.FaelleBetonkantenbruchUnten[k].Betonkantenbrueche.Count(); i++)
                            {
                                if (evm.FaelleBetonkantenbruchUnten[k].Betonkantenbrueche[i].StatusFd >
                                    evm.FaelleBetonkantenbruchUnten[k].Betonkantenbrueche[imaxFall].StatusFd)
                                {
                                    imaxFall = i;
                                }
                            }

                            // Governing plane of this bottom-edge case.
                            evm.FaelleBetonkantenbruchUnten[k].MassgBetonkantenbruch = new Betonkantenbruch();
                            evm.FaelleBetonkantenbruchUnten[k].MassgBetonkantenbruch =
                                evm.FaelleBetonkantenbruchUnten[k].Betonkantenbrueche[imaxFall];

                            evm.FaelleBetonkantenbruchUnten[k].Querlasten_V_Rand = getQuerlastFall(rand,
                                evm.FaelleBetonkantenbruchUnten[k].MassgBetonkantenbruch.DuebelGruppeLV, "V");
                            evm.FaelleBetonkantenbruchUnten[k].Querlasten_M =
                                getQuerlastFall(rand, mvm.DuebelListe.ToList(), "M");

                            if (evm.FaelleBetonkantenbruchUnten[k].MassgBetonkantenbruch.StatusFd >
                                evm.FaelleBetonkantenbruchUnten[kmaxFall].MassgBetonkantenbruch.StatusFd)
                            {
                                kmaxFall = k;
                            }
                            else if (evm.FaelleBetonkantenbruchUnten[k].MassgBetonkantenbruch.StatusFd.Equals(evm.FaelleBetonkantenbruchUnten[kmaxFall].MassgBetonkantenbruch.StatusFd))
                            {
                                double Disx = 0;
                                for (var i = 0;
                                    i < evm.FaelleBetonkantenbruchUnten[k].Betonkantenbrueche.Count();
                                    i++)
                                {
                                    Disx += evm.FaelleBetonkantenbruchUnten[k].Betonkantenbrueche[i].StatusFd;
                                }

                                double Disy = 0;
                                for (var i = 0;
                                    i < evm.FaelleBetonkantenbruchUnten[kmaxFall].Betonkantenbrueche.Count();
                                    i++)
                                {
                                    Disy += evm.FaelleBetonkantenbruchUnten[kmaxFall].Betonkantenbrueche[i].StatusFd;
                                }

                                if (Disx > Disy)
                                {
                                    kmaxFall = k;
                                }
                            }
                        }

                        // Points to the governing plane of the governing bottom-edge case.
                        evm.MassgFallBetonkantenbruchUnten = new Betonkantenbruch();
                        evm.MassgFallBetonkantenbruchUnten =
                            evm.FaelleBetonkantenbruchUnten[kmaxFall].MassgBetonkantenbruch;
                        evm.MassgFallUnten = kmaxFall;
                        break;
                    case "oben":
                        // Same selection for the top edge.
                        for (var k = 0; k < evm.FaelleBetonkantenbruchOben.Count(); k++)
                        {
                            imaxFall = 0;
                            for (var i = 0; i < evm.FaelleBetonkantenbruchOben[k].Betonkantenbrueche.Count(); i++)
                            {
                                if (evm.FaelleBetonkantenbruchOben[k].Betonkantenbrueche[i].StatusFd >
                                    evm.FaelleBetonkantenbruchOben[k].Betonkantenbrueche[imaxFall].StatusFd)
                                {
                                    imaxFall = i;
                                }
                            }

                            // Governing plane of this top-edge case.
                            evm.FaelleBetonkantenbruchOben[k].MassgBetonkantenbruch = new Betonkantenbruch();
                            evm.FaelleBetonkantenbruchOben[k].MassgBetonkantenbruch =
                                evm.FaelleBetonkantenbruchOben[k].Betonkantenbrueche[imaxFall];

                            evm.FaelleBetonkantenbruchOben[k].Querlasten_V_Rand = getQuerlastFall(rand,
                                evm.FaelleBetonkantenbruchOben[k].MassgBetonkantenbruch.DuebelGruppeLV, "V");
                            evm.FaelleBetonkantenbruchOben[k].Querlasten_M =
                                getQuerlastFall(rand, mvm.DuebelListe.ToList(), "M");

                            if (evm.FaelleBetonkantenbruchOben[k].MassgBetonkantenbruch.StatusFd >
                                evm.FaelleBetonkantenbruchOben[kmaxFall].MassgBetonkantenbruch.StatusFd)
                            {
                                kmaxFall = k;
                            }
                            else if (evm.FaelleBetonkantenbruchOben[k].MassgBetonkantenbruch.StatusFd.Equals(evm.FaelleBetonkantenbruchOben[kmaxFall].MassgBetonkantenbruch.StatusFd))
                            {
                                double Disx = 0;
                                for (var i = 0;
                                    i < evm.FaelleBetonkantenbruchOben[k].Betonkantenbrueche.Count();
                                    i++)
                                {
                                    Disx += evm.FaelleBetonkantenbruchOben[k].Betonkantenbrueche[i].StatusFd;
                                }

                                double Disy = 0;
                                for (var i = 0;
                                    i < evm.FaelleBetonkantenbruchOben[kmaxFall].Betonkantenbrueche.Count();
                                    i++)
                                {
                                    Disy += evm.FaelleBetonkantenbruchOben[kmaxFall].Betonkantenbrueche[i].StatusFd;
                                }

                                if (Disx > Disy)
                                {
                                    kmaxFall = k;
                                }
                            }
                        }

                        evm.MassgFallBetonkantenbruchOben = new Betonkantenbruch();
                        evm.MassgFallBetonkantenbruchOben =
                            evm.FaelleBetonkantenbruchOben[kmaxFall].MassgBetonkantenbruch;
                        // MassgFallOben records the governing case index for the top edge.
                        evm.MassgFallOben = kmaxFall;
                        break;
                }
            }
        }
    }
}
