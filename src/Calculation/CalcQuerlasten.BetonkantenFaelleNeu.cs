/*
 * Sorts the anchors of mvm.DuebelListe into rows of equal distance to the edge named by rand. For
 * each adjacent pair of anchors in the nearest row, it then builds a list of anchor sets that grow
 * step by step, one row at a time, away from that edge. Anchors added beyond the starting pair get
 * a non-round hole of 2.5 in Breite (left/right) or Hoehe (bottom/top). The one exception is a
 * two-anchor layout that runs mainly along the edge. The result is nested three levels deep: case,
 * then step, then anchors.
 */
using AnchorDesign.View;
using AnchorDesign.View.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;

namespace AnchorDesign.Calculation
{
    public abstract partial class CalcQuerlasten
    {
        //Ermittlung der Fälle für Pryout und Betonkantenbruch mit Dübellochbetrachtung
        static List<List<List<Duebel>>> getBetonkantenFaelle_neu(string rand)
        {
            // result keeps only anchors whose LangLoch.Breite (left/right) or LangLoch.Hoehe
            // (bottom/top) is below 2.5, while everyDueb keeps all anchors. Both are deferred
            // queries grouped by the chosen edge distance and sorted nearest first, and they run
            // again on every First, Count or ElementAt below.
            IOrderedEnumerable<IGrouping<double, Duebel>> result = null;
            IOrderedEnumerable<IGrouping<double, Duebel>> everyDueb = null;
            // Any rand other than the four names leaves both queries null, so result.Any() below
            // throws ArgumentNullException.
            switch (rand)
            {
                case "links":
                    result = from s in mvm.DuebelListe
                             where s.Loch.LangLoch.Breite < (2.5)
                             group s by s.RandLinks into newGroup
                             orderby newGroup.Key
                             select newGroup;
                    everyDueb = from s in mvm.DuebelListe
                                group s by s.RandLinks into newGroup
                                orderby newGroup.Key
                                select newGroup;
                    break;
                case "rechts":
                    result = from s in mvm.DuebelListe
                             where s.Loch.LangLoch.Breite < (2.5)
                             group s by s.RandRechts into newGroup
                             orderby newGroup.Key
                             select newGroup;
                    everyDueb = from s in mvm.DuebelListe
                                group s by s.RandRechts into newGroup
                                orderby newGroup.Key
                                select newGroup;

                    break;
                case "unten":
                    result = from s in mvm.DuebelListe
                             where s.Loch.LangLoch.Hoehe < (2.5)
                             group s by s.RandUnten into newGroup
                             orderby newGroup.Key
                             select newGroup;
                    everyDueb = from s in mvm.DuebelListe
                                group s by s.RandUnten into newGroup
                                orderby newGroup.Key
                                select newGroup;
                    break;

                case "oben":
                    result = from s in mvm.DuebelListe
                             where s.Loch.LangLoch.Hoehe < (2.5)
                             group s by s.RandOben into newGroup
                             orderby newGroup.Key
                             select newGroup;
                    everyDueb = from s in mvm.DuebelListe
                                group s by s.RandOben into newGroup
                                orderby newGroup.Key
                                select newGroup;
                    break;
            }


            List<List<List<Duebel>>> caseList = new List<List<List<Duebel>>>();


            // If no anchor passes the slot filter, the nearest row of all anchors is used instead.
            // With an empty mvm.DuebelListe, First() then throws InvalidOperationException.
            if (!result.Any()) { result = everyDueb; }
            // One case per adjacent pair in the nearest row: a row of 3 anchors gives caseCount 2,
            // and a row of 4 gives 3.
            int caseCount = result.First().Count() - 1;


            // The first case is always created, so a nearest row of 1 or 2 anchors (caseCount 0 or
            // 1) still yields exactly one case.
            caseList.Add(new List<List<Duebel>>()); //Dübel ohne Lochbetrachtung

            //Restlligen Fälle Erstellen
            for (int i = 1; i < caseCount; i++)
            {
                caseList.Add(new List<List<Duebel>>());
            }


            //Füllen der Liste mit Dübeln
            for (int i = 0; i < caseList.Count(); i++)
            {
                // k is the index of the next step in case i. Once the two-anchor check sets b, it
                // stays set for the rest of this case and keeps the holes of later rows unchanged.
                int k = 0;
                bool b = false;
                // Walks all rows nearest first. Each row adds one step, or two for a nearest row
                // of more than 2 anchors, so k can run ahead of j.
                for (int j = 0; j < everyDueb.Count(); j++)
                {
                    //Fall, dass an Gruppenrand liegt
                    if (everyDueb.ElementAt(j).Key.Equals(result.First().Key))
                    {
                        caseList[i].Add(new List<Duebel>()); //Fall ohne Lochbetrachtung
                        if (k > 0)
                        {
                            for (int m = 0; m < caseList[i][k - 1].Count(); m++)
                            {
                                caseList[i][j].Add(new Duebel(caseList[i][j - 1][m]));
                            }
                        }
                        // Case i starts from anchors i and i+1 of the nearest filtered row. With
                        // anchors A, B, C, case 0 takes A and B and case 1 takes B and C; a
                        // single-anchor row takes only A.
                        caseList[i][k].Add(new Duebel(result.First().ElementAt(i)));
                        if (result.First().Count() > 1)
                        {
                            caseList[i][k].Add(new Duebel(result.First().ElementAt(i + 1)));
                        }
                        k++; //Für Dübel ohne Lochbetrachtung
                        // A nearest row of more than 2 anchors gets a second step holding the
                        // whole row. That step is built on the step before the pair, not on the
                        // pair step itself.
                        if (everyDueb.ElementAt(j).Count() > 2)
                        {
                            caseList[i].Add(new List<Duebel>()); //Fall mit Lochbetrachtung
                            if (k > 1)
                            {
                                for (int l = 0; l < caseList[i][k - 2].Count(); l++)
                                {
                                    caseList[i][k].Add(new Duebel(caseList[i][k - 2][l]));
                                }
                            }
                            for (int l = 0; l < everyDueb.ElementAt(j).Count(); l++)
                            {
                                caseList[i][k].Add(new Duebel(everyDueb.ElementAt(j).ElementAt(l)));
                                // Every anchor of this row except the starting pair gets a
                                // non-round hole of 2.5. The Count() < 2 test stops ElementAt(i +
                                // 1) from being read when the row holds one anchor.
                                if (!everyDueb.ElementAt(j).ElementAt(l).Id.Equals(result.First().ElementAt(i).Id))
                                {
                                    if (result.First().Count() < 2 || !everyDueb.ElementAt(j).ElementAt(l).Id.Equals(result.First().ElementAt(i + 1).Id))
                                    {
                                        caseList[i][k].Last().Loch.LangLoch.Rund = false;
                                        if (rand == "links" || rand == "rechts")
                                        {
                                            caseList[i][k].Last().Loch.LangLoch.Breite = (2.5);
                                        }
                                        if (rand == "oben" || rand == "unten")
                                        {
                                            caseList[i][k].Last().Loch.LangLoch.Hoehe = (2.5);
                                        }

                                    }
                                }
                            }
                            k++;
                        }//end if (everyDueb.ElementAt(j).Count() > 2)
                    } //end FAll, dass an Gruppenrand liegt
                    else
                    //Fälle, die NICHT am Gruppenrand sind
                    {
                        // Each farther row adds one step: the anchors of the previous step plus
                        // the whole row.
                        caseList[i].Add(new List<Duebel>());
                        if (k > 0)
                        {
                            for (int l = 0; l < caseList[i][k - 1].Count(); l++)
                            {
                                caseList[i][k].Add(new Duebel(caseList[i][k - 1][l]));
                            }
                        }
                        for (int l = 0; l < everyDueb.ElementAt(j).Count(); l++)
                        {
                            caseList[i][k].Add(new Duebel(everyDueb.ElementAt(j).ElementAt(l)));

                            // This exception applies only when there are exactly two anchors in
                            // total and both pass the slot filter. If their offset runs mostly
                            // along the edge, b is set and their holes stay as they are. Example
                            // with rand "unten": X 0, Z 0 and X 100, Z 20 give |dx| 100 ≥ |dz| 20,
                            // so b becomes true.
                            if (mvm.DuebelListe.Count() == 2)
                            {
                                int dueb_anz_grp = 0;
                                double tempx = 0;
                                double tempz = 0;
                                foreach (var item in result)
                                {
                                    foreach (var itemDueb in item)
                                    {
                                        dueb_anz_grp++;
                                    }
                                }
                                if (dueb_anz_grp == 2)
                                {
                                    tempx = mvm.DuebelListe[0].MyPosition.X - mvm.DuebelListe[1].MyPosition.X;
                                    tempz = mvm.DuebelListe[0].MyPosition.Z - mvm.DuebelListe[1].MyPosition.Z;
                                    if (rand == "unten" || rand == "oben")
                                    {
                                        if (Math.Abs(tempx) >= Math.Abs(tempz))
                                        {
                                            b = true;
                                        }
                                    }
                                    if (rand == "rechts" || rand == "links")
                                    {
                                        if (Math.Abs(tempz) >= Math.Abs(tempx))
                                        {
                                            b = true;
                                        }
                                    }
                                }
                            }
                            // Unless b is set, each anchor of the row gets the 2.5 non-round hole
                            // as it is added, just like the extra anchors of the nearest row.
                            if (!b)
                            {
                                caseList[i][k].Last().Loch.LangLoch.Rund = false;
                                if (rand == "links" || rand == "rechts")
                                {
                                    caseList[i][k].Last().Loch.LangLoch.Breite = (2.5);
                                }
                                if (rand == "oben" || rand == "unten")
                                {
                                    caseList[i][k].Last().Loch.LangLoch.Hoehe = (2.5);
                                }
                            }
                        }
                        k++;
                    } //end Fälle, die nicht am Gruppenrand sind
                }
            }
            // Each case lists steps that grow outward from the edge, and each step lists its
            // anchors.
            return caseList;
        }
    }
}
