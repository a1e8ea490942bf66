/*
 * Loads the approval values of one bonded chemical anchor system into the fields of the partial
 * Zulassungswerte class, and derives one splitting edge distance from them. setVZ_A handles
 * threaded rods with ankerDimensionId 1 to 7, and setVZ_IG handles internal-thread sleeves with
 * ids 1 to 6. Each setter reads the size id, the steel id ankerFestigkeitId and input state from
 * MainWindow.mainViewModel, and it writes Bohrertyp back there. Inside each setter the order of
 * steps matters: thread and embedment values are set before av_df, av_dnom and av_lf are copied
 * from them, and steel values are set before the seismic copies. getCcrsp reads fields and
 * view-model inputs and writes av_Asp and av_hsp as a side effect.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media.Animation;

namespace AnchorDesign.Backend
{
    public partial class Zulassungswerte
    {
        /// <summary>
        /// Sets every value for a threaded rod in a fixed order. A size or steel id that matches no
        /// case leaves the fields of that table untouched, so they keep whatever the last call
        /// wrote.
        /// </summary>
        private void setVZ_A()
        {
            // Approval number, assessment document and the German and English download links for
            // this system, used as identifiers and not as inputs to any calculation.
            av_Nummer = "ETA-20/0533";
            av_EAD = "EAD 330499-02-0601 Edition 12/2023";
            av_NummerUriMKTde = "https://manufacturer.example/downloads/zul_eta_vz_de.pdf";
            av_NummerUriMKTen = "https://manufacturer.example/downloads/zul_eta_vz_en.pdf";
            type_ChemicalAnchor = true;

            // Drill settings change only when the selected Bohrverfahren has Id 0. For any other
            // method, av_Autobohrer, Bohrertyp and property_OhneReinigung keep their earlier
            // values.
            if (MainWindow.mainViewModel.InputViewModel.SelectedBohrverfahren.Id == 0)
            {
                // Only id 7 (M30) gets code 0 and property_OhneReinigung false. Ids 1 to 6 get
                // category code 2 and property_OhneReinigung true.
                if (ankerDimensionId == 7)
                {
                    av_Autobohrer = 0;
                    // Writes into the shared view model, so calling this setter also changes state
                    // that other parts of the program read.
                    MainWindow.mainViewModel.Bohrertyp = 0; //Hammerbohrer
                    property_OhneReinigung = false;
                }
                else
                {
                    av_Autobohrer = 2; //Category 2
                    MainWindow.mainViewModel.Bohrertyp = 2; // Category2
                    property_OhneReinigung = true;
                }
            }

            // These flags are the same for every rod size; they also enable cracked concrete, gap
            // filling and seismic design for this system.
            property_tieferSetzen = false;
            av_Montage = 1; //Anker wird von unten eingebaut
            property_crackedConcrete = true;
            property_gapFilling = true;
            property_seismic = true;
            property_wassergefuellteBohrloecher = false;
            // Ids 6 and 7 (M24, M30) use cleaning method 1, and ids 1 to 5 use method 0.
            if (ankerDimensionId >= 6)
                av_ReingungsMethode = 1; //Bohrmehl durch Druckluft und Bürstenreinigung reinigen
            else
                av_ReingungsMethode = 0; //Bohrmehl durch Pumpe/Injektion entfernen


            // Geometry per size: thread, wrench size, nut height and diameter, drill diameter
            // av_d0, installing torque av_Tinst and av_tvs. For example, M12 gives av_d0 = 14 and
            // av_Tinst = 40.0.
            switch (ankerDimensionId)
            {
                case 1: //M8
                    av_MGewinde = 8;
                    av_SW = 13;
                    av_Mutterhoehe = 6.5;
                    av_Mutterdurchmesser = 14.38;
                    av_d0 = 10;
                    av_Tinst = 10.0;
                    av_tvs = 3.4;
                    break;
                case 2: //M10
                    av_MGewinde = 10;
                    av_SW = 17;
                    av_Mutterhoehe = 8.0;
                    av_Mutterdurchmesser = 18.90;
                    av_d0 = 12;
                    av_Tinst = 20.0;
                    av_tvs = 3.0;
                    break;
                case 3: //M12
                    av_MGewinde = 12;
                    av_SW = 19;
                    av_Mutterhoehe = 10;
                    av_Mutterdurchmesser = 21.1;
                    av_d0 = 14;
                    av_Tinst = 40.0;
                    av_tvs = 2.5;
                    break;
                case 4: //M16
                    av_MGewinde = 16;
                    av_SW = 24;
                    av_Mutterhoehe = 13;
                    av_Mutterdurchmesser = 26.75;
                    av_d0 = 18;
                    av_Tinst = 80.0;
                    av_tvs = 2.0;
                    break;
                case 5: //M20
                    av_MGewinde = 20;
                    av_SW = 30;
                    av_Mutterhoehe = 16;
                    av_Mutterdurchmesser = 32.95;
                    av_d0 = 22;
                    av_Tinst = 150.0;
                    av_tvs = 2.0;
                    break;
                case 6: //M24
                    av_MGewinde = 24;
                    av_SW = 36;
                    av_Mutterhoehe = 19;
                    av_Mutterdurchmesser = 39.55;
                    av_d0 = 28;
                    av_Tinst = 200.0;
                    av_tvs = 2.0;
                    break;
                case 7: //M30
                    av_MGewinde = 30;
                    av_SW = 46;
                    av_Mutterhoehe = 24;
                    av_Mutterdurchmesser = 50.85;
                    av_d0 = 35;
                    av_Tinst = 300.0;
                    av_tvs = 2.0;
                    break;
            }

            // The washer key depends on the GapFilled input: "VS" when the gap is filled and
            // "DIN_125" otherwise. This call comes after the geometry switch, so av_MGewinde
            // already holds the current size.
            if (MainWindow.mainViewModel.InputViewModel.GapFilled) //es wird gefüllt, dann Scheiben verkleinern 
            {
                getUScheibe("VS");  //Verringerte Scheibe                
            }
            else
            {
                getUScheibe("DIN_125");
            }

            // Clearance hole per size. M8 to M24 use thread plus 1 or 2 mm (M16 gives 18), and M30
            // gives 33.
            switch (ankerDimensionId)
            {
                case 1: //M8
                    av_df_vm = 9;
                    break;
                case 2: //M10
                    av_df_vm = 12;
                    break;
                case 3: //M12
                    av_df_vm = 14;
                    break;
                case 4: //M16
                    av_df_vm = 18;
                    break;
                case 5: //M20
                    av_df_vm = 22;
                    break;
                case 6: //M24
                    av_df_vm = 26;
                    break;
                case 7: //M30
                    av_df_vm = 33;
                    break;
            }

            // For rods, av_df_vm feeds av_df. The attachment and borehole diameters both equal the
            // thread diameter; setVZ_IG uses a separate sleeve diameter for the borehole instead.
            av_df = av_df_vm;
            av_dA_Anbauteil = av_MGewinde;
            av_dA_Bohrloch = av_MGewinde;

            // Embedment av_hef and hole depth av_h0 always get the same value, from 80 for M8 to
            // 270 for M30.
            switch (ankerDimensionId)
            {
                case 1: //M8
                    av_hef = 80;
                    av_h0 = 80;
                    break;
                case 2: //M10
                    av_hef = 90;
                    av_h0 = 90;
                    break;
                case 3: //M12
                    av_hef = 110;
                    av_h0 = 110;                    
                    break;
                case 4: //M16
                    av_hef = 125;
                    av_h0 = 125;
                    break;
                case 5: //M20
                    av_hef = 170;
                    av_h0 = 170;
                    break;
                case 6: //M24
                    av_hef = 210;
                    av_h0 = 210;
                    break;
                case 7: //M30
                    av_hef = 270;
                    av_h0 = 270;
                    break;
            }

            // Minimum spacing, edge distance and standard member thickness per size. av_hmin is
            // then set to the standard thickness.
            switch (ankerDimensionId)
            {
                case 1: //M8
                    av_smin = 40;
                    av_cmin = 40;
                    av_hmin_std = 110;
                    break;
                case 2: //M10
                    av_smin = 50;
                    av_cmin = 45;
                    av_hmin_std = 120;
                    break;
                case 3: //M12
                    av_smin = 60;
                    av_cmin = 45;
                    av_hmin_std = 140;
                    break;
                case 4: //M16
                    av_smin = 75;
                    av_cmin = 50;
                    av_hmin_std = 160;
                    break;
                case 5: //M20
                    av_smin = 90;
                    av_cmin = 55;
                    av_hmin_std = 220;
                    break;
                case 6: //M24
                    av_smin = 115;
                    av_cmin = 60;
                    av_hmin_std = 270;
                    break;
                case 7: //M30
                    av_smin = 140;
                    av_cmin = 80;
                    av_hmin_std = 340;
                    break;
            }
            av_hmin = av_hmin_std;
            // These default factors hold for steels 580, 880 and 80; steels 70 and 50 override
            // them below.
            av_gammaMsN = 1.5;
            av_gammaMsV = 1.25;
            av_gammaMsM = 1.25;

            // Steel resistances av_NRks, av_V0Rks and av_M0Rks are chosen by steel id, then by
            // size. The values rise with both grade and size; for example, M12 gives 42.0 for
            // steel 580 and 67.0 for steel 880.
            switch (ankerFestigkeitId)
            {
                case 580: //Stahl 580
                    switch (ankerDimensionId)
                    {
                        case 1: //M8
                            av_NRks = 18.0;
                            av_V0Rks = 11.0;
                            av_M0Rks = 19.0;
                            break;
                        case 2: //M10
                            av_NRks = 29.0;
                            av_V0Rks = 17.0;
                            av_M0Rks = 37.0;
                            break;
                        case 3: //M12
                            av_NRks = 42.0;
                            av_V0Rks = 25.0;
                            av_M0Rks = 65.0;
                            break;
                        case 4: //M16
                            av_NRks = 79.0;
                            av_V0Rks = 47.0;
                            av_M0Rks = 166.0;
                            break;
                        case 5: //M20
                            av_NRks = 123.0;
                            av_V0Rks = 73.0;
                            av_M0Rks = 325.0;
                            break;
                        case 6: //M24
                            av_NRks = 176.0;
                            av_V0Rks = 106.0;
                            av_M0Rks = 561.0;
                            break;
                        case 7: //M30
                            av_NRks = 280.0;
                            av_V0Rks = 168.0;
                            av_M0Rks = 1124.0;
                            break;
                    }
                    break;
                case 880: //Stahl 880
                    switch (ankerDimensionId)
                    {
                        case 1: //M8
                            av_NRks = 29.0;
                            av_V0Rks = 15.0;
                            av_M0Rks = 30.0;
                            break;
                        case 2: //M10
                            av_NRks = 46.0;
                            av_V0Rks = 23.0;
                            av_M0Rks = 60.0;
                            break;
                        case 3: //M12
                            av_NRks = 67.0;
                            av_V0Rks = 34.0;
                            av_M0Rks = 105.0;
                            break;
                        case 4: //M16
                            av_NRks = 126.0;
                            av_V0Rks = 63.0;
                            av_M0Rks = 266.0;
                            break;
                        case 5: //M20
                            av_NRks = 196.0;
                            av_V0Rks = 98.0;
                            av_M0Rks = 519.0;
                            break;
                        case 6: //M24
                            av_NRks = 282.0;
                            av_V0Rks = 141.0;
                            av_M0Rks = 898.0;
                            break;
                        case 7: //M30
                            av_NRks = 448.0;
                            av_V0Rks = 224.0;
                            av_M0Rks = 1799.0;
                            break;
                    }
                    break;
                // Steel 50 has values for M30 only. Its raised factors 2.86, 2.38 and 2.38 are set
                // inside that case, so for steel 50 with any other size both the factors and the
                // resistances stay at their earlier values.
                case 50: //18CrMo4
                    switch (ankerDimensionId)
                    {
                        case 7: //M30
                            av_NRks = 281.0;
                            av_V0Rks = 140.0;
                            av_M0Rks = 1124.0;
                            av_gammaMsN = 2.86;
                            av_gammaMsV = 2.38;
                            av_gammaMsM = 2.38;
                            break;

                    }
                    break;

                // For 1.4401 the factors are set before the size switch, so 1.87, 1.56 and 1.56
                // apply to every size with this steel.
                case 70: //1.4401
                    av_gammaMsN = 1.87;
                    av_gammaMsV = 1.56;
                    av_gammaMsM = 1.56;
                    switch (ankerDimensionId)
                    {
                        case 1: //M8
                            av_NRks = 26.0;
                            av_V0Rks = 13.0;
                            av_M0Rks = 26.0;
                            break;
                        case 2: //M10
                            av_NRks = 41.0;
                            av_V0Rks = 20.0;
                            av_M0Rks = 52.0;
                            break;
                        case 3: //M12
                            av_NRks = 59.0;
                            av_V0Rks = 30.0;
                            av_M0Rks = 92.0;
                            break;
                        case 4: //M16
                            av_NRks = 110.0;
                            av_V0Rks = 55.0;
                            av_M0Rks = 233.0;
                            break;
                        case 5: //M20
                            av_NRks = 172.0;
                            av_V0Rks = 86.0;
                            av_M0Rks = 454.0;
                            break;
                        case 6: //M24
                            av_NRks = 247.0;
                            av_V0Rks = 123.0;
                            av_M0Rks = 785.0;
                            break;
                        case 7: //M30
                            av_NRks = 392.0;
                            av_V0Rks = 196.0;
                            av_M0Rks = 1574.0;
                            break;
                    }
                    break;

                // Steel 80 repeats the 880 values for ids 1 to 6 and has no M30 case.
                case 80: //Stahl 880 annahme
                    switch (ankerDimensionId)
                    {
                        case 1: //M8
                            av_NRks = 29.0;
                            av_V0Rks = 15.0;
                            av_M0Rks = 30.0;
                            break;
                        case 2: //M10
                            av_NRks = 46.0;
                            av_V0Rks = 23.0;
                            av_M0Rks = 60.0;
                            break;
                        case 3: //M12
                            av_NRks = 67.0;
                            av_V0Rks = 34.0;
                            av_M0Rks = 105.0;
                            break;
                        case 4: //M16
                            av_NRks = 126.0;
                            av_V0Rks = 63.0;
                            av_M0Rks = 266.0;
                            break;
                        case 5: //M20
                            av_NRks = 196.0;
                            av_V0Rks = 98.0;
                            av_M0Rks = 519.0;
                            break;
                        case 6: //M24
                            av_NRks = 282.0;
                            av_V0Rks = 141.0;
                            av_M0Rks = 898.0;
                            break;
                    }
                    break;
            }

            // av_dnom takes the thread diameter, and av_lf is read through Av_hef. Both lines must
            // stay after the geometry and embedment switches, or they would pick up the previous
            // size.
            av_k8 = 2.0;
            av_dnom = av_MGewinde;
            av_lf = Av_hef;
            av_gammaInstN = 1.0;
            // Two-element lists. The bond-strength lists below also hold two values, so index 0
            // and index 1 pair up across lists, in the same way that getCcrsp indexes av_NRkp_ucr
            // with SelectedTempBereich.
            av_LTemp = new List<double>() { 24, 50 };
            av_KTemp = new List<double>() { 40, 80 };

            // Bond strength per size for uncracked and cracked concrete. The second entry is
            // always the lower one; for example, M12 gives 11.4/9.7 uncracked and 5.9/5.0 cracked.
            switch (ankerDimensionId)
            {
                case 1: //Dimension M8
                    av_tauRkucr = new List<double>() { 8.7, 7.3 };
                    av_tauRkcr = new List<double>() { 4.4, 3.7 };
                    break;
                case 2: //Dimension M10
                    av_tauRkucr = new List<double>() { 11.4, 9.7 };
                    av_tauRkcr = new List<double>() { 5.6, 4.7 };
                    break;
                case 3: //Dimension M12
                    av_tauRkucr = new List<double>() { 11.4, 9.7 };
                    av_tauRkcr = new List<double>() { 5.9, 5.0 };
                    break;
                case 4: //Dimension M16
                    av_tauRkucr = new List<double>() { 11.4, 9.7 };
                    av_tauRkcr = new List<double>() { 6.2, 5.2 };
                    break;
                case 5: //Dimension M20
                    av_tauRkucr = new List<double>() { 11.4, 9.7 };
                    av_tauRkcr = new List<double>() { 6.2, 5.2 };
                    break;
                case 6: //Dimension M24
                    av_tauRkucr = new List<double>() { 11.3, 9.5 };
                    av_tauRkcr = new List<double>() { 6.4, 5.4 };
                    break;
                case 7: //Dimension M30
                    av_tauRkucr = new List<double>() { 11.6, 9.8 };
                    av_tauRkcr = new List<double>() { 6.7, 5.6 };
                    break;

            }

            // Same for all sizes. getCcrsp raises Fck/20 to these exponents; Fck = 30 with 0.17
            // gives 1.5^0.17 ≈ 1.071.
            av_psi0sus = new List<double>() { 0.64, 0.63 };
            av_powPsiC_ucr = 0.17;
            av_powPsiC_cr = 0.14;

            // Seismic C1 is allowed by default. Only M30 with steel 580 or steel 50 clears both
            // flags; the inner if is the only statement of the outer one.
            property_steelC1 = true;
            property_diameterC1 = true;
            if (ankerDimensionId == 7)
                if (ankerFestigkeitId == 580 || ankerFestigkeitId == 50)
                {
                    property_diameterC1 = false;
                    property_steelC1 = false;
                }

            // The seismic tension values copy the static ones. They are assigned after the steel
            // switch, so they reflect the chosen grade and its factor; 1.4401, for example,
            // carries 1.87.
            av_NRks_eq1 = av_NRks;
            av_gammaMsN_eq1 = av_gammaMsN;
            av_gammaInst_eq1 = av_gammaInstN;

            // Seismic bond strength per size, indexed the same way as the static lists. Each value
            // is below the cracked static value; M12 has 5.4 against 5.9.
            switch (ankerDimensionId)
            {
                case 1: //Dimension M8
                    av_tauRkC1 = new List<double>() { 4.0, 3.3 };
                    break;
                case 2: //Dimension M10
                    av_tauRkC1 = new List<double>() { 4.8, 4.0 };
                    break;
                case 3: //Dimension M12
                    av_tauRkC1 = new List<double>() { 5.4, 4.6 };
                    break;
                case 4: //Dimension M16
                    av_tauRkC1 = new List<double>() { 5.1, 4.3 };
                    break;
                case 5: //Dimension M20
                    av_tauRkC1 = new List<double>() { 6.2, 5.2 };
                    break;
                case 6: //Dimension M24
                    av_tauRkC1 = new List<double>() { 5.9, 5.0 };
                    break;
                case 7: //Dimension M30
                    av_tauRkC1 = new List<double>() { 5.8, 4.8 };
                    break;
            }

            // Same copying rule as for tension: with steel 70 this takes 1.56, and with the
            // defaults it takes 1.25.
            av_gammaMsV_eq1 = av_gammaMsV;
            // Seismic shear per steel and size. Steels 580 and 80 list ids 1 to 6, and steel 50
            // has no entry. This matches the cleared C1 flags for M30 with steel 580 or steel 50.
            switch (ankerFestigkeitId)
            {
                case 580: //Stahl 580
                    switch (ankerDimensionId)
                    {

                        case 1: //Dimension M8
                            av_VRks_eq1 = 9.0;
                            break;
                        case 2: //Dimension M10
                            av_VRks_eq1 = 14.3;
                            break;
                        case 3: //Dimension M12
                            av_VRks_eq1 = 20.7;
                            break;
                        case 4: //Dimension M16
                            av_VRks_eq1 = 36.3;
                            break;
                        case 5: //Dimension M20
                            av_VRks_eq1 = 56.2;
                            break;
                        case 6: //Dimension M24
                            av_VRks_eq1 = 81.5;
                            break;

                    }
                    break;
                case 880: //Stahl 8.8
                    switch (ankerDimensionId)
                    {

                        case 1: //Dimension M8
                            av_VRks_eq1 = 12.0;
                            break;
                        case 2: //Dimension M10
                            av_VRks_eq1 = 19.0;
                            break;
                        case 3: //Dimension M12
                            av_VRks_eq1 = 27.7;
                            break;
                        case 4: //Dimension M16
                            av_VRks_eq1 = 48.4;
                            break;
                        case 5: //Dimension M20
                            av_VRks_eq1 = 75.5;
                            break;
                        case 6: //Dimension M24
                            av_VRks_eq1 = 109.3;
                            break;
                        case 7: //Dimension M30
                            av_VRks_eq1 = 177.6;
                            break;

                    }
                    break;
                case 70: //Stahl
                    switch (ankerDimensionId)
                    {

                        case 1: //Dimension M8
                            av_VRks_eq1 = 10.5;
                            break;
                        case 2: //Dimension M10
                            av_VRks_eq1 = 16.6;
                            break;
                        case 3: //Dimension M12
                            av_VRks_eq1 = 24.2;
                            break;
                        case 4: //Dimension M16
                            av_VRks_eq1 = 42.3;
                            break;
                        case 5: //Dimension M20
                            av_VRks_eq1 = 66.0;
                            break;
                        case 6: //Dimension M24
                            av_VRks_eq1 = 94.7;
                            break;
                        case 7: //Dimension M30
                            av_VRks_eq1 = 154.9;
                            break;

                    }
                    break;

                case 80: //Stahl 880 Annahme
                    switch (ankerDimensionId)
                    {

                        case 1: //Dimension M8
                            av_VRks_eq1 = 12.0;
                            break;
                        case 2: //Dimension M10
                            av_VRks_eq1 = 19.0;
                            break;
                        case 3: //Dimension M12
                            av_VRks_eq1 = 27.7;
                            break;
                        case 4: //Dimension M16
                            av_VRks_eq1 = 48.4;
                            break;
                        case 5: //Dimension M20
                            av_VRks_eq1 = 75.5;
                            break;
                        case 6: //Dimension M24
                            av_VRks_eq1 = 108.7;
                            break;

                    }
                    break;

            }
        }
        
        /// <summary>
        /// Same sequence as setVZ_A for sleeves IG-M6 to IG-M20 (ids 1 to 6), but it sets no
        /// seismic fields. In each table, the row for a sleeve equals the rod row whose thread
        /// matches the sleeve's av_dA_Bohrloch. For example, IG-M8 with sleeve diameter 12 uses
        /// M12's av_d0 of 14, its av_hef of 110 and its bond values.
        /// </summary>
        private void setVZ_IG()
        {
            av_Nummer = "ETA-20/0533";
            av_EAD = "EAD 330499-02-0601 Edition 12/2023";
            av_NummerUriMKTde = "https://manufacturer.example/downloads/zul_eta_vz_de.pdf";
            av_NummerUriMKTen = "https://manufacturer.example/downloads/zul_eta_vz_en.pdf";
            type_ChemicalAnchor = true;
            
            // Same rule as for rods, except that the largest size here, id 6 (IG-M20), gets code 0
            // and property_OhneReinigung false.
            if (MainWindow.mainViewModel.InputViewModel.SelectedBohrverfahren.Id == 0)
            {
                if (ankerDimensionId == 6)
                {
                    av_Autobohrer = 0;
                    MainWindow.mainViewModel.Bohrertyp = 0; //Hammerbohrer
                    property_OhneReinigung = false;
                }
                else
                {
                    av_Autobohrer = 2; //Category 2
                    MainWindow.mainViewModel.Bohrertyp = 2; // Category2                    
                    property_OhneReinigung = true;
                }
            }

            property_tieferSetzen = false;
            av_Montage = 1; //Anker wird von unten eingebaut
            property_Innengewinde = true;
            property_crackedConcrete = true;
            property_gapFilling = true;
            // Gap filling is offered for every sleeve except id 1 (IG-M6).
            if (ankerDimensionId == 1)
                property_gapFilling = false;

            property_wassergefuellteBohrloecher = false;

            // The cleaning method switches at id 5 (IG-M16), whose sleeve diameter of 24 matches
            // rod M24, where rods switch.
            if (ankerDimensionId >= 5)
                av_ReingungsMethode = 1; //Bohrmehl durch Druckluft und Bürstenreinigung reinigen
            else
                av_ReingungsMethode = 0; //Bohrmehl durch Pumpe/Injektion entfernen


            // av_MGewinde holds the inner thread. av_d0 follows the larger sleeve, so IG-M8 drills
            // 14 where rod M8 drills 10. av_Lig comes from this table only.
            switch (ankerDimensionId)
            {
                case 1: //IG-M6
                    av_MGewinde = 6;                    
                    av_SW = 10;
                    av_Mutterhoehe = 5.0;
                    av_Mutterdurchmesser = 11.0;
                    av_d0 = 12;
                    av_Tinst = 10.0;
                    av_Lig = 8.0;
                    break;
                case 2: //IG-M8
                    av_MGewinde = 8;
                    av_SW = 13;
                    av_Mutterhoehe = 6.5;
                    av_Mutterdurchmesser = 14.38;
                    av_d0 = 14;
                    av_Tinst = 10.0;
                    av_Lig = 8.0;
                    av_tvs = 3.4;
                    break;
                case 3: //IG-M10
                    av_MGewinde = 10;
                    av_SW = 17;
                    av_Mutterhoehe = 8.0;
                    av_Mutterdurchmesser = 18.90;
                    av_d0 = 18;
                    av_Tinst = 20.0;
                    av_Lig = 10.0;
                    av_tvs = 3.0;
                    break;
                case 4: //IG-M12
                    av_MGewinde = 12;
                    av_SW = 19;
                    av_Mutterhoehe = 10;
                    av_Mutterdurchmesser = 21.1;
                    av_d0 = 22;
                    av_Tinst = 40.0;
                    av_Lig = 12.0;
                    av_tvs = 2.5;
                    break;
                case 5: //IG-M16
                    av_MGewinde = 16;
                    av_SW = 24;
                    av_Mutterhoehe = 12;
                    av_Mutterdurchmesser = 26.75;
                    av_d0 = 28;
                    av_Tinst = 60.0;
                    av_Lig = 16.0;
                    av_tvs = 2.0;
                    break;
                case 6: //IG-M20
                    av_MGewinde = 20;
                    av_SW = 30;
                    av_Mutterhoehe = 16;
                    av_Mutterdurchmesser = 32.95;
                    av_d0 = 35;
                    av_Tinst = 100.0;
                    av_Lig = 20.0;
                    av_tvs = 2.0;
                    break;
            }

            // Same washer key choice as for rods, made after av_MGewinde holds the inner thread.
            if (MainWindow.mainViewModel.InputViewModel.GapFilled) //es wird gefüllt, dann Scheiben verkleinern 
            {
                getUScheibe("VS");  //Verringerte Scheibe                
            }
            else
            {
                getUScheibe("DIN_125");
            }

            // av_df_vm follows the inner thread, and av_dA_Bohrloch gives the sleeve diameter in
            // the hole. For example, IG-M10 gives a clearance of 12 and a sleeve of 16.
            switch (ankerDimensionId)
            {
                case 1: //IG-M6 
                    av_df_vm = 7;
                    av_dA_Bohrloch = 10;
                    break;
                case 2: //IG-M8
                    av_df_vm = 9;
                    av_dA_Bohrloch = 12;
                    break;
                case 3: //IG-M10
                    av_df_vm = 12;
                    av_dA_Bohrloch = 16;
                    break;
                case 4: //IG-M12
                    av_df_vm = 14;
                    av_dA_Bohrloch = 20;
                    break;
                case 5: //IG-M16
                    av_df_vm = 18;
                    av_dA_Bohrloch = 24;
                    break;
                case 6: //IG-M20
                    av_df_vm = 22;
                    av_dA_Bohrloch = 30;
                    break;
            }

            // Unlike for rods, only the attachment diameter is taken from the thread; the borehole
            // diameter stays at the sleeve value set above.
            av_df = av_df_vm;
            av_dA_Anbauteil = av_MGewinde;

            // Embedment and hole depth are equal, and each matches the rod one sleeve diameter up:
            // IG-M6 gets 90 like M10, and IG-M20 gets 270 like M30.
            switch (ankerDimensionId)
            {
                case 1: //IG-M6 
                    av_hef = 90;
                    av_h0 = 90;
                    break;
                case 2: //IG-M8
                    av_hef = 110;
                    av_h0 = 110;
                    break;
                case 3: //IG-M10
                    av_hef = 125;
                    av_h0 = 125;
                    break;
                case 4: //IG-M12
                    av_hef = 170;
                    av_h0 = 170;
                    break;
                case 5: //IG-M16
                    av_hef = 210;
                    av_h0 = 210;
                    break;
                case 6: //IG-M20
                    av_hef = 270;
                    av_h0 = 270;
                    break;
            }

            // Spacing, edge distance and thickness rows also match the rod with the same thread as
            // the sleeve diameter.
            switch (ankerDimensionId)
            {
                case 1: //IG-M6 
                    av_smin = 50;
                    av_cmin = 45;
                    av_hmin_std = 120;
                    break;
                case 2: //IG-M8
                    av_smin = 60;
                    av_cmin = 45;
                    av_hmin_std = 140;
                    break;
                case 3: //IG-M10
                    av_smin = 75;
                    av_cmin = 50;
                    av_hmin_std = 160;
                    break;
                case 4: //IG-M12
                    av_smin = 90;
                    av_cmin = 55;
                    av_hmin_std = 220;
                    break;
                case 5: //IG-M16
                    av_smin = 115;
                    av_cmin = 60;
                    av_hmin_std = 270;
                    break;
                case 6: //IG-M20
                    av_smin = 140;
                    av_cmin = 80;
                    av_hmin_std = 340;
                    break;
            }
            av_hmin = av_hmin_std;
            av_gammaMsN = 1.5;
            av_gammaMsV = 1.25;
            av_gammaMsM = 1.25;

            // Sleeve steel resistances depend on the inner thread and grade. Steel 880 gives 27.0
            // for IG-M8 against 29.0 for rod M8.
            switch (ankerFestigkeitId)
            {
                case 580: //Stahl 580 
                    switch (ankerDimensionId)
                    {
                        case 1: //IG-M6 
                            av_NRks = 10.0;
                            av_V0Rks = 6.0;
                            av_M0Rks = 8.0;
                            break;
                        case 2: //IG-M8
                            av_NRks = 17.0;
                            av_V0Rks = 10.0;
                            av_M0Rks = 19.0;
                            break;
                        case 3: //IG-M10
                            av_NRks = 29.0;
                            av_V0Rks = 17.0;
                            av_M0Rks = 37.0;
                            break;
                        case 4: //IG-M12
                            av_NRks = 42.0;
                            av_V0Rks = 25.0;
                            av_M0Rks = 66.0;
                            break;
                        case 5: //IG-M16
                            av_NRks = 76.0;
                            av_V0Rks = 45.0;
                            av_M0Rks = 167.0;
                            break;
                        case 6: //IG-M20
                            av_NRks = 123.0;
                            av_V0Rks = 74.0;
                            av_M0Rks = 325.0;
                            break;
                    }
                    break;
                case 880: //8.8
                    switch (ankerDimensionId)
                    {
                        case 1: //IG-M6 
                            av_NRks = 16.0;
                            av_V0Rks = 8.0;
                            av_M0Rks = 12.0;
                            break;
                        case 2: //IG-M8
                            av_NRks = 27.0;
                            av_V0Rks = 14.0;
                            av_M0Rks = 30.0;
                            break;
                        case 3: //IG-M10
                            av_NRks = 46.0;
                            av_V0Rks = 23.0;
                            av_M0Rks = 60.0;
                            break;
                        case 4: //IG-M12
                            av_NRks = 67.0;
                            av_V0Rks = 34.0;
                            av_M0Rks = 105.0;
                            break;
                        case 5: //IG-M16
                            av_NRks = 121.0;
                            av_V0Rks = 60.0;
                            av_M0Rks = 267.0;
                            break;
                        case 6: //IG-M20
                            av_NRks = 196.0;
                            av_V0Rks = 98.0;
                            av_M0Rks = 519.0;
                            break;
                    }
                    break;
                // Here the steel 50 factors are set before the size switch, so they apply even to
                // sizes without a resistance row; only id 6 assigns resistances.
                case 50: //18CrMo4
                    av_gammaMsN = 2.86;
                    av_gammaMsV = 2.38;
                    av_gammaMsM = 1.56;
                    switch (ankerDimensionId)
                    {
                        case 6://IG-M20
                            av_NRks = 124.0;
                            av_V0Rks = 62.0;
                            av_M0Rks = 456.0;
                            break;

                    }
                    break;

                // The 1.4401 factors apply to all sleeve sizes, and resistances are listed for ids
                // 1 to 5.
                case 70: //1.4401
                    av_gammaMsN = 1.87;
                    av_gammaMsV = 1.56;
                    av_gammaMsM = 1.56;
                    switch (ankerDimensionId)
                    {
                        case 1: //IG-M6 
                            av_NRks = 14.0;
                            av_V0Rks = 7.0;
                            av_M0Rks = 11.0;
                            break;
                        case 2: //IG-M8
                            av_NRks = 26.0;
                            av_V0Rks = 13.0;
                            av_M0Rks = 26.0;
                            break;
                        case 3: //IG-M10
                            av_NRks = 41.0;
                            av_V0Rks = 20.0;
                            av_M0Rks = 53.0;
                            break;
                        case 4: //IG-M12
                            av_NRks = 59.0;
                            av_V0Rks = 30.0;
                            av_M0Rks = 92.0;
                            break;
                        case 5://IG-M16
                            av_NRks = 110.0;
                            av_V0Rks = 55.0;
                            av_M0Rks = 234.0;
                            break;                        
                    }
                    break;
            }

            av_k8 = 2.0;
            // For sleeves, av_dnom is the sleeve diameter, so IG-M10 gets 16 and not 10. av_lf is
            // read through Av_hef after the embedment switch.
            av_dnom = av_dA_Bohrloch;
            av_lf = Av_hef;
            av_gammaInstN = 1.0;
            av_LTemp = new List<double>() { 24, 50 };
            av_KTemp = new List<double>() { 40, 80 };

            // Bond values per sleeve, equal to the rod rows by sleeve diameter. IG-M6 uses M10's
            // 11.4/9.7 and 5.6/4.7.
            switch (ankerDimensionId)
            {
                case 1: //IG-M6 
                    av_tauRkucr = new List<double>() { 11.4, 9.7 };
                    av_tauRkcr = new List<double>() { 5.6, 4.7 };
                    break;
                case 2: //IG-M8
                    av_tauRkucr = new List<double>() { 11.4, 9.7 };
                    av_tauRkcr = new List<double>() { 5.9, 5.0 };
                    break;
                case 3: //IG-M10
                    av_tauRkucr = new List<double>() { 11.4, 9.7 };
                    av_tauRkcr = new List<double>() { 6.2, 5.2 };
                    break;
                case 4: //IG-M12
                    av_tauRkucr = new List<double>() { 11.4, 9.7 };
                    av_tauRkcr = new List<double>() { 6.2, 5.2 };
                    break;
                case 5: //IG-M16
                    av_tauRkucr = new List<double>() { 11.3, 9.5 };
                    av_tauRkcr = new List<double>() { 6.4, 5.4 };
                    break;
                case 6: //IG-M20
                    av_tauRkucr = new List<double>() { 11.6, 9.8 };
                    av_tauRkcr = new List<double>() { 6.7, 5.6 };
                    break;
            }

            // The same constants as for rods, since sleeves reuse the rod bond data.
            av_psi0sus = new List<double>() { 0.64, 0.63 };
            av_powPsiC_ucr = 0.17;
            av_powPsiC_cr = 0.14;
        }    

        /// <summary>
        /// Returns the splitting edge distance rounded to 4 places, and returns 0.0 unless
        /// ankerListeId is 21000 or 22000. It builds a pull-out resistance from Fck and the
        /// selected hef, turns that into av_Asp through a linear fit per size, caps the height at
        /// av_hsp, and takes the smaller of two formulas, with a floor of 1.5·hef.
        /// </summary>
        public double getCcrsp(double hBauteil, double randc) //für hBauteil, Randc Berechnungen
        {
            double ccr_sp = 0.0;
            if (ankerListeId == 21000 || ankerListeId == 22000)
            {
                // The uncracked case comes first: psiC = (Fck/20)^av_powPsiC_ucr. The resistance
                // is the smaller of a cone term, k·√Fck·hef^1.5/1000, and the table value for the
                // selected temperature range times psiC.
                double psiC_ucr = Math.Pow((MainWindow.mainViewModel.InputViewModel.Fck / (double)20), av_powPsiC_ucr);
                double NRkp_ucr = Math.Min((av_kucrN * Math.Sqrt(MainWindow.mainViewModel.InputViewModel.Fck) * Math.Pow(MainWindow.mainViewModel.SelectedAnchor.SelectedHef, 1.5)) / 1000.0, av_NRkp_ucr[MainWindow.mainViewModel.SelectedTempBereich] * psiC_ucr);
                // When BetonZustand has Id 0, both terms are recomputed with the cracked exponent,
                // av_kcrN and av_NRkp_cr. The psiC_ucr and NRkp_ucr variables are reused for these
                // cracked values.
                if (MainWindow.mainViewModel.InputViewModel.SelectedBetonZustand.Id == 0) //gerissen
                {
                    psiC_ucr = Math.Pow((MainWindow.mainViewModel.InputViewModel.Fck / (double)20), av_powPsiC_cr);
                    NRkp_ucr = Math.Min((av_kcrN * Math.Sqrt(MainWindow.mainViewModel.InputViewModel.Fck) * Math.Pow(MainWindow.mainViewModel.SelectedAnchor.SelectedHef, 1.5)) / 1000.0, av_NRkp_cr[MainWindow.mainViewModel.SelectedTempBereich] * psiC_ucr);
                }

                // Material ids below 500 and all others use different fit lines. Each fit is
                // solved for the area: av_Asp = (NRkp + offset) / slope. For M12 below 500 with
                // NRkp = 30: (30 + 3.685) / 0.000692 ≈ 48678. Only ids 1 to 5 have a line.
                if (ankerMaterialId < 500)
                {
                    switch (ankerDimensionId)
                    {
                        case 1: //M8
                            av_Asp = (NRkp_ucr - 2.573) / 0.000436;
                            break;
                        case 2: //M10
                            av_Asp = (NRkp_ucr + 2.04) / 0.000693;
                            break;
                        case 3: //M12
                            av_Asp = (NRkp_ucr + 3.685) / 0.000692;
                            break;
                        case 4: //M16
                            av_Asp = (NRkp_ucr + 3.738) / 0.000875;
                            break;
                        case 5: //M20
                            av_Asp = (NRkp_ucr + 2.423) / 0.000453;
                            break;
                    }
                }
                else
                {
                    switch (ankerDimensionId)
                    {
                        case 1: //M8
                            av_Asp = (NRkp_ucr + 4.177) / 0.000862;
                            break;
                        case 2: //M10
                            av_Asp = (NRkp_ucr + 7.235) / 0.000967;
                            break;
                        case 3: //M12
                            av_Asp = (NRkp_ucr + 7.847) / 0.000951;
                            break;
                        case 4: //M16
                            av_Asp = (NRkp_ucr + 11.415) / 0.000742;
                            break;
                        case 5: //M20
                            av_Asp = (NRkp_ucr + 2.423) / 0.000453;
                            break;
                    }
                }

                // av_hsp is the member thickness, limited to hef + 1.5·randc·√2. With hef = 100,
                // randc = 50 and hBauteil = 200, the limit is about 206.07, so av_hsp = 200.
                av_hsp = Math.Min(hBauteil, MainWindow.mainViewModel.SelectedAnchor.SelectedHef + 1.5 * randc * Math.Sqrt(2.0));
                // With the numbers above, the first formula gives (48678 + 0.8·100²) / (3.41·200 −
                // 0.59·100) ≈ 91.0. The second gives 48678 / (200·√8) ≈ 86.0. The minimum, 86.0,
                // is then raised to the floor 1.5·100, so the method returns 150.
                ccr_sp = Math.Round(Math.Max(Math.Min((av_Asp + 0.8 * Math.Pow(av_hsp - MainWindow.mainViewModel.SelectedAnchor.SelectedHef, 2.0)) / (3.41 * av_hsp - 0.59 * MainWindow.mainViewModel.SelectedAnchor.SelectedHef), av_Asp / (av_hsp * Math.Pow(8.0, 0.5))), 1.5 * MainWindow.mainViewModel.SelectedAnchor.SelectedHef),4);

            }

            // Stays 0.0 for other anchor lists. Callers therefore get 0.0, not an error, when no
            // splitting rule applies.
            return ccr_sp;
        }


    }
}
