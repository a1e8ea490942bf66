/*
 * Fills the shared approval-value fields of the Zulassungswerte partial class for three variants
 * of one approval: setVMH_A, setVMH_IG (which sets property_Innengewinde) and setVMH_Bst (which
 * sets type_Rebar). Each method follows the same path. It writes fixed identifiers and feature
 * flags, then may reset the drill type in the static view model. Next it calls its getWerte_*
 * loader, picks av_gammaInstN from the hole and drill selection, and fills temperature-indexed
 * bond-strength lists keyed by ankerDimensionId and the 100-year toggle. It finishes with seismic
 * or length values derived from fields set earlier. State is shared through class fields and
 * MainWindow.mainViewModel, which these methods both read and write, so the order of steps inside
 * each method matters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace AnchorDesign.Backend
{
    public partial class Zulassungswerte
    {
        /// <summary>
        /// Configures the variant that gets seismic data for both C1 and C2 categories; it relies
        /// on ankerDimensionId, ankerMaterialId and ankerFestigkeitId already being set, and on the
        /// view model being available through MainWindow.mainViewModel.
        /// </summary>
        private void setVMH_A()
        {
            // All three methods in this file assign the approval number, assessment document and
            // both document link fields with identical strings.
            av_Nummer = "ETA-17/0716";
            av_EAD = "EAD 330499-02-0601 (11/2023)";
            av_NummerUriMKTde = "https://docs.example/uploads/2024/10/ETA-17-0716_VMH_de_01.08.24.pdf";
            av_NummerUriMKTen = "https://docs.example/uploads/2024/10/ETA-17-0716_VMH_en_01.08.24.pdf";

            type_ChemicalAnchor = true;

            property_crackedConcrete = true;
            property_variableAnchorageDepth = true;
            property_gapFilling = true;
            property_seismic = true;

            // When Bohrverfahren Id 0 is selected, both the local av_Autobohrer and the view
            // model's Bohrertyp are forced to 0. This must happen before the av_gammaInstN
            // selection below, which reads Bohrertyp, so in that case the 1.2 branch can never be
            // taken.
            if (MainWindow.mainViewModel.InputViewModel.SelectedBohrverfahren.Id == 0)
            {
                av_Autobohrer = 0;
                MainWindow.mainViewModel.Bohrertyp = 0;
            }
            av_ReingungsMethode = 1;
            property_100Jahre = true;
            

            // Writes back into the input view model. With Montageart Id 0 and the gap
            // recommendation checked, the gap default and both gap-filled flags are switched on,
            // so the UI state changes as a side effect of loading values.
            if (MainWindow.mainViewModel.InputViewModel.SelectedMontageart.Id == 0 && MainWindow.mainViewModel.InputViewModel.GapRecChecked)
            {
                gapDefault = true;
                MainWindow.mainViewModel.InputViewModel.GapFilled = true;
                MainWindow.mainViewModel.InputViewModel.GapLLfilled = true;
            }

            // Called after the flags are set and before any derived value. The lines below read
            // av_MGewinde, av_NRks, av_gammaMsN, av_V0Rks and av_gammaMsV, so whatever this loader
            // writes to them feeds those results.
            getWerte_A_2024();

            // Derived directly from the thread size loaded above, e.g. av_MGewinde 12 gives
            // av_dfSeis 13.
            av_dfSeis = av_MGewinde + 1;

            // Bohrlochart Id 2 takes precedence over the drill type. Otherwise Bohrertyp 2 gives
            // 1.2, and any other type gives 1. For example, Bohrlochart 1 with Bohrertyp 2 yields
            // 1.2, but if Bohrverfahren Id 0 reset Bohrertyp above, the result is 1.
            if (MainWindow.mainViewModel.InputViewModel.SelectedBohrlochart.Id == 2)
            {
                av_gammaInstN = 1.4;
            }
            else
            {
                if(MainWindow.mainViewModel.Bohrertyp == 2)
                {
                    av_gammaInstN = 1.2;
                }
                else
                {
                    av_gammaInstN = 1;
                }
            }

            // The 100-year toggle selects a two-entry temperature range. Otherwise four entries
            // are used. av_LTemp, av_KTemp, av_tauRkucr, av_tauRkcr and av_psi0sus are read index
            // by index, so every list built in one branch must have the same length.
            if (MainWindow.mainViewModel.InputViewModel.Jahre100ButtonChecked)
            {
                av_LTemp = new List<double>() { 24, 50 };
                av_KTemp = new List<double>() { 40, 80 };

                // Values depend only on ankerDimensionId 1 to 8. For any other id, no case matches
                // and both bond-strength lists keep whatever they held before this call.
                switch (ankerDimensionId)
                {
                    case 1:
                        av_tauRkucr = new List<double>() { 17, 17 };
                        av_tauRkcr = new List<double>() { 5.5, 5.5 };
                        break;
                    case 2:
                        av_tauRkucr = new List<double>() { 17, 17 };
                        av_tauRkcr = new List<double>() { 6, 6 };
                        break;

                    case 3:
                        av_tauRkucr = new List<double>() { 16, 16 };
                        av_tauRkcr = new List<double>() { 6.5, 6.5 };
                        break;
                    case 4:
                        av_tauRkucr = new List<double>() { 15, 15 };
                        av_tauRkcr = new List<double>() { 6.5, 6.5 };
                        break;

                    case 5:
                        av_tauRkucr = new List<double>() { 14, 14 };
                        av_tauRkcr = new List<double>() { 6.5, 6.5 };
                        break;

                    case 6:
                        av_tauRkucr = new List<double>() { 13, 13 };
                        av_tauRkcr = new List<double>() { 6.5, 6.5 };
                        break;
                    case 7:
                        av_tauRkucr = new List<double>() { 13, 13 };
                        av_tauRkcr = new List<double>() { 6.5, 6.5 };
                        break;
                    case 8:
                        av_tauRkucr = new List<double>() { 13, 13 };
                        av_tauRkcr = new List<double>() { 6.5, 6.5 };
                        break;
                }

                // The reduction factor list mirrors the two temperature entries: index 0 pairs
                // with av_LTemp 24 and av_KTemp 40.
                av_psi0sus = new List<double>() { 0.9, 0.87 };

            }
            else
            {
                // Four temperature pairs. For dimension 3, for instance, index 2 (72/120) pairs
                // av_tauRkucr 14 with av_tauRkcr 7.
                av_LTemp = new List<double>() { 24, 50, 72, 100 };
                av_KTemp = new List<double>() { 40, 80, 120, 160 };

                switch (ankerDimensionId)
                {
                    case 1:
                        av_tauRkucr = new List<double>() { 17, 17, 15, 12 };
                        av_tauRkcr = new List<double>() { 7, 7, 6, 5.5 };
                        break;
                    case 2:
                        av_tauRkucr = new List<double>() { 17, 17, 14, 11 };
                        av_tauRkcr = new List<double>() { 7.5, 7.5, 6.5, 5.5 };
                        break;

                    case 3:
                        av_tauRkucr = new List<double>() { 16, 16, 14, 11 };
                        av_tauRkcr = new List<double>() { 8, 8, 7, 6 };
                        break;
                    case 4:
                        av_tauRkucr = new List<double>() { 15, 15, 13, 10 };
                        av_tauRkcr = new List<double>() { 9, 9, 7.5, 6.5 };
                        break;

                    case 5:
                        av_tauRkucr = new List<double>() { 14, 14, 12, 9.5 };
                        av_tauRkcr = new List<double>() { 8.5, 8.5, 7, 6 };
                        break;

                    case 6:
                        av_tauRkucr = new List<double>() { 13, 13, 12, 9 };
                        av_tauRkcr = new List<double>() { 7, 7, 6, 5.5 };
                        break;
                    case 7:
                        av_tauRkucr = new List<double>() { 13, 13, 11, 9 };
                        av_tauRkcr = new List<double>() { 7, 7, 6, 5.5 };
                        break;
                    case 8:
                        av_tauRkucr = new List<double>() { 13, 13, 11, 9 };
                        av_tauRkcr = new List<double>() { 7, 7, 6, 5.5 };
                        break;

                }

                // Four factors, one per temperature pair, so their count matches the four-entry
                // lists above.
                av_psi0sus = new List<double>() { 0.9, 0.87, 0.75, 0.66 };
            }

            // The uncracked exponent is copied from the cracked one, so both are 0.1 and changing
            // one line requires changing only this value.
            av_powPsiC_cr = 0.1;
            av_powPsiC_ucr = av_powPsiC_cr;

            // All four seismic category flags start true and are then narrowed by material,
            // strength and dimension.
            property_diameterC1 = true;
            property_diameterC2 = true;
            property_steelC1 = true;
            property_steelC2 = true;

            // Material id 400 always loses C2 steel capacity, whatever its strength. For other
            // materials, C2 is kept only for strength ids 880, 70 or 80; for example, strength id
            // 50 clears it.
            if(ankerMaterialId == 400)
            {
                property_steelC2 = false;
            }
            else
            {
                if(ankerFestigkeitId != 880 && ankerFestigkeitId != 70 && ankerFestigkeitId != 80)
                {
                    property_steelC2 = false;
                }
            }

            // C2 diameter data is kept only for dimensions 3 to 6. This matches the C2 bond and
            // displacement values, which are assigned only for those dimensions below.
            if(ankerDimensionId < 3 || ankerDimensionId > 6)
            {
                property_diameterC2 = false;
            }

            // The seismic tension resistance, safety factor and install factor for both categories
            // are plain copies of the static values. They therefore reflect av_gammaInstN as
            // chosen above, and must stay after that selection.
            av_NRks_eq1 = av_NRks;
            av_gammaMsN_eq1 = av_gammaMsN;
            av_NRks_eq2 = av_NRks;
            av_gammaMsN_eq2 = av_gammaMsN;
            av_gammaInst_eq1 = av_gammaInstN;
            av_gammaInst_eq2 = av_gammaInstN;

            // The C1 bond lists follow the same two/four-entry rule as the static ones. av_tauRkC2
            // is assigned only for dimensions 3 to 6; for other ids it is left untouched, in line
            // with property_diameterC2 being false there.
            if (MainWindow.mainViewModel.InputViewModel.Jahre100ButtonChecked)
            {
                switch (ankerDimensionId)
                {
                    case 1:
                        av_tauRkC1 = new List<double>() { 5.5, 5.5 };
                        break;
                    case 2:
                        av_tauRkC1 = new List<double>() { 6, 6 };
                        break;
                    case 3:
                        av_tauRkC1 = new List<double>() { 6.5, 6.5 };
                        av_tauRkC2 = new List<double>() { 3.6, 3.6 };
                        break;
                    case 4:
                        av_tauRkC1 = new List<double>() { 6.5, 6.5 };
                        av_tauRkC2 = new List<double>() { 3.5, 3.5 };
                        break;
                    case 5:
                        av_tauRkC1 = new List<double>() { 6.5, 6.5 };
                        av_tauRkC2 = new List<double>() { 3.3, 3.3 };
                        break;
                    case 6:
                        av_tauRkC1 = new List<double>() { 6.5, 6.5 };
                        av_tauRkC2 = new List<double>() { 2.3, 2.3 };
                        break;
                    case 7:
                        av_tauRkC1 = new List<double>() { 6.5, 6.5 };
                        break;
                    case 8:
                        av_tauRkC1 = new List<double>() { 6.5, 6.5 };
                        break;
                }
            }
            else
            {
                // Four-entry seismic lists. For dimension 4, index 3 gives C1 6.5 and C2 2.7,
                // alongside the static av_tauRkcr 6.5 at the same index.
                switch (ankerDimensionId)
                {
                    case 1:
                        av_tauRkC1 = new List<double>() { 7, 7, 6, 5.5 };
                        break;
                    case 2:
                        av_tauRkC1 = new List<double>() { 7.5, 7.5, 6.5, 5.5 };
                        break;
                    case 3:
                        av_tauRkC1 = new List<double>() { 8, 8, 7, 6 };
                        av_tauRkC2 = new List<double>() { 3.6, 3.6, 3.1, 2.5 };
                        break;
                    case 4:
                        av_tauRkC1 = new List<double>() { 9, 9, 7.5, 6.5 };
                        av_tauRkC2 = new List<double>() { 3.5, 3.5, 3, 2.7 };
                        break;
                    case 5:
                        av_tauRkC1 = new List<double>() { 8.5, 8.5, 7, 6 };
                        av_tauRkC2 = new List<double>() { 3.3, 3.3, 2.8, 2.5 };
                        break;
                    case 6:
                        av_tauRkC1 = new List<double>() { 7, 7, 6, 5.5 };
                        av_tauRkC2 = new List<double>() { 2.3, 2.3, 2, 1.8 };
                        break;
                    case 7:
                        av_tauRkC1 = new List<double>() { 7, 7, 6, 5.5 };
                        break;
                    case 8:
                        av_tauRkC1 = new List<double>() { 7, 7, 6, 5.5 };
                        break;
                }
            }

            
            // Seismic shear resistance is 70 % of the static steel shear value for both
            // categories. For example, av_V0Rks 40 gives 28 for eq1 and eq2.
            av_VRks_eq1 = 0.7 * av_V0Rks;
            av_gammaMsV_eq1 = av_gammaMsV;
            av_VRks_eq2 = 0.7 * av_V0Rks;
            av_gammaMsV_eq2 = av_gammaMsV;

            // Displacement values exist only for dimensions 3 to 6. Every other id, including ones
            // outside 1 to 8, falls to the default and gets 0.
            switch (ankerDimensionId)
            {
                case 3:
                    av_deltaNeq = 0.24;
                    av_deltaVeq = 3.6;
                    break;

                case 4:
                    av_deltaNeq = 0.27;
                    av_deltaVeq = 3;
                    break;
                case 5:
                    av_deltaNeq = 0.29;
                    av_deltaVeq = 3.1;
                    break;
                case 6:
                    av_deltaNeq = 0.27;
                    av_deltaVeq = 3.5;
                    break;

                default:
                    av_deltaNeq = 0;
                    av_deltaVeq = 0;
                    break;
            }
        }
        /// <summary>
        /// Configures the variant marked by property_Innengewinde, with dimension ids 1 to 15. It
        /// does not set the seismic flag or any seismic values, unlike the other two methods.
        /// </summary>
        private void setVMH_IG()
        {
            av_Nummer = "ETA-17/0716";
            av_EAD = "EAD 330499-02-0601 (11/2023)";
            av_NummerUriMKTde = "https://docs.example/uploads/2024/10/ETA-17-0716_VMH_de_01.08.24.pdf";
            av_NummerUriMKTen = "https://docs.example/uploads/2024/10/ETA-17-0716_VMH_en_01.08.24.pdf";
            type_ChemicalAnchor = true;

            property_crackedConcrete = true;

            // Same drill-type reset as in setVMH_A. It precedes the av_gammaInstN choice that
            // reads Bohrertyp.
            if (MainWindow.mainViewModel.InputViewModel.SelectedBohrverfahren.Id == 0)
            {
                av_Autobohrer = 0;
                MainWindow.mainViewModel.Bohrertyp = 0;
            }
            av_ReingungsMethode = 1;
            property_tieferSetzen = false;
            property_100Jahre = true;

            // Only ids above 9, i.e. 10 to 15, enable variable anchorage depth. Ids 1 to 9 leave
            // the flag as it was.
            av_Montage = 1;
            if (ankerDimensionId > 9)
            {
                property_variableAnchorageDepth = true;
            }

            property_Innengewinde = true;

            // Loads base values first, so the override below and the av_MGewinde check after it
            // see the loaded data.
            getWerte_IG();

            // Must follow getWerte_IG, because it replaces the moment resistance and its safety
            // factor. This happens only for strength id 50 with dimension 9 or 15.
            if (ankerFestigkeitId == 50)
            {
                if (ankerDimensionId == 9 || ankerDimensionId == 15)
                {
                    av_M0Rks = 454;
                    av_gammaMsM = 1.56;
                }
            }

            // Gap filling depends on the thread size read after loading: every size except 6
            // enables it.
            if (av_MGewinde != 6)
            {
                property_gapFilling = true;
            }

            // Same precedence as in setVMH_A: Bohrlochart Id 2 gives 1.4, then Bohrertyp 2 gives
            // 1.2, otherwise 1.
            if (MainWindow.mainViewModel.InputViewModel.SelectedBohrlochart.Id == 2)
            {
                av_gammaInstN = 1.4;
            }
            else
            {
                if (MainWindow.mainViewModel.Bohrertyp == 2)
                {
                    av_gammaInstN = 1.2;
                }
                else
                {
                    av_gammaInstN = 1;
                }
            }

            if (MainWindow.mainViewModel.InputViewModel.Jahre100ButtonChecked)
            {
                av_LTemp = new List<double>() { 24, 50 };
                av_KTemp = new List<double>() { 40, 80 };

                // Ids 10 to 15 share values with the lower ids: 10 with 1 and 2, 11 with 3 and 4,
                // 12 with 5 and 6, 13 with 7, 14 with 8, 15 with 9. Ids outside 1 to 15 match no
                // case and leave the lists unchanged.
                switch (ankerDimensionId)
                {
                    case 1:
                        av_tauRkucr = new List<double>() { 17, 17 };
                        av_tauRkcr = new List<double>() { 6, 6 };
                        break;
                    case 2:
                        av_tauRkucr = new List<double>() { 17, 17 };
                        av_tauRkcr = new List<double>() { 6, 6 };
                        break;
                    case 10:
                        av_tauRkucr = new List<double>() { 17, 17 };
                        av_tauRkcr = new List<double>() { 6, 6 };
                        break;

                    case 3:
                        av_tauRkucr = new List<double>() { 16, 16 };
                        av_tauRkcr = new List<double>() { 6.5, 6.5 };
                        break;
                    case 4:
                        av_tauRkucr = new List<double>() { 16, 16 };
                        av_tauRkcr = new List<double>() { 6.5, 6.5 };
                        break;
                    case 11:
                        av_tauRkucr = new List<double>() { 16, 16 };
                        av_tauRkcr = new List<double>() { 6.5, 6.5 };
                        break;

                    case 5:
                        av_tauRkucr = new List<double>() { 15, 15 };
                        av_tauRkcr = new List<double>() { 6.5, 6.5 };
                        break;
                    case 6:
                        av_tauRkucr = new List<double>() { 15, 15 };
                        av_tauRkcr = new List<double>() { 6.5, 6.5 };
                        break;
                    case 12:
                        av_tauRkucr = new List<double>() { 15, 15 };
                        av_tauRkcr = new List<double>() { 6.5, 6.5 };
                        break;

                    case 7:
                        av_tauRkucr = new List<double>() { 14, 14 };
                        av_tauRkcr = new List<double>() { 6.5, 6.5 };
                        break;
                    case 13:
                        av_tauRkucr = new List<double>() { 14, 14 };
                        av_tauRkcr = new List<double>() { 6.5, 6.5 };
                        break;

                    case 8:
                        av_tauRkucr = new List<double>() { 13, 13 };
                        av_tauRkcr = new List<double>() { 6.5, 6.5 };
                        break;
                    case 14:
                        av_tauRkucr = new List<double>() { 13, 13 };
                        av_tauRkcr = new List<double>() { 6.5, 6.5 };
                        break;

                    case 9:
                        av_tauRkucr = new List<double>() { 13, 13 };
                        av_tauRkcr = new List<double>() { 6.5, 6.5 };
                        break;
                    case 15:
                        av_tauRkucr = new List<double>() { 13, 13 };
                        av_tauRkcr = new List<double>() { 6.5, 6.5 };
                        break;
                }

                // Two factors for the two temperature pairs, as in setVMH_A.
                av_psi0sus = new List<double>() { 0.9, 0.87 };

            }
            else
            {
                av_LTemp = new List<double>() { 24, 50, 72, 100 };
                av_KTemp = new List<double>() { 40, 80, 120, 160 };


                // Uses the same id grouping as the two-entry branch. For example, id 12 and id 5
                // both give av_tauRkucr {15, 15, 13, 10}.
                switch (ankerDimensionId)
                {
                    case 1:
                        av_tauRkucr = new List<double>() { 17, 17, 14, 11 };
                        av_tauRkcr = new List<double>() { 7.5, 7.5, 6.5, 5.5 };
                        break;
                    case 2:
                        av_tauRkucr = new List<double>() { 17, 17, 14, 11 };
                        av_tauRkcr = new List<double>() { 7.5, 7.5, 6.5, 5.5 };
                        break;
                    case 10:
                        av_tauRkucr = new List<double>() { 17, 17, 14, 11 };
                        av_tauRkcr = new List<double>() { 7.5, 7.5, 6.5, 5.5 };
                        break;

                    case 3:
                        av_tauRkucr = new List<double>() { 16, 16, 14, 11 };
                        av_tauRkcr = new List<double>() { 8, 8, 7, 6 };
                        break;
                    case 4:
                        av_tauRkucr = new List<double>() { 16, 16, 14, 11 };
                        av_tauRkcr = new List<double>() { 8, 8, 7, 6 };
                        break;
                    case 11:
                        av_tauRkucr = new List<double>() { 16, 16, 14, 11 };
                        av_tauRkcr = new List<double>() { 8, 8, 7, 6 };
                        break;

                    case 5:
                        av_tauRkucr = new List<double>() { 15, 15, 13, 10 };
                        av_tauRkcr = new List<double>() { 9, 9, 7.5, 6.5 };
                        break;
                    case 6:
                        av_tauRkucr = new List<double>() { 15, 15, 13, 10 };
                        av_tauRkcr = new List<double>() { 9, 9, 7.5, 6.5 };
                        break;
                    case 12:
                        av_tauRkucr = new List<double>() { 15, 15, 13, 10 };
                        av_tauRkcr = new List<double>() { 9, 9, 7.5, 6.5 };
                        break;

                    case 7:
                        av_tauRkucr = new List<double>() { 14, 14, 12, 9.5 };
                        av_tauRkcr = new List<double>() { 8.5, 8.5, 7, 6 };
                        break;
                    case 13:
                        av_tauRkucr = new List<double>() { 14, 14, 12, 9.5 };
                        av_tauRkcr = new List<double>() { 8.5, 8.5, 7, 6 };
                        break;

                    case 8:
                        av_tauRkucr = new List<double>() { 13, 13, 12, 9 };
                        av_tauRkcr = new List<double>() { 7, 7, 6, 5.5 };
                        break;
                    case 14:
                        av_tauRkucr = new List<double>() { 13, 13, 12, 9 };
                        av_tauRkcr = new List<double>() { 7, 7, 6, 5.5 };
                        break;

                    case 9:
                        av_tauRkucr = new List<double>() { 13, 13, 11, 9 };
                        av_tauRkcr = new List<double>() { 7, 7, 6, 5.5 };
                        break;
                    case 15:
                        av_tauRkucr = new List<double>() { 13, 13, 11, 9 };
                        av_tauRkcr = new List<double>() { 7, 7, 6, 5.5 };
                        break;

                }

                // Four factors matching the four temperature pairs.
                av_psi0sus = new List<double>() { 0.9, 0.87, 0.75, 0.66 };
            }

            av_powPsiC_cr = 0.1;
            av_powPsiC_ucr = av_powPsiC_cr;

            // av_dnom is taken from the bore-hole diameter field here, while setVMH_Bst takes it
            // from av_MGewinde. av_lf below depends on which one is used.
            av_k8 = 2;
            av_dnom = av_dA_Bohrloch;

            // Dimensions 9 and 15 cap av_lf at 300. Every other id caps it at 12 times av_dnom;
            // for example, av_dnom 14 and Av_hef 200 give min(200, 168) = 168.
            if (ankerDimensionId == 9 || ankerDimensionId == 15)
            {
                av_lf = Math.Min(Av_hef, 300);
            }
            else
            {
                av_lf = Math.Min(Av_hef, 12 * av_dnom);
            }

        }
        /// <summary>
        /// Configures the variant marked by type_Rebar, with dimension ids 1 to 10. It carries C1
        /// seismic data only: no C2 flags or lists are set here.
        /// </summary>
        private void setVMH_Bst()
        {
            av_Nummer = "ETA-17/0716";
            av_EAD = "EAD 330499-02-0601 (11/2023)";
            av_NummerUriMKTde = "https://docs.example/uploads/2024/10/ETA-17-0716_VMH_de_01.08.24.pdf";
            av_NummerUriMKTen = "https://docs.example/uploads/2024/10/ETA-17-0716_VMH_en_01.08.24.pdf";
            type_ChemicalAnchor = true;
            type_Rebar = true;

            property_crackedConcrete = true;
            property_variableAnchorageDepth = true;
            property_gapFilling = true;
            property_seismic = true;
            property_diameterC1 = true;
            property_AMKonterungAmBetonMoeglich = true;

            // Same drill-type reset as the other methods. It must precede the av_gammaInstN
            // choice.
            if (MainWindow.mainViewModel.InputViewModel.SelectedBohrverfahren.Id == 0)
            {
                av_Autobohrer = 0;
                MainWindow.mainViewModel.Bohrertyp = 0;
            }
            av_ReingungsMethode = 1;

            av_Montage = 1;
            property_100Jahre = true;
            property_tieferSetzen = false;

            // Called before the install factor and the later reads of av_MGewinde, av_NRks,
            // av_gammaMsN and av_gammaMsV.
            getWerte_Bst();

            // Same precedence as above: Bohrlochart Id 2, then Bohrertyp 2, otherwise 1.
            if (MainWindow.mainViewModel.InputViewModel.SelectedBohrlochart.Id == 2)
            {
                av_gammaInstN = 1.4;
            }
            else
            {
                if (MainWindow.mainViewModel.Bohrertyp == 2)
                {
                    av_gammaInstN = 1.2;
                }
                else
                {
                    av_gammaInstN = 1;
                }
            }

            if (MainWindow.mainViewModel.InputViewModel.Jahre100ButtonChecked)
            {
                av_LTemp = new List<double>() { 24, 50 };
                av_KTemp = new List<double>() { 40, 80 };

                // Here case 10 is merged with default, so any id other than 1 to 9 gets {13, 13}
                // and {4, 4}. In the four-entry switch below there is no default, and ids outside
                // 1 to 10 leave the lists unchanged.
                switch (ankerDimensionId)
                {
                    case 1:
                        av_tauRkucr = new List<double>() { 14, 14 };
                        av_tauRkcr = new List<double>() { 4.5, 4.5 };
                        break;
                    case 2:
                        av_tauRkucr = new List<double>() { 14, 14 };
                        av_tauRkcr = new List<double>() { 4.5, 4.5 };
                        break;
                    case 3:
                        av_tauRkucr = new List<double>() { 14, 14 };
                        av_tauRkcr = new List<double>() { 4.5, 4.5 };
                        break;
                    case 4:
                        av_tauRkucr = new List<double>() { 14, 14 };
                        av_tauRkcr = new List<double>() { 4.5, 4.5 };
                        break;
                    case 5:
                        av_tauRkucr = new List<double>() { 13, 13 };
                        av_tauRkcr = new List<double>() { 4.5, 4.5 };
                        break;

                    case 6:
                        av_tauRkucr = new List<double>() { 13, 13 };
                        av_tauRkcr = new List<double>() { 4, 4 };
                        break;
                    case 7:
                        av_tauRkucr = new List<double>() { 13, 13 };
                        av_tauRkcr = new List<double>() { 4, 4 };
                        break;
                    case 8:
                        av_tauRkucr = new List<double>() { 13, 13 };
                        av_tauRkcr = new List<double>() { 4, 4 };
                        break;
                    case 9:
                        av_tauRkucr = new List<double>() { 13, 13 };
                        av_tauRkcr = new List<double>() { 4, 4 };
                        break;
                    case 10:
                    default:
                        av_tauRkucr = new List<double>() { 13, 13 };
                        av_tauRkcr = new List<double>() { 4, 4 };
                        break;
                }

                av_psi0sus = new List<double>() { 0.9, 0.87 };

            }
            else
            {
                av_LTemp = new List<double>() { 24, 50, 72, 100 };
                av_KTemp = new List<double>() { 40, 80, 120, 160 };

                // Values shift gradually with dimension. For example, id 1 gives av_tauRkcr {5.5,
                // 5.5, 4.5, 4} and id 8 gives {7, 7, 6, 5}.
                switch (ankerDimensionId)
                {
                    case 1:
                        av_tauRkucr = new List<double>() { 14, 14, 13, 9.5 };
                        av_tauRkcr = new List<double>() { 5.5, 5.5, 4.5, 4 };
                        break;
                    case 2:
                        av_tauRkucr = new List<double>() { 14, 14, 12, 9.5 };
                        av_tauRkcr = new List<double>() { 5.5, 5.5, 5, 4.5 };
                        break;
                    case 3:
                        av_tauRkucr = new List<double>() { 14, 14, 12, 9.5 };
                        av_tauRkcr = new List<double>() { 6, 6, 5, 4.5 };
                        break;
                    case 4:
                        av_tauRkucr = new List<double>() { 14, 14, 12, 9 };
                        av_tauRkcr = new List<double>() { 6.5, 6.5, 5.5, 5 };
                        break;
                    case 5:
                        av_tauRkucr = new List<double>() { 13, 13, 12, 9 };
                        av_tauRkcr = new List<double>() { 6.5, 6.5, 5.5, 5 };
                        break;
                    case 6:
                        av_tauRkucr = new List<double>() { 13, 13, 11, 9 };
                        av_tauRkcr = new List<double>() { 6.5, 6.5, 5.5, 5 };
                        break;
                    case 7:
                        av_tauRkucr = new List<double>() { 13, 13, 11, 9 };
                        av_tauRkcr = new List<double>() { 6.5, 6.5, 5.5, 5 };
                        break;
                    case 8:
                        av_tauRkucr = new List<double>() { 13, 13, 11, 9 };
                        av_tauRkcr = new List<double>() { 7, 7, 6, 5 };
                        break;
                    case 9:
                        av_tauRkucr = new List<double>() { 13, 13, 11, 8.5 };
                        av_tauRkcr = new List<double>() { 7, 7, 6, 5 };
                        break;
                    case 10:
                        av_tauRkucr = new List<double>() { 13, 13, 11, 8.5 };
                        av_tauRkcr = new List<double>() { 7, 7, 6, 5 };
                        break;
                }

                // Four factors matching the four temperature pairs.
                av_psi0sus = new List<double>() { 0.9, 0.87, 0.75, 0.66 };
            }

            // As in the other methods, both exponents are 0.1.
            av_powPsiC_cr = 0.1;
            av_powPsiC_ucr = av_powPsiC_cr;

            av_k8 = 2;
            // av_dnom equals the thread size field here, so av_lf for small dimensions scales with
            // av_MGewinde.
            av_dnom = av_MGewinde;

            // Ids up to 7 cap av_lf at 12 times av_dnom; for example, av_dnom 16 and Av_hef 250
            // give min(250, 192) = 192. Ids 8 and above cap it at 300.
            if (ankerDimensionId <= 7)
            {
                av_lf = Math.Min(Av_hef, 12 * av_dnom);
            }
            else
            {
                av_lf = Math.Min(Av_hef, 300);
            }

            // Only C1 flags are set true here; no C2 flag is touched in this method.
            property_diameterC1 = true;
            property_steelC1 = true;

            // Seismic tension values copy the static ones, including the av_gammaInstN chosen
            // earlier. That is why these lines must stay after the install-factor selection.
            av_NRks_eq1 = av_NRks;
            av_gammaMsN_eq1 = av_gammaMsN;
            av_gammaInst_eq1 = av_gammaInstN;
            // Two or four entries follow the same toggle as the static lists. Neither switch has a
            // default, so ids outside 1 to 10 leave av_tauRkC1 unchanged.
            if(MainWindow.mainViewModel.InputViewModel.Jahre100ButtonChecked)
            {
                switch (ankerDimensionId)
                {
                    case 1:
                        av_tauRkC1 = new List<double>() { 4.5, 4.5 };
                        break;
                    case 2:
                        av_tauRkC1 = new List<double>() { 4.5, 4.5 };
                        break;
                    case 3:
                        av_tauRkC1 = new List<double>() { 4.5, 4.5 };
                        break;
                    case 4:
                        av_tauRkC1 = new List<double>() { 4.5, 4.5 };
                        break;
                    case 5:
                        av_tauRkC1 = new List<double>() { 4.5, 4.5 };
                        break;

                    case 6:
                        av_tauRkC1 = new List<double>() { 4, 4 };
                        break;
                    case 7:
                        av_tauRkC1 = new List<double>() { 4, 4 };
                        break;
                    case 8:
                        av_tauRkC1 = new List<double>() { 4, 4 };
                        break;
                    case 9:
                        av_tauRkC1 = new List<double>() { 4, 4 };
                        break;
                    case 10:
                        av_tauRkC1 = new List<double>() { 4, 4 };
                        break;
                }
            }
            else
            {
                // The four-entry C1 values equal the static av_tauRkcr values for the same id. For
                // example, id 3 gives {6, 6, 5, 4.5} in both.
                switch (ankerDimensionId)
                {
                    case 1:
                        av_tauRkC1 = new List<double>() { 5.5, 5.5, 4.5, 4 };
                        break;
                    case 2:
                        av_tauRkC1 = new List<double>() { 5.5, 5.5, 5, 4.5 };
                        break;
                    case 3:
                        av_tauRkC1 = new List<double>() { 6, 6, 5, 4.5 };
                        break;
                    case 4:
                        av_tauRkC1 = new List<double>() { 6.5, 6.5, 5.5, 5 };
                        break;
                    case 5:
                        av_tauRkC1 = new List<double>() { 6.5, 6.5, 5.5, 5 };
                        break;

                    case 6:
                        av_tauRkC1 = new List<double>() { 6.5, 6.5, 5.5, 5 };
                        break;
                    case 7:
                        av_tauRkC1 = new List<double>() { 6.5, 6.5, 5.5, 5 };
                        break;
                    case 8:
                        av_tauRkC1 = new List<double>() { 7, 7, 6, 5 };
                        break;
                    case 9:
                        av_tauRkC1 = new List<double>() { 7, 7, 6, 5 };
                        break;
                    case 10:
                        av_tauRkC1 = new List<double>() { 7, 7, 6, 5 };
                        break;
                }
            }

            // Seismic shear is derived from the static tension resistance here, not from av_V0Rks
            // as in setVMH_A. For example, av_NRks 100 gives av_VRks_eq1 35.
            av_VRks_eq1 = 0.35 * av_NRks;
            av_gammaMsV_eq1 = av_gammaMsV;
        }
    }
}
