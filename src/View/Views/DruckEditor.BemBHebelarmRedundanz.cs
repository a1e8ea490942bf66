/*
 * Appends two result tables to the last section of a MigraDoc document: one for steel failure
 * under shear with a lever arm, one for the redundancy check on the resultant anchor load. Both
 * methods read the chosen action and its results from the static printingEinwirkung field,
 * localized labels from PrintLanguage, border visibility from tableVisible and the anchor list
 * from MainWindow.mainViewModel, so these must be filled before either call. Each method works out
 * a subscript suffix from the action's Id and builds a fixed grid whose last column takes the
 * leftover page width. It then writes a formula line, a header row and value rows. Last, it sets
 * KeepWith on its leading spacer row so that the spacer stays with every later row of the table.
 */
using AnchorDesign.Backend;
using AnchorDesign.View.ViewModels;
using MigraDoc.DocumentObjectModel;
using MigraDoc.DocumentObjectModel.Tables;
using MigraDoc.Rendering;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Linq;
using System.Management;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.NetworkInformation;
using System.Windows;
using System.Windows.Automation;

namespace AnchorDesign.View.Views
{
    /// <summary>
    /// Interaction logic for DruckEditor.xaml
    /// </summary>
    public partial class DruckEditor : Window
    {
        /// <summary>
        /// Builds the lever-arm shear table for the current action. With a single anchor it prints
        /// one header row and one value row; with more anchors it adds a nested per-anchor table
        /// split into bands that fit the page width.
        /// </summary>
        public static void print72_StahlversagenQuerzugHebelarm(Document document)
        {
            // Usable width of the last section: page width minus both side margins. All widths
            // below go through the same double conversion, so they can be compared and divided
            // directly.
            double pagewidth = (double)document.LastSection.PageSetup.PageWidth - (double)document.LastSection.PageSetup.LeftMargin - (double)document.LastSection.PageSetup.RightMargin;
            // Subscript suffix added to every design symbol. Id 1 gives ",eq", Id 2 gives ",fi",
            // and any other Id leaves the suffix empty.
            string suffix = "";
            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
            {
                suffix = ",eq";
            }
            else if (printingEinwirkung.SelectedEinwirkung.Id == 2)
            {
                suffix = ",fi";
            }

            // The table is appended to the end of the document's last section, so it follows
            // whatever content earlier print methods have already added.
            Table printingtable = document.LastSection.AddTable();
            printingtable.Borders.Visible = tableVisible;
            printingtable.TopPadding = 2;
            printingtable.BottomPadding = 2;
            printingtable.Format.Font.Size = 8;
            Column column;
            column = printingtable.AddColumn();
            // The first column's width is set three times. The 181 mm value lets the code derive
            // columnWidth, and the 15 mm value supplies pnlwidth. Only the final 1 mm width stays
            // on the column.
            column.Width = (Unit)"181mm";
            // Because 1 mm + 12 × 15 mm = 181 mm, this remainder is exactly the width left for the
            // last column once the fixed columns are placed.
            double columnWidth = pagewidth - (double)column.Width;
            column.Width = (Unit)"15mm";
            // Width of one 15 mm value column, used later to work out how many anchors fit side by
            // side.
            double pnlwidth = (double)column.Width;
            column.Width = (Unit)"1mm";
            column.Format.Alignment = ParagraphAlignment.Left;
            // Adds twelve centred 15 mm value columns at indices 1 to 12. Column 0 is the 1 mm
            // spacer.
            for (int i = 0; i < 12; ++i)
            {
                column = printingtable.AddColumn();
                column.Width = (Unit)"15mm";
                column.Format.Alignment = ParagraphAlignment.Center;
            }
            // Column 13 takes the remaining page width, so the 14 columns together span the full
            // usable width.
            column = printingtable.AddColumn(columnWidth);
            Row row;
            Paragraph paragraph;
            int cellzaehler;

            //Empty row for twice border width
            Row firstRow = printingtable.AddRow();
            // With Exactly, the spacer row stays at 2 mm no matter what its empty cells contain.
            firstRow.Height = (Unit)"2mm";
            firstRow.HeightRule = RowHeightRule.Exactly;

            row = printingtable.AddRow();
            // MergeRight 13 makes cell 0 span all 14 columns, giving the title the full table
            // width.
            row.Cells[0].MergeRight = 13;
            row.Height = (Unit)"8mm";
            row.VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;
            paragraph = row.Cells[0].AddParagraph();
            // Picks the cited chapter by action: Id 2 gets the 7.2.2.3.2 & D.4 reference, and
            // every other Id gets G.2.
            if (printingEinwirkung.SelectedEinwirkung.Id == 2)
            {
                paragraph.AddText(PrintLanguage["Stahlbruch_des_Befestigungselementes"].ToString() + " - " + PrintLanguage["Querlast_mit_Hebelarm"].ToString() + " (" + PrintLanguage["EN1992_4_2018"].ToString() + ", " + PrintLanguage["Kapitel"].ToString() + " 7.2.2.3.2 & D.4)");
            }
            else
            {
                paragraph.AddText(PrintLanguage["Stahlbruch_des_Befestigungselementes"].ToString() + " - " + PrintLanguage["Querlast_mit_Hebelarm"].ToString() + " (" + PrintLanguage["EN1992_4_2018"].ToString() + ", " + PrintLanguage["Kapitel"].ToString() + " G.2)");
            }
            paragraph.Format.Font.Bold = true;

            // Formula line built piece by piece. The "tief" and "hoch" styles set subscripts and
            // superscripts, and the suffix is attached to each design subscript. With Id 1, for
            // example, the first term reads V with subscript "Ed,eq".
            row = printingtable.AddRow();
            row.Cells[0].MergeRight = 13;
            paragraph = row.Cells[0].AddParagraph();
            paragraph.AddText("V");
            paragraph.AddFormattedText("Ed" + suffix, "tief");
            paragraph.AddText(" ≤ V");
            paragraph.AddFormattedText("Rd,s,M" + suffix, "tief");
            paragraph.AddText(" ≤ F");
            paragraph.AddFormattedText("Rd" + suffix, "tief");
            paragraph.AddSpace(10);
            paragraph.AddText(" V");
            paragraph.AddFormattedText("Rd,s,M" + suffix, "tief");
            paragraph.AddText(" = V");
            paragraph.AddFormattedText("Rk,s,M" + suffix, "tief");
            paragraph.AddText(" / ");
            // Letters set in the "symbol" style are the Greek-letter factors of the formula. Here
            // it is the partial factor on the resistance.
            paragraph.AddFormattedText("g", "symbol");
            paragraph.AddFormattedText("M,s" + suffix, "tief");
            paragraph.AddSpace(10);
            paragraph.AddText(" V");
            paragraph.AddFormattedText("Rk,s,M" + suffix, "tief");
            paragraph.AddText(" = ");
            paragraph.AddFormattedText("a", "symbol");
            paragraph.AddFormattedText("M", "tief");
            paragraph.AddText(" · ");
            paragraph.AddText("M");
            paragraph.AddFormattedText("Rk,s" + suffix, "tief");
            paragraph.AddText(" / ");
            paragraph.AddText("l");
            paragraph.AddFormattedText("a", "tief");
            paragraph.AddSpace(10);
            paragraph.AddText("M");
            paragraph.AddFormattedText("Rk,s" + suffix, "tief");
            paragraph.AddText(" = M");
            paragraph.AddFormattedText("0", "hoch");
            paragraph.AddFormattedText("Rk,s" + suffix, "tief");
            // The moment reduction term uses the absolute value of the design tension N divided by
            // F⁰Rd.
            paragraph.AddText(" · (1 - |N");
            paragraph.AddFormattedText("Ed" + suffix, "tief");
            paragraph.AddText("| / F");
            paragraph.AddFormattedText("0", "hoch");
            paragraph.AddFormattedText("Rd" + suffix, "tief");
            paragraph.AddText(")");

            //Empty row for twice border width
            row = printingtable.AddRow();
            row.Height = (Unit)"2mm";
            row.HeightRule = RowHeightRule.Exactly;

            // Header cells start at index 1, so data lines up with the value columns and the 1 mm
            // spacer column stays empty.
            cellzaehler = 1;
            row = printingtable.AddRow();
            paragraph = row.Cells[cellzaehler].AddParagraph();
            row.Cells[cellzaehler].Borders.Bottom.Visible = true;
            cellzaehler++;
            paragraph.AddText("V");
            // The number of the governing anchor (MassgDuebelNrM) is set as a superscript on V,
            // marking which anchor the summary values belong to.
            paragraph.AddFormattedText(printingEinwirkung.Ergebnis.MassgDuebelNrM.ToString(), "hoch");
            paragraph.AddFormattedText("Ed" + suffix, "tief");
            paragraph.AddLineBreak();
            paragraph.AddText(" [" + PrintLanguage["kN"].ToString() + "]");
            paragraph = row.Cells[cellzaehler].AddParagraph();
            row.Cells[cellzaehler].Borders.Bottom.Visible = true;
            cellzaehler++;
            paragraph.AddText("V");
            paragraph.AddFormattedText("Rd,s,M" + suffix, "tief");
            paragraph.AddText(" [" + PrintLanguage["kN"].ToString() + "]");
            paragraph = row.Cells[cellzaehler].AddParagraph();
            row.Cells[cellzaehler].Borders.Bottom.Visible = true;
            cellzaehler++;
            paragraph.AddText("V");
            paragraph.AddFormattedText("Rk,s,M" + suffix, "tief");
            paragraph.AddText(" [" + PrintLanguage["kN"].ToString() + "]");
            paragraph = row.Cells[cellzaehler].AddParagraph();
            row.Cells[cellzaehler].Borders.Bottom.Visible = true;
            cellzaehler++;
            paragraph.AddFormattedText("a", "symbol");
            paragraph.AddFormattedText("M", "tief");
            paragraph = row.Cells[cellzaehler].AddParagraph();
            row.Cells[cellzaehler].Borders.Bottom.Visible = true;
            cellzaehler++;
            paragraph.AddText("l");
            paragraph.AddFormattedText("a", "tief");
            paragraph.AddLineBreak();
            paragraph.AddText(" [" + PrintLanguage["mm"].ToString() + "]");
            paragraph = row.Cells[cellzaehler].AddParagraph();
            row.Cells[cellzaehler].Borders.Bottom.Visible = true;
            cellzaehler++;
            paragraph.AddText("M");
            paragraph.AddFormattedText("0", "hoch");
            paragraph.AddFormattedText("Rk,s" + suffix, "tief");
            paragraph.AddText(" [" + PrintLanguage["kNm"].ToString() + "]");
            // With exactly one anchor, an extra NEd column is added here. The value row below adds
            // the matching cell under the same condition, so both rows keep the same column order.
            if (MainWindow.mainViewModel.DuebelListe.Count() == 1)
            {
                paragraph = row.Cells[cellzaehler].AddParagraph();
                row.Cells[cellzaehler].Borders.Bottom.Visible = true;
                cellzaehler++;
                paragraph.AddText("N");
                paragraph.AddFormattedText("Ed" + suffix, "tief");
                paragraph.AddLineBreak();
                paragraph.AddText(" [" + PrintLanguage["kN"].ToString() + "]");
            }
            // After the optional column, cellzaehler is 8 or 9, so the last header lands in column
            // 9 or 10. Both fit within the twelve value columns.
            paragraph = row.Cells[cellzaehler].AddParagraph();
            row.Cells[cellzaehler].Borders.Bottom.Visible = true;
            cellzaehler++;
            paragraph.AddText("F");
            paragraph.AddFormattedText("Rd" + suffix, "tief");
            paragraph.AddText(" [" + PrintLanguage["kN"].ToString() + "]");
            paragraph = row.Cells[cellzaehler].AddParagraph();
            row.Cells[cellzaehler].Borders.Bottom.Visible = true;
            cellzaehler++;
            paragraph.AddFormattedText("g", "symbol");
            paragraph.AddFormattedText("M,s" + suffix, "tief");
            paragraph = row.Cells[cellzaehler].AddParagraph();
            row.Cells[cellzaehler].Borders.Bottom.Visible = true;
            cellzaehler++;
            paragraph.AddFormattedText("b", "symbol");
            paragraph.AddFormattedText("V,s,M" + suffix, "tief");

            // The value row restarts at cell 1 and must follow the header order exactly. Any
            // column added or removed above needs the same change here.
            cellzaehler = 1;
            row = printingtable.AddRow();
            paragraph = row.Cells[cellzaehler].AddParagraph();
            cellzaehler++;
            paragraph.AddText(printingEinwirkung.Ergebnis.VresM.ToString("0.00"));
            paragraph = row.Cells[cellzaehler].AddParagraph();
            cellzaehler++;
            paragraph.AddText(printingEinwirkung.Ergebnis.VRdsM.ToString("0.00"));
            paragraph = row.Cells[cellzaehler].AddParagraph();
            cellzaehler++;
            paragraph.AddText(printingEinwirkung.Ergebnis.VRksM.ToString("0.00"));
            paragraph = row.Cells[cellzaehler].AddParagraph();
            cellzaehler++;
            // Unlike the other values, the alpha factor comes from ivm instead of the result
            // object.
            paragraph.AddText(ivm.AlphaText.ToString("0.00"));
            paragraph = row.Cells[cellzaehler].AddParagraph();
            cellzaehler++;
            paragraph.AddText(printingEinwirkung.Ergebnis.Hebelarm.ToString("0.00"));
            paragraph = row.Cells[cellzaehler].AddParagraph();
            cellzaehler++;
            paragraph.AddText(printingEinwirkung.Ergebnis.M0Rks.ToString("0.00"));
            if (MainWindow.mainViewModel.DuebelListe.Count() == 1)
            {
                paragraph = row.Cells[cellzaehler].AddParagraph();
                cellzaehler++;
                // In the single-anchor case, the design tension is the first and only entry of
                // NEdi.
                paragraph.AddText(printingEinwirkung.Ergebnis.NEdi[0].ToString("0.00"));
            }
            paragraph = row.Cells[cellzaehler].AddParagraph();
            cellzaehler++;
            // FRd comes from the governing total concrete breakout result,
            // MassgBetonausbruchGesamt.
            paragraph.AddText(printingEinwirkung.Ergebnis.MassgBetonausbruchGesamt.FRd.ToString("0.00"));
            paragraph = row.Cells[cellzaehler].AddParagraph();
            cellzaehler++;
            paragraph.AddText(printingEinwirkung.Ergebnis.GammaMsM.ToString("0.00"));
            paragraph = row.Cells[cellzaehler].AddParagraph();
            cellzaehler++;
            // The utilisation ratio is printed with three decimals. Values above 1 use the red
            // bold style, and values up to and including 1 use black bold. For example, 1.004 is
            // red and 1.000 is black.
            if (printingEinwirkung.Ergebnis.StatusVdsM > 1)
            {
                paragraph.AddFormattedText(printingEinwirkung.Ergebnis.StatusVdsM.ToString("0.000"), "redB");
            }
            else
            {
                paragraph.AddFormattedText(printingEinwirkung.Ergebnis.StatusVdsM.ToString("0.000"), "blackB");
            }



            //Tabelle nach untern an die Nachweise anhängen
            if (MainWindow.mainViewModel.DuebelListe.Count() > 1)
            {
                // With more than one anchor, one extra row spanning all 14 columns holds a nested
                // table listing every anchor's values.
                Row rowBelastung;
                rowBelastung = printingtable.AddRow();
                rowBelastung.Cells[0].MergeRight = 13;

                // The nested table sits inside the merged cell. max is how many 15 mm columns fit
                // in the page width, minus one for the label column. For example, about 170 mm /
                // 15 mm gives 11, so max is 10. zeilenAnzahl is the count of bands needed: 23
                // anchors with max 10 give ceil(2.3) = 3.
                Table table1 = rowBelastung.Cells[0].Elements.AddTable();
                //max Anzahl von Ankern, die nebeneinander in die Tabelle passen
                int max = (int)(pagewidth / pnlwidth) - 1;
                //Anzahl der Zeilen, die es in der Tabelle geben wird. (Berechnung aufgrund der Anzahl Anker / max)
                int zeilenAnzahl = Convert.ToInt32(Math.Ceiling(Convert.ToDouble(MainWindow.mainViewModel.DuebelListe.Count()) / Convert.ToDouble(max)));

                table1.Borders.Visible = tableVisible;

                //Wert für padding einfügen
                //--------------------------------------------------
                table1.TopPadding = 2;
                table1.BottomPadding = 2;
                table1.Format.Font.Size = 8;
                //--------------------------------------------------

                column = table1.AddColumn();
                // The label column is 16 mm and the first anchor column 14 mm, so together they
                // take the 30 mm of two regular columns.
                column.Width = (Unit)"16mm";
                column.Format.Alignment = ParagraphAlignment.Center;
                column = table1.AddColumn();
                column.Width = (Unit)"14mm";
                column.Format.Alignment = ParagraphAlignment.Center;

                // The loop starts at 2 because the 14 mm column already serves the first anchor.
                // This gives min(count, max) anchor columns in total.
                for (int i = 2; i <= Math.Min(MainWindow.mainViewModel.DuebelListe.Count(), max); ++i)
                {
                    column = table1.AddColumn();
                    column.Width = (Unit)"15mm";
                    column.Format.Alignment = ParagraphAlignment.Center;
                }

                // Anchor count for the first band. At the end of each band it is recomputed as
                // min(count − (band + 1) × max, max). For example, 23 anchors with max 10 give 10,
                // then 10, then 3.
                int length = Math.Min(MainWindow.mainViewModel.DuebelListe.Count(), max);
                // Each pass writes one band: a spacer row followed by six rows (anchor numbers,
                // NEd, VEd, VRd,s,M, FRd, beta). Each band reuses the same columns.
                for (int zeilenZaehler = 0; zeilenZaehler < zeilenAnzahl; zeilenZaehler++)
                {
                    //Empty row for twice border width
                    row = table1.AddRow();
                    // Spacer row, held at exactly 2 mm, before each band.
                    row.Height = (Unit)"2mm";
                    row.HeightRule = RowHeightRule.Exactly;

                    cellzaehler = 0;
                    row = table1.AddRow();
                    paragraph = row.Cells[cellzaehler].AddParagraph();
                    row.Cells[cellzaehler].Borders.Bottom.Visible = true;
                    cellzaehler++;
                    paragraph.AddText(PrintLanguage["Anker_Nr"].ToString());

                    for (int i = 1; i <= length; ++i)
                    {
                        paragraph = row.Cells[cellzaehler].AddParagraph();
                        row.Cells[cellzaehler].Borders.Bottom.Visible = true;
                        cellzaehler++;
                        // zeilenZaehler * max + i − 1 maps the band's column i to the anchor's
                        // position in the list. For example, band 1, column 3 with max 10 gives
                        // index 12.
                        paragraph.AddText(MainWindow.mainViewModel.DuebelListe[zeilenZaehler * max + i - 1].DuebelNummer.ToString());
                    }

                    row = table1.AddRow();
                    cellzaehler = 0;
                    paragraph = row.Cells[cellzaehler].AddParagraph();
                    cellzaehler++;
                    paragraph.AddText("N");
                    paragraph.AddFormattedText("Ed" + suffix, "tief");
                    paragraph.AddText(" [" + PrintLanguage["kN"].ToString() + "]");
                    for (int i = 1; i <= length; ++i)
                    {
                        paragraph = row.Cells[cellzaehler].AddParagraph();
                        cellzaehler++;
                        // Per-anchor design tension. It uses the same index as the anchor number,
                        // so NEdi must be ordered like DuebelListe.
                        paragraph.AddText(printingEinwirkung.Ergebnis.NEdi[zeilenZaehler * max + i - 1].ToString("0.00"));
                    }

                    row = table1.AddRow();
                    cellzaehler = 0;
                    paragraph = row.Cells[cellzaehler].AddParagraph();
                    cellzaehler++;
                    paragraph.AddText("V");
                    paragraph.AddFormattedText("Ed" + suffix, "tief");
                    paragraph.AddText(" [" + PrintLanguage["kN"].ToString() + "]");
                    for (int i = 1; i <= length; ++i)
                    {
                        paragraph = row.Cells[cellzaehler].AddParagraph();
                        cellzaehler++;
                        // Per-anchor resultant shear comes from VResdi, using the same list order.
                        paragraph.AddText(printingEinwirkung.Ergebnis.VResdi[zeilenZaehler * max + i - 1].ToString("0.00"));
                    }

                    row = table1.AddRow();
                    cellzaehler = 0;
                    paragraph = row.Cells[cellzaehler].AddParagraph();
                    cellzaehler++;
                    paragraph.AddText("V");
                    paragraph.AddFormattedText("Rd,s,M" + suffix, "tief");
                    paragraph.AddText(" [" + PrintLanguage["kN"].ToString() + "]");
                    for (int i = 1; i <= length; ++i)
                    {
                        paragraph = row.Cells[cellzaehler].AddParagraph();
                        cellzaehler++;
                        // Per-anchor lever-arm shear resistance, taken from VRdsMi.
                        paragraph.AddText(printingEinwirkung.Ergebnis.VRdsMi[zeilenZaehler * max + i - 1].ToString("0.00"));
                    }

                    row = table1.AddRow();
                    cellzaehler = 0;
                    paragraph = row.Cells[cellzaehler].AddParagraph();
                    cellzaehler++;
                    paragraph.AddText("F");
                    paragraph.AddFormattedText("Rd" + suffix, "tief");
                    paragraph.AddText(" [" + PrintLanguage["kN"].ToString() + "]");
                    for (int i = 1; i <= length; ++i)
                    {
                        paragraph = row.Cells[cellzaehler].AddParagraph();
                        cellzaehler++;
                        // The same FRd value is repeated under every anchor, since it comes from
                        // the single governing breakout result and not from a per-anchor array.
                        paragraph.AddText(printingEinwirkung.Ergebnis.MassgBetonausbruchGesamt.FRd.ToString("0.00"));
                    }

                    row = table1.AddRow();
                    cellzaehler = 0;
                    paragraph = row.Cells[cellzaehler].AddParagraph();
                    cellzaehler++;
                    paragraph.AddFormattedText("b", "Symbol");
                    paragraph.AddFormattedText("V,s,M" + suffix, "tief");
                    for (int i = 1; i <= length; ++i)
                    {
                        paragraph = row.Cells[cellzaehler].AddParagraph();
                        cellzaehler++;
                        // Per-anchor utilisation, shown with three decimals. A cell is bold when
                        // dEquals finds it matches the governing StatusVdsM, which marks the
                        // anchor that sets the summary value.
                        paragraph.AddText(printingEinwirkung.Ergebnis.StatusVdsMi[zeilenZaehler * max + i - 1].ToString("0.000"));
                        if (dEquals(printingEinwirkung.Ergebnis.StatusVdsMi[zeilenZaehler * max + i - 1], printingEinwirkung.Ergebnis.StatusVdsM))
                        {
                            paragraph.Format.Font.Bold = true;
                        }
                    }

                    //Längenberechnung für die nächste Tabelle
                    length = Math.Min(MainWindow.mainViewModel.DuebelListe.Count() - (zeilenZaehler * max + max), max);
                }
            }

            // KeepWith on the first spacer row equals the count of rows after it, so MigraDoc
            // keeps the whole table, nested band table included, together on one page.
            firstRow.KeepWith = printingtable.Rows.Count - 1;

        }



