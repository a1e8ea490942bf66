/*
 * Supports the shear checks of CalcQuerlasten in four ways: it groups the anchors whose zones
 * toward one concrete edge overlap, computes a concrete edge resistance from three distances,
 * computes a pry-out resistance for a single anchor, and sums or takes the largest of the spacings
 * of loaded anchors along an edge. The grouping works in two passes. The first builds, for each
 * anchor, the list of anchors whose window of ±1.5 × edge distance on the edge axis overlaps its
 * own. The second merges those lists wherever they share an anchor. The resistance methods read
 * the load case, concrete state, strength, thickness and reinforcement from the shared ivm and the
 * chosen anchor from mvm, so these must be set before any call.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace AnchorDesign.Calculation
{
    public abstract partial class CalcQuerlasten
    {
        // Aufteilung der Duebelgruppe in Unter-Duebelgruppe, damit nur diejenigen Duebel bzgl. eines Randes untersucht
        // werden, die sich auch beeinflussen
        private static List<List<View.Duebel>> getBetongruppenBKB(string rand, List<View.Duebel> duebelliste)
        {
            // vorab Betongruppenliste für jeden Dübel
            List<List<View.Duebel>> myBetongruppen = new List<List<View.Duebel>>();
            // First pass: anchor i's window is its position ±1.5 times its own distance to the
            // chosen edge, and group i collects every anchor j, i itself included, whose window
            // overlaps it. Example for "unten": anchors at X = 0, 100 and 400 with RandUnten = 60
            // give windows [-90, 90], [10, 190] and [310, 490], so anchors 0 and 1 each group {0,
            // 1} and anchor 2 groups only {2}.
            for (int i = 0; i < duebelliste.Count(); i++)
            {
                // default values for oben and x-axis for rand=unten
                double xMin = 0; double xMax = 0; double zMin = 0; double zMax = 0;

                // initialize empty list for each duebel
                myBetongruppen.Add(new List<View.Duebel>());

                // define win-dimensions for current duebel/rand
                switch (rand)
                {
                    // Only the coordinate along the edge matters: unten/oben set an X window and
                    // links/rechts a Z window. Any other string adds nobody, so the method returns
                    // an empty list.
                    case "unten":
                        xMin = duebelliste[i].MyPosition.X - 1.5 * duebelliste[i].RandUnten;
                        xMax = duebelliste[i].MyPosition.X + 1.5 * duebelliste[i].RandUnten;
                        break;
                    case "oben":
                        xMin = duebelliste[i].MyPosition.X - 1.5 * duebelliste[i].RandOben;
                        xMax = duebelliste[i].MyPosition.X + 1.5 * duebelliste[i].RandOben;
                        break;
                    case "links":
                        zMin = duebelliste[i].MyPosition.Z - 1.5 * duebelliste[i].RandLinks;
                        zMax = duebelliste[i].MyPosition.Z + 1.5 * duebelliste[i].RandLinks;
                        break;
                    case "rechts":
                        zMin = duebelliste[i].MyPosition.Z - 1.5 * duebelliste[i].RandRechts;
                        zMax = duebelliste[i].MyPosition.Z + 1.5 * duebelliste[i].RandRechts;
                        break;
                    default:
                        break;
                }

                // myBetongruppen.Last() is the group just added for anchor i, so this inner loop
                // fills exactly that list.
                for (int j = 0; j < duebelliste.Count(); j++)
                {
                    // default for x-axis
                    double xMinJ = 0; double xMaxJ = 0; double zMinJ = 0; double zMaxJ = 0;

                    switch (rand)
                    {
                        case "unten":
                            xMinJ = duebelliste[j].MyPosition.X - 1.5 * duebelliste[j].RandUnten;
                            xMaxJ = duebelliste[j].MyPosition.X + 1.5 * duebelliste[j].RandUnten;

                            // case overlapping to the right AND no y-Offset
                            if (duebelliste[j].MyPosition.X >= duebelliste[i].MyPosition.X)
                            {
                                // If j lies at or past i on the axis, overlap means i's upper
                                // bound reaches j's lower bound; otherwise j's upper bound must
                                // reach i's lower bound. Touching windows count as overlapping
                                // because the tests use >= and <=.
                                if (xMax >= xMinJ) { myBetongruppen.Last().Add(duebelliste[j]); };
                            }
                            else if (xMin <= xMaxJ) { myBetongruppen.Last().Add(duebelliste[j]); }

                            break;

                        case "oben":
                            xMinJ = duebelliste[j].MyPosition.X - 1.5 * duebelliste[j].RandOben;
                            xMaxJ = duebelliste[j].MyPosition.X + 1.5 * duebelliste[j].RandOben;

                            // case overlapping to the right AND no y-Offset
                            if (duebelliste[j].MyPosition.X >= duebelliste[i].MyPosition.X)
                            {
                                if (xMax >= xMinJ) { myBetongruppen.Last().Add(duebelliste[j]); };
                            }
                            else if (xMin <= xMaxJ) { myBetongruppen.Last().Add(duebelliste[j]); }

                            break;

                        case "links":
                            zMinJ = duebelliste[j].MyPosition.Z - 1.5 * duebelliste[j].RandLinks;
                            zMaxJ = duebelliste[j].MyPosition.Z + 1.5 * duebelliste[j].RandLinks;

                            if (duebelliste[j].MyPosition.Z >= duebelliste[i].MyPosition.Z)
                            {
                                if(zMax >= zMinJ) { myBetongruppen.Last().Add(duebelliste[j]); };
                            }
                            else if(zMin <= zMaxJ) { myBetongruppen.Last().Add(duebelliste[j]); };

                            break;

                        case "rechts":
                            zMinJ = duebelliste[j].MyPosition.Z - 1.5 * duebelliste[j].RandRechts;
                            zMaxJ = duebelliste[j].MyPosition.Z + 1.5 * duebelliste[j].RandRechts;

                            if (duebelliste[j].MyPosition.Z >= duebelliste[i].MyPosition.Z)
                            {
                                if (zMax >= zMinJ) { myBetongruppen.Last().Add(duebelliste[j]); };
                            }
                            else if (zMin <= zMaxJ) { myBetongruppen.Last().Add(duebelliste[j]); };

                            break;
                        default:
                            break;
                    }
                }
            }

            // combine groups with overlapping AND remove duplicates
            List<List<View.Duebel>> totalBetongruppen = new List<List<View.Duebel>>();
            // Second pass: for every anchor i, each first-pass group containing it is folded into
            // totalBetongruppen and joins every result group it shares an anchor with. Anchors
            // linked through a chain of overlaps therefore end in one group; the example above
            // yields {0, 1} and {2}. A group holding several anchors is folded once per anchor it
            // holds.
            for (int i = 0; i < duebelliste.Count(); i++)
            {
                // loop for finding overlapping of groups
                for (int j = 0; j < duebelliste.Count(); j++)
                {
                    // if element is in group
                    if (myBetongruppen[j].Contains(duebelliste[i]))
                    {
                        // if totalBetongruppen is empty
                        if (totalBetongruppen.Count < 1)
                        {
                            // The first matching group seeds the result list.
                            totalBetongruppen.Add(new List<View.Duebel>());
                            totalBetongruppen[totalBetongruppen.Count() - 1] = myUnion(totalBetongruppen[totalBetongruppen.Count() - 1], myBetongruppen[j].ToList());
                        }
                        else
                        {
                            // Variable to track if myBetongruppen[j] overlaps a group in totalBetongruppen
                            bool found = false;
                            // first holds the lowest result index that overlaps group j. Any later
                            // overlapping group k is merged into it and removed, and k is
                            // decremented so the element shifted into slot k is not skipped.
                            int first = -1;
                            for (int k = 0; k < totalBetongruppen.Count(); k++)
                            {
                                // Intersect and Contains compare Duebel instances with their
                                // default equality comparer.
                                if (totalBetongruppen[k].Intersect(myBetongruppen[j]).Any())
                                {
                                    if (first < 0)
                                    {
                                        totalBetongruppen[k] = myUnion(totalBetongruppen[k], myBetongruppen[j].ToList());
                                        first = k;
                                        found = true;
                                    }
                                    else
                                    {
                                        // merge further overlapping group into the first one
                                        totalBetongruppen[first] = myUnion(totalBetongruppen[first], totalBetongruppen[k]);
                                        totalBetongruppen.RemoveAt(k);
                                        k--;
                                    }
                                }
                            }

                            // Add a new group if the element was not found in any existing group
                            if (!found)
                            {
                                // No result group shares an anchor with group j, so it starts a
                                // new one.
                                totalBetongruppen.Add(new List<View.Duebel>());
                                totalBetongruppen[totalBetongruppen.Count() - 1] = myUnion(totalBetongruppen[totalBetongruppen.Count() - 1], myBetongruppen[j].ToList());
                            }
                        }
                    }
                }
            }
            // An empty duebelliste gives an empty result.
            return totalBetongruppen;
        }

        /// <summary>
        /// Returns the characteristic edge resistance: vr0 times the area ratio A_vc / A_v0c and
        /// psi_vc, psi_vh and psi_vre. Example with c2 = 200, c1 = 100, c3 = 120 and thickness 150:
        /// none reaches 1.5 × c2 = 300, so c2 becomes max(120, 150) / 1.5 = 100. Then A_vc = (120 +
        /// 100) × 150 = 33000, A_v0c = 4.5 × 200² = 180000, psi_vc = 0.7 + 0.3 × 100 / 150 = 0.9
        /// and psi_vh = 1.
        /// </summary>
        private static double getVRkc2(double c1, double c2, double c3)
        {
            // kc2: Faktor für den charakteristischen Widerstand auf dem Beton mit 1,7 bzw. 2,4
            double kc = 0.0;
            // Any load case with Id above zero uses 1.7 whatever the concrete state, so the
            // seismic case Id 2 always gets 1.7. Otherwise concrete state 0 gives 1.7 and any
            // other state 2.4.
            if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id > 0)
            {
                kc = 1.7;
            }else if (ivm.SelectedBetonZustand.Id == 0)
            {
                kc = 1.7;
            }
            else
            {
                kc = 2.4;
            }
            // vr0: Grundbetonkantenbruchlast ohne Randabstände
            double power1 = 0.1 * Math.Pow(mvm.SelectedAnchor.Av_lf / c2, 0.5);
            double power2 = 0.1 * Math.Pow(mvm.SelectedAnchor.Av_dnom / c2, 0.2);
            double vr0 = kc * Math.Pow(mvm.SelectedAnchor.Av_dnom, power1) * Math.Pow(mvm.SelectedAnchor.Av_lf, power2) * Math.Sqrt(ivm.Fck) * Math.Pow(c2, 1.5) / 1000;

            // Abminderung Erdbeben
            if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 2)
            {
                // In the seismic load case (Id 2), vr0 drops to 20 % when Fws has Id 4 and to 25 %
                // otherwise.
                if (ivm.SelectedFws.Id == 4)
                {
                    vr0 = 0.2 * vr0;
                }else
                {
                    vr0 = 0.25 * vr0;
                }
            }

            //A_v0.c: Fläche ohne Randabstände
            double A_v0c = 4.5 * Math.Pow(c2, 2);

            // if-abfrage: Test bzgl. Abstände unten und links
            if (c3 <= 1.5 * c2)
            {
                // c2 is lowered only if c1, c3 and the thickness all stay within 1.5 × c2; it
                // becomes the larger of max(c3, c1) and the thickness, divided by 1.5. A c3 above
                // 1.5 × c2 is capped there instead, and c1 is limited to 1.5 × c2 inside the area
                // formula.
                if (Math.Max(c3, c1) <= 1.5 * c2 && ivm.DickehText <= 1.5*c2)
                {
                    // Zwischenwert
                    double c11 = Math.Max(c3, c1)/1.5;
                    double c22 = ivm.DickehText/1.5;

                    c2 = Math.Max(c11, c22);

                }
            }
            else { c3 = 1.5 * c2; }

            // A_c.c: Fläche mit Randabständen und Plattendicke begrenzt
            double A_vc = (c3 + Math.Min(c1, 1.5 * c2)) * Math.Min(ivm.DickehText, 1.5 * c2);

            // psi_c.c: Faktor für die Querkraftexzentrizität
            // EXZENT = c3
            double psi_vc = 0.0;
            // Math.Min(1, …) never binds, because the inner minimum cannot exceed 1.5 × c2; psi_vc
            // thus lies between 0.7 and 1 for non-negative distances. psi_vh exceeds 1 only when
            // 1.5 × c2 exceeds the thickness; for example, 300 against 75 gives 2.
            psi_vc = Math.Min(1, 0.7 + 0.3 * (Math.Min(c3, Math.Min(c1, 1.5 * c2)) / (1.5 * c2)));

            // psi_h.c: Faktor für die Bauteildicke
            double psi_vh = Math.Max(1.0, Math.Sqrt(1.5 * c2 / ivm.DickehText));

            // psi_re.c: Faktor für die Randbewehrung
            double psi_vre = 0.0;
            // Concrete state 1 keeps psi_vre at 1.0. For any other state, Randbewehrung Id 1 gives
            // 1.2, and Id 2 gives 1.4 only if Av_hef reaches 2.5 times the cover; otherwise
            // psi_vre stays 1.0.
            if (ivm.SelectedBetonZustand.Id == 1)
            {
                psi_vre = 1.0;
            }else
            {
                psi_vre = 1.0;
                double h_ef = 2.5 * ivm.BetondeckungText;

                if (ivm.SelectedRandbewehrung.Id == 1) { psi_vre = 1.2; }
                else if (ivm.SelectedRandbewehrung.Id == 2 && mvm.SelectedAnchor.Av_hef >= h_ef) { psi_vre = 1.4; }
            }

            // Ergebnis
            return vr0 * A_vc / A_v0c * psi_vc * psi_vh * psi_vre;
        }

        /// <summary>
        /// Returns the design pry-out resistance of one anchor. This is the basic value from kf,
        /// fck and the selected hef, times the ratio of the projected area around the anchor to
        /// ceffcp_x², times psi_vcp, psi_vh, Av_k8 and AlphaH, divided by GammaMcV. evm is only
        /// read here.
        /// </summary>
        private static double getVRdcp2(ref View.ViewModels.ErgebnisViewModel evm, View.Duebel duebel)
        {
            // ceffcp: effektive Randabstände für den Betonausbruch auf der lastabgewandten Seite
            double ceffcp_i = 0.0;
            double ceffcp_x = 0.0;
            // The effective distance is 2 × hef in the seismic case (Id 2) and 1.5 × hef
            // otherwise, and ceffcp_x is twice that. For example, hef = 80 gives 120 and 240, so
            // A_vcp0 is 57600.
            if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 2)
            {
                ceffcp_i = 2 * mvm.SelectedAnchor.SelectedHef;
            }
            else
            {
                ceffcp_i = 1.5 * mvm.SelectedAnchor.SelectedHef;
            }
            ceffcp_x = 2.0 * ceffcp_i;

            // cmin
            double cmin;
            // cmin enters psi_vcp relative to ceffcp_i; for example, cmin = 60 with ceffcp_i = 120
            // gives 0.7 + 0.3 × 0.5 = 0.85.
            cmin = Bemessung.getMinRandEinzelduebel(duebel);

            // k.f
            double kf = 0.0;
            // Concrete state 0 takes Av_kcrN, and any other state takes Av_kucrN.
            if (ivm.SelectedBetonZustand.Id == 0)
            {
                kf = mvm.SelectedAnchor.Av_kcrN;
            }
            else
            {
                kf = mvm.SelectedAnchor.Av_kucrN;
            }

            //VRk.cp.0: Grundkantenbruchlast ohne Randabstände der Ankerplatte
            double vrdcp0 = kf * Math.Sqrt(ivm.Fck) * Math.Pow(mvm.SelectedAnchor.SelectedHef, 1.5) / 1000;

            //Abminderung Erdbeben
            if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 2)
            {
                if (ivm.SelectedFws.Id == 4)
                {
                    // The seismic factor hef / 200 (times 0.8 for Fws Id 4) is capped at 1 by
                    // Math.Min. hef = 100 leaves 50 % (40 % for Fws 4), while hef of at least 200
                    // (250 for Fws 4) leaves vrdcp0 unchanged.
                    vrdcp0 = Math.Min(0.8 * mvm.SelectedAnchor.SelectedHef / 200 * vrdcp0, vrdcp0);
                }
                else
                {
                    vrdcp0 = Math.Min(mvm.SelectedAnchor.SelectedHef / 200 * vrdcp0, vrdcp0);
                }
            }

            //A_v0cp: Projizierte Querschnittslaeche des Ausbruch-Prisma awf der Modelloberfläche 
            // ohne den Einfluss von Randabständen der Ankerplatte
            double A_vcp0 = Math.Pow(ceffcp_x, 2);
            // A_vcp: Projizierte Querschnittsfläche des Ausbruch-Prisma mit Randabständen.
            double A_vcp = Bemessung.getPathFlaecheEinzel("Q", duebel, ceffcp_x, ceffcp_x, 0, 0, false).GetArea();

            //psi_c.cp
            double psi_vcp = Math.Min(1, 0.7 + 0.3 * (cmin / ceffcp_i));

            //psi_h.cp
            double psi_vh = 0.5 + mvm.SelectedAnchor.SelectedHef / 200;

            //test psi_h>1
            if (ivm.SelectedFlaechenbewehrung.Id == 0 || mvm.SelectedAnchor.SelectedHef >= 100)
            {
                // psi_vh = 0.5 + hef / 200 applies only when SelectedFlaechenbewehrung Id is not 0
                // and hef is below 100, e.g. hef = 80 gives 0.9; otherwise psi_vh is 1.
                psi_vh = 1.0;
            }

            //---Ergebnisbestimmung des minimalen Grenzzustandes---
            double myerg = vrdcp0 * A_vcp / A_vcp0 * psi_vcp * psi_vh * mvm.SelectedAnchor.Av_k8 * evm.AlphaH / evm.GammaMcV;

            // Load case Id 1 additionally multiplies by AlphaEqVcpc, RedFactDeltaVeq and AlphaGap.
            // The earlier reductions key on Id 2, so no load case gets both.
            if(ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 1)
            {
                myerg *= evm.AlphaEqVcpc*evm.RedFactDeltaVeq*evm.AlphaGap;
            }
            return myerg;
        }

        /// <summary>
        /// Takes the anchors whose distance to the given edge equals that of the last anchor (exact
        /// double comparison) and whose Vresd is above 0 in the selected load case. With type
        /// "sMax" it returns the largest spacing between neighbours; with any other type it returns
        /// the sum of those spacings, each capped at 3 × c1.
        /// </summary>
        private static double getAchsabstand(string rand, List<View.Duebel> gruppeEbene, double c1, string type)
        {
            double achsabstand = 0.0;
            double serviceMax = 0.0;
            IOrderedEnumerable<View.Duebel> query = null;

            // rand must be one of the four strings, since any other leaves query null and
            // query.Count() then throws ArgumentNullException. gruppeEbene must not be empty,
            // because Last() runs when the query is enumerated.
            switch (rand)
            {
                case "rechts":
                    query = from s in gruppeEbene
                            where s.RandRechts.Equals(gruppeEbene.Last().RandRechts) &&
                                s.GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id).Vresd > 0
                            orderby s.MyPosition.Z ascending
                            select s;
                    break;
                case "links":
                    query = from s in gruppeEbene
                            where s.RandLinks.Equals(gruppeEbene.Last().RandLinks) &&
                                s.GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id).Vresd > 0
                            orderby s.MyPosition.Z ascending
                            select s;
                    break;
                case "oben":
                    query = from s in gruppeEbene
                            where s.RandOben.Equals(gruppeEbene.Last().RandOben) &&
                                s.GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id).Vresd > 0
                            orderby s.MyPosition.X ascending
                            select s;
                    break;
                case "unten":
                    query = from s in gruppeEbene
                            where s.RandUnten.Equals(gruppeEbene.Last().RandUnten) &&
                                s.GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id).Vresd > 0
                            orderby s.MyPosition.X ascending
                            select s;
                    break;
                default:
                    break;
            }

            // Neighbours follow the edge axis: Z for links/rechts, X for oben/unten. With fewer
            // than two matching anchors the loop does not run and both results are 0. Example with
            // spacings 80 and 200 and c1 = 50: the sum is 80 + 150 = 230 and sMax is 200.
            for (int i = 1; i < query.Count(); i++)
            {
                // The spacing comes from the earlier anchor's Achsabstaende, indexed by the next
                // anchor's Id.
                double achsabstandElement = query.ElementAt(i - 1).Achsabstaende[query.ElementAt(i).Id];
                achsabstand += (achsabstandElement < 3 * c1) ? achsabstandElement : 3 * c1;
                serviceMax = (serviceMax < achsabstandElement) ? achsabstandElement : serviceMax;
            }

            // Any type other than "sMax" returns the capped sum.
            if (type == "sMax")
            {
                return serviceMax;
            }
            return achsabstand;
        }
    }
}
