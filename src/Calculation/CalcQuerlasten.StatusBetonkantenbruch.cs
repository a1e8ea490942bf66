/*
 * Computes the concrete pryout check and the concrete edge-failure check for shear, writing every
 * result into the shared ErgebnisViewModel. massgebenderBetonausbruch_Orig splits the anchors into
 * failure bodies, derives each body's resistance from a basic value times area, edge,
 * reinforcement and eccentricity factors, and keeps the body with the highest utilisation.
 * statusBetonkantenbruch calls massgebenderBetonkantenbruch for each checked edge, adding an
 * unfactored pass for two-anchor layouts with nonzero MzdSP, then picks the governing edge and
 * raises the overall status values. psiT_YN reports the two-anchor case with nonzero MzdSP and
 * opposite shear signs.
 */
using AnchorDesign.Backend;
using AnchorDesign.View;
using AnchorDesign.View.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;

namespace AnchorDesign.Calculation
{
    public abstract partial class CalcQuerlasten
    {
        /// <summary>
        /// Builds the pryout failure bodies for the selected action and stores them in
        /// evm.PryoutBetonausbrueche when factored is true, otherwise in
        /// evm.PryoutBetonausbrueche_hef, then sets the matching governing entry. factored also
        /// decides whether bodies may be enlarged and which flag the path geometry receives. evm is
        /// passed by ref, but only its members are assigned.
        /// </summary>
        public static void massgebenderBetonausbruch_Orig(ref ErgebnisViewModel evm, bool factored)
        {
            double ccr = 0;
            double scr = 0;
            // Action Id 2 uses ccr = 2·hef and every other action uses 1.5·hef. For hef 100 that
            // gives ccr 200 or 150, and scr = 2·ccr gives 400 or 300.
            if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 2)
            {
                ccr = 2 * mvm.SelectedAnchor.SelectedHef;
                
            }
            else
            {
                ccr = 1.5 * mvm.SelectedAnchor.SelectedHef;
            }

            bool AufSeitensicherheit = false;
            scr = 2 * ccr;
            // Groups are formed with scr; each returned list yields either one joint body or one
            // body per anchor below.
            List<List<Duebel>> betongruppen = getBetongruppen(scr);
            List<List<Duebel>> Bruchkoerperflächen = new List<List<Duebel>>();
            // BruchkoerperEinzeln stays index-aligned with Bruchkoerperflächen, with one
            // single-body flag per body, and is read back by index in the loop further down.
            List<bool> BruchkoerperEinzeln = new List<bool>();

