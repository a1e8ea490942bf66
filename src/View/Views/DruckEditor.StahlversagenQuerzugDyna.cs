/*
 * Prints the steel-failure checks for shear load without lever arm under cycle counts n, plus the
 * interaction and redundancy part of a load case, into the last MigraDoc section. Each check
 * builds a 14-column table: a 1 mm spacer, twelve 15 mm columns filled through the running cell
 * index i2 from 1, and a last column that takes the rest of the printable width. The formula rows
 * are merged across all 14 columns. Values come from printingEinwirkung.Ergebnis, indexed per
 * anchor in the order of MainWindow.mainViewModel.DuebelListe, and from the selected anchor.
 */
using AnchorDesign.Backend;
using MigraDoc.DocumentObjectModel;
using MigraDoc.DocumentObjectModel.Tables;
using MigraDoc.Rendering;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Forms;

namespace AnchorDesign.View.Views
{
    /// <summary>
    /// Interaktionslogik für DruckEditor.xaml
    /// </summary>
    public partial class DruckEditor : Window
    {
        /// <summary>
        /// Shared grid switch for every table built in this class. When it is false, only borders
        /// switched on per cell are drawn, such as the header underlines.
        /// </summary>
        public static bool tableVisible;

        
        #region Nachweis von Tab 4-1.2
        /// <summary>
        /// Prints the check for the section 2.2 caption. It writes a formula block whose form
        /// depends on LoadType and the cycle band, a result row for each anchor, and then a table
        /// of the input values shared by all anchors. StatusVdsi, DVEdi, VRdsEn and VElodi are read
        /// by anchor position, so each needs at least as many entries as DuebelListe.
        /// </summary>
        public static void print412_StahlversagenQuerzug_DynaI(Document document)
        {
            // Printable width of the current section in points.
            double columnLengthTotal = (double)document.LastSection.PageSetup.PageWidth - (double)document.LastSection.PageSetup.LeftMargin - document.LastSection.PageSetup.RightMargin;

            Table table = document.LastSection.AddTable();
            table.Borders.Visible = tableVisible;
            table.TopPadding = 2;
            table.BottomPadding = 2;

            table.Format.Font.Size = 8;

            // KeepTogether keeps the whole table on one page when it fits.
            table.KeepTogether = true;

            Column column = table.AddColumn();
            column.Width = "1mm";
            column.Format.Alignment = ParagraphAlignment.Left;

            // Columns 1 to 12 are 15 mm each, so the spacer and these columns take 1 + 180 = 181
            // mm.
            for (int i = 1; i <= 12; i++)
            {
                column = table.AddColumn();
                column.Width = "15mm";
                column.Format.Alignment = ParagraphAlignment.Center;
            }

            column = table.AddColumn();
            // The 181 mm is the width of the other 13 columns, and the last column gets what
            // remains. In the A4 detail layout that is 187 − 181 = 6 mm.
            column.Width = "181mm";
            double remainingColumnLength = columnLengthTotal - (double)column.Width;
            column.Width = remainingColumnLength;

            Row row;
            Paragraph paragraph;

            //Leerzeile
            row = table.AddRow();
            // Exactly fixes the spacer at 2 mm whatever the font size.
            row.Height = "2mm";
            row.HeightRule = RowHeightRule.Exactly;

            #region VdsEd
            row = table.AddRow();
            // MergeRight = 13 spans all 14 columns, so the caption and the formulas run as free
            // text across the table.
            row.Cells[0].MergeRight = 13;
            row.Height = "8mm";
            row.VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;

            paragraph = row.Cells[0].AddParagraph();
            // The caption combines localized pieces with the section number 2.2 and is set bold.
            paragraph.AddText(PrintLanguage["Stahlbruch_des_Befestigungselementes"].ToString() + " - " + PrintLanguage["Querlast_ohne_Hebelarm"] + " (" + PrintLanguage["EOTA_TR061_2018"] + ", " + PrintLanguage["Kapitel"] + " 2.2)");
            paragraph.Format.Font.Bold = true;

            //VdsEdi
            ObservableCollection<Duebel> duebelVds = new ObservableCollection<Duebel>();
            // An anchor with a positive shear status counts as loaded. The number of loaded
            // anchors decides whether the "FV" factor term appears in the formula and as a column
            // in the result table.
            for (int i = 0; i < MainWindow.mainViewModel.DuebelListe.Count(); i++)
                if (printingEinwirkung.Ergebnis.StatusVdsi[i] > 0)
                    duebelVds.Add(MainWindow.mainViewModel.DuebelListe[i]);

            row = table.AddRow();
            row.Cells[0].MergeRight = 13;

            paragraph = row.Cells[0].AddParagraph();
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("V");
            paragraph.AddFormattedText("Ed", "tief");
            paragraph.AddText(" ≤ ");
            // Example: three anchors with statuses 0.4, 0 and 0.7 leave two in duebelVds, so the
            // factor is printed. A single loaded anchor leaves it out.
            if (duebelVds.Count() > 1)
            {
                paragraph.AddFormattedText("y", "symbol");
                paragraph.AddFormattedText("FV", "tief");
                paragraph.AddText(" · ");
            }
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("V");
            paragraph.AddFormattedText("Rd,s,E,n", "tief");

            // Ten points of space separate the check formula from the cycle band on the same line.
            paragraph.AddSpace(10);

            int LastZyklus = printingEinwirkung.Ergebnis.LastZyklus;
            // LastZyklus picks the printed cycle band. 0 is a single cycle, 1 to 7 are upper
            // bounds from 1 000 to 1 000 000, and 8 is above 1 000 000. Any other value adds no
            // band text. The same index later reads Av_dVRks0n.
            switch (LastZyklus)
            {
                case 8:
                    paragraph.AddText("n > 1 000 000");
                    break;
                case 7:
                    paragraph.AddText("n ≤ 1 000 000");
                    break;
                case 6:
                    paragraph.AddText("n ≤ 300 000");
                    break;
                case 5:
                    paragraph.AddText("n ≤ 100 000");
                    break;
                case 4:
                    paragraph.AddText("n ≤ 30 000");
                    break;
                case 3:
                    paragraph.AddText("n ≤ 10 000");
                    break;
                case 2:
                    paragraph.AddText("n ≤ 3 000");
                    break;
                case 1:
                    paragraph.AddText("n ≤ 1 000");
                    break;
                case 0:
                    paragraph.AddText("n = 1");
                    break;
            }

            // "pulsating" gets the linear reduction formula. Every other LoadType gets the formula
            // with the root and the angle terms.
            if (printingEinwirkung.Ergebnis.LoadType == "pulsating")
            {
                row = table.AddRow();
                row.Cells[0].MergeRight = 13;

                paragraph = row.Cells[0].AddParagraph();
                paragraph.AddFormattedText("D", "symbol");
                paragraph.AddText("V");
                paragraph.AddFormattedText("Rd,s,E,n", "tief");
                paragraph.AddText(" = ");
                paragraph.AddFormattedText("D", "symbol");
                paragraph.AddText("V");
                paragraph.AddFormattedText("Rd,s,0,n", "tief");
                paragraph.AddText(" · (1 - V");
                paragraph.AddFormattedText("Elod", "tief");
                paragraph.AddText(" / ");
                paragraph.AddText("V");
                paragraph.AddFormattedText("Rd,s", "tief");
                paragraph.AddText(" ) ");
            }
            else
            {
                row = table.AddRow();
                row.Cells[0].MergeRight = 13;

                paragraph = row.Cells[0].AddParagraph();
                paragraph.AddFormattedText("D", "symbol");
                paragraph.AddText("V");
                paragraph.AddFormattedText("Rd,s,E,n", "tief");
                paragraph.AddText(" = ");

                // The root sign is set in an explicit Tahoma font. Each "͞" run in the
                // "ueberstrich" style sits before a piece of the radicand, so the bar is built up
                // over the whole expression piece by piece.
                var FontF = new Font("Tahoma");
                paragraph.AddFormattedText("√", FontF);
                paragraph.AddFormattedText("͞", "ueberstrich");
                paragraph.AddText("r²");
                paragraph.AddFormattedText("͞", "ueberstrich");
                paragraph.AddText(" - ");
                paragraph.AddFormattedText("͞", "ueberstrich");
                paragraph.AddText(" (");
                paragraph.AddFormattedText("͞", "ueberstrich");
                paragraph.AddText("V");
                paragraph.AddFormattedText("͞", "ueberstrich");
                paragraph.AddFormattedText("E", "tief");
                paragraph.AddFormattedText("͞", "ueberstrich");
                paragraph.AddFormattedText("lo", "tief");
                paragraph.AddFormattedText("͞", "ueberstrich");
                paragraph.AddFormattedText("d", "tief");
                paragraph.AddFormattedText("͞", "ueberstrich");
                paragraph.AddText(" - ");
                paragraph.AddFormattedText("͞", "ueberstrich");
                paragraph.AddText("x");
                paragraph.AddFormattedText("͞", "ueberstrich");
                paragraph.AddFormattedText("0", "tief");
                paragraph.AddFormattedText("͞", "ueberstrich");
                paragraph.AddText(")²");
                paragraph.AddText(" - x");
                paragraph.AddFormattedText("0", "tief");
                paragraph.AddText(" - V");
                paragraph.AddFormattedText("Elod", "tief");

                // A second formula row defines x0, r, the two angles and the fixed term that the
                // root formula uses.
                row = table.AddRow();
                row.Cells[0].MergeRight = 13;

                paragraph = row.Cells[0].AddParagraph();
                paragraph.AddText("x");
                paragraph.AddFormattedText("0", "tief");
                paragraph.AddText(" = r · sin ");
                paragraph.AddFormattedText("d", "symbol");
                paragraph.AddSpace(10);
                paragraph.AddText("r = ");

                FontF = new Font("Tahoma");
                paragraph.AddFormattedText("√", FontF);
                paragraph.AddFormattedText("͞", "ueberstrich");
                paragraph.AddText("0,");
                paragraph.AddFormattedText("͞", "ueberstrich");
                paragraph.AddText("5");
                paragraph.AddText(" · ");
                paragraph.AddFormattedText("D", "symbol");
                paragraph.AddText("V");
                paragraph.AddFormattedText("Rd,s,0,n", "tief");
                paragraph.AddText(" / ");
                paragraph.AddText("sin ");
                paragraph.AddFormattedText("b", "symbol");
                paragraph.AddSpace(10);
                paragraph.AddFormattedText("b", "symbol");
                paragraph.AddText(" = ");
                paragraph.AddFormattedText("P", "symbol");
                paragraph.AddText(" / 4 - ");
                paragraph.AddFormattedText("d", "symbol");
                paragraph.AddSpace(10);
                // The angle is printed as the arctan of two differences, each taken from the
                // static design resistance. The fixed term is 0.9 times the Rk,s,0,∞ value.
                paragraph.AddFormattedText("d", "symbol");
                paragraph.AddText(" = arctan { (V");
                paragraph.AddFormattedText("Rd,s", "tief");
                paragraph.AddText(" - ");
                paragraph.AddFormattedText("D", "symbol");
                paragraph.AddText("V");
                paragraph.AddFormattedText("Rd,s,0,n", "tief");
                paragraph.AddText(") / ( V");
                paragraph.AddFormattedText("Rd,s", "tief");
                paragraph.AddText(" - ");
                paragraph.AddFormattedText("D", "symbol");
                paragraph.AddText("V");
                paragraph.AddFormattedText("fix", "tief");
                paragraph.AddText(") }");

                paragraph.AddSpace(10);
                paragraph.AddFormattedText("D", "symbol");
                paragraph.AddText("V");
                paragraph.AddFormattedText("fix", "tief");
                paragraph.AddText(" = 0,9 · ");
                paragraph.AddFormattedText("D", "symbol");
                paragraph.AddText("V");
                paragraph.AddFormattedText("Rd,s,0,∞", "tief");
            }

            // This row is printed for both load types. It shows the cyclic design resistance, the
            // static design resistance, and the partial factor. The factor interpolates linearly
            // between its fatigue value and its static value according to where the Rk,s,0,n value
            // lies between V0Rk,s and the Rk,s,0,∞ value.
            row = table.AddRow();
            row.Cells[0].MergeRight = 13;

            paragraph = row.Cells[0].AddParagraph();
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("V");
            paragraph.AddFormattedText("Rd,s,0,n", "tief");
            paragraph.AddText(" = ");
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("V");
            paragraph.AddFormattedText("Rk,s,0,n", "tief");
            paragraph.AddText(" / ");
            paragraph.AddFormattedText("g", "symbol");
            paragraph.AddFormattedText("Ms,V,fat,n", "tief");

            paragraph.AddSpace(10);
            paragraph.AddText("V");
            paragraph.AddFormattedText("Rd,s", "tief");
            paragraph.AddText(" = ");
            paragraph.AddText("V");
            paragraph.AddFormattedText("0", "hoch");
            paragraph.AddFormattedText("Rk,s", "tief");
            paragraph.AddText(" / ");
            paragraph.AddFormattedText("g", "symbol");
            paragraph.AddFormattedText("Ms,V", "tief");

            paragraph.AddSpace(10);
            paragraph.AddFormattedText("g", "symbol");
            paragraph.AddFormattedText("Ms,V,fat,n", "tief");
            paragraph.AddText(" = ");
            paragraph.AddFormattedText("g", "symbol");
            paragraph.AddFormattedText("Ms,fat", "tief");
            paragraph.AddText(" + (");
            paragraph.AddFormattedText("g", "symbol");
            paragraph.AddFormattedText("Ms,V", "tief");
            paragraph.AddText(" - ");
            paragraph.AddFormattedText("g", "symbol");
            paragraph.AddFormattedText("Ms,fat", "tief");
            paragraph.AddText(" ) · ( ");
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("V");
            paragraph.AddFormattedText("Rk,s,0,n", "tief");
            paragraph.AddText(" - ");
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("V");
            paragraph.AddFormattedText("Rk,s,0,∞", "tief");
            paragraph.AddText(" ) / ( ");
            paragraph.AddText("V");
            paragraph.AddFormattedText("0", "hoch");
            paragraph.AddFormattedText("Rk,s", "tief");
            paragraph.AddText(" - ");
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("V");
            paragraph.AddFormattedText("Rk,s,0,∞", "tief");
            paragraph.AddText(" )");

            //Leerzeile
            row = table.AddRow();
            row.Height = "2mm";
            row.HeightRule = RowHeightRule.Exactly;

            // Header row of the result table for each anchor.
            row = table.AddRow();

            // i2 starts at 1 because cell 0 is the 1 mm spacer. Each header cell gets a bottom
            // border as i2++ moves on, so the optional factor column shifts every later column one
            // place right. The header uses cells 1 to 7 without it and 1 to 8 with it.
            int i2 = 1;
            paragraph = row.Cells[i2].AddParagraph();
            row.Cells[i2++].Borders.Bottom.Visible = true;
            paragraph.AddText(PrintLanguage["Anker_Nr"].ToString());

            paragraph = row.Cells[i2].AddParagraph();
            row.Cells[i2++].Borders.Bottom.Visible = true;
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("V");
            paragraph.AddFormattedText("Ed", "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["kN"] + "]");

            if (duebelVds.Count() > 1)
            {
                paragraph = row.Cells[i2].AddParagraph();
                row.Cells[i2++].Borders.Bottom.Visible = true;
                paragraph.AddFormattedText("y", "symbol");
                paragraph.AddFormattedText("FV", "tief");
            }

            paragraph = row.Cells[i2].AddParagraph();
            row.Cells[i2++].Borders.Bottom.Visible = true;
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("V");
            paragraph.AddFormattedText("Rd,s,E,n", "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["kN"] + "]");

            paragraph = row.Cells[i2].AddParagraph();
            row.Cells[i2++].Borders.Bottom.Visible = true;
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("V");
            paragraph.AddFormattedText("Rd,s,0,n", "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["kN"] + "]");

            paragraph = row.Cells[i2].AddParagraph();
            row.Cells[i2++].Borders.Bottom.Visible = true;
            paragraph.AddText("V");
            paragraph.AddFormattedText("Elod", "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["kN"] + "]");

            paragraph = row.Cells[i2].AddParagraph();
            row.Cells[i2++].Borders.Bottom.Visible = true;
            paragraph.AddText("V");
            paragraph.AddFormattedText("Rd,s", "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["kN"] + "]");

            paragraph = row.Cells[i2].AddParagraph();
            row.Cells[i2++].Borders.Bottom.Visible = true;
            paragraph.AddFormattedText("b", "symbol");
            paragraph.AddFormattedText("V,s", "tief");

            // One row for each anchor in DuebelListe, loaded or not. Its cells must match the
            // header, so the same duebelVds condition inserts the factor cell.
            for (int i = 0; i < MainWindow.mainViewModel.DuebelListe.Count(); i++)
            {
                row = table.AddRow();
                i2 = 1;

                paragraph = row.Cells[i2].AddParagraph();
                i2++;
                // i2 starts again at 1 on each row, so the values line up under the header cells.
                paragraph.AddText(MainWindow.mainViewModel.DuebelListe.ElementAt(i).DuebelNummer.ToString());

                paragraph = row.Cells[i2].AddParagraph();
                i2++;
                paragraph.AddText(printingEinwirkung.Ergebnis.DVEdi[i].ToString("0.00"));

                if (duebelVds.Count() > 1)
                {
                    paragraph = row.Cells[i2].AddParagraph();
                    i2++;
                    // PsiFV is a single value for the whole group and repeats on every row. VRds0n
                    // and VRds below are shared in the same way, while the other values are
                    // indexed by anchor.
                    paragraph.AddText(printingEinwirkung.Ergebnis.PsiFV.ToString("0.00"));
                }

                paragraph = row.Cells[i2].AddParagraph();
                i2++;
                paragraph.AddText(printingEinwirkung.Ergebnis.VRdsEn[i].ToString("0.00"));

                paragraph = row.Cells[i2].AddParagraph();
                i2++;
                paragraph.AddText(printingEinwirkung.Ergebnis.VRds0n.ToString("0.00"));

                paragraph = row.Cells[i2].AddParagraph();
                i2++;
                paragraph.AddText(printingEinwirkung.Ergebnis.VElodi[i].ToString("0.00"));

                paragraph = row.Cells[i2].AddParagraph();
                i2++;
                paragraph.AddText(printingEinwirkung.Ergebnis.VRds.ToString("0.00"));

                paragraph = row.Cells[i2].AddParagraph();
                i2++;
                // The utilization is printed with three decimals and set bold where it equals
                // StatusVds. Several equal values give several bold rows.
                paragraph.AddText(printingEinwirkung.Ergebnis.StatusVdsi[i].ToString("0.000"));
                if (printingEinwirkung.Ergebnis.StatusVdsi[i].Equals(printingEinwirkung.Ergebnis.StatusVds))
                    paragraph.Format.Font.Bold = true;
            }
            
            // A fixed 2 mm spacer before the table of shared input values. The KeepWith setting at
            // the end of the method keeps it with the rows that follow.
            Row row2 = table.AddRow();
            row2.Height = "2mm";
            row2.HeightRule = RowHeightRule.Exactly;

            #endregion

            #region VdsEdi

            // Second block: a header and a single value row of inputs shared by all anchors. j
            // counts the rows after the spacer for KeepWith.
            i2 = 1;
            row = table.AddRow();
            int j = 1;

            paragraph = row.Cells[i2].AddParagraph();
            row.Cells[i2++].Borders.Bottom.Visible = true;
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("V");
            paragraph.AddFormattedText("Rk,s,0,n", "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["kN"] + "]");

            paragraph = row.Cells[i2].AddParagraph();
            row.Cells[i2++].Borders.Bottom.Visible = true;
            // The partial factors are unitless, so these header cells get no kN unit line.
            paragraph.AddFormattedText("g", "symbol");
            paragraph.AddFormattedText("Ms,V,fat,n", "tief");

            paragraph = row.Cells[i2].AddParagraph();
            row.Cells[i2++].Borders.Bottom.Visible = true;
            paragraph.AddText("V");
            paragraph.AddFormattedText("0", "hoch");
            paragraph.AddFormattedText("Rk,s", "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["kN"] + "]");

            paragraph = row.Cells[i2].AddParagraph();
            row.Cells[i2++].Borders.Bottom.Visible = true;
            paragraph.AddFormattedText("g", "symbol");
            paragraph.AddFormattedText("Ms,V", "tief");

            paragraph = row.Cells[i2].AddParagraph();
            row.Cells[i2++].Borders.Bottom.Visible = true;
            paragraph.AddFormattedText("g", "symbol");
            paragraph.AddFormattedText("Ms,fat", "tief");

            paragraph = row.Cells[i2].AddParagraph();
            row.Cells[i2++].Borders.Bottom.Visible = true;
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("V");
            paragraph.AddFormattedText("Rk,s,0,∞", "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["kN"] + "]");

            // Only "alternating" adds the five auxiliary columns, reaching cell 11 of the 12
            // available. Every other LoadType stops at cell 6.
            if (printingEinwirkung.Ergebnis.LoadType == "alternating")
            {
                paragraph = row.Cells[i2].AddParagraph();
                row.Cells[i2++].Borders.Bottom.Visible = true;
                paragraph.AddText("x");
                paragraph.AddFormattedText("0", "tief");

                paragraph = row.Cells[i2].AddParagraph();
                row.Cells[i2++].Borders.Bottom.Visible = true;
                paragraph.AddText("r");

                paragraph = row.Cells[i2].AddParagraph();
                row.Cells[i2++].Borders.Bottom.Visible = true;
                paragraph.AddFormattedText("b", "symbol");

                paragraph = row.Cells[i2].AddParagraph();
                row.Cells[i2++].Borders.Bottom.Visible = true;
                paragraph.AddFormattedText("d", "symbol");

                paragraph = row.Cells[i2].AddParagraph();
                row.Cells[i2++].Borders.Bottom.Visible = true;
                paragraph.AddFormattedText("D", "symbol");
                paragraph.AddText("V");
                paragraph.AddFormattedText("fix", "tief");
                paragraph.AddLineBreak();
                paragraph.AddText("[" + PrintLanguage["kN"] + "]");
            }

            // i2 is reset so the value row starts under the first header cell.
            i2 = 1;

            row = table.AddRow();
            j++;

            paragraph = row.Cells[i2].AddParagraph();
            i2++;
            // Av_dVRks0n is read at the LastZyklus index, the same band shown in the caption.
            paragraph.AddText(MainWindow.mainViewModel.SelectedAnchor.Av_dVRks0n[printingEinwirkung.Ergebnis.LastZyklus].ToString("0.00"));

            paragraph = row.Cells[i2].AddParagraph();
            i2++;
            paragraph.AddText(printingEinwirkung.Ergebnis.GammaMsVfatn.ToString("0.00"));

            paragraph = row.Cells[i2].AddParagraph();
            i2++;
            paragraph.AddText(MainWindow.mainViewModel.SelectedAnchor.Av_V0Rks.ToString("0.00"));

            paragraph = row.Cells[i2].AddParagraph();
            i2++;
            paragraph.AddText(printingEinwirkung.Ergebnis.GammaMsV.ToString("0.00"));

            paragraph = row.Cells[i2].AddParagraph();
            i2++;
            paragraph.AddText(printingEinwirkung.Ergebnis.GammaMsfat.ToString("0.00"));

            paragraph = row.Cells[i2].AddParagraph();
            i2++;
            // Index 8, the band above 1 000 000 cycles, gives the value printed under the Rk,s,0,∞
            // header.
            paragraph.AddText(MainWindow.mainViewModel.SelectedAnchor.Av_dVRks0n[8].ToString("0.00"));

            if (printingEinwirkung.Ergebnis.LoadType == "alternating")
            {
                paragraph = row.Cells[i2].AddParagraph();
                i2++;
                paragraph.AddText(printingEinwirkung.Ergebnis.XNull.ToString("0.00"));

                paragraph = row.Cells[i2].AddParagraph();
                i2++;
                paragraph.AddText(printingEinwirkung.Ergebnis.DRadius.ToString("0.00"));

                paragraph = row.Cells[i2].AddParagraph();
                i2++;
                paragraph.AddText(printingEinwirkung.Ergebnis.DBeta.ToString("0.00"));

                paragraph = row.Cells[i2].AddParagraph();
                i2++;
                paragraph.AddText(printingEinwirkung.Ergebnis.DDelta.ToString("0.00"));

                paragraph = row.Cells[i2].AddParagraph();
                i2++;
                paragraph.AddText(printingEinwirkung.Ergebnis.DVfix.ToString("0.00"));
            }

            // Here j is 2, for the header and the value row, so the spacer stays on the same page
            // as both rows that follow it.
            row2.KeepWith = j;
            #endregion
        }
        #endregion
        #region Nachweis von Tab 4-1.3
        /// <summary>
        /// Prints the check for the section 2.3 caption. The design resistance is the Rk,s,0,∞
        /// value divided by the Ms,fat factor, with no branch on load type or cycle band, followed
        /// by a result row for each anchor.
        /// </summary>
        public static void print413_StahlversagenQuerzug_DynaII(Document document)
        {
            // Same printable-width calculation as print412.
            double columnLengthTotal = (double)document.LastSection.PageSetup.PageWidth - (double)document.LastSection.PageSetup.LeftMargin - document.LastSection.PageSetup.RightMargin;

            Table table = document.LastSection.AddTable();
            table.Borders.Visible = tableVisible;
            table.TopPadding = 2;
            table.BottomPadding = 2;

            table.Format.Font.Size = 8;

            table.KeepTogether = true;

            Column column = table.AddColumn();
            column.Width = "1mm";
            column.Format.Alignment = ParagraphAlignment.Left;

            for (int i = 1; i <= 12; i++)
            {
                column = table.AddColumn();
                column.Width = "15mm";
                column.Format.Alignment = ParagraphAlignment.Center;
            }

            column = table.AddColumn();
            column.Width = "181mm";
            // Same layout as print412: 181 mm of fixed columns, with the last column taking the
            // remainder.
            double remainingColumnLength = columnLengthTotal - (double)column.Width;
            column.Width = remainingColumnLength;

            Row row;
            Paragraph paragraph;

            //Leerzeile
            row = table.AddRow();
            row.Height = "2mm";
            row.HeightRule = RowHeightRule.Exactly;

            #region VdsEd
            row = table.AddRow();
            row.Cells[0].MergeRight = 13;
            row.Height = "8mm";
            row.VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;

            paragraph = row.Cells[0].AddParagraph();
            paragraph.AddText(PrintLanguage["Stahlbruch_des_Befestigungselementes"].ToString() + " - " + PrintLanguage["Querlast_ohne_Hebelarm"] + " (" + PrintLanguage["EOTA_TR061_2018"] + ", " + PrintLanguage["Kapitel"] + " 2.3)");

            // Same loaded-anchor rule as print412: more than one anchor with a positive StatusVdsi
            // adds the factor term and column.
            ObservableCollection<Duebel> duebelVds = new ObservableCollection<Duebel>();
            for (int i = 0; i < MainWindow.mainViewModel.DuebelListe.Count(); i++)
                if (printingEinwirkung.Ergebnis.StatusVdsi[i] > 0)
                    duebelVds.Add(MainWindow.mainViewModel.DuebelListe[i]);

            row = table.AddRow();
            row.Cells[0].MergeRight = 13;

            paragraph = row.Cells[0].AddParagraph();
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("V");
            paragraph.AddFormattedText("Ed", "tief");
            paragraph.AddText(" ≤ ");
            if (duebelVds.Count() > 1)
            {
                paragraph.AddFormattedText("y", "symbol");
                paragraph.AddFormattedText("FV", "tief");
                paragraph.AddText(" · ");
            }
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("V");
            paragraph.AddFormattedText("Rd,s,E,n", "tief");

            paragraph.AddSpace(10);

            // The resistance formula sits on the same line as the check, after ten points of
            // space, since it is the same for every cycle count.
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("V");
            paragraph.AddFormattedText("Rd,s,E,n", "tief");
            paragraph.AddText(" = ");
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("V");
            paragraph.AddFormattedText("Rk,s,0,∞", "tief");
            paragraph.AddText(" / ");
            paragraph.AddFormattedText("g", "symbol");
            paragraph.AddFormattedText("Ms,fat", "tief");

            // Fixed 2 mm spacer between the formulas and the result table.
            row = table.AddRow();
            row.Height = "2mm";
            row.HeightRule = RowHeightRule.Exactly;

            row = table.AddRow();

            // The header uses cells 1 to 6, or 1 to 7 with the factor column.
            int i2 = 1;
            paragraph = row.Cells[i2].AddParagraph();
            row.Cells[i2++].Borders.Bottom.Visible = true;
            paragraph.AddText(PrintLanguage["Anker_Nr"].ToString());

            paragraph = row.Cells[i2].AddParagraph();
            row.Cells[i2++].Borders.Bottom.Visible = true;
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("V");
            paragraph.AddFormattedText("Ed", "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["kN"] + "]");

            if (duebelVds.Count() > 1)
            {
                paragraph = row.Cells[i2].AddParagraph();
                row.Cells[i2++].Borders.Bottom.Visible = true;
                paragraph.AddFormattedText("y", "symbol");
                paragraph.AddFormattedText("FV", "tief");
            }

            paragraph = row.Cells[i2].AddParagraph();
            row.Cells[i2++].Borders.Bottom.Visible = true;
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("V");
            paragraph.AddFormattedText("Rd,s,E,n", "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["kN"] + "]");

            paragraph = row.Cells[i2].AddParagraph();
            row.Cells[i2++].Borders.Bottom.Visible = true;
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("V");
            paragraph.AddFormattedText("Rk,s,0,∞", "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["kN"] + "]");

            paragraph = row.Cells[i2].AddParagraph();
            row.Cells[i2++].Borders.Bottom.Visible = true;
            paragraph.AddFormattedText("g", "symbol");
            paragraph.AddFormattedText("Ms,fat", "tief");

            paragraph = row.Cells[i2].AddParagraph();
            row.Cells[i2++].Borders.Bottom.Visible = true;
            paragraph.AddFormattedText("b", "symbol");
            paragraph.AddFormattedText("V,s", "tief");

            // One row for each anchor in DuebelListe. Its cell order follows the header, including
            // the optional factor cell.
            for (int i = 0; i < MainWindow.mainViewModel.DuebelListe.Count(); i++)
            {
                row = table.AddRow();
                i2 = 1;

                paragraph = row.Cells[i2].AddParagraph();
                i2++;
                paragraph.AddText(MainWindow.mainViewModel.DuebelListe.ElementAt(i).DuebelNummer.ToString());

                paragraph = row.Cells[i2].AddParagraph();
                i2++;
                paragraph.AddText(printingEinwirkung.Ergebnis.DVEdi[i].ToString("0.00"));

                if (duebelVds.Count() > 1)
                {
                    paragraph = row.Cells[i2].AddParagraph();
                    i2++;
                    paragraph.AddText(printingEinwirkung.Ergebnis.PsiFV.ToString("0.00"));
                }

                paragraph = row.Cells[i2].AddParagraph();
                i2++;
                paragraph.AddText(printingEinwirkung.Ergebnis.VRdsEn[i].ToString("0.00"));

                paragraph = row.Cells[i2].AddParagraph();
                i2++;
                // Av_dVRks0n[8] and GammaMsfat are the same on every row. Only the number, the
                // load, the resistance and the status vary by anchor.
                paragraph.AddText(MainWindow.mainViewModel.SelectedAnchor.Av_dVRks0n[8].ToString("0.00"));

                paragraph = row.Cells[i2].AddParagraph();
                i2++;
                paragraph.AddText(printingEinwirkung.Ergebnis.GammaMsfat.ToString("0.00"));

                paragraph = row.Cells[i2].AddParagraph();
                i2++;
                // Same bold rule as print412: rows whose status equals StatusVds are set bold.
                paragraph.AddText(printingEinwirkung.Ergebnis.StatusVdsi[i].ToString("0.000"));
                if (printingEinwirkung.Ergebnis.StatusVdsi[i].Equals(printingEinwirkung.Ergebnis.StatusVds))
                    paragraph.Format.Font.Bold = true;
            }

            #endregion
        }
        #endregion
        #region Nachweis von Kapitel 5. Interaktion
        /// <summary>
        /// Starts the interaction and redundancy part on a new page. The interaction block is
        /// written only when the result has both tension and shear forces. The redundancy block
        /// depends only on the design method selected on ivm, so either block, both or neither may
        /// follow the page break.
        /// </summary>
        public static void print5_Interaktion_MaxLast(Document document)
        {
            document.LastSection.AddPageBreak();

            if (printingEinwirkung.Ergebnis.ZugkraefteVorhanden && printingEinwirkung.Ergebnis.QuerkraefteVorhanden)
            {
                document.LastSection.AddParagraph(PrintLanguage["Interaktion"].ToString(), "Heading2").AddBookmark(PrintLanguage["Interaktion"].ToString());
                document.LastSection.AddParagraph(PrintLanguage["Erforderliche_Nachweise_bei_Zug_Querbeanspruchung"].ToString(), "ersterTitel");

                ObservableCollection<Duebel> duebelVds = new ObservableCollection<Duebel>();
                // An anchor enters the steel interaction only when its tension status and its
                // shear status are both positive.
                for (int i = 0; i < MainWindow.mainViewModel.DuebelListe.Count(); i++)
                    if (printingEinwirkung.Ergebnis.StatusNdsi[i] > 0 && printingEinwirkung.Ergebnis.StatusVdsi[i] > 0)
                        duebelVds.Add(MainWindow.mainViewModel.DuebelListe[i]);

                // With at least one such anchor the full steel interaction is printed, otherwise
                // print51_InteraktionStahlversagen_ohneNachweis is called. The concrete
                // interaction runs in both cases.
                if (duebelVds.Count() > 0)
                {
                    print51_InteraktionStahlversagen(document);
                }
                else
                {
                    print51_InteraktionStahlversagen_ohneNachweis(document);
                }

                print52_InteraktionBetonversagen(document);

                // A paragraph holding a single space adds vertical room after the interaction
                // block.
                document.LastSection.AddParagraph(" ");
            }

            // Id 2 of the selected design method adds the redundancy check. The bookmark uses a
            // different language key than the heading, so its outline entry can read differently
            // from the heading text.
            if (ivm.SelectedBemessungsverfahren.Id == 2)
            {
                document.LastSection.AddParagraph(PrintLanguage["Nachweise_Redundante_nicht_tragende_Systeme"].ToString(), "Heading2").AddBookmark(PrintLanguage["redundante_nichttragende_Systeme"].ToString());

                document.LastSection.AddParagraph(PrintLanguage["Nachweis_des_Grenzwertes_fuer_redundante_nichttragende_Systeme"].ToString() + " (CEN/TR 17079:2018, " + PrintLanguage["Kapitel"].ToString() + " 4.5)", "ersterTitel");

                // print73_Nachweis_Redundanz writes below the caption that gives the section
                // number 4.5.
                print73_Nachweis_Redundanz(document);
            }
        }
        #endregion
    }
}
