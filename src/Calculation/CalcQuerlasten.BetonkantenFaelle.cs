/*
 * Builds the dowel sets that are checked against one edge, picked by the string "links", "rechts",
 * "unten" or "oben". The dowels in mvm.DuebelListe are grouped by their Rand value for that side
 * and sorted from the nearest group outward. Each method returns a three-level list: calculation
 * cases, then one dowel set per step away from the edge, then Duebel entries. The hole shape of
 * each entry added is rewritten: 2.5 across the edge with Rund false marks a slot, and Rund true
 * with 1 marks a round hole. rand must be one of the four strings, otherwise the grouping stays
 * null and the first query on it throws.
 */
using AnchorDesign.View;
using AnchorDesign.View.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media.Media3D;

namespace AnchorDesign.Calculation
{
    public abstract partial class CalcQuerlasten
    {
        #region Kantenfaelle EC2 Abschluss
        /// <summary>
        /// The case count comes from the nearest group of narrow holes. A group holding the nearest
        /// key takes one or two picked dowels. Every farther group starts with the entries of the
        /// previous set and then adds its own. mvm.DuebelListe must not be empty, or First()
        /// throws.
        /// </summary>
        private static List<List<List<Duebel>>> getBetonkantenFaelle(string rand)
        {
            IOrderedEnumerable<IGrouping<double, Duebel>> orderedList = null;
            IOrderedEnumerable<IGrouping<double, Duebel>> orderedList2 = null;
            switch (rand)
            {
                case "links":
                    // orderedList keeps only holes narrower than 2.5 across the edge, while
                    // orderedList2 keeps every dowel. Both sort ascending by key, so First() is
                    // the group nearest the edge.
                    orderedList = mvm.DuebelListe.Where(s => s.Loch.LangLoch.Breite < 2.5).GroupBy(s => s.RandLinks).OrderBy(newGroup => newGroup.Key);
                    orderedList2 = mvm.DuebelListe.GroupBy(s => s.RandLinks).OrderBy(newGroup => newGroup.Key);
                    break;
                case "rechts":
                    orderedList = mvm.DuebelListe.Where(s => s.Loch.LangLoch.Breite < 2.5).GroupBy(s => s.RandRechts).OrderBy(newGroup => newGroup.Key);
                    orderedList2 = mvm.DuebelListe.GroupBy(s => s.RandRechts).OrderBy(newGroup => newGroup.Key);
                    break;
                case "unten":
                    orderedList = mvm.DuebelListe.Where(s => s.Loch.LangLoch.Hoehe < 2.5).GroupBy(s => s.RandUnten).OrderBy(newGroup => newGroup.Key);
                    orderedList2 = mvm.DuebelListe.GroupBy(s => s.RandUnten).OrderBy(newGroup => newGroup.Key);
                    break;
                case "oben":
                    orderedList = mvm.DuebelListe.Where(s => s.Loch.LangLoch.Hoehe < 2.5).GroupBy(s => s.RandOben).OrderBy(newGroup => newGroup.Key);
                    orderedList2 = mvm.DuebelListe.GroupBy(s => s.RandOben).OrderBy(newGroup => newGroup.Key);
                    break;
            }
            var duebelListe = new List<List<List<Duebel>>>();
            // If no hole is narrower than 2.5, the unfiltered grouping takes its place, so the
            // cases are still counted from the nearest row.
            if (!orderedList.Any()) { orderedList = orderedList2; }
            // The nearest group's size minus one gives the number of cases, with at least one. For
            // example, 3 dowels give countFaelle 2 and two cases, while 1 or 2 dowels give a
            // single case.
            var countFaelle = orderedList.First().Count() - 1;
            duebelListe.Add(new List<List<Duebel>>());
            if (countFaelle > 0)
            {
                for (var i = 1; i < countFaelle; i++)
                {
                    duebelListe.Add(new List<List<Duebel>>());
                }
            }
            // flagge is reset for each case. Once it is set, it stays set for the later groups of
            // that case.
            for (var fall = 0; fall < duebelListe.Count(); fall++)
            {
                var countKante = 0;
                var flagge = false;
                for (var x = 0; x < orderedList2.Count(); x++)
                {
                    // A group at the nearest key takes only the one or two dowels picked for this
                    // case, not the whole group.
                    if (orderedList2.ElementAt(x).Key.Equals(orderedList.First().Key))
                    {
                        #region Punkt nah der Kante noch mit dazu nehmen
                        duebelListe[fall].Add(new List<Duebel>());
                        if (countKante > 0)
                        {
                            for (var a = 0; a < duebelListe[fall][countKante - 1].Count(); a++)
                            {
                                duebelListe[fall][x].Add(new Duebel(duebelListe[fall][x - 1][a])); //zur sicherheit näher an den Kanten kopieren des ersten falles
                            }
                        }
                        #endregion                        
                        // Case fall takes the dowel at index fall and, when the group holds more
                        // than one, also fall + 1. With 3 dowels, case 0 takes dowels 0 and 1, and
                        // case 1 takes dowels 1 and 2.
                        duebelListe[fall][countKante].Add(new Duebel(orderedList.ElementAt(0).ElementAt(fall)));                       //wird nur die Kante nah der Last mitgenommen
                        if (orderedList.ElementAt(0).Count() > 1)                        {
                            duebelListe[fall][countKante].Add(new Duebel(orderedList.ElementAt(0).ElementAt(fall + 1)));            //falls die   Kante zwei schrauben nah der Last hat muss auch der 2te dazu genommen werden
                        }
                        countKante++;
                        // A row of more than two dowels gets an extra set holding the whole group.
                        // Every dowel in it other than the one or two picked becomes a slot across
                        // the edge.
                        if (orderedList2.ElementAt(x).Count() > 2) //wenn zu rechnennde Position mehr als 2 schrauben mitrechnet schrauben sollen in anschluss muss ein separater wert mit mehr schrauben anhängen
                        {                            
                            duebelListe[fall].Add(new List<Duebel>());
                            if (countKante > 1)
                            {
                                for (var a = 0; a < duebelListe[fall][countKante - 2].Count(); a++)
                                {
                                    duebelListe[fall][countKante].Add(new Duebel(duebelListe[fall][countKante - 2][a])); //zur sicherheit näher an den Kanten kopieren des ersten falles
                                }
                            }
                            for (var xx = 0; xx < orderedList2.ElementAt(x).Count(); xx++)
                            {
                                duebelListe[fall][countKante].Add(new Duebel(orderedList2.ElementAt(x).ElementAt(xx)));
                                if (!orderedList2.ElementAt(x).ElementAt(xx).Id.Equals(orderedList.ElementAt(0).ElementAt(fall).Id))
                                {
                                    // The fall + 1 comparison runs only when the nearest group has
                                    // more than one dowel. The short-circuit keeps ElementAt in
                                    // range.
                                    if (orderedList.ElementAt(0).Count() <= 1 || !orderedList2.ElementAt(x).ElementAt(xx).Id.Equals(orderedList.ElementAt(0).ElementAt(fall + 1).Id))
                                    {
                                        duebelListe[fall][countKante].Last().Loch.LangLoch.Rund = false;
                                        if (rand == "links" || rand == "rechts") { duebelListe[fall][countKante].Last().Loch.LangLoch.Breite = 2.5; }
                                        if (rand == "oben" || rand == "unten") { duebelListe[fall][countKante].Last().Loch.LangLoch.Hoehe = 2.5; }
                                    }
                                }
                            }
                            countKante++;
                        }
                    }
                    else
                    {
                        #region Punkt nah der Kante noch mit dazu nehmen
                        // A farther group opens a new set that first receives the entries of the
                        // previous set, so each set grows outward.
                        duebelListe[fall].Add(new List<Duebel>());
                        if (countKante > 0)
                        {
                            for (var a = 0; a < duebelListe[fall][countKante - 1].Count(); a++)
                            {
                                duebelListe[fall][countKante].Add(new Duebel(duebelListe[fall][countKante - 1][a]));
                            }
                        }
                        #endregion
                        for (var xx = 0; xx < orderedList2.ElementAt(x).Count(); xx++)
                        {
                            duebelListe[fall][countKante].Add(new Duebel(orderedList2.ElementAt(x).ElementAt(xx)));

                            // This check runs only for a layout of exactly two dowels, both in the
                            // filtered grouping. It compares their X and Z offsets. For edge
                            // "unten" with dx 100 and dz 20, |dx| >= |dz|, so the pair lies along
                            // the edge, flagge is set and the hole keeps its shape.
                            if (mvm.DuebelListe.Count() == 2)
                            {
                            var Count_ = 0;
                            var flaggeX = 0.0;
                            var flaggeZ = 0.0;            

                            foreach (var e in orderedList) 
                            {                                
                                foreach (var r in e) { Count_++; }      //pruefen ob es genau zwei schrauben sind
                            }
                            if (Count_ == 2)
                            {
                                flaggeX = mvm.DuebelListe[0].MyPosition.X - mvm.DuebelListe[1].MyPosition.X;    //pruefen ob es anschlussfall links/rechts oder oben/unten ist
                                flaggeZ = mvm.DuebelListe[0].MyPosition.Z - mvm.DuebelListe[1].MyPosition.Z;
                                if (rand == "unten" || rand == "oben") { if (Math.Abs(flaggeX) >= Math.Abs(flaggeZ)) { flagge = true; } } //2 schrauben nebeneinander um bruchkante, anschlussfall rund rechnen
                                if (rand == "rechts" || rand == "links") { if (Math.Abs(flaggeZ) >= Math.Abs(flaggeX)) { flagge = true; } } //2 schrauben untereinander um bruchkante, anschlussfall rund rechnen
                            }
                            }
                             
                            // Without flagge, the dowel just added turns into a slot: Breite is
                            // set for the left and right edges, Hoehe for the top and bottom
                            // edges.
                            if (!flagge)
                            {
                                duebelListe[fall][countKante].Last().Loch.LangLoch.Rund = false;
                                if (rand == "links" || rand == "rechts") { duebelListe[fall][countKante].Last().Loch.LangLoch.Breite = 2.5; }
                                if (rand == "oben" || rand == "unten") { duebelListe[fall][countKante].Last().Loch.LangLoch.Hoehe = 2.5; }
                            }
                        }
                        countKante++;
                    }
                }
            }            
            return duebelListe;
        }
        /// <summary>
        /// Set i holds the groups 0 to i as round holes. For typ "LV", the groups beyond i are
        /// added as well, as slots. No filtering by hole size happens here.
        /// </summary>
        private static List<List<List<Duebel>>> getBetonkantenFaelle_filledEC2(string rand, string typ)
        {           
            IOrderedEnumerable<IGrouping<double, Duebel>> orderedList = null;
            switch (rand)
            {
                case "links":
                    orderedList = mvm.DuebelListe.GroupBy(s => s.RandLinks).OrderBy(newGroup => newGroup.Key);
                    break;
                case "rechts":
                    orderedList = mvm.DuebelListe.GroupBy(s => s.RandRechts).OrderBy(newGroup => newGroup.Key);
                    break;
                case "unten":
                    orderedList = mvm.DuebelListe.GroupBy(s => s.RandUnten).OrderBy(newGroup => newGroup.Key);
                    break;
                case "oben":
                    orderedList = mvm.DuebelListe.GroupBy(s => s.RandOben).OrderBy(newGroup => newGroup.Key);
                    break;
            }
            var duebelListe = new List<List<List<Duebel>>>();
            var countFaelle = 1;
            // Four cases are built when the selected Einwirkung has Id 3, otherwise one. The loop
            // body does not use fall, so every case gets the same content.
            if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 3) { countFaelle = 4; }
            duebelListe.Add(new List<List<Duebel>>());
            if (countFaelle > 0)
            {
                for (var i = 1; i < countFaelle; i++)
                {
                    duebelListe.Add(new List<List<Duebel>>());
                }
            }
            for (var fall = 0; fall < duebelListe.Count(); fall++)
            {
                var counter = orderedList.Count();
                for (var i = 0; i < counter; i++)
                {
                    duebelListe[fall].Add(new List<Duebel>());
                    for (var x = 0; x < orderedList.Count(); x++)
                    {
                        #region Kanten moeglich bis alle bei gepruftet sind
                        // For example, with three groups and i = 1, groups 0 and 1 go in as round
                        // 1 by 1 holes.
                        if (x <= i)
                        {
                            for (var xx = 0; xx < orderedList.ElementAt(x).Count(); xx++)
                            {
                                duebelListe[fall][i].Add(new Duebel(orderedList.ElementAt(x).ElementAt(xx)));
                                duebelListe[fall][i].Last().Loch.LangLoch.Rund = true;
                                duebelListe[fall][i].Last().Loch.LangLoch.Breite = 1;
                                duebelListe[fall][i].Last().Loch.LangLoch.Hoehe = 1;
                            }
                        }
                        #endregion
                    }
                    #region Anschlussfaelle pruefen
                    if (typ == "LV"){ 
                    for (var x = 0; x < orderedList.Count(); x++)
                    {                       
                        // The groups farther out than i are added with Rund false: 2.5 across the
                        // edge and 1 along it, so any earlier shape is overwritten.
                        if (x > i)
                        {
                            for (var xx = 0; xx < orderedList.ElementAt(x).Count(); xx++)
                            {
                                duebelListe[fall][i].Add(new Duebel(orderedList.ElementAt(x).ElementAt(xx)));
                                duebelListe[fall][i].Last().Loch.LangLoch.Rund = false;
                                if (rand == "links" || rand == "rechts") { duebelListe[fall][i].Last().Loch.LangLoch.Breite = 2.5;
                                    duebelListe[fall][i].Last().Loch.LangLoch.Hoehe = 1; }
                                if (rand == "oben" || rand == "unten") { duebelListe[fall][i].Last().Loch.LangLoch.Hoehe = 2.5;
                                    duebelListe[fall][i].Last().Loch.LangLoch.Breite = 1; }                                
                            }
                        }
                    }
                    }
                    #endregion
                }
            }
            return duebelListe;
        }
        #endregion
    }
}
