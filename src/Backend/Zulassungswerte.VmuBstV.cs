/*
 * Fills the shared av_, type_ and property_ fields of the partial class Zulassungswerte with the
 * approval data for two anchor systems, with one method per system. Each method branches on
 * ankerDimensionId to pick table values. setV_A also branches on ankerFestigkeitId. Both methods
 * read the current selections in MainWindow.mainViewModel.InputViewModel. The temperature, bond
 * strength and psi0sus lists have equal lengths within each method: three entries in
 * setVMUplus_Bst and two in setV_A. Any id without a case leaves the field with whatever value it
 * held before the call, so earlier calls into this class can decide those values.
 */
using System.Collections.Generic;
using System.Windows;

namespace AnchorDesign.Backend
{
    public partial class Zulassungswerte
    {
        /// <summary>
        /// Writes the data set for the VMUplus_Bst case. mainViewModel and its InputViewModel must
        /// already exist, because they are dereferenced several times. Assignments made after the
        /// call to getWerte_Bst are the values left in place for the ids their switches list.
        /// </summary>
        private void setVMUplus_Bst()
        {
            av_Nummer = "ETA-11/0415";
            av_EAD = "EAD 330499-01-0601 (04/2020)";
            // Holds the document reference per language, de and en. setV_A writes the same four
            // fields with its own values.
            av_NummerUriMKTde = "https://manufacturer.example/wp-content/uploads/2024/01/zul_eta_vmuplus_de.pdf";
            av_NummerUriMKTen = "https://manufacturer.example/wp-content/uploads/2024/01/zul_eta_vmuplus_eng.pdf";

            // Both type flags are set, so this data set counts as a chemical anchor and as rebar
            // at the same time.
            type_ChemicalAnchor = true;
            type_Rebar = true;

            // Each flag gets an explicit true or false, so a value left by a previously loaded
            // data set does not survive for these flags.
            property_crackedConcrete = true;
            property_variableAnchorageDepth = true;
            property_gapFilling = true;
            property_seismic = true;
            property_C2 = false;
            property_AMKonterungAmBetonMoeglich = true;
            property_OhneReinigung = false;
            // av_Autobohrer and the view model's Bohrertyp are reset to 0 only when the selected
            // Bohrverfahren has Id 0. For any other Id both keep their current values. This step
            // writes back into the view model, not only into this class.
            if (MainWindow.mainViewModel.InputViewModel.SelectedBohrverfahren.Id == 0)
            {
                av_Autobohrer = 0;
                MainWindow.mainViewModel.Bohrertyp = 0;
            }
            av_ReingungsMethode = 1;
            av_Montage = 1;
            property_tieferSetzen = false;



            // The flag is cleared for ids 6 and above. For ids up to 5 this method leaves
            // property_wassergefuellteBohrloecher as it was.
            if (ankerDimensionId > 5)
            {
                property_wassergefuellteBohrloecher = false;
            }


            // The switches below run after this call, so for each id they list, their assignment
            // is the one that stays in the field.
            getWerte_Bst();

            // Only ids 1, 2, 3 and 8 set av_d0alt to 0. Id 6 sets av_d0 to 24 instead. Ids 4, 5, 9
            // and 10 touch neither field here.
            switch (ankerDimensionId)
            {
                case 1:
                    av_d0alt = 0;
                    break;
                case 2:
                    av_d0alt = 0;
                    break;
                case 3:
                    av_d0alt = 0;
                    break;
                case 6:
                    av_d0 = 24;
                    break;
                case 8:
                    av_d0alt = 0;
                    break;
            }
            // Sets the minimum spacing per id. An unlisted id, such as 7, keeps the previous
            // av_smin. av_cmin copies it in either case, so id 4 gives 70.0 for both.
            switch (ankerDimensionId)
            {

                case 1:
                    av_smin = 40.0;
                    break;
                case 2:
                    av_smin = 50.0;
                    break;
                case 3:
                    av_smin = 60.0;
                    break;
                case 4:
                    av_smin = 70.0;
                    break;
                case 5:
                    av_smin = 80.0;
                    break;
                case 6:
                    av_smin = 100.0;
                    break;
                case 8:
                    av_smin = 125.0;
                    break;
                case 9:
                    av_smin = 140.0;
                    break;
                case 10:
                    av_smin = 160.0;
                    break;
            }

            av_cmin = av_smin;

            // Three temperature entries. The tau lists and av_psi0sus below also carry three
            // values each, one per position.
            av_LTemp = new List<double>() { 24.0, 50.0, 72.0 };

            av_KTemp = new List<double>() { 40.0, 80.0, 120.0 };

            // Bohrlochart Id 2 selects a separate table: av_gammaInstN becomes 1.4, and tau values
            // exist only for ids 1 to 5. In this branch, ids 6, 8, 9 and 10 leave av_tauRkucr and
            // av_tauRkcr with their previous contents.
            if (MainWindow.mainViewModel.InputViewModel.SelectedBohrlochart.Id == 2)
            {
                av_gammaInstN = 1.4;


                switch (ankerDimensionId)
                {
                    case 1:
                        av_tauRkucr = new List<double>() { 7.5, 5.5, 4.0 };
                        av_tauRkcr = new List<double>() { 4.0, 2.5, 2.0 };
                        break;
                    case 2:
                        av_tauRkucr = new List<double>() { 8.5, 6.5, 5.0 };
                        av_tauRkcr = new List<double>() { 4.0, 3.0, 2.5 };
                        break;
                    case 3:
                        av_tauRkucr = new List<double>() { 8.5, 6.5, 5.0 };
                        av_tauRkcr = new List<double>() { 5.5, 4.0, 3.0 };
                        break;
                    case 4:
                        av_tauRkucr = new List<double>() { 8.5, 6.5, 5.0 };
                        av_tauRkcr = new List<double>() { 5.5, 4.0, 3.0 };
                        break;
                    case 5:
                        av_tauRkucr = new List<double>() { 8.5, 6.5, 5.0 };
                        av_tauRkcr = new List<double>() { 5.5, 4.0, 3.0 };
                        break;
                }
            }
            else
            {
                // In the else branch, id 1 gets 1.0 and every other id, listed or not, gets 1.2.
                if (ankerDimensionId == 1)
                {
                    av_gammaInstN = 1.0;
                }
                else
                {
                    av_gammaInstN = 1.2;
                }

                // Covers ids 1 to 6 and 8 to 10. For example, id 9 gives uncracked values 10.0,
                // 7.0, 5.0 and cracked values 6.5, 4.5, 3.5.
                switch (ankerDimensionId)
                {

                    case 1:
                        av_tauRkucr = new List<double>() { 10.0, 7.5, 5.5 };
                        av_tauRkcr = new List<double>() { 4.0, 2.5, 2.0 };
                        break;
                    case 2:
                        av_tauRkucr = new List<double>() { 12.0, 9.0, 6.5 };
                        av_tauRkcr = new List<double>() { 5.0, 3.5, 2.5 };
                        break;
                    case 3:
                        av_tauRkucr = new List<double>() { 12.0, 9.0, 6.5 };
                        av_tauRkcr = new List<double>() { 5.5, 4.0, 3.0 };
                        break;
                    case 4:
                        av_tauRkucr = new List<double>() { 12.0, 9.0, 6.5 };
                        av_tauRkcr = new List<double>() { 5.5, 4.0, 3.0 };
                        break;
                    case 5:
                        av_tauRkucr = new List<double>() { 12.0, 9.0, 6.5 };
                        av_tauRkcr = new List<double>() { 5.5, 4.0, 3.0 };
                        break;
                    case 6:
                        av_tauRkucr = new List<double>() { 12.0, 9.0, 6.5 };
                        av_tauRkcr = new List<double>() { 5.5, 4.0, 3.0 };
                        break;
                    case 8:
                        av_tauRkucr = new List<double>() { 11.0, 8.0, 6.0 };
                        av_tauRkcr = new List<double>() { 5.5, 4.0, 3.0 };
                        break;
                    case 9:
                        av_tauRkucr = new List<double>() { 10.0, 7.0, 5.0 };
                        av_tauRkcr = new List<double>() { 6.5, 4.5, 3.5 };
                        break;
                    case 10:
                        av_tauRkucr = new List<double>() { 8.5, 6.0, 4.5 };
                        av_tauRkcr = new List<double>() { 6.5, 4.5, 3.5 };
                        break;
                }
            }

            // The same three factors apply to every id and every Bohrlochart.
            av_psi0sus = new List<double>() { 0.73, 0.65, 0.57 };

            // A switch on a double compares exact values. A Fck of exactly 25.0 gives 0.0887,
            // while any other value, such as 20.0 or 27.5, falls through to the default 0.1.
            switch (MainWindow.mainViewModel.InputViewModel.Fck)
            {
                case 25.0:
                    av_powPsiC_cr = 0.0887;
                    break;
                case 30.0:
                    av_powPsiC_cr = 0.0967;
                    break;
                case 35.0:
                    av_powPsiC_cr = 0.1209;
                    break;
                case 40.0:
                    av_powPsiC_cr = 0.111;
                    break;
                case 45.0:
                    av_powPsiC_cr = 0.1063;
                    break;
                case 50.0:
                    av_powPsiC_cr = 0.104;
                    break;
                default:
                    av_powPsiC_cr = 0.1;
                    break;
            }

            // The uncracked exponent copies the cracked one, so both follow the Fck choice above.
            av_powPsiC_ucr = av_powPsiC_cr;


            #region Seismik C1 VMU-P
            // Seismic C1 values are derived from the static values already set in this method.
            property_diameterC1 = true;
            property_steelC1 = true;
            // av_NRks is not assigned in this method, so the value copied is whatever the field
            // holds at this point, after getWerte_Bst has run.
            av_NRks_eq1 = av_NRks; //(kN)
            // Copies the current av_gammaMsN, which this method does not set either.
            av_gammaMsN_eq1 = av_gammaMsN;
            // Copies the installation factor chosen above: 1.4 for Bohrlochart Id 2, otherwise 1.0
            // for id 1 and 1.2 for every other id.
            av_gammaInst_eq1 = av_gammaInstN;
            // Uses the same branch on Bohrlochart as the static tau values. Under Id 2 only ids 1
            // to 5 are assigned, and other ids keep the previous av_tauRkC1.
            if (MainWindow.mainViewModel.InputViewModel.SelectedBohrlochart.Id == 2)
            {
                switch (ankerDimensionId)
                {
                    case 1:
                        av_tauRkC1 = new List<double>() { 2.5, 1.6, 1.3 };
                        break;
                    case 2:
                        av_tauRkC1 = new List<double>() { 2.5, 1.9, 1.6 };
                        break;
                    case 3:
                        av_tauRkC1 = new List<double>() { 3.7, 2.7, 2.0 };
                        break;
                    case 4:
                        av_tauRkC1 = new List<double>() { 3.7, 2.7, 2.0 };
                        break;
                    case 5:
                        av_tauRkC1 = new List<double>() { 3.7, 2.7, 2.0 };
                        break;
                }
            }
            else
            {
                switch (ankerDimensionId)
                {

                    case 1:
                        av_tauRkC1 = new List<double>() { 2.5, 1.6, 1.3 };
                        break;
                    case 2:
                        av_tauRkC1 = new List<double>() { 3.1, 2.2, 1.6 };
                        break;
                    case 3:
                        av_tauRkC1 = new List<double>() { 3.7, 2.7, 2.0 };
                        break;
                    case 4:
                        av_tauRkC1 = new List<double>() { 3.7, 2.7, 2.0 };
                        break;
                    case 5:
                        av_tauRkC1 = new List<double>() { 3.7, 2.7, 2.0 };
                        break;
                    case 6:
                        av_tauRkC1 = new List<double>() { 3.7, 2.7, 2.0 };
                        break;
                    case 8:
                        av_tauRkC1 = new List<double>() { 3.8, 2.8, 2.1 };
                        break;
                    case 9:
                        av_tauRkC1 = new List<double>() { 4.5, 3.1, 2.4 };
                        break;
                    case 10:
                        av_tauRkC1 = new List<double>() { 4.5, 3.1, 2.4 };
                        break;
                }
            }

            // The seismic shear value is 35 percent of the current av_NRks. For example, an
            // av_NRks of 50 gives 17.5.
            av_VRks_eq1 = 0.35 * av_NRks;
            av_gammaMsV_eq1 = av_gammaMsV;

            #endregion
        }



