/*
 * Appends two report tables to the last section of a MigraDoc document: a table of stress and
 * anchor-force deviation checks, and a table of tension checks for the current load case. Both
 * methods read shared static state and change none of it. printingEinwirkung supplies the selected
 * load case and its Ergebnis results, PrintLanguage the translated labels, tableVisible the border
 * flag, and ivm and MainWindow.mainViewModel the steel grade and anchor type. Each method builds
 * the same eight-column grid, in which the first column takes whatever width is left after 120mm
 * of fixed columns. Each check row shows its formula, design value, resistance or limit, and a
 * utilisation coloured red above 100 % and green otherwise.
 */
namespace AnchorDesign.View.Views
{
    #region Using Directives

    using AnchorDesign.Backend;
    using AnchorDesign.View.ViewModels;
    using MigraDoc.DocumentObjectModel;
    using MigraDoc.DocumentObjectModel.Tables;
    using MigraDoc.Rendering;
    using Newtonsoft.Json;
    using PdfSharp.Drawing;
    using PdfSharp.Pdf;
    using System.Dynamic;
    using System.Management;
    using System.Windows;
    using System.Windows.Controls;

    #endregion Using Directives

    public partial class DruckEditor : Window
    {
        /// <summary>
        /// Builds the stress and deviation table: a header, one stress check row, a second header
        /// row for the deformation limits, then three rows comparing DeltaMax, DeltaSum and
        /// DeltaSlope against the same AlphaLim. Everything goes into document.LastSection, so the
        /// document must already have a section. printingEinwirkung.Ergebnis must already be
        /// filled, because no result is null-checked here.
        /// </summary>
        public static void print29_OverviewStiffness(Document document)
        {
            //Table StiffnessTable
            var length = ((document.LastSection.PageSetup.PageWidth - document.LastSection.PageSetup.LeftMargin) - document.LastSection.PageSetup.RightMargin);
            // Stays empty for load case id 0 and for any id the switch does not list, so the
            // subscripts then carry no suffix.
            string strIndex = string.Empty;

            // Maps the load case id to a suffix that is appended to every Ed, max and lim
            // subscript in this table. For example, id 1 turns "Ed" into "Ed,eq" and id 2 turns it
            // into "Ed,fi".
            switch (printingEinwirkung.SelectedEinwirkung.Id)
            {
                case 0:
                    break;

                case 1: //Dauerlast
                    strIndex = ",eq";
                    break;

                case 2: //Feuerwiederstand
                    strIndex = ",fi";
                    break;

                default:
                    break;
            }

            // The table is added after whatever the section already holds, so the order in which
            // the print methods are called is the order of the tables in the report.
            Table StiffnessTable = document.LastSection.AddTable();

            // Every table built in these methods reads the same tableVisible flag, so their grid
            // lines are all shown or all hidden together.
            StiffnessTable.Borders.Visible = DruckEditor.tableVisible;

            // Before you can add a row, you must define the columns
            StiffnessTable.TopPadding = 2.0;
            StiffnessTable.BottomPadding = 2.0;
            // An 8-point font on the table format applies to every cell unless a named style such
            // as "symbol" or "tief" overrides it.
            StiffnessTable.Format.Font.Size = 8;

            // The first column carries the translated check names and absorbs the leftover width.
            Column column = StiffnessTable.AddColumn();
            // 120mm is assigned only so it can be read back as a Unit in the next line.
            column.Width = "120mm";
            // The remaining seven columns add up to 15+10+15+25+25+25+5 = 120mm, so the table
            // spans the usable width exactly. With 170mm of usable width, the first column gets
            // 50mm.
            column.Width = length - column.Width; //Ermittelt die Breite der Spalte uns setzt sie

            column.Format.Alignment = ParagraphAlignment.Left;

            // Column 1 holds the left side of each inequality, for example the design stress
            // symbol.
            column = StiffnessTable.AddColumn();
            column.Width = "15mm";
            column.Format.Alignment = ParagraphAlignment.Center;

            // Column 2 holds the "≤" sign between the two sides of each check.
            column = StiffnessTable.AddColumn();
            column.Width = "10mm";
            column.Format.Alignment = ParagraphAlignment.Justify;

            // Column 3 holds the right side of the inequality, the limit expression.
            column = StiffnessTable.AddColumn();
            column.Width = "15mm";
            column.Format.Alignment = ParagraphAlignment.Left;

            // Columns 4, 5 and 6 hold the design value, the resistance or limit, and the
            // utilisation.
            column = StiffnessTable.AddColumn();
            column.Width = "25mm";
            column.Format.Alignment = ParagraphAlignment.Center;

            column = StiffnessTable.AddColumn();
            column.Width = "25mm";
            column.Format.Alignment = ParagraphAlignment.Center;

            column = StiffnessTable.AddColumn();
            column.Width = "25mm";
            column.Format.Alignment = ParagraphAlignment.Center;

            // No row of either table in this file writes into this 5mm column.
            column = StiffnessTable.AddColumn();
            column.Width = "5mm";
            column.Format.Alignment = ParagraphAlignment.Center;

            // Create the header of the table
            Row row = StiffnessTable.AddRow();

            // In this table the header's first cell is left empty, unlike the tension table, which
            // labels the failure mode here.
            Paragraph paragraph = row.Cells[0].AddParagraph();
            // Cells 1 to 3 merge into one heading above the formula, "≤" and limit columns. Cells
            // 2 and 3 receive no paragraph because they lie inside the merge.
            row.Cells[1].MergeRight = 2;

            paragraph = row.Cells[1].AddParagraph();
            paragraph.AddText(PrintLanguage["Erforderliche_Nachweise"].ToString());
            paragraph = row.Cells[4].AddParagraph();
            // The letter in the "symbol" style and the following text in the "tief" style together
            // build the stress symbol. strIndex makes its subscript follow the load case.
            paragraph.AddFormattedText("s", "symbol");
            paragraph.AddFormattedText("Ed" + strIndex, "tief");
            paragraph.AddText(" ");
            paragraph.AddText(" ");
            paragraph.AddText("[N/mm");
            // The "2" in the "hoch" style is the exponent of the unit N/mm².
            paragraph.AddFormattedText("2", "hoch");
            paragraph.AddText("]");
            paragraph = row.Cells[5].AddParagraph();
            paragraph.AddText("f");
            paragraph.AddFormattedText("yk", "tief");
            paragraph.AddText(" ");
            paragraph.AddText("[N/mm");
            paragraph.AddFormattedText("2", "hoch");
            paragraph.AddText("]");
            paragraph = row.Cells[6].AddParagraph();
            paragraph.AddText(PrintLanguage["Auslastung"].ToString());

            //Zeile Spannungsnachweis
            row = StiffnessTable.AddRow();
            // The stress check row compares the design stress with the limit 0.85 f_yk. The limit
            // appears here only as text, and nothing is calculated from it in this method.
            paragraph = row.Cells[0].AddParagraph();
            paragraph.AddText(PrintLanguage["Spannungsnachweis"].ToString());
            paragraph = row.Cells[1].AddParagraph();
            paragraph.AddFormattedText("s", "symbol");
            paragraph.AddFormattedText("Ed" + strIndex, "tief");

            paragraph = row.Cells[2].AddParagraph();
            paragraph.AddText("  ≤  ");

            paragraph = row.Cells[3].AddParagraph();
            paragraph.AddText("0.85 f");
            paragraph.AddFormattedText("yk", "tief");

            paragraph = row.Cells[4].AddParagraph();
            // The stress is printed with one decimal, so 123.456 becomes "123.5". The decimal
            // separator follows the current culture.
            paragraph.AddText(printingEinwirkung.Ergebnis.MaxStress.ToString("0.0"));

            paragraph = row.Cells[5].AddParagraph();

            // Maps the steel grade id from ivm to a characteristic yield strength in N/mm²: ids 0
            // to 5 give 235, 275, 355, 420, 440 and 460. Any other id leaves strength at 0, and
            // "0.0" is printed.
            int indexStahlsorte = ivm.SelectedAPStahlsorte.Id;
            double strength = 0;
            switch (indexStahlsorte)
            {
                case 0:
                    strength = 235;
                    break;

                case 1:
                    strength = 275;
                    break;

                case 2:
                    strength = 355;
                    break;

                case 3:
                    strength = 420;
                    break;

                case 4:
                    strength = 440;
                    break;

                case 5:
                    strength = 460;
                    break;

                default:
                    break;
            }

            // For example, grade id 2 prints "355.0". The utilisation in the next cell is read
            // from Ergebnis and is not derived from this number.
            paragraph.AddText(strength.ToString("0.0"));
            paragraph = row.Cells[6].AddParagraph();
            // Only a status above 1 is printed in red, so exactly 1 prints "100.0 %" in green. The
            // "%" format multiplies by 100, so 0.873 prints "87.3 %" and 1.04 prints "104.0 %".
            if (printingEinwirkung.Ergebnis.StatusSpannung > 1)
            {
                paragraph.AddFormattedText(printingEinwirkung.Ergebnis.StatusSpannung.ToString("0.0 %"), "red");
            }
            else
            {
                paragraph.AddFormattedText(printingEinwirkung.Ergebnis.StatusSpannung.ToString("0.0 %"), "green");
            }

            //Zeile Grenzverformungen
            row = StiffnessTable.AddRow();
            // This second header row has an empty label cell and merged but empty cells 1 to 3. It
            // gives the unit headings for the three deviation rows below and has no utilisation
            // heading.
            paragraph = row.Cells[0].AddParagraph();
            row.Cells[1].MergeRight = 2;
            paragraph = row.Cells[4].AddParagraph();
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText(" ");
            paragraph.AddText(" ");
            paragraph.AddText("[-]");
            paragraph = row.Cells[5].AddParagraph();
            paragraph.AddFormattedText("a", "symbol");
            // The lim subscript carries the load case suffix too, matching the limit symbol used
            // in the three rows below.
            paragraph.AddFormattedText("lim" + strIndex, "tief");
            paragraph.AddText(" ");
            paragraph.AddText("[-]");

            row = StiffnessTable.AddRow();
            paragraph = row.Cells[0].AddParagraph();
            // The maximum anchor tension deviation row: DeltaMax must not exceed AlphaLim.
            paragraph.AddText(PrintLanguage["Abweichung_der_maxAnkerzugkraft"].ToString());
            paragraph = row.Cells[1].AddParagraph();
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddFormattedText("max" + strIndex, "tief");

            paragraph = row.Cells[2].AddParagraph();
            paragraph.AddText("  ≤  ");

            paragraph = row.Cells[3].AddParagraph();
            paragraph.AddFormattedText("a", "symbol");
            paragraph.AddFormattedText("lim" + strIndex, "tief");

            paragraph = row.Cells[4].AddParagraph();
            // Deviations use two decimals, so 0.1234 prints "0.12".
            paragraph.AddText(printingEinwirkung.Ergebnis.DeltaMax.ToString("0.00"));

            paragraph = row.Cells[5].AddParagraph();
            // The same AlphaLim value is printed in each of the three deviation rows.
            paragraph.AddText(printingEinwirkung.Ergebnis.AlphaLim.ToString("0.00"));

            paragraph = row.Cells[6].AddParagraph();
            // Uses the same threshold as the stress row: above 1 is red, and 1 or below is green.
            if (printingEinwirkung.Ergebnis.StatusDeltaMax > 1)
            {
                paragraph.AddFormattedText(printingEinwirkung.Ergebnis.StatusDeltaMax.ToString("0.0 %"), "red");
            }
            else
            {
                paragraph.AddFormattedText(printingEinwirkung.Ergebnis.StatusDeltaMax.ToString("0.0 %"), "green");
            }

            row = StiffnessTable.AddRow();
            paragraph = row.Cells[0].AddParagraph();
            // The total tension deviation row compares DeltaSum with AlphaLim.
            paragraph.AddText(PrintLanguage["Abweichung_der_Gesamtzugkraft"].ToString());
            paragraph = row.Cells[1].AddParagraph();
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddFormattedText("sum" + strIndex, "tief");
            paragraph = row.Cells[2].AddParagraph();
            paragraph.AddText("  ≤  ");
            paragraph = row.Cells[3].AddParagraph();
            paragraph.AddFormattedText("a", "symbol");
            paragraph.AddFormattedText("lim" + strIndex, "tief");
            paragraph = row.Cells[4].AddParagraph();
            paragraph.AddText(printingEinwirkung.Ergebnis.DeltaSum.ToString("0.00"));
            paragraph = row.Cells[5].AddParagraph();
            paragraph.AddText(printingEinwirkung.Ergebnis.AlphaLim.ToString("0.00"));
            paragraph = row.Cells[6].AddParagraph();
            // StatusDeltaSum is coloured on its own, independent of the other two deviation
            // statuses.
            if (printingEinwirkung.Ergebnis.StatusDeltaSum > 1)
            {
                paragraph.AddFormattedText(printingEinwirkung.Ergebnis.StatusDeltaSum.ToString("0.0 %"), "red");
            }
            else
            {
                paragraph.AddFormattedText(printingEinwirkung.Ergebnis.StatusDeltaSum.ToString("0.0 %"), "green");
            }

            row = StiffnessTable.AddRow();
            paragraph = row.Cells[0].AddParagraph();
            // The linear tension distribution deviation row compares DeltaSlope with AlphaLim.
            paragraph.AddText(PrintLanguage["Abweichung_der_linearen_Zuglastverteilung"].ToString());
            paragraph = row.Cells[1].AddParagraph();
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddFormattedText("slope" + strIndex, "tief");
            paragraph = row.Cells[2].AddParagraph();
            paragraph.AddText("  ≤  ");
            paragraph = row.Cells[3].AddParagraph();
            paragraph.AddFormattedText("a", "symbol");
            paragraph.AddFormattedText("lim" + strIndex, "tief");
            paragraph = row.Cells[4].AddParagraph();
            paragraph.AddText(printingEinwirkung.Ergebnis.DeltaSlope.ToString("0.00"));
            paragraph = row.Cells[5].AddParagraph();
            paragraph.AddText(printingEinwirkung.Ergebnis.AlphaLim.ToString("0.00"));
            paragraph = row.Cells[6].AddParagraph();
            // As in the rows above, the printed percentage is the stored status times 100.
            if (printingEinwirkung.Ergebnis.StatusDeltaSlope > 1)
            {
                paragraph.AddFormattedText(printingEinwirkung.Ergebnis.StatusDeltaSlope.ToString("0.0 %"), "red");
            }
            else
            {
                paragraph.AddFormattedText(printingEinwirkung.Ergebnis.StatusDeltaSlope.ToString("0.0 %"), "green");
            }
        }

