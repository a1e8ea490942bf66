/*
 * Writes the interaction checks for combined tension and shear into a MigraDoc Document, as tables
 * appended to the document's last section. It covers steel failure, both with and without a
 * required check, and the other failure modes. Each method reads shared static state: the selected
 * action and its results through printingEinwirkung, label text through PrintLanguage, and border
 * visibility through tableVisible. Each builds a fixed grid of narrow columns plus one column that
 * takes the rest of the printable width, then adds a bold heading, a formula line, a symbol row
 * and a value row. The steel method adds a per-anchor sub-table when the anchor list holds more
 * than one anchor. The Document must already have a section, and printingEinwirkung must hold a
 * selected action and its results before any of these methods is called.
 */
using AnchorDesign.Backend;
using Microsoft.Win32;
using MigraDoc.DocumentObjectModel;
using MigraDoc.DocumentObjectModel.Tables;
using MigraDoc.Rendering;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Interop;
using VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment;

namespace AnchorDesign.View.Views
{
    /// <summary>
    /// Interaction logic for DruckEditor.xaml
    /// </summary>
    public partial class DruckEditor : Window
    {
        /// <summary>
        /// Appends the steel-failure block for the case where no combined check is needed: a bold
        /// heading and one fixed sentence, with no formula or values. Its column grid is the same
        /// one print52_InteraktionBetonversagen uses, so both blocks line up on the page.
        /// </summary>
        public static void print51_InteraktionStahlversagen_ohneNachweis(Document document)
        {
            // Printable width in points: page width minus left and right margins of the last
            // section; the later column widths are measured against it.
            double pwidth = (double)document.LastSection.PageSetup.PageWidth - document.LastSection.PageSetup.LeftMargin - (double)document.LastSection.PageSetup.RightMargin;
            Table table = document.LastSection.AddTable();
            table.Borders.Visible = tableVisible;
            table.TopPadding = 2;
            table.BottomPadding = 2;
            table.Format.Font.Size = 8;
            Column column = table.AddColumn();
            // The first column's Width is used as a scratch unit converter. Setting it to 186mm
            // lets txtW take the width left after the fixed columns, which sum to 1 + 5×15 + 5 +
            // 7×15 = 186mm. The width then becomes 15mm so colW can read one value column in
            // points, and ends at 1mm as the column's real width.
            column.Width = "186mm";
            double txtW = pwidth - column.Width;
            column.Width = "15mm";
            double colW = column.Width;
            column.Width = "1mm";
            column.Format.Alignment = ParagraphAlignment.Left;

            // Five centred 15mm value columns come first, then a 5mm gap column, then seven more
            // 15mm columns.
            for (int i = 0; i < 5; i++)
            {
                column = table.AddColumn();
                column.Width = "15mm";
                column.Format.Alignment = ParagraphAlignment.Center;
            }

            column = table.AddColumn();
            column.Width = "5mm";
            column.Format.Alignment = ParagraphAlignment.Center;

            for (int i = 0; i < 7; i++)
            {
                column = table.AddColumn();
                column.Width = "15mm";
                column.Format.Alignment = ParagraphAlignment.Center;
            }

            // The last column takes whatever width is left after the fixed 186mm, so the table
            // always fills the printable width.
            column = table.AddColumn(txtW);

            // A 2mm spacer row with an exact height; it is also the row later tied by KeepWith to
            // every row after it.
            Row row = table.AddRow();
            row.Height = "2mm";
            row.HeightRule = RowHeightRule.Exactly;

            Row row0 = table.AddRow();
            // MergeRight 14 spans the cell across all 15 columns (1 + 5 + 1 + 7 + 1), so the
            // heading runs the full table width.
            row0.Cells[0].MergeRight = 14;
            row0.Height = "8mm";
            row0.VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;
            Paragraph paragraph = row0.Cells[0].AddParagraph();
            // Action Id 1 adds a reference to annex C to the heading, Id 2 adds annex D, and any
            // other Id prints only the chapter reference.
            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
            {
                paragraph.AddText(PrintLanguage["Stahlbruch_des_Befestigungselementes"].ToString() + " (" + PrintLanguage["EN1992_4_2018"].ToString() + ", " + PrintLanguage["Kapitel"].ToString() + " 7.2.3.1 & " + PrintLanguage["Anhang"].ToString() + " C)");
            }
            else if (printingEinwirkung.SelectedEinwirkung.Id == 2)
            {
                paragraph.AddText(PrintLanguage["Stahlbruch_des_Befestigungselementes"].ToString() + " (" + PrintLanguage["EN1992_4_2018"].ToString() + ", " + PrintLanguage["Kapitel"].ToString() + " 7.2.3.1 & " + PrintLanguage["Anhang"].ToString() + " D)");
            }
            else
            {
                paragraph.AddText(PrintLanguage["Stahlbruch_des_Befestigungselementes"].ToString() + " (" + PrintLanguage["EN1992_4_2018"].ToString() + ", " + PrintLanguage["Kapitel"].ToString() + " 7.2.3.1)");
            }
            paragraph.Format.Font.Bold = true;

            Row row1 = table.AddRow();
            row1.Cells[0].MergeRight = 14;
            paragraph = row1.Cells[0].AddParagraph();
            paragraph.AddText(PrintLanguage["Es_ist_kein_Nachweis_erforderlich."].ToString() + " " + PrintLanguage["Es_gibt_keine_Anker_mit_kombinierter_Zug_und_Querzugbeanspruchung."].ToString());

            // Keeping the first row with all following rows stops the block from being split
            // across a page break.
            row.KeepWith = table.Rows.Count - 1;
        }

