/*
 * Appends the second part of a MigraDoc print report. It prints the anchor forces for the load
 * combination in printingEinwirkung, then the utilization check headings and overview tables, and
 * then the error and hint tables. print2_ZweiteSeite controls the order and hands each block to a
 * print2xx method by action type, calculation method and design method. Every method appends to
 * document.LastSection, so the report follows the order of the calls. They share static state:
 * PrintLanguage for translated text, printingEinwirkung for the combination being printed, and
 * MainWindow.mainViewModel for anchors, errors and hints.
 */
using AnchorDesign.Backend;
using AnchorDesign.View.ViewModels;
using MigraDoc.DocumentObjectModel;
using MigraDoc.DocumentObjectModel.Shapes;
using MigraDoc.DocumentObjectModel.Tables;
using System;
using System.Linq;
using System.Windows;
using VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment;

namespace AnchorDesign.View.Views
{
    /// <summary>
    /// Interaktionslogik für DruckEditor.xaml
    /// </summary>
    public partial class DruckEditor : Window
    {
        /// <summary>
        /// Writes the forces heading and table, then the utilization checks, then errors and hints.
        /// The print methods called here must run in this order because each one appends to the end
        /// of the last section.
        /// </summary>
        public static void print2_ZweiteSeite(Document document)
        {
            // The page break starts the forces part on a new page. The bookmark on the next
            // heading uses the translated text as its name, so it changes with the print language.
            document.LastSection.AddPageBreak();
            document.LastSection.AddParagraph(PrintLanguage["Duebelschnittkraefte"].ToString(), "Heading2").AddBookmark(PrintLanguage["Duebelschnittkraefte"].ToString());
            document.LastSection.AddParagraph(PrintLanguage["Duebelschnittkraefte"].ToString() + ": " + PrintLanguage["Lastfall"].ToString() + " " + printingEinwirkung.KombiName, "ersterTitel");
            // SelectedEinwirkung.Id 3 switches to the Dyna variants. The same Id test picks the
            // Dyna overview tables for tension and shear below.
            if (printingEinwirkung.SelectedEinwirkung.Id != 3)
            {
                print211_Schnittkraefte(document);
            }
            else
            {
                print212_Schnittkraefte_Dyna(document);
            }
            document.LastSection.AddParagraph(PrintLanguage["Auslastungen"].ToString(), "Heading2").AddBookmark(PrintLanguage["Auslastungen"].ToString());
            // Any CalcMethTyp other than "B" prints separate tension, shear and interaction
            // blocks. "B" prints a single all-directions block followed by the redundant-system
            // check.
            if (printingEinwirkung.Ergebnis.CalcMethTyp != "B")
            {
                #region EinwirkungenA

                // The tension heading cites a reference chosen by Id: 1 gives chapter C.5, 2 gives
                // chapter D.4 and 3 gives TR061 table 2.2. Any other Id gives EN 1992-4 table 7.1.
                if (printingEinwirkung.Ergebnis.ZugkraefteVorhanden == true)
                {
                    if (printingEinwirkung.SelectedEinwirkung.Id == 1)
                    {
                        document.LastSection.AddParagraph(PrintLanguage["Erforderliche_Nachweise_bei_Zugbeanspruchung"].ToString() + " (" + PrintLanguage["EN1992_4_2018"].ToString() + ", " + PrintLanguage["Kapitel"].ToString() + " C.5)", "Heading3");
                    }
                    else if (printingEinwirkung.SelectedEinwirkung.Id == 2)
                    {
                        document.LastSection.AddParagraph(PrintLanguage["Erforderliche_Nachweise_bei_Zugbeanspruchung"].ToString() + " (" + PrintLanguage["EN1992_4_2018"].ToString() + ", " + PrintLanguage["Kapitel"].ToString() + " D.4)", "Heading3");
                    }
                    else if (printingEinwirkung.SelectedEinwirkung.Id == 3)
                    {
                        document.LastSection.AddParagraph(PrintLanguage["Erforderliche_Nachweise_bei_Zugbeanspruchung"].ToString() + " (" + PrintLanguage["EOTA_TR061_2018"].ToString() + ", " + PrintLanguage["Tabelle"].ToString() + " 2.2)", "Heading3");
                    }
                    else
                    {
                        document.LastSection.AddParagraph(PrintLanguage["Erforderliche_Nachweise_bei_Zugbeanspruchung"].ToString() + " (" + PrintLanguage["EN1992_4_2018"].ToString() + ", " + PrintLanguage["Tabelle"].ToString() + " 7.1)", "Heading3");
                    }

                    // Id 3 uses the Dyna tension overview and every other Id uses the standard
                    // one. This matches the split used for the force table.
                    if (printingEinwirkung.SelectedEinwirkung.Id != 3)
                    {
                        print221_OverviewTension(document);
                    }
                    else
                    {
                        print222_OverviewTension_Dyna(document);
                    }
                }

                // The shear block uses the same Id mapping as the tension block, but with C.5,
                // D.4, TR061 table 2.3 and table 7.2.
                if (printingEinwirkung.Ergebnis.QuerkraefteVorhanden == true)
                {
                    if (printingEinwirkung.SelectedEinwirkung.Id == 1)
                    {
                        document.LastSection.AddParagraph(PrintLanguage["Erforderliche_Nachweise_bei_Querbeanspruchung"].ToString() + " (" + PrintLanguage["EN1992_4_2018"].ToString() + ", " + PrintLanguage["Kapitel"].ToString() + " C.5)", "Heading3");
                    }
                    else if (printingEinwirkung.SelectedEinwirkung.Id == 2)
                    {
                        document.LastSection.AddParagraph(PrintLanguage["Erforderliche_Nachweise_bei_Querbeanspruchung"].ToString() + " (" + PrintLanguage["EN1992_4_2018"].ToString() + ", " + PrintLanguage["Kapitel"].ToString() + " D.4)", "Heading3");
                    }
                    else if (printingEinwirkung.SelectedEinwirkung.Id == 3)
                    {
                        document.LastSection.AddParagraph(PrintLanguage["Erforderliche_Nachweise_bei_Querbeanspruchung"].ToString() + " (" + PrintLanguage["EOTA_TR061_2018"].ToString() + ", " + PrintLanguage["Tabelle"].ToString() + " 2.3)", "Heading3");
                    }
                    else
                    {
                        document.LastSection.AddParagraph(PrintLanguage["Erforderliche_Nachweise_bei_Querbeanspruchung"].ToString() + " (" + PrintLanguage["EN1992_4_2018"].ToString() + ", " + PrintLanguage["Tabelle"].ToString() + " 7.2)", "Heading3");
                    }

                    if (printingEinwirkung.SelectedEinwirkung.Id != 3)
                    {
                        print231_OverviewShear(document);
                    }
                    else
                    {
                        print232_OverviewShear_Dyna(document);
                    }
                }

                // The interaction block is printed only when both tension and shear are present.
                // Its references are C.5, D.4, TR061 table 2.5 and table 7.3.
                if (printingEinwirkung.Ergebnis.ZugkraefteVorhanden == true && printingEinwirkung.Ergebnis.QuerkraefteVorhanden == true)
                {
                    if (printingEinwirkung.SelectedEinwirkung.Id == 1)
                    {
                        document.LastSection.AddParagraph(PrintLanguage["Erforderliche_Nachweise_bei_Zug_Querbeanspruchung"].ToString() + " (" + PrintLanguage["EN1992_4_2018"].ToString() + ", " + PrintLanguage["Kapitel"].ToString() + " C.5)", "Heading3");
                    }
                    else if (printingEinwirkung.SelectedEinwirkung.Id == 2)
                    {
                        document.LastSection.AddParagraph(PrintLanguage["Erforderliche_Nachweise_bei_Zug_Querbeanspruchung"].ToString() + " (" + PrintLanguage["EN1992_4_2018"].ToString() + ", " + PrintLanguage["Kapitel"].ToString() + " D.4)", "Heading3");
                    }
                    else if (printingEinwirkung.SelectedEinwirkung.Id == 3)
                    {
                        document.LastSection.AddParagraph(PrintLanguage["Erforderliche_Nachweise_bei_Zug_Querbeanspruchung"].ToString() + " (" + PrintLanguage["EOTA_TR061_2018"].ToString() + ", " + PrintLanguage["Tabelle"].ToString() + " 2.5)", "Heading3");
                    }
                    else
                    {
                        document.LastSection.AddParagraph(PrintLanguage["Erforderliche_Nachweise_bei_Zug_Querbeanspruchung"].ToString() + " (" + PrintLanguage["EN1992_4_2018"].ToString() + ", " + PrintLanguage["Tabelle"].ToString() + " 7.3)", "Heading3");
                    }

                    print24_OverviewInteraction(document);
                }

                #endregion

                #region nur bei Bilinear
                // In this branch the redundant non-structural system check appears only for design
                // method Id 2. In the "B" branch below it is printed every time.
                if (MainWindow.mainViewModel.InputViewModel.SelectedBemessungsverfahren.Id == 2)
                {
                    document.LastSection.AddParagraph(PrintLanguage["Nachweis_des_Grenzwertes_fuer_redundante_nichttragende_Systeme"].ToString() + " (CEN/TR 17079:2018, " + PrintLanguage["Kapitel"].ToString() + " 4.5)", "Heading3");
                    print26_OverviewRedundant(document);
                }
                #endregion
            }
            else
            {
                // The two branches produce the same heading text, so for method "B" the value of
                // Id 2 does not change the output.
                if (printingEinwirkung.SelectedEinwirkung.Id == 2)
                {
                    document.LastSection.AddParagraph(PrintLanguage["Erforderliche_Nachweise_des_Bemessungsverfahrens_B"].ToString() + " (" + PrintLanguage["EN1992_4_2018"].ToString() + ", " + PrintLanguage["Kapitel"].ToString() + " G.2)", "Heading3");
                }
                else
                {
                    document.LastSection.AddParagraph(PrintLanguage["Erforderliche_Nachweise_des_Bemessungsverfahrens_B"].ToString() + " (" + PrintLanguage["EN1992_4_2018"].ToString() + ", " + PrintLanguage["Kapitel"].ToString() + " G.2)", "Heading3");
                }

                print25_OverviewAllDirections(document);

                #region Nachweis des Grenzwertes für redundante nichttragende Systeme

                document.LastSection.AddParagraph(PrintLanguage["Nachweis_des_Grenzwertes_fuer_redundante_nichttragende_Systeme"].ToString() + " (CEN/TR 17079:2018, " + PrintLanguage["Kapitel"].ToString() + " 4.5)", "Heading3");
                print26_OverviewRedundant(document);

                #endregion Nachweis des Grenzwertes für redundante nichttragende Systeme
            }

            #region Printing failure
            // The error table is added only when FehlerListe has entries. print28_Hints runs in
            // every case and always prints at least its title.
            if (MainWindow.mainViewModel.FehlerListe.Count() > 0)
            {
                print27_Errors(document);
            }
            #endregion 



            print28_Hints(document);

        }

