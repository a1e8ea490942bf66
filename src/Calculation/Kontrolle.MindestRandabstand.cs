/*
 * Validates dowel-to-concrete-edge distances for every edge the user has enabled. It also
 * interpolates linearly between the selected anchor's minimum and characteristic spacing and
 * edge-distance values. checkMindestRandabstand compares each dowel's RandRechts, RandLinks,
 * RandOben and RandUnten with Av_cmin, sets mvm.StatusRandabstand to 2 on any shortfall, and
 * writes messages, error entries and field markers to the main view model. checkBrandRand applies
 * the fire limit max(300, 2 × Av_hef), starting its own status from whatever StatusRandabstand
 * holds when it is called, so the order of the two calls decides what carries over.
 */
using AnchorDesign.Backend;
using AnchorDesign.Statics;
using AnchorDesign.View;
using AnchorDesign.View.ViewModels;
using System;
using System.Linq;
using System.Windows;

namespace AnchorDesign.Calculation
{
    public abstract partial class Kontrolle
    {
        /// <summary>
        /// Fire edge check. It returns true at once unless Einwirkung Id 2 is selected and
        /// SelectedBrandEinseitig.Id is not 0; otherwise every dowel on every enabled edge must
        /// keep at least limitKlasseK.
        /// </summary>
        private static bool checkBrandRand(ref ErgebnisViewModel evm)
        {
            bool brandRandOK = true;

            // Outside Einwirkung Id 2, StatusRandabstandBrand is left untouched.
            if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id != 2)
                return brandRandOK;

            // The fire status starts as a copy of StatusRandabstand, so a 2 set earlier carries
            // over; the copy happens before the Id 0 exit, so it applies there too.
            mvm.StatusRandabstandBrand = mvm.StatusRandabstand;

            if (ivm.SelectedBrandEinseitig.Id == 0)
                return brandRandOK;

            // The limit is 300 or twice Av_hef, whichever is larger; e.g. Av_hef 120 gives 300,
            // and Av_hef 180 gives 360.
            double limitKlasseK = Math.Max(300, 2*MainWindow.mainViewModel.SelectedAnchor.Av_hef);

            // The four edge loops are independent: each enabled edge can set status 2, and all
            // dowels are visited even after a failure.
            if (ivm.RandRechtsChecked)
                for (int i = 0; i < MainWindow.mainViewModel.DuebelListe.Count(); i++)
                {
                    if (MainWindow.mainViewModel.DuebelListe[i].RandRechts < limitKlasseK)
                    {
                        mvm.StatusRandabstandBrand = 2;
                        brandRandOK = false;
                    }
                }

            if (ivm.RandLinksChecked)
                for (int i = 0; i < MainWindow.mainViewModel.DuebelListe.Count(); i++)
                {
                    if (MainWindow.mainViewModel.DuebelListe[i].RandLinks < limitKlasseK)
                    {
                        mvm.StatusRandabstandBrand = 2;
                        brandRandOK = false;
                    }
                }

            if (ivm.RandObenChecked) 
                for (int i = 0; i < MainWindow.mainViewModel.DuebelListe.Count(); i++)
                {
                    if (MainWindow.mainViewModel.DuebelListe[i].RandOben < limitKlasseK)
                    {
                        mvm.StatusRandabstandBrand = 2;
                        brandRandOK = false;
                    }
                }

            if (ivm.RandUntenChecked)
                for (int i = 0; i < MainWindow.mainViewModel.DuebelListe.Count(); i++)
                {
                    if (MainWindow.mainViewModel.DuebelListe[i].RandUnten < limitKlasseK)
                    {
                        mvm.StatusRandabstandBrand = 2;
                        brandRandOK = false;
                    }
                }

            // A single message covers every failing edge and dowel.
            if (!brandRandOK)
            {
                // limitKlasseK is appended after '::' as the value for the placeholder in the text
                // key; the message goes to evm.MeldungenListe.
                evm.MeldungenListe.Add(new Meldungen(30, "Mindestens_ein_Duebel_unterschreitet_den_erforderlichen_Randabstand_c=[placeholder]mm_bei_mehrseitiger_Brandbeanspruchung!" + "::" + limitKlasseK, "", ""));
            }

