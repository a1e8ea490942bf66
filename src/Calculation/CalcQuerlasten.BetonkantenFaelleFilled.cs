/*
 * Builds the dowel sets for one edge, picked by "links", "rechts", "unten" or "oben", from the
 * dowels in mvm.DuebelListe. The dowels are grouped by their Rand value for that side, sorted from
 * the nearest group outward. When GapLLfilled is false, two more groupings are built: one of round
 * holes, and one of holes narrower than 2.5 across the edge that are not round. Which of four
 * branches runs depends on these groupings. Each branch adds sets that usually begin with the
 * previous set's entries and then add the next group, and it rewrites hole shapes on the entries
 * it adds. The result is a list of cases, each holding the growing sets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AnchorDesign.View;

namespace AnchorDesign.Calculation
{
    public abstract partial class CalcQuerlasten
    {
        /// <summary>
        /// The case count depends on the nearest group of narrow non-round holes. Each case walks
        /// the distance groups outward. j is the index of the newest set; it moves ahead of i
        /// whenever an extra set is inserted. rand must be one of the four strings, or rGroup stays
        /// null.
        /// </summary>
        private static List<List<List<Duebel>>> getBetonkantenFaelle_filled(string rand)
        {
            //längliche Löcher runden
            IOrderedEnumerable<IGrouping<double, Duebel>> dGroup2 = null, dGroup3 = null, rGroup = null;

            switch (rand)
            {
                case "links":

                    // The filtered groupings are built only when GapLLfilled is false. Otherwise
                    // dGroup2 and dGroup3 stay null, which routes every group into the first
                    // branch below.
                    if (!MainWindow.mainViewModel.InputViewModel.GapLLfilled)
                    {
                        //gerundete Löcher
                        dGroup2 = from s in mvm.DuebelListe
                                  where s.Loch.LangLoch.Rund
                                  group s by s.RandLinks
                                  into newGroup
                                  orderby newGroup.Key
                                  select newGroup;
                        //nicht gerundete Löcher
                        dGroup3 = from s in mvm.DuebelListe
                                  where s.Loch.LangLoch.Breite < 2.5 && !s.Loch.LangLoch.Rund
                                  group s by s.RandLinks
                                  into newGroup
                                  orderby newGroup.Key
                                  select newGroup;

                    }

                    //alle Löcher
                    rGroup = from s in mvm.DuebelListe
                             group s by s.RandLinks
                             into newGroup
                             orderby newGroup.Key
                             select newGroup;
                    break;

                case "rechts":

                    if (!MainWindow.mainViewModel.InputViewModel.GapLLfilled)
                    {
                        dGroup2 = from s in mvm.DuebelListe
                                  where s.Loch.LangLoch.Rund
                                  group s by s.RandRechts
                                    into newGroup
                                    orderby newGroup.Key
                                    select newGroup;

                        dGroup3 = from s in mvm.DuebelListe
                                  where s.Loch.LangLoch.Breite < 2.5 && !s.Loch.LangLoch.Rund
                                  group s by s.RandRechts
                                    into newGroup
                                    orderby newGroup.Key
                                    select newGroup;
                    }

                    rGroup = from s in mvm.DuebelListe
                             group s by s.RandRechts
                                into newGroup
                                orderby newGroup.Key
                                select newGroup;
                    break;

                case "unten":

                    if (!MainWindow.mainViewModel.InputViewModel.GapLLfilled)
                    {
                        dGroup2 = from s in mvm.DuebelListe
                                  where s.Loch.LangLoch.Rund
                                  group s by s.RandUnten
                                    into newGroup
                                    orderby newGroup.Key
                                    select newGroup;

                        // For the top and bottom edges, the width across the edge is Hoehe, so the
                        // filter tests Hoehe instead of Breite.
                        dGroup3 = from s in mvm.DuebelListe
                                  where s.Loch.LangLoch.Hoehe < 2.5 && !s.Loch.LangLoch.Rund
                                  group s by s.RandUnten
                                    into newGroup
                                    orderby newGroup.Key
                                    select newGroup;
                    }

                    rGroup = from s in mvm.DuebelListe
                             group s by s.RandUnten
                                into newGroup
                                orderby newGroup.Key
                                select newGroup;
                    break;

                case "oben":

                    if (!MainWindow.mainViewModel.InputViewModel.GapLLfilled)
                    {
                        dGroup2 = from s in mvm.DuebelListe
                                  where s.Loch.LangLoch.Rund
                                  group s by s.RandOben
                                    into newGroup
                                    orderby newGroup.Key
                                    select newGroup;

                        dGroup3 = from s in mvm.DuebelListe
                                  where s.Loch.LangLoch.Hoehe < 2.5 && !s.Loch.LangLoch.Rund
                                  group s by s.RandOben
                                    into newGroup
                                    orderby newGroup.Key
                                    select newGroup;
                    }

                    rGroup = from s in mvm.DuebelListe
                             group s by s.RandOben
                                into newGroup
                                orderby newGroup.Key
                                select newGroup;
                    break;
            }


            List<List<List<Duebel>>> _sortierteBetonkantenFaelle = new List<List<List<Duebel>>>();

            //Lochbeginn lässt sich nicht bestimmen, da mehrere Löcher gleichen Randabstand
            //haben können

            //Schleifenlänge für die Betonkantenfälle (alle weiteren Löcher für alle
            //Randabstände), (w-1), da ein Fall in 1. Schleife hinzugerechnet wird (0-4=0)
            //, daher kommen hier länglche, nicht gerundete Löcher nicht vor

            int anzahlWeitererRandParameter = 0;

            // The case count is taken from the nearest narrow group. If the nearest overall key is
            // also the nearest round key, it is the group's full size; otherwise it is the size
            // minus one. dGroup2 is always built together with dGroup3, so it is not null here.
            // For example, 3 narrow dowels with no round hole give 2.
            if (dGroup3 != null && dGroup3.Count() > 0)
            {
                if (dGroup2.Count() > 0)
                {
                    if (rGroup.First().Key.Equals(dGroup2.First().Key))
                    {
                        anzahlWeitererRandParameter = dGroup3.First().Count();
                    }
                    else
                    {
                        anzahlWeitererRandParameter = dGroup3.First().Count() - 1;
                    } //end if
                }
                else
                {
                    anzahlWeitererRandParameter = dGroup3.First().Count() - 1;
                } //end if
            } //end if


            //erste Schleife für ersten Fall mit erstem Rand Parameter

            _sortierteBetonkantenFaelle.Add(new List<List<Duebel>>());

            // At least one case exists, so zero or one produce a single case.
            if (anzahlWeitererRandParameter > 0)
            {
                for (int i = 1; i < anzahlWeitererRandParameter; i++)
                {
                    _sortierteBetonkantenFaelle.Add(new List<List<Duebel>>());
                }
            }

            //Schleife durch alle Fälle (w), hier läuft ein Fall pro erhaltenem Rand Parameter
            for (int k = 0; k < _sortierteBetonkantenFaelle.Count(); k++)
            {
                // j counts the sets filled so far in this case. It equals the index of the set
                // just added, even after extra sets. Once oneRow is set, it stays set for the
                // remaining groups of this case.
                int j = 0;
                bool oneRow = false;


                for (int i = 0; i < rGroup.Count(); i++)
                {
                    _sortierteBetonkantenFaelle[k].Add(new List<Duebel>());

                    // In this branch GapLLfilled is true. Every entry, whether taken over from the
                    // previous set or new from group i, is forced to a round 1 by 1 hole.
                    if (dGroup2 == null) //kein Loch rund
                    {

                        if (j > 0)
                        {
                            //Schleife Anzahl länglicher, nicht gerundeter Löcher im aktuellen Fall
                            for (int c = 0; c < _sortierteBetonkantenFaelle[k][j - 1].Count(); c++)
                            {
                                _sortierteBetonkantenFaelle[k][j].Add(new Duebel(_sortierteBetonkantenFaelle[k][j - 1][c]));
                                _sortierteBetonkantenFaelle[k][j].Last().Loch.LangLoch.Rund = true;
                                _sortierteBetonkantenFaelle[k][j].Last().Loch.LangLoch.Breite = 1.0;
                                _sortierteBetonkantenFaelle[k][j].Last().Loch.LangLoch.Hoehe = 1.0;
                            }
                        }
                        
                        for (int c = 0; c < rGroup.ElementAt(i).Count(); c++)
                        {

                            _sortierteBetonkantenFaelle[k][j].Add(new Duebel(rGroup.ElementAt(i).ElementAt(c)));
                            _sortierteBetonkantenFaelle[k][j].Last().Loch.LangLoch.Rund = true;
                            _sortierteBetonkantenFaelle[k][j].Last().Loch.LangLoch.Breite = 1.0;
                            _sortierteBetonkantenFaelle[k][j].Last().Loch.LangLoch.Hoehe = 1.0;

                        }

                        j++;


                    }
                    else if (dGroup3.Count() == 0)
                    {
                        //Randbedingung: gerundete Löcher können durch längliche nicht beeinflusst werden


                        if (dGroup2.Count() > 0 && rGroup.ElementAt(i).Key.Equals(dGroup2.First().Key))
                        {
                            // This branch has no narrow non-round hole. At the nearest round key,
                            // only the round dowels of that key are added.
                            if (j > 0)
                            {
                                //Schleife Anzahl länglicher, nicht gerundeter Löcher im aktuellen Fall
                                for (int c = 0; c < _sortierteBetonkantenFaelle[k][j - 1].Count(); c++)
                                {
                                    _sortierteBetonkantenFaelle[k][i].Add(new Duebel(_sortierteBetonkantenFaelle[k][j - 1][c]));
                                }
                            }

                            for (int c = 0; c < dGroup2.First().Count(); c++)
                            {
                                _sortierteBetonkantenFaelle[k][j].Add(new Duebel(dGroup2.First().ElementAt(c)));
                            }

                            j++;

                        }
                        else
                        {

                            // Any other group takes the previous set's entries plus all its own
                            // dowels, with their hole shapes unchanged.
                            if (j > 0)
                            {
                                //Schleife Anzahl länglicher, nicht gerundeter Löcher im aktuellen Fall
                                for (int c = 0; c < _sortierteBetonkantenFaelle[k][j - 1].Count(); c++)
                                {
                                    _sortierteBetonkantenFaelle[k][j].Add(new Duebel(_sortierteBetonkantenFaelle[k][j - 1][c]));
                                }
                            }
                            
                            for (int c = 0; c < rGroup.ElementAt(i).Count(); c++)
                            {
                                _sortierteBetonkantenFaelle[k][j].Add(new Duebel(rGroup.ElementAt(i).ElementAt(c)));
                            }

                            j++;

                        }

                    }
                    else if ((dGroup2.Count() == 0) || (dGroup3.First().Key < dGroup2.First().Key))
                    {
                        // This branch runs when no round hole exists or the narrow holes lie
                        // nearer than the round ones. In both situations the case count is the
                        // narrow group size minus one, with at least one.
                        if (rGroup.ElementAt(i).Key.Equals(dGroup3.First().Key))
                        {
                            // Case k takes narrow dowel k and, if there are more, k + 1. Because
                            // the cases number at most the group size minus one, k + 1 stays in
                            // range. For example, 3 dowels give case 0 dowels 0 and 1, and case 1
                            // dowels 1 and 2.
                            _sortierteBetonkantenFaelle[k][j].Add(new Duebel(dGroup3.ElementAt(0).ElementAt(k)));


                            //letztes Element "verschleppen" (Falls bei mehr als zwei länglichen, ungerunedeten Löchern pro Randabstand
                            //das letzte dieser i-ten länglichen Löcher in der länglichen Liste hier im i-ten Fall "verschleppt" werden soll
                            if (dGroup3.First().Count() > 1)
                            {
                                _sortierteBetonkantenFaelle[k][j].Add(new Duebel(dGroup3.First().ElementAt(k + 1)));
                            }

                            j++;

                            // A row of more than two narrow dowels gets an extra set. It holds the
                            // picked pair plus the remaining narrow dowels of that row, turned
                            // into slots across the edge.
                            if (dGroup3.First().Count() > 2)
                            {
                                //neue Liste anlegen
                                _sortierteBetonkantenFaelle[k].Add(new List<Duebel>());

                                if (j > 0)
                                {
                                    for (int c = 0; c < _sortierteBetonkantenFaelle[k][j - 1].Count(); c++)
                                    {
                                        _sortierteBetonkantenFaelle[k][j].Add(new Duebel(_sortierteBetonkantenFaelle[k][j - 1][c]));
                                    }
                                }

                                //anhängen der kleinen, länglichen Löcher an Liste
                                for (int c = 0; c < dGroup3.First().Count(); c++)
                                {
                                    int id = dGroup3.First().ElementAt(c).Id;

                                    // The Id check skips dowels already in the set, so the picked
                                    // pair keeps its shape and is not added twice.
                                    if (!_sortierteBetonkantenFaelle[k][j].Any(x => x.Id == (id)))
                                    {
                                        _sortierteBetonkantenFaelle[k][j].Add(new Duebel(dGroup3.First().ElementAt(c)));

                                        if (rand == "links" || rand == "rechts")
                                        {
                                            _sortierteBetonkantenFaelle[k][j].Last().Loch.LangLoch.Breite = 2.5;
                                        }
                                        else if (rand == "oben" || rand == "unten")
                                        {
                                            _sortierteBetonkantenFaelle[k][j].Last().Loch.LangLoch.Hoehe = 2.5;

                                        }

                                    }

                                }

                                j++;

                            }
                        }
                        else
                        {
                            if (j > 0)
                            {
                                for (int c = 0; c < _sortierteBetonkantenFaelle[k][j - 1].Count(); c++)
                                {
                                    _sortierteBetonkantenFaelle[k][j].Add(new Duebel(_sortierteBetonkantenFaelle[k][j - 1][c]));
                                }
                            }
                            
                            for (int c = 0; c < rGroup.ElementAt(i).Count(); c++)
                            {
                                _sortierteBetonkantenFaelle[k][j].Add(new Duebel(rGroup.ElementAt(i).ElementAt(c)));
                                // Farther groups add all their dowels. Only holes that are not
                                // round are widened to a 2.5 slot, and round holes stay as they
                                // are.
                                if (!_sortierteBetonkantenFaelle[k][j].Last().Loch.LangLoch.Rund)
                                {
                                    if (rand == "links" || rand == "rechts")
                                    {
                                        _sortierteBetonkantenFaelle[k][j].Last().Loch.LangLoch.Breite = 2.5;
                                    }
                                    else if (rand == "oben" || rand == "unten")
                                    {
                                        _sortierteBetonkantenFaelle[k][j].Last().Loch.LangLoch.Hoehe = 2.5;
                                    }
                                }
                            }

                            j++;

                        }

                    }
                    else
                    {
                        // This branch runs when round holes exist and lie at least as near as the
                        // narrow ones. The nearest round key adds its round dowels without the
                        // previous set's entries.
                        if (rGroup.ElementAt(i).Key.Equals(dGroup2.First().Key))
                        {

                            for (int c = 0; c < dGroup2.First().Count(); c++)
                            {
                                _sortierteBetonkantenFaelle[k][j].Add(new Duebel(dGroup2.First().ElementAt(c)));
                            }

                            if (rGroup.ElementAt(i).Key.Equals(dGroup3.First().Key))
                            {
                                // When the narrow row shares the round key, a set with fewer than
                                // two entries takes narrow dowel k. A fuller set takes dowel k -
                                // 1, and only from the second case onward.
                                if (_sortierteBetonkantenFaelle[k][j].Count() < 2 && dGroup3.First() != null)
                                {
                                    _sortierteBetonkantenFaelle[k][j].Add(new Duebel(dGroup3.First().ElementAt(k)));
                                }
                                else if (k > 0 && dGroup3.First() != null)
                                {
                                    _sortierteBetonkantenFaelle[k][j].Add(new Duebel(dGroup3.First().ElementAt(k - 1)));

                                }

                            }

                            j++;

                            // When the row holds more dowels than its round ones and more than two
                            // in total, an extra set adds the narrow dowels not yet present, as
                            // slots.
                            if (rGroup.ElementAt(i).Count() > dGroup2.First().Count() && rGroup.ElementAt(i).Count() > 2)
                            {
                                _sortierteBetonkantenFaelle[k].Add(new List<Duebel>());

                                if (j > 0)
                                {
                                    for (int c = 0; c < _sortierteBetonkantenFaelle[k][j - 1].Count(); c++)
                                    {
                                        _sortierteBetonkantenFaelle[k][j].Add(new Duebel(_sortierteBetonkantenFaelle[k][j - 1][c]));
                                    }
                                }

                                for (int c = 0; c < dGroup3.First().Count(); c++)
                                {

                                    int id = dGroup3.First().ElementAt(c).Id;

                                    if (!_sortierteBetonkantenFaelle[k][j].Any(x => x.Id == (id)))
                                    {
                                        _sortierteBetonkantenFaelle[k][j].Add(new Duebel(dGroup3.First().ElementAt(c)));

                                        if (rand == "links" || rand == "rechts")
                                        {
                                            _sortierteBetonkantenFaelle[k][j].Last().Loch.LangLoch.Breite = 2.5;
                                        }
                                        else if (rand == "oben" || rand == "unten")
                                        {
                                            _sortierteBetonkantenFaelle[k][j].Last().Loch.LangLoch.Hoehe = 2.5;

                                        }

                                    }

                                }

                                j++;

                            }

                        }

                        else
                        {
                            // Any other group takes the previous set's entries plus all its own
                            // dowels.
                            if (j > 0)
                            {
                                for (int c = 0; c < _sortierteBetonkantenFaelle[k][j - 1].Count(); c++)
                                {
                                    _sortierteBetonkantenFaelle[k][j].Add(new Duebel(_sortierteBetonkantenFaelle[k][j - 1][c]));
                                }
                            }

                            for (int c = 0; c < rGroup.ElementAt(i).Count(); c++)
                            {
                                _sortierteBetonkantenFaelle[k][j].Add(new Duebel(rGroup.ElementAt(i).ElementAt(c)));

                                // For exactly two dowels, the pair is compared by X and Z offset.
                                // For edge "links" with dz 80 and dx 10, |dz| >= |dx|, so they
                                // stand in one row along the edge, oneRow is set and no hole is
                                // widened.
                                if (mvm.DuebelListe.Count() == 2)
                                {
                                    double _distanceX = 0;
                                    double _distanceZ = 0;

                                    if (MainWindow.mainViewModel.InputViewModel.GapLLfilled ||
                                        dGroup3 != null || dGroup2.Count() > 0)
                                    {
                                        _distanceX = mvm.DuebelListe[0].MyPosition.X - mvm.DuebelListe[1].MyPosition.X;
                                        _distanceZ = mvm.DuebelListe[0].MyPosition.Z - mvm.DuebelListe[1].MyPosition.Z;

                                        if (rand == "unten" || rand == "oben")
                                        {
                                            //horizontaler Abstand
                                            if (Math.Abs(_distanceX) >= Math.Abs(_distanceZ))
                                            {
                                                oneRow = true;
                                            } //end if
                                        } //end if

                                        if (rand == "rechts" || rand == "links")
                                        {
                                            //vertikaler Abstand
                                            if (Math.Abs(_distanceZ) >= Math.Abs(_distanceX))
                                            {
                                                oneRow = true;
                                            } //end if
                                        } //end if

                                    } //end if

                                } //end if

                                // Unless the pair lies along the edge, each added hole that is not
                                // round becomes a 2.5 slot across the edge.
                                if (!oneRow && !_sortierteBetonkantenFaelle[k][j].Last().Loch.LangLoch.Rund)
                                {
                                    if (rand == "links" || rand == "rechts")
                                    {
                                        _sortierteBetonkantenFaelle[k][j].Last().Loch.LangLoch.Breite = 2.5;
                                    } //end if

                                    if (rand == "oben" || rand == "unten")
                                    {
                                        _sortierteBetonkantenFaelle[k][j].Last().Loch.LangLoch.Hoehe = 2.5;

                                    } //end if

                                } //end if

                            }


                            j++;

                        }

                    }




                }

            }
           
            // Each case holds one set per distance group, plus any extra sets inserted for rows of
            // more than two dowels.
            return _sortierteBetonkantenFaelle;

        } //end method
        
    }
}
