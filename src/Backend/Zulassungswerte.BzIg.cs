/*
 * Fills the shared approval-value fields of Zulassungswerte for one anchor family, selected by
 * ankerListeId 41000, 42000 or 43000, ankerDimensionId 1 to 4 and ankerMaterialId. setBZ_IG reads
 * those three ids, which must already be set, and the mounting type and concrete state currently
 * selected in MainWindow.mainViewModel.InputViewModel. It then writes geometry, installation, edge
 * and spacing, partial-factor, resistance and fire values in a fixed order. Later blocks overwrite
 * some values written by earlier ones, so the order of the blocks decides the final result. Any id
 * outside the listed cases skips the matching switch and leaves those fields as they were.
 */
using System;
using System.Collections.Generic;

namespace AnchorDesign.Backend
{
    public partial class Zulassungswerte
    {
        /// <summary>
        /// Sets every value through the partial class's fields rather than returning anything, so
        /// callers read the results from the fields afterwards. The method reads the global view
        /// model several times, so the mounting and concrete selections must not change while it
        /// runs. Flags that are only set in some branches, such as property_tieferSetzen or
        /// property_Innengewinde, keep their earlier value in the other branches.
        /// </summary>
        private void setBZ_IG()
        {
            // Approval and assessment document identifiers are fixed strings for this family, the
            // same for every list, dimension and material id.
            av_Nummer = "ETA-99/0010";
            av_EAD = "EAD 330232-00-0601";
            av_NummerUriMKTde = "https://manufacturer.example/docs/zul_eta_bzplus_deu.pdf";
            av_NummerUriMKTen = "https://manufacturer.example/docs/zul_eta_bzplus_eng.pdf";

            // Fixed capability flags for all three lists, set before the list-specific flags
            // below.
            property_crackedConcrete = true;
            property_fire = true;
            property_AMohneKonterungMoeglich = false;
            property_ohneSpaltbewehrung = false;
            // Counter-holding at the concrete is allowed only when both conditions hold: list
            // 41000 and mounting type Id 1. Every other combination explicitly gets false, so a
            // true value from an earlier call does not carry over.
            if (ankerListeId == 41000 && MainWindow.mainViewModel.InputViewModel.SelectedMontageart.Id == 1)
            {
                property_AMKonterungAmBetonMoeglich = true;
            }
            else
            {
                property_AMKonterungAmBetonMoeglich = false;
            }
            // Only mounting type Id 1 touches this flag. For any other mounting type it keeps
            // whatever value it already held.
            if (MainWindow.mainViewModel.InputViewModel.SelectedMontageart.Id == 1)
            {
                property_tieferSetzen = false;
            }
            // Set to true only for list 41000 and never reset to false here, so the value for
            // 42000 and 43000 depends on earlier state.
            if (ankerListeId == 41000)
            {
                property_Innengewinde = true;
            }


            // Thread size, wrench size, nut height and diameter, drill diameter and the two
            // clearance-hole diameters for each dimension. av_df_vm and av_df_dm are not used
            // directly; the mounting-type block further down copies one of them into av_df.
            switch (ankerDimensionId)
            {
                case 1:
                    av_MGewinde = 6;
                    av_SW = 10;
                    av_Mutterhoehe = 5;
                    av_Mutterdurchmesser = 11.05;
                    av_d0 = 8;
                    av_df_vm = 7;
                    av_df_dm = 9;

                    break;
                case 2:
                    av_MGewinde = 8;
                    av_SW = 13;
                    av_Mutterhoehe = 6.5;
                    av_Mutterdurchmesser = 14.38;
                    av_d0 = 10;
                    av_df_vm = 9;
                    av_df_dm = 12;
                    break;
                case 3:
                    av_MGewinde = 10;
                    av_SW = 17;
                    av_Mutterhoehe = 8;
                    av_Mutterdurchmesser = 18.9;
                    av_d0 = 12;
                    av_df_vm = 12;
                    av_df_dm = 14;
                    break;
                case 4:
                    av_MGewinde = 12;
                    av_SW = 19;
                    av_Mutterhoehe = 10;
                    av_Mutterdurchmesser = 21.1;
                    av_d0 = 16;
                    av_df_vm = 14;
                    av_df_dm = 18;
                    break;
                default:
                    break;
            }

            // Called after av_MGewinde is set for the dimension, so the washer lookup can rely on
            // it. For list 43000 the washer diameter written in the next switch comes after this
            // call, so any value the call stored in that field is replaced there.
            getUScheibe("DIN_125");

            // Installation torque and a first minimum fixture thickness per list and dimension. A
            // material id below 500 selects the first torque, any other id the second. For
            // example, list 42000 dimension 4 gives av_Tinst 55 below 500 and 100 otherwise. Some
            // of these av_tfixmin values are overwritten later when the mounting type is not Id 1.
            switch (ankerListeId)
            {
                case 41000: // IG IGE
                    switch (ankerDimensionId)
                    {
                        case 1:
                            av_tfixmin = 1;
                            if (ankerMaterialId < 500)
                            {
                                av_Tinst = 8;
                            }
                            else
                            {
                                av_Tinst = 8;
                            };
                            break;
                        case 2:
                            av_tfixmin = 1;
                            if (ankerMaterialId < 500)
                            {
                                av_Tinst = 25;
                            }
                            else
                            {
                                av_Tinst = 25;
                            };
                            break;

                        case 3:
                            av_tfixmin = 1;

                            if (ankerMaterialId < 500)
                            {
                                av_Tinst = 30;
                            }
                            else
                            {
                                av_Tinst = 40;
                            };
                            break;
                        case 4:
                            av_tfixmin = 1;

                            if (ankerMaterialId < 500)
                            {
                                av_Tinst = 45;
                            }
                            else
                            {
                                av_Tinst = 80;
                            };
                            break;
                        default:
                            break;
                    };
                    break; // IG IGE
                case 42000: // IA IN
                    switch (ankerDimensionId)
                    {
                        case 1:
                            av_tfixmin = 1;
                            if (ankerMaterialId < 500)
                            {
                                av_Tinst = 10;
                            }
                            else
                            {
                                av_Tinst = 15;
                            };
                            break;
                        case 2:
                            av_tfixmin = 1;
                            if (ankerMaterialId < 500)
                            {
                                av_Tinst = 30;
                            }
                            else
                            {
                                av_Tinst = 40;
                            };
                            break;

                        case 3:
                            av_tfixmin = 1;

                            if (ankerMaterialId < 500)
                            {
                                av_Tinst = 30;
                            }
                            else
                            {
                                av_Tinst = 50;
                            };
                            break;
                        case 4:
                            av_tfixmin = 1;

                            if (ankerMaterialId < 500)
                            {
                                av_Tinst = 55;
                            }
                            else
                            {
                                av_Tinst = 100;
                            };
                            break;
                        default:
                            break;
                    };
                    break; // IA IN
                case 43000: // IR
                    switch (ankerDimensionId)
                    {
                        case 1:
                            av_tfixmin = 5;
                            if (ankerMaterialId < 500)
                            {
                                av_Tinst = 10;
                            }
                            else
                            {
                                av_Tinst = 12;
                            };
                            // Written after getUScheibe, so for this list the diameter set here is
                            // the one left in the field.
                            av_DurchmesserUScheibe = 17.3;
                            break;
                        case 2:
                            av_tfixmin = 7;
                            if (ankerMaterialId < 500)
                            {
                                av_Tinst = 25;
                            }
                            else
                            {
                                av_Tinst = 25;
                            };
                            av_DurchmesserUScheibe = 21.5;
                            break;

                        case 3:
                            av_tfixmin = 8;

                            if (ankerMaterialId < 500)
                            {
                                av_Tinst = 40;
                            }
                            else
                            {
                                av_Tinst = 45;
                            };
                            av_DurchmesserUScheibe = 25.9;
                            break;
                        case 4:
                            av_tfixmin = 9;

                            if (ankerMaterialId < 500)
                            {
                                av_Tinst = 50;
                            }
                            else
                            {
                                av_Tinst = 60;
                            };
                            av_DurchmesserUScheibe = 30.9;
                            break;
                        default:
                            break;
                    };
                    break; // IR
                default:
                    break;
            }


            // The mounting type picks the clearance hole and the diameters used for the fixture
            // and the drill hole. For dimension 2, mounting type Id 1 gives av_df 9,
            // av_dA_Anbauteil 8 (the thread size) and av_dA_Bohrloch 10. Any other mounting type
            // gives av_df 12 and both diameters 10 (the drill diameter).
            if (MainWindow.mainViewModel.InputViewModel.SelectedMontageart.Id == 1)
            {
                av_df = av_df_vm;
                av_dA_Anbauteil = av_MGewinde;
                av_dA_Bohrloch = av_d0;
            }
            else
            {
                // In this branch the nested switch overwrites av_tfixmin from the torque block and
                // also sets av_tfixminred. In the Id 1 branch av_tfixminred is not assigned in
                // this method.
                av_df = av_df_dm;
                av_dA_Anbauteil = av_d0;
                av_dA_Bohrloch = av_d0;


                // For example, list 41000 dimension 3 first received av_tfixmin 1 above and ends
                // here with av_tfixmin 8, av_Lig 15 and av_tfixminred 1. av_Lig is assigned only
                // on this path, that is list 41000 with a mounting type other than Id 1.
                switch (ankerListeId)
                {
                    case 41000:  // IG IGE
                        switch (ankerDimensionId)
                        {
                            case 1:
                                av_tfixmin = 5;
                                av_Lig = 9;
                                break;
                            case 2:
                                av_tfixmin = 7;
                                av_Lig = 12;
                                break;
                            case 3:
                                av_tfixmin = 8;
                                av_Lig = 15;
                                break;
                            case 4:
                                av_tfixmin = 9;
                                av_Lig = 18;
                                break;
                            default:
                                break;
                        };
                        // Set after the dimension switch, so list 41000 gets 1 even for an unknown
                        // dimension id.
                        av_tfixminred = 1;
                        break;
                    case 42000: // IA IN 
                        switch (ankerDimensionId)
                        {
                            case 1:
                                av_tfixmin = 5;

                                break;
                            case 2:
                                av_tfixmin = 7;

                                break;
                            case 3:
                                av_tfixmin = 8;

                                break;
                            case 4:
                                av_tfixmin = 9;

                                break;
                            default:
                                break;
                        };
                        av_tfixminred = 1;
                        break;
                    // List 43000 takes both the minimum and the reduced fixture thickness from the
                    // dimension, for example 14 and 8 for dimension 3.
                    case 43000:
                        switch (ankerDimensionId)
                        {
                            case 1:
                                av_tfixmin = 9;
                                av_tfixminred = 5;
                                break;
                            case 2:
                                av_tfixmin = 12;
                                av_tfixminred = 7;
                                break;
                            case 3:
                                av_tfixmin = 14;
                                av_tfixminred = 8;
                                break;
                            case 4:
                                av_tfixmin = 16;
                                av_tfixminred = 9;
                                break;
                            default:
                                break;
                        };
                        break;
                    default:
                        break;
                }
            }


            // Tabelle 4: IG IA IN
            //		    IG IA
            // 			IN 10 - 16
            // Tabelle 6:	IGE
            switch (ankerDimensionId)
            {
                // Effective embedment depth, drill-hole depth and standard minimum member
                // thickness per dimension, the same for all three lists and both mounting types.
                case 1:
                    av_hef = 45;
                    av_h1 = 60;
                    av_hmin_std = 100;
                    break;
                case 2:
                    av_hef = 58;
                    av_h1 = 75;
                    av_hmin_std = 120;
                    break;
                case 3:
                    av_hef = 65;
                    av_h1 = 90;
                    av_hmin_std = 130;
                    break;
                case 4:
                    av_hef = 80;
                    av_h1 = 105;
                    av_hmin_std = 160;
                    break;
                default:
                    break;
            }


            // Copied only after the switch, so these fields hold the values of the dimension just
            // chosen. For an unknown dimension they copy whatever av_hef and av_hmin_std held
            // before.
            av_hefMin = av_hef;
            av_hmin = av_hmin_std;

            // Tab 10 Zeile 1
            typeCalc_RandAchs = 1;

            // Angaben für ungerissenen Beton 
            if (MainWindow.mainViewModel.InputViewModel.SelectedBetonZustand.Id == 0)  // ungerissener Beton
            {
                // Concrete-state Id 0 selects the uncracked values. Every other Id falls into the
                // cracked branch below.
                switch (ankerDimensionId)
                {
                    case 1:
                        av_smin = 50;
                        av_c = 60;
                        av_cmin = 50;
                        av_s = 75;
                        break;
                    case 2:
                        av_smin = 60;
                        av_c = 80;
                        av_cmin = 60;
                        av_s = 100;
                        break;
                    case 3:
                        av_smin = 70;
                        av_c = 100;
                        av_cmin = 70;
                        av_s = 100;
                        break;
                    case 4:
                        av_smin = 80;
                        av_c = 120;
                        av_cmin = 80;
                        av_s = 120;
                        break;
                    default:
                        break;
                }
            }
            else // gerissener Beton
            {
                // The cracked values are mostly larger than the uncracked ones. For dimension 4,
                // av_c grows from 120 to 160, av_cmin from 80 to 100 and av_s from 120 to 210,
                // while av_smin stays at 80.
                switch (ankerDimensionId)
                {
                    case 1:
                        av_smin = 50;
                        av_c = 80;
                        av_cmin = 50;
                        av_s = 115;
                        break;
                    case 2:
                        av_smin = 60;
                        av_c = 100;
                        av_cmin = 60;
                        av_s = 155;
                        break;
                    case 3:
                        av_smin = 65;
                        av_c = 120;
                        av_cmin = 70;
                        av_s = 170;
                        break;
                    case 4:
                        av_smin = 80;
                        av_c = 160;
                        av_cmin = 100;
                        av_s = 210;
                        break;
                    default:
                        break;
                }
            }


            //Tab. 7 Partialfaktoren, TEIL B: IG IA IN
            //Konstruktiver Stahl, Festigkeitsklasse 8.8
            if (ankerMaterialId < 500)
            {
                // Material ids below 500 use these steel partial factors. The tensile, shear and
                // bending resistances then depend on the dimension and, for shear and bending, on
                // whether the mounting type Id is 0.
                av_gammaMsN = 1.5;
                av_gammaMsV = 1.25;
                av_gammaMsM = 1.25;
                switch (ankerDimensionId)
                {
                    case 1: // Tab. 8
                        av_NRks = 16.1;
                        // This test uses mounting type Id 0, while the geometry block above tests
                        // Id 1. Any Id other than 0 therefore takes the else values here.
                        if (MainWindow.mainViewModel.InputViewModel.SelectedMontageart.Id == 0)  // Tab. 9
                        {
                            av_V0Rks = 5.1;
                            av_M0Rks = 36;
                        }
                        else
                        {
                            av_V0Rks = 5.8;
                            av_M0Rks = 12.2;
                        }
                        break;
                    case 2: // Tab. 8
                        av_NRks = 22.6;
                        if (MainWindow.mainViewModel.InputViewModel.SelectedMontageart.Id == 0)  // Tab. 9
                        {
                            av_V0Rks = 7.6;
                            av_M0Rks = 53.2;
                        }
                        else
                        {
                            av_V0Rks = 6.9;
                            av_M0Rks = 30;
                        }
                        break;
                    case 3: // Tab. 8
                        av_NRks = 26;
                        if (MainWindow.mainViewModel.InputViewModel.SelectedMontageart.Id == 0)  // Tab. 9
                        {
                            av_V0Rks = 10.8;
                            av_M0Rks = 76;
                        }
                        else
                        {
                            av_V0Rks = 10.4;
                            av_M0Rks = 59.8;
                        }
                        break;
                    case 4: // Tab. 8
                        av_NRks = 56.6;
                        if (MainWindow.mainViewModel.InputViewModel.SelectedMontageart.Id == 0)  // Tab. 9
                        {
                            av_V0Rks = 24.3;
                            av_M0Rks = 207;
                        }
                        else
                        {
                            av_V0Rks = 25.8;
                            av_M0Rks = 104.6;
                        }
                        break;
                    default:
                        break;
                }
            }
            else
            {// Tabelle 7 TEIL B: NICHT konstruktiver Stahl, Festigkeitsklasse, Tab. 8
             // Tabelle 8 Teil A
                av_gammaMsN = 1.87;
                // av_gammaMsM is reset to 1.25 before the dimension switch, so the 1.56 set below
                // for mounting types other than Id 0 never carries over to a later call with Id 0.
                av_gammaMsV = 1.25;
                av_gammaMsM = 1.25;
                switch (ankerDimensionId)
                {
                    case 1:
                        av_NRks = 14.1;
                        if (MainWindow.mainViewModel.InputViewModel.SelectedMontageart.Id == 0)  // Tab. 9
                        {
                            av_V0Rks = 7.3;
                            av_M0Rks = 28.2;
                        }
                        else
                        {
                            av_V0Rks = 5.7;
                            av_M0Rks = 10.7;
                            // Only this material class combined with a mounting type other than Id
                            // 0 raises the bending partial factor. Dimension 1 with mounting Id 0
                            // keeps 1.25.
                            av_gammaMsM = 1.56; // Tab. 7
                        }
                        break;
                    case 2:
                        av_NRks = 25.6;
                        if (MainWindow.mainViewModel.InputViewModel.SelectedMontageart.Id == 0)  // Tab. 9
                        {
                            av_V0Rks = 7.6;
                            av_M0Rks = 44.3;
                        }
                        else
                        {
                            av_V0Rks = 9.2;
                            av_M0Rks = 26.2;
                            av_gammaMsM = 1.56; // Tab. 7
                        }
                        break;
                    case 3:
                        av_NRks = 35.8;
                        if (MainWindow.mainViewModel.InputViewModel.SelectedMontageart.Id == 0)  // Tab. 9
                        {
                            av_V0Rks = 9.7;
                            av_M0Rks = 69.9;
                        }
                        else
                        {
                            av_V0Rks = 10.6;
                            av_M0Rks = 52.3;
                            av_gammaMsM = 1.56; // Tab. 7
                        }
                        break;
                    case 4:
                        av_NRks = 59;
                        if (MainWindow.mainViewModel.InputViewModel.SelectedMontageart.Id == 0)  // Tab. 9
                        {
                            av_V0Rks = 29.6;
                            av_M0Rks = 191.2;
                        }
                        else
                        {
                            av_V0Rks = 23.6;
                            av_M0Rks = 91.6;
                            av_gammaMsM = 1.56; // Tab. 7
                        }
                        break;
                    default:
                        break;
                }
            }

            // Tabelle 7 Partialfaktoren, TEIL A alle Typen
            av_gammaInstN = 1.2;

            // The pull-out values are stored as single-element lists, one for cracked and one for
            // uncracked concrete. Each call creates new list objects, so no list instance is
            // shared between calls.
            av_powPsiC_cr = 0.5;
            switch (ankerDimensionId)
            {
                case 1:
                    av_NRkp_cr = new List<double>(new double[] { 5 });
                    av_NRkp_ucr = new List<double>(new double[] { 12 });
                    break;
                case 2:
                    av_NRkp_cr = new List<double>(new double[] { 9 });
                    av_NRkp_ucr = new List<double>(new double[] { 16 });
                    break;
                case 3:
                    av_NRkp_cr = new List<double>(new double[] { 12 });
                    av_NRkp_ucr = new List<double>(new double[] { 20 });
                    break;
                case 4:
                    av_NRkp_cr = new List<double>(new double[] { 20 });
                    av_NRkp_ucr = new List<double>(new double[] { 30 });
                    break;
                default:
                    break;
            }


            // Starts true and is cleared below for uncracked concrete, so it stays true only in
            // the cracked case.
            property_Spalten2 = true;

            // Abschnitt 4.2.4.2
            av_ccrSp1_std = 1.5 * Av_hef;
            // Both characteristic edge distances scale the value read through Av_hef by fixed
            // factors. If that value is 45 (dimension 1), av_ccrSp1_std is 67.5 and av_ccrSp2_std
            // is 112.5.
            av_ccrSp2_std = 2.5 * Av_hef;

            switch (ankerDimensionId)
            {
                case 1:
                    av_N0RkSp1_std = 9;
                    av_N0RkSp2_std = 12;
                    break;
                case 2:
                    av_N0RkSp1_std = 12;
                    av_N0RkSp2_std = 16;
                    break;
                case 3:
                    av_N0RkSp1_std = 16;
                    av_N0RkSp2_std = 20;
                    break;
                case 4:
                    av_N0RkSp1_std = 25;
                    av_N0RkSp2_std = 30;
                    break;
                default:
                    break;
            }

            // For uncracked concrete the first splitting case is dropped: its resistance becomes 0
            // and its edge distance takes the larger of the two. With positive values that is
            // always the 2.5 factor, so 67.5 and 112.5 give 112.5. This step must follow the
            // dimension switch, otherwise that switch would restore the resistance.
            if (MainWindow.mainViewModel.InputViewModel.SelectedBetonZustand.Id == 0) // ungerissener Beton
            {
                property_Spalten2 = false;
                av_N0RkSp1_std = 0;
                av_ccrSp1_std = Math.Max(av_ccrSp1_std, av_ccrSp2_std);
            }

            // Tab 11 Querlast
            switch (ankerDimensionId)
            {
                // Dimensions 1 and 2 share 1.5. Every other id, including ids outside 1 to 4, gets
                // 2.0 because this default case assigns a value, unlike the other defaults in this
                // method.
                case 1:
                case 2:
                    av_k8 = 1.5;
                    break;
                default:
                    av_k8 = 2.0;
                    break;
            }

            // Both values are derived from fields set earlier in this method, so they must stay
            // after the embedment-depth and geometry switches.
            av_lf = Av_hef; // Verankerungstiefe
            av_dnom = av_d0;

            // The fire-resistance lists follow the same material split at id 500 as the partial
            // factors. Each dimension has four values, and they fall from the first entry to the
            // last.
            if (ankerMaterialId < 500)
            {
                // Tab. 15: konstruktiver Stahl: IG IA IN
                switch (ankerDimensionId)
                {
                    case 1:
                        av_NRksfi = new List<double>(new double[] { 0.7, 0.6, 0.5, 0.4 });
                        break;
                    case 2:
                        av_NRksfi = new List<double>(new double[] { 1.4, 1.2, 0.9, 0.8 });
                        break;
                    case 3:
                        av_NRksfi = new List<double>(new double[] { 2.5, 2.0, 1.5, 1.3 });
                        break;
                    case 4:
                        av_NRksfi = new List<double>(new double[] { 3.7, 2.9, 2.2, 1.8 });
                        break;
                    default:
                        break;
                }
                av_VRksfi = new List<double>();
                // After this assignment av_VRksfi and av_NRksfi refer to the same list object, so
                // changing the contents of one also changes the other.
                av_VRksfi = av_NRksfi;

                // Tab 16 Zeile 1
                switch (ankerDimensionId)
                {
                    case 1:
                        av_M0Rksfi = new List<double>(new double[] { 0.5, 0.4, 0.4, 0.3 });
                        break;
                    case 2:
                        av_M0Rksfi = new List<double>(new double[] { 1.4, 1.2, 0.9, 0.8 });
                        break;
                    case 3:
                        av_M0Rksfi = new List<double>(new double[] { 3.3, 2.6, 2.0, 1.6 });
                        break;
                    case 4:
                        av_M0Rksfi = new List<double>(new double[] { 5.7, 4.6, 3.4, 2.8 });
                        break;
                    default:
                        break;
                }
            }
            else
            {
                // Tab. 15: NICHT konstruktiver Stahl
                switch (ankerDimensionId)
                {
                    case 1:
                        av_NRksfi = new List<double>(new double[] { 2.9, 1.9, 1.0, 0.5 });
                        break;
                    case 2:
                        av_NRksfi = new List<double>(new double[] { 5.4, 3.8, 2.1, 1.3 });
                        break;
                    case 3:
                        av_NRksfi = new List<double>(new double[] { 8.7, 6.3, 3.9, 2.7 });
                        break;
                    case 4:
                        av_NRksfi = new List<double>(new double[] { 12.6, 9.2, 5.7, 4.0 });
                        break;
                    default:
                        break;
                }
                av_VRksfi = new List<double>();
                // As in the other material branch, shear and tension fire values share one list
                // object from here on.
                av_VRksfi = av_NRksfi;

                // Tab 16 Zeile 1
                switch (ankerDimensionId)
                {
                    // For material ids 500 and above the bending fire values are several times
                    // larger than those for ids below 500. For dimension 1 the first entry is 2.2
                    // here against 0.5 there.
                    case 1:
                        av_M0Rksfi = new List<double>(new double[] { 2.2, 1.5, 0.7, 0.4 });
                        break;
                    case 2:
                        av_M0Rksfi = new List<double>(new double[] { 5.5, 3.9, 2.2, 1.3 });
                        break;
                    case 3:
                        av_M0Rksfi = new List<double>(new double[] { 11.2, 8.1, 5.1, 3.5 });
                        break;
                    case 4:
                        av_M0Rksfi = new List<double>(new double[] { 19.6, 14.3, 8.9, 6.2 });
                        break;
                    default:
                        break;
                }
            }
        }
    }
}