            foreach (List<Duebel> item in betongruppen)
            {
                // numRelevant counts anchors with any nonzero shear component; it becomes doIt
                // when all loaded anchors share their signs.
                int numRelevant = 0;
                for (int i = 0; i < item.Count; i++)
                {
                    if (!item[i].SelectedEinwirkungDuebel.Vxd.Equals(0) || !item[i].SelectedEinwirkungDuebel.Vyd.Equals(0))
                    {
                        numRelevant++;
                    }
                }

                double vxdSmallest = 0;
                double vxdBiggest = 0;
                // Only loaded anchors enter the search for the extreme Vxd and Vyd. With none
                // loaded, FirstOrDefault and LastOrDefault give 0 for all four values.
                vxdSmallest = item.Where(s => !s.SelectedEinwirkungDuebel.Vxd.Equals(0) || !s.SelectedEinwirkungDuebel.Vyd.Equals(0)).OrderBy(s => s.SelectedEinwirkungDuebel.Vxd).Select(s => s.SelectedEinwirkungDuebel.Vxd).FirstOrDefault();
                vxdBiggest = item.Where(s => !s.SelectedEinwirkungDuebel.Vxd.Equals(0) || !s.SelectedEinwirkungDuebel.Vyd.Equals(0)).OrderBy(s => s.SelectedEinwirkungDuebel.Vxd).Select(s => s.SelectedEinwirkungDuebel.Vxd).LastOrDefault();
                double vydSmallest = 0;
                double vydBiggest = 0;
                vydSmallest = item.Where(s => !s.SelectedEinwirkungDuebel.Vxd.Equals(0) || !s.SelectedEinwirkungDuebel.Vyd.Equals(0)).OrderBy(s => s.SelectedEinwirkungDuebel.Vyd).Select(s => s.SelectedEinwirkungDuebel.Vyd).FirstOrDefault();
                vydBiggest = item.Where(s => !s.SelectedEinwirkungDuebel.Vxd.Equals(0) || !s.SelectedEinwirkungDuebel.Vyd.Equals(0)).OrderBy(s => s.SelectedEinwirkungDuebel.Vyd).Select(s => s.SelectedEinwirkungDuebel.Vyd).LastOrDefault();

                int doIt = 0;
                // In each direction, both bounds must be below zero, above zero or both exactly
                // zero. Example: Vxd 2 and 3 with Vyd 0 passes and doIt becomes 2, while Vxd 2 and
                // -3, or 0 (with Vyd loaded) and 2, fails and doIt becomes 1.
                if (((vxdBiggest < 0 && vxdSmallest < 0) || (vxdBiggest > 0 && vxdSmallest > 0) || (vxdBiggest.Equals(0) && vxdSmallest.Equals(0))) &&
                    ((vydBiggest < 0 && vydSmallest < 0) || (vydBiggest > 0 && vydSmallest > 0) || (vydBiggest.Equals(0) && vydSmallest.Equals(0))))
                {
                    doIt = numRelevant;
                }
                else
                {
                    doIt = 1;
                }
                // doIt equal to 1 covers mixed signs and also a group with exactly one loaded
                // anchor. Every anchor of the group, loaded or not, then gets its own body holding
                // a new Duebel built from it, flagged single. A group with no loaded anchor has
                // doIt 0 and stays one joint body.
                if (doIt.Equals(1))
                {
                    AufSeitensicherheit = true;
                    foreach (Duebel item2 in item)
                    {
                        Bruchkoerperflächen.Add(new List<Duebel>());
                        Bruchkoerperflächen.Last().Add(new Duebel(item2));
                        BruchkoerperEinzeln.Add(true);
                    }
                }
                else
                {
                    // The joint body reuses the group list itself rather than a new list.
                    Bruchkoerperflächen.Add(item);
                    BruchkoerperEinzeln.Add(false);
                }
            }
            if (factored)
            {
                // The target list is replaced on every call, so earlier results for the same
                // factored value are dropped.
                evm.PryoutBetonausbrueche = new List<Betonausbruch>();
            }
            else
            {
                evm.PryoutBetonausbrueche_hef = new List<Betonausbruch>();
            }
            for (int i = 0; i < Bruchkoerperflächen.Count(); i++)
            {
                Betonausbruch betonausbruch = new Betonausbruch();
                // This body's single flag now drives the enlargement decision, the CMin lookup and
                // whether the per-anchor paths are merged.
                AufSeitensicherheit = BruchkoerperEinzeln[i];
                betonausbruch.DuebelGruppe = Bruchkoerperflächen[i];
                double Vyd = 0;
                double Vxd = 0;
                foreach (Duebel item in betonausbruch.DuebelGruppe)
                {
                    Vyd += item.SelectedEinwirkungDuebel.Vyd;
                    Vxd += item.SelectedEinwirkungDuebel.Vxd;
                }
                // FgEd is the resultant of the shear summed over the body; for example, Vxd 3 and
                // Vyd 4 give 5.
                betonausbruch.FgEd = Math.Sqrt(Math.Pow(Vyd, 2) + Math.Pow(Vxd, 2));


                bool StandardAnkergruppe = mvm.StdAnkergruppe;

                // Anchor groups with an ID strictly between 18000 and 19000 count as non-standard,
                // whatever mvm.StdAnkergruppe says.
                if (MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.ID > 18000 && MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.ID < 19000)
                {
                    StandardAnkergruppe = false;
                }
                betonausbruch.Id = i;
                // Only factored runs may enlarge a body, and then only a joint body, or a single
                // body in a standard group.
                if (factored == true && (AufSeitensicherheit == false || StandardAnkergruppe))
                {
                        /*
                         *cmax: maximaler Randabstand
                         *smax: maximaler Achsabstand
                         *factor: Faktor (Vergrößerung von ccr) auf den untersuchten Bruchkörper, aufgrund ungünstiger 
                         *        Abstände zwischen den Dübel einer Gruppe. cmax und smax begrenzen demzufolge die Größe der
                         *        Bruchkörperfläche
                         */
                        betonausbruch.CMax = Bemessung.getMaxRand(betonausbruch.DuebelGruppe, ccr);
                        betonausbruch.SMax = Bemessung.get_sMax(betonausbruch.DuebelGruppe, scr);

                        double factor1 = 0;
                        double factor2 = 0;
                        // With CMax above zero the factor is the larger of the two ratios.
                        // Example: ccr 150, scr 300, CMax 120 and SMax 360 give max(0.8, 1.2) =
                        // 1.2. The factor drops below 1 when both ratios do; a CMax of zero or
                        // less keeps it at 1.
                        if (betonausbruch.CMax > 0)
                        {
                            factor1 = (betonausbruch.CMax / ccr);
                            factor2 = (betonausbruch.SMax / scr);
                            betonausbruch.Factor = Math.Max(factor1, factor2);
                        }
                        else
                        {
                            betonausbruch.Factor = 1;
                        }
                            
                    }
                   
                    else
                    {
                        betonausbruch.Factor = 1;
                    }
               
                
                       
                betonausbruch.Ccr = ccr;
                betonausbruch.Scr = scr;
                // The primed values scale ccr, scr and hef by the factor. With factor 1.2 and hef
                // 100 they become 180, 360 and 120, and these feed F0Rk, A0N, the path geometry
                // and Psi_s.
                betonausbruch.CcrStrich = ccr * betonausbruch.Factor;
                betonausbruch.ScrStrich = scr * betonausbruch.Factor;
                betonausbruch.HefStrich = mvm.SelectedAnchor.SelectedHef * betonausbruch.Factor;


                // A single body takes the edge distance of its one anchor; a joint body takes the
                // group minimum requested with "V".
                if (AufSeitensicherheit)
                {
                    betonausbruch.CMin = Bemessung.getMinRandEinzelduebel(betonausbruch.DuebelGruppe.First());

                }
                else
                {
                    betonausbruch.CMin = Bemessung.getMinRand(betonausbruch.DuebelGruppe, "V");
                }



                /*
                 *Berechnung Charakteristische Grundtragfähigkeit
                 */
                betonausbruch.F0Rk = evm.K1 * Math.Sqrt(evm.Fck) * Math.Pow(betonausbruch.HefStrich, 1.5) / 1000;
                // For action Id 2, F0Rk is scaled by hef/200, or by 0.8·hef/200 when SelectedFws
                // Id is 4, using the unscaled hef; Math.Min keeps it from ever rising. Example:
                // hef 100 gives 0.5·F0Rk, or 0.4·F0Rk with Fws 4, while hef 300 leaves F0Rk
                // unchanged.
                if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 2)
                {
                    if (ivm.SelectedFws.Id == 4)
                    {
                        betonausbruch.F0Rk = Math.Min(0.8 * mvm.SelectedAnchor.SelectedHef / 200 * betonausbruch.F0Rk, betonausbruch.F0Rk);
                    }
                    else
                    {
                        betonausbruch.F0Rk = Math.Min(mvm.SelectedAnchor.SelectedHef / 200 * betonausbruch.F0Rk, betonausbruch.F0Rk);
                    }
                }
                
               

