/*
 * Builds the printed table for the combined pull-out and concrete cone check and appends it to the
 * last section of a MigraDoc document. It sets up a fixed grid of columns and writes a bold
 * heading row and several formula rows. It then writes four blocks, each a thin spacer row, a
 * header row and data rows, filled from the Herausziehen list, the current result in
 * printingEinwirkung.Ergebnis and the selected anchor in MainWindow.mainViewModel.
 * printingEinwirkung, ivm and MainWindow.mainViewModel are shared state: they pick the subscript
 * suffix, which formula variants appear and which columns exist. The counter zeile steps through
 * the cells, so each header row and its data rows must add optional columns under the same
 * conditions. For the long printout an image of the failure areas is added, and the table is then
 * held together across page breaks.
 */
using AnchorDesign.Backend;
using AnchorDesign.View.ViewModels;
using Microsoft.Win32;
using Newtonsoft.Json;
using MigraDoc.DocumentObjectModel;
using MigraDoc.DocumentObjectModel.Tables;
using MigraDoc.Rendering;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using System;
using System.Collections.Generic;
using System.IO.Compression;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Effects;
using Paragraph = MigraDoc.DocumentObjectModel.Paragraph;
using Table = MigraDoc.DocumentObjectModel.Tables.Table;
using VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment;
using Image = MigraDoc.DocumentObjectModel.Shapes.Image;


namespace AnchorDesign.View.Views
{
    public enum renderQuality { low, meduim, high};

