/*
 * Appends three more report tables to the document's last section: tension checks for the dynamic
 * case, static shear checks, and the steel shear check for the dynamic case. Like the tension and
 * stiffness tables, each method reads the current load case and its Ergebnis from
 * printingEinwirkung, labels from PrintLanguage and the border flag tableVisible, and only adds
 * content to the document. The two dynamic tables use ten columns, adding a narrow spacer and a ψ
 * factor column so that each row shows load, factor, resistance and utilisation. The static shear
 * table keeps the eight-column layout. In every table the first column takes whatever is left of
 * the usable width after 120mm of fixed columns.
 */
using AnchorDesign.Backend;
using AnchorDesign.View.Styles;
using AnchorDesign.View.ViewModels;
using MigraDoc.DocumentObjectModel;
using MigraDoc.DocumentObjectModel.Tables;
using MigraDoc.Rendering;
using Microsoft.Win32;
using PdfSharp.Pdf;
using System.Windows;
using System.Drawing.Imaging;
using System.Drawing;
using MigraDoc.DocumentObjectModel.Shapes;
using System.Windows.Controls;
using MigraDoc.DocumentObjectModel.Fields;
using MigraDoc.DocumentObjectModel.Shapes.Charts;
using Color = System.Windows.Media.Color;

namespace AnchorDesign.View.Views
{
    /// <summary>
    /// Interaction logic for DruckEditor.xaml
    /// </summary>
    public partial class DruckEditor : Window
    {
        #region PrintData
        /// <summary>
        /// Builds the dynamic tension table: a header, then steel failure, concrete cone, pull-out
        /// and splitting rows. The subscripts never carry a load case suffix. The steel resistance,
        /// and for one anchor type the pull-out resistance, is read from arrays at index
        /// MassgZugNr, which must lie inside those arrays or the access throws.
        /// </summary>
        public static void print222_OverviewTension_Dyna(Document document)
        {
            // The page width minus both margins is computed as a plain double and is used only to
            // size the first column.
            double usableWidth = (double)document.LastSection.PageSetup.PageWidth - (double)document.LastSection.PageSetup.LeftMargin - document.LastSection.PageSetup.RightMargin;
            // suffix is never reassigned in this method, so every "+ suffix" below appends
            // nothing.
            string suffix = "";

            Table table22 = document.LastSection.AddTable();
            table22.Borders.Visible = tableVisible;
            table22.TopPadding = 2;
            table22.BottomPadding = 2;
            table22.Format.Font.Size = 8;

            Column col5 = table22.AddColumn();
            col5.Width = "120mm";
            double fixedWidth = usableWidth - col5.Width;
            // The nine fixed columns add up to 1+14+10+20+20+15+15+20+5 = 120mm. With 170mm of
            // usable width, the first column gets 50mm.
            col5.Width = fixedWidth;
            col5.Format.Alignment = ParagraphAlignment.Left;

            // In the header this 1mm column starts the merged heading. In the data rows it stays
            // empty.
            col5 = table22.AddColumn();
            col5.Width = "1mm";
            col5.Format.Alignment = ParagraphAlignment.Center;

            // Columns 2, 3 and 4 hold the left side of the inequality, the "≤" sign and the
            // right-hand formula.
            col5 = table22.AddColumn();
            col5.Width = "14mm";
            col5.Format.Alignment = ParagraphAlignment.Right;

            col5 = table22.AddColumn();
            col5.Width = "10mm";
            col5.Format.Alignment = ParagraphAlignment.Center;

            // Columns 5 to 8 hold ΔN_Ed, the ψ factor, ΔN_Rd and the utilisation. Column 9 stays
            // empty in every row.
            col5 = table22.AddColumn();
            col5.Width = "20mm";
            col5.Format.Alignment = ParagraphAlignment.Right;

            col5 = table22.AddColumn();
            col5.Width = "20mm";
            col5.Format.Alignment = ParagraphAlignment.Right;

            col5 = table22.AddColumn();
            col5.Width = "15mm";
            col5.Format.Alignment = ParagraphAlignment.Right;

            col5 = table22.AddColumn();
            col5.Width = "15mm";
            col5.Format.Alignment = ParagraphAlignment.Center;

            col5 = table22.AddColumn();
            col5.Width = "20mm";
            col5.Format.Alignment = ParagraphAlignment.Right;

            col5 = table22.AddColumn();
            col5.Width = "5mm";
            col5.Format.Alignment = ParagraphAlignment.Right; // Letzte Spalte nicht ändern !!!

            Row row22 = table22.AddRow();
            Paragraph paragraph22 = row22.Cells[0].AddParagraph();
            paragraph22.AddText(PrintLanguage["Versagensart"].ToString());
            // Merging three cells to the right makes the heading span columns 1 to 4, covering the
            // spacer and all three formula columns.
            row22[1].MergeRight = 3;
            paragraph22 = row22.Cells[1].AddParagraph();
            paragraph22.AddText(PrintLanguage["Erforderliche_Nachweise"].ToString());
            paragraph22 = row22.Cells[5].AddParagraph();
            paragraph22.AddFormattedText("D", "symbol");
            paragraph22.AddText("N");
            paragraph22.AddFormattedText("Ed" + suffix, "tief");
            paragraph22.AddText(" ");
            paragraph22.AddText("[" + PrintLanguage["kN"].ToString() + "]");
            paragraph22 = row22.Cells[6].AddParagraph();
            // The ψ_FN heading sits above the factor column. Only the steel and pull-out rows fill
            // that column.
            paragraph22.AddFormattedText("y", "symbol");
            paragraph22.AddFormattedText("FN", "tief");
            paragraph22 = row22.Cells[7].AddParagraph();
            paragraph22.AddFormattedText("D", "symbol");
            paragraph22.AddText("N");
            paragraph22.AddFormattedText("Rd", "tief");
            paragraph22.AddText(" ");
            paragraph22.AddText("[" + PrintLanguage["kN"].ToString() + "]");
            paragraph22 = row22.Cells[8].AddParagraph();
            paragraph22.AddText(PrintLanguage["Auslastung"].ToString());

            Row row21 = table22.AddRow();
            paragraph22 = row21.Cells[0].AddParagraph();
            paragraph22.AddText(PrintLanguage["Stahlbruch_des_Befestigungselementes"].ToString());
            // The formula starts in cell 2, skipping the spacer. The Ed subscript has no suffix
            // here, while the cone and splitting rows append the empty suffix.
            paragraph22 = row21.Cells[2].AddParagraph();
            paragraph22.AddFormattedText("D", "symbol");
            paragraph22.AddText("N");
            paragraph22.AddFormattedText("h", "hoch");
            paragraph22.AddFormattedText("Ed", "tief");
            paragraph22 = row21.Cells[3].AddParagraph();
            paragraph22.AddText("  ≤  ");
            paragraph22 = row21.Cells[4].AddParagraph();
            paragraph22.AddFormattedText("y", "symbol");
            paragraph22.AddFormattedText("FN", "tief");
            paragraph22.AddText("  ·  ");
            paragraph22.AddFormattedText("D", "symbol");
            paragraph22.AddText("N");
            // The right side is written as ψ_FN · ΔN_Rd,s,E,n, and the row prints the factor and
            // the resistance in separate cells.
            paragraph22.AddFormattedText("Rd,s,E,n" + suffix, "tief");
            paragraph22 = row21.Cells[5].AddParagraph();
            paragraph22.AddText(printingEinwirkung.Ergebnis.MaxZuglast.ToString("0.00"));
            paragraph22 = row21.Cells[6].AddParagraph();
            paragraph22.AddText(printingEinwirkung.Ergebnis.PsiFN.ToString("0.00"));
            paragraph22 = row21.Cells[7].AddParagraph();
            // Picks the governing anchor's entry from NRdsEn. An index outside the array throws
            // instead of printing.
            paragraph22.AddText(printingEinwirkung.Ergebnis.NRdsEn[printingEinwirkung.Ergebnis.MassgZugNr].ToString("0.00"));
            paragraph22 = row21.Cells[8].AddParagraph();

            // Only a status above 1 is red. For example, 1.25 prints "125.0 %" in red.
            if (printingEinwirkung.Ergebnis.StatusNds > 1)
            {
                paragraph22.AddFormattedText(printingEinwirkung.Ergebnis.StatusNds.ToString("0.0 %"), "red");
            }
            else
            {
                paragraph22.AddFormattedText(printingEinwirkung.Ergebnis.StatusNds.ToString("0.0 %"), "green");
            }

            Row row1 = table22.AddRow();
            paragraph22 = row1.Cells[0].AddParagraph();
            paragraph22.AddText(PrintLanguage["Kegelfoermiger_Betonausbruch"].ToString());
            // In the cone row the formula shows no ψ factor, cell 6 gets no paragraph, and the
            // resistance comes from DFRdcEn of the governing cone group.
            paragraph22 = row1.Cells[2].AddParagraph();
            paragraph22.AddFormattedText("D", "symbol");
            paragraph22.AddText("N");
            paragraph22.AddFormattedText("g", "hoch");
            paragraph22.AddFormattedText("Ed" + suffix, "tief");
            paragraph22 = row1.Cells[3].AddParagraph();
            paragraph22.AddText("  ≤  ");
            paragraph22 = row1.Cells[4].AddParagraph();
            paragraph22.AddFormattedText("D", "symbol");
            paragraph22.AddText("N");
            paragraph22.AddFormattedText("Rd,c,E,n" + suffix, "tief");
            paragraph22 = row1.Cells[5].AddParagraph();
            paragraph22.AddText(printingEinwirkung.Ergebnis.MassgBetonausbruchGesamt.FgEd.ToString("0.00"));
            paragraph22 = row1.Cells[7].AddParagraph();
            paragraph22.AddText(printingEinwirkung.Ergebnis.MassgBetonausbruchGesamt.DFRdcEn.ToString("0.00"));
            paragraph22 = row1.Cells[8].AddParagraph();

            if (printingEinwirkung.Ergebnis.MassgBetonausbruchGesamt.StatusFd > 1)
            {
                paragraph22.AddFormattedText(printingEinwirkung.Ergebnis.MassgBetonausbruchGesamt.StatusFd.ToString("0.0 %"), "red");
            }
            else
            {
                paragraph22.AddFormattedText(printingEinwirkung.Ergebnis.MassgBetonausbruchGesamt.StatusFd.ToString("0.0 %"), "green");
            }

            Row row3 = table22.AddRow();
            paragraph22 = row3.Cells[0].AddParagraph();
            paragraph22.AddText(PrintLanguage["Herausziehen_des_Befestigungselementes"].ToString());
            paragraph22 = row3.Cells[2].AddParagraph();
            paragraph22.AddFormattedText("D", "symbol");
            paragraph22.AddText("N");
            paragraph22.AddFormattedText("h", "hoch");
            paragraph22.AddFormattedText("Ed" + suffix, "tief");
            paragraph22 = row3.Cells[3].AddParagraph();
            paragraph22.AddText("  ≤  ");
            paragraph22 = row3.Cells[4].AddParagraph();
            paragraph22.AddFormattedText("y", "symbol");
            paragraph22.AddFormattedText("FN", "tief");
            paragraph22.AddText("  ·  ");
            paragraph22.AddFormattedText("D", "symbol");
            paragraph22.AddText("N");
            paragraph22.AddFormattedText("Rd,p,E,n" + suffix, "tief");

            // A StatusNdp of 0 or below means the pull-out check is not required, and the else
            // branch prints a note instead of values.
            if (printingEinwirkung.Ergebnis.StatusNdp > 0)
            {
                paragraph22 = row3.Cells[5].AddParagraph();
                paragraph22.AddText(printingEinwirkung.Ergebnis.MaxZuglast.ToString("0.00"));
                paragraph22 = row3.Cells[6].AddParagraph();
                paragraph22.AddText(printingEinwirkung.Ergebnis.PsiFN.ToString("0.00"));
                paragraph22 = row3.Cells[7].AddParagraph();
                // For AnkerID 93000 the per-anchor array NRdpEn is read at MassgZugNr. Every other
                // anchor type prints the single value NRdp.
                if (ivm.SelectedAnchorType.AnkerID == 93000)
                {
                    paragraph22.AddText(printingEinwirkung.Ergebnis.NRdpEn[printingEinwirkung.Ergebnis.MassgZugNr].ToString("0.00"));
                }
                else
                {
                    paragraph22.AddText(printingEinwirkung.Ergebnis.NRdp.ToString("0.00"));
                }
                paragraph22 = row3.Cells[8].AddParagraph();

                if (printingEinwirkung.Ergebnis.StatusNdp > 1)
                {
                    paragraph22.AddFormattedText(printingEinwirkung.Ergebnis.StatusNdp.ToString("0.0 %"), "red");
                }
                else
                {
                    paragraph22.AddFormattedText(printingEinwirkung.Ergebnis.StatusNdp.ToString("0.0 %"), "green");
                }
            }
            else
            {
                // Merging three cells to the right covers columns 5 to 8 (ΔN_Ed, ψ, ΔN_Rd and
                // utilisation) and leaves the 5mm column separate.
                row3.Cells[5].MergeRight = 3;
                paragraph22 = row3.Cells[5].AddParagraph();
                paragraph22.AddText(PrintLanguage["Nachweis_nicht_notwendig."].ToString());
                paragraph22.AddSpace(10);
            }

            Row row5 = table22.AddRow();
            paragraph22 = row5.Cells[0].AddParagraph();
            paragraph22.AddText(PrintLanguage["Betonspalten"].ToString());
            paragraph22 = row5.Cells[2].AddParagraph();
            paragraph22.AddFormattedText("D", "symbol");
            paragraph22.AddText("N");
            paragraph22.AddFormattedText("g", "hoch");
            paragraph22.AddFormattedText("Ed" + suffix, "tief");
            paragraph22 = row5.Cells[3].AddParagraph();
            paragraph22.AddText("   ≤  ");
            paragraph22 = row5.Cells[4].AddParagraph();
            paragraph22.AddFormattedText("D", "symbol");
            paragraph22.AddText("N");
            paragraph22.AddFormattedText("Rd,sp,E,n" + suffix, "tief");

            // Splitting is the only result in this method that is null-checked. A null result and
            // a status of 0 or below both print the "not required" note.
            if (printingEinwirkung.Ergebnis.MassgSpaltenGesamt != null && printingEinwirkung.Ergebnis.MassgSpaltenGesamt.StatusFd > 0)
            {
                paragraph22 = row5.Cells[5].AddParagraph();
                paragraph22.AddText(printingEinwirkung.Ergebnis.MassgSpaltenGesamt.FgEd.ToString("0.00"));
                paragraph22 = row5.Cells[7].AddParagraph();
                // Load case id 3 prints DFRdcEn from the splitting result, and any other id prints
                // FRd. Cell 6 stays empty either way.
                if (printingEinwirkung.SelectedEinwirkung.Id == 3)
                {
                    paragraph22.AddText(printingEinwirkung.Ergebnis.MassgSpaltenGesamt.DFRdcEn.ToString("0.00"));
                }
                else
                {
                    paragraph22.AddText(printingEinwirkung.Ergebnis.MassgSpaltenGesamt.FRd.ToString("0.00"));
                }
                paragraph22 = row5.Cells[8].AddParagraph();

                if (printingEinwirkung.Ergebnis.MassgSpaltenGesamt.StatusFd > 1)
                {
                    paragraph22.AddFormattedText(printingEinwirkung.Ergebnis.MassgSpaltenGesamt.StatusFd.ToString("0.0 %"), "red");
                }
                else
                {
                    paragraph22.AddFormattedText(printingEinwirkung.Ergebnis.MassgSpaltenGesamt.StatusFd.ToString("0.0 %"), "green");
                }
            }
            else
            {
                // Uses the same merge over columns 5 to 8 as the pull-out row.
                row5.Cells[5].MergeRight = 3;
                paragraph22 = row5.Cells[5].AddParagraph();
                paragraph22.AddText(PrintLanguage["Nachweis_nicht_notwendig."].ToString());
                paragraph22.AddSpace(10);
            }
        }

