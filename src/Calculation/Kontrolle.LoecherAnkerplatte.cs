/*
 * Checks the placement of anchors against the anchor plate edge, the profile against the plate,
 * the anchor holes against the profile, and the anchor layout under shear load. Each check returns
 * false when a finding blocks the result, and adds numbered Meldungen entries either to
 * MainWindow.mainViewModel or to a passed ErgebnisViewModel. The hole checks refresh the shared
 * static mvm from MainWindow.mainViewModel. All checks read the shared ivm for the selected plate,
 * profile series and inputs. While looping, anchor numbers are joined into comma-separated
 * strings, and the messages are built after the loop, so one message names every anchor that was
 * hit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using AnchorDesign.Backend;
using AnchorDesign.View;
using AnchorDesign.View.Views;
using AnchorDesign.Actions;
using AnchorDesign.View.ViewModels;

namespace AnchorDesign.Calculation
{
    public abstract partial class Kontrolle
    {
        /// <summary>
        /// Kontrolliert, ob alle Bedingungen erfüllt sind, um die Bohrung in einem Durchgangsloch vorzunehmen
        /// </summary>
        private static bool checkLoecherAnkerplatte()
        {
            // mvm is a static field shared with the other checks. It is refreshed here so that the
            // loop below reads the current anchor list and hole diameter.
            mvm = MainWindow.mainViewModel;
            // return_value goes false when any anchor is closer to the edge than 5 +
            // 0.5·DurchmesserRundloch. fehler marks an anchor outside the plate, and it overrides
            // every other finding in the reporting block at the end.
            bool return_value = true;
            bool fehler = false;
            // For plate Id 30000 or 0 the whole edge check is skipped and the method returns true
            // without adding any message.
            if (!(ivm.SelectedAnkerPlatte.Id == 30000 || ivm.SelectedAnkerPlatte.Id == 0))
            {
                // These locals live across all loop passes. abstand and abstand2 are overwritten
                // for each anchor, and in the polygon branch for each edge. korrRadius, radius and
                // radiusNull keep the value from the last anchor that set them, and the messages
                // at the end print that value.
                double abstand = 0;
                double abstand2 = 0;
                double radius = 0;
                Point2D p1 = new Point2D();
                Point2D p3 = new Point2D();
                string duebelNr = "";
                string duebelNr1 = "";
                string duebelNr2 = "";
                double innenX = 0;
                double innenNX = 0;
                double innenY = 0;
                double innenNY = 0;
                double korrRadius = 0;
                double radiusNull = 0;
                double messenXX = 0;
                double messenXY = 0;
                double messenYX = 0;
                double messenYY = 0;
                

                // Each anchor follows one of two paths. A LangLoch dimension of exactly 2.5 is
                // checked at two points spread along its hole. Every other anchor is checked at
                // its centre only. Plate Id 20000, 60000 and any other Id then pick how the edge
                // distance is measured.
                for (int j = 0; j < mvm.DuebelListe.Count(); j++)
                {
                    // The comparison is exact double equality, so a LangLoch dimension that is
                    // only close to 2.5 takes the single-point branch below.
                    if(mvm.DuebelListe[j].Loch.LangLoch.Breite.Equals(2.5) || mvm.DuebelListe[j].Loch.LangLoch.Hoehe.Equals(2.5))
                    {
                        // Example: DurchmesserRundloch 10 gives korrRadius 15. This is the minimum
                        // edge distance for this branch, and it is printed for the duebelNr list.
                        korrRadius = 1.5 * mvm.DurchmesserRundloch;
                        // Example: with DurchmesserRundloch 10 and an ApLoch of 20 × 14, radius =
                        // 10 + 0.5·20 = 20. This value is printed as the minimum for the duebelNr1
                        // list.
                        radius = mvm.DurchmesserRundloch + 0.5 * Math.Max(mvm.DuebelListe[j].Loch.ApLoch.Breite, mvm.DuebelListe[j].Loch.ApLoch.Hoehe);
                        // rest is half the difference between the ApLoch sides. For 20 × 14 it is
                        // 3, so p1 and p3 lie 3 on either side of the anchor position along one
                        // axis.
                        double rest = Math.Abs(mvm.DuebelListe[j].Loch.ApLoch.Breite - mvm.DuebelListe[j].Loch.ApLoch.Hoehe) / 2;
                        // If the LangLoch Breite is 2.5, the two test points are spread along X.
                        // Otherwise they are spread along Z. The anchor's Z coordinate becomes the
                        // Y of each Point2D.
                        if (mvm.DuebelListe[j].Loch.LangLoch.Breite.Equals(2.5))
                        {
                            p1 = new Point2D(mvm.DuebelListe[j].MyPosition.X - rest, mvm.DuebelListe[j].MyPosition.Z);
                            p3 = new Point2D(mvm.DuebelListe[j].MyPosition.X + rest, mvm.DuebelListe[j].MyPosition.Z);
                        }
                        else
                        {
                            p1 = new Point2D(mvm.DuebelListe[j].MyPosition.X, mvm.DuebelListe[j].MyPosition.Z - rest);
                            p3 = new Point2D(mvm.DuebelListe[j].MyPosition.X, mvm.DuebelListe[j].MyPosition.Z + rest);
                        }
                        

                        // This branch measures the radial distance from the origin to the farther
                        // of the two test points against PlattenRadius.
                        if (ivm.SelectedAnkerPlatte.Id == 20000)
                        {
                            // p1.Y holds the anchor's Z coordinate, so r1 and r3 are the distances
                            // of the test points from the origin in the X–Z plane.
                            double r1 = Math.Sqrt(Math.Pow(p1.X,2) + Math.Pow(p1.Y, 2));
                            double r3 = Math.Sqrt(Math.Pow(p3.X, 2) + Math.Pow(p3.Y, 2));
                            double r = Math.Max(r1, r3);
                            // Example: PlattenRadius 100 and r 88 give abstand 12. A negative
                            // abstand means a test point lies beyond PlattenRadius.
                            abstand = ivm.SelectedAnkerPlatte.PlattenRadius - r;
                            double korrR = r + korrRadius;

                            if (mvm.DuebelListe[j].MyPosition.X < 0)
                            {
                                innenX = Math.Max(innenX, korrR - Math.Abs(mvm.DuebelListe[j].MyPosition.X));
                            }
                            else if (mvm.DuebelListe[j].MyPosition.X > 0)
                            {
                                innenNX = Math.Max(innenNX, korrR - mvm.DuebelListe[j].MyPosition.X);
                            }
                            else
                            {
                                innenX = Math.Max(innenX, korrR);
                                innenNX = Math.Max(innenNX, korrR);
                            }

                            if (mvm.DuebelListe[j].MyPosition.Z < 0)
                            {
                                innenY = Math.Max(innenY, korrR - Math.Abs(mvm.DuebelListe[j].MyPosition.Z));
                            }
                            else if (mvm.DuebelListe[j].MyPosition.Z > 0)
                            {
                                innenNY = Math.Max(innenNY, korrR - mvm.DuebelListe[j].MyPosition.Z);
                            }
                            else
                            {
                                innenY = Math.Max(innenY, korrR);
                                innenNY = Math.Max(innenNY, korrR);
                            }

                            // fehler is only set here. It is not reported until after the loop, so
                            // the other anchors are still evaluated.
                            if(abstand < 0)
                            {
                                fehler = true;
                            }

                            // Example: abstand 12 is below korrRadius 15, so the anchor number
                            // goes into duebelNr. It then gets a code-10 message if no hard limit
                            // failed.
                            if (abstand < korrRadius)
                            {
                                // A substring test on the joined string decides whether the number
                                // is already listed before ", " and the number are appended.
                                if (!duebelNr.Contains(mvm.DuebelListe[j].DuebelNummer.ToString()))
                                {
                                    if (duebelNr == "")
                                    {
                                        duebelNr = mvm.DuebelListe[j].DuebelNummer.ToString();
                                    }
                                    else
                                    {
                                        duebelNr = duebelNr + ", " + mvm.DuebelListe[j].DuebelNummer;
                                    }
                                }                               
                            }

                            // This is the hard limit: 5 + 0.5·DurchmesserRundloch. With diameter
                            // 10 it is 10. Example: abstand 12 passes this test but still fails
                            // the korrRadius test above.
                            if (abstand < 5 + mvm.DurchmesserRundloch * .5)
                            {
                                return_value = false;
                            }

                        }
                        else if (ivm.SelectedAnkerPlatte.Id == 60000) // für Rechteckplatte
                        {
                            // The two test points are compared by their distance from the origin.
                            // The larger one, r, is checked against half of DimxText, and the
                            // smaller one, r2, against half of DimyText.
                            double r1 = Math.Sqrt(Math.Pow(p1.X, 2) + Math.Pow(p1.Y, 2));
                            double r3 = Math.Sqrt(Math.Pow(p3.X, 2) + Math.Pow(p3.Y, 2));
                            double r = Math.Max(r1, r3);
                            double r2 = Math.Min(r1, r3);
                            // Example: DimxText 200 and r 80 give abstand = 100 − 80 = 20.
                            abstand = ivm.DimxText / 2 - r;
                            double korrR = r + korrRadius;
                            // abstand2 is the smaller distance minus half of DimyText. Example: r2
                            // 74 and DimyText 60 give 74 − 30 = 44. A negative value sets fehler
                            // below.
                            abstand2 = r2 - ivm.DimyText / 2;
                            double korrR2 = r2 + korrRadius;

                            if (mvm.DuebelListe[j].MyPosition.X < 0)
                            {
                                innenX = Math.Max(innenX, korrR - Math.Abs(mvm.DuebelListe[j].MyPosition.X));
                                messenXX = Math.Max(messenXX, Math.Abs(mvm.DuebelListe[j].MyPosition.X) - korrR2);
                            }
                            else if (mvm.DuebelListe[j].MyPosition.X > 0)
                            {
                                innenNX = Math.Max(innenNX, korrR - mvm.DuebelListe[j].MyPosition.X);
                                messenXY = Math.Max(messenXY, mvm.DuebelListe[j].MyPosition.X - korrR2);
                            }
                            else
                            {
                                innenX = Math.Max(innenX, korrR);
                                innenNX = Math.Max(innenNX, korrR);
                                messenXX = Math.Max(innenX, korrR2);
                                messenXY = Math.Max(innenNX, korrR2);
                            }

                            if (mvm.DuebelListe[j].MyPosition.Z < 0)
                            {
                                innenY = Math.Max(innenY, korrR - Math.Abs(mvm.DuebelListe[j].MyPosition.Z));
                                messenYX = Math.Max(messenYX, Math.Abs(mvm.DuebelListe[j].MyPosition.Z) - korrR2);
                            }
                            else if (mvm.DuebelListe[j].MyPosition.Z > 0)
                            {
                                innenNY = Math.Max(innenNY, korrR - mvm.DuebelListe[j].MyPosition.Z);
                                messenYY = Math.Max(messenYY, mvm.DuebelListe[j].MyPosition.Z - korrR2);
                            }
                            else
                            {
                                innenY = Math.Max(innenY, korrR);
                                innenNY = Math.Max(innenNY, korrR);
                                messenYX = Math.Max(messenYX, korrR2);
                                messenYY = Math.Max(messenYY, korrR2);
                            }


                            // Either distance below zero marks the anchor as outside. Both are
                            // tested, so either one alone is enough.
                            if (abstand < 0)
                            {
                                fehler = true;
                            }
                            if (abstand2 < 0)
                            {
                                fehler = true;
                            }

                            // When both distances are exactly equal, the anchor is listed in
                            // duebelNr, which is reported with korrRadius. Otherwise it goes into
                            // duebelNr1, which is reported with radius as the minimum.
                            if (abstand.Equals(abstand2))
                            {
                                if (abstand < korrRadius || abstand2 < korrRadius)
                                {
                                    if (!duebelNr.Contains(mvm.DuebelListe[j].DuebelNummer.ToString()))
                                    {
                                        if (duebelNr == "")
                                        {
                                            duebelNr = mvm.DuebelListe[j].DuebelNummer.ToString();
                                        }
                                        else
                                        {
                                            duebelNr = duebelNr + ", " + mvm.DuebelListe[j].DuebelNummer;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                if (abstand < korrRadius || abstand2 < korrRadius)
                                {
                                    if (!duebelNr1.Contains(mvm.DuebelListe[j].DuebelNummer.ToString()))
                                    {
                                        if (duebelNr1 == "")
                                        {
                                            duebelNr1 = mvm.DuebelListe[j].DuebelNummer.ToString();
                                        }
                                        else
                                        {
                                            duebelNr1 = duebelNr1 + ", " + mvm.DuebelListe[j].DuebelNummer;
                                        }
                                    }
                                }
                            }
                            // Either distance below 5 + 0.5·DurchmesserRundloch turns the result
                            // false. The two tests are independent, so one failing side is enough.
                            if (abstand < 5 + mvm.DurchmesserRundloch * .5)
                            {
                                return_value = false;
                            }
                            if (abstand2 < 5 + mvm.DurchmesserRundloch * .5)
                            {
                                return_value = false;
                            }


                        }
                        else
                        {
                            // For any other plate Id, the plate is taken as the polygon
                            // PlattenEckpunkte. If either test point is not inside it, only fehler
                            // is set and no edge distances are measured for this anchor.
                            if (!ContainsPoint2D(p1, ivm.SelectedAnkerPlatte.PlattenEckpunkte) || !ContainsPoint2D(p3, ivm.SelectedAnkerPlatte.PlattenEckpunkte))
                            {
                                fehler = true;
                            }
                            else
                            {
                                // Each corner i is paired with the next corner to form an edge,
                                // and both test points are measured against every edge. Findings
                                // from all edges go to the same per-anchor lists.
                                for (int i = 0; i < ivm.SelectedAnkerPlatte.PlattenEckpunkte.Count(); i++)
                                {
                                    // The last corner is paired with corner 0, which closes the
                                    // polygon. Example: with four corners the edges are 0–1, 1–2,
                                    // 2–3 and 3–0.
                                    if (i == ivm.SelectedAnkerPlatte.PlattenEckpunkte.Count() -1)
                                    {
                                        // Distances from distPunktGerade are passed through
                                        // roundUp with step 0.1 before they are compared. That
                                        // means p1 and p3 can produce equal values and land in
                                        // duebelNr.
                                        abstand = roundUp(distPunktGerade(ivm.SelectedAnkerPlatte.PlattenEckpunkte[i], ivm.SelectedAnkerPlatte.PlattenEckpunkte[0], p1), 0.1);
                                        abstand2 = roundUp(distPunktGerade(ivm.SelectedAnkerPlatte.PlattenEckpunkte[i], ivm.SelectedAnkerPlatte.PlattenEckpunkte[0], p3), 0.1);
                                    }
                                    else
                                    {
                                        abstand = roundUp(distPunktGerade(ivm.SelectedAnkerPlatte.PlattenEckpunkte[i], ivm.SelectedAnkerPlatte.PlattenEckpunkte[i + 1], p1), 0.1);
                                        abstand2 = roundUp(distPunktGerade(ivm.SelectedAnkerPlatte.PlattenEckpunkte[i], ivm.SelectedAnkerPlatte.PlattenEckpunkte[i + 1], p3), 0.1);
                                    }

                                    // On an edge that both test points sit at the same distance
                                    // from, the anchor goes into duebelNr. On any edge where the
                                    // distances differ, it goes into duebelNr1. One anchor can
                                    // therefore appear in both lists.
                                    if (abstand.Equals(abstand2))
                                    {
                                        if (abstand < korrRadius || abstand2 < korrRadius)
                                        {
                                            if (!duebelNr.Contains(mvm.DuebelListe[j].DuebelNummer.ToString()))
                                            {
                                                if (duebelNr == "")
                                                {
                                                    duebelNr = mvm.DuebelListe[j].DuebelNummer.ToString();
                                                }
                                                else
                                                {
                                                    duebelNr = duebelNr + ", " + mvm.DuebelListe[j].DuebelNummer;
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (abstand < korrRadius || abstand2 < korrRadius)
                                        {
                                            if (!duebelNr1.Contains(mvm.DuebelListe[j].DuebelNummer.ToString()))
                                            {
                                                if (duebelNr1 == "")
                                                {
                                                    duebelNr1 = mvm.DuebelListe[j].DuebelNummer.ToString();
                                                }
                                                else
                                                {
                                                    duebelNr1 = duebelNr1 + ", " + mvm.DuebelListe[j].DuebelNummer;
                                                }
                                            }
                                        }
                                    }
                                    // The hard limit is tested on every edge. One edge closer than
                                    // 5 + 0.5·DurchmesserRundloch turns the whole result false.
                                    if (abstand < 5 + mvm.DurchmesserRundloch * .5 || abstand2 < 5 + mvm.DurchmesserRundloch * .5)
                                    {
                                        return_value = false;
                                    }
                                }

                            }
                            


                        }
                    }
                    else
                    {
                        // radiusNull is the minimum edge distance for single-point anchors, passed
                        // through roundUp with step 0.1. Example: diameter 10 gives 1.2·10 = 12.
                        // The last value computed is printed for the duebelNr2 list.
                        radiusNull = roundUp(1.2 * mvm.DurchmesserRundloch, 0.1);
                        // Only the anchor position itself is tested here. Z becomes the Point2D Y,
                        // as in the two-point branch.
                        p1 = new Point2D(mvm.DuebelListe[j].MyPosition.X, mvm.DuebelListe[j].MyPosition.Z);

                        if (ivm.SelectedAnkerPlatte.Id == 20000)
                        {
                            double r = Math.Sqrt(Math.Pow(p1.X, 2) + Math.Pow(p1.Y, 2));
                            // Example: PlattenRadius 100 and r 90 give abstand 10. That is below
                            // radiusNull 12, so the anchor is listed. It also equals the hard
                            // limit of 10 for diameter 10, which is not below it, so return_value
                            // is left unchanged.
                            abstand = ivm.SelectedAnkerPlatte.PlattenRadius - r;
                            double korrR = r + radiusNull;

                            if (mvm.DuebelListe[j].MyPosition.X < 0)
                            {
                                innenX = Math.Max(innenX, korrR - Math.Abs(mvm.DuebelListe[j].MyPosition.X));
                            }
                            else if (mvm.DuebelListe[j].MyPosition.X > 0)
                            {
                                innenNX = Math.Max(innenNX, korrR - mvm.DuebelListe[j].MyPosition.X);
                            }
                            else
                            {
                                innenX = Math.Max(innenX, korrR);
                                innenNX = Math.Max(innenNX, korrR);
                            }

                            if (mvm.DuebelListe[j].MyPosition.Z < 0)
                            {
                                innenY = Math.Max(innenY, korrR - Math.Abs(mvm.DuebelListe[j].MyPosition.Z));
                            }
                            else if (mvm.DuebelListe[j].MyPosition.Z > 0)
                            {
                                innenNY = Math.Max(innenNY, korrR - mvm.DuebelListe[j].MyPosition.Z);
                            }
                            else
                            {
                                innenY = Math.Max(innenY, korrR);
                                innenNY = Math.Max(innenNY, korrR);
                            }
                            

                            if (abstand < 0)
                            {
                                fehler = true;
                            }

                            // Single-point anchors have their own list, duebelNr2, so their
                            // message can print radiusNull as the minimum instead of korrRadius.
                            if (abstand < radiusNull)
                            {
                                if (!duebelNr2.Contains(mvm.DuebelListe[j].DuebelNummer.ToString()))
                                {
                                    if (duebelNr2 == "")
                                    {
                                        duebelNr2 = mvm.DuebelListe[j].DuebelNummer.ToString();
                                    }
                                    else
                                    {
                                        duebelNr2 = duebelNr2 + ", " + mvm.DuebelListe[j].DuebelNummer;
                                    }
                                }
                            }
                            // The hard limit is the same 5 + 0.5·DurchmesserRundloch as in the
                            // two-point branch.
                            if (abstand < 5 + mvm.DurchmesserRundloch * .5)
                            {
                                return_value = false;
                            }
                        }
                        else if (ivm.SelectedAnkerPlatte.Id == 60000) // für Rechteckplatte
                        {
                            // With one test point, r serves both comparisons. abstand uses half of
                            // DimxText and abstand2 uses half of DimyText, as in the two-point
                            // case.
                            double r = Math.Sqrt(Math.Pow(p1.X, 2) + Math.Pow(p1.Y, 2));
                            // Example: DimxText 200, DimyText 60 and r 50 give abstand 50 and
                            // abstand2 20. With radiusNull 12 neither distance lists the anchor,
                            // and with diameter 10 both pass the hard limit of 10.
                            abstand = ivm.DimxText / 2 - r;
                            abstand2 = r - ivm.DimyText / 2;
                            double korrR = r + radiusNull;
                            double korrR2 = r - radiusNull;

                            if (mvm.DuebelListe[j].MyPosition.X < 0)
                            {
                                innenX = Math.Max(innenX, korrR - Math.Abs(mvm.DuebelListe[j].MyPosition.X));
                                messenXX = Math.Max(messenXX, Math.Abs(mvm.DuebelListe[j].MyPosition.X) - korrR2);
                            }
                            else if (mvm.DuebelListe[j].MyPosition.X > 0)
                            {
                                innenNX = Math.Max(innenNX, korrR - mvm.DuebelListe[j].MyPosition.X);
                                messenXY = Math.Max(messenXY, mvm.DuebelListe[j].MyPosition.X - korrR2);
                            }
                            else
                            {
                                innenX = Math.Max(innenX, korrR);
                                innenNX = Math.Max(innenNX, korrR);
                                messenXX = Math.Max(messenXX, korrR2);
                                messenXY = Math.Max(messenXY, korrR2);
                            }

                            if (mvm.DuebelListe[j].MyPosition.Z < 0)
                            {
                                innenY = Math.Max(innenY, korrR - Math.Abs(mvm.DuebelListe[j].MyPosition.Z));
                                messenYX = Math.Max(messenYX, Math.Abs(mvm.DuebelListe[j].MyPosition.Z - korrR2));
                            }
                            else if (mvm.DuebelListe[j].MyPosition.Z > 0)
                            {
                                innenNY = Math.Max(innenNY, korrR - mvm.DuebelListe[j].MyPosition.Z);
                                messenYY = Math.Max(messenYY, mvm.DuebelListe[j].MyPosition.Z - korrR2);
                            }
                            else
                            {
                                innenY = Math.Max(innenY, korrR);
                                innenNY = Math.Max(innenNY, korrR);
                                messenYX = Math.Max(messenYX, korrR2);
                                messenYY = Math.Max(messenYY, korrR2);
                            }
                            if (abstand < 0)
                            {
                                fehler = true;
                            }
                            if (abstand2 < 0)
                            {
                                fehler = true;
                            }
                            // Unlike the two-point rectangle branch, there is no equality split
                            // here. Any distance under radiusNull lists the anchor in duebelNr2.
                            if (abstand < radiusNull || abstand2 < radiusNull)
                            {
                                if (!duebelNr2.Contains(mvm.DuebelListe[j].DuebelNummer.ToString()))
                                {
                                    if (duebelNr2 == "")
                                    {
                                        duebelNr2 = mvm.DuebelListe[j].DuebelNummer.ToString();
                                    }
                                    else
                                    {
                                        duebelNr2 = duebelNr2 + ", " + mvm.DuebelListe[j].DuebelNummer;
                                    }
                                }
                            }

                            if (abstand < 5 + mvm.DurchmesserRundloch * .5)
                            {
                                return_value = false;
                            }

                            if (abstand2 < 5 + mvm.DurchmesserRundloch * .5)
                            {
                                return_value = false;
                            }
                        }
                        else
                        {
                            // A centre outside PlattenEckpunkte sets fehler and skips the edge
                            // loop for this anchor.
                            if (!ContainsPoint2D(p1, ivm.SelectedAnkerPlatte.PlattenEckpunkte))
                            {
                                fehler = true;
                            }
                            else
                            {
                                // Every polygon edge is measured from the anchor centre, with the
                                // same wrap-around from the last corner to corner 0.
                                for (int i = 0; i < ivm.SelectedAnkerPlatte.PlattenEckpunkte.Count(); i++)
                                {
                                    if (i == ivm.SelectedAnkerPlatte.PlattenEckpunkte.Count() - 1)
                                    {
                                        // In this single-point branch the distance is used as
                                        // returned by distPunktGerade, without the roundUp step
                                        // applied in the two-point branch.
                                        abstand = distPunktGerade(ivm.SelectedAnkerPlatte.PlattenEckpunkte[i], ivm.SelectedAnkerPlatte.PlattenEckpunkte[0], p1);
                                    }
                                    else
                                    {
                                        abstand = distPunktGerade(ivm.SelectedAnkerPlatte.PlattenEckpunkte[i], ivm.SelectedAnkerPlatte.PlattenEckpunkte[i + 1], p1);
                                    }
                                    // The substring test keeps the anchor from being appended
                                    // again when several edges are too close.
                                    if (abstand < radiusNull)
                                    {
                                        if (!duebelNr2.Contains(mvm.DuebelListe[j].DuebelNummer.ToString()))
                                        {
                                            if (duebelNr2 == "")
                                            {
                                                duebelNr2 = mvm.DuebelListe[j].DuebelNummer.ToString();
                                            }
                                            else
                                            {
                                                duebelNr2 = duebelNr2 + ", " + mvm.DuebelListe[j].DuebelNummer;
                                            }
                                        }
                                    }
                                    // This is the hard limit again. Any single edge below it makes
                                    // the whole check false.
                                    if (abstand < 5 + mvm.DurchmesserRundloch * .5)
                                    {
                                        return_value = false;
                                    }
                                }
                            
                            }
                        }
                     
                    }
                }


                // An anchor outside the plate takes precedence. Only the code-30 outside message
                // is added, and none of the three too-close lists are reported.
                if (fehler)
                {
                    MainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(30, "Mindestens_ein_Anker_liegt_ausserhalb_der_Ankerplatte"));
                    return_value = false;
                }
                else
                {
                    // Each non-empty list produces a message. While return_value is still true,
                    // the message is code 10, it is also added to FehlerListe, and
                    // StatusAnkerplatte is set to 2. Otherwise only a code-30 message goes to
                    // MeldungenListeAbt.
                    if (duebelNr != "")
                    {
                        // korrRadius here is 1.5·DurchmesserRundloch as last set in the loop,
                        // formatted with one decimal. Example: 15 prints as "15.0".
                        string strMindest1 = korrRadius.ToString("0.0");
                        if (return_value)
                        {
                            MainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(10, "Anker_Nr_ph::" + duebelNr.ToString(), "Das_Durchgangsloch_befindet_sich_zu_nah_am_Rand_des_Anbauteils.", "Mindestwert_mm::" + strMindest1));
                            MainWindow.mainViewModel.FehlerListe.Add(new Meldungen(10, "Anker_Nr_ph::" + duebelNr.ToString(), false, "Das_Durchgangsloch_befindet_sich_zu_nah_am_Rand_des_Anbauteils.", false, "Mindestwert_mm::" + strMindest1));
                            mvm.StatusAnkerplatte = 2;
                        }
                        else
                        {
                            MainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(30, "Anker_Nr_ph::" + duebelNr.ToString(), "Das_Durchgangsloch_befindet_sich_zu_nah_am_Rand_des_Anbauteils.", "Mindestwert_mm::" + strMindest1));
                        }
                    }
                    // duebelNr1 is reported with radius as the minimum. radius holds the value
                    // computed for the last two-point anchor in the loop.
                    if (duebelNr1 != "")
                    {
                        string strMindest = radius.ToString("0.0");
                        if (return_value)
                        {
                            MainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(10, "Anker_Nr_ph::" + duebelNr1.ToString(), "Das_Durchgangsloch_befindet_sich_zu_nah_am_Rand_des_Anbauteils.", "Mindestwert_mm::" + strMindest));
                            MainWindow.mainViewModel.FehlerListe.Add(new Meldungen(10, "Anker_Nr_ph::" + duebelNr1.ToString(), false, "Das_Durchgangsloch_befindet_sich_zu_nah_am_Rand_des_Anbauteils.", false, "Mindestwert_mm::" + strMindest));
                            mvm.StatusAnkerplatte = 2;
                        }
                        else
                        {
                            MainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(30, "Anker_Nr_ph::" + duebelNr1.ToString(), "Das_Durchgangsloch_befindet_sich_zu_nah_am_Rand_des_Anbauteils.", "Mindestwert_mm::" + strMindest));
                        }
                        

                    }
                    // duebelNr2 collects single-point anchors and is reported with the last
                    // radiusNull, for example "12.0" for diameter 10.
                    if (duebelNr2 != "")
                    {
                        string strMindest = radiusNull.ToString("0.0");
                        if (return_value)
                        {
                            MainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(10, "Anker_Nr_ph::" + duebelNr2.ToString(), "Das_Durchgangsloch_befindet_sich_zu_nah_am_Rand_des_Anbauteils.", "Mindestwert_mm::" + strMindest));
                            MainWindow.mainViewModel.FehlerListe.Add(new Meldungen(10, "Anker_Nr_ph::" + duebelNr2.ToString(), false, "Das_Durchgangsloch_befindet_sich_zu_nah_am_Rand_des_Anbauteils.", false, "Mindestwert_mm::" + strMindest));
                            mvm.StatusAnkerplatte = 2;
                        }
                        else
                        {
                            MainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(30, "Anker_Nr_ph::" + duebelNr2.ToString(), "Das_Durchgangsloch_befindet_sich_zu_nah_am_Rand_des_Anbauteils.", "Mindestwert_mm::" + strMindest));
                        }
                        
                    }
                }
            }
            // The method returns true when the plate check was skipped, or when no anchor lay
            // outside and none broke the hard limit. Code-10 findings alone leave it true.
            return return_value;
        }

        /// <summary>
        /// Kontrolliert, ob alle Bedingungen erfüllt sind, um die Bohrung in Profil vorzunehmen
        /// </summary>
        private static bool checkProfilAnkerplatte()
        {
            // mvm is refreshed for the same reason as in the hole check above. In this method it
            // is not read again afterwards.
            mvm = MainWindow.mainViewModel;
            bool return_value = true;
            bool fehler = false;
            
            // For profile series Id 1000 the check is skipped and true is returned.
            if (!(ivm.SelectedProfilreihe.Id == 1000))
            {
                List<List<Point2D>> profilEckpunkte = new List<List<Point2D>>();
                // The profile outline is requested with the type string "Fehler". Only the first
                // polygon, index 0, is used, so the returned list must contain at least one entry.
                profilEckpunkte = EingabeActionAbt.BerechneProfilEckpunkte("Fehler");

                // Every corner of the profile outline must lie inside PlattenEckpunkte. The loop
                // does not stop at the first corner outside, but one such corner is enough to
                // fail.
                foreach (Point2D p in profilEckpunkte[0])
                {
                    if (!ContainsPoint2D(p, ivm.SelectedAnkerPlatte.PlattenEckpunkte))
                    {
                        fehler = true;
                    }
                }
                // A single code-30 message covers the whole profile, and no corner or anchor is
                // named.
                if (fehler)
                {
                    MainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(30, "Das_Profil_ist_nicht_vollstaendig_auf_der_Ankerplatte_angeordnet."));
                    return_value = false;
                }

            }
            // This method adds no FehlerListe entry and does not change StatusAnkerplatte.
            return return_value;
        }
        /// <summary>
        /// Tests each anchor's hole outline against the profile polygons. typ is passed to
        /// BerechneProfilEckpunkte. If typ is "Warnung", hits are collected into a code-10 list of
        /// anchor numbers and the method returns true. Any other typ sets fehler on the first hit
        /// and returns false with a code-30 message.
        /// </summary>
        private static bool checkLoecherProfil(string typ)
        {
            mvm = MainWindow.mainViewModel;
            bool return_value = true;
            bool fehler = false;

            // Profile series Id 1000 skips the check. The method then returns true without adding
            // a message.
            if (!(ivm.SelectedProfilreihe.Id == 1000))
            {
                Point2D p1 = new Point2D();
                string duebelNr = "";

                List<List<Point2D>> profilEckpunkte = new List<List<Point2D>>();

                // The outline depends on typ, so a "Warnung" call and a "Fehler" call can test
                // against different polygons.
                profilEckpunkte = EingabeActionAbt.BerechneProfilEckpunkte(typ);

                List<Point2D> randpkt = new List<Point2D>();
                    // For series Id 17000, the first polygon's points are split into two halves,
                    // and each half is tested as its own polygon.
                    if (ivm.SelectedProfilreihe.Id == 17000)
                    {
                        List<Point2D> profilA = new List<Point2D>();
                        List<Point2D> profilB = new List<Point2D>();
                        // The first half takes Count/2 points with integer division. With 9
                        // points, profilA gets points 0–3 and profilB gets points 4–8.
                        for (int i = 0; i < profilEckpunkte[0].Count() / 2; i++)
                        {
                            profilA.Add(profilEckpunkte[0][i]);
                        }

                        for (int i = profilEckpunkte[0].Count() / 2; i < profilEckpunkte[0].Count(); i++)
                        {
                            profilB.Add(profilEckpunkte[0][i]);
                        }
                       
                        foreach (Duebel d in MainWindow.mainViewModel.DuebelListe)
                        {
                            // The outline size is the larger of the ApLoch side and
                            // Av_DurchmesserUScheibe of the selected anchor. Example: ApLoch 14 ×
                            // 14 with Av_DurchmesserUScheibe 24 gives a 24 × 24 outline.
                            double breiteScheibe = Math.Max(d.Loch.ApLoch.Breite, MainWindow.mainViewModel.SelectedAnchor.Av_DurchmesserUScheibe);
                            double hoeheScheibe = Math.Max(d.Loch.ApLoch.Hoehe, MainWindow.mainViewModel.SelectedAnchor.Av_DurchmesserUScheibe);
                            // createHole returns outline points relative to the anchor centre,
                            // with 16 as its third argument. Each point is shifted by the anchor's
                            // X and Z before it is tested.
                            List<Point2D> dm1 = DruckEditor.createHole(breiteScheibe, hoeheScheibe, 16);
                            bool rot = false;
                            // A point inside either half counts as a hit. rot collects hits for
                            // this anchor only, so each anchor is listed at most once per pass.
                            foreach (Point2D p in dm1)
                            {
                                Point2D p2 = new Point2D(d.MyPosition.X + p.X, d.MyPosition.Z + p.Y);
                                if(ContainsPoint2D(p2, profilA))
                                {
                                    // In "Warnung" mode fehler is never set, so this method cannot
                                    // return false in that mode.
                                    if(typ == "Warnung")
                                    {
                                        rot = true;
                                    }
                                    else
                                    {
                                        fehler = true;
                                    }
                                   
                                }
                                if (ContainsPoint2D(p2, profilB))
                                {
                                    if (typ == "Warnung")
                                    {
                                        rot = true;
                                    }
                                    else
                                    {
                                        fehler = true;
                                    }

                                }
                            }
                            if(rot)
                            {
                                // The substring test on the joined string guards the append, which
                                // gives the same comma-joined format as the edge check.
                                if (!(duebelNr.Contains(d.DuebelNummer.ToString())))
                                {
                                    if (duebelNr == "")
                                    {
                                        duebelNr = d.DuebelNummer.ToString();
                                    }
                                    else
                                    {
                                        duebelNr = duebelNr + ", " + d.DuebelNummer;
                                    }
                                }
                            }
                        }
                    
                    }
                    else
                    {
                            // Profiles other than Id 17000 are tested against the whole first
                            // polygon. Outline points are rounded to four decimals before the
                            // inside test.
                            for (int i = 0; i < MainWindow.mainViewModel.DuebelListe.Count(); i++)
                                {
                                    double breiteScheibe = Math.Max(MainWindow.mainViewModel.DuebelListe[i].Loch.ApLoch.Breite, MainWindow.mainViewModel.SelectedAnchor.Av_DurchmesserUScheibe);
                                    double hoeheScheibe = Math.Max(MainWindow.mainViewModel.DuebelListe[i].Loch.ApLoch.Hoehe, MainWindow.mainViewModel.SelectedAnchor.Av_DurchmesserUScheibe);
                                    List<Point2D> duebelMitte = DruckEditor.createHole(breiteScheibe, hoeheScheibe, 16);
                                    bool marker = false;
                                    foreach (Point2D d in duebelMitte)
                                    {
                                        // Math.Round with 4 digits uses the .NET default midpoint
                                        // rounding, which rounds to even. A point exactly on the
                                        // polygon border therefore gives the same test result each
                                        // time.
                                        if (ContainsPoint2D(new Point2D(Math.Round(mvm.DuebelListe[i].MyPosition.X + d.X, 4), Math.Round(mvm.DuebelListe[i].MyPosition.Z + d.Y, 4)), profilEckpunkte[0]))
                                        {
                                            if (typ == "Warnung")
                                            {
                                                marker = true;
                                            }
                                            else
                                            {
                                                fehler = true;
                                            }
                                        }
                                    }

                                    if (marker)
                                    {
                                        if (!(duebelNr.Contains(MainWindow.mainViewModel.DuebelListe[i].DuebelNummer.ToString())))
                                        {
                                            if (duebelNr == "")
                                            {
                                                duebelNr = MainWindow.mainViewModel.DuebelListe[i].DuebelNummer.ToString();
                                            }
                                            else
                                            {
                                                duebelNr = duebelNr + ", " + MainWindow.mainViewModel.DuebelListe[i].DuebelNummer;
                                            }
                                        }
                                    }
                                    
                                }

                        
                    }
                    // fehler can only be set when typ is not "Warnung". In that case the named
                    // list stays empty and only the collision message is added.
                    if (fehler)
                    {
                        MainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(30, "Mindestens_ein_Anker_kollidiert_mit_dem_Profil."));
                        return_value = false;
                    }
                    else if(duebelNr != "")
                    {
                        // A code-10 result is written to both MeldungenListeAbt and FehlerListe
                        // with an empty last argument, and it sets StatusAnkerplatte to 2 while
                        // the method still returns true.
                        MainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(10, "Anker_Nr_ph::" + duebelNr.ToString(), "Das_Durchgangsloch_befindet_sich_moeglicherweise_zu_nah_am_Profil_Eine_Ueberpruefung_der_Geometrien_fuer_die_Montage_wird_empfohlen.", ""));
                        MainWindow.mainViewModel.FehlerListe.Add(new Meldungen(10, "Anker_Nr_ph::" + duebelNr.ToString(), false, "Das_Durchgangsloch_befindet_sich_moeglicherweise_zu_nah_am_Profil_Eine_Ueberpruefung_der_Geometrien_fuer_die_Montage_wird_empfohlen.", false, ""));
                        mvm.StatusAnkerplatte = 2;
                    }
            }
            // The method returns false only when fehler was set, which means typ was not "Warnung"
            // and some outline point hit the profile.
            return return_value;
        }
        /// <summary>
        /// Checks the layout only when a shear load is present and there are more than two anchors.
        /// It reports to evm.MeldungenListe instead of the main view model.
        /// </summary>
        private static bool checkAnkeranordnung(ref ErgebnisViewModel evm)
        {
            bool return_Value = true;
            bool warnung = false;
            // The anchor count comes from DuebelListe, but the grouping below uses
            // SelectedAnkerGruppe.Loecher. Both collections are read as they currently stand.
            if (ivm.SelectedEinwirkungen.QuerlastVorhanden && MainWindow.mainViewModel.DuebelListe.Count() > 2)
            {
                // Holes are grouped by AchsX. A group of three or more sets warnung only when the
                // left or right Rand option is checked.
                var groupX = ivm.SelectedAnkerGruppe.Loecher.GroupBy(x => x.AchsX).OrderBy(newGroup => newGroup.Key);
                foreach (var n in groupX)
                {
                    if (n.Count() >= 3)
                    {
                        // warnung is never reset inside the loops, so one qualifying group in
                        // either direction is enough.
                        if (ivm.RandLinksChecked || ivm.RandRechtsChecked)
                        {
                            warnung = true;
                        }
                    }
                }
                // The same test is run on AchsY groups, which set warnung only when the top or
                // bottom Rand option is checked.
                var groupY = ivm.SelectedAnkerGruppe.Loecher.GroupBy(y => y.AchsY).OrderBy(newGroup => newGroup.Key);
                foreach (var n2 in groupY)
                {
                    if (n2.Count() >= 3)
                    {
                        if (ivm.RandObenChecked || ivm.RandUntenChecked)
                        {
                            warnung = true;
                        }
                    }                           
                }
                // The gap checks below apply only for Bemessungsverfahren Id 0. With any other Id,
                // the method returns true without adding a message.
                if ( warnung && ivm.SelectedBemessungsverfahren.Id == 0)
                {
                    // && binds tighter than ||. The message is added when GapFilled is false, or
                    // when the LangLoch text box is visible and GapLLfilled is false. mvm is read
                    // here without being refreshed in this method, so it holds what an earlier
                    // check assigned.
                    if ((!ivm.GapFilled || (mvm.LanglochTbVisible == Visibility.Visible) && !(ivm.GapLLfilled)))
                    {
                        // This code-30 message is the only path in this method that returns false.
                        evm.MeldungenListe.Add(new Meldungen(30, "Wenn_mehr_als_zwei_Duebel_parallel_an_einem_Rand_angeordnet_sind_ist_eine_Verfuellung_des_Ringspaltes_notwendig_um_eine_gleichmaessige_Querlastverteilung_auf_alle_randnahen_Duebel_zu_gewaehrleisten.", false, "Alternativ_bietet_die_Bemessung_nach_EN1992-4_Fachpublikationen_eine_ingenieursmaessige_Loesung.", false, ""));
                        return_Value = false;
                    }
                    else
                    {
                        // With the gap filled, more than three anchors add a code-1 note. Exactly
                        // three anchors add nothing, and the result stays true.
                        if (MainWindow.mainViewModel.DuebelListe.Count() > 3)
                        {
                            evm.MeldungenListe.Add(new Meldungen(1, "Die_gleichmaessige_Querlastverteilung_auf_ALLE_Duebel_ist_durch_die_EN1992-4_2018_nicht_abgedeckt_auch_wenn_der_Ringspalt_verfuellt_ist.", true, "Die_Bemessung_nach_EN_1992-4_Fachpublikationen_bietet_eine_ingenieursmaeßige_Loesung.", false, ""));
                        }
                    }
                }



            }
            // The method returns true unless the code-30 gap message was added.
            return return_Value;
        }
    }
}
