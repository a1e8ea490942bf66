/*
 * Appends to the last section one table for the concrete-splitting result. It holds a bold
 * heading, the formula lines, and then four grid blocks: per-group results, factors, geometry, and
 * one row of shared parameters. In the long printout an image per group follows. The same flags
 * choose the formula terms and the columns in every block: the fatigue option, the action Id, the
 * seismic category Id, the chemical-anchor flag, hefStrich and the first group's N0RkspETA. Header
 * rows and data rows therefore branch in the same order, which keeps each value under its heading.
 * All numbers come from the betonausbruch list, printingEinwirkung.Ergebnis and
 * MainWindow.mainViewModel; this code only formats them.
 */
using MigraDoc.DocumentObjectModel;
using MigraDoc.DocumentObjectModel.Shapes;
using MigraDoc.DocumentObjectModel.Tables;
using MigraDoc.Rendering;
using PdfSharp.Drawing;
using PdfSharp.Drawing.BarCodes;
using PdfSharp.Pdf;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Security.Cryptography;
using System.Windows;
using System.Windows.Controls;
using MigraDoc.DocumentObjectModel.Internals;
using AnchorDesign.Backend;

namespace AnchorDesign.View.Views
{
    /// <summary>
    /// Interaction logic for DruckEditor.xaml
    /// </summary>
    public partial class DruckEditor : Window
    {
        /// <summary>
        /// Needs at least one entry in betonausbruch, because several blocks read betonausbruch[0]
        /// directly and the List indexer throws on an empty list. In every grid, a group's values
        /// are printed only when its FRd is positive; otherwise dashes fill its cells. hefStrich
        /// switches the printout to the primed depth, edge distance and spacing symbols and adds
        /// the matching geometry columns.
        /// </summary>
        public static void print352_Betonspalten_Dyna(Document document, List<Betonausbruch> betonausbruch, int spalten, bool hefStrich)
        {
            // Text width in points. It later sizes the last column and is passed on as the image
            // width basis.
            double textWidthX = (document.LastSection.PageSetup.PageWidth.Point - document.LastSection.PageSetup.LeftMargin.Point - document.LastSection.PageSetup.RightMargin.Point);
            string drehzahl = "";
            var table1 = document.LastSection.AddTable();
            // Border visibility follows the shared tableVisible setting. Individual header cells
            // still switch on their own bottom border further down.
            table1.Borders.Visible = tableVisible;
            table1.TopPadding = new Unit(2, UnitType.Point);
            table1.BottomPadding = new Unit(2, UnitType.Point);
            table1.Format.Font.Size = 8;
            // KeepTogether asks MigraDoc to keep all rows of the table on one page.
            table1.KeepTogether = true;
            // Column 0 is a 1 mm indent. Text rows put their content in cell 0 and merge it across
            // the table, while the grid blocks start writing at column 1.
            Column column = table1.AddColumn();
            column.Width = "1mm";
            column.Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Left;
            // Twelve 15 mm grid columns; together with the indent they make 181 mm, which the last
            // column's width calculation below relies on.
            for (int i = 1; i <= 12; i++)
            {
                column = table1.AddColumn();
                column.Width = "15mm";
                column.Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Center;
            }
            column = table1.AddColumn();
            column.Width = "181mm";
            // Last column width = text width minus 181 mm, so the table fills the text width
            // exactly. With 190 mm of text width this leaves 9 mm.
            double columnWidth = textWidthX - column.Width.Point;
            column.Width = new Unit(columnWidth, UnitType.Point);
            //------------------------------------------------------------
            Row row;
            // The first spacer row is kept in firstRow so that the final KeepWith can bind it to
            // every row added later.
            Row firstRow = table1.AddRow();
            firstRow.Height = "2mm";
            firstRow.HeightRule = RowHeightRule.Exactly;
            row = table1.AddRow();
            // MergeRight 13 joins cell 0 with the other 13 columns, so the heading spans the full
            // table.
            row.Cells[0].MergeRight = 13;
            row.Height = "8mm";
            row.VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;
            Paragraph paragraph = row.Cells[0].AddParagraph();
            // The fatigue option chooses between chapter 2.2 and chapter 2.3 in the heading.
            // Below, it also chooses between the three-line cycle-dependent formula set with a
            // cycle label and the single formula with the ∞ subscript.
            if (MainWindow.mainViewModel.SelectedAnchor.Property_fatigueBemI)
            {
                paragraph.AddText(PrintLanguage["Betonspalten"].ToString() + " (" + PrintLanguage["EOTA_TR061_2018"].ToString() + ", " + PrintLanguage["Kapitel"].ToString() + " 2.2)");
            }
            else
            {
                paragraph.AddText(PrintLanguage["Betonspalten"].ToString() + " (" + PrintLanguage["EOTA_TR061_2018"].ToString() + ", " + PrintLanguage["Kapitel"].ToString() + " 2.3)");
            }
            paragraph.Format.Font.Bold = true;
            // Condition row: the design value on the left and the Rd,sp,E,n resistance on the
            // right, with the formulas appended on the same line.
            row = table1.AddRow();
            row.Cells[0].MergeRight = 13;
            paragraph = row.Cells[0].AddParagraph();
            // Each formula is built as a sequence of runs. AddText adds plain characters, and
            // AddFormattedText adds runs in the named styles 'symbol', 'tief' and 'hoch', so the
            // order of calls is the order printed.
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("N");
            paragraph.AddFormattedText("Ed" + drehzahl, "tief");
            paragraph.AddText(" ≤ ");
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("N");
            paragraph.AddFormattedText("Rd,sp,E,n" + drehzahl, "tief");
            if (MainWindow.mainViewModel.SelectedAnchor.Property_fatigueBemI)
            {
                // AddSpace(10) inserts ten blanks; here and elsewhere these blanks separate
                // formulas that share one line.
                paragraph.AddSpace(10);
                // LastZyklus picks the cycle label: 0 prints 'n = 1', 1 to 7 print upper bounds
                // from 1 000 to 1 000 000, 8 prints 'n > 1 000 000', and any other value prints
                // nothing. For example, LastZyklus 5 prints 'n ≤ 100 000'. The same index later
                // selects the Av_nfatN factor in the parameter row.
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
                    default:
                        break;
                }
                // Fatigue option only: a second row carries the formulas for the Rd,sp,E,n,
                // Rd,sp,0,n and Rd,sp resistances, separated by blank runs.
                row = table1.AddRow();
                row.Cells[0].MergeRight = 13;
                paragraph = row.Cells[0].AddParagraph();
                paragraph.AddFormattedText("D", "symbol");
                paragraph.AddText("N");
                paragraph.AddFormattedText("Rd,sp,E,n", "tief");
                paragraph.AddText(" = ");
                paragraph.AddFormattedText("D", "symbol");
                paragraph.AddText("N");
                paragraph.AddFormattedText("Rd,sp,0,n", "tief");
                paragraph.AddText(" · (1 - N");
                paragraph.AddFormattedText("Elod,sp", "tief");
                paragraph.AddText(" / ");
                paragraph.AddText("N");
                paragraph.AddFormattedText("Rd,sp", "tief");
                paragraph.AddText(" ) ");
                
                paragraph.AddSpace(10);


                paragraph.AddFormattedText("D", "symbol");
                paragraph.AddText("N");
                paragraph.AddFormattedText("Rd,sp,0,n", "tief");
                paragraph.AddText(" = ");
                // The Rd,sp,0,n value is the characteristic splitting resistance times the
                // k,c,N,fat,n factor, divided by the Msp,fat partial factor, as printed.
                paragraph.AddFormattedText("h", "symbol");
                paragraph.AddFormattedText("k,c,N,fat,n", "tief");
                paragraph.AddText(" · ");
                paragraph.AddText("N");
                paragraph.AddFormattedText("Rk,sp", "tief");
                paragraph.AddText(" / ");
                paragraph.AddFormattedText("g", "symbol");
                paragraph.AddFormattedText("Msp,fat", "tief");

                paragraph.AddSpace(10);

                paragraph.AddText("N");
                paragraph.AddFormattedText("Rd,sp", "tief");
                paragraph.AddText(" = ");
                paragraph.AddText("N");
                paragraph.AddFormattedText("Rk,sp", "tief");
                paragraph.AddText(" / ");
                paragraph.AddFormattedText("g", "symbol");
                paragraph.AddFormattedText("M,sp", "tief");
            }
            else
            {
                // Without the fatigue option, a single formula with the ∞ subscript continues on
                // the condition line.
                paragraph.AddSpace(10);
                paragraph.AddFormattedText("D", "symbol");
                paragraph.AddText("N");
                paragraph.AddFormattedText("Rd,sp,E,n", "tief");
                paragraph.AddText(" = ");
                paragraph.AddFormattedText("h", "symbol");
                paragraph.AddFormattedText("k,c,N,fat,∞", "tief");
                paragraph.AddText(" · ");
                paragraph.AddText("N");
                paragraph.AddFormattedText("Rk,sp", "tief");
                paragraph.AddText(" / ");
                paragraph.AddFormattedText("g", "symbol");
                paragraph.AddFormattedText("Msp,fat", "tief");
            }
            // Characteristic resistance row: the base value times every factor. The factor order
            // here is the column order of the factor block below.
            row = table1.AddRow();
            row.Cells[0].MergeRight = 13;
            paragraph = row.Cells[0].AddParagraph();
            paragraph.AddText("N");
            paragraph.AddFormattedText("Rk,sp" + drehzahl, "tief");
            paragraph.AddText(" = N");
            paragraph.AddFormattedText("0", "hoch");
            paragraph.AddFormattedText("Rk,sp" + drehzahl, "tief");
            paragraph.AddText(" · ");
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("A,Nsp" + drehzahl, "tief");
            paragraph.AddText(" · ");
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("s,Nsp" + drehzahl, "tief");
            paragraph.AddText(" · ");
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("re,N" + drehzahl, "tief");
            paragraph.AddText(" · ");
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("ec,Nsp,x" + drehzahl, "tief");
            paragraph.AddText(" · ");
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("ec,Nsp,y" + drehzahl, "tief");
            paragraph.AddText(" · ");
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("h,sp" + drehzahl, "tief");
            // Action Id 1 appends the eq,N,sp factor, and seismic category Id 2 also adds the
            // Min{1 ; N,req / N,eq (DLS)} term. The factor block adds columns under exactly the
            // same two conditions.
            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
            {
                paragraph.AddText(" · ");
                paragraph.AddFormattedText("a", "symbol");
                paragraph.AddFormattedText("eq,N,sp", "tief");
                if (ivm.SelectedSeismLeistungskat.Id == 2)
                {
                    paragraph.AddText(" · Min{ 1 ; ");
                    paragraph.AddFormattedText("d", "symbol");
                    paragraph.AddFormattedText("N,req", "tief");
                    paragraph.AddText(" / ");
                    paragraph.AddFormattedText("d", "symbol");
                    paragraph.AddFormattedText("N,eq (DLS)", "tief");
                    paragraph.AddText(" }");
                }
            }
            // New row for the base resistance N0_Rk,sp and its sub-formulas; the A,Nsp and s,Nsp
            // factor formulas follow on the same paragraph.
            row = table1.AddRow();
            row.Cells[0].MergeRight = 13;
            paragraph = row.Cells[0].AddParagraph();
            // Only betonausbruch[0].N0RkspETA decides this branch, so one choice applies to all
            // groups. A positive value prints the base resistance scaled by the C factor;
            // otherwise the value is shown as a minimum of pull-out or bond and cone resistance.
            // The parameter block tests the same value to pick its columns.
            if (betonausbruch[0].N0RkspETA > 0)
            {
                paragraph.AddText("N");
                paragraph.AddFormattedText("0", "hoch");
                paragraph.AddFormattedText("Rk,sp", "tief");
                paragraph.AddText(" = N");
                paragraph.AddFormattedText("0", "hoch");
                paragraph.AddFormattedText("Rk,sp", "tief");
                paragraph.AddText(" · ");
                paragraph.AddFormattedText("y", "symbol");
                paragraph.AddFormattedText("C", "tief");
                // With hefStrich the ratio (h'ef / hef) to the power 1.5 is appended to the scaled
                // base resistance.
                if (hefStrich)
                {
                    paragraph.AddText(" · (h'");
                    paragraph.AddFormattedText("ef" + drehzahl, "tief");
                    paragraph.AddText(" / h");
                    paragraph.AddFormattedText("ef", "tief");
                    paragraph.AddText(")");
                    paragraph.AddFormattedText(" 1.5", "hoch");
                }

                paragraph.AddSpace(10);
            }
            else
            {
                paragraph.AddText("N");
                paragraph.AddFormattedText("0", "hoch");
                paragraph.AddFormattedText("Rk,sp" + drehzahl, "tief");
                // Chemical anchors print the minimum of the Rk,p and Rk,c values together with
                // both sub-formulas; the bond formula uses the sus factor, the bond strength, the
                // C factor, the diameter d and the depth. Other anchors print the minimum of
                // N_Rk,p times the C factor and the cone value.
                if (MainWindow.mainViewModel.SelectedAnchor.Type_ChemicalAnchor)
                {
                    paragraph.AddText(" = Min{N");
                    paragraph.AddFormattedText("0", "hoch");
                    paragraph.AddFormattedText("Rk,p" + drehzahl, "tief");
                    paragraph.AddText(" , N");
                    paragraph.AddFormattedText("0", "hoch");
                    paragraph.AddFormattedText("Rk,c" + drehzahl, "tief");
                    paragraph.AddText("}");
                    //Bond
                    paragraph.AddSpace(10);
                    paragraph.AddText("N");
                    paragraph.AddFormattedText("0", "hoch");
                    paragraph.AddFormattedText("Rk,p" + drehzahl, "tief");
                    paragraph.AddText(" = ");
                    paragraph.AddFormattedText("y", "symbol");
                    paragraph.AddFormattedText("sus" + drehzahl, "tief");
                    paragraph.AddText(" · ");
                    paragraph.AddFormattedText("t", "symbol");
                    // The concrete state chosen in the input selects the bond-strength subscript:
                    // the cracked state prints Rk,cr, and any other state prints Rk,ucr.
                    if (ivm.SelectedBetonZustand.Id == (int)Beton_Cracked.Gerissen)
                    {
                        paragraph.AddFormattedText("Rk,cr" + drehzahl, "tief");
                    }
                    else
                    {
                        paragraph.AddFormattedText("Rk,ucr" + drehzahl, "tief");
                    }
                    paragraph.AddText(" · ");
                    paragraph.AddFormattedText("y", "symbol");
                    paragraph.AddFormattedText("C", "tief");
                    paragraph.AddText(" · ");
                    paragraph.AddFormattedText("p", "symbol");
                    paragraph.AddText(" · ");
                    paragraph.AddText("d");
                    paragraph.AddText(" · ");
                    // The depth term is h'ef when hefStrich is set and hef otherwise; either is
                    // raised to the power 1.5.
                    if (hefStrich)
                    {
                        paragraph.AddText("h'");
                        paragraph.AddFormattedText("ef" + drehzahl, "tief");
                    }
                    else
                    {
                        paragraph.AddText("h");
                        paragraph.AddFormattedText("ef", "tief");
                    }
                    paragraph.AddFormattedText("1.5", "hoch");

                    //Beton
                    paragraph.AddSpace(10);
                    paragraph.AddText("N");
                    paragraph.AddFormattedText("0", "hoch");
                    paragraph.AddFormattedText("Rk,c" + drehzahl, "tief");
                    paragraph.AddText(" = k");
                    paragraph.AddFormattedText("1" + drehzahl, "tief");
                    paragraph.AddText(" · ");
                    // The root sign is set in Tahoma. An overline character in the 'ueberstrich'
                    // style precedes each following character, so f and ck print under a bar.
                    paragraph.AddFormattedText("√", new MigraDoc.DocumentObjectModel.Font("Tahoma"));
                    paragraph.AddFormattedText("͞", "ueberstrich");
                    paragraph.AddText("f");
                    paragraph.AddFormattedText("͞", "ueberstrich");
                    paragraph.AddFormattedText("ck", "tief");
                    if (drehzahl != "")
                    {
                        paragraph.AddFormattedText("͞", "ueberstrich");
                        paragraph.AddFormattedText(drehzahl, "tief");
                    }
                    paragraph.AddText(" · ");
                    if (hefStrich)
                    {
                        paragraph.AddText("h'");
                        paragraph.AddFormattedText("ef" + drehzahl, "tief");
                    }
                    else
                    {
                        paragraph.AddText("h");
                        paragraph.AddFormattedText("ef", "tief");
                    }
                    paragraph.AddFormattedText("1.5", "hoch");
                    // The chemical branch ends the line here and opens a new row, so the A,Nsp
                    // formula below starts on its own line. In the other branch it continues on
                    // the same line after ten blanks.
                    row = table1.AddRow();
                    row.Cells[0].MergeRight = 13;
                    paragraph = row.Cells[0].AddParagraph();
                }
                else
                {
                    // Non-chemical anchors print the minimum of N_Rk,p times the C factor and the
                    // Rk,c cone value, with the hef ratio term inside the first argument when
                    // hefStrich is set.
                    paragraph.AddText(" = Min{N");
                    paragraph.AddFormattedText("Rk,p" + drehzahl, "tief");
                    paragraph.AddText(" · ");
                    paragraph.AddFormattedText("y", "symbol");
                    paragraph.AddFormattedText("C", "tief");
                    if (hefStrich)
                    {
                        paragraph.AddText(" · (h'");
                        paragraph.AddFormattedText("ef" + drehzahl, "tief");
                        paragraph.AddText(" / h");
                        paragraph.AddFormattedText("ef", "tief");
                        paragraph.AddText(")");
                        paragraph.AddFormattedText(" 1.5", "hoch");
                    }
                    paragraph.AddText(" , N");
                    paragraph.AddFormattedText("0", "hoch");
                    paragraph.AddFormattedText("Rk,c" + drehzahl, "tief");
                    paragraph.AddText("}");

                    // Cone formula, printed after the minimum on the same line: k1 times the root
                    // of fck times the depth to the power 1.5.
                    paragraph.AddSpace(10);
                    paragraph.AddText("N");
                    paragraph.AddFormattedText("0", "hoch");
                    paragraph.AddFormattedText("Rk,c" + drehzahl, "tief");
                    paragraph.AddText(" = k");
                    paragraph.AddFormattedText("1" + drehzahl, "tief");
                    paragraph.AddText(" · ");
                    paragraph.AddFormattedText("√", new MigraDoc.DocumentObjectModel.Font("Tahoma"));
                    paragraph.AddFormattedText("͞", "ueberstrich");
                    paragraph.AddText("f");
                    paragraph.AddFormattedText("͞", "ueberstrich");
                    paragraph.AddFormattedText("ck", "tief");
                    if (drehzahl != "")
                    {
                        paragraph.AddFormattedText("͞", "ueberstrich");
                        paragraph.AddFormattedText(drehzahl, "tief");
                    }
                    paragraph.AddText(" · ");
                    if (hefStrich)
                    {
                        paragraph.AddText("h'");
                        paragraph.AddFormattedText("ef" + drehzahl, "tief");
                    }
                    else
                    {
                        paragraph.AddText("h");
                        paragraph.AddFormattedText("ef", "tief");
                    }
                    paragraph.AddFormattedText("1.5", "hoch");
                    paragraph.AddSpace(10);
                }
            }

