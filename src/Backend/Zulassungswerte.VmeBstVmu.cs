/*
 * Fills the approval values of the partial class Zulassungswerte for three product variants. Each
 * of the three private methods writes reference strings and feature flags, calls its matching
 * getWerte_ method, then overwrites or adds bond strengths, installation factors, limits and
 * concrete-strength exponents. Those values are chosen by ankerDimensionId and by selections read
 * from MainWindow.mainViewModel.InputViewModel. All state lives in shared fields of the class,
 * plus Bohrertyp on the main view model, which a method may reset to 0 and then branch on later.
 * Assignments made after the getWerte_ call replace whatever that call left in the same fields,
 * and the _eq1 copies are taken last so they see the final values.
 */
using System;
using System.Collections.Generic;

namespace AnchorDesign.Backend
{
    public partial class Zulassungswerte
    {
        /// <summary>
        /// Sets up the values for the Bst variant. Its lists carry two entries each, matching the
        /// two-entry av_LTemp and av_KTemp it builds. The order inside the method matters:
        /// Bohrertyp may be reset first, getWerte_Bst runs before any value derived from it, and
        /// the _eq1 fields copy the results at the end.
        /// </summary>
        private void setVMEplus_Bst()
        {
            // Reference identifiers and the German and English document links shown for this
            // variant; setVMUplus_A and setVMUplus_IG assign their own pair.
            av_Nummer = "ETA-19/0483";
            av_EAD = "EAD 330499-01-0601 (04/2020)";
            av_NummerUriMKTde = "https://anchors.example/wp-content/uploads/2024/01/zul_eta_vmeplus_de.pdf";
            av_NummerUriMKTen = "https://anchors.example/wp-content/uploads/2024/01/zul_eta_vmeplus_en.pdf";
            // These flags are only ever set to true here, and some are set again further down; any
            // flag this method does not touch keeps the value it already had.
            type_ChemicalAnchor = true;
            type_Rebar = true;

            property_crackedConcrete = true;
            property_variableAnchorageDepth = true;
            property_gapFilling = true;
            property_seismic = true;
            property_diameterC1 = true;
            property_AMKonterungAmBetonMoeglich = true;
            // When SelectedBohrverfahren.Id is 0, Bohrertyp is forced to 0 before anything reads
            // it. As a result, the av_gammaInstN check and the tau and psi0sus branches below all
            // take their Bohrertyp 0 path in that case.
            if (MainWindow.mainViewModel.InputViewModel.SelectedBohrverfahren.Id == 0)
            {
                av_Autobohrer = 0;
                MainWindow.mainViewModel.Bohrertyp = 0;
            }
            av_ReingungsMethode = 1;
            av_Montage = 1;
            property_100Jahre = true;
            Property_tieferSetzen = false;
                     
            // Diamantbohren is only switched on when SelectedBetonZustand.Id is 1; for any other
            // id it keeps its earlier value.
            if(MainWindow.mainViewModel.InputViewModel.SelectedBetonZustand.Id == 1)
            {
                property_Diamantbohren = true;
            }
            // Runs the base lookup before the overrides below, so every field assigned after this
            // call replaces what getWerte_Bst put there. av_NRks, av_gammaMsN and av_gammaMsV are
            // read later without being set in this method.
            getWerte_Bst();
            // For Bohrlochart id 2 the factor starts at 1.2 and rises to 1.4 only when Bohrertyp
            // is 1 and ankerDimensionId exceeds 4. For example, dimension 5 with Bohrertyp 1 gives
            // 1.4, dimension 4 gives 1.2, and any other Bohrlochart gives 1.0. This must be final
            // before av_gammaInst_eq1 copies it.
            if (MainWindow.mainViewModel.InputViewModel.SelectedBohrlochart.Id == 2)
            { av_gammaInstN = 1.2;
                if(MainWindow.mainViewModel.Bohrertyp == 1 && ankerDimensionId > 4)
                {
                    av_gammaInstN = 1.4;
                }
            }
            else
                av_gammaInstN = 1.0;


            // Two entries each, so every tau and psi0sus list assigned in this method holds two
            // values as well.
            av_LTemp = new List<double> { 24, 50 };
            av_KTemp = new List<double> { 40, 72 };

            // Uncracked bond strength depends first on Bohrertyp. For 0, ids 7–8 and 9–10 have
            // their own pairs and every other id falls to the default pair. For 1, each id from 1
            // to 10 is listed. Any other Bohrertyp value goes to the final else branch.
            if (MainWindow.mainViewModel.Bohrertyp == 0)
            {
                switch (ankerDimensionId)
                {
                    case 7:
                    case 8:
                        av_tauRkucr = new List<double> { 15, 12 };
                        break;
                    case 9:
                    case 10:
                        av_tauRkucr = new List<double> { 15, 11 };
                        break;
                    default:
                        av_tauRkucr = new List<double> { 16, 12 };
                        break;
                }
            }
            else if (MainWindow.mainViewModel.Bohrertyp == 1)
            {
                // Ids 1 to 10 each pick a pair depending on Jahre100ButtonChecked. An id outside
                // 1–10 matches no case, so av_tauRkucr keeps its previous value.
                switch (ankerDimensionId)
                {
                    case 1:
                        if (MainWindow.mainViewModel.InputViewModel.Jahre100ButtonChecked)
                            av_tauRkucr = new List<double> { 14, 11 };
                        else
                            av_tauRkucr = new List<double> { 14, 11 };
                        break;
                    case 2:
                        if (MainWindow.mainViewModel.InputViewModel.Jahre100ButtonChecked)
                            av_tauRkucr = new List<double> { 13, 10 };
                        else
                            av_tauRkucr = new List<double> { 13, 11 };
                        break;
                    case 3:
                        if (MainWindow.mainViewModel.InputViewModel.Jahre100ButtonChecked)
                            av_tauRkucr = new List<double> { 13, 10 };
                        else
                            av_tauRkucr = new List<double> { 13, 10 };
                        break;
                    case 4:
                        if (MainWindow.mainViewModel.InputViewModel.Jahre100ButtonChecked)
                            av_tauRkucr = new List<double> { 13, 10 };
                        else
                            av_tauRkucr = new List<double> { 13, 10 };
                        break;
                    case 5:
                        if (MainWindow.mainViewModel.InputViewModel.Jahre100ButtonChecked)
                            av_tauRkucr = new List<double> { 12, 9.5 };
                        else
                            av_tauRkucr = new List<double> { 12, 10 };
                        break;
                    case 6:
                        if (MainWindow.mainViewModel.InputViewModel.Jahre100ButtonChecked)
                            av_tauRkucr = new List<double> { 12, 9 };
                        else
                            av_tauRkucr = new List<double> { 12, 9.5 };
                        break;
                    case 7:
                        if (MainWindow.mainViewModel.InputViewModel.Jahre100ButtonChecked)
                            av_tauRkucr = new List<double> { 11, 9 };
                        else
                            av_tauRkucr = new List<double> { 11, 9.5 };
                        break;
                    case 8:
                        if (MainWindow.mainViewModel.InputViewModel.Jahre100ButtonChecked)
                            av_tauRkucr = new List<double> { 11, 9 };
                        else
                            av_tauRkucr = new List<double> { 11, 9.5 };
                        break;
                    case 9:
                        if (MainWindow.mainViewModel.InputViewModel.Jahre100ButtonChecked)
                            av_tauRkucr = new List<double> { 11, 8.5 };
                        else
                            av_tauRkucr = new List<double> { 11, 9 };
                        break;
                    case 10:
                        if (MainWindow.mainViewModel.InputViewModel.Jahre100ButtonChecked)
                            av_tauRkucr = new List<double> { 11, 8.5 };
                        else
                            av_tauRkucr = new List<double> { 11, 9 };
                        break;
                }
            }
            else
            {
                // For Bohrertyp values other than 0 or 1, Bohrlochart id 2 gives every dimension
                // the pair 13, 11. Otherwise ids 1–2 get 14, 12, id 3 gets 13, 12, and the rest
                // get 13, 11.
                if (MainWindow.mainViewModel.InputViewModel.SelectedBohrlochart.Id == 2)
                {
                    switch (ankerDimensionId)
                    {
                        default:
                            av_tauRkucr = new List<double> { 13, 11 };
                            break;
                    }
                }
                else
                switch (ankerDimensionId)
                {
                    case 1:
                    case 2:
                        av_tauRkucr = new List<double> { 14, 12 };
                        break;
                    case 3:
                        av_tauRkucr = new List<double> { 13, 12 };
                        break;
                    default:
                        av_tauRkucr  = new List<double> { 13, 11 };
                        break;
                }
            }
         
            // Cracked bond strength and psi0sus depend on Jahre100ButtonChecked. When it is
            // checked, psi0sus is 0.6 for both entries whatever the Bohrertyp. When it is
            // unchecked, psi0sus also depends on Bohrertyp, and ids 1 and 2 get lower cracked
            // values than all other ids in both cases.
            if (MainWindow.mainViewModel.InputViewModel.Jahre100ButtonChecked)
            {
                switch (ankerDimensionId)
                {
                    case 1:
                    case 2:
                        av_tauRkcr = new List<double> { 6.5, 5.5 };
                        break;

                    default:
                        av_tauRkcr = new List<double> { 7.5, 6.5 };
                        break;
                }
                av_psi0sus = new List<double> { 0.6, 0.6 };
            }
            else
            {
                switch (ankerDimensionId)
                {
                    case 1:
                    case 2:
                        av_tauRkcr = new List<double> { 7, 6 };
                        break;
                    default:
                        av_tauRkcr = new List<double> { 8.5, 7};
                        break;
                }
                // Only Bohrertyp 1 uses 0.770, 0.72; Bohrertyp 0 and every other value use 0.8,
                // 0.68.
                if (MainWindow.mainViewModel.Bohrertyp == 1)
                {
                    av_psi0sus = new List<double> { 0.770, 0.72 };
                }
                else
                    av_psi0sus = new List<double> { 0.8, 0.68 };
            }

            // The exponent is chosen by exact concrete class Fck, with separate tables for
            // Bohrertyp 1 and for all other Bohrertyp values. Only 25, 30, 35, 40, 45 and 50 have
            // entries. Any other value, for example 20, 55 or 32, falls to the default of 0.2 or
            // 0.1.
            if (MainWindow.mainViewModel.Bohrertyp == 1)
            {
                switch (MainWindow.mainViewModel.InputViewModel.Fck)
                {
                    case 25:
                        av_powPsiC_cr = 0.1758;
                        break;
                    case 30:
                        av_powPsiC_cr = 0.1898;
                        break;
                    case 35:
                        av_powPsiC_cr = 0.2025;
                        break;
                    case 40:
                        av_powPsiC_cr = 0.2016;
                        break;
                    case 45:
                        av_powPsiC_cr = 0.1936;
                        break;
                    case 50:
                        av_powPsiC_cr = 0.1898;
                        break;
                    default:
                        av_powPsiC_cr = 0.2;
                        break;
                }
            }
            else
            {
                switch (MainWindow.mainViewModel.InputViewModel.Fck)
                {
                    case 25:
                        av_powPsiC_cr = 0.0887;
                        break;
                    case 30:
                        av_powPsiC_cr = 0.0967;
                        break;
                    case 35:
                        av_powPsiC_cr = 0.1209;
                        break;
                    case 40:
                        av_powPsiC_cr = 0.1110;
                        break;
                    case 45:
                        av_powPsiC_cr = 0.1063;
                        break;
                    case 50:
                        av_powPsiC_cr = 0.104;
                        break;
                    default:
                        av_powPsiC_cr = 0.1;
                        break;
                }

            }
            // Cracked and uncracked cases share one exponent, so the uncracked value is just a
            // copy of the one chosen above.
            av_powPsiC_ucr = av_powPsiC_cr;



            // property_diameterC1 was already set to true earlier; both C1 flags are set true
            // unconditionally.
            property_diameterC1 = true;
            property_steelC1 = true;
            // The _eq1 fields copy values that must already be final: av_NRks and av_gammaMsN come
            // from getWerte_Bst, and av_gammaInstN comes from the branch above. Moving these
            // copies above those assignments would store stale values.
            av_NRks_eq1 = av_NRks;
            av_gammaMsN_eq1 = av_gammaMsN;
            av_gammaInst_eq1 = av_gammaInstN;
            // The C1 bond strengths repeat the pairs av_tauRkcr gets when Jahre100ButtonChecked is
            // off: 7, 6 for ids 1 and 2, and 8.5, 7 for all others. They do not depend on
            // Bohrertyp or Jahre100ButtonChecked.
            switch (ankerDimensionId)
            {
                case 1:
                case 2:
                    av_tauRkC1 = new List<double> { 7, 6 };
                    break;
                default:
                    av_tauRkC1 = new List<double> { 8.5, 7};
                    break;
            }

            // Derived from the tension value rather than from a shear value; for example, an
            // av_NRks of 100 gives an av_VRks_eq1 of 35.
            av_VRks_eq1 = 0.35 * av_NRks;
            av_gammaMsV_eq1 = av_gammaMsV;
        }

