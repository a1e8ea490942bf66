/*
 * Writes two report blocks into the last section of a MigraDoc document: a load block and a
 * fixing-point block. The load block starts with a text table describing the selected action type
 * (seismic, fire, fatigue or static). It then adds a drawing table that lists the design forces,
 * edge distances and member thickness beside a generated image. The fixing-point block holds a
 * single overview image. Both methods read shared static state (PrintLanguage for labels,
 * printingEinwirkung, ivm, MainWindow.mainViewModel). They also draw down a running page-height
 * budget, HoehePrintAusgleich, in millimetres: each finished table is measured by its Comment text
 * and subtracted, and the image is then sized from what is left. Because of this, a table must be
 * complete before it is measured, and the budget must be set before either method runs.
 */
using AnchorDesign.Backend;
using AnchorDesign.View.ViewModels;
using MigraDoc.DocumentObjectModel;
using MigraDoc.DocumentObjectModel.Tables;
using System;
using System.Windows;

namespace AnchorDesign.View.Views
{
    /// <summary>
    /// Interaktionslogik für DruckEditor.xaml
    /// </summary>
    public partial class DruckEditor : Window
    {
        /*
        * Printed die Einwirkungen Tabelle
        */
        public static void print12_Einwirkungen_Orig(Document document)
        {
            // Usable line width in points: page width minus left and right margins, since casting
            // a MigraDoc Unit to double yields points. Example: A4 is 210 mm ≈ 595.3 pt; with 20
            // mm margins (≈ 56.7 pt each) this gives ≈ 481.9 pt. The drawing table below reuses
            // this value.
            double printWidth = (double)document.LastSection.PageSetup.PageWidth - (double)(double)document.LastSection.PageSetup.LeftMargin - (double)document.LastSection.PageSetup.RightMargin;
            Paragraph paragraph = document.LastSection.AddParagraph(PrintLanguage["Einwirkungen"].ToString(), "Heading2");
            // First table: a label column and a text column; its Comment is the key later passed
            // to getDocumentObjectsHeight.
            Table table13 = document.LastSection.AddTable();
            table13.Borders.Visible = tableVisible;
            table13.TopPadding = 2;
            table13.BottomPadding = 2;
            table13.Format.Font.Size = 8;
            // This text must stay identical to the string given to getDocumentObjectsHeight
            // further down, or the measured height will not belong to this table.
            table13.Comment = "Einwirkungen";
            Column column13 = table13.AddColumn();
            column13.Width = "40mm";
            // Second column takes the rest of the line. Example: 481.9 pt − 40 mm (≈ 113.4 pt) ≈
            // 368.5 pt.
            double column2width13 = printWidth - (double)column13.Width;
            table13.AddColumn(column2width13);

            // Suffix appended to the design subscripts throughout the method: ",eq" for seismic
            // (Id 1), ",fi" for fire (Id 2), and empty for every other Id. Example: "sus,Ed"
            // becomes "sus,Ed,eq" in the seismic case.
            var bemessungssituation = "";

            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
            {
                bemessungssituation = ",eq";
            }
            else if (printingEinwirkung.SelectedEinwirkung.Id == 2)
            {
                bemessungssituation = ",fi";
            }

            Row row13;
            // Fixed 2 mm spacer row; HeightRule.Exactly keeps the row from growing to fit the
            // default font height.
            row13 = table13.AddRow();
            row13.Height = "2mm";
            row13.HeightRule = RowHeightRule.Exactly;

            // Content row: the label goes in cell 0, and every later text piece of this method's
            // first table is appended to the single paragraph in cell 1.
            row13 = table13.AddRow();
            row13.VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Top;
            paragraph = row13.Cells[0].AddParagraph();
            paragraph.AddText(PrintLanguage["Einwirkungen"].ToString() + ":");
            paragraph = row13.Cells[1].AddParagraph();

            var einwirkung = "";

            // Maps the action Id to a PrintLanguage key; any Id other than 1, 2 or 3 is printed as
            // static/quasi-static.
            switch (printingEinwirkung.SelectedEinwirkung.Id)
            {
                case 1:
                    einwirkung = "Seismische_Beanspruchung";
                    break;
                case 2:
                    einwirkung = "Beanspruchung_unter_Brand";
                    break;
                case 3:
                    einwirkung = "Ermuedungsrelevante_Beanspruchung";
                    break;
                default:
                    einwirkung = "Statisch_quasistatische_Einwirkungen";
                    break;
            }
            paragraph.AddText(PrintLanguage[einwirkung].ToString());

            // Seismic case: performance category, optional maximum displacements, eccentricities
            // and, for chemical anchors, the sustained-load factor.
            if (printingEinwirkung.SelectedEinwirkung.Id == 1)  // Seismische Einwirkungen
            {
                paragraph.AddText(" | " + PrintLanguage["seismische_Leistungskategorie"].ToString() + ": ");

                // Only Id 1 prints C1; any other category Id prints C2.
                if (ivm.SelectedSeismLeistungskat.Id == 1)
                {
                    paragraph.AddText(PrintLanguage["katC1"].ToString());
                }
                else
                {
                    paragraph.AddText(PrintLanguage["katC2"].ToString());
                }

                // Displacement limits are printed only for category Id 2. When both tension and
                // shear exist, two values follow, so they start on a new line; otherwise they stay
                // on the same line after a " | " separator. If neither force exists, the label is
                // printed with no value after it.
                if (ivm.SelectedSeismLeistungskat.Id == 2)  // Seismische Leistungskategorie 2
                {
                    if (printingEinwirkung.Ergebnis.ZugkraefteVorhanden && printingEinwirkung.Ergebnis.QuerkraefteVorhanden)
                    {
                        paragraph.AddLineBreak();
                    }
                    else
                    {
                        paragraph.AddText(" | ");
                    }

                    paragraph.AddText(PrintLanguage["Maximale_Verschiebung"].ToString() + ": ");
                    if (printingEinwirkung.Ergebnis.ZugkraefteVorhanden)
                    {
                        // The letter is set in the "symbol" style and its index in the "tief"
                        // style; the same pairing is used for every symbol with an index in this
                        // file.
                        paragraph.AddFormattedText("d", "symbol");
                        paragraph.AddFormattedText("N,req", "tief");
                        // "0.00" always shows two decimals, e.g. 1.5 → "1.50".
                        paragraph.AddText(" = " + printingEinwirkung.Ergebnis.DeltaN.ToString("0.00") + " " + PrintLanguage["mm"].ToString());
                    }

                    if (printingEinwirkung.Ergebnis.ZugkraefteVorhanden && printingEinwirkung.Ergebnis.QuerkraefteVorhanden)
                    {
                        // The separator appears only when both the tension and the shear value
                        // were written.
                        paragraph.AddText(";  ");
                    }

                    if (printingEinwirkung.Ergebnis.QuerkraefteVorhanden)
                    {
                        paragraph.AddFormattedText("d", "symbol");
                        paragraph.AddFormattedText("V,req", "tief");
                        paragraph.AddText(" = " + printingEinwirkung.Ergebnis.DeltaV.ToString("0.00") + " " + PrintLanguage["mm"].ToString());
                    }
                }

                // Eccentricities use "0.#": at most one decimal and none when it is zero, e.g.
                // 12.34 → "12.3" and 5 → "5".
                paragraph.AddLineBreak();
                paragraph.AddText(PrintLanguage["Exzentrischer_Lastangriff"].ToString() + ": ");
                paragraph.AddText("e");
                paragraph.AddFormattedText("x", "tief");
                paragraph.AddText(" = ");
                paragraph.AddText(ivm.ExzentricXText.ToString("0.#") + " " + PrintLanguage["mm"].ToString() + "; ");
                paragraph.AddText("e");
                paragraph.AddFormattedText("y", "tief");
                paragraph.AddText(" = ");
                paragraph.AddText(ivm.ExzentricYText.ToString("0.#") + " " + PrintLanguage["mm"].ToString() + "; ");

                // Sustained-load factor only for chemical anchors; in the seismic case it stays on
                // the same line after " | ".
                if (MainWindow.mainViewModel.SelectedAnchor.Type_ChemicalAnchor)    // Nur für chemische Anker
                {
                    paragraph.AddText(" | " + PrintLanguage["Einfluss_einer_Dauerlast"].ToString() + ": ");
                    paragraph.AddFormattedText("a", "symbol");
                    paragraph.AddFormattedText("sus,Ed" + bemessungssituation, "tief");
                    paragraph.AddText(" = ");
                    // "0.0#" prints one or two decimals, e.g. 0.6 → "0.6" and 0.756 → "0.76".
                    paragraph.AddText(printingEinwirkung.AlphaSus.ToString("0.0#"));
                }
            }
            else if (printingEinwirkung.SelectedEinwirkung.Id == 2)    // Einwirkungen unter Brand
            {
                paragraph.AddText(" | " + PrintLanguage["Feuerwiderstandsdauer"].ToString() + ": ");

                // Fire resistance duration Ids 1–4 map to four labels; any other Id leaves the
                // text after the label empty.
                switch (ivm.SelectedFws.Id)
                {
                    case 1:
                        paragraph.AddText(PrintLanguage["fws30"].ToString());
                        break;
                    case 2:
                        paragraph.AddText(PrintLanguage["fws60"].ToString());
                        break;
                    case 3:
                        paragraph.AddText(PrintLanguage["fws90"].ToString());
                        break;
                    case 4:
                        paragraph.AddText(PrintLanguage["fws120"].ToString());
                        break;
                }

                paragraph.AddLineBreak();
                paragraph.AddText(PrintLanguage["Brandbeanspruchung"].ToString() + ": ");

                // Id 0 means fire exposure from one side; every other Id prints "more than one
                // side".
                if (ivm.SelectedBrandEinseitig.Id == 0)
                {
                    paragraph.AddText(PrintLanguage["von_einer_Seite"].ToString());
                }
                else
                {
                    paragraph.AddText(PrintLanguage["von_mehr_als_einer_Seite"].ToString());
                }

                paragraph.AddText(" | " + PrintLanguage["Exzentrischer_Lastangriff"].ToString() + ": ");
                paragraph.AddText("e");
                paragraph.AddFormattedText("x", "tief");
                paragraph.AddText(" = ");
                paragraph.AddText(ivm.ExzentricXText.ToString("0.#") + " " + PrintLanguage["mm"].ToString() + "; ");
                paragraph.AddText("e");
                paragraph.AddFormattedText("y", "tief");
                paragraph.AddText(" = ");
                paragraph.AddText(ivm.ExzentricYText.ToString("0.#") + " " + PrintLanguage["mm"].ToString() + "; ");

            }
            else if (printingEinwirkung.SelectedEinwirkung.Id == 3)    // ermüdungsrelevante Einwirkungen
            {
                // The number of load cycles is appended exactly as ivm holds it, with no number
                // format.
                paragraph.AddText(" | " + PrintLanguage["Lastzyklen"].ToString() + ": " + ivm.UserAnzahlLastwechsel);

                paragraph.AddText(" | " + PrintLanguage["Exzentrischer_Lastangriff"].ToString() + ": ");
                paragraph.AddText("e");
                paragraph.AddFormattedText("x", "tief");
                paragraph.AddText(" = ");
                paragraph.AddText(ivm.ExzentricXText.ToString("0.#") + " " + PrintLanguage["mm"].ToString() + "; ");
                paragraph.AddText("e");
                paragraph.AddFormattedText("y", "tief");
                paragraph.AddText(" = ");
                paragraph.AddText(ivm.ExzentricYText.ToString("0.#") + " " + PrintLanguage["mm"].ToString() + "; ");

            }
            else   // statisch/quasistatische Einwirkungen
            {
                // Static/quasi-static case: eccentricities, then the chemical-anchor factor on its
                // own line.
                paragraph.AddText(" | " + PrintLanguage["Exzentrischer_Lastangriff"].ToString() + ": ");
                paragraph.AddText("e");
                paragraph.AddFormattedText("x", "tief");
                paragraph.AddText(" = ");
                paragraph.AddText(ivm.ExzentricXText.ToString("0.#") + " " + PrintLanguage["mm"].ToString() + "; ");
                paragraph.AddText("e");
                paragraph.AddFormattedText("y", "tief");
                paragraph.AddText(" = ");
                paragraph.AddText(ivm.ExzentricYText.ToString("0.#") + " " + PrintLanguage["mm"].ToString() + "; ");

                if (MainWindow.mainViewModel.SelectedAnchor.Type_ChemicalAnchor)    // Nur für chemische Anker
                {
                    paragraph.AddLineBreak();
                    paragraph.AddText(PrintLanguage["Einfluss_einer_Dauerlast"].ToString() + ": ");
                    paragraph.AddFormattedText("a", "symbol");
                    paragraph.AddFormattedText("sus,Ed" + bemessungssituation, "tief");
                    paragraph.AddText(" = ");
                    paragraph.AddText(printingEinwirkung.AlphaSus.ToString("0.0#"));
                }
            }

            // Measures the finished first table and reduces the remaining page budget, so the
            // drawing sized below only uses the space left after it.
            double hoehe13 = getDocumentObjectsHeight(document, "Einwirkungen");
            MainWindow.mainViewModel.HoehePrintAusgleich = MainWindow.mainViewModel.HoehePrintAusgleich - hoehe13;




            // Second table, keyed "Zeichnung": four narrow columns (symbol, "=", value, unit) plus
            // a wide image column on the right.
            table13 = document.LastSection.AddTable();
            table13.Borders.Visible = tableVisible;
            table13.TopPadding = 2;
            table13.BottomPadding = 2;
            table13.Format.Font.Size = 8;
            table13.Comment = "Zeichnung";
            column13 = table13.AddColumn();
            column13.Width = "40mm";
            // The image column width is taken while the first column is still 40 mm. The four
            // narrow columns are then set to 12+5+15+8 or 15+5+12+8 mm, both adding up to 40 mm,
            // so the table still matches printWidth exactly.
            column2width13 = printWidth - (double)column13.Width;

            // Fatigue subscripts such as "z,Ed,Min" are longer, so the symbol column is widened to
            // 15 mm and the value column shrinks to 12 mm; all other cases use the reverse.
            if (printingEinwirkung.SelectedEinwirkung.Id == 3)
            {
                column13.Width = "15mm";
            }
            else
            {
                column13.Width = "12mm";
            }

            column13.Format.Alignment = ParagraphAlignment.Left;

            column13 = table13.AddColumn();
            column13.Width = "5mm";
            column13.Format.Alignment = ParagraphAlignment.Center;

            column13 = table13.AddColumn();
            if (printingEinwirkung.SelectedEinwirkung.Id == 3)
            {
                column13.Width = "12mm";
            }
            else
            {
                column13.Width = "15mm";
            }
            column13.Format.Alignment = ParagraphAlignment.Right;

            column13 = table13.AddColumn();
            column13.Width = "8mm";
            column13.Format.Alignment = ParagraphAlignment.Left;


            // Image column, taking the width computed above.
            column13 = table13.AddColumn(column2width13);
            column13.Format.Alignment = ParagraphAlignment.Right;

            row13 = table13.AddRow();
            // Rows reserved in the image cell's merge count beyond the value rows, as the existing
            // comments describe.
            int anzahl_Ausblendbare_Zeilen = 8;

            if (printingEinwirkung.SelectedEinwirkungAnker.Id == 2)    // benutzerdefinierte Anker
            {
                // MergeDown counts the rows below this one that the image cell spans. Custom
                // anchors get 3 + 8 = 11. This check comes before the fatigue check, so a
                // custom-anchor fatigue case also uses 11. If rows are added to or removed from
                // the table, this count decides how far the image cell reaches.
                row13.Cells[4].MergeDown = 3 + anzahl_Ausblendbare_Zeilen; // 8 Zeilen sind für leere Felder etc.

            }
            else if (printingEinwirkung.SelectedEinwirkung.Id == 3)    // ermüdungsrelevante Einwirkungen
            {
                // Fatigue doubles the force rows into Min/Max pairs: 13 + 8 = 21 rows, or 22 with
                // the extra sustained-load row for chemical anchors.
                row13.Cells[4].MergeDown = 13 + anzahl_Ausblendbare_Zeilen; // 8 Zeilen sind für leere Felder etc.

                if (MainWindow.mainViewModel.SelectedAnchor.Type_ChemicalAnchor)    //  Nur für chemischer Anker
                {
                    row13.Cells[4].MergeDown = 14 + anzahl_Ausblendbare_Zeilen; // 8 Zeilen sind für leere Felder etc.
                }
            }
            else
            {
                // Static, seismic and fire cases: 7 + 8 = 15 rows, or 16 for chemical anchors.
                row13.Cells[4].MergeDown = 7 + anzahl_Ausblendbare_Zeilen; // 8 Zeilen sind für leere Felder etc.

                if (MainWindow.mainViewModel.SelectedAnchor.Type_ChemicalAnchor)    //  Nur für chemischer Anker
                {
                    row13.Cells[4].MergeDown = 8 + anzahl_Ausblendbare_Zeilen; // 8 Zeilen sind für leere Felder etc.
                }
            }

            // The image paragraph sits in the top-right cell, which spans down through the rows
            // merged above.
            paragraph = row13.Cells[4].AddParagraph();

            // In Points ausrechnen
            double YHoehe13 = (double)(MigraDoc.DocumentObjectModel.Unit)((MainWindow.mainViewModel.HoehePrintAusgleich - 3) + "mm");

            if (printingEinwirkung.SelectedEinwirkung.Id == 3)
            {
                // Fatigue uses the dynamic drawing. The image bytes come from getPictureDynamic,
                // which receives the column width and the height budget in points, and are
                // embedded through MigraDoc's "base64:" image source prefix.
                MigraDoc.DocumentObjectModel.Shapes.Image imageDyn = paragraph.AddImage("base64:" + System.Convert.ToBase64String(getPictureDynamic(column2width13, YHoehe13)));




                // Portrait A4 (Id 0) fits the image to the column width; other formats fit it to
                // the remaining height minus 3 mm. With LockAspectRatio, the other dimension
                // follows proportionally.
                if (MainWindow.mainViewModel.SelectedPapierFormat.Id == 0)  // A4-Hochformat
                {
                    imageDyn.Width = (MigraDoc.DocumentObjectModel.Unit)column2width13;
                }
                else
                {
                    imageDyn.Height = (MigraDoc.DocumentObjectModel.Unit)((MainWindow.mainViewModel.HoehePrintAusgleich - 3) + "mm");
                }

                imageDyn.LockAspectRatio = true;

            }
            else
            {
                // Non-fatigue cases embed the drawing from getPicture, with the same sizing rules
                // as the fatigue branch.
                MigraDoc.DocumentObjectModel.Shapes.Image image13 = paragraph.AddImage("base64:" + System.Convert.ToBase64String(getPicture(column2width13, YHoehe13)));

                if (MainWindow.mainViewModel.SelectedPapierFormat.Id == 0)  // A4-Hochformat
                {
                    image13.Width = (MigraDoc.DocumentObjectModel.Unit)column2width13;
                }
                else
                {
                    image13.Height = (MigraDoc.DocumentObjectModel.Unit)((MainWindow.mainViewModel.HoehePrintAusgleich - 3) + "mm");
                }
                image13.LockAspectRatio = true;

            }

            row13 = table13.AddRow();
            // The load-case row merges the three left columns so the name has room; the image
            // column is untouched.
            row13.Cells[0].MergeRight = 2;

            paragraph = row13.Cells[0].AddParagraph();
            paragraph.AddText(PrintLanguage["LF"].ToString() + ": ");
            paragraph.AddText(printingEinwirkung.KombiName);

            // Custom anchors print no force values here; they print a reference to the page of the
            // custom anchor forces instead.
            if (printingEinwirkung.SelectedEinwirkungAnker.Id == 2)     // benutzerdefinierte Anker
            {
                row13 = table13.AddRow();
                row13.Cells[0].MergeRight = 3;
                paragraph = row13.Cells[0].AddParagraph();
                paragraph.AddText(PrintLanguage["benutzerdefinierte_Duebelschnittkraefte"].ToString());
                row13 = table13.AddRow();
                row13.Cells[0].MergeRight = 3;
                paragraph = row13.Cells[0].AddParagraph();
                paragraph.AddText(PrintLanguage["siehe_Seite"].ToString() + " ");
                // Page reference to the bookmark named "DubSchnittkraefte" plus the load case Id,
                // so each load case points to its own target.
                paragraph.AddPageRefField("DubSchnittkraefte" + printingEinwirkung.Id);
            }
            else
            {
                // Each force row has four cells: symbol with index, " = ", value, and unit.
                // Fatigue adds a Max row right after each Min row.
                row13 = table13.AddRow();
                paragraph = row13.Cells[0].AddParagraph();
                paragraph.AddText("N");
                if (printingEinwirkung.SelectedEinwirkung.Id == 3) // ermüdungsrelevante Einwirkung
                {
                    paragraph.AddFormattedText("z,Ed,Min" + bemessungssituation, "tief");
                }
                else
                {
                    paragraph.AddFormattedText("z,Ed" + bemessungssituation, "tief");
                }

                paragraph = row13.Cells[1].AddParagraph();
                paragraph.AddText(" = ");
                paragraph = row13.Cells[2].AddParagraph();
                if (printingEinwirkung.SelectedEinwirkung.Id == 3)  // ermüdungsrelevante Einwirkung
                {
                    // Fatigue values use "+0.00#;-0.00#;0.00#": positive values get a plus sign,
                    // negative a minus, and zero none. Examples: 3.5 → "+3.50", −1.2345 → "−1.235"
                    // (with a minus sign), 0 → "0.00".
                    paragraph.AddText(printingEinwirkung.NzdMin.ToString("+0.00#;-0.00#;0.00#"));
                }
                else
                {
                    // Non-fatigue values use "0.00#": two to three decimals, e.g. 12.3456 →
                    // "12.346" and 2 → "2.00".
                    paragraph.AddText(printingEinwirkung.Nzd.ToString("0.00#"));
                }

                paragraph = row13.Cells[3].AddParagraph();
                paragraph.AddText(PrintLanguage["kN"].ToString());

                // Nz = Nzd Max für ermüdungsrelevante Einwirkungen dazu
                if (printingEinwirkung.SelectedEinwirkung.Id == 3)  // ermüdungsrelevante Einwirkung
                {
                    // Maximum tension row, added only for fatigue.
                    row13 = table13.AddRow();
                    paragraph = row13.Cells[0].AddParagraph();
                    paragraph.AddText("N");

                    paragraph.AddFormattedText("z,Ed,Max" + bemessungssituation, "tief");

                    paragraph = row13.Cells[1].AddParagraph();
                    paragraph.AddText(" = ");
                    paragraph = row13.Cells[2].AddParagraph();

                    if (printingEinwirkung.SelectedEinwirkung.Id == 3)  // ermüdungsrelevante Einwirkung
                    {
                        paragraph.AddText(printingEinwirkung.NzdMax.ToString("+0.00#;-0.00#;0.00#"));
                    }
                    else
                    {
                        paragraph.AddText(printingEinwirkung.Nzd.ToString("0.00#"));
                    }

                    paragraph = row13.Cells[3].AddParagraph();
                    paragraph.AddText(PrintLanguage["kN"].ToString());
                }

                // Shear in x, following the same Min/Max pattern as the tension rows.
                row13 = table13.AddRow();
                paragraph = row13.Cells[0].AddParagraph();
                paragraph.AddText("V");

                if (printingEinwirkung.SelectedEinwirkung.Id == 3)  // ermüdungsrelevante Einwirkung
                {
                    paragraph.AddFormattedText("x,Ed,Min" + bemessungssituation, "tief");
                }
                else
                {
                    paragraph.AddFormattedText("x,Ed" + bemessungssituation, "tief");
                }

                paragraph = row13.Cells[1].AddParagraph();
                paragraph.AddText(" = ");
                paragraph = row13.Cells[2].AddParagraph();

                if (printingEinwirkung.SelectedEinwirkung.Id == 3)  // ermüdungsrelevante Einwirkung
                {
                    paragraph.AddText(printingEinwirkung.VxdMin.ToString("+0.00#;-0.00#;0.00#"));
                }
                else
                {
                    paragraph.AddText(printingEinwirkung.Vxd.ToString("0.00#"));
                }

                paragraph = row13.Cells[3].AddParagraph();
                paragraph.AddText(PrintLanguage["kN"].ToString());

                if (printingEinwirkung.SelectedEinwirkung.Id == 3)  // ermüdungsrelevante Einwirkung
                {
                    row13 = table13.AddRow();
                    paragraph = row13.Cells[0].AddParagraph();
                    paragraph.AddText("V");

                    paragraph.AddFormattedText("x,Ed,Max" + bemessungssituation, "tief");

                    paragraph = row13.Cells[1].AddParagraph();
                    paragraph.AddText(" = ");
                    paragraph = row13.Cells[2].AddParagraph();

                    if (printingEinwirkung.SelectedEinwirkung.Id == 3)  // ermüdungsrelevante Einwirkung
                    {
                        paragraph.AddText(printingEinwirkung.VxdMax.ToString("+0.00#;-0.00#;0.00#"));
                    }
                    else
                    {
                        paragraph.AddText(printingEinwirkung.Vxd.ToString("0.00#"));
                    }

                    paragraph = row13.Cells[3].AddParagraph();
                    paragraph.AddText(PrintLanguage["kN"].ToString());
                }


                // Shear in y, with the same layout.
                row13 = table13.AddRow();
                paragraph = row13.Cells[0].AddParagraph();
                paragraph.AddText("V");

                if (printingEinwirkung.SelectedEinwirkung.Id == 3)  // ermüdungsrelevante Einwirkung
                {
                    paragraph.AddFormattedText("y,Ed,Min" + bemessungssituation, "tief");
                }
                else
                {
                    paragraph.AddFormattedText("y,Ed" + bemessungssituation, "tief");
                }

                paragraph = row13.Cells[1].AddParagraph();
                paragraph.AddText(" = ");
                paragraph = row13.Cells[2].AddParagraph();

                if (printingEinwirkung.SelectedEinwirkung.Id == 3)  // ermüdungsrelevante Einwirkung
                {
                    paragraph.AddText(printingEinwirkung.VydMin.ToString("+0.00#;-0.00#;0.00#"));
                }
                else
                {
                    paragraph.AddText(printingEinwirkung.Vyd.ToString("0.00#"));
                }

                paragraph = row13.Cells[3].AddParagraph();
                paragraph.AddText(PrintLanguage["kN"].ToString());

                if (printingEinwirkung.SelectedEinwirkung.Id == 3)  // ermüdungsrelevante Einwirkung
                {
                    row13 = table13.AddRow();
                    paragraph = row13.Cells[0].AddParagraph();
                    paragraph.AddText("V");

                    paragraph.AddFormattedText("y,Ed,Max" + bemessungssituation, "tief");

                    paragraph = row13.Cells[1].AddParagraph();
                    paragraph.AddText(" = ");
                    paragraph = row13.Cells[2].AddParagraph();

                    if (printingEinwirkung.SelectedEinwirkung.Id == 3)  // ermüdungsrelevante Einwirkung
                    {
                        paragraph.AddText(printingEinwirkung.VydMax.ToString("+0.00#;-0.00#;0.00#"));
                    }
                    else
                    {
                        paragraph.AddText(printingEinwirkung.Vyd.ToString("0.00#"));
                    }

                    paragraph = row13.Cells[3].AddParagraph();
                    paragraph.AddText(PrintLanguage["kN"].ToString());
                }

                // Moments follow the same pattern, with kNm as the unit.
                row13 = table13.AddRow();
                paragraph = row13.Cells[0].AddParagraph();
                paragraph.AddText("M");

                if (printingEinwirkung.SelectedEinwirkung.Id == 3)  // ermüdungsrelevante Einwirkung
                {
                    paragraph.AddFormattedText("x,Ed,Min" + bemessungssituation, "tief");
                }
                else
                {
                    paragraph.AddFormattedText("x,Ed" + bemessungssituation, "tief");
                }

                paragraph = row13.Cells[1].AddParagraph();
                paragraph.AddText(" = ");
                paragraph = row13.Cells[2].AddParagraph();

                if (printingEinwirkung.SelectedEinwirkung.Id == 3)  // ermüdungsrelevante Einwirkung
                {
                    paragraph.AddText(printingEinwirkung.MxdMin.ToString("+0.00#;-0.00#;0.00#"));
                }
                else
                {
                    paragraph.AddText(printingEinwirkung.Mxd.ToString("0.00#"));
                }

                paragraph = row13.Cells[3].AddParagraph();
                paragraph.AddText(PrintLanguage["kNm"].ToString());

                if (printingEinwirkung.SelectedEinwirkung.Id == 3)  // ermüdungsrelevante Einwirkung
                {
                    row13 = table13.AddRow();
                    paragraph = row13.Cells[0].AddParagraph();
                    paragraph.AddText("M");

                    paragraph.AddFormattedText("x,Ed,Max" + bemessungssituation, "tief");

                    paragraph = row13.Cells[1].AddParagraph();
                    paragraph.AddText(" = ");
                    paragraph = row13.Cells[2].AddParagraph();

                    if (printingEinwirkung.SelectedEinwirkung.Id == 3)  // ermüdungsrelevante Einwirkung
                    {
                        paragraph.AddText(printingEinwirkung.MxdMax.ToString("+0.00#;-0.00#;0.00#"));
                    }
                    else
                    {
                        paragraph.AddText(printingEinwirkung.Mxd.ToString("0.00#"));
                    }

                    paragraph = row13.Cells[3].AddParagraph();
                    paragraph.AddText(PrintLanguage["kNm"].ToString());
                }

                row13 = table13.AddRow();
                paragraph = row13.Cells[0].AddParagraph();
                paragraph.AddText("M");

                if (printingEinwirkung.SelectedEinwirkung.Id == 3)  // ermüdungsrelevante Einwirkung
                {
                    paragraph.AddFormattedText("y,Ed,Min" + bemessungssituation, "tief");
                }
                else
                {
                    paragraph.AddFormattedText("y,Ed" + bemessungssituation, "tief");
                }

                paragraph = row13.Cells[1].AddParagraph();
                paragraph.AddText(" = ");
                paragraph = row13.Cells[2].AddParagraph();

                if (printingEinwirkung.SelectedEinwirkung.Id == 3)  // ermüdungsrelevante Einwirkung
                {
                    paragraph.AddText(printingEinwirkung.MydMin.ToString("+0.00#;-0.00#;0.00#"));
                }
                else
                {
                    paragraph.AddText(printingEinwirkung.Myd.ToString("0.00#"));
                }

                paragraph = row13.Cells[3].AddParagraph();
                paragraph.AddText(PrintLanguage["kNm"].ToString());

                if (printingEinwirkung.SelectedEinwirkung.Id == 3)  // ermüdungsrelevante Einwirkung
                {
                    row13 = table13.AddRow();
                    paragraph = row13.Cells[0].AddParagraph();
                    paragraph.AddText("M");

                    paragraph.AddFormattedText("y,Ed,Max" + bemessungssituation, "tief");

                    paragraph = row13.Cells[1].AddParagraph();
                    paragraph.AddText(" = ");
                    paragraph = row13.Cells[2].AddParagraph();

                    if (printingEinwirkung.SelectedEinwirkung.Id == 3)  // ermüdungsrelevante Einwirkung
                    {
                        paragraph.AddText(printingEinwirkung.MydMax.ToString("+0.00#;-0.00#;0.00#"));
                    }
                    else
                    {
                        paragraph.AddText(printingEinwirkung.Myd.ToString("0.00#"));
                    }

                    paragraph = row13.Cells[3].AddParagraph();
                    paragraph.AddText(PrintLanguage["kNm"].ToString());
                }

                // Moment about z, the last force row before the optional sustained-load factor.
                row13 = table13.AddRow();
                paragraph = row13.Cells[0].AddParagraph();
                paragraph.AddText("M");

                if (printingEinwirkung.SelectedEinwirkung.Id == 3)  // ermüdungsrelevante Einwirkung
                {
                    paragraph.AddFormattedText("z,Ed,Min" + bemessungssituation, "tief");
                }
                else
                {
                    paragraph.AddFormattedText("z,Ed" + bemessungssituation, "tief");
                }

                paragraph = row13.Cells[1].AddParagraph();
                paragraph.AddText(" = ");
                paragraph = row13.Cells[2].AddParagraph();

                if (printingEinwirkung.SelectedEinwirkung.Id == 3)  // ermüdungsrelevante Einwirkung
                {
                    paragraph.AddText(printingEinwirkung.MzdMin.ToString("+0.00#;-0.00#;0.00#"));
                }
                else
                {
                    paragraph.AddText(printingEinwirkung.Mzd.ToString("0.00#"));
                }

                paragraph = row13.Cells[3].AddParagraph();
                paragraph.AddText(PrintLanguage["kNm"].ToString());

                if (printingEinwirkung.SelectedEinwirkung.Id == 3)  // ermüdungsrelevante Einwirkung
                {
                    row13 = table13.AddRow();
                    paragraph = row13.Cells[0].AddParagraph();
                    paragraph.AddText("M");

                    paragraph.AddFormattedText("z,Ed,Max" + bemessungssituation, "tief");

                    paragraph = row13.Cells[1].AddParagraph();
                    paragraph.AddText(" = ");
                    paragraph = row13.Cells[2].AddParagraph();

                    if (printingEinwirkung.SelectedEinwirkung.Id == 3)  // ermüdungsrelevante Einwirkung
                    {
                        paragraph.AddText(printingEinwirkung.MzdMax.ToString("+0.00#;-0.00#;0.00#"));
                    }
                    else
                    {
                        paragraph.AddText(printingEinwirkung.Mzd.ToString("0.00#"));
                    }

                    paragraph = row13.Cells[3].AddParagraph();
                    paragraph.AddText(PrintLanguage["kNm"].ToString());
                }

                // The sustained-load factor row appears only for chemical anchors and only outside
                // the custom-anchor branch; the merge counts above include one row for it.
                if (MainWindow.mainViewModel.SelectedAnchor.Type_ChemicalAnchor)
                {
                    row13 = table13.AddRow();
                    paragraph = row13.Cells[0].AddParagraph();
                    paragraph.AddFormattedText("a", "symbol");
                    paragraph.AddFormattedText("sus" + bemessungssituation, "tief");
                    paragraph = row13.Cells[1].AddParagraph();
                    paragraph.AddText(" = ");

                    paragraph = row13.Cells[2].AddParagraph();
                    paragraph.AddText(printingEinwirkung.AlphaSus.ToString("0.0#"));
                }
            }

            //######## RAND

            row13 = table13.AddRow();
            // Fixed 20 mm gap between the force rows and the edge distances.
            row13.Height = "20mm";
            row13.HeightRule = RowHeightRule.Exactly;

            row13 = table13.AddRow();
            // The heading spans the four narrow columns.
            row13.Cells[0].MergeRight = 3;
            paragraph = row13.Cells[0].AddParagraph();
            paragraph.AddText(PrintLanguage["Raender"].ToString() + ": ");

            row13 = table13.AddRow();
            paragraph = row13.Cells[0].AddParagraph();
            paragraph.AddText("c");

            paragraph.AddFormattedText("x-", "tief");
            paragraph = row13.Cells[1].AddParagraph();
            paragraph.AddText(" = ");

            // When an edge is enabled, its distance is printed with "0.#" and mm; otherwise the
            // edge is shown as an infinity sign at 12 pt with no unit. The four blocks below cover
            // x− (left), x+ (right), y+ (top) and y− (bottom).
            if (MainWindow.mainViewModel.InputViewModel.RandLinksChecked)
            {
                paragraph = row13.Cells[2].AddParagraph();
                paragraph.AddText(MainWindow.mainViewModel.InputViewModel.RandCxMinusText.ToString("0.#"));

                paragraph = row13.Cells[3].AddParagraph();
                paragraph.AddText(PrintLanguage["mm"].ToString());
            }
            else
            {
                paragraph = row13.Cells[2].AddParagraph();
                paragraph.AddText("∞");
                paragraph.Format.Font.Size = 12;
            }


            row13 = table13.AddRow();
            paragraph = row13.Cells[0].AddParagraph();
            paragraph.AddText("c");

            paragraph.AddFormattedText("x+", "tief");
            paragraph = row13.Cells[1].AddParagraph();
            paragraph.AddText(" = ");

            if (MainWindow.mainViewModel.InputViewModel.RandRechtsChecked)
            {
                paragraph = row13.Cells[2].AddParagraph();
                paragraph.AddText(MainWindow.mainViewModel.InputViewModel.RandCxPlusText.ToString("0.#"));

                paragraph = row13.Cells[3].AddParagraph();
                paragraph.AddText(PrintLanguage["mm"].ToString());
            }
            else
            {
                paragraph = row13.Cells[2].AddParagraph();
                paragraph.AddText("∞");
                paragraph.Format.Font.Size = 12;
            }


            row13 = table13.AddRow();
            paragraph = row13.Cells[0].AddParagraph();
            paragraph.AddText("c");

            paragraph.AddFormattedText("y+", "tief");
            paragraph = row13.Cells[1].AddParagraph();
            paragraph.AddText(" = ");

            if (MainWindow.mainViewModel.InputViewModel.RandObenChecked)
            {
                paragraph = row13.Cells[2].AddParagraph();
                paragraph.AddText(MainWindow.mainViewModel.InputViewModel.RandCyPlusText.ToString("0.#"));

                paragraph = row13.Cells[3].AddParagraph();
                paragraph.AddText(PrintLanguage["mm"].ToString());
            }
            else
            {
                paragraph = row13.Cells[2].AddParagraph();
                paragraph.AddText("∞");
                paragraph.Format.Font.Size = 12;
            }


            row13 = table13.AddRow();
            paragraph = row13.Cells[0].AddParagraph();
            paragraph.AddText("c");

            paragraph.AddFormattedText("y-", "tief");
            paragraph = row13.Cells[1].AddParagraph();
            paragraph.AddText(" = ");

            if (MainWindow.mainViewModel.InputViewModel.RandUntenChecked)
            {
                paragraph = row13.Cells[2].AddParagraph();
                paragraph.AddText(MainWindow.mainViewModel.InputViewModel.RandCyMinusText.ToString("0.#"));

                paragraph = row13.Cells[3].AddParagraph();
                paragraph.AddText(PrintLanguage["mm"].ToString());
            }
            else
            {
                paragraph = row13.Cells[2].AddParagraph();
                paragraph.AddText("∞");
                paragraph.Format.Font.Size = 12;
            }



            // Bauteildicke hinzufügen
            row13 = table13.AddRow();
            // Member thickness heading, followed by a row with h in mm using the "0.#" format.
            row13.Cells[0].MergeRight = 3;
            paragraph = row13.Cells[0].AddParagraph();
            paragraph.AddText(PrintLanguage["Bauteildicke"].ToString() + ": ");

            row13 = table13.AddRow();
            paragraph = row13.Cells[0].AddParagraph();
            paragraph.AddText("h");
            paragraph = row13.Cells[1].AddParagraph();
            paragraph.AddText(" = ");
            paragraph = row13.Cells[2].AddParagraph();
            paragraph.AddText(MainWindow.mainViewModel.InputViewModel.DickehText.ToString("0.#"));
            paragraph = row13.Cells[3].AddParagraph();
            paragraph.AddText(PrintLanguage["mm"].ToString());


            // Only portrait A4 subtracts the drawing table's height. A final row of exactly the
            // remaining budget is then added, filling the rest of the page below the drawing.
            // Other formats leave the budget unchanged here.
            if (MainWindow.mainViewModel.SelectedPapierFormat.Id == 0)  // A4-Hochformat
            {
                // Somit muss der Bild Höhe nun abgezogen werden
                double hoehe13_2 = getDocumentObjectsHeight(document, "Zeichnung");
                MainWindow.mainViewModel.HoehePrintAusgleich = MainWindow.mainViewModel.HoehePrintAusgleich - hoehe13_2;

                row13 = table13.AddRow();
                row13.Height = MainWindow.mainViewModel.HoehePrintAusgleich + "mm";
                row13.HeightRule = RowHeightRule.Exactly;
            }

        }

