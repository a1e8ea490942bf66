/*
 * Builds two parts of the printed report into the last section of a MigraDoc document.
 * print03_Lastfaelle writes a table of all load cases in ivm.EinwirkungenListe: a title row, then
 * a header row whose columns depend on the selected anchor's Type_ChemicalAnchor flag, then one
 * row per load case. If any load case has StatusLF of 20 or more, it adds a second table listing
 * that case's weighted messages. Both methods read static members (MainWindow.mainViewModel, ivm,
 * PrintLanguage, tableVisible) rather than parameters. print6_Montage starts a new page with
 * headings and then calls print61_Montagedaten and print62_Ankerplatte in that order.
 */
using System;
using System.Linq;
using System.Windows;

using Microsoft.Win32;
using AnchorDesign.View.ViewModels;

//PdfSharp
using PdfSharp;
using PdfSharp.Pdf;
using PdfSharp.Drawing;
using PdfSharp.Drawing.Layout;

using MigraDoc.DocumentObjectModel;
using MigraDoc.DocumentObjectModel.Shapes;
using MigraDoc.DocumentObjectModel.Tables;
using MigraDoc.Rendering;
using MigraDoc.DocumentObjectModel.Shapes.Charts;

namespace AnchorDesign.View.Views
{
    /// <summary>
    /// Interaction logic for DruckEditor.xaml
    /// </summary>
    public partial class DruckEditor : Window
    {
        /// <summary>
        /// Appends the load-case overview to document.LastSection; header and data rows are filled
        /// cell by cell from column 1 with their own counters, so any column added to one must be
        /// added to the other in the same position.
        /// </summary>
        public static void print03_Lastfaelle(MigraDoc.DocumentObjectModel.Document document)
        {
            // Usable width of the last section is the page width minus the left and right margins;
            // the last column of each table is sized from it so the table spans exactly this
            // width.
            double tableWidthTotal = document.LastSection.PageSetup.PageWidth - document.LastSection.PageSetup.LeftMargin - document.LastSection.PageSetup.RightMargin;
            //Tabelle 1 Anker --------------------------------------------------------------------
            Table tabelle1_1 = document.LastSection.AddTable();
            tabelle1_1.Borders.Visible = tableVisible;
            tabelle1_1.TopPadding = 2;
            tabelle1_1.BottomPadding = 2;
            tabelle1_1.Format.Font.Size = 8;
            // Number of force and moment columns (N, Vx, Vy, Mx, My, Mz); it also sets the merge
            // width of user-defined rows below.
            int anzEinwCol = 6;

            Column column1 = tabelle1_1.AddColumn();
            // 186mm is set only long enough to subtract it from the usable width. It equals the
            // sum of all fixed columns (1 + 15 + 25 + 6×15 + 55 in either branch), so the
            // remainder kept in tableWidth becomes the final column and the table fills the page;
            // e.g. a usable width of 190mm leaves 4mm. Any change to a fixed width needs this
            // figure changed too.
            column1.Width = "186mm";
            double tableWidth = tableWidthTotal - column1.Width;
            // Column 0 is a 1mm spacer that only carries the merged title in the first row.
            column1.Width = "1mm";
            column1.Format.Alignment = ParagraphAlignment.Left;
            column1 = tabelle1_1.AddColumn();
            column1.Width = "15mm";
            column1.Format.Alignment = ParagraphAlignment.Center;
            column1 = tabelle1_1.AddColumn();
            column1.Width = "25mm";
            column1.Format.Alignment = ParagraphAlignment.Left;
            // Six 15mm columns, cells 3 to 8, for the force and moment values.
            for (int i = 0; i < anzEinwCol; i++)
            {
                column1 = tabelle1_1.AddColumn();
                column1.Width = "15mm";
                column1.Format.Alignment = ParagraphAlignment.Center;
            }
            // Both branches add three columns totalling 55mm. With a chemical anchor they hold
            // AlphaSus, utilisation and status icon. Otherwise utilisation and status use the two
            // 20mm columns and the 15mm one stays empty.
            if (MainWindow.mainViewModel.SelectedAnchor.Type_ChemicalAnchor == true)
            {
                column1 = tabelle1_1.AddColumn();
                column1.Width = "15mm";
                column1.Format.Alignment = ParagraphAlignment.Center;
                column1 = tabelle1_1.AddColumn();
                column1.Width = "20mm";
                column1.Format.Alignment = ParagraphAlignment.Center;
                column1 = tabelle1_1.AddColumn();
                column1.Width = "20mm";
                column1.Format.Alignment = ParagraphAlignment.Center;
            }
            else
            {
                //letze Spalte schmaler machen
                column1 = tabelle1_1.AddColumn();
                column1.Width = "20mm";
                column1.Format.Alignment = ParagraphAlignment.Center;
                column1 = tabelle1_1.AddColumn();
                column1.Width = "20mm";
                column1.Format.Alignment = ParagraphAlignment.Center;
                column1 = tabelle1_1.AddColumn();
                column1.Width = "15mm";
                column1.Format.Alignment = ParagraphAlignment.Center;
            }
            // Final column takes the remaining width so that all 13 columns add up to the usable
            // width.
            column1 = tabelle1_1.AddColumn(tableWidth);
            column1.Format.Alignment = ParagraphAlignment.Center;

            Row row1;
            Paragraph para;

            row1 = tabelle1_1.AddRow();
            // The title row keeps exactly 8mm whatever its content.
            row1.Height = "8mm";
            row1.HeightRule = RowHeightRule.Exactly;
            // MergeRight 12 spans cell 0 across all 13 columns; this number must follow the column
            // count if columns are added or removed.
            row1.Cells[0].MergeRight = 12;
            para = row1.Cells[0].AddParagraph();
            para.AddText(PrintLanguage["Uebersicht_aller_Lastfaelle"].ToString());
            para.Format.Font.Bold = true;
            // i1 walks the header cells from column 1 in the same order that i2 fills the data
            // cells, which keeps headers and values aligned.
            int i1 = 1;

            row1 = tabelle1_1.AddRow();
            para = row1.Cells[i1].AddParagraph();
            i1++;
            para.AddText(PrintLanguage["Lastfall"].ToString());
            para = row1.Cells[i1].AddParagraph();
            i1++;
            para.AddText(PrintLanguage["Einwirkungen"].ToString());
            para = row1.Cells[i1].AddParagraph();
            i1++;
            para.AddText("N");
            // When DynaBtChecked, each force header shows a Min and a Max label on two lines;
            // otherwise it shows a single label. The index part after the letter uses the
            // character style named tief.
            if (MainWindow.mainViewModel.DynaBtChecked)
            {
                para.AddFormattedText("z,Ed(,Min)", "tief");
                para.AddLineBreak();
                para.AddText("N");
                para.AddFormattedText("z,Ed,Max", "tief");
            }
            else
            {
                para.AddFormattedText("z,Ed", "tief");
            }
            para.AddLineBreak();
            // Unit label goes on its own line below the symbol or symbols.
            para.AddText(" [" + PrintLanguage["kN"].ToString() + "]");
            para = row1.Cells[i1].AddParagraph();
            i1++;
            para.AddText("V");
            if (MainWindow.mainViewModel.DynaBtChecked)
            {
                para.AddFormattedText("x,Ed(,Min)", "tief");
                para.AddLineBreak();
                para.AddText("V");
                para.AddFormattedText("x,Ed,Max", "tief");
            }
            else
            {
                para.AddFormattedText("x,Ed", "tief");
            }
            para.AddLineBreak();
            para.AddText(" [" + PrintLanguage["kN"].ToString() + "]");
            para = row1.Cells[i1].AddParagraph();
            i1++;
            para.AddText("V");
            if (MainWindow.mainViewModel.DynaBtChecked)
            {
                para.AddFormattedText("y,Ed(,Min)", "tief");
                para.AddLineBreak();
                para.AddText("V");
                para.AddFormattedText("y,Ed,Max", "tief");
            }
            else
            {
                para.AddFormattedText("y,Ed", "tief");
            }
            para.AddLineBreak();
            para.AddText(" [" + PrintLanguage["kN"].ToString() + "]");
            para = row1.Cells[i1].AddParagraph();
            i1++;
            para.AddText("M");
            if (MainWindow.mainViewModel.DynaBtChecked)
            {
                para.AddFormattedText("x,Ed(,Min)", "tief");
                para.AddLineBreak();
                para.AddText("M");
                para.AddFormattedText("x,Ed,Max", "tief");
            }
            else
            {
                para.AddFormattedText("x,Ed", "tief");
            }
            para.AddLineBreak();
            para.AddText(" [" + PrintLanguage["kNm"].ToString() + "]");
            para = row1.Cells[i1].AddParagraph();
            i1++;
            para.AddText("M");
            if (MainWindow.mainViewModel.DynaBtChecked)
            {
                para.AddFormattedText("y,Ed(,Min)", "tief");
                para.AddLineBreak();
                para.AddText("M");
                para.AddFormattedText("y,Ed,Max", "tief");
            }
            else
            {
                para.AddFormattedText("y,Ed", "tief");
            }
            para.AddLineBreak();
            para.AddText(" [" + PrintLanguage["kNm"].ToString() + "]");
            para = row1.Cells[i1].AddParagraph();
            i1++;
            para.AddText("M");
            if (MainWindow.mainViewModel.DynaBtChecked)
            {
                para.AddFormattedText("z,Ed(,Min)", "tief");
                para.AddLineBreak();
                para.AddText("M");
                para.AddFormattedText("z,Ed,Max", "tief");
            }
            else
            {
                para.AddFormattedText("z,Ed", "tief");
            }
            para.AddLineBreak();
            para.AddText(" [" + PrintLanguage["kNm"].ToString() + "]");
            // Extra header cell for the AlphaSus column, only for chemical anchors; it shifts the
            // Auslastung and Status headers one cell to the right.
            if (MainWindow.mainViewModel.SelectedAnchor.Type_ChemicalAnchor == true)
            {
                para = row1.Cells[i1].AddParagraph();
                i1++;
                para.AddFormattedText("a", "symbol");
                para.AddFormattedText("sus", "tief");
            }
            para = row1.Cells[i1].AddParagraph();
            i1++;
            para.AddText(PrintLanguage["Auslastung"].ToString());
            para = row1.Cells[i1].AddParagraph();
            i1++;
            para.AddText(PrintLanguage["Status"].ToString());



            //Tabelle 1 Belastung --------------------------------------------------------------------
            bool printPmBem = false;

            // One row per load case. printPmBem becomes true when any regular row has StatusLF of
            // 20 or more, and this adds the remarks table after the loop.
            for (int i = 0; i < ivm.EinwirkungenListe.Count(); i++)
            {
                // i2 restarts at column 1 for each row, mirroring i1 in the header.
                int i2 = 1;
                row1 = tabelle1_1.AddRow();
                para = row1.Cells[i2].AddParagraph();
                i2++;
                para.AddText(ivm.EinwirkungenListe[i].KombiName.ToString());
                para = row1.Cells[i2].AddParagraph();
                i2++;
                // katText holds a PrintLanguage key for the category shown in parentheses after
                // the Einwirkung name. It stays empty, so no parentheses are printed, for
                // Einwirkung Ids other than 1 and 2 or for an Fws Id outside 1 to 4.
                String katText = "";
                switch (ivm.EinwirkungenListe[i].SelectedEinwirkung.Id)
                {
                    case 1:
                        // Any SeismLeistungskat Id other than 1 prints katC2.
                        if (ivm.SelectedSeismLeistungskat.Id == 1)
                        {
                            katText = "katC1";
                        }
                        else
                        {
                            katText = "katC2";
                        }
                        break;
                    case 2:
                        switch (ivm.SelectedFws.Id)
                        {
                            case 1:
                                katText = "fws30";
                                break;
                            case 2:
                                katText = "fws60";
                                break;
                            case 3:
                                katText = "fws90";
                                break;
                            case 4:
                                katText = "fws120";
                                break;
                        }
                        break;
                }
                if (katText != "")
                {
                    // The Einwirkung name is looked up in PrintLanguage by its NamensKuerzel key,
                    // and the category by katText.
                    para.AddText(PrintLanguage[ivm.EinwirkungenListe[i].SelectedEinwirkung.NamensKuerzel].ToString() + " (" + PrintLanguage[katText].ToString() + ")");
                }
                else
                {
                    para.AddText(PrintLanguage[ivm.EinwirkungenListe[i].SelectedEinwirkung.NamensKuerzel].ToString());
                }
                // Rows with Anker Id 2 get no force values. The text cell is merged over the six
                // force columns (MergeRight 5 joins cells 3 to 8) and shows a page-reference field
                // named DubSchnittkraefte plus the load case Id, which resolves only if a bookmark
                // of that name exists in the document. These rows fill no utilisation or status
                // cells and never set printPmBem.
                if (ivm.EinwirkungenListe[i].SelectedEinwirkungAnker.Id == 2)
                {
                    row1.Cells[i2].MergeRight = anzEinwCol - 1;
                    para = row1.Cells[i2].AddParagraph();
                    i2++;
                    para.AddText(PrintLanguage["benutzerdefinierte_Duebelschnittkraefte"].ToString());
                    para.AddText(" ");
                    para.AddText(PrintLanguage["siehe_Seite"].ToString());
                    para.AddText(" ");
                    para.AddPageRefField("DubSchnittkraefte" + ivm.EinwirkungenListe[i].Id);
                }
                else
                {
                    para = row1.Cells[i2].AddParagraph();
                    i2++;
                    // Einwirkung Id 3 prints Min above Max on two lines in each force cell; every
                    // other Id prints the single design value. Format 0.00 always shows two
                    // decimals, e.g. 3.14159 becomes 3.14 and 2 becomes 2.00, with the decimal
                    // separator of the current culture.
                    if (ivm.EinwirkungenListe[i].SelectedEinwirkung.Id == 3)
                    {
                        para.AddText(ivm.EinwirkungenListe[i].NzdMin.ToString("0.00"));
                        para.AddLineBreak();
                        para.AddText(ivm.EinwirkungenListe[i].NzdMax.ToString("0.00"));
                    }
                    else
                    {
                        para.AddText(ivm.EinwirkungenListe[i].Nzd.ToString("0.00"));
                    }
                    para = row1.Cells[i2].AddParagraph();
                    i2++;
                    if (ivm.EinwirkungenListe[i].SelectedEinwirkung.Id == 3)
                    {
                        para.AddText(ivm.EinwirkungenListe[i].VxdMin.ToString("0.00"));
                        para.AddLineBreak();
                        para.AddText(ivm.EinwirkungenListe[i].VxdMax.ToString("0.00"));
                    }
                    else
                    {
                        para.AddText(ivm.EinwirkungenListe[i].Vxd.ToString("0.00"));
                    }
                    para = row1.Cells[i2].AddParagraph();
                    i2++;
                    if (ivm.EinwirkungenListe[i].SelectedEinwirkung.Id == 3)
                    {
                        para.AddText(ivm.EinwirkungenListe[i].VydMin.ToString("0.00"));
                        para.AddLineBreak();
                        para.AddText(ivm.EinwirkungenListe[i].VydMax.ToString("0.00"));
                    }
                    else
                    {
                        para.AddText(ivm.EinwirkungenListe[i].Vyd.ToString("0.00"));
                    }
                    para = row1.Cells[i2].AddParagraph();
                    i2++;
                    if (ivm.EinwirkungenListe[i].SelectedEinwirkung.Id == 3)
                    {
                        para.AddText(ivm.EinwirkungenListe[i].MxdMin.ToString("0.00"));
                        para.AddLineBreak();
                        para.AddText(ivm.EinwirkungenListe[i].MxdMax.ToString("0.00"));
                    }
                    else
                    {
                        para.AddText(ivm.EinwirkungenListe[i].Mxd.ToString("0.00"));
                    }
                    para = row1.Cells[i2].AddParagraph();
                    i2++;
                    if (ivm.EinwirkungenListe[i].SelectedEinwirkung.Id == 3)
                    {
                        para.AddText(ivm.EinwirkungenListe[i].MydMin.ToString("0.00"));
                        para.AddLineBreak();
                        para.AddText(ivm.EinwirkungenListe[i].MydMax.ToString("0.00"));
                    }
                    else
                    {
                        para.AddText(ivm.EinwirkungenListe[i].Myd.ToString("0.00"));
                    }
                    para = row1.Cells[i2].AddParagraph();
                    i2++;
                    if (ivm.EinwirkungenListe[i].SelectedEinwirkung.Id == 3)
                    {
                        para.AddText(ivm.EinwirkungenListe[i].MzdMin.ToString("0.00"));
                        para.AddLineBreak();
                        para.AddText(ivm.EinwirkungenListe[i].MzdMax.ToString("0.00"));
                    }
                    else
                    {
                        para.AddText(ivm.EinwirkungenListe[i].Mzd.ToString("0.00"));
                    }
                    // The AlphaSus cell is written only for chemical anchors, matching the extra
                    // header cell. Format 0.0# keeps one or two decimals, e.g. 1 becomes 1.0 and
                    // 0.75 stays 0.75.
                    if (MainWindow.mainViewModel.SelectedAnchor.Type_ChemicalAnchor == true)
                    {
                        para = row1.Cells[i2].AddParagraph();
                        i2++;
                        para.AddText(ivm.EinwirkungenListe[i].AlphaSus.ToString("0.0#"));
                    }
                    para = row1.Cells[i2].AddParagraph();
                    i2++;
                    para.AddText(ivm.EinwirkungenListe[i].Ergebnis.StatusMaxText);
                    // StatusMax strictly between 0 and 1 turns green and above 1 turns red;
                    // exactly 0, exactly 1 or a negative value keeps the default font color.
                    if (ivm.EinwirkungenListe[i].Ergebnis.StatusMax > 0 && ivm.EinwirkungenListe[i].Ergebnis.StatusMax < 1)
                    {
                        para.Format.Font.Color = Colors.Green;
                    }
                    else if (ivm.EinwirkungenListe[i].Ergebnis.StatusMax > 1)
                    {
                        para.Format.Font.Color = Colors.Red;
                    }

                    // The icon path is StatusIcon prefixed with ../../. The bytes LoadImage
                    // returns are embedded through MigraDoc's base64: image source, so rendering
                    // needs no file access.
                    String imagePath = "../../" + ivm.EinwirkungenListe[i].StatusIcon;
                    para = row1.Cells[i2].AddParagraph();
                    i2++;
                    Image imgPm = para.AddImage("base64:" + Convert.ToBase64String(LoadImage(imagePath)));
                    imgPm.Width = "10";
                    // Only the width is set; the locked aspect ratio makes the height follow the
                    // icon's proportions.
                    imgPm.LockAspectRatio = true;
                    // StatusLF of 20 or more marks the load case for the remarks table, and the
                    // same test selects its rows there.
                    if (ivm.EinwirkungenListe[i].StatusLF >= 20)
                    {
                        printPmBem = true;
                    }
                }
            }

            //Bemerkungen
            if (printPmBem)
            {
                //Tabelle 1.2
                tabelle1_1 = document.LastSection.AddTable();
                // Second table: a 16mm label column plus one column that fills the rest of the
                // usable width.
                tabelle1_1.Borders.Visible = tableVisible;
                tabelle1_1.TopPadding = 2;
                tabelle1_1.BottomPadding = 2;
                tabelle1_1.Format.Font.Size = 8;

                column1 = tabelle1_1.AddColumn();
                column1.Width = "16mm";
                // As in the first table, the fixed width is subtracted from the usable width so
                // the two columns together span it; e.g. a usable width of 190mm leaves 174mm for
                // the message text.
                tableWidth = tableWidthTotal - column1.Width;
                column1.Width = "16mm";
                column1.Format.Alignment = ParagraphAlignment.Center;

                column1 = tabelle1_1.AddColumn(tableWidth);
                column1.Format.Alignment = ParagraphAlignment.Left;

                row1 = tabelle1_1.AddRow();
                // An empty row of exactly 2mm separates the remarks from the load-case table.
                row1.Height = "2mm";
                row1.HeightRule = RowHeightRule.Exactly;
                for (int i = 0; i < ivm.EinwirkungenListe.Count(); i++)
                {
                    if (ivm.EinwirkungenListe[i].StatusLF >= 20)
                    {
                        row1 = tabelle1_1.AddRow();
                        para = row1.Cells[0].AddParagraph();
                        // Each selected load case gets one row, with the LF label and its
                        // KombiName in column 0.
                        para.AddText(PrintLanguage["LF"].ToString() + " " + ivm.EinwirkungenListe[i].KombiName + ": ");

                        for (int l = 0; l < ivm.EinwirkungenListe[i].Ergebnis.MeldungenListe.Count(); l++)
                        {
                            // Only messages with Wichtung above 1 are printed, each as its own
                            // paragraph in column 1.
                            if (ivm.EinwirkungenListe[i].Ergebnis.MeldungenListe[l].Wichtung > 1)
                            {
                                para = row1.Cells[1].AddParagraph();
                                // Text between [tief] and [/tief] is printed in the tief character
                                // style and the text around it plain; 6 and 7 are the lengths of
                                // the two markers. E.g. "A[tief]x[/tief]B" gives start 1 and ende
                                // 8, so text1 is "A", text2 = Substring(7, 1) = "x" and text3 =
                                // Substring(15) = "B". Only the first marker pair is split.
                                if (ivm.EinwirkungenListe[i].Ergebnis.MeldungenListe[l].UebersetzungTextDruck.Contains("[tief]"))
                                {
                                    String text1 = ivm.EinwirkungenListe[i].Ergebnis.MeldungenListe[l].UebersetzungTextDruck;
                                    String text2 = ivm.EinwirkungenListe[i].Ergebnis.MeldungenListe[l].UebersetzungTextDruck;
                                    String text3 = ivm.EinwirkungenListe[i].Ergebnis.MeldungenListe[l].UebersetzungTextDruck;

                                    Int32 start = text1.IndexOf("[tief]", 0);
                                    Int32 ende = text1.IndexOf("[/tief]", 0);
                                    text1 = text1.Substring(0, start);
                                    text2 = text2.Substring(start + 6, ende - start - 6);
                                    text3 = text3.Substring(ende + 7);

                                    para.AddText(text1);
                                    para.AddFormattedText(text2, "tief");
                                    para.AddText(text3);
                                }
                                else
                                {
                                    para.AddText(ivm.EinwirkungenListe[i].Ergebnis.MeldungenListe[l].UebersetzungTextDruck);
                                }
                            }
                        }
                        // The line break goes on the last paragraph written for this load case:
                        // the last printed message, or the LF label when no message passed the
                        // Wichtung filter.
                        para.AddLineBreak();
                    }
                }
            }
        }

        /// <summary>
        /// Starts the Montage_und_Ankerkennwerte chapter on a new page, then lets the two
        /// sub-methods fill it; everything is appended to document.LastSection.
        /// </summary>
        public static void print6_Montage(MigraDoc.DocumentObjectModel.Document document)
        {

            document.LastSection.AddPageBreak();
            // The translated heading is added twice: once as Heading1 with a bookmark named by the
            // same translated text, and once in the ersterTitel style. The bookmark name therefore
            // depends on the print language.
            document.LastSection.AddParagraph(PrintLanguage["Montage_und_Ankerkennwerte"].ToString(), "Heading1").AddBookmark(PrintLanguage["Montage_und_Ankerkennwerte"].ToString());
            document.LastSection.AddParagraph(PrintLanguage["Montage_und_Ankerkennwerte"].ToString(), "ersterTitel");
            // print61_Montagedaten and print62_Ankerplatte append after these headings in the same
            // section, so the order of these calls is their order in the report.
            print61_Montagedaten(document);

            print62_Ankerplatte(document);


        }

    }
}