        /// <summary>
        /// Appends the steel-failure interaction check. The block shows the formula, the governing
        /// anchor's tension ratio, shear ratio and exponent, and the overall utilisation, coloured
        /// by whether it exceeds 1. When there is more than one anchor, it also shows a per-anchor
        /// table split into blocks that fit the page width.
        /// </summary>
        public static void print51_InteraktionStahlversagen(Document document)
        {
            double pwidth = (double)document.LastSection.PageSetup.PageWidth - document.LastSection.PageSetup.LeftMargin - document.LastSection.PageSetup.RightMargin;
            // The suffix is appended to every subscript, so for Id 1 the tension ratio reads
            // "N,s,eq" and for Id 2 "N,s,fi"; other Ids add nothing.
            string modifier = "";
            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
            {
                modifier = ",eq";
            }
            else if (printingEinwirkung.SelectedEinwirkung.Id == 2)
            {
                modifier = ",fi";
            }

            Table table = document.LastSection.AddTable();
            table.Borders.Visible = tableVisible;
            table.TopPadding = 2;
            table.BottomPadding = 2;
            table.Format.Font.Size = 8;
            Column column = table.AddColumn();
            // The same scratch-width trick as above, but for this grid the fixed columns sum to
            // 1mm + 12 × 15mm = 181mm. txtW is therefore the printable width minus 181mm.
            column.Width = "181mm";
            double txtW = pwidth - column.Width;
            column.Width = "15mm";
            double colW = column.Width;
            column.Width = "1mm";
            column.Format.Alignment = ParagraphAlignment.Left;

            for (int i = 0; i < 12; i++)
            {
                column = table.AddColumn();
                column.Width = "15mm";
                column.Format.Alignment = ParagraphAlignment.Center;
            }

            column = table.AddColumn(txtW);

            Row row = table.AddRow();
            // This grid has 14 columns (1 + 12 + 1), so MergeRight 13 spans the full width.
            row.Cells[0].MergeRight = 13;
            row.Height = "8mm";
            row.VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;
            Paragraph paragraph = row.Cells[0].AddParagraph();
            int parts = 1;
            // Id 3 is the only case that cites TR 061 chapter 2.2 instead of the EN 1992-4
            // chapter.
            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
            {
                paragraph.AddText(PrintLanguage["Stahlbruch_des_Befestigungselementes"].ToString() + " (" + PrintLanguage["EN1992_4_2018"].ToString() + ", " + PrintLanguage["Kapitel"].ToString() + " 7.2.3.1 & " + PrintLanguage["Anhang"].ToString() + " C)");
            }
            else if (printingEinwirkung.SelectedEinwirkung.Id == 2)
            {
                paragraph.AddText(PrintLanguage["Stahlbruch_des_Befestigungselementes"].ToString() + " (" + PrintLanguage["EN1992_4_2018"].ToString() + ", " + PrintLanguage["Kapitel"].ToString() + " 7.2.3.1 & " + PrintLanguage["Anhang"].ToString() + " D)");
            }
            else if (printingEinwirkung.SelectedEinwirkung.Id == 3)
            {
                paragraph.AddText(PrintLanguage["Stahlbruch_des_Befestigungselementes"].ToString() + " (" + PrintLanguage["EOTA_TR061_2018"].ToString() + ", " + PrintLanguage["Kapitel"].ToString() + " 2.2)");
            }
            else
            {
                paragraph.AddText(PrintLanguage["Stahlbruch_des_Befestigungselementes"].ToString() + " (" + PrintLanguage["EN1992_4_2018"].ToString() + ", " + PrintLanguage["Kapitel"].ToString() + " 7.2.3.1)");
            }
                paragraph.Format.Font.Bold = true;

            Row row0 = table.AddRow();
            row0.Cells[0].MergeRight = 13;
            // The formula line shows the interaction sum followed by the definitions of both
            // ratios, as design action over steel resistance.
            paragraph = row0.Cells[0].AddParagraph();
            paragraph.AddFormattedText("b", "symbol");
            paragraph.AddFormattedText("N,s" + modifier, "tief");
            // The exponent printed on each ratio depends on the action: "k15" for Id 1, alpha with
            // the superscript "sn" for Id 3, and plain alpha otherwise. The same choice is
            // repeated for the shear term and in the symbol row below.
            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
            {
                paragraph.AddFormattedText("k15", "hoch");
            }
            else if (printingEinwirkung.SelectedEinwirkung.Id == 3)
            {
                paragraph.AddFormattedText("a","symbolhoch");
                paragraph.AddFormattedText("sn", "hoch");
            }
            else
            {
                paragraph.AddFormattedText("a", "symbolhoch");
            }
            paragraph.AddText(" + ");
            paragraph.AddFormattedText("b", "symbol");
            paragraph.AddFormattedText("V,s" + modifier, "tief");
            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
            {
                paragraph.AddFormattedText("k15", "hoch");
            }
            else if (printingEinwirkung.SelectedEinwirkung.Id == 3)
            {
                paragraph.AddFormattedText("a","symbolhoch");
                paragraph.AddFormattedText("sn", "hoch");
            }
            else
            {
                paragraph.AddFormattedText("a", "symbolhoch");
            }
            paragraph.AddText(" ≤ 1");
            // AddSpace(10) inserts ten spaces between the inequality and the ratio definitions.
            paragraph.AddSpace(10);
            paragraph.AddFormattedText("b", "symbol");
            paragraph.AddFormattedText("N,s" + modifier, "tief");
            paragraph.AddText(" = N");
            paragraph.AddFormattedText("Ed" + modifier, "tief");
            paragraph.AddText(" / ");
            paragraph.AddText("N");
            paragraph.AddFormattedText("Rd,s" + modifier, "tief");
            paragraph.AddSpace(10);
            paragraph.AddFormattedText("b", "symbol");
            paragraph.AddFormattedText("V,s" + modifier, "tief");
            paragraph.AddText(" = V");
            paragraph.AddFormattedText("Ed" + modifier, "tief");
            paragraph.AddText(" / ");
            paragraph.AddText("V");
            paragraph.AddFormattedText("Rd,s" + modifier, "tief");

            Row row1 = table.AddRow();
            row1.Height = "2mm";
            row1.HeightRule = RowHeightRule.Exactly;

            // The header cells start at column 1, leaving the 1mm first column empty. The four
            // underlined cells are tension ratio, shear ratio, exponent and combined value.
            parts = 1;
            row1 = table.AddRow();
            paragraph = row1.Cells[parts].AddParagraph();
            row1.Cells[parts].Borders.Bottom.Visible = true;
            parts += 1;
            paragraph.AddFormattedText("b", "symbol");
            paragraph.AddFormattedText("N,s" + modifier, "tief");
            paragraph = row1.Cells[parts].AddParagraph();
            row1.Cells[parts].Borders.Bottom.Visible = true;
            parts += 1;
            paragraph.AddFormattedText("b", "symbol");
            paragraph.AddFormattedText("V,s" + modifier, "tief");
            paragraph = row1.Cells[parts].AddParagraph();
            row1.Cells[parts].Borders.Bottom.Visible = true;
            parts += 1;
            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
            {
                paragraph.AddText("k");
                paragraph.AddFormattedText("15", "tief");
            }
            else if (printingEinwirkung.SelectedEinwirkung.Id == 3)
            {
                paragraph.AddFormattedText("a", "symbol");
                paragraph.AddFormattedText("sn", "tief");
            }
            else
            {
                paragraph.AddFormattedText("a", "symbol");
            }
            paragraph = row1.Cells[parts].AddParagraph();
            row1.Cells[parts].Borders.Bottom.Visible = true;
            parts += 1;
            paragraph.AddFormattedText("b", "symbol");
            paragraph.AddFormattedText("N,V,s" + modifier, "tief");

            parts = 1;
            row1 = table.AddRow();
            paragraph = row1.Cells[parts].AddParagraph();
            parts += 1;
            // The three values come from per-anchor arrays indexed by MassgDuebelNrIs, so they
            // belong to one anchor. The combined value below is the overall StatusIds.
            paragraph.AddText(printingEinwirkung.Ergebnis.StatusNdsi[printingEinwirkung.Ergebnis.MassgDuebelNrIs].ToString("0.000"));
            paragraph = row1.Cells[parts].AddParagraph();
            parts += 1;
            paragraph.AddText(printingEinwirkung.Ergebnis.StatusVdsi[printingEinwirkung.Ergebnis.MassgDuebelNrIs].ToString("0.000"));
            paragraph = row1.Cells[parts].AddParagraph();
            parts += 1;
            paragraph.AddText(printingEinwirkung.Ergebnis.AlphaIdsi[printingEinwirkung.Ergebnis.MassgDuebelNrIs].ToString("0.0"));
            paragraph = row1.Cells[parts].AddParagraph();
            parts += 1;
            // A utilisation above 1 is printed in the red bold style, and 1 or less in the black
            // bold style.
            if (printingEinwirkung.Ergebnis.StatusIds > 1)
            {
                paragraph.AddFormattedText(printingEinwirkung.Ergebnis.StatusIds.ToString("0.000"), "redB");
            }
            else
            {
                paragraph.AddFormattedText(printingEinwirkung.Ergebnis.StatusIds.ToString("0.000"), "blackB");
            }

            ObservableCollection<Duebel> sanchorlist = new ObservableCollection<Duebel>();
            for (int j = 0; j < MainWindow.mainViewModel.DuebelListe.Count(); j++)
            {
                if (printingEinwirkung.Ergebnis.StatusNdsi[j] > 0d && printingEinwirkung.Ergebnis.StatusVdsi[j] > 0d)
                {
                    sanchorlist.Add(MainWindow.mainViewModel.DuebelListe[j]);
                }
            }

            // The per-anchor table appears only when the list holds more than one anchor. It sits
            // in a single cell merged across all 14 columns.
            if (MainWindow.mainViewModel.DuebelListe.Count() > 1)
            {
                Row row2 = table.AddRow();
                row2.Cells[0].MergeRight = 13;

                Table table2 = row2.Cells[0].Elements.AddTable();

                // The number of anchor columns per block is the printable width divided by one
                // 15mm column, truncated, minus one for the label column. For a printable width of
                // 186mm that gives 12 − 1 = 11.
                int cols = (int)(pwidth / colW) - 1;
                // The number of column blocks needed is found by rounding up; for 25 anchors and
                // 11 columns per block this gives ceil(25/11) = 3.
                int tables = (int)Math.Ceiling((double)MainWindow.mainViewModel.DuebelListe.Count() / (double)cols);
                table2.Borders.Visible = tableVisible;
                table2.TopPadding = 2;
                table2.BottomPadding = 2;
                table2.Format.Font.Size = 8;

                // The loop runs while i <= the limit, so it creates one more column than the
                // anchors per block. Column 0 holds the row labels.
                for (int i = 0; i <= Math.Min(MainWindow.mainViewModel.DuebelListe.Count(), cols); i++)
                {
                    column = table2.AddColumn();
                    column.Width = "15mm";
                    column.Format.Alignment = ParagraphAlignment.Center;
                }

                int limit = Math.Min(MainWindow.mainViewModel.DuebelListe.Count(), cols);
                for (int j = 0; j < tables; j++)
                {
                    // Each block starts with its own 2mm spacer row and then adds four rows:
                    // anchor numbers, tension ratios, shear ratios and combined values.
                    row1 = table2.AddRow();
                    row1.Height = "2mm";
                    row1.HeightRule = RowHeightRule.Exactly;

                    parts = 0;
                    row1 = table2.AddRow();
                    paragraph = row1.Cells[parts].AddParagraph();
                    row1.Cells[parts].Borders.Bottom.Visible = true;
                    parts += 1;
                    paragraph.AddText(PrintLanguage["Anker_Nr"].ToString());
                    for (int i = 1; i <= limit; i++)
                    {
                        paragraph = row1.Cells[parts].AddParagraph();
                        row1.Cells[parts].Borders.Bottom.Visible = true;
                        parts += 1;
                        // Block j numbers its columns from list position j×cols, so the i-th
                        // column of block 1 with 11 columns per block shows the anchor at position
                        // 11 + i − 1.
                        paragraph.AddText(MainWindow.mainViewModel.DuebelListe[j * cols + i - 1].DuebelNummer.ToString());
                    }

                    parts = 0;
                    row1 = table2.AddRow();
                    paragraph = row1.Cells[parts].AddParagraph();
                    parts += 1;
                    paragraph.AddFormattedText("b", "Symbol");
                    paragraph.AddFormattedText("N,s" + modifier, "tief");
                    for (int i = 0; i < limit; i++)
                    {
                        int ind0 = MainWindow.mainViewModel.DuebelListe[i].Id;
                        paragraph = row1.Cells[parts].AddParagraph();
                        parts += 1;
                        // A ratio that is not positive prints as "-" instead of a number.
                        if (printingEinwirkung.Ergebnis.StatusNdsi[j * cols + ind0] > 0d)
                        {
                            paragraph.AddText(printingEinwirkung.Ergebnis.StatusNdsi[j * cols + ind0].ToString("0.000"));
                        }
                        else
                        {
                            paragraph.AddText("-");
                        }
                    }

                    parts = 0;
                    row1 = table2.AddRow();
                    paragraph = row1.Cells[parts].AddParagraph();
                    parts += 1;
                    paragraph.AddFormattedText("b", "Symbol");
                    paragraph.AddFormattedText("V,s" + modifier, "tief");
                    for (int i = 0; i < limit; i++)
                    {
                        int ind0 = MainWindow.mainViewModel.DuebelListe[i].Id;
                        paragraph = row1.Cells[parts].AddParagraph();
                        parts += 1;
                        if (printingEinwirkung.Ergebnis.StatusVdsi[j * cols + ind0] > 0d)
                        {
                            paragraph.AddText(printingEinwirkung.Ergebnis.StatusVdsi[j * cols + ind0].ToString("0.000"));
                        }
                        else
                        {
                            paragraph.AddText("-");
                        }
                    }

                    parts = 0;
                    row1 = table2.AddRow();
                    paragraph = row1.Cells[parts].AddParagraph();
                    parts += 1;
                    paragraph.AddFormattedText("b", "Symbol");
                    paragraph.AddFormattedText("N/V,s" + modifier, "tief");
                    for (int i = 0; i < limit; i++)
                    {
                        int ind0 = MainWindow.mainViewModel.DuebelListe[i].Id;
                        paragraph = row1.Cells[parts].AddParagraph();
                        parts += 1;
                        if (printingEinwirkung.Ergebnis.StatusIdsi[j * cols + ind0] > 0d)
                        {
                            paragraph.AddText(printingEinwirkung.Ergebnis.StatusIdsi[j * cols + ind0].ToString("0.000"));
                            // The combined value is made bold when dEquals reports that it matches
                            // the overall StatusIds printed above, so the governing anchor stands
                            // out.
                            if (dEquals(printingEinwirkung.Ergebnis.StatusIdsi[j * cols + ind0], printingEinwirkung.Ergebnis.StatusIds))
                            {
                                paragraph.Format.Font.Bold = true;
                            }
                        }
                        else
                        {
                            paragraph.AddText("-");
                        }
                    }
                    // This sets the column count for the next block: the anchors not yet shown,
                    // capped at cols. For 25 anchors and 11 per block, this gives min(14, 11) = 11
                    // after block 0 and min(3, 11) = 3 after block 1.
                    limit = Math.Min(MainWindow.mainViewModel.DuebelListe.Count() - (j * cols + cols), cols);
                }
            }
            // Tying the heading row to the last row, including the nested anchor table's row,
            // keeps the whole check on one page.
            row.KeepWith = table.Rows.Count - 1;
        }