        /// <summary>
        /// Builds the tension check table. It always has five rows: a header, steel failure,
        /// concrete cone, then either combined pull-out and concrete failure or plain pull-out
        /// depending on the anchor type, and finally splitting. Like the stiffness table, it writes
        /// into document.LastSection and reads only shared static state.
        /// </summary>
        public static void print221_OverviewTension(Document document)
        {
            //Table TensionTable
            var length = ((document.LastSection.PageSetup.PageWidth - document.LastSection.PageSetup.LeftMargin) - document.LastSection.PageSetup.RightMargin);

            string strIndex = string.Empty;

            // Uses the same load case suffix mapping as the stiffness table: ",eq" for id 1, ",fi"
            // for id 2, and nothing otherwise.
            switch (printingEinwirkung.SelectedEinwirkung.Id)
            {
                case 0:
                    break;

                case 1: //Dauerlast
                    strIndex = ",eq";
                    break;

                case 2: //Feuerwiederstand
                    strIndex = ",fi";
                    break;

                default:
                    break;
            }

            Table TensionTable = document.LastSection.AddTable();

            TensionTable.Borders.Visible = DruckEditor.tableVisible;

            // Before you can add a row, you must define the columns
            TensionTable.TopPadding = 2.0;
            TensionTable.BottomPadding = 2.0;
            TensionTable.Format.Font.Size = 8;

            Column column = TensionTable.AddColumn();
            column.Width = "120mm";
            // The fixed columns again add up to 120mm, so the first column gets the usable width
            // minus 120mm.
            column.Width = length - column.Width; //Ermittelt die Breite der Spalte uns setzt sie

            column.Format.Alignment = ParagraphAlignment.Left;

            column = TensionTable.AddColumn();
            column.Width = "15mm";
            column.Format.Alignment = ParagraphAlignment.Center;

            column = TensionTable.AddColumn();
            column.Width = "10mm";
            column.Format.Alignment = ParagraphAlignment.Justify;

            column = TensionTable.AddColumn();
            column.Width = "15mm";
            column.Format.Alignment = ParagraphAlignment.Left;

            column = TensionTable.AddColumn();
            column.Width = "25mm";
            column.Format.Alignment = ParagraphAlignment.Center;

            column = TensionTable.AddColumn();
            column.Width = "25mm";
            column.Format.Alignment = ParagraphAlignment.Center;

            column = TensionTable.AddColumn();
            column.Width = "25mm";
            column.Format.Alignment = ParagraphAlignment.Center;

            column = TensionTable.AddColumn();
            column.Width = "5mm";
            column.Format.Alignment = ParagraphAlignment.Center;

            // Create the header of the table
            Row row = TensionTable.AddRow();

            // Unlike the stiffness table, the header labels the first column with the failure
            // mode.
            Paragraph paragraph = row.Cells[0].AddParagraph();
            paragraph.AddText(PrintLanguage["Versagensart"].ToString());
            row.Cells[1].MergeRight = 2;
            paragraph = row.Cells[1].AddParagraph();
            paragraph.AddText(PrintLanguage["Erforderliche_Nachweise"].ToString());
            paragraph = row.Cells[4].AddParagraph();
            paragraph.AddText("N");
            paragraph.AddFormattedText("Ed" + strIndex, "tief");
            paragraph.AddText(" ");
            // The unit text comes from PrintLanguage, so the kN label is translated along with the
            // rest of the table.
            paragraph.AddText("[" + PrintLanguage["kN"].ToString() + "]");
            paragraph = row.Cells[5].AddParagraph();
            paragraph.AddText("N");
            paragraph.AddFormattedText("Rd" + strIndex, "tief");
            paragraph.AddText(" ");
            paragraph.AddText("[" + PrintLanguage["kN"].ToString() + "]");
            paragraph = row.Cells[6].AddParagraph();
            paragraph.AddText(PrintLanguage["Auslastung"].ToString());

            #region Stahlbruch des Befestigungselementes

            row = TensionTable.AddRow();
            paragraph = row.Cells[0].AddParagraph();
            // The steel failure row has no "not required" branch, so MaxZuglast, NRds and
            // StatusNds are always printed.
            paragraph.AddText(PrintLanguage["Stahlbruch_des_Befestigungselementes"].ToString());
            paragraph = row.Cells[1].AddParagraph();
            paragraph.AddText("N");
            paragraph.AddFormattedText("h", "hoch");
            paragraph.AddFormattedText("Ed" + strIndex, "tief");

            paragraph = row.Cells[2].AddParagraph();
            paragraph.AddText("  ≤  ");

            paragraph = row.Cells[3].AddParagraph();
            paragraph.AddText("N");
            paragraph.AddFormattedText("Rd,s" + strIndex, "tief");

            paragraph = row.Cells[4].AddParagraph();
            paragraph.AddText(printingEinwirkung.Ergebnis.MaxZuglast.ToString("0.00"));
            paragraph = row.Cells[5].AddParagraph();
            paragraph.AddText(printingEinwirkung.Ergebnis.NRds.ToString("0.00"));
            paragraph = row.Cells[6].AddParagraph();
            if (printingEinwirkung.Ergebnis.StatusNds > 1)
            {
                paragraph.AddFormattedText(printingEinwirkung.Ergebnis.StatusNds.ToString("0.0 %"), "red");
            }
            else
            {
                paragraph.AddFormattedText(printingEinwirkung.Ergebnis.StatusNds.ToString("0.0 %"), "green");
            }

            #endregion Stahlbruch des Befestigungselementes

            #region Kegelförmiger Betonausbruch

            row = TensionTable.AddRow();

            paragraph = row.Cells[0].AddParagraph();
            paragraph.AddText(PrintLanguage["Kegelfoermiger_Betonausbruch"].ToString());
            paragraph = row.Cells[1].AddParagraph();
            paragraph.AddText("N");
            paragraph.AddFormattedText("g", "hoch");
            paragraph.AddFormattedText("Ed" + strIndex, "tief");
            paragraph = row.Cells[2].AddParagraph();
            paragraph.AddText("  ≤  ");
            paragraph = row.Cells[3].AddParagraph();
            paragraph.AddText("N");
            paragraph.AddFormattedText("Rd,c" + strIndex, "tief");

            paragraph = row.Cells[4].AddParagraph();
            // Reads the governing concrete cone result, MassgBetonausbruchGesamt, directly. That
            // object must be set, because only the splitting result is null-checked in this
            // method.
            paragraph.AddText(printingEinwirkung.Ergebnis.MassgBetonausbruchGesamt.FgEd.ToString("0.00"));
            paragraph = row.Cells[5].AddParagraph();
            paragraph.AddText(printingEinwirkung.Ergebnis.MassgBetonausbruchGesamt.FRd.ToString("0.00"));
            paragraph = row.Cells[6].AddParagraph();
            if (printingEinwirkung.Ergebnis.MassgBetonausbruchGesamt.StatusFd > 1)
            {
                paragraph.AddFormattedText(printingEinwirkung.Ergebnis.MassgBetonausbruchGesamt.StatusFd.ToString("0.0 %"), "red");
            }
            else
            {
                paragraph.AddFormattedText(printingEinwirkung.Ergebnis.MassgBetonausbruchGesamt.StatusFd.ToString("0.0 %"), "green");
            }

            #endregion KegelförmigerBetonausbruch

            // The selected anchor's type decides which of the two pull-out rows appears. Chemical
            // anchors get the combined pull-out and concrete row, and all others get the plain
            // pull-out row.
            if (MainWindow.mainViewModel.SelectedAnchor.Type_ChemicalAnchor)//Verbunddübel
            {
                #region Kombiniertes Versagen durch Herausziehen und Betonausbruch

                row = TensionTable.AddRow();

                paragraph = row.Cells[0].AddParagraph();
                paragraph.AddText(PrintLanguage["Kombiniertes_Versagen_durch_Herausziehen_und_Betonausbruch"].ToString());
                paragraph = row.Cells[1].AddParagraph();
                paragraph.AddText("N");
                paragraph.AddFormattedText("g", "hoch");
                paragraph.AddFormattedText("Ed" + strIndex, "tief");
                paragraph = row.Cells[2].AddParagraph();
                paragraph.AddText("  ≤  ");
                paragraph = row.Cells[3].AddParagraph();
                paragraph.AddText("N");
                paragraph.AddFormattedText("Rd,p" + strIndex, "tief");

                // A status of 0 or below prints dashes in the three value cells without merging
                // them. The non-chemical branch merges those cells and prints a "not required"
                // text instead.
                if (printingEinwirkung.Ergebnis.MassgKombBetonausbruchGesamt.StatusFd > 0)
                {
                    paragraph = row.Cells[4].AddParagraph();
                    paragraph.AddText(printingEinwirkung.Ergebnis.MassgKombBetonausbruchGesamt.FEd.ToString("0.00"));
                    paragraph = row.Cells[5].AddParagraph();
                    paragraph.AddText(printingEinwirkung.Ergebnis.MassgKombBetonausbruchGesamt.FRd.ToString("0.00"));
                    paragraph = row.Cells[6].AddParagraph();

                    if (printingEinwirkung.Ergebnis.MassgKombBetonausbruchGesamt.StatusFd > 1)
                    {
                        paragraph.AddFormattedText(printingEinwirkung.Ergebnis.MassgKombBetonausbruchGesamt.StatusFd.ToString("0.0 %"), "red");
                    }
                    else
                    {
                        paragraph.AddFormattedText(printingEinwirkung.Ergebnis.MassgKombBetonausbruchGesamt.StatusFd.ToString("0.0 %"), "green");
                    }
                }
                else
                {
                    paragraph = row.Cells[4].AddParagraph();
                    paragraph.AddText("-  ");
                    paragraph = row.Cells[5].AddParagraph();
                    paragraph.AddText("-  ");
                    paragraph = row.Cells[6].AddParagraph();
                    paragraph.AddText("-  ");
                }

                #endregion Kombiniertes Versagen durch Herausziehen und Betonausbruch
            }
            else //Kein Verbunddübel
            {
                #region Herausziehen des Zuganker,Dübels

                row = TensionTable.AddRow();
                paragraph = row.Cells[0].AddParagraph();
                paragraph.AddText(PrintLanguage["Herausziehen_des_Befestigungselementes"].ToString());
                paragraph = row.Cells[1].AddParagraph();
                paragraph.AddText("N");
                paragraph.AddFormattedText("h", "hoch");
                paragraph.AddFormattedText("Ed" + strIndex, "tief");
                paragraph = row.Cells[2].AddParagraph();
                paragraph.AddText("  ≤  ");
                paragraph = row.Cells[3].AddParagraph();
                paragraph.AddText("N");
                paragraph.AddFormattedText("Rd,p" + strIndex, "tief");

                // A StatusNdp of 0 or below is treated as meaning the pull-out check is not
                // required. Otherwise the same MaxZuglast as the steel row is compared with NRdp.
                if (printingEinwirkung.Ergebnis.StatusNdp > 0)
                {
                    paragraph = row.Cells[4].AddParagraph();
                    paragraph.AddText(printingEinwirkung.Ergebnis.MaxZuglast.ToString("0.00"));
                    paragraph = row.Cells[5].AddParagraph();
                    paragraph.AddText(printingEinwirkung.Ergebnis.NRdp.ToString("0.00"));
                    paragraph = row.Cells[6].AddParagraph();
                    if (printingEinwirkung.Ergebnis.StatusNdp > 1)
                    {
                        paragraph.AddFormattedText(printingEinwirkung.Ergebnis.StatusNdp.ToString("0.0 %"), "red");
                    }
                    else
                    {
                        paragraph.AddFormattedText(printingEinwirkung.Ergebnis.StatusNdp.ToString("0.0 %"), "green");
                    }
                }
                else
                {
                    // Merging cells 4 to 6 lets the note run across the design value, resistance
                    // and utilisation columns. Cells 5 and 6 get no paragraph.
                    row.Cells[4].MergeRight = 2;
                    paragraph = row.Cells[4].AddParagraph();
                    paragraph.AddText(PrintLanguage["Nachweis_nicht_notwendig."].ToString());
                    // Appends ten space characters after the translated note.
                    paragraph.AddSpace(10);
                }

                #endregion Herausziehen des Zuganker,Dübels
            }

            #region Betonspalten

            row = TensionTable.AddRow();
            paragraph = row.Cells[0].AddParagraph();
            paragraph.AddText(PrintLanguage["Betonspalten"].ToString());
            paragraph = row.Cells[1].AddParagraph();
            paragraph.AddText("N");
            paragraph.AddFormattedText("g", "hoch");
            paragraph.AddFormattedText("Ed" + strIndex, "tief");
            paragraph = row.Cells[2].AddParagraph();
            paragraph.AddText("   ≤  ");
            paragraph = row.Cells[3].AddParagraph();
            paragraph.AddText("N");
            paragraph.AddFormattedText("Rd,sp" + strIndex, "tief");

            // The null check runs first, so a missing splitting result and a non-positive status
            // both lead to the "not required" branch instead of an exception.
            if (printingEinwirkung.Ergebnis.MassgSpaltenGesamt != null && printingEinwirkung.Ergebnis.MassgSpaltenGesamt.StatusFd > 0)
            {
                paragraph = row.Cells[4].AddParagraph();
                paragraph.AddText(printingEinwirkung.Ergebnis.MassgSpaltenGesamt.FgEd.ToString("0.00"));
                paragraph = row.Cells[5].AddParagraph();
                paragraph.AddText(printingEinwirkung.Ergebnis.MassgSpaltenGesamt.FRd.ToString("0.00"));
                paragraph = row.Cells[6].AddParagraph();
                if (printingEinwirkung.Ergebnis.MassgSpaltenGesamt.StatusFd > 1)
                {
                    paragraph.AddFormattedText(printingEinwirkung.Ergebnis.MassgSpaltenGesamt.StatusFd.ToString("0.0 %"), "red");
                }
                else
                {
                    paragraph.AddFormattedText(printingEinwirkung.Ergebnis.MassgSpaltenGesamt.StatusFd.ToString("0.0 %"), "green");
                }
            }
            else
            {
                // Uses the same merge over cells 4 to 6 as the pull-out branch, so both note rows
                // look alike.
                row.Cells[4].MergeRight = 2;
                paragraph = row.Cells[4].AddParagraph();
                paragraph.AddText(PrintLanguage["Nachweis_nicht_notwendig."].ToString());
                paragraph.AddSpace(10);
            }

            #endregion Betonspalten
        }
    }
}