            // Shared tail of this paragraph: the A,Nsp factor as the ratio of the two projected
            // areas, followed by the s,Nsp spacing factor.
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("A,Nsp" + drehzahl, "tief");
            paragraph.AddText(" = A");
            paragraph.AddFormattedText("sp,N" + drehzahl, "tief");
            paragraph.AddText(" / A");
            paragraph.AddFormattedText("0", "hoch");
            paragraph.AddFormattedText("sp,N" + drehzahl, "tief");
            // smallc turns true at the first group whose CMin is below its CcrStrich, and the loop
            // stops there. For example, CMin 80 with CcrStrich 120 in any group prints the 0.7 +
            // 0.3 c / c_cr,sp formula. If every group is at or above its CcrStrich, the line
            // prints 1.0 instead.
            bool smallc = false;
            for (int i = 0; i < betonausbruch.Count(); i++)
            {
                if (betonausbruch[i].CMin < betonausbruch[i].CcrStrich)
                {
                    smallc = true;
                    break;
                }
            }
            if (smallc)
            {
                paragraph.AddSpace(10);
                paragraph.AddFormattedText("y", "symbol");
                paragraph.AddFormattedText("s,Nsp" + drehzahl, "tief");
                paragraph.AddText(" = 0.7 + 0.3 c");
                // hefStrich puts c' instead of c in the denominator, matching the primed values
                // shown in the geometry block.
                if (hefStrich)
                {
                    paragraph.AddText(" / c'");
                }
                else
                {
                    paragraph.AddText(" / c");
                }
                paragraph.AddFormattedText("cr,sp" + drehzahl, "tief");
                paragraph.AddText(" ≤ 1.0");
            }
            else
            {
                paragraph.AddSpace(10);
                paragraph.AddFormattedText("y", "symbol");
                paragraph.AddFormattedText("s,Nsp" + drehzahl, "tief");
                paragraph.AddText(" = 1.0");
            }

