/*
 * Loads the approval values for one anchor family into the shared av_ and property_ fields of
 * Zulassungswerte. The inputs are ankerMaterialId, ankerDimensionId, ankerListeId and the concrete
 * state selected in the main window's input view model. setSZ makes one straight pass: family-wide
 * data first, then a split on material. Ids below 500 have sizes 1 to 8 and the rest have sizes 1
 * to 4. Inside each branch come the size tables, variant overrides, depth-dependent values, and
 * then the seismic and fire tables. Later blocks read values written by earlier ones, such as d0
 * and the embedment depth, so block order matters, and any switch without a default leaves a field
 * unchanged for an unlisted size.
 */
using System;
using Brushes = System.Windows.Media.Brushes;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.Security.Cryptography.X509Certificates;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Shapes;


namespace AnchorDesign.Backend
{
    public partial class Zulassungswerte
    {
        /// <summary>
        /// Setzen der Zulassungswerte für ungerissenen und gerissenen Beton. Wird gerufen am Ender von Zulassungswerte.setCrackedOrUncracked(); Die Kommentare entsprechen den bereinigten Tabellen
        /// aus den Zulässungen. Links zu den Zulässigkeiten befinden sich im Ordner ../Zulassungen .
        /// https://www.dibt.de/de/zulassungsdatenbank/zulassungen-en/Z-21.8-2154
        /// https://www.dibt.de/de/zulassungsdatenbank/zulassungen-en/Z-21.8-2196
        /// https://www.dibt.de/de/zulassungsdatenbank/zulassungen-en/Z-21.8-2241
        /// https://www.dibt.de/de/zulassungsdatenbank/zulassungen-en/Z-21.8-2315
        /// https://www.dibt.de/de/zulassungsdatenbank/zulassungen-en/ETA-06/0106
        /// </summary>
        private void setSZ()
        {
            //Zentrale allgemeine Werte
            av_Nummer = "ETA-02/0030";
            // The approval number, the assessment document and the two document links are plain
            // text for output; nothing else in this method reads them, so changing them affects no
            // computed value here.
            av_EAD = "EAD 330232-00-0601";
            av_NummerUriMKTde = "https://anchors.example/wp-content/uploads/2024/01/zul_eta_sz_deu.pdf";
            av_NummerUriMKTen = "https://anchors.example/wp-content/uploads/2024/01/zul_eta_sz_eng.pdf";
            // These capability flags are the same for every material, size and variant of this
            // family, and none of them is assigned again further down. The seismic diameter flags
            // and property_Spalten2 are handled per size later instead.
            property_crackedConcrete = true;
            property_variableAnchorageDepth = true;
            property_fire = true;
            property_seismic = true;
            property_AMohneKonterungMoeglich = false;
            Property_AMKonterungAmBetonMoeglich = false;         // Übernommen von SELRANEX ohne Quelleneintrag
            av_Montage = 2;              // H5 und B2 nicht angegeben. Annahme
            property_ohneSpaltbewehrung = false;

            // Material ids below 500 take the first table set, which covers sizes 1 to 8. Every
            // other id takes the else branch, whose switches only know sizes 1 to 4, so a size id
            // of 5 or more there leaves every size-dependent field at the value it held before the
            // call.
            if (ankerMaterialId < 500)
            {
                // Base geometry per size: thread, width across flats, nut height, drill hole d0,
                // clearance hole, torque and washer diameter. Sizes 5 and 6 are identical here and
                // only become different in the later depth, thickness, pull-out and splitting
                // tables. Sizes 7 and 8 share torque and washer diameter but differ in thread and
                // hole sizes.
                switch (ankerDimensionId)
                {
                    case 1:
                        av_MGewinde = 6;
                        av_SW = 10;
                        av_Mutterhoehe = 5;  // DIN 555 - ASTM A 194 Grade 2H -      Hoehe der Mutter
                        av_d0 = 10;           // d0 = 0,5" ≤ d0 ≤ 1,1"                  Bohrlochdurchmesser
                        av_df_dm = 12;           // df ≤ dm + 1"
                        av_Tinst = 15;       // Tab. 8                     Normwert aus Vorbemessungstool
                        av_DurchmesserUScheibe = 18;
                        break;
                    case 2:
                        av_MGewinde = 8;
                        av_SW = 13;
                        av_Mutterhoehe = 6.5;  // DIN 555 - ASTM A 194 Grade 2H -      Hoehe der Mutter
                        av_d0 = 12;           // d0 = 0,5" ≤ d0 ≤ 1,1"                  Bohrlochdurchmesser
                        av_df_dm = 14;           // df ≤ dm + 1"
                        av_Tinst = 30;       // Tab. 8                     Normwert aus Vorbemessungstool
                        av_DurchmesserUScheibe = 20;
                        break;
                    case 3:
                        av_MGewinde = 10;
                        av_SW = 17;
                        av_Mutterhoehe = 8;  // DIN 555 - ASTM A 194 Grade 2H -      Hoehe der Mutter
                        av_d0 = 15;           // d0 = 0,5" ≤ d0 ≤ 1,1"                  Bohrlochdurchmesser
                        av_df_dm = 17;           // df ≤ dm + 1"
                        av_Tinst = 50;       // Tab. 8                     Normwert aus Vorbemessungstool
                        av_DurchmesserUScheibe = 25;
                        break;
                    case 4:
                        av_MGewinde = 12;
                        av_SW = 19;
                        av_Mutterhoehe = 10;  // DIN 555 - ASTM A 194 Grade 2H -      Hoehe der Mutter
                        av_d0 = 18;           // d0 = 0,5" ≤ d0 ≤ 1,1"                  Bohrlochdurchmesser
                        av_df_dm = 20;           // df ≤ dm + 1"
                        av_Tinst = 80;       // Tab. 8                     Normwert aus Vorbemessungstool
                        av_DurchmesserUScheibe = 30;
                        break;
                    case 5:
                        av_MGewinde = 16;
                        av_SW = 24;
                        av_Mutterhoehe = 13;  // DIN 555 - ASTM A 194 Grade 2H -      Hoehe der Mutter
                        av_d0 = 24;           // d0 = 0,5" ≤ d0 ≤ 1,1"                  Bohrlochdurchmesser
                        av_df_dm = 26;           // df ≤ dm + 1"
                        av_Tinst = 160;       // Tab. 8                     Normwert aus Vorbemessungstool
                        av_DurchmesserUScheibe = 40;
                        break;
                    case 6:
                        av_MGewinde = 16;
                        av_SW = 24;
                        av_Mutterhoehe = 13;  // DIN 555 - ASTM A 194 Grade 2H -      Hoehe der Mutter
                        av_d0 = 24;           // d0 = 0,5" ≤ d0 ≤ 1,1"                  Bohrlochdurchmesser
                        av_df_dm = 26;           // df ≤ dm + 1"
                        av_Tinst = 160;       // Tab. 8                     Normwert aus Vorbemessungstool
                        av_DurchmesserUScheibe = 40;
                        break;
                    case 7:
                        av_MGewinde = 20;
                        av_SW = 30;
                        av_Mutterhoehe = 16;  // DIN 555 - ASTM A 194 Grade 2H -      Hoehe der Mutter
                        av_d0 = 28;           // d0 = 0,5" ≤ d0 ≤ 1,1"                  Bohrlochdurchmesser
                        av_df_dm = 31;           // df ≤ dm + 1"
                        av_Tinst = 280;       // Tab. 8                     Normwert aus Vorbemessungstool
                        av_DurchmesserUScheibe = 50;
                        break;
                    case 8:
                        av_MGewinde = 24;
                        av_SW = 36;
                        av_Mutterhoehe = 19;  // DIN 555 - ASTM A 194 Grade 2H -      Hoehe der Mutter
                        av_d0 = 32;           // d0 = 0,5" ≤ d0 ≤ 1,1"                  Bohrlochdurchmesser
                        av_df_dm = 35;           // df ≤ dm + 1"
                        av_Tinst = 280;       // Tab. 8                     Normwert aus Vorbemessungstool
                        av_DurchmesserUScheibe = 50;
                        break;
                }

                // Variant 63000 overwrites part of the base geometry just set, so it must stay
                // after the base switch. Only sizes 1 to 4 have cases. For sizes 5 to 8 the base
                // SW, torque and washer diameter stay, and av_tfixmin and av_tsk keep whatever
                // they held before the call.
                if (ankerListeId == 63000)
                {
                    switch (ankerDimensionId)
                    {
                        case 1:
                            av_SW = 4;
                            av_Tinst = 10;
                            av_tfixmin = 8;
                            av_tsk = 4;  //4-6
                            av_DurchmesserUScheibe = 16.5;
                            break;
                        case 2:
                            av_SW = 5;                    // s.@av_SW
                            av_Tinst = 25;
                            av_tfixmin = 10;
                            av_tsk = 5;
                            av_DurchmesserUScheibe = 20.5;
                            break;
                        case 3:
                            av_SW = 6;
                            av_Tinst = 55;
                            av_tfixmin = 14;
                            av_tsk = 6;
                            av_DurchmesserUScheibe = 24.5;
                            break;
                        case 4:
                            av_SW = 8;
                            av_Tinst = 70;
                            av_tfixmin = 18;
                            av_tsk = 7;
                            av_DurchmesserUScheibe = 29.5;
                            break;
                    }
                    // These two assignments run for every size of variant 63000, including sizes
                    // without a case above. av_tfixminred copies av_tsk after the switch, so for
                    // size 2 it becomes 5 and for size 4 it becomes 7.
                    av_Mutterhoehe = -4;
                    av_tfixminred = av_tsk;
                }

                // The clearance and drill-hole fields are all copies of av_df_dm and av_d0, which
                // no variant changes, so they are the same for every list id. Example for size 4:
                // df_vm and df are 20, and both dA values are 18.
                av_df_vm = av_df_dm;            // [df_vm ≤ dm + 1"]
                av_df = av_df_dm;               // ggf. Anpassnung df ≤ dm + 1"
                av_dA_Anbauteil = av_d0;     // Spalte 4   tabelle 3
                av_dA_Bohrloch = av_d0;      // Spalte 3 Tabelle 3

                // Allowed embedment range per size. For sizes 5 and 6, which share a thread, the
                // ranges do not overlap: 100 to 114 against 115 to 150.
                switch (ankerDimensionId)
                 {
                    case 1:
                        av_hefMin = 50;      // Min. Verankerungstiefe
                        av_hefMax = 76;      // Max. Verankerungstiefe
                        break;
                    case 2:
                        av_hefMin = 60;
                        av_hefMax = 100;
                        break;
                    case 3:
                        av_hefMin = 71;
                        av_hefMax = 110;
                        break;
                    case 4:
                        av_hefMin = 80;
                        av_hefMax = 130;
                        break;
                    case 5:
                        av_hefMin = 100;
                        av_hefMax = 114;
                        break;
                    case 6:
                        av_hefMin = 115;
                        av_hefMax = 150;
                        break;
                    case 7:
                        av_hefMin = 125;
                        av_hefMax = 185;
                        break;
                    case 8:
                        av_hefMin = 150;
                        av_hefMax = 210;
                        break;
                }
                // Only a negative or zero av_hef is replaced by the range minimum. A value
                // outside hefMin..hefMax passes through unchanged here. This step must sit after
                // the range switch and before every expression below that reads Av_hef: h1,
                // hmin_std, the M0Rks thresholds, the splitting distances, k8 and lf.
                if (av_hef <= 0)
                {
                    av_hef = av_hefMin;      // Standardwert, falls keine Eingabe
                }

                // Both values are fixed offsets on the embedment depth, so they follow the entered
                // depth. Example for size 3 with Av_hef 71: h1 = 95 and hmin_std = 140. At its
                // maximum depth of 110 they become 134 and 179.
                switch (ankerDimensionId)
                {
                    case 1:
                        //kappabewehrung Tabelle 4    tabelle 4
                        av_h1 = Av_hef + 15;
                        av_hmin_std = Av_hef + 50;  //  zwei Gleichungen gefunden, um näher an die Daten in den Tabellen zu kommen
                        break;
                    case 2:
                        av_h1 = Av_hef + 20;
                        av_hmin_std = Av_hef + 60;
                        break;
                    case 3:
                        av_h1 = Av_hef + 24;
                        av_hmin_std = Av_hef + 69;
                        break;
                    case 4:
                        av_h1 = Av_hef + 25;
                        av_hmin_std = Av_hef + 80;
                        break;
                    case 5:
                        av_h1 = Av_hef + 30;
                        av_hmin_std = Av_hef + 100;
                        break;
                    case 6:
                        av_h1 = Av_hef + 30;
                        av_hmin_std = Av_hef + 115;
                        break;
                    case 7:
                        av_h1 = Av_hef + 35;
                        av_hmin_std = Av_hef + 125;
                        break;
                    case 8:
                        av_h1 = Av_hef + 30;
                        av_hmin_std = Av_hef + 150;  // Annahme
                        break;
                }


                //kappabewehrung Tabelle 8 Anahme keine Aussenbauteil
                av_hmin = av_hmin_std;

                // The minimum member thickness takes the depth-based standard value computed just
                // above. The edge and spacing calculation type is 1 for every size of this family.
                typeCalc_RandAchs = 1;  // Annahme

                // The concrete state comes from the global MainWindow view model, so that view
                // model and its SelectedBetonZustand must exist before setSZ runs; a null there
                // throws here. Id 0 takes the first table and any other Id the second. For this
                // material the tables differ only in sizes 1 and 2, and from size 3 on they are
                // identical.
                if (MainWindow.mainViewModel.InputViewModel.SelectedBetonZustand.Id == 0)        //nur relevant für gerissenen Beton
                {
                    switch (ankerDimensionId)
                    {
                        case 1:
                            av_smin = 50;   // widerspricht erstmal Gleichung (12.10)  s.88 (12.10) ist längst nicht immer die maßgabende Gleichung
                            av_c = 50;
                            av_cmin = 50;
                            av_s = 50;
                            break;
                        case 2:
                            av_smin = 50;   // widerspricht erstmal Gleichung (12.10)  s.88
                            av_c = 80;
                            av_cmin = 55;
                            av_s = 100;
                            break;
                        case 3:
                            av_smin = 60;   // widerspricht erstmal Gleichung (12.10)  s.88
                            av_c = 120;
                            av_cmin = 60;
                            av_s = 120;
                            break;
                        case 4:
                            av_smin = 70;  // widerspricht erstmal Gleichung (12.10)  s.88 Annahme: Tabelle 3 min. Abstand gilt auch im gerissenen Beton
                            av_c = 140;
                            av_cmin = 70;
                            av_s = 160;
                            break;
                        case 5:
                            av_smin = 100;  // widerspricht erstmal Gleichung (12.10)  s.88
                            av_c = 180;
                            av_cmin = 100;
                            av_s = 220;
                            break;
                        case 6:
                            av_smin = 100;  // widerspricht erstmal Gleichung (12.10)  s.88
                            av_c = 180;
                            av_cmin = 100;
                            av_s = 220;
                            break;
                        case 7:
                            av_smin = 125;
                            av_c = 300;
                            av_cmin = 200;
                            av_s = 350;
                            break;
                        case 8:
                            av_smin = 150;
                            av_c = 300;
                            av_cmin = 150;
                            av_s = 300;
                            break;
                    }
                }
                else
                {  //für ungerissenen Beton
                    switch (ankerDimensionId)
                    {
                        case 1:
                            av_smin = 50;   // widerspricht erstmal Gleichung (12.10)  s.88 (12.10) ist längst nicht immer die maßgabende Gleichung
                            av_c = 80;
                            av_cmin = 50;
                            av_s = 100;
                            break;
                        case 2:
                            av_smin = 60;   // widerspricht erstmal Gleichung (12.10)  s.88
                            av_c = 100;
                            av_cmin = 60;
                            av_s = 120;
                            break;
                        case 3:
                            av_smin = 60;   // widerspricht erstmal Gleichung (12.10)  s.88
                            av_c = 120;
                            av_cmin = 60;
                            av_s = 120;
                            break;
                        case 4:
                            av_smin = 70;  // widerspricht erstmal Gleichung (12.10)  s.88 Annahme: Tabelle 3 min. Abstand gilt auch im gerissenen Beton
                            av_c = 140;
                            av_cmin = 70;
                            av_s = 160;
                            break;
                        case 5:
                            av_smin = 100;  // widerspricht erstmal Gleichung (12.10)  s.88
                            av_c = 180;
                            av_cmin = 100;
                            av_s = 220;
                            break;
                        case 6:
                            av_smin = 100;  // widerspricht erstmal Gleichung (12.10)  s.88
                            av_c = 180;
                            av_cmin = 100;
                            av_s = 220;
                            break;
                        case 7:
                            av_smin = 125;
                            av_c = 300;
                            av_cmin = 200;
                            av_s = 350;
                            break;
                        case 8:
                            av_smin = 150;
                            av_c = 300;
                            av_cmin = 150;
                            av_s = 300;
                            break;
                    }
                }



                // The partial safety factors for steel in tension, shear and bending are the same
                // for every size and variant of this material. The seismic tension gammas further
                // down copy av_gammaMsN, and the seismic shear gammas are set to the same 1.25
                // directly.
                av_gammaMsN = 1.5;
                av_gammaMsV = 1.25;
                av_gammaMsM = 1.25;

                // Tabelle 11 bis 13
                // Last- und Verformungsberechnung

                // Tabelle 14 bis 26
                switch (ankerDimensionId)
                {
                    // Steel resistances per size. The bending resistance M0Rks has two levels:
                    // depths at or above the size's threshold get the higher one. Example for size
                    // 3: Av_hef 71 gives 60, and Av_hef 90 or more gives 119. An unset depth
                    // defaults to hefMin, which lies below the threshold for every size, so it
                    // always gets the lower value.
                    case 1:
                        av_NRks = 16;        // Tabelle 14
                        av_V0Rks = 16;       // widersprich erstmal (A10) s.35             // Tabelle 10
                        if (Av_hef >= 64)      // Tabelle 17       Rechnung nach Zeile12 in Abhängigkeit von hef
                        {
                            av_M0Rks = 40;
                        }
                        else
                        {
                            av_M0Rks = 12;
                        }
                        break;
                    case 2:
                        av_NRks = 29;
                        av_V0Rks = 25;              // widerspricht erstmal Gleichung (A10) s.35   //tabelle 10
                        if (Av_hef >= 73)          // Tabelle 17       Rechnung nach Zeile12 in Abhängigkeit von hef
                        {
                            av_M0Rks = 58;
                        }
                        else
                        {
                            av_M0Rks = 30;
                        }
                        break;
                    case 3:
                        av_NRks = 46;
                        av_V0Rks = 36;              // widerspricht erstmal Gleichung (A10) s.35  //tabelle 10
                        if (Av_hef >= 90)           // Tabelle 17       Rechnung nach Zeile12 in Abhängigkeit von hef
                        {
                            av_M0Rks = 119;
                        }
                        else
                        {
                            av_M0Rks = 60;
                        }
                        break;
                    case 4:
                        av_NRks = 67;
                        av_V0Rks = 63;              // widerspricht erstmal Gleichung (A10) s.35    //tabelle 10
                        if (Av_hef >= 106)          // Tabelle 17       Rechnung nach Zeile12 in Abhängigkeit von hef
                        {
                            av_M0Rks = 234;
                        }
                        else
                        {
                            av_M0Rks = 105;
                        }
                        break;
                    case 5:
                        av_NRks = 126;
                        av_V0Rks = 91;            // widerspricht erstmal Gleichung (A10) s.35  //tabelle 10
                        if (Av_hef >= 138)      // Tabelle 17       Rechnung nach Zeile12 in Abhängigkeit von hef
                        {
                            av_M0Rks = 529;
                        }
                        else
                        {
                            av_M0Rks = 266;
                        }
                        break;
                    case 6:
                        av_NRks = 126;
                        av_V0Rks = 91;              // widerspricht erstmal Gleichung (A10) s.35  //tabelle 10
                        if (Av_hef >= 138)         // Tabelle 17       Rechnung nach Zeile12 in Abhängigkeit von hef
                        {
                            av_M0Rks = 529;
                        }
                        else
                        {
                            av_M0Rks = 266;
                        }
                        break;
                    case 7:
                        av_NRks = 196;
                        av_V0Rks = 122;              // widerspricht erstmal Gleichung (A10) s.35  //tabelle 10
                        if (Av_hef >= 158)          // Tabelle 17       Rechnung nach Zeile5 in Abhängigkeit von hef
                        {
                            av_M0Rks = 847;
                        }
                        else
                        {
                            av_M0Rks = 519;
                        }
                        break;
                    case 8:
                        av_NRks = 282;
                        av_V0Rks = 200;              // widerspricht erstmal Gleichung (A10) s.35 //tabelle 10
                        if (Av_hef >= 188)         // Tabelle 17       Rechnung nach Zeile5 in Abhängigkeit von hef
                        {
                            av_M0Rks = 1343;
                        }
                        else
                        {
                            av_M0Rks = 898;
                        }
                        break;
                }
                // Variants 62000 and 63000 replace the shear resistance from the switch above.
                // This must follow that switch, or it would be overwritten. Example for size 4: 63
                // becomes 73. Size 8 keeps 200 in every variant.
                if (ankerListeId == 62000 || ankerListeId == 63000)
                {
                    switch (ankerDimensionId)
                    {
                        case 1:
                            av_V0Rks = 18;
                            break;
                        case 2:
                            av_V0Rks = 30;
                            break;
                        case 3:
                            av_V0Rks = 48;
                            break;
                        case 4:
                            av_V0Rks = 73;
                            break;
                        case 5:
                            av_V0Rks = 126;
                            break;
                        case 6:
                            av_V0Rks = 126;
                            break;
                        case 7:
                            av_V0Rks = 150;
                            break;
                        case 8:
                            av_V0Rks = 200;
                            break;
                    }
                }


                av_gammaInstN = 1;    // Tabelle 18   Annahme
                av_powPsiC_cr = 0.5;  // Tabelle 19 Spalte 2

                // Pull-out resistances are held as one-element lists, one for cracked and one for
                // uncracked concrete, and both are filled whatever concrete state is selected.
                // Sizes 6 and 8 compute the uncracked value instead of taking a table number. The
                // cracked value rises with size, from 5 for size 1 to 65 for size 8.
                switch (ankerDimensionId)
                {
                    case 1:
                        av_NRkp_cr = new List<double>() { 5 };       // Tabelle 21
                        av_NRkp_ucr = new List<double>() { 17 };     // Tabelle 22 für C20/25 C≥20/25 Toleranzen??  siehe Datenübertragungstabelle
                        break;
                    case 2:
                        av_NRkp_cr = new List<double>() { 12 };
                        av_NRkp_ucr = new List<double>() { 20 };
                        break;
                    case 3:
                        av_NRkp_cr = new List<double>() { 16 };
                        av_NRkp_ucr = new List<double>() { 30 };
                        break;
                    case 4:
                        av_NRkp_cr = new List<double>() { 25 };
                        av_NRkp_ucr = new List<double>() { 36 };
                        break;
                    case 5:
                        av_NRkp_cr = new List<double>() { 36 };
                        av_NRkp_ucr = new List<double>() { 50 };
                        break;
                    case 6:
                        av_NRkp_cr = new List<double>() { 44 };
                        // Concrete cone form k·√fck·hef^1.5: √20 is the square root of the C20/25
                        // cylinder strength, and dividing by 1000 turns newtons into kilonewtons.
                        // It uses hefMin, not the entered depth. Example: 115^1.5 ≈ 1233.2, times
                        // 4.472 ≈ 5515, divided by 1000 ≈ 5.52, so the value is about
                        // 5.52·Av_kucrN. Av_kucrN is not assigned in this method, so it must be
                        // set before.
                        av_NRkp_ucr = new List<double>() { Av_kucrN * Math.Sqrt(20) * Math.Pow(Av_hefMin, 1.5) / 1000.0 };   // Tabeelle 30 auszug
                        break;
                    case 7:
                        av_NRkp_cr = new List<double>() { 50 };
                        av_NRkp_ucr = new List<double>() { 70 };
                        break;
                    case 8:
                        av_NRkp_cr = new List<double>() { 65 };
                        // Same formula for size 8 with hefMin 150: 150^1.5 ≈ 1837.1, times √20 ≈
                        // 8216, divided by 1000 ≈ 8.22, so the value is about 8.22·Av_kucrN.
                        av_NRkp_ucr = new List<double>() { Av_kucrN * Math.Sqrt(20) * Math.Pow(Av_hefMin, 1.5) / 1000.0 };   // Tabelle 30 auszug
                        break;
                }

                // The first splitting set uses a critical edge distance of 1.5 times the depth,
                // plus a per-size splitting resistance from the switch below. Example for Av_hef
                // 71: ccrSp1 = 106.5. The second set has zero resistance and a wider distance
                // chosen by size.
                property_Spalten2 = true;   // Annahme  siehe Tabelle53
                av_ccrSp1_std = 1.5 * Av_hef;
                switch (ankerDimensionId)
                {
                    case 1:
                        av_N0RkSp1_std = 12;
                        break;
                    case 2:
                        av_N0RkSp1_std = 16;
                        break;
                    case 3:
                        av_N0RkSp1_std = 25;
                        break;
                    case 4:
                        av_N0RkSp1_std = 30;
                        break;
                    case 5:
                        av_N0RkSp1_std = 40;
                        break;
                    case 6:
                        av_N0RkSp1_std = 70;
                        break;
                    case 7:
                        av_N0RkSp1_std = 50;
                        break;
                    case 8:
                        av_N0RkSp1_std = 70;
                        break;
                }
                av_N0RkSp2_std = 0;               //Tabelle 52
                // The second splitting distance uses a factor of 2.5 on the depth, except for size
                // 6 (1.5) and size 8 (2). Example: size 3 at Av_hef 71 gives 177.5, size 6 at 115
                // gives 172.5, and size 8 at 150 gives 300.
                switch (ankerDimensionId)
                {
                    case 6:
                        av_ccrSp2_std = 1.5 * Av_hef;
                        break;    // die größere vom Anker besser bisher nicht vorhanden
                    case 8:
                        av_ccrSp2_std = 2 * Av_hef;
                        break;   // die größere vom Anker besser bisher nicht vorhanden
                    default:
                        av_ccrSp2_std = 2.5 * Av_hef;
                        break;  //Tabelle 51
                }
                // For concrete state Id 0 the first splitting set takes over the wider distance.
                // Its resistance becomes 0, Spalten2 is switched off, and ccrSp1 becomes the
                // larger of the two distances. Example for size 3 at Av_hef 71: max(106.5, 177.5)
                // = 177.5. This must come after both ccr assignments. For size 6 the two distances
                // are equal, so ccrSp1 stays at 1.5 times the depth.
                if (MainWindow.mainViewModel.InputViewModel.SelectedBetonZustand.Id == 0)
                {
                    property_Spalten2 = false;
                    av_N0RkSp1_std = 0;
                    av_ccrSp1_std = Math.Max(av_ccrSp1_std, av_ccrSp2_std);

                }

                // The threshold for k8 is an embedment depth of 60. In this material only size 1
                // can lie below it: its depths 50 to 59 give 1.8, and every other size starts at
                // 60 or more and gets 2.
                if (Av_hef < 60)
                {
                    av_k8 = 1.8;
                }
                else
                {
                    av_k8 = 2;      // Laut Zulässigkeit gilt abweichend k8 = 1,8 für hef < 406 mm und k8 = 2,0 für hef ≥ 406 mm
                }


                // lf and dnom follow from the depth and d0 set above, so they must come after the
                // depth default. Both seismic diameter flags are set true here, and the switches
                // below clear them for sizes that have no seismic values.
                av_lf = Av_hef;
                av_dnom = av_d0;
                property_diameterC1 = true;
                property_diameterC2 = true;


                // Stahlversagen unter Zug
                property_steelC1 = true;
                property_steelC2 = true;

                // For both seismic categories the steel tension resistance and its gamma are
                // copies of the static values. So they follow the size table and the material's
                // fixed 1.5.
                av_NRks_eq1 = av_NRks;   // ohne Faktor für Ermüdung [N/mm²]

                av_NRks_eq2 = av_NRks;

                av_gammaMsN_eq1 = av_gammaMsN;   // Untere Grenze für Teilsicherheitsbeiwert [ ]

                av_gammaMsN_eq2 = av_gammaMsN;
                // Size 1 has no seismic pull-out values. The default clears both diameter flags,
                // and no later switch sets them back to true, so size 1 of this material carries
                // no seismic values in either category. Sizes 2 to 8 keep the flags set true above
                // unless the shear block below clears them.
                switch (ankerDimensionId)
                {
                    case 2:
                        av_NRkp_eq1 = new List<double>() { 12 };    // siehe Bemerkungen im Line 434 #Line434#
                        av_NRkp_eq2 = new List<double>() { 5.4 };
                        break;
                    case 3:
                        av_NRkp_eq1 = new List<double>() { 16 };
                        av_NRkp_eq2 = new List<double>() { 16.4 };
                        break;
                    case 4:
                        av_NRkp_eq1 = new List<double>() { 25 };
                        av_NRkp_eq2 = new List<double>() { 22.6 };
                        break;
                    case 5:
                        av_NRkp_eq1 = new List<double>() { 36 };
                        av_NRkp_eq2 = new List<double>() { 29 };
                        break;
                    case 6:
                        av_NRkp_eq1 = new List<double>() { 44.4 };
                        av_NRkp_eq2 = new List<double>() { 41.2 };
                        break;
                    case 7:
                        av_NRkp_eq1 = new List<double>() { 50.3 };
                        av_NRkp_eq2 = new List<double>() { 43.6 };
                        break;
                    case 8:
                        av_NRkp_eq1 = new List<double>() { 63.3 };
                        av_NRkp_eq2 = new List<double>() { 63.3 };
                        break;
                    default:
                        property_diameterC1 = false;
                        property_diameterC2 = false;
                        break;
                }


                // Stahlversagen, Betonkantenbruch und Pryout unter Querlast
                av_gammaMsV_eq1 = 1.25;

                av_gammaMsV_eq2 = 1.25;
                // Seismic shear resistances and displacements depend on the variant. 61000 and
                // 62000 share values except for sizes 5 and 6, where 62000 has a higher eq2 shear
                // resistance (69.3 instead of 50.1) and displacement (3.3 instead of 2.6). Every
                // other list id, 63000 included, takes the third table, which covers only sizes 2
                // to 4.
                if (ankerListeId == 61000)
                {
                    switch (ankerDimensionId)
                    {
                        case 2:
                            av_VRks_eq1 = 18;
                            av_VRks_eq2 = 12.7;
                            break;
                        case 3:
                            av_VRks_eq1 = 27.1;
                            av_VRks_eq2 = 20.5;
                            break;
                        case 4:
                            av_VRks_eq1 = 43.4;
                            av_VRks_eq2 = 31.5;
                            break;
                        case 5:
                            av_VRks_eq1 = 51.9;
                            av_VRks_eq2 = 50.1;
                            break;
                        case 6:
                            av_VRks_eq1 = 51.9;
                            av_VRks_eq2 = 50.1;
                            break;
                        case 7:
                            av_VRks_eq1 = 96.4;
                            av_VRks_eq2 = 67.1;
                            break;
                        case 8:
                            av_VRks_eq1 = 160.1;
                            av_VRks_eq2 = 108.1;
                            break;
                    }

                    // Seismic displacements under tension and shear for variant 61000. The default
                    // zeroes both for sizes without entries, which in this branch means size 1.
                    switch (ankerDimensionId)
                    {
                        case 2:
                            av_deltaNeq = 3.3;// Betonausbruch auf der lastabgewandten Seite (BLA) Tabelle 24

                            av_deltaVeq = 2.3;
                            break;
                        case 3:
                            av_deltaNeq = 3;
                            av_deltaVeq = 3.1;
                            break;
                        case 4:
                            av_deltaNeq = 5;
                            av_deltaVeq = 3;
                            break;
                        case 5:
                            av_deltaNeq = 3;
                            av_deltaVeq = 2.6;
                            break;
                        case 6:
                            av_deltaNeq = 3;
                            av_deltaVeq = 2.6;
                            break;
                        case 7:
                            av_deltaNeq = 4;
                            av_deltaVeq = 1.6;
                            break;
                        case 8:
                            av_deltaNeq = 5.3;
                            av_deltaVeq = 6.1;
                            break;
                        default:
                            av_deltaNeq = 0;
                            av_deltaVeq = 0;
                            break;
                    }
                }

                else if (ankerListeId == 62000)
                {
                    // Variant 62000 matches the 61000 shear table row for row, except for the eq2
                    // values of sizes 5 and 6.
                    switch (ankerDimensionId)
                    {
                        case 2:
                            av_VRks_eq1 = 18;
                            av_VRks_eq2 = 12.7;
                            break;
                        case 3:
                            av_VRks_eq1 = 27.1;
                            av_VRks_eq2 = 20.5;
                            break;
                        case 4:
                            av_VRks_eq1 = 43.4;
                            av_VRks_eq2 = 31.5;
                            break;
                        case 5:
                            av_VRks_eq1 = 51.9;
                            av_VRks_eq2 = 69.3;
                            break;
                        case 6:
                            av_VRks_eq1 = 51.9;
                            av_VRks_eq2 = 69.3;
                            break;
                        case 7:
                            av_VRks_eq1 = 96.4;
                            av_VRks_eq2 = 67.1;
                            break;
                        case 8:
                            av_VRks_eq1 = 160.1;
                            av_VRks_eq2 = 108.1;
                            break;
                    }

                    switch (ankerDimensionId)
                    {
                        case 2:
                            av_deltaNeq = 3.3;// Betonausbruch auf der lastabgewandten Seite (BLA) Tabelle 24

                            av_deltaVeq = 2.3;
                            break;
                        case 3:
                            av_deltaNeq = 3;
                            av_deltaVeq = 3.1;
                            break;
                        case 4:
                            av_deltaNeq = 5;
                            av_deltaVeq = 3;
                            break;
                        case 5:
                            av_deltaNeq = 3;
                            av_deltaVeq = 3.3;
                            break;
                        case 6:
                            av_deltaNeq = 3;
                            av_deltaVeq = 3.3;
                            break;
                        case 7:
                            av_deltaNeq = 4;
                            av_deltaVeq = 1.6;
                            break;
                        case 8:
                            av_deltaNeq = 5.3;
                            av_deltaVeq = 6.1;
                            break;
                        default:
                            av_deltaNeq = 0;
                            av_deltaVeq = 0;
                            break;
                    }
                }
                else
                {
                    // For any list id other than 61000 and 62000, only sizes 2 to 4 have seismic
                    // shear resistances. Sizes 1 and 5 to 8 clear both seismic flags here, even
                    // though they received pull-out values above.
                    switch (ankerDimensionId)
                    {
                        case 2:
                            av_VRks_eq1 = 25.2;
                            av_VRks_eq2 = 19.2;
                            break;
                        case 3:
                            av_VRks_eq1 = 36.5;
                            av_VRks_eq2 = 29.3;
                            break;
                        case 4:
                            av_VRks_eq1 = 50.4;
                            av_VRks_eq2 = 39.4;
                            break;
                        default:
                            property_diameterC1 = false;
                            property_diameterC2 = false;
                            break;
                    }
                    // The displacements for this variant fall back to zero outside sizes 2 to 4,
                    // matching the sizes whose flags were cleared just above.
                    switch (ankerDimensionId)
                    {
                        case 2:
                            av_deltaNeq = 3.3;// Betonausbruch auf der lastabgewandten Seite (BLA) Tabelle 24
                            av_deltaVeq = 3.1;
                            break;
                        case 3:
                            av_deltaNeq = 3;
                            av_deltaVeq = 3.9;
                            break;
                        case 4:
                            av_deltaNeq = 5;
                            av_deltaVeq = 3.9;
                            break;
                        default:
                            av_deltaNeq = 0;
                            av_deltaVeq = 0;
                            break;
                    }
                }


                // Fire resistances are four-value lists per size, falling from the first entry to
                // the last. Sizes 5 and 6 share one list through the combined case label. A size
                // outside 1 to 8 leaves the previous list in place.
                switch (ankerDimensionId)
                {
                    case 1:
                        av_NRksfi = new List<double>() { 1, 0.8, 0.6, 0.4 };   // Kategorie 1
                        break;
                    case 2:
                        av_NRksfi = new List<double>() { 1.9, 1.5, 1, 0.8 };   // Kategorie 1
                        break;
                    case 3:
                        av_NRksfi = new List<double>() { 4.3, 3.2, 2.1, 1.5 };   // Kategorie 1
                        break;
                    case 4:
                        av_NRksfi = new List<double>() { 6.3, 4.6, 3, 2 };   // Kategorie 1
                        break;
                    case 5: case 6:
                        av_NRksfi = new List<double>() { 11.6, 8.6, 5, 3.1 };   // Kategorie 1
                        break;
                    case 7:
                        av_NRksfi = new List<double>() { 18.3, 13.5, 7.7, 4.9 };   // Kategorie 1
                        break;
                    case 8:
                        av_NRksfi = new List<double>() { 26.3, 19.5, 12.6, 9.2 };   // Kategorie 1
                        break;
                }
                // For this material the shear fire resistance is not tabulated separately. It
                // takes the tension fire list set just above, so both carry the same four numbers,
                // and this must follow that switch.
                av_VRksfi = new List<double>();
                av_VRksfi = av_NRksfi;

                // Bending fire values follow the same four-entry pattern, and sizes 5 and 6 again
                // share a list.
                switch (ankerDimensionId)
                {
                    case 1:
                        av_M0Rksfi = new List<double>() { 0.8, 0.6, 0.4, 0.3 };   // Kategorie 1
                        break;
                    case 2:
                        av_M0Rksfi = new List<double>() { 2, 1.5, 1, 0.8 };   // Kategorie 1
                        break;
                    case 3:
                        av_M0Rksfi = new List<double>() { 5.6, 4.1, 2.7, 1.9 };   // Kategorie 1
                        break;
                    case 4:
                        av_M0Rksfi = new List<double>() { 9.7, 7.2, 4.7, 3.1 };   // Kategorie 1
                        break;
                    case 5: case 6:
                        av_M0Rksfi = new List<double>() { 24.8, 18.3, 11.9, 6.6 };   // Kategorie 1
                        break;
                    case 7:
                        av_M0Rksfi = new List<double>() { 42.4, 29.8, 17.1, 10.7 };   // Kategorie 1
                        break;
                    case 8:
                        av_M0Rksfi = new List<double>() { 83.6, 61.9, 40.1, 29.2 };   // Kategorie 1
                        break;
                }
            }
            else
            {
                // Base geometry for the second material, sizes 1 to 4. In thread, flats, nut
                // height, drill hole and clearance hole each size equals the next size up of the
                // first material; for example, size 1 here matches size 2 there. The torques are
                // different.
                switch (ankerDimensionId)
                {
                    case 1:
                        av_MGewinde = 8;
                        av_SW = 13;
                        av_Mutterhoehe = 6.5;  // DIN EN ISO 4032 - DIN EN ISO 898-2 CLASS10    Hoehe der Mutter
                        av_d0 = 12;           //d0 ≤ d0 ≤ 3.0 mm                              Bohrlochdurchmesser
                        av_df_dm = 14;           // df ≤ dm + 2.0 mm
                        av_Tinst = 35;     //             Normwert aus Vorbemessungstool
                        break;
                    case 2:
                        av_MGewinde = 10;
                        av_SW = 17;
                        av_Mutterhoehe = 8;  // DIN EN ISO 4032 - DIN EN ISO 898-2 CLASS10    Hoehe der Mutter
                        av_d0 = 15;           //d0 ≤ d0 ≤ 3.0 mm                              Bohrlochdurchmesser
                        av_df_dm = 17;           // df ≤ dm + 2.0 mm
                        av_Tinst = 55;     //             Normwert aus Vorbemessungstool
                        break;
                    case 3:
                        av_MGewinde = 12;
                        av_SW = 19;
                        av_Mutterhoehe = 10;  // DIN EN ISO 4032 - DIN EN ISO 898-2 CLASS10    Hoehe der Mutter
                        av_d0 = 18;           //d0 ≤ d0 ≤ 3.0 mm                              Bohrlochdurchmesser
                        av_df_dm = 20;           // df ≤ dm + 2.0 mm
                        av_Tinst = 90;     //             Normwert aus Vorbemessungstool
                        break;
                    case 4:
                        av_MGewinde = 16;
                        av_SW = 24;
                        av_Mutterhoehe = 13;  // DIN EN ISO 4032 - DIN EN ISO 898-2 CLASS10    Hoehe der Mutter
                        av_d0 = 24;           //d0 ≤ d0 ≤ 3.0 mm                              Bohrlochdurchmesser
                        av_df_dm = 26;           // df ≤ dm + 2.0 mm
                        av_Tinst = 170;     //             Normwert aus Vorbemessungstool
                        break;
                }

                // Variant 62000 lowers the torque for sizes 1 to 3, while size 4 stays at 170. The
                // list ids are exclusive, so this block and the 63000 block below never both
                // apply.
                if (ankerListeId == 62000)
                {
                    switch (ankerDimensionId)
                    {
                        case 1:
                            av_Tinst = 30;
                            break;
                        case 2:
                            av_Tinst = 50;
                            break;
                        case 3:
                            av_Tinst = 80;
                            break;
                        case 4:
                            av_Tinst = 170;
                            break;
                    }
                }

                // Sizes 1 to 3 of variant 63000 get their own socket size, torque and thicknesses.
                // Size 4 has no case: it keeps its base SW and torque and whatever av_tfixmin and
                // av_tsk held before, but it still gets the two assignments after the switch.
                // Example for size 2: SW 6, Tinst 42.5, tfixmin 14, tsk 6, tfixminred 6.
                if (ankerListeId == 63000)
                {
                    switch (ankerDimensionId)
                    {
                        case 1:
                            av_SW = 5;
                            av_Tinst = 17.5;
                            av_tfixmin = 10;
                            av_tsk = 5;
                            break;
                        case 2:
                            av_SW = 6;
                            av_Tinst = 42.5;
                            av_tfixmin = 14;
                            av_tsk = 6;
                            break;
                        case 3:
                            av_SW = 8;
                            av_Tinst = 50;
                            av_tfixmin = 18;
                            av_tsk = 7;
                            break;
                    }
                    av_Mutterhoehe = -4;
                    av_tfixminred = av_tsk;
                }
                // As in the first material, these fields are derived from av_df_dm and av_d0 after
                // the variant block. Example for size 3: df 20 and drill-hole diameters 18.
                av_df_vm = av_df_dm;                       // [df_vm ≤ dm + 1"]
                av_df = av_df_dm;                          // ggf. Anpassnung df ≤ dm + 1"
                av_dA_Anbauteil = av_d0;      // Spalte 4   tabelle 3
                av_dA_Bohrloch = av_d0;       // Spalte 3 Tabelle 3

                // Embedment range for the second material. Each row equals the first material's
                // range one size up, except size 4, which spans 100 to 150.
                switch (ankerDimensionId)
                {
                    case 1:
                        av_hefMin = 60;                         // Min. Verankerungstiefe
                        av_hefMax = 100;                        // Max. Verankerungstiefe
                        break;
                    case 2:
                        av_hefMin = 71;
                        av_hefMax = 110;
                        break;
                    case 3:
                        av_hefMin = 80;
                        av_hefMax = 130;
                        break;
                    case 4:
                        av_hefMin = 100;
                        av_hefMax = 150;
                        break;
                }
                // As in the first branch, only a negative or zero depth falls back to the minimum. This
                // must come before the thickness, bending and splitting values below.
                if (av_hef <= 0)
                {
                    av_hef = av_hefMin;                          // Standardwert, falls keine Eingabe
                }

                // Example for size 2 at the default Av_hef of 71: h1 = 95 and hmin_std = 140. At a
                // depth of 110 they become 134 and 179.
                switch (ankerDimensionId)
                {
                    case 1:
                        av_h1 = Av_hef + 20;                     //kappabewehrung Tabelle 8
                        av_hmin_std = 60 + Av_hef;    //kappabewehrung Tabelle 8
                        break;
                    case 2:
                        av_h1 = Av_hef + 24;
                        av_hmin_std = 69 + Av_hef;
                        break;
                    case 3:
                        av_h1 = Av_hef + 25;
                        av_hmin_std = 80 + Av_hef;
                        break;
                    case 4:
                        av_h1 = Av_hef + 30;
                        av_hmin_std = 100 + Av_hef;
                        break;
                }

                av_hmin = av_hmin_std;                            //kappabewehrung Tabelle 8 Anahme keine Aussenbauteil

                // The edge and spacing calculation type is again fixed to 1, whatever the size and
                // variant.
                typeCalc_RandAchs = 1;  // Annahme

                // The same global concrete state as in the first branch decides the table. Here
                // the two tables are identical for sizes 1 and 3 and differ only for sizes 2 and
                // 4.
                if (MainWindow.mainViewModel.InputViewModel.SelectedBetonZustand.Id == 0)        //nur relevant für gerissenen Beton
                {
                    switch (ankerDimensionId)
                    {
                        case 1:
                            av_smin = 50;
                            av_c = 80;
                            av_cmin = 50;
                            av_s = 80;
                            break;
                        case 2:
                            av_smin = 60;
                            av_c = 120;
                            av_cmin = 60;
                            av_s = 120;
                            break;
                        case 3:
                            av_smin = 70;
                            av_c = 140;
                            av_cmin = 70;
                            av_s = 160;
                            break;
                        case 4:
                            av_smin = 80;
                            av_c = 180;
                            av_cmin = 80;
                            av_s = 200;
                            break;
                    }
                }
                else
                {                                                                //für ungerissenen Beton
                    switch (ankerDimensionId)
                    {
                        case 1:
                            av_smin = 50;
                            av_c = 80;
                            av_cmin = 50;
                            av_s = 80;
                            break;
                        case 2:
                            av_smin = 60;
                            av_c = 120;
                            av_cmin = 85;
                            av_s = 185;
                            break;
                        case 3:
                            av_smin = 70;
                            av_c = 140;
                            av_cmin = 70;
                            av_s = 160;
                            break;
                        case 4:
                            av_smin = 80;
                            av_c = 180;
                            av_cmin = 180;
                            av_s = 80;
                            break;
                    }
                }


                // The partial safety factors depend on the list id: 61000 takes 1.5, 1.25 and
                // 1.25, and every other id takes 1.87, 1.36 and 1.56. This must come before the
                // size switch below, which can lower the bending factor to 1.25, and before the
                // seismic gammas, which copy the tension and shear values chosen here.
                int x = ankerListeId;
                switch (x)
                {
                    case 61000: // NUR GLECHSWERTIG  aus Kappa Datenbank DIBt Zugänglich WIRD NICHT GENUTZT
                        av_gammaMsN = 1.5;        //Teilsicherheitsbeiwert gemäß unserer separaten Gutachten und Page 3 - 8.4 Resistances under static and quasi-static loading 1)
                        av_gammaMsV = 1.25;      //Teilsicherheitsbeiwert gemäß unserer separaten Gutachten und Page 3 - 8.4 Resistances under static and quasi-static loading 1)
                        av_gammaMsM = 1.25;
                        break;
                    default: // AUS SELRANEX DATENBANK                    aus ZUlässigkeit            Table 19 Page 33
                        av_gammaMsN = 1.87;        //Teilsicherheitsbeiwert gemäß unserer separaten Gutachten und Page 3 - 8.4 Resistances under static and quasi-static loading 1)
                        av_gammaMsV = 1.36;      //Teilsicherheitsbeiwert gemäß unserer separaten Gutachten und Page 3 - 8.4 Resistances under static and quasi-static loading 1)
                        av_gammaMsM = 1.56;      //Teilsicherheitsbeiwert gemäß unserer separaten Gutachten und Page 3 - 8.4 Resistances under static and quasi-static loading 1)
                        break;
                }

                // av_k7 is assigned only for variant 63000; the other variants leave it at the
                // value it held before the call.
                if (ankerListeId == 63000)
                {
                    av_k7 = 0.8;
                }

                // The steel resistances for the second material follow the same two-level bending
                // rule as the first, but reaching the depth threshold also lowers gammaMsM to
                // 1.25. Example for size 2: Av_hef 90 or more gives M0Rks 211 and gammaMsM 1.25.
                // The default depth of 71 gives 52 and keeps the list-id factor, which is 1.56
                // unless the list id is 61000.
                switch (ankerDimensionId)
                {
                    case 1:
                        av_NRks = 26;        //Characteristic resistance under tension loads in cracked concrete C20/25  Entspricht Tabelle 9 Kappzulassung
                        av_V0Rks = 24;       //Characteristic resistance under shear loads in cracked concrete C20/25    Entspricht Tabelle 9 Kappzulassung
                        if (Av_hef >= 73)    // Mindestwert Tabelle 9   Zeile 6 von Kappzulassung
                        {
                            av_M0Rks = 103;
                            av_gammaMsM = 1.25;

                        }
                        else
                        {
                            av_M0Rks = 26;
                        }
                        break;
                    case 2:
                        av_NRks = 41;        //Characteristic resistance under tension loads in cracked concrete C20/25  Entspricht Kappzulassung Tabelle 9
                        av_V0Rks = 37;       //Characteristic resistance under shear loads in cracked concrete C20/25    Entspricht Kappzulassung Tabelle 9
                        if (Av_hef >= 90)    // Mindestwert Tabelle 9   Zeile 6 von Kappzulassung
                        {
                            av_M0Rks = 211;
                            av_gammaMsM = 1.25;

                        }
                        else
                        {
                            av_M0Rks = 52;
                        }
                        break;
                    case 3:
                        av_NRks = 60;        //Characteristic resistance under tension loads in cracked concrete C20/25  Entspricht Kappzulassung Tabelle 9
                        av_V0Rks = 62;       //Characteristic resistance under shear loads in cracked concrete C20/25    Entspricht Kappzulassung Tabelle 9
                        if (Av_hef >= 106)   // Mindestwert Tabelle 9   Zeile 6 von Kappzulassung
                        {
                            av_M0Rks = 374;
                            av_gammaMsM = 1.25;
                        }
                        else
                        {
                            av_M0Rks = 92;
                        }
                        break;
                    case 4:
                        av_NRks = 110;       //Characteristic resistance under tension loads in cracked concrete C20/25  Entspricht Kappzulassung Tabelle 9
                        av_V0Rks = 92;       //Characteristic resistance under shear loads in cracked concrete C20/25    Entspricht Kappzulassung Tabelle 9
                        if (Av_hef >= 138)   // Mindestwert Tabelle 9   Zeile 6 von Kappzulassung
                        {
                            av_M0Rks = 847;
                            av_gammaMsM = 1.25;
                        }
                        else
                        {
                            av_M0Rks = 232;
                        }
                        break;
                }

                av_gammaInstN = 1;    // SELRANEX Kappa Datenbank   Werte Eingesehen für rissbreite(1)
                av_powPsiC_cr = 0.5;  // SELRANEX Kappa Datenbank  Tabelle 4 Spalte 2


                // For the second material both pull-out lists are fixed table values per size,
                // independent of depth and of Av_kucrN. The uncracked value is always higher than
                // the cracked one.
                switch (ankerDimensionId)
                {
                    case 1:
                        av_NRkp_cr = new List<double>() { 9 };      // gerissener beton    SELRANEX Kappa Datenbank Tabelle 4 Spalte 3
                        av_NRkp_ucr = new List<double>() { 16 };    // ungerissener beton  SELRANEX Kappa Datenbank Tabelle 4 Spalte 8
                        break;
                    case 2:
                        av_NRkp_cr = new List<double>() { 16 };      // gerissener beton    SELRANEX Kappa Datenbank Tabelle 4 Spalte 3
                        av_NRkp_ucr = new List<double>() { 25 };    // ungerissener beton  SELRANEX Kappa Datenbank Tabelle 4 Spalte 8
                        break;
                    case 3:
                        av_NRkp_cr = new List<double>() { 25 };      // gerissener beton   SELRANEX Kappa Datenbank Tabelle 4 Spalte 3
                        av_NRkp_ucr = new List<double>() { 35 };    // ungerissener beton SELRANEX Kappa Datenbank Tabelle 4 Spalte 8
                        break;
                    case 4:
                        av_NRkp_cr = new List<double>() { 36 };     // gerissener beton  SELRANEX Kappa Datenbank Tabelle 4 Spalte 3
                        av_NRkp_ucr = new List<double>() { 50 };    // ungerissener beton SELRANEX Kappa Datenbank Tabelle 4 Spalte 8
                        break;
                }

                // For the second material the first splitting set has zero resistance and a fixed
                // critical distance per size, independent of the depth. Example: size 3 gives 265
                // whatever Av_hef is. property_Spalten2 and the second splitting set are not
                // assigned in this branch, so they keep the values they held before the call.
                av_N0RkSp1_std = 0;               //SELRANEX Kappa Datenbank Tabelle 14  #116
                switch (ankerDimensionId)
                {
                    case 1:
                        av_ccrSp1_std = 180;
                        break;
                    case 2:
                        av_ccrSp1_std = 235;
                        break;
                    case 3:
                        av_ccrSp1_std = 265;
                        break;
                    case 4:
                        av_ccrSp1_std = 300;
                        break;
                }
                // Unlike the first material, k8 is 2 for every depth here, and there is no depth
                // threshold.
                av_k8 = 2;         //Min 1,8 for hef < 406 mm und 2,0  hef ≥ 406 mm    SELRANEX Kappa Datenbank Zeile 13 Tabelle17


                // lf and dnom are set from the depth and d0 exactly as in the first branch. The
                // seismic flags are set true again and cleared below for sizes without values.
                av_lf = Av_hef;
                av_dnom = av_d0;
                property_diameterC1 = true;
                property_diameterC2 = true;


                // Stahlversagen unter Zug
                property_steelC1 = true;      // SELRANEX Kappa Datenbank Tabelle 9 Zeile 32 ff
                // The seismic steel values copy the static ones. The gamma therefore follows the
                // list-id choice made above: 1.5 for 61000 and 1.87 otherwise.
                property_steelC2 = true;      // SELRANEX Kappa Datenbank Tabelle 9 Zeile 32 ff
                av_NRks_eq1 = av_NRks;       // SELRANEX Kappa Datenbank Tabelle 9 Zeile 32 ff

                av_NRks_eq2 = av_NRks;       // SELRANEX Kappa Datenbank Tabelle 9 Zeile 32 ff

                av_gammaMsN_eq1 = av_gammaMsN;   // SELRANEX Kappa Datenbank Tabelle 9 Zeile 32 ff

                av_gammaMsN_eq2 = av_gammaMsN;      // Tabelle 9 SELRANEX Kappa Datenbank Zeile 32
                // All four sizes of this material have seismic pull-out values, and the switch has
                // no default. So the seismic flags can only be cleared by the shear block below.
                switch (ankerDimensionId)
                {
                    case 1:
                        av_NRkp_eq1 = new List<double>() { 9 };    //Tabelle 9 SELRANEX Kappa Datenbank Zeile 32   (*)
                        av_NRkp_eq2 = new List<double>() { 4.8 };  //Tabelle 9 SELRANEX Kappa Datenbank Zeile 32   (**)
                        break;
                    case 2:
                        av_NRkp_eq1 = new List<double>() { 16 };    //Tabelle 9 SELRANEX Kappa Datenbank Zeile 32   (*)
                        av_NRkp_eq2 = new List<double>() { 16.5 };  //Tabelle 9 SELRANEX Kappa Datenbank Zeile 32   (**)
                        break;
                    case 3:
                        av_NRkp_eq1 = new List<double>() { 26 };    //Tabelle 9 SELRANEX Kappa Datenbank Zeile 32   (*)
                        av_NRkp_eq2 = new List<double>() { 24.8 };  //Tabelle 9 SELRANEX Kappa Datenbank Zeile 32   (**)
                        break;
                    case 4:
                        av_NRkp_eq1 = new List<double>() { 36 };    //Tabelle 9 SELRANEX Kappa Datenbank Zeile 32   (*)
                        av_NRkp_eq2 = new List<double>() { 44.5 };  //Tabelle 9 SELRANEX Kappa Datenbank Zeile 32   (**)
                        break;
                }


                // Stahlversagen, Betonkantenbruch und Pryout unter Querlast
                av_gammaMsV_eq1 = av_gammaMsV;   //SELRANEX Kappa Datenbank Tabelle Zeile 44

                // The seismic shear gammas copy the static shear factor chosen by list id (1.25 or
                // 1.36), unlike the fixed 1.25 used for the first material.
                av_gammaMsV_eq2 = av_gammaMsV;   //SELRANEX Kappa Datenbank Tabelle Zeile 44
                // 61000 and 62000 share one seismic shear table for sizes 1 to 4. Every other list
                // id takes a table that covers sizes 1 to 3, and there size 4 clears both seismic
                // flags through the default.
                if (ankerListeId == 61000 || ankerListeId == 62000)
                {
                    switch (ankerDimensionId)
                    {
                        case 1:
                            av_VRks_eq1 = 9.6;
                            av_VRks_eq2 = 9.7;
                            break;
                        case 2:
                            av_VRks_eq1 = 13.3;     // SELRANEX Kappa Datenbank Tabelle 9 Zeile 44
                            av_VRks_eq2 = 14.0;     // SELRANEX Kappa Datenbank Tabelle 9 Zeile 44
                            break;
                        case 3:
                            av_VRks_eq1 = 25.4;     // SELRANEX Kappa Datenbank Tabelle 9 Zeile 44
                            av_VRks_eq2 = 18;     // SELRANEX Kappa Datenbank Tabelle 9 Zeile 44
                            break;
                        case 4:
                            av_VRks_eq1 = 75.4;     // SELRANEX Kappa Datenbank Tabelle 9 Zeile 44
                            av_VRks_eq2 = 32.2;     // SELRANEX Kappa Datenbank Tabelle 9 Zeile 44
                            break;
                    }

                    // Seismic displacements for 61000 and 62000, one pair per size. There is no
                    // default, so an unlisted size keeps the previous values.
                    switch (ankerDimensionId)
                    {
                        case 1:
                            av_deltaNeq = 4.7;      // Tab. 24
                            av_deltaVeq = 2.8;
                            break;
                        case 2:
                            av_deltaNeq = 4.5;
                            av_deltaVeq = 3.1;
                            break;
                        case 3:
                            av_deltaNeq = 4.3;
                            av_deltaVeq = 2.6;
                            break;
                        case 4:
                            av_deltaNeq = 4.9;
                            av_deltaVeq = 3.3;
                            break;
                    }
                }
                else
                {
                    // For any list id other than 61000 and 62000, sizes 1 to 3 get their own
                    // seismic shear values. A size outside 1 to 3 clears both seismic flags here,
                    // which excludes it from both categories.
                    switch (ankerDimensionId)
                    {
                        case 1:
                            av_VRks_eq1 = 11.5;     // SELRANEX Kappa Datenbank Tabelle 9 Zeile 44
                            av_VRks_eq2 = 10.8;     // SELRANEX Kappa Datenbank Tabelle 9 Zeile 44
                            break;
                        case 2:
                            av_VRks_eq1 = 23.3;     // SELRANEX Kappa Datenbank Tabelle 9 Zeile 44
                            av_VRks_eq2 = 17.4;     // SELRANEX Kappa Datenbank Tabelle 9 Zeile 44
                            break;
                        case 3:
                            av_VRks_eq1 = 31.6;     // SELRANEX Kappa Datenbank Tabelle 9 Zeile 44
                            av_VRks_eq2 = 15.4;     // SELRANEX Kappa Datenbank Tabelle 9 Zeile 44
                            break;
                        default:
                            property_diameterC1 = false;
                            property_diameterC2 = false;
                            break;
                    }
                    // Displacements for this variant. The tension values match the 61000 and 62000
                    // table, while the shear values differ for each size.
                    switch (ankerDimensionId)
                    {
                        case 1:
                            av_deltaNeq = 4.7;      // Tab. 24
                            av_deltaVeq = 2.5;
                            break;
                        case 2:
                            av_deltaNeq = 4.5;
                            av_deltaVeq = 2.8;
                            break;
                        case 3:
                            av_deltaNeq = 4.3;
                            av_deltaVeq = 2.9;
                            break;
                    }

                }

                // For the second material the fire tension, shear and bending values are separate
                // four-entry lists per size. Each list falls from its first entry to its last, and
                // the shear list is not a copy of the tension list as it is in the first material.
                switch (ankerDimensionId)
                {
                    case 1:
                        av_NRksfi = new List<double>() { 6.1, 4.4, 2.6, 1.8 };   // SELRANEX Kappa Datenbank Ka1; Tabelle 10
                        break;
                    case 2:
                        av_NRksfi = new List<double>() { 10.2, 7.3, 4.3, 2.8 };   // SELRANEX Kappa Datenbank Ka1; Tabelle 10
                        break;
                    case 3:
                        av_NRksfi = new List<double>() { 15.7, 11.1, 6.4, 4.1 };   // SELRANEX Kappa Datenbank Ka1; Tabelle 10
                        break;
                    case 4:
                        av_NRksfi = new List<double>() { 29.2, 20.6, 12.0, 7.7 };   // SELRANEX Kappa Datenbank Ka1; Tabelle 10
                        break;
                }
                // Shear fire values are higher than the tension values for every size. Example for
                // size 2: 22.7 against 10.2 in the first entry.
                switch (ankerDimensionId)
                {
                    case 1:
                        av_VRksfi = new List<double>() { 14.3, 11.1, 7.9, 6.3 };   // SELRANEX Kappa Datenbank Ka1; Tabelle 10
                        break;
                    case 2:
                        av_VRksfi = new List<double>() { 22.7, 17.6, 12.6, 10.0 };   // SELRANEX Kappa Datenbank Ka1; Tabelle 11
                        break;
                    case 3:
                        av_VRksfi = new List<double>() { 32.8, 25.5, 18.3, 14.6 };   // SELRANEX Kappa Datenbank Ka1; Tabelle 12
                        break;
                    case 4:
                        av_VRksfi = new List<double>() { 61.0, 47.5, 34.0, 27.2 };   // SELRANEX Kappa Datenbank Ka1; Tabelle 13
                        break;
                }
                // Bending fire values complete the fire set. An unlisted size leaves all three
                // fire lists at their previous contents.
                switch (ankerDimensionId)
                {
                    case 1:
                        av_M0Rksfi = new List<double>() { 6.2, 4.5, 2.7, 1.8 };   // SELRANEX Kappa Datenbank Ka1; Tabelle 10
                        break;
                    case 2:
                        av_M0Rksfi = new List<double>() { 13.2, 9.4, 5.6, 3.6 };   // SELRANEX Kappa Datenbank Ka1; Tabelle 11
                        break;
                    case 3:
                        av_M0Rksfi = new List<double>() { 24.4, 17.2, 10.0, 6.4 };   // SELRANEX Kappa Datenbank Ka1; Tabelle 12
                        break;
                    case 4:
                        av_M0Rksfi = new List<double>() { 61.8, 43.6, 25.3, 16.2 };   // SELRANEX Kappa Datenbank Ka1; Tabelle 13
                        break;
                }
            }
        }
    }
}