        /// <summary>
        /// Builds the redundancy check table. It shows the resultant anchor load against the limit
        /// set by the selected redundancy rule, as one or two rows depending on that rule.
        /// </summary>
        public static void print73_Nachweis_Redundanz(Document document)
        {
            // Usable width of the last section, computed the same way as in the lever-arm table.
            double pagewidth = (double)document.LastSection.PageSetup.PageWidth - (double)document.LastSection.PageSetup.LeftMargin - (double)document.LastSection.PageSetup.RightMargin;
            // Same suffix rule as the lever-arm table: ",eq" for Id 1, ",fi" for Id 2, and empty
            // for any other Id.
            string suffix = "";
            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
            {
                suffix = ",eq";
            }
            else if (printingEinwirkung.SelectedEinwirkung.Id == 2)
            {
                suffix = ",fi";
            }

            Table printingtable = document.LastSection.AddTable();
            printingtable.Borders.Visible = tableVisible;
            printingtable.TopPadding = 2;
            printingtable.BottomPadding = 2;
            printingtable.Format.Font.Size = 8;
            Column column;
            column = printingtable.AddColumn();
            // As before, the temporary 176 mm and 15 mm widths only serve to derive columnWidth
            // and pnlwidth. 1 mm + 35 mm + 7 × 20 mm = 176 mm, so the last column takes the rest
            // of the page.
            column.Width = (Unit)"176mm";
            double columnWidth = pagewidth - (double)column.Width;
            column.Width = (Unit)"15mm";
            double pnlwidth = (double)column.Width;
            column.Width = (Unit)"1mm";
            column.Format.Alignment = ParagraphAlignment.Left;
            // A 35 mm column for the row labels, wide enough for the localized
            // count-of-fastening-points heading.
            column = printingtable.AddColumn();
            column.Width = (Unit)"35mm";
            column.Format.Alignment = ParagraphAlignment.Center;
            // Seven 20 mm columns for the load, limit and ratio values. Only three of them are
            // filled below.
            for (int i = 0; i < 7; ++i)
            {
                column = printingtable.AddColumn();
                column.Width = (Unit)"20mm";
                column.Format.Alignment = ParagraphAlignment.Center;
            }
            // The tenth column takes the leftover width, so MergeRight 9 below spans all ten
            // columns.
            column = printingtable.AddColumn(columnWidth);

            //Empty row for twice border width
            Row row = printingtable.AddRow();
            // Leading 2 mm spacer row. It is later tied to all following rows through KeepWith.
            row.Height = (Unit)"2mm";
            row.HeightRule = RowHeightRule.Exactly;

            Row row5;
            row5 = printingtable.AddRow();
            row5.Cells[0].MergeRight = 9;
            Paragraph paragraph5;
            paragraph5 = row5.Cells[0].AddParagraph();
            // Formula line: F with superscript g and subscript Ed must not exceed F with subscript
            // Ed,lim, and it is defined as the root of the sum of squares of the tension N and the
            // two shear components V.
            paragraph5.AddText("F");
            paragraph5.AddFormattedText("g", "hoch");
            paragraph5.AddFormattedText("Ed" + suffix, "tief");
            paragraph5.AddText(" ≤ F");
            paragraph5.AddFormattedText("Ed,lim" + suffix, "tief");
            paragraph5.AddSpace(10);
            paragraph5.AddText("F");
            paragraph5.AddFormattedText("g", "hoch");
            paragraph5.AddFormattedText("Ed" + suffix, "tief");
            paragraph5.AddText(" =  ");

            Font font;
            // The square root sign U+221A is set in an explicit Tahoma font object rather than
            // through a named style.
            font = new Font("Tahoma");
            paragraph5.AddFormattedText("\u221A", font);

            // The combining character U+035E, in the "ueberstrich" style, sits between the
            // radicand's characters to draw a bar over them that extends the root sign.
            paragraph5.AddFormattedText("\u035E", "ueberstrich");
            paragraph5.AddText("N");
            paragraph5.AddFormattedText("\u035E", "ueberstrich");
            paragraph5.AddFormattedText("z,", "tief");
            paragraph5.AddFormattedText("\u035E", "ueberstrich");
            paragraph5.AddFormattedText("E", "tief");
            paragraph5.AddFormattedText("\u035E", "ueberstrich");
            paragraph5.AddFormattedText("d", "tief");
            paragraph5.AddFormattedText("\u035E", "ueberstrich");
            paragraph5.AddFormattedText("2", "hoch");
            paragraph5.AddFormattedText("\u035E", "ueberstrich");
            paragraph5.AddText(" ");
            paragraph5.AddFormattedText("\u035E", "ueberstrich");
            paragraph5.AddText("+");
            paragraph5.AddFormattedText("\u035E", "ueberstrich");
            paragraph5.AddText(" ");
            paragraph5.AddFormattedText("\u035E", "ueberstrich");
            paragraph5.AddText("V");
            paragraph5.AddFormattedText("\u035E", "ueberstrich");
            paragraph5.AddFormattedText("x,", "tief");
            paragraph5.AddFormattedText("\u035E", "ueberstrich");
            paragraph5.AddFormattedText("E", "tief");
            paragraph5.AddFormattedText("\u035E", "ueberstrich");
            paragraph5.AddFormattedText("d", "tief");
            paragraph5.AddFormattedText("\u035E", "ueberstrich");
            paragraph5.AddFormattedText("2", "hoch");
            paragraph5.AddFormattedText("\u035E", "ueberstrich");
            paragraph5.AddText(" ");
            paragraph5.AddText("+");
            paragraph5.AddFormattedText("\u035E", "ueberstrich");
            paragraph5.AddText(" ");
            paragraph5.AddFormattedText("\u035E", "ueberstrich");
            paragraph5.AddText("V");
            paragraph5.AddFormattedText("\u035E", "ueberstrich");
            paragraph5.AddFormattedText("y,", "tief");
            paragraph5.AddFormattedText("\u035E", "ueberstrich");
            paragraph5.AddFormattedText("E", "tief");
            paragraph5.AddFormattedText("\u035E", "ueberstrich");
            paragraph5.AddFormattedText("d", "tief");
            paragraph5.AddFormattedText("\u035E", "ueberstrich");
            // The formula ends with the squared y-shear term. No closing bar character follows it.
            paragraph5.AddFormattedText("2", "hoch");




            //Empty row for twice border width
            Row spacerRow = printingtable.AddRow();
            // A 2 mm spacer row, held exact, separates the formula from the header row.
            spacerRow.Height = (Unit)"2mm";
            spacerRow.HeightRule = RowHeightRule.Exactly;

            Row row1;
            // Header cells start at index 1 and leave the 1 mm spacer column empty. They fill the
            // 35 mm label column and the first three 20 mm columns.
            int cellzaehler = 1;
            row1 = printingtable.AddRow();
            Paragraph paragraph1;
            paragraph1 = row1.Cells[cellzaehler].AddParagraph();
            row1.Cells[cellzaehler].Borders.Bottom.Visible = true;
            cellzaehler++;
            // The label column heading is followed by a line break, which keeps the header at two
            // lines like the cells with a unit line.
            paragraph1.AddText(PrintLanguage["Anzahl_der_Befestigungspunkte"].ToString());
            paragraph1.AddLineBreak();
            //-----------------
            paragraph1 = row1.Cells[cellzaehler].AddParagraph();
            row1.Cells[cellzaehler].Borders.Bottom.Visible = true;
            cellzaehler++;
            paragraph1.AddText("F");
            paragraph1.AddFormattedText("g", "hoch");
            paragraph1.AddFormattedText("Ed" + suffix, "tief");
            paragraph1.AddLineBreak();
            paragraph1.AddText(" [" + PrintLanguage["kN"].ToString() + "]");
            paragraph1 = row1.Cells[cellzaehler].AddParagraph();
            row1.Cells[cellzaehler].Borders.Bottom.Visible = true;
            cellzaehler++;
            paragraph1.AddText("F");
            paragraph1.AddFormattedText("Ed,lim" + suffix, "tief");
            paragraph1.AddText(" [" + PrintLanguage["kN"].ToString() + "]");
            paragraph1 = row1.Cells[cellzaehler].AddParagraph();
            row1.Cells[cellzaehler].Borders.Bottom.Visible = true;
            cellzaehler++;
            // The ratio column heading is beta with subscript "lim", plus the action suffix.
            paragraph1.AddFormattedText("b", "symbol");
            paragraph1.AddFormattedText("lim" + suffix, "tief");





            // SelectedRedundantLimit Id 0 prints two fixed cases, with limits 3 and 2 for n₁ ≥ 4
            // and n₁ = 3. Any other Id prints one row with the computed n₁ and limit from the
            // results.
            if (MainWindow.mainViewModel.InputViewModel.SelectedRedundantLimit.Id == 0)
            {


                cellzaehler = 1;
                Row row2;
                row2 = printingtable.AddRow();
                Paragraph paragraph2;
                paragraph2 = row2.Cells[cellzaehler].AddParagraph();
                cellzaehler++;
                paragraph2.AddText("n");
                paragraph2.AddFormattedText("1", "tief");
                // n₁ ≥ 4 case: the same FgEd load is set against the fixed limit 3, printed as
                // "3.00".
                paragraph2.AddText("  ≥  4");
                paragraph2 = row2.Cells[cellzaehler].AddParagraph();
                cellzaehler++;
                paragraph2.AddText(printingEinwirkung.Ergebnis.FgEd.ToString("0.00"));
                paragraph2 = row2.Cells[cellzaehler].AddParagraph();
                cellzaehler++;
                paragraph2.AddText(3.ToString("0.00"));
                paragraph2 = row2.Cells[cellzaehler].AddParagraph();
                cellzaehler++;
                // Ratio for the limit of 3. It is red bold above 1 and black bold otherwise.
                if (printingEinwirkung.Ergebnis.StatusFgEd_3kN > 1)
                {
                    paragraph2.AddFormattedText(printingEinwirkung.Ergebnis.StatusFgEd_3kN.ToString("0.000"), "redB");
                }
                else
                {
                    paragraph2.AddFormattedText(printingEinwirkung.Ergebnis.StatusFgEd_3kN.ToString("0.000"), "blackB");
                }


                cellzaehler = 1;
                Row row3;
                row3 = printingtable.AddRow();
                Paragraph paragraph3;
                paragraph3 = row3.Cells[cellzaehler].AddParagraph();
                cellzaehler++;
                paragraph3.AddText("n");
                paragraph3.AddFormattedText("1", "tief");
                paragraph3.AddText(" = 3");
                paragraph3 = row3.Cells[cellzaehler].AddParagraph();
                cellzaehler++;
                paragraph3.AddText(printingEinwirkung.Ergebnis.FgEd.ToString("0.00"));
                paragraph3 = row3.Cells[cellzaehler].AddParagraph();
                cellzaehler++;
                // n₁ = 3 case: the limit drops to 2, printed as "2.00", with its own ratio
                // StatusFgEd_2kN.
                paragraph3.AddText(2.ToString("0.00"));
                paragraph3 = row3.Cells[cellzaehler].AddParagraph();
                cellzaehler++;
                if (printingEinwirkung.Ergebnis.StatusFgEd_2kN > 1)
                {
                    paragraph3.AddFormattedText(printingEinwirkung.Ergebnis.StatusFgEd_2kN.ToString("0.000"), "redB");
                }
                else
                {
                    paragraph3.AddFormattedText(printingEinwirkung.Ergebnis.StatusFgEd_2kN.ToString("0.000"), "blackB");
                }
            }
            else
            {
                // Computed case: a single row using Anzahl_n1, Fedlim and StatusFgEd from the
                // result object.
                cellzaehler = 1;
                Row row4;
                row4 = printingtable.AddRow();
                Paragraph paragraph4;
                paragraph4 = row4.Cells[cellzaehler].AddParagraph();
                cellzaehler++;
                paragraph4.AddText("n");
                paragraph4.AddFormattedText("1", "tief");
                paragraph4.AddText("  ≥  ");
                // Anzahl_n1 is printed with plain ToString, so it appears without a fixed number
                // of decimals.
                paragraph4.AddText(printingEinwirkung.Ergebnis.Anzahl_n1.ToString());
                paragraph4 = row4.Cells[cellzaehler].AddParagraph();
                cellzaehler++;
                paragraph4.AddText(printingEinwirkung.Ergebnis.FgEd.ToString("0.00"));
                paragraph4 = row4.Cells[cellzaehler].AddParagraph();
                cellzaehler++;
                paragraph4.AddText(printingEinwirkung.Ergebnis.Fedlim.ToString("0.00"));
                paragraph4 = row4.Cells[cellzaehler].AddParagraph();
                cellzaehler++;
                // Same colour rule as the fixed cases: above 1 is red bold, and up to and
                // including 1 is black bold.
                if (printingEinwirkung.Ergebnis.StatusFgEd > 1)
                {
                    paragraph4.AddFormattedText(printingEinwirkung.Ergebnis.StatusFgEd.ToString("0.000"), "redB");
                }
                else
                {
                    paragraph4.AddFormattedText(printingEinwirkung.Ergebnis.StatusFgEd.ToString("0.000"), "blackB");
                }

            }

            // Keeps the leading spacer row with all later rows, so the formula, header and one or
            // two value rows are not split across pages.
            row.KeepWith = printingtable.Rows.Count - 1;
        }
    }
}
