/*
 * Builds the fatigue steel-failure tables for the tension check in a MigraDoc report. Each method
 * adds one table to the document's last section: print312_StahlversagenZug_DynaI for chapter 2.2
 * and print313_StahlversagenZug_DynaII for chapter 2.3. Both use the same column grid: a title,
 * the check formulas written as text, a header row, and one row per anchor. They change no shared
 * state. Every value comes already computed from printingEinwirkung.Ergebnis and
 * MainWindow.mainViewModel, so a result must be in place before either method runs. Captions come
 * from PrintLanguage, and the borders follow the shared tableVisible flag.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using AnchorDesign.Backend;
using Microsoft.Win32;
using MigraDoc.DocumentObjectModel;
using MigraDoc.DocumentObjectModel.Shapes;
using MigraDoc.DocumentObjectModel.Tables;
using MigraDoc.Rendering;
using Color = MigraDoc.DocumentObjectModel.Color;
using Document = MigraDoc.DocumentObjectModel.Document;
using ParagraphAlignment = MigraDoc.DocumentObjectModel.ParagraphAlignment;
using Table = MigraDoc.DocumentObjectModel.Tables.Table;
using VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment;

namespace AnchorDesign.View.Views
{
    public partial class DruckEditor
    {
        /// <summary>
        /// Adds the table for steel failure under fatigue tension load (chapter 2.2).
        /// </summary>
        /// <param name="document"></param>
        public static void print312_StahlversagenZug_DynaI(Document document)
        {
            // ReSharper disable once PossibleLossOfFraction
            var tableWidth = (document.LastSection.PageSetup.PageWidth
                              - document.LastSection.PageSetup.LeftMargin
                              - document.LastSection.PageSetup.RightMargin);

            // The table goes into document.LastSection. The caller therefore decides where it
            // lands by which section is last when the call is made.
            var table = document.LastSection.AddTable();
            // Whether the outer grid shows depends on the class-wide tableVisible flag. The header
            // cells turn on their own bottom borders further down, so they show in either case.
            table.Borders.Visible = tableVisible;
            table.TopPadding = 2;
            table.BottomPadding = 2;
            table.Format.Font.Size = 8;

            // Asks MigraDoc to keep the whole table on one page where it fits. With many anchors
            // it can still break.
            table.KeepTogether = true;

            // Column 0 is a 1mm spacer. Full-width rows start in it and merge across everything,
            // while the value columns start at index 1.
            Column column = table.AddColumn();
            column.Width = "1mm";
            column.Format.Alignment = ParagraphAlignment.Left;

            // Adds twelve 15mm value columns, indices 1 to 12. The widest header row uses only
            // eight of them (1 to 8), so the rest stay empty but keep the grid fixed.
            for (var i = 1; i <= 12; i++)
            {
                column = table.AddColumn();
                column.Width = "15mm";
                column.Format.Alignment = ParagraphAlignment.Center;
            }
            // +1 addcolumn
            column = table.AddColumn();
            // The widths so far add up to 1 + 12 × 15 = 181mm. Setting the last column to 181mm
            // only gives a Unit to subtract from tableWidth.
            column.Width = "181mm";
            // The last column takes what is left of the printable width. For example, a 200mm text
            // area gives 200 − 181 = 19mm. The table then ends exactly at the right margin.
            var width = tableWidth - column.Width;
            column.Width = width;
            // +1 heading
            var row = table.AddRow();
            // RowHeightRule.Exactly makes this 2mm row a fixed gap above the title instead of a
            // row that grows with the font.
            row.Height = "2mm";
            row.HeightRule = RowHeightRule.Exactly;
            // +1 heading
            row = table.AddRow();
            // MergeRight = 13 joins cell 0 with the 13 cells to its right. The title therefore
            // spans all 14 columns.
            row.Cells[0].MergeRight = 13;
            row.Height = "8mm";
            row.VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;
            var paragraph = row.Cells[0].AddParagraph();
            paragraph.AddText(PrintLanguage["Stahlbruch_des_Befestigungselementes"].ToString() + " (" + PrintLanguage["EOTA_TR061_2018"] + ", " + PrintLanguage["Kapitel"] + " 2.2)");
            paragraph.Format.Font.Bold = true;

            // Gathers the anchors whose StatusNdsi entry is above zero, in the order of
            // DuebelListe. Only the count is used later. StatusNdsi has to have at least as many
            // entries as DuebelListe, or the indexer throws.
            var loadedDuebel = new ObservableCollection<Duebel>();
            for (var i = 0; i < MainWindow.mainViewModel.DuebelListe.Count; i++)
            {
                if (printingEinwirkung.Ergebnis.StatusNdsi[i] > 0)
                {
                    loadedDuebel.Add(MainWindow.mainViewModel.DuebelListe[i]);
                }
            }
            // numDuebel decides whether the group factor ψFN appears. It appears in the formula
            // line and as its own column only when more than one anchor has a positive status.
            // With one or none, every later column moves one place to the left.
            var numDuebel = loadedDuebel.Count;

            // +1 
            row = table.AddRow();
            row.Cells[0].MergeRight = 13;
            paragraph = row.Cells[0].AddParagraph();
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("N");
            paragraph.AddFormattedText("Ed", "tief");
            paragraph.AddText(" ≤ ");
            // The "y"/"FN" pair, in the "symbol" and "tief" styles, is the group factor term. It
            // is written only under the same numDuebel > 1 rule that adds its column below, so the
            // formula and the table always agree.
            if (numDuebel > 1)
            {
                paragraph.AddFormattedText("y", "symbol");
                paragraph.AddFormattedText("FN", "tief");
                paragraph.AddText(" · ");
            }
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("N");
            paragraph.AddFormattedText("Rd,s,E,n", "tief");
            paragraph.AddSpace(10);

            var lastZyklus = printingEinwirkung.Ergebnis.LastZyklus;
            // Turns the cycle class LastZyklus into a cycle-count range shown after the check
            // formula. For example, 5 prints "n ≤ 100 000" and 0 prints "n = 1". A value outside
            // 0–8 matches no case and adds no text.
            switch (lastZyklus)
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

            // +1 
            row = table.AddRow();
            // This row only prints the formula for the design fatigue resistance reduced by the
            // static share. The numbers shown later are read from Ergebnis and are not worked out
            // here.
            row.Cells[0].MergeRight = 13;
            paragraph = row.Cells[0].AddParagraph();
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("N");
            paragraph.AddFormattedText("Rd,s,E,n", "tief");
            paragraph.AddText(" = ");
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("N");
            paragraph.AddFormattedText("Rd,s,0,n", "tief");
            paragraph.AddText(" · (1 - N");
            paragraph.AddFormattedText("Elod", "tief");
            paragraph.AddText(" / ");
            paragraph.AddText("N");
            paragraph.AddFormattedText("Rd,s", "tief");
            paragraph.AddText(" ) ");
            paragraph.AddSpace(10);
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("N");
            paragraph.AddFormattedText("Rd,s,0,n", "tief");
            paragraph.AddText(" = ");
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("N");
            paragraph.AddFormattedText("Rk,s,0,n", "tief");
            paragraph.AddText(" / ");
            paragraph.AddFormattedText("g", "symbol");
            paragraph.AddFormattedText("Ms,N,fat,n", "tief");
            paragraph.AddSpace(10);
            paragraph.AddText("N");
            paragraph.AddFormattedText("Rd,s", "tief");
            paragraph.AddText(" = ");
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("N");
            paragraph.AddFormattedText("Rk,s,0,1", "tief");
            paragraph.AddText(" / ");
            paragraph.AddFormattedText("g", "symbol");
            paragraph.AddFormattedText("Ms,N", "tief");

            // +1 
            row = table.AddRow();
            // Prints the rule for the partial factor γMs,N,fat,n. It blends γMs,fat and γMs,N
            // according to where ΔNRk,s,0,n lies between the ∞ and n = 1 values. If ΔNRk,s,0,n
            // equals ΔNRk,s,0,1, the fraction is 1 and the factor becomes γMs,N. If it equals
            // ΔNRk,s,0,∞, the factor becomes γMs,fat.
            row.Cells[0].MergeRight = 13;
            paragraph = row.Cells[0].AddParagraph();
            paragraph.AddFormattedText("g", "symbol");
            paragraph.AddFormattedText("Ms,N,fat,n", "tief");
            paragraph.AddText(" = ");
            paragraph.AddFormattedText("g", "symbol");
            paragraph.AddFormattedText("Ms,fat", "tief");
            paragraph.AddText(" + (");
            paragraph.AddFormattedText("g", "symbol");
            paragraph.AddFormattedText("Ms,N", "tief");
            paragraph.AddText(" - ");
            paragraph.AddFormattedText("g", "symbol");
            paragraph.AddFormattedText("Ms,fat", "tief");
            paragraph.AddText(" ) · ( ");
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("N");
            paragraph.AddFormattedText("Rk,s,0,n", "tief");
            paragraph.AddText(" - ");
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("N");
            paragraph.AddFormattedText("Rk,s,0,∞", "tief");
            paragraph.AddText(" ) / ( ");
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("N");
            paragraph.AddFormattedText("Rk,s,0,1", "tief");
            paragraph.AddText(" - ");
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("N");
            paragraph.AddFormattedText("Rk,s,0,∞", "tief");
            paragraph.AddText(" )");

            // +1 space 
            row = table.AddRow();
            // Fixed 2mm gap between the formula block and the per-anchor table.
            row.Height = "2mm";
            row.HeightRule = RowHeightRule.Exactly;

            // +1
            row = table.AddRow();
            // i1 walks across the header cells starting at column 1. Each block adds its paragraph
            // to Cells[i1] and then sets that same cell's bottom border in the post-increment
            // Cells[i1++]. That leaves i1 on the next free column.
            int i1 = 1;
            paragraph = row.Cells[i1].AddParagraph();
            row.Cells[i1++].Borders.Bottom.Visible = true;
            paragraph.AddText(PrintLanguage["Anker_Nr"].ToString());
            paragraph = row.Cells[i1].AddParagraph();
            row.Cells[i1++].Borders.Bottom.Visible = true;
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("N");
            paragraph.AddFormattedText("Ed", "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["kN"] + "]");
            // The ψFN header cell is added under the same condition as the ψFN data cell in the
            // row loop. If the two conditions ever differed, every later value would sit under the
            // wrong header.
            if (numDuebel > 1)
            {
                paragraph = row.Cells[i1].AddParagraph();
                row.Cells[i1++].Borders.Bottom.Visible = true;
                paragraph.AddFormattedText("y", "symbol");
                paragraph.AddFormattedText("FN", "tief");
            }

            paragraph = row.Cells[i1].AddParagraph();
            row.Cells[i1++].Borders.Bottom.Visible = true;
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("N");
            paragraph.AddFormattedText("Rd,s,E,n", "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["kN"] + "]");
            paragraph = row.Cells[i1].AddParagraph();
            row.Cells[i1++].Borders.Bottom.Visible = true;
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("N");
            paragraph.AddFormattedText("Rd,s,0,n", "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["kN"] + "]");
            paragraph = row.Cells[i1].AddParagraph();
            row.Cells[i1++].Borders.Bottom.Visible = true;
            paragraph.AddText("N");
            paragraph.AddFormattedText("Elod", "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["kN"] + "]");
            paragraph = row.Cells[i1].AddParagraph();
            row.Cells[i1++].Borders.Bottom.Visible = true;
            paragraph.AddText("N");
            paragraph.AddFormattedText("Rd,s", "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["kN"] + "]");
            // With ψFN the header ends in column 8 (the utilisation βN,s). Without it, the header
            // ends in column 7.
            paragraph = row.Cells[i1].AddParagraph();
            row.Cells[i1++].Borders.Bottom.Visible = true;
            paragraph.AddFormattedText("b", "symbol");
            paragraph.AddFormattedText("N,s", "tief");

            // Writes one row for each anchor in DuebelListe, not only the loaded ones counted
            // above. Anchors with zero status therefore appear as well. Index i has to match
            // between DuebelListe and the Ergebnis arrays DNEdi, NRdsEn, NElodi and StatusNdsi.
            for (var i = 0; i < MainWindow.mainViewModel.DuebelListe.Count; i++)
            {
                row = table.AddRow();
                i1 = 1;
                paragraph = row.Cells[i1].AddParagraph();
                i1++;
                paragraph.AddText(MainWindow.mainViewModel.DuebelListe.ElementAt(i).DuebelNummer.ToString());

                paragraph = row.Cells[i1].AddParagraph();
                i1++;
                paragraph.AddText(printingEinwirkung.Ergebnis.DNEdi[i].ToString("0.00"));
                if (numDuebel > 1)
                {
                    paragraph = row.Cells[i1].AddParagraph();
                    i1++;
                    // PsiFN is a single value, so the same number repeats in every anchor row.
                    paragraph.AddText(printingEinwirkung.Ergebnis.PsiFN.ToString("0.00"));
                }
                paragraph = row.Cells[i1].AddParagraph();
                i1++;
                paragraph.AddText(printingEinwirkung.Ergebnis.NRdsEn[i].ToString("0.00"));
                paragraph = row.Cells[i1].AddParagraph();
                i1++;
                // NRds0n and NRds are single values rather than arrays, so those columns show the
                // same number on every row. Only the load, the reduced resistance, the static load
                // and the status change per anchor.
                paragraph.AddText(printingEinwirkung.Ergebnis.NRds0n.ToString("0.00"));
                paragraph = row.Cells[i1].AddParagraph();
                i1++;
                paragraph.AddText(printingEinwirkung.Ergebnis.NElodi[i].ToString("0.00"));
                paragraph = row.Cells[i1].AddParagraph();
                i1++;
                paragraph.AddText(printingEinwirkung.Ergebnis.NRds.ToString("0.00"));
                paragraph = row.Cells[i1].AddParagraph();
                i1++;
                // The utilisation gets three decimals, while the other columns get two.
                paragraph.AddText(printingEinwirkung.Ergebnis.StatusNdsi[i].ToString("0.000"));
                // Bolds the row or rows whose utilisation equals the overall StatusNds, which
                // marks the governing anchor. This uses exact equality, so several anchors with
                // the same highest value are all bolded.
                if (printingEinwirkung.Ergebnis.StatusNdsi[i].Equals(printingEinwirkung.Ergebnis.StatusNds))
                {
                    paragraph.Format.Font.Bold = true;
                }
            }

            // The gap row is kept in spaceRow so that its KeepWith can be set at the end, once the
            // number of rows below it is known.
            var spaceRow = table.AddRow();
            spaceRow.Height = "2mm";
            spaceRow.HeightRule = RowHeightRule.Exactly;

            // +1
            i1 = 1;
            row = table.AddRow();
            // keepWith counts the rows that must stay on the same page as the gap row. It starts
            // at 1 for the header row just added and goes up by one for the value row.
            var keepWith = 1;
            paragraph = row.Cells[i1].AddParagraph();
            row.Cells[i1++].Borders.Bottom.Visible = true;

            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("N");
            paragraph.AddFormattedText("Rk,s,0,n", "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["kN"] + "]");
            paragraph = row.Cells[i1].AddParagraph();
            row.Cells[i1++].Borders.Bottom.Visible = true;
            paragraph.AddFormattedText("g", "symbol");
            paragraph.AddFormattedText("Ms,N,fat,n", "tief");
            paragraph = row.Cells[i1].AddParagraph();
            row.Cells[i1++].Borders.Bottom.Visible = true;
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("N");
            paragraph.AddFormattedText("Rk,s,0,1", "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["kN"] + "]");
            paragraph = row.Cells[i1].AddParagraph();
            row.Cells[i1++].Borders.Bottom.Visible = true;
            paragraph.AddFormattedText("g", "symbol");
            paragraph.AddFormattedText("Ms,N", "tief");
            paragraph = row.Cells[i1].AddParagraph();
            row.Cells[i1++].Borders.Bottom.Visible = true;
            paragraph.AddFormattedText("g", "symbol");
            paragraph.AddFormattedText("Ms,fat", "tief");
            paragraph = row.Cells[i1].AddParagraph();
            row.Cells[i1++].Borders.Bottom.Visible = true;
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("N");
            paragraph.AddFormattedText("Rk,s,0,∞", "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["kN"] + "]");

            i1 = 1;
            row = table.AddRow();
            keepWith++;

            paragraph = row.Cells[i1].AddParagraph();
            i1++;
            // Av_dNRks0n is indexed by the cycle class. Entry LastZyklus gives ΔNRk,s,0,n for the
            // governing range, and this assumes LastZyklus is a valid index, 0 to 8.
            paragraph.AddText(MainWindow.mainViewModel.SelectedAnchor.Av_dNRks0n[printingEinwirkung.Ergebnis.LastZyklus].ToString("0.00"));

            paragraph = row.Cells[i1].AddParagraph();
            i1++;
            paragraph.AddText(printingEinwirkung.Ergebnis.GammaMsNfatn.ToString("0.00"));
            paragraph = row.Cells[i1].AddParagraph();
            i1++;
            // Entry 0, the n = 1 class, fills the ΔNRk,s,0,1 column.
            paragraph.AddText(MainWindow.mainViewModel.SelectedAnchor.Av_dNRks0n[0].ToString("0.00"));
            paragraph = row.Cells[i1].AddParagraph();
            i1++;
            paragraph.AddText(printingEinwirkung.Ergebnis.GammaMsN.ToString("0.00"));
            paragraph = row.Cells[i1].AddParagraph();
            i1++;
            paragraph.AddText(printingEinwirkung.Ergebnis.GammaMsfat.ToString("0.00"));
            paragraph = row.Cells[i1].AddParagraph();
            i1++;
            // Entry 8, the highest class, fills the ΔNRk,s,0,∞ column. Av_dNRks0n must therefore
            // have at least nine entries.
            paragraph.AddText(MainWindow.mainViewModel.SelectedAnchor.Av_dNRks0n[8].ToString("0.00"));

            // With keepWith = 2, MigraDoc keeps the gap row, the parameter header and its value
            // row together. The parameter block then never breaks away from its header onto a new
            // page.
            spaceRow.KeepWith = keepWith;
        }


        /// <summary>
        /// Adds the table for steel failure under fatigue tension load (chapter 2.3).
        /// </summary>
        /// <param name="document"></param>
        public static void print313_StahlversagenZug_DynaII(Document document)
        {
            // ReSharper disable once PossibleLossOfFraction
            var tableWidth = (document.LastSection.PageSetup.PageWidth
                              - document.LastSection.PageSetup.LeftMargin
                              - document.LastSection.PageSetup.RightMargin);

            // ReSharper disable once RedundantAssignment
            var table = document.LastSection.AddTable();
            // The layout matches the chapter 2.2 table: a 1mm spacer, twelve 15mm columns and a
            // last column that fills the rest of the printable width.
            table.Borders.Visible = tableVisible;
            table.TopPadding = 2;
            table.BottomPadding = 2;
            table.Format.Font.Size = 8;

            table.KeepTogether = true;

            Column column = table.AddColumn();
            column.Width = "1mm";
            column.Format.Alignment = ParagraphAlignment.Left;

            for (var i = 1; i <= 12; i++)
            {
                column = table.AddColumn();
                column.Width = "15mm";
                column.Format.Alignment = ParagraphAlignment.Center;
            }

            // +1 addcolumn
            column = table.AddColumn();
            column.Width = "181mm";
            var width = tableWidth - column.Width;
            column.Width = width;

            // +1 heading
            var row = table.AddRow();
            row.Height = "2mm";
            row.HeightRule = RowHeightRule.Exactly;
            // +1 heading
            row = table.AddRow();
            row.Cells[0].MergeRight = 13;
            row.Height = "8mm";
            row.VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;
            var paragraph = row.Cells[0].AddParagraph();
            // Same title as the chapter 2.2 table, but citing chapter 2.3.
            paragraph.AddText(PrintLanguage["Stahlbruch_des_Befestigungselementes"].ToString() + " (" + PrintLanguage["EOTA_TR061_2018"] + ", " + PrintLanguage["Kapitel"] + " 2.3)");
            paragraph.Format.Font.Bold = true;

            // As in the chapter 2.2 table, only the number of anchors with a positive StatusNdsi
            // is used. It decides whether the ψFN term and column are shown.
            var loadedDuebel = new ObservableCollection<Duebel>();
            for (var i = 0; i < MainWindow.mainViewModel.DuebelListe.Count; i++)
            {
                if (printingEinwirkung.Ergebnis.StatusNdsi[i] > 0)
                {
                    loadedDuebel.Add(MainWindow.mainViewModel.DuebelListe[i]);
                }
            }
            var numDuebel = loadedDuebel.Count;

            // Here the check and the resistance formula share one line. In this case ΔNRd,s,E,n is
            // just ΔNRk,s,0,∞ divided by γMs,fat, with no cycle range and no reduction for static
            // load. The method therefore has no cycle switch and no parameter block.
            row = table.AddRow();
            row.Cells[0].MergeRight = 13;
            paragraph = row.Cells[0].AddParagraph();
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("N");
            paragraph.AddFormattedText("Ed", "tief");
            paragraph.AddText(" ≤ ");
            if (numDuebel > 1)
            {
                paragraph.AddFormattedText("y", "symbol");
                paragraph.AddFormattedText("FN", "tief");
                paragraph.AddText(" · ");
            }
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("N");
            paragraph.AddFormattedText("Rd,s,E,n", "tief");
            paragraph.AddSpace(10);
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("N");
            paragraph.AddFormattedText("Rd,s,E,n", "tief");
            paragraph.AddText(" = ");
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("N");
            paragraph.AddFormattedText("Rk,s,0,∞", "tief");
            paragraph.AddText(" / ");
            paragraph.AddFormattedText("g", "symbol");
            paragraph.AddFormattedText("Ms,fat", "tief");

            // +1 space 
            row = table.AddRow();
            row.Height = "2mm";
            row.HeightRule = RowHeightRule.Exactly;
            // +1
            row = table.AddRow();
            // The header uses the same i1 post-increment walk as before. It has six columns with
            // ψFN (1 to 7 including the anchor number) and one fewer without it.
            int i1 = 1;
            paragraph = row.Cells[i1].AddParagraph();
            row.Cells[i1++].Borders.Bottom.Visible = true;
            paragraph.AddText(PrintLanguage["Anker_Nr"].ToString());
            paragraph = row.Cells[i1].AddParagraph();
            row.Cells[i1++].Borders.Bottom.Visible = true;
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("N");
            paragraph.AddFormattedText("Ed", "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["kN"] + "]");
            if (numDuebel > 1)
            {
                paragraph = row.Cells[i1].AddParagraph();
                row.Cells[i1++].Borders.Bottom.Visible = true;
                paragraph.AddFormattedText("y", "symbol");
                paragraph.AddFormattedText("FN", "tief");
            }

            paragraph = row.Cells[i1].AddParagraph();
            row.Cells[i1++].Borders.Bottom.Visible = true;
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("N");
            paragraph.AddFormattedText("Rd,s,E,n", "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["kN"] + "]");
            paragraph = row.Cells[i1].AddParagraph();
            row.Cells[i1++].Borders.Bottom.Visible = true;
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("N");
            paragraph.AddFormattedText("Rk,s,0,∞", "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["kN"] + "]");
            paragraph = row.Cells[i1].AddParagraph();
            row.Cells[i1++].Borders.Bottom.Visible = true;
            paragraph.AddFormattedText("g", "symbol");
            paragraph.AddFormattedText("Ms,fat", "tief");
            paragraph = row.Cells[i1].AddParagraph();
            row.Cells[i1++].Borders.Bottom.Visible = true;
            paragraph.AddFormattedText("b", "symbol");
            paragraph.AddFormattedText("N,s", "tief");

            // Writes one row for every entry in DuebelListe, zero-status anchors included. The
            // indices match the Ergebnis arrays as in the chapter 2.2 table.
            for (var i = 0; i < MainWindow.mainViewModel.DuebelListe.Count; i++)
            {

                row = table.AddRow();
                i1 = 1;
                paragraph = row.Cells[i1].AddParagraph();
                i1++;
                paragraph.AddText(MainWindow.mainViewModel.DuebelListe.ElementAt(i).DuebelNummer.ToString());

                paragraph = row.Cells[i1].AddParagraph();
                i1++;
                paragraph.AddText(printingEinwirkung.Ergebnis.DNEdi[i].ToString("0.00"));
                if (numDuebel > 1)
                {
                    paragraph = row.Cells[i1].AddParagraph();
                    i1++;
                    paragraph.AddText(printingEinwirkung.Ergebnis.PsiFN.ToString("0.00"));
                }
                paragraph = row.Cells[i1].AddParagraph();
                i1++;
                paragraph.AddText(printingEinwirkung.Ergebnis.NRdsEn[i].ToString("0.00"));
                paragraph = row.Cells[i1].AddParagraph();
                i1++;
                // ΔNRk,s,0,∞ is read from entry 8 of the selected anchor's Av_dNRks0n, so that
                // array needs at least nine entries. The value is the same on every row.
                paragraph.AddText(MainWindow.mainViewModel.SelectedAnchor.Av_dNRks0n[8].ToString("0.00"));
                paragraph = row.Cells[i1].AddParagraph();
                i1++;
                // GammaMsfat is a single factor and repeats on each anchor row.
                paragraph.AddText(printingEinwirkung.Ergebnis.GammaMsfat.ToString("0.00"));
                paragraph = row.Cells[i1].AddParagraph();
                i1++;
                paragraph.AddText(printingEinwirkung.Ergebnis.StatusNdsi[i].ToString("0.000"));
                // The governing anchor is bolded by exact equality with StatusNds, as in the
                // chapter 2.2 table. Ties all come out bold.
                if (printingEinwirkung.Ergebnis.StatusNdsi[i].Equals(printingEinwirkung.Ergebnis.StatusNds))
                {
                    paragraph.Format.Font.Bold = true;
                }

            }
            
        }

    }
}
