/*
 * Builds the Einwirkungen part of a MigraDoc print document from shared static state: the selected
 * action in printingEinwirkung, the input model ivm, MainWindow.mainViewModel and the
 * PrintLanguage lookup for every visible text. It adds a heading and a two-column summary table
 * describing the action type and its extra settings. It then adds a five-column table listing the
 * load combination, its forces and moments, the edge distances and the member thickness, with a
 * generated drawing merged down the right-hand column.
 * MainWindow.mainViewModel.HoehePrintAusgleich is treated as the remaining page height in
 * millimetres. It is reduced after each table is measured, and the drawing size and a final filler
 * row are taken from it, so the measuring steps must keep their order.
 */
using System;
using System.Windows;
using MigraDoc.DocumentObjectModel;
using PdfSharp.Drawing;
using System.Windows.Controls;
using MigraDoc.Rendering;
using PdfSharp.Pdf;
using AnchorDesign.View;
using MigraDoc.DocumentObjectModel.Tables;
using MigraDoc.DocumentObjectModel.Shapes;
using PdfSharp.Drawing.BarCodes;
using MigraDoc.Rendering.ChartMapper;
using PdfSharp.Pdf.IO;
using System.Xml.Serialization;
using System.Drawing;
using System.Windows.Media.Media3D;
using PdfSharp.Fonts;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Media.Animation;

namespace AnchorDesign.View.Views
{
    public partial class DruckEditor : Window
    {

        /// <summary>
        /// 
        /// Einwirkungen
        /// 
        /// </summary>
        public static void print12_Einwirkungen(Document document)