        /// <summary>
        /// Writes the data set for the V_A case without any getWerte_ call. The only helper it
        /// calls is getUScheibe. Every table is keyed by ankerDimensionId 1 to 6, so an id outside
        /// that range leaves all table-driven fields unchanged. Steel values are also keyed by
        /// ankerFestigkeitId.
        /// </summary>
        private void setV_A()
        {
            av_Nummer = "ETA-05/0231";
            av_EAD = "EAD 330499-00-0601";
            av_NummerUriMKTde = "https://manufacturer.example/wp-content/uploads/2024/01/zul_eta_v_deu.pdf";
            av_NummerUriMKTen = "https://manufacturer.example/wp-content/uploads/2024/01/zul_eta_v_eng.pdf";


            // Only type_ChemicalAnchor is set here. type_Rebar and the property flags not assigned
            // in this method keep their previous values.
            type_ChemicalAnchor = true;




            property_OhneReinigung = false;
            property_tieferSetzen = false;

            // av_Autobohrer and Bohrertyp are reset only for Bohrverfahren Id 0, as in
            // setVMUplus_Bst.
            if (MainWindow.mainViewModel.InputViewModel.SelectedBohrverfahren.Id == 0)
            {
                av_Autobohrer = 0;
                MainWindow.mainViewModel.Bohrertyp = 0;
            }
            av_Montage = 1;
            // Unlike setVMUplus_Bst, this flag is cleared for every id.
            property_wassergefuellteBohrloecher = false;


            // Sets thread, nut, hole and Tinst values per id. For example, id 3 gives av_MGewinde
            // 12, av_SW 19, av_d0 14 and av_Tinst 40.0.
            switch (ankerDimensionId)
            {
                case 1:
                    av_MGewinde = 8;
                    av_SW = 13;
                    av_Mutterhoehe = 6.5;
                    av_Mutterdurchmesser = 14.38;
                    av_d0 = 10;
                    av_Tinst = 10.0;
                    break;
                case 2:
                    av_MGewinde = 10;
                    av_SW = 17;
                    av_Mutterhoehe = 8.0;
                    av_Mutterdurchmesser = 18.9;
                    av_d0 = 12;
                    av_Tinst = 20.0;
                    break;
                case 3:
                    av_MGewinde = 12;
                    av_SW = 19;
                    av_Mutterhoehe = 10.0;
                    av_Mutterdurchmesser = 21.1;
                    av_d0 = 14;
                    av_Tinst = 40.0;
                    break;
                case 4:
                    av_MGewinde = 16;
                    av_SW = 24;
                    av_Mutterhoehe = 13.0;
                    av_Mutterdurchmesser = 26.75;
                    av_d0 = 18;
                    av_Tinst = 80.0;
                    break;
                case 5:
                    av_MGewinde = 20;
                    av_SW = 30;
                    av_Mutterhoehe = 16.0;
                    av_Mutterdurchmesser = 32.95;
                    av_d0 = 25;
                    av_Tinst = 120.0;
                    break;
                case 6:
                    av_MGewinde = 24;
                    av_SW = 36;
                    av_Mutterhoehe = 19.0;
                    av_Mutterdurchmesser = 39.55;
                    av_d0 = 28;
                    av_Tinst = 180.0;
                    break;
            }

            // When GapFilled is set, the washer key is "VS"; otherwise it is "DIN_125". The call
            // comes after the id switch has written the thread and nut fields.
            if (MainWindow.mainViewModel.InputViewModel.GapFilled)
            {
                getUScheibe("VS");
            }
            else
            {
                getUScheibe("DIN_125");
            }

            // For example, id 5 gives av_df_vm 22.0, which the next assignment also copies into
            // av_df.
            switch (ankerDimensionId)
            {

                case 1:
                    av_df_vm = 9.0;
                    break;
                case 2:
                    av_df_vm = 12.0;
                    break;
                case 3:
                    av_df_vm = 14.0;
                    break;
                case 4:
                    av_df_vm = 18.0;
                    break;
                case 5:
                    av_df_vm = 22.0;
                    break;
                case 6:
                    av_df_vm = 26.0;
                    break;
            }

            av_df = av_df_vm;

            // Both dA fields equal the thread size from the first switch, so id 4 gives 16 for
            // each.
            av_dA_Anbauteil = av_MGewinde;
            av_dA_Bohrloch = av_MGewinde;

            // av_hef and av_h0 receive the same value for every id, from 80 for id 1 up to 210 for
            // id 6.
            switch (ankerDimensionId)
            {
                case 1:
                    av_hef = 80;
                    av_h0 = 80;
                    break;
                case 2:
                    av_hef = 90;
                    av_h0 = 90;
                    break;
                case 3:
                    av_hef = 110;
                    av_h0 = 110;
                    break;
                case 4:
                    av_hef = 125;
                    av_h0 = 125;
                    break;
                case 5:
                    av_hef = 170;
                    av_h0 = 170;
                    break;
                case 6:
                    av_hef = 210;
                    av_h0 = 210;
                    break;
            }


            // Spacing and edge distance are equal for each id. av_hmin_std is then copied into
            // av_hmin, so id 2 gives 45.0, 45.0 and an av_hmin of 120.
            switch (ankerDimensionId)
            {
                case 1:
                    av_smin = 40.0;
                    av_cmin = 40.0;
                    av_hmin_std = 110;
                    break;
                case 2:
                    av_smin = 45.0;
                    av_cmin = 45.0;
                    av_hmin_std = 120;
                    break;
                case 3:
                    av_smin = 55.0;
                    av_cmin = 55.0;
                    av_hmin_std = 140;
                    break;
                case 4:
                    av_smin = 65.0;
                    av_cmin = 65.0;
                    av_hmin_std = 160;
                    break;
                case 5:
                    av_smin = 85.0;
                    av_cmin = 85.0;
                    av_hmin_std = 220;
                    break;
                case 6:
                    av_smin = 105.0;
                    av_cmin = 105.0;
                    av_hmin_std = 260;
                    break;
            }

            av_hmin = av_hmin_std;

            // Partial factors are chosen by ankerFestigkeitId. Id 70 gives 1.87, 1.56 and 1.56. Id
            // 80 gives 1.6, 1.33 and 1.33. Any other id, including 580 and 880 below, gives 1.5,
            // 1.25 and 1.25.
            if (ankerFestigkeitId == 70)
            {
                av_gammaMsN = 1.87;
                av_gammaMsV = 1.56;
                av_gammaMsM = 1.56;
            }
            else if (ankerFestigkeitId == 80)
            {
                av_gammaMsN = 1.6;
                av_gammaMsV = 1.33;
                av_gammaMsM = 1.33;
            }
            else
            {
                av_gammaMsN = 1.5;
                av_gammaMsV = 1.25;
                av_gammaMsM = 1.25;
            }


            // Characteristic steel values are looked up by strength id first, then by dimension
            // id. A strength id other than 580, 880, 70 or 80, or a dimension id outside 1 to 6,
            // leaves av_NRks, av_V0Rks and av_M0Rks unchanged. For example, 580 with id 4 gives
            // 78, 39 and 166.
            switch (ankerFestigkeitId)
            {
                case 580:
                    switch (ankerDimensionId)
                    {
                        case 1:
                            av_NRks = 18;
                            av_V0Rks = 9;
                            av_M0Rks = 19;
                            break;
                        case 2:
                            av_NRks = 29;
                            av_V0Rks = 14;
                            av_M0Rks = 37;
                            break;
                        case 3:
                            av_NRks = 42;
                            av_V0Rks = 21;
                            av_M0Rks = 65;
                            break;
                        case 4:
                            av_NRks = 78;
                            av_V0Rks = 39;
                            av_M0Rks = 166;
                            break;
                        case 5:
                            av_NRks = 123;
                            av_V0Rks = 61;
                            av_M0Rks = 325;
                            break;
                        case 6:
                            av_NRks = 177;
                            av_V0Rks = 88;
                            av_M0Rks = 561;
                            break;
                    }
                    break;
                case 880:
                    switch (ankerDimensionId)
                    {
                        case 1:
                            av_NRks = 29;
                            av_V0Rks = 15;
                            av_M0Rks = 30;
                            break;
                        case 2:
                            av_NRks = 46;
                            av_V0Rks = 23;
                            av_M0Rks = 60;
                            break;
                        case 3:
                            av_NRks = 67;
                            av_V0Rks = 33;
                            av_M0Rks = 105;
                            break;
                        case 4:
                            av_NRks = 126;
                            av_V0Rks = 63;
                            av_M0Rks = 266;
                            break;
                        case 5:
                            av_NRks = 196;
                            av_V0Rks = 98;
                            av_M0Rks = 519;
                            break;
                        case 6:
                            av_NRks = 282;
                            av_V0Rks = 141;
                            av_M0Rks = 898;
                            break;
                    }
                    break;
                case 70:
                    switch (ankerDimensionId)
                    {
                        case 1:
                            av_NRks = 26;
                            av_V0Rks = 13;
                            av_M0Rks = 26;
                            break;
                        case 2:
                            av_NRks = 40;
                            av_V0Rks = 20;
                            av_M0Rks = 52;
                            break;
                        case 3:
                            av_NRks = 59;
                            av_V0Rks = 29;
                            av_M0Rks = 92;
                            break;
                        case 4:
                            av_NRks = 110;
                            av_V0Rks = 55;
                            av_M0Rks = 233;
                            break;
                        case 5:
                            av_NRks = 172;
                            av_V0Rks = 86;
                            av_M0Rks = 454;
                            break;
                        case 6:
                            av_NRks = 247;
                            av_V0Rks = 124;
                            av_M0Rks = 785;
                            break;
                    }
                    break;
                case 80:
                    switch (ankerDimensionId)
                    {
                        case 1:
                            av_NRks = 29;
                            av_V0Rks = 15;
                            av_M0Rks = 30;
                            break;
                        case 2:
                            av_NRks = 46;
                            av_V0Rks = 23;
                            av_M0Rks = 60;
                            break;
                        case 3:
                            av_NRks = 67;
                            av_V0Rks = 33;
                            av_M0Rks = 105;
                            break;
                        case 4:
                            av_NRks = 126;
                            av_V0Rks = 62;
                            av_M0Rks = 266;
                            break;
                        case 5:
                            av_NRks = 196;
                            av_V0Rks = 98;
                            av_M0Rks = 519;
                            break;
                        case 6:
                            av_NRks = 282;
                            av_V0Rks = 141;
                            av_M0Rks = 898;
                            break;
                    }
                    break;
            }


            av_k8 = 2;

            // av_dnom copies the av_d0 written by the first dimension switch, for example 18 for
            // id 4. It therefore depends on that switch having already run.
            av_dnom = av_d0;
            av_lf = Av_hef;

            // A fixed value, independent of Bohrlochart and id, unlike the branching in
            // setVMUplus_Bst.
            av_gammaInstN = 1.2;


            // Two temperature entries. av_tauRkucr and av_psi0sus below also have two values each.
            av_LTemp = new List<double>() { 24.0, 50.0 };

            av_KTemp = new List<double>() { 40.0, 80.0 };

            // Only the uncracked bond strength is assigned. av_tauRkcr and av_tauRkC1 are not
            // written in this method and keep whatever lists they already held.
            switch (ankerDimensionId)
            {

                case 1:
                    av_tauRkucr = new List<double>() { 10.0, 10.0 };
                    break;
                case 2:
                    av_tauRkucr = new List<double>() { 11.0, 11.0 };
                    break;
                case 3:
                    av_tauRkucr = new List<double>() { 9.5, 9.5 };
                    break;
                case 4:
                    av_tauRkucr = new List<double>() { 9.5, 8.0 };
                    break;
                case 5:
                    av_tauRkucr = new List<double>() { 8.5, 7.0 };
                    break;
                case 6:
                    av_tauRkucr = new List<double>() { 7.5, 5.5 };
                    break;
            }

            // The same factor applies at both temperature entries and for every id.
            av_psi0sus = new List<double>() { 0.6, 0.6 };

            // Both exponents are fixed at 1.0 here, so Fck is not consulted, unlike the switch in
            // setVMUplus_Bst.
            av_powPsiC_ucr = 1.0;

            av_powPsiC_cr = 1.0;

        }


    }


}
