/*
 * Builds the concrete breakout (Betonausbruch) report as one MigraDoc table, appended to the last
 * section of a document, with optional area images at the end. The single static method reads the
 * selected action, the results and the anchor data from static members such as printingEinwirkung,
 * ivm and PrintLanguage, and from MainWindow.mainViewModel. The table has a heading with formulas,
 * then a result sub-table and three detail sub-tables. Fixed 2mm spacer rows separate them, and
 * each spacer uses KeepWith to ask MigraDoc to keep it on a page with the header and data rows
 * that follow. The document needs a section and must define every character style used by name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using AnchorDesign.Backend;
using MigraDoc.DocumentObjectModel;
using MigraDoc.DocumentObjectModel.Shapes;
using MigraDoc.DocumentObjectModel.Tables;
using MigraDoc.Rendering;
using Microsoft.Win32;
using Paragraph = MigraDoc.DocumentObjectModel.Paragraph;
using Table = MigraDoc.DocumentObjectModel.Tables.Table;
using Document = MigraDoc.DocumentObjectModel.Document;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Markup;
using System.Windows.Media;
using AnchorDesign.View.ViewModels;
using AnchorDesign.View.Views;
using MessageBox = System.Windows.MessageBox;
using Rectangle = System.Drawing.Rectangle;
using Size = System.Drawing.Size;
using Image = MigraDoc.DocumentObjectModel.Shapes.Image;
using VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment;
using PdfSharp.Pdf;
using PdfSharp.Drawing;

namespace AnchorDesign.View.Views
{
    /// <summary>
    /// Interaktionslogik für DruckEditor.xaml
    /// </summary>
    public partial class DruckEditor
    {
        /// <summary>
        /// Appends the table for the given breakout entries. The list must hold at least one entry
        /// because the third sub-table reads its first element. hefStrich only changes the printed
        /// ψs formula.
        /// </summary>
        public static void print71_Tragfaehigkeit(Document document, List<Betonausbruch> betonausbruch, bool hefStrich, bool einzelduebel)
        {
            // Usable width between the margins of the last section. It sizes the final column and,
            // through textbreite, the width passed to the image generator.
            double gesamtbreite = document.LastSection.PageSetup.PageWidth - document.LastSection.PageSetup.LeftMargin - document.LastSection.PageSetup.RightMargin;
            // Suffix appended to most subscripts in the formulas and headers. When the selected
            // action has Id 2 it becomes ",fi", so "Rd" prints as "Rd,fi".
            String foi = "";
            if (printingEinwirkung.SelectedEinwirkung.Id == 2)
            {
                foi = ",fi";
            }


            // One table holds the heading, the formulas and all four sub-tables. KeepTogether, the
            // padding and the 8pt font therefore apply to every row added below.
            Table test2 = document.LastSection.AddTable();
            test2.Borders.Visible = tableVisible;

            test2.TopPadding = 2;
            test2.BottomPadding = 2;

            test2.Format.Font.Size = 8;
            test2.KeepTogether = true;
            //Erste bis letzte Spalte
            Column column = test2.AddColumn();
            // Column 0 is a 1mm gutter, so every header and data cell below starts filling at
            // index 1, not 0.
            column.Width = "1mm";
            column.Format.Alignment = ParagraphAlignment.Left;
            // Twelve 15mm value columns, indices 1 to 12. Together with the gutter they take
            // 181mm.
            for (int j = 1; j <= 12; j++)
            {
                column = test2.AddColumn();
                column.Width = "15mm";
                column.Format.Alignment = ParagraphAlignment.Center;
            }
            column = test2.AddColumn();
            // The 181mm is the width of the gutter plus the twelve value columns. It is subtracted
            // from the usable width so the last column takes exactly what remains, e.g. 250mm
            // usable gives 69mm.
            column.Width = "181mm"; 
            var textbreite = gesamtbreite- column.Width;
            column.Width = textbreite;

            // Fixed-height spacer row. The same pattern separates each sub-table below.
            Row row0 = test2.AddRow();
            row0.Height = "2mm";
            row0.HeightRule = RowHeightRule.Exactly;

            Row row1 = test2.AddRow();                                                                          //Füge Zeile hinzu
            // MergeRight 13 spans all 14 columns (0 to 13), so the heading and formula lines use
            // the full width.
            row1.Cells[0].MergeRight = 13;
            row1.Height = "8mm";
            row1.VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;                                              // Zentriert gesetzt
            Paragraph paragraph = row1.Cells[0].AddParagraph();


            // For Id 2 the heading also cites annex D next to chapter G.2. Otherwise only G.2 is
            // cited.
            if (printingEinwirkung.SelectedEinwirkung.Id == 2)
            {
                paragraph.AddText(PrintLanguage["Tragfaehigkeit_alle_Versagensarten_alle_Lastrichtungen"].ToString() + " (" + PrintLanguage["EN1992_4_2018"].ToString() + ", " + PrintLanguage["Kapitel"].ToString() + " G.2 & " + PrintLanguage["Anhang"].ToString() + " D)");
            }
            else
            {
                paragraph.AddText(PrintLanguage["Tragfaehigkeit_alle_Versagensarten_alle_Lastrichtungen"].ToString() + " (" + PrintLanguage["EN1992_4_2018"].ToString() + ", " + PrintLanguage["Kapitel"].ToString() + " G.2)");
            }
            paragraph.Format.Font.Bold = true;
            Row r2 = test2.AddRow();
            r2.Cells[0].MergeRight = 13;
            paragraph = r2.Cells[0].AddParagraph();
            // Formulas are assembled from text runs. "hoch", "tief" and "symbol" are character
            // style names that the document has to define. In the "symbol" runs the letters g, y
            // and b stand for γ, ψ and β, as they do in the Symbol font.
            paragraph.AddText("F");
            paragraph.AddFormattedText("h", "hoch");
            paragraph.AddFormattedText("Ed" + foi, "tief");
            paragraph.AddText(" ≤ F");
            paragraph.AddFormattedText("Rd" + foi, "tief");

            Row r3 = test2.AddRow();
            r3.Cells[0].MergeRight = 13;
            paragraph = r3.Cells[0].AddParagraph();
            paragraph.AddText("F");
            paragraph.AddFormattedText("Rd" + foi, "tief");
            paragraph.AddText(" = 1/n");
            paragraph.AddText(" · ");
            paragraph.AddText(" F");
            paragraph.AddFormattedText("0", "hoch");
            paragraph.AddFormattedText("Rk" + foi, "tief");
            paragraph.AddText(" / ");
            // Capacity formula: F0Rk divided by γM, multiplied by ψA, ψs, ψre and ψC, and scaled
            // by 1/n. Each factor reappears as a column of sub-table 1.
            paragraph.AddFormattedText("g", "symbol");
            paragraph.AddFormattedText("M" + foi, "tief");
            paragraph.AddText(" · ");
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("A" + foi, "tief");
            paragraph.AddText(" · ");
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("s" + foi, "tief");
            paragraph.AddText(" · ");
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("re" + foi, "tief");
            paragraph.AddText(" · ");
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("C" + foi, "tief");

            Row r4 = test2.AddRow();
            r4.Cells[0].MergeRight = 13;
            paragraph = r4.Cells[0].AddParagraph();
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("A" + foi, "tief");
            paragraph.AddText(" = A");
            paragraph.AddFormattedText("c" + foi, "tief");
            paragraph.AddText(" / A");
            paragraph.AddFormattedText("0", "hoch");
            paragraph.AddFormattedText("c" + foi, "tief");

            // Set when at least one entry has CMin below Ccr, and the loop stops at the first such
            // entry. The flag decides both the ψs formula printed here and whether sub-table 2
            // gets its c column, so header and data stay consistent.
            bool anyCminLessThanCcr = false;
            for (int j = 0; j < betonausbruch.Count(); j++)
            {
                if (betonausbruch[j].CMin < betonausbruch[j].Ccr)
                {
                    anyCminLessThanCcr = true;
                    break;
                }
            }

            if (anyCminLessThanCcr)
            {
                paragraph.AddSpace(10);
                paragraph.AddFormattedText("y", "symbol");
                paragraph.AddFormattedText("s" + foi, "tief");
                paragraph.AddText(" = 0.7 + 0.3 c");
                // hefStrich only changes the printed denominator to c'. The tabulated values come
                // from the entries unchanged.
                if (hefStrich)
                {
                    paragraph.AddText(" / c'");
                }
                else
                {
                    paragraph.AddText(" / c");
                }
                paragraph.AddFormattedText("cr" + foi, "tief");
                paragraph.AddText(" ≤ 1.0");
            }
            else
            {
                paragraph.AddSpace(10);
                paragraph.AddFormattedText("y", "symbol");
                paragraph.AddFormattedText("s" + foi, "tief");
                paragraph.AddText(" = 1.0");
            }

            // ψre prints as 1.0 when the selected Flaechenbewehrung has Id 0 or the anchor's hef
            // is at least 100. Otherwise the formula 0.5 + hef/200 ≤ 1.0 is shown; for example,
            // hef 80 would evaluate to 0.9.
            if (ivm.SelectedFlaechenbewehrung.Id == 0 || MainWindow.mainViewModel.SelectedAnchor.SelectedHef >= 100)
            {
                paragraph.AddSpace(10);
                paragraph.AddFormattedText("y", "symbol");
                paragraph.AddFormattedText("re" + foi, "tief");
                paragraph.AddText(" = 1.0");
            }
            else
            {
                paragraph.AddSpace(10);
                paragraph.AddFormattedText("y", "symbol");
                paragraph.AddFormattedText("re", "tief");
                paragraph.AddText(" = 0.5 + h");
                paragraph.AddFormattedText("ef", "tief");
                paragraph.AddText(" / 200 ≤ 1.0");
            }

            // ψC is always printed as 1.0, matching the literal 1.00 written in every row of
            // sub-table 1.
            paragraph.AddSpace(10);
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("C" + foi, "tief");
            paragraph.AddText(" = 1.0");

            var r = test2.AddRow();
            r.Height = "2mm";
            r.HeightRule = RowHeightRule.Exactly;

            int i = 1;
            // Header row of the result sub-table. i is the running column index starting behind
            // the gutter, and each header cell gets a bottom border. Group and anchor-number
            // columns appear only when there is more than one anchor, so for a single anchor the
            // later columns move two places left.
            Row r5 = test2.AddRow();
            //Anker Nr
            if (MainWindow.mainViewModel.DuebelListe.Count() > 1)
            {
                paragraph = r5.Cells[i].AddParagraph();
                r5.Cells[i].Borders.Bottom.Visible = true;
                i++;
                paragraph.AddText(PrintLanguage["Gruppe"].ToString());
                paragraph = r5.Cells[i].AddParagraph();
                r5.Cells[i].Borders.Bottom.Visible = true;
                i++;
                paragraph.AddText(PrintLanguage["Anker_Nr"].ToString());
            }
            paragraph = r5.Cells[i].AddParagraph();
            r5.Cells[i].Borders.Bottom.Visible = true;
            i++;
            paragraph.AddText("F");
            paragraph.AddFormattedText("h", "hoch");
            paragraph.AddFormattedText("Ed" + foi, "tief");
            paragraph.AddText(" ");
            // Units come from PrintLanguage like all other captions; only the symbols are fixed
            // strings.
            paragraph.AddText("[" + PrintLanguage["kN"].ToString() + "]");
            paragraph = r5.Cells[i].AddParagraph();
            r5.Cells[i].Borders.Bottom.Visible = true;
            i++;
            paragraph.AddText("F");
            paragraph.AddFormattedText("Rd" + foi, "tief");
            paragraph.AddText(" ");
            paragraph.AddText("[" + PrintLanguage["kN"].ToString() + "]");
            paragraph = r5.Cells[i].AddParagraph();
            r5.Cells[i].Borders.Bottom.Visible = true;
            i++;
            paragraph.AddFormattedText("b", "symbol");
            paragraph.AddFormattedText("N" + foi, "tief");
            // Collects positions whose anchor list is too long for one cell. Their anchors are
            // printed as footnotes under the data rows.
            List<int> indexloutput = new List<int>();
            List<Betonausbruch> newList = new List<Betonausbruch>();
            // When there is exactly one entry per anchor, the entries are reordered so that
            // position p holds the entry whose first anchor has Id p. For example, first-anchor
            // Ids 2, 0, 1 for entries A, B, C give the order B, C, A. This relies on those Ids
            // being distinct values from 0 to count−1.
            if (betonausbruch.Count() == MainWindow.mainViewModel.DuebelListe.Count())
            {
                for (int j = 0; j < betonausbruch.Count(); j++)
                {
                    newList.Add(new Betonausbruch());
                }
                for (int j = 0; j < betonausbruch.Count(); j++)
                {
                    var p = betonausbruch[j].DuebelGruppe[0].Id;
                    newList[p] = betonausbruch[j];
                }

                // Only the local reference is replaced, so the caller's list keeps its order.
                // Every sub-table below uses the new order, so group number j+1 names the same
                // entry everywhere.
                betonausbruch = newList;
            }
            // Entries whose StatusFd equals exactly 0 get no row here or in the other per-entry
            // sub-tables. The group number j+1 still counts them, so printed numbers can skip,
            // e.g. 1, 3.
            for (int j = 0; j < betonausbruch.Count(); j++)
            {
                if (!betonausbruch[j].StatusFd.Equals(0))
                {
                    r5 = test2.AddRow();
                    i = 1;

                    if (MainWindow.mainViewModel.DuebelListe.Count() > 1)
                    {
                        paragraph = r5.Cells[i].AddParagraph();
                        i++;
                        paragraph.AddText((j + 1).ToString());

                        paragraph = r5.Cells[i].AddParagraph();
                        i++;
                        // A group holding every anchor, with more than four anchors, prints as a
                        // range such as "1 - 6". Another group with more than four anchors gets a
                        // superscript marker. Smaller groups list their DuebelNummer values, e.g.
                        // "1, 2, 4".
                        if (betonausbruch[j].DuebelGruppe.Count().Equals(MainWindow.mainViewModel.DuebelListe.Count()) && MainWindow.mainViewModel.DuebelListe.Count() > 4)
                        {
                            paragraph.AddText("1 - " + MainWindow.mainViewModel.DuebelListe.Count());
                        }
                        else if (betonausbruch[j].DuebelGruppe.Count() > 4)
                        {
                            // The marker reuses the group number, e.g. "3)". j is stored so the
                            // footnote row can list that group's anchors.
                            paragraph.AddFormattedText((j + 1) + ")", "hoch");
                            indexloutput.Add(j);
                        }
                        else
                        {
                            // Order of the printed numbers follows the anchor Id, not
                            // DuebelNummer.
                            var orderedList = betonausbruch[j].DuebelGruppe.OrderBy(t => t.Id);
                            for (int l = 0; l < betonausbruch[j].DuebelGruppe.Count(); l++)
                            {
                                paragraph.AddText(orderedList.ElementAt(l).DuebelNummer.ToString());
                                if (l < betonausbruch[j].DuebelGruppe.Count() - 1)
                                {
                                    paragraph.AddText(", ");
                                }
                            }
                        }
                    }
                    paragraph = r5.Cells[i].AddParagraph();
                    i++;
                    // Fh_Ed comes from the single shared value MaxSchraegzuglast, so every row
                    // shows the same number.
                    paragraph.AddText(printingEinwirkung.Ergebnis.MaxSchraegzuglast.ToString("0.00"));


                    paragraph = r5.Cells[i].AddParagraph();
                    i++;
                    paragraph.AddText(betonausbruch[j].FRd.ToString("0.00"));

                    paragraph = r5.Cells[i].AddParagraph();
                    i++;
                    String suffix = "";
                    // Suffix "B" selects the "redB" or "blackB" style for the entry whose Id
                    // matches MassgBetonausbruchGesamt.Id, compared through dEquals.
                    if (dEquals(printingEinwirkung.Ergebnis.MassgBetonausbruchGesamt.Id, betonausbruch[j].Id))
                    {
                        suffix = "B";
                    }
                    // Utilisation above 1 uses the red style, e.g. 1.052 prints as "1.052" in
                    // "red". Exactly 1.000 or less uses "black".
                    if (betonausbruch[j].StatusFd > 1)
                    {
                        paragraph.AddFormattedText(betonausbruch[j].StatusFd.ToString("0.000"), "red" + suffix);
                    }
                    else
                    {
                        paragraph.AddFormattedText(betonausbruch[j].StatusFd.ToString("0.000"), "black" + suffix);
                    }
                }
            }
            // Footnote row spanning columns 0 to 12 that resolves each marker, e.g. "3) " followed
            // by the Anker_Nr caption and "1, 2, 5, 6, 7". Groups are separated by tabs, and the
            // collected positions are cleared afterwards.
            if (indexloutput.Count() > 0)
            {
                r5 = test2.AddRow();
                r5.Cells[0].MergeRight = 12;
                paragraph = r5.Cells[0].AddParagraph();
                for (int j = 0; j < indexloutput.Count(); j++)
                {
                    paragraph.AddFormattedText((indexloutput[j] + 1) + ") ", "hoch");
                    paragraph.AddText(PrintLanguage["Anker_Nr"].ToString() + " ");
                    var orderedList = betonausbruch[indexloutput[j]].DuebelGruppe.OrderBy(t => t.Id);
                    for (int k = 0; k < betonausbruch[indexloutput[j]].DuebelGruppe.Count(); k++)
                    {
                        paragraph.AddText(orderedList.ElementAt(k).DuebelNummer.ToString());
                        if (k < betonausbruch[indexloutput[j]].DuebelGruppe.Count() - 1)
                        {
                            paragraph.AddText(", ");
                        }
                    }
                    paragraph.AddTab();
                }
                indexloutput.Clear();
            }

            // row1 sits at index 1, so Rows.Count − 2 is the number of rows added after it so far.
            // For example, 10 rows give KeepWith 8, binding the heading, the formulas and the
            // whole result sub-table. It has to be set before the next spacer is added; otherwise
            // the later sub-tables would be counted too.
            row1.KeepWith = test2.Rows.Count - 2;


            Row row2 = test2.AddRow();
            row2.Height = "2mm";
            row2.HeightRule = RowHeightRule.Exactly;

            //Tabelle 1 Beginnt hier ---------------------------------------------------
            i = 1;
            Row r6 = test2.AddRow();
            // Starts at 1 for the header row and grows by one per printed entry. row2.KeepWith
            // then binds the spacer to the header and to all data rows of sub-table 1.
            int keepLineIndex = 1;

            // Only the group column is repeated in this sub-table; anchor numbers appear in the
            // result sub-table only.
            if (MainWindow.mainViewModel.DuebelListe.Count() > 1)
            {
                paragraph = r6.Cells[i].AddParagraph();
                r6.Cells[i].Borders.Bottom.Visible = true;
                i++;
                paragraph.AddText(PrintLanguage["Gruppe"].ToString());
            }
            paragraph = r6.Cells[i].AddParagraph();
            r6.Cells[i].Borders.Bottom.Visible = true;
            i++;
            paragraph.AddText("n");

            paragraph = r6.Cells[i].AddParagraph();
            r6.Cells[i].Borders.Bottom.Visible = true;
            i++;
            paragraph.AddText("F");
            paragraph.AddFormattedText("0", "hoch");
            paragraph.AddFormattedText("Rk" + foi, "tief");
            paragraph.AddText(" [" + PrintLanguage["kN"].ToString() + "]");

            paragraph = r6.Cells[i].AddParagraph();
            r6.Cells[i].Borders.Bottom.Visible = true;
            i++;
            paragraph.AddFormattedText("g", "symbol");
            paragraph.AddFormattedText("M" + foi, "tief");

            paragraph = r6.Cells[i].AddParagraph();
            r6.Cells[i].Borders.Bottom.Visible = true;
            i++;
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("A" + foi, "tief");

            paragraph = r6.Cells[i].AddParagraph();
            r6.Cells[i].Borders.Bottom.Visible = true;
            i++;
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("s" + foi, "tief");

            paragraph = r6.Cells[i].AddParagraph();
            r6.Cells[i].Borders.Bottom.Visible = true;
            i++;
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("re" + foi, "tief");

            paragraph = r6.Cells[i].AddParagraph();
            r6.Cells[i].Borders.Bottom.Visible = true;
            i++;
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("C" + foi, "tief");

            for (int j = 0; j < betonausbruch.Count(); j++)
            {
                if (!betonausbruch[j].StatusFd.Equals(0))
                {
                    i = 1;
                    r6 = test2.AddRow();
                    keepLineIndex++;

                    if (MainWindow.mainViewModel.DuebelListe.Count() > 1)
                    {
                        paragraph = r6.Cells[i].AddParagraph();
                        i++;
                        paragraph.AddText((j + 1).ToString());
                    }

                    paragraph = r6.Cells[i].AddParagraph();
                    i++;
                    // n is the number of anchors in the group, printed as an integer.
                    paragraph.AddText(betonausbruch[j].DuebelGruppe.Count.ToString("0"));

                    paragraph = r6.Cells[i].AddParagraph();
                    i++;
                    paragraph.AddText(betonausbruch[j].F0Rk.ToString("0.00"));

                    paragraph = r6.Cells[i].AddParagraph();
                    i++;
                    // γM comes from the shared result (GammaMc), so it is identical on every row.
                    paragraph.AddText(printingEinwirkung.Ergebnis.GammaMc.ToString("0.00"));


                    paragraph = r6.Cells[i].AddParagraph();
                    i++;
                    paragraph.AddText(betonausbruch[j].Psi_A.ToString("0.00"));


                    paragraph = r6.Cells[i].AddParagraph();
                    i++;
                    paragraph.AddText(betonausbruch[j].Psi_s.ToString("0.00"));


                    paragraph = r6.Cells[i].AddParagraph();
                    i++;
                    paragraph.AddText(betonausbruch[j].Psi_re.ToString("0.00"));


                    paragraph = r6.Cells[i].AddParagraph();
                    i++;
                    // Literal 1.00 matches the ψC = 1.0 shown in the formulas.
                    paragraph.AddText(1.ToString("0.00"));
                }
            }

            row2.KeepWith = keepLineIndex;

            //Tabelle 2 Beginnt hier ---------------------------------------------------
            //Zellenabstand
            Row row3 = test2.AddRow();
            row3.Height = "2mm";
            row3.HeightRule = RowHeightRule.Exactly;

            i = 1;
            Row r8 = test2.AddRow();
            // Same counting as keepLineIndex, here for sub-table 2 and row3.KeepWith.
            int keepLineIndex2 = 1;
            if (MainWindow.mainViewModel.DuebelListe.Count() > 1)
            {
                paragraph = r8.Cells[i].AddParagraph();
                r8.Cells[i].Borders.Bottom.Visible = true;
                i++;
                paragraph.AddText(PrintLanguage["Gruppe"].ToString());
            }

            paragraph = r8.Cells[i].AddParagraph();
            r8.Cells[i].Borders.Bottom.Visible = true;
            i++;
            paragraph.AddText("A");
            paragraph.AddFormattedText("c" + foi, "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["mm2"].ToString() + "]");

            paragraph = r8.Cells[i].AddParagraph();
            r8.Cells[i].Borders.Bottom.Visible = true;
            i++;
            paragraph.AddText("A");
            paragraph.AddFormattedText("0", "hoch");
            paragraph.AddFormattedText("c" + foi, "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["mm2"].ToString() + "]");

            // The c column is added only under the same flag that chose the ψs formula, so header
            // and data cells line up.
            if (anyCminLessThanCcr)
            {
                paragraph = r8.Cells[i].AddParagraph();
                r8.Cells[i].Borders.Bottom.Visible = true;
                i++;
                paragraph.AddText("c");
                paragraph.AddLineBreak();
                paragraph.AddText("[" + PrintLanguage["mm"].ToString() + "]");
            }

            for (int j = 0; j < betonausbruch.Count(); j++)
            {
                if (!betonausbruch[j].StatusFd.Equals(0))
                {
                    i = 1;
                    r8 = test2.AddRow();
                    keepLineIndex2++;

                    if (MainWindow.mainViewModel.DuebelListe.Count() > 1)
                    {
                        paragraph = r8.Cells[i].AddParagraph();
                        i++;
                        paragraph.AddText((j + 1).ToString());
                    }

                    paragraph = r8.Cells[i].AddParagraph();
                    i++;
                    // Areas are rounded to one decimal and then shown as whole numbers through the
                    // "0" format.
                    paragraph.AddText(Math.Round(betonausbruch[j].AN, 1).ToString("0"));

                    paragraph = r8.Cells[i].AddParagraph();
                    i++;
                    paragraph.AddText(Math.Round(betonausbruch[j].A0N, 1).ToString("0"));
                    if (anyCminLessThanCcr)
                    {
                        paragraph = r8.Cells[i].AddParagraph();
                        i++;
                        // CMin is shown per entry only when the c column exists, keeping the cell
                        // count equal to the header.
                        paragraph.AddText(betonausbruch[j].CMin.ToString("0.0"));
                    }
                }
            }

            row3.KeepWith = keepLineIndex2;

            //Tabelle 3 Beginnt Hier ---------------------------------------------------
            //Zellenabstand
            Row row4 = test2.AddRow();
            row4.Height = "2mm";
            row4.HeightRule = RowHeightRule.Exactly;

            i = 1;
            Row r9 = test2.AddRow();
            // Counts rows for row4.KeepWith: the header, the single value row and, when images are
            // printed, their spacer and image rows.
            int keepLineIndex3 = 1;
            if (MainWindow.mainViewModel.DuebelListe.Count() > 1)
            {
                paragraph = r9.Cells[i].AddParagraph();
                r9.Cells[i].Borders.Bottom.Visible = true;
                i++;
                paragraph.AddText(PrintLanguage["Gruppe"].ToString());
            }

            paragraph = r9.Cells[i].AddParagraph();
            r9.Cells[i].Borders.Bottom.Visible = true;
            i++;
            paragraph.AddText("f");
            paragraph.AddFormattedText("ck" + foi, "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["Nmm2"].ToString() + "]");

            paragraph = r9.Cells[i].AddParagraph();
            r9.Cells[i].Borders.Bottom.Visible = true;
            i++;
            paragraph.AddText("h");
            paragraph.AddFormattedText("ef", "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["mm"].ToString() + "]");

            paragraph = r9.Cells[i].AddParagraph();
            r9.Cells[i].Borders.Bottom.Visible = true;
            i++;
            paragraph.AddText("c");
            paragraph.AddFormattedText("cr" + foi, "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["mm"].ToString() + "]");

            paragraph = r9.Cells[i].AddParagraph();
            r9.Cells[i].Borders.Bottom.Visible = true;
            i++;
            paragraph.AddText("s");
            paragraph.AddFormattedText("cr" + foi, "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["mm"].ToString() + "]");

            i = 1;
            r9 = test2.AddRow();
            keepLineIndex3++;
            if (MainWindow.mainViewModel.DuebelListe.Count() > 1)
            {
                paragraph = r9.Cells[i].AddParagraph();
                i++;
                // One row covers all groups: "1 - N" for more than four entries, otherwise "1, 2,
                // 3". N here counts every entry, including those skipped above for StatusFd 0.
                if (betonausbruch.Count() > 4)
                {
                    paragraph.AddText("1 - " + betonausbruch.Count());
                }
                else
                {
                    for (int j = 0; j < betonausbruch.Count(); j++)
                    {
                        paragraph.AddText((j + 1).ToString());
                        if (j < betonausbruch.Count() - 1)
                        {
                            paragraph.AddText(", ");
                        }
                    }
                }
            }

            paragraph = r9.Cells[i].AddParagraph();
            i++;
            // fck and hef are single inputs for the whole report.
            paragraph.AddText(printingEinwirkung.Ergebnis.Fck.ToString("0.#"));

            paragraph = r9.Cells[i].AddParagraph();
            i++;
            paragraph.AddText(MainWindow.mainViewModel.SelectedAnchor.SelectedHef.ToString("0.#"));

            paragraph = r9.Cells[i].AddParagraph();
            i++;
            // Ccr and Scr are taken from the first entry only, so an empty list would fail here.
            // The values of the other entries are not printed.
            paragraph.AddText(betonausbruch[0].Ccr.ToString("0.0"));

            paragraph = r9.Cells[i].AddParagraph();
            i++;
            paragraph.AddText(betonausbruch[0].Scr.ToString("0.0"));

            // Images are added only when SelectedLaengeAusdruck.Id equals 2.
            if (MainWindow.mainViewModel.SelectedLaengeAusdruck.Id.Equals(2))
            {
                // This spacer and the first image row are added even if no entry passes the
                // StatusFd check, and both count toward keepLineIndex3.
                Row r10 = test2.AddRow();
                keepLineIndex3++;
                r10.Height = "2mm";
                r10.HeightRule = RowHeightRule.Exactly;
                r10 = test2.AddRow();
                keepLineIndex3++;
                var index = 0;
                var tableYIndex = 0;
                for (int j = 0; j < betonausbruch.Count(); j++)
                {
                    if (!betonausbruch[j].StatusFd.Equals(0))
                    {
                        // Each image starts at an odd column, 1, 3, … 11, so six fit in a row. The
                        // offset counts from the first entry on the current row, including skipped
                        // entries, so a skipped entry leaves its slot empty. For example, j = 6 on
                        // the first row gives 13 > 11, so a new row starts with index 6 and the
                        // image goes to column 1.
                        tableYIndex = (j - index) * 2 + 1;
                        if (tableYIndex > 11)
                        {
                            index = j;
                            r10 = test2.AddRow();
                            keepLineIndex3++;
                            tableYIndex = (j - index) * 2 + 1;
                        }
                        // Merging with the right neighbour gives each image two 15mm columns, the
                        // same 30mm used for dimx below.
                        r10.Cells[tableYIndex].MergeRight = 1;
                        // Target height grows with the anchor count: 132 for up to three anchors,
                        // otherwise 96 + 12 per anchor, e.g. 5 anchors give 156.
                        double dimy = 132;
                        if (MainWindow.mainViewModel.DuebelListe.Count() > 3)
                        {
                            dimy = 96 + MainWindow.mainViewModel.DuebelListe.Count() * 12;
                        }
                        r10.VerticalAlignment = (MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center);
                        paragraph = r10.Cells[tableYIndex].AddParagraph();

                        // dimx is that 30mm converted to a double through MigraDoc's Unit. dimx −
                        // 20 is the width limit used when fitting the image.
                        double dimx = (Unit)"30mm"; //File wird skaliert
                        // Picture bytes from getPictureFlaeche are Base64-encoded and added
                        // through MigraDoc's "base64:" image source. Their requested size is
                        // textbreite − 20 by dimy.
                        Image image = paragraph.AddImage("base64:" + Convert.ToBase64String(getPictureFlaeche(0, textbreite - 20, dimy, betonausbruch[j].PathFlaechen, false)));

                        // For an anchor plate with Id above 0 and not 30000, the image is fitted
                        // by the ratio of DimxText to DimyText. A ratio larger than (dimx −
                        // 20)/dimy fixes the width; otherwise the height is fixed at dimy, and
                        // LockAspectRatio derives the other side. Otherwise the image keeps the
                        // size MigraDoc gives it.
                        if (ivm.SelectedAnkerPlatte.Id != 30000 && ivm.SelectedAnkerPlatte.Id > 0)
                        {
                            if ((ivm.DimxText / ivm.DimyText) > (dimx - 20) / dimy)
                            {
                                image.Width = dimx - 20;
                            }
                            else
                            {
                                image.Height = dimy;
                            }
                            image.LockAspectRatio = true;
                        }
                    }
                }
            }

            // Binds the last spacer to the header, the value row and any image rows counted in
            // keepLineIndex3.
            row4.KeepWith = keepLineIndex3;
        }

    }
}
