/*
 * Checks each pair of anchors whose spacing is not below the anchor's minimum spacing against a
 * required spacing derived from the pair's distances to the checked edges, and records every
 * shortfall as message text. For each pair and each edge direction, the required spacing comes
 * from interpolierterAchsabstand and from goalSeek, a Newton search over Formula. Shortfalls go
 * through setMeldungen into the shared sammlung rows, keyed by the anchor pair. getMeldungen later
 * reads those rows into MeldungenListeAbt and FehlerListe, so it must run after the checks have
 * filled sammlung. The spacing input fields between the affected grid lines are also added to
 * ListeRotMarkierteTextfelder for red marking.
 */
using AnchorDesign.Backend;
using AnchorDesign.Calculation;
using AnchorDesign.View;
using AnchorDesign.View.ViewModels;
using AnchorDesign.View.Views;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using TextBox = System.Windows.Controls.TextBox;

namespace AnchorDesign.Calculation
{
    public abstract partial class Kontrolle
    {
        /// <summary>
        /// Runs both edge-direction checks for every qualifying anchor pair. Findings are reported
        /// only through side effects: StatusAchsabstand is set to 2, sammlung gets a row, and field
        /// names are added to ListeRotMarkierteTextfelder.
        /// </summary>
        private static bool checkAchs_fuerRand()
        {
            // Nothing below assigns this flag, so the method returns true whatever it finds.
            bool ischeckAchs_fuerRand = true;

            // Covers each unordered pair once because j starts at i + 1. For example, 4 anchors
            // give 6 pairs.
            for (int i = 0; i < mvm.DuebelListe.Count(); i++)
            {
                for (int j = i + 1; j < mvm.DuebelListe.Count(); j++)
                {
                    // Pairs closer than Av_smin skip this check. Achsabstaende of anchor i is
                    // indexed by the other anchor's list position j.
                    if (!(mvm.DuebelListe[i].Achsabstaende[j] < MainWindow.mainViewModel.SelectedAnchor.Av_smin))
                    {
                        // Grid line indices of the two holes, used to choose which spacing fields
                        // to mark. Loecher must be in the same order as DuebelListe.
                        int achsX1 = ivm.SelectedAnkerGruppe.Loecher[i].AchsX,
                            achsX2 = ivm.SelectedAnkerGruppe.Loecher[j].AchsX,

                            achsY1 = ivm.SelectedAnkerGruppe.Loecher[i].AchsY,
                            achsY2 = ivm.SelectedAnkerGruppe.Loecher[j].AchsY,

                            index1 = Math.Min(i, j),
                            index2 = Math.Max(i, j);

                        // Because j > i, index1 is always i, so the key reads lower position
                        // first, for example "3, 5". It is the row key in sammlung.
                        string anker = mvm.DuebelListe[index1].DuebelNummer.ToString() + ", " + mvm.DuebelListe[index2].DuebelNummer.ToString();
                        // Z is the vertical direction, reported as sy, and X is the horizontal
                        // direction, reported as sx.
                        double abstand_z = Math.Abs(mvm.DuebelListe[i].MyPosition.Z - mvm.DuebelListe[j].MyPosition.Z),
                               abstand_x = Math.Abs(mvm.DuebelListe[i].MyPosition.X - mvm.DuebelListe[j].MyPosition.X);

                        // The nearer of the two anchors governs each edge. An unchecked edge
                        // becomes +Infinity, so it never wins any later Math.Min.
                        double rand_oben = ivm.RandObenChecked ? Math.Min(mvm.DuebelListe[i].RandOben, mvm.DuebelListe[j].RandOben) : Double.PositiveInfinity,
                               rand_unten = ivm.RandUntenChecked ? Math.Min(mvm.DuebelListe[i].RandUnten, mvm.DuebelListe[j].RandUnten) : Double.PositiveInfinity,

                               rand_links = ivm.RandLinksChecked ? Math.Min(mvm.DuebelListe[i].RandLinks, mvm.DuebelListe[j].RandLinks) : Double.PositiveInfinity,
                               rand_rechts = ivm.RandRechtsChecked ? Math.Min(mvm.DuebelListe[i].RandRechts, mvm.DuebelListe[j].RandRechts) : Double.PositiveInfinity;

                        string txtRand_oben_unten = "";

                        // On a tie the bottom label wins. For example, top 80 and bottom 80 give
                        // "cy- = 80".
                        if (rand_oben < rand_unten) { txtRand_oben_unten = "cy+ = " + rand_oben.ToString("0.#"); }
                        else { txtRand_oben_unten = "cy- = " + rand_unten.ToString("0.#"); }

                        string txtRand_links_rechts = "";

                        // On a tie the right label wins, giving "cx+ = ...".
                        if (rand_links < rand_rechts) { txtRand_links_rechts = "cx- = " + rand_links.ToString("0.#"); }
                        else { txtRand_links_rechts = "cx+ = " + rand_rechts.ToString("0.#"); }

                        // Governing edge distance per direction. It is infinite only when both
                        // sides are unchecked, and in that case the matching block below is
                        // skipped.
                        double min_rand_oben_unten = Math.Min(rand_oben, rand_unten),
                               min_rand_links_rechts = Math.Min(rand_links, rand_rechts);


                        // The interpolation argument is never below Av_cmin. For example, an edge
                        // distance of 40 with Av_cmin 50 interpolates at 50.
                        double A_oben_unten = interpolierterAchsabstand(Math.Max(MainWindow.mainViewModel.SelectedAnchor.Av_cmin, min_rand_oben_unten)),
                               A_links_rechts = interpolierterAchsabstand(Math.Max(MainWindow.mainViewModel.SelectedAnchor.Av_cmin, min_rand_links_rechts));

                        // Reference product min(h, hef + 1.5c) · (3c + A). For example, h 200, hef
                        // 100, c 50 and A 100 give min(200, 175) · 250 = 43750.
                        double a_A_oben_unten = Math.Min(ivm.DickehText, mvm.SelectedAnchor.Av_hef + 1.5 * min_rand_oben_unten) * (3 * min_rand_oben_unten + A_oben_unten),
                               a_A_links_rechts = Math.Min(ivm.DickehText, mvm.SelectedAnchor.Av_hef + 1.5 * min_rand_links_rechts) * (3 * min_rand_links_rechts + A_links_rechts);


                        // The actual distances serve as the starting guesses for the Newton
                        // search.
                        double z = abstand_z,
                               x = abstand_x;

                        // Solves Formula(z) = a_A for the vertical requirement. Continuing the
                        // example from a start of 100, z becomes about 22.92. x is solved the same
                        // way with the left/right values.
                        z = goalSeek(z, ivm.DickehText, mvm.SelectedAnchor.Av_hef, min_rand_oben_unten, a_A_oben_unten);
                        x = goalSeek(x, ivm.DickehText, mvm.SelectedAnchor.Av_hef, min_rand_links_rechts, a_A_links_rechts);

                        // Top/bottom edges: z from goalSeek limits the vertical spacing, and
                        // A_oben_unten limits the horizontal spacing.
                        if (ivm.RandUntenChecked || ivm.RandObenChecked)
                        {
                            // Pairs with the governing edge distance below Av_cmin are not
                            // assessed here.
                            if (min_rand_oben_unten >= MainWindow.mainViewModel.SelectedAnchor.Av_cmin)
                            {
                                // Stays 0 unless abstand_z < z, and a 0 requirement flags nothing.
                                double erfAchsabstand = 0.0;
                                // Anchors in the same column (dx = 0) need a vertical spacing of
                                // at least z.
                                if (abstand_z < z && abstand_x.Equals(0.0))
                                {
                                    mvm.StatusAchsabstand = 2;
                                    // The requirement is rounded up to whole units, for example
                                    // 22.92 becomes "sy ≥ 23".
                                    string txtAchse = "sy ≥ " + roundUp(z, 1.0);
                                    // The side label follows the nearer edge. On a tie the label
                                    // is "unten", which matches the cy- text.
                                    if (rand_oben < rand_unten)
                                    {
                                        setMeldungen(anker, "Rand_Achs", "oben", txtRand_oben_unten, txtAchse);
                                    }
                                    else
                                    {
                                        setMeldungen(anker, "Rand_Achs", "unten", txtRand_oben_unten, txtAchse);
                                    }

                                    // Marks the sy fields between the two grid rows. For example,
                                    // rows 1 and 3 mark Text_achs_sy2 and Text_achs_sy3. Equal
                                    // rows mark nothing.
                                    for (int k = Math.Min(achsY1, achsY2); k < Math.Max(achsY1, achsY2); k++)
                                    {
                                        MainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("Text_achs_sy" + (k + 1).ToString());
                                    }
                                }
                                else if (abstand_x < A_oben_unten && abstand_z.Equals(0.0))
                                {
                                    // Anchors in the same row (dz = 0) need a horizontal spacing
                                    // of at least A_oben_unten itself, not the goal-seek result.
                                    mvm.StatusAchsabstand = 2;
                                    string txtAchse = "sx ≥ " + roundUp(A_oben_unten, 1.0);
                                    if (rand_oben < rand_unten)
                                    {
                                        setMeldungen(anker, "Rand_Achs", "oben", txtRand_oben_unten, txtAchse);
                                    }
                                    else
                                    {
                                        setMeldungen(anker, "Rand_Achs", "unten", txtRand_oben_unten, txtAchse);
                                    }

                                    // Marks the sx fields between the two grid columns, using the
                                    // same k + 1 numbering.
                                    for (int k = Math.Min(achsX1, achsX2); k < Math.Max(achsX1, achsX2); k++)
                                    {
                                        MainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("Text_achs_sx" + (k + 1).ToString());
                                    }
                                }
                                else
                                {
                                    // Diagonal pairs: the allowed region is bounded by an ellipse
                                    // with semi-axis z vertically and A_oben_unten horizontally.
                                    // For example, z 23, A 100 and dz 11.5 give sqrt(0.75 · 10000)
                                    // = 86.6. A dx of 50 then yields "sx ≥ 87 / sy = 11.5". If dz
                                    // ≥ z, the requirement stays 0.
                                    if (abstand_z < z)
                                    {
                                        // Rounded to 4 decimals before comparing and reporting.
                                        erfAchsabstand = Math.Round(Math.Sqrt((1.0 - Math.Pow(abstand_z, 2.0) / Math.Pow(z, 2.0)) * Math.Pow(A_oben_unten, 2.0)), 4);
                                    }
                                    // The dx = 0 case was already judged by the same-column
                                    // branch.
                                    if (abstand_x < erfAchsabstand && !abstand_x.Equals(0.0))
                                    {
                                        mvm.StatusAchsabstand = 2;
                                        string txtAchse = "sx ≥ " + roundUp(erfAchsabstand, 1.0) + " / sy = " + abstand_z.ToString("0.#");
                                        if (rand_oben < rand_unten)
                                        {
                                            setMeldungen(anker, "Rand_Achs", "oben", txtRand_oben_unten, txtAchse);
                                        }
                                        else
                                        {
                                            setMeldungen(anker, "Rand_Achs", "unten", txtRand_oben_unten, txtAchse);
                                        }

                                        for (int k = Math.Min(achsX1, achsX2); k < Math.Max(achsX1, achsX2); k++)
                                        {
                                            MainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("Text_achs_sx" + (k + 1).ToString());
                                        }

                                    }
                                }
                            }
                        }
                        // Left/right edges mirror the block above with the axes swapped. x from
                        // goalSeek limits the horizontal spacing, and A_links_rechts limits the
                        // vertical spacing.
                        if (ivm.RandRechtsChecked || ivm.RandLinksChecked)
                        {
                            // The same Av_cmin threshold applies, here to the nearer of the left
                            // and right edges.
                            if (min_rand_links_rechts >= MainWindow.mainViewModel.SelectedAnchor.Av_cmin)
                            {
                                double erfAchsabstand = 0.0;
                                // Anchors in the same row (dz = 0) need a horizontal spacing of at
                                // least x.
                                if (abstand_x < x && abstand_z.Equals(0.0))
                                {
                                    mvm.StatusAchsabstand = 2;
                                    string txtAchse = "sx ≥ " + roundUp(x, 1.0);
                                    // On a tie the label is "rechts", which matches the cx+ text.
                                    if (rand_links < rand_rechts)
                                    {
                                        setMeldungen(anker, "Rand_Achs", "links", txtRand_links_rechts, txtAchse);
                                    }
                                    else
                                    {
                                        setMeldungen(anker, "Rand_Achs", "rechts", txtRand_links_rechts, txtAchse);
                                    }

                                    // Marks the sx fields between the two grid columns.
                                    for (int k = Math.Min(achsX1, achsX2); k < Math.Max(achsX1, achsX2); k++)
                                    {
                                        MainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("Text_achs_sx" + (k + 1).ToString());
                                    }

                                }
                                else if (abstand_z < A_links_rechts && abstand_x.Equals(0.0))
                                {
                                    // Anchors in the same column (dx = 0) need a vertical spacing
                                    // of at least A_links_rechts.
                                    string txtAchse = "sy ≥ " + roundUp(A_links_rechts, 1.0);
                                    mvm.StatusAchsabstand = 2;
                                    if (rand_links < rand_rechts)
                                    {
                                        setMeldungen(anker, "Rand_Achs", "links", txtRand_links_rechts, txtAchse);
                                    }
                                    else
                                    {
                                        setMeldungen(anker, "Rand_Achs", "rechts", txtRand_links_rechts, txtAchse);
                                    }

                                    // Marks the sy fields between the two grid rows.
                                    for (int k = Math.Min(achsY1, achsY2); k < Math.Max(achsY1, achsY2); k++)
                                    {
                                        MainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("Text_achs_sy" + (k + 1).ToString());
                                    }

                                }
                                else
                                {
                                    // Ellipse with semi-axis x horizontally and A_links_rechts
                                    // vertically. If dx ≥ x, the requirement stays 0.
                                    if (abstand_x < x)
                                    {
                                        erfAchsabstand = Math.Round(Math.Sqrt((1.0 - Math.Pow(abstand_x, 2.0) / Math.Pow(x, 2.0)) * Math.Pow(A_links_rechts, 2.0)), 4);
                                    }
                                    // A pair with dz = 0 only reaches this point when dx ≥ x, so
                                    // erfAchsabstand is 0 and the test fails.
                                    if (abstand_z < erfAchsabstand)
                                    {
                                        string txtAchse = "sy ≥ " + roundUp(erfAchsabstand, 1.0) + " / sx = " + abstand_x.ToString("0.#");
                                        mvm.StatusAchsabstand = 2;
                                        if (rand_links < rand_rechts)
                                        {
                                            setMeldungen(anker, "Rand_Achs", "links", txtRand_links_rechts, txtAchse);
                                        }
                                        else
                                        {
                                            setMeldungen(anker, "Rand_Achs", "rechts", txtRand_links_rechts, txtAchse);
                                        }

                                        // Marks the sy fields between the rows, as in the
                                        // same-column case.
                                        for (int k = Math.Min(achsY1, achsY2); k < Math.Max(achsY1, achsY2); k++)
                                        {
                                            MainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("Text_achs_sy" + (k + 1).ToString());
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

            }

            // Always true. Callers must read StatusAchsabstand and sammlung for the outcome.
            return ischeckAchs_fuerRand;
        }
        /// <summary>
        /// Newton iteration that finds B with Formula(B, H, hef, c) = targetA, starting from
        /// initialGuess. It stops once the residual is within tolerance or after 1000 steps.
        /// Example: H 200, hef 100, c 50, target 43750, start 100. Formula gives 90000 on its
        /// linear piece with slope 600, so one step reaches 100 − 46250/600 ≈ 22.92, which hits the
        /// target.
        /// </summary>
        public static double goalSeek(double initialGuess,
                                      double H,
                                      double hef, //   hef = SelectedAnchor.Av_hef
                                      double c,   //   c = min_rand_oben_unten (rand_oben_unten)
                                      double targetA, //   targetA = a_A_oben_unten
                                      double tolerance = 0.0001)

        {
            // The estimate is updated in place and returned as is.
            double currentZ = initialGuess;

            // Caps the work. When the cap is reached, the last estimate is returned even if it is
            // outside tolerance.
            int maxIterations = 1000;
            int iterationCount = 0;

            do
            {
                // Calculate A and its derivative directly here
                double A_ = Formula(currentZ, H, hef, c);
                // The slope is numeric. A zero slope would make the update step non-finite.
                double dA_dz = Derivative(currentZ, H, hef, c);

                // Perform the update to refine our guess
                currentZ = currentZ - (A_ - targetA) / dA_dz;
                // The do-while form applies at least one update, even when the initial guess
                // already meets the target.
                iterationCount++;

            } while (Math.Abs(Formula(currentZ, H, hef, c) - targetA) > tolerance && iterationCount < maxIterations);

            return currentZ;
        }

        /// <summary>
        /// Forward difference with step 1e-5. It is exact on the linear piece of Formula and
        /// approximate near its bend.
        /// </summary>
        public static double Derivative(double B, double H, double hef, double c)
        {
            double h = 0.00001; // slight increment
            return (Formula(B + h, H, hef, c) - Formula(B, H, hef, c)) / h;
        }
        /// <summary>
        /// Piecewise in t = B + c. While hef + 1.5t &lt; H, it is (hef + 1.5t) · 3t. Beyond that it
        /// is the linear 3H · t.
        /// </summary>
        public static double Formula(double B, double H, double hef, double c)
        {
            // Example: B 20, c 50, H 200, hef 100 give t 70 and 100 + 105 = 205, which is capped
            // at 200. The result is 200 · 3 · 70 = 42000.
            return Math.Min(H, hef + 1.5 * (B + c)) * 3 * (B + c);
        }

        /// <summary>
        /// Stores one side's texts in the pair's 17-slot row. Slot 0 is the pair key. Slots 1–4 are
        /// rechts, 5–8 oben, 9–12 links and 13–16 unten. In each group of four, typ "Rand_Achs"
        /// fills the first two slots with edge text then spacing text. Any other typ fills the last
        /// two with spacing text then edge text.
        /// </summary>
        private static void setMeldungen(string anker, string typ, string rand, string txtRand, string txtAchse)
        {
            bool bereits_vorhanden = false;


            // Linear search by key. Only the first row with a matching key is updated.
            for (int i = 0; i < sammlung.Count(); i++)
            {
                if (sammlung[i][0] == anker)
                {
                    switch (rand)
                    {
                        case "rechts":
                            if (typ == "Rand_Achs")
                            {
                                // Overwrites any earlier text. For the same pair, side and typ,
                                // the last call wins.
                                sammlung[i][1] = txtRand;
                                sammlung[i][2] = txtAchse;
                            }
                            else
                            {
                                sammlung[i][3] = txtAchse;
                                sammlung[i][4] = txtRand;
                            }
                            break;

                        case "oben":
                            if (typ == "Rand_Achs")
                            {
                                sammlung[i][5] = txtRand;
                                sammlung[i][6] = txtAchse;
                            }
                            else
                            {
                                sammlung[i][7] = txtAchse;
                                sammlung[i][8] = txtRand;
                            }
                            break;

                        case "links":
                            if (typ == "Rand_Achs")
                            {
                                sammlung[i][9] = txtRand;
                                sammlung[i][10] = txtAchse;
                            }
                            else
                            {
                                sammlung[i][11] = txtAchse;
                                sammlung[i][12] = txtRand;
                            }
                            break;

                        case "unten":
                            if (typ == "Rand_Achs")
                            {
                                sammlung[i][13] = txtRand;
                                sammlung[i][14] = txtAchse;
                            }
                            else
                            {
                                sammlung[i][15] = txtAchse;
                                sammlung[i][16] = txtRand;
                            }
                            break;

                    }
                    // The row counts as found even if rand matches no case, so no new row is added
                    // for that key.
                    bereits_vorhanden = true;
                    break;
                }
            }

            // A new row is created with all 17 slots present and only the two relevant ones
            // filled.
            if (!bereits_vorhanden)
            {
                // A rand value other than the four handled names adds nothing.
                switch (rand)
                {
                    case "rechts":
                        if (typ == "Rand_Achs")
                        { sammlung.Add(new List<string>() { anker, txtRand, txtAchse, "", "", "", "", "", "", "", "", "", "", "", "", "", "" }); }
                        else
                        { sammlung.Add(new List<string>() { anker, "", "", txtAchse, txtRand, "", "", "", "", "", "", "", "", "", "", "", "" }); }
                        break;

                    case "oben":
                        if (typ == "Rand_Achs")
                        { sammlung.Add(new List<string>() { anker, "", "", "", "", txtRand, txtAchse, "", "", "", "", "", "", "", "", "", "" }); }
                        else
                        { sammlung.Add(new List<string>() { anker, "", "", "", "", "", "", txtAchse, txtRand, "", "", "", "", "", "", "", "" }); }
                        break;

                    case "links":
                        if (typ == "Rand_Achs")
                        { sammlung.Add(new List<string>() { anker, "", "", "", "", "", "", "", "", txtRand, txtAchse, "", "", "", "", "", "" }); }
                        else
                        { sammlung.Add(new List<string>() { anker, "", "", "", "", "", "", "", "", "", "", txtAchse, txtRand, "", "", "", "" }); }
                        break;

                    case "unten":
                        if (typ == "Rand_Achs")
                        { sammlung.Add(new List<string>() { anker, "", "", "", "", "", "", "", "", "", "", "", "", txtRand, txtAchse, "", "" }); }
                        else
                        { sammlung.Add(new List<string>() { anker, "", "", "", "", "", "", "", "", "", "", "", "", "", "", txtAchse, txtRand }); }
                        break;
                }
            }
        }
        /// <summary>
        /// Turns sammlung into user messages, each added to both MeldungenListeAbt and FehlerListe.
        /// </summary>
        private static void getMeldungen()
        {

            // The summary header is added once, and only when at least one row exists.
            if (sammlung.Count() > 0)
            {
                MainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(10, "Erforderliche_Abstaende_sind_unterschritten!", "siehe_nachfolgende_Hinweise", ""));
                MainWindow.mainViewModel.FehlerListe.Add(new Meldungen(10, "Erforderliche_Abstaende_sind_unterschritten!", "", ""));
            }

            // Per row, the sides are emitted in the order rechts, oben, links, unten. Each side
            // adds at most one message to each list.
            for (int i = 0; i < sammlung.Count(); i++)
            {
                // Each side is judged only by the first and third slots of its group. When both
                // variants exist they form a single message, and the FehlerListe entry labels the
                // second as Alternativ_Achs_Rand.
                if (sammlung[i][1] != "" && sammlung[i][3] != "")
                {
                    // In Rand_Achs, [1] holds the edge text and [2] the spacing text. In Achs_Rand
                    // the slot order is reversed, so [1] holds the spacing text.
                    MainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(10, "Anker_Nr_ph::" + sammlung[i][0].ToString(), "Rand_Achs[1]" + sammlung[i][1] + "[/1][2]" + sammlung[i][2] + "[/2]", "Achs_Rand[1]" + sammlung[i][3] + "[/1][2]" + sammlung[i][4] + "[/2]"));
                    MainWindow.mainViewModel.FehlerListe.Add(new Meldungen(10, "Anker_Nr_ph::" + sammlung[i][0].ToString(), false, "Rand_Achs[1]" + sammlung[i][1] + "[/1][2]" + sammlung[i][2] + "[/2]", false, "Alternativ_Achs_Rand[1]" + sammlung[i][3] + "[/1][2]" + sammlung[i][4] + "[/2]"));
                }

                else if (sammlung[i][3] != "")
                {
                    // Only the other variant is present, so it is reported without an alternative.
                    MainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(10, "Anker_Nr_ph::" + sammlung[i][0].ToString(), "Achs_Rand[1]" + sammlung[i][3] + "[/1][2]" + sammlung[i][4] + "[/2]", ""));
                    MainWindow.mainViewModel.FehlerListe.Add(new Meldungen(10, "Anker_Nr_ph::" + sammlung[i][0].ToString(), false, "Achs_Rand[1]" + sammlung[i][3] + "[/1][2]" + sammlung[i][4] + "[/2]", false, ""));
                }
                else if (sammlung[i][1] != "")
                {
                    // Only the Rand_Achs variant is present.
                    MainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(10, "Anker_Nr_ph::" + sammlung[i][0].ToString(), "Rand_Achs[1]" + sammlung[i][1] + "[/1][2]" + sammlung[i][2] + "[/2]", ""));
                    MainWindow.mainViewModel.FehlerListe.Add(new Meldungen(10, "Anker_Nr_ph::" + sammlung[i][0].ToString(), false, "Rand_Achs[1]" + sammlung[i][1] + "[/1][2]" + sammlung[i][2] + "[/2]", false, ""));
                }

                // Same pattern for oben, using slots 5–8.
                if (sammlung[i][5] != "" && sammlung[i][7] != "")
                {
                    MainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(10, "Anker_Nr_ph::" + sammlung[i][0].ToString(), "Rand_Achs[1]" + sammlung[i][5] + "[/1][2]" + sammlung[i][6] + "[/2]", "Achs_Rand[1]" + sammlung[i][7] + "[/1][2]" + sammlung[i][8] + "[/2]"));
                    MainWindow.mainViewModel.FehlerListe.Add(new Meldungen(10, "Anker_Nr_ph::" + sammlung[i][0].ToString(), false, "Rand_Achs[1]" + sammlung[i][5] + "[/1][2]" + sammlung[i][6] + "[/2]", false, "Alternativ_Achs_Rand[1]" + sammlung[i][7] + "[/1][2]" + sammlung[i][8] + "[/2]"));
                }

                else if (sammlung[i][7] != "")
                {
                    MainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(10, "Anker_Nr_ph::" + sammlung[i][0].ToString(), "Achs_Rand[1]" + sammlung[i][7] + "[/1][2]" + sammlung[i][8] + "[/2]", ""));
                    MainWindow.mainViewModel.FehlerListe.Add(new Meldungen(10, "Anker_Nr_ph::" + sammlung[i][0].ToString(), false, "Achs_Rand[1]" + sammlung[i][7] + "[/1][2]" + sammlung[i][8] + "[/2]", false, ""));
                }

                else if (sammlung[i][5] != "")
                {
                    MainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(10, "Anker_Nr_ph::" + sammlung[i][0].ToString(), "Rand_Achs[1]" + sammlung[i][5] + "[/1][2]" + sammlung[i][6] + "[/2]", ""));
                    MainWindow.mainViewModel.FehlerListe.Add(new Meldungen(10, "Anker_Nr_ph::" + sammlung[i][0].ToString(), false, "Rand_Achs[1]" + sammlung[i][5] + "[/1][2]" + sammlung[i][6] + "[/2]", false, ""));
                }

                // Same pattern for links, using slots 9–12.
                if (sammlung[i][9] != "" && sammlung[i][11] != "")
                {
                    MainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(10, "Anker_Nr_ph::" + sammlung[i][0].ToString(), "Rand_Achs[1]" + sammlung[i][9] + "[/1][2]" + sammlung[i][10] + "[/2]", "Achs_Rand[1]" + sammlung[i][11] + "[/1][2]" + sammlung[i][12] + "[/2]"));
                    MainWindow.mainViewModel.FehlerListe.Add(new Meldungen(10, "Anker_Nr_ph::" + sammlung[i][0].ToString(), false, "Rand_Achs[1]" + sammlung[i][9] + "[/1][2]" + sammlung[i][10] + "[/2]", false, "Alternativ_Achs_Rand[1]" + sammlung[i][11] + "[/1][2]" + sammlung[i][12] + "[/2]"));
                }

                else if (sammlung[i][11] != "")
                {
                    MainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(10, "Anker_Nr_ph::" + sammlung[i][0].ToString(), "Achs_Rand[1]" + sammlung[i][11] + "[/1][2]" + sammlung[i][12] + "[/2]", ""));
                    MainWindow.mainViewModel.FehlerListe.Add(new Meldungen(10, "Anker_Nr_ph::" + sammlung[i][0].ToString(), false, "Achs_Rand[1]" + sammlung[i][11] + "[/1][2]" + sammlung[i][12] + "[/2]", false, ""));
                }

