/*
 * Computes the shear inputs for the concrete edge check of an anchor group at one side of the
 * plate. getQuerlastFall passes anchor positions, slot flags and either the shear forces or the
 * torsion moment to Quer.Shear, retries its calculation, and returns each anchor's x/y share
 * indexed by anchor Id. getQuerlastEbene calls it twice, combines the two shares with factor kT,
 * sums one edge group's components by sign into up to two load cases (resultant, angle,
 * eccentricity), and writes the intermediate values to a text report. getExzentrizitaet derives
 * eccentricities and reduction factors, printGeometry collects path points, and getBetongruppen
 * clusters loaded anchors by distance, all reading shared static view-model state.
 */
using AnchorDesign.View;
using AnchorDesign.View.ViewModels;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace AnchorDesign.Calculation
{
    /// <summary>
    /// CalclQuerlasten is the class of the calculation routines concerning shear stresses of the anchors and anchor groups
    /// </summary>
    public abstract partial class CalcQuerlasten
    {
        #region Basic shear methods
        /// <summary>
        /// Calculate the shear load of the anchor group splitted at one side into x- and y-component and the resulting torsion moment
        /// </summary>
        /// <param name="rand">Designation of the side of the split</param>
        /// <param name="gruppeEbene">List of the anchors to be calculated</param>
        /// <param name="lastverteilung">List of Anchors to be used for the calculation of the Load distribution</param>
        /// <param name="lf">Number of the load array</param>
        /// <param name="ebene">Number of the current edge distance group</param>
        /// <param name="kT">Load-factor</param>
        /// <returns>List of two double arrays containig shear load, shear moment and load-components </returns>
        private static List<double[]> getQuerlastEbene(String rand, List<Duebel> gruppeEbene, List<Duebel> lastverteilung, int lf, int ebene, double kT)
        {
            // Each of these three arrays holds load case 1 at index 0 and load case 2 at index 1;
            // case 2 stays zero unless the component parallel to the edge has both signs.
            double[] querlastmutter = new double[2];
            double[] winkelquerlast = new double[2];
            double[] exzentrizität = new double[2];


            List<double> vx = new List<double>();
            List<double> vy = new List<double>();
            List<double> dxmp = new List<double>();
            List<double> dymp = new List<double>();
            int anzahlPts = 0;
            double schwerpunktPtsX = 0;
            double schwerpunktPtsY = 0;
            // Both distributions come back from getQuerlastFall indexed by anchor Id, so every Id
            // in gruppeEbene must be below the size of both lists or the lookups below throw.
            List<double[]> qxylmn_sk = new List<double[]>();
            List<double[]> qxylmn_m = new List<double[]>();

            // The shear case runs on lastverteilung while the moment case always runs on the full
            // anchor list; indexing by Id keeps the two shares of one anchor together even when
            // the sets differ.
            qxylmn_sk = getQuerlastFall(rand, lastverteilung, "V");
            qxylmn_m = getQuerlastFall(rand, mvm.DuebelListe.ToList(), "M");

            switch (rand)
            {
                case "rechts":
                    //Wir benutzen hier den Randabstand nicht, da die Dübelgruppe in einer Ebenen liegt.
                    Double xKoorDl = gruppeEbene.Last().RandRechts;

                    break;
                case "links":
                    xKoorDl = gruppeEbene.Last().RandLinks;

                    break;
                case "unten":
                    xKoorDl = gruppeEbene.Last().RandUnten;

                    break;
                case "oben":
                    xKoorDl = gruppeEbene.Last().RandOben;

                    break;
            }

            // Each anchor's load is its shear share plus kT times its moment share, e.g. Vx share
            // 2.0, moment share 1.5, kT 0.5 gives vx = 2.75; positions are summed at the same
            // time, with Z serving as the y coordinate.
            for (int i = 0; i < gruppeEbene.Count(); i++)
            {
                int nummer = gruppeEbene[i].Id;
                vx.Add(qxylmn_sk[nummer][0] + qxylmn_m[nummer][0] * kT);
                vy.Add(qxylmn_sk[nummer][1] + qxylmn_m[nummer][1] * kT);
                anzahlPts += 1;
                schwerpunktPtsX = schwerpunktPtsX + gruppeEbene[i].MyPosition.X;
                schwerpunktPtsY = schwerpunktPtsY + gruppeEbene[i].MyPosition.Z;
            }
            // The centroid is the plain mean of the positions; an empty group already throws at
            // Last() for the four known sides, and for any other side value 0/0 here gives NaN.
            schwerpunktPtsX = schwerpunktPtsX / anzahlPts;
            schwerpunktPtsY = schwerpunktPtsY / anzahlPts;
            // Lever arms are taken from the group centroid, so the moments below are about that
            // point and not about the plate origin.
            for (int i = 0; i < gruppeEbene.Count(); i++)
            {
                dxmp.Add(gruppeEbene[i].MyPosition.X - schwerpunktPtsX);
                dymp.Add(gruppeEbene[i].MyPosition.Z - schwerpunktPtsY);
            }
            double qxPos = 0;
            double qxNeg = 0;
            double mxPos = 0;
            double mxNeg = 0;
            double qyPos = 0;
            double qyNeg = 0;
            double myPos = 0;
            double myNeg = 0;
            double my_of_qxPos = 0;
            double my_of_qxNeg = 0;
            double mx_of_qyPos = 0;
            double mx_of_qyNeg = 0;
            // Loads are summed separately by sign so each edge case can pick the direction pushing
            // toward it. mx sums positive or negative vx times dy and my sums vy times dx. The
            // half terms add half of each load times its lever arm; they are positive only for
            // "oben" (x loads) and "rechts" (y loads). Example: vx = 4 at dx = 10 adds 20 to
            // my_of_qxPos on "oben" and -20 on any other side.
            for (int i = 0; i < gruppeEbene.Count(); i++)
            {
                qxPos = qxPos + (vx[i] > 0 ? vx[i] : 0);
                mxPos = mxPos + (vx[i] > 0 ? vx[i] : 0) * dymp[i];
                my_of_qxPos = my_of_qxPos + (rand == "oben" ? Math.Abs((vx[i] > 0 ? vx[i] : 0)) * 0.5 * dxmp[i] : -1 * Math.Abs((vx[i] > 0 ? vx[i] : 0)) * 0.5 * dxmp[i]);
                qxNeg = qxNeg + (vx[i] < 0 ? vx[i] : 0);
                mxNeg = mxNeg + (vx[i] < 0 ? vx[i] : 0) * dymp[i];
                my_of_qxNeg = my_of_qxNeg + (rand == "oben" ? Math.Abs((vx[i] < 0 ? vx[i] : 0)) * 0.5 * dxmp[i] : -1 * Math.Abs((vx[i] < 0 ? vx[i] : 0)) * 0.5 * dxmp[i]);

                qyPos = qyPos + (vy[i] > 0 ? vy[i] : 0);
                myPos = myPos + (vy[i] > 0 ? vy[i] : 0) * dxmp[i];
                mx_of_qyPos = mx_of_qyPos + (rand == "rechts" ? Math.Abs((vy[i] > 0 ? vy[i] : 0)) * 0.5 * dymp[i] : -1 * Math.Abs((vy[i] > 0 ? vy[i] : 0)) * 0.5 * dymp[i]);
                qyNeg = qyNeg + (vy[i] < 0 ? vy[i] : 0);
                myNeg = myNeg + (vy[i] < 0 ? vy[i] : 0) * dxmp[i];
                mx_of_qyNeg = mx_of_qyNeg + (rand == "rechts" ? Math.Abs((vy[i] < 0 ? vy[i] : 0)) * 0.5 * dymp[i] : -1 * Math.Abs((vy[i] < 0 ? vy[i] : 0)) * 0.5 * dymp[i]);
            }
            double sumQskr1 = 0;
            double sumQpar1 = 0;
            double moment1 = 0;
            double sumQskr2 = 0;
            double sumQpar2 = 0;
            double moment2 = 0;
            // For "rechts" and "links" the x sums form sumQskr and the y sums form sumQpar; for
            // "oben" and "unten" the roles swap. If the parallel component has both signs, case 1
            // adds half the positive part to sumQskr and keeps the negative part as sumQpar, and
            // case 2 does the reverse. Example for "rechts": qxPos 10, qyPos 4, qyNeg -6 gives
            // case 1 skr 12, par -6 and case 2 skr 13, par 4.
            switch (rand)
            {
                case "rechts":
                    if (qyPos > 0 && qyNeg < 0)
                    {
                        sumQskr1 = qxPos + qyPos * 0.5;
                        sumQpar1 = qyNeg;
                        moment1 = myNeg + (mxPos + mx_of_qyPos);
                        sumQskr2 = qxPos + Math.Abs(qyNeg) * 0.5;
                        sumQpar2 = qyPos;
                        moment2 = myPos + (mxPos + mx_of_qyNeg);
                    }
                    else if (qyPos > 0)
                    {
                        sumQskr1 = qxPos;
                        sumQpar1 = qyPos;
                        moment1 = mxPos + myPos;
                    }
                    else if (qyNeg < 0)
                    {
                        sumQskr1 = qxPos;
                        sumQpar1 = qyNeg;
                        moment1 = mxPos + myNeg;
                    }
                    else
                    {
                        sumQskr1 = qxPos;
                        sumQpar1 = 0;
                        moment1 = mxPos;
                    }
                    break;
                // "links" uses only the negative x loads, so the perpendicular sum keeps a
                // negative sign.
                case "links":
                    if (qyPos > 0 && qyNeg < 0)
                    {
                        // The half of the positive parallel load is subtracted to keep the sum
                        // negative, e.g. qxNeg -10 and qyPos 4 give -12.
                        sumQskr1 = qxNeg + -1 * qyPos * 0.5;
                        sumQpar1 = qyNeg;
                        moment1 = myNeg + (mxNeg + mx_of_qyPos);
                        sumQskr2 = qxNeg + qyNeg * 0.5;
                        sumQpar2 = qyPos;
                        moment2 = myPos + (mxNeg + mx_of_qyNeg);
                    }
                    else if (qyPos > 0)
                    {
                        sumQskr1 = qxNeg;
                        sumQpar1 = qyPos;
                        moment1 = mxNeg + myPos;
                    }
                    else if (qyNeg < 0)
                    {
                        sumQskr1 = qxNeg;
                        sumQpar1 = qyNeg;
                        moment1 = mxNeg + myNeg;
                    }
                    else
                    {
                        sumQskr1 = qxNeg;
                        sumQpar1 = 0;
                        moment1 = mxNeg;
                    }
                    break;
                // "oben" mirrors "rechts" with the axes swapped, taking the positive y loads as
                // the perpendicular part.
                case "oben":
                    if (qxPos > 0 && qxNeg < 0)
                    {
                        sumQskr1 = qyPos + qxPos * 0.5;
                        sumQpar1 = qxNeg;
                        moment1 = mxNeg + (myPos + my_of_qxPos);
                        sumQskr2 = qyPos + Math.Abs(qxNeg) * 0.5;
                        sumQpar2 = qxPos;
                        moment2 = mxPos + (myPos + my_of_qxNeg);
                    }
                    else if (qxPos > 0)
                    {
                        sumQskr1 = qyPos;
                        sumQpar1 = qxPos;
                        moment1 = myPos + mxPos;
                    }
                    else if (qxNeg < 0)
                    {
                        sumQskr1 = qyPos;
                        sumQpar1 = qxNeg;
                        moment1 = myPos + mxNeg;
                    }
                    else
                    {
                        sumQskr1 = qyPos;
                        sumQpar1 = 0;
                        moment1 = myPos;
                    }
                    break;
                // "unten" mirrors "links" with the axes swapped, taking the negative y loads and
                // subtracting the halves.
                case "unten":
                    if (qxPos > 0 && qxNeg < 0)
                    {
                        sumQskr1 = qyNeg + -1 * qxPos * 0.5;
                        sumQpar1 = qxNeg;
                        moment1 = mxNeg + (myNeg + my_of_qxPos);
                        sumQskr2 = qyNeg + qxNeg * 0.5;
                        sumQpar2 = qxPos;
                        moment2 = mxPos + (myNeg + my_of_qxNeg);
                    }
                    else if (qxPos > 0)
                    {
                        sumQskr1 = qyNeg;
                        sumQpar1 = qxPos;
                        moment1 = myNeg + mxPos;
                    }
                    else if (qxNeg < 0)
                    {
                        sumQskr1 = qyNeg;
                        sumQpar1 = qxNeg;
                        moment1 = myNeg + mxNeg;
                    }
                    else
                    {
                        sumQskr1 = qyNeg;
                        sumQpar1 = 0;
                        moment1 = myNeg;
                    }
                    break;
            }
            // The resultant is the vector length of both sums, e.g. skr 12 and par -6 give
            // sqrt(144 + 36) = 13.416.
            querlastmutter[0] = Math.Sqrt(Math.Pow(sumQskr1, 2) + Math.Pow(sumQpar1, 2));
            // The angle is |atan(par / skr)| in radians, e.g. |atan(-6 / 12)| = 0.4636 (26.57
            // degrees); with zero skr and nonzero par it is pi/2, and with both zero it stays 0.
            // Equals(0) is an exact comparison.
            if (!sumQskr1.Equals(0))
            {
                winkelquerlast[0] = Math.Abs(Math.Atan(sumQpar1 / sumQskr1));
            }
            else if (!sumQpar1.Equals(0))
            {
                winkelquerlast[0] = Math.Abs((Math.PI / 2));
            }

            // The eccentricity is |moment| / resultant; a zero resultant yields 0 instead of
            // dividing by zero.
            if (!querlastmutter[0].Equals(0))
            {
                exzentrizität[0] = Math.Abs(moment1 / querlastmutter[0]);
            }
            else
            {
                exzentrizität[0] = 0;
            }

            // Load case 2 is handled exactly like case 1; when it did not occur all its sums are
            // zero, so resultant, angle and eccentricity end up 0.
            querlastmutter[1] = Math.Sqrt(Math.Pow(sumQskr2, 2) + Math.Pow(sumQpar2, 2));
            if (!sumQskr2.Equals(0))
            {
                winkelquerlast[1] = Math.Abs(Math.Atan(sumQpar2 / sumQskr2));
            }
            else if (!sumQpar2.Equals(0))
            {
                winkelquerlast[1] = Math.Abs((Math.PI / 2));
            }

            if (!querlastmutter[1].Equals(0))
            {
                exzentrizität[1] = Math.Abs(moment2 / querlastmutter[1]);
            }
            else
            {
                exzentrizität[1] = 0;
            }

            // Result layout: [0] resultants, [1] angles in radians, [2] eccentricities, each for
            // cases 1 and 2; [3] and [4] hold perpendicular sum, parallel sum and moment of case 1
            // and case 2.
            List<double[]> rueck = new List<double[]>();
            rueck.Add(new double[] { querlastmutter[0], querlastmutter[1] });
            rueck.Add(new double[] { winkelquerlast[0], winkelquerlast[1] });
            rueck.Add(new double[] { exzentrizität[0], exzentrizität[1] });
            rueck.Add(new double[] { sumQskr1, sumQpar1, moment1 });
            rueck.Add(new double[] { sumQskr2, sumQpar2, moment2 });


            // These copies, with angles converted to degrees, feed only the report text; rueck
            // keeps radians.
            Double vsd1 = querlastmutter[0];
            Double vsd2 = querlastmutter[1];
            Double alphaV1 = winkelquerlast[0] * 180 / Math.PI;
            Double alphaV2 = winkelquerlast[1] * 180 / Math.PI;
            Double ev1 = exzentrizität[0];
            Double ev2 = exzentrizität[1];

            // The report is built inside try so any exception while writing it is printed to the
            // console and the computed result is still returned.
            try
            {
                string user = Environment.UserName;
                // A user name shorter than three characters makes Substring throw, which skips the
                // report but leaves the result untouched.
                string nutzer1 = user.Substring(0, 1);
                string nutzer2 = user.Substring(2, 1);
                string nutzerkürzel = nutzer1 + nutzer2;
                // Group and level numbers are written one-based, so lf 0 and ebene 2 appear as
                // "DübelGruppe1" and "Eb3".
                String fileName = "_LF" + ivm.SelectedEinwirkungen.KombiName + "_Betonkantenbruch__Rand_" + rand + "_DübelGruppe" + (lf + 1) + "_Eb" + (ebene + 1) + ".txt";
                String contentBetonSummarry = "";
                contentBetonSummarry = contentBetonSummarry + fileName;
                contentBetonSummarry = contentBetonSummarry + "\n";
                contentBetonSummarry = contentBetonSummarry + "q_V:" + "\n";

                contentBetonSummarry = contentBetonSummarry + "Lastangriffspunkt (x,y): (" + MainWindow.mainViewModel.VerschiebungDlx + ", " + MainWindow.mainViewModel.VerschiebungDly + ")" + "\n";
                contentBetonSummarry = contentBetonSummarry + "Vxd: " + ivm.SelectedEinwirkungen.Vxd + "  kN";
                contentBetonSummarry = contentBetonSummarry + "Vyd: " + ivm.SelectedEinwirkungen.Vyd + "  kN";
                contentBetonSummarry = contentBetonSummarry + "Mzd: 0 kNm" + "\n";
                // Every entry of both distributions is listed, with the anchor number read from
                // index 2 of each entry.
                for (int h = 0; h < qxylmn_sk.Count(); h++)
                {
                    contentBetonSummarry = contentBetonSummarry + "DubNr. " + qxylmn_sk[h][2] + " Vx: " + qxylmn_sk[h][0].ToString("0.00000") + "  Vy: " + qxylmn_sk[h][1].ToString("0.00000") + "\n";
                }
                contentBetonSummarry = contentBetonSummarry + "\n";


                contentBetonSummarry += "q_M:" + "\n";
                contentBetonSummarry = contentBetonSummarry + "Lastangriffspunkt (x,y): (" + MainWindow.mainViewModel.VerschiebungDlx + ", " + MainWindow.mainViewModel.VerschiebungDly + ")" + "\n";
                contentBetonSummarry = contentBetonSummarry + "Vxd: 0  kN";
                contentBetonSummarry = contentBetonSummarry + "Vyd: 0  kN";
                contentBetonSummarry = contentBetonSummarry + "Mzd: " + ivm.SelectedEinwirkungen.MzdSP + "  kNm" + "\n";
                for (int h = 0; h < qxylmn_m.Count(); h++)
                {
                    contentBetonSummarry = contentBetonSummarry + "DubNr. " + qxylmn_m[h][2] + " Vx: " + qxylmn_m[h][0].ToString("0.00000") + "  Vy: " + qxylmn_m[h][1].ToString("0.00000") + "\n";
                }
                contentBetonSummarry = contentBetonSummarry + "\n";


                // The intermediate sums follow in the same order they were computed, so a report
                // can be checked step by step against the switch above.
                contentBetonSummarry = contentBetonSummarry + "SPx:       " + schwerpunktPtsX.ToString("0.000") + "\n";
                contentBetonSummarry = contentBetonSummarry + "SPy:       " + schwerpunktPtsY.ToString("0.000") + "\n";
                contentBetonSummarry = contentBetonSummarry + "qxPos:       " + qxPos.ToString("0.00000") + "\n";
                contentBetonSummarry = contentBetonSummarry + "mxPos:       " + mxPos.ToString("0.000") + "\n";
                contentBetonSummarry = contentBetonSummarry + "my_of_qxPos: " + my_of_qxPos.ToString("0.000") + "\n";
                contentBetonSummarry = contentBetonSummarry + "qxNeg:       " + qxNeg.ToString("0.00000") + "\n";
                contentBetonSummarry = contentBetonSummarry + "mxNeg:       " + mxNeg.ToString("0.000") + "\n";
                contentBetonSummarry = contentBetonSummarry + "my_of_qxNeg: " + my_of_qxNeg.ToString("0.000") + "\n";
                contentBetonSummarry = contentBetonSummarry + "qyPos:       " + qyPos.ToString("0.00000") + "\n";
                contentBetonSummarry = contentBetonSummarry + "myPos:       " + myPos.ToString("0.000") + "\n";
                contentBetonSummarry = contentBetonSummarry + "mx_of_qyPos: " + mx_of_qyPos.ToString("0.000") + "\n";
                contentBetonSummarry = contentBetonSummarry + "qyNeg:       " + qyNeg.ToString("0.00000") + "\n";
                contentBetonSummarry = contentBetonSummarry + "myNeg:       " + myNeg.ToString("0.000") + "\n";
                contentBetonSummarry = contentBetonSummarry + "mx_of_qyNeg: " + mx_of_qyNeg.ToString("0.000") + "\n";
                contentBetonSummarry = contentBetonSummarry + "\n";
                contentBetonSummarry = contentBetonSummarry + "sumQskr1:    " + sumQskr1.ToString("0.00000") + "\n";
                contentBetonSummarry = contentBetonSummarry + "sumQpar1:    " + sumQpar1.ToString("0.00000") + "\n";
                contentBetonSummarry = contentBetonSummarry + "moment1:     " + moment1.ToString("0.000") + "\n";
                contentBetonSummarry = contentBetonSummarry + "sumQskr2:    " + sumQskr2.ToString("0.00000") + "\n";
                contentBetonSummarry = contentBetonSummarry + "sumQpar2:    " + sumQpar2.ToString("0.00000") + "\n";
                contentBetonSummarry = contentBetonSummarry + "moment2:     " + moment2.ToString("0.000") + "\n";
                contentBetonSummarry = contentBetonSummarry + "\n";
                contentBetonSummarry = contentBetonSummarry + "vsd1:        " + vsd1.ToString("0.000") + "\n";
                contentBetonSummarry = contentBetonSummarry + "vsd2:        " + vsd2.ToString("0.000") + "\n";
                contentBetonSummarry = contentBetonSummarry + "alphaV1:     " + alphaV1.ToString("0.000") + "\n";
                contentBetonSummarry = contentBetonSummarry + "alphaV2:     " + alphaV2.ToString("0.000") + "\n";
                contentBetonSummarry = contentBetonSummarry + "ev1:         " + ev1.ToString("0.000") + "\n";
                contentBetonSummarry = contentBetonSummarry + "ev2:         " + ev2.ToString("0.000") + "\n";

                saveDetails(contentBetonSummarry, fileName);
            }
            catch (System.Exception ex)
            {
                Console.WriteLine("Exception: " + ex.Message);
            }
            return rueck;
        }

        /// <summary>
        /// Calculatese the resulting anchor forces from shear load and shear moment
        /// </summary>
        /// <param name="rand">Designation of the splitting side of the boundary</param>
        /// <param name="gruppeGesamt">List of Anchors of the entire anchorplate</param>
        /// <param name="lastart">Specification of the loadeffect</param>
        /// <returns>2-dimensional array of the shear loads of the anchor group</returns>
        private static List<Double[]> getQuerlastFall(string rand, List<Duebel> gruppeGesamt, string lastart)
        {
            // The y coordinate passed to the solver is the negated Z position, so Z = 50 becomes y
            // = -50.
            Point[] ptsBetonkantenbruch = new Point[gruppeGesamt.Count];
            for (int i = 0; i < gruppeGesamt.Count; i++)
            {
                ptsBetonkantenbruch[i] = new Point(gruppeGesamt.ElementAt(i).MyPosition.X, -1 * gruppeGesamt.ElementAt(i).MyPosition.Z);
            }
            // Column 0 is set when the hole's LangLoch.Breite is exactly 2.5 and column 1 when
            // LangLoch.Hoehe is exactly 2.5; both can be true at once.
            bool[,] langlochtemp = new bool[gruppeGesamt.Count, 2];
            for (int i = 0; i < gruppeGesamt.Count; i++)
            {
                if (gruppeGesamt[i].Loch.LangLoch.Breite.Equals(2.5))
                {
                    if (gruppeGesamt[i].Loch.LangLoch.Hoehe.Equals(2.5))
                    {
                        langlochtemp[i, 0] = true;
                        langlochtemp[i, 1] = true;
                        continue;
                    }
                    langlochtemp[i, 0] = true;
                    langlochtemp[i, 1] = false;
                    continue;
                }
                else if (gruppeGesamt[i].Loch.LangLoch.Hoehe.Equals(2.5))
                {
                    langlochtemp[i, 0] = false;
                    langlochtemp[i, 1] = true;
                    continue;
                }
                else
                {
                    langlochtemp[i, 0] = false;
                    langlochtemp[i, 1] = false;
                }
            }
            // The load application point passed to the solver comes from the main view model's
            // displacement values.
            Point vLotfußpkt = new Point(MainWindow.mainViewModel.VerschiebungDlx, MainWindow.mainViewModel.VerschiebungDly);
            // The gap-filled flag starts from the input setting. For the shear case it is forced
            // off when method Id is 0, or when Id is 2 and the selected anchor's method property
            // is 0; the moment case keeps it.
            bool GapFilled = ivm.GapFilled;
            if (lastart == "V")
            {
                if (MainWindow.mainViewModel.InputViewModel.SelectedBemessungsverfahren.Id == 0)
                {
                    GapFilled = false;
                }
                else if (MainWindow.mainViewModel.InputViewModel.SelectedBemessungsverfahren.Id == 2)
                {
                    if (MainWindow.mainViewModel.SelectedAnchor.Property_Bemessungsverfahren == 0)
                    {
                        GapFilled = false;
                    }
                }
            }
            // For both load types the flag is also turned off when the slot text box is visible,
            // gap filling is checked and GapLLfilled is false.
            if (MainWindow.mainViewModel.LanglochTbVisible == Visibility.Visible && ivm.GapFilledChecked == true && ivm.GapLLfilled == false)
            {
                GapFilled = false;
            }
            // This constant and the false reduction flag are passed to GetParameter unchanged.
            int S0QW = 23671850;
            bool reduceQTrue = false;
            // One entry per anchor with three slots: x share, y share and anchor number; entries
            // are addressed by anchor Id, not by list position.
            List<Double[]> lastverteilung = new List<double[]>();
            for (int i = 0; i < gruppeGesamt.Count(); i++)
            {
                lastverteilung.Add(new double[3]);
            }
            double VxEd = 0;
            double VyEd = 0;
            double MzEd = 0;
            // "V" passes the shear forces with zero moment; any other value passes only the moment
            // MzdSP, which is how the "M" case works.
            if (lastart == "V")
            {
                VxEd = ivm.SelectedEinwirkungen.Vxd;
                VyEd = ivm.SelectedEinwirkungen.Vyd;
                MzEd = 0;

            }
            else
            {
                VxEd = 0;
                VyEd = 0;
                MzEd = ivm.SelectedEinwirkungen.MzdSP;
            }
            Quer.Shear s = new Quer.Shear();
            s.GetParameter(ptsBetonkantenbruch, langlochtemp, VxEd, VyEd, MzEd, vLotfußpkt, GapFilled, S0QW, reduceQTrue);
            bool exceptionHit = false;
            int counter = 0;
            Exception letzterFehler = null;
            // GetShear is called until it returns true; only thrown exceptions advance the
            // counter, so ten failures end the retries.
            while (exceptionHit != true && counter < 10)
            {
                try
                {
                    exceptionHit = s.GetShear();
                }
                catch (Exception ex)
                {
                    letzterFehler = ex;
                    counter++;
                }
            }
            // After ten exceptions s.a2 is printed and an InvalidOperationException is raised with
            // the last caught exception as its inner exception.
            if (exceptionHit == false && counter >= 10)
            {
                Console.WriteLine(s.a2);
                throw new InvalidOperationException("Shear load distribution could not be calculated.", letzterFehler);
            }
            else
            {
                // Results are read from s.a4 and s.a5 at the loop position i and stored under the
                // anchor's Id, rounded to five decimals, e.g. 0.123456 becomes 0.12346.
                for (int i = 0; i < gruppeGesamt.Count(); i++)
                {
                    lastverteilung[gruppeGesamt[i].Id][0] = Math.Round(s.a4[i], 5);
                    lastverteilung[gruppeGesamt[i].Id][1] = Math.Round(s.a5[i], 5);
                    lastverteilung[gruppeGesamt[i].Id][2] = gruppeGesamt[i].DuebelNummer;

                }
            }
            return lastverteilung;
        }
        #endregion

        #region Shear methods
        /// <summary>
        /// Calculation of the eccentricity in order to calculate an increased shear load
        /// </summary>
        /// <param name="betonGruppe">Anchor group</param>
        /// <param name="VxEd">Shear load in x-directon</param>
        /// <param name="VyEd">Shear load in y-directon</param>
        /// <param name="scr">characteristic edge distance of the anchor</param>
        /// <returns>two-dimensional double-Array of eccentricity and shear load increasing factor in the designated directions</returns>
        private static Double[] getExzentrizitaet(List<Duebel> betonGruppe, Double VxEd, Double VyEd, Double scr)
        {
            // Defaults of zero eccentricity and factor 1 are returned unchanged for groups with
            // fewer than two anchors.
            double exx = 0;
            double exy = 0;
            double kax = 1;
            double kay = 1;
            if (betonGruppe.Count() >= 2)
            {
                double sxd = 0;
                double syd = 0;
                double mxd = 0;
                double myd = 0;

                int x0QaND = 0;
                int y0QaND = 0;
                // Anchors with a nonzero x load count toward the y eccentricity through their Z
                // position and Vxd times Z; anchors with a nonzero y load count toward the x
                // eccentricity in the same way.
                foreach (Duebel duebel in betonGruppe)
                {
                    if (!duebel.SelectedEinwirkungDuebel.Vxd.Equals(0))
                    {
                        y0QaND++;
                        syd += duebel.MyPosition.Z;
                        myd += duebel.SelectedEinwirkungDuebel.Vxd * duebel.MyPosition.Z;
                    }
                    if (!duebel.SelectedEinwirkungDuebel.Vyd.Equals(0))
                    {
                        x0QaND++;
                        sxd += duebel.MyPosition.X;
                        mxd += duebel.SelectedEinwirkungDuebel.Vyd * duebel.MyPosition.X;
                    }
                }
                // With no total x load exy is the absolute mean Z of the loaded anchors; otherwise
                // it is the distance between the load line sum(Vxd * Z) / VxEd and that mean.
                // Example: Z 0 and 100 with Vxd 3 and 1 and VxEd 4 give 100 / 4 = 25 against mean
                // 50, so exy = 25.
                if (y0QaND > 0)
                {
                    if (VxEd.Equals(0))
                    {
                        syd = syd / y0QaND;
                        exy = Math.Abs(syd);
                    }
                    else
                    {
                        syd = Math.Abs(myd / VxEd - syd / y0QaND);
                        exy = Math.Abs(syd);
                    }


                }
                else
                {
                    exy = 0;
                }
                // The x eccentricity uses the same rule with Vyd, the X positions and VyEd.
                if (x0QaND > 0)
                {
                    if (VyEd.Equals(0))
                    {
                        sxd = sxd / x0QaND;
                        exx = Math.Abs(sxd);
                    }
                    else
                    {
                        sxd = Math.Abs(mxd / VyEd - sxd / x0QaND);
                        exx = Math.Abs(sxd);
                    }

                }
                else
                {
                    exx = 0;
                }

                // Each factor is 1 / (1 + 2e / scr) capped at 1, e.g. e = 25 and scr = 150 give 1
                // / (1 + 50 / 150) = 0.75; an scr of zero makes the quotient infinite and the
                // factor 0.
                if (exx > 0)
                    kax = Math.Min(1 / (1 + 2 * exx / scr), 1);
                if (exy > 0)
                    kay = Math.Min(1 / (1 + 2 * exy / scr), 1);
            }
            // Return order is x eccentricity, y eccentricity, x factor, y factor.
            return new Double[] { exx, exy, kax, kay };
        }
        #endregion

        #region Prints geometry
        /// <summary>
        /// Debug function which collects the geometry as a polygon of points
        /// </summary>
        /// <param name="geometrie1">Geometry of the concrete edge</param>
        public static void printGeometry(PathGeometry geometrie1)
        {
            // The figure's start point is added once per segment, so a figure with several
            // segments repeats its start point in PTS.
            List<Point> PTS = new List<Point>();
            for (int k = 0; k < geometrie1.Figures.Count; k++)
            {
                for (int j = 0; j < geometrie1.Figures[k].Segments.Count; j++)
                {
                    // The cast throws InvalidCastException for any segment that is not a
                    // PolyLineSegment.
                    PolyLineSegment polySegment = ((PolyLineSegment)geometrie1.Figures[k].Segments[j]);
                    // Coordinates are rounded to at most two decimals with en-US formatting, whose
                    // decimal point keeps the comma free as the separator PointConverter expects;
                    // 3.14159 becomes 3.14.
                    string pointCoordinateX1 = string.Format(CultureInfo.CreateSpecificCulture("en-US"), "{0:0.##}", geometrie1.Figures[k].StartPoint.X);
                    string pointCoordinateY1 = string.Format(CultureInfo.CreateSpecificCulture("en-US"), "{0:0.##}", geometrie1.Figures[k].StartPoint.Y);
                    PointConverter pointConverter = new PointConverter();
                    Point pt = new Point();
                    pt = (Point)pointConverter.ConvertFromString(pointCoordinateX1 + "," + pointCoordinateY1);
                    PTS.Add(pt);
                    // Each polyline point is rounded and parsed the same way as the start point
                    // and appended after it.
                    foreach (Point p in polySegment.Points)
                    {

                        string pointCoordinateX = string.Format(CultureInfo.CreateSpecificCulture("en-US"), "{0:0.##}", p.X);
                        string pointCoordinateY = string.Format(CultureInfo.CreateSpecificCulture("en-US"), "{0:0.##}", p.Y);
                        PointConverter pointConverter2 = new PointConverter();
                        Point pt2 = new Point();
                        pt2 = (Point)pointConverter2.ConvertFromString(pointCoordinateX + "," + pointCoordinateY);
                        PTS.Add(pt2);

                    }

                }
            }
        }
        #endregion

        #region Nice to have, maybe not used
        /// <summary>
        /// Groups loaded anchors into clusters: each anchor opens a square window of half-width
        /// grenze, and anchors sharing any window end up in the same list.
        /// </summary>
        private static List<List<Duebel>> getBetongruppen(double grenze)
        {
            // For an anchor at X = 200, Z = 50 and grenze 100 the window spans X 100 to 300 and Z
            // -50 to 150. The bounds are declared inside the loop, so each deferred query keeps
            // its own values. Load case Id 3 selects anchors with DeltaVEd above zero, any other
            // case Vresd above zero.
            IOrderedEnumerable<Duebel>[] gruppen = new IOrderedEnumerable<Duebel>[mvm.DuebelListe.Count()];
            for (int i = 0; i < mvm.DuebelListe.Count(); i++)
            {
                Double oben = mvm.DuebelListe[i].MyPosition.Z - grenze;
                Double unten = mvm.DuebelListe[i].MyPosition.Z + grenze;
                Double rechts = mvm.DuebelListe[i].MyPosition.X + grenze;
                Double links = mvm.DuebelListe[i].MyPosition.X - grenze;

                if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 3)
                {
                    // The query is deferred, so it is evaluated again on every Contains and ToList
                    // call below against the current anchor list.
                    gruppen[i] = mvm.DuebelListe.Where(s => s.SelectedEinwirkungDuebel.DeltaVEd > 0 && s.MyPosition.Z <= unten && s.MyPosition.Z >= oben && s.MyPosition.X <= rechts && s.MyPosition.X >= links).OrderBy(s => s.MyPosition.X).ThenBy(s => s.MyPosition.Z);

                }
                else
                {
                    gruppen[i] = mvm.DuebelListe.Where(s => s.SelectedEinwirkungDuebel.Vresd > 0 && s.MyPosition.Z <= unten && s.MyPosition.Z >= oben && s.MyPosition.X <= rechts && s.MyPosition.X >= links).OrderBy(s => s.MyPosition.X).ThenBy(s => s.MyPosition.Z);
                }

            }
            // First pass: for each anchor i and each window containing it, that window's anchors
            // are merged with myUnion into the first group already holding anchor i, or into a new
            // group if none does.
            List<List<Duebel>> gruppenn = new List<List<Duebel>>();
            //Fügt einzelnen Dübel zu größeren Gruppen in gruppen2 hinzu

            for (int i = 0; i < mvm.DuebelListe.Count(); i++)
            {
                for (int j = 0; j < mvm.DuebelListe.Count(); j++)
                {
                    if (gruppen[j].Contains(mvm.DuebelListe[i]))
                    {
                        if (gruppenn.Count < 1)
                        {
                            gruppenn.Add(new List<Duebel>());
                            gruppenn[gruppenn.Count() - 1] = myUnion(gruppenn[gruppenn.Count() - 1], gruppen[j].ToList());
                        }
                        else
                        {
                            bool contains = false;
                            for (int h = 0; h < gruppenn.Count(); h++)
                            {
                                if (gruppenn[h].Contains(mvm.DuebelListe[i]))
                                {
                                    gruppenn[h] = myUnion(gruppenn[h], gruppen[j].ToList());
                                    contains = true;
                                    break;
                                }
                            }
                            if (!contains)
                            {
                                gruppenn.Add(new List<Duebel>());
                                gruppenn[gruppenn.Count() - 1] = myUnion(gruppenn[gruppenn.Count() - 1], gruppen[j].ToList());
                            }
                        }
                    }
                }
            }
            //Fügt die einzelnen Gruppen zusammen, die verschiedene Dübel beinhalten
            for (int h = 0; h < gruppenn.Count(); h++)
            {
                for (int i = 0; i < gruppenn.Count(); i++)
                {
                    if (h != i)
                    {
                        foreach (Duebel d in (List<Duebel>)gruppenn[i])
                        {
                            if (gruppenn[h].Contains(d))
                            {
                                gruppenn[h] = myUnion(gruppenn[h], gruppenn[i]);
                                gruppenn.RemoveAt(i);
                                h = -1;
                                i = gruppenn.Count();
                                break;
                            }
                        }
                    }
                }
            }
            // When this returns, no two groups share an anchor.
            return gruppenn;
        }
        #endregion
    }
}
