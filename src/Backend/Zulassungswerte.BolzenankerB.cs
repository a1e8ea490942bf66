/*
 * Fills the approval data of one anchor family into the shared `av_…` and `property_…` fields of
 * `Zulassungswerte`, chosen by `ankerMaterialId`, `ankerDimensionId` and the main window's current
 * design-method and concrete-state selections. `setB` first picks the approval number, EAD text
 * and document links, then splits on material: ids below 400 take one complete table set and
 * return early, while ids of 400 and above take a second geometry and edge-distance set and then
 * fall through to a shared tail. That tail holds steel resistances, pull-out, splitting and `k8`,
 * plus, for design method 2, overrides and fire values. Nothing is returned; the calculation reads
 * the fields afterwards, so `ankerMaterialId` and `ankerDimensionId` must be set before the call,
 * and any field a path leaves untouched keeps its value from an earlier call.
 */
using System;
using System.Collections.Generic;

namespace AnchorDesign.Backend
{
    public partial class Zulassungswerte
    {
        /// <summary>
        /// Writes only fields and reads the UI view model directly, so it must run on a thread that
        /// may reach `MainWindow.mainViewModel`. Dimension ids 1 to 18 come in six groups of three
        /// per thread size: 1, 2, 13 are M6; 3, 4, 14 are M8; 5, 6, 15 are M10; 7, 8, 16 are M12;
        /// 9, 10, 17 are M16; 11, 12, 18 are M20. An id outside 1 to 18 matches no case, and those
        /// fields keep their previous values.
        /// </summary>
        void setB()
        {

            #region  Anzahl, Bezeichnung und Datenblatt
            // All four conditions must hold for the first approval: design method id 2, material
            // id above 400, dimension id 1 or 2, and concrete state id 0. For example, material
            // 500, dimension 2 and concrete state 0 under method 2 take this branch, while the
            // same anchor with dimension 13 falls to the else branch.
            if (MainWindow.mainViewModel.InputViewModel.SelectedBemessungsverfahren.Id == 2 && 
                ankerMaterialId > 400 && ankerDimensionId < 3 && 
                MainWindow.mainViewModel.InputViewModel.SelectedBetonZustand.Id == 0)
            {
                // Both branches set all four approval strings, so a change of selection never
                // leaves the number of one approval next to the document links of another.
                av_Nummer = "ETA-06/0155";
                av_EAD = "EAD 330747-00-0601 (06/2018)";
                av_NummerUriMKTde = "https://vendor.example/wp-content/uploads/2024/01/zul_eta_b_deu_red.pdf";
                av_NummerUriMKTen = "https://vendor.example/wp-content/uploads/2024/01/zul_eta_b_eng_red.pdf";
                // Only this branch writes these two flags, and the else branch does not reset
                // them. After this branch has run once, they stay at 1 and true for later calls
                // that take the else branch.
                property_Bemessungsverfahren = 1;
                property_fire = true;
            }
            else
            {
                // Default approval, used for every combination that misses any one of the four
                // conditions above, including all material ids below 400.
                av_Nummer = "ETA-01/0013";
                av_EAD = "EAD 330232-01-0601 (05/2021)";
                av_NummerUriMKTde = "https://vendor.example/wp-content/uploads/2024/01/zul_eta_B_deu.pdf";
                av_NummerUriMKTen = "https://vendor.example/wp-content/uploads/2024/01/zul_eta_B_eng.pdf";
            }

            #endregion
            
            //Flags
            property_AMohneKonterungMoeglich = false;
            // Set to true on every call. The two flags below are only ever set to true here, never
            // back to false, so their state depends on earlier calls as well as the current one.
            property_mehrfach = true;
            if (ankerMaterialId > 400)
            {
                // True for material ids above 400; exactly 400 does not qualify, although it does
                // go through the 400-and-above branch further down.
                property_steelMehrfach = true;
            }
            if (ankerDimensionId < 3)
            {
                // True for dimension ids 1 and 2 only. Ids 13 and up are not below 3.
                property_sizeMehrfach = true;
            }

            //Parameter A (Allgemein):
            if (ankerMaterialId < 400)
            {
                // Each group of three ids shares thread size, wrench size, nut values, drill
                // diameter and clearance hole. The clearance hole is one millimetre above `av_d0`
                // for M6 and M8 and two above from M10 on: for ids 7, 8 and 16, `av_d0` 12 gives
                // `av_df_vm` 14.
                switch (ankerDimensionId)
                {
                    case 1:
                    case 2:
                    case 13:
                        av_MGewinde = 6;
                        av_SW =10;// == 17 'SW;  "Schlüsselweite"
                        av_Mutterhoehe = 5; //"Mutterhöhe; "emin, mutter' (leider kein Standard)
                        av_Mutterdurchmesser = 11.05;// Kommt aus DIN 934 5-Eck-Durchmesser +0,5, damit das Zugwerkzeug eine passende Hülse hat
                        av_d0 = 6;
                        av_df_vm = 7;
                        // This value holds only when the material is not 200 or 300; the block
                        // below overwrites it for those two materials.
                        av_Tinst = 8;
                        break;
                    case 3:
                    case 4:
                    case 14:
                        av_MGewinde = 8;
                        av_SW = 13;// == 17 'SW;  "Schlüsselweite"
                        av_Mutterhoehe = 6.5; //"Mutterhöhe; "emin, mutter' (leider kein Standard)
                        av_Mutterdurchmesser = 14.38;// Kommt aus DIN 934 5-Eck-Durchmesser +0,5, damit das Zugwerkzeug eine passende Hülse hat
                        av_d0 = 8;
                        av_df_vm = 9;
                        av_Tinst = 15;
                        break;
                    case 5:
                    case 6:
                    case 15:
                        av_MGewinde = 10;
                        av_SW = 17;// == 17 'SW;  "Schlüsselweite"
                        av_Mutterhoehe = 8; //"Mutterhöhe; "emin, mutter' (leider kein Standard)
                        av_Mutterdurchmesser = 18.9;// Kommt aus DIN 934 5-Eck-Durchmesser +0,5, damit das Zugwerkzeug eine passende Hülse hat
                        av_d0 = 10;
                        av_df_vm = 12;
                        av_Tinst = 30;
                        break;
                    case 7:
                    case 8:
                    case 16:
                        av_MGewinde = 12;
                        av_SW = 19;// == 17 'SW;  "Schlüsselweite"
                        av_Mutterhoehe = 10; //"Mutterhöhe; "emin, mutter' (leider kein Standard)
                        av_Mutterdurchmesser = 21.1;// Kommt aus DIN 934 5-Eck-Durchmesser +0,5, damit das Zugwerkzeug eine passende Hülse hat
                        av_d0 = 12;
                        av_df_vm = 14;
                        av_Tinst = 50;
                        break;
                    case 9:
                    case 10:
                    case 17:
                        av_MGewinde = 16;
                        av_SW = 24;// == 17 'SW;  "Schlüsselweite"
                        av_Mutterhoehe = 13; //"Mutterhöhe; "emin, mutter' (leider kein Standard)
                        av_Mutterdurchmesser = 26.75;// Kommt aus DIN 934 5-Eck-Durchmesser +0,5, damit das Zugwerkzeug eine passende Hülse hat
                        av_d0 = 16;
                        av_df_vm = 18;
                        av_Tinst = 100;
                        break;
                    case 11:
                    case 12:
                    case 18:
                        av_MGewinde = 20;
                        av_SW = 30;// == 17 'SW;  "Schlüsselweite"
                        av_Mutterhoehe = 16; //"Mutterhöhe; "emin, mutter' (leider kein Standard)
                        av_Mutterdurchmesser = 32.95;// Kommt aus DIN 934 5-Eck-Durchmesser +0,5, damit das Zugwerkzeug eine passende Hülse hat
                        av_d0 = 20;
                        av_df_vm = 22;
                        av_Tinst = 200;
                        break;
                }

                // Called only in the branch for material ids below 400, after the thread-size
                // switch; the other branch never calls it.
                getUScheibe("DIN_125");
                // Both alternative clearance-hole fields copy the value from the switch, so all
                // three clearance holes are equal for this material range.
                av_df_dm = av_df_vm;
                av_df = av_df_vm;

                // Materials 200 and 300 replace the installation torque group by group. For
                // example, ids 7, 8 and 16 drop from 50 to 40, and ids 11, 12 and 18 drop from 200
                // to 120, while ids 3, 4 and 14 stay at 15.
                if (ankerMaterialId == 200 || ankerMaterialId == 300)
                {
                    switch (ankerDimensionId)
                    {
                        case 1:
                        case 2:
                        case 13:
                            av_Tinst = 5;
                            break;
                        case 3:
                        case 4:
                        case 14:
                            av_Tinst = 15;
                            break;
                        case 5:
                        case 6:
                        case 15:
                            av_Tinst = 30;
                            break;
                        case 7:
                        case 8:
                        case 16:
                            av_Tinst = 40;
                            break;
                        case 9:
                        case 10:
                        case 17:
                            av_Tinst = 90;
                            break;
                        case 11:
                        case 12:
                        case 18:
                            av_Tinst = 120;
                            break;
                    }
                }


                // Both diameters equal the thread size, so an M12 anchor gives 12 for each.
                av_dA_Anbauteil = av_MGewinde;
                av_dA_Bohrloch = av_MGewinde;


                //Bohrloch
                switch (ankerDimensionId)
            {
                    // Unlike the groups above, each id has its own depths. In every case `av_hef`
                    // < `av_hnom` < `av_h1` < `av_hmin_std`: for id 1 that is 30, 39, 45 and 80.
                    case 1:
                        av_hef = 30;
                        av_h1 = 45;
                        av_hnom = 39;
                        av_hmin_std = 80;
                        break;
                    case 2:
                        av_hef = 40;
                        av_h1 = 55;
                        av_hnom = 49;
                        av_hmin_std = 100;
                        break;
                    // The third id of each thread group carries the deepest embedment of that
                    // size: id 13 has 60 against 30 and 40 for ids 1 and 2.
                    case 13:
                        av_hef = 60;
                        av_h1 = 75;
                        av_hnom = 69;
                        av_hmin_std = 120;
                        break;



                    case 3:
                        av_hef = 35;
                        av_h1 = 55;
                        av_hnom = 47;
                        av_hmin_std = 80;
                        break;
                    case 4:
                        av_hef = 44;
                        av_h1 = 65;
                        av_hnom = 56;
                        av_hmin_std = 100;
                        break;
                    case 14:
                        av_hef = 70;
                        av_h1 = 91;
                        av_hnom = 82;
                        av_hmin_std = 126;
                        break;



                    case 5:
                        av_hef = 42;
                        av_h1 = 65;
                        av_hnom = 56;
                        av_hmin_std = 100;
                        break;
                    case 6:
                        av_hef = 48;
                        av_h1 = 70;
                        av_hnom = 62;
                        av_hmin_std = 100;
                        break;
                    case 15:
                        av_hef = 80;
                        av_h1 = 102;
                        av_hnom = 94;
                        av_hmin_std = 132;
                        break;



                    case 7:
                        av_hef = 50;
                        av_h1 = 75;
                        av_hnom = 67;
                        av_hmin_std = 100;
                        break;
                    case 8:
                        av_hef = 65;
                        av_h1 = 90;
                        av_hnom = 82;
                        av_hmin_std = 130;
                        break;
                    case 16:
                        av_hef = 100;
                        av_h1 = 125;
                        av_hnom = 117;
                        av_hmin_std = 165;
                        break;



                    case 9:
                        av_hef = 64;
                        av_h1 = 95;
                        av_hnom = 84;
                        av_hmin_std = 130;
                        break;
                    case 10:
                        av_hef = 82;
                        av_h1 = 110;
                        av_hnom = 102;
                        av_hmin_std = 170;
                        break;
                    case 17:
                        av_hef = 120;
                        av_h1 = 148;
                        av_hnom = 140;
                        av_hmin_std = 208;
                        break;



                    case 11:
                        av_hef = 78;
                        av_h1 = 110;
                        av_hnom = 99;
                        av_hmin_std = 160;
                        break;
                    case 12:
                        av_hef = 100;
                        av_h1 = 130;
                        av_hnom = 121;
                        av_hmin_std = 200;
                        break;
                    case 18:
                        av_hef = 115;
                        av_h1 = 145;
                        av_hnom = 136;
                        av_hmin_std = 215;
                        break;

                }

                // A single embedment depth is tabulated per id, so the minimum depth equals the
                // effective depth.
                av_hefMin = av_hef;

            // The working member thickness starts at the standard minimum thickness from the
            // table, for example 100 for id 2.
            av_hmin = av_hmin_std;//' Bauteildicke im Minimalzustand √, im Beispiel für Online Ceeiling Twister

            // In this material range the edge distance always equals the minimum edge distance,
            // and the spacing always equals the minimum spacing. Id 7 alone among the M12 ids
            // takes 100 for all four values, while ids 8 and 16 take 75 and 90.
            switch (ankerDimensionId)
            {
                case 1:
                case 2:
                case 13:
                    av_smin = 35;  
                    av_c = 40;  
                    av_cmin = 40;  
                    av_s = 35;  
                    break;
                case 3:
                case 4:
                case 14:
                    av_smin = 40;
                    av_c = 45;
                    av_cmin = 45;
                    av_s = 40;
                    break;
                case 5:
                case 6:
                case 15:
                    av_smin = 55;
                    av_c = 65;
                    av_cmin = 65;
                    av_s = 55;
                    break;
                case 7:
                    av_smin = 100;
                    av_c = 100;
                    av_cmin = 100;
                    av_s = 100;
                    break;
                case 8:
                case 16:
                    av_smin = 75;
                    av_c = 90;
                    av_cmin = 90;
                    av_s = 75;
                    break;
                case 9:
                    av_smin = 100;
                    av_c = 100;
                    av_cmin = 100;
                    av_s = 100;
                    break;
                case 10:
                case 17:
                    av_smin = 90;
                    av_c = 105;
                    av_cmin = 105;
                    av_s = 90;
                    break;
                case 11:
                    av_smin = 140;
                    av_c = 140;
                    av_cmin = 140;
                    av_s = 140;
                    break;
                case 12:
                case 18:
                    av_smin = 105;
                    av_c = 125;
                    av_cmin = 125;
                    av_s = 105;
                    break;
            }

            //Ankerzugkraft
            av_gammaMsN = 1.5;// 'γM,s,N
            av_gammaMsV = 1.25;//'γMs,V ' γM,s,V
            av_gammaMsM = 1.25;// 'γ M,s,M
            switch (ankerDimensionId)
            {
                case 1:
                case 2:
                case 13:
                    av_NRks = 8.7;//30 'N_Rk,s';   15.3 18.7 26 35 30 'N_Rk,s';  
                    av_V0Rks = 5;//171 'V0Rk,s';  1 5:5 11:11 17:17 25:25 44 44 0
                    av_M0Rks = 9; //12 'M0Rk,s'; 1  91 23 91 23 170 186 363 186 363
                    break;
                case 3:
                case 4:
                case 14:
                    av_NRks = 15.3;
                    av_V0Rks = 11;
                    av_M0Rks = 23;
                    break;
                case 5:
                case 6:
                case 15:
                    av_NRks = 26;
                    av_V0Rks = 17;
                    av_M0Rks = 45;
                    break;
                case 7:
                case 8:
                case 16:
                    av_NRks = 35;
                    av_V0Rks = 25;
                    av_M0Rks = 78;
                    break;
                case 9:
                case 10:
                case 17:
                    av_NRks = 65;
                    av_V0Rks = 44;
                    av_M0Rks = 186;
                    // The M16 and M20 groups override all three safety factors inside their case,
                    // so these values win over the defaults set just before the switch.
                    av_gammaMsN = 1.6;
                    av_gammaMsV = 1.33;
                    av_gammaMsM = 1.33;
                    break;
                case 11:
                case 12:
                case 18:
                    av_NRks = 107;
                    av_V0Rks = 69;
                    av_M0Rks = 363;
                    av_gammaMsN = 1.6;
                    av_gammaMsV = 1.33;
                    av_gammaMsM = 1.33;
                    break;
            }

            // `av_gammaInstN` is 1 and `av_kucrN` is 11 for every size in this branch; the later
            // tail for the other materials sets the same two values again.
            av_gammaInstN = 1;// 'γM,N,Da'
            av_kucrN = 11; //'Größe k ucr, für Gl 6.21'           11
            // The pull-out resistance is stored as a one-element list. Ids with the same thread
            // size can differ here, for example 6.5 for id 1 against 10 for ids 2 and 13. None of
            // the cases sets a default, so an unknown id keeps the list from an earlier call.
            switch (ankerDimensionId)
            {
                case 1:
                    av_NRkp_ucr = new List<double> { 6.5 };
                    av_powPsiC_ucr = 0.5;
                    break;
                case 2:
                    av_NRkp_ucr = new List<double> { 10 }; 
                    av_powPsiC_ucr = 0.5; 
                    break;
                case 13:
                    av_NRkp_ucr = new List<double> { 10 }; 
                    av_powPsiC_ucr = 0.5; 
                    break;
                case 3:
                    av_NRkp_ucr = new List<double> { 10.2 }; 
                    av_powPsiC_ucr = 0.5; 
                    break;
                case 4:
                    av_NRkp_ucr = new List<double> { 13 }; 
                    av_powPsiC_ucr = 0.5; 
                    break;
                case 14:
                    av_NRkp_ucr = new List<double> { 13 }; 
                    av_powPsiC_ucr = 0.5; 
                    break;
                case 5:
                    av_NRkp_ucr = new List<double> { 13.4 }; 
                    av_powPsiC_ucr = 0.5; 
                    break;
                case 6:
                    av_NRkp_ucr = new List<double> { 16.4 }; 
                    av_powPsiC_ucr = 0.5; 
                    break;
                case 15:
                    av_NRkp_ucr = new List<double> { 16.4 }; 
                    av_powPsiC_ucr = 0.5; 
                    break;
                case 7:
                    av_NRkp_ucr = new List<double> { 17.4 }; 
                    av_powPsiC_ucr = 0.5; 
                    break;
                case 8:
                    av_NRkp_ucr = new List<double> { 25.8 }; 
                    av_powPsiC_ucr = 0.5; 
                    break;
                case 16:
                    av_NRkp_ucr = new List<double> { 26 }; 
                    av_powPsiC_ucr = 0.5; 
                    break;
                case 9:
                    av_NRkp_ucr = new List<double> { 25.2 }; 
                    // The M16 group (ids 9, 10, 17) is the only one that uses exponent 0.33; every
                    // other id in this branch uses 0.5.
                    av_powPsiC_ucr = 0.33; 
                    break;
                case 10:
                    av_NRkp_ucr = new List<double> { 36.5 }; 
                    av_powPsiC_ucr = 0.33; 
                    break;
                case 17:
                    av_NRkp_ucr = new List<double> { 40 }; 
                    av_powPsiC_ucr = 0.33; 
                    break;
                case 11:
                    av_NRkp_ucr = new List<double> { 33.9 }; 
                    av_powPsiC_ucr = 0.5; 
                    break;
                case 12:
                    av_NRkp_ucr = new List<double> { 49.2 }; 
                    av_powPsiC_ucr = 0.5; 
                    break;
                case 18:
                    av_NRkp_ucr = new List<double> { 55 }; 
                    av_powPsiC_ucr = 0.5; 
                    break;
            }
            // `av_N0RkSp1_std` is 0 for all sizes of this branch. Only `av_ccrSp1_std` is set per
            // id below, and the Sp2 fields are not written on this path.
            av_N0RkSp1_std= 0;// 'N_Rk,Sp1,0,109;  //'143 'Wuchtiges Bauteil deutlich ohne ccr_sp
            // Each of the 18 ids has its own value, and the deep ids run far above the short ones:
            // 520 for id 18 against 200 for id 11 and 250 for id 12.
            switch (ankerDimensionId)
            {
                case 1:
                    av_ccrSp1_std = 90;
                    break;
                case 2:
                    av_ccrSp1_std = 80;
                    break;
                case 3:
                    av_ccrSp1_std = 105;
                    break;
                case 4:
                    av_ccrSp1_std = 110;
                    break;
                case 5:
                    av_ccrSp1_std = 115;
                    break;
                case 6:
                    av_ccrSp1_std = 120;
                    break;
                case 7:
                    av_ccrSp1_std = 120;
                    break;
                case 8:
                    av_ccrSp1_std = 165;
                    break;
                case 9:
                    av_ccrSp1_std = 160;
                    break;
                case 10:
                    av_ccrSp1_std = 205;
                    break;
                case 11:
                    av_ccrSp1_std = 200;
                    break;
                case 12:
                    av_ccrSp1_std = 250;
                    break;
                case 13:
                    av_ccrSp1_std = 160;
                    break;
                case 14:
                    av_ccrSp1_std = 220;
                    break;
                case 15:
                    av_ccrSp1_std = 240;
                    break;
                case 16:
                    av_ccrSp1_std = 330;
                    break;
                case 17:
                    av_ccrSp1_std = 410;
                    break;
                case 18:
                    av_ccrSp1_std = 520;
                    break;
            }
            // `av_k8` depends only on the thread group. It rises from 1 for M6 to 3.1 for M20,
            // with M16 (2.8) sitting just below M12 (2.9).
            switch (ankerDimensionId)
            {
                case 1:
                case 2:
                case 13:
                    av_k8 = 1;
                    break;
                case 3:
                case 4:
                case 14:
                    av_k8 = 2.3;
                    break;
                case 5:
                case 6:
                case 15:
                    av_k8 = 2.5;
                    break;
                case 7:
                case 8:
                case 16:
                    av_k8 = 2.9;
                    break;
                case 9:
                case 10:
                case 17:
                    av_k8 = 2.8;
                    break;
                case 11:
                case 12:
                case 18:
                    av_k8 = 3.1;
                    break;
            }

            // Copies the embedment depth, so it must come after the depth switch; for id 13 this
            // gives 60.
            av_lf = av_hef; //';'l_f;
            // Copies the drill diameter, so an M10 anchor gets 10.
            av_dnom = av_d0;// 'Base material thickn;  '
            // Ends the method for material ids below 400, so the shared tail below, including the
            // design-method-2 block and the fire values, runs only for ids of 400 and above.
            return;
            }
            else
            {
                //Nur für den Steckanker so
                #region Nur für den Steckanker so
                property_Spalten2 = true;

            // Branch for material ids of 400 and above. Thread, wrench size, drill and clearance
            // hole match the other branch, but no nut height or nut diameter is set, and torques
            // differ: 6 for M6, 25 for M10 and 160 for M20. `property_Spalten2` is set to true on
            // this path only.
            switch (ankerDimensionId)
            {
                case 1:
                case 2:
                case 13:
                    av_MGewinde = 6;
                    av_SW = 10;// == 17 'SW;  "Schlüsselweite"innere Sechskant: Kommt aus DIN 912 Mutter Kommt aus DIN 934 5-Eck-Durchmesser +0,5, damit das Zugwerkzeug eine passende Hülse hat
                    av_d0 = 6;
                    av_df_vm = 7;
                    // Only ids 1 and 2 get a different torque later, 8, when design method 2
                    // applies; id 13 keeps 6.
                    av_Tinst = 6;// Stecken: kein Wert
                    break;
                case 3:
                case 4:
                case 14:
                    av_MGewinde = 8;
                    av_SW = 13;
                    av_d0 = 8;
                    av_df_vm = 9;
                    av_Tinst = 15;
                    break;
                case 5:
                case 6:
                case 15:
                    av_MGewinde = 10;
                    av_SW = 17;
                    av_d0 = 10;
                    av_df_vm = 12;
                    av_Tinst = 25;
                    break;
                case 7:
                case 8:
                case 16:
                    av_MGewinde = 12;
                    av_SW = 19;
                    av_d0 = 12;
                    av_df_vm = 14;
                    av_Tinst = 50;
                    break;
                case 9:
                case 10:
                case 17:
                    av_MGewinde = 16;
                    av_SW = 24;
                    av_d0 = 16;
                    av_df_vm = 18;
                    av_Tinst = 100;
                    break;
                case 11:
                case 12:
                case 18:
                    av_MGewinde = 20;
                    av_SW = 30;
                    av_d0 = 20;
                    av_df_vm = 22;
                    av_Tinst = 160;
                    break;
            }
            // All clearance-hole variants and both `av_dA_…` diameters are derived here, without
            // the washer lookup the other branch makes.
            av_df_dm = av_df_vm;
            av_df = av_df_vm;
            av_dA_Anbauteil = av_MGewinde;
            av_dA_Bohrloch = av_MGewinde;
            //Bohrloch
            switch (ankerDimensionId)
            {
                    // Same depth table as the other branch except ids 10 and 17. Id 10 has
                    // `av_hef` 80 and `av_hmin_std` 160 here, against 82 and 170; id 17 has a
                    // thickness of 200 here, against 208.
                    case 1:
                        av_hef =30;
                        av_h1 = 45;
                        av_hnom = 39;
                        av_hmin_std =80;
                        break;
                    case 2:
                        av_hef = 40;
                        av_h1 = 55;
                        av_hnom = 49;
                        av_hmin_std = 100;
                        break;
                    case 13:
                        av_hef = 60;
                        av_h1 = 75;
                        av_hnom = 69;
                        av_hmin_std = 120;
                        break;



                    case 3:
                        av_hef = 35;
                        av_h1 = 55;
                        av_hnom = 47;
                        av_hmin_std = 80;
                        break;
                    case 4:
                        av_hef = 44;
                        av_h1 = 65;
                        av_hnom = 56;
                        av_hmin_std = 100;
                        break;
                    case 14:
                        av_hef = 70;
                        av_h1 = 91;
                        av_hnom = 82;
                        av_hmin_std = 126;
                        break;



                    case 5:
                        av_hef = 42;
                        av_h1 = 65;
                        av_hnom = 56;
                        av_hmin_std = 100;
                        break;
                    case 6:
                        av_hef = 48;
                        av_h1 = 70;
                        av_hnom = 62;
                        av_hmin_std = 100;
                        break;
                    case 15:
                        av_hef = 80;
                        av_h1 = 102;
                        av_hnom = 94;
                        av_hmin_std = 132;
                        break;



                    case 7:
                        av_hef = 50;
                        av_h1 = 75;
                        av_hnom = 67;
                        av_hmin_std = 100;
                        break;
                    case 8:
                        av_hef = 65;
                        av_h1 = 90;
                        av_hnom = 82;
                        av_hmin_std = 130;
                        break;
                    case 16:
                        av_hef = 100;
                        av_h1 = 125;
                        av_hnom = 117;
                        av_hmin_std = 165;
                        break;



                    case 9:
                        av_hef = 64;
                        av_h1 = 95;
                        av_hnom = 84;
                        av_hmin_std = 130;
                        break;
                    // The effective depth of 80 also feeds `av_lf` and the splitting distance
                    // `av_ccrSp1_std` below (1.5 × 80 = 120).
                    case 10:
                        av_hef = 80;
                        av_h1 = 110;
                        av_hnom = 102;
                        av_hmin_std = 160;
                        break;
                    case 17:
                        av_hef = 120;
                        av_h1 = 148;
                        av_hnom = 140;
                        av_hmin_std = 200;
                        break;



                    case 11:
                        av_hef = 78;
                        av_h1 = 110;
                        av_hnom = 99;
                        av_hmin_std = 160;
                        break;
                    case 12:
                        av_hef = 100;
                        av_h1 = 130;
                        av_hnom = 121;
                        av_hmin_std = 200;
                        break;
                    case 18:
                        av_hef = 115;
                        av_h1 = 145;
                        av_hnom = 136;
                        av_hmin_std = 215;
                        break;

                }

            //Else
            av_hefMin = av_hef;
            // Copied here for the general case. For design method 2 it is copied again after ids 1
            // and 2 have had their `av_hmin_std` lowered.
            av_hmin = av_hmin_std;//' Bauteildicke im Minimalzustand √, im Beispiel für Online Ceeiling Twister  

            // Randabstände und Achsabstände der Einzelanker (also für "nur ein" Anker)

            typeCalc_RandAchs = 1;//Laut Tool

            // Sets `typeCalc_RandAchs` to 1 before this switch; design method 2 later sets it back
            // to 0. Odd ids other than 13 take equal values for all four fields, while ids 2, 4,
            // 6, 8, 10, 12 and 13 to 18 separate them: for ids 4 and 14, the minimum spacing is 35
            // with a spacing of 110, and the minimum edge distance is 45 with an edge distance of
            // 65.
            switch (ankerDimensionId)
            {
                case 1:
                    av_smin = 35;// ' Achsabstand Einzelanker
                    av_c = 40; // 'Randabstand Einzelanker 
                    av_cmin = 40;// 'Randabstand Einzelanker
                    av_s = 35;// 'Randabstand Einzelanker
                    break;
                // For ids 2 and 13, `av_cmin` (35) is below `av_c` (40), and `av_s` (60) is above
                // `av_smin` (35).
                case 2:
                case 13:
                    av_smin = 35;
                    av_c = 40;
                    av_cmin = 35;
                    av_s = 60;
                    break;
                case 3:
                    av_smin = 60;
                    av_c = 60;
                    av_cmin = 60;
                    av_s = 60;
                    break;
                case 4:
                case 14:
                    av_smin = 35;
                    av_c = 65;
                    av_cmin = 45;
                    av_s = 110;
                    break;
                case 5:
                    av_smin = 55;
                    av_c = 65;
                    av_cmin = 65;
                    av_s = 55;
                    break;
                case 6:
                case 15:
                    av_smin = 45;
                    av_c = 70;
                    av_cmin = 55;
                    av_s = 80;
                    break;
                case 7:
                    av_smin = 100;
                    av_c = 100;
                    av_cmin = 100;
                    av_s = 100;
                    break;
                case 8:
                case 16:
                    av_smin = 60;
                    av_c = 100;
                    av_cmin = 70;
                    av_s = 100;
                    break;
                case 9:
                    av_smin = 110;
                    av_c = 110;
                    av_cmin = 110;
                    av_s = 110;
                    break;
                case 10:
                case 17:
                    av_smin = 80;
                    av_c = 120;
                    av_cmin = 80;
                    av_s = 140;
                    break;
                case 11:
                    av_smin = 140;
                    av_c = 140;
                    av_cmin = 140;
                    av_s = 140;
                    break;
                case 12:
                case 18:
                    av_smin = 100;
                    av_c = 150;
                    av_cmin = 100;
                    av_s = 180;
                    break;
            }

            #endregion

            }

            //Ankerzugkraft
            av_gammaMsN = 1.5;// 'γM,s,N
            // Only material ids of 400 and above reach this point, because the other branch has
            // returned, so every value from here to the end belongs to that range. The safety
            // factors start at 1.5, 1.25 and 1.25, and only the M20 group raises them.
            av_gammaMsV = 1.25;//'γMs,V
            av_gammaMsM = 1.25;//'γM,s,M;         1.25
            //Kommt beides vom Stahl

            //ETA und Tool-Tabelle A.3 "Charakteristische Werte der Stahlfestigkeit für Zugversagen"
            switch (ankerDimensionId)
            {
                case 1:
                case 2:
                case 13:
                    av_NRks = 10;
                    av_V0Rks = 7;
                    av_M0Rks = 10;
                    break;
                case 3:
                case 4:
                case 14:
                    av_NRks = 18;
                    av_V0Rks = 12;
                    av_M0Rks = 24;
                    break;
                case 5:
                case 6:
                case 15:
                    av_NRks = 30;
                    av_V0Rks = 19;
                    av_M0Rks = 49;
                    break;
                case 7:
                case 8:
                case 16:
                    av_NRks = 44;
                    av_V0Rks = 27;
                    av_M0Rks = 85;
                    break;
                case 9:
                case 10:
                case 17:
                    av_NRks = 88;
                    av_V0Rks = 50;
                    av_M0Rks = 199;
                    break;
                case 11:
                case 12:
                case 18:
                    av_NRks = 134;
                    av_V0Rks = 86;
                    av_M0Rks = 454;
                    // Only the M20 group (ids 11, 12, 18) overrides the factors, to 1.68 for
                    // tension and 1.4 for shear and bending, inside its own case after the
                    // defaults above.
                    av_gammaMsN = 1.68;
                    av_gammaMsV = 1.4;
                    av_gammaMsM = 1.4;
                    break;
            }

            av_gammaInstN = 1;// 'γM,N,Da'
            av_kucrN = 11;// 'Größe k ucr, für Gl 6.21'           11

            // Starts as a one-element list holding 0, so an id outside 1 to 18 ends with zero
            // pull-out resistance rather than a list left over from an earlier call.
            av_NRkp_ucr = new List<double> {0 }; //'#N_Rk,p,ucr,508      //     9   12  16  25   35 42  60
            // Same one-element form as in the other branch, with some values changed. For example,
            // id 2 has 8 here against 10, and id 18 has 60 against 55.
            switch (ankerDimensionId)
            {
                case 1:
                    av_NRkp_ucr = new List<double> { 6.5 };
                    break;
                case 2:
                    av_NRkp_ucr = new List<double> { 8 };
                    break;
                case 13:
                    av_NRkp_ucr = new List<double> { 8 };
                    break;
                case 3:
                    av_NRkp_ucr = new List<double> { 9 };
                    break;
                case 4:
                    av_NRkp_ucr = new List<double> { 15 };
                    break;
                case 14:
                    av_NRkp_ucr = new List<double> { 15 };
                    break;
                case 5:
                    av_NRkp_ucr = new List<double> { 12 };
                    break;
                case 6:
                    av_NRkp_ucr = new List<double> { 16.4 };
                    break;
                case 15:
                    av_NRkp_ucr = new List<double> { 16.4 };
                    break;
                case 7:
                    av_NRkp_ucr = new List<double> { 17.4 };
                    break;
                case 8:
                    av_NRkp_ucr = new List<double> { 25 };
                    break;
                case 16:
                    av_NRkp_ucr = new List<double> { 25 };
                    break;
                case 9:
                    av_NRkp_ucr = new List<double> { 25.2 };
                    break;
                case 10:
                    av_NRkp_ucr = new List<double> { 35.2 };
                    break;
                case 17:
                    av_NRkp_ucr = new List<double> { 42 };
                    break;
                case 11:
                    av_NRkp_ucr = new List<double> { 33.9 };
                    break;
                case 12:
                    av_NRkp_ucr = new List<double> { 49.2 };
                    break;
                case 18:
                    av_NRkp_ucr = new List<double> { 60 };
                    break;
            }

            // Of ids 1 to 12, only the odd ones are set here; the even ones get their splitting
            // values in the third switch below. Every case writes 0 for `av_N0RkSp1_std`.
            switch (ankerDimensionId)
            {
                case 1://Risstiefe bisher nicht im System abgebildet, aber für 
                    av_N0RkSp1_std = 0;
                    av_ccrSp1_std = 90;
                    break;
                case 3:
                    av_N0RkSp1_std = 0;
                    av_ccrSp1_std = 105;
                    break;
                case 5:
                    av_N0RkSp1_std = 0;
                    av_ccrSp1_std = 115;
                    break;
                case 7:
                    av_N0RkSp1_std = 0;
                    av_ccrSp1_std = 150;
                    break;
                case 9:
                    av_N0RkSp1_std = 0;
                    av_ccrSp1_std = 160;
                    break;
                case 11:
                    av_N0RkSp1_std = 0;
                    av_ccrSp1_std = 200;
                    break;
            }
            // The deep ids 13 to 18 take their own splitting distances here, such as 80 for id 13
            // against 90 for id 1 above.
            switch (ankerDimensionId)
            {
                case 13:
                    av_N0RkSp1_std = 0;
                    av_ccrSp1_std = 80;
                    break;
                case 14:
                    av_N0RkSp1_std = 0;
                    av_ccrSp1_std = 110;
                    break;
                case 15:
                    av_N0RkSp1_std = 0;
                    av_ccrSp1_std = 120;
                    break;
                case 16:
                    av_N0RkSp1_std = 0;
                    av_ccrSp1_std = 170;
                    break;
                case 17:
                    av_N0RkSp1_std = 0;
                    av_ccrSp1_std = 205;
                    break;
                case 18:
                    av_N0RkSp1_std = 0;
                    av_ccrSp1_std = 310;
                    break;
            }
            // The copy must sit after the odd and deep ids have their Sp1 values and before the
            // even-id switch. That way ids 1, 3 to 18 leave with equal Sp1 and Sp2 values, for
            // example 80 for id 13. For the even ids 2 to 12, the values copied here are the ones
            // the Sp1 fields held on entry, and the next switch overwrites them.
            av_N0RkSp2_std = av_N0RkSp1_std;// 'N_Rk,Sp1,0,109
            av_ccrSp2_std = av_ccrSp1_std;// 'c_cr,Sp i.e. max. Randabstand
            // The even ids 2 to 12 get a nonzero `av_N0RkSp1_std` together with a depth-based
            // `av_ccrSp1_std`, while Sp2 takes 0 and a fixed distance. So for these sizes the two
            // splitting cases differ, and for all other ids they match.
            switch (ankerDimensionId)
            {
                case 2://als Eisenwert
                    av_N0RkSp1_std = 6;// 'N_Rk,Sp1,0,109;
                    // Computed from the effective depth set earlier on this path. For id 2,
                    // `av_hef` 40 gives 1.5 × 40 = 60, against the fixed 80 stored for the second
                    // case. The same rule gives 1.5 × 80 = 120 for id 10.
                    av_ccrSp1_std = 1.5 * av_hef;

                    av_N0RkSp2_std = 0;// 'ETA
                    av_ccrSp2_std = 80;
                    break;
                case 4://als Eisenwert
                    av_N0RkSp1_std = 9; // 'N_Rk,Sp1,0,109;
                    av_ccrSp1_std = 1.5 * av_hef;

                    av_N0RkSp2_std = 0;// 'ETA
                    av_ccrSp2_std = 110;
                    break;
                case 6://als Eisenwert
                    av_N0RkSp1_std = 12;// 'N_Rk,Sp1,0,109;
                    av_ccrSp1_std = 1.5 * av_hef;

                    av_N0RkSp2_std = 0;// 'ETA
                    av_ccrSp2_std = 120;
                    break;
                case 8://als Eisenwert
                    av_N0RkSp1_std = 20;// 'N_Rk,Sp1,0,109;
                    av_ccrSp1_std = 1.5 * av_hef;

                    av_N0RkSp2_std = 0;// 'ETA
                    av_ccrSp2_std = 170;
                    break;
                case 10:
                    av_N0RkSp1_std = 30;// 'N_Rk,Sp1,0,109;
                    av_ccrSp1_std = 1.5 * av_hef;

                    av_N0RkSp2_std = 0;// 'ETA
                    av_ccrSp2_std = 205;
                    break;
                case 12://als Eisenwert
                    av_N0RkSp1_std = 40;// 'N_Rk,Sp1,0,109;
                    av_ccrSp1_std = 1.5 * av_hef;

                    av_N0RkSp2_std = 0;// 'ETA
                    av_ccrSp2_std = 280;
                    break;
            }

            // In this range the M10 and M12 groups share 2.8, M16 takes 3 and M20 takes 3.3. These
            // are higher than the values in the other branch from M10 on.
            switch (ankerDimensionId)
            {
                case 1:
                case 2:
                case 13:
                    av_k8 = 1;
                    break;
                case 3:
                case 4:
                case 14:
                    av_k8 = 2.3;
                    break;
                case 5:
                case 6:
                case 15:
                    av_k8 = 2.8;
                    break;
                case 7:
                case 8:
                case 16:
                    av_k8 = 2.8;
                    break;
                case 9:
                case 10:
                case 17:
                    av_k8 = 3;
                    break;
                case 11:
                case 12:
                case 18:
                    av_k8 = 3.3;
                    break;
            }

            // The depth table above has already run, so for id 10 this gives 80.
            av_lf = av_hef; //';'l_f;
            // Copies the drill diameter, so an M16 anchor gets 16.
            av_dnom = av_d0;// 'Base material thickn;  Kann auch angepasst werden

            // Same design-method check as at the start, but this block does not test the concrete
            // state or the dimension group. It applies to every material id of 400 and above when
            // method 2 is selected, while the first approval branch also required state 0 and ids
            // 1 or 2.
            if (MainWindow.mainViewModel.InputViewModel.SelectedBemessungsverfahren.Id == 2)
            {
                // Switches the edge and spacing calculation mode back from the 1 set in the
                // material branch to 0.
                typeCalc_RandAchs = 0;

                switch (ankerDimensionId)
                {
                    // Only ids 1 and 2 are changed: the torque becomes 8, the standard thickness
                    // becomes 80, and the minimum spacing and minimum edge distance become 50.
                    // `av_s` and `av_c` keep the table values, so id 2 ends with a minimum edge
                    // distance of 50 above its edge distance of 40.
                    case 1:
                    case 2:
                        av_Tinst = 8;
                        av_hmin_std = 80;

                        av_smin = 50;
                        av_cmin = 50;
                        break;
                }

                // Copies again because `av_hmin` was taken from `av_hmin_std` before the override.
                // Without this line, id 2 would keep the thickness of 100 instead of 80.
                av_hmin = av_hmin_std;

                #region Zugwerte
                // The design value is the characteristic value divided by the factor, rounded down
                // to one decimal. For id 1 that is 5 / 2.16 ≈ 2.31, giving 2.3; for id 2 it is 6 /
                // 1.8 ≈ 3.33, giving 3.3.
                switch (ankerDimensionId)
                {
                    case 1:
                        av_F0Rk = 5;// 'N ; 4 «
                        av_F0Rd = 2.3;// 'N (Bemessung)'
                        av_gammaM = 2.16;// 'γ
                                         //'Versagen des Pullouts
                        av_scr = 260;// 'Achsabstand;              1
                        // In both cases the critical spacing is twice the critical edge distance:
                        // 260 = 2 × 130 for id 1, and 370 = 2 × 185 for id 2.
                        av_ccr = 130;// 'Randabstand;            1
                        break;
                    case 2:
                        av_F0Rk = 6;// 'N ; 4 «
                        av_F0Rd = 3.3;// 'N (Bemessung)'
                        av_gammaM = 1.8;// 'γ
                                        //'Versagen des Pullouts
                        av_scr = 370;// 'Achsabstand;              1
                        av_ccr = 185;// 'Randabstand;            1
                        break;
                    // Every other id gets zero resistances and zero critical distances, with a
                    // factor of 1.5, so only ids 1 and 2 carry these values under method 2.
                    default:
                        av_F0Rk = 0;// 'N ; 4 «
                        av_F0Rd = 0;// 'N (Bemessung)'
                        av_gammaM = 1.5;// 'γ
                                        //'Versagen des Pullouts
                        av_scr = 0;// 'Achsabstand;              1
                        av_ccr = 0;// 'Randabstand;            1
                        break;
                }
                #endregion

                #region Zugwerte Feue
                // Both lists are reset to four zeros before the switch. An id that falls to the
                // default case therefore leaves with zero fire resistance in both lists, not with
                // values from an earlier call.
                av_F0Rkfi = new List<double> { 0, 0, 0, 0 };
                av_M0Rksfi = new List<double> { 0, 0, 0, 0 };
                switch (ankerDimensionId)
                {
                    case 1:
                    case 2:
                        // Ids 1 and 2 share the same four values. Within each list the values
                        // never rise from one entry to the next.
                        av_F0Rkfi = new List<double> { 0.6, 0.5, 0.3, 0.3 };

                        av_M0Rksfi = new List<double> { 0.5, 0.4, 0.3, 0.2 };

                        // Critical fire distances follow from the effective depth: id 1 with
                        // `av_hef` 30 gives 120 and 60, and id 2 with 40 gives 160 and 80.
                        av_scrfi = 4 * av_hef;
                        av_ccrfi = 2 * av_hef;
                        break;
                    // `av_M0Rksfi` is not set here; it stays at the four zeros from the reset
                    // above.
                    default:
                        av_F0Rkfi = new List<double> { 0, 0, 0, 0 };
                        av_scrfi = 0;
                        av_ccrfi = 0;
                        break;
                }
                #endregion
            }
        }

    }
}