        {
            // Usable text width in points, since MigraDoc Unit values convert to double points
            // when subtracted; for example a 210 mm page with 25 mm margins on both sides leaves
            // 160 mm. Both tables are sized so their column widths add up to this value. Every
            // paragraph and table goes into LastSection, so the document must already hold a
            // section.
            double afterInputsectionWidth = document.LastSection.PageSetup.PageWidth - document.LastSection.PageSetup.LeftMargin - document.LastSection.PageSetup.RightMargin;


            //Einwirkungen
            var printTitle = document.LastSection.AddParagraph(PrintLanguage["Einwirkungen"].ToString(), "Heading2");
            //Tabelle oben mit Beschriftung
            Table table = document.LastSection.AddTable();
            // tableVisible is shared state that also sets the borders of the drawing table and the
            // nested force table below.
            table.Borders.Visible = tableVisible;
            table.TopPadding = 2;
            table.BottomPadding = 2;
            table.Format.Font.Size = 8;
            // The same string is passed to getDocumentObjectsHeight after this table is filled, so
            // the tag and that call must stay identical or the measurement will not match this
            // table.
            table.Comment = "Einwirkungen";
            Column column = table.AddColumn();
            column.Width = "40mm";

            // Rest of the usable width after the 40 mm label column, in points; with 160 mm usable
            // this is 120 mm, so the two columns exactly fill the line.
            var reminderWidth = afterInputsectionWidth - column.Width;
            table.AddColumn(reminderWidth);

            // Suffix appended to every subscript in this method: Id 1 gives ",eq", Id 2 gives
            // ",fi", and any other Id leaves it empty, so "sus,Ed" becomes "sus,Ed,eq" for Id 1.
            var printUse = "";
            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
            {
                printUse = ",eq";
            }
            else if (printingEinwirkung.SelectedEinwirkung.Id == 2)
            {
                printUse = ",fi";
            }


            // A 2 mm spacer row with an exact height, so it does not grow to fit the 8 pt font
            // line height.
            Row row = table.AddRow();
            row.Height = "2mm";
            row.HeightRule = RowHeightRule.Exactly;


            // Top alignment keeps the label beside the first line when the right-hand cell wraps
            // onto several lines.
            row = table.AddRow();
            row.VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Top;


            printTitle = row.Cells[0].AddParagraph();
            printTitle.AddText(PrintLanguage["Einwirkungen"].ToString() + ":");


            printTitle = row.Cells[1].AddParagraph();
            // Chooses the PrintLanguage key for the action type; any Id other than 1, 2 or 3,
            // including 0, falls through to the static/quasi-static key.
            var einwirkungString = "";
            switch (printingEinwirkung.SelectedEinwirkung.Id)
            {
                case 1:
                    einwirkungString = "Seismische_Beanspruchung";
                    break;
                case 2:
                    einwirkungString = "Beanspruchung_unter_Brand";
                    break;
                case 3:
                    einwirkungString = "Ermuedungsrelevante_Beanspruchung";
                    break;

                default:
                    einwirkungString = "Statisch_quasistatische_Einwirkungen";
                    break;
            }
            printTitle.AddText(PrintLanguage[einwirkungString].ToString());
            // For Id 1 the summary adds the seismic performance category, an optional displacement
            // line, the eccentricities and, for chemical anchors, the alpha sus value.
            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
            {
                printTitle.AddText(" | " + PrintLanguage["seismische_Leistungskategorie"].ToString() + ": ");
                // Id 1 prints katC1; every other category Id prints katC2, so an unexpected Id
                // silently shows C2.
                if (ivm.SelectedSeismLeistungskat.Id == 1)
                {
                    printTitle.AddText(PrintLanguage["katC1"].ToString());
                }
                else
                {
                    printTitle.AddText(PrintLanguage["katC2"].ToString());
                }
                // The displacement part is printed only for category Id 2; another Id that prints
                // katC2 gets no displacement text.
                if (ivm.SelectedSeismLeistungskat.Id == 2)
                {
                    // When both tension and shear results exist the displacement text starts on a
                    // new line, because two values follow; with only one it stays on the current
                    // line after a " | " separator.
                    if (printingEinwirkung.Ergebnis.ZugkraefteVorhanden && printingEinwirkung.Ergebnis.QuerkraefteVorhanden)
                    {
                        printTitle.AddLineBreak();
                    }
                    else
                    {
                        printTitle.AddText(" | ");
                    }
                    printTitle.AddText(PrintLanguage["Maximale_Verschiebung"].ToString() + ": ");
                    if (printingEinwirkung.Ergebnis.ZugkraefteVorhanden)
                    {
                        // The letter is set in the "symbol" style and its index in the "tief"
                        // style, the same pairing used for every formula symbol in this method.
                        printTitle.AddFormattedText("d", "symbol");
                        printTitle.AddFormattedText("N,req", "tief");
                        // Fixed two decimals, for example DeltaN 3.456 prints "3.46 mm".
                        printTitle.AddText(" = " + printingEinwirkung.Ergebnis.DeltaN.ToString("0.00") + " " + PrintLanguage["mm"].ToString());
                    }
                    // The "; " separator appears only between two values, so a single displacement
                    // has no trailing separator.
                    if (printingEinwirkung.Ergebnis.ZugkraefteVorhanden && printingEinwirkung.Ergebnis.QuerkraefteVorhanden)
                    {
                        printTitle.AddText(";  ");
                    }
                    if (printingEinwirkung.Ergebnis.QuerkraefteVorhanden)
                    {
                        printTitle.AddFormattedText("d", "symbol");
                        printTitle.AddFormattedText("V,req", "tief");
                        printTitle.AddText(" = " + printingEinwirkung.Ergebnis.DeltaV.ToString("0.00") + " " + PrintLanguage["mm"].ToString());
                    }
                }

                // In the seismic branch the eccentricities always start a new line; "0.#" prints
                // at most one decimal, so 12.34 becomes "12.3" and 5 becomes "5".
                printTitle.AddLineBreak();
                printTitle.AddText(PrintLanguage["Exzentrischer_Lastangriff"].ToString() + ": ");
                printTitle.AddText("e");
                printTitle.AddFormattedText("x", "tief");
                printTitle.AddText(" = ");
                printTitle.AddText($"{ivm.ExzentricXText.ToString("0.#")} {PrintLanguage["mm"].ToString()}; ");
                printTitle.AddText("e");
                printTitle.AddFormattedText("y", "tief");
                printTitle.AddText(" = ");
                printTitle.AddText($"{ivm.ExzentricYText.ToString("0.#")} {PrintLanguage["mm"].ToString()}; ");
                // For chemical anchors alpha sus stays on the eccentricity line after " | ", with
                // the ",eq" suffix from printUse; "0.0#" prints 0.75 as "0.75" and 1 as "1.0".
                if (MainWindow.mainViewModel.SelectedAnchor.Type_ChemicalAnchor)
                {
                    printTitle.AddText(" | " + PrintLanguage["Einfluss_einer_Dauerlast"].ToString() + ": ");
                    printTitle.AddFormattedText("a", "symbol");
                    printTitle.AddFormattedText("sus,Ed" + printUse, "tief");
                    printTitle.AddText(" = ");
                    printTitle.AddText(printingEinwirkung.AlphaSus.ToString("0.0#"));
                }
            }
            else if (printingEinwirkung.SelectedEinwirkung.Id == 2)
            {
                // Fire resistance duration Ids 1 to 4 map to the fws30 to fws120 keys; the switch
                // has no default, so any other Id leaves the label with nothing after it.
                printTitle.AddText(" | " + PrintLanguage["Feuerwiderstandsdauer"].ToString() + ": ");
                switch (ivm.SelectedFws.Id)
                {
                    case 1:
                        printTitle.AddText(PrintLanguage["fws30"].ToString());
                        break;
                    case 2:
                        printTitle.AddText(PrintLanguage["fws60"].ToString());
                        break;
                    case 3:
                        printTitle.AddText(PrintLanguage["fws90"].ToString());
                        break;
                    case 4:
                        printTitle.AddText(PrintLanguage["fws120"].ToString());
                        break;

                }
                // The exposure line always starts on a new line in this branch.
                printTitle.AddLineBreak();
                printTitle.AddText(PrintLanguage["Brandbeanspruchung"].ToString() + ": ");
                // Id 0 prints the one-side text; every other Id prints the more-than-one-side
                // text.
                if (ivm.SelectedBrandEinseitig.Id == 0)
                {
                    printTitle.AddText(PrintLanguage["von_einer_Seite"].ToString());
                }
                else
                {
                    printTitle.AddText(PrintLanguage["von_mehr_als_einer_Seite"].ToString());
                }
                // Unlike the seismic branch, the eccentricities share the exposure line here,
                // joined by " | ".
                printTitle.AddText(" | " + PrintLanguage["Exzentrischer_Lastangriff"].ToString() + ": ");
                printTitle.AddText("e");
                printTitle.AddFormattedText("x", "tief");
                printTitle.AddText(" = ");
                printTitle.AddText($"{ivm.ExzentricXText.ToString("0.#")} {PrintLanguage["mm"].ToString()}; ");
                printTitle.AddText("e");
                printTitle.AddFormattedText("y", "tief");
                printTitle.AddText(" = ");
                printTitle.AddText($"{ivm.ExzentricYText.ToString("0.#")} {PrintLanguage["mm"].ToString()}; ");
            }
            else if (printingEinwirkung.SelectedEinwirkung.Id == 3)
            {
                // The number of load cycles is printed with default formatting, followed on the
                // same line by the eccentricities.
                printTitle.AddText(" | " + PrintLanguage["Lastzyklen"].ToString() + ": " + ivm.UserAnzahlLastwechsel.ToString());
                printTitle.AddText(" | " + PrintLanguage["Exzentrischer_Lastangriff"].ToString() + ": ");
                printTitle.AddText("e");
                printTitle.AddFormattedText("x", "tief");
                printTitle.AddText(" = ");
                printTitle.AddText($"{ivm.ExzentricXText.ToString("0.#")} {PrintLanguage["mm"].ToString()}; ");
                printTitle.AddText("e");
                printTitle.AddFormattedText("y", "tief");
                printTitle.AddText(" = ");
                printTitle.AddText($"{ivm.ExzentricYText.ToString("0.#")} {PrintLanguage["mm"].ToString()}; ");
            }
            else
            {
                // Fallback for every other action Id; printUse is empty here, because the Ids that
                // set it are handled above.
                printTitle.AddText(" | " + PrintLanguage["Exzentrischer_Lastangriff"].ToString() + ": ");
                printTitle.AddText("e");
                printTitle.AddFormattedText("x", "tief");
                printTitle.AddText(" = ");
                printTitle.AddText($"{ivm.ExzentricXText.ToString("0.#")} {PrintLanguage["mm"].ToString()}; ");
                printTitle.AddText("e");
                printTitle.AddFormattedText("y", "tief");
                printTitle.AddText(" = ");
                printTitle.AddText($"{ivm.ExzentricYText.ToString("0.#")} {PrintLanguage["mm"].ToString()}; ");
                // Here the alpha sus text starts a new line, unlike the seismic branch, and its
                // subscript reads just "sus,Ed".
                if (MainWindow.mainViewModel.SelectedAnchor.Type_ChemicalAnchor)
                {
                    printTitle.AddLineBreak();
                    printTitle.AddText(PrintLanguage["Einfluss_einer_Dauerlast"].ToString() + ": ");
                    printTitle.AddFormattedText("a", "symbol");
                    printTitle.AddFormattedText("sus,Ed" + printUse, "tief");
                    printTitle.AddText(" = ");
                    printTitle.AddText(printingEinwirkung.AlphaSus.ToString("0.0#"));
                }
                // Limit values for redundant non-structural systems are shown only when the design
                // method Id is 2.
                if (ivm.SelectedBemessungsverfahren.Id == 2)
                {
                    printTitle.AddLineBreak();
                    printTitle.AddText(PrintLanguage["Grenzwerte_fuer_redundante_nichttragende_Systeme"].ToString() + "");
                    // Redundant limit Id 0 prints only the standard reference text; any other Id
                    // prints the user-defined n1 and FEd,lim values.
                    if (ivm.SelectedRedundantLimit.Id == 0)
                    {
                        printTitle.AddText(" " + PrintLanguage["gemaess_DINCENTR_17079"].ToString() + "");
                    }
                    else
                    {
                        printTitle.AddText(" " + PrintLanguage["benutzerdefiniert"].ToString());
                        printTitle.AddFormattedText(" n");
                        printTitle.AddFormattedText("1", "tief");
                        printTitle.AddText(" = ");
                        // n1 uses default formatting; FEd,lim uses "0.0#", so 2.5 prints "2.5 kN;"
                        // and 2.456 prints "2.46 kN;".
                        printTitle.AddText($"{printingEinwirkung.Ergebnis.Anzahl_n1}; ");
                        printTitle.AddFormattedText("F");
                        printTitle.AddFormattedText("Ed,lim", "tief");
                        printTitle.AddText(" = " + printingEinwirkung.Ergebnis.Fedlim.ToString("0.0#") + " " + PrintLanguage["kN"].ToString() + ";");
                    }
                }
            }

            // This measures the summary table through its "Einwirkungen" tag and takes its height
            // from the remaining page height. It must run before the drawing height is derived
            // further down, or the drawing would be sized for space the summary already uses.
            var printHeight = getDocumentObjectsHeight(document, "Einwirkungen");
            MainWindow.mainViewModel.HoehePrintAusgleich -= printHeight;






            //Einwirkungen Tabelle mit Zeichnung
            table = document.LastSection.AddTable();
            // Second table: columns 0 to 3 hold symbol, " = ", value and unit, and column 4 holds
            // the drawing, merged down over the rows that follow.
            table.Borders.Visible = tableVisible;
            table.TopPadding = 2;
            table.BottomPadding = 2;
            table.Format.Font.Size = 8;
            // The "Zeichnung2" tag is measured again near the end when the filler row is sized.
            table.Comment = "Zeichnung2";
            // A slightly wider left padding than the summary table; the same 2 pt top and bottom
            // padding keeps row heights alike.
            table.LeftPadding = 4;
            column = table.AddColumn();
            column.Width = "40mm";
            // reminderWidth is taken while the first column is still 40 mm. The four text columns
            // are then resized to 12 + 5 + 15 + 8 = 40 mm, or 15 + 5 + 12 + 8 = 40 mm for Id 3, so
            // the drawing column still fills the rest of the line exactly.
            reminderWidth = afterInputsectionWidth - column.Width;
            // For Id 3 the symbol column is wider, presumably for the longer ",Ed,Min" and
            // ",Ed,Max" subscripts, and the value column is narrower to keep the 40 mm total.
            if (printingEinwirkung.SelectedEinwirkung.Id == 3)
            {
                column.Width = "15mm";
            }
            else
            {
                column.Width = "12mm";
            }
            column.Format.Alignment = ParagraphAlignment.Left;
            // Centred narrow column for the " = " sign.
            column = table.AddColumn();
            column.Width = "5mm";
            column.Format.Alignment = ParagraphAlignment.Center;
            column = table.AddColumn();
            if (printingEinwirkung.SelectedEinwirkung.Id == 3)
            {
                column.Width = "12mm";
            }
            else
            {
                column.Width = "15mm";
            }
            column.Format.Alignment = ParagraphAlignment.Right;
            // Unit column (kN, kNm, mm), left-aligned next to the right-aligned values.
            column = table.AddColumn();
            column.Width = "8mm";
            column.Format.Alignment = ParagraphAlignment.Left;
            // Drawing column taking the remaining width computed above.
            column = table.AddColumn(reminderWidth);
            column.Format.Alignment = ParagraphAlignment.Right;


            row = table.AddRow();

            // Counts the eight rows every case adds after the force rows: the 20 mm spacer, the
            // edge header, four edge rows, the thickness header and the h row.
            var rowCounter = 8;
            // The merge is sized to the exact number of rows added below, so the drawing cell ends
            // at the h row. The user-defined case adds the load-case row plus two text rows,
            // giving 3 + 8 = 11 more rows. Adding or removing rows in any branch needs a matching
            // change here.
            if (printingEinwirkung.SelectedEinwirkungAnker.Id == 2)
            {
                row.Cells[4].MergeDown = 3 + rowCounter;
            }
            else if (printingEinwirkung.SelectedEinwirkung.Id == 3)
            {
                // For Id 3 the load-case row and the single row holding the nested force table
                // give 2 + 8 = 10.
                row.Cells[4].MergeDown = 2 + rowCounter;
            }
            else
            {
                // Otherwise the load-case row and six force and moment rows give 7 + 8 = 15. A
                // chemical anchor adds the alpha sus row, giving 16.
                row.Cells[4].MergeDown = 7 + rowCounter;
                if (MainWindow.mainViewModel.SelectedAnchor.Type_ChemicalAnchor)
                {
                    row.Cells[4].MergeDown = 8 + rowCounter;
                }
            }
            printTitle = row.Cells[4].AddParagraph();
            // Remaining page height minus 3 mm, built as a "…mm" string, parsed to a Unit and
            // stored as points; for example 60 remaining gives "57mm".
            double widthh = (Unit)(MainWindow.mainViewModel.HoehePrintAusgleich - 3 + "mm");

            // Id 3 uses getPictureDynamic and every other case uses getPicture. This follows the
            // action Id alone, even when the user-defined branch below is chosen.
            if (printingEinwirkung.SelectedEinwirkung.Id == 3)
            {
                var imageR = printTitle.AddImage("base64:" + Convert.ToBase64String(getPictureDynamic(reminderWidth, widthh)));
                // Paper format Id 0 fixes the image width to the drawing column; any other format
                // fixes its height to the remaining height minus 3 mm. LockAspectRatio scales the
                // other side to match. The "base64:" prefix tells MigraDoc the image data is
                // embedded rather than a file name.
                if (MainWindow.mainViewModel.SelectedPapierFormat.Id == 0)
                {
                    imageR.Width = reminderWidth;
                }
                else
                {
                    imageR.Height = MainWindow.mainViewModel.HoehePrintAusgleich - 3 + "mm";
                }
                imageR.LockAspectRatio = true;
            }
            else
            {
                var imageR = printTitle.AddImage("base64:" + Convert.ToBase64String(getPicture(reminderWidth, widthh)));
                if (MainWindow.mainViewModel.SelectedPapierFormat.Id == 0)
                {
                    imageR.Width = reminderWidth;
                }
                else
                {
                    imageR.Height = MainWindow.mainViewModel.HoehePrintAusgleich - 3 + "mm";
                }
                imageR.LockAspectRatio = true;
            }



            row = table.AddRow();
            // The load-case row spans columns 0 to 2 (12 + 5 + 15 = 32 mm). Column 4 is never
            // written below the first row, because it is covered by the drawing merge.
            row.Cells[0].MergeRight = 2;
            printTitle = row.Cells[0].AddParagraph();
            printTitle.AddText(PrintLanguage["LF"].ToString() + ": ");
            printTitle.AddText(printingEinwirkung.KombiName);





            // The user-defined anchor forces check comes first, so it wins over the Id 3 layout
            // when both apply; the row count at the merge follows the same order.
            if (printingEinwirkung.SelectedEinwirkungAnker.Id == 2)
            {

                row = table.AddRow();
                // Rows in this branch span columns 0 to 3, the full 40 mm text area.
                row.Cells[0].MergeRight = 3;
                printTitle = row.Cells[0].AddParagraph();
                printTitle.AddText(PrintLanguage["benutzerdefinierte_Duebelschnittkraefte"].ToString());

                row = table.AddRow();
                row.Cells[0].MergeRight = 3;
                printTitle = row.Cells[0].AddParagraph();
                printTitle.AddText(PrintLanguage["siehe_Seite"].ToString() + " ");
                // A page reference to the bookmark named "DubSchnittkraefte" followed by the
                // action Id, for example "DubSchnittkraefte3". A bookmark with that exact name
                // must exist in the document for the page number to resolve.
                printTitle.AddPageRefField("DubSchnittkraefte" + printingEinwirkung.Id);
            }
            else if (printingEinwirkung.SelectedEinwirkung.Id == 3)
            {
                // Min and max values are laid out in a nested table in one merged row. That is why
                // this case counts only one row besides the load-case row in the merge count. Its
                // columns, 12 + 13 + 13 = 38 mm, fit the 40 mm span.
                row = table.AddRow();
                row.Cells[0].MergeRight = 3;
                var tableKraft = row.Cells[0].Elements.AddTable();
                tableKraft.Borders.Visible = tableVisible;

                tableKraft.TopPadding = 2;
                tableKraft.BottomPadding = 2;
                tableKraft.Format.Font.Size = 8;
                tableKraft.LeftPadding = 2;

                column = tableKraft.AddColumn();
                column.Width = "12mm";
                column.Format.Alignment = ParagraphAlignment.Left;
                column = tableKraft.AddColumn();
                column.Width = "13mm";
                column.Format.Alignment = ParagraphAlignment.Right;
                column = tableKraft.AddColumn();
                column.Width = "13mm";
                column.Format.Alignment = ParagraphAlignment.Right;



                // Header rows leave column 0 empty so the Min and Max labels and units sit above
                // their value columns.
                row = tableKraft.AddRow();
                printTitle = row.Cells[1].AddParagraph();
                printTitle.AddText("F");
                printTitle.AddFormattedText("Ed,Min" + printUse, "tief");
                printTitle = row.Cells[2].AddParagraph();
                printTitle.AddText("F");
                printTitle.AddFormattedText("Ed,Max" + printUse, "tief");


                row = tableKraft.AddRow();
                printTitle = row.Cells[1].AddParagraph();
                printTitle.AddText("[kN]");
                printTitle = row.Cells[2].AddParagraph();
                printTitle.AddText("[kN]");



                row = tableKraft.AddRow();
                printTitle = row.Cells[0].AddParagraph();
                printTitle.AddText("N");
                printTitle.AddFormattedText("z,Ed" + printUse, "tief");
                printTitle = row.Cells[1].AddParagraph();
                // Three-section format for positive, negative and zero values: 1.5 prints "+1.50",
                // -2.3456 prints "-2.346" and 0 prints "0.00", so the sign is always explicit.
                printTitle.AddText(printingEinwirkung.NzdMin.ToString("+0.00#;-0.00#;0.00#"));
                printTitle = row.Cells[2].AddParagraph();
                printTitle.AddText(printingEinwirkung.NzdMax.ToString("+0.00#;-0.00#;0.00#"));

                row = tableKraft.AddRow();
                printTitle = row.Cells[0].AddParagraph();
                printTitle.AddText("V");
                printTitle.AddFormattedText("x,Ed" + printUse, "tief");
                printTitle = row.Cells[1].AddParagraph();
                printTitle.AddText(printingEinwirkung.VxdMin.ToString("+0.00#;-0.00#;0.00#"));
                printTitle = row.Cells[2].AddParagraph();
                printTitle.AddText(printingEinwirkung.VxdMax.ToString("+0.00#;-0.00#;0.00#"));

                row = tableKraft.AddRow();
                printTitle = row.Cells[0].AddParagraph();
                printTitle.AddText("V");
                printTitle.AddFormattedText("y,Ed" + printUse, "tief");
                printTitle = row.Cells[1].AddParagraph();
                printTitle.AddText(printingEinwirkung.VydMin.ToString("+0.00#;-0.00#;0.00#"));
                printTitle = row.Cells[2].AddParagraph();
                printTitle.AddText(printingEinwirkung.VydMax.ToString("+0.00#;-0.00#;0.00#"));

                // An empty row separates the force block from the moment block before the kNm unit
                // header.
                row = tableKraft.AddRow();

                row = tableKraft.AddRow();
                printTitle = row.Cells[1].AddParagraph();
                printTitle.AddText("[kNm]");
                printTitle = row.Cells[2].AddParagraph();
                printTitle.AddText("[kNm]");

                row = tableKraft.AddRow();
                printTitle = row.Cells[0].AddParagraph();
                printTitle.AddText("M");
                printTitle.AddFormattedText("x,Ed" + printUse, "tief");
                printTitle = row.Cells[1].AddParagraph();
                printTitle.AddText(printingEinwirkung.MxdMin.ToString("+0.00#;-0.00#;0.00#"));
                printTitle = row.Cells[2].AddParagraph();
                printTitle.AddText(printingEinwirkung.MxdMax.ToString("+0.00#;-0.00#;0.00#"));

                row = tableKraft.AddRow();
                printTitle = row.Cells[0].AddParagraph();
                printTitle.AddText("M");
                printTitle.AddFormattedText("y,Ed" + printUse, "tief");
                printTitle = row.Cells[1].AddParagraph();
                printTitle.AddText(printingEinwirkung.MydMin.ToString("+0.00#;-0.00#;0.00#"));
                printTitle = row.Cells[2].AddParagraph();
                printTitle.AddText(printingEinwirkung.MydMax.ToString("+0.00#;-0.00#;0.00#"));

                row = tableKraft.AddRow();
                printTitle = row.Cells[0].AddParagraph();
                printTitle.AddText("M");
                printTitle.AddFormattedText("z,Ed" + printUse, "tief");
                printTitle = row.Cells[1].AddParagraph();
                printTitle.AddText(printingEinwirkung.MzdMin.ToString("+0.00#;-0.00#;0.00#"));
                printTitle = row.Cells[2].AddParagraph();
                printTitle.AddText(printingEinwirkung.MzdMax.ToString("+0.00#;-0.00#;0.00#"));


            }
            else
            {
                // One row per force and moment component. Each row puts the symbol, " = ", the
                // value and the unit into columns 0 to 3; the printUse suffix is added to every
                // subscript.
                row = table.AddRow();
                printTitle = row.Cells[0].AddParagraph();
                printTitle.AddText("N");
                if (printingEinwirkung.SelectedEinwirkung.Id == 3)
                {
                    printTitle.AddFormattedText("z,Ed,Min" + printUse, "tief");
                }
                else
                {
                    printTitle.AddFormattedText("z,Ed" + printUse, "tief");
                }

                printTitle = row.Cells[1].AddParagraph();
                printTitle.AddText(" = ");
                printTitle = row.Cells[2].AddParagraph();

                if (printingEinwirkung.SelectedEinwirkung.Id == 3)
                {
                    printTitle.AddText($"{printingEinwirkung.NzdMin.ToString("+0.00#;-0.00#;0.00#")}");
                }
                else
                {
                    // "0.00#" keeps two to three decimals and only a minus sign, so 12.3456 prints
                    // "12.346" and -4 prints "-4.00".
                    printTitle.AddText("" + printingEinwirkung.Nzd.ToString("0.00#"));
                }
                printTitle = row.Cells[3].AddParagraph();
                // Forces use the kN key and the moment rows further down use kNm; both are looked
                // up in PrintLanguage.
                printTitle.AddText(PrintLanguage["kN"].ToString());
                if (printingEinwirkung.SelectedEinwirkung.Id == 3)
                {
                    row = table.AddRow();
                    printTitle = row.Cells[0].AddParagraph();
                    printTitle.AddText("N");
                    printTitle.AddFormattedText("z,Ed,Max" + printUse, "tief");
                    printTitle = row.Cells[1].AddParagraph();
                    printTitle.AddText(" = ");
                    printTitle = row.Cells[2].AddParagraph();
                    if (printingEinwirkung.SelectedEinwirkung.Id == 3)
                    {
                        printTitle.AddText($"{printingEinwirkung.NzdMax.ToString("+0.00#;-0.00#;0.00#")}");
                    }
                    else
                    {
                        printTitle.AddText("" + printingEinwirkung.Nzd.ToString("0.00#"));
                    }
                    printTitle = row.Cells[3].AddParagraph();
                    printTitle.AddText(PrintLanguage["kN"].ToString());
                }



                // Shear in x follows the same row pattern as the tension row above.
                row = table.AddRow();
                printTitle = row.Cells[0].AddParagraph();
                printTitle.AddText("V");
                if (printingEinwirkung.SelectedEinwirkung.Id == 3)
                {
                    printTitle.AddFormattedText("x,Ed,Min" + printUse, "tief");
                }
                else
                {
                    printTitle.AddFormattedText("x,Ed" + printUse, "tief");
                }
                printTitle = row.Cells[1].AddParagraph();
                printTitle.AddText(" = ");
                printTitle = row.Cells[2].AddParagraph();
                if (printingEinwirkung.SelectedEinwirkung.Id == 3)
                {
                    printTitle.AddText($"{printingEinwirkung.VxdMin.ToString("+0.00#;-0.00#;0.00#")}");
                }
                else
                {
                    printTitle.AddText("" + printingEinwirkung.Vxd.ToString("0.00#"));
                }
                printTitle = row.Cells[3].AddParagraph();
                printTitle.AddText(PrintLanguage["kN"].ToString());

                if (printingEinwirkung.SelectedEinwirkung.Id == 3)
                {
                    row = table.AddRow();
                    printTitle = row.Cells[0].AddParagraph();
                    printTitle.AddText("V");
                    printTitle.AddFormattedText("x,Ed,Max" + printUse, "tief");
                    printTitle = row.Cells[1].AddParagraph();
                    printTitle.AddText(" = ");
                    printTitle = row.Cells[2].AddParagraph();
                    if (printingEinwirkung.SelectedEinwirkung.Id == 3)
                    {
                        printTitle.AddText($"{printingEinwirkung.VxdMax.ToString("+0.00#;-0.00#;0.00#")}");
                    }
                    else
                    {
                        printTitle.AddText("" + printingEinwirkung.Vxd.ToString("0.00#"));
                    }
                    printTitle = row.Cells[3].AddParagraph();
                    printTitle.AddText(PrintLanguage["kN"].ToString());
                }





                // Shear in y follows the same row pattern.
                row = table.AddRow();
                printTitle = row.Cells[0].AddParagraph();
                printTitle.AddText("V");
                if (printingEinwirkung.SelectedEinwirkung.Id == 3)
                {
                    printTitle.AddFormattedText("y,Ed,Min" + printUse, "tief");
                }
                else
                {
                    printTitle.AddFormattedText("y,Ed" + printUse, "tief");
                }
                printTitle = row.Cells[1].AddParagraph();
                printTitle.AddText(" = ");
                printTitle = row.Cells[2].AddParagraph();
                if (printingEinwirkung.SelectedEinwirkung.Id == 3)
                {
                    printTitle.AddText($"{printingEinwirkung.VydMin.ToString("+0.00#;-0.00#;0.00#")}");
                }
                else
                {
                    printTitle.AddText("" + printingEinwirkung.Vyd.ToString("0.00#"));
                }
                printTitle = row.Cells[3].AddParagraph();
                printTitle.AddText(PrintLanguage["kN"].ToString());


                if (printingEinwirkung.SelectedEinwirkung.Id == 3)
                {
                    row = table.AddRow();
                    printTitle = row.Cells[0].AddParagraph();
                    printTitle.AddText("V");
                    printTitle.AddFormattedText("y,Ed,Max" + printUse, "tief");
                    printTitle = row.Cells[1].AddParagraph();
                    printTitle.AddText(" = ");
                    printTitle = row.Cells[2].AddParagraph();
                    if (printingEinwirkung.SelectedEinwirkung.Id == 3)
                    {
                        printTitle.AddText($"{printingEinwirkung.VydMax.ToString("+0.00#;-0.00#;0.00#")}");
                    }
                    else
                    {
                        printTitle.AddText("" + printingEinwirkung.Vyd.ToString("0.00#"));
                    }
                    printTitle = row.Cells[3].AddParagraph();
                    printTitle.AddText(PrintLanguage["kN"].ToString());
                }



                // Moment rows follow the same pattern, but their unit column shows the kNm key.
                row = table.AddRow();
                printTitle = row.Cells[0].AddParagraph();
                printTitle.AddText("M");
                if (printingEinwirkung.SelectedEinwirkung.Id == 3)
                {
                    printTitle.AddFormattedText("x,Ed,Min" + printUse, "tief");
                }
                else
                {
                    printTitle.AddFormattedText("x,Ed" + printUse, "tief");
                }
                printTitle = row.Cells[1].AddParagraph();
                printTitle.AddText(" = ");
                printTitle = row.Cells[2].AddParagraph();
                if (printingEinwirkung.SelectedEinwirkung.Id == 3)
                {
                    printTitle.AddText($"{printingEinwirkung.MxdMin.ToString("+0.00#;-0.00#;0.00#")}");
                }
                else
                {
                    printTitle.AddText("" + printingEinwirkung.Mxd.ToString("0.00#"));
                }
                printTitle = row.Cells[3].AddParagraph();
                printTitle.AddText(PrintLanguage["kNm"].ToString());
                if (printingEinwirkung.SelectedEinwirkung.Id == 3)
                {
                    row = table.AddRow();
                    printTitle = row.Cells[0].AddParagraph();
                    printTitle.AddText("M");
                    printTitle.AddFormattedText("x,Ed,Max" + printUse, "tief");
                    printTitle = row.Cells[1].AddParagraph();
                    printTitle.AddText(" = ");
                    printTitle = row.Cells[2].AddParagraph();
                    if (printingEinwirkung.SelectedEinwirkung.Id == 3)
                    {
                        printTitle.AddText($"{printingEinwirkung.MxdMax.ToString("+0.00#;-0.00#;0.00#")}");
                    }
                    else
                    {
                        printTitle.AddText("" + printingEinwirkung.Mxd.ToString("0.00#"));
                    }
                    printTitle = row.Cells[3].AddParagraph();
                    printTitle.AddText(PrintLanguage["kNm"].ToString());
                }




                // Moment about y follows the same pattern.
                row = table.AddRow();
                printTitle = row.Cells[0].AddParagraph();
                printTitle.AddText("M");
                if (printingEinwirkung.SelectedEinwirkung.Id == 3)
                {
                    printTitle.AddFormattedText("y,Ed,Min" + printUse, "tief");
                }
                else
                {
                    printTitle.AddFormattedText("y,Ed" + printUse, "tief");
                }
                printTitle = row.Cells[1].AddParagraph();
                printTitle.AddText(" = ");
                printTitle = row.Cells[2].AddParagraph();
                if (printingEinwirkung.SelectedEinwirkung.Id == 3)
                {
                    printTitle.AddText($"{printingEinwirkung.MydMin.ToString("+0.00#;-0.00#;0.00#")}");
                }
                else
                {
                    printTitle.AddText("" + printingEinwirkung.Myd.ToString("0.00#"));
                }
                printTitle = row.Cells[3].AddParagraph();
                printTitle.AddText(PrintLanguage["kNm"].ToString());


                if (printingEinwirkung.SelectedEinwirkung.Id == 3)
                {
                    row = table.AddRow();
                    printTitle = row.Cells[0].AddParagraph();
                    printTitle.AddText("M");
                    printTitle.AddFormattedText("y,Ed,Max" + printUse, "tief");
                    printTitle = row.Cells[1].AddParagraph();
                    printTitle.AddText(" = ");
                    printTitle = row.Cells[2].AddParagraph();
                    if (printingEinwirkung.SelectedEinwirkung.Id == 3)
                    {
                        printTitle.AddText($"{printingEinwirkung.MydMax.ToString("+0.00#;-0.00#;0.00#")}");
                    }
                    else
                    {
                        printTitle.AddText("" + printingEinwirkung.Myd.ToString("0.00#"));
                    }
                    printTitle = row.Cells[3].AddParagraph();
                    printTitle.AddText(PrintLanguage["kNm"].ToString());
                }



                // Moment about z follows the same pattern; it is the sixth component row counted
                // in the 7 + 8 merge span.
                row = table.AddRow();
                printTitle = row.Cells[0].AddParagraph();
                printTitle.AddText("M");
                if (printingEinwirkung.SelectedEinwirkung.Id == 3)
                {
                    printTitle.AddFormattedText("z,Ed,Min" + printUse, "tief");
                }
                else
                {
                    printTitle.AddFormattedText("z,Ed" + printUse, "tief");
                }
                printTitle = row.Cells[1].AddParagraph();
                printTitle.AddText(" = ");
                printTitle = row.Cells[2].AddParagraph();
                if (printingEinwirkung.SelectedEinwirkung.Id == 3)
                {
                    printTitle.AddText($"{printingEinwirkung.MzdMin.ToString("+0.00#;-0.00#;0.00#")}");
                }
                else
                {
                    printTitle.AddText("" + printingEinwirkung.Mzd.ToString("0.00#"));
                }
                printTitle = row.Cells[3].AddParagraph();
                printTitle.AddText(PrintLanguage["kNm"].ToString());

                if (printingEinwirkung.SelectedEinwirkung.Id == 3)
                {
                    row = table.AddRow();
                    printTitle = row.Cells[0].AddParagraph();
                    printTitle.AddText("M");
                    printTitle.AddFormattedText("z,Ed,Max" + printUse, "tief");
                    printTitle = row.Cells[1].AddParagraph();
                    printTitle.AddText(" = ");
                    printTitle = row.Cells[2].AddParagraph();
                    if (printingEinwirkung.SelectedEinwirkung.Id == 3)
                    {
                        printTitle.AddText($"{printingEinwirkung.MzdMax.ToString("+0.00#;-0.00#;0.00#")}");
                    }
                    else
                    {
                        printTitle.AddText("" + printingEinwirkung.Mzd.ToString("0.00#"));
                    }
                    printTitle = row.Cells[3].AddParagraph();
                    printTitle.AddText(PrintLanguage["kNm"].ToString());
                }


                // This extra alpha sus row for chemical anchors is the one counted by the 8 + 8
                // merge span; it has no unit cell.
                if (MainWindow.mainViewModel.SelectedAnchor.Type_ChemicalAnchor)
                {
                    row = table.AddRow();
                    printTitle = row.Cells[0].AddParagraph();
                    printTitle.AddFormattedText("a", "symbol");
                    printTitle.AddFormattedText("sus" + printUse, "tief");
                    printTitle = row.Cells[1].AddParagraph();
                    printTitle.AddText(" = ");
                    printTitle = row.Cells[2].AddParagraph();
                    printTitle.AddText(printingEinwirkung.AlphaSus.ToString("0.0#"));
                }
            }

            // A fixed 20 mm gap before the edge distances. The exact rule keeps its height the
            // same whatever the font size.
            row = table.AddRow();
            row.Height = "20mm";
            row.HeightRule = RowHeightRule.Exactly;




            // The edge header spans columns 0 to 3, like the other full-width text rows.
            row = table.AddRow();
            row.Cells[0].MergeRight = 3;

            printTitle = row.Cells[0].AddParagraph();
            printTitle.AddText(PrintLanguage["Raender"].ToString() + ": ");

            // Each edge row shows the distance from the input model when its checkbox is set.
            // Otherwise it shows "∞" at 12 pt with the unit cell left empty. The order is x-, x+,
            // y+, y-.
            row = table.AddRow();
            printTitle = row.Cells[0].AddParagraph();
            printTitle.AddText("c");
            printTitle.AddFormattedText("x-", "tief");
            printTitle = row.Cells[1].AddParagraph();
            printTitle.AddText(" = ");
            if (MainWindow.mainViewModel.InputViewModel.RandLinksChecked)
            {
                printTitle = row.Cells[2].AddParagraph();
                // "0.#" prints 150 as "150" and 87.25 as "87.3", the same one-decimal rounding
                // used for the eccentricities.
                printTitle.AddText($"{MainWindow.mainViewModel.InputViewModel.RandCxMinusText.ToString("0.#")}");
                printTitle = row.Cells[3].AddParagraph();
                printTitle.AddText(PrintLanguage["mm"].ToString());
            }
            else
            {
                printTitle = row.Cells[2].AddParagraph();
                printTitle.AddText("∞");
                printTitle.Format.Font.Size = (Unit)12;
            }

            // The x+ edge follows the same checked or unchecked pattern.
            row = table.AddRow();
            printTitle = row.Cells[0].AddParagraph();
            printTitle.AddText("c");
            printTitle.AddFormattedText("x+", "tief");
            printTitle = row.Cells[1].AddParagraph();
            printTitle.AddText(" = ");
            if (MainWindow.mainViewModel.InputViewModel.RandRechtsChecked)
            {
                printTitle = row.Cells[2].AddParagraph();
                printTitle.AddText($"{MainWindow.mainViewModel.InputViewModel.RandCxPlusText.ToString("0.#")}");
                printTitle = row.Cells[3].AddParagraph();
                printTitle.AddText(PrintLanguage["mm"].ToString());
            }
            else
            {
                printTitle = row.Cells[2].AddParagraph();
                printTitle.AddText("∞");
                printTitle.Format.Font.Size = (Unit)12;
            }

            // The y+ edge is printed before y-, unlike the minus-then-plus order of the x edges.
            row = table.AddRow();
            printTitle = row.Cells[0].AddParagraph();
            printTitle.AddText("c");
            printTitle.AddFormattedText("y+", "tief");
            printTitle = row.Cells[1].AddParagraph();
            printTitle.AddText(" = ");
            if (MainWindow.mainViewModel.InputViewModel.RandObenChecked)
            {
                printTitle = row.Cells[2].AddParagraph();
                printTitle.AddText($"{MainWindow.mainViewModel.InputViewModel.RandCyPlusText.ToString("0.#")}");
                printTitle = row.Cells[3].AddParagraph();
                printTitle.AddText(PrintLanguage["mm"].ToString());
            }
            else
            {
                printTitle = row.Cells[2].AddParagraph();
                printTitle.AddText("∞");
                printTitle.Format.Font.Size = (Unit)12;
            }


            // The y- edge follows the same pattern.
            row = table.AddRow();
            printTitle = row.Cells[0].AddParagraph();
            printTitle.AddText("c");
            printTitle.AddFormattedText("y-", "tief");
            printTitle = row.Cells[1].AddParagraph();
            printTitle.AddText(" = ");
            if (MainWindow.mainViewModel.InputViewModel.RandUntenChecked)
            {
                printTitle = row.Cells[2].AddParagraph();
                printTitle.AddText($"{MainWindow.mainViewModel.InputViewModel.RandCyMinusText.ToString("0.#")}");
                printTitle = row.Cells[3].AddParagraph();
                printTitle.AddText(PrintLanguage["mm"].ToString());
            }
            else
            {
                printTitle = row.Cells[2].AddParagraph();
                printTitle.AddText("∞");
                printTitle.Format.Font.Size = (Unit)12;
            }


            // The thickness header spans the four text columns. The h row after it is the last row
            // inside the drawing merge.
            row = table.AddRow();
            row.Cells[0].MergeRight = 3;

            printTitle = row.Cells[0].AddParagraph();
            printTitle.AddText(PrintLanguage["Bauteildicke"].ToString() + ": ");

            row = table.AddRow();
            printTitle = row.Cells[0].AddParagraph();
            printTitle.AddText("h");
            printTitle = row.Cells[1].AddParagraph();
            printTitle.AddText(" = ");
            printTitle = row.Cells[2].AddParagraph();
            // Member thickness is printed with the same "0.#" format and is always shown, with no
            // checkbox.
            printTitle.AddText($"{MainWindow.mainViewModel.InputViewModel.DickehText.ToString("0.#")}");
            printTitle = row.Cells[3].AddParagraph();
            printTitle.AddText(PrintLanguage["mm"].ToString());


            // Only for paper format Id 0, the filled drawing table is measured through its
            // "Zeichnung2" tag and its height is taken from the remaining height. A last row with
            // exactly the leftover height is then added; for example, 60 remaining minus a 45 tall
            // table gives a 15 mm row. This row lies below the drawing merge, which ends at the h
            // row.
            if (MainWindow.mainViewModel.SelectedPapierFormat.Id == 0)
            {
                printHeight = getDocumentObjectsHeight(document, "Zeichnung2");
                MainWindow.mainViewModel.HoehePrintAusgleich -= printHeight;
                row = table.AddRow();
                row.Height = MainWindow.mainViewModel.HoehePrintAusgleich + "mm";
                row.HeightRule = RowHeightRule.Exactly;
            }

        }

    }
}