        /// <summary>
        /// Builds the static shear table. It always has five rows: a header, steel failure without
        /// lever arm, steel failure with lever arm, pry-out, and concrete edge failure at the least
        /// favourable edge. The subscripts take the load case suffix, and the pry-out row reads one
        /// of two result objects depending on Versagenstyp.
        /// </summary>
        public static void print231_OverviewShear(Document document)
        {
            double usableWidth = (double)document.LastSection.PageSetup.PageWidth - (double)document.LastSection.PageSetup.LeftMargin - document.LastSection.PageSetup.RightMargin;

            string suffix = "";
            // This if/else gives the same mapping as the switch in the tension tables: ",eq" for
            // id 1, ",fi" for id 2, and empty for any other id.
            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
            {
                suffix = ",eq";
            }
            else if (printingEinwirkung.SelectedEinwirkung.Id == 2)
            {
                suffix = ",fi";
            }

                Table table31 = document.LastSection.AddTable();
            table31.Borders.Visible = tableVisible;
            table31.TopPadding = 2;
            table31.BottomPadding = 2;
            table31.Format.Font.Size = 8;

            Column col4 = table31.AddColumn();
            col4.Width = "120mm";
            double fixedWidth = usableWidth - col4.Width;
            // The seven fixed columns add up to 120mm, so the first column gets the usable width
            // minus 120mm, as in the static tension table.
            col4.Width = fixedWidth;
            col4.Format.Alignment = ParagraphAlignment.Left;

            col4 = table31.AddColumn();
            col4.Width = "15mm";
            col4.Format.Alignment = ParagraphAlignment.Right;

            col4 = table31.AddColumn();
            col4.Width = "10mm";
            col4.Format.Alignment = ParagraphAlignment.Center;

            col4 = table31.AddColumn();
            col4.Width = "15mm";
            col4.Format.Alignment = ParagraphAlignment.Left;

            col4 = table31.AddColumn();
            col4.Width = "25mm";
            col4.Format.Alignment = ParagraphAlignment.Right;

            col4 = table31.AddColumn();
            col4.Width = "25mm";
            col4.Format.Alignment = ParagraphAlignment.Right;

            col4 = table31.AddColumn();
            col4.Width = "25mm";
            col4.Format.Alignment = ParagraphAlignment.Right;

            col4 = table31.AddColumn();
            col4.Width = "5mm";
            col4.Format.Alignment = ParagraphAlignment.Right; // Letzte Spalte nicht ändern !!!

            Row row31 = table31.AddRow();
            Paragraph paragraph31 = row31.Cells[0].AddParagraph();
            paragraph31.AddText(PrintLanguage["Versagensart"].ToString());
            // Merging two cells to the right makes the heading span columns 1 to 3, above the
            // formula, "≤" and limit columns.
            row31[1].MergeRight = 2;
            paragraph31 = row31.Cells[1].AddParagraph();
            paragraph31.AddText(PrintLanguage["Erforderliche_Nachweise"].ToString());
            paragraph31 = row31.Cells[4].AddParagraph();
            paragraph31.AddText("V");
            paragraph31.AddFormattedText("Ed" + suffix, "tief");
            paragraph31.AddText(" ");
            paragraph31.AddText("[" + PrintLanguage["kN"].ToString() + "]");
            paragraph31 = row31.Cells[5].AddParagraph();
            paragraph31.AddText("V");
            paragraph31.AddFormattedText("Rd" + suffix, "tief");
            paragraph31.AddText(" ");
            paragraph31.AddText("[" + PrintLanguage["kN"].ToString() + "]");
            paragraph31 = row31.Cells[6].AddParagraph();
            paragraph31.AddText(PrintLanguage["Auslastung"].ToString());

            Row row30 = table31.AddRow();
            paragraph31 = row30.Cells[0].AddParagraph();
            // The steel row without lever arm has no "not required" branch. MaxQuerlast, VRds and
            // StatusVds are always printed.
            paragraph31.AddText(PrintLanguage["Stahlversagen_ohne_Hebelarm"].ToString());
            paragraph31 = row30.Cells[1].AddParagraph();
            paragraph31.AddText("V");
            paragraph31.AddFormattedText("h", "hoch");
            paragraph31.AddFormattedText("Ed" + suffix, "tief");
            paragraph31 = row30.Cells[2].AddParagraph();
            paragraph31.AddText("  ≤  ");
            paragraph31 = row30.Cells[3].AddParagraph();
            paragraph31.AddText("V");
            paragraph31.AddFormattedText("Rd,s" + suffix, "tief");
            paragraph31 = row30.Cells[4].AddParagraph();
            paragraph31.AddText(printingEinwirkung.Ergebnis.MaxQuerlast.ToString("0.00"));
            paragraph31 = row30.Cells[5].AddParagraph();
            paragraph31.AddText(printingEinwirkung.Ergebnis.VRds.ToString("0.00"));
            paragraph31 = row30.Cells[6].AddParagraph();

            if (printingEinwirkung.Ergebnis.StatusVds > 1)
            {
                paragraph31.AddFormattedText(printingEinwirkung.Ergebnis.StatusVds.ToString("0.0 %"), "red");
            }
            else
            {
                paragraph31.AddFormattedText(printingEinwirkung.Ergebnis.StatusVds.ToString("0.0 %"), "green");
            }

            Row row3 = table31.AddRow();
            paragraph31 = row3.Cells[0].AddParagraph();
            paragraph31.AddText(PrintLanguage["Stahlversagen_mit_Hebelarm"].ToString());
            paragraph31 = row3.Cells[1].AddParagraph();
            paragraph31.AddText("V");
            paragraph31.AddFormattedText("h", "hoch");
            paragraph31.AddFormattedText("Ed" + suffix, "tief");
            paragraph31 = row3.Cells[2].AddParagraph();
            paragraph31.AddText("  ≤  ");
            paragraph31 = row3.Cells[3].AddParagraph();
            paragraph31.AddText("V");
            paragraph31.AddFormattedText("Rd,s,M" + suffix, "tief"); ;

            // A StatusVdsM above 0 prints values. This row's design value is VresM, not the
            // MaxQuerlast used in the row above. A status of 0 or below prints the merged note
            // instead.
            if (printingEinwirkung.Ergebnis.StatusVdsM > 0)
            {
                paragraph31 = row3.Cells[4].AddParagraph();
                paragraph31.AddText(printingEinwirkung.Ergebnis.VresM.ToString("0.00"));
                paragraph31 = row3.Cells[5].AddParagraph();
                paragraph31.AddText(printingEinwirkung.Ergebnis.VRdsM.ToString("0.00"));
                paragraph31 = row3.Cells[6].AddParagraph();

                if (printingEinwirkung.Ergebnis.StatusVdsM > 1)
                {
                    paragraph31.AddFormattedText(printingEinwirkung.Ergebnis.StatusVdsM.ToString("0.0 %"), "red");
                }
                else
                {
                    paragraph31.AddFormattedText(printingEinwirkung.Ergebnis.StatusVdsM.ToString("0.0 %"), "green");
                }
            }
            else
            {
                // Merging cells 4 to 6 lets the note span the value and utilisation columns.
                row3.Cells[4].MergeRight = 2;
                paragraph31 = row3.Cells[4].AddParagraph();
                paragraph31.AddText(PrintLanguage["Nachweis_nicht_notwendig."].ToString());
                paragraph31.AddSpace(10);
            }

            Row row1 = table31.AddRow();
            paragraph31 = row1.Cells[0].AddParagraph();
            paragraph31.AddText(PrintLanguage["Betonausbruch_auf_der_lastabgewandten_Seite"].ToString());
            paragraph31 = row1.Cells[1].AddParagraph();
            paragraph31.AddText("V");
            paragraph31.AddFormattedText("g", "hoch");
            paragraph31.AddFormattedText("Ed" + suffix, "tief");
            paragraph31 = row1.Cells[2].AddParagraph();
            paragraph31.AddText("  ≤  ");
            paragraph31 = row1.Cells[3].AddParagraph();
            paragraph31.AddText("V");
            paragraph31.AddFormattedText("Rd,cp" + suffix, "tief");

            // A Versagenstyp of 0 prints the pry-out concrete failure result with its load FgEd.
            // Any other value prints the pry-out pull-out result with its load FEd. There is no
            // "not required" branch, so whichever object is chosen must be set.
            if (printingEinwirkung.Ergebnis.Versagenstyp == 0)
            {
                paragraph31 = row1.Cells[4].AddParagraph();
                paragraph31.AddText(printingEinwirkung.Ergebnis.MassgPryoutBetonausbruchGesamt.FgEd.ToString("0.00"));
                paragraph31 = row1.Cells[5].AddParagraph();
                paragraph31.AddText(printingEinwirkung.Ergebnis.MassgPryoutBetonausbruchGesamt.FRd.ToString("0.00"));
                paragraph31 = row1.Cells[6].AddParagraph();

                if (printingEinwirkung.Ergebnis.MassgPryoutBetonausbruchGesamt.StatusFd > 1)
                {
                    paragraph31.AddFormattedText(printingEinwirkung.Ergebnis.MassgPryoutBetonausbruchGesamt.StatusFd.ToString("0.0 %"), "red");
                }
                else
                {
                    paragraph31.AddFormattedText(printingEinwirkung.Ergebnis.MassgPryoutBetonausbruchGesamt.StatusFd.ToString("0.0 %"), "green");
                }
            }
            else
            {
                paragraph31 = row1.Cells[4].AddParagraph();
                paragraph31.AddText(printingEinwirkung.Ergebnis.MassgPryoutHerausziehenGesamt.FEd.ToString("0.00"));
                paragraph31 = row1.Cells[5].AddParagraph();
                paragraph31.AddText(printingEinwirkung.Ergebnis.MassgPryoutHerausziehenGesamt.FRd.ToString("0.00"));
                paragraph31 = row1.Cells[6].AddParagraph();

                if (printingEinwirkung.Ergebnis.MassgPryoutHerausziehenGesamt.StatusFd > 1)
                {
                    paragraph31.AddFormattedText(printingEinwirkung.Ergebnis.MassgPryoutHerausziehenGesamt.StatusFd.ToString("0.0 %"), "red");
                }
                else
                {
                    paragraph31.AddFormattedText(printingEinwirkung.Ergebnis.MassgPryoutHerausziehenGesamt.StatusFd.ToString("0.0 %"), "green");
                }
            }

            Row row5 = table31.AddRow();
            paragraph31 = row5.Cells[0].AddParagraph();
            paragraph31.AddText(PrintLanguage["Betonkantenbruch_unguenstigster_Rand"].ToString());
            paragraph31 = row5.Cells[1].AddParagraph();
            paragraph31.AddText("V");
            paragraph31.AddFormattedText("g", "hoch");
            paragraph31.AddFormattedText("Ed" + suffix, "tief");
            paragraph31 = row5.Cells[2].AddParagraph();
            paragraph31.AddText("   ≤  ");
            paragraph31 = row5.Cells[3].AddParagraph();
            paragraph31.AddText("V");
            paragraph31.AddFormattedText("Rd,c" + suffix, "tief");

            // The edge failure result is read without a null check. A StatusFd of 0 or below leads
            // to the "not required" note.
            if (printingEinwirkung.Ergebnis.MassgBetonkantenbruchGesamt.StatusFd > 0)
            {
                paragraph31 = row5.Cells[4].AddParagraph();
                paragraph31.AddText(printingEinwirkung.Ergebnis.MassgBetonkantenbruchGesamt.FgEd.ToString("0.00"));
                paragraph31 = row5.Cells[5].AddParagraph();
                paragraph31.AddText(printingEinwirkung.Ergebnis.MassgBetonkantenbruchGesamt.FRd.ToString("0.00"));
                paragraph31 = row5.Cells[6].AddParagraph();

                if (printingEinwirkung.Ergebnis.MassgBetonkantenbruchGesamt.StatusFd > 1)
                {
                    paragraph31.AddFormattedText(printingEinwirkung.Ergebnis.MassgBetonkantenbruchGesamt.StatusFd.ToString("0.0 %"), "red");
                }
                else
                {
                    paragraph31.AddFormattedText(printingEinwirkung.Ergebnis.MassgBetonkantenbruchGesamt.StatusFd.ToString("0.0 %"), "green");
                }
            }
            else
            {
                // Uses the same merge over columns 4 to 6 as the lever arm row.
                row5.Cells[4].MergeRight = 2;
                paragraph31 = row5.Cells[4].AddParagraph();
                paragraph31.AddText(PrintLanguage["Nachweis_nicht_notwendig."].ToString());
                paragraph31.AddSpace(10);
            }
        }