        /// <summary>
        /// Sets up the A variant, using three-entry lists and ankerDimensionId values 1 to 8. Gap
        /// state is set before getWerte_A runs. Several fields are then replaced per dimension, and
        /// av_d0 must be final before av_hmin_std uses it.
        /// </summary>
        private void setVMUplus_A()
        {
            av_Nummer = "ETA-11/0415";
            av_EAD = "EAD 330499-01-0601 (04/2020)";
            av_NummerUriMKTde = "https://anchors.example/wp-content/uploads/2024/01/zul_eta_vmuplus_de.pdf";
            av_NummerUriMKTen = "https://anchors.example/wp-content/uploads/2024/01/zul_eta_vmuplus_eng.pdf";
            type_ChemicalAnchor = true;

            property_crackedConcrete = true;
            property_variableAnchorageDepth = true;
            property_gapFilling = true;
            property_seismic = true;
            property_C2 = false;
            property_OhneReinigung = false;
            // Same Bohrverfahren rule as in setVMEplus_Bst: id 0 forces Bohrertyp to 0. Unlike
            // setVMEplus_Bst, the rest of this method does not branch on Bohrertyp.
            if (MainWindow.mainViewModel.InputViewModel.SelectedBohrverfahren.Id == 0)
            {
                av_Autobohrer = 0;
                MainWindow.mainViewModel.Bohrertyp = 0;
            }
            av_ReingungsMethode = 1;
            av_Montage = 0;
            // Only dimensions above 4 clear this flag; for ids 1 to 4 it keeps whatever value it
            // already had.
            if(ankerDimensionId > 4)
            {
                property_wassergefuellteBohrloecher = false;
            }
            
            // When Montageart id 0 is selected together with GapRecChecked, gapDefault is set here
            // and the view model's GapFilled and GapLLfilled flags are set to true. This happens
            // before getWerte_A runs. Nothing here ever resets them to false.
            if (MainWindow.mainViewModel.InputViewModel.SelectedMontageart.Id == 0 &&
                MainWindow.mainViewModel.InputViewModel.GapRecChecked)
            {
                this.gapDefault = true;
                MainWindow.mainViewModel.InputViewModel.GapFilled = true;
                MainWindow.mainViewModel.InputViewModel.GapLLfilled = true;
            }
            // Base lookup for the A variant; the switches below override av_Tinst, av_d0, av_df,
            // av_smin, av_cmin and the other values after it.
            getWerte_A();
            // Only ids 4 to 8 get a new av_Tinst, and only 5 and 7 change av_d0, to 24 and 32. Ids
            // 1–3 keep the value from getWerte_A. The av_d0 override has to come before the
            // minimum-thickness calculation, which reads av_d0.
            switch (ankerDimensionId)
            {
                case 4:
                    av_Tinst = 80;
                    break;
                case 5:
                    av_Tinst = 120;
                    av_d0 = 24;
                    break;
                case 6:
                    av_Tinst = 160;
                    break;
                case 7:
                    av_Tinst = 180;
                    av_d0 = 32;
                    break;
                case 8:
                    av_Tinst = 200;
                    break;
            }
            // Ids up to 3 use the larger of 100 and Av_hef + 30; for example, Av_hef 60 gives 100
            // and Av_hef 80 gives 110. Larger ids add 2 * av_d0 to the larger of Av_hef and
            // av_hefMin. For example, id 5 with av_d0 24, Av_hef 120 and av_hefMin 96 gives 120 +
            // 48 = 168.
            if (ankerDimensionId <= 3)
            {
                av_hmin_std = Math.Max(100.0, Av_hef + 30);
            }
            else
            {
                av_hmin_std = Math.Max(Av_hef + 2 * av_d0, av_hefMin + 2 * av_d0);
            }
            // av_hmin starts equal to the standard minimum computed just above.
            av_hmin = av_hmin_std;
            // Under Montageart id 0 only ids 5 and 8 get a new av_df; every other case leaves it
            // as it was.
            if (MainWindow.mainViewModel.InputViewModel.SelectedMontageart.Id == 0)
            {
                switch (ankerDimensionId)
                {
                    case 5:
                        av_df = 25;
                        break;
                    case 8:
                        av_df = 38;
                        break;
                    default:
                        break;
                }
            }
            // Minimum spacing and edge distance are always equal, rising from 40 for id 1 to 150
            // for id 8. An id outside 1–8 leaves both unchanged.
            switch (ankerDimensionId)
            {
                case 1:
                    av_smin = 40;
                    av_cmin = 40;
                    break;
                case 2:
                    av_smin = 50;
                    av_cmin = 50;
                    break;
                case 3:
                    av_smin = 60;
                    av_cmin = 60;
                    break;
                case 4:
                    av_smin = 80;
                    av_cmin = 80;
                    break;
                case 5:
                    av_smin = 100;
                    av_cmin = 100;
                    break;
                case 6:
                    av_smin = 120;
                    av_cmin = 120;
                    break;
                case 7:
                    av_smin = 135;
                    av_cmin = 135;
                    break;
                case 8:
                    av_smin = 150;
                    av_cmin = 150;
                    break;
            }

            // Three entries each, so the tau, tauRkC1 and psi0sus lists below also hold three
            // values.
            av_LTemp = new List<double> { 24, 50, 72 };
            av_KTemp = new List<double> { 40, 80, 120 };

            // For Bohrlochart id 2 the factor is 1.4 and only ids 1 to 4 get tau lists. Ids 5 to 8
            // match no case, so av_tauRkucr and av_tauRkcr keep their previous values. For other
            // Bohrlochart ids the factor is 1 for id 1 and 1.2 for every other id, and all eight
            // ids are listed.
            if (MainWindow.mainViewModel.InputViewModel.SelectedBohrlochart.Id == 2)
            {
                av_gammaInstN = 1.4;
                switch (ankerDimensionId)
                {
                    case 1:
                        av_tauRkucr = new List<double> { 7.5, 5.5, 4 };
                        av_tauRkcr = new List<double> { 4, 2.5, 2 };
                        break;
                    case 2:
                        av_tauRkucr = new List<double> { 8.5, 6.5, 5 };
                        av_tauRkcr = new List<double> { 4, 3, 2.5 };
                        break;
                    case 3:
                        av_tauRkucr = new List<double> { 8.5, 6.5, 5 };
                        av_tauRkcr = new List<double> { 5.5, 4, 3 };
                        break;
                    case 4:
                        av_tauRkucr = new List<double> { 8.5, 6.5, 5 };
                        av_tauRkcr = new List<double> { 5.5, 4, 3 };
                        break;

                }
            }
            else
            {
                if (ankerDimensionId == 1)
                    av_gammaInstN = 1;
                else
                    av_gammaInstN = 1.2;
                

                switch (ankerDimensionId)
                {
                    case 1:
                        av_tauRkucr = new List<double> { 10, 7.5, 5.5 };
                        av_tauRkcr = new List<double> { 4, 2.5, 2};
                        break;
                    case 2:
                        av_tauRkucr= new List<double> { 12, 9, 6.5 };
                        av_tauRkcr = new List<double> { 5, 3.5, 2.5 };
                        break;
                    case 3:
                        av_tauRkucr = new List<double> { 12, 9, 6.5 };
                        av_tauRkcr = new List<double> { 5.5, 4, 3 };
                        break;
                    case 4:
                        av_tauRkucr = new List<double> { 12, 9, 6.5 };
                        av_tauRkcr = new List<double> { 5.5, 4, 3 };
                        break;
                    case 5:
                        av_tauRkucr = new List<double> { 12, 9, 6.5 };
                        av_tauRkcr = new List<double> { 5.5, 4, 3 };
                        break;
                    case 6:
                        av_tauRkucr = new List<double> { 11, 8.5, 6.5 };
                        av_tauRkcr = new List<double> { 5.5, 4, 3 };
                        break;
                    case 7:
                        av_tauRkucr = new List<double> { 10, 7.5, 5.5 };
                        av_tauRkcr = new List<double> { 6.5, 4.5, 3.5 };
                        break;
                    case 8:
                        av_tauRkucr = new List<double> { 9, 6.5, 5 };
                        av_tauRkcr = new List<double> { 6.5, 4.5, 3.5 };
                        break;
                }
            }
            // The sustained-load factors are the same for every dimension and selection in this
            // variant.
            av_psi0sus = new List<double> { 0.73, 0.65, 0.57 };

            // Same Fck table as the non-Bohrertyp-1 table in setVMEplus_Bst: exact classes 25 to
            // 50, with 0.1 for any other value.
            switch (MainWindow.mainViewModel.InputViewModel.Fck)
            {
                case 25:
                    av_powPsiC_cr = 0.0887;
                    break;
                case 30:
                    av_powPsiC_cr = 0.0967;
                    break;
                case 35:
                    av_powPsiC_cr = 0.1209;
                    break;
                case 40:
                    av_powPsiC_cr = 0.1110;
                    break;
                case 45:
                    av_powPsiC_cr = 0.1063;
                    break;
                case 50:
                    av_powPsiC_cr = 0.104;
                    break;
                default:
                    av_powPsiC_cr = 0.1;
                    break;
            }

            av_powPsiC_ucr = av_powPsiC_cr;

            property_diameterC1 = true;
            property_steelC1 = true;
            // The _eq1 copies follow the same rule as in setVMEplus_Bst: they read av_NRks and
            // av_gammaMsN from getWerte_A and av_gammaInstN after the Bohrlochart branch has fixed
            // it.
            av_NRks_eq1 = av_NRks;
            av_gammaMsN_eq1 = av_gammaMsN;
            av_gammaInst_eq1 = av_gammaInstN;
            // C1 bond strengths again split on Bohrlochart id 2. There only ids 1 to 4 are listed,
            // and id 2 differs from the other branch. Other Bohrlochart ids cover ids 1 to 8, and
            // any unlisted id keeps the earlier list.
            if (MainWindow.mainViewModel.InputViewModel.SelectedBohrlochart.Id == 2)
            {
                switch (ankerDimensionId)
                {
                    case 1:
                        av_tauRkC1 = new List<double> { 2.5, 1.6, 1.3 };
                        break;
                    case 2:
                        av_tauRkC1 = new List<double> { 2.5, 1.9, 1.6 };
                        break;
                    case 3:
                        av_tauRkC1 = new List<double> { 3.7, 2.7, 2 };
                        break;
                    case 4:
                        av_tauRkC1 = new List<double> { 3.7, 2.7, 2 };
                        break;
                }
            }
            else
            {
                switch (ankerDimensionId)
                {
                    case 1:
                        av_tauRkC1 = new List<double> { 2.5, 1.6, 1.3 };
                        break;
                    case 2:
                        av_tauRkC1 = new List<double> { 3.1, 2.2, 1.6 };
                        break;
                    case 3:
                        av_tauRkC1 = new List<double> { 3.7, 2.7, 2 };
                        break;
                    case 4:
                        av_tauRkC1 = new List<double> { 3.7, 2.7, 2 };
                        break;
                    case 5:
                        av_tauRkC1 = new List<double> { 3.7, 2.7, 2 };
                        break;
                    case 6:
                        av_tauRkC1 = new List<double> { 3.8, 2.8, 2.1 };
                        break;
                    case 7:
                        av_tauRkC1 = new List<double> { 4.5, 3.1, 2.4 };
                        break;
                    case 8:
                        av_tauRkC1 = new List<double> { 4.5, 3.1, 2.4 };
                        break;
                }
            }

            // Unlike setVMEplus_Bst, this is derived from av_V0Rks, a shear value presumably set
            // by getWerte_A; for example, an av_V0Rks of 40 gives 28.
            av_VRks_eq1 = 0.7 * av_V0Rks;
            av_gammaMsV_eq1 = av_gammaMsV;
        }

