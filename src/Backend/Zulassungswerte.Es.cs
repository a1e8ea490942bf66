/*
 * Fills the approval parameters of one anchor family on the shared Zulassungswerte instance. setES
 * reads the selected design-method id, AppStatics.firma, the anchor dimension, material and
 * strength ids, and the entered member thickness and Fck, then writes many av_ and property_
 * fields that the rest of the partial class reads. The work is a chain of switch tables keyed
 * mostly on ankerDimensionId, where ids 1 to 9 and ids 10 to 13 follow different rules. Several
 * later steps copy values set by earlier ones (av_df, av_h0, av_hefMin, av_dnom, the av_hmin
 * choice), so the order of the blocks matters. An id with no matching case leaves its fields at
 * whatever value they held before the call.
 */
using AnchorDesign.Statics;
using System.Collections.Generic;
using static System.Windows.Forms.VisualStyles.VisualStyleElement;

namespace AnchorDesign.Backend
{
    public partial class Zulassungswerte
    {
        /// <summary>
        /// Call only after ankerDimensionId, ankerMaterialId and ankerFestigkeitId are set and the
        /// input view model is filled, because every table reads them. The method returns nothing
        /// and only assigns fields. Many fields are assigned in some branches only, so values from
        /// a previous call survive wherever the current ids match no case.
        /// </summary>
        private void setES()
        {
            // Ids below 2 take the first pair of approval strings. Every other id takes the second
            // pair and also sets property_Bemessungsverfahren and property_fire. That includes 2,
            // which the resistance and fire block at the end tests for exactly.
            if (MainWindow.mainViewModel.InputViewModel.SelectedBemessungsverfahren.Id < 2)
            {
                // Only firma equal to 1 is singled out, and it gets empty strings for both
                // language URIs. Any other value falls to default, the only branch that supplies
                // download links.
                switch (AppStatics.firma)
                {
                    case 1:
                        av_Nummer = "ETA-10/0257";
                        av_EAD = "EAD 330232-01-0601 (05/2021)";
                        av_NummerUriMKTde = "";
                        av_NummerUriMKTen = "";
                        break;
                    default:
                        av_Nummer = "ETA-02/0020";
                        av_EAD = "EAD 330232-01-0601 (05/2021)";
                        av_NummerUriMKTde = "https://anchors.example/wp-content/uploads/2024/01/zul_eta_e_deu.pdf";
                        av_NummerUriMKTen = "https://anchors.example/wp-content/uploads/2024/01/zul_eta_e_eng.pdf";
                        break;
                }
            }
            else
            {
                switch (AppStatics.firma)
                {
                    case 1:
                        av_Nummer = "ETA-10/0258";
                        av_EAD = "EAD 330747-00-0601 (06/2018)";
                        av_NummerUriMKTde = "";
                        av_NummerUriMKTen = "";
                        break;
                    default:
                        av_Nummer = "ETA-05/0116";
                        av_EAD = "EAD 330747-00-0601 (06/2018)";
                        av_NummerUriMKTde = "https://anchors.example/wp-content/uploads/2024/01/zul_eta_e_red_deu.pdf";
                        av_NummerUriMKTen = "https://anchors.example/wp-content/uploads/2024/01/zul_eta_e_red_eng.pdf";
                        break;
                }
                // These two flags are assigned only on this branch. When the method id is below 2
                // they are not touched here and keep their earlier values.
                property_Bemessungsverfahren = 1;
                property_fire = true;
                // On this branch ids 10 to 13 also get Property_C1215 and a minimum Fck of 12. Ids
                // 1 to 9 leave both unchanged.
                if (ankerDimensionId > 9)
                {
                    Property_C1215 = true;
                    av_fckMin = 12;
                }
            }
            // These product flags and the mounting code are the same for every dimension and
            // method, so they are assigned without any condition after the approval strings.
            type_DropInAnchor = true;
            property_tieferSetzen = false;
            property_Innengewinde = true;
            av_Montage = 1;
            // property_steelMehrfach starts true here and may be cleared just below. This
            // assignment must come before that check, or the cleared value would be overwritten.
            property_mehrfach = true;
            property_steelMehrfach = true;
            // This only ever sets property_sizeMehrfach to true. For ids 7 and 9 it keeps whatever
            // value it had before this call.
            if (ankerDimensionId != 7 && ankerDimensionId != 9)
            {
                property_sizeMehrfach = true;
            }
            // Example: id 4 with material 450 clears property_steelMehrfach. Id 5 with the same
            // material keeps it true. Id 12 with material 400 also keeps it true, because the test
            // is strictly greater than 400.
            if (ankerDimensionId == 4 || ankerDimensionId > 9)
            {
                if (ankerMaterialId > 400)
                {
                    property_steelMehrfach = false;
                }
            }
            // Geometry table. The ids in each pair 2/3, 4/5, 6/7 and 8/9 share one thread size,
            // and ids 10 to 13 repeat the M6 to M12 figures. A change to one size must therefore
            // be copied to every id that shares it. An id outside 1 to 13 sets none of these
            // fields.
            switch (ankerDimensionId)
            {
                // M6
                case 1:
                    // Each case sets the same seven fields. av_Tinst rises steeply with size, from
                    // 4 for M6 to 60 for M16. av_d0 is 2 above the thread size up to M10, 3 above
                    // for M12 and 4 above for M16.
                    av_MGewinde = 6;
                    av_SW = 10;
                    av_Mutterhoehe = 5.0;
                    av_Mutterdurchmesser = 11.05;
                    av_df_vm = 7;
                    av_d0 = 8;
                    av_Tinst = 4;
                    break;
                // M8
                case 2:
                case 3:
                    av_MGewinde = 8;
                    av_SW = 13;
                    av_Mutterhoehe = 6.5;
                    av_Mutterdurchmesser = 14.38;
                    av_df_vm = 9;
                    av_d0 = 10;
                    av_Tinst = 8;
                    break;
                // M10
                case 4:
                case 5:
                    av_MGewinde = 10;
                    av_SW = 17;
                    av_Mutterhoehe = 8.0;
                    av_Mutterdurchmesser = 18.9;
                    av_df_vm = 12;
                    av_d0 = 12;
                    av_Tinst = 15;
                    break;
                // M12
                case 6:
                case 7:
                    av_MGewinde = 12;
                    av_SW = 19;
                    av_Mutterhoehe = 10.0;
                    av_Mutterdurchmesser = 21.1;
                    av_df_vm = 14;
                    av_d0 = 15;
                    av_Tinst = 35;
                    break;
                // M16
                case 8:
                case 9:
                    av_MGewinde = 16;
                    av_SW = 24;
                    av_Mutterhoehe = 13.0;
                    av_Mutterdurchmesser = 26.75;
                    av_df_vm = 18;
                    av_d0 = 20;
                    av_Tinst = 60;
                    break;
                // M6
                case 10:
                    av_MGewinde = 6;
                    av_SW = 10;
                    av_Mutterhoehe = 5.00;
                    av_Mutterdurchmesser = 11.05;
                    av_df_vm = 7;
                    av_d0 = 8;
                    av_Tinst = 4;
                    break;
                // M8
                case 11:
                    av_MGewinde = 8;
                    av_SW = 13;
                    av_Mutterhoehe = 6.5;
                    av_Mutterdurchmesser = 14.38;
                    av_df_vm = 9;
                    av_d0 = 10;
                    av_Tinst = 8;
                    break;
                // M10
                case 12:
                    av_MGewinde = 10;
                    av_SW = 17;
                    av_Mutterhoehe = 8.0;
                    av_Mutterdurchmesser = 18.9;
                    av_df_vm = 12;
                    av_d0 = 12;
                    av_Tinst = 15;
                    break;
                // M12
                case 13:
                    av_MGewinde = 12;
                    av_SW = 19;
                    av_Mutterhoehe = 10.0;
                    av_Mutterdurchmesser = 21.1;
                    av_df_vm = 14;
                    av_d0 = 15;
                    av_Tinst = 35;
                    break;
            }
            // These copies read the geometry just assigned, so they must stay after the switch.
            // av_df takes av_df_vm, and the attachment and bore diameters follow the thread and
            // drill values.
            av_df = av_df_vm;
            av_dA_Anbauteil = av_MGewinde;
            av_dA_Bohrloch = av_d0;
            // Called only once the thread and hole diameters above are in place, with a fixed
            // washer standard key.
            getUScheibe("DIN_125");

            // av_Lig per id. Unlike the geometry, ids 10 to 13 have their own smaller values
            // instead of copying the matching thread size: id 10 gets 6 where id 1 gets 7, and id
            // 13 gets 12 where ids 6 and 7 get 13.
            switch (ankerDimensionId)
            {
                case 1: av_Lig = 7; break;
                case 2: av_Lig = 9; break;
                case 3: av_Lig = 9; break;
                case 4: av_Lig = 10; break;
                case 5: av_Lig = 11; break;
                case 6: av_Lig = 13; break;
                case 7: av_Lig = 13; break;
                case 8: av_Lig = 18; break;
                case 9: av_Lig = 18; break;
                case 10: av_Lig = 6; break;
                case 11: av_Lig = 8; break;
                case 12: av_Lig = 10; break;
                case 13: av_Lig = 12; break;
            }

            // Embedment depth, minimum thickness, spacing and edge distance per id. Ids 1 to 9 set
            // only av_hmin_std here and get av_hmin after this switch. Ids 10 to 13 choose av_hmin
            // themselves from the entered thickness.
            switch (ankerDimensionId)
            {
                // M6
                case 1:
                    av_hef = 30;
                    av_hmin_std = 100;
                    av_smin = 55;
                    av_cmin = 95;
                    // Materials at or above 500 lower smin and cmin for this id only. Example:
                    // material 550 gives smin 50 and cmin 80 instead of 55 and 95.
                    if (ankerMaterialId >= 500)
                    {
                        av_smin = 50;
                        av_cmin = 80;
                    }
                    break;
                // M8
                case 2:
                    av_hef = 30;
                    av_hmin_std = 100;
                    av_smin = 60;
                    av_cmin = 95;
                    break;
                // M8
                case 3:
                    // Ids 2 and 3 share the M8 thread but differ in embedment, 30 against 40. The
                    // deeper one also raises smin from 60 to 80, while the minimum thickness and
                    // cmin stay the same.
                    av_hef = 40;
                    av_hmin_std = 100;
                    av_smin = 80;
                    av_cmin = 95;
                    break;
                // M10
                case 4:
                    av_hef = 30;
                    av_hmin_std = 120;
                    av_smin = 100;
                    av_cmin = 115;
                    break;
                // M10
                case 5:
                    av_hef = 40;
                    av_hmin_std = 120;
                    // The material threshold raises the standard minimum thickness here: material
                    // 500 gives 130 instead of 120. Spacing and edge distance are unchanged.
                    if (ankerMaterialId >= 500)
                    {
                        av_hmin_std = 130;
                    }
                    av_smin = 100;
                    av_cmin = 135;
                    break;
                // M12
                case 6:
                    av_hef = 50;
                    av_hmin_std = 130;
                    if (ankerMaterialId >= 500)
                    {
                        av_hmin_std = 140;
                    }
                    av_smin = 120;
                    av_cmin = 165;
                    break;
                // M12
                case 7:
                    av_hef = 80;
                    av_hmin_std = 130;
                    if (ankerMaterialId >= 500)
                    {
                        av_hmin_std = 140;
                    }
                    av_smin = 120;
                    av_cmin = 165;
                    break;
                // M16
                case 8:
                    av_hef = 65;
                    av_hmin_std = 160;
                    if(ankerMaterialId >= 500)
                    {
                        av_hmin_std = 160;
                    }
                    av_smin = 150;
                    av_cmin = 200;
                    break;
                // M16
                case 9:
                    av_hef = 80;
                    av_hmin_std = 160;
                    if (ankerMaterialId >= 500)
                    {
                        av_hmin_std = 160;
                    }
                    av_smin = 150;
                    av_cmin = 200;
                    break;
                // M6
                case 10:
                    av_hef = 25;
                    // Ids 10 to 13 clear property_diameterEinzel. Ids 1 to 9 never touch it in
                    // this method, so for them it keeps its earlier value.
                    property_diameterEinzel = false;
                    av_hmin_std = 100;
                    av_hmin_red = 80;
                    // A thickness below the standard 100 switches to the reduced minimum of 80.
                    // The comparison is strictly less, so exactly 100 takes the standard branch.
                    // For this id smin and cmin are equal on both sides, so only av_hmin changes.
                    if(MainWindow.mainViewModel.InputViewModel.DickehText < av_hmin_std)
                    {
                        av_hmin = av_hmin_red;
                        av_smin = 30;
                        av_cmin = 60;
                    }
                    else
                    {
                        av_hmin = av_hmin_std;
                        av_smin = 30;
                        av_cmin = 60;
                    }
                    break;
                // M8
                case 11:
                    av_hef = 25;
                    property_diameterEinzel = false;
                    av_hmin_std = 100;
                    av_hmin_red = 80;
                    // Here the thin case also widens the spacing. Thickness 90 gives hmin 80, smin
                    // 70 and cmin 100. Thickness 120 gives hmin 100, smin 50 and cmin 100.
                    if (MainWindow.mainViewModel.InputViewModel.DickehText < av_hmin_std)
                    {
                        av_hmin = av_hmin_red;
                        av_smin = 70;
                        av_cmin = 100;
                    }
                    else
                    {
                        av_hmin = av_hmin_std;
                        av_smin = 50;
                        av_cmin = 100;
                    }
                    break;
                // M10
                case 12:
                    av_hef = 25;
                    property_diameterEinzel = false;
                    av_hmin_std = 100;
                    av_hmin_red = 80;
                    if (MainWindow.mainViewModel.InputViewModel.DickehText < av_hmin_std)
                    {
                        av_hmin = av_hmin_red;
                        av_smin = 70;
                        av_cmin = 100;
                    }
                    else
                    {
                        av_hmin = av_hmin_std;
                        av_smin = 60;
                        av_cmin = 100;
                    }
                    break;
                // M12
                case 13:
                    av_hef = 25;
                    property_diameterEinzel = false;
                    av_hmin_std = 100;
                    av_hmin_red = 80;
                    // For this id both distances depend on the branch. Below 100 the values are
                    // smin 100 and cmin 130; otherwise smin 100 and cmin 110.
                    if (MainWindow.mainViewModel.InputViewModel.DickehText < av_hmin_std)
                    {
                        av_hmin = av_hmin_red;
                        av_smin = 100;
                        av_cmin = 130;
                    }
                    else
                    {
                        av_hmin = av_hmin_std;
                        av_smin = 100;
                        av_cmin = 110;
                    }
                    break;
            }
            // Ids 1 to 9 never assign av_hmin in the switch above, so it is taken from av_hmin_std
            // here. This must follow the switch, because the material checks there may have raised
            // av_hmin_std.
            if(ankerDimensionId < 10)
            {
                av_hmin = av_hmin_std;
            }
            // av_h0 and av_hefMin both copy the embedment just chosen, so after this line all
            // three fields hold the same number.
            av_h0 = av_hef;
            av_hefMin = av_hef;

            // Steel resistances and partial factors, first by strength id and then by dimension.
            // Each strength case sets its three gamma factors first, and some dimension cases
            // overwrite gammaMsN and gammaMsV afterwards. The inner switch must therefore stay
            // after the general factors. A strength id with no case leaves all of these fields
            // unchanged.
            switch (ankerFestigkeitId)
            {
                // V4A
                case 460:
                    av_gammaMsN = 2.0;
                    av_gammaMsV = 1.67;
                    av_gammaMsM = 1.67;
                    switch (ankerDimensionId)
                    {
                        case 1:
                            av_NRks = 8.0;
                            av_V0Rks = 4.0;
                            av_M0Rks = 6.1;
                            break;
                        case 2:
                            av_NRks = 14.6;
                            av_V0Rks = 7.3;
                            av_M0Rks = 15.0;
                            break;
                        case 3:
                            av_NRks = 14.6;
                            av_V0Rks = 7.3;
                            av_M0Rks = 15.0;
                            break;
                        // Under this strength, pairs of ids that share a thread size also share
                        // resistances. The exception is ids 4 and 5, whose shear value differs
                        // (11.6 against 9.6).
                        case 4:
                            av_NRks = 23.2;
                            av_V0Rks = 11.6;
                            av_M0Rks = 30.0;
                            break;
                        case 5:
                            av_NRks = 23.2;
                            av_V0Rks = 9.6;
                            av_M0Rks = 30.0;
                            break;
                        case 6:
                            av_NRks = 33.7;
                            av_V0Rks = 16.8;
                            av_M0Rks = 52.0;
                            break;
                        case 7:
                            av_NRks = 33.7;
                            av_V0Rks = 16.8;
                            av_M0Rks = 52.0;
                            break;
                        case 8:
                            av_NRks = 62.8;
                            av_V0Rks = 31.3;
                            av_M0Rks = 133.0;
                            break;
                        case 9:
                            av_NRks = 62.8;
                            av_V0Rks = 31.3;
                            av_M0Rks = 133.0;
                            break;
                        // Ids 10 to 13 receive only av_M0Rks. No strength case assigns av_NRks or
                        // av_V0Rks for them, so both keep earlier values.
                        case 10:
                            av_M0Rks = 6.1;
                            break;
                        case 11:
                            av_M0Rks = 15.0;
                            break;
                        case 12:
                            av_M0Rks = 30.0;
                            break;
                        case 13:
                            av_M0Rks = 52.0;
                            break;
                    }
                    break;
                // A4
                case 480:
                    av_gammaMsN = 1.5;
                    av_gammaMsV = 1.25;
                    av_gammaMsM = 1.25;
                    switch (ankerDimensionId)
                    {
                        case 1:
                            av_NRks = 8.0;
                            av_V0Rks = 4.0;
                            av_M0Rks = 6.1;
                            break;
                        case 2:
                            av_NRks = 14.6;
                            av_V0Rks = 7.3;
                            av_M0Rks = 15.0;
                            break;
                        case 3:
                            av_NRks = 14.6;
                            av_V0Rks = 7.3;
                            av_M0Rks = 15.0;
                            break;
                        // Under this strength, ids 4 and 5 differ in tension (18.0 against 20.2)
                        // but share the shear value of 10.1.
                        case 4:
                            av_NRks = 18.0;
                            av_V0Rks = 10.1;
                            av_M0Rks = 30.0;
                            break;
                        case 5:
                            av_NRks = 20.2;
                            av_V0Rks = 10.1;
                            av_M0Rks = 30.0;
                            break;
                        case 6:
                            av_NRks = 33.7;
                            av_V0Rks = 16.9;
                            av_M0Rks = 52.0;
                            break;
                        case 7:
                            av_NRks = 33.7;
                            av_V0Rks = 16.9;
                            av_M0Rks = 52.0;
                            break;
                        case 8:
                            av_NRks = 62.8;
                            av_V0Rks = 31.3;
                            av_M0Rks = 133.0;
                            // For ids 8 and 9 the tension and shear factors rise to 1.6 and 1.33,
                            // while gammaMsM stays at the 1.25 set for this strength.
                            av_gammaMsN = 1.6;
                            av_gammaMsV = 1.33;
                            break;
                        case 9:
                            av_NRks = 62.8;
                            av_V0Rks = 31.3;
                            av_M0Rks = 133.0;
                            av_gammaMsN = 1.6;
                            av_gammaMsV = 1.33;
                            break;
                        case 10:
                            av_M0Rks = 6.1;
                            break;
                        case 11:
                            av_M0Rks = 15.0;
                            break;
                        case 12:
                            av_M0Rks = 30.0;
                            break;
                        case 13:
                            av_M0Rks = 52.0;
                            break;
                    }
                    break;
                // HCR
                case 560:
                    av_gammaMsN = 2.0;
                    av_gammaMsV = 1.67;
                    av_gammaMsM = 1.67;
                    switch (ankerDimensionId)
                    {
                        case 1:
                            av_NRks = 10.0;
                            av_V0Rks = 5.0;
                            av_M0Rks = 7.6;
                            break;
                        case 2:
                            av_NRks = 18.3;
                            av_V0Rks = 9.1;
                            av_M0Rks = 19.0;
                            break;
                        case 3:
                            av_NRks = 18.3;
                            av_V0Rks = 9.1;
                            av_M0Rks = 19.0;
                            break;
                        // Under this strength only ids 4 and 5 depart from the 2.0 and 1.67
                        // factors. Id 4 lowers the N and V factors to 1.5 and 1.25. Id 5 lowers
                        // only gammaMsN to 1.5 and keeps gammaMsV at 1.67. gammaMsM stays 1.67 for
                        // both.
                        case 4:
                            av_NRks = 18.0;
                            av_V0Rks = 10.1;
                            av_M0Rks = 37.0;
                            av_gammaMsN = 1.5;
                            av_gammaMsV = 1.25;
                            break;
                        case 5:
                            av_NRks = 20.2;
                            av_V0Rks = 9.6;
                            av_M0Rks = 37.0;
                            av_gammaMsN = 1.5;
                            break;
                        case 6:
                            av_NRks = 42.1;
                            av_V0Rks = 21.1;
                            av_M0Rks = 65.0;
                            break;
                        case 7:
                            av_NRks = 42.1;
                            av_V0Rks = 21.1;
                            av_M0Rks = 65.0;
                            break;
                        case 8:
                            av_NRks = 78.3;
                            av_V0Rks = 39.2;
                            av_M0Rks = 166.0;
                            break;
                        case 9:
                            av_NRks = 78.3;
                            av_V0Rks = 39.2;
                            av_M0Rks = 166.0;
                            break;
                        case 10:
                            av_M0Rks = 7.6;
                            break;
                        case 11:
                            av_M0Rks = 19.0;
                            break;
                        case 12:
                            av_M0Rks = 37.0;
                            break;
                        case 13:
                            av_M0Rks = 65.0;
                            break;
                    }
                    break;
                // HCR
                case 580:
                    av_gammaMsN = 1.5;
                    av_gammaMsV = 1.25;
                    av_gammaMsM = 1.25;
                    switch (ankerDimensionId)
                    {
                        case 1:
                            av_NRks = 10.0;
                            av_V0Rks = 5.0;
                            av_M0Rks = 7.6;
                            break;
                        case 2:
                            av_NRks = 17.6;
                            av_V0Rks = 6.9;
                            av_M0Rks = 19.0;
                            break;
                        case 3:
                            av_NRks = 18.3;
                            av_V0Rks = 6.9;
                            av_M0Rks = 19.0;
                            break;
                        case 4:
                            av_NRks = 18.0;
                            av_V0Rks = 10.1;
                            av_M0Rks = 37.0;
                            break;
                        case 5:
                            av_NRks = 20.2;
                            av_V0Rks = 7.2;
                            av_M0Rks = 37.0;
                            break;
                        case 6:
                            av_NRks = 40.2;
                            av_V0Rks = 19.4;
                            av_M0Rks = 65.0;
                            break;
                        case 7:
                            av_NRks = 42.1;
                            av_V0Rks = 21.1;
                            av_M0Rks = 65.0;
                            break;
                        case 8:
                            av_NRks = 67.1;
                            av_V0Rks = 33.5;
                            av_M0Rks = 166.0;
                            av_gammaMsN = 1.6;
                            av_gammaMsV = 1.33;
                            break;
                        case 9:
                            av_NRks = 67.1;
                            av_V0Rks = 33.5;
                            av_M0Rks = 166.0;
                            av_gammaMsN = 1.6;
                            av_gammaMsV = 1.33;
                            break;
                        case 10:
                            av_M0Rks = 7.6;
                            break;
                        case 11:
                            av_M0Rks = 19.0;
                            break;
                        case 12:
                            av_M0Rks = 37.0;
                            break;
                        case 13:
                            av_M0Rks = 65.0;
                            break;
                    }
                    break;
                // 8.8
                case 880:
                    av_gammaMsN = 1.5;
                    av_gammaMsV = 1.25;
                    av_gammaMsM = 1.25;
                    switch (ankerDimensionId)
                    {
                        // For every listed id, the bending resistances under this strength are
                        // higher than under 460, 480, 560 and 580. Example: 12.0 for id 1 against
                        // 6.1 and 7.6.
                        case 1:
                            av_NRks = 15.0;
                            av_V0Rks = 5.0;
                            av_M0Rks = 12.0;
                            break;
                        case 2:
                            av_NRks = 17.6;
                            av_V0Rks = 6.9;
                            av_M0Rks = 30.0;
                            break;
                        case 3:
                            av_NRks = 19.9;
                            av_V0Rks = 6.9;
                            av_M0Rks = 30.0;
                            break;
                        case 4:
                            av_NRks = 18.0;
                            av_V0Rks = 10.1;
                            av_M0Rks = 59.0;
                            break;
                        case 5:
                            av_NRks = 20.2;
                            av_V0Rks = 7.2;
                            av_M0Rks = 60.0;
                            break;
                        case 6:
                            av_NRks = 40.2;
                            av_V0Rks = 19.4;
                            av_M0Rks = 105.0;
                            break;
                        case 7:
                            av_NRks = 43.0;
                            av_V0Rks = 21.5;
                            av_M0Rks = 105.0;
                            break;
                        case 8:
                            av_NRks = 67.1;
                            av_V0Rks = 33.5;
                            av_M0Rks = 266.0;
                            av_gammaMsN = 1.6;
                            av_gammaMsV = 1.33;
                            break;
                        case 9:
                            av_NRks = 67.1;
                            av_V0Rks = 33.5;
                            av_M0Rks = 266.0;
                            av_gammaMsN = 1.6;
                            av_gammaMsV = 1.33;
                            break;
                        case 10:
                            av_M0Rks = 12.0;
                            break;
                        case 11:
                            av_M0Rks = 30.0;
                            break;
                        case 12:
                            av_M0Rks = 60.0;
                            break;
                        case 13:
                            av_M0Rks = 105.0;
                            break;
                    }
                    break;
                // 700N/mm2
                case 70:
                    av_gammaMsN = 1.87;
                    av_gammaMsV = 1.56;
                    av_gammaMsM = 1.56;
                    // This strength and the next have no entry for id 4 or ids 10 to 13. For those
                    // ids the three factors are still set, but the resistances keep earlier
                    // values.
                    switch (ankerDimensionId)
                    {
                        case 1:
                            av_NRks = 14.1;
                            av_V0Rks = 7.0;
                            av_M0Rks = 11.0;
                            break;
                        case 2:
                        case 3:
                            av_NRks = 23.3;
                            av_V0Rks = 10.6;
                            av_M0Rks = 26.0;
                            break;
                        case 5:
                            av_NRks = 29.4;
                            av_V0Rks = 13.4;
                            av_M0Rks = 52.0;
                            break;
                        case 6:
                        case 7:
                            av_NRks = 50.2;
                            av_V0Rks = 25.1;
                            av_M0Rks = 92.0;
                            break;
                        case 8:
                        case 9:
                            av_NRks = 83.8;
                            av_V0Rks = 41.9;
                            av_M0Rks = 233.0;
                            break;
                    }
                    break;
                // 800 N/mm2
                case 80:
                    av_gammaMsN = 1.87;
                    av_gammaMsV = 1.56;
                    // At the strength level, the bending factor here (1.33) differs from the shear
                    // factor (1.56).
                    av_gammaMsM = 1.33;
                    switch (ankerDimensionId)
                    {
                        case 1:
                            av_NRks = 17.5;
                            av_V0Rks = 8.7;
                            av_M0Rks = 12.0;
                            break;
                        case 2:
                        case 3:
                            av_NRks = 23.3;
                            av_V0Rks = 10.6;
                            av_M0Rks = 30.0;
                            break;
                        case 5:
                            av_NRks = 29.4;
                            av_V0Rks = 13.4;
                            av_M0Rks = 60.0;
                            break;
                        case 6:
                        case 7:
                            av_NRks = 50.2;
                            av_V0Rks = 25.1;
                            av_M0Rks = 105.0;
                            break;
                        case 8:
                        case 9:
                            av_NRks = 83.8;
                            av_V0Rks = 41.9;
                            av_M0Rks = 266.0;
                            break;
                    }
                    break;
            }
            // gammaInstN depends only on the material id, not on the strength id. Below 500 it is
            // 1.2; 500 and above give 1.0.
            if (ankerMaterialId < 500)
            {
                av_gammaInstN = 1.2;
            }
            else
            {
                av_gammaInstN = 1.0;
            }
            // The 0.5 exponent is reset on every call, and only id 3 overrides it below with 0.3.
            av_powPsiC_ucr = 0.5;
            // Each id from 1 to 9 gets a new single-element list. Ids 10 to 13 and unknown ids do
            // not reassign av_NRkp_ucr, so the list from an earlier call stays in place.
            switch (ankerDimensionId)
            {
                case 1:
                    av_NRkp_ucr = new List<double> { 8.1 };
                    break;
                case 2:
                    av_NRkp_ucr = new List<double> { 8.1 };
                    break;
                case 3:
                    // Material below 500 gives 9.0, and 500 or above gives 11.0. No other id in
                    // this table varies by material.
                    if(ankerMaterialId < 500)
                    {
                        av_NRkp_ucr = new List<double> { 9.0 };
                    }
                    else
                    {
                        av_NRkp_ucr = new List<double> { 11.0 };
                    }
                    av_powPsiC_ucr = 0.3;
                    break;
                case 4:
                    av_NRkp_ucr = new List<double> { 8.1 };
                    break;
                case 5:
                    av_NRkp_ucr = new List<double> { 12.4 };
                    break;
                case 6:
                    av_NRkp_ucr = new List<double> { 17.4 };
                    break;
                case 7:
                    av_NRkp_ucr = new List<double> { 17.4 };
                    break;
                case 8:
                    av_NRkp_ucr = new List<double> { 25.8 };
                    break;
                case 9:
                    av_NRkp_ucr = new List<double> { 25.8 };
                    break;
            }
            // av_N0RkSp1_std is reset to zero for every id, while av_ccrSp1_std below is set for
            // ids 1 to 9 only.
            av_N0RkSp1_std = 0;
            // These values equal av_cmin for the same id and material: 95 or 80 for id 1, 115 for
            // id 4, 200 for ids 8 and 9. They are separate literals, though, so a change to one
            // table does not carry over to the other.
            switch (ankerDimensionId)
            {
                case 1:
                    av_ccrSp1_std = 95;
                    if(ankerMaterialId >= 500)
                    {
                        av_ccrSp1_std = 80;
                    }
                    break;
                case 2:
                    av_ccrSp1_std = 95;
                    break;
                case 3:
                    av_ccrSp1_std = 95;
                    break;
                case 4:
                    av_ccrSp1_std = 115;
                    break;
                case 5:
                    av_ccrSp1_std = 135;
                    break;
                case 6:
                    av_ccrSp1_std = 165;
                    break;
                case 7:
                    av_ccrSp1_std = 165;
                    break;
                case 8:
                    av_ccrSp1_std = 200;
                    break;
                case 9:
                    av_ccrSp1_std = 200;
                    break;
            }
            // k8 by material and dimension. Example: id 6 gives 1.5 below material 500 and 1.7 at
            // or above it, while id 7 gives 2.0 either way. Ids 10 to 13 reach the final else on
            // both sides and get 2.0.
            if (ankerMaterialId < 500)
            {
                if (ankerDimensionId < 6)
                {
                    av_k8 = 1.0;
                }
                else if (ankerDimensionId == 6)
                {
                    av_k8 = 1.5;
                }
                else
                {
                    av_k8 = 2.0;
                }
            }
            else
            {
                // For material 500 and above, id 1 gives 1.0. Any other id below 7, including zero
                // or negative ones, gives 1.7.
                if(ankerDimensionId == 1)
                {
                    av_k8 = 1.0;
                }
                else if(ankerDimensionId < 7)
                {
                    av_k8 = 1.7;
                }
                else
                {
                    av_k8 = 2.0;
                }
            }
            // av_lf reads Av_hef rather than the field itself. av_dnom takes the bore diameter
            // av_d0 from the geometry table, so both depend on the earlier switches.
            av_lf = Av_hef;
            av_dnom = av_d0;
            // Runs only for method id exactly 2. For any other id, F0Rk, gammaM, scr, ccr and all
            // fire values keep their earlier contents.
            if (MainWindow.mainViewModel.InputViewModel.SelectedBemessungsverfahren.Id == 2)
            {
                // With Fck below 20 only ids 10 to 13 get a nonzero F0Rk. Every other id, ids 1 to
                // 9 included, falls to default: F0Rk, scr and ccr become zero and gammaM becomes
                // 1.5.
                if (MainWindow.mainViewModel.InputViewModel.Fck < 20)
                {
                    switch (ankerDimensionId)
                    {
                        // Ids 10 and 11 get 2.5 here and ids 12 and 13 get 3.5. The Fck-20 branch
                        // raises these to 3.5, 4.0, 4.5 and 4.5 and keeps the distances 75 and 38.
                        case 10:
                            av_F0Rk = 2.5;
                            av_gammaM = 1.5;
                            av_scr = 75;
                            av_ccr = 38;
                            break;
                        case 11:
                            av_F0Rk = 2.5;
                            av_gammaM = 1.5;
                            av_scr = 75;
                            av_ccr = 38;
                            break;
                        case 12:
                            av_F0Rk = 3.5;
                            av_gammaM = 1.5;
                            av_scr = 75;
                            av_ccr = 38;
                            break;
                        case 13:
                            av_F0Rk = 3.5;
                            av_gammaM = 1.5;
                            av_scr = 75;
                            av_ccr = 38;
                            break;
                        default:
                            av_F0Rk = 0;
                            av_gammaM = 1.5;
                            av_scr = 0;
                            av_ccr = 0;
                            break;
                    }
                  
                }
                else
                {
                    // With Fck 20 or more, ids 7 and 9 have no case and get the zero default. For
                    // the listed ids 1 to 8, scr is twice ccr: id 2, for example, has scr 180 and
                    // ccr 90.
                    switch (ankerDimensionId)
                    {
                        // gammaM varies by id: 1.8 for ids 1, 6 and 8; 2.16 for ids 2, 3 and 5;
                        // 2.1 for id 4; and 1.5 for ids 10 to 13.
                        case 1:
                            av_F0Rk = 3.0;
                            av_gammaM = 1.8;
                            av_scr = 130;
                            av_ccr = 65;
                            break;
                        case 2:
                            av_F0Rk = 5.0;
                            av_gammaM = 2.16;
                            av_scr = 180;
                            av_ccr = 90;
                            break;
                        case 3:
                            av_F0Rk = 6.0;
                            av_gammaM = 2.16;
                            av_scr = 210;
                            av_ccr = 105;
                            break;
                        case 4:
                            av_F0Rk = 6.0;
                            av_gammaM = 2.1;
                            av_scr = 230;
                            av_ccr = 115;
                            break;
                        case 5:
                            av_F0Rk = 6.0;
                            av_gammaM = 2.16;
                            av_scr = 170;
                            av_ccr = 85;
                            break;
                        case 6:
                            av_F0Rk = 6.0;
                            av_gammaM = 1.8;
                            av_scr = 170;
                            av_ccr = 85;
                            break;
                        case 8:
                            av_F0Rk = 16.0;
                            av_gammaM = 1.8;
                            av_scr = 400;
                            av_ccr = 200;
                            break;
                        case 10:
                            av_F0Rk = 3.5;
                            av_gammaM = 1.5;
                            av_scr = 75;
                            av_ccr = 38;
                            break;
                        case 11:
                            av_F0Rk = 4.0;
                            av_gammaM = 1.5;
                            av_scr = 75;
                            av_ccr = 38;
                            break;
                        case 12:
                            av_F0Rk = 4.5;
                            av_gammaM = 1.5;
                            av_scr = 75;
                            av_ccr = 38;
                            break;
                        case 13:
                            av_F0Rk = 4.5;
                            av_gammaM = 1.5;
                            av_scr = 75;
                            av_ccr = 38;
                            break;
                        default:
                            av_F0Rk = 0;
                            av_gammaM = 1.5;
                            av_scr = 0;
                            av_ccr = 0;
                            break;
                    }
                }

                // Both fire lists are reset to four zeros before the switch. av_M0Rksfi is not
                // assigned again in this method, so it stays at four zeros. av_F0Rkfi is replaced
                // by a new four-entry list in every branch below.
                av_F0Rkfi = new List<double> { 0, 0, 0, 0 };
                av_M0Rksfi = new List<double> { 0, 0, 0, 0 };
                switch (ankerFestigkeitId)
                {
                    // V4A
                    case 460:
                        // In every fire branch scrfi is twice ccrfi. Ids 7 and 9 have no case and
                        // get zeros, as unknown ids do.
                        switch (ankerDimensionId)
                        {
                            case 1:
                                av_F0Rkfi = new List<double> { 0.4, 0.35, 0.3, 0.25 };
                                av_scrfi = 130;
                                av_ccrfi = 65;
                                break;
                            case 2:
                                av_F0Rkfi = new List<double> { 0.6, 0.6, 0.6, 0.5 };
                                av_scrfi = 180;
                                av_ccrfi = 90;
                                break;
                            case 3:
                                av_F0Rkfi = new List<double> { 0.6, 0.6, 0.6, 0.5 };
                                av_scrfi = 210;
                                av_ccrfi = 105;
                                break;
                            case 4:
                                av_F0Rkfi = new List<double> { 0.9, 0.8, 0.6, 0.5 };
                                av_scrfi = 170;
                                av_ccrfi = 85;
                                break;
                            case 5:
                                av_F0Rkfi = new List<double> { 0.9, 0.8, 0.6, 0.5 };
                                av_scrfi = 170;
                                av_ccrfi = 85;
                                break;
                            case 6:
                                av_F0Rkfi = new List<double> { 1.5, 1.3, 1.1, 0.8 };
                                av_scrfi = 200;
                                av_ccrfi = 100;
                                break;
                            case 8:
                                av_F0Rkfi = new List<double> { 3.1, 2.4, 2.0, 1.6 };
                                av_scrfi = 400;
                                av_ccrfi = 200;
                                break;
                            // Ids 10 to 13 use scrfi 100 and ccrfi 50, and ids 11 to 13 share one
                            // list. These four cases repeat unchanged under 480 and under the
                            // shared 560/580/880 branch.
                            case 10:
                                av_F0Rkfi = new List<double> { 0.4, 0.35, 0.3, 0.25 };
                                av_scrfi = 100;
                                av_ccrfi = 50;
                                break;
                            case 11:
                                av_F0Rkfi = new List<double> { 0.6, 0.6, 0.6, 0.5 };
                                av_scrfi = 100;
                                av_ccrfi = 50;
                                break;
                            case 12:
                                av_F0Rkfi = new List<double> { 0.6, 0.6, 0.6, 0.5 };
                                av_scrfi = 100;
                                av_ccrfi = 50;
                                break;
                            case 13:
                                av_F0Rkfi = new List<double> { 0.6, 0.6, 0.6, 0.5 };
                                av_scrfi = 100;
                                av_ccrfi = 50;
                                break;
                            default:
                                av_F0Rkfi = new List<double> { 0, 0, 0, 0 };
                                av_scrfi = 0;
                                av_ccrfi = 0;
                                break;
                        }
                        break;
                    // A4
                    case 480:
                        // Under this strength, ids 1 to 8 have their own lists. Id 1 ends in 0.3
                        // where 460 ends in 0.25, and id 8 is 4.0, 4.0, 3.0, 2.4.
                        switch (ankerDimensionId)
                        {
                            case 1:
                                av_F0Rkfi = new List<double> { 0.4, 0.35, 0.3, 0.3 };
                                av_scrfi = 130;
                                av_ccrfi = 65;
                                break;
                            case 2:
                                av_F0Rkfi = new List<double> { 0.9, 0.9, 0.6, 0.5 };
                                av_scrfi = 180;
                                av_ccrfi = 90;
                                break;
                            case 3:
                                av_F0Rkfi = new List<double> { 1.1, 0.9, 0.6, 0.5 };
                                av_scrfi = 210;
                                av_ccrfi = 105;
                                break;
                            case 4:
                                av_F0Rkfi = new List<double> { 0.9, 0.9, 0.9, 0.7 };
                                av_scrfi = 170;
                                av_ccrfi = 85;
                                break;
                            case 5:
                                av_F0Rkfi = new List<double> { 1.5, 1.5, 1.1, 0.9 };
                                av_scrfi = 170;
                                av_ccrfi = 85;
                                break;
                            case 6:
                                av_F0Rkfi = new List<double> { 1.5, 1.5, 1.5, 1.2 };
                                av_scrfi = 200;
                                av_ccrfi = 100;
                                break;
                            case 8:
                                av_F0Rkfi = new List<double> { 4.0, 4.0, 3.0, 2.4 };
                                av_scrfi = 400;
                                av_ccrfi = 200;
                                break;
                            case 10:
                                av_F0Rkfi = new List<double> { 0.4, 0.35, 0.3, 0.25 };
                                av_scrfi = 100;
                                av_ccrfi = 50;
                                break;
                            case 11:
                                av_F0Rkfi = new List<double> { 0.6, 0.6, 0.6, 0.5 };
                                av_scrfi = 100;
                                av_ccrfi = 50;
                                break;
                            case 12:
                                av_F0Rkfi = new List<double> { 0.6, 0.6, 0.6, 0.5 };
                                av_scrfi = 100;
                                av_ccrfi = 50;
                                break;
                            case 13:
                                av_F0Rkfi = new List<double> { 0.6, 0.6, 0.6, 0.5 };
                                av_scrfi = 100;
                                av_ccrfi = 50;
                                break;
                            default:
                                av_F0Rkfi = new List<double> { 0, 0, 0, 0 };
                                av_scrfi = 0;
                                av_ccrfi = 0;
                                break;
                        }
                        break;
                    // HCR
                    case 560:
                    // HCR
                    case 580:
                        // 8.8
                    case 880:
                        // Three strength ids share one fire table through case fall-through, so an
                        // edit here applies to all three.
                        switch (ankerDimensionId)
                        {
                            case 1:
                                av_F0Rkfi = new List<double> { 0.8, 0.8, 0.4, 0.3 };
                                av_scrfi = 130;
                                av_ccrfi = 65;
                                break;
                            case 2:
                                av_F0Rkfi = new List<double> { 0.9, 0.9, 0.9, 0.5 };
                                av_scrfi = 180;
                                av_ccrfi = 90;
                                break;
                            case 3:
                                av_F0Rkfi = new List<double> { 1.5, 1.5, 0.9, 0.5 };
                                av_scrfi = 210;
                                av_ccrfi = 105;
                                break;
                            case 4:
                                av_F0Rkfi = new List<double> { 0.9, 0.9, 0.9, 0.7 };
                                av_scrfi = 170;
                                av_ccrfi = 85;
                                break;
                            case 5:
                                av_F0Rkfi = new List<double> { 1.5, 1.5, 1.5, 1.0 };
                                av_scrfi = 170;
                                av_ccrfi = 85;
                                break;
                            case 6:
                                av_F0Rkfi = new List<double> { 1.5, 1.5, 1.5, 1.2 };
                                av_scrfi = 200;
                                av_ccrfi = 100;
                                break;
                            case 8:
                                av_F0Rkfi = new List<double> { 4.0, 4.0, 3.7, 2.4 };
                                av_scrfi = 400;
                                av_ccrfi = 200;
                                break;
                            case 10:
                                av_F0Rkfi = new List<double> { 0.4, 0.35, 0.3, 0.25 };
                                av_scrfi = 100;
                                av_ccrfi = 50;
                                break;
                            case 11:
                                av_F0Rkfi = new List<double> { 0.6, 0.6, 0.6, 0.5 };
                                av_scrfi = 100;
                                av_ccrfi = 50;
                                break;
                            case 12:
                                av_F0Rkfi = new List<double> { 0.6, 0.6, 0.6, 0.5 };
                                av_scrfi = 100;
                                av_ccrfi = 50;
                                break;
                            case 13:
                                av_F0Rkfi = new List<double> { 0.6, 0.6, 0.6, 0.5 };
                                av_scrfi = 100;
                                av_ccrfi = 50;
                                break;
                            default:
                                av_F0Rkfi = new List<double> { 0, 0, 0, 0 };
                                av_scrfi = 0;
                                av_ccrfi = 0;
                                break;
                        }
                        break;
                    // Any other strength id, such as 70 or 80, repeats the shared branch's lists
                    // for ids 1, 2, 3, 5, 6 and 8. It has no case for id 4 or ids 10 to 13, which
                    // therefore get four zeros and zero distances.
                    default:
                        switch (ankerDimensionId)
                        {
                            case 1:
                                av_F0Rkfi = new List<double> { 0.8, 0.8, 0.4, 0.3 };
                                av_scrfi = 130;
                                av_ccrfi = 65;
                                break;
                            case 2:
                                av_F0Rkfi = new List<double> { 0.9, 0.9, 0.9, 0.5 };
                                av_scrfi = 180;
                                av_ccrfi = 90;
                                break;
                            case 3:
                                av_F0Rkfi = new List<double> { 1.5, 1.5, 0.9, 0.5 };
                                av_scrfi = 210;
                                av_ccrfi = 105;
                                break;
                            case 5:
                                av_F0Rkfi = new List<double> { 1.5, 1.5, 1.5, 1.0 };
                                av_scrfi = 170;
                                av_ccrfi = 85;
                                break;
                            case 6:
                                av_F0Rkfi = new List<double> { 1.5, 1.5, 1.5, 1.2 };
                                av_scrfi = 200;
                                av_ccrfi = 100;
                                break;
                            case 8:
                                av_F0Rkfi = new List<double> { 4.0, 4.0, 3.7, 2.4 };
                                av_scrfi = 400;
                                av_ccrfi = 200;
                                break;
                            default:
                                av_F0Rkfi = new List<double> { 0, 0, 0, 0 };
                                av_scrfi = 0;
                                av_ccrfi = 0;
                                break;
                        }                      
                        break;
                }
            }
        }
    }
}
