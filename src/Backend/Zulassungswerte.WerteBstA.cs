/*
 * Fills this partial class's anchor approval fields for the selected size (ankerDimensionId) and
 * strength class (ankerFestigkeitId). getWerte_Bst takes bolt geometry from size tables and
 * computes the characteristic resistances from stress area, section modulus and a strength factor.
 * getWerte_A instead reads resistances and partial factors from tables keyed by grade and size,
 * and it reads the mounting choices from the main view model. Both routines keep a positive av_hef
 * set from outside, fall back to the minimum anchorage depth otherwise, and then derive hmin, h0
 * and lf from that depth. getUScheibe switches on av_MGewinde, so it only gives a matching washer
 * after the thread size has been set.
 */
using System;


namespace AnchorDesign.Backend
{
    public partial class Zulassungswerte
    {


        #region BASIC

        #endregion



        #region DEFS










        







        #endregion





        #region WERTE BOLZEN

        /// <summary>
        /// Zulassungswerte für einen Bolzen erzeugen, Basis Klasse Ankerplatte/Ankergruppe
        /// </summary>
        public void getWerte_Bst()
        {
            // ohne Anspruch auf Vollständigkeit
            // Reihe 1 = Gewinde Ende
            // Reihe 2 = Fischer Bezeichnung M1 etc
            // Reihe 3 = effektive Verankerungstiefe
            // Reihe 4 = Mindestbauteildicke hmin
            // Reihe 5 = Achs- und Randabstände
            // Reihe 6 = Größe SW Kopf -> fehlt noch 

            // Alle Werte nach allgemeiner bauaufsichtlicher Zulassung A1 für hef = 8d                      
            //Fp R = Bemessungswert der Ausziehkraft               = NRks * gammaMs
            // Ansatz Ankerplatte 12 mm dick, hinterschnittanker -2,5 mm da die Vibrationen den Rückzug des Keils begünstigen

            switch (ankerDimensionId)
            {
                // ankerWerte
                case 1: // M8
                    // Ids 1 to 10 set the thread value and drill diameter av_d0, and some ids also
                    // set av_d0alt. Any other id falls to the default branch, so these fields keep
                    // whatever an earlier call left in them.
                    av_MGewinde = 8;

                    av_d0 = 12;
                    av_d0alt = 10;
                    break;
                case 2: // M10
                    av_MGewinde = 10;

                    av_d0 = 14;
                    av_d0alt = 12;
                    break;
                case 3: // M12
                    av_MGewinde = 12;

                    av_d0 = 16;
                    av_d0alt = 14;
                    break;
                case 4: // M16
                    // This id and ids 5, 6, 9 and 10 assign no av_d0alt, so that field keeps its
                    // value from a previous call.
                    av_MGewinde = 14;
                    av_d0 = 18;

                    break;
                case 5: // M20
                    av_MGewinde = 16;
                    av_d0 = 20;
                    break;
                case 6: // M24
                    av_MGewinde = 20;
                    av_d0 = 25;
                    break;
                case 7:     // M27
                    av_MGewinde = 24;
                    av_d0 = 32;
                    av_d0alt = 30;
                    break;
                case 8:     // M30
                    av_MGewinde = 25;
                    av_d0 = 32;
                    av_d0alt = 30;
                    break;
                case 9:     // M33
                    av_MGewinde = 28;
                    av_d0 = 35;
                    break;
                case 10:    // -> M37-39 für Ankerschiene entfällt
                    av_MGewinde = 32;
                    av_d0 = 40;
                    break;
                default:
                    break;
            }


            // Nut height comes from the thread value in three bands: up to 12 gives 10, up to 25
            // gives 20, and above that gives 25. For example, id 5 sets the thread to 16, which
            // gives 20.
            if (av_MGewinde <= 12) av_Mutterhoehe = 10;
            else if (av_MGewinde <= 25) av_Mutterhoehe = 20;
            else av_Mutterhoehe = 25; // für M28 und grösser, fischer vamu
            
            // Clearance hole av_df is the thread value plus 1 up to 8, plus 2 up to 24, and plus 3
            // above that. Id 3 (thread 12) gives 14, and id 8 (thread 25) gives 28.
            if (av_MGewinde <= 8) av_df = av_MGewinde + 1;
            else if (av_MGewinde <= 24) av_df = av_MGewinde + 2;
            else av_df = av_MGewinde + 3;                                     // für grösser M27

            // Both anchor diameters, in the fixture and in the bore, are simply set to the thread
            // value here.
            av_dA_Anbauteil = av_MGewinde;                                      // kommt ehigentlich aus der Zulassung
            av_dA_Bohrloch = av_MGewinde;                                     // kommt ehigentlich aus der Zulassung
            // Within this routine the washer diameter stays equal to the drill diameter av_d0,
            // because getUScheibe is not called here.
            av_DurchmesserUScheibe = av_d0;

            switch (ankerDimensionId)
            {
                // ankerWerte
                case 1: // M8
                    // Each size gets an allowed anchorage depth range from av_hefMin to av_hefMax.
                    // The default check below reads av_hefMin, so this table must come before that
                    // check.
                    av_hefMin = 60;
                    av_hefMax = 160;
                    break;
                case 2: // M10
                    av_hefMin = 60;
                    av_hefMax = 200;
                    break;
                case 3: // M12
                    av_hefMin = 70;
                    av_hefMax = 240;
                    break;
                case 4: // M16
                    av_hefMin = 75;
                    av_hefMax = 280;
                    break;
                case 5: // M20
                    av_hefMin = 80;
                    av_hefMax = 320;
                    break;
                case 6: // M24
                    av_hefMin = 90;
                    av_hefMax = 400;
                    break;
                case 7:     // M27
                    av_hefMin = 96;
                    av_hefMax = 480;
                    break;
                case 8:     // M30
                    av_hefMin = 100;
                    av_hefMax = 500;
                    break;
                case 9:     // M33
                    av_hefMin = 112;
                    av_hefMax = 560;
                    break;
                case 10:    // -> M37-39 für Ankerschiene entfällt
                    av_hefMin = 128;
                    av_hefMax = 640;
                    break;
                default:
                    break;
            }

            // A positive depth from outside is kept. Zero or a negative value is replaced by the
            // minimum for the size, so id 3 starts at 70. If this check ran before the table
            // above, it would use a stale or zero minimum.
            if (av_hef <= 0)                                                    // Wert kommt von außerhalb
            {
                av_hef = av_hefMin;                                             // -> Für Testzwecke. Zu Beginn kann keine Verankerungstiefe bekannt sein.
            }




            // Minimum spacing av_smin and minimum edge distance av_cmin per size. Ids 7 and 8
            // share the same pair, 120 and 70.
            switch (ankerDimensionId)
            {
                case 1: // M8
                    av_smin = 40;
                    av_cmin = 35;
                    break;
                case 2: // M10
                    av_smin = 50;
                    av_cmin = 40;
                    break;
                case 3: // M12
                    av_smin = 60;
                    av_cmin = 45;
                    break;
                case 4: // M16
                    av_smin = 70;
                    av_cmin = 50;
                    break;
                case 5: // M20
                    av_smin = 75;
                    av_cmin = 50;
                    break;
                case 6: // M24
                    av_smin = 95;
                    av_cmin = 60;
                    break;
                case 7:     // M27
                    av_smin = 120;
                    av_cmin = 70;
                    break;
                case 8:     // M30
                    av_smin = 120;
                    av_cmin = 70;
                    break;
                case 9:     // M33
                    av_smin = 130;
                    av_cmin = 75;
                    break;
                case 10:    // -> M37-39 für Ankerschiene entfällt
                    av_smin = 150;
                    av_cmin = 85;
                    break;
                default:
                    break;
            }

            // Ids 1 and 2 use max(100, Av_hef + 30): id 1 at depth 60 gives max(100, 90) = 100.
            // Larger ids use the greater of Av_hef + 2·d0 and av_hefMin + 2·d0. For id 3 at depth
            // 70 with d0 16, that gives 102.
            if (ankerDimensionId <= 2)
            {
                av_hmin_std = Math.Max(100, (Av_hef + 30));
            }
            else
            {
                av_hmin_std = Math.Max((Av_hef + 2 * av_d0), av_hefMin + 2 * av_d0);
            }

            // The working minimum member thickness starts equal to the standard value just
            // computed.
            av_hmin = av_hmin_std;

            // h0 takes the same value as the anchorage depth read through Av_hef.
            av_h0 = Av_hef;


            // Partial factors are fixed for this routine, whatever the strength class: 1.4 for
            // tension and 1.5 for shear and moment.
            av_gammaMsN = 1.4;
            av_gammaMsV = 1.5;
            av_gammaMsM = 1.5;


            // For each size this sets a stress area av_As and a section modulus av_Wel. The
            // resistances below multiply these values directly, so both tables must hold entries
            // for the same ids.
            switch (ankerDimensionId)   // Spannungsquerschnitt nach Niens: A = (π/4)(d − 0.9382P)2
            {
                // ankerWerte
                case 1: // M8
                    av_As = 50;
                    av_Wel = 50;
                    break;
                case 2: // M10
                    av_As = 79;
                    av_Wel = 98;
                    break;
                case 3: // M12
                    av_As = 113;
                    av_Wel = 170;
                    break;
                case 4: // M16
                    av_As = 154;
                    av_Wel = 269;
                    break;
                case 5: // M20
                    av_As = 201;
                    av_Wel = 402;
                    break;
                case 6: // M24
                    av_As = 314;
                    av_Wel = 785;
                    break;
                case 7:     // M27
                    av_As = 452;
                    av_Wel = 1357;
                    break;
                case 8:     // M30
                    av_As = 491;
                    av_Wel = 1534;
                    break;
                case 9:     // M33
                    av_As = 616;
                    av_Wel = 2155;
                    break;
                case 10:    // -> M37-39 für Ankerschiene entfällt
                    av_As = 804;
                    av_Wel = 3217;
                    break;
                default:
                    break;
            }

            // ankerFestigkeiten
            double fuk = ankerFestigkeitId / 100.0 * 500.0 / 1000;

            // fuk is the strength id divided by 100, times 500, then divided by 1000, so id 460
            // gives 2.3. For id 1 (As 50, Wel 50) that yields NRks = 115, V0Rks = 0.5·50·2.3 =
            // 57.5 and M0Rks = 1.2·50·2.3 = 138.
            av_NRks = av_As * fuk;          // [kN]
            av_V0Rks = 0.5 * av_As * fuk;
            av_M0Rks = 1.2* av_Wel * fuk;





            // k8 is set to the constant 2; getWerte_A uses the same value.
            av_k8 = 2;

            // dnom is the thread value. For ids up to 7, lf is the smaller of the depth and
            // 12·dnom. Above id 7 it is the smaller of the depth and 300, so id 8 at depth 500
            // gives 300, and id 3 at depth 70 gives min(70, 144) = 70.
            av_dnom = av_MGewinde;
            if (ankerDimensionId <= 7)
            {
                av_lf = Math.Min(Av_hef, 12 * av_dnom);
            }
            else
            {
                av_lf = Math.Min(Av_hef, 300);
            }
        }