            // New row for the re, ec and h,sp factor formulas, all on one line.
            row = table1.AddRow();
            row.Cells[0].MergeRight = 13;
            paragraph = row.Cells[0].AddParagraph();
            // The re factor prints as 1.0 when the surface-reinforcement selection has Id 0 or the
            // selected hef is 100 or more. Otherwise the formula 0.5 + hef / 200 ≤ 1.0 is shown;
            // for hef = 60 that formula gives 0.8.
            if (ivm.SelectedFlaechenbewehrung.Id == 0 || MainWindow.mainViewModel.SelectedAnchor.SelectedHef >= 100)
            {
                paragraph.AddFormattedText("y", "symbol");
                paragraph.AddFormattedText("re,Nsp", "tief");
                paragraph.AddText(" = 1.0");
            }
            else
            {
                paragraph.AddFormattedText("y", "symbol");
                paragraph.AddFormattedText("re,Nsp", "tief");
                paragraph.AddText(" = 0.5 + h");
                paragraph.AddFormattedText("ef", "tief");
                paragraph.AddText(" / 200 ≤ 1.0");


            }
            // A single eccentricity formula covers both axes through the x(y) subscript, with s'
            // or s in the denominator depending on hefStrich.
            paragraph.AddSpace(10);
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("ec,Nsp,x(y)" + drehzahl, "tief");
            paragraph.AddText(" = 1.0 / (1 + 2 e");
            paragraph.AddFormattedText("Nsp,x(y)" + drehzahl, "tief");
            if (hefStrich)
            {
                paragraph.AddText(" / s'");
            }
            else
            {
                paragraph.AddText(" / s");
            }
            paragraph.AddFormattedText("cr,sp" + drehzahl, "tief");
            paragraph.AddText(")");
            paragraph.AddText(" ≤ 1.0");
            // The h,sp factor formula with its two upper limits: the Max{…} term and 2.0.
            paragraph.AddSpace(10);
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("h,sp" + drehzahl, "tief");
            paragraph.AddText(" = (h / h");
            paragraph.AddFormattedText("min" + drehzahl, "tief");
            paragraph.AddText(")");
            paragraph.AddFormattedText(" 2/3", "hoch");
            paragraph.AddText(" ≤ Max{1 ; ((h");
            paragraph.AddFormattedText("ef", "tief");
            paragraph.AddText(" + 1.5c");
            paragraph.AddFormattedText("1", "tief");
            paragraph.AddText(") / h");
            paragraph.AddFormattedText("min", "tief");
            paragraph.AddText(")");
            paragraph.AddFormattedText(" 2/3", "hoch");
            paragraph.AddText("}");
            paragraph.AddText(" ≤ 2.0");