        /// <summary>
        /// Sets up the IG variant, where ankerDimensionId runs from 1 to 15. The ids form groups
        /// that share values: 1, 2 and 10; 3, 4 and 11; 5, 6 and 12; 7 and 13; 8 and 14; 9 and 15.
        /// This method sets no _eq1 fields.
        /// </summary>
        private void setVMUplus_IG()
        {
            av_Nummer = "ETA-11/0415";
            av_EAD = "EAD 330499-01-0601 (04/2020)";
            av_NummerUriMKTde = "https://anchors.example/wp-content/uploads/2024/01/zul_eta_vmuplus_de.pdf";
            av_NummerUriMKTen = "https://anchors.example/wp-content/uploads/2024/01/zul_eta_vmuplus_eng.pdf";
            type_ChemicalAnchor = true;

            property_crackedConcrete = true;

            property_OhneReinigung = false;

            property_tieferSetzen = false;
            if (MainWindow.mainViewModel.InputViewModel.SelectedBohrverfahren.Id == 0)
            {
                av_Autobohrer = 0;
                MainWindow.mainViewModel.Bohrertyp = 0;
            }
            av_ReingungsMethode = 1;
            av_Montage = 1;
            property_tieferSetzen = false;
            // Only ids 10 to 15 get variable anchorage depth; lower ids keep the flag's earlier
            // value.
            if (ankerDimensionId > 9)
            {
                property_variableAnchorageDepth = true;
            }
            property_Innengewinde = true;
            // The flag is cleared for ids 7 to 9 and for ids 13 and above. Ids 1–6 and 10–12 leave
            // it untouched.
            if (ankerDimensionId > 6 && ankerDimensionId < 10)
            {
                property_wassergefuellteBohrloecher = false;
            }
            if (ankerDimensionId > 12)
            {
                property_wassergefuellteBohrloecher = false;
            }
            // av_MGewinde is tested after this call, so whatever getWerte_IG leaves there decides
            // property_gapFilling.
            getWerte_IG();
            // property_gapFilling is set true for every av_MGewinde except 6; with 6 it keeps its
            // earlier value.
            if (av_MGewinde != 6)
            {
                property_gapFilling = true;
            }
            // Ids 7 and 13 share a group and both get av_d0 24 here, before the minimum-thickness
            // calculation reads it.
            if (ankerDimensionId == 7 || ankerDimensionId == 13)
            {
                av_d0 = 24;
            }

            // Ids 1 to 4 and 10 to 11 use the larger of 100 and Av_hef + 30. All other ids add 2 *
            // av_d0 to the larger of Av_hef and av_hefMin. For example, id 7 with av_d0 24, Av_hef
            // 100 and av_hefMin 90 gives 148.
            if (ankerDimensionId <= 4 || ankerDimensionId == 10 || ankerDimensionId == 11)
            {
                av_hmin_std = Math.Max(100.0, Av_hef + 30);
            }
            else
            {
                av_hmin_std = Math.Max(Av_hef + 2 * av_d0, av_hefMin + 2 * av_d0);
            }

            av_hmin = av_hmin_std;
            // Spacing and edge distance are equal and set per group, from 50 up to 150. An id
            // outside 1–15 leaves both unchanged.
            switch (ankerDimensionId)
            {
                case 1:
                case 2:
                case 10:
                    av_smin = 50;
                    av_cmin = 50;
                    break;
                case 3:
                case 4:
                case 11:
                    av_smin = 60;
                    av_cmin = 60;
                    break;
                case 5:
                case 6:
                case 12:
                    av_smin = 80;
                    av_cmin = 80;
                    break;
                case 7:
                case 13:
                    av_smin = 100;
                    av_cmin = 100;
                    break;
                case 8:
                case 14:
                    av_smin = 120;
                    av_cmin = 120;
                    break;
                case 9:
                case 15:
                    av_smin = 150;
                    av_cmin = 150;
                    break;
            }

            av_LTemp = new List<double> { 24, 50, 72 };
            av_KTemp = new List<double> { 40, 80, 120 };

            // For Bohrlochart id 2 the factor is 1.4, and only the groups of ids 1–6 and 10–12 get
            // tau lists. Ids 7–9 and 13–15 keep the lists they had before.
            if (MainWindow.mainViewModel.InputViewModel.SelectedBohrlochart.Id == 2)
            {
                av_gammaInstN = 1.4;
                switch (ankerDimensionId)
                {
                    case 1:
                    case 2:
                    case 10:
                        av_tauRkucr = new List<double> { 8.5, 6.5, 5 };
                        av_tauRkcr = new List<double> { 4, 3, 2.5 };
                        break;
                    case 3:
                    case 4:
                    case 11:
                        av_tauRkucr = new List<double> { 8.5, 6.5, 5 };
                        av_tauRkcr = new List<double> { 5.5, 4, 3 };
                        break;
                    case 5:
                    case 6:
                    case 12:
                        av_tauRkucr = new List<double> { 8.5, 6.5, 5 };
                        av_tauRkcr = new List<double> { 5.5, 4, 3 };
                        break;
                }
            }
            else
            {
                // Any other Bohrlochart id uses 1.2 for every dimension, with no special case for
                // id 1 as there is in setVMUplus_A.
                av_gammaInstN = 1.2;

                switch (ankerDimensionId)
                {
                    case 1:
                    case 2:
                    case 10:
                        av_tauRkucr = new List<double> { 12, 9, 6.5 };
                        av_tauRkcr = new List<double> { 5, 3.5, 2.5 };
                        break;
                    case 3:
                    case 4:
                    case 11:
                        av_tauRkucr = new List<double> { 12, 9, 6.5 };
                        av_tauRkcr = new List<double> { 5.5, 4, 3 };
                        break;
                    case 5:
                    case 6:
                    case 12:
                        av_tauRkucr = new List<double> { 12, 9, 6.5 };
                        av_tauRkcr = new List<double> { 5.5, 4, 3 };
                        break;
                    case 7:
                    case 13:
                        av_tauRkucr = new List<double> { 12, 9, 6.5 };
                        av_tauRkcr = new List<double> { 5.5, 4, 3 };
                        break;
                    case 8:
                    case 14:
                        av_tauRkucr = new List<double> { 11, 8.5, 6.5 };
                        av_tauRkcr = new List<double> { 5.5, 4, 3 };
                        break;
                    case 9:
                    case 15:
                        av_tauRkucr = new List<double> { 9, 6.5, 5 };
                        av_tauRkcr = new List<double> { 6.5, 4.5, 3.5 };
                        break;
                }
            }
            // The sustained-load factors and the Fck exponent table repeat those of setVMUplus_A.
            // For example, Fck 30 gives 0.0967, and any class outside 25–50 in steps of 5 gives
            // 0.1.
            av_psi0sus = new List<double> { 0.73, 0.65, 0.57 };
            switch (MainWindow.mainViewModel.InputViewModel.Fck)
            {
                case 25:
                    av_powPsiC_cr = 0.0887;
                    break;
                case 30:
                    av_powPsiC_cr = 0.0967;
                    break;
                case 35:
                    av_powPsiC_cr = 0.1209;
                    break;
                case 40:
                    av_powPsiC_cr = 0.1110;
                    break;
                case 45:
                    av_powPsiC_cr = 0.1063;
                    break;
                case 50:
                    av_powPsiC_cr = 0.104;
                    break;
                default:
                    av_powPsiC_cr = 0.1;
                    break;
            }

            // As in the other two methods, the uncracked exponent copies the cracked one.
            av_powPsiC_ucr = av_powPsiC_cr;
        }
    }
}