    /// <summary>
    /// Interaction logic for DruckEditor.xaml
    /// </summary>
    public partial class DruckEditor : Window
    {
        /// <summary>
        /// Writes the whole combined-failure table into document.LastSection. betonausbruch holds
        /// one entry per group, and each entry's row shows its values. When hefStrich is true, the
        /// formulas use the primed symbols h'ef, c' and s', and the third block gets three extra
        /// columns for those values. The method changes only the document, apart from reordering
        /// its own reference to betonausbruch. It reads printingEinwirkung, ivm and
        /// MainWindow.mainViewModel, so these must be set before it is called.
        /// </summary>
        public static void print33_Kombiversagen(Document document, List<Herausziehen> betonausbruch, bool hefStrich)
        {
            // Usable width between the margins. MigraDoc Unit values are cast to double, so all
            // widths here are in points.
            double tabelleBreite = (double)document.LastSection.PageSetup.PageWidth - (double)document.LastSection.PageSetup.LeftMargin - (double)document.LastSection.PageSetup.RightMargin;
            string index = "";
            // Action type 1 adds the suffix ",eq" and type 2 adds ",fi" to most subscripts. Any
            // other id leaves the suffix empty, so subscripts print without it.
            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
            {
                index = ",eq";
            }
            else if (printingEinwirkung.SelectedEinwirkung.Id == 2)
            {
                index = ",fi";
            }
            //Tabelle 8.x - 33. Kombiniertes Versagen
            Table table = document.LastSection.AddTable();
            // tableVisible decides whether the grid lines are shown. Header cells switch on their
            // own bottom border further down, whatever this setting is.
            table.Borders.Visible = tableVisible;
            table.TopPadding = 2;
            table.BottomPadding = 2;
            table.Format.Font.Size = 8;
            // KeepTogether and the KeepWith set at the end both keep the table from being split
            // across pages.
            table.KeepTogether = true;

            // Column 0 is a 1 mm indent. Every data and header row starts writing at cell 1, which
            // is why zeile is reset to 1.
            Column column = table.AddColumn();
            column.Width = "1mm";
            column.Format.Alignment = ParagraphAlignment.Left;
            // Twelve 15 mm value columns, cells 1 to 12. The widest block (the third one, with a
            // group column, the c column and the three primed columns) needs all twelve.
            for (int i = 1; i <= 12; i++)
            {
                column = table.AddColumn();
                column.Width = "15mm";
                column.Format.Alignment = ParagraphAlignment.Center;
            }

            // The last column first gets 181 mm, the total width of the other thirteen columns (1
            // + 12 · 15). It is then set to the usable width minus that amount, so all columns
            // together fill the page. Example: 190 mm usable width gives a last column of 9 mm.
            column = table.AddColumn();
            column.Width = "181mm";
            double spalte1Verschieb = (double)tabelleBreite - (double)column.Width;
            column.Width = spalte1Verschieb;
            
            // Thin spacer row of exactly 2 mm. It is kept in ersteZeile so that at the end it can
            // be bound with KeepWith to every row after it.
            Row row = table.AddRow();
            row.Height = "2mm";
            row.HeightRule = RowHeightRule.Exactly;
            Row ersteZeile = row;

            row = table.AddRow();
            // MergeRight = 13 makes cell 0 span all 14 columns, so the heading and formula text
            // can use the full width.
            row.Cells[0].MergeRight = 13;
            row.Height = "8mm";
            row.VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;
            Paragraph p = row.Cells[0].AddParagraph();
            // The norm reference in the heading depends on the action type: id 1 adds annex C, id
            // 2 adds annex D, and any other id names only the chapter.
            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
            {
                //Herausziehen und Betonausbruch (EN1992-4-2018, Kap. 7.2.1.6 & Anhang C) 
                p.AddText(PrintLanguage["Kombiniertes_Versagen_durch_Herausziehen_und_Betonausbruch"].ToString() + " (" + PrintLanguage["EN1992_4_2018"].ToString() + ", " + PrintLanguage["Kapitel"].ToString() + " 7.2.1.6 & " + PrintLanguage["Anhang"].ToString() + " C)");
            }
            else if (printingEinwirkung.SelectedEinwirkung.Id == 2)
            {
                //Herausziehen und Betonausbruch (EN1992-4-2018, Kap. 7.2.1.6 & Anhang D) 
                p.AddText(PrintLanguage["Kombiniertes_Versagen_durch_Herausziehen_und_Betonausbruch"].ToString() + " (" + PrintLanguage["EN1992_4_2018"].ToString() + ", " + PrintLanguage["Kapitel"].ToString() + " 7.2.1.6 & " + PrintLanguage["Anhang"].ToString() + " D)");
            }
            else
            {
                //Herausziehen und Betonausbruch (EN1992-4-2018, Kap. 7.2.1.6) 
                p.AddText(PrintLanguage["Kombiniertes_Versagen_durch_Herausziehen_und_Betonausbruch"].ToString() + " (" + PrintLanguage["EN1992_4_2018"].ToString() + ", " + PrintLanguage["Kapitel"].ToString() + " 7.2.1.6)");
            }
            p.Format.Font.Bold = true;

            row = table.AddRow();
            row.Cells[0].MergeRight = 13;
            p = row.Cells[0].AddParagraph();
            // Formula text is built from plain runs plus runs in the named styles 'tief'
            // (subscript), 'hoch' (superscript) and 'symbol'. The letters in 'symbol' runs stand
            // for the Greek symbols of the formula.
            p.AddText("N");
            p.AddFormattedText("Ed" + index, "tief");
            p.AddText(" ≤ N");
            p.AddFormattedText("Rd,p" + index, "tief");
            p.AddText(" = N");
            p.AddFormattedText("Rk,p" + index, "tief");
            p.AddText(" / ");
            p.AddFormattedText("g", "symbol");
            p.AddFormattedText("M,p" + index, "tief");

            row = table.AddRow();
            row.Cells[0].MergeRight = 13;
            p = row.Cells[0].AddParagraph();
            p.AddText("N");
            p.AddFormattedText("Rk,p" + index, "tief");
            p.AddText(" = N");
            p.AddFormattedText("0", "hoch");
            p.AddFormattedText("Rk,p" + index, "tief");
            p.AddText(" · ");
            p.AddFormattedText("y", "symbol");
            p.AddFormattedText("A,Np" + index, "tief");
            p.AddText(" · ");
            p.AddFormattedText("y", "symbol");
            p.AddFormattedText("g,Np" + index, "tief");
            p.AddText(" · ");
            p.AddFormattedText("y", "symbol");
            p.AddFormattedText("s,Np" + index, "tief");
            p.AddText(" · ");
            p.AddFormattedText("y", "symbol");
            p.AddFormattedText("re,N" + index, "tief");
            p.AddText(" · ");
            p.AddFormattedText("y", "symbol");
            p.AddFormattedText("ec,Np,x" + index, "tief");
            p.AddText(" · ");
            p.AddFormattedText("y", "symbol");
            p.AddFormattedText("ec,Np,y" + index, "tief");
            // For action type 1, an alpha factor is added to the characteristic resistance
            // formula. With seismic performance category id 2 there is also a Min{1; δN,req /
            // δN,eq(DLS)} factor. The second block adds matching extra columns under the same two
            // conditions.
            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
            {
                p.AddText(" · ");
                p.AddFormattedText("a", "symbol");
                p.AddFormattedText("eq,N,p", "tief");
                if(ivm.SelectedSeismLeistungskat.Id == 2)
                {
                    p.AddText(" · Min{ 1 ; ");
                    p.AddFormattedText("d", "symbol");
                    p.AddFormattedText("N,req", "tief");
                    p.AddText(" / ");
                    p.AddFormattedText("d", "symbol");
                    p.AddFormattedText("N,eq (DLS)", "tief");
                    p.AddText(" }");
                }
            }

            row = table.AddRow();
            row.Cells[0].MergeRight = 13;
            p = row.Cells[0].AddParagraph();
            p.AddText("N");
            p.AddFormattedText("0", "hoch");
            p.AddFormattedText("Rk,p" + index, "tief");
            p.AddText(" = ");

            p.AddFormattedText("y", "symbol");
            p.AddFormattedText("sus" + index, "tief");
            p.AddText(" · ");
            p.AddFormattedText("t", "symbol");
            // Concrete state id 0 prints the bond strength for cracked concrete (Rk,cr). Any other
            // id prints the one for uncracked concrete (Rk,ucr). The same choice is made again for
            // the ψ0g formula below.
            if (ivm.SelectedBetonZustand.Id == 0)
            {
                p.AddFormattedText("Rk,cr" + index, "tief");
            }
            else
            {
                p.AddFormattedText("Rk,ucr" + index, "tief");
            }
            p.AddText(" · ");
            p.AddFormattedText("y", "symbol");
            p.AddFormattedText("C", "tief");
            p.AddText(" · ");
            p.AddFormattedText("p", "symbol");
            p.AddText(" · ");
            p.AddText("d");
            p.AddText(" · ");
            // With hefStrich the primed embedment depth h'ef is printed with the action suffix.
            // Otherwise plain h_ef is printed without any suffix.
            if(hefStrich == true)
            {
                p.AddText("h'");
                p.AddFormattedText("ef" + index, "tief");
            }
            else
            {
                p.AddText("h");
                p.AddFormattedText("ef", "tief");
            }
           
            // AddSpace(10) places several short formulas side by side on one line instead of
            // adding new rows.
            p.AddSpace(10);
            p.AddFormattedText("y", "symbol");
            p.AddFormattedText("sus" + index, "tief");
            p.AddText(" = ");
            p.AddFormattedText("y", "symbol");
            p.AddFormattedText("0", "hoch");
            p.AddFormattedText("sus" + index, "tief");
            p.AddText(" + 1 - ");
            p.AddFormattedText("a", "symbol");
            p.AddFormattedText("sus" + index, "tief");
            p.AddText(" ≤ 1.0");

            p.AddSpace(10);
            p.AddFormattedText("y", "symbol");
            p.AddFormattedText("A,Np" + index, "tief");
            p.AddText(" = A");
            p.AddFormattedText("p,N" + index, "tief");
            p.AddText(" / A");
            p.AddFormattedText("0", "hoch");
            p.AddFormattedText("p,N" + index, "tief");

            row = table.AddRow();
            row.Cells[0].MergeRight = 13;
            p = row.Cells[0].AddParagraph();
            p.AddFormattedText("y", "symbol");
            p.AddFormattedText("g,Np" + index, "tief");
            p.AddText(" = ");
            p.AddFormattedText("y", "symbol");
            p.AddFormattedText("0", "hoch");
            p.AddFormattedText("g,Np" + index, "tief");
            p.AddText(" - (s");
            p.AddText(" / s");
            p.AddFormattedText("cr,Np" + index, "tief");
            p.AddText(")");
            p.AddFormattedText("0.5", "hoch");
            p.AddText(" · (");
            p.AddFormattedText("y", "symbol");
            p.AddFormattedText("0", "hoch");
            p.AddFormattedText("g,Np" + index, "tief");
            p.AddText(" - 1) ≥ 1.0");

            p.AddSpace(10);
            p.AddFormattedText("y", "symbol");
            p.AddFormattedText("0", "hoch");
            p.AddFormattedText("g,Np" + index, "tief");
            p.AddText(" = ");
            // Tahoma is used only for the radical sign.
            Font fontTahoma = new Font("Tahoma");
            // Each radical is printed as the root sign followed by a run in the 'ueberstrich'
            // style, which draws the bar over the expression under the root.
            p.AddFormattedText("√", fontTahoma);
            p.AddFormattedText("͞", "ueberstrich");
            p.AddText("n");
            p.AddText(" - (");
            p.AddFormattedText("√", fontTahoma);
            p.AddFormattedText("͞", "ueberstrich");
            p.AddText("n");
            p.AddText(" - 1) · (");
            p.AddFormattedText("t", "symbol");
            if (ivm.SelectedBetonZustand.Id == 0)
            {
                p.AddFormattedText("Rk,cr" + index, "tief");
            }
            else
            {
                p.AddFormattedText("Rk,ucr" + index, "tief");
            }
            p.AddText(" · ");
            p.AddFormattedText("y", "symbol");
            p.AddFormattedText("C", "tief");
            // For action type 1, α_eq is added to the denominator. This needs an extra opening
            // parenthesis, so that branch closes with two.
            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
            {
                p.AddText(" / (");
                p.AddFormattedText("t", "symbol");
                p.AddFormattedText("Rk,c" + index, "tief");
                p.AddText(" · ");
                p.AddFormattedText("a", "symbol");
                p.AddFormattedText("eq", "tief");
                p.AddText("))");
            }
            else
            {
                p.AddText(" / ");
                p.AddFormattedText("t", "symbol");
                p.AddFormattedText("Rk,c" + index, "tief");
                p.AddText(")");
            }
            
            p.AddFormattedText("1.5", "hoch");
            p.AddText(" ≥ 1.0");

            // For action type 1 the value 0,85 of α_eq is printed as fixed text. It is not read
            // from any result.
            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
            {
                p.AddSpace(10);
                p.AddFormattedText("a", "symbol");
                p.AddFormattedText("eq", "tief");
                p.AddText(" = 0,85");
            }
            
            // aktivierung becomes true as soon as any entry has CMin below CcrStrich. An empty
            // list leaves it false. It controls both the ψs formula shown here and the c column in
            // the third block.
            bool aktivierung = false;
            for (int i = 0; i < betonausbruch.Count(); i++)
            {
                if (betonausbruch[i].CMin < betonausbruch[i].CcrStrich)
                {
                    aktivierung = true;
                    break;
                }
            }
            row = table.AddRow();
            row.Cells[0].MergeRight = 13;
            p = row.Cells[0].AddParagraph();
            p.AddFormattedText("t", "symbol");
            p.AddFormattedText("Rk,c" + index, "tief");
            p.AddText(" = k");
            p.AddFormattedText("3", "tief");
            p.AddText(" / (");
            p.AddFormattedText("p", "symbol");
            p.AddText(" · d) · ");
            // Every piece under this root (h_ef, an optional suffix, and f_ck with an optional
            // suffix) gets its own overline run, so the bar runs without a gap across the whole
            // expression.
            p.AddFormattedText("√", fontTahoma);
            p.AddFormattedText("͞", "ueberstrich");
            if (hefStrich == true)
            {
                p.AddText("h'");
                p.AddFormattedText("͞", "ueberstrich");
                p.AddFormattedText("ef", "tief");
                if (index != "")
                {
                    p.AddFormattedText("͞", "ueberstrich");
                    p.AddFormattedText(index, "tief");
                }
            }
            else
            {
                p.AddText("h");
                p.AddFormattedText("͞", "ueberstrich");
                p.AddFormattedText("ef", "tief");
            }
            p.AddFormattedText("͞", "ueberstrich");
            p.AddText(" · ");
            p.AddFormattedText("͞", "ueberstrich");
            p.AddText("f");
            p.AddFormattedText("͞", "ueberstrich");
            p.AddFormattedText("ck", "tief");
            if (index != "")
            {
                p.AddFormattedText("͞", "ueberstrich");
                p.AddFormattedText(index, "tief");
            }
            p.AddSpace(10);
            // When no edge distance is below the critical one, ψs is printed simply as 1.0.
            // Otherwise the edge-distance formula is printed, with c' in place of c when hefStrich
            // is true.
            if (aktivierung)
            {
                p.AddFormattedText("y", "symbol");
                p.AddFormattedText("s,Np" + index, "tief");
                p.AddText(" = 0.7 + 0.3 c");
                if (hefStrich == true)
                {
                    p.AddText(" / c'");
                }
                else
                {
                    p.AddText(" / c");
                }
                p.AddFormattedText("cr,Np" + index, "tief");
                p.AddText(" ≤ 1.0");
            }
            else
            {
                p.AddFormattedText("y", "symbol");
                p.AddFormattedText("s,Np" + index, "tief");
                p.AddText(" = 1.0");
            }
            // ψre is printed as 1.0 when surface reinforcement id is 0 or the selected h_ef is at
            // least 100. Otherwise its formula 0.5 + h_ef/200 is printed, and a new row is started
            // so the eccentricity formula does not make the line too long.
            if(ivm.SelectedFlaechenbewehrung.Id==0 || MainWindow.mainViewModel.SelectedAnchor.SelectedHef >= 100)
            {
                p.AddSpace(10);
                p.AddFormattedText("y", "symbol");
                p.AddFormattedText("re,N" + index, "tief");
                p.AddText(" = 1.0");

                p.AddSpace(10);
            }
            else
            {
                p.AddSpace(10);
                p.AddFormattedText("y", "symbol");
                p.AddFormattedText("re,N", "tief");
                p.AddText(" = 0.5 + h");
                p.AddFormattedText("ef", "tief");
                p.AddText(" / 200 ≤ 1.0");

                row = table.AddRow();
                row.Cells[0].MergeRight = 13;
                p = row.Cells[0].AddParagraph();
            }
            
            // The eccentricity formula is shared by the x and y directions. '(y)' in the subscript
            // marks the second direction.
            p.AddFormattedText("y", "symbol");
            p.AddFormattedText("ec,Np,x(y)" + index, "tief");
            p.AddText(" = 1.0 / (1 + 2 e");
            p.AddFormattedText("Np,x(y)" + index, "tief");
            if (hefStrich == true)
            {
                p.AddText(" / s'");
            }
            else
            {
                p.AddText(" / s");
            }
            p.AddFormattedText("cr,Np" + index, "tief");
            p.AddText(")");
            p.AddText(" ≤ 1.0");

            row = table.AddRow();
            row.Height = "2mm";
            row.HeightRule = RowHeightRule.Exactly;

            // zeile is the cell index for the next column. It starts at 1 because cell 0 is the
            // indent column.
            int zeile = 1;

            row = table.AddRow();
            // The group and anchor-number columns appear only when there is more than one anchor.
            // The data loop checks the same condition, so values stay under their headers.
            if (MainWindow.mainViewModel.DuebelListe.Count() > 1)
            {
                p = row.Cells[zeile].AddParagraph();
                row.Cells[zeile].Borders.Bottom.Visible = true;
                zeile++;
                p.AddText(PrintLanguage["Gruppe"].ToString());


                p = row.Cells[zeile].AddParagraph();
                row.Cells[zeile].Borders.Bottom.Visible = true;
                zeile++;
                p.AddText(PrintLanguage["Anker_Nr"].ToString());
            }

            p = row.Cells[zeile].AddParagraph();
            row.Cells[zeile].Borders.Bottom.Visible = true;
            zeile++;
            p.AddText("N");
            p.AddFormattedText("Ed" + index, "tief");
            p.AddText(" ");
            p.AddText("[" + PrintLanguage["kN"].ToString() + "]");

            p = row.Cells[zeile].AddParagraph();
            row.Cells[zeile].Borders.Bottom.Visible = true;
            zeile++;
            p.AddText("N");
            p.AddFormattedText("Rd,p" + index, "tief");
            p.AddText(" ");
            p.AddText("[" + PrintLanguage["kN"].ToString() + "]");

            p = row.Cells[zeile].AddParagraph();
            row.Cells[zeile].Borders.Bottom.Visible = true;
            zeile++;
            p.AddText("N");
            p.AddFormattedText("Rk,p" + index, "tief");
            p.AddText(" ");
            p.AddText("[" + PrintLanguage["kN"].ToString() + "]");

            p = row.Cells[zeile].AddParagraph();
            row.Cells[zeile].Borders.Bottom.Visible = true;
            zeile++;
            p.AddFormattedText("g", "symbol");
            p.AddFormattedText("M,p" + index, "tief");

            p = row.Cells[zeile].AddParagraph();
            row.Cells[zeile].Borders.Bottom.Visible = true;
            zeile++;
            p.AddFormattedText("b", "symbol");
            p.AddFormattedText("N,p" + index, "tief");

            // nummerierung collects the row indices whose anchor list is too long for a cell.
            // Their full lists are printed as footnotes after the first block.
            List<int> nummerierung = new List<int>();
            List<Herausziehen> ausbruchNeu = new List<Herausziehen>();

            // When there is one entry per anchor, the entries are re-sorted by the Id of the first
            // anchor in each group, so entry k lands at index k. This requires those Ids to be
            // exactly 0 to Count−1. An Id outside that range throws, and a slot that receives no
            // entry keeps an empty Herausziehen.
            if(betonausbruch.Count()== MainWindow.mainViewModel.DuebelListe.Count())
            {
                for (int i = 0; i < betonausbruch.Count(); i++)
                {
                    ausbruchNeu.Add(new Herausziehen());
                }

                for (int i = 0; i < betonausbruch.Count(); i++)
                {
                    int akt = betonausbruch[i].DuebelGruppe[0].Id;
                    ausbruchNeu[akt] = betonausbruch[i];
                }
                betonausbruch = ausbruchNeu;
            }

            for (int i = 0; i < betonausbruch.Count(); i++)
            {
                row = table.AddRow();
                zeile = 1;
                if (MainWindow.mainViewModel.DuebelListe.Count() > 1)
                {
                    p = row.Cells[zeile].AddParagraph();
                    zeile++;
                    p.AddText((i + 1).ToString());

                    p = row.Cells[zeile].AddParagraph();
                    zeile++;
                    // There are three forms for the anchor cell. A group with all anchors, when
                    // there are more than 4, prints as the range '1 - n'. Any other group with
                    // more than 4 anchors gets a superscript marker 'i+1)', and its list goes into
                    // the footnote. Smaller groups list their anchor numbers sorted by Id,
                    // separated by commas.
                    if (betonausbruch[i].DuebelGruppe.Count().Equals(MainWindow.mainViewModel.DuebelListe.Count()) && MainWindow.mainViewModel.DuebelListe.Count() > 4)
                    {
                        p.AddText("1 - " + (MainWindow.mainViewModel.DuebelListe.Count()).ToString());
                    }
                    else if(betonausbruch[i].DuebelGruppe.Count() > 4)
                    {
                        p.AddFormattedText((i + 1) + ")", "hoch");
                        nummerierung.Add(i);
                    }
                    else
                    {
                        // The anchors are sorted by Id, but the numbers printed are their
                        // DuebelNummer values.
                        var orderd = betonausbruch[i].DuebelGruppe.OrderBy(t => t.Id);
                        for (int j = 0; j < betonausbruch[i].DuebelGruppe.Count(); j++)
                        {
                            p.AddText(orderd.ElementAt(j).DuebelNummer.ToString());
                            if (j < betonausbruch[i].DuebelGruppe.Count() - 1)
                            {
                                p.AddText(", ");
                            }
                        }
                    }
                }
                

                p = row.Cells[zeile].AddParagraph();
                zeile++;
                // Forces and resistances are shown with two decimals. γM,p is the same in every
                // row because it comes from the current result and not from the entry.
                p.AddText(betonausbruch[i].FEd.ToString("0.00"));

                p = row.Cells[zeile].AddParagraph();
                zeile++;
                p.AddText(betonausbruch[i].FRd.ToString("0.00"));

                p = row.Cells[zeile].AddParagraph();
                zeile++;
                p.AddText(betonausbruch[i].FRk.ToString("0.00"));

                p = row.Cells[zeile].AddParagraph();
                zeile++;
                p.AddText(printingEinwirkung.Ergebnis.GammaMp.ToString("0.00"));

                p = row.Cells[zeile].AddParagraph();

                zeile++;
                string index2 = "";
                // When the entry's StatusFd matches, by dEquals, the governing combination's
                // StatusFd, 'B' is appended to the style name. This picks the bold variant of the
                // red or black style.
                if (dEquals(printingEinwirkung.Ergebnis.MassgKombBetonausbruchGesamt.StatusFd, betonausbruch[i].StatusFd))
                {
                    index2 = "B";
                }
                // A utilisation above 1 is printed in the red style and anything up to and
                // including 1 in black. Three decimals are used, so 1.0004 prints as 1.000 but
                // still shows in red.
                if (betonausbruch[i].StatusFd > 1)
                {
                    p.AddFormattedText(betonausbruch[i].StatusFd.ToString("0.000"), "red" + index2);
                }
                else
                {
                    p.AddFormattedText(betonausbruch[i].StatusFd.ToString("0.000"), "black" + index2);
                }
            }
            // Footnote row for groups with more than 4 anchors. Each marker is followed by the
            // full sorted anchor list, and a tab separates one group from the next. The list is
            // cleared once it has been printed.
            if(nummerierung.Count() > 0)
            {
                row = table.AddRow();
                row.Cells[0].MergeRight = 12;
                p = row.Cells[0].AddParagraph();
                for (int i = 0; i < nummerierung.Count(); i++)
                {
                    p.AddFormattedText((nummerierung[i] + 1) + ") ", "hoch");
                    p.AddText(PrintLanguage["Anker_Nr"].ToString() + " ");
                    var orderd = betonausbruch[nummerierung[i]].DuebelGruppe.OrderBy(t => t.Id);
                    for (int j = 0; j < betonausbruch[nummerierung[i]].DuebelGruppe.Count(); j++)
                    {
                        p.AddText(orderd.ElementAt(j).DuebelNummer.ToString());
                        if (j < betonausbruch[nummerierung[i]].DuebelGruppe.Count() - 1)
                        {
                            p.AddText(", ");
                        }
                    }
                    p.AddTab();
                }
                nummerierung.Clear();
            }
            row = table.AddRow();
            row.Height = "2mm";
            row.HeightRule = RowHeightRule.Exactly;

            zeile = 1;

            // Second block: the basic resistance and the ψ factors for each group. Here only a
            // group column is added for multiple anchors, with no anchor-number column.
            row = table.AddRow();
            if (MainWindow.mainViewModel.DuebelListe.Count() > 1)
            {
                p = row.Cells[zeile].AddParagraph();
                row.Cells[zeile].Borders.Bottom.Visible = true;
                zeile++;
                p.AddText(PrintLanguage["Gruppe"].ToString());
            }

            p = row.Cells[zeile].AddParagraph();
            row.Cells[zeile].Borders.Bottom.Visible = true;
            zeile++;
            p.AddText("N");
            p.AddFormattedText("0", "hoch");
            p.AddFormattedText("Rk,p" + index, "tief");
            p.AddText(" [" + PrintLanguage["kN"].ToString() + "]");


            p = row.Cells[zeile].AddParagraph();
            row.Cells[zeile].Borders.Bottom.Visible = true;
            zeile++;
            p.AddFormattedText("y", "symbol");
            p.AddFormattedText("A,Np" + index, "tief");

            p = row.Cells[zeile].AddParagraph();
            row.Cells[zeile].Borders.Bottom.Visible = true;
            zeile++;
            p.AddFormattedText("y", "symbol");
            p.AddFormattedText("g,Np" + index, "tief");

            p = row.Cells[zeile].AddParagraph();
            row.Cells[zeile].Borders.Bottom.Visible = true;
            zeile++;
            p.AddFormattedText("y", "symbol");
            p.AddFormattedText("s,Np" + index, "tief");

            p = row.Cells[zeile].AddParagraph();
            row.Cells[zeile].Borders.Bottom.Visible = true;
            zeile++;
            p.AddFormattedText("y", "symbol");
            p.AddFormattedText("re,N" + index, "tief");

            p = row.Cells[zeile].AddParagraph();
            row.Cells[zeile].Borders.Bottom.Visible = true;
            zeile++;
            p.AddFormattedText("y", "symbol");
            p.AddFormattedText("ec,Np,x" + index, "tief");

            p = row.Cells[zeile].AddParagraph();
            row.Cells[zeile].Borders.Bottom.Visible = true;
            zeile++;
            p.AddFormattedText("y", "symbol");
            p.AddFormattedText("ec,Np,y" + index, "tief");
            // These extra headers appear under exactly the conditions that added α_eq,N,p and the
            // δ ratio to the formula above. The data rows below check the same conditions.
            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
            {
                p = row.Cells[zeile].AddParagraph();
                row.Cells[zeile].Borders.Bottom.Visible = true;
                zeile++;
                p.AddFormattedText("a", "symbol");
                p.AddFormattedText("eq,N,p", "tief");

                if (ivm.SelectedSeismLeistungskat.Id == 2)
                {
                    p = row.Cells[zeile].AddParagraph();
                    row.Cells[zeile].Borders.Bottom.Visible = true;
                    zeile++;
                    p.AddFormattedText("d", "symbol");
                    p.AddFormattedText("N,req", "tief");
                    p = row.Cells[zeile].AddParagraph();
                    row.Cells[zeile].Borders.Bottom.Visible = true;
                    zeile++;
                    p.AddFormattedText("d", "symbol");
                    p.AddFormattedText("N,eq(DLS)", "tief");
                }
            }

            for (int i = 0; i < betonausbruch.Count(); i++)
            {
                zeile = 1;
                row = table.AddRow();
                if (MainWindow.mainViewModel.DuebelListe.Count() > 1)
                {
                    p = row.Cells[zeile].AddParagraph();
                    zeile++;
                    p.AddText((i + 1).ToString());
                }
                p = row.Cells[zeile].AddParagraph();
                zeile++;
                p.AddText(betonausbruch[i].F0Rkp.ToString("0.00"));

                p = row.Cells[zeile].AddParagraph();
                zeile++;
                p.AddText(betonausbruch[i].Psi_A.ToString("0.00"));

                p = row.Cells[zeile].AddParagraph();
                zeile++;
                p.AddText(betonausbruch[i].Psi_gN.ToString("0.00"));

                p = row.Cells[zeile].AddParagraph();
                zeile++;
                p.AddText(betonausbruch[i].Psi_s.ToString("0.00"));

                p = row.Cells[zeile].AddParagraph();
                zeile++;
                p.AddText(betonausbruch[i].Psi_re.ToString("0.00"));

                p = row.Cells[zeile].AddParagraph();
                zeile++;
                p.AddText(betonausbruch[i].Psi_ecx.ToString("0.00"));

                p = row.Cells[zeile].AddParagraph();
                zeile++;
                p.AddText(betonausbruch[i].Psi_ecy.ToString("0.00"));
                if (printingEinwirkung.SelectedEinwirkung.Id == 1)
                {
                    p = row.Cells[zeile].AddParagraph();
                    zeile++;
                    // α_eq,N,p and δN,req come from the overall result, and δN,eq(DLS) comes from
                    // the selected anchor, so these cells repeat the same values in every group
                    // row.
                    p.AddText(printingEinwirkung.Ergebnis.AlphaEqNp.ToString("0.00"));
                    if (ivm.SelectedSeismLeistungskat.Id == 2)
                    {
                        p = row.Cells[zeile].AddParagraph();
                        zeile++;
                        p.AddText(printingEinwirkung.Ergebnis.DeltaN.ToString("0.00"));

                        p = row.Cells[zeile].AddParagraph();
                        zeile++;
                        p.AddText(MainWindow.mainViewModel.SelectedAnchor.Av_deltaNeq.ToString("0.00"));
                    }
                }
            }
            row = table.AddRow();
            row.Height = "2mm";
            row.HeightRule = RowHeightRule.Exactly;

            // Third block: the geometric inputs. The c column depends on aktivierung, and the
            // primed h'ef, c' and s' columns appear only with hefStrich.
            zeile = 1;
            row = table.AddRow();
            if (MainWindow.mainViewModel.DuebelListe.Count() > 1)
            {
                p = row.Cells[zeile].AddParagraph();
                row.Cells[zeile].Borders.Bottom.Visible = true;
                zeile++;
                p.AddText(PrintLanguage["Gruppe"].ToString());
            }
            p = row.Cells[zeile].AddParagraph();
            row.Cells[zeile].Borders.Bottom.Visible = true;
            zeile++;
            p.AddText("A");
            p.AddFormattedText("p,N" + index, "tief");
            p.AddLineBreak();
            p.AddText("[" + PrintLanguage["mm2"].ToString() + "]");

            p = row.Cells[zeile].AddParagraph();
            row.Cells[zeile].Borders.Bottom.Visible = true;
            zeile++;
            p.AddText("A");
            p.AddFormattedText("0", "hoch");
            p.AddFormattedText("p,N" + index, "tief");
            p.AddLineBreak();
            p.AddText("[" + PrintLanguage["mm2"].ToString() + "]");

            p = row.Cells[zeile].AddParagraph();
            row.Cells[zeile].Borders.Bottom.Visible = true;
            zeile++;
            p.AddFormattedText("t", "symbol");
            p.AddFormattedText("Rk,c" + index, "tief");
            p.AddLineBreak();
            p.AddText("[" + PrintLanguage["Nmm2"].ToString() + "]");

            p = row.Cells[zeile].AddParagraph();
            row.Cells[zeile].Borders.Bottom.Visible = true;
            zeile++;
            p.AddFormattedText("y", "symbol");
            p.AddFormattedText("0", "hoch");
            p.AddFormattedText("g,Np" + index, "tief");

            p = row.Cells[zeile].AddParagraph();
            row.Cells[zeile].Borders.Bottom.Visible = true;
            zeile++;
            p.AddText("s");
            p.AddLineBreak();
            p.AddText("[" + PrintLanguage["mm"].ToString() + "]");
            if (aktivierung)
            {
                p = row.Cells[zeile].AddParagraph();
                row.Cells[zeile].Borders.Bottom.Visible = true;
                zeile++;
                p.AddText("c");
                p.AddLineBreak();
                p.AddText("[" + PrintLanguage["mm"].ToString() + "]");
            }
            p = row.Cells[zeile].AddParagraph();
            row.Cells[zeile].Borders.Bottom.Visible = true;
            zeile++;
            p.AddText("e");
            p.AddFormattedText("Np,x" + index, "tief");
            p.AddLineBreak();
            p.AddText("[" + PrintLanguage["mm"].ToString() + "]");

            p = row.Cells[zeile].AddParagraph();
            row.Cells[zeile].Borders.Bottom.Visible = true;
            zeile++;
            p.AddText("e");
            p.AddFormattedText("Np,y" + index, "tief");
            p.AddLineBreak();
            p.AddText("[" + PrintLanguage["mm"].ToString() + "]");
            if (hefStrich == true)
            {
                p = row.Cells[zeile].AddParagraph();
                row.Cells[zeile].Borders.Bottom.Visible = true;
                zeile++;
                p.AddText("h'");
                p.AddFormattedText("ef" + index, "tief");
                p.AddLineBreak();
                p.AddText("[" + PrintLanguage["mm"].ToString() + "]");

                p = row.Cells[zeile].AddParagraph();
                row.Cells[zeile].Borders.Bottom.Visible = true;
                zeile++;
                p.AddText("c'");
                p.AddFormattedText("cr,Np" + index, "tief");
                p.AddLineBreak();
                p.AddText("[" + PrintLanguage["mm"].ToString() + "]");

                p = row.Cells[zeile].AddParagraph();
                row.Cells[zeile].Borders.Bottom.Visible = true;
                zeile++;
                p.AddText("s'");
                p.AddFormattedText("cr,Np" + index, "tief");
                p.AddLineBreak();
                p.AddText("[" + PrintLanguage["mm"].ToString() + "]");
            }
            for (int i = 0; i < betonausbruch.Count(); i++)
            {
                zeile = 1;
                row = table.AddRow();
                if (MainWindow.mainViewModel.DuebelListe.Count() > 1)
                {
                    p = row.Cells[zeile].AddParagraph();
                    zeile++;
                    p.AddText((i + 1).ToString());
                }
                p = row.Cells[zeile].AddParagraph();
                zeile++;
                // The areas are rounded to one decimal and then printed with format '0', so they
                // show as whole mm².
                p.AddText(Math.Round(betonausbruch[i].AN, 1).ToString("0"));

                p = row.Cells[zeile].AddParagraph();
                zeile++;
                p.AddText(Math.Round(betonausbruch[i].A0N, 1).ToString("0"));

                p = row.Cells[zeile].AddParagraph();
                zeile++;
                p.AddText(betonausbruch[i].Tau_rkc.ToString("0.0"));

                p = row.Cells[zeile].AddParagraph();
                zeile++;
                p.AddText(betonausbruch[i].Psi_0gN.ToString("0.00"));

                p = row.Cells[zeile].AddParagraph();
                zeile++;
                p.AddText(betonausbruch[i].SMittel.ToString("0.0"));

                if (aktivierung)
                {
                    p = row.Cells[zeile].AddParagraph();
                    zeile++;
                    p.AddText(betonausbruch[i].CMin.ToString("0.0"));
                }

                p = row.Cells[zeile].AddParagraph();
                zeile++;
                p.AddText(betonausbruch[i].Dist_ex.ToString("0.0"));

                p = row.Cells[zeile].AddParagraph();
                zeile++;
                p.AddText(betonausbruch[i].Dist_ey.ToString("0.0"));

                // These three cells line up with the primed headers only because both are added
                // under the same hefStrich condition.
                if (hefStrich == true)
                {
                    p = row.Cells[zeile].AddParagraph();
                    zeile++;
                    p.AddText(betonausbruch[i].HefStrich.ToString("0.#"));

                    p = row.Cells[zeile].AddParagraph();
                    zeile++;
                    p.AddText(betonausbruch[i].CcrStrich.ToString("0.0"));

                    p = row.Cells[zeile].AddParagraph();
                    zeile++;
                    p.AddText(betonausbruch[i].ScrStrich.ToString("0.0"));
                }
            }
            row = table.AddRow();
            row.Height = "2mm";
            row.HeightRule = RowHeightRule.Exactly;

            zeile = 1;
            // Fourth block: material and anchor constants. It has a single data row because these
            // values come from the overall result and the selected anchor, not from each group.
            row = table.AddRow();
            if (MainWindow.mainViewModel.DuebelListe.Count() > 1)
            {
                p = row.Cells[zeile].AddParagraph();
                row.Cells[zeile].Borders.Bottom.Visible = true;
                zeile++;
                p.AddText(PrintLanguage["Gruppe"].ToString());
            }
            p = row.Cells[zeile].AddParagraph();
            row.Cells[zeile].Borders.Bottom.Visible = true;
            zeile++;
            p.AddFormattedText("y", "symbol");
            p.AddFormattedText("sus" + index, "tief");

            p = row.Cells[zeile].AddParagraph();
            row.Cells[zeile].Borders.Bottom.Visible = true;
            zeile++;
            p.AddFormattedText("y", "symbol");
            p.AddFormattedText("0", "hoch");
            p.AddFormattedText("sus" + index, "tief");

            p = row.Cells[zeile].AddParagraph();
            row.Cells[zeile].Borders.Bottom.Visible = true;
            zeile++;
            p.AddFormattedText("t", "symbol");
            // Both τRk,cr and τRk,ucr get a column here, whatever the concrete state selected for
            // the formulas.
            p.AddFormattedText("Rk,cr" + index, "tief");
            p.AddLineBreak();
            p.AddText("[" + PrintLanguage["Nmm2"].ToString() + "]");

            p = row.Cells[zeile].AddParagraph();
            row.Cells[zeile].Borders.Bottom.Visible = true;
            zeile++;
            p.AddFormattedText("t", "symbol");
            p.AddFormattedText("Rk,ucr" + index, "tief");
            p.AddLineBreak();
            p.AddText("[" + PrintLanguage["Nmm2"].ToString() + "]");

            p = row.Cells[zeile].AddParagraph();
            row.Cells[zeile].Borders.Bottom.Visible = true;
            zeile++;
            p.AddText("k");
            p.AddFormattedText("3", "tief");

            p = row.Cells[zeile].AddParagraph();
            row.Cells[zeile].Borders.Bottom.Visible = true;
            zeile++;
            p.AddText("f");
            p.AddFormattedText("ck" + index, "tief");
            p.AddLineBreak();
            p.AddText("[" + PrintLanguage["Nmm2"].ToString() + "]");

            p = row.Cells[zeile].AddParagraph();
            row.Cells[zeile].Borders.Bottom.Visible = true;
            zeile++;
            p.AddFormattedText("y", "symbol");
            p.AddFormattedText("C", "tief");

            p = row.Cells[zeile].AddParagraph();
            row.Cells[zeile].Borders.Bottom.Visible = true;
            zeile++;
            p.AddText("d");
            p.AddLineBreak();
            p.AddText("[" + PrintLanguage["mm"].ToString() + "]");

            p = row.Cells[zeile].AddParagraph();
            row.Cells[zeile].Borders.Bottom.Visible = true;
            zeile++;
            p.AddText("h");
            p.AddFormattedText("ef", "tief");
            p.AddLineBreak();
            p.AddText("[" + PrintLanguage["mm"].ToString() + "]");

            p = row.Cells[zeile].AddParagraph();
            row.Cells[zeile].Borders.Bottom.Visible = true;
            zeile++;
            p.AddText("c");
            p.AddFormattedText("cr,Np" + index, "tief");
            p.AddLineBreak();
            p.AddText("[" + PrintLanguage["mm"].ToString() + "]");

            p = row.Cells[zeile].AddParagraph();
            row.Cells[zeile].Borders.Bottom.Visible = true;
            zeile++;
            p.AddText("s");
            p.AddFormattedText("cr,Np" + index, "tief");
            p.AddLineBreak();
            p.AddText("[" + PrintLanguage["mm"].ToString() + "]");

            zeile = 1;
            row = table.AddRow();
            if (MainWindow.mainViewModel.DuebelListe.Count() > 1)
            {
                p = row.Cells[zeile].AddParagraph();
                zeile++;
                // With more than 4 groups, the group cell shows the range '1 - n'. Otherwise it
                // lists each group number, for example '1, 2, 3' for three groups.
                if (betonausbruch.Count() > 4)
                {
                    p.AddText("1 - " + betonausbruch.Count().ToString());
                }
                else
                {
                    for (int j = 0; j < betonausbruch.Count(); j++)
                    {
                        p.AddText((j + 1).ToString());
                        if (j < betonausbruch.Count() - 1)
                        {
                            p.AddText(", ");
                        }
                    }
                }
            }
            p = row.Cells[zeile].AddParagraph();
            zeile++;
            p.AddText(printingEinwirkung.Ergebnis.PsiSus.ToString("0.00"));

            p = row.Cells[zeile].AddParagraph();
            zeile++;
            // ψ0sus is taken from the selected anchor's array, using the selected temperature
            // range as the index.
            p.AddText(MainWindow.mainViewModel.SelectedAnchor.Av_psi0sus[MainWindow.mainViewModel.SelectedTempBereich].ToString("0.00"));

            p = row.Cells[zeile].AddParagraph();
            zeile++;
            p.AddText(printingEinwirkung.Ergebnis.TauRkcr.ToString("0.0"));

            p = row.Cells[zeile].AddParagraph();
            zeile++;
            p.AddText(printingEinwirkung.Ergebnis.TauRkucr.ToString("0.0"));

            p = row.Cells[zeile].AddParagraph();
            zeile++;
            p.AddText(printingEinwirkung.Ergebnis.K3.ToString("0.0"));

            p = row.Cells[zeile].AddParagraph();
            zeile++;
            p.AddText(printingEinwirkung.Ergebnis.Fck.ToString("0.#"));

            p = row.Cells[zeile].AddParagraph();
            zeile++;
            p.AddText(printingEinwirkung.Ergebnis.PsiC.ToString("0.00"));

            p = row.Cells[zeile].AddParagraph();
            zeile++;
            p.AddText(MainWindow.mainViewModel.SelectedAnchor.Av_dA_Bohrloch.ToString("0.#"));

            p = row.Cells[zeile].AddParagraph();
            zeile++;
            p.AddText(MainWindow.mainViewModel.SelectedAnchor.SelectedHef.ToString("0.#"));

            p = row.Cells[zeile].AddParagraph();
            zeile++;
            p.AddText(printingEinwirkung.Ergebnis.CcrNp.ToString("0.0"));

            p = row.Cells[zeile].AddParagraph();
            zeile++;
            p.AddText(printingEinwirkung.Ergebnis.ScrNp.ToString("0.0"));

            //FMitBruch & anhang
            if (MainWindow.mainViewModel.SelectedLaengeAusdruck.Id == 2)
            {
                // The long printout (SelectedLaengeAusdruck id 2) adds a row with a picture of the
                // failure areas.
                row = table.AddRow();
                row.Height = "2mm";
                row.HeightRule = RowHeightRule.Exactly;

                row = table.AddRow();
                zeile = 1;
                List <PathGeometry> bruch = new List<PathGeometry>();

                // With several entries, the picture takes the last area geometry of each entry
                // whose StatusFd is above 0. With a single entry it uses all of that entry's
                // geometries. With an empty list, betonausbruch[0] throws.
                if (betonausbruch.Count() > 1)
                {
                    for (int i = 0; i < betonausbruch.Count(); i++)
                    {
                        if(betonausbruch[i].StatusFd > 0)
                        {
                            bruch.Add(betonausbruch[i].PathFlaechen.Last());
                        }
                    }
                }
                else
                {
                    bruch = betonausbruch[0].PathFlaechen;
                }
                // The image cell at column 1 is merged one cell to the right, so it spans cells 1
                // and 2.
                row.Cells[1].MergeRight = 1;
                double width = 132;
                // The picture width grows with the number of anchors once there are more than 3.
                // Example: 5 anchors give 96 + 5 · 12 = 156, and up to 3 anchors keep 132.
                if (MainWindow.mainViewModel.DuebelListe.Count() > 3)
                {
                    width = 96 + MainWindow.mainViewModel.DuebelListe.Count() * 12;
                }
                row.VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;
                p = row.Cells[zeile].AddParagraph();
                double bildHoehe = (double)(Unit)"30mm";

                // getPictureFlaeche returns image bytes. These are embedded through MigraDoc's
                // 'base64:' image source, so no file is written.
                Image img = p.AddImage("base64:" + Convert.ToBase64String(getPictureFlaeche(0, spalte1Verschieb - 20, width, bruch, true)));

                // The image is sized only for a selected anchor plate whose Id is positive and not
                // 30000. The plate's x/y aspect ratio is compared with (30 mm in points − 20) /
                // width. For width 132 that is about (85.04 − 20) / 132 ≈ 0.49. A larger ratio
                // fixes the image width, a smaller one fixes the height, and LockAspectRatio keeps
                // the proportions.
                if (ivm.SelectedAnkerPlatte.Id != 30000 && ivm.SelectedAnkerPlatte.Id > 0)
                {
                    if (ivm.DimxText / ivm.DimyText > (bildHoehe - 20) / width)
                    {
                        img.Width = bildHoehe - 20;
                    }
                    else
                    {
                        img.Height = (double)width;
                    }
                    img.LockAspectRatio = true;
                }
            }
            // Binds the first spacer row to every row after it, so the whole table is moved to the
            // next page rather than split.
            ersteZeile.KeepWith = table.Rows.Count-1;
        }
    }
}