        /*
        * Printed das Bild der Dübelgeometrie
        */
        public static void print02_Bild(Document document)
        {
            // Same usable-width calculation as in print12_Einwirkungen_Orig: page width minus both
            // margins, in points.
            double printWidth = (double)document.LastSection.PageSetup.PageWidth - (double)(double)document.LastSection.PageSetup.LeftMargin - (double)document.LastSection.PageSetup.RightMargin;
            Paragraph paragraph = document.LastSection.AddParagraph(PrintLanguage["Befestigungspunkt"].ToString(), "Heading2");
            // Table keyed "Lastfaelle"; this key is passed to getDocumentObjectsHeight below.
            Table table8 = document.LastSection.AddTable();
            table8.Borders.Visible = tableVisible;
            table8.TopPadding = 2;
            table8.BottomPadding = 2;
            table8.Format.Font.Size = 8;
            table8.Comment = "Lastfaelle";
            // The column is created at full width and then set to 40 mm. The second column gets
            // the rest, e.g. 481.9 pt − 113.4 pt ≈ 368.5 pt.
            Column column8 = table8.AddColumn(printWidth);
            column8.Width = "40mm";
            column8.Format.Alignment = ParagraphAlignment.Center;

            double column2width8 = printWidth - (double)column8.Width;

            column8 = table8.AddColumn(column2width8);

            Row row8;
            row8 = table8.AddRow();
            row8.VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Top;
            paragraph = row8.Cells[0].AddParagraph();
            // The only cell is merged across both columns, so the image paragraph spans the full
            // line even though the image is sized to the second column's width.
            row8.Cells[0].MergeRight = 1;

            // Measured while the row holds only an empty paragraph, so the budget loses the
            // table's own height but not the image's; nothing later in this method subtracts the
            // image.
            double hoehe8 = getDocumentObjectsHeight(document, "Lastfaelle");

            MainWindow.mainViewModel.HoehePrintAusgleich = MainWindow.mainViewModel.HoehePrintAusgleich - hoehe8;


            // Remaining budget minus 3 mm, in points. Example: 150 mm left → 147 mm ≈ 416.7 pt.
            // This value is passed to getPictureUebersicht as the target height.
            double YHoehe = (double)(MigraDoc.DocumentObjectModel.Unit)((MainWindow.mainViewModel.HoehePrintAusgleich - 3) + "mm");


            MigraDoc.DocumentObjectModel.Shapes.Image image = paragraph.AddImage("base64:" + System.Convert.ToBase64String(getPictureUebersicht(column2width8, YHoehe)));

            // Same sizing rule as the drawing table: portrait A4 (Id 0) fits the width; other
            // formats fit the height to the remaining budget minus 3 mm, and the aspect ratio
            // stays locked.
            if (MainWindow.mainViewModel.SelectedPapierFormat.Id == 0)  // A4-Hochformat
            {
                image.Width = (MigraDoc.DocumentObjectModel.Unit)column2width8;
            }
            else
            {
                image.Height = (MigraDoc.DocumentObjectModel.Unit)((MainWindow.mainViewModel.HoehePrintAusgleich - 3) + "mm");
            }
            image.LockAspectRatio = true;
        }
    }
}