                /*
                 *Ideale Fläche (A0n) nach EN1992-4 Fig.4.4. Formel 4.5
                 */
                betonausbruch.A0N = Math.Pow(betonausbruch.ScrStrich, 2);

                // AN comes from the drawn path area and A0N is ScrStrich squared, so Psi_A
                // compares the actual area with the ideal square.
                betonausbruch.PathFlaechen = new List<PathGeometry>();
                
                /*
                 *getPathFlaecheEinzel gibt PathGeometry des Bruchkörpers für einen einzelnen Dübel an
                 */
                PathGeometry bruchkoerperflaecheNeu = new PathGeometry();
                // One path is added per anchor. negativchecker repeats the enlargement condition,
                // so the path routine receives factored only when the body was eligible for
                // enlargement.
                for (int ii = 0; ii < betonausbruch.DuebelGruppe.Count; ii++)
                {
                    bool negativchecker = factored;
                    if (factored == true && (AufSeitensicherheit == false || StandardAnkergruppe))
                    {
                        negativchecker = factored;
                    }
                    else
                    {
                        negativchecker = false;
                    }
                    // The path is sized from ScrStrich, Scr, SMax and CMax; SMax and CMax are only
                    // set on eligible bodies and otherwise keep whatever the new Betonausbruch
                    // holds.
                    betonausbruch.PathFlaechen.Add(Bemessung.getPathFlaecheEinzel("Q", betonausbruch.DuebelGruppe[ii], betonausbruch.ScrStrich, betonausbruch.Scr, betonausbruch.SMax, betonausbruch.CMax, negativchecker));

                    // For a joint body, each new path is unioned into the running geometry, which
                    // starts empty.
                    if (!AufSeitensicherheit)
                    {
                        bruchkoerperflaecheNeu = Geometry.Combine(betonausbruch.PathFlaechen.Last(), bruchkoerperflaecheNeu, GeometryCombineMode.Union, null);
                    }
                }
                
