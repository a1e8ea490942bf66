/*
 * Fills the approval-value fields of the partial Zulassungswerte class for one anchor product.
 * Values are chosen from two inputs, ankerDimensionId and ankerMaterialId: the size id may be 2, 3
 * or 4, and the material id is split at 500, with 500 and 600 singled out in the fatigue block.
 * The single method runs top to bottom as a chain of switches. Later steps copy earlier results
 * (av_df_vm, av_MGewinde, av_hef, av_d0, av_NRks), so the order of the blocks matters. A size id
 * outside 2 to 4 matches no case and leaves those fields holding whatever they held before.
 */
using System.Collections.Generic;

namespace AnchorDesign.Backend
{
    public partial class Zulassungswerte
    {
        /// <summary>
        /// ankerDimensionId and ankerMaterialId must be set before this runs, since nearly every
        /// block switches on them. Fields that do not depend on size or material are assigned on
        /// every call. Fields that do depend on them are assigned only when the size id hits a
        /// case.
        /// </summary>
        private void setBZ3dyn()
        {
            av_Nummer = "ETA-20/0117";
            av_EAD = "EAD 330250-00-0601 (09/2019)";
            av_NummerUriMKTde = "https://docs.example/downloads/zul_eta_bz3_dyn_deu.pdf";
            av_NummerUriMKTen = "https://docs.example/downloads/zul_eta_bz3_dyn_eng.pdf";
            // These flags are the same for every size and material. Each true flag has matching
            // values set further down: seismic by the _eq1/_eq2 fields, fire by the fi lists, and
            // fatigue by the dNRks0n, dVRks0n and nfat lists.
            property_crackedConcrete = true;
            property_variableAnchorageDepth = false;    // hier keine weiteren Eigenschaften nötig
            property_gapFilling = true;
            property_fire = true;
            property_seismic = true;
            property_AMohneKonterungMoeglich = false;
            property_fatigue = true;

            // First size block, which sets the thread and hole geometry. For example, id 3 gives
            // av_MGewinde 12, av_d0 12, av_df_vm 14 and av_Tinst 60 before any material
            // adjustment.
            switch (ankerDimensionId)
            {
                case 2:
                    av_MGewinde = 10;

                    av_SW = 17;
                    av_Mutterhoehe = 8;
                    av_Mutterdurchmesser = 18.9;
                    av_d0 = 10;
                    av_df_vm = 12;
                    av_Tinst = 40;

                    break;

                case 3:
                    av_MGewinde = 12;

                    av_SW = 19;
                    av_Mutterhoehe = 10;
                    av_Mutterdurchmesser = 21.1;
                    av_d0 = 12;
                    av_df_vm = 14;
                    av_Tinst = 60;

                    // Material ids of 500 and above lower av_Tinst for this size from 60 to 55.
                    // For size 4 the later check lowers it from 110 to 100. Size 2 has no such
                    // check, so it keeps 40 for every material.
                    if (ankerMaterialId >= 500)
                    {
                        av_Tinst = 55;
                    }

                    break;

                case 4:
                    av_MGewinde = 16;

                    av_SW = 24;
                    av_Mutterhoehe = 13;
                    av_Mutterdurchmesser = 26.75;
                    av_d0 = 16;
                    av_df_vm = 18;
                    av_Tinst = 110;

                    if (ankerMaterialId >= 500)
                    {
                        av_Tinst = 100;
                    }

                    break;
            }

            // Both values copy av_df_vm, so they must stay after the size switch. With id 3,
            // av_df_vm, av_df_dm and av_df all end up as 14.
            av_df_dm = av_df_vm; // NA, da MuKo nicht erlaubt (hmin std kann nicht umgesetzt werden!)
            av_df = av_df_vm;

            // Fixed at 5 for every size, unlike the size-dependent values around it.
            av_tvs = 5; // NA, da MuKo nicht erlaubt (hmin std kann nicht umgesetzt werden!)

            // Both take the thread size just chosen. For example, id 4 sets both to 16.
            av_dA_Anbauteil = av_MGewinde;
            av_dA_Bohrloch = av_MGewinde;

            // Called only after av_MGewinde and the hole and nut fields above hold this product's
            // values for the chosen size.
            getUScheibe("VS");

            // Second size block, giving av_hef: 60, 70 or 85 for ids 2, 3 and 4.
            switch (ankerDimensionId)
            {
                case 2:
                    av_hef = 60;

                    break;

                case 3:
                    av_hef = 70;

                    break;

                case 4:
                    av_hef = 85;

                    break;
            }

            // The minimum equals av_hef, which fits property_variableAnchorageDepth being false
            // above.
            av_hefMin = av_hef;

            typeCalc_RandAchs = 2; // case B

            // Spacing and edge minima come straight from the table. av_h0 and av_h1 are offsets on
            // Av_hef, so this block must follow the av_hef block. With Av_hef at 70 (id 3), av_h0
            // is 80 and av_h1 is 83.
            switch (ankerDimensionId)
            {
                case 2:
                    av_smin = 40;
                    av_cmin = 45;
                    av_h0 = Av_hef + 9;
                    av_h1 = Av_hef + 11;

                    break;

                case 3:
                    av_smin = 50;
                    av_cmin = 55;
                    av_h0 = Av_hef + 10;
                    av_h1 = Av_hef + 13;

                    break;

                case 4:
                    av_smin = 65;
                    av_cmin = 65;
                    av_h0 = Av_hef + 14;
                    av_h1 = Av_hef + 17;

                    break;
            }

            // The value is 1.5 times Av_hef: 60 gives 90, 70 gives 105 and 85 gives 127.5. av_hmin
            // then takes that standard value unchanged.
            av_hmin_std = Av_hef * 1.5;
            av_hmin = av_hmin_std;

            // From here on, most blocks branch on the material first (below 500 or not) and then
            // on size. av_Apr_req_g and av_Apr_req_u are a pair per size. For example, id 3 gives
            // 31500/41300 below 500 and 29800/35300 at 500 or above.
            if (ankerMaterialId < 500)
            {
                switch (ankerDimensionId)
                {
                    case 2:
                        av_Apr_req_g = 23700;
                        av_Apr_req_u = 34700;

                        break;

                    case 3:
                        av_Apr_req_g = 31500;
                        av_Apr_req_u = 41300;

                        break;

                    case 4:
                        av_Apr_req_g = 42300;
                        av_Apr_req_u = 50200;

                        break;
                }
            }
            else
            {
                switch (ankerDimensionId)
                {
                    case 2:
                        av_Apr_req_g = 25900;
                        av_Apr_req_u = 35700;

                        break;

                    case 3:
                        av_Apr_req_g = 29800;
                        av_Apr_req_u = 35300;

                        break;

                    case 4:
                        av_Apr_req_g = 44300;
                        av_Apr_req_u = 54800;

                        break;
                }
            }

            // These partial factors do not depend on size or material.
            av_gammaMsN = 1.5;
            av_gammaMsV = 1.25;
            av_gammaMsM = 1.25;

            // Steel values per material group and size. Sizes 2 and 3 share av_NRks across both
            // groups (30.4 and 44.9), while size 4 differs: 79.3/60/240 below 500 against
            // 74.6/69.5/223 at 500 or above.
            if (ankerMaterialId < 500)
            {
                switch (ankerDimensionId)
                {
                    case 2:
                        av_NRks = 30.4;
                        av_V0Rks = 26.8;
                        av_M0Rks = 60;

                        break;

                    case 3:
                        av_NRks = 44.9;
                        av_V0Rks = 38.3;
                        av_M0Rks = 105;

                        break;

                    case 4:
                        av_NRks = 79.3;
                        av_V0Rks = 60;
                        av_M0Rks = 240;

                        break;
                }
            }
            else
            {
                switch (ankerDimensionId)
                {
                    case 2:
                        av_NRks = 30.4;
                        av_V0Rks = 27.8;
                        av_M0Rks = 55;

                        break;

                    case 3:
                        av_NRks = 44.9;
                        av_V0Rks = 39.8;
                        av_M0Rks = 99;

                        break;

                    case 4:
                        av_NRks = 74.6;
                        av_V0Rks = 69.5;
                        av_M0Rks = 223;

                        break;
                }
            }

            av_gammaInstN = 1.0;
            
            // Each av_NRkp list holds a single value, paired with its own exponent for cracked and
            // uncracked concrete. For example, id 2 below 500 gives 15 with 0.265 for cracked and
            // 24 with 0.448 for uncracked.
            if (ankerMaterialId < 500)
            {
                switch (ankerDimensionId)
                {
                    case 2:
                        av_NRkp_cr = new List<double>() { 15 };
                        av_powPsiC_cr = 0.265;

                        av_NRkp_ucr = new List<double>() { 24 };
                        av_powPsiC_ucr = 0.448;

                        break;

                    case 3:
                        av_NRkp_cr = new List<double>() { 22 };
                        av_powPsiC_cr = 0.5;

                        av_NRkp_ucr = new List<double>() { 30 };
                        av_powPsiC_ucr = 0.5;

                        break;

                    case 4:
                        av_NRkp_cr = new List<double>() { 30 };
                        av_powPsiC_cr = 0.339;

                        av_NRkp_ucr = new List<double>() { 50 };
                        av_powPsiC_ucr = 0.203;

                        break;
                }
            }
            else
            {
                switch (ankerDimensionId)
                {
                    case 2:
                        av_NRkp_cr = new List<double>() { 17 };
                        av_powPsiC_cr = 0.5;

                        av_NRkp_ucr = new List<double>() { 25 };
                        av_powPsiC_ucr = 0.364;

                        break;

                    case 3:
                        av_NRkp_cr = new List<double>() { 22 };
                        av_powPsiC_cr = 0.435;

                        av_NRkp_ucr = new List<double>() { 42 };
                        av_powPsiC_ucr = 0.231;

                        break;

                    case 4:
                        av_NRkp_cr = new List<double>() { 35 };
                        av_powPsiC_cr = 0.35;

                        av_NRkp_ucr = new List<double>() { 50 };
                        av_powPsiC_ucr = 0.196;

                        break;
                }
            }

            av_N0RkSp1_std = 0.0; // NA

            // A default is set per size and then overwritten for material ids of 500 and above.
            // That raises id 3 from 3.0 to 3.3 and lowers ids 2 and 4 (3.1 to 2.8, and 3.6 to
            // 3.4).
            switch (ankerDimensionId)
            {
                case 2:
                    av_k8 = 3.1;

                    if (ankerMaterialId >= 500)
                    {
                        av_k8 = 2.8;
                    }

                    break;

                case 3:
                    av_k8 = 3.0;

                    if (ankerMaterialId >= 500)
                    {
                        av_k8 = 3.3;
                    }

                    break;

                case 4:
                    av_k8 = 3.6;

                    if (ankerMaterialId >= 500)
                    {
                        av_k8 = 3.4;
                    }

                    break;
            }

            // Both values are derived, so they must follow the final av_hef and av_d0. For id 2
            // this gives av_lf 60 and av_dnom 10.
            av_lf = av_hef;
            av_dnom = av_d0;

            // All four seismic flags are set together, for every size and material.
            property_diameterC1 = true;
            property_diameterC2 = true;
            property_steelC1 = true;
            property_steelC2 = true;

            // Both copy av_NRks, so this step must come after the steel block. For id 4 at
            // material 500 or above, both become 74.6.
            av_NRks_eq1 = av_NRks;
            av_NRks_eq2 = av_NRks;

            // These repeat the values of av_gammaMsN and av_gammaMsV as literals rather than
            // copying them. A change to the factors above does not carry over here.
            av_gammaMsN_eq1 = 1.5;
            av_gammaMsN_eq2 = 1.5;

            av_gammaMsV_eq1 = 1.25;
            av_gammaMsV_eq2 = 1.25;

            // The eq1 values equal the av_NRkp_cr value of the same branch and size (for example
            // 22 for id 3) but are written out again. Both must be edited together.
            if (ankerMaterialId < 500)
            {
                switch (ankerDimensionId)
                {
                    case 2:
                        av_NRkp_eq1 = new List<double>() { 15 };
                        av_NRkp_eq2 = new List<double>() { 12.5 };

                        break;

                    case 3:
                        av_NRkp_eq1 = new List<double>() { 22 };
                        av_NRkp_eq2 = new List<double>() { 19 };

                        break;

                    case 4:
                        av_NRkp_eq1 = new List<double>() { 30 };
                        av_NRkp_eq2 = new List<double>() { 35.2 };

                        break;
                }

                // One av_deltaNeq value per size for material below 500. The else branch uses its
                // own set.
                switch (ankerDimensionId)
                {
                    case 2:
                        av_deltaNeq = 4.7;
                        break;

                    case 3:
                        av_deltaNeq = 4.2;
                        break;

                    case 4:
                        av_deltaNeq = 4.5;
                        break;
                }
            }
            else
            {
                // For material 500 and above, the eq2 values sit further below eq1 than in the
                // branch above. For example, id 2 gives 17 against 7.7.
                switch (ankerDimensionId)
                {
                    case 2:
                        av_NRkp_eq1 = new List<double>() { 17 };
                        av_NRkp_eq2 = new List<double>() { 7.7 };

                        break;

                    case 3:
                        av_NRkp_eq1 = new List<double>() { 22 };
                        av_NRkp_eq2 = new List<double>() { 13.8 };

                        break;

                    case 4:
                        av_NRkp_eq1 = new List<double>() { 35 };
                        av_NRkp_eq2 = new List<double>() { 29.4 };

                        break;
                }

                switch (ankerDimensionId)
                {
                    case 2:
                        av_deltaNeq = 4.1;
                        break;

                    case 3:
                        av_deltaNeq = 5.7;
                        break;

                    case 4:
                        av_deltaNeq = 5.1;
                        break;
                }
            }

            // Seismic shear per group and size. In every case av_VRks_eq2 is below av_VRks_eq1;
            // for example, id 4 at 500 or above gives 64.3 and 46.1.
            if (ankerMaterialId < 500)
            {
                switch (ankerDimensionId)
                {
                    case 2:
                        av_VRks_eq1 = 24.4;
                        av_VRks_eq2 = 19;

                        break;

                    case 3:
                        av_VRks_eq1 = 33.8;
                        av_VRks_eq2 = 28;

                        break;

                    case 4:
                        av_VRks_eq1 = 52.3;
                        av_VRks_eq2 = 43.3;

                        break;
                }

                // One av_deltaVeq value per size for material below 500. For id 3 it is 3.7,
                // against 4.2 in the other group.
                switch (ankerDimensionId)
                {
                    case 2:
                        av_deltaVeq = 3.1;
                        break;

                    case 3:
                        av_deltaVeq = 3.7;
                        break;

                    case 4:
                        av_deltaVeq = 3.8;
                        break;
                }
            }
            else
            {
                switch (ankerDimensionId)
                {
                    case 2:
                        av_VRks_eq1 = 22.2;
                        av_VRks_eq2 = 15.9;

                        break;

                    case 3:
                        av_VRks_eq1 = 33.2;
                        av_VRks_eq2 = 25.6;

                        break;

                    case 4:
                        av_VRks_eq1 = 64.3;
                        av_VRks_eq2 = 46.1;

                        break;
                }

                switch (ankerDimensionId)
                {
                    case 2:
                        av_deltaVeq = 3.5;
                        break;

                    case 3:
                        av_deltaVeq = 4.2;
                        break;

                    case 4:
                        av_deltaVeq = 4.4;
                        break;
                }
            }

            // Each fire list holds four values in falling order, so the consumer reads them by
            // position. The group at 500 and above carries larger values; for example, av_NRksfi
            // for id 2 starts at 2.6 here and at 6.9 there.
            if (ankerMaterialId < 500)
            {
                switch (ankerDimensionId)
                {
                    case 2:
                        av_NRksfi = new List<double>() { 2.6, 1.9, 1.3, 1.0 };

                        break;

                    case 3:
                        av_NRksfi = new List<double>() { 4.6, 3.3, 2.1, 1.5 };

                        break;

                    case 4:
                        av_NRksfi = new List<double>() { 7.7, 5.6, 3.5, 2.5 };

                        break;
                }

                switch (ankerDimensionId)
                {
                    case 2:
                        av_VRksfi = new List<double>() { 7.5, 5.1, 2.7, 1.6 };

                        break;

                    case 3:
                        av_VRksfi = new List<double>() { 12.3, 8.5, 4.6, 2.7 };

                        break;

                    case 4:
                        av_VRksfi = new List<double>() { 20.7, 14.2, 7.7, 4.5 };

                        break;
                }

                switch (ankerDimensionId)
                {
                    case 2:
                        av_M0Rksfi = new List<double>() { 9.6, 6.6, 3.5, 2.0 };

                        break;

                    case 3:
                        av_M0Rksfi = new List<double>() { 19.1, 13.1, 7.2, 4.2 };

                        break;

                    case 4:
                        av_M0Rksfi = new List<double>() { 43.8, 30.1, 16.4, 9.6 };

                        break;
                }
            }
            else
            {
                // Same four-entry layout as the other branch. For every size and list, each entry
                // is larger than in that branch.
                switch (ankerDimensionId)
                {
                    case 2:
                        av_NRksfi = new List<double>() { 6.9, 5.0, 3.1, 2.1 };

                        break;

                    case 3:
                        av_NRksfi = new List<double>() { 11.0, 8.0, 4.9, 3.4 };

                        break;

                    case 4:
                        av_NRksfi = new List<double>() { 18.1, 13.1, 8.1, 5.6 };

                        break;
                }

                switch (ankerDimensionId)
                {
                    case 2:
                        av_VRksfi = new List<double>() { 17.6, 12.6, 7.5, 5.0 };

                        break;

                    case 3:
                        av_VRksfi = new List<double>() { 32.0, 22.6, 13.1, 8.4 };

                        break;

                    case 4:
                        av_VRksfi = new List<double>() { 52.6, 37.1, 21.5, 13.8 };

                        break;
                }

                switch (ankerDimensionId)
                {
                    case 2:
                        av_M0Rksfi = new List<double>() { 22.7, 16.2, 9.7, 6.5 };

                        break;

                    case 3:
                        av_M0Rksfi = new List<double>() { 49.8, 35.1, 20.4, 13.0 };

                        break;

                    case 4:
                        av_M0Rksfi = new List<double>() { 111.5, 78.6, 45.6, 29.2 };

                        break;
                }
            }

            // These defaults are reset on every call, before the fatigue block. av_alpha_sn is
            // raised to 0.7 only for size 4, in all three material branches, so sizes 2 and 3 keep
            // 0.5.
            av_psiFN = 0.5;
            av_psiFV = 0.5;
            av_alpha_sn = 0.5;
            
            // This block tests for equality: 500 and 600 each have their own lists, and every
            // other material id, including other ids of 500 and above, takes the last branch. Each
            // list has nine entries, with only the first and last non-zero.
            if (ankerMaterialId == 500)
            {
                // The first entry of each list repeats, as a literal, the av_NRks or av_V0Rks
                // value of the material group at 500 and above. For example, id 3 gives 44.9 and
                // 39.8.
                switch (ankerDimensionId)
                {
                    case 2:
                        av_dNRks0n = new List<double>() { 30.4, 0, 0, 0, 0, 0, 0, 0, 3.2 };
                        av_dVRks0n = new List<double>() { 27.8, 0, 0, 0, 0, 0, 0, 0, 1.5 };

                        break;

                    case 3:
                        av_dNRks0n = new List<double>() { 44.9, 0, 0, 0, 0, 0, 0, 0, 5.3 };
                        av_dVRks0n = new List<double>() { 39.8, 0, 0, 0, 0, 0, 0, 0, 2.8 };

                        break;

                    case 4:
                        av_dNRks0n = new List<double>() { 74.6, 0, 0, 0, 0, 0, 0, 0, 9.2 };
                        av_dVRks0n = new List<double>() { 69.5, 0, 0, 0, 0, 0, 0, 0, 6.0 };

                        av_alpha_sn = 0.7;

                        break;
                }
            }
            else if (ankerMaterialId == 600)
            {
                // Material 600 shares its first entries with material 500 and differs only in the
                // last entry. For example, id 3 gives 5.5 against 5.3 for tension.
                switch (ankerDimensionId)
                {
                    case 2:
                        av_dNRks0n = new List<double>() { 30.4, 0, 0, 0, 0, 0, 0, 0, 2.8 };
                        av_dVRks0n = new List<double>() { 27.8, 0, 0, 0, 0, 0, 0, 0, 2.3 };

                        break;

                    case 3:
                        av_dNRks0n = new List<double>() { 44.9, 0, 0, 0, 0, 0, 0, 0, 5.5 };
                        av_dVRks0n = new List<double>() { 39.8, 0, 0, 0, 0, 0, 0, 0, 2.8 };

                        break;

                    case 4:
                        av_dNRks0n = new List<double>() { 74.6, 0, 0, 0, 0, 0, 0, 0, 9.7 };
                        av_dVRks0n = new List<double>() { 69.5, 0, 0, 0, 0, 0, 0, 0, 5.0 };

                        av_alpha_sn = 0.7;

                        break;
                }
            }
            else
            {
                // The first entries here equal the below-500 steel values, such as 79.3 and 60.0
                // for id 4. This branch is also what any unmatched material id receives.
                switch (ankerDimensionId)
                {
                    case 2:
                        av_dNRks0n = new List<double>() { 30.4, 0, 0, 0, 0, 0, 0, 0, 4.6 };
                        av_dVRks0n = new List<double>() { 26.8, 0, 0, 0, 0, 0, 0, 0, 2.5 };

                        break;

                    case 3:
                        av_dNRks0n = new List<double>() { 44.9, 0, 0, 0, 0, 0, 0, 0, 6.2 };
                        av_dVRks0n = new List<double>() { 38.3, 0, 0, 0, 0, 0, 0, 0, 4 };

                        break;

                    case 4:
                        av_dNRks0n = new List<double>() { 79.3, 0, 0, 0, 0, 0, 0, 0, 9.7 };
                        av_dVRks0n = new List<double>() { 60.0, 0, 0, 0, 0, 0, 0, 0, 7.5 };

                        av_alpha_sn = 0.7;

                        break;
                }
            }

            // These nine-entry lists have the same layout as av_dNRks0n and av_dVRks0n, with only
            // the first and last entries non-zero. They are set the same way for every size and
            // material.
            av_nfatN = new List<double>() { 1.0, 0, 0, 0, 0, 0, 0, 0, 0.5 };
            av_nfatV = new List<double>() { 1.0, 0, 0, 0, 0, 0, 0, 0, 0.5 };
        }
    }
}