        /// <summary>
        /// Builds the dynamic shear table with only a header and the steel failure row without
        /// lever arm. The subscripts carry no load case suffix. The resistance is read from VRdsEn
        /// at index MassgQuerZugNr, which must lie inside that array.
        /// </summary>
        public static void print232_OverviewShear_Dyna(Document document)
        {
            double usableWidth = (double)document.LastSection.PageSetup.PageWidth - (double)document.LastSection.PageSetup.LeftMargin - document.LastSection.PageSetup.RightMargin;
            // suffix stays empty here, as in the dynamic tension table.
            string suffix = "";

            Table table32 = document.LastSection.AddTable();
            table32.Borders.Visible = tableVisible;
            table32.TopPadding = 2;
            table32.BottomPadding = 2;
            table32.Format.Font.Size = 8;

            Column col6 = table32.AddColumn();
            col6.Width = "120mm";
            double fixedWidth = usableWidth - col6.Width;
            // The fixed widths match the dynamic tension table and add up to 120mm. Column 4 is
            // the only one aligned differently (left instead of right).
            col6.Width = fixedWidth;
            col6.Format.Alignment = ParagraphAlignment.Left;

            col6 = table32.AddColumn();
            col6.Width = "1mm";
            col6.Format.Alignment = ParagraphAlignment.Center;

            col6 = table32.AddColumn();
            col6.Width = "14mm";
            col6.Format.Alignment = ParagraphAlignment.Right;

            col6 = table32.AddColumn();
            col6.Width = "10mm";
            col6.Format.Alignment = ParagraphAlignment.Center;

            col6 = table32.AddColumn();
            col6.Width = "20mm";
            col6.Format.Alignment = ParagraphAlignment.Left;

            col6 = table32.AddColumn();
            col6.Width = "20mm";
            col6.Format.Alignment = ParagraphAlignment.Right;

            col6 = table32.AddColumn();
            col6.Width = "15mm";
            col6.Format.Alignment = ParagraphAlignment.Right;

            col6 = table32.AddColumn();
            col6.Width = "15mm";
            col6.Format.Alignment = ParagraphAlignment.Center;

            col6 = table32.AddColumn();
            col6.Width = "20mm";
            col6.Format.Alignment = ParagraphAlignment.Right;

            col6 = table32.AddColumn();
            col6.Width = "5mm";
            col6.Format.Alignment = ParagraphAlignment.Right; // Letzte Spalte nicht ändern !!!

            Row row32 = table32.AddRow();
            Paragraph paragraph32 = row32.Cells[0].AddParagraph();
            paragraph32.AddText(PrintLanguage["Versagensart"].ToString());
            // The heading spans columns 1 to 4, as in the dynamic tension header.
            row32[1].MergeRight = 3;
            paragraph32 = row32.Cells[1].AddParagraph();
            paragraph32.AddText(PrintLanguage["Erforderliche_Nachweise"].ToString());
            paragraph32 = row32.Cells[5].AddParagraph();
            paragraph32.AddFormattedText("D", "symbol");
            paragraph32.AddText("V");
            paragraph32.AddFormattedText("Ed" + suffix, "tief");
            paragraph32.AddText(" ");
            paragraph32.AddText("[" + PrintLanguage["kN"].ToString() + "]");
            paragraph32 = row32.Cells[6].AddParagraph();
            // The ψ_FV heading sits above the factor column filled from PsiFV.
            paragraph32.AddFormattedText("y", "symbol");
            paragraph32.AddFormattedText("FV", "tief");
            paragraph32 = row32.Cells[7].AddParagraph();
            paragraph32.AddFormattedText("D", "symbol");
            paragraph32.AddText("V");
            paragraph32.AddFormattedText("Rd", "tief");
            paragraph32.AddText(" ");
            paragraph32.AddText("[" + PrintLanguage["kN"].ToString() + "]");
            paragraph32 = row32.Cells[8].AddParagraph();
            paragraph32.AddText(PrintLanguage["Auslastung"].ToString());

            Row row30 = table32.AddRow();
            paragraph32 = row30.Cells[0].AddParagraph();
            paragraph32.AddText(PrintLanguage["Stahlversagen_ohne_Hebelarm"].ToString());
            paragraph32 = row30.Cells[2].AddParagraph();
            paragraph32.AddFormattedText("D", "symbol");
            paragraph32.AddText("V");
            paragraph32.AddFormattedText("h", "hoch");
            paragraph32.AddFormattedText("Ed", "tief");
            paragraph32 = row30.Cells[3].AddParagraph();
            paragraph32.AddText("  ≤  ");
            paragraph32 = row30.Cells[4].AddParagraph();
            paragraph32.AddFormattedText("y", "symbol");
            paragraph32.AddFormattedText("FV", "tief");
            paragraph32.AddText("  ·  ");
            paragraph32.AddFormattedText("D", "symbol");
            paragraph32.AddText("V");
            paragraph32.AddFormattedText("Rd,s,E,n" + suffix, "tief");
            paragraph32 = row30.Cells[5].AddParagraph();
            paragraph32.AddText(printingEinwirkung.Ergebnis.MaxQuerlast.ToString("0.00"));
            paragraph32 = row30.Cells[6].AddParagraph();
            paragraph32.AddText(printingEinwirkung.Ergebnis.PsiFV.ToString("0.00"));
            paragraph32 = row30.Cells[7].AddParagraph();
            // Picks the governing anchor's entry from VRdsEn. An out-of-range MassgQuerZugNr
            // throws instead of printing.
            paragraph32.AddText(printingEinwirkung.Ergebnis.VRdsEn[printingEinwirkung.Ergebnis.MassgQuerZugNr].ToString("0.00"));
            paragraph32 = row30.Cells[8].AddParagraph();

            // Uses the same status as the static shear table's steel row: above 1 is red, and 1 or
            // below is green.
            if (printingEinwirkung.Ergebnis.StatusVds > 1)
            {
                paragraph32.AddFormattedText(printingEinwirkung.Ergebnis.StatusVds.ToString("0.0 %"), "red");
            }
            else
            {
                paragraph32.AddFormattedText(printingEinwirkung.Ergebnis.StatusVds.ToString("0.0 %"), "green");
            }
        }
        #endregion
    }
}
