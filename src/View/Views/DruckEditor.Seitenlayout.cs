/*
 * Builds the page sections of the printed report with MigraDoc. definiereSeitenlayout and
 * definiereUbersicht each append a new Section sized for A4 or Letter from the selected paper
 * format. Each section gets a header with the logo, the application title and the web link, then a
 * project data block, plus a footer with the page number. Both methods read every text from the
 * shared MainWindow.mainViewModel, write HoehePrintAusgleich back to it, and share the static
 * seitenNr counter that decides which section restarts page numbering. print0_Uebersicht and
 * print1_ErsteSeite then write into document.LastSection, so a layout method has to run before
 * them to provide that section.
 */
using AnchorDesign.Backend;
using AnchorDesign.Statics;
using MigraDoc.DocumentObjectModel;
using MigraDoc.DocumentObjectModel.Shapes;
using MigraDoc.DocumentObjectModel.Tables;
using MigraDoc.Rendering;
using System;
using System.Windows;
using Application = System.Windows.Application;
using Border = MigraDoc.DocumentObjectModel.Border;
using Colors = MigraDoc.DocumentObjectModel.Colors;
using Color = MigraDoc.DocumentObjectModel.Color;
using Document = MigraDoc.DocumentObjectModel.Document;
using HeaderFooter = MigraDoc.DocumentObjectModel.HeaderFooter;
using Paragraph = MigraDoc.DocumentObjectModel.Paragraph;
using Section = MigraDoc.DocumentObjectModel.Section;
using Table = MigraDoc.DocumentObjectModel.Tables.Table;
using Unit = MigraDoc.DocumentObjectModel.Unit;
using VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment;

namespace AnchorDesign.View.Views
{
    /// <summary>
    /// Interaction logic for DruckEditor.xaml
    /// </summary>
    public partial class DruckEditor : Window
    {
        #region print statics