            // Exactly 2 mm spacer rows separate the formula lines and each of the grid blocks.
            row = table1.AddRow();
            row.Height = "2mm";
            row.HeightRule = RowHeightRule.Exactly;
            row = table1.AddRow();

            // spalte starts at 1 to skip the indent column. Each header cell is filled at spalte
            // and bordered below before spalte advances. The data rows advance in the same order,
            // so each value lands under its heading.
            int spalte = 1;
            //-------------------------------------------------------------------------------
            if (MainWindow.mainViewModel.DuebelListe.Count() > 1)
            {
                paragraph = row.Cells[spalte].AddParagraph();
                row.Cells[spalte++].Borders.Bottom.Visible = true;
                paragraph.AddText(PrintLanguage["Gruppe"].ToString());
                paragraph = row.Cells[spalte].AddParagraph();
                row.Cells[spalte++].Borders.Bottom.Visible = true;
                paragraph.AddText(PrintLanguage["Anker_Nr"].ToString());
            }
            // The first two result columns hold the Ed and Rd,sp,E,n values in kN, which the
            // condition row compares.
            paragraph = row.Cells[spalte].AddParagraph();
            row.Cells[spalte++].Borders.Bottom.Visible = true;
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("N");
            paragraph.AddFormattedText("Ed" + drehzahl, "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["kN"].ToString() + "]");
            paragraph = row.Cells[spalte].AddParagraph();
            row.Cells[spalte++].Borders.Bottom.Visible = true;
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("N");
            paragraph.AddFormattedText("Rd,sp,E,n" + drehzahl, "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["kN"].ToString() + "]");
            // The fatigue option adds three kN columns, Rd,sp,0,n, Elod,sp and Rd,sp; data rows
            // fill them under the same condition.
            if (MainWindow.mainViewModel.SelectedAnchor.Property_fatigueBemI)
            {
                paragraph = row.Cells[spalte].AddParagraph();
                row.Cells[spalte++].Borders.Bottom.Visible = true;
                paragraph.AddFormattedText("D", "symbol");
                paragraph.AddText("N");
                paragraph.AddFormattedText("Rd,sp,0,n" + drehzahl, "tief");
                paragraph.AddLineBreak();
                paragraph.AddText("[" + PrintLanguage["kN"].ToString() + "]");
                paragraph = row.Cells[spalte].AddParagraph();
                row.Cells[spalte++].Borders.Bottom.Visible = true;
                paragraph.AddFormattedText("D", "symbol");
                paragraph.AddText("N");
                paragraph.AddFormattedText("Elod,sp" + drehzahl, "tief");
                paragraph.AddLineBreak();
                paragraph.AddText("[" + PrintLanguage["kN"].ToString() + "]");
                paragraph = row.Cells[spalte].AddParagraph();
                row.Cells[spalte++].Borders.Bottom.Visible = true;
                paragraph.AddText("N");
                paragraph.AddFormattedText("Rd,sp" + drehzahl, "tief");
                paragraph.AddLineBreak();
                paragraph.AddText("[" + PrintLanguage["kN"].ToString() + "]");
            }
            paragraph = row.Cells[spalte].AddParagraph();
            row.Cells[spalte++].Borders.Bottom.Visible = true;
            paragraph.AddText("N");
            paragraph.AddFormattedText("Rk,sp" + drehzahl, "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["kN"].ToString() + "]");
            paragraph = row.Cells[spalte].AddParagraph();
            row.Cells[spalte++].Borders.Bottom.Visible = true;
            // One header cell shows both partial-factor symbols on two lines, while the data rows
            // print the single GammaMsp value.
            paragraph.AddFormattedText("g", "symbol");
            paragraph.AddFormattedText("M,sp" + drehzahl, "tief");
            paragraph.AddLineBreak();
            paragraph.AddFormattedText("g", "symbol");
            paragraph.AddFormattedText("M,sp,fat" + drehzahl, "tief");
            // The last results column shows the utilisation ratio, printed with three decimals and
            // styled by colour and emphasis.
            paragraph = row.Cells[spalte].AddParagraph();
            row.Cells[spalte++].Borders.Bottom.Visible = true;
            paragraph.AddFormattedText("b", "symbol");
            paragraph.AddFormattedText("N,sp" + drehzahl, "tief");
            // spaltenNummer collects the indices of groups whose anchor list is too long to print
            // inline. Those groups get a superscript marker here and a footnote row after the
            // results grid.
            List<int> spaltenNummer = new List<int>();
            List<Betonausbruch> sortierteSpalten = new List<Betonausbruch>();
            //Ausbruchkegel werden sortiert und dabei Korrekt eingefügt
            if (betonausbruch.Count() == MainWindow.mainViewModel.DuebelListe.Count())
            {
                for (int r = 0; r < betonausbruch.Count(); r++)
                {
                    // Placeholders come first because assigning through the List indexer only
                    // replaces slots that already exist.
                    sortierteSpalten.Add(new Betonausbruch());
                }
                for (int r = 0; r < betonausbruch.Count(); r++)
                {
                    int unsortedElement = betonausbruch[r].DuebelGruppe[0].Id;
                    sortierteSpalten[unsortedElement] = betonausbruch[r];
                }
                // Only the local parameter is repointed, so the caller's list keeps its order. All
                // later blocks here use the sorted list, and the printed group numbers are the
                // sorted positions plus 1.
                betonausbruch = sortierteSpalten;
            }


