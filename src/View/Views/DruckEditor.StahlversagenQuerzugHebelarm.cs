/*
 * Two static members of DruckEditor write the section on steel failure under shear load with a
 * lever arm into the last section of a MigraDoc document. They read the shared printing state:
 * printingEinwirkung for the selected action and its results, PrintLanguage for the localized
 * texts, and tableVisible for the border setting. The first method prints only a heading and the
 * reason no verification is needed. The second prints the heading, the design formulas, a row of
 * symbols with units, and a row of values. With more than one anchor, the second method adds a
 * nested table with one column per anchor. Both tables start with a 2 mm spacer row that is kept
 * with every row after it.
 */
using MigraDoc.DocumentObjectModel;
using MigraDoc.DocumentObjectModel.Tables;
using System;
using System.Linq;
using System.Windows;

namespace AnchorDesign.View.Views
{
    public partial class DruckEditor : Window
    {
        // 4.2. STAHLVERSAGEN: Abscheren des Befestigungselementes
        public static void print42_StahlversagenQuerzugHebelarm_ohneNachweis(Document document)
        {
            // Usable width between the margins. The last column is sized from it so that the whole
            // table fills exactly this width.
            var pageWidth = document.LastSection.PageSetup.PageWidth - document.LastSection.PageSetup.LeftMargin - document.LastSection.PageSetup.RightMargin;
            var table = document.LastSection.AddTable();
            table.Borders.Visible = tableVisible;
            table.TopPadding = 2;
            table.BottomPadding = 2;
            table.Format.Font.Size = 8;
            // Keeps the heading and the reason row on one page. The second method does not set
            // this and relies only on KeepWith.
            table.KeepTogether = true;

            // A 1 mm leading column, then twelve 15 mm columns (180 mm), gives a fixed part of 181
            // mm.
            var column = table.AddColumn();
            column.Width = "1mm";
            column.Format.Alignment = ParagraphAlignment.Left;



            for (var i = 1; i <= 12; i++)
            {

                column = table.AddColumn();
                column.Width = "15mm";
                column.Format.Alignment = ParagraphAlignment.Center;
            }

            // "181mm" is assigned first only so that it can be subtracted as a Unit from
            // pageWidth. For example, a usable width of 190 mm leaves 9 mm for this last column,
            // and the 14 columns add up to pageWidth.
            column = table.AddColumn();
            column.Width = "181mm";
            var restBreite = pageWidth - column.Width;
            column.Width = restBreite;

            var row = table.AddRow();
            row.Height = "2mm";
            row.HeightRule = RowHeightRule.Exactly;
            var heading = table.AddRow();
            // MergeRight = 13 merges cell 0 with the 13 cells to its right, so the heading spans
            // all 14 columns.
            heading.Cells[0].MergeRight = 13;
            heading.Height = "8mm";
            heading.VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;
            var paragraph = heading.Cells[0].AddParagraph();
            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
            {
                paragraph.AddText(PrintLanguage["Stahlbruch_des_Befestigungselementes"].ToString() + " - " + PrintLanguage["Querlast_mit_Hebelarm"].ToString() + " (" + PrintLanguage["EN1992_4_2018"].ToString() + ", " + PrintLanguage["Kapitel"].ToString() + " 6.2.2.3 & 9.1)");
            }
            else if (printingEinwirkung.SelectedEinwirkung.Id == 2)
            {
                paragraph.AddText(PrintLanguage["Stahlbruch_des_Befestigungselementes"].ToString() + " - " + PrintLanguage["Querlast_mit_Hebelarm"].ToString() + " (" + PrintLanguage["EN1992_4_2018"].ToString() + ", " + PrintLanguage["Kapitel"].ToString() + " 6.2.2.3 & " + PrintLanguage["Anhang"].ToString() + " D)");
            }
            else
            {
                paragraph.AddText(PrintLanguage["Stahlbruch_des_Befestigungselementes"].ToString() + " - " + PrintLanguage["Querlast_mit_Hebelarm"].ToString() + " (" + PrintLanguage["EN1992_4_2018"].ToString() + ", " + PrintLanguage["Kapitel"].ToString() + " 6.2.2.3)");
            }
            
            paragraph.Format.Font.Bold = true;

            var formula = table.AddRow();
            formula.Cells[0].MergeRight = 13;
            paragraph = formula.Cells[0].AddParagraph();
            
            // NoCalcBiegung picks the reason that no verification is needed: 3, 1 or 2 each adds
            // its own sentence. For any other value this row stays empty.
            if (printingEinwirkung.Ergebnis.NoCalcBiegung == 3)
            {
                paragraph.AddText(PrintLanguage["Es_ist_kein_Nachweis_erforderlich."].ToString() + " " + PrintLanguage["Es_gibt_keinen_Querlastanteil."].ToString());
            }
            else if (printingEinwirkung.Ergebnis.NoCalcBiegung == 1)
            {
                paragraph.AddText(PrintLanguage["Es_ist_kein_Nachweis_erforderlich."].ToString() + " " + PrintLanguage["Das_Anbauteil_ist_aus_Metall_und_ist_direkt_auf_dem_Untergrund_ohne_Zwischenschicht_befestigt."].ToString());
            }
            else if (printingEinwirkung.Ergebnis.NoCalcBiegung == 2)
            {
                paragraph.AddText(PrintLanguage["Es_ist_kein_Nachweis_erforderlich."].ToString() + " " + PrintLanguage["Das_Anbauteil_ist_aus_Metall_und_ist_auf_einer_rauen_Betonoberflaeche…"].ToString());
            }

            // KeepWith is the number of following rows kept on the same page as this row.
            // Rows.Count - 1 covers every row added after the spacer.
            row.KeepWith = table.Rows.Count - 1;
        }

