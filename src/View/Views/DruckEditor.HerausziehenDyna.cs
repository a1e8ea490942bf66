/*
 * Builds the pull-out sections of a printed anchor design report as MigraDoc tables appended to
 * the document's last section. Each static method reads the shared print state: the selected
 * action and its results in printingEinwirkung, the anchor list of MainWindow.mainViewModel, the
 * PrintLanguage text lookup and the tableVisible border flag. None of them writes back into that
 * state. All three lay out a 14-column grid: a 1mm indent column, twelve 15mm columns and a last
 * column that takes the rest of the usable width, so that a cell with MergeRight = 13 spans a
 * whole line. One method prints only a heading and a note that no check is needed, while the other
 * two print the governing formula followed by tables of loads, resistances and utilizations, and
 * each table opens with a 2mm spacer row that is finally told to keep with every later row.
 */
using AnchorDesign.Backend;
using MigraDoc.DocumentObjectModel;
using MigraDoc.DocumentObjectModel.Tables;
using System;
using System.Linq;
using System.Windows;
using MigraDoc.DocumentObjectModel.Shapes.Charts;
using System.Windows.Controls;
using MigraDoc.Rendering;
using System.Collections.ObjectModel;
using MigraDoc.Rendering.ChartMapper;

namespace AnchorDesign.View.Views
{
    /// <summary>
    /// Interaktionslogik für DruckEditor.xaml
    /// </summary>
    public partial class DruckEditor : Window
    {
        /// <summary>
        /// Prints the pull-out heading followed by a single line stating that no verification is
        /// required, so the section contains a title and a note but no formula or values.
        /// </summary>
        public static void print344_Herausziehen_ohneNachweis(Document document)
        {
            // Usable text width between the margins. The Unit subtraction is converted to double
            // through MigraDoc's implicit conversion, so the value is in points, the same unit the
            // column widths below are converted to.
            double text = document.LastSection.PageSetup.PageWidth - document.LastSection.PageSetup.LeftMargin - document.LastSection.PageSetup.RightMargin;

            Table table = document.LastSection.AddTable();
            // Border visibility comes from the shared tableVisible flag, so every table printed by
            // this class switches its grid lines on or off together.
            table.Borders.Visible = tableVisible;
            table.TopPadding = 2;
            table.BottomPadding = 2;
            table.Format.Font.Size = 8;
            // Keeps the whole table on one page instead of letting the heading and the note split
            // across a page break.
            table.KeepTogether = true;

            // Narrow indent column; in this method it is only the start cell of the merged rows.
            Column column = table.AddColumn();
            column.Width = "1mm";
            column.Format.Alignment = ParagraphAlignment.Left;
            for (int counter = 1; counter <= 12; counter++)
            {
                column = table.AddColumn();
                column.Width = "15mm";
                column.Format.Alignment = ParagraphAlignment.Center;
            }
            // The last column is first set to 181mm, which equals the 1mm column plus twelve 15mm
            // columns, so that this width can be converted to points and subtracted from the
            // usable width.
            column = table.AddColumn();
            column.Width = "181mm";
            // Worked example: with a usable width of 190mm the last column gets 190 − 181 = 9mm,
            // so the fourteen columns together fill the text width exactly.
            double lastColumnWidth2 = text - column.Width;
            column.Width = lastColumnWidth2;

            // Leerzeile
            Row leerzeile = table.AddRow();
            leerzeile.Height = "2mm";
            // Exactly pins the spacer at 2mm, so it does not grow to fit the font and padding
            // settings of the table.
            leerzeile.HeightRule = RowHeightRule.Exactly;

            // Abschnititstitel
            Row row = table.AddRow();
            // MergeRight = 13 joins cell 0 with the thirteen cells to its right, so the heading
            // spans all fourteen columns.
            row.Cells[0].MergeRight = 13;
            row.Height = "8mm";
            row.VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;
            Paragraph paragraph = row.Cells[0].AddParagraph();
            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
            {
                paragraph.AddText($"{PrintLanguage["Herausziehen_des_Befestigungselementes"]} ({PrintLanguage["EN1992_4_2018"]}, {PrintLanguage["Kapitel"]} 7.2.1.5 & {PrintLanguage["Anhang"]} C)");
            }
            else if (printingEinwirkung.SelectedEinwirkung.Id == 2)
            {
                paragraph.AddText($"{PrintLanguage["Herausziehen_des_Befestigungselementes"]} ({PrintLanguage["EN1992_4_2018"]}, {PrintLanguage["Kapitel"]} 7.2.1.5 & {PrintLanguage["Anhang"]} D)");
            }
            else
            {
                paragraph.AddText($"{PrintLanguage["Herausziehen_des_Befestigungselementes"]} ({PrintLanguage["EN1992_4_2018"]}, {PrintLanguage["Kapitel"]} 7.2.1.5)");
            }
            paragraph.Format.Font.Bold = true;


            // Bedingung -> kein Nachweis erforderlich
            row = table.AddRow();
            // Merged over the full width like the heading, so the long sentence wraps across the
            // whole text area.
            row.Cells[0].MergeRight = 13; 
            paragraph = row.Cells[0].AddParagraph();
            paragraph.AddText($"{PrintLanguage["Es_ist_kein_Nachweis_erforderlich."]} {PrintLanguage["Gemaess_Europaeisch_Technischer_Bewertung_ist_Herausziehen_nicht_massgebend."]}");


            // The spacer is row 0, so Rows.Count − 1 is the number of rows after it; KeepWith ties
            // the spacer to all of them, so it is never left alone at the foot of a page.
            leerzeile.KeepWith = table.Rows.Count - 1;
        }
        /// <summary>
        /// Prints the pull-out check for repeated loading: a heading, a row comparing the anchor
        /// load with the resistance together with the load-cycle range, a row with the resistance
        /// formulas, and then a header row plus one value row for each anchor in the list.
        /// </summary>
        public static void print342_Herausziehen_Dyna_VMZ(Document document)
        {
            double text = document.LastSection.PageSetup.PageWidth - document.LastSection.PageSetup.LeftMargin - document.LastSection.PageSetup.RightMargin;

            Table table = document.LastSection.AddTable();
            table.Borders.Visible = tableVisible;
            table.TopPadding = 2;
            table.BottomPadding = 2;
            table.Format.Font.Size = 8;
            table.KeepTogether = true;

            Column column = table.AddColumn();
            column.Width = "1mm";
            column.Format.Alignment = ParagraphAlignment.Left;
            for (int counter = 1; counter <= 12; counter++)
            {
                column = table.AddColumn();
                column.Width = "15mm";
                column.Format.Alignment = ParagraphAlignment.Center;
            }
            column = table.AddColumn();
            column.Width = "181mm";
            double lastColumnWidth2 = text - column.Width;
            column.Width = lastColumnWidth2;

            Row row;
            // Leerzeile
            Row leerzeile = table.AddRow();
            leerzeile.Height = "2mm";
            leerzeile.HeightRule = RowHeightRule.Exactly;

            // Abschnititstitel bzw. Kapitel 2.2
            row = table.AddRow();
            row.Cells[0].MergeRight = 13;
            row.Height = "8mm";
            row.VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;
            Paragraph paragraph = row.Cells[0].AddParagraph();
            paragraph.AddText($"{PrintLanguage["Herausziehen_des_Befestigungselementes"]} ({PrintLanguage["EOTA_TR061_2018"]}, {PrintLanguage["Kapitel"]} 2.2)");
            paragraph.Format.Font.Bold = true;

            // Collects the anchors whose StatusNdsi entry is positive. Only the size of this
            // collection is used here: more than one such anchor turns on the tension distribution
            // factor in the formula and in the table.
            var Psi2Dis = new ObservableCollection<Duebel>();
            // Position i is used both in DuebelListe and in the result arrays, so these lists are
            // expected to be in the same order and to have at least as many result entries as
            // anchors.
            for (int i = 0; i < MainWindow.mainViewModel.DuebelListe.Count(); i++)
            {
                if (printingEinwirkung.Ergebnis.StatusNdsi[i] > 0)
                {
                    Psi2Dis.Add(MainWindow.mainViewModel.DuebelListe[i]);
                }
            }
            row = table.AddRow();
            row.Cells[0].MergeRight = 13;

            // Vergleich DnEd und yFN DnRd,p,n
            paragraph = row.Cells[0].AddParagraph();
            // NEd
            paragraph.AddFormattedText("D", "symbol");
            // Formulas are assembled piece by piece: the letters styled "symbol" stand for the
            // formula symbols named in the comments, and the indices go into runs styled "tief".
            paragraph.AddText("N");
            paragraph.AddFormattedText("Ed", "tief");
            paragraph.AddText(" ≤ ");
            // yFN
            if (Psi2Dis.Count() > 1)
            {
                // The factor is written before the resistance only when the distribution factor
                // applies, which matches the optional table column further down.
                paragraph.AddFormattedText("y", "symbol");
                paragraph.AddFormattedText("FN", "tief");
                paragraph.AddText(" · ");
            }
            // NRd,p,n
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("N");
            paragraph.AddFormattedText("Rd,p,E,n", "tief");

            // Ten spaces separate the inequality from the load-cycle condition on the same line.
            paragraph.AddSpace(10);

            // Bedingung
            switch (printingEinwirkung.Ergebnis.LastZyklus)
            {
                // LastZyklus selects the range of load cycles n printed after the check. Values 1
                // to 7 print an upper bound, 8 prints "more than one million" and 0 prints n = 1.
                // Any other value adds no text.
                case 8:
                    paragraph.AddText($"n > 1 000 000");
                    break;
                case 7:
                    paragraph.AddText($"n ≤ 1 000 000");
                    break;
                case 6:
                    paragraph.AddText($"n ≤ 300 000");
                    break;
                case 5:
                    paragraph.AddText($"n ≤ 100 000");
                    break;
                case 4:
                    paragraph.AddText($"n ≤ 30 000");
                    break;
                case 3:
                    paragraph.AddText($"n ≤ 10 000");
                    break;
                case 2:
                    paragraph.AddText($"n ≤ 3 000");
                    break;
                case 1:
                    paragraph.AddText($"n ≤ 1 000");
                    break;
                case 0:
                    paragraph.AddText($"n = 1");
                    break;
            }

            // Herausziehtragfähigkeit
            row = table.AddRow();
            // This row shows three formulas on one line: the governing fatigue resistance, the
            // fatigue resistance without static load, and the static pull-out resistance.
            row.Cells[0].MergeRight = 13;
            // DnRd,p,E,n = DnRd,p,0,n · (1 - NElod / NRd,p)
            paragraph = row.Cells[0].AddParagraph();
            // DnRd,p,n
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("N");
            paragraph.AddFormattedText("Rd,p,E,n", "tief");
            paragraph.AddText(" = ");
            // DnRd,p,0,n
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("N");
            paragraph.AddFormattedText("Rd,p,0,n", "tief");
            paragraph.AddText(" · (1 - N");
            paragraph.AddFormattedText("Elod", "tief");
            paragraph.AddText(" / ");
            paragraph.AddText("N");
            paragraph.AddFormattedText("Rd,p", "tief");
            paragraph.AddText(" ) ");

            paragraph.AddSpace(10);

            //DnRd,p,0,n
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("N");
            paragraph.AddFormattedText("Rd,p,0,n", "tief");
            paragraph.AddText(" = ");
            //DnRk,s,0,n
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("N");
            paragraph.AddFormattedText("Rk,s,0,n", "tief");
            paragraph.AddText(" / ");
            //ygM,N,Fi
            paragraph.AddFormattedText("g", "symbol");
            paragraph.AddFormattedText("Ms,N,fat,n", "tief");

            paragraph.AddSpace(10);

            //NRd,p
            paragraph.AddText("N");
            paragraph.AddFormattedText("Rd,p", "tief");
            paragraph.AddText(" = ");
            //DnRk,s,0,1
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("N");
            paragraph.AddFormattedText("Rk,s,0,1", "tief");
            paragraph.AddText(" / ");
            //ygM,N
            paragraph.AddFormattedText("g", "symbol");
            paragraph.AddFormattedText("Ms,N", "tief");

            // Leerzeile
            row = table.AddRow();
            // A 2mm spacer separates the formula rows from the value table.
            row.Height = "2mm";
            row.HeightRule = RowHeightRule.Exactly;

            row = table.AddRow();

            // Tabelle: Design force / Ankerlast
            // Spalte 2: Ankernummer / AnchorNo.
            int count = 1;
            // Counting starts at cell 1 so that the narrow indent column stays empty. Each header
            // cell gets a bottom border that underlines the column titles.
            paragraph = row.Cells[count].AddParagraph();
            row.Cells[count].Borders.Bottom.Visible = true;
            count++;
            paragraph.AddText($"{PrintLanguage["Anker_Nr"]}");

            // Spalte 3: Ankerschub / tensile load
            paragraph = row.Cells[count].AddParagraph();
            row.Cells[count].Borders.Bottom.Visible = true;
            count++;
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("N");
            paragraph.AddFormattedText("Ed", "tief");
            paragraph.AddLineBreak();
            paragraph.AddText($"[{PrintLanguage["kN"]}]");
            // The distribution factor column is added only when more than one anchor was collected
            // above. The value rows repeat the same test, so the headers and the values stay in
            // the same columns.
            if (Psi2Dis.Count() > 1)
            {
                // Spalte 4: Verteilungsfaktor der Zugkraft / Coefficent for distribution of the tensile load
                paragraph = row.Cells[count].AddParagraph();
                row.Cells[count].Borders.Bottom.Visible = true;
                count++;
                paragraph.AddFormattedText("y", "symbol");
                paragraph.AddFormattedText("FN", "tief");
            }

            // Spalte 5: maßgebender Bemessungswert der Herausziehtragfähigkeit unter Ermüdungslast / design resistance against pull-out failure
            paragraph = row.Cells[count].AddParagraph();
            row.Cells[count].Borders.Bottom.Visible = true;
            count++;
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("N");
            paragraph.AddFormattedText("Rd,p,E,n", "tief");
            paragraph.AddLineBreak();
            paragraph.AddText($"[{PrintLanguage["kN"]}]");

            // Spalte 6: Bemessungswert der Herausziehtragfähigkeit unter Ermüdungslast / design resistance against pull-out failure
            paragraph = row.Cells[count].AddParagraph();
            row.Cells[count].Borders.Bottom.Visible = true;
            count++;
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("N");
            paragraph.AddFormattedText("Rd,p,0,n", "tief");
            paragraph.AddLineBreak();
            paragraph.AddText($"[{PrintLanguage["kN"]}]");

            // Spalte 7: Ermüdungslast / fatigue design load
            paragraph = row.Cells[count].AddParagraph();
            row.Cells[count].Borders.Bottom.Visible = true;
            count++;
            paragraph.AddText("N");
            paragraph.AddFormattedText("Elod", "tief");
            paragraph.AddLineBreak();
            paragraph.AddText($"[{PrintLanguage["kN"]}]");

            // Spalte 8: Bemessungswert der Herausziehtragfähigkeit / design resistance against pull-out failure
            paragraph = row.Cells[count].AddParagraph();
            row.Cells[count].Borders.Bottom.Visible = true;
            count++;
            paragraph.AddText("N");
            paragraph.AddFormattedText("Rd,p", "tief");
            paragraph.AddLineBreak();
            paragraph.AddText($"[{PrintLanguage["kN"]}]");

            // Spalte 9: statische Ausnutzung / static utilization
            paragraph = row.Cells[count].AddParagraph();
            row.Cells[count].Borders.Bottom.Visible = true;
            count++;
            paragraph.AddFormattedText("b", "symbol");
            paragraph.AddFormattedText("N,p", "tief");

            // One row per anchor. Like the header, it starts at cell 1, and it fills seven cells,
            // or eight with the distribution factor.
            for (int i = 0; i < MainWindow.mainViewModel.DuebelListe.Count(); i++)
            {
                // Zeile
                row = table.AddRow();

                // Spalte 2: Ankernummer / AnchorNo.
                count = 1;
                paragraph = row.Cells[count].AddParagraph();
                count++;
                paragraph.AddText((MainWindow.mainViewModel.DuebelListe.ElementAt(i).DuebelNummer).ToString());

                // Spalte 3: Ankerschub / tensile load
                paragraph = row.Cells[count].AddParagraph();
                count++;
                // Per-anchor values are read at position i. NRdp0n, NRdp and PsiFN below are
                // single values and are therefore repeated identically in every row.
                paragraph.AddText(printingEinwirkung.Ergebnis.DNEdi[i].ToString("0.00"));

                if (Psi2Dis.Count() > 1)
                {
                    // Spalte 4: Verteilungsfaktor der Zugkraft / Coefficent for distribution of the tensile load
                    paragraph = row.Cells[count].AddParagraph();
                    count++;
                    paragraph.AddText(printingEinwirkung.Ergebnis.PsiFN.ToString("0.00"));
                }

                // Spalte 5: maßgebender Bemessungswert der Herausziehtragfähigkeit unter Ermüdungslast / design resistance against pull-out failure
                paragraph = row.Cells[count].AddParagraph();
                count++;
                paragraph.AddText(printingEinwirkung.Ergebnis.NRdpEn[i].ToString("0.00"));

                // Spalte 6: Bemessungswert der Herausziehtragfähigkeit unter Ermüdungslast / design resistance against pull-out failure
                paragraph = row.Cells[count].AddParagraph();
                count++;
                paragraph.AddText(printingEinwirkung.Ergebnis.NRdp0n.ToString("0.00"));

                // Spalte 7: Ermüdungslast / fatigue design load
                paragraph = row.Cells[count].AddParagraph();
                count++;
                paragraph.AddText(printingEinwirkung.Ergebnis.NElodi[i].ToString("0.00"));

                // Spalte 8: Bemessungswert der Herausziehtragfähigkeit / design resistance against pull-out failure
                paragraph = row.Cells[count].AddParagraph();
                count++;
                paragraph.AddText(printingEinwirkung.Ergebnis.NRdp.ToString("0.00"));

                // Spalte 9: statische Ausnutzung / static utilization
                paragraph = row.Cells[count].AddParagraph();
                count++;
                // Utilization is printed with three decimals, while the loads and resistances use
                // two.
                paragraph.AddText(printingEinwirkung.Ergebnis.StatusNdpi[i].ToString("0.000"));
                // The row whose utilization equals the overall governing value StatusNdp is set in
                // bold. The test is exact equality, so every anchor that ties with the governing
                // value is bolded.
                if (printingEinwirkung.Ergebnis.StatusNdpi[i].Equals(printingEinwirkung.Ergebnis.StatusNdp))
                {
                    paragraph.Format.Font.Bold = true;
                }
            }

            // Ties the opening spacer to all following rows, including the per-anchor rows, as in
            // the first method.
            leerzeile.KeepWith = table.Rows.Count - 1;
        }
        /// <summary>
        /// Prints the pull-out check for the TR061 chapter 2.3 case. It shows the inequality and
        /// the resistance formula in one row, then a header row and a single value row of governing
        /// values. When more than one anchor is collected, it adds a nested table that lists load
        /// and utilization anchor by anchor in blocks that fit the page width.
        /// </summary>
        public static void print343_Herausziehen_DynaII(Document document)
        {
            double text = document.LastSection.PageSetup.PageWidth - document.LastSection.PageSetup.LeftMargin - document.LastSection.PageSetup.RightMargin;

            // Parameter eq/fi für normative Bedingungen zuweisen.
            string eqfi = "";
            // The suffix is appended to every subscript of this section: ",eq" for action Id 1,
            // ",fi" for Id 2, and nothing for any other action.
            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
            {
                eqfi = ",eq";
            }
            else if (printingEinwirkung.SelectedEinwirkung.Id == 2)
            {
                eqfi = ",fi";
            }

            Table table = document.LastSection.AddTable();
            table.Borders.Visible = tableVisible;
            table.TopPadding = 2;
            table.BottomPadding = 2;
            table.Format.Font.Size = 8;

            // The first column is used as scratch space for unit conversions. Set to 181mm, it
            // yields the leftover width text − 181mm that the final column receives later through
            // AddColumn.
            Column column = table.AddColumn();
            column.Width = "181mm";
            double lastColumnWidth2 = text - column.Width;

            // Set to 15mm, the same column yields the width of one value column in points. This
            // width is used further down to work out how many anchors fit on one line of the
            // nested table.
            column.Width = "15mm";
            double lastColumnWidth = column.Width;

            // Only this last assignment stays on the column, so it ends up as the 1mm indent
            // column of the grid.
            column.Width = "1mm";
            column.Format.Alignment = ParagraphAlignment.Left;
            // Twelve 15mm value columns follow. The leftover-width column is appended after them,
            // completing the same 14-column grid the other methods use.
            for (int counter = 0; counter < 12; counter++)
            {
                column = table.AddColumn();
                column.Width = "15mm";
                column.Format.Alignment = ParagraphAlignment.Center;
            }
            // Leere Spalte rund machen.
            column = table.AddColumn(lastColumnWidth2);


            Row row;
            // Leerzeile
            Row leerzeile = table.AddRow();
            leerzeile.Height = "2mm";
            leerzeile.HeightRule = RowHeightRule.Exactly;

            // Abschnititstitel bzw. Kapitel 2.3
            row = table.AddRow();
            row.Cells[0].MergeRight = 13;
            row.Height = "8mm";
            row.VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;
            Paragraph paragraph = row.Cells[0].AddParagraph();
            paragraph.AddText($"{PrintLanguage["Herausziehen_des_Befestigungselementes"]} ({PrintLanguage["EOTA_TR061_2018"]}, {PrintLanguage["Kapitel"]} 2.3)");
            paragraph.Format.Font.Bold = true;

            // Same selection as in the previous method: anchors with a positive StatusNdsi entry,
            // collected at list position i.
            var Psi2Dis = new ObservableCollection<Duebel>();
            for (int i = 0; i < MainWindow.mainViewModel.DuebelListe.Count(); i++)
            {
                if (printingEinwirkung.Ergebnis.StatusNdsi[i] > 0)
                {
                    Psi2Dis.Add(MainWindow.mainViewModel.DuebelListe[i]);
                }
            }
            row = table.AddRow();
            row.Cells[0].MergeRight = 13;

            // Vergleich DnEd und yFN DnRd,p,n
            paragraph = row.Cells[0].AddParagraph();
            // NEd
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("N");
            // Subscripts carry the action suffix, so with action Id 2 this prints Ed,fi.
            paragraph.AddFormattedText("Ed" + eqfi, "tief");
            paragraph.AddText(" ≤ ");
            // yFN
            if (Psi2Dis.Count() > 1)
            {
                paragraph.AddFormattedText("y", "symbol");
                paragraph.AddFormattedText("FN", "tief");
                paragraph.AddText(" · ");
            }
            // NRd,p,n
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("N");
            paragraph.AddFormattedText("Rd,p,E,n" + eqfi, "tief");

            paragraph.AddSpace(10);

            // Herausziehtragfähigkeit
            // DnRd,p,n
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("N");
            paragraph.AddFormattedText("Rd,p,E,n" + eqfi, "tief");
            paragraph.AddText(" = ");
            // The resistance formula is placed on the same line as the inequality, after a
            // ten-space gap, instead of in a row of its own.
            paragraph.AddFormattedText("h", "symbol");
            paragraph.AddFormattedText("k,p,N,fat,∞", "tief");
            paragraph.AddText(" · ");
            paragraph.AddText("N");
            paragraph.AddFormattedText("Rk,p" + eqfi, "tief");
            paragraph.AddText(" · ");
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("C", "tief");
            paragraph.AddText(" / ");
            paragraph.AddFormattedText("g", "symbol");
            paragraph.AddFormattedText("M,p,fat", "tief");

            // Leerzeile
            row = table.AddRow();
            row.Height = "2mm";
            row.HeightRule = RowHeightRule.Exactly;

            // Header and value rows both start at cell 1, leaving the indent column empty.
            int count = 1;

            // Zeile 1
            row = table.AddRow();

            // Spalte 2: Design force / Ankerlast
            paragraph = row.Cells[count].AddParagraph();
            row.Cells[count].Borders.Bottom.Visible = true;
            count++;
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("N");
            // The "h" is placed in a "hoch" run between the symbol and the "tief" subscript.
            paragraph.AddFormattedText("h", "hoch");
            paragraph.AddFormattedText("Ed" + eqfi, "tief");
            paragraph.AddLineBreak();
            paragraph.AddText($" [{PrintLanguage["kN"]}]");

            if (Psi2Dis.Count() > 1)
            {
                // Spalte 4: Verteilungsfaktor der Zugkraft
                paragraph = row.Cells[count].AddParagraph();
                row.Cells[count].Borders.Bottom.Visible = true;
                count++;
                paragraph.AddFormattedText("y", "symbol");
                paragraph.AddFormattedText("FN", "tief");
            }

            // Spalte 5: maßgebender Bemessungswert der Herausziehtragfähigkeit unter Ermüdungslast / design resistance against pull-out failure
            paragraph = row.Cells[count].AddParagraph();
            row.Cells[count].Borders.Bottom.Visible = true;
            count++;
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("N");
            paragraph.AddFormattedText("Rd,p,E,n" + eqfi, "tief");
            paragraph.AddLineBreak();
            paragraph.AddText($" [{PrintLanguage["kN"]}]");

            // Spalte 6: Erwartungswert des Beiwertes für die Zugtragfähigkeit als Funktion der Betondruckfestigkeit des Rissquerschnitts in normale Umgebung / mean value of the factor concrete strength
            paragraph = row.Cells[count].AddParagraph();
            row.Cells[count].Borders.Bottom.Visible = true;
            count++;
            paragraph.AddFormattedText("h", "symbol");
            paragraph.AddFormattedText("k,p,N,fat" + eqfi, "tief");
            paragraph.AddLineBreak();
            paragraph.AddText($" [{PrintLanguage["kN"]}]");

            // Spalte 7: Charakteristische Herausziehtragfähigkeit im Ermüdungstest, Mittelwert des Tasters / mean value of .....
            paragraph = row.Cells[count].AddParagraph();
            row.Cells[count].Borders.Bottom.Visible = true;
            count++;
            paragraph.AddText("N");
            paragraph.AddFormattedText("Rk,p" + eqfi, "tief");
            paragraph.AddText($" [{PrintLanguage["kN"]}]");

            // Spalte 8: Faktor (unbekannt) -> setzt sich aus Betonfestigkeit und Reissbreite zusammen - TR020 - Tab. 5.1 
            paragraph = row.Cells[count].AddParagraph();
            row.Cells[count].Borders.Bottom.Visible = true;
            count++;
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("C", "tief");

            // Spalte 9: Teilsicherheitsfaktor / partial factor
            paragraph = row.Cells[count].AddParagraph();
            row.Cells[count].Borders.Bottom.Visible = true;
            count++;
            paragraph.AddFormattedText("g", "symbol");
            paragraph.AddFormattedText("M,p,fat" + eqfi, "tief");

            // Spalte 10: statische Ausnutzung / static utilization
            paragraph = row.Cells[count].AddParagraph();
            row.Cells[count].Borders.Bottom.Visible = true;
            count++;
            paragraph.AddFormattedText("b", "symbol");
            paragraph.AddFormattedText("N,p" + eqfi, "tief");

            // =======================
            //    Tabelle: Werte
            // =======================

            // Zeile 2
            count = 1;
            // The value row fills its cells in the same order as the header row and uses the same
            // distribution-factor test, so each value sits under its symbol.
            row = table.AddRow();

            // Spalte 3: Ankerschubkraft / tensile load
            paragraph = row.Cells[count].AddParagraph();
            count++;
            // Unlike the previous method, this row holds single governing values: the maximum
            // tensile load rather than per-anchor loads.
            paragraph.AddText(printingEinwirkung.Ergebnis.MaxZuglast.ToString("0.00"));

            if (Psi2Dis.Count() > 1)
            {
                // Spalte 4: Verteilungsfaktor der Zugkraft / Coefficent for distribution of the tensile load
                paragraph = row.Cells[count].AddParagraph();
                count++;
                paragraph.AddText(printingEinwirkung.Ergebnis.PsiFN.ToString("0.00"));
            }

            // Spalte 5: maßgebender Bemessungswert der Herausziehtragfähigkeit unter Ermüdungslast / design resistance against pull-out failure
            paragraph = row.Cells[count].AddParagraph();
            count++;
            paragraph.AddText(printingEinwirkung.Ergebnis.NRdp.ToString("0.00"));

            // Spalte 6: Erwartungswert des Beiwertes für die Zugtragfähigkeit als Funktion der Betondruckfestigkeit des Rissquerschnitts in normale Umgebung / mean value of the factor concrete strength
            paragraph = row.Cells[count].AddParagraph();
            count++;
            // This factor is read from the selected anchor's data at a fixed index rather than
            // from the results object.
            paragraph.AddText(MainWindow.mainViewModel.SelectedAnchor.Av_nfatN[8].ToString("0.00"));


            // Spalte 7: Charakteristische Herausziehtragfähigkeit im Ermüdungstest, Mittelwert des Tasters / mean value of .....
            paragraph = row.Cells[count].AddParagraph();
            count++;
            paragraph.AddText(printingEinwirkung.Ergebnis.NRkp.ToString("0.00"));

            // Spalte 8: Faktor (unbekannt) -> setzt sich aus Betonfestigkeit und Reissbreite zusammen - TR020 - Tab. 5.1 
            paragraph = row.Cells[count].AddParagraph();
            count++;
            paragraph.AddText(printingEinwirkung.Ergebnis.PsiC.ToString("0.00"));

            // Spalte 9: Teilsicherheitsfaktor / partial factor
            paragraph = row.Cells[count].AddParagraph();
            count++;
            paragraph.AddText(printingEinwirkung.Ergebnis.GammaMc.ToString("0.00"));

            // Spalte 10: statische Ausnutzung / static utilization
            paragraph = row.Cells[count].AddParagraph();
            count++;
            paragraph.AddText(printingEinwirkung.Ergebnis.StatusNdp.ToString("0.000"));
            // There is only one utilization in this row and it is the governing one, so it is
            // always printed in bold.
            paragraph.Format.Font.Bold = true;

            // =====================================================================
            //  Wenn DÜbel mit Psi2Dis, dann folgd die Tabelle der WS-Bedingungen:
            // =====================================================================
            if (Psi2Dis.Count() > 1)
            {
                // The nested anchor table is placed inside a cell that spans the full width of the
                // outer table.
                row = table.AddRow();
                row.Cells[0].MergeRight = 13;

                Table table2 = row.Cells[0].Elements.AddTable();

                // Number of anchors per block: how many 15mm columns fit into the usable width,
                // minus one column reserved for the row labels. Example: 180mm usable width gives
                // 180 / 15 = 12, so 11 anchors per block.
                int widthen = (int)((text) / (lastColumnWidth + 0)) - 1;
                // Number of blocks, rounded up. Example: 25 anchors with 11 per block gives
                // ceil(25 / 11) = 3 blocks.
                int anker = (int)Math.Ceiling((double)Psi2Dis.Count() / widthen);
                int currentcountint;

                table2.Borders.Visible = tableVisible;
                table2.TopPadding = 2;
                table2.BottomPadding = 2;
                table2.Format.Font.Size = 8;

                // Spaltenabstände wie oben, aber nur abhängig von der Anzahl der DÜbel.
                int maxDuebel = widthen;
                // With fewer anchors than fit on a line, the nested table is only as wide as
                // needed.
                if (Psi2Dis.Count() <= widthen)
                    maxDuebel = Psi2Dis.Count();
                // The loop runs maxDuebel + 1 times: one label column plus one column per anchor
                // in a full block.
                for (int i = 0; i <= maxDuebel; i++)
                {
                    column = table2.AddColumn();
                    column.Width = "15mm";
                    column.Format.Alignment = ParagraphAlignment.Center;
                }

                // currentcountint is the number of anchors printed in the current block. The first
                // block is full, or holds every anchor if they all fit.
                currentcountint = maxDuebel;
                // Liste Rows
                for (int i = 0; i < anker; i++)
                {
                    // Each block has four rows: a 2mm spacer, anchor numbers, tensile loads and
                    // utilizations.
                    row = table2.AddRow();
                    row.Height = "2mm";
                    row.HeightRule = RowHeightRule.Exactly;

                    // Zeile
                    row = table2.AddRow();

                    // Spalte 2: Ankernummer / Anchor No.
                    count = 0;
                    // The nested table has no indent column, so its label sits in cell 0 and the
                    // anchors start in cell 1.
                    paragraph = row.Cells[count].AddParagraph();
                    row.Cells[count].Borders.Bottom.Visible = true;
                    count++;
                    paragraph.AddText($"{PrintLanguage["Anker_Nr"]}");

                    // Spalten 4: Ausnutzung des Befestigungselements bei kombinierter Beanspruchung als Anteil der maßgebenden Tragfähigkeit
                    for (int j = 1; j <= currentcountint; j++)
                    {
                        paragraph = row.Cells[count].AddParagraph();
                        row.Cells[count].Borders.Bottom.Visible = true;
                        count++;
                        // j runs from 1 here, so j − 1 is the offset inside the block. Block i
                        // starts at position i · widthen of the collected anchors.
                        paragraph.AddText(Psi2Dis[(i*widthen)+j-1].DuebelNummer.ToString());
                    }

                    // Zeile
                    row = table2.AddRow();

                    // Spalte 2: Ankecrschub / Anchor tensile force

                    count = 0;
                    paragraph = row.Cells[count].AddParagraph();
                    count++;
                    paragraph.AddFormattedText("D", "symbol");
                    paragraph.AddText("N");
                    paragraph.AddFormattedText("Ed" + eqfi, "tief");
                    paragraph.AddText($" [{PrintLanguage["kN"]}]");


                    // Spalten 5: Ausnutzung des Befestigungselements bei kombinierter Beanspruchung als Anteil der maßgebenden Tragfähigkeit
                    for (int j = 0; j < currentcountint; j++)
                    {
                        // The value rows look up results by the anchor's Id rather than by its
                        // position in the list, so each Id must be a valid index into DNEdi and
                        // StatusNdpi.
                        int elementId = Psi2Dis[(i * widthen) + j].Id;
                        paragraph = row.Cells[count].AddParagraph();
                        count++;
                        paragraph.AddText(printingEinwirkung.Ergebnis.DNEdi[elementId].ToString("0.00"));
                    }

                    // Zeile
                    row = table2.AddRow();

                    // Spalte 2: Ankernummer / Anchor No.
                    count = 0;
                    paragraph = row.Cells[count].AddParagraph();
                    count++;
                    paragraph.AddFormattedText("b", "Symbol");
                    paragraph.AddFormattedText("N,p" + eqfi, "tief");

                    // Spalte 3: Ankerschub / tensile load
                    for (int j = 0; j < currentcountint; j++)
                    {
                        int elementId = Psi2Dis[(i * widthen) + j].Id;
                        paragraph = row.Cells[count].AddParagraph();
                        count++;
                        paragraph.AddText(printingEinwirkung.Ergebnis.StatusNdpi[elementId].ToString("0.000"));
                        // Bold marks each anchor whose utilization matches the governing value, as
                        // decided by the class's dEquals comparison.
                        if (dEquals(printingEinwirkung.Ergebnis.StatusNdpi[elementId], printingEinwirkung.Ergebnis.StatusNdp))
                        {
                            paragraph.Format.Font.Bold = true;
                        }
                    }

                    // Sets the size of the next block. Count − (i · widthen + widthen) is the
                    // number of anchors not yet printed. If that is fewer than a full block, the
                    // next block shrinks to it.
                    currentcountint = maxDuebel;
                    // Trace with 25 anchors and 11 per block: after block 0, 25 − 11 = 14 remain,
                    // so the next block is full with 11. After block 1, 25 − 22 = 3 remain, so the
                    // last block prints anchors 22 to 24.
                    if (Psi2Dis.Count() - (i * widthen + widthen) < widthen)
                    {
                        currentcountint = Psi2Dis.Count() - (i * widthen + widthen);
                    }
                }
            }

            // Ties the opening spacer to every later row of the outer table. The nested blocks
            // count as one row here, because they sit inside a single cell.
            leerzeile.KeepWith = table.Rows.Count - 1;
        }
    }
}