        #region 
        /// <summary>
        /// Builds a one-column, full-width table with a spacer row, a red bold title row and one
        /// row that holds every error text.
        /// </summary>
        public static void print27_Errors(Document document)
        {
            // The text width is the page width minus the left and right margins. For example, a
            // 210 mm page with 20 mm margins gives 170 mm.
            double width = (double)document.LastSection.PageSetup.PageWidth - document.LastSection.PageSetup.LeftMargin - document.LastSection.PageSetup.RightMargin;
            Table tableError = document.LastSection.AddTable();
            tableError.Borders.Visible = tableVisible;
            tableError.TopPadding = 2;
            tableError.BottomPadding = 2;
            tableError.Format.Font.Size = 8;
            Column columnSolo = tableError.AddColumn(width);
            columnSolo.Format.Alignment = ParagraphAlignment.Left;
            // The spacer row is fixed at exactly 4 mm, so it adds the same gap before the table
            // whatever its content.
            Row rowEmpty = tableError.AddRow();
            rowEmpty.Height = Unit.FromMillimeter(4);
            rowEmpty.HeightRule = RowHeightRule.Exactly;
            Row rowErrorTitle = tableError.AddRow();
            Paragraph errorTitleParagraph = rowErrorTitle.Cells[0].AddParagraph();
            errorTitleParagraph.AddText(PrintLanguage["Die_Randbedingungen_sind_nicht_eingehalten!"].ToString());
            // Each call adds a bookmark named "Fehler" plus the counter and then increases the
            // counter. A later call in the same document therefore gets a different bookmark name.
            errorTitleParagraph.AddBookmark("Fehler" + flagFehler);
            flagFehler++;
            errorTitleParagraph.Format.Font.Color = Colors.Red;
            errorTitleParagraph.Format.Font.Bold = true;
            Row rowErrorText = tableError.AddRow();
            // Every error becomes its own paragraph in the same cell, ending with a line break.
            // All errors therefore stay in one table row.
            for (int i = 0; i < MainWindow.mainViewModel.FehlerListe.Count(); i++)
            {
                Paragraph errorParagraph = rowErrorText.Cells[0].AddParagraph();
                errorParagraph.AddText(MainWindow.mainViewModel.FehlerListe[i].UebersetzungTextDruck);
                errorParagraph.AddLineBreak();
            }
            // KeepWith links the spacer to every row after it. With three rows the value is 2, so
            // the spacer, title and texts stay on one page.
            rowEmpty.KeepWith = tableError.Rows.Count - 1;
        }
        /// <summary>
        /// Builds the hint table in the same layout as the error table: spacer, bold title
        /// bookmarked as "Hinweise", and one row with every hint. Each hint can carry one subscript
        /// span.
        /// </summary>
        public static void print28_Hints(Document document)
        {
            double width = (double)document.LastSection.PageSetup.PageWidth - document.LastSection.PageSetup.LeftMargin - document.LastSection.PageSetup.RightMargin;
            Table tableHint = document.LastSection.AddTable();
            tableHint.Borders.Visible = tableVisible;
            tableHint.TopPadding = 2;
            tableHint.BottomPadding = 2;
            tableHint.Format.Font.Size = 8;
            Column columnSolo = tableHint.AddColumn(width);
            columnSolo.Format.Alignment = ParagraphAlignment.Left;
            Row rowEmpty = tableHint.AddRow();
            rowEmpty.Height = Unit.FromMillimeter(4);
            rowEmpty.HeightRule = RowHeightRule.Exactly;
            Row rowErrorTitle = tableHint.AddRow();
            Paragraph errorTitleParagraph = rowErrorTitle.Cells[0].AddParagraph();
            errorTitleParagraph.AddText(PrintLanguage["Hinweise"].ToString());
            errorTitleParagraph.AddBookmark("Hinweise");
            errorTitleParagraph.Format.Font.Bold = true;
            Row rowErrorText = tableHint.AddRow();
            for (int i = 0; i < MainWindow.mainViewModel.HinweisListe.Count(); i++)
            {
                // The same paragraph variable is reused for each hint. Every hint becomes a new
                // paragraph in the single text row.
                errorTitleParagraph = rowErrorText.Cells[0].AddParagraph();
                // Text between "[tief]" and "[/tief]" is printed in the "tief" style. Only the
                // first tag pair in a hint is handled.
                if (MainWindow.mainViewModel.HinweisListe[i].UebersetzungTextDruck.Contains("[tief]") == true)
                {
                    string text1 = MainWindow.mainViewModel.HinweisListe[i].UebersetzungTextDruck;
                    string text2 = MainWindow.mainViewModel.HinweisListe[i].UebersetzungTextDruck;
                    string text3 = MainWindow.mainViewModel.HinweisListe[i].UebersetzungTextDruck;

                    // The offsets 6 and 7 are the lengths of the opening and closing tags. For
                    // "A[tief]b[/tief]c": position1 = 1, position2 = 8, text1 = "A", text2 =
                    // Substring(7, 1) = "b", text3 = Substring(15) = "c". The closing tag must
                    // come after the opening one; if it is missing, position2 is -1 and Substring
                    // throws.
                    int position1 = text1.IndexOf("[tief]", 0);
                    int position2 = text1.IndexOf("[/tief]", 0);
                    text1 = text1.Substring(0, position1);
                    text2 = text2.Substring(position1 + 6, position2 - position1 - 6);
                    text3 = text3.Substring(position2 + 7);

                    errorTitleParagraph.AddText(text1);
                    errorTitleParagraph.AddFormattedText(text2, "tief");
                    errorTitleParagraph.AddText(text3);
                }
                else
                {
                    errorTitleParagraph.AddText(MainWindow.mainViewModel.HinweisListe[i].UebersetzungTextDruck);
                }
                errorTitleParagraph.AddLineBreak();
            }
            // As in the error table, the spacer row is kept with all rows that follow it.
            rowEmpty.KeepWith = tableHint.Rows.Count - 1;
        }
        #endregion