            for (int i = 0; i < betonausbruch.Count(); i++)
            {
                row = table1.AddRow();
                spalte = 1;
                //-------------------------------------------------------------------------------
                if (MainWindow.mainViewModel.DuebelListe.Count() > 1)
                {
                    paragraph = row.Cells[spalte++].AddParagraph();
                    paragraph.AddText((i + 1).ToString());
                    paragraph = row.Cells[spalte++].AddParagraph();
                    // Anchor column: a group holding every anchor of a design with more than four
                    // anchors prints '1 - n'. Any other group with more than four anchors prints
                    // the superscript marker i + 1 and is listed in the footnote. Smaller groups
                    // list their anchor numbers. With 6 anchors, the all-anchor group prints '1 -
                    // 6' and a five-anchor group at position 2 prints '3)'.
                    if (betonausbruch[i].DuebelGruppe.Count().Equals(MainWindow.mainViewModel.DuebelListe.Count()) && MainWindow.mainViewModel.DuebelListe.Count() > 4)
                    {
                        paragraph.AddText("1 - " + MainWindow.mainViewModel.DuebelListe.Count());
                    }
                    else if (betonausbruch[i].DuebelGruppe.Count() > 4)
                    {
                        paragraph.AddFormattedText((i + 1) + ")", "hoch");
                        spaltenNummer.Add(i);
                    }
                    else
                    {
                        // Ordering by Id before reading DuebelNummer makes the printed numbers
                        // follow the anchor order rather than the group's stored order.
                        var active_SpaltenListe = betonausbruch[i].DuebelGruppe.OrderBy(t => t.Id);
                        for (int j = 0; j < betonausbruch[i].DuebelGruppe.Count(); j++)
                        {
                            paragraph.AddText(active_SpaltenListe.ElementAt(j).DuebelNummer.ToString());
                            if (j < betonausbruch[i].DuebelGruppe.Count() - 1)
                            {
                                paragraph.AddText(", ");
                            }
                        }
                    }
                }
                // A group with positive FRd prints its values with two decimals; any other group
                // gets five dash cells.
                if (betonausbruch[i].FRd > 0)
                {
                    paragraph = row.Cells[spalte++].AddParagraph();
                    paragraph.AddText((betonausbruch[i].FgEd).ToString("0.00"));
                    paragraph = row.Cells[spalte++].AddParagraph();
                    paragraph.AddText((betonausbruch[i].DFRdcEn).ToString("0.00"));
                    if (MainWindow.mainViewModel.SelectedAnchor.Property_fatigueBemI)
                    {
                        paragraph = row.Cells[spalte++].AddParagraph();
                        paragraph.AddText((betonausbruch[i].DFRdc0n).ToString("0.00"));
                        paragraph = row.Cells[spalte++].AddParagraph();
                        paragraph.AddText((betonausbruch[i].FgElod).ToString("0.00"));
                        paragraph = row.Cells[spalte++].AddParagraph();
                        paragraph.AddText((betonausbruch[i].FRd).ToString("0.00"));
                    }
                    paragraph = row.Cells[spalte++].AddParagraph();
                    paragraph.AddText(betonausbruch[i].FRk.ToString("0.00"));
                    paragraph = row.Cells[spalte++].AddParagraph();
                    // The partial factor is not stored per group: every row prints the same
                    // GammaMsp from the shared result.
                    paragraph.AddText(printingEinwirkung.Ergebnis.GammaMsp.ToString("0.00"));
                    paragraph = row.Cells[spalte++].AddParagraph();
                    // Appending 'B' to the style name marks the group whose StatusFd matches the
                    // governing one according to dEquals. A ratio above 1 uses the red style, so a
                    // governing 1.05 is written in 'redB' and a non-governing 0.80 in 'black'.
                    var extraB = "";
                    if (dEquals(printingEinwirkung.Ergebnis.MassgSpaltenGesamt.StatusFd, betonausbruch[i].StatusFd))
                    {
                        extraB = "B";
                    }
                    if (betonausbruch[i].StatusFd > 1)
                    {
                        paragraph.AddFormattedText(betonausbruch[i].StatusFd.ToString("0.000"), "red" + extraB);
                    }
                    else
                    {
                        paragraph.AddFormattedText(betonausbruch[i].StatusFd.ToString("0.000"), "black" + extraB);
                    }
                }
                else
                {
                    paragraph = row.Cells[spalte++].AddParagraph("-");
                    paragraph = row.Cells[spalte++].AddParagraph("-");
                    paragraph = row.Cells[spalte++].AddParagraph("-");
                    paragraph = row.Cells[spalte++].AddParagraph("-");
                    paragraph = row.Cells[spalte++].AddParagraph("-");
                }
            }
            // Footnote row: for each marked group it prints the superscript marker, the
            // anchor-number label and that group's anchor numbers sorted by Id, with a tab between
            // entries. The list is cleared afterwards.
            if (spaltenNummer.Count() > 0)
            {
                row = table1.AddRow();
                row.Cells[0].MergeRight = 12;
                paragraph = row.Cells[0].AddParagraph();
                for (int i = 0; i < spaltenNummer.Count(); i++)
                {
                    paragraph.AddFormattedText((spaltenNummer[i] + 1).ToString() + ") ", "hoch");
                    paragraph.AddText(PrintLanguage["Anker_Nr"].ToString() + " ");
                    var active_SpaltenListe = betonausbruch[spaltenNummer[i]].DuebelGruppe.OrderBy(t => t.Id);
                    for (int j = 0; j < betonausbruch[spaltenNummer[i]].DuebelGruppe.Count(); j++)
                    {
                        paragraph.AddText(active_SpaltenListe.ElementAt(j).DuebelNummer.ToString());
                        if (j < betonausbruch[spaltenNummer[i]].DuebelGruppe.Count() - 1)
                        {
                            paragraph.AddText(", ");
                        }
                    }
                    paragraph.AddTab();
                }
                spaltenNummer.Clear();
            }
            // A spacer row and then the header of the factor block, whose columns follow the
            // factor order of the characteristic resistance formula.
            row = table1.AddRow();
            row.Height = "2mm";
            row.HeightRule = RowHeightRule.Exactly;
            //-------------------------------------------------------------------------------
            spalte = 1;
            row = table1.AddRow();
            if (MainWindow.mainViewModel.DuebelListe.Count() > 1)
            {
                paragraph = row.Cells[spalte].AddParagraph();
                row.Cells[spalte++].Borders.Bottom.Visible = true;
                paragraph.AddText(PrintLanguage["Gruppe"].ToString());
            }
            paragraph = row.Cells[spalte].AddParagraph();
            row.Cells[spalte++].Borders.Bottom.Visible = true;
            paragraph.AddText("N");
            paragraph.AddFormattedText("0", "hoch");
            paragraph.AddFormattedText("Rk,sp" + drehzahl, "tief");
            paragraph.AddText(" [" + PrintLanguage["kN"].ToString() + "]");
            paragraph = row.Cells[spalte].AddParagraph();
            row.Cells[spalte++].Borders.Bottom.Visible = true;
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("A,Nsp" + drehzahl, "tief");
            paragraph = row.Cells[spalte].AddParagraph();
            row.Cells[spalte++].Borders.Bottom.Visible = true;
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("s,Nsp" + drehzahl, "tief");
            paragraph = row.Cells[spalte].AddParagraph();
            row.Cells[spalte++].Borders.Bottom.Visible = true;
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("re,N" + drehzahl, "tief");
            paragraph = row.Cells[spalte].AddParagraph();
            row.Cells[spalte++].Borders.Bottom.Visible = true;
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("ec,Nsp,x" + drehzahl, "tief");
            paragraph = row.Cells[spalte].AddParagraph();
            row.Cells[spalte++].Borders.Bottom.Visible = true;
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("ec,Nsp,y" + drehzahl, "tief");
            paragraph = row.Cells[spalte].AddParagraph();
            row.Cells[spalte++].Borders.Bottom.Visible = true;
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("h,sp" + drehzahl, "tief");
            // The seismic columns use the same conditions as the seismic terms in the formula, so
            // headings, formula terms and data rows stay aligned.
            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
            {
                paragraph = row.Cells[spalte].AddParagraph();
                row.Cells[spalte++].Borders.Bottom.Visible = true;
                paragraph.AddFormattedText("a", "symbol");
                paragraph.AddFormattedText("eq,N,sp", "tief");
                if (ivm.SelectedSeismLeistungskat.Id == 2)
                {
                    paragraph = row.Cells[spalte].AddParagraph();
                    row.Cells[spalte++].Borders.Bottom.Visible = true;
                    paragraph.AddFormattedText("d", "symbol");
                    paragraph.AddFormattedText("N,req", "tief");
                    paragraph = row.Cells[spalte].AddParagraph();
                    row.Cells[spalte++].Borders.Bottom.Visible = true;
                    paragraph.AddFormattedText("d", "symbol");
                    paragraph.AddFormattedText("N,eq(DLS)", "tief");
                }
            }
            // One factor row per group: seven values with two decimals when FRd is positive,
            // otherwise seven dashes.
            for (int i = 0; i < betonausbruch.Count(); i++)
            {
                spalte = 1;
                row = table1.AddRow();
                //-------------------------------------------------------------------------------
                if (MainWindow.mainViewModel.DuebelListe.Count() > 1)
                {
                    paragraph = row.Cells[spalte++].AddParagraph();
                    paragraph.AddText((i + 1).ToString());
                }
                if (betonausbruch[i].FRd > 0)
                {
                    paragraph = row.Cells[spalte++].AddParagraph();
                    paragraph.AddText((betonausbruch[i].N0Rksp).ToString("0.00"));
                    paragraph = row.Cells[spalte++].AddParagraph();
                    paragraph.AddText((betonausbruch[i].Psi_A).ToString("0.00"));
                    paragraph = row.Cells[spalte++].AddParagraph();
                    paragraph.AddText((betonausbruch[i].Psi_s).ToString("0.00"));
                    paragraph = row.Cells[spalte++].AddParagraph();
                    paragraph.AddText((betonausbruch[i].Psi_re).ToString("0.00"));
                    paragraph = row.Cells[spalte++].AddParagraph();
                    paragraph.AddText((betonausbruch[i].Psi_ecx).ToString("0.00"));
                    paragraph = row.Cells[spalte++].AddParagraph();
                    paragraph.AddText((betonausbruch[i].Psi_ecy).ToString("0.00"));
                    paragraph = row.Cells[spalte++].AddParagraph();
                    paragraph.AddText((betonausbruch[i].Psi_hsp).ToString("0.00"));
                    if (printingEinwirkung.SelectedEinwirkung.Id == 1)
                    {
                        paragraph = row.Cells[spalte++].AddParagraph();
                        // The eq factor and the two seismic N values come from the shared result
                        // and the selected anchor, so they repeat unchanged on every group row.
                        paragraph.AddText($"{printingEinwirkung.Ergebnis.AlphaEqNsp:0.00}");
                        if (ivm.SelectedSeismLeistungskat.Id == 2)
                        {
                            paragraph = row.Cells[spalte++].AddParagraph();
                            paragraph.AddText($"{printingEinwirkung.Ergebnis.DeltaN:0.00}");
                            paragraph = row.Cells[spalte++].AddParagraph();
                            paragraph.AddText($"{MainWindow.mainViewModel.SelectedAnchor.Av_deltaNeq:0.00}");
                        }
                    }

                }
                else
                {
                    paragraph = row.Cells[spalte++].AddParagraph("-");
                    paragraph = row.Cells[spalte++].AddParagraph("-");
                    paragraph = row.Cells[spalte++].AddParagraph("-");
                    paragraph = row.Cells[spalte++].AddParagraph("-");
                    paragraph = row.Cells[spalte++].AddParagraph("-");
                    paragraph = row.Cells[spalte++].AddParagraph("-");
                    paragraph = row.Cells[spalte++].AddParagraph("-");
                }
            }
            row = table1.AddRow();
            row.Height = "2mm";
            row.HeightRule = RowHeightRule.Exactly;
            spalte = 1;
            // Geometry block header: the cone resistance, the two projected areas in mm², the edge
            // distance c1 and both load eccentricities. When hefStrich is set, three more columns
            // follow for h'ef, c'cr,N and s'cr,N.
            row = table1.AddRow();
            if (MainWindow.mainViewModel.DuebelListe.Count() > 1)
            {
                paragraph = row.Cells[spalte].AddParagraph();
                row.Cells[spalte++].Borders.Bottom.Visible = true;
                paragraph.AddText(PrintLanguage["Gruppe"].ToString());
            }
            paragraph = row.Cells[spalte].AddParagraph();
            row.Cells[spalte++].Borders.Bottom.Visible = true;
            paragraph.AddText("N");
            paragraph.AddFormattedText("0", "hoch");
            paragraph.AddFormattedText("Rk,c" + drehzahl, "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["kN"].ToString() + "]");
            paragraph = row.Cells[spalte].AddParagraph();
            row.Cells[spalte++].Borders.Bottom.Visible = true;
            paragraph.AddText("A");
            paragraph.AddFormattedText("sp,N" + drehzahl, "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["mm2"].ToString() + "]");
            paragraph = row.Cells[spalte].AddParagraph();
            row.Cells[spalte++].Borders.Bottom.Visible = true;
            paragraph.AddText("A");
            paragraph.AddFormattedText("0", "hoch");
            paragraph.AddFormattedText("sp,N" + drehzahl, "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["mm2"].ToString() + "]");
            paragraph = row.Cells[spalte].AddParagraph();
            row.Cells[spalte++].Borders.Bottom.Visible = true;
            paragraph.AddText("c");
            paragraph.AddFormattedText("1" + drehzahl, "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["mm"].ToString() + "]");
            paragraph = row.Cells[spalte].AddParagraph();
            row.Cells[spalte++].Borders.Bottom.Visible = true;
            paragraph.AddText("e");
            paragraph.AddFormattedText("N,x" + drehzahl, "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["mm"].ToString() + "]");
            paragraph = row.Cells[spalte].AddParagraph();
            row.Cells[spalte++].Borders.Bottom.Visible = true;
            paragraph.AddText("e");
            paragraph.AddFormattedText("N,y" + drehzahl, "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["mm"].ToString() + "]");