        /// <summary>
        /// Sets the washer diameter from av_MGewinde for washer type "DIN_125" or "VS". Any other
        /// type string, and any thread value without a case, leaves av_DurchmesserUScheibe
        /// unchanged. Call this only after the thread value has been set.
        /// </summary>
        public void getUScheibe(string typ)
        {
            // The type is matched with ordinary string equality, which is case-sensitive. A
            // different spelling matches neither branch and changes nothing.
            if (typ == "DIN_125")
            {
                // This table covers threads 6 to 30, for example 16 gives 30. Thread values such
                // as 25 or 28, which getWerte_Bst can produce, have no case here.
                switch (av_MGewinde)
                {
                    case 6:
                        av_DurchmesserUScheibe = 12;
                        break;
                    case 8:
                        av_DurchmesserUScheibe = 16;
                        break;
                    case 10:
                        av_DurchmesserUScheibe = 20;
                        break;
                    case 12:
                        av_DurchmesserUScheibe = 24;
                        break;
                    case 14:
                        av_DurchmesserUScheibe = 28;
                        break;
                    case 16:
                        av_DurchmesserUScheibe = 30;
                        break;
                    case 20:
                        av_DurchmesserUScheibe = 37;
                        break;
                    case 24:
                        av_DurchmesserUScheibe = 44;
                        break;
                    case 27:
                        av_DurchmesserUScheibe = 50;
                        break;
                    case 30:
                        av_DurchmesserUScheibe = 56;
                        break;

                }
            }
            else if (typ == "VS")
            {
                // The "VS" table gives larger diameters than the other table for the same thread,
                // for example 34 instead of 30 for thread 16. It has no entry for threads 6, 14 or
                // 27.
                switch (av_MGewinde)
                {
                    case 8:
                        av_DurchmesserUScheibe = 23;
                        break;
                    case 10:
                        av_DurchmesserUScheibe = 26;
                        break;
                    case 12:
                        av_DurchmesserUScheibe = 28;
                        break;
                    case 16:
                        av_DurchmesserUScheibe = 34;
                        break;
                    case 20:
                        av_DurchmesserUScheibe = 41;
                        break;
                    case 24:
                        av_DurchmesserUScheibe = 48;
                        break;
                    case 30:
                        av_DurchmesserUScheibe = 60;
                        break;

                }
            }
        }