        #region seitenlayout
        /// <summary>
        /// Appends the section for the detail pages of one load case. Its only output is side
        /// effects: the new section becomes document.LastSection, so later AddParagraph and
        /// AddTable calls land in it. Its 5.5 cm top margin is 5 mm more than the overview
        /// section's, whose header has no product row.
        /// </summary>
        static void definiereSeitenlayout(Document document)
        {
            Section sectionNew = document.AddSection();

            // Id 0 selects A4 and every other Id falls back to Letter. Width and height are set as
            // well as PageFormat, so the printable-width arithmetic below works on concrete
            // values.
            if (MainWindow.mainViewModel.SelectedPapierFormat.Id == 0)
            {
                sectionNew.PageSetup.PageFormat = PageFormat.A4;
                sectionNew.PageSetup.PageWidth = "210mm";
                sectionNew.PageSetup.PageHeight = "297mm";

                //A4 Hochformat !!!!!
                MainWindow.mainViewModel.HoehePrintAusgleich = 178;
            }
            else
            {
                sectionNew.PageSetup.PageFormat = PageFormat.Letter;
                sectionNew.PageSetup.PageWidth = "215.9mm";
                sectionNew.PageSetup.PageHeight = "279.4mm";

                //Letter Hochformat !!!!!
                MainWindow.mainViewModel.HoehePrintAusgleich = 160;
            }

            // These margins decide the printable width used by every table in this section. The
            // top margin has to hold the whole header, measured from the 8 mm header distance.
            sectionNew.PageSetup.LeftMargin = "15mm";
            sectionNew.PageSetup.RightMargin = "8mm";
            sectionNew.PageSetup.TopMargin = "5.5cm";
            sectionNew.PageSetup.BottomMargin = "1cm";
            sectionNew.PageSetup.HeaderDistance = "8mm";
            sectionNew.PageSetup.FooterDistance = "5mm";
            // Printable width in points, through Unit's implicit double conversion. A4: 210 − 15 −
            // 8 = 187 mm, about 530 pt. Letter: 215.9 − 23 = 192.9 mm. Every column split below is
            // derived from it, so the header and footer tables span exactly this width.
            double PageWidth = sectionNew.PageSetup.PageWidth - sectionNew.PageSetup.LeftMargin - sectionNew.PageSetup.RightMargin;


            // One primary header and footer serve odd, even and first pages alike.
            sectionNew.PageSetup.OddAndEvenPagesHeaderFooter = false;
            sectionNew.PageSetup.DifferentFirstPageHeaderFooter = false;

            #region Kopfzeile allgemein
            // First header table: the logo on the left, the bold title in the centre and the web
            // link on the right, followed by a thin full-width rule.
            Table table;
            table = new Table();
            table.Borders.Visible = tableVisible;
            table.TopPadding = 2;
            table.BottomPadding = 2;
            table.Format.Font.Size = 8;

            Column column = table.AddColumn();
            column.Format.Alignment = ParagraphAlignment.Left;
            column.Width = "50mm";
            // Here 50 mm is the combined width of the two 25 mm outer columns, not this column's
            // final width, and the remainder goes to the centre column. A4: 187 − 50 = 137 mm, so
            // 25 + 137 + 25 = 187 mm.
            double remainColWidth = PageWidth - column.Width;

            // The first column is cut to its real 25 mm only after the remainder has been taken
            // from the 50 mm total.
            column.Width = "25mm";
            column = table.AddColumn(remainColWidth);
            column.Format.Alignment = ParagraphAlignment.Center;
            column = table.AddColumn("25mm");
            column.Format.Alignment = ParagraphAlignment.Right;

            // Bottom alignment sets the title and the link on the same baseline as the lower edge
            // of the logo.
            Row row = table.AddRow();
            row.VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Bottom;

            // A relative path that resolves against the working directory. A different logo file
            // is used when AppStatics.firma equals the matching Firma enum value.
            string imagePath = "../../Images/Logos/SELRANEX_Logo_ohneText.png";
            if (AppStatics.firma == (int)Firma.Eltano)
            {
                imagePath = "../../Images/Logos/Logo_eltano_gross.png";
            }

            Paragraph paragraph = row.Cells[0].AddParagraph();
            // The file bytes are embedded as a base64 image string, so the document holds the
            // picture data itself. With only the width given and LockAspectRatio set, the logo
            // keeps its proportions at 2.5 cm wide.
            Image image = paragraph.AddImage("base64:" + Convert.ToBase64String(LoadImage(imagePath)));
            image.Width = "2.5cm";
            image.LockAspectRatio = true;

            paragraph = row.Cells[1].AddParagraph();
            // The title and the installed version form one line. The localized "intern" text is
            // appended only when AppStatics.intern is set.
            paragraph.AddText(MainWindow.mainViewModel.AppTitleFirma + " " + MainWindow.mainViewModel.TxtInstallVersion);

            if (AppStatics.intern)
            {
                paragraph.AddText(" " + PrintLanguage["intern"].ToString());
            }


            // Bold is set on the paragraph after its text is added. It still covers every run
            // already in the paragraph.
            paragraph.Format.Font.Bold = true;
            paragraph = row.Cells[2].AddParagraph();
            Hyperlink hyperlink;
            // Both the link target and its visible text come from PrintLanguageFirma.
            hyperlink = paragraph.AddHyperlink(PrintLanguageFirma["LinkFirmaInternet"].ToString(), HyperlinkType.Web);
            hyperlink.AddText(PrintLanguageFirma["FirmaInternet"].ToString());
            paragraph.Format.Font.Bold = true;

            // Separator row: the text is 2 pt and the paragraph is empty, so the 2 mm row shows
            // only the paragraph's top border, drawn as a line across the table.
            Row row2 = table.AddRow();
            row2.Height = "2mm";
            // MergeRight = 2 spans all three columns, so the rule runs the full printable width.
            row2.Cells[0].MergeRight = 2;
            row2.VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;

            paragraph = row2.Cells[0].AddParagraph();
            paragraph.Format.Borders.Top = new Border()
            {
                Width = 0.25,
                Color = MigraDoc.DocumentObjectModel.Colors.Black
            };
            paragraph.Format.Font.Size = 2;
            // Tables added to Headers.Primary repeat on every page of the section.
            HeaderFooter header = sectionNew.Headers.Primary;
            header.Add(table);
            #endregion


            // Second header table with the project data: a 30 mm label column, a value column
            // taking the remainder, and two 20 mm columns for a second label and value pair.
            table = new Table();
            table.Borders.Visible = tableVisible;
            table.TopPadding = 2;
            table.BottomPadding = 2;
            table.Format.Font.Size = 8;

            column = table.AddColumn();
            column.Format.Alignment = ParagraphAlignment.Left;
            column.Width = "70mm";
            // Here 70 mm is again the sum of the fixed columns, 30 + 20 + 20. On A4 the value
            // column gets 187 − 70 = 117 mm, and on Letter 122.9 mm.
            remainColWidth = PageWidth - column.Width;

            column.Width = "30mm";
            column = table.AddColumn(remainColWidth);
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn("20mm");
            column.Format.Alignment = ParagraphAlignment.Right;
            column = table.AddColumn("20mm");
            column.Format.Alignment = ParagraphAlignment.Right;

            Row firstRow = table.AddRow();

            paragraph = firstRow.Cells[0].AddParagraph();
            paragraph.AddText(PrintLanguage["Bearbeiter"].ToString());

            paragraph = firstRow.Cells[1].AddParagraph();
            paragraph.AddText(MainWindow.mainViewModel.IngBuero);
            // The comma is written only when both the office and the editor are non-empty, so a
            // single value prints without a stray separator.
            if (MainWindow.mainViewModel.IngBuero != "" && MainWindow.mainViewModel.Bearbeiter != "")
            {
                paragraph.AddText(", ");
            }

            paragraph.AddText(MainWindow.mainViewModel.Bearbeiter);
            // Contact details go in parentheses: "(phone | email)" when both are given, "(phone)"
            // or "(email)" when only one is, and nothing when both are empty.
            if (MainWindow.mainViewModel.Telefon != "" && MainWindow.mainViewModel.Email != "")
            {
                paragraph.AddText(" (" + MainWindow.mainViewModel.Telefon + " | " + MainWindow.mainViewModel.Email + ")");
            }
            else if (MainWindow.mainViewModel.Telefon != "")
            {
                paragraph.AddText(" (" + MainWindow.mainViewModel.Telefon + ")");
            }
            else if (MainWindow.mainViewModel.Email != "")
            {
                paragraph.AddText(" (" + MainWindow.mainViewModel.Email + ")");
            }

            // The second and third rows use all four columns: the project and position values sit
            // in the wide column, and the project number and date sit in the 20 mm pair on the
            // right.
            Row secondRow = table.AddRow();
            paragraph = secondRow.Cells[0].AddParagraph();
            paragraph.AddText(PrintLanguage["Projekt"].ToString() + ":");
            paragraph = secondRow.Cells[1].AddParagraph();
            paragraph.AddText(MainWindow.mainViewModel.Bauvorhaben);
            paragraph = secondRow.Cells[2].AddParagraph();
            paragraph.AddText(PrintLanguage["Projektnummer"].ToString());
            paragraph = secondRow.Cells[3].AddParagraph();
            paragraph.AddText(MainWindow.mainViewModel.Projektnr);

            Row thirdRow = table.AddRow();
            paragraph = thirdRow.Cells[0].AddParagraph();
            paragraph.AddText(PrintLanguage["Position"].ToString());
            paragraph = thirdRow.Cells[1].AddParagraph();
            paragraph.AddText(MainWindow.mainViewModel.Position);
            paragraph = thirdRow.Cells[2].AddParagraph();
            paragraph.AddText(PrintLanguage["Datum"].ToString());
            paragraph = thirdRow.Cells[3].AddParagraph();
            paragraph.AddText(MainWindow.mainViewModel.SelectedDate);

            Row forthRow = table.AddRow();
            // The same thin-rule row as in the first table, merged across all four columns.
            forthRow.Height = "2mm";
            forthRow.Cells[0].MergeRight = 3;
            paragraph = forthRow.Cells[0].AddParagraph();
            paragraph.Format.Borders.Top = new Border()
            {
                Width = 0.25,
                Color = Colors.Black
            };
            paragraph.Format.Font.Size = 2;

            Row fivethRow = table.AddRow();
            fivethRow.Height = "8mm";
            // AtLeast keeps the row 8 mm high when the remark is empty and lets a long remark grow
            // it.
            fivethRow.HeightRule = RowHeightRule.AtLeast;
            fivethRow.Cells[0].MergeRight = 3;
            paragraph = fivethRow.Cells[0].AddParagraph();
            paragraph.AddText(MainWindow.mainViewModel.Bemerkung);


            // The product line goes into a clone of the project table, and only the clone is added
            // to the header. Rows one to five come from the clone, and the sixth row exists only
            // in it. The freshly built Table is replaced at once by the clone.
            Table table2 = new Table();
            table2 = table.Clone();
            Row sixRow = table2.AddRow();
            sixRow.Cells[0].MergeRight = 3;
            // printProduktname supplies the text of the bold product row, which spans all four
            // columns.
            String text = printProduktname();
            paragraph = sixRow.Cells[0].AddParagraph();
            paragraph.AddText(text);

            // When the selected anchor has a variable anchorage depth, its Av_hef value is
            // appended with the unit text. The letters "ef" go in the "tief" character style.
            if (MainWindow.mainViewModel.SelectedAnchor.Property_variableAnchorageDepth)
            {
                paragraph.AddText(" h");
                paragraph.AddFormattedText("ef", "tief");
                paragraph.AddText(" = ");
                paragraph.AddText(MainWindow.mainViewModel.SelectedAnchor.Av_hef.ToString());
                paragraph.AddText(PrintLanguage["mm"].ToString());
            }

            paragraph.Format.Font.Bold = true;
            header.Add(table2);
            #region Kopfzeile Seitenzahl

            table = new Table();
            table.Borders.Visible = tableVisible;
            table.TopPadding = 2;
            table.BottomPadding = 2;
            table.Format.Font.Size = 8;

            // The footer is a single column that spans the full printable width.
            column = table.AddColumn(PageWidth);
            column.Format.Alignment = ParagraphAlignment.Center;

            // hier wird Startseite definiert
            if (seitenNr == MainWindow.mainViewModel.Seitennummer)
            {
                // Numbering restarts at Seitennummer only in the section created while seitenNr
                // equals it. The increment makes the check fail for sections added after it unless
                // the counter is reset. Example: with Seitennummer 5 and seitenNr 5, this section
                // starts at page 5 and seitenNr becomes 6.
                sectionNew.PageSetup.StartingNumber = MainWindow.mainViewModel.Seitennummer;
                seitenNr = seitenNr + 1;
            }


            Row row4 = table.AddRow();
            row4.Height = "2mm";
            row4.VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;
            paragraph = row4.Cells[0].AddParagraph();
            // The rule sits on the bottom of the first footer row, so it appears above the page
            // text.
            paragraph.Format.Borders.Bottom = new Border()
            {
                Width = 0.25,
                Color = MigraDoc.DocumentObjectModel.Colors.Black
            };
            paragraph.Format.Font.Size = 2;

            Row row3 = table.AddRow();
            row3.VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;
            paragraph = row3.Cells[0].AddParagraph();
            paragraph.AddText(PrintLanguage["Seite"].ToString() + " ");

            // The total page count is printed only when numbering starts at 1. With any other
            // start, the page number and the document's page count would not line up, so only the
            // page field is shown.
            if (MainWindow.mainViewModel.Seitennummer != 1)
            {
                paragraph.AddPageField();
            }
            else
            {
                paragraph.AddPageField();
                paragraph.AddText(" / ");
                paragraph.AddNumPagesField();
            }

            sectionNew.Footers.Primary.Add(table);
            // A copy of the primary footer is also assigned as the first-page footer, so both show
            // the same content.
            sectionNew.Footers.FirstPage = sectionNew.Footers.Primary.Clone();



            #endregion



        }