        #region print211_Schnittkraefte
        /// <summary>
        /// Prints one row per anchor with N, Vx, Vy and the resultant V, plus a picture of the
        /// plate in a merged column on the right. Below follow the resultant tension and
        /// compression, the concrete strain and stress, and a note on how the forces were found.
        /// </summary>
        public static void print211_Schnittkraefte(Document document)
        {
            double width = (double)document.LastSection.PageSetup.PageWidth - document.LastSection.PageSetup.LeftMargin - document.LastSection.PageSetup.RightMargin;
            Table tableSchnittkraefteUeberschrift = document.LastSection.AddTable();
            tableSchnittkraefteUeberschrift.Borders.Visible = tableVisible;
            tableSchnittkraefteUeberschrift.TopPadding = 2;
            tableSchnittkraefteUeberschrift.BottomPadding = 2;
            tableSchnittkraefteUeberschrift.Format.Font.Size = 8;
            // j is the number of 20 mm force columns: N, Vx, Vy and V.
            int j = 4;

            // The first column is set to 100 mm only to compute the width left for the picture
            // column. 100 mm equals the fixed columns 5 + 15 + 4 × 20. After that, the column is
            // set to its real 5 mm width.
            Column column = tableSchnittkraefteUeberschrift.AddColumn();
            column.Width = "100mm";
            // The subtraction converts the Unit to a double in points, so spaltenbreiteCommon and
            // the picture area below are in points.
            double spaltenbreiteCommon = width - column.Width;
            column.Width = Unit.FromMillimeter(5);
            column.Format.Alignment = ParagraphAlignment.Left;

            column = tableSchnittkraefteUeberschrift.AddColumn();
            column.Width = Unit.FromMillimeter(15);
            column.Format.Alignment = ParagraphAlignment.Center;

            for (int i = 0; i < j; i++)
            {
                column = tableSchnittkraefteUeberschrift.AddColumn();
                column.Width = Unit.FromMillimeter(20);
                column.Format.Alignment = ParagraphAlignment.Center;
            }

            column = tableSchnittkraefteUeberschrift.AddColumn(spaltenbreiteCommon);
            column.Format.Alignment = ParagraphAlignment.Center;

            Row rowSchnittkraefteUeberschrift = tableSchnittkraefteUeberschrift.AddRow();
            Paragraph paragraphSchnittkraefteUeberschrift = rowSchnittkraefteUeberschrift.Cells[1].AddParagraph();
            paragraphSchnittkraefteUeberschrift.AddText(PrintLanguage["Anker_Nr"].ToString());

            paragraphSchnittkraefteUeberschrift = rowSchnittkraefteUeberschrift.Cells[2].AddParagraph();
            paragraphSchnittkraefteUeberschrift.AddText("N");
            paragraphSchnittkraefteUeberschrift.AddFormattedText("z,Ed", "tief");
            paragraphSchnittkraefteUeberschrift.AddLineBreak();
            paragraphSchnittkraefteUeberschrift.AddText(" [" + PrintLanguage["kN"].ToString() + "]");

            paragraphSchnittkraefteUeberschrift = rowSchnittkraefteUeberschrift.Cells[3].AddParagraph();
            paragraphSchnittkraefteUeberschrift.AddText("V");
            paragraphSchnittkraefteUeberschrift.AddFormattedText("x,Ed", "tief");
            paragraphSchnittkraefteUeberschrift.AddLineBreak();
            paragraphSchnittkraefteUeberschrift.AddText(" [" + PrintLanguage["kN"].ToString() + "]");

            paragraphSchnittkraefteUeberschrift = rowSchnittkraefteUeberschrift.Cells[4].AddParagraph();
            paragraphSchnittkraefteUeberschrift.AddText("V");
            paragraphSchnittkraefteUeberschrift.AddFormattedText("y,Ed", "tief");
            paragraphSchnittkraefteUeberschrift.AddLineBreak();
            paragraphSchnittkraefteUeberschrift.AddText(" [" + PrintLanguage["kN"].ToString() + "]");

            paragraphSchnittkraefteUeberschrift = rowSchnittkraefteUeberschrift.Cells[5].AddParagraph();
            paragraphSchnittkraefteUeberschrift.AddText("V");
            paragraphSchnittkraefteUeberschrift.AddFormattedText("Ed", "tief");
            paragraphSchnittkraefteUeberschrift.AddLineBreak();
            paragraphSchnittkraefteUeberschrift.AddText(" [" + PrintLanguage["kN"].ToString() + "]");

            // The picture area is the picture column minus 20 points. Its height is 132 points up
            // to three anchors and 96 + 12 per anchor above that. Four anchors give 144, and three
            // anchors would also give 132, so the height grows without a jump.
            double drawingAreaWidth = spaltenbreiteCommon - 20;
            double drawingAreaHeight = 132;
            if (MainWindow.mainViewModel.DuebelListe.Count() > 3)
            {
                drawingAreaHeight = 96 + MainWindow.mainViewModel.DuebelListe.Count() * 12;
            }

            // The picture cell spans the header, one row per anchor, the footnote row, the two
            // resultant rows and the two concrete rows, which is anchors + 5 rows below it. The
            // final note row lies beyond the merge and spans all seven columns.
            rowSchnittkraefteUeberschrift.Cells[6].MergeDown = MainWindow.mainViewModel.DuebelListe.Count() + 5;
            rowSchnittkraefteUeberschrift.VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;

            Paragraph paragraphSchnittkraefteAnker = rowSchnittkraefteUeberschrift.Cells[6].AddParagraph();
            paragraphSchnittkraefteAnker.AddBookmark("DubSchnittkraefte" + printingEinwirkung.Id);
            // The picture bytes from getPictureDruckzone are embedded inline through MigraDoc's
            // "base64:" image source.
            Image image = paragraphSchnittkraefteAnker.AddImage("base64:" + Convert.ToBase64String(getPictureDruckzone(0, drawingAreaWidth, drawingAreaHeight)));
            // Scaling applies only for a plate Id above 0 that is not 30000. If the plate's x/y
            // ratio is wider than the drawing area, the width is fixed; otherwise the height is
            // fixed. Example: a 150 × 132 area has a ratio of about 1.14, so a 300 × 200 plate
            // (1.5) is fixed by width.
            if (ivm.SelectedAnkerPlatte.Id != 30000 && ivm.SelectedAnkerPlatte.Id > 0)
            {
                if (((ivm.DimxText / ivm.DimyText) > drawingAreaWidth / drawingAreaHeight) == true)
                {
                    image.Width = drawingAreaWidth;
                }
                else
                {
                    image.Height = drawingAreaHeight;
                }
                image.LockAspectRatio = true;
            }

            Row rowSchnittkraefteAnkerInhalt;
            bool yieldLastDuebel = false;
            for (int i = 0; i < MainWindow.mainViewModel.DuebelListe.Count(); i++)
            {
                rowSchnittkraefteAnkerInhalt = tableSchnittkraefteUeberschrift.AddRow();

                paragraphSchnittkraefteAnker = rowSchnittkraefteAnkerInhalt.Cells[1].AddParagraph();
                paragraphSchnittkraefteAnker.AddText(MainWindow.mainViewModel.DuebelListe.ElementAt(i).DuebelNummer.ToString());

                paragraphSchnittkraefteAnker = rowSchnittkraefteAnkerInhalt.Cells[2].AddParagraph();
                // A negative tensile force is printed with a "*)" marker. It also sets
                // yieldLastDuebel so that a footnote row can follow.
                if(MainWindow.mainViewModel.DuebelListe.ElementAt(i).GetEinwirkungDuebelByID(printingEinwirkung.Id).Nzd < 0)
                {
                    paragraphSchnittkraefteAnker.AddText(MainWindow.mainViewModel.DuebelListe.ElementAt(i).GetEinwirkungDuebelByID(printingEinwirkung.Id).Nzd.ToString("0.000") + " *)");
                    yieldLastDuebel = true;
                }
                else
                {
                    paragraphSchnittkraefteAnker.AddText(MainWindow.mainViewModel.DuebelListe.ElementAt(i).GetEinwirkungDuebelByID(printingEinwirkung.Id).Nzd.ToString("0.000"));
                }

                paragraphSchnittkraefteAnker = rowSchnittkraefteAnkerInhalt.Cells[3].AddParagraph();
                paragraphSchnittkraefteAnker.AddText(MainWindow.mainViewModel.DuebelListe.ElementAt(i).GetEinwirkungDuebelByID(printingEinwirkung.Id).Vxd.ToString("0.000"));

                paragraphSchnittkraefteAnker = rowSchnittkraefteAnkerInhalt.Cells[4].AddParagraph();
                paragraphSchnittkraefteAnker.AddText(MainWindow.mainViewModel.DuebelListe.ElementAt(i).GetEinwirkungDuebelByID(printingEinwirkung.Id).Vyd.ToString("0.000"));

                paragraphSchnittkraefteAnker = rowSchnittkraefteAnkerInhalt.Cells[5].AddParagraph();
                paragraphSchnittkraefteAnker.AddText(MainWindow.mainViewModel.DuebelListe.ElementAt(i).GetEinwirkungDuebelByID(printingEinwirkung.Id).Vresd.ToString("0.000"));
            }
            // The footnote text depends on AbstandsmontageSelectedItem.ID: 4 and 3 get different
            // texts. Every path adds exactly one 12-point row, so the row count that the picture
            // merge relies on stays the same.
            if (yieldLastDuebel == true & MainWindow.mainViewModel.InputViewModel.AbstandsmontageSelectedItem.ID == 4)
            {
                Row hinweisRow = tableSchnittkraefteUeberschrift.AddRow();
                hinweisRow.Cells[0].MergeRight = 5;
                Paragraph hinweisParagraph = hinweisRow.Cells[0].AddParagraph();
                hinweisParagraph.AddText("*) " + PrintLanguage["Drucklast_wirkt_auf_Huelse_Anker_frei_von_Druckspannungen"].ToString());
                hinweisParagraph.Format.Font.Size = 6;
                hinweisRow.Height = 12;
            }
            else if (yieldLastDuebel == true & MainWindow.mainViewModel.InputViewModel.AbstandsmontageSelectedItem.ID == 3)
            {
                Row hinweisRow = tableSchnittkraefteUeberschrift.AddRow();
                hinweisRow.Cells[0].MergeRight = 5;
                Paragraph hinweisParagraph = hinweisRow.Cells[0].AddParagraph();
                hinweisParagraph.AddText("*) " + PrintLanguage["druckbeanspruchter_Anker"].ToString());
                hinweisParagraph.Format.Font.Size = 6;
                hinweisRow.Height = 12;
            }
            else
            {
                Row hinweisRow = tableSchnittkraefteUeberschrift.AddRow();
                hinweisRow.Height = 12;
            }
            Row rowSchnittkraefteAnker = tableSchnittkraefteUeberschrift.AddRow();
            rowSchnittkraefteAnker.Cells[0].MergeRight = 5;
            paragraphSchnittkraefteAnker = rowSchnittkraefteAnker.Cells[0].AddParagraph();
            // The format "0.000 " keeps a space before the unit. The point is printed after a tab
            // as x / y with two decimals.
            paragraphSchnittkraefteAnker.AddText(PrintLanguage["resultierende_Zugkraft"].ToString() + ": " + printingEinwirkung.Ergebnis.SummeZuglast.ToString("0.000 ") + PrintLanguage["kN"].ToString());
            paragraphSchnittkraefteAnker.AddTab();
            paragraphSchnittkraefteAnker.AddText(PrintLanguage["im_Punkt_xy"].ToString() + ": " + printingEinwirkung.Ergebnis.SchwerpunktZuglast[0].ToString("0.00 / ") + printingEinwirkung.Ergebnis.SchwerpunktZuglast[1].ToString("0.00"));

            rowSchnittkraefteAnker = tableSchnittkraefteUeberschrift.AddRow();
            rowSchnittkraefteAnker.Cells[0].MergeRight = 5;
            paragraphSchnittkraefteAnker = rowSchnittkraefteAnker.Cells[0].AddParagraph();
            paragraphSchnittkraefteAnker.AddText(PrintLanguage["resultierende_Druckkraft"].ToString() + ": " + printingEinwirkung.Ergebnis.SummeDrucklast.ToString("0.000 ") + PrintLanguage["kN"].ToString());
            paragraphSchnittkraefteAnker.AddTab();
            paragraphSchnittkraefteAnker.AddText(PrintLanguage["im_Punkt_xy"].ToString() + ": " + printingEinwirkung.Ergebnis.SchwerpunktDrucklast[0].ToString("0.00 / ") + printingEinwirkung.Ergebnis.SchwerpunktDrucklast[1].ToString("0.00"));

            // SelectedEinwirkungAnker.Id 2 leaves out the concrete values and prints only the note
            // that the user supplied the anchor forces.
            if (printingEinwirkung.SelectedEinwirkungAnker.Id != 2)
            {
                rowSchnittkraefteAnker = tableSchnittkraefteUeberschrift.AddRow();
                rowSchnittkraefteAnker.Cells[0].MergeRight = 5;
                paragraphSchnittkraefteAnker = rowSchnittkraefteAnker.Cells[0].AddParagraph();
                // In the footnote cases the strain and stress rows are still added but left empty.
                // This keeps the rows that the picture merge spans.
                if (!(yieldLastDuebel == true & (MainWindow.mainViewModel.InputViewModel.AbstandsmontageSelectedItem.ID == 4 || MainWindow.mainViewModel.InputViewModel.AbstandsmontageSelectedItem.ID == 3)))
                {
                    paragraphSchnittkraefteAnker.AddText(PrintLanguage["maximale_Betonstauchung"].ToString() + ": " + printingEinwirkung.Ergebnis.Betondehnung_max.ToString("0.000 ‰"));
                }

                rowSchnittkraefteAnker = tableSchnittkraefteUeberschrift.AddRow();
                rowSchnittkraefteAnker.Cells[0].MergeRight = 5;
                paragraphSchnittkraefteAnker = rowSchnittkraefteAnker.Cells[0].AddParagraph();
                if (!(yieldLastDuebel == true & (MainWindow.mainViewModel.InputViewModel.AbstandsmontageSelectedItem.ID == 4 || MainWindow.mainViewModel.InputViewModel.AbstandsmontageSelectedItem.ID == 3)))
                {
                    paragraphSchnittkraefteAnker.AddText(PrintLanguage["maximale_Betondruckspannung"].ToString() + ": " + printingEinwirkung.Ergebnis.Druckspannung_max.ToString("0.00 ") + PrintLanguage["Nmm2"].ToString());
                }

                rowSchnittkraefteAnker = tableSchnittkraefteUeberschrift.AddRow();
                // MergeRight is 6 here, not 5, because the picture merge ends at the row above.
                // This row can therefore use the picture column too.
                rowSchnittkraefteAnker.Cells[0].MergeRight = 6;
                paragraphSchnittkraefteAnker = rowSchnittkraefteAnker.Cells[0].AddParagraph();
                // Id 1 states that a finite element method was used. Otherwise the note states the
                // plane-plate assumption, with a longer variant when the slot text box is visible.
                if (printingEinwirkung.SelectedEinwirkungAnker.Id == 1)
                {
                    paragraphSchnittkraefteAnker.AddText(PrintLanguage["Die_Ermittlung_der_Ankerkraefte_erfolgt_mit_Hilfe_der_FiniteElementeMethode_unter_Beruecksichtigung_der_produktspezifischen_Ankersteifigkeiten."].ToString());
                }
                else
                {
                    if (MainWindow.mainViewModel.LanglochTbVisible == Visibility.Visible)
                    {
                        paragraphSchnittkraefteAnker.AddText(PrintLanguage["Die_Ermittlung_der_Ankerkraefte_erfolgt_unter_der_Annahme_dass_die_Ankerplatte_unter_den_Einwirkungen_eben_bleibt_und_Anker_mittig"].ToString());
                    }
                    else
                    {
                        paragraphSchnittkraefteAnker.AddText(PrintLanguage["Die_Ermittlung_der_Ankerkraefte_erfolgt_unter_der_Annahme_dass_die_Ankerplatte_unter_den_Einwirkungen_eben_bleibt."].ToString());
                    }
                }
            }
            else
            {
                // The blank row takes the place of the strain row, so the note lands one row
                // lower, as in the other branch.
                tableSchnittkraefteUeberschrift.AddRow();
                rowSchnittkraefteAnker = tableSchnittkraefteUeberschrift.AddRow();
                rowSchnittkraefteAnker.Cells[0].MergeRight = 5;
                paragraphSchnittkraefteAnker = rowSchnittkraefteAnker.Cells[0].AddParagraph();
                paragraphSchnittkraefteAnker.AddText(PrintLanguage["Die_Ankerkraefte_wurden_durch_den_Anwender_ermittelt."].ToString());
            }
        }

        
        #endregion print211_Schnittkraefte
    }
}