            if (hefStrich)
            {
                paragraph = row.Cells[spalte].AddParagraph();
                row.Cells[spalte++].Borders.Bottom.Visible = true;
                paragraph.AddText("h'");
                paragraph.AddFormattedText("ef" + drehzahl, "tief");
                paragraph.AddLineBreak();
                paragraph.AddText("[" + PrintLanguage["mm"].ToString() + "]");
                paragraph = row.Cells[spalte].AddParagraph();
                row.Cells[spalte++].Borders.Bottom.Visible = true;
                paragraph.AddText("c'");
                paragraph.AddFormattedText("cr,N" + drehzahl, "tief");
                paragraph.AddLineBreak();
                paragraph.AddText("[" + PrintLanguage["mm"].ToString() + "]");
                paragraph = row.Cells[spalte].AddParagraph();
                row.Cells[spalte++].Borders.Bottom.Visible = true;
                paragraph.AddText("s'");
                paragraph.AddFormattedText("cr,N" + drehzahl, "tief");
                paragraph.AddLineBreak();
                paragraph.AddText("[" + PrintLanguage["mm"].ToString() + "]");
            }
            //-------------------------
            for (int i = 0; i < betonausbruch.Count(); i++)
            {
                spalte = 1;
                row = table1.AddRow();
                //-------------------------------------------------------------------------------
                if (MainWindow.mainViewModel.DuebelListe.Count() > 1)
                {
                    paragraph = row.Cells[spalte++].AddParagraph();
                    paragraph.AddText((i + 1).ToString());
                }
                // The areas are first rounded to one decimal and then printed without decimals, so
                // 12345.67 becomes 12345.7 and prints as 12346. F0Rk uses '0.0#', which shows one
                // or two decimals.
                if (betonausbruch[i].FRd > 0)
                {
                    paragraph = row.Cells[spalte++].AddParagraph();
                    paragraph.AddText((betonausbruch[i].F0Rk).ToString("0.0#"));
                    paragraph = row.Cells[spalte++].AddParagraph();
                    paragraph.AddText((Math.Round(betonausbruch[i].AN, 1)).ToString("0"));
                    paragraph = row.Cells[spalte++].AddParagraph();
                    paragraph.AddText((Math.Round(betonausbruch[i].A0N, 1)).ToString("0"));
                    paragraph = row.Cells[spalte++].AddParagraph();
                    paragraph.AddText((betonausbruch[i].CMin).ToString("0.0"));
                    paragraph = row.Cells[spalte++].AddParagraph();
                    paragraph.AddText((betonausbruch[i].Dist_ex).ToString("0.0"));
                    paragraph = row.Cells[spalte++].AddParagraph();
                    paragraph.AddText((betonausbruch[i].Dist_ey).ToString("0.0"));
                    if (hefStrich)
                    {
                        paragraph = row.Cells[spalte++].AddParagraph();
                        paragraph.AddText((betonausbruch[i].HefStrich).ToString("0.#"));
                        paragraph = row.Cells[spalte++].AddParagraph();
                        paragraph.AddText((betonausbruch[i].CcrStrich).ToString("0.0"));
                        paragraph = row.Cells[spalte++].AddParagraph();
                        paragraph.AddText((betonausbruch[i].ScrStrich).ToString("0.0"));
                    }
                }
                else
                {
                    // Groups whose FRd is not positive still show their CMin in the fourth cell,
                    // with dashes in the other cells.
                    paragraph = row.Cells[spalte++].AddParagraph("-");
                    paragraph = row.Cells[spalte++].AddParagraph("-");
                    paragraph = row.Cells[spalte++].AddParagraph("-");
                    paragraph = row.Cells[spalte++].AddParagraph();
                    paragraph.AddText((betonausbruch[i].CMin).ToString("0.0"));
                    paragraph = row.Cells[spalte++].AddParagraph("-");
                    paragraph = row.Cells[spalte++].AddParagraph("-");
                    if (hefStrich)
                    {
                        paragraph = row.Cells[spalte++].AddParagraph("-");
                        spalte++;
                        paragraph = row.Cells[spalte++].AddParagraph("-");
                        paragraph = row.Cells[spalte++].AddParagraph("-");
                    }
                }
            }
            row = table1.AddRow();
            row.Height = "2mm";
            row.HeightRule = RowHeightRule.Exactly;
            spalte = 1;
            // Parameter block header. The N0RkspETA test and the chemical-anchor flag pick the
            // leading columns, exactly as in the N0_Rk,sp formula; hef, c_cr,sp, s_cr,sp and h_min
            // always follow.
            row = table1.AddRow();
            if (MainWindow.mainViewModel.DuebelListe.Count() > 1)
            {
                paragraph = row.Cells[spalte].AddParagraph();
                row.Cells[spalte++].Borders.Bottom.Visible = true;
                paragraph.AddText(PrintLanguage["Gruppe"].ToString());
            }