                // The union is appended last. PathFlaechen.Last() is therefore the merged area for
                // a joint body, and the anchor's own path for a single body, which holds exactly
                // one anchor.
                if (!AufSeitensicherheit)
                {
                    betonausbruch.PathFlaechen.Add(bruchkoerperflaecheNeu);
                }

                betonausbruch.AN = betonausbruch.PathFlaechen.Last().GetArea();



                /*
                 *Rechen- und Randfaktoren nach TB Nr.6 MBO Seite 9/10
                 */
                betonausbruch.Psi_A = betonausbruch.AN / betonausbruch.A0N;
                // Psi_s rises linearly with CMin/CcrStrich and is capped at 1. CMin 90 with
                // CcrStrich 180 gives 0.7 + 0.15 = 0.85; CMin at or beyond CcrStrich gives 1.
                betonausbruch.Psi_s = Math.Min(1, 0.7 + 0.3 * (betonausbruch.CMin / betonausbruch.CcrStrich));
                // Psi_re is 1 when SelectedFlaechenbewehrung Id is 0 or hef is at least 100.
                // Otherwise it is 0.5 + hef/200, which stays below 1 in that branch; hef 60 gives
                // 0.8.
                if (ivm.SelectedFlaechenbewehrung.Id == 0 || mvm.SelectedAnchor.SelectedHef >= 100)
                {
                    betonausbruch.Psi_re = 1;
                }
                else
                {
                    betonausbruch.Psi_re = 0.5 + (mvm.SelectedAnchor.SelectedHef) / 200; ;
                }

                /*
                 *Abminderfaktor bei Lastausmittigkeit, nach ZiE Seite 13 unten noch mit Auffassung einer Biegerotation
                 */
                double[] psies = new double[4];
                // getExzentrizitaet receives this body's summed Vxd and Vyd and returns four
                // values in fixed order: the distances ex and ey, then the factors Psi_ecx and
                // Psi_ecy.
                psies = getExzentrizitaet(betonausbruch.DuebelGruppe, Vxd, Vyd, betonausbruch.ScrStrich);
                betonausbruch.Dist_ex = psies[0];
                betonausbruch.Dist_ey = psies[1];
                betonausbruch.Psi_ecx = psies[2];
                betonausbruch.Psi_ecy = psies[3];

                /*
                 *Gesamttragfähigkeit basierend auf den gefhrlichsten Pryout-Rand
                 */
                
                
                betonausbruch.FRk = betonausbruch.F0Rk * betonausbruch.Psi_A * betonausbruch.Psi_s * betonausbruch.Psi_re * betonausbruch.Psi_ecx * betonausbruch.Psi_ecy;
                // AlphaH applies to every action; action Id 1 multiplies in three further
                // reductions.
                betonausbruch.FRk *= evm.AlphaH;
                if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 1)
                {
                    betonausbruch.FRk *= evm.AlphaEqVcpc;
                    betonausbruch.FRk *= evm.RedFactDeltaVeq;
                    betonausbruch.FRk *= evm.AlphaGap;
                }
                    
                
                /*
                 *Bemessungswert der Gesamttragfähigkeit
                 */


                betonausbruch.FRd = betonausbruch.FRk * mvm.SelectedAnchor.Av_k8 / evm.GammaMcp;

                /*
                 *Statuskoeffizient berechnen
                 */
                betonausbruch.StatusFd = Math.Round((betonausbruch.FgEd / betonausbruch.FRd), 4);

