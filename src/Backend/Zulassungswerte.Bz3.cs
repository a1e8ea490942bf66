/*
 * Fills the approval fields of Zulassungswerte for one anchor from fixed tables. setBZ3 picks
 * values by AppStatics.firma, by ankerDimensionId (cases 1 to 5) and by ankerMaterialId (below
 * 500, or 500 and up). For many seismic values it also uses Av_hef bands and the gap-filling state
 * read from MainWindow.mainViewModel. Later steps read fields that earlier steps wrote: the
 * default depth feeds the depth-based values, av_NRks feeds its seismic copies and av_V0Rks feeds
 * one seismic shear value. The steps must therefore keep their order. An ankerDimensionId outside
 * 1 to 5 matches no case and leaves the table fields as they were.
 */
using AnchorDesign.Backend;
using AnchorDesign.Statics;
using System.Collections.Generic;

namespace AnchorDesign.Backend
{
    public partial class Zulassungswerte
    {
        /// <summary>
        /// Overwrites the table fields for the current selection each time it runs. av_hef is kept
        /// when it is already positive, and av_hefMinEQ is written only for size 1, so both can
        /// carry values from an earlier call. The results depend on the view model state at the
        /// moment of the call.
        /// </summary>
        private void setBZ3()
        {
            // Only the approval texts depend on the firm. firma 1 gets its own approval number and
            // EAD text, and any other value, including 0, takes the default texts.
            switch (AppStatics.firma)
            {
                case 1:
                    av_Nummer = "ETA-20/0611";
                    av_EAD = "EAD 330232-01-0601 (05/2021)";
                    av_NummerUriMKTde = "";
                    av_NummerUriMKTen = "";
                    break;
                default:
                    av_Nummer = "ETA-19/0619";
                    av_EAD = "EAD 330232-01-0601 v05 (01/2024)";
                    av_NummerUriMKTde = "https://manufacturer.example/docs/ETA-19-0619_BZ3_12.06.2024_de.pdf";
                    av_NummerUriMKTen = "https://manufacturer.example/docs/ETA-19-0619_BZ3_12.06.2024_en.pdf";
                    break;
            }

            // These flags are set before any switch, so they are the same for every size and
            // material of this anchor.
            property_crackedConcrete = true;
            property_variableAnchorageDepth = true;
            property_gapFilling = true;
            property_fire = true;
            property_seismic = true;
            property_AMohneKonterungMoeglich = false;


            // Sets the size values for cases 1 to 5. av_Tinst also depends on the material: in
            // materials of 500 and up, size 3 gives 55 instead of 60, size 4 gives 100 instead of
            // 110 and size 5 gives 200 instead of 160.
            switch (ankerDimensionId)
            {
                case 1:
                    av_MGewinde = 8;
                    av_SW = 13;
                    av_Mutterhoehe = 6.5;
                    av_Mutterdurchmesser = 14.38;
                    av_d0 = 8;
                    av_df_vm = 9;
                    av_Tinst = 15;
                    break;
                case 2:
                    av_MGewinde = 10;
                    av_SW = 17;
                    av_Mutterhoehe = 8.0;
                    av_Mutterdurchmesser = 18.9;
                    av_d0 = 10;
                    av_df_vm = 12;
                    av_Tinst = 40;
                    break;
                case 3:
                    av_MGewinde = 12;
                    av_SW = 19;
                    av_Mutterhoehe = 10.0;
                    av_Mutterdurchmesser = 21.1;
                    av_d0 = 12;
                    av_df_vm = 14;
                    av_Tinst = 60;
                    // eAnkerMaterial numbers A4 as 500, HCR as 600 and the reinforcing steel as
                    // 1000. The test against 500 used throughout this method therefore splits
                    // those from the materials 100 to 400.
                    if (ankerMaterialId >= 500)
                        av_Tinst = 55;
                    break;
                case 4:
                    av_MGewinde = 16;
                    av_SW = 24;
                    av_Mutterhoehe = 13.0;
                    av_Mutterdurchmesser = 26.75;
                    av_d0 = 16;
                    av_df_vm = 18;
                    av_Tinst = 110;
                    if (ankerMaterialId >= 500)
                        av_Tinst = 100;
                    break;
                case 5:
                    av_MGewinde = 20;
                    av_SW = 30;
                    av_Mutterhoehe = 16.0;
                    av_Mutterdurchmesser = 32.95;
                    av_d0 = 20;
                    av_df_vm = 22;
                    av_Tinst = 160;
                    if (ankerMaterialId >= 500)
                        av_Tinst = 200;
                    break;
            }

            // These copy or derive from values the switch above just set, so they must stay after
            // it. av_tvs is 5 for every size.
            av_df_dm = av_df_vm;
            av_df = av_df_vm;
            av_tvs = 5;
            av_dA_Anbauteil = av_MGewinde;
            av_dA_Bohrloch = av_MGewinde;

            // The washer is chosen by GapFilled alone. The shear values further down also check
            // whether the slotted-hole box is shown.
            if (MainWindow.mainViewModel.InputViewModel.GapFilled)
                getUScheibe("VS");
            else
                getUScheibe("DIN_125");

            // Depth range per size. Only size 1 sets av_hefMinEQ; other sizes leave it unchanged.
            switch (ankerDimensionId)
            {
                case 1:
                    av_hefMin = 35;
                    av_hefMax = 90;
                    av_hefMinEQ = 40;
                    break;
                case 2:
                    av_hefMin = 40;
                    av_hefMax = 100;
                    break;
                case 3:
                    av_hefMin = 50;
                    av_hefMax = 125;
                    break;
                case 4:
                    av_hefMin = 65;
                    av_hefMax = 160;
                    break;
                case 5:
                    av_hefMin = 90;
                    av_hefMax = 140;
                    break;
            }

            // An unset or non-positive depth starts at the smallest allowed depth. Every later
            // value that reads Av_hef relies on this running first. For example, size 2 with
            // av_hef 0 starts at 40.
            if (av_hef <= 0)
                av_hef = av_hefMin;

            typeCalc_RandAchs = 2;

            // The minimum member thickness is the larger of a fixed floor and 1.5 times Av_hef.
            // For example, size 1 with Av_hef 60 gives av_hmin_std = max(80, 90) = 90, av_hnom 68
            // and av_h1 70. With Av_hef 40 the floor of 80 wins.
            switch (ankerDimensionId)
            {
                case 1:
                    av_smin = 35;
                    av_cmin = 40;
                    av_hmin_std = System.Math.Max(80, Av_hef * 1.5);
                    av_hnom = Av_hef + 8;
                    av_h1 = Av_hef + 10;
                    break;
                case 2:
                    av_smin = 40;
                    av_cmin = 45;
                    av_hmin_std = System.Math.Max(80, Av_hef * 1.5);
                    av_hnom = Av_hef + 9;
                    av_h1 = Av_hef + 11;
                    break;
                case 3:
                    av_smin = 50;
                    av_cmin = 55;
                    av_hmin_std = System.Math.Max(100, Av_hef * 1.5);
                    av_hnom = Av_hef + 10;
                    av_h1 = Av_hef + 13;
                    break;
                case 4:
                    av_smin = 65;
                    av_cmin = 65;
                    av_hmin_std = System.Math.Max(120, Av_hef * 1.5);
                    av_hnom = Av_hef + 14;
                    av_h1 = Av_hef + 17;
                    break;
                case 5:
                    av_smin = 95;
                    av_cmin = 90;
                    av_hmin_std = System.Math.Max(150, Av_hef * 1.5);
                    av_hnom = Av_hef + 14;
                    av_h1 = Av_hef + 17;
                    break;
            }

            // av_hmin starts equal to the standard value; nothing later in this method changes it.
            av_hmin = av_hmin_std;

            // av_Apr_req_g and av_Apr_req_u come from two tables split by material. Size 5 has the
            // same pair, 91250 and 110000, in both tables.
            if (ankerMaterialId < 500)
            {
                switch (ankerDimensionId)
                {
                    case 1:
                        av_Apr_req_g = 13900;
                        av_Apr_req_u = 22500;
                        break;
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
                    case 5:
                        av_Apr_req_g = 91250;
                        av_Apr_req_u = 110000;
                        break;
                }
            }
            else
            {
                // For materials of 500 and up, sizes 1 to 4 differ from the table above. For
                // example, size 1 gives av_Apr_req_g 16900 instead of 13900 and av_Apr_req_u 19700
                // instead of 22500.
                switch (ankerDimensionId)
                {
                    case 1:
                        av_Apr_req_g = 16900;
                        av_Apr_req_u = 19700;
                        break;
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
                    case 5:
                        av_Apr_req_g = 91250;
                        av_Apr_req_u = 110000;
                        break;
                }
            }

            // Safety factors that are the same for all sizes and materials of this anchor. The
            // seismic factors below repeat them.
            av_gammaMsN = 1.5;
            av_gammaMsV = 1.25;
            av_gammaMsM = 1.25;

            // For materials below 500, av_NRks and av_M0Rks depend on size only. av_V0Rks then
            // also depends on whether the gap counts as filled.
            if (ankerMaterialId < 500)
            {
                switch (ankerDimensionId)
                {
                    case 1:
                        av_NRks = 19.8;
                        av_M0Rks = 30;
                        break;
                    case 2:
                        av_NRks = 30.4;
                        av_M0Rks = 60;
                        break;
                    case 3:
                        av_NRks = 44.9;
                        av_M0Rks = 105;
                        break;
                    case 4:
                        av_NRks = 79.3;
                        av_M0Rks = 240;
                        break;
                    case 5:
                        av_NRks = 126.2;
                        av_M0Rks = 412;
                        break;
                }

                // The gap counts as filled when the slotted-hole box is hidden and GapFilled is
                // set, or when the box is shown and GapLLfilled is set. The same test decides
                // every gap-dependent value below.
                if ((MainWindow.mainViewModel.LanglochTbVisible == System.Windows.Visibility.Collapsed && MainWindow.mainViewModel.InputViewModel.GapFilled) || (MainWindow.mainViewModel.LanglochTbVisible == System.Windows.Visibility.Visible && MainWindow.mainViewModel.InputViewModel.GapLLfilled))
                    switch (ankerDimensionId)
                    {
                        case 1:
                            av_V0Rks = 17.3;
                            break;
                        case 2:
                            av_V0Rks = 26.7;
                            break;
                        case 3:
                            av_V0Rks = 38.6;
                            break;
                        case 4:
                            av_V0Rks = 60.6;
                            break;
                        case 5:
                            av_V0Rks = 86.1;
                            break;
                    }
                else
                    switch (ankerDimensionId)
                    {
                        // The open-gap table. It also runs when the slotted-hole box is shown
                        // without GapLLfilled, even if GapFilled is true.
                        case 1:
                            av_V0Rks = 15.7;
                            break;
                        case 2:
                            av_V0Rks = 26.8;
                            // GapFilled can only be true here when the slotted-hole box is shown
                            // and GapLLfilled is false. In that case size 2 takes the filled value
                            // 26.7 instead of 26.8.
                            if (MainWindow.mainViewModel.InputViewModel.GapFilled)
                                av_V0Rks = 26.7;
                            break;
                        case 3:
                            av_V0Rks = 38.3;
                            break;
                        case 4:
                            av_V0Rks = 60;
                            break;
                        case 5:
                            av_V0Rks = 83.8;
                            break;
                    }
            }
            else
            {
                // Materials of 500 and up set all three values in one table that ignores the gap
                // state. The gap test after it then raises av_V0Rks for sizes 3 and 4 only.
                switch (ankerDimensionId)
                {
                    case 1:
                        av_NRks = 19.8;
                        av_V0Rks = 16.8;
                        av_M0Rks = 27;
                        break;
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
                    case 5:
                        av_NRks = 126.2;
                        av_V0Rks = 108.5;
                        av_M0Rks = 390;
                        break;
                }

                // Only sizes 3 and 4 have a filled-gap value; for example, size 3 goes from 39.8
                // to 44.9. Sizes 1, 2 and 5 keep the value from the table above whatever the gap
                // state.
                if ((MainWindow.mainViewModel.LanglochTbVisible == System.Windows.Visibility.Collapsed && MainWindow.mainViewModel.InputViewModel.GapFilled) || (MainWindow.mainViewModel.LanglochTbVisible == System.Windows.Visibility.Visible && MainWindow.mainViewModel.InputViewModel.GapLLfilled))
                    switch (ankerDimensionId)
                    {
                        case 3:
                            av_V0Rks = 44.9;
                            break;
                        case 4:
                            av_V0Rks = 80.1;
                            break;
                    }
            }

            // av_gammaInstN is 1 for all sizes. Each size then gets one-element lists av_NRkp_cr
            // and av_NRkp_ucr, each paired with its own exponent.
            av_gammaInstN = 1;
            if (ankerMaterialId < 500)
            {
                switch (ankerDimensionId)
                {
                    case 1:
                        av_NRkp_cr = new List<double> { 9.5 };
                        av_powPsiC_cr = 0.439;
                        av_NRkp_ucr = new List<double> { 14 };
                        av_powPsiC_ucr = 0.489;
                        break;
                    case 2:
                        av_NRkp_cr = new List<double> { 15 };
                        av_powPsiC_cr = 0.265;
                        av_NRkp_ucr = new List<double> { 24 };
                        av_powPsiC_ucr = 0.448;
                        break;
                    case 3:
                        av_NRkp_cr = new List<double> { 22 };
                        av_powPsiC_cr = 0.5;
                        av_NRkp_ucr = new List<double> { 30 };
                        av_powPsiC_ucr = 0.5;
                        break;
                    case 4:
                        av_NRkp_cr = new List<double> { 30 };
                        av_powPsiC_cr = 0.339;
                        av_NRkp_ucr = new List<double> { 50 };
                        av_powPsiC_ucr = 0.203;
                        break;
                    case 5:
                        av_NRkp_cr = new List<double> { 45 };
                        av_powPsiC_cr = 0.338;
                        av_NRkp_ucr = new List<double> { 55 };
                        av_powPsiC_ucr = 0.5;
                        break;
                }
            }
            else
            {
                // Materials of 500 and up differ from the table above for sizes 1 to 4. Size 5
                // repeats 45 and 55 with the same exponents 0.338 and 0.5.
                switch (ankerDimensionId)
                {
                    case 1:
                        av_NRkp_cr = new List<double> { 9.5 };
                        av_powPsiC_cr = 0.488;
                        av_NRkp_ucr = new List<double> { 20 };
                        av_powPsiC_ucr = 0.24;
                        break;
                    case 2:
                        av_NRkp_cr = new List<double> { 17 };
                        av_powPsiC_cr = 0.5;
                        av_NRkp_ucr = new List<double> { 25 };
                        av_powPsiC_ucr = 0.364;
                        break;
                    case 3:
                        av_NRkp_cr = new List<double> { 22 };
                        av_powPsiC_cr = 0.435;
                        av_NRkp_ucr = new List<double> { 42 };
                        av_powPsiC_ucr = 0.213;
                        break;
                    case 4:
                        av_NRkp_cr = new List<double> { 35 };
                        av_powPsiC_cr = 0.35;
                        av_NRkp_ucr = new List<double> { 50 };
                        av_powPsiC_ucr = 0.196;
                        break;
                    case 5:
                        av_NRkp_cr = new List<double> { 45 };
                        av_powPsiC_cr = 0.338;
                        av_NRkp_ucr = new List<double> { 55 };
                        av_powPsiC_ucr = 0.5;
                        break;
                }
            }

            // Set to zero for every size and material of this anchor.
            av_N0RkSp1_std = 0;

            // av_k8 per size, overridden for materials of 500 and up. For example, size 2 gives
            // 3.1, or 2.8 in those materials. Size 5 gives 3.3 either way.
            switch (ankerDimensionId)
            {
                case 1:
                    av_k8 = 2.8;
                    if (ankerMaterialId >= 500)
                        av_k8 = 2.7;
                    break;
                case 2:
                    av_k8 = 3.1;
                    if (ankerMaterialId >= 500)
                        av_k8 = 2.8;
                    break;
                case 3:
                    av_k8 = 3.0;
                    if (ankerMaterialId >= 500)
                        av_k8 = 3.3;
                    break;
                case 4:
                    av_k8 = 3.6;
                    if (ankerMaterialId >= 500)
                        av_k8 = 3.4;
                    break;
                case 5:
                    av_k8 = 3.3;
                    if (ankerMaterialId >= 500)
                        av_k8 = 3.3;
                    break;
            }

            // av_lf follows the depth and av_dnom the drill diameter, so both must come after
            // av_hef and av_d0 are settled above.
            av_lf = av_hef;
            av_dnom = av_d0;

            // The seismic steel tension values copy av_NRks, which is why this block comes after
            // the av_NRks tables. For materials of 500 and up, size 4 therefore copies 74.6 rather
            // than 79.3.
            property_diameterC1 = true;
            property_diameterC2 = true;
            property_steelC1 = true;
            property_steelC2 = true;
            av_NRks_eq1 = av_NRks;
            av_NRks_eq2 = av_NRks;

            av_gammaMsN_eq1 = 1.5;
            av_gammaMsN_eq2 = 1.5;
            av_gammaMsV_eq1 = 1.25;
            av_gammaMsV_eq2 = 1.25;

            // Seismic tension values for materials below 500. av_NRkp_eq1 depends on size only,
            // while av_NRkp_eq2 and av_deltaNeq depend on size and a depth band.
            if (ankerMaterialId < 500)
            {
                switch (ankerDimensionId)
                {
                    case 1:
                        av_NRkp_eq1 = new List<double> { 9.1 };
                        // Size 1 has a band from 40 up to below 45 and one value for every other
                        // depth. So Av_hef 42 gives 2.8, while both 35 and 50 give 3.6.
                        if (Av_hef >= 40 && Av_hef < 45)
                            av_NRkp_eq2 = new List<double> { 2.8 };
                        else
                            av_NRkp_eq2 = new List<double> { 3.6 };
                        break;
                    case 2:
                        av_NRkp_eq1 = new List<double> { 15 };
                        if (Av_hef < 60)
                            av_NRkp_eq2 = new List<double> { 7.3 };
                        else
                            av_NRkp_eq2 = new List<double> { 12.5 };
                        break;
                    case 3:
                        av_NRkp_eq1 = new List<double> { 22 };
                        if (Av_hef < 70)
                            av_NRkp_eq2 = new List<double> { 10.7 };
                        else
                            av_NRkp_eq2 = new List<double> { 19 };
                        break;
                    case 4:
                        av_NRkp_eq1 = new List<double> { 30 };
                        if (Av_hef < 85)
                            av_NRkp_eq2 = new List<double> { 19.8 };
                        else
                            av_NRkp_eq2 = new List<double> { 35.2 };
                        break;
                    case 5:
                        // Size 5 has three bands: below 100, from 100 to below 140, and 140 and
                        // up. For example, Av_hef 120 gives 37.6.
                        av_NRkp_eq1 = new List<double> { 45.1 };
                        if (Av_hef < 100)
                            av_NRkp_eq2 = new List<double> { 35.1 };
                        else if (Av_hef < 140)
                            av_NRkp_eq2 = new List<double> { 37.6 };
                        else
                            av_NRkp_eq2 = new List<double> { 42.9 };
                        break;
                }

                // Uses the same depth bands as av_NRkp_eq2 above, so the two values switch
                // together. For example, size 4 with Av_hef 80 gives 19.8 and 2.5, and with Av_hef
                // 90 gives 35.2 and 4.5.
                switch (ankerDimensionId)
                {
                    case 1:
                        if (Av_hef >= 40 && Av_hef < 45)
                            av_deltaNeq = 3.9;
                        else
                            av_deltaNeq = 4.9;
                        break;
                    case 2:
                        if (Av_hef < 60)
                            av_deltaNeq = 2.8;
                        else
                            av_deltaNeq = 4.7;
                        break;
                    case 3:
                        if (Av_hef < 70)
                            av_deltaNeq = 2.4;
                        else
                            av_deltaNeq = 4.2;
                        break;
                    case 4:
                        if (Av_hef < 85)
                            av_deltaNeq = 2.5;
                        else
                            av_deltaNeq = 4.5;
                        break;
                    case 5:
                        if (Av_hef < 100)
                            av_deltaNeq = 4.2;
                        else if (Av_hef < 140)
                            av_deltaNeq = 4.5;
                        else
                            av_deltaNeq = 5.1;
                        break;
                }
            }
            else
            {
                // The tables for materials of 500 and up keep the same depth bands. Only size 5
                // repeats the values of the other material, in both av_NRkp_eq2 and av_deltaNeq.
                switch (ankerDimensionId)
                {
                    case 1:
                        av_NRkp_eq1 = new List<double> { 9 };
                        if (Av_hef >= 40 && Av_hef < 45)
                            av_NRkp_eq2 = new List<double> { 2.3 };
                        else
                            av_NRkp_eq2 = new List<double> { 3.2 };
                        break;
                    case 2:
                        av_NRkp_eq1 = new List<double> { 17 };
                        if (Av_hef < 60)
                            av_NRkp_eq2 = new List<double> { 5.0 };
                        else
                            av_NRkp_eq2 = new List<double> { 7.7 };
                        break;
                    case 3:
                        av_NRkp_eq1 = new List<double> { 22 };
                        if (Av_hef < 70)
                            av_NRkp_eq2 = new List<double> { 8.0 };
                        else
                            av_NRkp_eq2 = new List<double> { 13.8 };
                        break;
                    case 4:
                        av_NRkp_eq1 = new List<double> { 35 };
                        if (Av_hef < 85)
                            av_NRkp_eq2 = new List<double> { 19 };
                        else
                            av_NRkp_eq2 = new List<double> { 29.4 };
                        break;
                    case 5:
                        av_NRkp_eq1 = new List<double> { 45.1 };
                        if (Av_hef < 100)
                            av_NRkp_eq2 = new List<double> { 35.1 };
                        else if (Av_hef < 140)
                            av_NRkp_eq2 = new List<double> { 37.6 };
                        else
                            av_NRkp_eq2 = new List<double> { 42.9 };
                        break;
                }

                switch (ankerDimensionId)
                {
                    case 1:
                        if (Av_hef >= 40 && Av_hef < 45)
                            av_deltaNeq = 2.0;
                        else
                            av_deltaNeq = 2.9;
                        break;
                    case 2:
                        if (Av_hef < 60)
                            av_deltaNeq = 2.6;
                        else
                            av_deltaNeq = 4.1;
                        break;
                    case 3:
                        if (Av_hef < 70)
                            av_deltaNeq = 3.3;
                        else
                            av_deltaNeq = 5.7;
                        break;
                    case 4:
                        if (Av_hef < 85)
                            av_deltaNeq = 3.3;
                        else
                            av_deltaNeq = 5.1;
                        break;
                    case 5:
                        if (Av_hef < 100)
                            av_deltaNeq = 4.2;
                        else if (Av_hef < 140)
                            av_deltaNeq = 4.5;
                        else
                            av_deltaNeq = 5.1;
                        break;
                }
            }

            // Seismic shear values by material, size, gap state and depth band. The gap test is
            // the same one used for av_V0Rks above.
            if (ankerMaterialId < 500)
            {
                switch (ankerDimensionId)
                {
                    case 1:
                        // The gap test sits inside each size case, so the size first picks its
                        // filled or open pair and the depth band then picks the value. For
                        // example, size 1 below material 500 with Av_hef 42 gives 14.0 and 9.7
                        // with a filled gap, or 11.7 and 7.3 with an open gap.
                        if ((MainWindow.mainViewModel.LanglochTbVisible == System.Windows.Visibility.Collapsed && MainWindow.mainViewModel.InputViewModel.GapFilled) ||
                            (MainWindow.mainViewModel.LanglochTbVisible == System.Windows.Visibility.Visible && MainWindow.mainViewModel.InputViewModel.GapLLfilled))
                        {
                            if (Av_hef >= 40 && Av_hef < 45)
                                av_VRks_eq1 = 14.0;
                            else
                                av_VRks_eq1 = 14.7;
                            if (Av_hef >= 40 && Av_hef < 45)
                                av_VRks_eq2 = 9.7;
                            else
                                av_VRks_eq2 = 10.8;
                        }
                        else
                        {
                            if (Av_hef >= 40 && Av_hef < 45)
                                av_VRks_eq1 = 11.7;
                            else
                                av_VRks_eq1 = 13.4;
                            if (Av_hef >= 40 && Av_hef < 45)
                                av_VRks_eq2 = 7.3;
                            else
                                av_VRks_eq2 = 11.3;
                        }
                        break;
                    case 2:
                        if ((MainWindow.mainViewModel.LanglochTbVisible == System.Windows.Visibility.Collapsed && MainWindow.mainViewModel.InputViewModel.GapFilled) ||
                            (MainWindow.mainViewModel.LanglochTbVisible == System.Windows.Visibility.Visible && MainWindow.mainViewModel.InputViewModel.GapLLfilled))
                        {
                            if (Av_hef < 60)
                                av_VRks_eq1 = 24.1;
                            else
                                av_VRks_eq1 = 24.4;
                            if (Av_hef < 60)
                                av_VRks_eq2 = 17.7;
                            else
                                av_VRks_eq2 = 19.9;
                        }
                        else
                        {
                            if (Av_hef < 60)
                                av_VRks_eq1 = 22.5;
                            else
                                av_VRks_eq1 = 24.4;
                            if (Av_hef < 60)
                                av_VRks_eq2 = 15.4;
                            else
                                av_VRks_eq2 = 19.0;
                        }
                        break;
                    case 3:
                        if ((MainWindow.mainViewModel.LanglochTbVisible == System.Windows.Visibility.Collapsed && MainWindow.mainViewModel.InputViewModel.GapFilled) ||
                            (MainWindow.mainViewModel.LanglochTbVisible == System.Windows.Visibility.Visible && MainWindow.mainViewModel.InputViewModel.GapLLfilled))
                        {
                            // From depth 70, size 3 with a filled gap takes av_V0Rks. The table
                            // above set that to 38.6 for this material and gap state, so that
                            // table must run first.
                            if (Av_hef < 70)
                                av_VRks_eq1 = 37.0;
                            else
                                av_VRks_eq1 = av_V0Rks;
                            if (Av_hef < 70)
                                av_VRks_eq2 = 27.6;
                            else
                                av_VRks_eq2 = 28.9;
                        }
                        else
                        {
                            if (Av_hef < 70)
                                av_VRks_eq1 = 30.0;
                            else
                                av_VRks_eq1 = 33.8;
                            if (Av_hef < 70)
                                av_VRks_eq2 = 18.3;
                            else
                                av_VRks_eq2 = 28.0;
                        }
                        break;
                    case 4:
                        if ((MainWindow.mainViewModel.LanglochTbVisible == System.Windows.Visibility.Collapsed && MainWindow.mainViewModel.InputViewModel.GapFilled) ||
                            (MainWindow.mainViewModel.LanglochTbVisible == System.Windows.Visibility.Visible && MainWindow.mainViewModel.InputViewModel.GapLLfilled))
                        {
                            // With a filled gap, size 4 has no depth band for av_VRks_eq1; only
                            // av_VRks_eq2 splits at 85.
                            av_VRks_eq1 = 60.2;
                            if (Av_hef < 85)
                                av_VRks_eq2 = 46.0;
                            else
                                av_VRks_eq2 = 48.8;
                        }
                        else
                        {
                            if (Av_hef < 85)
                                av_VRks_eq1 = 48.8;
                            else
                                av_VRks_eq1 = 52.3;
                            if (Av_hef < 85)
                                av_VRks_eq2 = 39.4;
                            else
                                av_VRks_eq2 = 43.3;
                        }
                        break;
                    case 5:
                        if ((MainWindow.mainViewModel.LanglochTbVisible == System.Windows.Visibility.Collapsed && MainWindow.mainViewModel.InputViewModel.GapFilled) ||
                            (MainWindow.mainViewModel.LanglochTbVisible == System.Windows.Visibility.Visible && MainWindow.mainViewModel.InputViewModel.GapLLfilled))
                        {
                            // Size 5 splits only by gap state, with no depth bands for its shear
                            // values.
                            av_VRks_eq1 = 86.1;
                            av_VRks_eq2 = 73.3;
                        }
                        else
                        {
                            av_VRks_eq1 = 83.8;
                            av_VRks_eq2 = 69.0;
                        }
                        break;
                }

                // av_deltaVeq follows the gap state with the same depth bands as the shear values.
                // For example, size 2 with a filled gap gives 1.4 at Av_hef 50 and 0.9 at Av_hef
                // 60.
                if ((MainWindow.mainViewModel.LanglochTbVisible == System.Windows.Visibility.Collapsed && MainWindow.mainViewModel.InputViewModel.GapFilled) ||
                    (MainWindow.mainViewModel.LanglochTbVisible == System.Windows.Visibility.Visible && MainWindow.mainViewModel.InputViewModel.GapLLfilled))
                    switch (ankerDimensionId)
                    {
                        case 1:
                            if (Av_hef >= 40 && Av_hef < 45)
                                av_deltaVeq = 0.5;
                            else
                                av_deltaVeq = 0.4;
                            break;
                        case 2:
                            if (Av_hef < 60)
                                av_deltaVeq = 1.4;
                            else
                                av_deltaVeq = 0.9;
                            break;
                        case 3:
                            if (Av_hef < 70)
                                av_deltaVeq = 1.4;
                            else
                                av_deltaVeq = 0.7;
                            break;
                        case 4:
                            if (Av_hef < 85)
                                av_deltaVeq = 1.4;
                            else
                                av_deltaVeq = 1.2;
                            break;
                        case 5:
                            av_deltaVeq = 1.3;
                            break;
                    }
                else
                    switch (ankerDimensionId)
                    {
                        // For each size and band, the open-gap values here are larger than the
                        // filled ones. For example, size 3 below depth 70 gives 3.4 instead of
                        // 1.4.
                        case 1:
                            if (Av_hef >= 40 && Av_hef < 45)
                                av_deltaVeq = 2.8;
                            else
                                av_deltaVeq = 2.7;
                            break;
                        case 2:
                            if (Av_hef < 60)
                                av_deltaVeq = 3.0;
                            else
                                av_deltaVeq = 3.1;
                            break;
                        case 3:
                            if (Av_hef < 70)
                                av_deltaVeq = 3.4;
                            else
                                av_deltaVeq = 3.7;
                            break;
                        case 4:
                            if (Av_hef < 85)
                                av_deltaVeq = 3.4;
                            else
                                av_deltaVeq = 3.8;
                            break;
                        case 5:
                            av_deltaVeq = 5.1;
                            break;
                    }
            }
            else
            {
                // Materials of 500 and up keep the same structure but with their own bands and
                // values. For example, size 1 with a filled gap and Av_hef 50 gives 16.8 and 9.7.
                switch (ankerDimensionId)
                {
                    case 1:
                        if ((MainWindow.mainViewModel.LanglochTbVisible == System.Windows.Visibility.Collapsed && MainWindow.mainViewModel.InputViewModel.GapFilled) ||
                            (MainWindow.mainViewModel.LanglochTbVisible == System.Windows.Visibility.Visible && MainWindow.mainViewModel.InputViewModel.GapLLfilled))
                        {
                            if (Av_hef >= 40 && Av_hef < 45)
                                av_VRks_eq1 = 12.6;
                            else
                                av_VRks_eq1 = 16.8;
                            if (Av_hef >= 40 && Av_hef < 45)
                                av_VRks_eq2 = 9.4;
                            else
                                av_VRks_eq2 = 9.7;
                        }
                        else
                        {
                            if (Av_hef >= 40 && Av_hef < 45)
                                av_VRks_eq1 = 11.0;
                            else
                                av_VRks_eq1 = 12.7;
                            if (Av_hef >= 40 && Av_hef < 45)
                                av_VRks_eq2 = 7.5;
                            else
                                av_VRks_eq2 = 8.6;
                        }
                        break;
                    case 2:
                        if ((MainWindow.mainViewModel.LanglochTbVisible == System.Windows.Visibility.Collapsed && MainWindow.mainViewModel.InputViewModel.GapFilled) ||
                            (MainWindow.mainViewModel.LanglochTbVisible == System.Windows.Visibility.Visible && MainWindow.mainViewModel.InputViewModel.GapLLfilled))
                        {
                            if (Av_hef < 60)
                                av_VRks_eq1 = 24.5;
                            else
                                av_VRks_eq1 = 27.5;
                            if (Av_hef < 60)
                                av_VRks_eq2 = 16.5;
                            else
                                av_VRks_eq2 = 17.1;
                        }
                        else
                        {
                            if (Av_hef < 60)
                                av_VRks_eq1 = 20.6;
                            else
                                av_VRks_eq1 = 22.2;
                            if (Av_hef < 60)
                                av_VRks_eq2 = 12.5;
                            else
                                av_VRks_eq2 = 15.9;
                        }
                        break;
                    case 3:
                        if ((MainWindow.mainViewModel.LanglochTbVisible == System.Windows.Visibility.Collapsed && MainWindow.mainViewModel.InputViewModel.GapFilled) ||
                            (MainWindow.mainViewModel.LanglochTbVisible == System.Windows.Visibility.Visible && MainWindow.mainViewModel.InputViewModel.GapLLfilled))
                        {
                            if (Av_hef < 70)
                                av_VRks_eq1 = 36.7;
                            else
                                av_VRks_eq1 = 39.8;
                            if (Av_hef < 70)
                                av_VRks_eq2 = 24.5;
                            else
                                av_VRks_eq2 = 28.5;
                        }
                        else
                        {
                            // Size 3 with an open gap takes 33.2 for av_VRks_eq1 at any depth;
                            // only av_VRks_eq2 splits at 70.
                            av_VRks_eq1 = 33.2;
                            if (Av_hef < 70)
                                av_VRks_eq2 = 22.4;
                            else
                                av_VRks_eq2 = 25.6;
                        }
                        break;
                    case 4:
                        if ((MainWindow.mainViewModel.LanglochTbVisible == System.Windows.Visibility.Collapsed && MainWindow.mainViewModel.InputViewModel.GapFilled) ||
                            (MainWindow.mainViewModel.LanglochTbVisible == System.Windows.Visibility.Visible && MainWindow.mainViewModel.InputViewModel.GapLLfilled))
                        {
                            if (Av_hef < 85)
                                av_VRks_eq1 = 67.7;
                            else
                                av_VRks_eq1 = 74.2;
                            // Size 4 with a filled gap splits av_VRks_eq1 at depth 85 but keeps
                            // av_VRks_eq2 at 47.4 for any depth.
                            av_VRks_eq2 = 47.4;
                        }
                        else
                        {
                            if (Av_hef < 85)
                                av_VRks_eq1 = 61.1;
                            else
                                av_VRks_eq1 = 64.3;
                            if (Av_hef < 85)
                                av_VRks_eq2 = 42.7;
                            else
                                av_VRks_eq2 = 46.1;
                        }
                        break;
                    // Size 5 sets both values without checking the gap state or the depth.
                    case 5:
                        av_VRks_eq1 = 108.5;
                        av_VRks_eq2 = 88.9;
                        break;
                }

                // For materials of 500 and up with a filled gap, sizes 3 to 5 have a single
                // av_deltaVeq for all depths.
                if ((MainWindow.mainViewModel.LanglochTbVisible == System.Windows.Visibility.Collapsed && MainWindow.mainViewModel.InputViewModel.GapFilled) ||
                    (MainWindow.mainViewModel.LanglochTbVisible == System.Windows.Visibility.Visible && MainWindow.mainViewModel.InputViewModel.GapLLfilled))
                    switch (ankerDimensionId)
                    {
                        case 1:
                            if (Av_hef >= 40 && Av_hef < 45)
                                av_deltaVeq = 0.9;
                            else
                                av_deltaVeq = 0.6;
                            break;
                        case 2:
                            if (Av_hef < 60)
                                av_deltaVeq = 1.2;
                            else
                                av_deltaVeq = 0.5;
                            break;
                        case 3:
                            av_deltaVeq = 1.5;
                            break;
                        case 4:
                            av_deltaVeq = 1.6;
                            break;
                        case 5:
                            av_deltaVeq = 4.1;
                            break;
                    }
                else
                    switch (ankerDimensionId)
                    {
                        // For example, size 4 with an open gap and Av_hef 90 gives av_deltaVeq
                        // 4.4, or 3.8 below 85.
                        case 1:
                            if (Av_hef >= 40 && Av_hef < 45)
                                av_deltaVeq = 2.8;
                            else
                                av_deltaVeq = 3.0;
                            break;
                        case 2:
                            if (Av_hef < 60)
                                av_deltaVeq = 3.4;
                            else
                                av_deltaVeq = 3.5;
                            break;
                        case 3:
                            if (Av_hef < 70)
                                av_deltaVeq = 3.5;
                            else
                                av_deltaVeq = 4.2;
                            break;
                        case 4:
                            if (Av_hef < 85)
                                av_deltaVeq = 3.8;
                            else
                                av_deltaVeq = 4.4;
                            break;
                        case 5:
                            av_deltaVeq = 5.1;
                            break;
                    }
            }

            // Each size gets three four-element lists, av_NRksfi, av_VRksfi and av_M0Rksfi, whose
            // entries are read by position. In every list set here the entries fall from first to
            // last.
            if (ankerMaterialId < 500)
            {
                switch (ankerDimensionId)
                {
                    case 1:
                        av_NRksfi = new List<double> { 1.2, 1.0, 0.7, 0.6 };
                        break;
                    case 2:
                        av_NRksfi = new List<double> { 2.6, 1.9, 1.3, 1.0 };
                        break;
                    case 3:
                        av_NRksfi = new List<double> { 4.6, 3.3, 2.1, 1.5 };
                        break;
                    case 4:
                        av_NRksfi = new List<double> { 7.7, 5.6, 3.5, 2.5 };
                        break;
                    case 5:
                        av_NRksfi = new List<double> { 9.4, 8.2, 6.9, 6.3 };
                        break;
                }

                switch (ankerDimensionId)
                {
                    case 1:
                        av_VRksfi = new List<double> { 4, 2.7, 1.4, 0.8 };
                        break;
                    case 2:
                        av_VRksfi = new List<double> { 7.5, 5.1, 2.7, 1.6 };
                        break;
                    case 3:
                        av_VRksfi = new List<double> { 12.3, 8.5, 4.6, 2.7 };
                        break;
                    case 4:
                        av_VRksfi = new List<double> { 20.7, 14.2, 7.7, 4.5 };
                        break;
                    case 5:
                        av_VRksfi = new List<double> { 11.0, 10.6, 10.2, 10.0 };
                        break;
                }

                switch (ankerDimensionId)
                {
                    case 1:
                        av_M0Rksfi = new List<double> { 4.1, 2.8, 1.5, 0.8 };
                        break;
                    case 2:
                        av_M0Rksfi = new List<double> { 9.6, 6.6, 3.5, 2.0 };
                        break;
                    case 3:
                        av_M0Rksfi = new List<double> { 19.1, 13.1, 7.2, 4.2 };
                        break;
                    case 4:
                        av_M0Rksfi = new List<double> { 43.8, 30.1, 16.4, 9.6 };
                        break;
                    case 5:
                        av_M0Rksfi = new List<double> { 29.1, 28.0, 26.9, 26.3 };
                        break;
                }
            }
            else
            {
                // For materials of 500 and up, each entry is larger than the entry at the same
                // size and position in the tables above. For example, size 1 av_NRksfi starts at
                // 4.0 instead of 1.2, and size 5 av_M0Rksfi starts at 194.7 instead of 29.1.
                switch (ankerDimensionId)
                {
                    case 1:
                        av_NRksfi = new List<double> { 4.0, 2.9, 1.8, 1.2 };
                        break;
                    case 2:
                        av_NRksfi = new List<double> { 6.9, 5.0, 3.1, 2.1 };
                        break;
                    case 3:
                        av_NRksfi = new List<double> { 11.0, 8.0, 4.9, 3.4 };
                        break;
                    case 4:
                        av_NRksfi = new List<double> { 18.1, 13.1, 8.1, 5.6 };
                        break;
                    case 5:
                        av_NRksfi = new List<double> { 36.9, 27.4, 17.9, 13.1 };
                        break;
                }

                switch (ankerDimensionId)
                {
                    case 1:
                        av_VRksfi = new List<double> { 8.5, 6.2, 3.9, 2.8 };
                        break;
                    case 2:
                        av_VRksfi = new List<double> { 17.6, 12.6, 7.5, 5.0 };
                        break;
                    case 3:
                        av_VRksfi = new List<double> { 32.0, 22.6, 13.1, 8.4 };
                        break;
                    case 4:
                        av_VRksfi = new List<double> { 52.6, 37.1, 21.5, 13.8 };
                        break;
                    case 5:
                        av_VRksfi = new List<double> { 73.5, 51.8, 30.1, 19.2 };
                        break;
                }

                switch (ankerDimensionId)
                {
                    case 1:
                        av_M0Rksfi = new List<double> { 8.7, 6.3, 4.0, 2.8 };
                        break;
                    case 2:
                        av_M0Rksfi = new List<double> { 22.7, 16.2, 9.7, 6.5 };
                        break;
                    case 3:
                        av_M0Rksfi = new List<double> { 49.8, 35.1, 20.4, 13.0 };
                        break;
                    case 4:
                        av_M0Rksfi = new List<double> { 111.5, 78.6, 45.6, 29.2 };
                        break;
                    case 5:
                        av_M0Rksfi = new List<double> { 194.7, 137.2, 79.7, 50.9 };
                        break;
                }
            }
        }
    }
}
