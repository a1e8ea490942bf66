/*
 * Fills the shared av_* and property_* fields of Zulassungswerte with fixed table values for one
 * anchor. The values are picked by ankerDimensionId and ankerMaterialId and by selections read
 * from MainWindow.mainViewModel.InputViewModel: drilling method, concrete state, mounting type,
 * member thickness and gap options. setVMZ_IG has switch cases for dimension ids 1 to 12.
 * setVMZ_Adyn has cases for ids 9, 14 and 18 and adds earthquake and fatigue values. Within each
 * method, later steps read fields written earlier (av_hef, av_MGewinde, av_d0, av_NRks,
 * av_gammaMs*), so reordering the tables changes the results. Some steps also write back into the
 * view model, so a call has effects beyond this object.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace AnchorDesign.Backend
{
    public partial class Zulassungswerte
    {
        #region Verankerungstiefe
        // ============== Verankerungstiefe ===================================================
        private void setVMZ_IG()
        {
            // Sets the approval references and feature flags first, then walks the per-dimension
            // tables in a fixed order. Unless a comment below says otherwise, an id without a
            // matching case falls to an empty default and leaves the field holding whatever it
            // held before the call.
            av_Nummer = "ETA-04/0092";
            av_EAD = "EAD 330499-01-0601 (04/2020)";
            av_NummerUriMKTde = "https://approvals.example/docs/zul_eta_vmz_deu.pdf";
            av_NummerUriMKTen = "https://approvals.example/docs/zul_eta_vmz_eng.pdf";
            property_crackedConcrete = true;
            property_Innengewinde = true;
            av_Montage = 1;
            // Only drilling method id 0 combined with dimension id 1 or 2 resets av_Autobohrer and
            // also the main view model's Bohrertyp to 0. Every other combination leaves both
            // untouched, so an earlier value can survive.
            if (MainWindow.mainViewModel.InputViewModel.SelectedBohrverfahren.Id == 0 && this.ankerDimensionId <= 2)
            {
                av_Autobohrer = 0;
                MainWindow.mainViewModel.Bohrertyp = 0;

            }

            // There is no else branch, so av_ReingungsMethode only ever moves to 1 here: drilling
            // method id 2 sets it, and the dimension test below sets it too. In every other case
            // it keeps its previous value.
            if (MainWindow.mainViewModel.InputViewModel.SelectedBohrverfahren.Id == 2)
            {
                av_ReingungsMethode = 1;
            }

            // Applies to dimension ids 11 and 12, independent of the drilling method. With id 12
            // and drilling method 2, both conditions hold and simply assign the same value twice.
            if (this.ankerDimensionId > 10)
            {
                av_ReingungsMethode = 1;
            }

            // Ids 1 to 4 clear the flag. For id 5 and above it is not assigned in this method, so
            // it keeps a value set elsewhere.
            if (this.ankerDimensionId < 5)
            {
                property_wassergefuellteBohrloecher = false;
            }

            property_Diamantbohren = true;


            property_tieferSetzen = false;

            property_gapFilling = true;



            // Sizes come in groups that share one block: ids 1/2, 3/4, 5/6 and 7/8/9. Ids 10 and
            // 11 share thread, SW, nut and av_df_vm values. They differ only in av_dA_Bohrloch (20
            // vs 22) and av_d0 (22 vs 24).
            switch (ankerDimensionId)
            {
                case 1:
                case 2:
                    av_MGewinde = 6;
                    av_dA_Bohrloch = 8;
                    av_SW = 10;
                    av_Mutterhoehe = 5;
                    av_Mutterdurchmesser = 11.05;
                    av_d0 = 10;
                    av_df_vm = 7;
                    av_Tinst = 8;
                    break;
                case 3:
                case 4:
                    av_MGewinde = 8;
                    av_dA_Bohrloch = 10;
                    av_SW = 13;
                    av_Mutterhoehe = 6.5;
                    av_Mutterdurchmesser = 14.38;
                    av_d0 = 12;
                    av_df_vm = 9;
                    av_Tinst = 10;
                    break;
                case 5:
                case 6:
                    av_MGewinde = 10;
                    av_dA_Bohrloch = 12;
                    av_SW = 17;
                    av_Mutterhoehe = 8;
                    av_Mutterdurchmesser = 18.9;
                    av_d0 = 14;
                    av_df_vm = 12;
                    av_Tinst = 15;
                    break;
                case 7:
                case 8:
                case 9:
                    av_MGewinde = 12;
                    av_dA_Bohrloch = 16;
                    av_SW = 19;
                    av_Mutterhoehe = 10;
                    av_Mutterdurchmesser = 21.1;
                    av_d0 = 18;
                    av_df_vm = 14;
                    av_Tinst = 25;
                    break;
                case 10:
                    av_MGewinde = 16;
                    av_SW = 24;
                    av_dA_Bohrloch = 20;
                    av_Mutterhoehe = 13;
                    av_Mutterdurchmesser = 26.75;
                    av_d0 = 22;
                    av_df_vm = 18;
                    av_Tinst = 50;
                    break;
                case 11:
                    av_MGewinde = 16;
                    av_SW = 24;
                    av_dA_Bohrloch = 22;
                    av_Mutterhoehe = 13;
                    av_Mutterdurchmesser = 26.75;
                    av_d0 = 24;
                    av_df_vm = 18;
                    av_Tinst = 50;
                    break;
                case 12:
                    av_MGewinde = 20;
                    av_SW = 30;
                    av_dA_Bohrloch = 24;
                    av_Mutterhoehe = 16;
                    av_Mutterdurchmesser = 32.95;
                    av_d0 = 26;
                    av_df_vm = 22;
                    av_Tinst = 80;
                    break;
                default:
                    break;
            }

            // Both copies must follow the geometry switch because they read its results. For
            // example, id 5 gives av_df = 12 and av_dA_Anbauteil = 10.
            av_df = av_df_vm;
            av_dA_Anbauteil = av_MGewinde;

            // The key passed to getUScheibe depends only on the GapFilled selection. It is decided
            // after av_df and av_dA_Anbauteil are already set for this dimension.
            if (MainWindow.mainViewModel.InputViewModel.GapFilled)
            {
                getUScheibe("VS");
            }
            else
            {
                getUScheibe("DIN_125");

            }

            // For every id this av_Lig value equals the av_df_vm set above for the same id, for
            // example 12 for ids 5 and 6 and 22 for id 12.
            switch (ankerDimensionId)
            {
                case 1:
                    av_Lig = 7;
                    break;
                case 2:
                    av_Lig = 7;
                    break;
                case 3:
                    av_Lig = 9;
                    break;
                case 4:
                    av_Lig = 9;
                    break;
                case 5:
                    av_Lig = 12;
                    break;
                case 6:
                    av_Lig = 12;
                    break;
                case 7:
                    av_Lig = 14;
                    break;
                case 8:
                    av_Lig = 14;
                    break;
                case 9:
                    av_Lig = 14;
                    break;
                case 10:
                    av_Lig = 18;
                    break;
                case 11:
                    av_Lig = 18;
                    break;
                case 12:
                    av_Lig = 22;
                    break;
                default:
                    break;
            }

            // In every case av_hef < av_hnom ≤ av_h0; for example, id 2 gives 50, 52 and 55, and
            // ids 10 and 11 have av_hnom equal to av_h0. This switch must run before the splitting
            // block, whose distances are multiples of av_hef.
            switch (ankerDimensionId)
            {
                case 1:
                    av_hef = 40;
                    av_h0 = 42;
                    av_hnom = 41;
                    break;
                case 2:
                    av_hef = 50;
                    av_h0 = 55;
                    av_hnom = 52;
                    break;
                case 3:
                    av_hef = 60;
                    av_h0 = 65;
                    av_hnom = 63;
                    break;
                case 4:
                    av_hef = 75;
                    av_h0 = 80;
                    av_hnom = 78;
                    break;
                case 5:
                    av_hef = 70;
                    av_h0 = 80;
                    av_hnom = 74;
                    break;
                case 6:
                    av_hef = 80;
                    av_h0 = 85;
                    av_hnom = 84;
                    break;
                case 7:
                    av_hef = 90;
                    av_h0 = 98;
                    av_hnom = 94;
                    break;
                case 8:
                    av_hef = 105;
                    av_h0 = 113;
                    av_hnom = 109;
                    break;
                case 9:
                    av_hef = 125;
                    av_h0 = 133;
                    av_hnom = 130;
                    break;
                case 10:
                    av_hef = 115;
                    av_h0 = 120;
                    av_hnom = 120;
                    break;
                case 11:
                    av_hef = 170;
                    av_h0 = 180;
                    av_hnom = 180;
                    break;
                case 12:
                    av_hef = 170;
                    av_h0 = 185;
                    av_hnom = 182;
                    break;
                default:
                    break;
            }


            // Platten Dicke und Randabstand
            if (MainWindow.mainViewModel.InputViewModel.SelectedBetonZustand.Id == 0) // Gerissen
            {
                // For cracked concrete, av_smin and av_cmin are equal for every id except id 6,
                // which gets 40 and 50. Ids 1 to 4 all get 40 here, while the other branch gives
                // ids 3 and 4 a value of 50.
                switch (ankerDimensionId)
                {
                    case 1:
                    case 2:
                        av_smin = 40;
                        av_cmin = 40;
                        break;
                    case 3:
                    case 4:
                        av_smin = 40;
                        av_cmin = 40;
                        break;
                    case 5:
                        av_smin = 55;
                        av_cmin = 55;
                        break;
                    case 6:
                        av_smin = 40;
                        av_cmin = 50;
                        break;
                    case 7:
                        av_smin = 50;
                        av_cmin = 50;
                        break;
                    case 8:
                        av_smin = 50;
                        av_cmin = 50;
                        break;
                    case 9:
                        av_smin = 60;
                        av_cmin = 60;
                        break;
                    case 10:
                    case 11:
                    case 12:
                        av_smin = 80;
                        av_cmin = 80;
                        break;
                    default:
                        break;
                }
            }
            else
            {
                // Applies to every concrete state id other than 0. Here av_smin equals av_cmin for
                // every id.
                switch (ankerDimensionId)
                {
                    case 1:
                    case 2:
                        av_smin = 40;
                        av_cmin = 40;
                        break;
                    case 3:
                    case 4:
                        av_smin = 50;
                        av_cmin = 50;
                        break;
                    case 5:
                        av_smin = 55;
                        av_cmin = 55;
                        break;
                    case 6:
                        av_smin = 55;
                        av_cmin = 55;
                        break;
                    case 7:
                        av_smin = 50;
                        av_cmin = 50;
                        break;
                    case 8:
                        av_smin = 60;
                        av_cmin = 60;
                        break;
                    case 9:
                        av_smin = 60;
                        av_cmin = 60;
                        break;
                    // The empty case 10 label shares the body of cases 11 and 12, so ids 10 to 12
                    // all get 80 in this branch, just as in the cracked branch.
                    case 10:

                    case 11:
                    case 12:
                        av_smin = 80;
                        av_cmin = 80;
                        break;
                    default:
                        break;
                }

            }


            // Only ids 9, 11 and 12 assign av_hminR; all other ids keep its prior value. After
            // this switch, av_hmin is chosen from the entered thickness DickehText. For example,
            // id 4 with thickness 130 (below 150) takes av_hmin_red = 110, and with thickness 150
            // takes 150.
            switch (ankerDimensionId)
            {
                case 1:
                case 2:
                    av_hmin_std = 100;
                    av_hmin_red = 80;
                    break;
                case 3:
                    av_hmin_std = 120;
                    av_hmin_red = 100;
                    break;
                case 4:
                    av_hmin_std = 150;
                    av_hmin_red = 110;
                    break;
                case 5:
                    av_hmin_std = 140;
                    av_hmin_red = 110;
                    break;
                case 6:
                    av_hmin_std = 160;
                    av_hmin_red = 110;
                    break;
                case 7:
                    av_hmin_std = 180;
                    av_hmin_red = 130;
                    break;
                case 8:
                    av_hmin_std = 200;
                    av_hmin_red = 150;
                    break;
                case 9:
                    av_hmin_std = 250;
                    av_hmin_red = 160;
                    av_hminR = 170;
                    break;
                case 10:
                    av_hmin_std = 230;
                    av_hmin_red = 160;
                    break;
                case 11:
                case 12:
                    av_hmin_std = 340;
                    av_hmin_red = 220;
                    av_hminR = 230;
                    break;
                default:
                    break;
            }


            // Verwende Standard-Mindestbauteildicke
            if (MainWindow.mainViewModel.InputViewModel.DickehText < av_hmin_std)
            {
                // red
                av_hmin = av_hmin_red;
            }
            else
            {
                // std
                av_hmin = av_hmin_std;
            }


            // av_gammaMsN is fixed at 1.5. In the material split that follows, both branches
            // assign 1.25 to av_gammaMsV and av_gammaMsM.
            av_gammaMsN = 1.5;
            // Material ids above 100 are treated as A4, both here and in the steel resistance
            // table below. Ids of 100 and less use the carbon steel rows.
            if (ankerMaterialId > 100) // A4
            {
                av_gammaMsV = 1.25;
                av_gammaMsM = 1.25;

            }
            else
            {
                av_gammaMsV = 1.25;
                av_gammaMsM = 1.25;

            }

            // Material A4
            if (ankerMaterialId > 100) // A4
            {
                // A4 steel values per dimension. In each row, av_V0Rks is roughly half of av_NRks;
                // for example, id 5 gives 33 and 16.
                switch (ankerDimensionId)
                {
                    case 1:
                        av_NRks = 11;
                        av_V0Rks = 5.5;
                        av_M0Rks = 8.5;
                        break;
                    case 2:
                        av_NRks = 11;
                        av_V0Rks = 5.5;
                        av_M0Rks = 8.5;
                        break;
                    case 3:
                        av_NRks = 19;
                        av_V0Rks = 9.5;
                        av_M0Rks = 21.0;
                        break;
                    case 4:
                        av_NRks = 21;
                        av_V0Rks = 10;
                        av_M0Rks = 21.0;
                        break;
                    case 5:
                        av_NRks = 33;
                        av_V0Rks = 16;
                        av_M0Rks = 42;
                        break;
                    case 6:
                        av_NRks = 33;
                        av_V0Rks = 16;
                        av_M0Rks = 42;
                        break;
                    case 7:
                        av_NRks = 47;
                        av_V0Rks = 24;
                        av_M0Rks = 74;
                        break;
                    case 8:
                        av_NRks = 47;
                        av_V0Rks = 24;
                        av_M0Rks = 74;
                        break;
                    case 9:
                        av_NRks = 47;
                        av_V0Rks = 24;
                        av_M0Rks = 74;
                        break;
                    case 10:
                        av_NRks = 65;
                        av_V0Rks = 32;
                        av_M0Rks = 187;
                        break;
                    case 11:
                        av_NRks = 88;
                        av_V0Rks = 44;
                        av_M0Rks = 187;
                        break;
                    case 12:
                        av_NRks = 94;
                        av_V0Rks = 47;
                        av_M0Rks = 365;
                        break;
                    default:
                        break;

                }

            }
            else // Kohlenstoffstahl
            {
                // Carbon steel rows. They differ from A4 for most ids; ids 3 and 9 happen to share
                // some numbers with the A4 table but not all.
                switch (ankerDimensionId)
                {
                    case 1:
                        av_NRks = 15;
                        av_V0Rks = 8;
                        av_M0Rks = 12;
                        break;
                    case 2:
                        av_NRks = 16;
                        av_V0Rks = 8;
                        av_M0Rks = 12;
                        break;
                    case 3:
                        av_NRks = 19;
                        av_V0Rks = 9.5;
                        av_M0Rks = 30;
                        break;
                    case 4:
                        av_NRks = 29;
                        av_V0Rks = 15;
                        av_M0Rks = 30;
                        break;
                    case 5:
                        av_NRks = 35;
                        av_V0Rks = 18;
                        av_M0Rks = 60;
                        break;
                    case 6:
                        av_NRks = 35;
                        av_V0Rks = 18;
                        av_M0Rks = 60;
                        break;
                    case 7:
                        av_NRks = 67;
                        av_V0Rks = 34;
                        av_M0Rks = 105;
                        break;
                    case 8:
                        av_NRks = 67;
                        av_V0Rks = 34;
                        av_M0Rks = 105;
                        break;
                    case 9:
                        av_NRks = 67;
                        av_V0Rks = 34;
                        av_M0Rks = 105;
                        break;
                    case 10:
                        av_NRks = 52;
                        av_V0Rks = 26;
                        av_M0Rks = 212;
                        break;
                    case 11:
                        av_NRks = 125;
                        av_V0Rks = 63;
                        av_M0Rks = 266;
                        break;
                    case 12:
                        av_NRks = 108;
                        av_V0Rks = 54;
                        av_M0Rks = 519;
                        break;
                    default:
                        break;

                }
            }

            // Both temperature lists have two entries, and every av_NRkp_* list set just below
            // also has two entries, so the three lists share one length.
            av_LTemp = new List<double> { 50, 72 };
            av_KTemp = new List<double> { 80, 120 };

            // cracked ucr N0Rkp
            switch (ankerDimensionId)
            {
                // In every case and at both list positions, the cracked value never exceeds the
                // uncracked value. Id 9 shows equality at the second position (50 and 50).
                case 1:
                    av_NRkp_ucr = new List<double> { 9, 6 };
                    av_NRkp_cr = new List<double> { 8.7, 5 };
                    break;
                case 2:
                    av_NRkp_ucr = new List<double> { 17.4, 9 };
                    av_NRkp_cr = new List<double> { 12.2, 7.5 };
                    break;
                case 3:
                    av_NRkp_ucr = new List<double> { 22.9, 16 };
                    av_NRkp_cr = new List<double> { 16, 12 };
                    break;
                case 4:
                    av_NRkp_ucr = new List<double> { 32, 16 };
                    av_NRkp_cr = new List<double> { 22.4, 12 };
                    break;
                case 5:
                    av_NRkp_ucr = new List<double> { 28.8, 16 };
                    av_NRkp_cr = new List<double> { 20.2, 16 };
                    break;
                case 6:
                    av_NRkp_ucr = new List<double> { 35.2, 25 };
                    av_NRkp_cr = new List<double> { 24.6, 20 };
                    break;
                case 7:
                    av_NRkp_ucr = new List<double> { 42, 25 };
                    av_NRkp_cr = new List<double> { 29.4, 20 };
                    break;
                case 8:
                    av_NRkp_ucr = new List<double> { 52.9, 35 };
                    av_NRkp_cr = new List<double> { 37.1, 30 };
                    break;
                case 9:
                    av_NRkp_ucr = new List<double> { 68.8, 50 };
                    av_NRkp_cr = new List<double> { 48.1, 50 };
                    break;
                case 10:
                    av_NRkp_ucr = new List<double> { 60.7, 40 };
                    av_NRkp_cr = new List<double> { 42.5, 30 };
                    break;
                case 11:
                    av_NRkp_ucr = new List<double> { 109, 75 };
                    av_NRkp_cr = new List<double> { 76.3, 60 };
                    break;
                case 12:
                    av_NRkp_ucr = new List<double> { 109, 95 };
                    av_NRkp_cr = new List<double> { 76.3, 75 };
                    break;
                default:
                    // Unlike the other switches, an unmatched id here does not keep old data: both
                    // lists become two zeros, matching the two-entry temperature lists.
                    av_NRkp_cr = new List<double> { 0, 0 };
                    av_NRkp_ucr = new List<double> { 0, 0 };
                    break;

            }

            // Abplatzen // Rissbildung und Spalten
            property_Spalten2 = true;

            // av_ccrSp1_std depends on av_hef from the depth switch above. av_N0RkSp2_std is
            // always 0 in this method.
            av_ccrSp1_std = 1.5 * av_hef;
            av_N0RkSp2_std = 0;

            // The factor applied to av_hef varies per id. For example, id 4 (av_hef 75) gives
            // av_ccrSp1_std = 112.5 and av_ccrSp2_std = 262.5.
            switch (ankerDimensionId)
            {
                case 1:
                    av_N0RkSp1_std = 7.5;
                    av_ccrSp2_std = 3 * av_hef;
                    break;
                case 2:
                    av_N0RkSp1_std = 9;
                    av_ccrSp2_std = 3 * av_hef;
                    break;
                case 3:
                    av_N0RkSp1_std = 16;
                    av_ccrSp2_std = 2.5 * av_hef;
                    break;
                case 4:
                    av_N0RkSp1_std = 20;
                    av_ccrSp2_std = 3.5 * av_hef;
                    break;
                case 5:
                    av_N0RkSp1_std = 20;
                    av_ccrSp2_std = 2.5 * av_hef;
                    break;
                case 6:
                    av_N0RkSp1_std = 35.2;
                    av_ccrSp2_std = 1.5 * av_hef;
                    break;
                case 7:
                    av_N0RkSp1_std = 40;
                    av_ccrSp2_std = 2 * av_hef;
                    break;
                case 8:
                case 9:
                    av_N0RkSp1_std = 50;
                    av_ccrSp2_std = 2 * av_hef;
                    break;
                case 10:
                    av_N0RkSp1_std = 60.7;
                    av_ccrSp2_std = 1.5 * av_hef;
                    break;
                case 11:
                case 12:
                    av_N0RkSp1_std = 109;
                    av_ccrSp2_std = 1.5 * av_hef;
                    break;
                default:
                    break;
            }

            // For cracked concrete, the second splitting check is turned off, the first force
            // becomes 0, and the first distance takes the larger of the two. Id 4 yields
            // max(112.5, 262.5) = 262.5, while id 6 (av_hef 80) yields 120 because both factors
            // are 1.5.
            if (MainWindow.mainViewModel.InputViewModel.SelectedBetonZustand.Id == 0) // Gerissen
            {
                property_Spalten2 = false;
                av_N0RkSp1_std = 0;
                av_ccrSp1_std = Math.Max(av_ccrSp1_std, av_ccrSp2_std);
            }




            // The _min variants follow the same pattern as the _std ones but use their own factors
            // and forces.
            av_ccrSp1_min = 1.5 * av_hef;
            av_N0RkSp2_min = 0;

            switch (ankerDimensionId)
            {
                case 1:
                    av_N0RkSp1_min = 7.5;
                    av_ccrSp2_min = 3 * av_hef;
                    break;
                case 2:
                    // Ids 2 and 10 zero av_N0RkSp1_min and copy av_ccrSp2_min into av_ccrSp1_min
                    // in every concrete state. For id 2 this gives 3.5 × 50 = 175, and for id 10
                    // it gives 2.5 × 115 = 287.5.
                    av_N0RkSp1_min = 0;
                    av_ccrSp2_min = 3.5 * av_hef;
                    av_ccrSp1_min = av_ccrSp2_min;
                    break;
                case 3:
                    av_N0RkSp1_min = 16;
                    av_ccrSp2_min = 3 * av_hef;
                    break;
                case 4:
                    av_N0RkSp1_min = 16;
                    av_ccrSp2_min = 3.5 * av_hef;
                    break;
                case 5:
                    av_N0RkSp1_min = 20;
                    av_ccrSp2_min = 3.5 * av_hef;
                    break;
                case 6:
                    av_N0RkSp1_min = 25;
                    av_ccrSp2_min = 3 * av_hef;
                    break;
                case 7:
                    av_N0RkSp1_min = 35;
                    av_ccrSp2_min = 2.5 * av_hef;
                    break;
                case 8:
                    av_N0RkSp1_min = 50;
                    av_ccrSp2_min = 2.5 * av_hef;
                    break;
                case 9:
                    av_N0RkSp1_min = 40;
                    av_ccrSp2_min = 3 * av_hef;
                    break;
                case 10:
                    av_N0RkSp1_min = 0;
                    av_ccrSp2_min = 2.5 * av_hef;
                    av_ccrSp1_min = av_ccrSp2_min;
                    break;
                case 11:
                    av_N0RkSp1_min = 75;
                    av_ccrSp2_min = 2.6 * av_hef;
                    break;
                case 12:
                    av_N0RkSp1_min = 109;
                    av_ccrSp2_min = 2.6 * av_hef;
                    break;
                default:
                    break;
            }
            // For cracked concrete, av_ccrSp1_min takes av_ccrSp2_min directly rather than the
            // maximum used for the _std values. Id 7 (av_hef 90) gets 225 instead of 135.
            if (MainWindow.mainViewModel.InputViewModel.SelectedBetonZustand.Id == 0) // Gerissen
            {
                av_N0RkSp1_min = 0;
                av_N0RkSp2_min = 0;
                av_ccrSp1_min = av_ccrSp2_min;
            }

            // k8 Bündelung
            av_k8 = 2;

            // rapporteModel
            av_dnom = av_d0;
            // These last assignments run after the tables they read. av_dnom copies av_d0 from the
            // geometry switch, and av_lf is taken from Av_hef.
            av_lf = Av_hef;
        }

        /// <summary>
        /// Handles only dimension ids 9, 14 and 18; most switches here have no default, so any
        /// other id leaves those fields as they were. Besides the static values, this method fills
        /// the _eq1/_eq2 values, the delta and psi values, the deformation lists and the fatigue
        /// lists.
        /// </summary>
        private void setVMZ_Adyn()
        {
            av_Nummer = "ETA-17/0194";
            av_EAD = "EAD 330250-00-0601 (06/2021)";
            av_NummerUriMKTde = "https://approvals.example/docs/zul_eta_vmzdyn_de.pdf";
            av_NummerUriMKTen = "https://approvals.example/docs/zul_eta_vmzdyn_eng.pdf";
            property_crackedConcrete = true;
            property_gapFilling = true;
            property_seismic = true;
            property_fatigue = true;
            property_fatigueBemI = true;

            // When GapRecChecked is set, gapDefault is set and GapFilled and GapLLfilled are
            // forced to true on the input view model. Nothing in this method sets them back to
            // false.
            if (MainWindow.mainViewModel.InputViewModel.GapRecChecked)
            {
                gapDefault = true;
                MainWindow.mainViewModel.InputViewModel.GapFilled = true;
                MainWindow.mainViewModel.InputViewModel.GapLLfilled = true;
            }
            // Among the handled ids, only 18 passes this test; it is also the id that gets
            // av_MGewinde = 20 below.
            if (ankerDimensionId > 17) // M20
            {
                av_ReingungsMethode = 1;
            }


            // Only this method sets av_tvs. The values rise with size: 6, 7 and 8 for ids 9, 14
            // and 18.
            switch (ankerDimensionId)
            {
                case 9:
                    av_MGewinde = 12;
                    av_SW = 19;
                    av_Mutterhoehe = 10;
                    av_Mutterdurchmesser = 21.1;
                    av_d0 = 14;
                    av_Tinst = 30;
                    av_tvs = 6;
                    break;
                case 14:
                    av_MGewinde = 16;
                    av_SW = 24;
                    av_Mutterhoehe = 13;
                    av_Mutterdurchmesser = 26.75;
                    av_d0 = 18;
                    av_Tinst = 50;
                    av_tvs = 7;
                    break;
                case 18:
                    av_MGewinde = 20;
                    av_SW = 30;
                    av_Mutterhoehe = 16;
                    av_Mutterdurchmesser = 32.95;
                    av_d0 = 24;
                    av_Tinst = 80;
                    av_tvs = 8;
                    break;
            }

            // av_df_vm and av_df_dm are equal for each handled id, so the mounting-type choice
            // further down yields the same av_df either way.
            switch (ankerDimensionId)
            {
                case 9:
                    av_df_vm = 15;
                    av_df_dm = 15;
                    break;
                case 14:
                    av_df_vm = 19;
                    av_df_dm = 19;
                    break;
                case 18:
                    av_df_vm = 25;
                    av_df_dm = 25;
                    break;
            }

            // Mounting type id 1 gives washer diameters 35, 40 and 50. Any other mounting type
            // gives 36, 44 and 50, and material ids above 300 (HDG) lower id 9 to 30 and id 14 to
            // 40. For example, mounting type 2, id 14 and material 350 give 40, while id 18 stays
            // at 50.
            switch (MainWindow.mainViewModel.InputViewModel.SelectedMontageart.Id)
            {
                case 1:
                    switch (ankerDimensionId)
                    {
                        case 9:
                            av_DurchmesserUScheibe = 35;
                            break;
                        case 14:
                            av_DurchmesserUScheibe = 40;
                            break;
                        case 18:
                            av_DurchmesserUScheibe = 50;
                            break;
                    }
                    break;
                default:
                    switch (ankerDimensionId)
                    {

                        case 9:
                            av_DurchmesserUScheibe = 36;
                            if (ankerMaterialId > 300) // HDG
                            {
                                av_DurchmesserUScheibe = 30;
                            }
                            break;
                        case 14:
                            av_DurchmesserUScheibe = 44;
                            if (ankerMaterialId > 300) // HDG
                            {
                                av_DurchmesserUScheibe = 40;
                            }
                            break;
                        case 18:
                            av_DurchmesserUScheibe = 50;
                            break;
                    }
                    break;

            }

            // Must run after the av_df_vm/av_df_dm switch. The result is 15, 19 or 25 for ids 9,
            // 14 and 18.
            switch (MainWindow.mainViewModel.InputViewModel.SelectedMontageart.Id)
            {
                case 1:
                    av_df = av_df_vm;
                    break;
                default:
                    av_df = av_df_dm;
                    break;
            }

            // Here both the fixture hole diameter and the drill hole diameter are the thread size
            // itself (12, 16 or 20), not a separate table as in setVMZ_IG.
            av_dA_Anbauteil = av_MGewinde;
            av_dA_Bohrloch = av_MGewinde;

            // av_hef feeds every splitting distance further down, so this switch must stay ahead
            // of that block.
            switch (ankerDimensionId)
            {
                case 9:
                    av_hef = 100;
                    av_h0 = 105;
                    break;
                case 14:
                    av_hef = 125;
                    av_h0 = 130;
                    break;
                case 18:
                    av_hef = 170;
                    av_h0 = 180;
                    break;
                default:
                    break;
            }


            // Platten Dicke und Randabstand
            if (MainWindow.mainViewModel.InputViewModel.SelectedBetonZustand.Id == 0) // Gerissen
            {
                // Only the cracked branch sets av_cmin1. For example, id 9 gives av_smin 50,
                // av_cmin 50 and av_cmin1 70.
                switch (ankerDimensionId)
                {
                    case 9:
                        av_smin = 50;
                        av_cmin = 50;
                        av_cmin1 = 70;
                        break;
                    case 14:
                        av_smin = 60;
                        av_cmin = 60;
                        av_cmin1 = 80;
                        break;
                    case 18:
                        av_smin = 80;
                        av_cmin = 80;
                        av_cmin1 = 110;
                        break;
                    default:
                        break;
                }
            }
            else
            {
                // For other concrete states, id 9 gets av_smin 80 with av_cmin 75, and id 14 gets
                // av_smin 60 with av_cmin 80. This branch has no empty default.
                switch (ankerDimensionId)
                {
                    case 9:
                        av_smin = 80;
                        av_cmin = 75;
                        break;
                    case 14:
                        av_smin = 60;
                        av_cmin = 80;
                        break;
                    case 18:
                        av_smin = 80;
                        av_cmin = 110;
                        break;
                }

            }

            // After this switch the thickness test selects the value. For example, id 18 with
            // DickehText 300 (below 340) uses av_hmin_red = 220, and with 340 or more uses 340.
            switch (ankerDimensionId)
            {
                case 9:
                    av_hmin_std = 200;
                    av_hmin_red = 130;
                    break;
                case 14:
                    av_hmin_std = 250;
                    av_hmin_red = 160;
                    break;
                case 18:
                    av_hmin_std = 340;
                    av_hmin_red = 220;
                    break;
                default:
                    break;
            }


            // Verwende Standard-Mindestbauteildicke
            if (MainWindow.mainViewModel.InputViewModel.DickehText < av_hmin_std)
            {
                // red
                av_hmin = av_hmin_red;
            }
            else
            {
                // std
                av_hmin = av_hmin_std;
            }



            // These partial factors are copied later into av_gammaMsN_eq1/eq2 and
            // av_gammaMsV_eq1/eq2, so they must be set before the earthquake block.
            av_gammaMsN = 1.5;


            // Material feuerverzinkt
            if (ankerMaterialId > 100) // HDG
            {
                av_gammaMsV = 1.25;

            }
            else // Kohlenstoffstahl
            {
                av_gammaMsV = 1.25;

            }
            av_gammaMsM = 1.25;





            // The steel resistances here depend only on the dimension, not on the material.
            // av_NRks is reused later as the earthquake steel value.
            switch (ankerDimensionId)
            {
                case 9:
                    av_NRks = 57;
                    av_V0Rks = 34;
                    av_M0Rks = 105;
                    break;
                case 14:
                    av_NRks = 111;
                    av_V0Rks = 63;
                    av_M0Rks = 266;
                    break;
                case 18:
                    av_NRks = 188;
                    av_V0Rks = 149;
                    av_M0Rks = 519;
                    break;
            }

            // Single-entry temperature lists, matching the single-entry pull-out lists below.
            av_LTemp = new List<double> { 50 };
            av_KTemp = new List<double> { 80 };



            // cracked ucr N0Rkp
            av_NRkp_cr = new List<double> { 0 };
            // Both lists are reset to {0} before the switch, so an unhandled id ends with a zero
            // list rather than stale data. For handled ids, the cracked value is about 0.7 of the
            // uncracked one, for example 34.4 against 49.2.
            av_NRkp_ucr = new List<double> { 0 };
            switch (ankerDimensionId)
            {
                case 9:
                    av_NRkp_ucr = new List<double> { 49.20 };
                    av_NRkp_cr = new List<double> { 34.40 };
                    break;
                case 14:
                    av_NRkp_ucr = new List<double> { 68.80 };
                    av_NRkp_cr = new List<double> { 48.10 };
                    break;
                case 18:
                    av_NRkp_ucr = new List<double> { 109 };
                    av_NRkp_cr = new List<double> { 76.30 };
                    break;
            }

            // Abplatzen // Rissbildung und Spalten
            property_Spalten2 = true;

            // Same scheme as in setVMZ_IG. Id 14 (av_hef 125) gives av_ccrSp1_std 187.5 and
            // av_ccrSp2_std 250, and the cracked case then keeps 250.
            av_ccrSp1_std = 1.5 * av_hef;
            av_N0RkSp2_std = 0;

            switch (ankerDimensionId)
            {
                case 9:
                    av_N0RkSp1_std = 40;
                    av_ccrSp2_std = 2 * av_hef;
                    break;
                case 14:
                    av_N0RkSp1_std = 50;
                    av_ccrSp2_std = 2 * av_hef;
                    break;
                case 18:
                    av_N0RkSp1_std = 109;
                    av_ccrSp2_std = 1.5 * av_hef;
                    break;
                default:
                    break;
            }


            if (MainWindow.mainViewModel.InputViewModel.SelectedBetonZustand.Id == 0) // Gerissen
            {
                property_Spalten2 = false;
                av_N0RkSp1_std = 0;
                av_ccrSp1_std = Math.Max(av_ccrSp1_std, av_ccrSp2_std);
            }




            // Id 18 (av_hef 170) gives av_ccrSp1_min 255 and av_ccrSp2_min 442. In the cracked
            // branch below, av_ccrSp1_min is overwritten with 442.
            av_ccrSp1_min = 1.5 * av_hef;
            av_N0RkSp2_min = 0;

            switch (ankerDimensionId)
            {
                case 9:
                    av_N0RkSp1_min = 30;
                    av_ccrSp2_min = 3 * av_hef;
                    break;
                case 14:
                    av_N0RkSp1_min = 40;
                    av_ccrSp2_min = 3 * av_hef;
                    break;
                case 18:
                    av_N0RkSp1_min = 75;
                    av_ccrSp2_min = 2.6 * av_hef;
                    break;
                default:
                    break;
            }
            if (MainWindow.mainViewModel.InputViewModel.SelectedBetonZustand.Id == 0) // Gerissen
            {
                av_N0RkSp1_min = 0;
                av_N0RkSp2_min = 0;
                av_ccrSp1_min = av_ccrSp2_min;
            }


            // k8 Bündelung
            av_k8 = 2;

            // rapporteModel
            av_dnom = av_d0;
            // Both values are read after the geometry and depth tables that feed them.
            av_lf = Av_hef;


            // seismic
            property_steelC1 = true;
            // All four earthquake flags start as true. The next check then removes only the
            // diameter flags for id 18.
            property_steelC2 = true;
            property_diameterC1 = true;
            property_diameterC2 = true;
            if (ankerDimensionId == 18)
            {
                property_diameterC1 = false;
                property_diameterC2 = false;
            }



            /* ############## C1 Widerstand für Screening von Zugversagensarten bei Erdbebeneinwirkung ############## */
            // Stahlversagen und herausziehen
            av_NRks_eq1 = av_NRks;
            // Both earthquake steel values copy the static av_NRks, so this must follow the steel
            // switch; for example, id 14 gives 111 for both.
            av_NRks_eq2 = av_NRks;

            av_gammaMsN_eq1 = av_gammaMsN;
            av_gammaMsN_eq2 = av_gammaMsN;

            // The second earthquake pull-out value is lower than the first for each handled id,
            // for example 17.6 against 36 for id 9. There is no default, so other ids keep their
            // earlier lists.
            switch (ankerDimensionId)
            {
                case 9:
                    av_NRkp_eq1 = new List<double> { 36 };
                    av_NRkp_eq2 = new List<double> { 17.60 };
                    break;
                case 14:
                    av_NRkp_eq1 = new List<double> { 43.70 };
                    av_NRkp_eq2 = new List<double> { 26.10 };
                    break;
                case 18:
                    av_NRkp_eq1 = new List<double> { 88.20 };
                    av_NRkp_eq2 = new List<double> { 59.70 };
                    break;
            }
            // Stahlversagen
            av_gammaMsV_eq1 = av_gammaMsV;
            // Copies the shear partial factor of 1.25 set above.
            av_gammaMsV_eq2 = av_gammaMsV;
            // Durchstanzen und betonausbruch

            switch (ankerDimensionId)
            {
                // For id 9 both earthquake shear values are 27.2. For ids 14 and 18 the second
                // value is the larger one.
                case 9:
                    av_VRks_eq1 = 27.20;
                    av_VRks_eq2 = 27.20;
                    break;
                case 14:
                    av_VRks_eq1 = 39.10;
                    av_VRks_eq2 = 50.40;
                    break;
                case 18:
                    av_VRks_eq1 = 82.30;
                    av_VRks_eq2 = 108.80;
                    break;
            }

            switch (ankerDimensionId)
            {
                // alpha_gap kalkuliert
                case 9:
                    // Grows with size: 1.1, 1.5 and 1.9.
                    av_deltaNeq = 1.1;
                    break;
                case 14:
                    av_deltaNeq = 1.5;
                    break;
                case 18:
                    av_deltaNeq = 1.9;
                    break;
            }

            switch (ankerDimensionId)
            {
                // alpha_gap kalkuliert + kV_cr_N kalkuliert
                case 9:
                    // Also grows with size, and is larger than av_deltaNeq for the same id: 2.5,
                    // 2.9 and 3.5.
                    av_deltaVeq = 2.5;
                    break;
                case 14:
                    av_deltaVeq = 2.9;
                    break;
                case 18:
                    av_deltaVeq = 3.5;
                    break;
            }
            // Fixed for every id and material, unlike the per-id tables around it.
            av_psiFN = 0.79; // alpha_F (N)
            av_psiFV = 0.81; // alpha_F (V)



            /* ############## C2 Parameter für Verschiebung in Zug bei Erdbeben ############## */
            // Aufweitung bei Verschiebung N
            av_alpha_sn = 1.5;

            // Only material ids above 300 take this branch. In it, only ids 9 and 14 have rows,
            // and only id 9 lowers av_alpha_sn from its preset 1.5 to 1.2.
            if (ankerMaterialId > 300) // feuerverzinkt
            {
                switch (ankerDimensionId)
                {
                    case 9:
                        // Each deformation list has nine entries, and the values never increase
                        // along the list. In every row, the first shear entry equals the static
                        // av_V0Rks for that id (34, 63 or 149).
                        av_dNRks0n = new List<double> { 53.9, 52.6, 50.9, 47.6, 42.8, 36.3, 30.1, 24.9, 21.2 };
                        av_dVRks0n = new List<double> { 34, 31.3, 28.3, 23.5, 18.1, 12.8, 9.8, 8.5, 8.2 };
                        av_alpha_sn = 1.2;
                        break;
                    case 14:
                        av_dNRks0n = new List<double> { 83.4, 72.5, 68.2, 62.4, 56.7, 50.5, 45.7, 41.8, 37.3 };
                        av_dVRks0n = new List<double> { 63, 54, 47.2, 36.5, 26.2, 18.4, 15.6, 15, 15 };
                        break;
                    default:
                        break;
                }
            }
            else
            {
                switch (ankerDimensionId)
                {
                    case 9:
                        // Material ids up to 300 have rows for ids 9, 14 and 18. For id 14, the
                        // shear list is the same as in the HDG branch, while the tension list
                        // differs.
                        av_dNRks0n = new List<double> { 53.9, 48.3, 45.9, 41.4, 35.9, 29.1, 24.2, 21.1, 20.1 };
                        av_dVRks0n = new List<double> { 34, 27.6, 23.8, 18.6, 14.1, 10.5, 8.9, 8.2, 8.2 };
                        break;
                    case 14:
                        av_dNRks0n = new List<double> { 83.4, 78.8, 77.1, 73.1, 66.3, 55.8, 45.5, 37.4, 34 };
                        av_dVRks0n = new List<double> { 63, 54, 47.2, 36.5, 26.2, 18.4, 15.6, 15, 15 };
                        break;
                    case 18:
                        av_dNRks0n = new List<double> { 112.1, 92.7, 89.9, 83.4, 73.8, 60.9, 50.7, 44.9, 43.5 };
                        av_dVRks0n = new List<double> { 149, 113.5, 91.6, 65, 43.9, 29, 23.2, 21.3, 21.1 };
                        break;
                    default:
                        break;
                }
            }

            // Both fatigue lists are set for every id and material. They have nine entries, the
            // same length as the deformation lists, and fall steadily from 1.0, for example down
            // to 0.693 and 0.652 at the last entry.
            av_nfatN = new List<double> { 1.0, 0.932, 0.893, 0.841, 0.794, 0.750, 0.722, 0.704, 0.693 };
            av_nfatV = new List<double> { 1.0, 0.799, 0.760, 0.725, 0.700, 0.680, 0.668, 0.66, 0.652 };
        }

        #endregion
    }
}