        /// <summary>
        /// Appends the section for the overview pages. It repeats the detail layout with a 5 cm top
        /// margin and other HoehePrintAusgleich values. Its project table goes into the header
        /// without the product row. A change to the shared header parts has to be made in both
        /// methods.
        /// </summary>
        static void definiereUbersicht(Document document)
        {
            Section sectionNew = document.AddSection();

            // The same paper-format rule as the detail layout, but the stored HoehePrintAusgleich
            // values are 183 and 165 instead of 178 and 160.
            if (MainWindow.mainViewModel.SelectedPapierFormat.Id == 0)
            {
                sectionNew.PageSetup.PageFormat = PageFormat.A4;
                sectionNew.PageSetup.PageWidth = "210mm";
                sectionNew.PageSetup.PageHeight = "297mm";

                //A4 Hochformat !!!!!
                MainWindow.mainViewModel.HoehePrintAusgleich = 183;
            }
            else
            {
                sectionNew.PageSetup.PageFormat = PageFormat.Letter;
                sectionNew.PageSetup.PageWidth = "215.9mm";
                sectionNew.PageSetup.PageHeight = "279.4mm";

                //Letter Hochformat !!!!!
                MainWindow.mainViewModel.HoehePrintAusgleich = 165;
            }


            sectionNew.PageSetup.LeftMargin = "15mm";
            sectionNew.PageSetup.RightMargin = "8mm";
            sectionNew.PageSetup.TopMargin = "5cm";
            sectionNew.PageSetup.BottomMargin = "1cm";
            sectionNew.PageSetup.HeaderDistance = "8mm";
            sectionNew.PageSetup.FooterDistance = "5mm";
            double PageWidth = sectionNew.PageSetup.PageWidth - sectionNew.PageSetup.LeftMargin - sectionNew.PageSetup.RightMargin;


            sectionNew.PageSetup.OddAndEvenPagesHeaderFooter = false;
            sectionNew.PageSetup.DifferentFirstPageHeaderFooter = false;

            #region Kopfzeile allgemein
            Table table;
            table = new Table();
            table.Borders.Visible = tableVisible;
            table.TopPadding = 2;
            table.BottomPadding = 2;
            table.Format.Font.Size = 8;

            Column column = table.AddColumn();
            column.Format.Alignment = ParagraphAlignment.Left;
            column.Width = "50mm";
            // The same split as the detail header: 25 mm, then the remainder, then 25 mm.
            double remainColWidth = PageWidth - column.Width;

            column.Width = "25mm";
            column = table.AddColumn(remainColWidth);
            column.Format.Alignment = ParagraphAlignment.Center;
            column = table.AddColumn("25mm");
            column.Format.Alignment = ParagraphAlignment.Right;

            Row row = table.AddRow();
            row.VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Bottom;

            string imagePath = "../../Images/Logos/SELRANEX_Logo_ohneText.png";
            if (AppStatics.firma == (int)Firma.Eltano)
            {
                imagePath = "../../Images/Logos/Logo_eltano_gross.png";
            }

            Paragraph paragraph = row.Cells[0].AddParagraph();
            Image image = paragraph.AddImage("base64:" + Convert.ToBase64String(LoadImage(imagePath)));
            image.Width = "2.5cm";
            image.LockAspectRatio = true;

            paragraph = row.Cells[1].AddParagraph();
            paragraph.AddText(MainWindow.mainViewModel.AppTitleFirma + " " + MainWindow.mainViewModel.TxtInstallVersion);
            if (AppStatics.intern)
            {
                paragraph.AddText(" " + PrintLanguage["intern"].ToString());
            }


            paragraph.Format.Font.Bold = true;
            paragraph = row.Cells[2].AddParagraph();
            Hyperlink hyperlink;
            hyperlink = paragraph.AddHyperlink(PrintLanguageFirma["LinkFirmaInternet"].ToString(), HyperlinkType.Web);
            hyperlink.AddText(PrintLanguageFirma["FirmaInternet"].ToString());
            paragraph.Format.Font.Bold = true;

            Row row2 = table.AddRow();
            row2.Height = "2mm";
            row2.Cells[0].MergeRight = 2;
            row2.VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;

            paragraph = row2.Cells[0].AddParagraph();
            paragraph.Format.Borders.Top = new Border()
            {
                Width = 0.25,
                Color = MigraDoc.DocumentObjectModel.Colors.Black
            };
            paragraph.Format.Font.Size = 2;
            HeaderFooter header = sectionNew.Headers.Primary;
            header.Add(table);
            #endregion


            table = new Table();
            table.Borders.Visible = tableVisible;
            table.TopPadding = 2;
            table.BottomPadding = 2;
            table.Format.Font.Size = 8;

            // The same 30 mm, remainder, 20 mm and 20 mm split as the detail project table.
            column = table.AddColumn();
            column.Format.Alignment = ParagraphAlignment.Left;
            column.Width = "70mm";
            remainColWidth = PageWidth - column.Width;

            column.Width = "30mm";
            column = table.AddColumn(remainColWidth);
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn("20mm");
            column.Format.Alignment = ParagraphAlignment.Right;
            column = table.AddColumn("20mm");
            column.Format.Alignment = ParagraphAlignment.Right;

            Row firstRow = table.AddRow();

            paragraph = firstRow.Cells[0].AddParagraph();
            paragraph.AddText(PrintLanguage["Bearbeiter"].ToString());

            paragraph = firstRow.Cells[1].AddParagraph();
            paragraph.AddText(MainWindow.mainViewModel.IngBuero);
            if (MainWindow.mainViewModel.IngBuero != "" && MainWindow.mainViewModel.Bearbeiter != "")
            {
                paragraph.AddText(", ");
            }

            paragraph.AddText(MainWindow.mainViewModel.Bearbeiter);
            if (MainWindow.mainViewModel.Telefon != "" && MainWindow.mainViewModel.Email != "")
            {
                paragraph.AddText(" (" + MainWindow.mainViewModel.Telefon + " | " + MainWindow.mainViewModel.Email + ")");
            }
            else if (MainWindow.mainViewModel.Telefon != "")
            {
                paragraph.AddText(" (" + MainWindow.mainViewModel.Telefon + ")");
            }
            else if (MainWindow.mainViewModel.Email != "")
            {
                paragraph.AddText(" (" + MainWindow.mainViewModel.Email + ")");
            }

            Row secondRow = table.AddRow();
            paragraph = secondRow.Cells[0].AddParagraph();
            paragraph.AddText(PrintLanguage["Projekt"].ToString() + ":");
            paragraph = secondRow.Cells[1].AddParagraph();
            paragraph.AddText(MainWindow.mainViewModel.Bauvorhaben);
            paragraph = secondRow.Cells[2].AddParagraph();
            paragraph.AddText(PrintLanguage["Projektnummer"].ToString());
            paragraph = secondRow.Cells[3].AddParagraph();
            paragraph.AddText(MainWindow.mainViewModel.Projektnr);

            Row thirdRow = table.AddRow();
            paragraph = thirdRow.Cells[0].AddParagraph();
            paragraph.AddText(PrintLanguage["Position"].ToString());
            paragraph = thirdRow.Cells[1].AddParagraph();
            paragraph.AddText(MainWindow.mainViewModel.Position);
            paragraph = thirdRow.Cells[2].AddParagraph();
            paragraph.AddText(PrintLanguage["Datum"].ToString());
            paragraph = thirdRow.Cells[3].AddParagraph();
            paragraph.AddText(MainWindow.mainViewModel.SelectedDate);

            Row forthRow = table.AddRow();
            forthRow.Height = "2mm";
            forthRow.Cells[0].MergeRight = 3;
            paragraph = forthRow.Cells[0].AddParagraph();
            paragraph.Format.Borders.Top = new Border()
            {
                Width = 0.25,
                Color = Colors.Black
            };
            paragraph.Format.Font.Size = 2;

            Row fivethRow = table.AddRow();
            fivethRow.Height = "8mm";
            fivethRow.HeightRule = RowHeightRule.AtLeast;
            fivethRow.Cells[0].MergeRight = 3;
            paragraph = fivethRow.Cells[0].AddParagraph();
            paragraph.AddText(MainWindow.mainViewModel.Bemerkung);



            // Unlike the detail layout, the original project table goes straight into the header
            // and no product row follows it.
            header.Add(table);


            table = new Table();
            table.Borders.Visible = tableVisible;
            table.TopPadding = 2;
            table.BottomPadding = 2;
            table.Format.Font.Size = 8;

            column = table.AddColumn(PageWidth);
            column.Format.Alignment = ParagraphAlignment.Center;

            // hier wird Startseite definiert
            if (seitenNr == MainWindow.mainViewModel.Seitennummer)
            {
                // Shares the seitenNr counter with definiereSeitenlayout. Whichever section is
                // created while the counter equals Seitennummer gets the starting number.
                sectionNew.PageSetup.StartingNumber = MainWindow.mainViewModel.Seitennummer;
                seitenNr = seitenNr + 1;
            }


            Row row4 = table.AddRow();
            row4.Height = "2mm";
            row4.VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;
            paragraph = row4.Cells[0].AddParagraph();
            paragraph.Format.Borders.Bottom = new Border()
            {
                Width = 0.25,
                Color = MigraDoc.DocumentObjectModel.Colors.Black
            };
            paragraph.Format.Font.Size = 2;

            Row row3 = table.AddRow();
            row3.VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;
            paragraph = row3.Cells[0].AddParagraph();
            paragraph.AddText(PrintLanguage["Seite"].ToString() + " ");

            // Same rule as the detail footer: "page / total" only when numbering starts at 1.
            if (MainWindow.mainViewModel.Seitennummer != 1)
            {
                paragraph.AddPageField();
            }
            else
            {
                paragraph.AddPageField();
                paragraph.AddText(" / ");
                paragraph.AddNumPagesField();
            }

            sectionNew.Footers.Primary.Add(table);
            sectionNew.Footers.FirstPage = sectionNew.Footers.Primary.Clone();

        }
        #endregion