            // A positive first-group N0RkspETA shows the base resistance and the C factor;
            // otherwise the columns hold the inputs of the minimum formula.
            if (betonausbruch[0].N0RkspETA > 0)
            {
                paragraph = row.Cells[spalte].AddParagraph();
                row.Cells[spalte++].Borders.Bottom.Visible = true;
                paragraph.AddText("N");
                paragraph.AddFormattedText("0", "hoch");
                paragraph.AddFormattedText("Rk,sp", "tief");
                paragraph.AddLineBreak();
                paragraph.AddText("[" + PrintLanguage["kN"].ToString() + "]");
                paragraph = row.Cells[spalte].AddParagraph();
                row.Cells[spalte++].Borders.Bottom.Visible = true;
                paragraph.AddFormattedText("y", "symbol");
                paragraph.AddFormattedText("C", "tief");
            }
            else
            {
                // Chemical anchors show the sus factor and the bond strength in N/mm² plus the
                // drill diameter d; other anchors show N_Rk,p in kN.
                if (MainWindow.mainViewModel.SelectedAnchor.Type_ChemicalAnchor)
                {
                    paragraph = row.Cells[spalte].AddParagraph();
                    row.Cells[spalte++].Borders.Bottom.Visible = true;
                    paragraph.AddFormattedText("y", "symbol");
                    paragraph.AddFormattedText("sus" + drehzahl, "tief");
                    paragraph = row.Cells[spalte].AddParagraph();
                    row.Cells[spalte++].Borders.Bottom.Visible = true;
                    paragraph.AddFormattedText("t", "symbol");
                    paragraph.AddFormattedText("Rk,ucr" + drehzahl, "tief");
                    paragraph.AddLineBreak();
                    paragraph.AddText("[" + PrintLanguage["Nmm2"].ToString() + "]");
                }
                else
                {
                    paragraph = row.Cells[spalte].AddParagraph();
                    row.Cells[spalte++].Borders.Bottom.Visible = true;
                    paragraph.AddText("N");
                    paragraph.AddFormattedText("Rk,p", "tief");
                    paragraph.AddLineBreak();
                    paragraph.AddText("[" + PrintLanguage["kN"].ToString() + "]");
                }
                paragraph = row.Cells[spalte].AddParagraph();
                row.Cells[spalte++].Borders.Bottom.Visible = true;
                paragraph.AddFormattedText("y", "symbol");
                paragraph.AddFormattedText("C", "tief");
                if (MainWindow.mainViewModel.SelectedAnchor.Type_ChemicalAnchor)
                {
                    paragraph = row.Cells[spalte].AddParagraph();
                    row.Cells[spalte++].Borders.Bottom.Visible = true;
                    paragraph.AddText("d");
                    paragraph.AddLineBreak();
                    paragraph.AddText("[" + PrintLanguage["mm"].ToString() + "]");
                }
                paragraph = row.Cells[spalte].AddParagraph();
                row.Cells[spalte++].Borders.Bottom.Visible = true;
                paragraph.AddText("k");
                paragraph.AddFormattedText("1" + drehzahl, "tief");
                paragraph = row.Cells[spalte].AddParagraph();
                row.Cells[spalte++].Borders.Bottom.Visible = true;
                paragraph.AddText("f");
                paragraph.AddFormattedText("ck" + drehzahl, "tief");
                paragraph.AddLineBreak();
                paragraph.AddText("[" + PrintLanguage["Nmm2"].ToString() + "]");
            }