                else if (sammlung[i][9] != "")
                {
                    MainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(10, "Anker_Nr_ph::" + sammlung[i][0].ToString(), "Rand_Achs[1]" + sammlung[i][9] + "[/1][2]" + sammlung[i][10] + "[/2]", ""));
                    MainWindow.mainViewModel.FehlerListe.Add(new Meldungen(10, "Anker_Nr_ph::" + sammlung[i][0].ToString(), false, "Rand_Achs[1]" + sammlung[i][9] + "[/1][2]" + sammlung[i][10] + "[/2]", false, ""));
                }

                // Same pattern for unten, using slots 13–16.
                if (sammlung[i][13] != "" && sammlung[i][15] != "")
                {
                    MainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(10, "Anker_Nr_ph::" + sammlung[i][0].ToString(), "Rand_Achs[1]" + sammlung[i][13] + "[/1][2]" + sammlung[i][14] + "[/2]", "Achs_Rand[1]" + sammlung[i][15] + "[/1][2]" + sammlung[i][16] + "[/2]"));
                    MainWindow.mainViewModel.FehlerListe.Add(new Meldungen(10, "Anker_Nr_ph::" + sammlung[i][0].ToString(), false, "Rand_Achs[1]" + sammlung[i][13] + "[/1][2]" + sammlung[i][14] + "[/2]", false, "Alternativ_Achs_Rand[1]" + sammlung[i][15] + "[/1][2]" + sammlung[i][16] + "[/2]"));
                }

                else if (sammlung[i][15] != "")
                {
                    MainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(10, "Anker_Nr_ph::" + sammlung[i][0].ToString(), "Achs_Rand[1]" + sammlung[i][15] + "[/1][2]" + sammlung[i][16] + "[/2]", ""));
                    MainWindow.mainViewModel.FehlerListe.Add(new Meldungen(10, "Anker_Nr_ph::" + sammlung[i][0].ToString(), false, "Achs_Rand[1]" + sammlung[i][15] + "[/1][2]" + sammlung[i][16] + "[/2]", false, ""));
                }

                else if (sammlung[i][13] != "")
                {
                    MainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(10, "Anker_Nr_ph::" + sammlung[i][0].ToString(), "Rand_Achs[1]" + sammlung[i][13] + "[/1][2]" + sammlung[i][14] + "[/2]", ""));
                    MainWindow.mainViewModel.FehlerListe.Add(new Meldungen(10, "Anker_Nr_ph::" + sammlung[i][0].ToString(), false, "Rand_Achs[1]" + sammlung[i][13] + "[/1][2]" + sammlung[i][14] + "[/2]", false, ""));
                }
            }
        }
        /// <summary>
        /// Rounds the magnitude up to the next multiple of fixedBase, which moves the value away
        /// from zero. Examples: 22.92 becomes 23, −22.3 becomes −23, and 87 stays 87.
        /// </summary>
        private static double roundUp(double number, double fixedBase)
        {
            // A zero base or a zero number is returned unchanged, which avoids dividing by zero.
            if (fixedBase == 0 || number == 0)
                return number;

            // Working on the absolute value makes Math.Ceiling round negatives away from zero as
            // well.
            double sign = number > 0 ? 1 : -1;
            number *= sign;
            number = number / fixedBase;
            // With base 5, 22.92 / 5 = 4.58 rounds up to 5, giving 25.
            number = (int)Math.Ceiling(number) * fixedBase;
            number *= sign;
            return number;
        }

    }
}