        #region statics
        /// <summary>
        /// Writes the overview of all load cases into the current last section. It adds a Heading1
        /// title with a bookmark of the same text and a Heading2 for the input values. It then
        /// prints the input values, the picture and the load cases, in that order.
        /// </summary>
        public static void print0_Uebersicht(Document document)
        {
            Paragraph paragraph;
            paragraph = document.LastSection.AddParagraph(PrintLanguage["Uebersicht_aller_Lastfaelle"].ToString(), "Heading1");
            paragraph.AddBookmark(PrintLanguage["Uebersicht_aller_Lastfaelle"].ToString());

            paragraph = document.LastSection.AddParagraph(PrintLanguage["Eingabewerte"].ToString(), "Heading2");

            print01_EingabeWerte(document);
            print02_Bild(document);
            print03_Lastfaelle(document);
        }

        #region erste Seite
        /// <summary>
        /// Writes one load case into the last section. printingEinwirkung must already hold the
        /// case to print, and its KombiName titles both the heading and the bookmark.
        /// </summary>
        public static void print1_ErsteSeite(Document document)
        {
            double pageWidth = document.LastSection.PageSetup.PageWidth;
            double marginLeft = document.LastSection.PageSetup.LeftMargin;
            double marginRight = document.LastSection.PageSetup.RightMargin;

            Paragraph paragraph;


            // The heading text ends with a space that the bookmark name does not have.
            paragraph = document.LastSection.AddParagraph(PrintLanguage["Lastfall"].ToString() + " " + printingEinwirkung.KombiName + " ", "Heading1");
            paragraph.AddBookmark(PrintLanguage["Lastfall"].ToString() + " " + printingEinwirkung.KombiName);

            paragraph = document.LastSection.AddParagraph(PrintLanguage["Eingabewerte"].ToString(), "Heading2");

            // The input values, actions and product are always printed first, in this order,
            // before the result block.
            print11_EingabeWerte(document);
            print12_Einwirkungen(document);
            print13_Produkt(document);
            // For CalcMethTyp "B", print14_Ergebnis_BemB replaces the standard result block, and
            // the early return keeps print14_Ergebnis from also running.
            if (printingEinwirkung.Ergebnis.CalcMethTyp == "B")
            {
                print14_Ergebnis_BemB(document);
                return;
            }

            print14_Ergebnis(document);
            
        }
        #endregion

        #endregion


        #endregion


    }
}
