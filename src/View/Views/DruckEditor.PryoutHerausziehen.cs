using AnchorDesign.Backend;
using http = System.Net.Http;
using MigraDoc.DocumentObjectModel;
using MigraDoc.Rendering;
using Newtonsoft.Json;
using PdfSharp.Pdf;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO.Compression;
using System.Linq;
using System.Management;
using System.Net.Mail;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Effects;
using Xceed.Wpf.AvalonDock;
using Xceed.Wpf.AvalonDock.Layout;
using Formatting = Newtonsoft.Json.Formatting;
using WpfColor = System.Windows.Media.Color;
using WpfImage = System.Windows.Controls.Image;

namespace AnchorDesign.View.Views
{
    /// <summary>
    /// Interaktionslogik für DruckEditor.xaml
    /// </summary>
    public partial class DruckEditor : Window
    {
        /// <summary>
        /// Appends one table to document.LastSection and returns nothing; the document is changed
        /// in place. Each entry of betonausbruch is one group result, and the list may be reordered
        /// locally. hefStrich switches formulas and columns to the primed h'ef, c'cr,Np and s'cr,Np
        /// variants. When the drawing is requested, the list needs at least one entry, because the
        /// single-entry branch reads element 0.
        /// </summary>
        public static void print44_PryoutHerausziehen(Document document, List<Herausziehen> betonausbruch, bool hefStrich)
        {
            // Printable width in points: casting a MigraDoc Unit to double yields its point value,
            // so page width minus both margins is the space the table may fill. The last column is
            // sized from it.
            double width = (double)document.LastSection.PageSetup.PageWidth - (double)document.LastSection.PageSetup.LeftMargin - (double)document.LastSection.PageSetup.RightMargin;
            // Subscript suffix for the load case: Id 1 gives ",eq", Id 2 gives ",fi", and any
            // other Id leaves it empty. It is appended to most subscripts below, so "Ed" reads
            // "Ed,eq" under Id 1.
            string indicesEinwirkung = "";
            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
            {
                indicesEinwirkung = ",eq";
            }
            else if (printingEinwirkung.SelectedEinwirkung.Id == 2)
            {
                indicesEinwirkung = ",fi";
            }

            // The table draws its borders according to tableVisible and uses 2pt vertical padding
            // and 8pt text. Every row added later lives in this one table.
            MigraDoc.DocumentObjectModel.Tables.Table table = document.LastSection.AddTable();
            table.Borders.Visible = tableVisible;
            table.TopPadding = 2;
            table.BottomPadding = 2;
            table.Format.Font.Size = 8;
            // KeepTogether asks MigraDoc not to split the table across pages. It works together
            // with the KeepWith chain set on firstRow at the end.
            table.KeepTogether = true;
            // Column 0 is a 1mm, left-aligned indent column; every data cell therefore starts at
            // index 1.
            MigraDoc.DocumentObjectModel.Tables.Column tableColumn = table.AddColumn();
            tableColumn.Width = (MigraDoc.DocumentObjectModel.Unit)"1mm";
            tableColumn.Format.Alignment = ParagraphAlignment.Left;
            // Twelve centred 15mm columns, indices 1 to 12, hold the header and value cells of the
            // four data blocks.
            for (int i = 1; i <= 12; i++)
            {
                tableColumn = table.AddColumn();
                tableColumn.Width = (MigraDoc.DocumentObjectModel.Unit)"15mm";
                tableColumn.Format.Alignment = ParagraphAlignment.Center;
            }
            // The fourteenth column (index 13) is first given 181mm so that its width can be read
            // back in points on the next line.
            tableColumn = table.AddColumn();
            tableColumn.Width = (MigraDoc.DocumentObjectModel.Unit)"181mm";
            // The 1mm column and twelve 15mm columns add up to 1 + 12·15 = 181mm, so
            // tableWidthRest is width minus 181mm in points and the last column fills the
            // remaining width. For example, a printable width of 250mm leaves 69mm. tableWidthRest
            // is reused later to size the drawing.
            double tableWidthRest = (width - (double)tableColumn.Width);
            tableColumn.Width = (MigraDoc.DocumentObjectModel.Unit)tableWidthRest;

            // A 2mm spacer row with an exact height. It is kept as firstRow so that the final step
            // can chain it to all later rows through KeepWith.
            MigraDoc.DocumentObjectModel.Tables.Row firstRow = table.AddRow();
            firstRow.Height = (MigraDoc.DocumentObjectModel.Unit)"2mm";
            firstRow.HeightRule = MigraDoc.DocumentObjectModel.Tables.RowHeightRule.Exactly;

            // MergeRight = 13 joins cell 0 with the 13 cells to its right, all 14 columns, so the
            // heading and each formula row span the full table width.
            MigraDoc.DocumentObjectModel.Tables.Row tableRow = table.AddRow();
            tableRow.Cells[0].MergeRight = 13;
            tableRow.Height = (MigraDoc.DocumentObjectModel.Unit)"8mm";
            tableRow.VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;
            MigraDoc.DocumentObjectModel.Paragraph newParagraph = tableRow.Cells[0].AddParagraph();
            // The heading text is the same in all three branches except for the annex reference:
            // Id 1 appends Annex C, Id 2 Annex D, and any other Id none. Every word comes from the
            // PrintLanguage lookup, so the heading follows the chosen print language.
            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
            {
                newParagraph.AddText(PrintLanguage["Betonausbruch_auf_der_lastabgewandten_Seite"].ToString() + " (" + PrintLanguage["EN1992_4_2018"].ToString() + ", " + PrintLanguage["Kapitel"].ToString() + " 7.2.2.4 & " + PrintLanguage["Anhang"].ToString() + " C)");
            }
            else if (printingEinwirkung.SelectedEinwirkung.Id == 2)
            {
                newParagraph.AddText(PrintLanguage["Betonausbruch_auf_der_lastabgewandten_Seite"].ToString() + " (" + PrintLanguage["EN1992_4_2018"].ToString() + ", " + PrintLanguage["Kapitel"].ToString() + " 7.2.2.4 & " + PrintLanguage["Anhang"].ToString() + " D)");
            }
            else
            {
                newParagraph.AddText(PrintLanguage["Betonausbruch_auf_der_lastabgewandten_Seite"].ToString() + " (" + PrintLanguage["EN1992_4_2018"].ToString() + ", " + PrintLanguage["Kapitel"].ToString() + " 7.2.2.4)");
            }
            newParagraph.Format.Font.Bold = true;

            // Design-check row, built from plain text runs and styled runs. "tief" sets
            // subscripts, "hoch" superscripts, and "symbol" renders single letters such as g and y
            // in that style. The row shows VEd ≤ VRd,cp as VRk,cp divided by the "symbol" g with
            // subscript M,c, then VRk,cp as k8 times the minimum of NRk,c and NRk,p.
            tableRow = table.AddRow();
            tableRow.Cells[0].MergeRight = 13;
            newParagraph = tableRow.Cells[0].AddParagraph();
            newParagraph.AddText("V");
            newParagraph.AddFormattedText("Ed" + indicesEinwirkung, "tief");
            newParagraph.AddText(" ≤ V");
            newParagraph.AddFormattedText("Rd,cp" + indicesEinwirkung, "tief");
            newParagraph.AddText(" = V");
            newParagraph.AddFormattedText("Rk,cp" + indicesEinwirkung, "tief");
            newParagraph.AddText(" / ");
            newParagraph.AddFormattedText("g", "symbol");
            newParagraph.AddFormattedText("M,c" + indicesEinwirkung, "tief");
            // Ten spaces separate independent formulas that share one row; the same gap is used in
            // every formula row below.
            newParagraph.AddSpace(10);
            newParagraph.AddText("V");
            newParagraph.AddFormattedText("Rk,cp" + indicesEinwirkung, "tief");
            newParagraph.AddText(" = k");
            newParagraph.AddFormattedText("8" + indicesEinwirkung, "tief");
            newParagraph.AddText(" · Min{ N");
            newParagraph.AddFormattedText("Rk,c" + indicesEinwirkung, "tief");
            newParagraph.AddText(" ; N");
            newParagraph.AddFormattedText("Rk,p" + indicesEinwirkung, "tief");
            newParagraph.AddText(" }");
            // When the result's Versagenstyp is 1, a marker names NRk,p as the governing term of
            // the Min. For any other value no marker is printed.
            if (printingEinwirkung.Ergebnis.Versagenstyp == 1)
            {
                newParagraph.AddSpace(10);
                newParagraph.AddText(PrintLanguage["massgebend"].ToString() + ": N");
                newParagraph.AddFormattedText("Rk,p" + indicesEinwirkung, "tief");
            }

            // This row expands NRk,p as N0Rk,p times the y-factors with subscripts A,Np, g,Np,
            // s,Np, re,N, ec,Np,x and ec,Np,y. The conditions below may append further factors.
            tableRow = table.AddRow();
            tableRow.Cells[0].MergeRight = 13;
            newParagraph = tableRow.Cells[0].AddParagraph();
            newParagraph.AddText("N");
            newParagraph.AddFormattedText("Rk,p" + indicesEinwirkung, "tief");
            newParagraph.AddText(" = N");
            newParagraph.AddFormattedText("0", "hoch");
            newParagraph.AddFormattedText("Rk,p" + indicesEinwirkung, "tief");
            newParagraph.AddText(" · ");
            newParagraph.AddFormattedText("y", "symbol");
            newParagraph.AddFormattedText("A,Np" + indicesEinwirkung, "tief");
            newParagraph.AddText(" · ");
            newParagraph.AddFormattedText("y", "symbol");
            newParagraph.AddFormattedText("g,Np" + indicesEinwirkung, "tief");
            newParagraph.AddText(" · ");
            newParagraph.AddFormattedText("y", "symbol");
            newParagraph.AddFormattedText("s,Np" + indicesEinwirkung, "tief");
            newParagraph.AddText(" · ");
            newParagraph.AddFormattedText("y", "symbol");
            newParagraph.AddFormattedText("re,N" + indicesEinwirkung, "tief");
            newParagraph.AddText(" · ");
            newParagraph.AddFormattedText("y", "symbol");
            newParagraph.AddFormattedText("ec,Np,x" + indicesEinwirkung, "tief");
            newParagraph.AddText(" · ");
            newParagraph.AddFormattedText("y", "symbol");
            newParagraph.AddFormattedText("ec,Np,y" + indicesEinwirkung, "tief");
            // The a,h factor is added only for CalcMethTyp "Aplus" with BoolCalcBiegung set. The
            // same pair of conditions also adds the a,h definition row, a header cell and a value
            // cell in the second block, so all four places must change together.
            if (printingEinwirkung.Ergebnis.CalcMethTyp == "Aplus" && printingEinwirkung.Ergebnis.BoolCalcBiegung == true)
            {
                newParagraph.AddText(" · ");
                newParagraph.AddFormattedText("a", "symbol");
                newParagraph.AddFormattedText("h", "tief");
            }
            // Under load-case Id 1 the factors a,gap and a,eq,N,p are appended. When
            // SelectedSeismLeistungskat.Id is 2, a Min{1; d V,req / d V,eq (DLS)} term follows as
            // well. The second block adds matching columns under the same two tests.
            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
            {
                newParagraph.AddText(" · ");
                newParagraph.AddFormattedText("a", "symbol");
                newParagraph.AddFormattedText("gap", "tief");
                newParagraph.AddText(" · ");
                newParagraph.AddFormattedText("a", "symbol");
                newParagraph.AddFormattedText("eq,N,p", "tief");
                if (ivm.SelectedSeismLeistungskat.Id == 2)
                {
                    newParagraph.AddText(" · Min{ 1 ; ");
                    newParagraph.AddFormattedText("d", "symbol");
                    newParagraph.AddFormattedText("V,req", "tief");
                    newParagraph.AddText(" / ");
                    newParagraph.AddFormattedText("d", "symbol");
                    newParagraph.AddFormattedText("V,eq (DLS)", "tief");
                    newParagraph.AddText(" }");
                }
            }

            // This row gives the base value N0Rk,p as a product of the sus factor, the bond term,
            // the C factor, the "symbol" p, the diameter d and the embedment depth. The sus
            // formula and the A,Np area ratio follow on the same row.
            tableRow = table.AddRow();
            tableRow.Cells[0].MergeRight = 13;
            newParagraph = tableRow.Cells[0].AddParagraph();
            newParagraph.AddText("N");
            newParagraph.AddFormattedText("0", "hoch");
            newParagraph.AddFormattedText("Rk,p" + indicesEinwirkung, "tief");
            newParagraph.AddText(" = ");
            newParagraph.AddFormattedText("y", "symbol");
            newParagraph.AddFormattedText("sus" + indicesEinwirkung, "tief");
            newParagraph.AddText(" · ");
            newParagraph.AddFormattedText("t", "symbol");
            // Concrete state Id 0 selects the "cr" subscript for the bond term, and any other Id
            // selects "ucr". The same choice is repeated in the g,Np base formula further down.
            if (ivm.SelectedBetonZustand.Id == 0)
            {
                newParagraph.AddFormattedText("Rk,cr" + indicesEinwirkung, "tief");
            }
            else
            {
                newParagraph.AddFormattedText("Rk,ucr" + indicesEinwirkung, "tief");
            }
            newParagraph.AddText(" · ");
            newParagraph.AddFormattedText("y", "symbol");
            newParagraph.AddFormattedText("C", "tief");
            newParagraph.AddText(" · ");
            newParagraph.AddFormattedText("p", "symbol");
            newParagraph.AddText(" · ");
            newParagraph.AddText("d");
            newParagraph.AddText(" · ");
            // With hefStrich the depth is written h' with the load-case suffix on "ef". Without it
            // the depth is plain h with subscript "ef" and no suffix.
            if (hefStrich == true)
            {
                newParagraph.AddText("h'");
                newParagraph.AddFormattedText("ef" + indicesEinwirkung, "tief");
            }
            else
            {
                newParagraph.AddText("h");
                newParagraph.AddFormattedText("ef", "tief");
            }
            // The sus factor is printed as its base value plus 1 minus the a,sus term, capped at
            // 1.0. The A,Np factor follows as the ratio of the areas A p,N and A0 p,N.
            newParagraph.AddSpace(10);
            newParagraph.AddFormattedText("y", "symbol");
            newParagraph.AddFormattedText("sus" + indicesEinwirkung, "tief");
            newParagraph.AddText(" = ");
            newParagraph.AddFormattedText("y", "symbol");
            newParagraph.AddFormattedText("0", "hoch");
            newParagraph.AddFormattedText("sus" + indicesEinwirkung, "tief");
            newParagraph.AddText(" + 1 - ");
            newParagraph.AddFormattedText("a", "symbol");
            newParagraph.AddFormattedText("sus" + indicesEinwirkung, "tief");
            newParagraph.AddText(" ≤ 1.0");
            newParagraph.AddSpace(10);
            newParagraph.AddFormattedText("y", "symbol");
            newParagraph.AddFormattedText("A,Np" + indicesEinwirkung, "tief");
            newParagraph.AddText(" = A");
            newParagraph.AddFormattedText("p,N" + indicesEinwirkung, "tief");
            newParagraph.AddText(" / A");
            newParagraph.AddFormattedText("0", "hoch");
            newParagraph.AddFormattedText("p,N" + indicesEinwirkung, "tief");

            // This row holds the g,Np factor formula, bounded below by 1.0 and built from the
            // spacing ratio s / scr,Np raised to 0.5. On the same row follows the formula for its
            // base value with the root sign.
            tableRow = table.AddRow();
            tableRow.Cells[0].MergeRight = 13;
            newParagraph = tableRow.Cells[0].AddParagraph();
            newParagraph.AddFormattedText("y", "symbol");
            newParagraph.AddFormattedText("g,Np" + indicesEinwirkung, "tief");
            newParagraph.AddText(" = ");
            newParagraph.AddFormattedText("y", "symbol");
            newParagraph.AddFormattedText("0", "hoch");
            newParagraph.AddFormattedText("g,Np" + indicesEinwirkung, "tief");
            newParagraph.AddText(" - (s");
            newParagraph.AddText(" / s");
            newParagraph.AddFormattedText("cr,Np" + indicesEinwirkung, "tief");
            newParagraph.AddText(")");
            newParagraph.AddFormattedText("0.5", "hoch");
            newParagraph.AddText(" · (");
            newParagraph.AddFormattedText("y", "symbol");
            newParagraph.AddFormattedText("0", "hoch");
            newParagraph.AddFormattedText("g,Np" + indicesEinwirkung, "tief");
            newParagraph.AddText(" - 1) ≥ 1.0");
            newParagraph.AddSpace(10);
            newParagraph.AddFormattedText("y", "symbol");
            newParagraph.AddFormattedText("0", "hoch");
            newParagraph.AddFormattedText("g,Np" + indicesEinwirkung, "tief");
            newParagraph.AddText(" = ");
            // A MigraDoc font object named arial is set to Tahoma. It is passed only to the "√"
            // runs, so the root glyph is drawn in that font while the rest of the paragraph keeps
            // its own.
            MigraDoc.DocumentObjectModel.Font arial = new MigraDoc.DocumentObjectModel.Font("Tahoma");
            // After the root sign comes a combining overline character in the "ueberstrich" style,
            // so the radicand n appears under a bar. This builds the radical from plain text runs.
            newParagraph.AddFormattedText("√", arial);
            newParagraph.AddFormattedText("͞", "ueberstrich");
            newParagraph.AddText("n");
            newParagraph.AddText(" - (");
            newParagraph.AddFormattedText("√", arial);
            newParagraph.AddFormattedText("͞", "ueberstrich");
            newParagraph.AddText("n");
            newParagraph.AddText(" - 1) · (");
            newParagraph.AddFormattedText("t", "symbol");
            if (ivm.SelectedBetonZustand.Id == 0)
            {
                newParagraph.AddFormattedText("Rk,cr" + indicesEinwirkung, "tief");
            }
            else
            {
                newParagraph.AddFormattedText("Rk,ucr" + indicesEinwirkung, "tief");
            }
            newParagraph.AddText(" · ");
            newParagraph.AddFormattedText("y", "symbol");
            newParagraph.AddFormattedText("C", "tief");
            // Under Id 1 the denominator is the Rk,c bond term times a,eq. That needs an extra
            // pair of parentheses and closes with "))". Otherwise the denominator is the Rk,c term
            // alone, and one ")" closes the bracket opened before the cr/ucr term.
            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
            {
                newParagraph.AddText(" / (");
                newParagraph.AddFormattedText("t", "symbol");
                newParagraph.AddFormattedText("Rk,c" + indicesEinwirkung, "tief");
                newParagraph.AddText(" · ");
                newParagraph.AddFormattedText("a", "symbol");
                newParagraph.AddFormattedText("eq", "tief");
                newParagraph.AddText("))");
            }
            else
            {
                newParagraph.AddText(" / ");
                newParagraph.AddFormattedText("t", "symbol");
                newParagraph.AddFormattedText("Rk,c" + indicesEinwirkung, "tief");
                newParagraph.AddText(")");
            }
            // The superscript 1.5 applies to the whole bracketed ratio, and the printed bound is
            // "≥ 1.0".
            newParagraph.AddFormattedText("1.5", "hoch");
            newParagraph.AddText(" ≥ 1.0");
            // Under Id 1 the fixed value a,eq = 0,85 is printed after the formula, written with a
            // decimal comma exactly as in the literal.
            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
            {
                newParagraph.AddSpace(10);
                newParagraph.AddFormattedText("a", "symbol");
                newParagraph.AddFormattedText("eq", "tief");
                newParagraph.AddText(" = 0,85");
            }
            // The flag becomes true as soon as any entry has CMin below CcrStrich, and the loop
            // stops at the first hit. For example, CMin values 120 then 80 against CcrStrich 100
            // set it at the second entry. An empty list leaves it false. The flag picks the s,Np
            // formula and adds the c column in the third block.
            bool nachAchseCcrStrich = false;
            for (int i = 0; i < betonausbruch.Count(); i++)
            {
                if (betonausbruch[i].CMin < betonausbruch[i].CcrStrich)
                {
                    nachAchseCcrStrich = true;
                    break;
                }
            }

            // This row gives the Rk,c bond term as k3 / (p · d) times the root of embedment depth
            // times fck. The s,Np, re,N and ec factors follow on the same row.
            tableRow = table.AddRow();
            tableRow.Cells[0].MergeRight = 13;
            newParagraph = tableRow.Cells[0].AddParagraph();
            newParagraph.AddFormattedText("t", "symbol");
            newParagraph.AddFormattedText("Rk,c" + indicesEinwirkung, "tief");
            newParagraph.AddText(" = k");
            newParagraph.AddFormattedText("3", "tief");
            newParagraph.AddText(" / (");
            newParagraph.AddFormattedText("p", "symbol");
            newParagraph.AddText(" · d) · ");
            newParagraph.AddFormattedText("√", arial);
            newParagraph.AddFormattedText("͞", "ueberstrich");
            // An overline character follows every character of the radicand, so the bar runs over
            // the whole depth term and fck. The h' variant also places the load-case suffix under
            // the bar, but only when a suffix exists.
            if (hefStrich == true)
            {
                newParagraph.AddText("h'");
                newParagraph.AddFormattedText("͞", "ueberstrich");
                newParagraph.AddFormattedText("ef", "tief");
                if (indicesEinwirkung != "")
                {
                    newParagraph.AddFormattedText("͞", "ueberstrich");
                    newParagraph.AddFormattedText(indicesEinwirkung, "tief");
                }
            }
            else
            {
                newParagraph.AddText("h");
                newParagraph.AddFormattedText("͞", "ueberstrich");
                newParagraph.AddFormattedText("ef", "tief");
            }
            newParagraph.AddFormattedText("͞", "ueberstrich");
            newParagraph.AddText(" · ");
            newParagraph.AddFormattedText("͞", "ueberstrich");
            newParagraph.AddText("f");
            newParagraph.AddFormattedText("͞", "ueberstrich");
            newParagraph.AddFormattedText("ck", "tief");
            // The suffix and its extra overline are added only for a non-empty suffix. Without
            // this test, other load cases would get a trailing bar with no subscript.
            if (indicesEinwirkung != "")
            {
                newParagraph.AddFormattedText("͞", "ueberstrich");
                newParagraph.AddFormattedText(indicesEinwirkung, "tief");
            }
            newParagraph.AddSpace(10);
            // When some entry lies closer to the edge than CcrStrich, s,Np is printed as 0.7 + 0.3
            // c / ccr,Np, capped at 1.0, with c' when hefStrich is set. Otherwise it is printed as
            // the constant 1.0.
            if (nachAchseCcrStrich == true)
            {
                newParagraph.AddFormattedText("y", "symbol");
                newParagraph.AddFormattedText("s,Np" + indicesEinwirkung, "tief");
                newParagraph.AddText(" = 0.7 + 0.3 c");
                if (hefStrich == true)
                {
                    newParagraph.AddText(" / c'");
                }
                else
                {
                    newParagraph.AddText(" / c");
                }
                newParagraph.AddFormattedText("cr,Np" + indicesEinwirkung, "tief");
                newParagraph.AddText(" ≤ 1.0");
            }
            else
            {
                newParagraph.AddFormattedText("y", "symbol");
                newParagraph.AddFormattedText("s,Np" + indicesEinwirkung, "tief");
                newParagraph.AddText(" = 1.0");
            }
            // re,N is printed as 1.0 when SelectedFlaechenbewehrung.Id is 0 or the anchor's
            // SelectedHef is at least 100. For example, hef 120 always gives 1.0, while hef 80
            // with a non-zero reinforcement Id shows the formula 0.5 + hef / 200 ≤ 1.0.
            if (ivm.SelectedFlaechenbewehrung.Id == 0 || MainWindow.mainViewModel.SelectedAnchor.SelectedHef >= 100)
            {
                newParagraph.AddSpace(10);
                newParagraph.AddFormattedText("y", "symbol");
                newParagraph.AddFormattedText("re,N" + indicesEinwirkung, "tief");
                newParagraph.AddText(" = 1.0");
                newParagraph.AddSpace(10);
            }
            else
            {
                newParagraph.AddSpace(10);
                newParagraph.AddFormattedText("y", "symbol");
                newParagraph.AddFormattedText("re,N", "tief");
                newParagraph.AddText(" = 0.5 + h");
                newParagraph.AddFormattedText("ef", "tief");
                newParagraph.AddText(" / 200 ≤ 1.0");

                // After the longer re,N formula a new full-width row is started, so the ec formula
                // goes on its own line. In the 1.0 branch the ec formula continues on the same
                // paragraph after the spacing.
                tableRow = table.AddRow();
                tableRow.Cells[0].MergeRight = 13;
                newParagraph = tableRow.Cells[0].AddParagraph();
            }
            // One formula covers both axes, written with the subscript x(y). The spacing term is
            // primed s' when hefStrich is set.
            newParagraph.AddFormattedText("y", "symbol");
            newParagraph.AddFormattedText("ec,Np,x(y)" + indicesEinwirkung, "tief");
            newParagraph.AddText(" = 1.0 / (1 + 2 e");
            newParagraph.AddFormattedText("Vp,x(y)" + indicesEinwirkung, "tief");
            if (hefStrich == true)
            {
                newParagraph.AddText(" / s'");
            }
            else
            {
                newParagraph.AddText(" / s");
            }
            newParagraph.AddFormattedText("cr,Np" + indicesEinwirkung, "tief");
            newParagraph.AddText(")");
            newParagraph.AddText(" ≤ 1.0");
            // Definition row for the a,h factor, added under the same Aplus/Biegung test that
            // appended the factor to the NRk,p product.
            if (printingEinwirkung.Ergebnis.CalcMethTyp == "Aplus" && printingEinwirkung.Ergebnis.BoolCalcBiegung == true)
            {
                tableRow = table.AddRow();
                tableRow.Cells[0].MergeRight = 13;
                newParagraph = tableRow.Cells[0].AddParagraph();
                newParagraph.AddFormattedText("a", "symbol");
                newParagraph.AddFormattedText("h", "tief");
                newParagraph.AddText(" = (h");
                newParagraph.AddFormattedText("ef", "tief");
                newParagraph.AddText(" - a");
                newParagraph.AddFormattedText("3", "tief");
                newParagraph.AddText(") / (e");
                newParagraph.AddFormattedText("1", "tief");
                newParagraph.AddText(" - h");
                newParagraph.AddFormattedText("ef", "tief");
                newParagraph.AddText(")");
            }
            // A 2mm spacer row separates the formula rows from the first data block.
            tableRow = table.AddRow();
            tableRow.Height = (MigraDoc.DocumentObjectModel.Unit)"2mm";
            tableRow.HeightRule = MigraDoc.DocumentObjectModel.Tables.RowHeightRule.Exactly;

            // fixedCellPosition is the running column index for header and data cells. It starts
            // at 1 because column 0 is the indent column, and each added cell increments it, so
            // skipping a cell shifts every later value one column left.
            int fixedCellPosition = 1;
            tableRow = table.AddRow();
            // The Gruppe and Anker_Nr columns appear only when the model holds more than one
            // anchor. The data loop applies the same test, which keeps values under their headers.
            if (MainWindow.mainViewModel.DuebelListe.Count() > 1)
            {
                newParagraph = tableRow.Cells[fixedCellPosition].AddParagraph();
                tableRow.Cells[fixedCellPosition].Borders.Bottom.Visible = true;
                fixedCellPosition++;
                newParagraph.AddText(PrintLanguage["Gruppe"].ToString());
                newParagraph = tableRow.Cells[fixedCellPosition].AddParagraph();
                tableRow.Cells[fixedCellPosition].Borders.Bottom.Visible = true;
                fixedCellPosition++;
                newParagraph.AddText(PrintLanguage["Anker_Nr"].ToString());
            }
            // Header cells get a visible bottom border that underlines the header row. The data
            // cells below do not set borders themselves. This block's headers are VEd, VRd,cp,
            // VRk,cp, k8, NRk,p, the M,c factor and the V,cp utilization.
            newParagraph = tableRow.Cells[fixedCellPosition].AddParagraph();
            tableRow.Cells[fixedCellPosition].Borders.Bottom.Visible = true;
            fixedCellPosition++;
            newParagraph.AddText("V");
            newParagraph.AddFormattedText("Ed" + indicesEinwirkung, "tief");
            newParagraph.AddText(" ");
            newParagraph.AddText("[" + PrintLanguage["kN"].ToString() + "]");
            newParagraph = tableRow.Cells[fixedCellPosition].AddParagraph();
            tableRow.Cells[fixedCellPosition].Borders.Bottom.Visible = true;
            fixedCellPosition++;
            newParagraph.AddText("V");
            newParagraph.AddFormattedText("Rd,cp" + indicesEinwirkung, "tief");
            newParagraph.AddText(" ");
            newParagraph.AddText("[" + PrintLanguage["kN"].ToString() + "]");
            newParagraph = tableRow.Cells[fixedCellPosition].AddParagraph();
            tableRow.Cells[fixedCellPosition].Borders.Bottom.Visible = true;
            fixedCellPosition++;
            newParagraph.AddText("V");
            newParagraph.AddFormattedText("Rk,cp" + indicesEinwirkung, "tief");
            newParagraph.AddText(" ");
            newParagraph.AddText("[" + PrintLanguage["kN"].ToString() + "]");
            newParagraph = tableRow.Cells[fixedCellPosition].AddParagraph();
            tableRow.Cells[fixedCellPosition].Borders.Bottom.Visible = true;
            fixedCellPosition++;
            newParagraph.AddText("k");
            newParagraph.AddFormattedText("8" + indicesEinwirkung, "tief");
            newParagraph = tableRow.Cells[fixedCellPosition].AddParagraph();
            tableRow.Cells[fixedCellPosition].Borders.Bottom.Visible = true;
            fixedCellPosition++;
            newParagraph.AddText("N");
            newParagraph.AddFormattedText("Rk,p" + indicesEinwirkung, "tief");
            newParagraph.AddText(" ");
            newParagraph.AddText("[" + PrintLanguage["kN"].ToString() + "]");
            newParagraph = tableRow.Cells[fixedCellPosition].AddParagraph();
            tableRow.Cells[fixedCellPosition].Borders.Bottom.Visible = true;
            fixedCellPosition++;
            newParagraph.AddFormattedText("g", "symbol");
            newParagraph.AddFormattedText("M,c" + indicesEinwirkung, "tief");
            newParagraph = tableRow.Cells[fixedCellPosition].AddParagraph();
            tableRow.Cells[fixedCellPosition].Borders.Bottom.Visible = true;
            fixedCellPosition++;
            newParagraph.AddFormattedText("b", "symbol");
            newParagraph.AddFormattedText("V,cp" + indicesEinwirkung, "tief");
            // Holds the row indices of groups whose anchor numbers are too long for the cell.
            // These groups are listed in a footnote row after the first block.
            List<int> ankerereihenOrdnung = new List<int>();

            // When there is exactly one entry per anchor, the list is rearranged so that slot k
            // holds the entry whose first anchor has Id k. Each slot is first filled with a new
            // Herausziehen so that indices 0 to Count−1 exist; the Ids must lie in that range.
            if (betonausbruch.Count() == MainWindow.mainViewModel.DuebelListe.Count())
            {
                List<Herausziehen> sortListe = new List<Herausziehen>();
                for (int i = 0; i < betonausbruch.Count(); i++)
                {
                    sortListe.Add(new Herausziehen());
                }
                for (int i = 0; i < betonausbruch.Count(); i++)
                {
                    // For example, entries whose first anchors have Ids 2, 0 and 1 go to slots 2,
                    // 0 and 1, so rows print in Id order. If two entries share a first Id, the
                    // later one overwrites the slot and another slot keeps its empty placeholder.
                    int index = betonausbruch[i].DuebelGruppe[0].Id;
                    sortListe[index] = betonausbruch[i];
                }
                // Only the local parameter is redirected to the sorted list; the caller's list is
                // not reordered. All four blocks use this order, so group numbers agree across
                // blocks.
                betonausbruch = sortListe;
            }

            // One row per entry. The printed group number is the 1-based position i + 1, not a
            // stored Id.
            for (int i = 0; i < betonausbruch.Count(); i++)
            {
                tableRow = table.AddRow();
                fixedCellPosition = 1;
                if (MainWindow.mainViewModel.DuebelListe.Count() > 1)
                {
                    newParagraph = tableRow.Cells[fixedCellPosition].AddParagraph();
                    fixedCellPosition++;
                    newParagraph.AddText((i + 1).ToString());
                    newParagraph = tableRow.Cells[fixedCellPosition].AddParagraph();
                    fixedCellPosition++;
                    // The anchors of a group are shown in one of three forms. A group that
                    // contains every anchor, when there are more than four, shows a range such as
                    // "1 - 6". A group with more than four anchors but not all shows a superscript
                    // marker "k)" with k = i + 1, and its index is saved for the footnote.
                    // Otherwise the numbers are listed.
                    if (betonausbruch[i].DuebelGruppe.Count().Equals(MainWindow.mainViewModel.DuebelListe.Count()) && MainWindow.mainViewModel.DuebelListe.Count() > 4)
                    {
                        newParagraph.AddText("1 - " + MainWindow.mainViewModel.DuebelListe.Count().ToString());
                    }
                    else if (betonausbruch[i].DuebelGruppe.Count() > 4)
                    {
                        newParagraph.AddFormattedText((i + 1) + ")", "hoch");
                        ankerereihenOrdnung.Add(i);
                    }
                    else
                    {
                        // Anchors are listed by ascending Id, each showing its DuebelNummer,
                        // separated by commas with none after the last. For example, Id 2 with
                        // number 3 and Id 0 with number 1 print as "1, 3".
                        var temp = betonausbruch[i].DuebelGruppe.OrderBy(t => t.Id);
                        for (int nr = 0; nr < betonausbruch[i].DuebelGruppe.Count(); nr++)
                        {
                            newParagraph.AddText(temp.ElementAt(nr).DuebelNummer.ToString());
                            if (nr < (betonausbruch[i].DuebelGruppe.Count() - 1))
                            {
                                newParagraph.AddText(", ");
                            }
                        }
                    }
                }
                newParagraph = tableRow.Cells[fixedCellPosition].AddParagraph();
                fixedCellPosition++;
                newParagraph.AddText(betonausbruch[i].FEd.ToString("0.00"));
                newParagraph = tableRow.Cells[fixedCellPosition].AddParagraph();
                fixedCellPosition++;
                newParagraph.AddText(betonausbruch[i].FRd.ToString("0.00"));
                // VRk,cp is computed here rather than read: FRk times the anchor's Av_k8. For
                // example, FRk 12.50 with k8 2.00 gives 25.00. The next two cells print k8 and
                // FRk, so the row shows the product and both of its factors.
                double pryoutHerRkCp = betonausbruch[i].FRk * MainWindow.mainViewModel.SelectedAnchor.Av_k8;
                newParagraph = tableRow.Cells[fixedCellPosition].AddParagraph();
                fixedCellPosition++;
                newParagraph.AddText(pryoutHerRkCp.ToString("0.00"));
                newParagraph = tableRow.Cells[fixedCellPosition].AddParagraph();
                fixedCellPosition++;
                newParagraph.AddText(MainWindow.mainViewModel.SelectedAnchor.Av_k8.ToString("0.00"));
                newParagraph = tableRow.Cells[fixedCellPosition].AddParagraph();
                fixedCellPosition++;
                newParagraph.AddText(betonausbruch[i].FRk.ToString("0.00"));
                newParagraph = tableRow.Cells[fixedCellPosition].AddParagraph();
                fixedCellPosition++;
                // The M,c factor column shows the single GammaMcp value of the result, repeated on
                // every row.
                newParagraph.AddText(printingEinwirkung.Ergebnis.GammaMcp.ToString("0.00"));
                newParagraph = tableRow.Cells[fixedCellPosition].AddParagraph();
                fixedCellPosition++;
                // The style suffix "B" marks the governing row. It is set when the entry's
                // NameMassgLF equals that of MassgPryoutHerausziehenGesamt and dEquals reports
                // StatusFd equal to the result's StatusVdcp. More than one row can qualify if
                // several share both values.
                string boldLetters = "";
                if (printingEinwirkung.Ergebnis.MassgPryoutHerausziehenGesamt.NameMassgLF == betonausbruch[i].NameMassgLF && dEquals(printingEinwirkung.Ergebnis.StatusVdcp, betonausbruch[i].StatusFd))
                {
                    boldLetters = "B";
                }
                // A utilization above 1 uses the "red" style and 1 or less uses "black", so one of
                // four style names such as "redB" results. For example, 1.045 prints "1.045" in
                // red, while exactly 1.000 stays black.
                if (betonausbruch[i].StatusFd > 1)
                {
                    newParagraph.AddFormattedText(betonausbruch[i].StatusFd.ToString("0.000"), "red" + boldLetters);
                }
                else
                {
                    newParagraph.AddFormattedText(betonausbruch[i].StatusFd.ToString("0.000"), "black" + boldLetters);
                }
            }
            // The footnote row is added only when at least one group got a superscript marker.
            if (ankerereihenOrdnung.Count() > 0)
            {
                tableRow = table.AddRow();
                // MergeRight = 12 spans columns 0 to 12, so the wide last column stays outside the
                // footnote cell.
                tableRow.Cells[0].MergeRight = 12;
                newParagraph = tableRow.Cells[0].AddParagraph();
                for (int j = 0; j < ankerereihenOrdnung.Count(); j++)
                {
                    // Each footnote repeats the marker "k) ", the Anker_Nr label and the group's
                    // anchor numbers in Id order. A tab separates it from the next footnote.
                    newParagraph.AddFormattedText((ankerereihenOrdnung[j] + 1).ToString() + ") ", "hoch");
                    newParagraph.AddText(PrintLanguage["Anker_Nr"].ToString() + " ");
                    var temp = betonausbruch[ankerereihenOrdnung[j]].DuebelGruppe.OrderBy(t => t.Id);
                    for (int nr = 0; nr < betonausbruch[ankerereihenOrdnung[j]].DuebelGruppe.Count(); nr++)
                    {
                        newParagraph.AddText(temp.ElementAt(nr).DuebelNummer.ToString());
                        if (nr < (betonausbruch[ankerereihenOrdnung[j]].DuebelGruppe.Count() - 1))
                        {
                            newParagraph.AddText(", ");
                        }
                    }
                    newParagraph.AddTab();
                }
                // The list is emptied after printing; no later block reads it.
                ankerereihenOrdnung.Clear();
            }

            // A 2mm spacer row before the second block.
            tableRow = table.AddRow();
            tableRow.Height = (MigraDoc.DocumentObjectModel.Unit)"2mm";
            tableRow.HeightRule = MigraDoc.DocumentObjectModel.Tables.RowHeightRule.Exactly;

            // The second block lists the per-group factors of NRk,p: Gruppe when there are several
            // anchors, N0Rk,p and six factors. The a,h column follows under the Aplus/Biegung
            // test, a,gap and a,eq,N,p under Id 1, and the two d columns for Leistungskat 2. In
            // the fullest case that is 13 cells at positions 1 to 13, the last one in the wide
            // column.
            fixedCellPosition = 1;
            tableRow = table.AddRow();
            if (MainWindow.mainViewModel.DuebelListe.Count() > 1)
            {
                newParagraph = tableRow.Cells[fixedCellPosition].AddParagraph();
                tableRow.Cells[fixedCellPosition].Borders.Bottom.Visible = true;
                fixedCellPosition++;
                newParagraph.AddText(PrintLanguage["Gruppe"].ToString());
            }
            newParagraph = tableRow.Cells[fixedCellPosition].AddParagraph();
            tableRow.Cells[fixedCellPosition].Borders.Bottom.Visible = true;
            fixedCellPosition++;
            newParagraph.AddText("N");
            newParagraph.AddFormattedText("0", "hoch");
            newParagraph.AddFormattedText("Rk,p" + indicesEinwirkung, "tief");
            newParagraph.AddText(" [" + PrintLanguage["kN"].ToString() + "]");
            newParagraph = tableRow.Cells[fixedCellPosition].AddParagraph();
            tableRow.Cells[fixedCellPosition].Borders.Bottom.Visible = true;
            fixedCellPosition++;
            newParagraph.AddFormattedText("y", "symbol");
            newParagraph.AddFormattedText("A,Np" + indicesEinwirkung, "tief");
            newParagraph = tableRow.Cells[fixedCellPosition].AddParagraph();
            tableRow.Cells[fixedCellPosition].Borders.Bottom.Visible = true;
            fixedCellPosition++;
            newParagraph.AddFormattedText("y", "symbol");
            newParagraph.AddFormattedText("g,Np" + indicesEinwirkung, "tief");
            newParagraph = tableRow.Cells[fixedCellPosition].AddParagraph();
            tableRow.Cells[fixedCellPosition].Borders.Bottom.Visible = true;
            fixedCellPosition++;
            newParagraph.AddFormattedText("y", "symbol");
            newParagraph.AddFormattedText("s,Np" + indicesEinwirkung, "tief");
            newParagraph = tableRow.Cells[fixedCellPosition].AddParagraph();
            tableRow.Cells[fixedCellPosition].Borders.Bottom.Visible = true;
            fixedCellPosition++;
            newParagraph.AddFormattedText("y", "symbol");
            newParagraph.AddFormattedText("re,N" + indicesEinwirkung, "tief");
            newParagraph = tableRow.Cells[fixedCellPosition].AddParagraph();
            tableRow.Cells[fixedCellPosition].Borders.Bottom.Visible = true;
            fixedCellPosition++;
            newParagraph.AddFormattedText("y", "symbol");
            newParagraph.AddFormattedText("ec,Np,x" + indicesEinwirkung, "tief");
            newParagraph = tableRow.Cells[fixedCellPosition].AddParagraph();
            tableRow.Cells[fixedCellPosition].Borders.Bottom.Visible = true;
            fixedCellPosition++;
            newParagraph.AddFormattedText("y", "symbol");
            newParagraph.AddFormattedText("ec,Np,y" + indicesEinwirkung, "tief");
            // This test must stay identical to the one in the data loop; otherwise the a,h value
            // would shift under the wrong heading.
            if (printingEinwirkung.Ergebnis.CalcMethTyp == "Aplus" && printingEinwirkung.Ergebnis.BoolCalcBiegung == true)
            {
                newParagraph = tableRow.Cells[fixedCellPosition].AddParagraph();
                tableRow.Cells[fixedCellPosition].Borders.Bottom.Visible = true;
                fixedCellPosition++;
                newParagraph.AddFormattedText("a", "symbol");
                newParagraph.AddFormattedText("h", "tief");
            }
            // Both seismic tests here must match those in the data loop below, for the same
            // column-alignment reason.
            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
            {
                newParagraph = tableRow.Cells[fixedCellPosition].AddParagraph();
                tableRow.Cells[fixedCellPosition].Borders.Bottom.Visible = true;
                fixedCellPosition++;
                newParagraph.AddFormattedText("a", "symbol");
                newParagraph.AddFormattedText("gap", "tief");
                newParagraph = tableRow.Cells[fixedCellPosition].AddParagraph();
                tableRow.Cells[fixedCellPosition].Borders.Bottom.Visible = true;
                fixedCellPosition++;
                newParagraph.AddFormattedText("a", "symbol");
                newParagraph.AddFormattedText("eq,N,p", "tief");
                if (ivm.SelectedSeismLeistungskat.Id == 2)
                {
                    newParagraph = tableRow.Cells[fixedCellPosition].AddParagraph();
                    tableRow.Cells[fixedCellPosition].Borders.Bottom.Visible = true;
                    fixedCellPosition++;
                    newParagraph.AddFormattedText("d", "symbol");
                    newParagraph.AddFormattedText("V,req", "tief");
                    newParagraph = tableRow.Cells[fixedCellPosition].AddParagraph();
                    tableRow.Cells[fixedCellPosition].Borders.Bottom.Visible = true;
                    fixedCellPosition++;
                    newParagraph.AddFormattedText("d", "symbol");
                    newParagraph.AddFormattedText("V,eq(DLS)", "tief");
                }
            }

            // Most values come from each entry. The conditional cells come from global sources
            // instead: AlphaH, AlphaGap, AlphaEqVcpp and DeltaV from the result and Av_deltaVeq
            // from the anchor, so they repeat unchanged on every row.
            for (int i = 0; i < betonausbruch.Count(); i++)
            {
                fixedCellPosition = 1;
                tableRow = table.AddRow();
                if (MainWindow.mainViewModel.DuebelListe.Count() > 1)
                {
                    newParagraph = tableRow.Cells[fixedCellPosition].AddParagraph();
                    fixedCellPosition++;
                    newParagraph.AddText((i + 1).ToString());
                }
                newParagraph = tableRow.Cells[fixedCellPosition].AddParagraph();
                fixedCellPosition++;
                newParagraph.AddText(betonausbruch[i].F0Rkp.ToString("0.00"));
                newParagraph = tableRow.Cells[fixedCellPosition].AddParagraph();
                fixedCellPosition++;
                newParagraph.AddText(betonausbruch[i].Psi_A.ToString("0.00"));
                newParagraph = tableRow.Cells[fixedCellPosition].AddParagraph();
                fixedCellPosition++;
                newParagraph.AddText(betonausbruch[i].Psi_gN.ToString("0.00"));
                newParagraph = tableRow.Cells[fixedCellPosition].AddParagraph();
                fixedCellPosition++;
                newParagraph.AddText(betonausbruch[i].Psi_s.ToString("0.00"));
                newParagraph = tableRow.Cells[fixedCellPosition].AddParagraph();
                fixedCellPosition++;
                newParagraph.AddText(betonausbruch[i].Psi_re.ToString("0.00"));
                newParagraph = tableRow.Cells[fixedCellPosition].AddParagraph();
                fixedCellPosition++;
                newParagraph.AddText(betonausbruch[i].Psi_ecx.ToString("0.00"));
                newParagraph = tableRow.Cells[fixedCellPosition].AddParagraph();
                fixedCellPosition++;
                newParagraph.AddText(betonausbruch[i].Psi_ecy.ToString("0.00"));
                // AlphaGap is printed with one decimal and the other conditional values with two.
                if (printingEinwirkung.Ergebnis.CalcMethTyp == "Aplus" && printingEinwirkung.Ergebnis.BoolCalcBiegung == true)
                {
                    newParagraph = tableRow.Cells[fixedCellPosition].AddParagraph();
                    fixedCellPosition++;
                    newParagraph.AddText(printingEinwirkung.Ergebnis.AlphaH.ToString("0.00"));
                }
                if (printingEinwirkung.SelectedEinwirkung.Id == 1)
                {
                    newParagraph = tableRow.Cells[fixedCellPosition].AddParagraph();
                    fixedCellPosition++;
                    newParagraph.AddText(printingEinwirkung.Ergebnis.AlphaGap.ToString("0.0"));
                    newParagraph = tableRow.Cells[fixedCellPosition].AddParagraph();
                    fixedCellPosition++;
                    newParagraph.AddText(printingEinwirkung.Ergebnis.AlphaEqVcpp.ToString("0.00"));
                    if (ivm.SelectedSeismLeistungskat.Id == 2)
                    {
                        newParagraph = tableRow.Cells[fixedCellPosition].AddParagraph();
                        fixedCellPosition++;
                        newParagraph.AddText(printingEinwirkung.Ergebnis.DeltaV.ToString("0.00"));
                        newParagraph = tableRow.Cells[fixedCellPosition].AddParagraph();
                        fixedCellPosition++;
                        newParagraph.AddText(MainWindow.mainViewModel.SelectedAnchor.Av_deltaVeq.ToString("0.00"));
                    }
                }
            }

            // A 2mm spacer row before the third block.
            tableRow = table.AddRow();
            tableRow.Height = (MigraDoc.DocumentObjectModel.Unit)"2mm";
            tableRow.HeightRule = MigraDoc.DocumentObjectModel.Tables.RowHeightRule.Exactly;

            // The third block holds geometry and bond inputs per group: the two areas, the Rk,c
            // bond value, the g,Np base value, spacing s, the optional edge distance c, the
            // eccentricities, and the three optional primed values. A line break puts each unit,
            // looked up in PrintLanguage, under its symbol.
            fixedCellPosition = 1;
            tableRow = table.AddRow();
            if (MainWindow.mainViewModel.DuebelListe.Count() > 1)
            {
                newParagraph = tableRow.Cells[fixedCellPosition].AddParagraph();
                tableRow.Cells[fixedCellPosition].Borders.Bottom.Visible = true;
                fixedCellPosition++;
                newParagraph.AddText(PrintLanguage["Gruppe"].ToString());
            }
            newParagraph = tableRow.Cells[fixedCellPosition].AddParagraph();
            tableRow.Cells[fixedCellPosition].Borders.Bottom.Visible = true;
            fixedCellPosition++;
            newParagraph.AddText("A");
            newParagraph.AddFormattedText("p,N" + indicesEinwirkung, "tief");
            newParagraph.AddLineBreak();
            newParagraph.AddText("[" + PrintLanguage["mm2"].ToString() + "]");
            newParagraph = tableRow.Cells[fixedCellPosition].AddParagraph();
            tableRow.Cells[fixedCellPosition].Borders.Bottom.Visible = true;
            fixedCellPosition++;
            newParagraph.AddText("A");
            newParagraph.AddFormattedText("0", "hoch");
            newParagraph.AddFormattedText("p,N" + indicesEinwirkung, "tief");
            newParagraph.AddLineBreak();
            newParagraph.AddText("[" + PrintLanguage["mm2"].ToString() + "]");
            newParagraph = tableRow.Cells[fixedCellPosition].AddParagraph();
            tableRow.Cells[fixedCellPosition].Borders.Bottom.Visible = true;
            fixedCellPosition++;
            newParagraph.AddFormattedText("t", "symbol");
            newParagraph.AddFormattedText("Rk,c" + indicesEinwirkung, "tief");
            newParagraph.AddLineBreak();
            newParagraph.AddText("[" + PrintLanguage["Nmm2"].ToString() + "]");
            newParagraph = tableRow.Cells[fixedCellPosition].AddParagraph();
            tableRow.Cells[fixedCellPosition].Borders.Bottom.Visible = true;
            fixedCellPosition++;
            newParagraph.AddFormattedText("y", "symbol");
            newParagraph.AddFormattedText("0", "hoch");
            newParagraph.AddFormattedText("g,Np" + indicesEinwirkung, "tief");
            newParagraph = tableRow.Cells[fixedCellPosition].AddParagraph();
            tableRow.Cells[fixedCellPosition].Borders.Bottom.Visible = true;
            fixedCellPosition++;
            newParagraph.AddText("s");
            newParagraph.AddLineBreak();
            newParagraph.AddText("[" + PrintLanguage["mm"].ToString() + "]");
            // The c column appears only when the edge scan set its flag, matching the choice of
            // the s,Np formula above.
            if (nachAchseCcrStrich == true)
            {
                newParagraph = tableRow.Cells[fixedCellPosition].AddParagraph();
                tableRow.Cells[fixedCellPosition].Borders.Bottom.Visible = true;
                fixedCellPosition++;
                newParagraph.AddText("c");
                newParagraph.AddLineBreak();
                newParagraph.AddText("[" + PrintLanguage["mm"].ToString() + "]");
            }
            newParagraph = tableRow.Cells[fixedCellPosition].AddParagraph();
            tableRow.Cells[fixedCellPosition].Borders.Bottom.Visible = true;
            fixedCellPosition++;
            newParagraph.AddText("e");
            newParagraph.AddFormattedText("Vp,x" + indicesEinwirkung, "tief");
            newParagraph.AddLineBreak();
            newParagraph.AddText("[" + PrintLanguage["mm"].ToString() + "]");
            newParagraph = tableRow.Cells[fixedCellPosition].AddParagraph();
            tableRow.Cells[fixedCellPosition].Borders.Bottom.Visible = true;
            fixedCellPosition++;
            newParagraph.AddText("e");
            newParagraph.AddFormattedText("Vp,y" + indicesEinwirkung, "tief");
            newParagraph.AddLineBreak();
            newParagraph.AddText("[" + PrintLanguage["mm"].ToString() + "]");
            // hefStrich adds three primed columns. With the c column present this block reaches 12
            // cells, positions 1 to 12.
            if (hefStrich == true)
            {
                newParagraph = tableRow.Cells[fixedCellPosition].AddParagraph();
                tableRow.Cells[fixedCellPosition].Borders.Bottom.Visible = true;
                fixedCellPosition++;
                newParagraph.AddText("h'");
                newParagraph.AddFormattedText("ef" + indicesEinwirkung, "tief");
                newParagraph.AddLineBreak();
                newParagraph.AddText("[" + PrintLanguage["mm"].ToString() + "]");
                newParagraph = tableRow.Cells[fixedCellPosition].AddParagraph();
                tableRow.Cells[fixedCellPosition].Borders.Bottom.Visible = true;
                fixedCellPosition++;
                newParagraph.AddText("c'");
                newParagraph.AddFormattedText("cr,Np" + indicesEinwirkung, "tief");
                newParagraph.AddLineBreak();
                newParagraph.AddText("[" + PrintLanguage["mm"].ToString() + "]");
                newParagraph = tableRow.Cells[fixedCellPosition].AddParagraph();
                tableRow.Cells[fixedCellPosition].Borders.Bottom.Visible = true;
                fixedCellPosition++;
                newParagraph.AddText("s'");
                newParagraph.AddFormattedText("cr,Np" + indicesEinwirkung, "tief");
                newParagraph.AddLineBreak();
                newParagraph.AddText("[" + PrintLanguage["mm"].ToString() + "]");
            }
            // One row per entry, in the same sorted order and with the same group numbers as the
            // earlier blocks.
            for (int i = 0; i < betonausbruch.Count(); i++)
            {
                fixedCellPosition = 1;
                tableRow = table.AddRow();
                if (MainWindow.mainViewModel.DuebelListe.Count() > 1)
                {
                    newParagraph = tableRow.Cells[fixedCellPosition].AddParagraph();
                    fixedCellPosition++;
                    newParagraph.AddText((i + 1).ToString());
                }
                newParagraph = tableRow.Cells[fixedCellPosition].AddParagraph();
                fixedCellPosition++;
                // The area is first rounded to one decimal and then formatted without decimals.
                // For example, 12345.46 becomes 12345.5 and prints as "12346".
                newParagraph.AddText(Math.Round(betonausbruch[i].AN, 1).ToString("0"));
                newParagraph = tableRow.Cells[fixedCellPosition].AddParagraph();
                fixedCellPosition++;
                newParagraph.AddText(Math.Round(betonausbruch[i].A0N, 1).ToString("0"));
                newParagraph = tableRow.Cells[fixedCellPosition].AddParagraph();
                fixedCellPosition++;
                newParagraph.AddText(betonausbruch[i].Tau_rkc.ToString("0.0"));
                newParagraph = tableRow.Cells[fixedCellPosition].AddParagraph();
                fixedCellPosition++;
                newParagraph.AddText(betonausbruch[i].Psi_0gN.ToString("0.00"));
                newParagraph = tableRow.Cells[fixedCellPosition].AddParagraph();
                fixedCellPosition++;
                newParagraph.AddText(betonausbruch[i].SMittel.ToString("0.0"));
                if (nachAchseCcrStrich == true)
                {
                    newParagraph = tableRow.Cells[fixedCellPosition].AddParagraph();
                    fixedCellPosition++;
                    newParagraph.AddText(betonausbruch[i].CMin.ToString("0.0"));
                }
                newParagraph = tableRow.Cells[fixedCellPosition].AddParagraph();
                fixedCellPosition++;
                newParagraph.AddText(betonausbruch[i].Dist_ex.ToString("0.0"));
                newParagraph = tableRow.Cells[fixedCellPosition].AddParagraph();
                fixedCellPosition++;
                newParagraph.AddText(betonausbruch[i].Dist_ey.ToString("0.0"));
                if (hefStrich == true)
                {
                    newParagraph = tableRow.Cells[fixedCellPosition].AddParagraph();
                    fixedCellPosition++;
                    // The "0.#" format shows a decimal only when one is present, so 85 prints "85"
                    // and 85.5 prints "85.5".
                    newParagraph.AddText(betonausbruch[i].HefStrich.ToString("0.#"));
                    newParagraph = tableRow.Cells[fixedCellPosition].AddParagraph();
                    fixedCellPosition++;
                    newParagraph.AddText(betonausbruch[i].CcrStrich.ToString("0.0"));
                    newParagraph = tableRow.Cells[fixedCellPosition].AddParagraph();
                    fixedCellPosition++;
                    newParagraph.AddText(betonausbruch[i].ScrStrich.ToString("0.0"));
                }
            }

            // A 2mm spacer row before the fourth block.
            tableRow = table.AddRow();
            tableRow.Height = (MigraDoc.DocumentObjectModel.Unit)"2mm";
            tableRow.HeightRule = MigraDoc.DocumentObjectModel.Tables.RowHeightRule.Exactly;

            // The fourth block has one header row and a single data row of values shared by all
            // groups. The cells are the sus factor and its base value, both bond values, k3, fck,
            // the C factor, d, hef, ccr,Np and scr,Np.
            fixedCellPosition = 1;
            tableRow = table.AddRow();
            if (MainWindow.mainViewModel.DuebelListe.Count() > 1)
            {
                newParagraph = tableRow.Cells[fixedCellPosition].AddParagraph();
                tableRow.Cells[fixedCellPosition].Borders.Bottom.Visible = true;
                fixedCellPosition++;
                newParagraph.AddText(PrintLanguage["Gruppe"].ToString());
            }
            newParagraph = tableRow.Cells[fixedCellPosition].AddParagraph();
            tableRow.Cells[fixedCellPosition].Borders.Bottom.Visible = true;
            fixedCellPosition++;
            newParagraph.AddFormattedText("y", "symbol");
            newParagraph.AddFormattedText("sus" + indicesEinwirkung, "tief");
            newParagraph = tableRow.Cells[fixedCellPosition].AddParagraph();
            tableRow.Cells[fixedCellPosition].Borders.Bottom.Visible = true;
            fixedCellPosition++;
            newParagraph.AddFormattedText("y", "symbol");
            newParagraph.AddFormattedText("0", "hoch");
            newParagraph.AddFormattedText("sus" + indicesEinwirkung, "tief");
            newParagraph = tableRow.Cells[fixedCellPosition].AddParagraph();
            tableRow.Cells[fixedCellPosition].Borders.Bottom.Visible = true;
            fixedCellPosition++;
            // Both the cr and ucr bond columns are shown whatever the concrete state, whereas the
            // formulas print only one of the two.
            newParagraph.AddFormattedText("t", "symbol");
            newParagraph.AddFormattedText("Rk,cr" + indicesEinwirkung, "tief");
            newParagraph.AddLineBreak();
            newParagraph.AddText("[" + PrintLanguage["Nmm2"].ToString() + "]");
            newParagraph = tableRow.Cells[fixedCellPosition].AddParagraph();
            tableRow.Cells[fixedCellPosition].Borders.Bottom.Visible = true;
            fixedCellPosition++;
            newParagraph.AddFormattedText("t", "symbol");
            newParagraph.AddFormattedText("Rk,ucr" + indicesEinwirkung, "tief");
            newParagraph.AddLineBreak();
            newParagraph.AddText("[" + PrintLanguage["Nmm2"].ToString() + "]");
            newParagraph = tableRow.Cells[fixedCellPosition].AddParagraph();
            tableRow.Cells[fixedCellPosition].Borders.Bottom.Visible = true;
            fixedCellPosition++;
            newParagraph.AddText("k");
            newParagraph.AddFormattedText("3", "tief");
            newParagraph = tableRow.Cells[fixedCellPosition].AddParagraph();
            tableRow.Cells[fixedCellPosition].Borders.Bottom.Visible = true;
            fixedCellPosition++;
            newParagraph.AddText("f");
            newParagraph.AddFormattedText("ck" + indicesEinwirkung, "tief");
            newParagraph.AddLineBreak();
            newParagraph.AddText("[" + PrintLanguage["Nmm2"].ToString() + "]");
            newParagraph = tableRow.Cells[fixedCellPosition].AddParagraph();
            tableRow.Cells[fixedCellPosition].Borders.Bottom.Visible = true;
            fixedCellPosition++;
            newParagraph.AddFormattedText("y", "symbol");
            newParagraph.AddFormattedText("C", "tief");
            newParagraph = tableRow.Cells[fixedCellPosition].AddParagraph();
            tableRow.Cells[fixedCellPosition].Borders.Bottom.Visible = true;
            fixedCellPosition++;
            newParagraph.AddText("d");
            newParagraph.AddLineBreak();
            newParagraph.AddText("[" + PrintLanguage["mm"].ToString() + "]");
            newParagraph = tableRow.Cells[fixedCellPosition].AddParagraph();
            tableRow.Cells[fixedCellPosition].Borders.Bottom.Visible = true;
            fixedCellPosition++;
            newParagraph.AddText("h");
            newParagraph.AddFormattedText("ef", "tief");
            newParagraph.AddLineBreak();
            newParagraph.AddText("[" + PrintLanguage["mm"].ToString() + "]");
            newParagraph = tableRow.Cells[fixedCellPosition].AddParagraph();
            tableRow.Cells[fixedCellPosition].Borders.Bottom.Visible = true;
            fixedCellPosition++;
            newParagraph.AddText("c");
            newParagraph.AddFormattedText("cr,Np" + indicesEinwirkung, "tief");
            newParagraph.AddLineBreak();
            newParagraph.AddText("[" + PrintLanguage["mm"].ToString() + "]");
            newParagraph = tableRow.Cells[fixedCellPosition].AddParagraph();
            tableRow.Cells[fixedCellPosition].Borders.Bottom.Visible = true;
            fixedCellPosition++;
            newParagraph.AddText("s");
            newParagraph.AddFormattedText("cr,Np" + indicesEinwirkung, "tief");
            newParagraph.AddLineBreak();
            newParagraph.AddText("[" + PrintLanguage["mm"].ToString() + "]");

            // The single data row for the whole calculation; it starts at column 1 like the rows
            // of the other blocks.
            fixedCellPosition = 1;
            tableRow = table.AddRow();
            if (MainWindow.mainViewModel.DuebelListe.Count() > 1)
            {
                newParagraph = tableRow.Cells[fixedCellPosition].AddParagraph();
                fixedCellPosition++;
                // The group cell covers every group. More than four entries print a range such as
                // "1 - 5"; otherwise the positions are listed, so three entries give "1, 2, 3".
                if (betonausbruch.Count() > 4)
                {
                    newParagraph.AddText("1 - " + betonausbruch.Count().ToString());
                }
                else
                {
                    for (int i = 0; i < betonausbruch.Count(); i++)
                    {
                        newParagraph.AddText((i + 1).ToString());
                        if (i < (betonausbruch.Count() - 1))
                        {
                            newParagraph.AddText(", ");
                        }
                    }
                }
            }
            newParagraph = tableRow.Cells[fixedCellPosition].AddParagraph();
            fixedCellPosition++;
            newParagraph.AddText(printingEinwirkung.Ergebnis.PsiSus.ToString("0.00"));
            newParagraph = tableRow.Cells[fixedCellPosition].AddParagraph();
            fixedCellPosition++;
            // The anchor's Av_psi0sus values are indexed by SelectedTempBereich, so the base sus
            // value follows the selected range.
            newParagraph.AddText(MainWindow.mainViewModel.SelectedAnchor.Av_psi0sus[MainWindow.mainViewModel.SelectedTempBereich].ToString("0.00"));
            newParagraph = tableRow.Cells[fixedCellPosition].AddParagraph();
            fixedCellPosition++;
            newParagraph.AddText(printingEinwirkung.Ergebnis.TauRkcr.ToString("0.0"));
            newParagraph = tableRow.Cells[fixedCellPosition].AddParagraph();
            fixedCellPosition++;
            newParagraph.AddText(printingEinwirkung.Ergebnis.TauRkucr.ToString("0.0"));
            newParagraph = tableRow.Cells[fixedCellPosition].AddParagraph();
            fixedCellPosition++;
            newParagraph.AddText(printingEinwirkung.Ergebnis.K3.ToString("0.0"));
            newParagraph = tableRow.Cells[fixedCellPosition].AddParagraph();
            fixedCellPosition++;
            // fck uses "0.#", so a whole number such as 25 prints without a decimal.
            newParagraph.AddText(printingEinwirkung.Ergebnis.Fck.ToString("0.#"));
            newParagraph = tableRow.Cells[fixedCellPosition].AddParagraph();
            fixedCellPosition++;
            newParagraph.AddText(printingEinwirkung.Ergebnis.PsiC.ToString("0.00"));
            newParagraph = tableRow.Cells[fixedCellPosition].AddParagraph();
            fixedCellPosition++;
            // The d column prints the anchor's Av_dA_Bohrloch, and the hef column prints
            // SelectedHef. Neither uses a per-entry value, so the primed depth appears only in the
            // third block.
            newParagraph.AddText(MainWindow.mainViewModel.SelectedAnchor.Av_dA_Bohrloch.ToString("0.#"));
            newParagraph = tableRow.Cells[fixedCellPosition].AddParagraph();
            fixedCellPosition++;
            newParagraph.AddText(MainWindow.mainViewModel.SelectedAnchor.SelectedHef.ToString("0.#"));
            newParagraph = tableRow.Cells[fixedCellPosition].AddParagraph();
            fixedCellPosition++;
            newParagraph.AddText(printingEinwirkung.Ergebnis.CcrNp.ToString("0.0"));
            newParagraph = tableRow.Cells[fixedCellPosition].AddParagraph();
            fixedCellPosition++;
            newParagraph.AddText(printingEinwirkung.Ergebnis.ScrNp.ToString("0.0"));
            // The drawing row is added only when SelectedLaengeAusdruck.Id is 2.
            if (MainWindow.mainViewModel.SelectedLaengeAusdruck.Id == 2)
            {
                tableRow = table.AddRow();
                tableRow.Height = (MigraDoc.DocumentObjectModel.Unit)"2mm";
                tableRow.HeightRule = MigraDoc.DocumentObjectModel.Tables.RowHeightRule.Exactly;

                tableRow = table.AddRow();
                int position = 1;
                List<System.Windows.Media.PathGeometry> geometry = new List<System.Windows.Media.PathGeometry>();
                // With several groups, only the last PathFlaechen geometry of each group is drawn.
                // With one group, its whole list of geometries is passed on.
                if (betonausbruch.Count() > 1)
                {
                    for (int i = 0; i < betonausbruch.Count(); i++)
                    {
                        geometry.Add(betonausbruch[i].PathFlaechen.Last());
                    }
                }
                else
                {
                    geometry = betonausbruch[0].PathFlaechen;
                }
                // Cell 1 merges one cell to the right, so the image cell spans columns 1 and 2.
                tableRow.Cells[1].MergeRight = 1;
                // The drawing height is 132 by default. With more than three anchors it becomes 96
                // + 12 per anchor: 5 anchors give 156, and 3 anchors would also give 132, so the
                // two rules meet.
                double tableHeight = 132;
                if (MainWindow.mainViewModel.DuebelListe.Count() > 3)
                {
                    tableHeight = 96 + MainWindow.mainViewModel.DuebelListe.Count() * 12;
                }
                tableRow.VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;
                newParagraph = tableRow.Cells[position].AddParagraph();
                // 30mm converted to points, about 85 pt. It is used only in the sizing decision
                // below.
                var imageSize = (double)(MigraDoc.DocumentObjectModel.Unit)"30mm";
                // getPictureFlaeche returns image bytes for the given width, height and
                // geometries. The bytes are Base64-encoded and embedded through MigraDoc's
                // "base64:" image source, so no file is written. The width passed is the last
                // column's width minus 20.
                var image = newParagraph.AddImage("base64:" + Convert.ToBase64String(getPictureFlaeche(0, tableWidthRest - 20, tableHeight, geometry, true)));
                // The image is resized only when ivm.SelectedAnkerPlatte.Id is positive and not
                // 30000. In every other case MigraDoc keeps the image's own size.
                if (ivm.SelectedAnkerPlatte.Id != 30000 && ivm.SelectedAnkerPlatte.Id > 0)
                {
                    // The plate's DimxText / DimyText ratio is compared with (imageSize − 20) /
                    // tableHeight. For example, (85.04 − 20) / 132 ≈ 0.49, so a 300 × 200 plate
                    // (ratio 1.5) is wider and gets a fixed width of about 65 pt; a narrower plate
                    // gets height tableHeight instead.
                    if ((ivm.DimxText / ivm.DimyText) > (imageSize - 20) / tableHeight)
                    {
                        image.Width = imageSize - 20;
                    }
                    else
                    {
                        image.Height = tableHeight;
                    }
                    // Locking the aspect ratio lets MigraDoc derive the unset dimension from the
                    // one fixed above, so the drawing is not distorted.
                    image.LockAspectRatio = true;
                }
            }
            // KeepWith on the first row asks MigraDoc to keep it on the same page as every row
            // after it. Set last, it counts all rows, including the optional footnote and drawing
            // rows.
            firstRow.KeepWith = table.Rows.Count - 1;
        }         
    }
}