        /// <summary>
        /// Appends the interaction check for failure modes other than steel failure. It uses the
        /// same 15-column grid as the no-check steel block. It chooses between an exponent-based
        /// sum limited to 1 and a linear sum limited to 1.2, and prints the largest tension and
        /// shear ratios with the overall utilisation StatusIdc.
        /// </summary>
        public static void print52_InteraktionBetonversagen(Document document)
        {
            double pwidth = (double)document.LastSection.PageSetup.PageWidth - document.LastSection.PageSetup.LeftMargin - document.LastSection.PageSetup.RightMargin;
            string modifier = "";
            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
            {
                modifier = ",eq";
            }
            else if (printingEinwirkung.SelectedEinwirkung.Id == 2)
            {
                modifier = ",fi";
            }

            Table table = document.LastSection.AddTable();
            table.Borders.Visible = tableVisible;
            table.TopPadding = 2;
            table.BottomPadding = 2;
            table.Format.Font.Size = 8;
            Column column = table.AddColumn();
            // The fixed columns again sum to 186mm (1 + 5×15 + 5 + 7×15), so txtW is the remaining
            // width given to the last column.
            column.Width = "186mm";
            double txtW = pwidth - column.Width;
            column.Width = "15mm";
            double colW = column.Width;
            column.Width = "1mm";
            column.Format.Alignment = ParagraphAlignment.Left;

            for (int i = 0; i < 5; i++)
            {
                column = table.AddColumn();
                column.Width = "15mm";
                column.Format.Alignment = ParagraphAlignment.Center;
            }

            column = table.AddColumn();
            column.Width = "5mm";
            column.Format.Alignment = ParagraphAlignment.Center;

            for (int i = 0; i < 7; i++)
            {
                column = table.AddColumn();
                column.Width = "15mm";
                column.Format.Alignment = ParagraphAlignment.Center;
            }

            column = table.AddColumn(txtW);

            Row row = table.AddRow();
            row.Height = "2mm";
            row.HeightRule = RowHeightRule.Exactly;

            Row row0 = table.AddRow();
            row0.Cells[0].MergeRight = 14;
            row0.Height = "8mm";
            row0.VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;
            Paragraph paragraph = row0.Cells[0].AddParagraph();
            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
            {
                paragraph.AddText(PrintLanguage["Andere_Versagensarten_als_Stahlbruch"].ToString() + " (" + PrintLanguage["EN1992_4_2018"].ToString() + ", " + PrintLanguage["Kapitel"].ToString() + " 7.2.3.1 & " + PrintLanguage["Anhang"].ToString() + " C)");
            }
            else if (printingEinwirkung.SelectedEinwirkung.Id == 2)
            {
                paragraph.AddText(PrintLanguage["Andere_Versagensarten_als_Stahlbruch"].ToString() + " (" + PrintLanguage["EN1992_4_2018"].ToString() + ", " + PrintLanguage["Kapitel"].ToString() + " 7.2.3.1 & " + PrintLanguage["Anhang"].ToString() + " D)");
            }
            else
            {
                paragraph.AddText(PrintLanguage["Andere_Versagensarten_als_Stahlbruch"].ToString() + " (" + PrintLanguage["EN1992_4_2018"].ToString() + ", " + PrintLanguage["Kapitel"].ToString() + " 7.2.3.1)");
            }
            paragraph.Format.Font.Bold = true;

            Row row1 = table.AddRow();
            row1.Cells[0].MergeRight = 14;
            paragraph = row1.Cells[0].AddParagraph();
            // The exponent form is used for action Id 1, or when StatusIdc1 is below StatusIdc2;
            // otherwise the linear form with limit 1.2 is printed.
            if (printingEinwirkung.SelectedEinwirkung.Id == 1 || printingEinwirkung.Ergebnis.StatusIdc1 < printingEinwirkung.Ergebnis.StatusIdc2)
            {
                paragraph.AddFormattedText("b", "symbol");
                paragraph.AddFormattedText("N" + modifier, "tief");
                if (printingEinwirkung.SelectedEinwirkung.Id == 1)
                {
                    // Id 1 uses the exponent "k15" on both ratios, and the other cases on this
                    // branch use alpha.
                    paragraph.AddFormattedText("k15", "hoch");
                }
                else
                {
                    paragraph.AddFormattedText("a", "symbolhoch");
                }
                paragraph.AddText(" + ");
                paragraph.AddFormattedText("b", "symbol");
                paragraph.AddFormattedText("V" + modifier, "tief");
                if (printingEinwirkung.SelectedEinwirkung.Id == 1)
                {
                    paragraph.AddFormattedText("k15", "hoch");
                }
                else
                {
                    paragraph.AddFormattedText("a", "symbolhoch");
                }
                paragraph.AddText(" ≤ 1");
            }
            else
            {
                // The linear form has no exponent, so the symbol and value rows below also leave
                // out the exponent column in this case.
                paragraph.AddFormattedText("b", "symbol");
                paragraph.AddFormattedText("N" + modifier, "tief");
                paragraph.AddText(" + ");
                paragraph.AddFormattedText("b", "symbol");
                paragraph.AddFormattedText("V" + modifier, "tief");
                paragraph.AddText(" ≤ 1.2");
            }
            paragraph.AddSpace(10);
            paragraph.AddFormattedText("b", "symbol");
            paragraph.AddFormattedText("N" + modifier, "tief");
            paragraph.AddText(" = N");
            paragraph.AddFormattedText("Ed" + modifier, "tief");
            paragraph.AddText(" / ");
            paragraph.AddText("N");
            // Both resistances are shown with the subscript "Rd,i", so the ratios cover all
            // failure modes other than steel.
            paragraph.AddFormattedText("Rd,i" + modifier, "tief");
            paragraph.AddSpace(10);
            paragraph.AddFormattedText("b", "symbol");
            paragraph.AddFormattedText("V" + modifier, "tief");
            paragraph.AddText(" = V");
            paragraph.AddFormattedText("Ed" + modifier, "tief");
            paragraph.AddText(" / ");
            paragraph.AddText("V");
            paragraph.AddFormattedText("Rd,i" + modifier, "tief");

            Row row2 = table.AddRow();
            row2.Height = "2mm";
            row2.HeightRule = RowHeightRule.Exactly;

            int parts = 1;
            row2 = table.AddRow();
            paragraph = row2.Cells[parts].AddParagraph();
            row2.Cells[parts].Borders.Bottom.Visible = true;
            parts += 1;
            paragraph.AddFormattedText("b", "symbol");
            paragraph.AddFormattedText("N" + modifier, "tief");
            paragraph = row2.Cells[parts].AddParagraph();
            row2.Cells[parts].Borders.Bottom.Visible = true;
            parts += 1;
            paragraph.AddFormattedText("b", "symbol");
            paragraph.AddFormattedText("V" + modifier, "tief");
            // The exponent column appears only on the two branches that print an exponent. The
            // combined-value column therefore lands in column 3 or 4, depending on the branch.
            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
            {
                paragraph = row2.Cells[parts].AddParagraph();
                row2.Cells[parts].Borders.Bottom.Visible = true;
                parts += 1;
                paragraph.AddText("k");
                paragraph.AddFormattedText("15", "tief");
            }
            else if (printingEinwirkung.Ergebnis.StatusIdc1 < printingEinwirkung.Ergebnis.StatusIdc2)
            {
                paragraph = row2.Cells[parts].AddParagraph();
                row2.Cells[parts].Borders.Bottom.Visible = true;
                parts += 1;
                paragraph.AddFormattedText("a", "symbol");
            }
            paragraph = row2.Cells[parts].AddParagraph();
            row2.Cells[parts].Borders.Bottom.Visible = true;
            parts += 1;
            paragraph.AddFormattedText("b", "symbol");
            paragraph.AddFormattedText("N/V" + modifier, "tief");

            // The tension ratio shown is the largest of the three tension results, and the shear
            // ratio is the larger of the two shear results.
            double maxN = Math.Max(Math.Max(printingEinwirkung.Ergebnis.StatusNdc, printingEinwirkung.Ergebnis.StatusNdp), printingEinwirkung.Ergebnis.StatusNdsp);
            double maxV = Math.Max(printingEinwirkung.Ergebnis.StatusVdc, printingEinwirkung.Ergebnis.StatusVdcp);

            parts = 1;
            row2 = table.AddRow();
            paragraph = row2.Cells[parts].AddParagraph();
            parts += 1;
            paragraph.AddText(maxN.ToString("0.000"));
            paragraph = row2.Cells[parts].AddParagraph();
            parts += 1;
            paragraph.AddText(maxV.ToString("0.000"));
            // The printed exponent is the constant 1.0 for Id 1 and 1.5 on the alpha branch,
            // matching the symbols chosen for the header row.
            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
            {
                paragraph = row2.Cells[parts].AddParagraph();
                parts += 1;
                paragraph.AddText(1.0.ToString("0.0"));
            }
            else if (printingEinwirkung.Ergebnis.StatusIdc1 < printingEinwirkung.Ergebnis.StatusIdc2)
            {
                paragraph = row2.Cells[parts].AddParagraph();
                parts += 1;
                paragraph.AddText(1.5.ToString("0.0"));
            }
            paragraph = row2.Cells[parts].AddParagraph();
            parts += 1;
            // As in the steel block, a utilisation above 1 is printed in the red bold style, and
            // any other value in the black bold style.
            if (printingEinwirkung.Ergebnis.StatusIdc > 1)
            {
                paragraph.AddFormattedText(printingEinwirkung.Ergebnis.StatusIdc.ToString("0.000"), "redB");
            }
            else
            {
                paragraph.AddFormattedText(printingEinwirkung.Ergebnis.StatusIdc.ToString("0.000"), "blackB");
            }

            // Keeps the spacer row together with every row after it, so the block is not split
            // across a page break.
            row.KeepWith = table.Rows.Count - 1;
        }
    }
}