            paragraph = row.Cells[spalte].AddParagraph();
            row.Cells[spalte++].Borders.Bottom.Visible = true;
            paragraph.AddText("h");
            paragraph.AddFormattedText("ef", "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["mm"].ToString() + "]");
            paragraph = row.Cells[spalte].AddParagraph();
            row.Cells[spalte++].Borders.Bottom.Visible = true;
            paragraph.AddText("c");
            paragraph.AddFormattedText("cr,sp", "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["mm"].ToString() + "]");
            paragraph = row.Cells[spalte].AddParagraph();
            row.Cells[spalte++].Borders.Bottom.Visible = true;
            paragraph.AddText("s");
            paragraph.AddFormattedText("cr,sp", "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["mm"].ToString() + "]");
            paragraph = row.Cells[spalte].AddParagraph();
            row.Cells[spalte++].Borders.Bottom.Visible = true;
            paragraph.AddText("h");
            paragraph.AddFormattedText("min" + drehzahl, "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["mm"].ToString() + "]");
            // The k,c,N,fat column appears only for the fatigue action; its subscript ends in n or
            // ∞ according to the fatigue option, like the formulas above.
            if (printingEinwirkung.SelectedEinwirkung.Id == (int)EinwirkungS.Ermuedung)
            {
                paragraph = row.Cells[spalte].AddParagraph();
                row.Cells[spalte++].Borders.Bottom.Visible = true;
                paragraph.AddFormattedText("h", "symbol");
                if (MainWindow.mainViewModel.SelectedAnchor.Property_fatigueBemI)
                {
                    paragraph.AddFormattedText("k,c,N,fat,n" + drehzahl, "tief");
                }
                else
                {
                    paragraph.AddFormattedText("k,c,N,fat,∞" + drehzahl, "tief");
                }
            }
            //-------------------------------------------------------------------------------
            spalte = 1;
            // The parameter block has one data row shared by all groups. Its group cell names all
            // of them: 3 groups print '1, 2, 3', and 6 groups print '1 - 6'.
            row = table1.AddRow();
            if (MainWindow.mainViewModel.DuebelListe.Count() > 1)
            {
                paragraph = row.Cells[spalte++].AddParagraph();
                if (betonausbruch.Count() > 4)
                {
                    paragraph.AddText("1 - " + (betonausbruch.Count()));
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
            // This branches on the same first-group value as the header, so each value falls under
            // the column the header opened.
            if (betonausbruch[0].N0RkspETA > 0)
            {
                paragraph = row.Cells[spalte++].AddParagraph();
                paragraph.AddText((betonausbruch[0].N0RkspETA).ToString("0.0#"));
                paragraph = row.Cells[spalte++].AddParagraph();
                paragraph.AddText((printingEinwirkung.Ergebnis.PsiC).ToString("0.00"));
            }
            else
            {
                // For chemical anchors, PsiSus and TauRkucr come from the shared result; otherwise
                // N0Rkp fills the single leading column. PsiC then follows in either case.
                if (MainWindow.mainViewModel.SelectedAnchor.Type_ChemicalAnchor)
                {
                    paragraph = row.Cells[spalte++].AddParagraph();
                    paragraph.AddText((printingEinwirkung.Ergebnis.PsiSus).ToString("0.00"));
                    paragraph = row.Cells[spalte++].AddParagraph();
                    paragraph.AddText((printingEinwirkung.Ergebnis.TauRkucr).ToString("0.0"));
                }
                else
                {
                    paragraph = row.Cells[spalte++].AddParagraph();
                    paragraph.AddText((printingEinwirkung.Ergebnis.N0Rkp).ToString("0.0"));
                }
                paragraph = row.Cells[spalte++].AddParagraph();
                paragraph.AddText((printingEinwirkung.Ergebnis.PsiC).ToString("0.00"));
                // The drill diameter column exists only for chemical anchors, matching the extra
                // 'd' heading.
                if (MainWindow.mainViewModel.SelectedAnchor.Type_ChemicalAnchor)
                {
                    paragraph = row.Cells[spalte++].AddParagraph();
                    paragraph.AddText((MainWindow.mainViewModel.SelectedAnchor.Av_dA_Bohrloch).ToString("0.#"));
                }
                paragraph = row.Cells[spalte++].AddParagraph();
                paragraph.AddText((printingEinwirkung.Ergebnis.K1).ToString("0.0"));
                paragraph = row.Cells[spalte++].AddParagraph();
                paragraph.AddText((printingEinwirkung.Ergebnis.Fck).ToString("0.#"));
            }
            // hef comes from the selected anchor, and the critical edge distance and spacing come
            // from the first group; this one row shows them for all groups.
            paragraph = row.Cells[spalte++].AddParagraph();
            paragraph.AddText((MainWindow.mainViewModel.SelectedAnchor.SelectedHef).ToString("0.#"));
            paragraph = row.Cells[spalte++].AddParagraph();
            paragraph.AddText((betonausbruch[0].Ccr).ToString("0.0"));
            paragraph = row.Cells[spalte++].AddParagraph();
            paragraph.AddText((betonausbruch[0].Scr).ToString("0.0"));
            paragraph = row.Cells[spalte++].AddParagraph();
            paragraph.AddText((printingEinwirkung.Ergebnis.Hmin).ToString("0.0"));
            if (printingEinwirkung.SelectedEinwirkung.Id == (int)EinwirkungS.Ermuedung)
            {
                paragraph = row.Cells[spalte++].AddParagraph();
                // LastZyklus indexes Av_nfatN, the same index the cycle-label switch used, so the
                // factor belongs to the printed cycle range.
                paragraph.AddText((MainWindow.mainViewModel.SelectedAnchor.Av_nfatN[printingEinwirkung.Ergebnis.LastZyklus]).ToString("0.000"));
            }
            #region Ausgabe der Ausbruchkegel
            // Long printout only: after a spacer, one image per group, each spanning two grid
            // columns.
            if (MainWindow.mainViewModel.SelectedLaengeAusdruck.Id == (int)ausdrucklaenge.lang)
            {
                row = table1.AddRow();
                row.Height = "2mm";
                row.HeightRule = RowHeightRule.Exactly;
                row = table1.AddRow();
                int mehrzeilen = 0;
                int spalte_pro_Gruppe = 0;
                for (int i = 0; i < betonausbruch.Count(); i++)
                {
                    // Each image starts at column 1, 3, 5, 7, 9 or 11. When the next start would
                    // pass 11, mehrzeilen records the index and a new row begins. With eight
                    // groups, groups 0 to 5 fill the first row, group 6 starts the second row at
                    // column 1 and group 7 at column 3.
                    spalte_pro_Gruppe = (i - mehrzeilen) * 2 + 1;
                    if (spalte_pro_Gruppe > 11)
                    {
                        mehrzeilen = i;
                        row = table1.AddRow();
                        spalte_pro_Gruppe = (i - mehrzeilen) * 2 + 1;
                    }
                    // MergeRight 1 joins the start cell with its right neighbour, giving each
                    // image two 15 mm columns.
                    row.Cells[spalte_pro_Gruppe].MergeRight = 1;
                    // Height limit in points: 132 for up to three anchors, otherwise 96 plus 12
                    // per anchor. Five anchors give 156.
                    double maxHeight = 132.0;
                    if (MainWindow.mainViewModel.DuebelListe.Count() > 3)
                    {
                        maxHeight = 96.0 + MainWindow.mainViewModel.DuebelListe.Count() * 12.0;
                    }
                    row.VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;
                    paragraph = row.Cells[spalte_pro_Gruppe].AddParagraph();
                    // 30 mm converted to points, about 85; the width limit below subtracts 20 from
                    // it.
                    double maxWidth = new Unit(30, UnitType.Millimeter).Point;
                    // getPictureFlaeche returns the image bytes for this group's PathFlaechen.
                    // Prefixing the Base64 text with 'base64:' lets MigraDoc embed them directly
                    // instead of loading a file.
                    MigraDoc.DocumentObjectModel.Shapes.Image image = paragraph.AddImage("base64:" + Convert.ToBase64String(getPictureFlaeche(0, columnWidth - 20, maxHeight, betonausbruch[i].PathFlaechen, false)));
                    // For a predefined plate, the image is scaled to fit. If the plate's x/y ratio
                    // exceeds (maxWidth - 20) / maxHeight (about 65 / 132 ≈ 0.49), the width is
                    // fixed; otherwise the height is fixed. LockAspectRatio then sizes the other
                    // side, so a 300 by 200 plate ends up about 65 pt wide. Custom plates and Id 0
                    // keep the image's own size.
                    if (ivm.SelectedAnkerPlatte.Id != (int)AnkerPlate_Id.benutzerdefiniert && ivm.SelectedAnkerPlatte.Id > 0)
                    {
                        if (ivm.DimxText / ivm.DimyText > (maxWidth - 20) / maxHeight)
                        {
                            image.Width = maxWidth - 20;
                        }
                        else
                        {
                            image.Height = maxHeight;
                        }
                        image.LockAspectRatio = true;
                    }
                }
            }
            #endregion
            // Binds the first spacer row to every row added above, so the whole section stays
            // together. This must remain the last step, or rows added afterwards are not covered.
            firstRow.KeepWith = table1.Rows.Count - 1;
        }
    }
}