                // StatusFd is FgEd divided by FRd = FRk·Av_k8/GammaMcp, rounded to four decimals;
                // FgEd 12 with FRd 20 gives 0.6. factored then chooses which list receives the
                // body.
                if (factored)
                {
                    evm.PryoutBetonausbrueche.Add(betonausbruch);
                }
                else
                {
                    evm.PryoutBetonausbrueche_hef.Add(betonausbruch);
                }


            }

            // The governing body has the highest StatusFd. Because the comparison is strict, ties
            // keep the lowest index, and index 0 is taken when nothing beats it.
            int gefaehrlichsterBetonausbruch = 0;
            if (factored)
            {
                for (int i = 0; i < evm.PryoutBetonausbrueche.Count(); i++)
                {
                    if (evm.PryoutBetonausbrueche[i].StatusFd > evm.PryoutBetonausbrueche[gefaehrlichsterBetonausbruch].StatusFd)
                    {
                        gefaehrlichsterBetonausbruch = i;
                    }
                }
                evm.MassgPryoutBetonausbruch = new Betonausbruch();
                evm.MassgPryoutBetonausbruch = evm.PryoutBetonausbrueche[gefaehrlichsterBetonausbruch];
            }
            else
            {
                // The unfactored pass uses the same selection on the _hef list.
                for (int i = 0; i < evm.PryoutBetonausbrueche_hef.Count(); i++)
                {
                    if (evm.PryoutBetonausbrueche_hef[i].StatusFd > evm.PryoutBetonausbrueche_hef[gefaehrlichsterBetonausbruch].StatusFd)
                    {
                        gefaehrlichsterBetonausbruch = i;
                    }
                }
                evm.MassgPryoutBetonausbruch_hef = new Betonausbruch();
                evm.MassgPryoutBetonausbruch_hef = evm.PryoutBetonausbrueche_hef[gefaehrlichsterBetonausbruch];
            }
            
        }

        /// <summary>
        /// Runs the edge-failure check for each checked edge, then fixes the governing edge over
        /// the four stored edge cases and updates StatusVdc, StatusVdMax and StatusMax.
        /// </summary>
        public static void statusBetonkantenbruch(ref ErgebnisViewModel evm)
        {
            bool factored = false;
            // With exactly two anchors and a nonzero MzdSP, an extra unfactored pass runs first
            // for each checked edge; every layout then gets the factored pass below.
            if (MainWindow.mainViewModel.DuebelListe.Count() == 2)
            {
                
                //wegen technischem Biegemoment                        
                if (!ivm.SelectedEinwirkungen.MzdSP.Equals(0))
                {
                    if (ivm.RandRechtsChecked == true)
                    {
                        massgebenderBetonkantenbruch(ref evm, "rechts", factored);
                    }
                    if (ivm.RandObenChecked == true)
                    {
                        massgebenderBetonkantenbruch(ref evm, "oben", factored);
                    }
                    if (ivm.RandLinksChecked == true)
                    {
                        massgebenderBetonkantenbruch(ref evm, "links", factored);
                    }
                    if (ivm.RandUntenChecked == true)
                    {
                        massgebenderBetonkantenbruch(ref evm, "unten", factored);
                    }
                }
                
                
            }

            // The factored pass visits each checked edge in the order right, top, left, bottom.
            factored = true;
            if (ivm.RandRechtsChecked == true)
            {
                massgebenderBetonkantenbruch(ref evm, "rechts", factored);
            }
            if (ivm.RandObenChecked == true)
            {
                massgebenderBetonkantenbruch(ref evm, "oben", factored);
            }
            if (ivm.RandLinksChecked == true)
            {
                massgebenderBetonkantenbruch(ref evm, "links", factored);
            }
            if (ivm.RandUntenChecked == true)
            {
                massgebenderBetonkantenbruch(ref evm, "unten", factored);
            }

            // The overall case starts as a fresh entry with StatusFd 0, so under <= any stored
            // edge case replaces it, even one at 0.
            evm.MassgBetonkantenbruchGesamt = new Betonkantenbruch();
            // Edges are compared in the order top (2), bottom (4), right (1), left (3). Since <=
            // lets the later edge win a tie, equal values on top and left end with MassgRand 3.
            evm.MassgBetonkantenbruchGesamt.StatusFd = 0;


            /*
             *Massgeblicher Rand muss erst festdefiniert werden, da vorher nicht alle Fälle durchgegangen worden sind!!!
             *bei symmetrischen Angaben mehrere massgebende Fälle gefunden, also <= statt <
             */
            
            if (evm.MassgFallBetonkantenbruchOben != null && evm.MassgBetonkantenbruchGesamt.StatusFd <= evm.MassgFallBetonkantenbruchOben.StatusFd)
            {
                evm.MassgBetonkantenbruchGesamt = evm.MassgFallBetonkantenbruchOben;
                evm.MassgRand = 2;
            }
            if (evm.MassgFallBetonkantenbruchUnten != null && evm.MassgBetonkantenbruchGesamt.StatusFd <= evm.MassgFallBetonkantenbruchUnten.StatusFd)
            {
                evm.MassgBetonkantenbruchGesamt = evm.MassgFallBetonkantenbruchUnten;
                evm.MassgRand = 4;
            }
            if (evm.MassgFallBetonkantenbruchRechts != null && evm.MassgBetonkantenbruchGesamt.StatusFd <= evm.MassgFallBetonkantenbruchRechts.StatusFd)
            {
                evm.MassgBetonkantenbruchGesamt = evm.MassgFallBetonkantenbruchRechts;
                evm.MassgRand = 1;
            }
            if (evm.MassgFallBetonkantenbruchLinks != null && evm.MassgBetonkantenbruchGesamt.StatusFd <= evm.MassgFallBetonkantenbruchLinks.StatusFd)
            {
                evm.MassgBetonkantenbruchGesamt = evm.MassgFallBetonkantenbruchLinks;
                evm.MassgRand = 3;
            }

            /*
             *Wenn kein Randabstand
             */
            if (evm.MassgBetonkantenbruchGesamt.StatusFd.Equals(0))
            {
                // StatusFd still 0 means no edge case exists or all are at 0. This is reported as
                // StatusVdc -1, and StatusVdMax and StatusMax are left untouched.
                evm.StatusVdc = -1;
            }
            else
            {
                evm.StatusVdc = evm.MassgBetonkantenbruchGesamt.StatusFd;
                // A nonzero edge status can only raise StatusVdMax, which in turn can only raise
                // StatusMax.
                evm.StatusVdMax = Math.Max(evm.StatusVdMax, evm.StatusVdc);
                evm.StatusMax = Math.Max(evm.StatusVdMax, evm.StatusMax);
            }
        }

        /// <summary>
        /// Returns true only for exactly two anchors with nonzero MzdSP whose shear components
        /// point in strictly opposite directions. Vyd is compared when sx[1] is positive, and Vxd
        /// when sy[1] is positive.
        /// </summary>
        public static bool psiT_YN()
        {
            bool flag = false;
            if (MainWindow.mainViewModel.DuebelListe.Count() == 2)
            {
                if (!ivm.SelectedEinwirkungen.MzdSP.Equals(0))
                {
                    // The sy branch is reached only when Achsabstaende_sx has at most one entry. A
                    // longer sx list with sx[1] of zero or less returns false without looking at
                    // sy.
                    if (MainWindow.mainViewModel.InputViewModel.Achsabstaende_sx.Count > 1)
                    {
                        if (MainWindow.mainViewModel.InputViewModel.Achsabstaende_sx[1] > 0)
                        {
                            // A zero on either anchor satisfies both same-sign tests: Vyd 0 and -1
                            // returns false, while 2 and -1 sets the flag.
                            if ((MainWindow.mainViewModel.DuebelListe[0].GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id).Vyd >= 0 &&
                                MainWindow.mainViewModel.DuebelListe[1].GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id).Vyd >= 0) ||
                               (MainWindow.mainViewModel.DuebelListe[0].GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id).Vyd <= 0 &&
                               MainWindow.mainViewModel.DuebelListe[1].GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id).Vyd <= 0))
                            {
                                return false;
                            }
                            else
                            {
                                flag = true;
                            }
                        }
                    }
                    else if (MainWindow.mainViewModel.InputViewModel.Achsabstaende_sy.Count > 1 && MainWindow.mainViewModel.InputViewModel.Achsabstaende_sy[1] > 0)
                    {
                        // The same sign rule is applied to Vxd for spacing given in sy.
                        if ((MainWindow.mainViewModel.DuebelListe[0].GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id).Vxd >= 0 &&
                            MainWindow.mainViewModel.DuebelListe[1].GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id).Vxd >= 0) ||
                           (MainWindow.mainViewModel.DuebelListe[0].GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id).Vxd <= 0 &&
                           MainWindow.mainViewModel.DuebelListe[1].GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id).Vxd <= 0))
                        {
                            return false;
                        }
                        else
                        {
                            flag = true;
                        }
                    }
                }
            }
            return flag;
        }
    }
}