            return brandRandOK;
        }

        /// <summary>
        /// Minimum edge-distance check for each enabled edge. Dowels below Av_cmin are listed by
        /// number. If even the closest of them stays at or above Av_cmind, a code-10 message and a
        /// FehlerListe entry are written; otherwise a code-30 message is written and the method
        /// returns false. Any shortfall sets StatusRandabstand to 2 and flags the edge's text
        /// field.
        /// </summary>
        private static bool checkMindestRandabstand()
        {
            // Überprüfung auf ausreichenden Mindestrandabstand

            bool rbOK = true;
            string DuebelNummern = "";
            double Av_cmin = MainWindow.mainViewModel.SelectedAnchor.Av_cmin;

            // For anchor types 21000 and 22000, the area value at Av_cmin is compared with the
            // required value; if it is too small, getRandabstand(0) replaces Av_cmin in all checks
            // and messages below.
            if (ivm.SelectedAnchorType.AnkerID == 21000 || ivm.SelectedAnchorType.AnkerID == 22000)
            {
                // A_v/A_v0 Kontrolle
                double AvAv0 = getFlaeche_Aspef(0, Av_cmin);

                // The required value defaults to Av_Apr_req_g; BetonZustand Id 1 switches it to
                // Av_Apr_req_u.
                double ApReq = MainWindow.mainViewModel.SelectedAnchor.Av_Apr_req_g;

                if (ivm.SelectedBetonZustand.Id == 1)
                    ApReq = MainWindow.mainViewModel.SelectedAnchor.Av_Apr_req_u;

                if (AvAv0 < ApReq)
                    Av_cmin = getRandabstand(0);
            }

            // Av_cmind is the threshold between the two message codes. It equals Av_cmin except in
            // AppStatics.intern mode, where it is half of Av_d0.
            double Av_cmind = Av_cmin;

            if (AppStatics.intern)
                Av_cmind = MainWindow.mainViewModel.SelectedAnchor.Av_d0 / 2;

            // Right edge (cx+): collect the numbers of dowels below Av_cmin and track the smallest
            // offending distance.
            if (ivm.RandRechtsChecked)
            {
                DuebelNummern = "";

                // Starts at +Infinity, so the first offending dowel always becomes the minimum.
                var minRR = double.PositiveInfinity;
                for (int i = 0; i < MainWindow.mainViewModel.DuebelListe.Count(); i++)
                {
                    if (MainWindow.mainViewModel.DuebelListe[i].RandRechts < Av_cmin)
                    {
                        // The first number gets no separator and later ones are appended after ',
                        // ', giving e.g. '1, 3'.
                        if (DuebelNummern == "")
                        {
                            DuebelNummern = MainWindow.mainViewModel.DuebelListe[i].DuebelNummer.ToString();
                        }
                        else
                        {
                            DuebelNummern += ", " + MainWindow.mainViewModel.DuebelListe[i].DuebelNummer.ToString();
                        }

                        if (MainWindow.mainViewModel.DuebelListe[i].RandRechts < minRR)
                            minRR = MainWindow.mainViewModel.DuebelListe[i].RandRechts;
                    }
                }

                // An empty list means no dowel on this edge fell below Av_cmin, so nothing is
                // reported.
                if (DuebelNummern != "")
                {
                    // Any shortfall sets the status to 2 whichever code follows; nothing in this
                    // method sets it back.
                    mvm.StatusRandabstand = 2;

                    // Without intern mode Av_cmind equals Av_cmin, so any listed dowel lands in
                    // this code-30 branch and the method result becomes false.
                    if (minRR < Av_cmind)
                    {
                        // With Einwirkung Id 2 and SelectedBrandEinseitig Id 1, the message
                        // carries both Av_cmin and the fire limit inside [1] and [2] tags;
                        // otherwise only Av_cmin follows '::'.
                        if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 2 && ivm.SelectedBrandEinseitig.Id == 1)
                        {
                            double limitKlasseK = Math.Max(300, 2 * MainWindow.mainViewModel.SelectedAnchor.Av_hef);
                            MainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(30, "Anker_Nr_ph::" + DuebelNummern.ToString(), "Der_Abstand_zwischen_Anker_und_Betonrand_xxx_ist_zu_klein!" + "::cx+", "Mindestwert_mm_hot[1]" + Av_cmin.ToString() + "[/1][2]" + limitKlasseK.ToString() + "[/2]"));
                        }
                        else
                        {
                            MainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(30, "Anker_Nr_ph::" + DuebelNummern.ToString(), "Der_Abstand_zwischen_Anker_und_Betonrand_xxx_ist_zu_klein!" + "::cx+", "Mindestwert_mm" + "::" + Av_cmin.ToString()));
                        }
                        rbOK = false;
                    }
                    else
                    {
                        // Closest dowel lies between Av_cmind and Av_cmin: code 10, and rbOK stays
                        // unchanged.
                        if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 2 && ivm.SelectedBrandEinseitig.Id == 1)
                        {
                            double limitKlasseK = Math.Max(300, 2 * MainWindow.mainViewModel.SelectedAnchor.Av_hef);
                            MainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(10, "Anker_Nr_ph::" + DuebelNummern.ToString(), "Der_Abstand_zwischen_Anker_und_Betonrand_xxx_ist_zu_klein!" + "::cx+", "Mindestwert_mm_hot[1]" + Av_cmin.ToString() + "[/1][2]" + limitKlasseK.ToString() + "[/2]"));
                        }
                        else
                        {
                            MainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(10, "Anker_Nr_ph::" + DuebelNummern.ToString(), "Der_Abstand_zwischen_Anker_und_Betonrand_xxx_ist_zu_klein!" + "::cx+", "Mindestwert_mm" + "::" + Av_cmin.ToString()));
                        }
                        // The FehlerListe entry always uses the plain Av_cmin form.
                        MainWindow.mainViewModel.FehlerListe.Add(new Meldungen(10, "Anker_Nr_ph::" + DuebelNummern.ToString(), false, "Der_Abstand_zwischen_Anker_und_Betonrand_xxx_ist_zu_klein!" + "::cx+", false, "Mindestwert_mm" + "::" + Av_cmin.ToString()));
                    }
                    // Flags the right-edge field; the other edges use RandCxMinusText,
                    // RandCyPlusText and RandCyMinusText.
                    MainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("RandCxPlusText");
                }
            }

            // Left edge (cx−) with RandLinks, following the same procedure; DuebelNummern is reset
            // so numbers from different edges do not mix.
            if (ivm.RandLinksChecked)
            {
                DuebelNummern = "";

                var minRL = double.PositiveInfinity;
                for (int i = 0; i < MainWindow.mainViewModel.DuebelListe.Count(); i++)
                {
                    if (MainWindow.mainViewModel.DuebelListe[i].RandLinks < Av_cmin)
                    {
                        if (DuebelNummern == "")
                        {
                            DuebelNummern = MainWindow.mainViewModel.DuebelListe[i].DuebelNummer.ToString();
                        }
                        else
                        {
                            DuebelNummern += ", " + MainWindow.mainViewModel.DuebelListe[i].DuebelNummer.ToString();
                        }

                        if (MainWindow.mainViewModel.DuebelListe[i].RandLinks < minRL)
                            minRL = MainWindow.mainViewModel.DuebelListe[i].RandLinks;
                    }
                }

                if (DuebelNummern != "")
                {
                    mvm.StatusRandabstand = 2;

                    // The same code-30 versus code-10 split as for the right edge, using the
                    // smallest left distance.
                    if (minRL < Av_cmind)
                    {
                        if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 2 && ivm.SelectedBrandEinseitig.Id == 1)
                        {
                            double limitKlasseK = Math.Max(300, 2 * MainWindow.mainViewModel.SelectedAnchor.Av_hef);
                            MainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(30, "Anker_Nr_ph::" + DuebelNummern.ToString(), "Der_Abstand_zwischen_Anker_und_Betonrand_xxx_ist_zu_klein!" + "::cx-", "Mindestwert_mm_hot[1]" + Av_cmin.ToString() + "[/1][2]" + limitKlasseK.ToString() + "[/2]"));
                        }
                        else
                        {
                            MainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(30, "Anker_Nr_ph::" + DuebelNummern.ToString(), "Der_Abstand_zwischen_Anker_und_Betonrand_xxx_ist_zu_klein!" + "::cx-", "Mindestwert_mm" + "::" + Av_cmin.ToString()));
                        }
                        rbOK = false;
                    }
                    else
                    {
                        if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 2 && ivm.SelectedBrandEinseitig.Id == 1)
                        {
                            double limitKlasseK = Math.Max(300, 2 * MainWindow.mainViewModel.SelectedAnchor.Av_hef);
                            MainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(10, "Anker_Nr_ph::" + DuebelNummern.ToString(), "Der_Abstand_zwischen_Anker_und_Betonrand_xxx_ist_zu_klein!" + "::cx-", "Mindestwert_mm_hot[1]" + Av_cmin.ToString() + "[/1][2]" + limitKlasseK.ToString() + "[/2]"));
                        }
                        else
                        {
                            MainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(10, "Anker_Nr_ph::" + DuebelNummern.ToString(), "Der_Abstand_zwischen_Anker_und_Betonrand_xxx_ist_zu_klein!" + "::cx-", "Mindestwert_mm" + "::" + Av_cmin.ToString()));
                        }
                        MainWindow.mainViewModel.FehlerListe.Add(new Meldungen(10, "Anker_Nr_ph::" + DuebelNummern.ToString(), false, "Der_Abstand_zwischen_Anker_und_Betonrand_xxx_ist_zu_klein!" + "::cx-", false, "Mindestwert_mm" + "::" + Av_cmin.ToString()));
                    }
                    MainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("RandCxMinusText");
                }
            }

            // Top edge (cy+) with RandOben.
            if (ivm.RandObenChecked)
            {
                DuebelNummern = "";

                var minRO = double.PositiveInfinity;
                for (int i = 0; i < MainWindow.mainViewModel.DuebelListe.Count(); i++)
                {
                    if (MainWindow.mainViewModel.DuebelListe[i].RandOben < Av_cmin)
                    {
                        if (DuebelNummern == "")
                        {
                            DuebelNummern = MainWindow.mainViewModel.DuebelListe[i].DuebelNummer.ToString();
                        }
                        else
                        {
                            DuebelNummern += ", " + MainWindow.mainViewModel.DuebelListe[i].DuebelNummer.ToString();
                        }

                        if (MainWindow.mainViewModel.DuebelListe[i].RandOben < minRO)
                            minRO = MainWindow.mainViewModel.DuebelListe[i].RandOben;
                    }
                }

                if (DuebelNummern != "")
                {
                    mvm.StatusRandabstand = 2;

                    // The same code split, using the smallest top distance.
                    if (minRO < Av_cmind)
                    {
                        if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 2 && ivm.SelectedBrandEinseitig.Id == 1)
                        {
                            double limitKlasseK = Math.Max(300, 2 * MainWindow.mainViewModel.SelectedAnchor.Av_hef);
                            MainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(30, "Anker_Nr_ph::" + DuebelNummern.ToString(), "Der_Abstand_zwischen_Anker_und_Betonrand_xxx_ist_zu_klein!" + "::cy+", "Mindestwert_mm_hot[1]" + Av_cmin.ToString() + "[/1][2]" + limitKlasseK.ToString() + "[/2]"));
                        }
                        else
                        {
                            MainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(30, "Anker_Nr_ph::" + DuebelNummern.ToString(), "Der_Abstand_zwischen_Anker_und_Betonrand_xxx_ist_zu_klein!" + "::cy+", "Mindestwert_mm" + "::" + Av_cmin.ToString()));
                        }
                        rbOK = false;
                    }
                    else
                    {
                        if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 2 && ivm.SelectedBrandEinseitig.Id == 1)
                        {
                            double limitKlasseK = Math.Max(300, 2 * MainWindow.mainViewModel.SelectedAnchor.Av_hef);
                            MainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(10, "Anker_Nr_ph::" + DuebelNummern.ToString(), "Der_Abstand_zwischen_Anker_und_Betonrand_xxx_ist_zu_klein!" + "::cy+", "Mindestwert_mm_hot[1]" + Av_cmin.ToString() + "[/1][2]" + limitKlasseK.ToString() + "[/2]"));
                        }
                        else
                        {
                            MainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(10, "Anker_Nr_ph::" + DuebelNummern.ToString(), "Der_Abstand_zwischen_Anker_und_Betonrand_xxx_ist_zu_klein!" + "::cy+", "Mindestwert_mm" + "::" + Av_cmin.ToString()));
                        }
                        MainWindow.mainViewModel.FehlerListe.Add(new Meldungen(10, "Anker_Nr_ph::" + DuebelNummern.ToString(), false, "Der_Abstand_zwischen_Anker_und_Betonrand_xxx_ist_zu_klein!" + "::cy+", false, "Mindestwert_mm" + "::" + Av_cmin.ToString()));
                    }
                    MainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("RandCyPlusText");
                }
            }

            // Bottom edge (cy−) with RandUnten.
            if (ivm.RandUntenChecked)
            {
                DuebelNummern = "";

                var minRU = double.PositiveInfinity;
                for (int i = 0; i < MainWindow.mainViewModel.DuebelListe.Count(); i++)
                {
                    if (MainWindow.mainViewModel.DuebelListe[i].RandUnten < Av_cmin)
                    {
                        if (DuebelNummern == "")
                        {
                            DuebelNummern = MainWindow.mainViewModel.DuebelListe[i].DuebelNummer.ToString();
                        }
                        else
                        {
                            DuebelNummern += ", " + MainWindow.mainViewModel.DuebelListe[i].DuebelNummer.ToString();
                        }

                        if (MainWindow.mainViewModel.DuebelListe[i].RandUnten < minRU)
                            minRU = MainWindow.mainViewModel.DuebelListe[i].RandUnten;
                    }
                }

                if (DuebelNummern != "")
                {
                    mvm.StatusRandabstand = 2;

                    // The same code split, using the smallest bottom distance.
                    if (minRU < Av_cmind)
                    {
                        if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 2 && ivm.SelectedBrandEinseitig.Id == 1)
                        {
                            double limitKlasseK = Math.Max(300, 2 * MainWindow.mainViewModel.SelectedAnchor.Av_hef);
                            MainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(30, "Anker_Nr_ph::" + DuebelNummern.ToString(), "Der_Abstand_zwischen_Anker_und_Betonrand_xxx_ist_zu_klein!" + "::cy-", "Mindestwert_mm_hot[1]" + Av_cmin.ToString() + "[/1][2]" + limitKlasseK.ToString() + "[/2]"));
                        }
                        else
                        {
                            MainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(30, "Anker_Nr_ph::" + DuebelNummern.ToString(), "Der_Abstand_zwischen_Anker_und_Betonrand_xxx_ist_zu_klein!" + "::cy-", "Mindestwert_mm" + "::" + Av_cmin.ToString()));
                        }
                        rbOK = false;
                    }
                    else
                    {
                        if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 2 && ivm.SelectedBrandEinseitig.Id == 1)
                        {
                            double limitKlasseK = Math.Max(300, 2 * MainWindow.mainViewModel.SelectedAnchor.Av_hef);
                            MainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(10, "Anker_Nr_ph::" + DuebelNummern.ToString(), "Der_Abstand_zwischen_Anker_und_Betonrand_xxx_ist_zu_klein!" + "::cy-", "Mindestwert_mm_hot[1]" + Av_cmin.ToString() + "[/1][2]" + limitKlasseK.ToString() + "[/2]"));
                        }
                        else
                        {
                            MainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(10, "Anker_Nr_ph::" + DuebelNummern.ToString(), "Der_Abstand_zwischen_Anker_und_Betonrand_xxx_ist_zu_klein!" + "::cy-", "Mindestwert_mm" + "::" + Av_cmin.ToString()));
                        }
                        MainWindow.mainViewModel.FehlerListe.Add(new Meldungen(10, "Anker_Nr_ph::" + DuebelNummern.ToString(), false, "Der_Abstand_zwischen_Anker_und_Betonrand_xxx_ist_zu_klein!" + "::cy-", false, "Mindestwert_mm" + "::" + Av_cmin.ToString()));
                    }
                    MainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("RandCyMinusText");
                }
            }

            // False only when some enabled edge reached a code-30 branch; code-10 shortfalls leave
            // it true.
            return rbOK;
        }

        /// <summary>
        /// Spacing for a given edge distance, linear between (Av_cmin, Av_s) and (Av_c, Av_smin);
        /// e.g. Av_smin 50, Av_s 150, Av_cmin 40, Av_c 100 and randabstand 70 give 50 + (100 / 60)
        /// × 30 = 100.
        /// </summary>
        private static double interpolierterAchsabstand(double randabstand)
        {
            //c   >=   c_cr,N ==>> s   = s_cr,N
            //c <>    c_cr,N ==>>s    = (s‐s_min)/(c_cr,N ‐c_min)	 (c_cr,N ‐c) + s_min

            double s = MainWindow.mainViewModel.SelectedAnchor.Av_smin;

            // At or beyond Av_c the method returns Av_smin unchanged.
            if (randabstand >= MainWindow.mainViewModel.SelectedAnchor.Av_c)
            {
                return s;
            }
            else
            {
                // If Av_c does not exceed Av_cmin, the interpolation is skipped and Av_smin is
                // returned, so a zero or negative span never divides.
                if (MainWindow.mainViewModel.SelectedAnchor.Av_c - MainWindow.mainViewModel.SelectedAnchor.Av_cmin > 0)
                {
                    var faktor = (MainWindow.mainViewModel.SelectedAnchor.Av_s - MainWindow.mainViewModel.SelectedAnchor.Av_smin)
                        / (MainWindow.mainViewModel.SelectedAnchor.Av_c - MainWindow.mainViewModel.SelectedAnchor.Av_cmin);

                    // Below Av_cmin the line keeps going and yields more than Av_s.
                    s = Math.Round(MainWindow.mainViewModel.SelectedAnchor.Av_smin + faktor * (MainWindow.mainViewModel.SelectedAnchor.Av_c - randabstand), 4);
                }
            }

            return s;

        }

        /// <summary>
        /// Inverse relation: edge distance for a given spacing, linear between (Av_smin, Av_c) and
        /// (Av_s, Av_cmin); with the numbers above, achsabstand 100 gives 100 + 0.6 × (50 − 100) =
        /// 70.
        /// </summary>
        private static double interpolierterRandabstand(double achsabstand)
        {
            //s    >=    s_cr,N ==>> c   = c cr,N
            //s <> s_cr,N ==>> c = (c c_cr,N ‐c_min)/(s_cr,N ‐s_min)(s_cr,N ‐s) + c_min

            double c = MainWindow.mainViewModel.SelectedAnchor.Av_cmin;

            // At or beyond Av_s the result is Av_cmin.
            if (achsabstand >= MainWindow.mainViewModel.SelectedAnchor.Av_s)
            {
                return c;
            }
            else
            {
                // A zero or negative spacing span skips the interpolation, so Av_cmin is returned.
                if (MainWindow.mainViewModel.SelectedAnchor.Av_s - MainWindow.mainViewModel.SelectedAnchor.Av_smin > 0)
                {
                    var faktor = (MainWindow.mainViewModel.SelectedAnchor.Av_c - MainWindow.mainViewModel.SelectedAnchor.Av_cmin)
                        / (MainWindow.mainViewModel.SelectedAnchor.Av_s - MainWindow.mainViewModel.SelectedAnchor.Av_smin);

                    // The result goes through roundUp with step 1, while the spacing version uses
                    // Math.Round to four places.
                    c = roundUp(MainWindow.mainViewModel.SelectedAnchor.Av_c + faktor * (MainWindow.mainViewModel.SelectedAnchor.Av_smin - achsabstand), 1);
                }
            }

            return c;
        }
    }
}
