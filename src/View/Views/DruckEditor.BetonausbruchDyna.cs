/*
 * Appends to the document's last section one table that prints the concrete cone breakout check
 * for cyclic loading: a title row, merged formula rows, then four blocks, each a header row
 * followed by value rows. The first three blocks print one row per Betonausbruch entry whose
 * StatusFd is nonzero. The fourth prints one row of values shared by all entries, optionally
 * followed by area pictures. Every header and value row fills cells from index 1 upward with a
 * running counter, so a header and its value rows must add the same conditional columns in the
 * same order. The parameters, the selected anchor's fatigue flag, printingEinwirkung and ivm
 * decide which formulas and columns appear, and KeepWith counts tie the title and each 2mm
 * separator row to the rows beneath it.
 */
using AnchorDesign.Backend;
using MigraDoc.DocumentObjectModel;
using MigraDoc.DocumentObjectModel.Shapes;
using MigraDoc.DocumentObjectModel.Tables;
using MigraDoc.Rendering;
using System;
using System.Collections.Generic;
using System.Linq;
using Font = MigraDoc.DocumentObjectModel.Font;
using Image = MigraDoc.DocumentObjectModel.Shapes.Image;
using Math = System.Math;
using Window = System.Windows.Window;

namespace AnchorDesign.View.Views
{
    /// <summary>
    /// Interaktionslogik für DruckEditor.xaml
    /// </summary>
    public partial class DruckEditor : Window
    {
        /// <summary>
        /// Expects betonausbruch to hold at least one entry: index 0 is read for the ψM,N case and
        /// for ccr,N and scr,N, so an empty list throws ArgumentOutOfRangeException. hefStrich
        /// switches the formulas to h'ef, c'cr,N and s'cr,N and adds those three columns to the
        /// geometry block. einzelduebel replaces the bold title that cites a chapter with a plain
        /// worst-anchor note. The caller's list is not reordered in place; only the local reference
        /// is replaced.
        /// </summary>
        public static void print322_Betonausbruch_Dyna(Document document, List<Betonausbruch> betonausbruch, bool hefStrich, bool einzelduebel)
        {

            // Usable text width is the page width minus the left and right margins of the last
            // section, taken as a plain number through Unit's double conversion so it can be
            // subtracted from a column width below.
            var pageWidth = (double)document.LastSection.PageSetup.PageWidth - (double)document.LastSection.PageSetup.LeftMargin - (double)document.LastSection.PageSetup.RightMargin;
            // Suffix appended to every subscript label; the two places that test it against the
            // empty string add extra overline and subscript runs only when it carries text.
            var einheitHilfe = "";

            Table tOverall = document.LastSection.AddTable();
            tOverall.Borders.Visible = tableVisible;
            tOverall.TopPadding = 2;
            tOverall.BottomPadding = 2;
            tOverall.Format.Font.Size = 8;

            // Asks the renderer to keep the whole table on one page if it fits; the KeepWith
            // counts set further down also tie the title and each separator row to the rows that
            // follow them.
            tOverall.KeepTogether = true;

            // Column 0 is a 1mm spacer. Header and value cells start at index 1, and full-width
            // text rows start in cell 0 and merge across the rest.
            Column c = tOverall.AddColumn();
            c.Width = "1mm";
            c.Format.Alignment = ParagraphAlignment.Left;

            // Twelve 15mm columns at indices 1 to 12. The second block can fill eleven of them:
            // group, N0Rk,c, six ψ factors, αeq,N,c and two δ values.
            for (int j = 1; j <= 12; j++)
            {
                c = tOverall.AddColumn();
                c.Width = "15mm";
                c.Format.Alignment = ParagraphAlignment.Center;
            }

            c = tOverall.AddColumn();
            c.Width = "181mm";
            // The last column, at index 13, takes whatever width remains. It is first given 181mm
            // only so that (double)c.Width yields that length as a number, and it is then set to
            // pageWidth minus that length. The fixed columns add up to 1 + 12 × 15 = 181mm, so
            // with a 190mm text width this column becomes 9mm and the table ends at the right
            // margin. i_width is reused later for the picture size.
            var i_width = pageWidth - (double)c.Width;
            c.Width = i_width; //Satzspiegelbreite anpassen, falls diese größer sein sollte..

            // Fixed 2mm spacer row. It is row 0, which the title's KeepWith count further down
            // relies on.
            var row = tOverall.AddRow();
            row.Height = "2mm";
            row.HeightRule = RowHeightRule.Exactly;

            var rowTitle = tOverall.AddRow();
            // MergeRight = 13 joins cell 0 with the thirteen cells to its right, so the title
            // spans all fourteen columns; the formula rows use the same span.
            rowTitle.Cells[0].MergeRight = 13;
            rowTitle.Height = "8mm";
            rowTitle.VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;

            var p = rowTitle.Cells[0].AddParagraph();

            // Without einzelduebel the title cites chapter 2.2 when the selected anchor's fatigue
            // flag is set and chapter 2.3 otherwise, and it is bold. With einzelduebel a non-bold
            // note about the worst anchor of the group is printed instead.
            if (!einzelduebel)
            {
                if (MainWindow.mainViewModel.SelectedAnchor.Property_fatigueBemI)
                {
                    p.AddText(PrintLanguage["Kegelfoermiger_Betonausbruch"].ToString() + " ("+ PrintLanguage["EOTA_TR061_2018"] +", " + PrintLanguage["Kapitel"] +" 2.2)");
                } else
                {
                    p.AddText(PrintLanguage["Kegelfoermiger_Betonausbruch"].ToString() + " ("+ PrintLanguage["EOTA_TR061_2018"] + ", " + PrintLanguage["Kapitel"] + " 2.3)");
                }
                p.Format.Font.Bold = true;
            }
            else
            {
                p.AddText(PrintLanguage["Betonausbruch_wird_fuer_den_unguenstigsten_Anker_der_Gruppe_nachgewiesen."].ToString() +
                    " (" + PrintLanguage["EN_1992-4+Fachpublikationen"] + " )");
            }
            

            // Used only for the footnote row, whose MergeRight of n_spalten + 1 = 12 spans cells 0
            // to 12 and leaves the last column unmerged.
            var n_spalten = 11;


            //Formel für D
            row = tOverall.AddRow();
            row.Cells[0].MergeRight = 13;

            // First formula row: ΔN_Ed ≤ ΔN_Rd,c,E,n. Letters in the "symbol" style and the
            // subscript and superscript runs in the "tief" and "hoch" styles are separate pieces,
            // so each symbol needs its own AddText or AddFormattedText call.
            p = row.Cells[0].AddParagraph();
            p.AddFormattedText("D", "symbol");
            p.AddText("N");
            p.AddFormattedText("Ed" + einheitHilfe, "tief");
            p.AddText(" ≤ ");
            p.AddFormattedText("D", "symbol");
            p.AddText("N");
            p.AddFormattedText("Rd,c,E,n" + einheitHilfe, "tief");

            // With the fatigue flag this row gets the number-of-cycles range picked by LastZyklus.
            // Values 0 to 8 each print one range, for example 5 prints "n ≤ 100 000", and any
            // other value prints nothing. Without the flag the row instead continues with the
            // single ΔN_Rd,c,E,n formula that uses the ∞ factor.
            if (MainWindow.mainViewModel.SelectedAnchor.Property_fatigueBemI)
            {
                // AddSpace(10) inserts ten blank characters as a gap between formulas on the same
                // line.
                p.AddSpace(10);
                switch (printingEinwirkung.Ergebnis.LastZyklus)
                {
                    case 8:
                        p.AddText("n > 1 000 000");
                        break;
                    case 7:
                        p.AddText("n ≤ 1 000 000");
                        break;
                    case 6:
                        p.AddText("n ≤ 300 000");
                        break;
                    case 5:
                        p.AddText("n ≤ 100 000");
                        break;
                    case 4:
                        p.AddText("n ≤ 30 000");
                        break;
                    case 3:
                        p.AddText("n ≤ 10 000");
                        break;
                    case 2:
                        p.AddText("n ≤ 3 000");
                        break;
                    case 1:
                        p.AddText("n ≤ 1 000");
                        break;
                    case 0:
                        p.AddText("n = 1");
                        break;
                }
                // This extra row appears only in the fatigue case. It gives ΔN_Rd,c,E,n as
                // ΔN_Rd,c,0,n reduced by the ratio N_Elod,c / N_Rd,c, followed on the same line by
                // the formulas for ΔN_Rd,c,0,n and N_Rd,c.
                row = tOverall.AddRow();
                row.Cells[0].MergeRight = 13;

                p = row.Cells[0].AddParagraph();
                p.AddFormattedText("D", "symbol");
                p.AddText("N");
                p.AddFormattedText("Rd,c,E,n", "tief");
                p.AddText(" = ");
                p.AddFormattedText("D", "symbol");
                p.AddText("N");
                p.AddFormattedText("Rd,c,0,n", "tief");
                p.AddText(" · (1 - N");
                p.AddFormattedText("Elod,c", "tief");
                p.AddText(" / ");
                p.AddText("N");
                p.AddFormattedText("Rd,c", "tief");
                p.AddText(" ) ");
                p.AddSpace(10);


                p.AddFormattedText("D", "symbol");
                p.AddText("N");
                p.AddFormattedText("Rd,c,0,n", "tief");
                p.AddText(" = ");
                p.AddFormattedText("h", "symbol");
                p.AddFormattedText("k,c,N,fat,n", "tief");
                p.AddText(" · ");
                p.AddText("N");
                p.AddFormattedText("Rk,c", "tief");
                p.AddText(" / ");
                p.AddFormattedText("g", "symbol");
                p.AddFormattedText("Mc,fat", "tief");
                p.AddSpace(10);

                p.AddText("N");
                p.AddFormattedText("Rd,c", "tief");
                p.AddText(" = ");
                p.AddText("N");
                p.AddFormattedText("Rk,c", "tief");
                p.AddText(" / ");
                p.AddFormattedText("g", "symbol");
                p.AddFormattedText("M,c", "tief");
            }
            else
            {
                p.AddSpace(10);
                p.AddFormattedText("D", "symbol");
                p.AddText("N");
                p.AddFormattedText("Rd,c,E,n", "tief");
                p.AddText(" = ");
                p.AddFormattedText("h", "symbol");
                p.AddFormattedText("k,c,N,fat,∞", "tief");
                p.AddText(" · ");
                p.AddText("N");
                p.AddFormattedText("Rk,c", "tief");
                p.AddText(" / ");
                p.AddFormattedText("g", "symbol");
                p.AddFormattedText("Mc,fat", "tief");
            }


            // Formula for N_Rk,c as the product of N0_Rk,c and the six ψ factors whose values are
            // listed per entry in the second block.
            row = tOverall.AddRow();
            row.Cells[0].MergeRight = 13;

            p = row.Cells[0].AddParagraph();
            p.AddText("N");
            p.AddFormattedText("Rk,c" + einheitHilfe, "tief");
            p.AddText(" = N");
            p.AddFormattedText("0", "hoch");
            p.AddFormattedText("Rk,c" + einheitHilfe, "tief");
            p.AddText(" · ");
            p.AddFormattedText("y", "symbol");
            p.AddFormattedText("A,N" + einheitHilfe, "tief");
            p.AddText(" · ");
            p.AddFormattedText("y", "symbol");
            p.AddFormattedText("s,N" + einheitHilfe, "tief");
            p.AddText(" · ");
            p.AddFormattedText("y", "symbol");
            p.AddFormattedText("re,N" + einheitHilfe, "tief");
            p.AddText(" · ");
            p.AddFormattedText("y", "symbol");
            p.AddFormattedText("ec,N,x" + einheitHilfe, "tief");
            p.AddText(" · ");
            p.AddFormattedText("y", "symbol");
            p.AddFormattedText("ec,N,y" + einheitHilfe, "tief");
            p.AddText(" · ");
            p.AddFormattedText("y", "symbol");
            p.AddFormattedText("M,N" + einheitHilfe, "tief");

            row = tOverall.AddRow();
            row.Cells[0].MergeRight = 13;

            p = row.Cells[0].AddParagraph();

            // N0_Rk,c = k1 · √fck · hef^1.5. The root sign is set in a Tahoma font object, and a
            // run in the "ueberstrich" style is placed before f and before ck, under the root.
            p.AddText("N");
            p.AddFormattedText("0", "hoch");
            p.AddFormattedText("Rk,c" + einheitHilfe, "tief");
            p.AddText(" = k");
            p.AddFormattedText("1" + einheitHilfe, "tief");
            p.AddText(" · ");
            var font_symbol = new Font("Tahoma");
            p.AddFormattedText("√", font_symbol);
            p.AddFormattedText("͞", "ueberstrich");
            p.AddText("f");
            p.AddFormattedText("͞", "ueberstrich");
            p.AddFormattedText("ck", "tief");
            if (einheitHilfe != "") {
                p.AddFormattedText("͞", "ueberstrich");
                p.AddFormattedText(einheitHilfe, "tief");
            }
            
            p.AddText(" · ");
            // hefStrich prints the primed h'ef; only that branch appends einheitHilfe to the
            // subscript.
            if (hefStrich)
            {
                p.AddText("h'");
                p.AddFormattedText("ef" + einheitHilfe, "tief");
            }
            else
            {
                p.AddText("h");
                p.AddFormattedText("ef", "tief");
            }

            p.AddFormattedText("1.5", "hoch");


            /* Wenn das Ankerfeld bezüglich des Versagenszustandes "Spalten" untersucht werden soll, dann ist der Faktor 0.8 hef zu verwenden*/
            if (printingEinwirkung.SelectedEinwirkung.Id == 2)
            {
                // Only action type Id 2 gets this extra hef / 200 factor; any SelectedFws Id other
                // than 4 prints the plain hef version.
                if (ivm.SelectedFws.Id == 4)
                {
                    p.AddText(" · 0.8 h");
                }
                else
                {
                    p.AddText(" · h");
                }
                p.AddFormattedText("ef", "tief");
                p.AddText(" / 200");
            }


            // ψA,N is printed as the area ratio Ac,N / A0c,N; both areas appear per entry in the
            // third block.
            p.AddSpace(10);
            p.AddFormattedText("y", "symbol");
            p.AddFormattedText("A,N" + einheitHilfe, "tief");
            p.AddText(" = A");
            p.AddFormattedText("c,N" + einheitHilfe, "tief");
            p.AddText(" / A");
            p.AddFormattedText("0", "hoch");
            p.AddFormattedText("c,N" + einheitHilfe, "tief");

            // c_free becomes true as soon as any entry has CMin below CcrStrich, for example CMin
            // 80 against CcrStrich 150; with an empty list it stays false. It chooses between the
            // 0.7 + 0.3 c / ccr,N formula and ψs,N = 1.0, and it adds the c column to the third
            // block. The comparison uses CcrStrich whether or not hefStrich is set.
            bool c_free = false;

            for (int j = 0; j < betonausbruch.Count; j++)
            {
                if (betonausbruch[j].CMin < betonausbruch[j].CcrStrich)
                {
                    c_free = true;
                    break;
                }
            }

            if (c_free)
            {
                p.AddSpace(10);
                p.AddFormattedText("y", "symbol");
                p.AddFormattedText("s,N" + einheitHilfe, "tief");
                p.AddText(" = 0.7 + 0.3 c");
                if (hefStrich)
                {
                    p.AddText(" / c'");
                }
                else
                {
                    p.AddText(" / c");
                }
                p.AddFormattedText("cr,N" + einheitHilfe, "tief");
                p.AddText(" ≤ 1.0");
            }
            else
            {
                p.AddSpace(10);
                p.AddFormattedText("y", "symbol");
                p.AddFormattedText("s,N" + einheitHilfe, "tief");
                p.AddText(" = 1.0");
            }

            // ψre,N is printed as 1.0 when the Flaechenbewehrung Id is 0 or the selected hef is at
            // least 100. Otherwise the 0.5 + hef / 200 ≤ 1.0 formula is shown, for example for hef
            // = 80 with any other Flaechenbewehrung Id.
            if (ivm.SelectedFlaechenbewehrung.Id == 0 || MainWindow.mainViewModel.SelectedAnchor.SelectedHef >= 100.0)
            {
                p.AddSpace(10);
                p.AddFormattedText("y", "symbol");
                p.AddFormattedText("re,N" + einheitHilfe, "tief");
                p.AddText(" = 1.0");
            }
            else
            {
                p.AddSpace(10);
                p.AddFormattedText("y", "symbol");
                p.AddFormattedText("re,N", "tief");
                p.AddText(" = 0.5 + h");
                p.AddFormattedText("ef", "tief");
                p.AddText(" / 200 ≤ 1.0");
            }

            // A single ψec,N row covers both directions with the x(y) notation; hefStrich swaps
            // scr,N for s'cr,N.
            row = tOverall.AddRow();
            row.Cells[0].MergeRight = 13;

            p = row.Cells[0].AddParagraph();
            p.AddFormattedText("y", "symbol");
            p.AddFormattedText("ec,N,x(y)" + einheitHilfe, "tief");
            p.AddText(" = 1.0 / (1 + 2 e");
            p.AddFormattedText("N,x(y)" + einheitHilfe, "tief");
            if (hefStrich)
            {
                p.AddText(" / s'");
            }
            else
            {
                p.AddText(" / s");
            }
            p.AddFormattedText("cr,N" + einheitHilfe, "tief");
            p.AddText(")");
            p.AddText(" ≤ 1.0");


            // Only the first entry's Psi_MN_Bedingung decides the ψM,N line. Cases 1 to 4 all
            // print 1.0, while 0 and any other value print 2 − z / 1.5 hef ≥ 1.0. The fourth block
            // adds the C_Ed and z columns only for exactly 0, so a value above 4 shows the formula
            // without those columns.
            switch (betonausbruch[0].Psi_MN_Bedingung)
            {
                case 1:
                    p.AddSpace(10);
                    p.AddFormattedText("y", "symbol");
                    p.AddFormattedText("M,N" + einheitHilfe, "tief");
                    p.AddText(" = 1.0");
                    break;
                case 2:
                    p.AddSpace(10);
                    p.AddFormattedText("y", "symbol");
                    p.AddFormattedText("M,N" + einheitHilfe, "tief");
                    p.AddText(" = 1.0");
                    break;
                case 3:
                    p.AddSpace(10);
                    p.AddFormattedText("y", "symbol");
                    p.AddFormattedText("M,N" + einheitHilfe, "tief");
                    p.AddText(" = 1.0");
                    break;
                case 4:
                    p.AddSpace(10);
                    p.AddFormattedText("y", "symbol");
                    p.AddFormattedText("M,N" + einheitHilfe, "tief");
                    p.AddText(" = 1.0");
                    break;
                default:
                    p.AddSpace(10);
                    p.AddFormattedText("y", "symbol");
                    p.AddFormattedText("M,N" + einheitHilfe, "tief");
                    p.AddText(" = 2 - z");
                    if (einheitHilfe != "")
                    {
                        p.AddFormattedText(einheitHilfe, "tief");
                    }
                    p.AddText(" / 1.5 h");
                    p.AddFormattedText("ef", "tief");
                    p.AddText(" ≥ 1.0");
                    break;
            }


            /* Hier hab ich eine leere Zeile hinzugefügt...Das Design sieht jetzt einigermaßen.. */
            row = tOverall.AddRow();
            // Exact 2mm spacer between the formulas and the first block.
            row.Height = "2mm";
            row.HeightRule = RowHeightRule.Exactly;

            row = tOverall.AddRow();
            // This is the header of the first block. row_i is the next free cell index and starts
            // at 1, past the spacer column, and every filled cell advances it by one.
            var row_i = 1;


            // With more than one anchor in DuebelListe the group and anchor-number columns are
            // added. The value rows test the same condition, so their cells stay under these
            // headers.
            if (MainWindow.mainViewModel.DuebelListe.Count() > 1)
            {
                p = row.Cells[row_i].AddParagraph();
                // Header cells get a bottom border and value cells do not, which draws one line
                // under each header row.
                row.Cells[row_i].Borders.Bottom.Visible = true;
                row_i++;
                p.AddText(PrintLanguage["Gruppe"].ToString());

                p = row.Cells[row_i].AddParagraph();
                row.Cells[row_i].Borders.Bottom.Visible = true;
                row_i++;
                p.AddText(PrintLanguage["Anker_Nr"].ToString());
            }
            p = row.Cells[row_i].AddParagraph();
            row.Cells[row_i].Borders.Bottom.Visible = true;
            row_i++;

            p.AddFormattedText("D", "symbol");
            p.AddText("N");
            p.AddFormattedText("Ed" + einheitHilfe, "tief");
            // The unit goes on a second line under the symbol.
            p.AddLineBreak();
            p.AddText("[" + PrintLanguage["kN"].ToString() + "]");

            p = row.Cells[row_i].AddParagraph();
            row.Cells[row_i].Borders.Bottom.Visible = true;
            row_i++;
            p.AddFormattedText("D", "symbol");
            p.AddText("N");
            p.AddFormattedText("Rd,c,E,n" + einheitHilfe, "tief");
            p.AddLineBreak();
            p.AddText("[" + PrintLanguage["kN"].ToString() + "]");

            // The fatigue flag adds the ΔN_Rd,c,0,n, N_Elod,c and N_Rd,c columns, matched by three
            // extra cells in each value row. With several anchors and the flag set, this block
            // uses cells 1 to 10.
            if (MainWindow.mainViewModel.SelectedAnchor.Property_fatigueBemI)
            {
                p = row.Cells[row_i].AddParagraph();
                row.Cells[row_i].Borders.Bottom.Visible = true;
                row_i++;
                p.AddFormattedText("D", "symbol");
                p.AddText("N");
                p.AddFormattedText("Rd,c,0,n" + einheitHilfe, "tief");
                p.AddLineBreak();
                p.AddText("[" + PrintLanguage["kN"].ToString() + "]");

                p = row.Cells[row_i].AddParagraph();
                row.Cells[row_i].Borders.Bottom.Visible = true;
                row_i++;
                p.AddFormattedText("D", "symbol");
                p.AddText("N");
                p.AddFormattedText("Elod,c" + einheitHilfe, "tief");
                p.AddLineBreak();
                p.AddText("[" + PrintLanguage["kN"].ToString() + "]");
                
                p = row.Cells[row_i].AddParagraph();
                row.Cells[row_i].Borders.Bottom.Visible = true;
                row_i++;
                p.AddText("N");
                p.AddFormattedText("Rd,c" + einheitHilfe, "tief");
                p.AddLineBreak();
                p.AddText("[" + PrintLanguage["kN"].ToString() + "]");
            }


            p = row.Cells[row_i].AddParagraph();
            row.Cells[row_i].Borders.Bottom.Visible = true;
            row_i++;
            p.AddText("N");
            p.AddFormattedText("Rk,c" + einheitHilfe, "tief");
            p.AddLineBreak();
            p.AddText("[" + PrintLanguage["kN"].ToString() + "]");

            p = row.Cells[row_i].AddParagraph();
            row.Cells[row_i].Borders.Bottom.Visible = true;
            row_i++;
            // Two partial-factor symbols are stacked in one header cell with a line break.
            p.AddFormattedText("g", "symbol");
            p.AddFormattedText("M,c" + einheitHilfe, "tief");
            p.AddLineBreak();
            p.AddFormattedText("g", "symbol");
            p.AddFormattedText("M,c,fat" + einheitHilfe, "tief");

            // The β_N,c column receives each entry's StatusFd, printed with three decimals.
            p = row.Cells[row_i].AddParagraph();
            row.Cells[row_i].Borders.Bottom.Visible = true;
            row_i++;
            p.AddFormattedText("b", "symbol");
            p.AddFormattedText("N,c" + einheitHilfe, "tief");

            // Holds the indices of entries whose group has more than four anchors but not all of
            // them. Such rows get a superscript marker, and their anchor numbers are listed in a
            // footnote row after the block.
            var falscheReihenfolge = new List<int>();
            var hilfe1 = new List<Betonausbruch>(); ;

            // When there is one entry per anchor, the list is rebuilt so that position k holds the
            // entry whose first anchor has Id k. It is first filled with new Betonausbruch
            // objects, then each entry is written to the slot given by DuebelGruppe[0].Id, so
            // first-anchor Ids 2, 0, 1 give the order 0, 1, 2. An Id outside 0 to Count − 1 or an
            // empty DuebelGruppe throws. Two entries with the same Id leave the later one in that
            // slot and a filler object elsewhere.
            if (betonausbruch.Count() == MainWindow.mainViewModel.DuebelListe.Count())
            {
                for (int i = 0; i < betonausbruch.Count(); i++)
                {
                    hilfe1.Add(new Betonausbruch());
                }
                for (int k = 0; k < betonausbruch.Count(); k++)
                {
                    int ordnen = betonausbruch[k].DuebelGruppe[0].Id;
                    hilfe1[ordnen] = betonausbruch[k];
                }
                // Only the local reference changes; every later loop, the group numbers and the
                // fourth block work on the rearranged list.
                betonausbruch = hilfe1;
            }

            // One value row is added per entry, and entries whose StatusFd is exactly 0.0 are
            // skipped. The printed group number is i + 1, the position in the list, so skipping
            // index 1 prints groups 1, 3, and so on. The second and third blocks use the same
            // numbering and skip rule.
            for (int i = 0; i < betonausbruch.Count; i++)
            {

                if (!betonausbruch[i].StatusFd.Equals(0.0))
                { 
                    row = tOverall.AddRow();
                    row_i = 1;

                    if (MainWindow.mainViewModel.DuebelListe.Count() > 1)
                    {
                        p = row.Cells[row_i].AddParagraph();

                        row_i++;
                        p.AddText((i + 1).ToString());

                        p = row.Cells[row_i].AddParagraph();
                        row_i++;
                        // In the anchor-number cell, a group holding every anchor of a list longer
                        // than four prints the range, for example "1 - 6". Any other group of more
                        // than four gets the superscript marker i + 1 and is remembered for the
                        // footnote. Smaller groups list their DuebelNummer values sorted by Id and
                        // separated by commas, so Ids 3 and 1 print the number of Id 1 first.
                        if ((betonausbruch[i].DuebelGruppe.Count().Equals(MainWindow.mainViewModel.DuebelListe.Count()) && MainWindow.mainViewModel.DuebelListe.Count() > 4))
                        {
                            p.AddText("1 - " + MainWindow.mainViewModel.DuebelListe.Count());
                        }
                        else

                        if (betonausbruch[i].DuebelGruppe.Count() > 4)/*>4*/
                        {
                            p.AddFormattedText((i + 1) + ")", "hoch");
                            falscheReihenfolge.Add(i);
                        }
                        else
                        {
                            System.Linq.IOrderedEnumerable<Duebel> x2 = betonausbruch[i].DuebelGruppe.OrderBy(t => t.Id);
                            for (int n = 0; n < betonausbruch[i].DuebelGruppe.Count(); n++)
                            {
                                p.AddText(x2.ElementAt(n).DuebelNummer.ToString());
                                if (n < betonausbruch[i].DuebelGruppe.Count() - 1)
                                {
                                    p.AddText(", ");
                                }
                            }
                        }
                    }

                    p = row.Cells[row_i].AddParagraph(); //NEw duebl
                    row_i++;
                    // Values use two decimals, and the cell order here must match the header order
                    // above.
                    p.AddText(betonausbruch[i].FgEd.ToString("0.00"));

                    p = row.Cells[row_i].AddParagraph(); //NEw duebl
                    row_i++;
                    p.AddText(betonausbruch[i].DFRdcEn.ToString("0.00"));

                    if (MainWindow.mainViewModel.SelectedAnchor.Property_fatigueBemI)
                    {
                        p = row.Cells[row_i].AddParagraph(); //NEw duebl
                        row_i++;
                        p.AddText(betonausbruch[i].DFRdc0n.ToString("0.00"));

                        p = row.Cells[row_i].AddParagraph(); //NEw duebl
                        row_i++;
                        p.AddText(betonausbruch[i].FgElod.ToString("0.00"));

                        p = row.Cells[row_i].AddParagraph(); //NEw duebl
                        row_i++;
                        p.AddText(betonausbruch[i].FRd.ToString("0.00"));
                    }

                    p = row.Cells[row_i].AddParagraph(); //NEw duebl
                    row_i++;
                    p.AddText(betonausbruch[i].FRk.ToString("0.00"));

                    p = row.Cells[row_i].AddParagraph(); //NEw duebl
                    row_i++;
                    // The γ column repeats the same GammaMc from printingEinwirkung.Ergebnis in
                    // every row.
                    p.AddText(printingEinwirkung.Ergebnis.GammaMc.ToString("0.00"));

                    p = row.Cells[row_i].AddParagraph(); //NEw duebl
                    row_i++;
                    p.AddText(betonausbruch[i].StatusFd.ToString("0.000"));
                    // The utilisation that dEquals finds equal to
                    // MassgBetonausbruchGesamt.StatusFd is set in bold; several rows can be bold
                    // when they share that value.
                    if (dEquals(printingEinwirkung.Ergebnis.MassgBetonausbruchGesamt.StatusFd, betonausbruch[i].StatusFd))
                    {
                        p.Format.Font.Bold = true;
                    }



                }
            }

            // In the footnote row, each remembered index gets the same superscript marker i + 1,
            // the anchor-number label and its anchor numbers sorted by Id. A tab separates it from
            // the next entry.
            if (falscheReihenfolge.Count() > 0)
            {

                row = tOverall.AddRow();
                row.Cells[0].MergeRight = n_spalten + 1;

                p = row.Cells[0].AddParagraph();
                for (int l = 0; l < falscheReihenfolge.Count(); l++)
                {
                    p.AddFormattedText((falscheReihenfolge[l] + 1) + ") ", "hoch");
                    p.AddText(PrintLanguage["Anker_Nr"].ToString() + " ");
                    IOrderedEnumerable<Duebel> x1 = betonausbruch[falscheReihenfolge[l]].DuebelGruppe.OrderBy(t => t.Id);
                    for (int n = 0; n < betonausbruch[falscheReihenfolge[l]].DuebelGruppe.Count(); n++)
                    {
                        p.AddText(x1.ElementAt(n).DuebelNummer.ToString());
                        if (n < betonausbruch[falscheReihenfolge[l]].DuebelGruppe.Count() - 1)
                        {
                            p.AddText(", ");
                        }
                    }
                    p.AddTab();
                }
                falscheReihenfolge.Clear();
            }

            // KeepWith is the number of following rows kept with the title. At this point the
            // table holds spacer row 0, title row 1 and everything after them, so Rows.Count − 2
            // covers all formula rows, the first block and its footnote. For example, with 12 rows
            // the title keeps with the 10 rows at indices 2 to 11.
            rowTitle.KeepWith = tOverall.Rows.Count - 2;

            /* -------------------------------------------------------------- */
            var rowLine = tOverall.AddRow();
            // Separator before the second block; it later receives KeepWith = rowLastDraw.
            rowLine.Height = "2mm";
            rowLine.HeightRule = RowHeightRule.Exactly;
            /* -------------------------------------------------------------- */
            row = tOverall.AddRow();
            row_i = 1;
            // rowLastDraw counts the header, hence the start at 1, plus each value row added, so
            // three nonzero entries give 4.
            var rowLastDraw = 1;

            // The second block lists N0_Rk,c and the six ψ factors per entry; unlike the first
            // block it has a group column but no anchor-number column.
            if (MainWindow.mainViewModel.DuebelListe.Count() > 1)
            {
                p = row.Cells[row_i].AddParagraph();
                row.Cells[row_i].Borders.Bottom.Visible = true;
                row_i++;
                p.AddText(PrintLanguage["Gruppe"].ToString());
            }
            p = row.Cells[row_i].AddParagraph();
            row.Cells[row_i].Borders.Bottom.Visible = true;
            row_i++;
            p.AddText("N");
            p.AddFormattedText("0", "hoch");
            p.AddFormattedText("Rk,c" + einheitHilfe, "tief");
            p.AddText(" [" + PrintLanguage["kN"].ToString() + "]");

            p = row.Cells[row_i].AddParagraph();
            row.Cells[row_i].Borders.Bottom.Visible = true;
            row_i++;
            p.AddFormattedText("y", "symbol");
            p.AddFormattedText("A,N" + einheitHilfe, "tief");

            p = row.Cells[row_i].AddParagraph();
            row.Cells[row_i].Borders.Bottom.Visible = true;
            row_i++;
            p.AddFormattedText("y", "symbol");
            p.AddFormattedText("s,N" + einheitHilfe, "tief");

            p = row.Cells[row_i].AddParagraph();
            row.Cells[row_i].Borders.Bottom.Visible = true;
            row_i++;
            p.AddFormattedText("y", "symbol");
            p.AddFormattedText("re,N" + einheitHilfe, "tief");

            p = row.Cells[row_i].AddParagraph();
            row.Cells[row_i].Borders.Bottom.Visible = true;
            row_i++;
            p.AddFormattedText("y", "symbol");
            p.AddFormattedText("ec,N,x" + einheitHilfe, "tief");

            p = row.Cells[row_i].AddParagraph();
            row.Cells[row_i].Borders.Bottom.Visible = true;
            row_i++;
            p.AddFormattedText("y", "symbol");
            p.AddFormattedText("ec,N,y" + einheitHilfe, "tief");

            p = row.Cells[row_i].AddParagraph();
            row.Cells[row_i].Borders.Bottom.Visible = true;
            row_i++;
            p.AddFormattedText("y", "symbol");
            p.AddFormattedText("M,N" + einheitHilfe, "tief");

            // Action type Id 1 adds αeq,N,c, and SeismLeistungskat Id 2 adds the two δ columns.
            // Their values come from Ergebnis and the selected anchor and are the same in every
            // row; with all columns present this block fills cells 1 to 11.
            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
            {
                p = row.Cells[row_i].AddParagraph();
                row.Cells[row_i].Borders.Bottom.Visible = true;
                row_i++;
                p.AddFormattedText("a", "symbol");
                p.AddFormattedText("eq,N,c", "tief");

                if (ivm.SelectedSeismLeistungskat.Id == 2)
                {

                    p = row.Cells[row_i].AddParagraph();
                    row.Cells[row_i].Borders.Bottom.Visible = true;
                    row_i++;
                    p.AddFormattedText("d", "symbol");
                    p.AddFormattedText("N,req", "tief");

                    p = row.Cells[row_i].AddParagraph();
                    row.Cells[row_i].Borders.Bottom.Visible = true;
                    row_i++;
                    p.AddFormattedText("d", "symbol");
                    p.AddFormattedText("N,eq(DLS)", "tief");
                }

            }


            // Same skip rule and group numbering as the first block; rowLastDraw grows with every
            // row added.
            for (int i = 0; i < betonausbruch.Count; i++)
            {
                if (!betonausbruch[i].StatusFd.Equals(0.0))
                {
                    row_i = 1;
                    row = tOverall.AddRow();
                    rowLastDraw++;
                    if (MainWindow.mainViewModel.DuebelListe.Count() > 1)
                    {
                        p = row.Cells[row_i].AddParagraph();

                        row_i++;
                        p.AddText((i + 1).ToString());
                    }

                    p = row.Cells[row_i].AddParagraph(); //NEw duebl
                    row_i++;
                    p.AddText(betonausbruch[i].F0Rk.ToString("0.00"));

                    p = row.Cells[row_i].AddParagraph(); //NEw duebl
                    row_i++;
                    p.AddText(betonausbruch[i].Psi_A.ToString("0.00"));

                    p = row.Cells[row_i].AddParagraph(); //NEw duebl
                    row_i++;
                    p.AddText(betonausbruch[i].Psi_s.ToString("0.00"));

                    p = row.Cells[row_i].AddParagraph(); //NEw duebl
                    row_i++;
                    p.AddText(betonausbruch[i].Psi_re.ToString("0.00"));

                    p = row.Cells[row_i].AddParagraph(); //NEw duebl
                    row_i++;
                    p.AddText(betonausbruch[i].Psi_ecx.ToString("0.00"));

                    p = row.Cells[row_i].AddParagraph(); //NEw duebl
                    row_i++;
                    p.AddText(betonausbruch[i].Psi_ecy.ToString("0.00"));

                    p = row.Cells[row_i].AddParagraph(); //NEw duebl
                    row_i++;
                    p.AddText(betonausbruch[i].Psi_MN.ToString("0.00"));



                    if (printingEinwirkung.SelectedEinwirkung.Id == 1)
                    {

                        p = row.Cells[row_i].AddParagraph(); //NEw duebl
                        row_i++;
                        p.AddText(printingEinwirkung.Ergebnis.AlphaEqNc.ToString("0.00"));



                        if (ivm.SelectedSeismLeistungskat.Id == 2)
                        {


                            p = row.Cells[row_i].AddParagraph(); //NEw duebl
                            row_i++;
                            p.AddText(printingEinwirkung.Ergebnis.DeltaN.ToString("0.00"));


                            p = row.Cells[row_i].AddParagraph(); //NEw duebl
                            row_i++;
                            p.AddText(MainWindow.mainViewModel.SelectedAnchor.Av_deltaNeq.ToString("0.00"));

                        }

                    }
                }
            }

            // Keeps the separator with the header and every value row of the second block.
            rowLine.KeepWith = rowLastDraw;
            /* -------------------------------------------------------------- */
            var rowLine1 = tOverall.AddRow();
            // The third block lists areas, edge distance, eccentricities and, with hefStrich, the
            // modified hef, ccr,N and scr,N. rowLastDraw1 counts its rows the same way rowLastDraw
            // does.
            rowLine1.Height = "2mm";
            rowLine1.HeightRule = RowHeightRule.Exactly;
            /* -------------------------------------------------------------- */
            row = tOverall.AddRow();
            row_i = 1;
            var rowLastDraw1 = 1;

            if (MainWindow.mainViewModel.DuebelListe.Count() > 1)
            {
                p = row.Cells[row_i].AddParagraph();
                row.Cells[row_i].Borders.Bottom.Visible = true;
                row_i++;
                p.AddText(PrintLanguage["Gruppe"].ToString());
            }

            p = row.Cells[row_i].AddParagraph();
            row.Cells[row_i].Borders.Bottom.Visible = true;
            row_i++;
            p.AddText("A");
            p.AddFormattedText("c,N" + einheitHilfe, "tief");
            p.AddLineBreak();
            p.AddText("[" + PrintLanguage["mm2"].ToString() + "]");

            p = row.Cells[row_i].AddParagraph();
            row.Cells[row_i].Borders.Bottom.Visible = true;
            row_i++;
            p.AddText("A");
            p.AddFormattedText("0", "hoch");
            p.AddFormattedText("c,N" + einheitHilfe, "tief");
            p.AddLineBreak();
            p.AddText("[" + PrintLanguage["mm2"].ToString() + "]");

            // The c column exists only when c_free was set in the formula section, and each value
            // row adds its CMin cell under the same condition.
            if (c_free)
            {
                p = row.Cells[row_i].AddParagraph();
                row.Cells[row_i].Borders.Bottom.Visible = true;
                row_i++;
                p.AddText("c");
                p.AddLineBreak();
                p.AddText("[" + PrintLanguage["mm"].ToString() + "]");
            }

            p = row.Cells[row_i].AddParagraph();
            row.Cells[row_i].Borders.Bottom.Visible = true;
            row_i++;
            p.AddText("e");
            p.AddFormattedText("N,x" + einheitHilfe, "tief");
            p.AddLineBreak();
            p.AddText("[" + PrintLanguage["mm"].ToString() + "]");

            p = row.Cells[row_i].AddParagraph();
            row.Cells[row_i].Borders.Bottom.Visible = true;
            row_i++;
            p.AddText("e");
            p.AddFormattedText("N,y" + einheitHilfe, "tief");
            p.AddLineBreak();
            p.AddText("[" + PrintLanguage["mm"].ToString() + "]");



            if (hefStrich)
            {
                p = row.Cells[row_i].AddParagraph();
                row.Cells[row_i].Borders.Bottom.Visible = true;
                row_i++;
                p.AddText("h'");
                p.AddFormattedText("ef" + einheitHilfe, "tief");
                p.AddLineBreak();
                p.AddText("[" + PrintLanguage["mm"].ToString() + "]");

                p = row.Cells[row_i].AddParagraph();
                row.Cells[row_i].Borders.Bottom.Visible = true;
                row_i++;
                p.AddText("c'");
                p.AddFormattedText("cr,N" + einheitHilfe, "tief");
                p.AddLineBreak();
                p.AddText("[" + PrintLanguage["mm"].ToString() + "]");

                p = row.Cells[row_i].AddParagraph();
                row.Cells[row_i].Borders.Bottom.Visible = true;
                row_i++;
                p.AddText("s'");
                p.AddFormattedText("cr,N" + einheitHilfe, "tief");
                p.AddLineBreak();
                p.AddText("[" + PrintLanguage["mm"].ToString() + "]");
            }



            for (int i = 0; i < betonausbruch.Count; i++)
            {
                if (!betonausbruch[i].StatusFd.Equals(0.0))
                {
                    row_i = 1;
                    row = tOverall.AddRow();
                    rowLastDraw1++;
                    if (MainWindow.mainViewModel.DuebelListe.Count() > 1)
                    {
                        p = row.Cells[row_i].AddParagraph();

                        row_i++;
                        p.AddText((i + 1).ToString());
                    }



                    p = row.Cells[row_i].AddParagraph(); //NEw duebl
                    row_i++;
                    // Areas are rounded to one decimal by Math.Round and then printed with the "0"
                    // format, which shows no decimals.
                    p.AddText(Math.Round(betonausbruch[i].AN, 1).ToString("0"));

                    p = row.Cells[row_i].AddParagraph(); //NEw duebl
                    row_i++;
                    p.AddText(Math.Round(betonausbruch[i].A0N, 1).ToString("0"));


                    // Printed for every entry whenever c_free holds, including entries whose CMin
                    // is not below CcrStrich.
                    if (c_free)
                    {
                        p = row.Cells[row_i].AddParagraph(); //NEw duebl
                        row_i++;
                        p.AddText(betonausbruch[i].CMin.ToString("0.0"));
                    }

                    p = row.Cells[row_i].AddParagraph(); //NEw duebl
                    row_i++;
                    p.AddText(betonausbruch[i].Dist_ex.ToString("0.0"));

                    p = row.Cells[row_i].AddParagraph(); //NEw duebl
                    row_i++;
                    p.AddText(betonausbruch[i].Dist_ey.ToString("0.0"));

                    if (hefStrich)
                    {
                        p = row.Cells[row_i].AddParagraph(); //NEw duebl
                        row_i++;
                        // The "0.#" format drops a zero decimal: 125.0 prints "125" and 112.5
                        // prints "112.5".
                        p.AddText(betonausbruch[i].HefStrich.ToString("0.#"));
                        p = row.Cells[row_i].AddParagraph(); //NEw duebl
                        row_i++;
                        p.AddText(betonausbruch[i].CcrStrich.ToString("0.0"));

                        p = row.Cells[row_i].AddParagraph(); //NEw duebl
                        row_i++;
                        p.AddText(betonausbruch[i].ScrStrich.ToString("0.0"));
                    }

                }

            }
            // Keeps the third separator with this block's header and value rows.
            rowLine1.KeepWith = rowLastDraw1;


            /* -------------------------------------------------------------- */
            var rowLine2 = tOverall.AddRow();
            // The fourth block has one value row shared by all entries, since k1, fck, hef, ccr,N
            // and scr,N are common to them. rowLastDraw2 also counts the optional picture rows
            // added at the end.
            rowLine2.Height = "2mm";
            rowLine2.HeightRule = RowHeightRule.Exactly;
            /* -------------------------------------------------------------- */
            row = tOverall.AddRow();
            row_i = 1;
            var rowLastDraw2 = 1;

            if (MainWindow.mainViewModel.DuebelListe.Count() > 1)
            {
                p = row.Cells[row_i].AddParagraph();
                row.Cells[row_i].Borders.Bottom.Visible = true;
                row_i++;
                p.AddText(PrintLanguage["Gruppe"].ToString());
            }


            p = row.Cells[row_i].AddParagraph();
            row.Cells[row_i].Borders.Bottom.Visible = true;
            row_i++;
            p.AddText("k");
            p.AddFormattedText("1" + einheitHilfe, "tief");

            p = row.Cells[row_i].AddParagraph();
            row.Cells[row_i].Borders.Bottom.Visible = true;
            row_i++;
            p.AddText("f");
            p.AddFormattedText("ck" + einheitHilfe, "tief");
            p.AddLineBreak();
            p.AddText("[" + PrintLanguage["Nmm2"].ToString() + "]");

            p = row.Cells[row_i].AddParagraph();
            row.Cells[row_i].Borders.Bottom.Visible = true;
            row_i++;
            p.AddText("h");
            p.AddFormattedText("ef", "tief");
            p.AddLineBreak();
            p.AddText("[" + PrintLanguage["mm"].ToString() + "]");

            p = row.Cells[row_i].AddParagraph();
            row.Cells[row_i].Borders.Bottom.Visible = true;
            row_i++;
            p.AddText("c");
            p.AddFormattedText("cr,N" + einheitHilfe, "tief");
            p.AddLineBreak();
            p.AddText("[" + PrintLanguage["mm"].ToString() + "]");

            p = row.Cells[row_i].AddParagraph();
            row.Cells[row_i].Borders.Bottom.Visible = true;
            row_i++;
            p.AddText("s");
            p.AddFormattedText("cr,N" + einheitHilfe, "tief");
            p.AddLineBreak();
            p.AddText("[" + PrintLanguage["mm"].ToString() + "]");

            // The C_Ed and z columns appear only when the first entry's Psi_MN_Bedingung is 0,
            // matching the values printed under the same test below.
            if (betonausbruch[0].Psi_MN_Bedingung == 0)
            {
                p = row.Cells[row_i].AddParagraph();
                row.Cells[row_i].Borders.Bottom.Visible = true;
                row_i++;
                p.AddText("C"); //NEw duebl
                p.AddFormattedText("Ed" + einheitHilfe, "tief");
                p.AddLineBreak();
                p.AddText("[" + PrintLanguage["kN"].ToString() + "]");

                p = row.Cells[row_i].AddParagraph();
                row.Cells[row_i].Borders.Bottom.Visible = true;
                row_i++;
                p.AddText("z"); //NEw duebl
                p.AddLineBreak();
                p.AddText("[" + PrintLanguage["mm"].ToString() + "]");
            }


            // Action type Id 3 adds the η factor. The fatigue flag picks between the n and ∞
            // labels, while the printed value is taken from Av_nfatN at LastZyklus in both cases.
            if (printingEinwirkung.SelectedEinwirkung.Id == 3)
            {
                p = row.Cells[row_i].AddParagraph();
                row.Cells[row_i].Borders.Bottom.Visible = true;
                row_i++;
                p.AddFormattedText("h", "symbol");
                if (MainWindow.mainViewModel.SelectedAnchor.Property_fatigueBemI)
                {
                    p.AddFormattedText("k,c,N,fat,n" + einheitHilfe, "tief");
                }
                else
                {
                    p.AddFormattedText("k,c,N,fat,∞" + einheitHilfe, "tief");
                }
            }

            /* -------------------------------------------------------------- */
            row_i = 1;
            // This is the single value row of the fourth block.
            row = tOverall.AddRow();
            rowLastDraw2++;
            if (MainWindow.mainViewModel.DuebelListe.Count() > 1)
            {
                p = row.Cells[row_i].AddParagraph();

                row_i++;
                // The group cell names all groups at once: more than four entries print a range
                // such as "1 - 6", otherwise a list such as "1, 2, 3". Entries skipped earlier for
                // a zero StatusFd are still counted here.
                if (betonausbruch.Count() > 4)
                {
                    p.AddText("1 - " + betonausbruch.Count());
                }
                else
                {
                    for (int n = 0; n < betonausbruch.Count(); n++)
                    {
                        p.AddText((n + 1).ToString());
                        if (n < betonausbruch.Count() - 1)
                        {
                            p.AddText(", ");
                        }
                    }
                }
            }

            p = row.Cells[row_i].AddParagraph(); 
            row_i++;
            // k1 and fck come from Ergebnis. The hef column shows the selected anchor's
            // SelectedHef even when hefStrich is set; the modified value is printed in the third
            // block.
            p.AddText(printingEinwirkung.Ergebnis.K1.ToString("0.0"));

            p = row.Cells[row_i].AddParagraph(); 
            row_i++;
            p.AddText(printingEinwirkung.Ergebnis.Fck.ToString("0.#"));

            p = row.Cells[row_i].AddParagraph(); 
            row_i++;
            p.AddText(MainWindow.mainViewModel.SelectedAnchor.SelectedHef.ToString("0.#"));

            p = row.Cells[row_i].AddParagraph(); 
            row_i++;
            // ccr,N and scr,N are read from the first entry only.
            p.AddText(betonausbruch[0].Ccr.ToString("0.0"));

            p = row.Cells[row_i].AddParagraph();
            row_i++;
            p.AddText(betonausbruch[0].Scr.ToString("0.0"));

            if (betonausbruch[0].Psi_MN_Bedingung == 0)
            {
                p = row.Cells[row_i].AddParagraph(); //NEw duebl
                row_i++;
                p.AddText(printingEinwirkung.Ergebnis.SummeDrucklast.ToString("0.00"));

                p = row.Cells[row_i].AddParagraph(); //NEw duebl
                row_i++;
                p.AddText(printingEinwirkung.Ergebnis.DistanzZugDruckpunkt.ToString("0.0"));
            }
            if (printingEinwirkung.SelectedEinwirkung.Id == 3)
            {
                p = row.Cells[row_i].AddParagraph(); //NEw duebl
                row_i++;
                // Av_nfatN is indexed by LastZyklus, so that value must lie within the array's
                // bounds.
                p.AddText(MainWindow.mainViewModel.SelectedAnchor.Av_nfatN[printingEinwirkung.Ergebnis.LastZyklus].ToString("0.000"));
            }

            // With SelectedLaengeAusdruck Id 2, a 2mm spacer and one or more picture rows follow.
            // Each of these rows is counted in rowLastDraw2, so the fourth separator's KeepWith
            // includes them.
            if (MainWindow.mainViewModel.SelectedLaengeAusdruck.Id == 2)
            {
                /* -------------------------------------------------------------- */
                row = tOverall.AddRow();
                rowLastDraw2++;
                row.Height = "2mm";
                row.HeightRule = RowHeightRule.Exactly;
                /* -------------------------------------------------------------- */
                row = tOverall.AddRow();
                rowLastDraw2++;

                // startRowNr is the list index that opened the current picture row, and refCol
                // places each picture in a pair of columns starting at an odd cell.
                var startRowNr = 0;
                var refCol = 0;

                for (int i = 0; i < betonausbruch.Count; i++)
                {

                    if (!betonausbruch[i].StatusFd.Equals(0.0))
                    {
                        // Position comes from the list index, not from a count of printed
                        // pictures. Indices 0 to 5 land in cells 1, 3, 5, 7, 9 and 11; index 6
                        // gives 13 > 11, so a new row starts with startRowNr = 6 and cell 1. A
                        // skipped entry leaves its pair empty.
                        refCol = (i - startRowNr) * 2 + 1;
                        if (refCol > 11)
                        {
                            startRowNr = i;
                            row = tOverall.AddRow();
                            rowLastDraw2++;

                            refCol = (i - startRowNr) * 2 + 1;
                        }

                        // Merges the picture cell with its right neighbour, giving it two 15mm
                        // columns.
                        row.Cells[refCol].MergeRight = 1;
                        // These are the size arguments for getPictureFlaeche: height is i_width −
                        // 20, and width is 132. With more than three anchors width becomes 96 + 12
                        // per anchor, so 5 anchors give 156.
                        var height = (i_width - 20);
                        var width = 132.0;

                        if (MainWindow.mainViewModel.DuebelListe.Count()>3)
                        {
                            width = 96.0 + MainWindow.mainViewModel.DuebelListe.Count()*12;
                        }

                        row.VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;
                        p = row.Cells[refCol].AddParagraph();
                        // 30mm as a number in the same units as i_width, matching the two merged
                        // columns.
                        var width2 = (double)(Unit)"30mm";
                        // The picture bytes are embedded through MigraDoc's "base64:" image source
                        // prefix rather than a file path.
                        var image = p.AddImage("base64:" + Convert.ToBase64String(getPictureFlaeche(0, height, width, betonausbruch[i].PathFlaechen, false)));
                        // The picture is scaled only when a plate is selected, meaning an Id above
                        // 0 and not 30000. If DimxText / DimyText exceeds (width2 − 20) / width,
                        // its width is set to width2 − 20; otherwise its height is set to width,
                        // and LockAspectRatio keeps the other side in proportion. With no plate
                        // selected the picture keeps its own size.
                        if (ivm.SelectedAnkerPlatte.Id != 30000 && ivm.SelectedAnkerPlatte.Id>0)
                        {
                            if (ivm.DimxText / ivm.DimyText > (width2 - 20) / width)
                            {
                                image.Width = width2 - 20;
                            }
                            else
                            {
                                image.Height = width;
                            }
                            image.LockAspectRatio = true;
                        }
                        
                        
                    }
                }
            }


            // KeepWith covers the fourth block's header, its value row and any spacer and picture
            // rows counted above.
            rowLine2.KeepWith = rowLastDraw2;
        }

    }
}