        /// <summary>
        /// Ausgabe des Nachweises Stahlbruch des Ankers für Querlast mit Hebelarm
        /// </summary>
        /// <param name="document">zu bearbeitendes MigraDoc-Dokument</param>
        public static void print42_StahlversagenQuerzugHebelarm(Document document)
        {
            // Usable page width, used both for the last column and for how many anchors fit side
            // by side in the nested table.
            var pageWidth = document.LastSection.PageSetup.PageWidth - document.LastSection.PageSetup.LeftMargin - document.LastSection.PageSetup.RightMargin;

            // Suffix appended to every subscript in this section. Id 1 gives ",eq" and Id 2 gives
            // ",fi", so "Ed" becomes "Ed,eq" or "Ed,fi". Any other Id leaves the subscripts bare.
            string indexEinwirkung = "";
            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
            {
                indexEinwirkung = ",eq";
            }
            else if (printingEinwirkung.SelectedEinwirkung.Id == 2)
            {
                indexEinwirkung = ",fi";
            }

            var table = document.LastSection.AddTable();
            table.Borders.Visible = tableVisible;
            table.TopPadding = 2;
            table.BottomPadding = 2;
            table.Format.Font.Size = 8;
            // This first column is reused as a measuring tool. At "196mm" it yields the remaining
            // width pageWidth - 196 mm. At "15mm" it yields Breite, the anchor column width used
            // later. It is then set to its real width of 1 mm.
            var column = table.AddColumn();
            column.Width = "196mm";
            var posZwischenRestbreite = pageWidth - column.Width;            
            column.Width = "15mm";
            var Breite = column.Width;
            column.Width = "1mm";
            column.Format.Alignment = ParagraphAlignment.Left;
            
            // Thirteen 15 mm columns. Together with the 1 mm column they make 196 mm, so the last
            // column of width posZwischenRestbreite completes the page width. With 190 mm usable,
            // that would be -6 mm.
            for (var i=0; i<13; i++)
            {
                
                column = table.AddColumn();
                column.Width = "15mm";
                column.Format.Alignment = ParagraphAlignment.Center;
            }

            column = table.AddColumn(posZwischenRestbreite);

            
            var row = table.AddRow();
            row.Height = "2mm";
            row.HeightRule = RowHeightRule.Exactly;
            var heading = table.AddRow();
            // 15 columns in total, so MergeRight = 14 spans the full row.
            heading.Cells[0].MergeRight = 14;
            heading.Height = "8mm";
            heading.VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;
            var paragraph = heading.Cells[0].AddParagraph();
            // Only Id 2 adds the D.4 citation. Every other action, including Id 1, cites 7.2.2.3.2
            // alone.
            if (printingEinwirkung.SelectedEinwirkung.Id == 2)
            {
                paragraph.AddText(PrintLanguage["Stahlbruch_des_Befestigungselementes"].ToString() + " - " + PrintLanguage["Querlast_mit_Hebelarm"].ToString() + " (" + PrintLanguage["EN1992_4_2018"].ToString() + ", " + PrintLanguage["Kapitel"].ToString() + " 7.2.2.3.2 & D.4)");
            }
            else
            {
                paragraph.AddText(PrintLanguage["Stahlbruch_des_Befestigungselementes"].ToString() + " - " + PrintLanguage["Querlast_mit_Hebelarm"].ToString() + " (" + PrintLanguage["EN1992_4_2018"].ToString() + ", " + PrintLanguage["Kapitel"].ToString() + " 7.2.2.3.2)");
            }
            paragraph.Format.Font.Bold = true;

            var formula = table.AddRow();
            formula.Cells[0].MergeRight = 14;
            paragraph = formula.Cells[0].AddParagraph();
            // Builds three formulas on one line, separated by spaces. Text in the "tief" style is
            // used for subscripts, "hoch" for superscripts, and "symbol" for the letters g, a and
            // b.
            paragraph.AddText("V");
            paragraph.AddFormattedText("Ed" + indexEinwirkung, "tief");
            paragraph.AddText(" ≤ V");
            paragraph.AddFormattedText("Rd,s,M" + indexEinwirkung, "tief");
            paragraph.AddText(" = V");
            paragraph.AddFormattedText("Rk,s,M" + indexEinwirkung, "tief");
            paragraph.AddText(" / ");
            paragraph.AddFormattedText("g", "symbol");
            paragraph.AddFormattedText("M,s" + indexEinwirkung, "tief");

            // The gap between formulas is made with AddSpace, because the whole formula line sits
            // in one merged cell.
            paragraph.AddSpace(10);

            paragraph.AddText(" V");
            paragraph.AddFormattedText("Rk,s,M" + indexEinwirkung, "tief");
            paragraph.AddText(" = ");
            paragraph.AddFormattedText("a", "symbol");
            paragraph.AddFormattedText("M", "tief");
            paragraph.AddText(" · ");
            paragraph.AddText("M");
            paragraph.AddFormattedText("Rk,s" + indexEinwirkung, "tief");
            paragraph.AddText(" / ");
            paragraph.AddText("l");
            paragraph.AddFormattedText("a", "tief");


            paragraph.AddSpace(10);

            // Shows how the characteristic bending moment is reduced by the tension share |N_Ed| /
            // N_Rd,s.
            paragraph.AddText("M");
            paragraph.AddFormattedText("Rk,s" + indexEinwirkung, "tief");
            paragraph.AddText(" = M");
            paragraph.AddFormattedText("0", "hoch");
            paragraph.AddFormattedText("Rk,s" + indexEinwirkung, "tief");
            paragraph.AddText(" · (1 - |N");
            paragraph.AddFormattedText("Ed" + indexEinwirkung, "tief");
            paragraph.AddText("| / N");
            paragraph.AddFormattedText("Rd,s" + indexEinwirkung, "tief");            
            paragraph.AddText(")");

            //LineBreak

            var lineBreak = table.AddRow();
            lineBreak.Height = "2mm";
            lineBreak.HeightRule = RowHeightRule.Exactly;

            // Header row of symbols and units. It starts at column 1, leaving the 1 mm column 0
            // empty. ci moves one column per cell, so each cell lands in the next 15 mm column.
            var ck = table.AddRow();
            var ci = 1;
            paragraph = ck.Cells[ci].AddParagraph();
            ck.Cells[ci].Borders.Bottom.Visible = true;
            ci = ci + 1;
            
            paragraph.AddText("V");
            // The number of the governing anchor (MassgDuebelNrM) is set as a superscript on V_Ed.
            paragraph.AddFormattedText(printingEinwirkung.Ergebnis.MassgDuebelNrM.ToString(), "hoch");
            paragraph.AddFormattedText("Ed" + indexEinwirkung, "tief");
            paragraph.AddLineBreak();
            paragraph.AddText(" [" + PrintLanguage["kN"].ToString() + "]");

            paragraph = ck.Cells[ci].AddParagraph();
            ck.Cells[ci].Borders.Bottom.Visible = true;
            ci = ci + 1;
            paragraph.AddText("V");
            paragraph.AddFormattedText("Rd,s,M" + indexEinwirkung, "tief");
            paragraph.AddText(" [" + PrintLanguage["kN"].ToString() + "]");

            paragraph = ck.Cells[ci].AddParagraph();
            ck.Cells[ci].Borders.Bottom.Visible = true;
            ci = ci + 1;
            paragraph.AddText("V");
            paragraph.AddFormattedText("Rk,s,M" + indexEinwirkung, "tief");
            paragraph.AddText(" [" + PrintLanguage["kN"].ToString() + "]");

            paragraph = ck.Cells[ci].AddParagraph();
            ck.Cells[ci].Borders.Bottom.Visible = true;
            ci = ci + 1;
            paragraph.AddFormattedText("a", "symbol");
            paragraph.AddFormattedText("M", "tief");

            paragraph = ck.Cells[ci].AddParagraph();
            ck.Cells[ci].Borders.Bottom.Visible = true;
            ci = ci + 1;
            paragraph.AddText("l");
            paragraph.AddFormattedText("a", "tief");
            paragraph.AddLineBreak();
            paragraph.AddText(" [" + PrintLanguage["mm"].ToString() + "]");

            paragraph = ck.Cells[ci].AddParagraph();
            ck.Cells[ci].Borders.Bottom.Visible = true;
            ci = ci + 1;
            paragraph.AddText("M");
            paragraph.AddFormattedText("0", "hoch");
            paragraph.AddFormattedText("Rk,s" + indexEinwirkung, "tief");
            paragraph.AddText(" [" + PrintLanguage["kNm"].ToString() + "]");

            if (MainWindow.mainViewModel.DuebelListe.Count() == 1)
            {
                paragraph = ck.Cells[ci].AddParagraph();
                ck.Cells[ci].Borders.Bottom.Visible = true;
                ci = ci + 1;
                paragraph.AddText("N");
                paragraph.AddFormattedText("Ed" + indexEinwirkung, "tief");
                paragraph.AddLineBreak();
                paragraph.AddText(" [" + PrintLanguage["kN"].ToString() + "]");
            }

            // With one anchor this is the 8th cell (column 8). Without the N_Ed column it is the
            // 7th (column 7). All cells still fit within the 13 anchor-width columns.
            paragraph = ck.Cells[ci].AddParagraph();
            ck.Cells[ci].Borders.Bottom.Visible = true;
            ci = ci + 1;
            paragraph.AddText("N");
            paragraph.AddFormattedText("Rd,s" + indexEinwirkung, "tief");
            paragraph.AddLineBreak();
            paragraph.AddText(" [" + PrintLanguage["kN"].ToString() + "]");

            paragraph = ck.Cells[ci].AddParagraph();
            ck.Cells[ci].Borders.Bottom.Visible = true;
            ci = ci + 1;
            paragraph.AddFormattedText("g", "symbol");
            paragraph.AddFormattedText("M,s" + indexEinwirkung, "tief");

            paragraph = ck.Cells[ci].AddParagraph();
            ck.Cells[ci].Borders.Bottom.Visible = true;
            ci = ci + 1;
            paragraph.AddFormattedText("b", "symbol");
            paragraph.AddFormattedText("V,s,M" + indexEinwirkung, "tief");

            // ci is reset to 1 so each value falls in the same column as its header cell above.
            // The values must follow the same order as the headers.
            ci = 1;
            var values = table.AddRow();

            paragraph = values.Cells[ci].AddParagraph();
            ci = ci + 1;
            paragraph.AddText(printingEinwirkung.Ergebnis.VresM.ToString("0.00"));

            paragraph = values.Cells[ci].AddParagraph();
            ci = ci + 1;
            paragraph.AddText(printingEinwirkung.Ergebnis.VRdsM.ToString("0.00"));

            paragraph = values.Cells[ci].AddParagraph();
            ci = ci + 1;
            paragraph.AddText(printingEinwirkung.Ergebnis.VRksM.ToString("0.00"));

            paragraph = values.Cells[ci].AddParagraph();
            ci = ci + 1;
            // alpha_M is taken from ivm.AlphaText, not from printingEinwirkung.Ergebnis like the
            // other values.
            paragraph.AddText(ivm.AlphaText.ToString("0.00"));

            paragraph = values.Cells[ci].AddParagraph();
            ci = ci + 1;
            paragraph.AddText(printingEinwirkung.Ergebnis.Hebelarm.ToString("0.00"));

            paragraph = values.Cells[ci].AddParagraph();
            ci = ci + 1;
            paragraph.AddText(printingEinwirkung.Ergebnis.M0Rks.ToString("0.00"));

            if (MainWindow.mainViewModel.DuebelListe.Count() == 1)
            {
                paragraph = values.Cells[ci].AddParagraph();
                ci = ci + 1;

                // With a single anchor, index 0 of NEdi holds that anchor's tension value.
                paragraph.AddText(printingEinwirkung.Ergebnis.NEdi[0].ToString("0.00")); 
            }

            paragraph = values.Cells[ci].AddParagraph();
            ci = ci + 1;
            paragraph.AddText(printingEinwirkung.Ergebnis.NRds.ToString("0.00"));

            paragraph = values.Cells[ci].AddParagraph();
            ci = ci + 1;
            paragraph.AddText(printingEinwirkung.Ergebnis.GammaMsM.ToString("0.00"));

            paragraph = values.Cells[ci].AddParagraph();
            ci = ci + 1;
            // A utilization above 1.0 is printed in the "redB" style, otherwise in "blackB". For
            // example, 1.050 is red, while exactly 1.000 stays black because the test is strictly
            // greater.
            if (printingEinwirkung.Ergebnis.StatusVdsM > 1.0)
            {
                paragraph.AddFormattedText(printingEinwirkung.Ergebnis.StatusVdsM.ToString("0.000"), "redB");
            }
            else
            {
                paragraph.AddFormattedText(printingEinwirkung.Ergebnis.StatusVdsM.ToString("0.000"), "blackB");
            }

            // For several anchors, a table nested in one merged cell lists the per-anchor values
            // in blocks of several rows. Each block holds as many anchors as fit side by side.
            if (MainWindow.mainViewModel.DuebelListe.Count() > 1)
            {
                Row Inne = table.AddRow();
                Inne.Cells[0].MergeRight = 14;
                Table nestedTable = Inne.Cells[0].Elements.AddTable();
                // How many anchor columns fit, minus one to leave room for the label column. For
                // example, 190 mm / 15 mm = 12.67, truncated to 12, minus 1 gives 11 anchors per
                // block.
                var AnzahlDübelNebeneinander = (int)(pageWidth / Breite) - 1;
                // The number of blocks is rounded up. For example, 25 anchors at 11 per block
                // gives ceil(2.27) = 3 blocks.
                var AnzahlReihenübereinander = (int)Math.Ceiling(((double)MainWindow.mainViewModel.DuebelListe.Count() / (double)AnzahlDübelNebeneinander));

                nestedTable.Borders.Visible = tableVisible;
                nestedTable.TopPadding = 2;
                nestedTable.BottomPadding = 2;
                nestedTable.Format.Font.Size = 8;
                // A 16 mm column for the row labels, then a 14 mm column for the first anchor of
                // each block.
                column = nestedTable.AddColumn();
                column.Width = "16mm";
                column.Format.Alignment = ParagraphAlignment.Center;

                column = nestedTable.AddColumn();
                column.Width = "14mm";
                column.Format.Alignment = ParagraphAlignment.Center;

                // Starts at 2 because the first anchor column already exists. It adds 15 mm
                // columns up to the number of anchors in a full block, or fewer if there are fewer
                // anchors in total.
                for (var i = 2; i <= Math.Min(MainWindow.mainViewModel.DuebelListe.Count(), AnzahlDübelNebeneinander); i++)
                {

                    column = nestedTable.AddColumn();
                    column.Width = "15mm";
                    column.Format.Alignment = ParagraphAlignment.Center;
                }

                // The number of anchor cells filled in the current block. It starts as a full
                // block, or as all anchors when they fit in one block.
                var AnzahldübelnäAnzahlnebeneinander = Math.Min(MainWindow.mainViewModel.DuebelListe.Count(), AnzahlDübelNebeneinander);

                // Each block writes a spacer row and then rows for anchor number, N_Ed, V_Ed,
                // V_Rd,s,M and the utilization beta.
                for (var reihe = 0; reihe < AnzahlReihenübereinander; reihe++)
                {
                    var spacer = nestedTable.AddRow();
                    spacer.Height = "2mm";
                    spacer.HeightRule = RowHeightRule.Exactly;

                    var ck1 = nestedTable.AddRow();
                    var ci1 = 0;
                    paragraph = ck1.Cells[ci1].AddParagraph();
                    ck1.Cells[ci1].Borders.Bottom.Visible = true;
                    ci1 = ci1 + 1;
                    paragraph.AddText(PrintLanguage["Anker_Nr"].ToString());

                    for (var ck4 = 1; ck4 <= AnzahldübelnäAnzahlnebeneinander; ck4++)
                    {
                    paragraph = ck1.Cells[ci1].AddParagraph();
                    ck1.Cells[ci1].Borders.Bottom.Visible = true;
                    ci1 = ci1 + 1;
                        // Index into the full anchor list: block * perBlock + position - 1. For
                        // example, block 1, position 1, 11 per block gives index 11, the 12th
                        // anchor. The same index reads NEdi, VResdi, VRdsMi and StatusVdsMi, so
                        // these lists share the order of DuebelListe.
                        paragraph.AddText(MainWindow.mainViewModel.DuebelListe[reihe * AnzahlDübelNebeneinander + ck4 -1].DuebelNummer.ToString());
                    }

                    var ck2 = nestedTable.AddRow();
                    ci1 = 0;
                    paragraph = ck2.Cells[ci1].AddParagraph();
                    ci1 = ci1 + 1;
                    paragraph.AddText("N");
                    paragraph.AddFormattedText("Ed" + indexEinwirkung, "tief");
                    paragraph.AddText(" [" + PrintLanguage["kN"].ToString() + "]");

                    for (var ck4 = 1; ck4 <= AnzahldübelnäAnzahlnebeneinander; ck4++)
                    {
                        paragraph = ck2.Cells[ci1].AddParagraph();
                        ci1 = ci1 + 1;
                        paragraph.AddText(printingEinwirkung.Ergebnis.NEdi[reihe * AnzahlDübelNebeneinander+ ck4 - 1].ToString("0.00"));
                    }

                    var ck3 = nestedTable.AddRow();
                    ci1 = 0;
                    paragraph = ck3.Cells[ci1].AddParagraph();
                    ci1 = ci1 + 1;
                    paragraph.AddText("V");
                    paragraph.AddFormattedText("Ed" + indexEinwirkung, "tief");
                    paragraph.AddText(" [" + PrintLanguage["kN"].ToString() + "]");

                    for (var ck4 = 1; ck4 <= AnzahldübelnäAnzahlnebeneinander; ck4++)
                    {
                        paragraph = ck3.Cells[ci1].AddParagraph();
                        ci1 = ci1 + 1;
                        paragraph.AddText(printingEinwirkung.Ergebnis.VResdi[reihe * AnzahlDübelNebeneinander + ck4 - 1].ToString("0.00"));
                    }

                    var ck4x = nestedTable.AddRow();
                    ci1 = 0;
                    paragraph = ck4x.Cells[ci1].AddParagraph();
                    ci1 = ci1 + 1;
                    paragraph.AddText("V");
                    paragraph.AddFormattedText("Rd,s,M" + indexEinwirkung, "tief");
                    paragraph.AddText(" [" + PrintLanguage["kN"].ToString() + "]");

                    for (var ck4 = 1; ck4 <= AnzahldübelnäAnzahlnebeneinander; ck4++)
                    {
                        paragraph = ck4x.Cells[ci1].AddParagraph();
                        ci1 = ci1 + 1;
                        paragraph.AddText(printingEinwirkung.Ergebnis.VRdsMi[reihe * AnzahlDübelNebeneinander + ck4 - 1].ToString("0.00"));
                    }


                    var ck5 = nestedTable.AddRow();
                    ci1 = 0;
                    paragraph = ck5.Cells[ci1].AddParagraph();
                    ci1 = ci1 + 1;
                    paragraph.AddFormattedText("b", "Symbol");
                    paragraph.AddFormattedText("V,s,M" + indexEinwirkung, "tief");

                    for (var ck4 = 1; ck4 <= AnzahldübelnäAnzahlnebeneinander; ck4++)
                    {
                        paragraph = ck5.Cells[ci1].AddParagraph();
                        ci1 = ci1 + 1;
                        // A utilization of zero or below is printed as "-" instead of a number.
                        if (printingEinwirkung.Ergebnis.StatusVdsMi[reihe * AnzahlDübelNebeneinander + ck4 - 1] > 0.0)
                        {
                            paragraph.AddText(printingEinwirkung.Ergebnis.StatusVdsMi[reihe * AnzahlDübelNebeneinander + ck4 - 1].ToString("0.000"));


                            // The anchor whose utilization dEquals matches to the governing
                            // StatusVdsM is printed in bold.
                            if (dEquals(printingEinwirkung.Ergebnis.StatusVdsMi[reihe * AnzahlDübelNebeneinander + ck4 - 1], printingEinwirkung.Ergebnis.StatusVdsM)){
                                paragraph.Format.Font.Bold = true;
                            }
                        }
                        else
                        {
                            paragraph.AddText("-");
                        }
                    }

                    // Cell count for the next block: the anchors left after this block, capped at
                    // a full block. For example, 25 anchors at 11 per block gives 11 after block 0
                    // and 3 after block 1. After the last block the value drops to zero or below,
                    // but the loop has already ended.
                    AnzahldübelnäAnzahlnebeneinander = Math.Min(MainWindow.mainViewModel.DuebelListe.Count() - (reihe * AnzahlDübelNebeneinander+AnzahlDübelNebeneinander), AnzahlDübelNebeneinander);
                }
            }
            // Ties the first spacer row to every following row, including the nested table row, so
            // the section does not start on the page before its content.
            row.KeepWith = table.Rows.Count - 1;
        }
    }
}
