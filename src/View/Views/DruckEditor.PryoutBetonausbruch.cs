/*
 * Appends the pryout section of a report to the last section of a MigraDoc document. All of its
 * output goes into one table: a headline, formula rows, and four small tables of results. The
 * action type in printingEinwirkung.SelectedEinwirkung.Id picks the standard that is cited, the
 * formula form and the subscript suffix. Anchor, settings and result flags come from shared static
 * state: printingEinwirkung, ivm, MainWindow.mainViewModel and PrintLanguage. The Betonausbruch
 * list supplies one row per entry in each results table, and it is re-sorted by anchor Id when it
 * holds one entry per anchor. After each block a KeepWith count keeps the block's heading on the
 * same page as the rows it introduces.
 */
using AnchorDesign.Backend;
using AnchorDesign.View.ViewModels;
using MigraDoc.DocumentObjectModel;
using MigraDoc.DocumentObjectModel.Tables;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace AnchorDesign.View.Views
{
    /// <summary>
    /// Interaction logic for DruckEditor.xaml
    /// </summary>
    public partial class DruckEditor : Window
    {
        /// <summary>
        /// Rows must be added in exactly this order, because every KeepWith value set below counts
        /// the rows that follow a given row. betonausbruch needs at least one entry, since the
        /// summary row and the drawing read betonausbruch[0]. hefStrich switches the formulas and
        /// the extra columns to the primed quantities h'ef, c'cr,N and s'cr,N.
        /// </summary>
        public static void print43_PryoutBetonausbruch(Document document, List<Betonausbruch> betonausbruch, bool hefStrich)
        {
            // Usable width between the margins. The last column later takes whatever is left of
            // this width after the fixed 181 mm of the other columns.
            double dokumentBreite = document.LastSection.PageSetup.PageWidth - document.LastSection.PageSetup.LeftMargin - document.LastSection.PageSetup.RightMargin;
            // Suffix added to most subscripts: ',eq' for action Id 1, ',fi' for Id 2, and empty
            // for every other Id. For example, under Id 1 'Rd,cp' prints as 'Rd,cp,eq', and under
            // Id 3 it prints unchanged.
            string stAdd = "";
            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
            {
                stAdd = ",eq";
            }
            else if (printingEinwirkung.SelectedEinwirkung.Id == 2)
            {
                stAdd = ",fi";
            }

            // Every row this method writes goes into this table of 14 columns. Full-width rows set
            // MergeRight = 13 on cell 0 to span all of them, and KeepTogether asks MigraDoc not to
            // split the table.
            Table tableB = document.LastSection.AddTable();
            tableB.Borders.Visible = tableVisible;
            tableB.TopPadding = 2;
            tableB.BottomPadding = 2;
            tableB.Format.Font.Size = 8;
            tableB.KeepTogether = true;
            // Column 0 is a 1 mm indent. Header and value cells are always filled from column 1
            // onwards.
            Column columnB = tableB.AddColumn();
            columnB.Width = "1mm";
            columnB.Format.Alignment = ParagraphAlignment.Left;
            // Twelve centred 15 mm columns, indices 1 to 12, hold the header and value cells of
            // the results tables.
            for (int i = 1; i <= 12; i++)
            {
                columnB = tableB.AddColumn();
                columnB.Width = "15mm";
                columnB.Format.Alignment = ParagraphAlignment.Center;
            }
            // Column 13 is first set to 181 mm, the sum of 1 mm and twelve times 15 mm, so that
            // Rest becomes the document width minus the other columns. The column is then resized
            // to Rest, which makes the table exactly as wide as the usable page width.
            columnB = tableB.AddColumn();
            columnB.Width = "181mm";
            // Rest is used again at the end, as the drawing width Rest - 20 for the image of the
            // failure areas.
            double Rest = dokumentBreite - columnB.Width;
            columnB.Width = Rest;

            // Fixed 2 mm spacer at index 0. Its KeepWith is set only at the very end, once the
            // final row count is known.
            var rowTop = tableB.AddRow();
            rowTop.Height = "2mm";
            rowTop.HeightRule = RowHeightRule.Exactly;

            // Headline row at index 1, spanning all 14 columns. Its KeepWith is assigned after the
            // first results table is complete.
            var rowH = tableB.AddRow();
            rowH.Cells[0].MergeRight = 13;
            rowH.Height = "8mm";
            rowH.VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;
            Paragraph paragraph = rowH.Cells[0].AddParagraph();
            //Headline
            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
            {
                // Id 1 cites annex C and Id 2 cites annex D of the main standard, Id 3 cites a
                // chapter of a separate technical report, and any other Id cites only the chapter.
                // The wording comes from PrintLanguage keys; only the chapter and annex labels are
                // fixed text.
                paragraph.AddText(PrintLanguage["Betonausbruch_auf_der_lastabgewandten_Seite"].ToString() + " (" + PrintLanguage["EN1992_4_2018"].ToString() + ", " + PrintLanguage["Kapitel"].ToString() + " 7.2.2.4 & " + PrintLanguage["Anhang"].ToString() + " C)");
            }
            else if (printingEinwirkung.SelectedEinwirkung.Id == 2)
            {
                paragraph.AddText(PrintLanguage["Betonausbruch_auf_der_lastabgewandten_Seite"].ToString() + " (" + PrintLanguage["EN1992_4_2018"].ToString() + ", " + PrintLanguage["Kapitel"].ToString() + " 7.2.2.4 & " + PrintLanguage["Anhang"].ToString() + " D)");
            }
            else if (printingEinwirkung.SelectedEinwirkung.Id == 3)
            {
                paragraph.AddText(PrintLanguage["Betonausbruch_auf_der_lastabgewandten_Seite"].ToString() + " (" + PrintLanguage["EOTA_TR061_2018"].ToString() + ", " + PrintLanguage["Kapitel"].ToString() + " 2.2)");
            }
            else
            {
                paragraph.AddText(PrintLanguage["Betonausbruch_auf_der_lastabgewandten_Seite"].ToString() + " (" + PrintLanguage["EN1992_4_2018"].ToString() + ", " + PrintLanguage["Kapitel"].ToString() + " 7.2.2.4)");
            }
            paragraph.Format.Font.Bold = true;

            // First formula row. For Id 3 it holds the fatigue inequality and the cycle range;
            // otherwise it holds VEd ≤ VRd,cp = VRk,cp / γM,c. Later text is appended through the
            // same paragraph variable, so it lands in whichever row was added last.
            var rowA = tableB.AddRow();
            rowA.Cells[0].MergeRight = 13;
            paragraph = rowA.Cells[0].AddParagraph();
            if (printingEinwirkung.SelectedEinwirkung.Id == 3)
            {
                // Single letters styled 'symbol' stand for the formula symbols throughout this
                // method. Subscript text uses the 'tief' style and superscript text uses 'hoch'.
                paragraph.AddFormattedText("D", "symbol");
                paragraph.AddText("V");
                paragraph.AddFormattedText("Ed", "tief");
                paragraph.AddText(" ≤ ");
                paragraph.AddFormattedText("D", "symbol");
                paragraph.AddText("V");
                paragraph.AddFormattedText("Rd,cp,E,n", "tief");
                paragraph.AddSpace(10);
                // LastZyklus selects the cycle range that is printed. 0 prints n = 1, the values 1
                // to 7 print upper bounds rising from 1 000 to 1 000 000, and 8 prints n > 1 000
                // 000. Any other value adds no text.
                switch (printingEinwirkung.Ergebnis.LastZyklus)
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

                // Only the exact string 'pulsating' selects the linear reduction form. Any other
                // LoadType prints the square-root interaction form, together with helper rows for
                // x0, r, β, δ, ΔVfix and ΔVRd,cp,0,∞.
                if (printingEinwirkung.Ergebnis.LoadType == "pulsating")
                {
                    rowA = tableB.AddRow();
                    rowA.Cells[0].MergeRight = 13;
                    paragraph = rowA.Cells[0].AddParagraph();
                    paragraph.AddFormattedText("D", "symbol");
                    paragraph.AddText("V");
                    paragraph.AddFormattedText("Rd,cp,E,n", "tief");
                    paragraph.AddText(" = ");
                    paragraph.AddFormattedText("D", "symbol");
                    paragraph.AddText("V");
                    paragraph.AddFormattedText("Rd,cp,0,n", "tief");
                    paragraph.AddText(" · (1 - V");
                    paragraph.AddFormattedText("Elod", "tief");
                    paragraph.AddText(" / ");
                    paragraph.AddText("V");
                    paragraph.AddFormattedText("Rd,cp", "tief");
                    paragraph.AddText(" ) ");
                }
                else
                {
                    rowA = tableB.AddRow();
                    rowA.Cells[0].MergeRight = 13;
                    paragraph = rowA.Cells[0].AddParagraph();
                    paragraph.AddFormattedText("D", "symbol");
                    paragraph.AddText("V");
                    paragraph.AddFormattedText("Rd,cp,E,n", "tief");
                    paragraph.AddText(" = ");
                    // The radical sign uses a Tahoma font object. Each later piece of the radicand
                    // is preceded by an overline character in the 'ueberstrich' style, so the bar
                    // runs across the whole expression up to ')²'.
                    Font EinwirkungenSymbol = new Font("Tahoma");
                    paragraph.AddFormattedText("√", EinwirkungenSymbol);//√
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
                    paragraph.AddFormattedText("d,", "tief");
                    paragraph.AddFormattedText("͞", "ueberstrich");
                    paragraph.AddFormattedText("cp", "tief");
                    paragraph.AddFormattedText("͞", "ueberstrich");
                    paragraph.AddText(" - ");
                    paragraph.AddFormattedText("͞", "ueberstrich");
                    paragraph.AddText("x");
                    paragraph.AddFormattedText("͞", "ueberstrich");
                    paragraph.AddFormattedText("0", "tief");
                    paragraph.AddFormattedText("͞", "ueberstrich");
                    paragraph.AddText(")²");
                    // The terms after ')²' get no overline, so they print outside the root.
                    paragraph.AddText(" - x");
                    paragraph.AddFormattedText("0", "tief");
                    paragraph.AddText(" - V");
                    paragraph.AddFormattedText("Elod", "tief");

                    // Definitions of x0, r, β, δ and ΔVfix on one row, separated by runs of ten
                    // spaces.
                    rowA = tableB.AddRow();
                    rowA.Cells[0].MergeRight = 13;
                    paragraph = rowA.Cells[0].AddParagraph();
                    paragraph.AddText("x");
                    paragraph.AddFormattedText("0", "tief");
                    paragraph.AddText(" = r · sin ");
                    paragraph.AddFormattedText("d", "symbol");
                    paragraph.AddSpace(10);
                    paragraph.AddText("r = ");
                    EinwirkungenSymbol = new Font("Tahoma");
                    paragraph.AddFormattedText("√", EinwirkungenSymbol);//√
                    paragraph.AddFormattedText("͞", "ueberstrich");
                    paragraph.AddText("0,");
                    paragraph.AddFormattedText("͞", "ueberstrich");
                    paragraph.AddText("5");
                    paragraph.AddText(" · ");
                    paragraph.AddFormattedText("D", "symbol");
                    paragraph.AddText("V");
                    paragraph.AddFormattedText("Rd,cp,0,n", "tief");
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
                    paragraph.AddFormattedText("d", "symbol");
                    paragraph.AddText(" = arctan { (V");
                    paragraph.AddFormattedText("Rd,cp", "tief");
                    paragraph.AddText(" - ");
                    paragraph.AddFormattedText("D", "symbol");
                    paragraph.AddText("V");
                    paragraph.AddFormattedText("Rd,cp,0,n", "tief");
                    paragraph.AddText(") / ( V");
                    paragraph.AddFormattedText("Rd,cp", "tief");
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
                    paragraph.AddFormattedText("Rd,cp,0,∞", "tief");

                    // Row that derives ΔVRd,cp,0,∞ from its characteristic value and then defines
                    // that value through ηk,c,V,∞. It appears only in the non-pulsating form.
                    rowA = tableB.AddRow();
                    rowA.Cells[0].MergeRight = 13;
                    paragraph = rowA.Cells[0].AddParagraph();
                    paragraph.AddFormattedText("D", "symbol");
                    paragraph.AddText("V");
                    paragraph.AddFormattedText("Rd,cp,0,∞", "tief");
                    paragraph.AddText(" = ");
                    paragraph.AddFormattedText("D", "symbol");
                    paragraph.AddText("V");
                    paragraph.AddFormattedText("Rk,cp,0,∞", "tief");
                    paragraph.AddText(" / ");
                    paragraph.AddFormattedText("g", "symbol");
                    paragraph.AddFormattedText("Mc,fat", "tief");
                    paragraph.AddSpace(10);
                    paragraph.AddFormattedText("D", "symbol");
                    paragraph.AddText("V");
                    paragraph.AddFormattedText("Rk,cp,0,∞", "tief");
                    paragraph.AddText(" = ");
                    paragraph.AddFormattedText("h", "symbol");
                    paragraph.AddFormattedText("k,c,V,∞", "tief");
                    paragraph.AddText(" · ");
                    paragraph.AddText("V");
                    paragraph.AddFormattedText("Rk,cp", "tief");
                }

                // Printed for every Id 3 case. Because paragraph still refers to this row, the
                // VRk,cp definition appended after the if/else ends up at the end of this row.
                rowA = tableB.AddRow();
                rowA.Cells[0].MergeRight = 13;
                paragraph = rowA.Cells[0].AddParagraph();
                paragraph.AddFormattedText("D", "symbol");
                paragraph.AddText("V");
                paragraph.AddFormattedText("Rd,cp,0,n", "tief");
                paragraph.AddText(" = ");
                paragraph.AddFormattedText("D", "symbol");
                paragraph.AddText("V");
                paragraph.AddFormattedText("Rk,cp,0,n", "tief");
                paragraph.AddText(" / ");
                paragraph.AddFormattedText("g", "symbol");
                paragraph.AddFormattedText("Mc,fat", "tief");
                paragraph.AddSpace(10);
                paragraph.AddFormattedText("D", "symbol");
                paragraph.AddText("V");
                paragraph.AddFormattedText("Rk,cp,0,n", "tief");
                paragraph.AddText(" = ");
                paragraph.AddFormattedText("h", "symbol");
                paragraph.AddFormattedText("k,c,V,n", "tief");
                paragraph.AddText(" · ");
                paragraph.AddText("V");
                paragraph.AddFormattedText("Rk,cp", "tief");
                paragraph.AddSpace(10);
                paragraph.AddText("V");
                paragraph.AddFormattedText("Rd,cp", "tief");
                paragraph.AddText(" = ");
                paragraph.AddText("V");
                paragraph.AddFormattedText("Rk,cp", "tief");
                paragraph.AddText(" / ");
                paragraph.AddFormattedText("g", "symbol");
                paragraph.AddFormattedText("M,c", "tief");
            }
            else
            {
                // Check row for all actions other than Id 3, with stAdd on each subscript. For
                // example, Id 2 prints VEd,fi ≤ VRd,cp,fi = VRk,cp,fi / γM,c,fi.
                paragraph.AddText("V");
                paragraph.AddFormattedText("Ed" + stAdd, "tief");
                paragraph.AddText(" ≤ V");
                paragraph.AddFormattedText("Rd,cp" + stAdd, "tief");
                paragraph.AddText(" = V");
                paragraph.AddFormattedText("Rk,cp" + stAdd, "tief");
                paragraph.AddText(" / ");
                paragraph.AddFormattedText("g", "symbol");
                paragraph.AddFormattedText("M,c" + stAdd, "tief");
            }

            // Appends the VRk,cp definition to the current row. Chemical anchors use k8 times the
            // smaller of NRk,c and NRk,p; other anchors use k8 times NRk,c, and in that form k8
            // gets no suffix.
            if (MainWindow.mainViewModel.SelectedAnchor.Type_ChemicalAnchor)//F1243
            {
                paragraph.AddSpace(10);
                paragraph.AddText("V");
                paragraph.AddFormattedText("Rk,cp" + stAdd, "tief");
                paragraph.AddText(" = k");
                paragraph.AddFormattedText("8" + stAdd, "tief");
                paragraph.AddText(" · Min{ N");
                paragraph.AddFormattedText("Rk,c" + stAdd, "tief");
                paragraph.AddText(" ; N");
                paragraph.AddFormattedText("Rk,p" + stAdd, "tief");
                paragraph.AddText(" }");
                // Versagenstyp 0 adds a note that NRk,c is governing. Any other value adds
                // nothing.
                if (printingEinwirkung.Ergebnis.Versagenstyp == 0)
                {
                    paragraph.AddSpace(10);
                    paragraph.AddText(PrintLanguage["massgebend"].ToString() + ": N");
                    paragraph.AddFormattedText("Rk,c" + stAdd, "tief");
                }
            }
            else
            {
                paragraph.AddSpace(10);
                paragraph.AddText("V");
                paragraph.AddFormattedText("Rk,cp" + stAdd, "tief");
                paragraph.AddText(" = k");
                paragraph.AddFormattedText("8", "tief");
                paragraph.AddText(" · N");
                paragraph.AddFormattedText("Rk,c" + stAdd, "tief");
            }

            // Row that lists the factors of NRk,c. The optional factors here must stay in step
            // with the optional columns of the second results table, which use the same
            // conditions.
            rowA = tableB.AddRow();
            rowA.Cells[0].MergeRight = 13;
            paragraph = rowA.Cells[0].AddParagraph();
            paragraph.AddText("N");
            paragraph.AddFormattedText("Rk,c" + stAdd, "tief");
            paragraph.AddText(" = N");
            paragraph.AddFormattedText("0", "hoch");
            paragraph.AddFormattedText("Rk,c" + stAdd, "tief");
            paragraph.AddText(" · ");
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("A,N" + stAdd, "tief");
            paragraph.AddText(" · ");
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("s,N" + stAdd, "tief");
            paragraph.AddText(" · ");
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("re,N" + stAdd, "tief");
            paragraph.AddText(" · ");
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("ec,N,x" + stAdd, "tief");
            paragraph.AddText(" · ");
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("ec,N,y" + stAdd, "tief");
            paragraph.AddText(" · ");
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("M,N" + stAdd, "tief");
            // αh is printed only when CalcMethTyp is exactly 'Aplus' and BoolCalcBiegung is set.
            // The same test guards its definition below and its column in the second table.
            if (printingEinwirkung.Ergebnis.CalcMethTyp == "Aplus" && printingEinwirkung.Ergebnis.BoolCalcBiegung)
            {
                paragraph.AddText(" · ");
                paragraph.AddFormattedText("a", "symbol");
                paragraph.AddFormattedText("h", "tief");
            }
            // Id 1 adds αgap and αeq,N,c. When ivm.SelectedSeismLeistungskat.Id is also 2, the
            // displacement ratio capped at 1 is added as well: Min{1; δV,req / δV,eq(DLS)}.
            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
            {
                paragraph.AddText(" · ");
                paragraph.AddFormattedText("a", "symbol");
                paragraph.AddFormattedText("gap", "tief");
                paragraph.AddText(" · ");
                paragraph.AddFormattedText("a", "symbol");
                paragraph.AddFormattedText("eq,N,c", "tief");
                if (ivm.SelectedSeismLeistungskat.Id == 2)
                {
                    paragraph.AddText(" · Min{ 1 ; ");
                    paragraph.AddFormattedText("d", "symbol");
                    paragraph.AddFormattedText("V,req", "tief");
                    paragraph.AddText(" / ");
                    paragraph.AddFormattedText("d", "symbol");
                    paragraph.AddFormattedText("V,eq (DLS)", "tief");
                    paragraph.AddText(" }");
                }
            }

            // Row holding N0Rk,c followed by the definitions of ψA,N, ψs,N and ψre,N, all in one
            // paragraph.
            rowA = tableB.AddRow();
            rowA.Cells[0].MergeRight = 13;
            paragraph = rowA.Cells[0].AddParagraph();
            paragraph.AddText("N");
            paragraph.AddFormattedText("0", "hoch");
            paragraph.AddFormattedText("Rk,c" + stAdd, "tief");
            paragraph.AddText(" = k");
            paragraph.AddFormattedText("1" + stAdd, "tief");
            paragraph.AddText(" · ");
            // Same radical technique as above. When a suffix is present, one more overline is
            // added so the bar also covers the suffix after ck.
            Font Symbol = new Font("Tahoma");
            paragraph.AddFormattedText("√", Symbol);//√
            paragraph.AddFormattedText("͞", "ueberstrich");
            paragraph.AddText("f");
            paragraph.AddFormattedText("͞", "ueberstrich");
            paragraph.AddFormattedText("ck", "tief");
            if (stAdd != "") { paragraph.AddFormattedText("͞", "ueberstrich"); paragraph.AddFormattedText(stAdd, "tief"); }
            paragraph.AddText(" · ");
            // With hefStrich the primed depth h'ef is printed with the suffix. The unprimed hef
            // never takes the suffix.
            if (hefStrich)
            {
                paragraph.AddText("h'");
                paragraph.AddFormattedText("ef" + stAdd, "tief");
            }
            else
            {
                paragraph.AddText("h");
                paragraph.AddFormattedText("ef", "tief");
            }
            paragraph.AddFormattedText("1.5", "hoch");
            // Id 2 appends a depth factor hef / 200, written with a leading 0.8 when
            // ivm.SelectedFws.Id is 4. The 'ef' subscript after the branch serves both forms.
            if (printingEinwirkung.SelectedEinwirkung.Id == 2)
            {
                if (ivm.SelectedFws.Id == 4)
                {
                    paragraph.AddText(" · 0.8 h");
                }
                else
                {
                    paragraph.AddText(" · h");
                }

                paragraph.AddFormattedText("ef", "tief");
                paragraph.AddText(" / 200");
            }

            paragraph.AddSpace(10);
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("A,N" + stAdd, "tief");
            paragraph.AddText(" = A");
            paragraph.AddFormattedText("c,N" + stAdd, "tief");
            paragraph.AddText(" / A");
            paragraph.AddFormattedText("0", "hoch");
            paragraph.AddFormattedText("c,N" + stAdd, "tief");
            // showCmin becomes true as soon as any entry has CMin below CcrStrich, and an empty
            // list leaves it false. It decides which ψs,N formula is printed and whether the third
            // results table gets a c column.
            bool showCmin = false;
            for (int i = 0; i < betonausbruch.Count(); i++)
            {
                if (betonausbruch[i].CMin < betonausbruch[i].CcrStrich)
                {
                    showCmin = true;
                    break;
                }
            }
            // For example, an entry with CMin 80 and CcrStrich 120 prints ψs,N = 0.7 + 0.3 c /
            // ccr,N ≤ 1.0, with c' in place of c when hefStrich is set. If every entry has CMin ≥
            // CcrStrich, ψs,N = 1.0 is printed instead.
            if (showCmin)
            {
                paragraph.AddSpace(10);
                paragraph.AddFormattedText("y", "symbol");
                paragraph.AddFormattedText("s,N" + stAdd, "tief");
                paragraph.AddText(" = 0.7 + 0.3 c");
                if (hefStrich)
                {
                    paragraph.AddText(" / c'");
                }
                else
                {
                    paragraph.AddText(" / c");
                }
                paragraph.AddFormattedText("cr,N" + stAdd, "tief");
                paragraph.AddText(" ≤ 1.0");
            }
            else
            {
                paragraph.AddSpace(10);
                paragraph.AddFormattedText("y", "symbol");
                paragraph.AddFormattedText("s,N" + stAdd, "tief");
                paragraph.AddText(" = 1.0");
            }

            // ψre,N prints as 1.0 when ivm.SelectedFlaechenbewehrung.Id is 0 or the selected hef
            // is at least 100. Otherwise the text 0.5 + hef / 200 ≤ 1.0 is printed; for a depth of
            // 80 that formula reads 0.9. Only the text is written here, and no value is computed.
            if (ivm.SelectedFlaechenbewehrung.Id == 0 || MainWindow.mainViewModel.SelectedAnchor.SelectedHef >= 100)
            {
                paragraph.AddSpace(10);
                paragraph.AddFormattedText("y", "symbol");
                paragraph.AddFormattedText("re,N" + stAdd, "tief");
                paragraph.AddText(" = 1.0");
            }
            else
            {
                paragraph.AddSpace(10);
                paragraph.AddFormattedText("y", "symbol");
                paragraph.AddFormattedText("re,N", "tief");
                paragraph.AddText(" = 0.5 + h");
                paragraph.AddFormattedText("ef", "tief");
                paragraph.AddText(" / 200 ≤ 1.0");
            }

            // Row covering ψec,N for both directions, written once with x(y), and ψM,N fixed at
            // 1.0. Under the same Aplus condition as above it also gives the definition of αh.
            rowA = tableB.AddRow();
            rowA.Cells[0].MergeRight = 13;
            paragraph = rowA.Cells[0].AddParagraph();
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("ec,N,x(y)" + stAdd, "tief");
            paragraph.AddText(" = 1.0 / (1 + 2 e");
            paragraph.AddFormattedText("N,x(y)" + stAdd, "tief");
            if (hefStrich)
            {
                paragraph.AddText(" / s'");
            }
            else
            {
                paragraph.AddText(" / s");
            }
            paragraph.AddFormattedText("cr,N" + stAdd, "tief");
            paragraph.AddText(")");
            paragraph.AddText(" ≤ 1.0");
            paragraph.AddSpace(10);
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("M,N" + stAdd, "tief");
            paragraph.AddText(" = 1.0");
            if (printingEinwirkung.Ergebnis.CalcMethTyp == "Aplus" && printingEinwirkung.Ergebnis.BoolCalcBiegung)
            {
                paragraph.AddSpace(10);
                paragraph.AddFormattedText("a", "symbol");
                paragraph.AddFormattedText("h", "tief");
                paragraph.AddText(" = (h");
                paragraph.AddFormattedText("ef", "tief");
                paragraph.AddText(" - a");
                paragraph.AddFormattedText("3", "tief");
                paragraph.AddText(") / (e");
                paragraph.AddFormattedText("1", "tief");
                paragraph.AddText(" - h");
                paragraph.AddFormattedText("ef", "tief");
                paragraph.AddText(")");
            }

            // 2 mm spacer between the formulas and the first results table.
            var row = tableB.AddRow();
            row.Height = "2mm";
            row.HeightRule = RowHeightRule.Exactly;

            //tabelle Ergebnisse
            row = tableB.AddRow();
            // CellRow is the next column to fill in the current row. It starts at 1 to skip the
            // indent column, and each header row and value row advances it in the same order so
            // that every value sits under its header.
            int CellRow = 1;
            // With more than one anchor, two extra columns show the group index and the anchor
            // numbers. This gives nine header cells instead of seven.
            if (MainWindow.mainViewModel.DuebelListe.Count() > 1) //Gruppe
            {
                paragraph = row.Cells[CellRow].AddParagraph();
                row.Cells[CellRow].Borders.Bottom.Visible = true;
                CellRow++;
                paragraph.AddText(PrintLanguage["Gruppe"].ToString());

                //Anker nummer (Tabelle)
                paragraph = row.Cells[CellRow].AddParagraph();
                row.Cells[CellRow].Borders.Bottom.Visible = true;
                CellRow++;
                paragraph.AddText(PrintLanguage["Anker_Nr"].ToString());
            }
            // Seven header cells follow, each with a bottom border. Their order must match the
            // value cells written for each entry below.
            paragraph = row.Cells[CellRow].AddParagraph();
            row.Cells[CellRow].Borders.Bottom.Visible = true;
            CellRow++;
            paragraph.AddText("V");
            paragraph.AddFormattedText("Ed" + stAdd, "tief");
            paragraph.AddText(" [" + PrintLanguage["kN"].ToString() + "]");
            paragraph = row.Cells[CellRow].AddParagraph();
            row.Cells[CellRow].Borders.Bottom.Visible = true;
            CellRow++;
            paragraph.AddText("V");
            paragraph.AddFormattedText("Rd,cp" + stAdd, "tief");
            paragraph.AddText(" [" + PrintLanguage["kN"].ToString() + "]");
            paragraph = row.Cells[CellRow].AddParagraph();
            row.Cells[CellRow].Borders.Bottom.Visible = true;
            CellRow++;
            paragraph.AddText("V");
            paragraph.AddFormattedText("Rk,cp" + stAdd, "tief");
            paragraph.AddText(" [" + PrintLanguage["kN"].ToString() + "]");
            paragraph = row.Cells[CellRow].AddParagraph();
            row.Cells[CellRow].Borders.Bottom.Visible = true;
            CellRow++;
            paragraph.AddText("k");
            paragraph.AddFormattedText("8", "tief");
            paragraph = row.Cells[CellRow].AddParagraph();
            row.Cells[CellRow].Borders.Bottom.Visible = true;
            CellRow++;
            paragraph.AddText("N");
            paragraph.AddFormattedText("Rk,c" + stAdd, "tief");
            paragraph.AddText(" [" + PrintLanguage["kN"].ToString() + "]");
            paragraph = row.Cells[CellRow].AddParagraph();
            row.Cells[CellRow].Borders.Bottom.Visible = true;
            CellRow++;
            paragraph.AddFormattedText("g", "symbol");
            paragraph.AddFormattedText("M,c" + stAdd, "tief");
            paragraph = row.Cells[CellRow].AddParagraph();
            row.Cells[CellRow].Borders.Bottom.Visible = true;
            CellRow++;
            paragraph.AddFormattedText("b", "symbol");
            paragraph.AddFormattedText("V,cp" + stAdd, "tief");

            // anzahlDarunter collects the indices of rows whose anchor lists are too long for
            // their cell. Those lists are printed in a footnote row after the table.
            List<int> anzahlDarunter = new List<int>();
            List<Betonausbruch> betonausbruchSortiert = new List<Betonausbruch>();
            // When there is one entry per anchor, the entries are reordered so that position k
            // holds the entry whose first anchor has Id k. Placeholders fill the list first so the
            // indexed assignment works, which needs every first Id to lie in 0..Count-1. For
            // example, first Ids 2, 0, 1 end up in the order 0, 1, 2.
            if (betonausbruch.Count() == MainWindow.mainViewModel.DuebelListe.Count())
            {
                for (int i = 0; i < betonausbruch.Count(); i++)
                {
                    betonausbruchSortiert.Add(new Betonausbruch());
                }

                for (int i = 0; i < betonausbruch.Count(); i++)
                {
                    int ankerNummer = betonausbruch[i].DuebelGruppe[0].Id;
                    betonausbruchSortiert[ankerNummer] = betonausbruch[i];
                }
                betonausbruch = betonausbruchSortiert;
            }

            //Anker Werte
            for (int i = 0; i < betonausbruch.Count(); i++)
            {
                // One value row per entry, in the same column order as the header row above.
                row = tableB.AddRow();
                CellRow = 1;
                if (MainWindow.mainViewModel.DuebelListe.Count() > 1)//Gruppe
                {
                    paragraph = row.Cells[CellRow].AddParagraph();
                    CellRow++;
                    paragraph.AddText((i + 1).ToString());
                    //Anker nummer (Tabelle)
                    paragraph = row.Cells[CellRow].AddParagraph();
                    CellRow++;
                    // Anchor-number cell. A group that contains all anchors, when there are more
                    // than four, prints a range such as '1 - 6'. Any other group of more than four
                    // prints a superscript marker such as '3)' and is listed in the footnote row.
                    // Groups of up to four list their DuebelNummer values in ascending Id order,
                    // separated by commas.
                    if (betonausbruch[i].DuebelGruppe.Count().Equals(MainWindow.mainViewModel.DuebelListe.Count())
                        && MainWindow.mainViewModel.DuebelListe.Count() > 4)
                    {
                        paragraph.AddText("1 - " + MainWindow.mainViewModel.DuebelListe.Count());
                    }
                    else if (betonausbruch[i].DuebelGruppe.Count() > 4)
                    {
                        paragraph.AddFormattedText((i + 1) + ")", "hoch");
                        anzahlDarunter.Add(i);
                    }
                    else
                    {
                        var listDuebel = betonausbruch[i].DuebelGruppe.OrderBy(t => t.Id);
                        for (int index = 0; index < betonausbruch[i].DuebelGruppe.Count(); index++)
                        {
                            paragraph.AddText(listDuebel.ElementAt(index).DuebelNummer.ToString());
                            if (index < betonausbruch[i].DuebelGruppe.Count() - 1)
                            {
                                paragraph.AddText(", ");
                            }
                        }
                    }
                }
                paragraph = row.Cells[CellRow].AddParagraph();
                CellRow++;
                // FgEd and FRd are printed with two decimals.
                paragraph.AddText(betonausbruch[i].FgEd.ToString("0.00"));
                paragraph = row.Cells[CellRow].AddParagraph();
                CellRow++;
                paragraph.AddText(betonausbruch[i].FRd.ToString("0.00"));

                // The VRk,cp column is computed here as FRk times the anchor's k8 factor, and FRk
                // itself fills the NRk,c column. For example, FRk 25.00 with k8 2.00 prints 50.00
                // and 25.00.
                double FRkAsa = betonausbruch[i].FRk * MainWindow.mainViewModel.SelectedAnchor.Av_k8;

                paragraph = row.Cells[CellRow].AddParagraph();
                CellRow++;
                paragraph.AddText(FRkAsa.ToString("0.00"));
                paragraph = row.Cells[CellRow].AddParagraph();
                CellRow++;
                paragraph.AddText(MainWindow.mainViewModel.SelectedAnchor.Av_k8.ToString("0.00"));
                paragraph = row.Cells[CellRow].AddParagraph();
                CellRow++;
                paragraph.AddText(betonausbruch[i].FRk.ToString("0.00"));
                paragraph = row.Cells[CellRow].AddParagraph();
                CellRow++;
                // γM,c comes from the overall result, so it is the same on every row.
                paragraph.AddText(printingEinwirkung.Ergebnis.GammaMcp.ToString("0.00"));
                paragraph = row.Cells[CellRow].AddParagraph();
                CellRow++;
                // Utilisation is printed with three decimals. It is made bold when the entry's
                // load case name matches the governing pryout result and its value equals
                // StatusVdcp according to dEquals, which marks the governing row.
                paragraph.AddText(betonausbruch[i].StatusFd.ToString("0.000"));
                if (printingEinwirkung.Ergebnis.MassgPryoutBetonausbruchGesamt.NameMassgLF == betonausbruch[i].NameMassgLF
                    && dEquals(printingEinwirkung.Ergebnis.StatusVdcp, betonausbruch[i].StatusFd))
                {
                    paragraph.Format.Font.Bold = true;
                }

            }

            // Footnote row spanning columns 0 to 12. Each queued index prints its superscript
            // marker, the localized anchor label, the anchor numbers in Id order and a tab. The
            // list is then cleared.
            if (anzahlDarunter.Count() > 0)
            {
                row = tableB.AddRow();
                row.Cells[0].MergeRight = 12;
                paragraph = row.Cells[0].AddParagraph();
                for (int i = 0; i < anzahlDarunter.Count(); i++)
                {
                    paragraph.AddFormattedText((anzahlDarunter[i] + 1).ToString() + ") ", "hoch");
                    paragraph.AddText(PrintLanguage["Anker_Nr"].ToString() + " ");

                    var listDuebel = betonausbruch[anzahlDarunter[i]].DuebelGruppe.OrderBy(t => t.Id);
                    for (int index = 0; index < betonausbruch[anzahlDarunter[i]].DuebelGruppe.Count(); index++)
                    {
                        paragraph.AddText(listDuebel.ElementAt(index).DuebelNummer.ToString());
                        if (index < betonausbruch[anzahlDarunter[i]].DuebelGruppe.Count() - 1)
                        {
                            paragraph.AddText(", ");
                        }
                    }
                    paragraph.AddTab();
                }
                anzahlDarunter.Clear();
            }

            // rowH sits at index 1, so Count - 2 is exactly the number of rows after it so far.
            // This keeps the headline on the page with all formula rows and the first results
            // table, footnotes included.
            rowH.KeepWith = tableB.Rows.Count - 2;
            // Spacer before the second table. Its KeepWith is set once checkRow has counted that
            // table's header and data rows.
            var RowA = tableB.AddRow();
            RowA.Height = "2mm";
            RowA.HeightRule = RowHeightRule.Exactly;

            //tabelle Ergebnisse
            CellRow = 1;
            row = tableB.AddRow();
            // checkRow counts the header row as 1 and adds one per entry, which gives the number
            // of rows RowA must stay with.
            int checkRow = 1;
            // Header of the factor table: optional group, N0Rk,c, six ψ factors, optional αh, and
            // for Id 1 αgap and αeq,N,c, plus two δ columns in seismic category 2. At most 13
            // cells appear, which exactly fills columns 1 to 13.
            if (MainWindow.mainViewModel.DuebelListe.Count() > 1) //Gruppe
            {
                paragraph = row.Cells[CellRow].AddParagraph();
                row.Cells[CellRow].Borders.Bottom.Visible = true;
                CellRow++;
                paragraph.AddText(PrintLanguage["Gruppe"].ToString());
            }
            paragraph = row.Cells[CellRow].AddParagraph();
            row.Cells[CellRow].Borders.Bottom.Visible = true;
            CellRow++;
            paragraph.AddText("N");
            paragraph.AddFormattedText("0", "hoch");
            paragraph.AddFormattedText("Rk,c" + stAdd, "tief");
            paragraph.AddText(" [" + PrintLanguage["kN"].ToString() + "]");

            paragraph = row.Cells[CellRow].AddParagraph();
            row.Cells[CellRow].Borders.Bottom.Visible = true;
            CellRow++;
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("A,N" + stAdd, "tief");

            paragraph = row.Cells[CellRow].AddParagraph();
            row.Cells[CellRow].Borders.Bottom.Visible = true;
            CellRow++;
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("s,N" + stAdd, "tief");

            paragraph = row.Cells[CellRow].AddParagraph();
            row.Cells[CellRow].Borders.Bottom.Visible = true;
            CellRow++;
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("re,N" + stAdd, "tief");

            paragraph = row.Cells[CellRow].AddParagraph();
            row.Cells[CellRow].Borders.Bottom.Visible = true;
            CellRow++;
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("ec,N,x" + stAdd, "tief");

            paragraph = row.Cells[CellRow].AddParagraph();
            row.Cells[CellRow].Borders.Bottom.Visible = true;
            CellRow++;
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("ec,N,y" + stAdd, "tief");

            paragraph = row.Cells[CellRow].AddParagraph();
            row.Cells[CellRow].Borders.Bottom.Visible = true;
            CellRow++;
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("M,N" + stAdd, "tief");

            if (printingEinwirkung.Ergebnis.CalcMethTyp == "Aplus" && printingEinwirkung.Ergebnis.BoolCalcBiegung)
            {
                paragraph = row.Cells[CellRow].AddParagraph();
                row.Cells[CellRow].Borders.Bottom.Visible = true;
                CellRow++;
                paragraph.AddFormattedText("a", "symbol");
                paragraph.AddFormattedText("h", "tief");
            }

            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
            {
                paragraph = row.Cells[CellRow].AddParagraph();
                row.Cells[CellRow].Borders.Bottom.Visible = true;
                CellRow++;
                paragraph.AddFormattedText("a", "symbol");
                paragraph.AddFormattedText("gap", "tief");

                paragraph = row.Cells[CellRow].AddParagraph();
                row.Cells[CellRow].Borders.Bottom.Visible = true;
                CellRow++;
                paragraph.AddFormattedText("a", "symbol");
                paragraph.AddFormattedText("eq,N,c", "tief");
                if (ivm.SelectedSeismLeistungskat.Id == 2)
                {
                    paragraph = row.Cells[CellRow].AddParagraph();
                    row.Cells[CellRow].Borders.Bottom.Visible = true;
                    CellRow++;
                    paragraph.AddFormattedText("d", "symbol");
                    paragraph.AddFormattedText("V,req", "tief");

                    paragraph = row.Cells[CellRow].AddParagraph();
                    row.Cells[CellRow].Borders.Bottom.Visible = true;
                    CellRow++;
                    paragraph.AddFormattedText("d", "symbol");
                    paragraph.AddFormattedText("V,eq(DLS)", "tief");
                }
            }

            // Values for each entry. The ψ values come from the entry itself, while αh, αgap,
            // αeq,N,c and δV come from the overall result and repeat on every row. The conditions
            // must match those of the header, or values shift under other headers.
            for (int i = 0; i < betonausbruch.Count(); i++)
            {
                CellRow = 1;
                row = tableB.AddRow();
                checkRow++;
                if (MainWindow.mainViewModel.DuebelListe.Count() > 1) //Gruppe
                {
                    paragraph = row.Cells[CellRow].AddParagraph();
                    CellRow++;
                    paragraph.AddText((i + 1).ToString());
                }

                paragraph = row.Cells[CellRow].AddParagraph();
                CellRow++;
                paragraph.AddText(betonausbruch[i].F0Rk.ToString("0.00"));

                paragraph = row.Cells[CellRow].AddParagraph();
                CellRow++;
                paragraph.AddText(betonausbruch[i].Psi_A.ToString("0.00"));

                paragraph = row.Cells[CellRow].AddParagraph();
                CellRow++;
                paragraph.AddText(betonausbruch[i].Psi_s.ToString("0.00"));

                paragraph = row.Cells[CellRow].AddParagraph();
                CellRow++;
                paragraph.AddText(betonausbruch[i].Psi_re.ToString("0.00"));

                paragraph = row.Cells[CellRow].AddParagraph();
                CellRow++;
                paragraph.AddText(betonausbruch[i].Psi_ecx.ToString("0.00"));

                paragraph = row.Cells[CellRow].AddParagraph();
                CellRow++;
                paragraph.AddText(betonausbruch[i].Psi_ecy.ToString("0.00"));

                paragraph = row.Cells[CellRow].AddParagraph();
                CellRow++;
                paragraph.AddText(betonausbruch[i].Psi_MN.ToString("0.00"));

                if (printingEinwirkung.Ergebnis.CalcMethTyp == "Aplus" && printingEinwirkung.Ergebnis.BoolCalcBiegung)
                {
                    paragraph = row.Cells[CellRow].AddParagraph();
                    CellRow++;
                    paragraph.AddText(printingEinwirkung.Ergebnis.AlphaH.ToString("0.00"));
                }
                if (printingEinwirkung.SelectedEinwirkung.Id == 1)
                {
                    paragraph = row.Cells[CellRow].AddParagraph();
                    CellRow++;
                    // αgap is printed with one decimal; the other factors use two.
                    paragraph.AddText(printingEinwirkung.Ergebnis.AlphaGap.ToString("0.0"));

                    paragraph = row.Cells[CellRow].AddParagraph();
                    CellRow++;
                    paragraph.AddText(printingEinwirkung.Ergebnis.AlphaEqVcpc.ToString("0.00"));

                    if (ivm.SelectedSeismLeistungskat.Id == 2)
                    {
                        paragraph = row.Cells[CellRow].AddParagraph();
                        CellRow++;
                        paragraph.AddText(printingEinwirkung.Ergebnis.DeltaV.ToString("0.00"));

                        paragraph = row.Cells[CellRow].AddParagraph();
                        CellRow++;
                        paragraph.AddText(MainWindow.mainViewModel.SelectedAnchor.Av_deltaVeq.ToString("0.00"));
                    }
                }
            }

            // For example, three entries give checkRow 4, which keeps the spacer with the header
            // and its three data rows.
            RowA.KeepWith = checkRow;

            // Third table: areas, optional edge distance, eccentricities and, with hefStrich, the
            // primed values. It follows the same spacer and KeepWith pattern as the second table.
            var RowB = tableB.AddRow();
            RowB.Height = "2mm";
            RowB.HeightRule = RowHeightRule.Exactly;

            CellRow = 1;
            row = tableB.AddRow();
            checkRow = 1;
            if (MainWindow.mainViewModel.DuebelListe.Count() > 1) //Gruppe
            {
                paragraph = row.Cells[CellRow].AddParagraph();
                row.Cells[CellRow].Borders.Bottom.Visible = true;
                CellRow++;
                paragraph.AddText(PrintLanguage["Gruppe"].ToString());
            }
            paragraph = row.Cells[CellRow].AddParagraph();
            row.Cells[CellRow].Borders.Bottom.Visible = true;
            CellRow++;
            paragraph.AddText("A");
            paragraph.AddFormattedText("c,N" + stAdd, "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["mm2"].ToString() + "]");

            paragraph = row.Cells[CellRow].AddParagraph();
            row.Cells[CellRow].Borders.Bottom.Visible = true;
            CellRow++;
            paragraph.AddText("A");
            paragraph.AddFormattedText("0", "hoch");
            paragraph.AddFormattedText("c,N" + stAdd, "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["mm2"].ToString() + "]");

            // The c column appears only when showCmin is set, matching the ψs,N formula chosen
            // above.
            if (showCmin)
            {
                paragraph = row.Cells[CellRow].AddParagraph();
                row.Cells[CellRow].Borders.Bottom.Visible = true;
                CellRow++;
                paragraph.AddText("c");
                paragraph.AddLineBreak();
                paragraph.AddText("[" + PrintLanguage["mm"].ToString() + "]");
            }

            paragraph = row.Cells[CellRow].AddParagraph();
            row.Cells[CellRow].Borders.Bottom.Visible = true;
            CellRow++;
            paragraph.AddText("e");
            paragraph.AddFormattedText("N,x" + stAdd, "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["mm"].ToString() + "]");

            paragraph = row.Cells[CellRow].AddParagraph();
            row.Cells[CellRow].Borders.Bottom.Visible = true;
            CellRow++;
            paragraph.AddText("e");
            paragraph.AddFormattedText("N,y" + stAdd, "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["mm"].ToString() + "]");

            if (hefStrich)
            {
                paragraph = row.Cells[CellRow].AddParagraph();
                row.Cells[CellRow].Borders.Bottom.Visible = true;
                CellRow++;
                paragraph.AddText("h'");
                paragraph.AddFormattedText("ef" + stAdd, "tief");
                paragraph.AddLineBreak();
                paragraph.AddText("[" + PrintLanguage["mm"].ToString() + "]");

                paragraph = row.Cells[CellRow].AddParagraph();
                row.Cells[CellRow].Borders.Bottom.Visible = true;
                CellRow++;
                paragraph.AddText("c'");
                paragraph.AddFormattedText("cr,N" + stAdd, "tief");
                paragraph.AddLineBreak();
                paragraph.AddText("[" + PrintLanguage["mm"].ToString() + "]");

                paragraph = row.Cells[CellRow].AddParagraph();
                row.Cells[CellRow].Borders.Bottom.Visible = true;
                CellRow++;
                paragraph.AddText("s'");
                paragraph.AddFormattedText("cr,N" + stAdd, "tief");
                paragraph.AddLineBreak();
                paragraph.AddText("[" + PrintLanguage["mm"].ToString() + "]");
            }

            // One row per entry again, counted in checkRow, which was reset to 1 for the header.
            for (int i = 0; i < betonausbruch.Count(); i++)
            {
                CellRow = 1;
                row = tableB.AddRow();
                checkRow++;
                if (MainWindow.mainViewModel.DuebelListe.Count() > 1) //Gruppe
                {
                    paragraph = row.Cells[CellRow].AddParagraph();
                    CellRow++;
                    paragraph.AddText((i + 1).ToString());
                }

                paragraph = row.Cells[CellRow].AddParagraph();
                CellRow++;
                // Areas are rounded to one decimal and then formatted without decimals, so the
                // format step rounds a second time. For example, 12345.46 becomes 12345.5 and then
                // prints as 12346.
                paragraph.AddText(Math.Round(betonausbruch[i].AN, 1).ToString("0"));

                paragraph = row.Cells[CellRow].AddParagraph();
                CellRow++;
                paragraph.AddText(Math.Round(betonausbruch[i].A0N, 1).ToString("0"));

                if (showCmin)
                {
                    paragraph = row.Cells[CellRow].AddParagraph();
                    CellRow++;
                    paragraph.AddText(betonausbruch[i].CMin.ToString("0.0"));
                }

                paragraph = row.Cells[CellRow].AddParagraph();
                CellRow++;
                paragraph.AddText(betonausbruch[i].Dist_ex.ToString("0.0"));

                paragraph = row.Cells[CellRow].AddParagraph();
                CellRow++;
                paragraph.AddText(betonausbruch[i].Dist_ey.ToString("0.0"));

                if (hefStrich)
                {
                    paragraph = row.Cells[CellRow].AddParagraph();
                    CellRow++;
                    // HefStrich uses the format '0.#', so whole values print without a decimal
                    // point: 80 prints as '80', and 82.5 prints as '82.5'.
                    paragraph.AddText(betonausbruch[i].HefStrich.ToString("0.#"));
                    paragraph = row.Cells[CellRow].AddParagraph();
                    CellRow++;
                    paragraph.AddText(betonausbruch[i].CcrStrich.ToString("0.0"));
                    paragraph = row.Cells[CellRow].AddParagraph();
                    CellRow++;
                    paragraph.AddText(betonausbruch[i].ScrStrich.ToString("0.0"));
                }
            }

            // Keeps the third table's spacer on the page with its header and all entry rows.
            RowB.KeepWith = checkRow;

            // Fourth table: values shared by all entries, in a single row after the header.
            var RowD = tableB.AddRow();
            RowD.Height = "2mm";
            RowD.HeightRule = RowHeightRule.Exactly;

            CellRow = 1;
            row = tableB.AddRow();
            // checkRowN starts at 1 for the header. The value row adds one more, and the drawing
            // adds two more (its spacer and image row).
            int checkRowN = 1;
            if (MainWindow.mainViewModel.DuebelListe.Count() > 1) //Gruppe
            {
                paragraph = row.Cells[CellRow].AddParagraph();
                row.Cells[CellRow].Borders.Bottom.Visible = true;
                CellRow++;
                paragraph.AddText(PrintLanguage["Gruppe"].ToString());
            }

            paragraph = row.Cells[CellRow].AddParagraph();
            row.Cells[CellRow].Borders.Bottom.Visible = true;
            CellRow++;
            paragraph.AddText("k");
            paragraph.AddFormattedText("1" + stAdd, "tief");

            paragraph = row.Cells[CellRow].AddParagraph();
            row.Cells[CellRow].Borders.Bottom.Visible = true;
            CellRow++;
            paragraph.AddText("f");
            paragraph.AddFormattedText("ck" + stAdd, "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["Nmm2"].ToString() + "]");

            paragraph = row.Cells[CellRow].AddParagraph();
            row.Cells[CellRow].Borders.Bottom.Visible = true;
            CellRow++;
            paragraph.AddText("h");
            paragraph.AddFormattedText("ef", "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["mm"].ToString() + "]");

            paragraph = row.Cells[CellRow].AddParagraph();
            row.Cells[CellRow].Borders.Bottom.Visible = true;
            CellRow++;
            paragraph.AddText("c");
            paragraph.AddFormattedText("cr,N" + stAdd, "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["mm"].ToString() + "]");

            paragraph = row.Cells[CellRow].AddParagraph();
            row.Cells[CellRow].Borders.Bottom.Visible = true;
            CellRow++;
            paragraph.AddText("s");
            paragraph.AddFormattedText("cr,N" + stAdd, "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["mm"].ToString() + "]");

            //Werte für die Individuelle Berechnung
            CellRow = 1;
            row = tableB.AddRow();
            checkRowN++;
            // In a group, the single value row is labelled with all entry numbers: '1 - 6' for
            // more than four entries, otherwise a list such as '1, 2, 3'.
            if (MainWindow.mainViewModel.DuebelListe.Count() > 1) //Gruppe
            {
                paragraph = row.Cells[CellRow].AddParagraph();
                CellRow++;
                if (betonausbruch.Count() > 4)
                {
                    paragraph.AddText("1 - " + betonausbruch.Count());
                }
                else
                {
                    for (int i = 0; i < betonausbruch.Count(); i++)
                    {
                        paragraph.AddText((i + 1).ToString());

                        if (i < betonausbruch.Count() - 1)
                        {
                            paragraph.AddText(", ");
                        }
                    }
                }

            }

            paragraph = row.Cells[CellRow].AddParagraph();
            CellRow++;
            paragraph.AddText(printingEinwirkung.Ergebnis.K1.ToString("0.0"));

            paragraph = row.Cells[CellRow].AddParagraph();
            CellRow++;
            paragraph.AddText(printingEinwirkung.Ergebnis.Fck.ToString("0.#"));

            paragraph = row.Cells[CellRow].AddParagraph();
            CellRow++;
            // hef is taken from the selected anchor, not the primed value, even when hefStrich is
            // set.
            paragraph.AddText(MainWindow.mainViewModel.SelectedAnchor.SelectedHef.ToString("0.#"));

            paragraph = row.Cells[CellRow].AddParagraph();
            CellRow++;
            // ccr,N and scr,N come from the first entry only, so betonausbruch must not be empty
            // at this point.
            paragraph.AddText(betonausbruch[0].Ccr.ToString("0.0"));

            paragraph = row.Cells[CellRow].AddParagraph();
            CellRow++;
            paragraph.AddText(betonausbruch[0].Scr.ToString("0.0"));

            // The drawing of the failure areas is added only when the selected print length has Id
            // 2.
            if (MainWindow.mainViewModel.SelectedLaengeAusdruck.Id == 2)
            {
                row = tableB.AddRow();
                checkRowN++;
                row.Height = "2mm";
                row.HeightRule = RowHeightRule.Exactly;

                //Bereich des Ausbruchkörper
                row = tableB.AddRow();
                checkRowN++;
                int j = 1;
                // With several entries only the last path of each entry is drawn. A single entry
                // draws all of its paths.
                List<PathGeometry> pathFlaechen = new List<PathGeometry>();
                if (betonausbruch.Count() > 1)
                {
                    for (int i = 0; i < betonausbruch.Count(); i++)
                    {
                        pathFlaechen.Add(betonausbruch[i].PathFlaechen.Last());
                    }
                }
                else
                {
                    pathFlaechen = betonausbruch[0].PathFlaechen;
                }
                // The image cell spans columns 1 and 2.
                row.Cells[1].MergeRight = 1;
                // Drawing height is 132 for up to three anchors and 96 + 12 per anchor above that.
                // Three anchors would give 132 by either rule, and five anchors give 156.
                double heightPlatte = 132;
                if (MainWindow.mainViewModel.DuebelListe.Count() > 3)
                {
                    heightPlatte = 96 + MainWindow.mainViewModel.DuebelListe.Count() * 12;
                }

                row.VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;
                paragraph = row.Cells[j].AddParagraph();
                // anzeigeW is 30 mm converted to a plain double. It is used below to cap the image
                // width.
                double anzeigeW = (double)(MigraDoc.DocumentObjectModel.Unit)"30mm";
                // getPictureFlaeche returns image bytes, which are embedded through MigraDoc's
                // 'base64:' image source, so no file is written. The drawing is created Rest - 20
                // wide and heightPlatte high.
                MigraDoc.DocumentObjectModel.Shapes.Image image = paragraph.AddImage("base64:" + Convert.ToBase64String(getPictureFlaeche(0, Rest - 20, heightPlatte, pathFlaechen, true)));
                // Explicit sizing applies only to plates with an Id above 0 other than 30000.
                // Otherwise the image keeps the size it was created with.
                if (ivm.SelectedAnkerPlatte.Id != 30000 && ivm.SelectedAnkerPlatte.Id > 0)
                {
                    // Compares the plate's aspect ratio DimxText / DimyText with the box ratio
                    // (anzeigeW - 20) / heightPlatte. Plates wider than the box are fixed by width
                    // and the others by height, and LockAspectRatio then scales the other side.
                    if (ivm.DimxText / ivm.DimyText > (anzeigeW - 20) / heightPlatte)
                    {
                        image.Width = anzeigeW - 20;
                    }
                    else
                    {
                        image.Height = heightPlatte;
                    }
                    image.LockAspectRatio = true;
                }
            }

            //12.12.21 eingefuegt wegen PDF seitenumbruch
            RowD.KeepWith = checkRowN;
            //12.12.21 ende

            if (MainWindow.mainViewModel.DuebelListe.Count() < 10)
            {
                // For fewer than ten anchors the top spacer at index 0 is kept with the rows that
                // follow it: Count - 2 covers every later row except the last one. With ten or
                // more anchors no such keep is set.
                rowTop.KeepWith = tableB.Rows.Count - 2;
            }
        }
    }
}
