/*
 * Fills the shared approval and resistance fields of a Zulassungswerte instance for one anchor
 * family. It reads the selected design method and concrete state from the main view model, the
 * static firma flag, and the instance fields ankerDimensionId, ankerMaterialId and
 * ankerFestigkeitId. The steps run in a fixed order: approval identification, general flags,
 * geometry, values copied from geometry, spacing and edge values, steel resistances per strength
 * grade, installation and pull-out values, splitting and k8 values, and finally a fire-design
 * block. Later steps read fields written by earlier ones, and the fire block ends the method with
 * a return on every path.
 */
using System.Collections.Generic;

namespace AnchorDesign.Backend
{
    public partial class Zulassungswerte
    {
        /// <summary>
        /// Writes only instance fields and returns nothing. The three ids above are read, not
        /// validated, so they must already hold the current selection. Any id that matches no case
        /// leaves the fields of that switch with whatever values they had before the call.
        /// </summary>
        private void setE()
        {
            // Both conditions must hold for the first approval branch: design method Id 2 and
            // concrete state Id 0. Method Id 2 with any other concrete state, and every other
            // method, take the else branch. The fire values further down depend only on method Id
            // 2, not on the concrete state.
            if (MainWindow.mainViewModel.InputViewModel.SelectedBemessungsverfahren.Id == 2 && MainWindow.mainViewModel.InputViewModel.SelectedBetonZustand.Id == 0) //ETA-10/0258
            {
                // firma selects between two approval numbers. With firma equal to 1 both document
                // URI fields are set to empty strings. Any other firma value gets the pair of
                // download addresses, one for German and one for English.
                if (Statics.AppStatics.firma == 1)
                {
                    av_Nummer = "ETA-10/0258";
                    av_EAD = "EAD 330747-00-0601 (06/2018)";
                    av_NummerUriMKTde = "";
                    av_NummerUriMKTen = "";
                }
                else
                {
                    av_Nummer = "ETA-05/0116";
                    av_EAD = "EAD 330747-00-0601 (06/2018)";
                    av_NummerUriMKTde = "https://vendor.example/downloads/zul_eta_e_red_deu.pdf";
                    av_NummerUriMKTen = "https://vendor.example/downloads/zul_eta_e_red_eng.pdf";
                }
                // These two properties are only written in this branch. On the else path this
                // method leaves property_Bemessungsverfahren and property_fire as they were.
                property_Bemessungsverfahren = 1;
                property_fire = true;
            }
            else
            {
                // The else branch sets the same four identification fields with the other approval
                // and EAD strings, again split on firma, but it touches neither
                // property_Bemessungsverfahren nor property_fire.
                if (Statics.AppStatics.firma == 1)
                {
                    av_Nummer = "ETA-10/0257";
                    av_EAD = "EAD 330232-01-0601 (05/2021)";
                    av_NummerUriMKTde = "";
                    av_NummerUriMKTen = "";
                }
                else
                {
                    av_Nummer = "ETA-02/0020";
                    av_EAD = "EAD 330232-01-0601 (05/2021)";
                    av_NummerUriMKTde = "https://vendor.example/downloads/zul_eta_e_deu.pdf";
                    av_NummerUriMKTen = "https://vendor.example/downloads/zul_eta_e_eng.pdf";
                }
            }
            // These flags and av_Montage are set the same way for every selection, after the
            // approval choice, so neither branch above can override them.
            type_DropInAnchor = true;
            property_tieferSetzen = false;
            property_Innengewinde = true;
            av_Montage = 1;

            property_mehrfach = true;
            property_steelMehrfach = true;
            // property_sizeMehrfach is only ever set to true here. For ids 6, 8 and 9 the method
            // leaves it untouched, so it keeps its earlier value rather than becoming false.
            if (ankerDimensionId != 6 && ankerDimensionId != 8 && ankerDimensionId != 9)
            {
                property_sizeMehrfach = true;
            }

            // Thread, wrench, nut and hole values per dimension id. The ids run from 1 to 9, and
            // ids 3, 6 and 8 share the geometry of 2, 5 and 7 through stacked case labels. For
            // example, id 3 falls into the M8 case and gets av_MGewinde 8, av_d0 10 and av_Tinst
            // 8.
            switch (ankerDimensionId)
            {
                case 1: //M6
                    av_MGewinde = 6;
                    av_SW = 10;
                    av_Mutterhoehe = 5;
                    av_Mutterdurchmesser = 11.05;
                    av_df_vm = 7;
                    av_d0 = 8;
                    av_Tinst = 4;
                    break;
                // Ids 2 and 3 deliberately share one case. The same holds for 5 and 6 and for 7
                // and 8 further down. A value changed here therefore changes both ids.
                case 2: //M8
                case 3:
                    av_MGewinde = 8;
                    av_SW = 13;
                    av_Mutterhoehe = 6.5;
                    av_Mutterdurchmesser = 14.38;
                    av_df_vm = 9;
                    av_d0 = 10;
                    av_Tinst = 8;
                    break;
                case 4: //M10
                    av_MGewinde = 10;
                    av_SW = 17;
                    av_Mutterhoehe = 8;
                    av_Mutterdurchmesser = 18.9;
                    av_df_vm = 12;
                    av_d0 = 12;
                    av_Tinst = 15;
                    break;
                case 5: //M12
                case 6:
                    av_MGewinde = 12;
                    av_SW = 19;
                    av_Mutterhoehe = 10;
                    av_Mutterdurchmesser = 21.1;
                    av_df_vm = 14;
                    av_d0 = 15;
                    av_Tinst = 35;
                    break;
                case 7: //M16
                case 8:
                    av_MGewinde = 16;
                    av_SW = 24;
                    av_Mutterhoehe = 13;
                    av_Mutterdurchmesser = 26.75;
                    av_df_vm = 18;
                    av_d0 = 20;
                    av_Tinst = 60;
                    break;
                case 9://M20
                    av_MGewinde = 20;
                    av_SW = 30;
                    av_Mutterhoehe = 16;
                    av_Mutterdurchmesser = 32.95;
                    av_df_vm = 22;
                    av_d0 = 25;
                    av_Tinst = 120;
                    break;
            }
            // These copies must come after the geometry switch so they pick up this call's values.
            // For id 4, av_df becomes 12, av_dA_Anbauteil becomes 10 and av_dA_Bohrloch becomes
            // 12.
            av_df = av_df_vm;
            av_dA_Anbauteil = av_MGewinde;
            av_dA_Bohrloch = av_d0;
            // The washer lookup runs only after the thread and hole fields above have been
            // assigned, with the fixed argument "DIN_125".
            getUScheibe("DIN_125");
            // av_Lig per dimension. Paired ids carry the same value (3 like 2, 6 like 5, 8 like 7)
            // but are written as separate cases, so a change to one does not carry over to its
            // partner.
            switch (ankerDimensionId)
            {//TZF Länge geschraubt
                case 1:
                    av_Lig = 7;
                    break;
                case 2:
                    av_Lig = 9;
                    break;
                case 3:
                    av_Lig = 9;
                    break;
                case 4:
                    av_Lig = 11;
                    break;
                case 5:
                    av_Lig = 13;
                    break;
                case 6:
                    av_Lig = 13;
                    break;
                case 7:
                    av_Lig = 18;
                    break;
                case 8:
                    av_Lig = 18;
                    break;
                case 9:
                    av_Lig = 22;
                    break;
            }

            // Depth, minimum thickness, spacing and edge values per dimension. ankerMaterialId
            // values of 500 and above are treated as the stainless variant, which changes av_smin
            // and av_cmin only for id 1 and av_hmin_std only for ids 4, 5, 6 and 9. For example,
            // id 9 with material 520 gets av_hmin_std 250 instead of 200.
            switch (ankerDimensionId)
            {//TZF ASBD
                case 1: //M6
                    av_hef = 30;
                    av_hmin_std = 100;
                    av_smin = 55;
                    av_cmin = 95;
                    //Edelstahl
                    if (ankerMaterialId >= 500)
                    {
                        av_smin = 50;
                        av_cmin = 80;
                    }
                    break;
                case 2: //M8
                    av_hef = 30;
                    av_hmin_std = 100;
                    av_smin = 60;
                    av_cmin = 95;
                    break;
                case 3: //M8/25
                    av_hef = 40;
                    av_hmin_std = 100;
                    av_smin = 80;
                    av_cmin = 95;
                    break;
                case 4: //M10
                    av_hef = 40;
                    av_hmin_std = 120;
                    // For id 4 a material id of 500 or above raises av_hmin_std from 120 to 130.
                    // The spacing and edge values of this case do not depend on material.
                    if (ankerMaterialId >= 500)
                    {//Edelstahl
                        av_hmin_std = 130;
                    }
                    av_smin = 100;
                    av_cmin = 135;
                    break;
                case 5: //M12
                    av_hef = 50;
                    av_hmin_std = 130;
                    if (ankerMaterialId >= 500)
                    {//Edelstahl
                        av_hmin_std = 140;
                    }
                    av_smin = 120;
                    av_cmin = 165;
                    break;
                case 6: //M12/40
                    av_hef = 80;
                    av_hmin_std = 130;
                    if (ankerMaterialId >= 500)
                    {//Edelstahl
                        av_hmin_std = 140;
                    }
                    av_smin = 120;
                    av_cmin = 165;
                    break;
                case 7: //M16
                    av_hef = 65;
                    av_hmin_std = 160;
                    if (ankerMaterialId >= 500)
                    {//Edelstahl
                        // For ids 7 and 8 the stainless branch assigns the same 160 as the
                        // default, so material has no effect on these two.
                        av_hmin_std = 160;
                    }
                    av_smin = 150;
                    av_cmin = 200;
                    break;
                case 8://M16/64
                    av_hef = 80;
                    av_hmin_std = 160;
                    if (ankerMaterialId >= 500)
                    {//Edelstahl
                        av_hmin_std = 160;
                    }
                    av_smin = 150;
                    av_cmin = 200;
                    break;
                case 9: //M20
                    av_hef = 80;
                    av_hmin_std = 200;
                    if (ankerMaterialId >= 500)
                    {//Edelstahl
                        av_hmin_std = 250;
                    }
                    av_smin = 160;
                    av_cmin = 260;
                    break;
            }
            // Three derived fields are copied from the switch above, so they must stay below it.
            // For id 6 this gives av_h0 and av_hefMin equal to 80, and av_hmin equal to 130 or 140
            // depending on material.
            av_hmin = av_hmin_std;
            av_h0 = av_hef;
            av_hefMin = av_hef;

            // Steel resistances per strength grade id: 460, 480, 560, 580, 880, 70 and 80. Each
            // grade first sets its three partial factors, then a nested switch on dimension sets
            // av_NRks, av_V0Rks and av_M0Rks. Some dimension cases then override av_gammaMsN and
            // av_gammaMsV, but never av_gammaMsM. A grade id not listed leaves all six fields
            // unchanged.
            switch (ankerFestigkeitId)
            {
                case 460:
                    av_gammaMsN = 2;
                    av_gammaMsV = 1.67;
                    av_gammaMsM = 1.67;
                    // Under grade 460 paired ids (2 and 3, 5 and 6, 7 and 8) have identical
                    // values, and no dimension overrides the grade's factors.
                    switch (ankerDimensionId)
                    {
                        case 1://M6
                            av_NRks = 8;
                            av_V0Rks = 4;
                            av_M0Rks = 6.1;
                            break;
                        case 2://M8
                            av_NRks = 14.6;
                            av_V0Rks = 7.3;
                            av_M0Rks = 15;
                            break;
                        case 3://M8/25
                            av_NRks = 14.6;
                            av_V0Rks = 7.3;
                            av_M0Rks = 15;
                            break;
                        case 4://M10
                            av_NRks = 23.2;
                            av_V0Rks = 9.6;
                            av_M0Rks = 30;
                            break;
                        case 5://M12
                            av_NRks = 33.7;
                            av_V0Rks = 16.8;
                            av_M0Rks = 52;
                            break;
                        case 6://M12/40
                            av_NRks = 33.7;
                            av_V0Rks = 16.8;
                            av_M0Rks = 52;
                            break;
                        case 7://M16
                            av_NRks = 62.8;
                            av_V0Rks = 31.3;
                            av_M0Rks = 133;
                            break;
                        case 8://M16/64
                            av_NRks = 62.8;
                            av_V0Rks = 31.3;
                            av_M0Rks = 133;
                            break;
                        case 9://M20
                            av_NRks = 98.0;
                            av_V0Rks = 49;
                            av_M0Rks = 259;
                            break;
                    }
                    break;
                // Grade 480 starts from factors 1.5, 1.25 and 1.25. Ids 7, 8 and 9 then raise N
                // and V to 1.6 and 1.33 while av_gammaMsM stays 1.25. For example, id 9 ends with
                // av_NRks 98.0, av_gammaMsN 1.6, av_gammaMsV 1.33 and av_gammaMsM 1.25.
                case 480:
                    av_gammaMsN = 1.5;
                    av_gammaMsV = 1.25;
                    av_gammaMsM = 1.25;
                    switch (ankerDimensionId)
                    {
                        case 1://M6
                            av_NRks = 8;
                            av_V0Rks = 4;
                            av_M0Rks = 6.1;
                            break;
                        case 2://M8
                            av_NRks = 14.6;
                            av_V0Rks = 7.3;
                            av_M0Rks = 15;
                            break;
                        case 3://M8/25
                            av_NRks = 14.6;
                            av_V0Rks = 7.3;
                            av_M0Rks = 15;
                            break;
                        case 4://M10
                            av_NRks = 20.2;
                            av_V0Rks = 10.1;
                            av_M0Rks = 30;
                            break;
                        case 5://M12
                            av_NRks = 33.7;
                            av_V0Rks = 16.9;
                            av_M0Rks = 52;
                            break;
                        case 6://M12/40
                            av_NRks = 33.7;
                            av_V0Rks = 16.9;
                            av_M0Rks = 52;
                            break;
                        case 7://M16
                            av_NRks = 62.8;
                            av_V0Rks = 31.3;
                            av_M0Rks = 133;
                            av_gammaMsN = 1.6;
                            av_gammaMsV = 1.33;
                            break;
                        case 8://M16/64
                            av_NRks = 62.8;
                            av_V0Rks = 31.3;
                            av_M0Rks = 133;
                            av_gammaMsN = 1.6;
                            av_gammaMsV = 1.33;
                            break;
                        case 9://M20
                            av_NRks = 98.0;
                            av_V0Rks = 49;
                            av_M0Rks = 259;
                            av_gammaMsN = 1.6;
                            av_gammaMsV = 1.33;
                            break;
                    }
                    break;
                // Under grade 560 only id 4 overrides a factor: its av_gammaMsN drops to 1.5,
                // while av_gammaMsV and av_gammaMsM stay at 1.67.
                case 560:
                    av_gammaMsN = 2;
                    av_gammaMsV = 1.67;
                    av_gammaMsM = 1.67;
                    switch (ankerDimensionId)
                    {
                        case 1://M6
                            av_NRks = 10.0;
                            av_V0Rks = 5;
                            av_M0Rks = 7.6;
                            break;
                        case 2://M8
                            av_NRks = 18.3;
                            av_V0Rks = 9.1;
                            av_M0Rks = 19;
                            break;
                        case 3://M8/25
                            av_NRks = 18.3;
                            av_V0Rks = 9.1;
                            av_M0Rks = 19;
                            break;
                        case 4://M10
                            av_NRks = 20.2;
                            av_V0Rks = 9.6;
                            av_M0Rks = 37;
                            av_gammaMsN = 1.5;
                            break;
                        case 5://M12
                            av_NRks = 42.1;
                            av_V0Rks = 21.1;
                            av_M0Rks = 65;
                            break;
                        case 6://M12/40
                            av_NRks = 42.1;
                            av_V0Rks = 21.1;
                            av_M0Rks = 65;
                            break;
                        case 7://M16
                            av_NRks = 78.3;
                            av_V0Rks = 39.2;
                            av_M0Rks = 166;
                            break;
                        case 8://M16/64
                            av_NRks = 78.3;
                            av_V0Rks = 39.2;
                            av_M0Rks = 166;
                            break;
                        case 9://M20
                            av_NRks = 122.4;
                            av_V0Rks = 61.2;
                            av_M0Rks = 324;
                            break;
                    }
                    break;
                // Under grade 580 ids 2 and 3, and ids 5 and 6, carry different av_NRks and
                // av_V0Rks values. Their cases are therefore kept separate rather than stacked as
                // in grades 70 and 80. Ids 7 to 9 get the same factor override as in grade 480.
                case 580:
                    av_gammaMsN = 1.5;
                    av_gammaMsV = 1.25;
                    av_gammaMsM = 1.25;
                    switch (ankerDimensionId)
                    {
                        case 1://M6
                            av_NRks = 10.0;
                            av_V0Rks = 5.0;
                            av_M0Rks = 7.6;
                            break;
                        case 2://M8
                            av_NRks = 17.6;
                            av_V0Rks = 6.9;
                            av_M0Rks = 19;
                            break;
                        case 3://M8/25
                            av_NRks = 18.3;
                            av_V0Rks = 6.9;
                            av_M0Rks = 19;
                            break;
                        case 4://M10
                            av_NRks = 20.2;
                            av_V0Rks = 7.2;
                            av_M0Rks = 37;
                            break;
                        case 5://M12
                            av_NRks = 40.2;
                            av_V0Rks = 19.4;
                            av_M0Rks = 65;
                            break;
                        case 6://M12/40
                            av_NRks = 42.1;
                            av_V0Rks = 21.1;
                            av_M0Rks = 65;
                            break;
                        case 7://M16
                            av_NRks = 67.1;
                            av_V0Rks = 33.5;
                            av_M0Rks = 166;
                            av_gammaMsN = 1.6;
                            av_gammaMsV = 1.33;
                            break;
                        case 8://M16/64
                            av_NRks = 67.1;
                            av_V0Rks = 33.5;
                            av_M0Rks = 166;
                            av_gammaMsN = 1.6;
                            av_gammaMsV = 1.33;
                            break;
                        case 9://M20
                            av_NRks = 106.4;
                            av_V0Rks = 53.2;
                            av_M0Rks = 324;
                            av_gammaMsN = 1.6;
                            av_gammaMsV = 1.33;
                            break;
                    }
                    break;
                // Grade 880 uses the same starting factors and the same id 7 to 9 override as
                // grade 580. Most values match grade 580, except id 1's av_NRks and the av_M0Rks
                // values, and id 6 has its own set.
                case 880:
                    av_gammaMsN = 1.5;
                    av_gammaMsV = 1.25;
                    av_gammaMsM = 1.25;
                    switch (ankerDimensionId)
                    {
                        case 1://M6
                            av_NRks = 15;
                            av_V0Rks = 5.0;
                            av_M0Rks = 12;
                            break;
                        case 2://M8
                            av_NRks = 17.6;
                            av_V0Rks = 6.9;
                            av_M0Rks = 30;
                            break;
                        case 3://M8/25
                            av_NRks = 19.9;
                            av_V0Rks = 6.9;
                            av_M0Rks = 30;
                            break;
                        case 4://M10
                            av_NRks = 20.2;
                            av_V0Rks = 7.2;
                            av_M0Rks = 60;
                            break;
                        case 5://M12
                            av_NRks = 40.2;
                            av_V0Rks = 19.4;
                            av_M0Rks = 105;
                            break;
                        case 6://M12/40
                            av_NRks = 43;
                            av_V0Rks = 21.5;
                            av_M0Rks = 105;
                            break;
                        case 7://M16
                            av_NRks = 67.1;
                            av_V0Rks = 33.5;
                            av_M0Rks = 266;
                            av_gammaMsN = 1.6;
                            av_gammaMsV = 1.33;
                            break;
                        case 8://M16/64
                            av_NRks = 67.1;
                            av_V0Rks = 33.5;
                            av_M0Rks = 266;
                            av_gammaMsN = 1.6;
                            av_gammaMsV = 1.33;
                            break;
                        case 9://M20
                            av_NRks = 106.4;
                            av_V0Rks = 53.2;
                            av_M0Rks = 519;
                            av_gammaMsN = 1.6;
                            av_gammaMsV = 1.33;
                            break;
                    }
                    break;
                // Grade 70 stacks paired ids on one case, so ids 2 and 3, 5 and 6, and 7 and 8
                // always share their values. No dimension overrides the factors here.
                case 70:
                    av_gammaMsN = 1.87;
                    av_gammaMsV = 1.56;
                    av_gammaMsM = 1.56;
                    switch (ankerDimensionId)
                    {
                        case 1://M6
                            av_NRks = 14.1;
                            av_V0Rks = 7.0;
                            av_M0Rks = 11.0;
                            break;
                        case 2://M8
                        case 3:
                            av_NRks = 23.3;
                            av_V0Rks = 10.6;
                            av_M0Rks = 26.0;
                            break;
                        case 4://M10
                            av_NRks = 29.4;
                            av_V0Rks = 13.4;
                            av_M0Rks = 52;
                            break;
                        case 5://M12
                        case 6:
                            av_NRks = 50.2;
                            av_V0Rks = 25.1;
                            av_M0Rks = 92;
                            break;
                        case 7://M16
                        case 8:
                            av_NRks = 83.8;
                            av_V0Rks = 41.9;
                            av_M0Rks = 233;
                            break;
                        case 9://M20
                            av_NRks = 133.0;
                            av_V0Rks = 66.5;
                            av_M0Rks = 454;
                            break;
                    }
                    break;
                // Grade 80 uses the same N and V factors as grade 70 but a lower av_gammaMsM of
                // 1.33. Its av_NRks and av_V0Rks match grade 70 for every id except id 1.
                case 80:
                    av_gammaMsN = 1.87;
                    av_gammaMsV = 1.56;
                    av_gammaMsM = 1.33;
                    switch (ankerDimensionId)
                    {
                        case 1://M6
                            av_NRks = 17.5;
                            av_V0Rks = 8.7;
                            av_M0Rks = 12.0;
                            break;
                        case 2://M8
                        case 3:
                            av_NRks = 23.3;
                            av_V0Rks = 10.6;
                            av_M0Rks = 30;
                            break;
                        case 4://M10
                            av_NRks = 29.4;
                            av_V0Rks = 13.4;
                            av_M0Rks = 60.0;
                            break;
                        case 5://M12
                        case 6:
                            av_NRks = 50.2;
                            av_V0Rks = 25.1;
                            av_M0Rks = 105.0;
                            break;
                        case 7://M16
                        case 8:
                            av_NRks = 83.8;
                            av_V0Rks = 41.9;
                            av_M0Rks = 266;
                            break;
                        case 9://M20
                            av_NRks = 133.0;
                            av_V0Rks = 66.5;
                            av_M0Rks = 519;
                            break;
                    }
                    break;
            }
            // The installation factor depends only on the material id: below 500 gives 1.2, and
            // 500 or more gives 1.0, whatever the dimension.
            if (ankerMaterialId < 500)
            {
                av_gammaInstN = 1.2;
            }
            else
            {
                av_gammaInstN = 1.0;
            }
            // The default 0.5 is assigned before the switch so that the single override for id 3
            // below wins. Every other id keeps 0.5.
            av_powPsiC_ucr = 0.5;

            // av_NRkp_ucr is replaced by a new one-element list for each known id, so a caller
            // reading it sees a fresh list after the call. Ids with identical values (1 and 2, 5
            // and 6, 7 and 8) still get separate list instances.
            switch (ankerDimensionId)
            {//TZF Abstand mindestens im ungerissenen Bereich
                case 1://M6
                    av_NRkp_ucr = new List<double>() { 8.1 };
                    break;
                case 2://M8
                    av_NRkp_ucr = new List<double>() { 8.1 };
                    break;
                case 3://M8/25
                    // Id 3 is the only dimension whose value here depends on material: 9 below
                    // material id 500, and 11 otherwise. It is also the only one that changes
                    // av_powPsiC_ucr, to 0.3.
                    if (ankerMaterialId < 500)
                    {
                        av_NRkp_ucr = new List<double>() { 9 };
                    }
                    else
                    {
                        av_NRkp_ucr = new List<double>() { 11 };
                    }
                    av_powPsiC_ucr = 0.3;
                    break;
                case 4://M10
                    av_NRkp_ucr = new List<double>() { 12.4 };
                    break;
                case 5://M12
                    av_NRkp_ucr = new List<double>() { 17.4 };
                    break;
                case 6://M12/40
                    av_NRkp_ucr = new List<double>() { 17.4 };
                    break;
                case 7://M16
                    av_NRkp_ucr = new List<double>() { 25.8 };
                    break;
                case 8://M16/64
                    av_NRkp_ucr = new List<double>() { 25.8 };
                    break;
                case 9://M20
                    av_NRkp_ucr = new List<double>() { 35.2 };
                    break;
            }
            // av_N0RkSp1_std is fixed at 0 for every dimension and material. Only the edge value
            // below varies.
            av_N0RkSp1_std = 0;
            // For every id 1 to 9 av_ccrSp1_std equals the av_cmin set earlier, including the
            // stainless M6 value 80. Keep the two switches in step when a value changes.
            switch (ankerDimensionId)
            {
                case 1: //M6
                    av_ccrSp1_std = 95;
                    //Edelstahl
                    if (ankerMaterialId >= 500)
                    {
                        av_ccrSp1_std = 80;
                    }
                    break;
                case 2: //M8
                    av_ccrSp1_std = 95;
                    break;
                case 3: //M8/25
                    av_ccrSp1_std = 95;
                    break;
                case 4: //M10
                    av_ccrSp1_std = 135;
                    break;
                case 5: //M12
                    av_ccrSp1_std = 165;
                    break;
                case 6: //M12/40
                    av_ccrSp1_std = 165;
                    break;
                case 7: //M16
                    av_ccrSp1_std = 200;
                    break;
                case 8://M16/64
                    av_ccrSp1_std = 200;
                    break;
                case 9: //M20
                    av_ccrSp1_std = 260;
                    break;
            }

            // av_k8 is chosen by comparisons rather than exact matches, so out-of-range ids still
            // get a value. Below material 500: ids under 5 give 1, id 5 gives 1.5, and anything
            // higher gives 2. For example, id 5 gives 1.5 for a carbon steel material id and 1.7
            // for a stainless one. Id 6 gives 2 for either.
            if (ankerMaterialId < 500)
            {
                if (ankerDimensionId < 5)
                {
                    av_k8 = 1;
                }
                else if (ankerDimensionId == 5)
                {
                    av_k8 = 1.5;
                }
                else
                {
                    av_k8 = 2;
                }
            }
            else
            {
                // In the stainless branch only id 1 gets 1. Ids 2 to 5 (and any id below 1 other
                // than 1 itself) get 1.7, and ids 6 and above get 2.
                if (ankerDimensionId == 1)
                { //nur M6
                    av_k8 = 1;
                }
                else if (ankerDimensionId < 6)
                {
                    av_k8 = 1.7;
                }
                else
                {
                    av_k8 = 2;
                }
            }
            // av_lf is taken from the Av_hef property rather than from the av_hef field directly,
            // and av_dnom from av_d0. Both must run after the geometry and depth switches.
            av_lf = Av_hef; //für Ankerbrett
            av_dnom = av_d0; //für Ankerbrett

            // The fire block runs for design method Id 2 whatever the concrete state is. Every
            // path through it ends in return, so any code appended after this if block would only
            // run when the method Id is not 2.
            if (MainWindow.mainViewModel.InputViewModel.SelectedBemessungsverfahren.Id == 2)//bei Brandbemessung
            {
                // For each listed id, av_ccr is half of av_scr (130 and 65 for id 1, 400 and 200
                // for id 7). Ids 6, 8 and 9 have no case and fall to the default.
                switch (ankerDimensionId)
                {
                    case 1: //M6
                        av_F0Rk = 3;
                        av_gammaM = 1.8;
                        av_scr = 130;
                        av_ccr = 65;
                        break;
                    case 2: //M8
                        av_F0Rk = 5;
                        av_gammaM = 2.16;
                        av_scr = 180;
                        av_ccr = 90;
                        break;
                    case 3: //M8/25
                        av_F0Rk = 6;
                        av_gammaM = 2.16;
                        av_scr = 210;
                        av_ccr = 105;
                        break;
                    case 4: //M10
                        av_F0Rk = 6;
                        av_gammaM = 2.16;
                        av_scr = 170;
                        av_ccr = 85;
                        break;
                    case 5: //M12
                        av_F0Rk = 6;
                        av_gammaM = 1.8;
                        av_scr = 170;
                        av_ccr = 85;
                        break;
                    case 7://M16
                        av_F0Rk = 16;
                        av_gammaM = 1.8;
                        av_scr = 400;
                        av_ccr = 200;
                        break;
                    // Ids without a fire row get zero resistance and spacing, and an av_gammaM of
                    // 1.5 instead of the 1.8 or 2.16 used by the listed ids.
                    default:
                        av_F0Rk = 0;
                        av_gammaM = 1.5;
                        av_scr = 0;
                        av_ccr = 0;
                        break;
                }
                // Both lists are first reset to four zeros. av_M0Rksfi is not written again in
                // this method, so it leaves the call as four zeros. av_F0Rkfi is replaced in every
                // branch below.
                av_F0Rkfi = new List<double> { 0, 0, 0, 0 };
                av_M0Rksfi = new List<double> { 0, 0, 0, 0 };

                // Fire resistances are split only into grade 460, grade 480, and every other grade
                // id through the default label. So 560, 580, 880, 70 and 80 all share the default
                // table, as do grade ids that match no case. Each list holds four entries that
                // never increase from first to last.
                switch (ankerFestigkeitId)
                {
                    case 460:
                        switch (ankerDimensionId)
                        {
                            // Here return works as the exit from both switches and the method,
                            // because no statement follows the fire block. In every case av_ccrfi
                            // is half of av_scrfi, for example 130 and 65 for id 1.
                            case 1:
                                av_F0Rkfi = new List<double> { 0.4, 0.35, 0.3, 0.25 };
                                av_scrfi = 130;
                                av_ccrfi = 65;
                                return;
                            case 2:
                                av_F0Rkfi = new List<double> { 0.6, 0.6, 0.6, 0.5 };
                                av_scrfi = 180;
                                av_ccrfi = 90;
                                return;
                            case 3:
                                av_F0Rkfi = new List<double> { 0.6, 0.6, 0.6, 0.5 };
                                av_scrfi = 210;
                                av_ccrfi = 105;
                                return;
                            case 4:
                                av_F0Rkfi = new List<double> { 0.9, 0.8, 0.6, 0.5 };
                                av_scrfi = 170;
                                av_ccrfi = 85;
                                return;
                            // For id 5 the fire spacing 200 and edge 100 differ from the av_scr
                            // 170 and av_ccr 85 set in the switch above. These two pairs are
                            // separate fields and are not derived from each other.
                            case 5:
                                av_F0Rkfi = new List<double> { 1.5, 1.3, 1.1, 0.8 };
                                av_scrfi = 200;
                                av_ccrfi = 100;
                                return;
                            case 7://M16
                                av_F0Rkfi = new List<double> { 3.1, 2.4, 2, 1.6 };
                                av_scrfi = 400;
                                av_ccrfi = 200;
                                return;

                            // Ids 6, 8 and 9 under grade 460 get four zeros and zero spacing and
                            // edge values.
                            default:
                                av_F0Rkfi = new List<double> { 0, 0, 0, 0 };
                                av_scrfi = 0;
                                av_ccrfi = 0;
                                return;
                        }
                    case 480:
                        switch (ankerDimensionId)
                        {
                            case 1:
                                av_F0Rkfi = new List<double> { 0.4, 0.35, 0.3, 0.3 };
                                av_scrfi = 130;
                                av_ccrfi = 65;
                                return;
                            case 2:
                                av_F0Rkfi = new List<double> { 0.9, 0.9, 0.6, 0.5 };
                                av_scrfi = 180;
                                av_ccrfi = 90;
                                return;
                            case 3:
                                av_F0Rkfi = new List<double> { 1.1, 0.9, 0.6, 0.5 };
                                av_scrfi = 210;
                                av_ccrfi = 105;
                                return;
                            case 4:
                                av_F0Rkfi = new List<double> { 1.5, 1.5, 1.1, 0.9 };
                                av_scrfi = 170;
                                av_ccrfi = 85;
                                return;
                            case 5:
                                av_F0Rkfi = new List<double> { 1.5, 1.5, 1.5, 1.2 };
                                av_scrfi = 200;
                                av_ccrfi = 100;
                                return;
                            case 7:
                                av_F0Rkfi = new List<double> { 4.0, 4.0, 3.0, 2.4 };
                                av_scrfi = 400;
                                av_ccrfi = 200;
                                return;

                            default:
                                av_F0Rkfi = new List<double> { 0, 0, 0, 0 };
                                av_scrfi = 0;
                                av_ccrfi = 0;
                                return;
                        }
                    // The inner switch of the default grade has no default label. Ids 6, 8, 9 and
                    // any unlisted id leave it without returning and reach the zero assignments
                    // after it.
                    default:
                        switch (ankerDimensionId)
                        {
                            case 1:
                                av_F0Rkfi = new List<double> { 0.8, 0.8, 0.4, 0.3 };
                                av_scrfi = 130;
                                av_ccrfi = 65;
                                return;
                            case 2:
                                av_F0Rkfi = new List<double> { 0.9, 0.9, 0.9, 0.5 };
                                av_scrfi = 180;
                                av_ccrfi = 90;
                                return;
                            case 3:
                                av_F0Rkfi = new List<double> { 1.5, 1.5, 0.9, 0.5 };
                                av_scrfi = 210;
                                av_ccrfi = 105;
                                return;
                            case 4:
                                av_F0Rkfi = new List<double> { 1.5, 1.5, 1.5, 1.0 };
                                av_scrfi = 170;
                                av_ccrfi = 85;
                                return;
                            case 5:
                                av_F0Rkfi = new List<double> { 1.5, 1.5, 1.5, 1.2 };
                                av_scrfi = 200;
                                av_ccrfi = 100;
                                return;
                            case 7:
                                av_F0Rkfi = new List<double> { 4.0, 4.0, 3.7, 2.4 };
                                av_scrfi = 400;
                                av_ccrfi = 200;
                                return;
                        }
                        // This tail does the same job as a default label for the default-grade
                        // table: four zero resistances and zero fire spacing and edge values,
                        // followed by the final return.
                        av_F0Rkfi = new List<double> { 0, 0, 0, 0 };
                        av_scrfi = 0;
                        av_ccrfi = 0;
                        return;
                }
            }
        }
    }
}