        #endregion








        #region WERTE A

        /// <summary>
        /// Zulassungswerte für einen Bolzen erzeugen, Basis Klasse Ankerplatte/Ankergruppe
        /// </summary>
        /// 
        public void getWerte_A()
        {
            // Reihe 1 = Gewinde Ende
            // Reihe 2 = Fischer Bezeichnung M1 etc
            // Reihe 3 = effektive Verankerungstiefe
            // Reihe 4 = Mindestbauteildicke hmin
            // Reihe 5 = Achs- und Randabstände
            // Reihe 6 = Größe SW Kopf -> fehlt noch 
            // Reihe 7 =    NRks zu Vmax bei fischerwerten aus Combo, aber noch default


            // Alle Werte nach allgemeiner bauaufsichtlicher Zulassung A1 für hef = 8d                      
            //Fp R = Bemessungswert der Ausziehkraft               = NRks * gammaMs
            // Ansatz Ankerplatte 12 mm dick, hinterschnittanker -2,5 mm da die Vibrationen den Rückzug des Keils begünstigen


            switch (ankerDimensionId)
            {
                // ankerWerte
                case 1: // M8
                    // For ids 1 to 8 this table sets the thread value, wrench size av_SW, nut
                    // height and diameter, drill diameter, av_Tinst and av_tvs. Ids outside that
                    // range keep all of these from an earlier call.
                    av_MGewinde = 8;
                    av_SW = 13;
                    av_Mutterhoehe = 6.5;
                    av_Mutterdurchmesser = 14.38;
                    av_d0 = 10;
                    av_Tinst = 10;
                    av_tvs = 3.4;
                    break;
                case 2: // M10
                    av_MGewinde = 10;
                    av_SW = 17;
                    av_Mutterhoehe = 8;
                    av_Mutterdurchmesser = 18.9;
                    av_d0 = 12;
                    av_Tinst = 20;
                    av_tvs = 3.0;
                    break;
                case 3: // M12
                    av_MGewinde = 12;
                    av_SW = 19;
                    av_Mutterhoehe = 10;
                    av_Mutterdurchmesser = 21.1;
                    av_d0 = 14;
                    av_Tinst = 40;
                    av_tvs = 2.5;
                    break;
                case 4: // M16
                    av_MGewinde = 16;
                    av_SW = 24;
                    av_Mutterhoehe = 13;
                    av_Mutterdurchmesser = 26.75;
                    av_d0 = 18;
                    av_Tinst = 60;
                    av_tvs = 2.0;
                    break;
                case 5: // M20
                    av_MGewinde = 20;
                    av_SW = 30;
                    av_Mutterhoehe = 16;
                    av_Mutterdurchmesser = 32.95;
                    av_d0 = 22;
                    av_Tinst = 100;
                    av_tvs = 2.0;
                    break;
                case 6: // M24
                    av_MGewinde = 24;
                    av_SW = 36;
                    av_Mutterhoehe = 19;
                    av_Mutterdurchmesser = 39.55;
                    av_d0 = 28;
                    av_Tinst = 170;
                    av_tvs = 2.0;
                    break;
                case 7:     // M27
                    av_MGewinde = 27;
                    av_SW = 41;
                    av_Mutterhoehe = 22;
                    av_Mutterdurchmesser = 45.2;
                    av_d0 = 30;
                    av_Tinst = 250;
                    av_tvs = 2.0;
                    break;
                case 8:     // M30
                    av_MGewinde = 30;
                    av_SW = 46;
                    av_Mutterhoehe = 24;
                    av_Mutterdurchmesser = 50.85;
                    av_d0 = 35;
                    av_Tinst = 300;
                    av_tvs = 2.0;
                    break;              
                default:
                    break;
            }

            // Strength id 460 with id 3 overrides av_Tinst from 40 to 35. This override has to
            // come after the size table, which would otherwise overwrite it.
            if (ankerFestigkeitId == 460 && ankerDimensionId == 3) av_Tinst = 35;

            // av_tvs is cleared to 0 only when both the spacing-mounting item ID and the
            // mounting-type Id are 0. These reads go through the static MainWindow.mainViewModel,
            // so this routine needs that view model and its selected items to be set.
            if (MainWindow.mainViewModel.InputViewModel.AbstandsmontageSelectedItem.ID == 0 && MainWindow.mainViewModel.InputViewModel.SelectedMontageart.Id == 0) av_tvs = 0;

            // The "VS" washer table is used only when the gap is filled and a spacing mounting
            // with ID above 0 is selected; every other case uses "DIN_125". This call depends on
            // av_MGewinde already being set by the size table above. Here the washer diameter is
            // not first set to d0, so a thread without a washer case keeps the previous diameter.
            if (MainWindow.mainViewModel.InputViewModel.GapFilled && MainWindow.mainViewModel.InputViewModel.AbstandsmontageSelectedItem.ID > 0)
                getUScheibe("VS");
            else
                getUScheibe("DIN_125");

            // Each size gets two candidate clearance holes, av_df_vm and av_df_dm. This switch has
            // no default, so ids outside 1 to 8 keep the previous pair.
            switch (ankerDimensionId)
            {
                case 1:
                    av_df_vm = 9;
                    av_df_dm = 12;
                    break;
                case 2:
                    av_df_vm = 12;
                    av_df_dm = 14;
                    break;
                case 3:
                    av_df_vm = 14;
                    av_df_dm = 16;
                    break;
                case 4:
                    av_df_vm = 18;
                    av_df_dm = 20;
                    break;
                case 5:
                    av_df_vm = 22;
                    av_df_dm = 24;
                    break;
                case 6:
                    av_df_vm = 26;
                    av_df_dm = 30;
                    break;
                case 7:
                    av_df_vm = 30;
                    av_df_dm = 33;
                    break;
                case 8:
                    av_df_vm = 33;
                    av_df_dm = 40;
                    break;
            }

            // Only mounting-type Id 1 selects av_df_vm; any other Id selects av_df_dm. For id 4
            // that means 18 or 20.
            if (MainWindow.mainViewModel.InputViewModel.SelectedMontageart.Id == 1)
            {
                av_df = av_df_vm;
            }
            else
            {
                av_df = av_df_dm;
            }

            av_dA_Anbauteil = av_MGewinde;                             //  -> Bohrungsdurchmesser im Anbauteil [mm]. bei IG: kommt aus der Zulassung, bei Abstandsmontage aus td. man
            av_dA_Bohrloch = av_MGewinde;                              //  -> im Bohrloch [mm]. bei IG: kommt aus der Zulassung, bei Abstandsmontage aus td. man  

            // Depth ranges for this routine match getWerte_Bst up to id 3 and differ from id 4 on:
            // id 4 here has 80 to 320, against 75 to 280 there.
            switch (ankerDimensionId)
            {
                // ankerWerte
                case 1: // M8
                    av_hefMin = 60;
                    av_hefMax = 160;
                    break;
                case 2: // M10
                    av_hefMin = 60;
                    av_hefMax = 200;
                    break;
                case 3: // M12
                    av_hefMin = 70;
                    av_hefMax = 240;
                    break;
                case 4: // M16
                    av_hefMin = 80;
                    av_hefMax = 320;
                    break;
                case 5: // M20
                    av_hefMin = 90;
                    av_hefMax = 400;
                    break;
                case 6: // M24
                    av_hefMin = 96;
                    av_hefMax = 480;
                    break;
                case 7:     // M27
                    av_hefMin = 108;
                    av_hefMax = 540;
                    break;
                case 8:     // M30
                    av_hefMin = 120;
                    av_hefMax = 600;
                    break;
                default:
                    break;
            }

            // As in getWerte_Bst, a positive depth from outside is kept and zero or less falls
            // back to av_hefMin. That works only because the range table has just run.
            if (av_hef <= 0) av_hef = av_hefMin;         // default



            // Here ids 1 to 3 use max(100, Av_hef + 30): id 3 at depth 70 gives max(100, 100) =
            // 100. Ids 4 and up use the larger of Av_hef + 2·d0 and av_hefMin + 2·d0, so id 4 at
            // depth 80 with d0 18 gives 116.
            if (ankerDimensionId <= 3)
            {
                av_hmin_std = Math.Max(100, (Av_hef + 30));
            }
            else
            {
                av_hmin_std = Math.Max((Av_hef + 2 * av_d0), av_hefMin + 2 * av_d0);
            }

            // The working minimum thickness starts equal to the standard value.
            av_hmin = av_hmin_std;       

            // h0 follows the anchorage depth, as in getWerte_Bst.
            av_h0 = Av_hef;

           
            // Spacing and edge minima per size, which differ from the getWerte_Bst table from id 4
            // on: id 4 here has 75 and 50.
            switch (ankerDimensionId)
            {
                case 1: // M8
                    av_smin = 40;
                    av_cmin = 35;
                    break;
                case 2: // M10
                    av_smin = 50;
                    av_cmin = 40;
                    break;
                case 3: // M12
                    av_smin = 60;
                    av_cmin = 45;
                    break;
                case 4: // M16
                    av_smin = 75;
                    av_cmin = 50;
                    break;
                case 5: // M20
                    av_smin = 95;
                    av_cmin = 60;
                    break;
                case 6: // M24
                    av_smin = 115;
                    av_cmin = 65;
                    break;
                case 7:     // M27
                    av_smin = 125;
                    av_cmin = 75;
                    break;
                case 8:     // M30
                    av_smin = 140;
                    av_cmin = 80;
                    break;

                default:
                    break;
            }

            // Partial factors for tension, shear and moment depend only on the strength id. Ids
            // 460 and 560 share a set, as do 480, 580 and 880. Any id without a case leaves the
            // factors from an earlier call.
            switch (ankerFestigkeitId)
            {
                case 460:
                case 560:
                    av_gammaMsN = 2;
                    av_gammaMsV = 1.67;
                    av_gammaMsM = 1.67;
                    break;
                case 480:
                case 580:
                case 880:
                    av_gammaMsN = 1.5;
                    av_gammaMsV = 1.25;
                    av_gammaMsM = 1.25;
                    break;
                case 50:
                    av_gammaMsN = 2.86;
                    av_gammaMsV = 2.38;
                    av_gammaMsM = 2.38;
                    break;
                case 70:
                    av_gammaMsN = 1.87;
                    av_gammaMsV = 1.56;
                    av_gammaMsM = 1.56;
                    break;
                case 80:
                    av_gammaMsN = 1.6;
                    av_gammaMsV = 1.33;
                    av_gammaMsM = 1.33;
                    break;
            }


            // The key joins strength id and size id with a dot, so 880 and 3 give "880.3", which
            // sets NRks 67, V0Rks 34 and M0Rks 105. These resistances are fixed table values, not
            // computed from a stress area. Unmatched keys keep the previous values.
            switch (ankerFestigkeitId + "." + ankerDimensionId)
            {
                // 4.6 und 4.8
                case "460.1":             
                case "480.1":                   
                    av_NRks = 15;
                    av_V0Rks = 9;
                    av_M0Rks = 15;
                    break;
                case "460.2":
                case "480.2":
                    av_NRks = 23;
                    av_V0Rks = 14;
                    av_M0Rks = 30;
                    break;
                case "460.3":
                case "480.3":
                    av_NRks = 34;
                    av_V0Rks = 20;
                    av_M0Rks = 52;
                    break;
                case "460.4":
                case "480.4":
                    av_NRks = 63;
                    av_V0Rks = 38;
                    av_M0Rks = 133;
                    break;
                case "460.5":
                case "480.5":
                    av_NRks = 98;
                    av_V0Rks = 59;
                    av_M0Rks = 260;
                    break;
                case "460.6":
                case "480.6":
                    av_NRks = 141;
                    av_V0Rks = 85;
                    av_M0Rks = 449;
                    break;
                case "460.7":
                case "480.7":
                    av_NRks = 184;
                    av_V0Rks = 110;
                    av_M0Rks = 666;
                    break;
                case "460.8":
                case "480.8":
                    av_NRks = 224;
                    av_V0Rks = 135;
                    av_M0Rks = 900;
                    break;

                // 5.6 und 5.8
                case "560.1":
                // Ids 560 and 580 share each row, as 460 and 480 do above. The two groups differ
                // only in their partial factors, not in these resistances.
                case "580.1":
                    av_NRks = 18;
                    av_V0Rks = 11;
                    av_M0Rks = 19;
                    break;
                case "560.2":
                case "580.2":
                    av_NRks = 29;
                    av_V0Rks = 17;
                    av_M0Rks = 37;
                    break;
                case "560.3":
                case "580.3":
                    av_NRks = 42;
                    av_V0Rks = 25;
                    av_M0Rks = 65;
                    break;
                case "560.4":
                case "580.4":
                    av_NRks = 78;
                    av_V0Rks = 47;
                    av_M0Rks = 166;
                    break;
                case "560.5":
                case "580.5":
                    av_NRks = 122;
                    av_V0Rks = 74;
                    av_M0Rks = 324;
                    break;
                case "560.6":
                case "580.6":
                    av_NRks = 176;
                    av_V0Rks = 106;
                    av_M0Rks = 560;
                    break;
                case "560.7":
                case "580.7":
                    av_NRks = 230;
                    av_V0Rks = 138;
                    av_M0Rks = 833;
                    break;
                case "560.8":
                case "580.8":
                    av_NRks = 280;
                    av_V0Rks = 168;
                    av_M0Rks = 1123;
                    break;

                // 8.8
                case "880.1":
                    // Strength id 880 has its own row for every size, with shear resistance about
                    // half the tension value, for example 67 and 34 for size 3.
                    av_NRks = 29;
                    av_V0Rks = 15;
                    av_M0Rks = 30;
                    break;
                case "880.2":
                    av_NRks = 46;
                    av_V0Rks = 23;
                    av_M0Rks = 60;
                    break;
                case "880.3":
                    av_NRks = 67;
                    av_V0Rks = 34;
                    av_M0Rks = 105;
                    break;
                case "880.4":
                    av_NRks = 125;
                    av_V0Rks = 63;
                    av_M0Rks = 266;
                    break;
                case "880.5":
                    av_NRks = 196;
                    av_V0Rks = 98;
                    av_M0Rks = 519;
                    break;
                case "880.6":
                    av_NRks = 282;
                    av_V0Rks = 141;
                    av_M0Rks = 896;
                    break;
                case "880.7":
                    av_NRks = 368;
                    av_V0Rks = 184;
                    av_M0Rks = 1333;
                    break;
                case "880.8":
                    av_NRks = 449;
                    av_V0Rks = 224;
                    av_M0Rks = 1797;
                    break;

                // SS50
                case "50.1":
                    // Strength id 50 covers sizes 1 to 8 and gives values close to, but not equal
                    // to, those of grades 560 and 580.
                    av_NRks = 18;
                    av_V0Rks = 9;
                    av_M0Rks = 19;
                    break;
                case "50.2":
                    av_NRks = 29;
                    av_V0Rks = 15;
                    av_M0Rks = 37;
                    break;
                case "50.3":
                    av_NRks = 42;
                    av_V0Rks = 21;
                    av_M0Rks = 66;
                    break;
                case "50.4":
                    av_NRks = 79;
                    av_V0Rks = 39;
                    av_M0Rks = 167;
                    break;
                case "50.5":
                    av_NRks = 123;
                    av_V0Rks = 61;
                    av_M0Rks = 325;
                    break;
                case "50.6":
                    av_NRks = 177;
                    av_V0Rks = 88;
                    av_M0Rks = 561;
                    break;
                case "50.7":
                    av_NRks = 230;
                    av_V0Rks = 115;
                    av_M0Rks = 832;
                    break;
                case "50.8":
                    av_NRks = 281;
                    av_V0Rks = 140;
                    av_M0Rks = 1125;
                    break;

                // SS70
                case "70.1":
                    // Strength id 70 has entries only for sizes 1 to 6. Size ids 7 and 8 with this
                    // grade fall to the default branch and keep earlier resistances.
                    av_NRks = 26;
                    av_V0Rks = 13;
                    av_M0Rks = 26;
                    break;
                case "70.2":
                    av_NRks = 41;
                    av_V0Rks = 20;
                    av_M0Rks = 52;
                    break;
                case "70.3":
                    av_NRks = 59;
                    av_V0Rks = 30;
                    av_M0Rks = 92;
                    break;
                case "70.4":
                    av_NRks = 110;
                    av_V0Rks = 55;
                    av_M0Rks = 232;
                    break;
                case "70.5":
                    av_NRks = 171;
                    av_V0Rks = 86;
                    av_M0Rks = 454;
                    break;
                case "70.6":
                    av_NRks = 247;
                    av_V0Rks = 124;
                    av_M0Rks = 784;
                    break;

                // SS80
                case "80.1":
                    // Strength id 80 also stops at size 6, and its values match grade 880 except
                    // for sizes 2 and 4.
                    av_NRks = 29;
                    av_V0Rks = 15;
                    av_M0Rks = 30;
                    break;
                case "80.2":
                    av_NRks = 46;
                    av_V0Rks = 23;
                    av_M0Rks = 59;
                    break;
                case "80.3":
                    av_NRks = 67;
                    av_V0Rks = 34;
                    av_M0Rks = 105;
                    break;
                case "80.4":
                    av_NRks = 126;
                    av_V0Rks = 63;
                    av_M0Rks = 266;
                    break;
                case "80.5":
                    av_NRks = 196;
                    av_V0Rks = 98;
                    av_M0Rks = 519;
                    break;
                case "80.6":
                    av_NRks = 282;
                    av_V0Rks = 141;
                    av_M0Rks = 896;
                    break;            
                default:
                    break;
            }




            // k8 is the same constant 2 used in getWerte_Bst.
            av_k8 = 2;

            av_dnom = av_MGewinde;
            // The switch to the 300 cap starts at id 7 here, one id earlier than in getWerte_Bst.
            // Id 8 (thread 30) at depth 600 gives lf 300, and at its minimum depth of 120 gives
            // 120.
            if (ankerDimensionId <= 6)
            {
                av_lf = Math.Min(Av_hef, 12 * av_dnom);
            }
            else
            {
                av_lf = Math.Min(Av_hef, 300);
            }



        }






        #endregion


    }
}
