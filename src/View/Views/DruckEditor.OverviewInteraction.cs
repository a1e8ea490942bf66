/*
 * Builds three summary tables for a printed MigraDoc report: the combined tension-and-shear check
 * for steel and for the other failure modes, the check over all load directions including steel
 * with a lever arm, and the redundancy check by number of fastening points. Each static method
 * appends one table to the document's last section. The figures come from the shared static
 * printingEinwirkung: the selected action through SelectedEinwirkung.Id and the results through
 * Ergebnis. Labels come from PrintLanguage, border visibility from tableVisible, and in two places
 * values come from the main view model. No method depends on another, and each prints utilisations
 * as percentages styled "red" above 1 and "green" otherwise.
 */
using AnchorDesign.View.ViewModels;
using MigraDoc.DocumentObjectModel;
using MigraDoc.DocumentObjectModel.Tables;
using System.Windows;

namespace AnchorDesign.View.Views
{
    public partial class DruckEditor : Window
    {
        /// <summary>
        /// Druckt die  Nachweise aller Versagensarten als Übersicht für den Nachweis mit Interaktion 
        /// </summary>
        public static void print24_OverviewInteraction(Document document)
        {
            //Berechnung der verfügbaren Breite für dynamische Spaltenbreiten
            double sectionWidth = (double)document.LastSection.PageSetup.PageWidth - (double)document.LastSection.PageSetup.LeftMargin - document.LastSection.PageSetup.RightMargin;

            //Untertitel für die Betonversagensarten
            string afix = "";
            // Subscript suffix appended to every design symbol in this table: Id 1 gives ",eq", Id
            // 2 gives ",fi", and any other Id leaves it empty, so for Id 3 the headers read plain
            // "N" and "V".
            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
                afix = ",eq";
            else if (printingEinwirkung.SelectedEinwirkung.Id == 2)
                afix = ",fi";

            // The table is appended to the last section, so it lands after whatever that section
            // already holds; the shared tableVisible setting decides whether borders are drawn.
            Table table = document.LastSection.AddTable();
            table.Borders.Visible = tableVisible;
            table.TopPadding = 2;
            table.BottomPadding = 2;
            table.Format.Font.Size = 8;

            // Spalten ergänzen
            Column column = table.AddColumn();
            // The first column is set to 120 mm only so that this Unit can be subtracted from the
            // text width. The eleven columns after it add up to exactly 120 mm
            // (0+13+4+13+4+6+20+15+15+25+5), so this column takes the rest and the table fills the
            // line. Example: a 210 mm page with 25 mm margins leaves 160 mm, giving this column 40
            // mm.
            column.Width = "120mm";
            double columnWidth = sectionWidth - column.Width;
            column.Width = columnWidth;
            column.Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Left;

            column = table.AddColumn();
            // Zero-width column: it anchors the header cell that merges across columns 1 to 6, and
            // both data rows leave its cell empty.
            column.Width = "0mm";
            column.Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Right;

            column = table.AddColumn();
            column.Width = "13mm"; //Stahlversagen ±N
            column.Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Left;

            column = table.AddColumn();
            column.Width = "4mm"; //<
            column.Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Center;

            column = table.AddColumn();
            column.Width = "13mm"; //Stahlversagen ±V
            column.Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Left;

            column = table.AddColumn();
            column.Width = "4mm"; //<
            column.Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Center;

            column = table.AddColumn();
            column.Width = "6mm"; //1.0
            column.Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Right;

            column = table.AddColumn();
            column.Width = "20mm"; //Stahlversagen Ausnutzungsgrad
            column.Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Right;

            column = table.AddColumn();
            column.Width = "15mm"; //Ausbruch Ausnutzungsgrad
            column.Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Right;

            column = table.AddColumn();
            column.Width = "15mm"; //Auszug Ausnutzungsgrad 
            column.Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Right;

            column = table.AddColumn();
            column.Width = "25mm"; //U-Rissbildung 1 Ausnutzungsgrad
            column.Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Right;
             
            column = table.AddColumn();
            column.Width = "5mm"; //U-Rissbildung 2 Ausnutzungsgrad
            column.Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Right;


            // Kopfzeile

            Row row;
            Paragraph paragraph;

            // All columns must exist before AddRow, since each row gets one cell per column
            // (twelve here, indices 0 to 11) and the cell indices below follow the order in which
            // the columns were added.
            row = table.AddRow();
            row.VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;

            paragraph = row.Cells[0].AddParagraph();
            paragraph.AddText(PrintLanguage["Versagensart"].ToString());

            // MergeRight = 5 makes cell 1 span cells 1 through 6 (0+13+4+13+4+6 = 40 mm), the
            // block where the data rows write their formula, so cells 2 to 6 of this row stay
            // unfilled.
            row.Cells[1].MergeRight = 5;
            paragraph = row.Cells[1].AddParagraph();
            paragraph.AddText(PrintLanguage["Erforderliche_Nachweise"].ToString());

            paragraph = row.Cells[7].AddParagraph();
            // Ratio headers: the letter is set in the "symbol" style and followed by a subscript
            // in the "tief" style, with afix appended, e.g. "N,eq" for Id 1. These style names
            // must be defined in the document.
            paragraph.AddFormattedText("b", "symbol");
            paragraph.AddFormattedText("N" + afix, "tief");

            paragraph = row.Cells[8].AddParagraph();
            paragraph.AddFormattedText("b", "symbol");
            paragraph.AddFormattedText("V" + afix, "tief");

            paragraph = row.Cells[9].AddParagraph();
            // Exponent column header: Id 1 shows k with subscript 15, and every other Id shows a
            // single character in the "symbol" style.
            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
            {
                paragraph.AddText("k");
                paragraph.AddFormattedText("15", "tief");
            }
            else
            {
                paragraph.AddFormattedText("a", "symbol");
            }

            paragraph = row.Cells[10].AddParagraph();
            paragraph.AddText(PrintLanguage["Auslastung"].ToString());


            // Interaktion

            row = table.AddRow();
            row.VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;

            paragraph = row.Cells[0].AddParagraph();
            paragraph.AddText(PrintLanguage["Stahlbruch_des_Befestigungselementes"].ToString());

            // Steel row: cells 2 to 6 spell the interaction formula (tension ratio with exponent,
            // "+", shear ratio with exponent, "≤", 1.0), and cells 7 to 10 take the values.
            paragraph = row.Cells[2].AddParagraph();
            paragraph.AddFormattedText("b", "symbol");
            paragraph.AddFormattedText("N,s" + afix, "tief");

            paragraph.AddText(" ");

            // Raised exponent text: Id 1 prints "k15", Id 3 prints the symbol followed by "sn",
            // and any other Id, including 2, prints only the symbol. The shear term below repeats
            // the same three-way choice.
            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
                paragraph.AddFormattedText("k15", "hoch");
            else if (printingEinwirkung.SelectedEinwirkung.Id == 3)
            {
                paragraph.AddFormattedText("a", "symbolhoch");
                paragraph.AddFormattedText("sn", "hoch");
            }
            else
            {
                paragraph.AddFormattedText("a", "symbolhoch");
            }


            paragraph = row.Cells[3].AddParagraph();
            paragraph.AddText("+");

            paragraph = row.Cells[4].AddParagraph();
            paragraph.AddFormattedText("b", "symbol");
            paragraph.AddFormattedText("V,s" + afix, "tief");

            paragraph.AddText(" ");

            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
                paragraph.AddFormattedText("k15", "hoch");
            else if (printingEinwirkung.SelectedEinwirkung.Id == 3)
            {
                paragraph.AddFormattedText("a", "symbolhoch");
                paragraph.AddFormattedText("sn", "hoch");
            }
            else
            {
                paragraph.AddFormattedText("a", "symbolhoch");
            }



            paragraph = row.Cells[5].AddParagraph();
            paragraph.AddText("≤");

            paragraph = row.Cells[6].AddParagraph();
            // ToString("0.0") follows the current culture, so this limit may read "1.0" or "1,0".
            paragraph.AddText((1).ToString("0.0"));



            // maßgebende Werte anzeigen

            //nur Dübel, bei denen der Status des Stahlversagens bekannt ist, auswerten
            System.Collections.ObjectModel.ObservableCollection<Duebel> tempDuebelListe = new System.Collections.ObjectModel.ObservableCollection<Duebel>();
            // Collects the anchors whose steel tension and shear ratios are both above zero.
            // StatusNdsi and StatusVdsi are read at every index of DuebelListe, so both arrays
            // must be at least as long as that list. The branch below depends only on whether the
            // collected list is empty.
            for (int i = 0; i < MainWindow.mainViewModel.DuebelListe.Count; i++)
            {
                if (printingEinwirkung.Ergebnis.StatusNdsi[i] > 0 && printingEinwirkung.Ergebnis.StatusVdsi[i] > 0)
                {
                    tempDuebelListe.Add(MainWindow.mainViewModel.DuebelListe[i]);
                }
            }

            if (tempDuebelListe.Count > 0)
            {
                //Stahlversagen
                paragraph = row.Cells[7].AddParagraph();
                // The printed values come from the governing anchor at index MassgDuebelNrIs, not
                // from the collected list, so that index must be valid in all three arrays; a
                // ratio of 0.4567 prints as "0.46".
                paragraph.AddText(printingEinwirkung.Ergebnis.StatusNdsi[printingEinwirkung.Ergebnis.MassgDuebelNrIs].ToString("0.00"));

                paragraph = row.Cells[8].AddParagraph();
                paragraph.AddText(printingEinwirkung.Ergebnis.StatusVdsi[printingEinwirkung.Ergebnis.MassgDuebelNrIs].ToString("0.00"));

                paragraph = row.Cells[9].AddParagraph();
                // The exponent is printed per anchor with one decimal, so 1.5 prints as "1.5".
                paragraph.AddText(printingEinwirkung.Ergebnis.AlphaIdsi[printingEinwirkung.Ergebnis.MassgDuebelNrIs].ToString("0.0"));

                paragraph = row.Cells[10].AddParagraph();
                // "0.0 %" multiplies by 100: a StatusIds of 1.037 prints "103.7 %" in red, while
                // exactly 1.0 prints "100.0 %" in green, because only values above 1 turn red.
                if (printingEinwirkung.Ergebnis.StatusIds > 1)
                    paragraph.AddFormattedText((printingEinwirkung.Ergebnis.StatusIds).ToString("0.0 %"), "red");
                else
                    paragraph.AddFormattedText((printingEinwirkung.Ergebnis.StatusIds).ToString("0.0 %"), "green");
            }
            else
            {
                // With no qualifying anchor, cells 7 through 10 merge into one cell that holds the
                // "not required" text instead of ratios and utilisation. AddSpace(10) appends ten
                // space characters after that text.
                row.Cells[7].MergeRight = 3;
                paragraph = row.Cells[7].AddParagraph();
                paragraph.AddText(PrintLanguage["Nachweis_nicht_notwendig."].ToString());
                paragraph.AddSpace(10);
            }


            // Betonversagen

            row = table.AddRow();
            row.VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;

            paragraph = row.Cells[0].AddParagraph();
            paragraph.AddText(PrintLanguage["Andere_Versagensarten_als_Stahlbruch"].ToString());

            // maxNdi is the largest of the tension ratios StatusNdc, StatusNdp and StatusNdsp, and
            // maxVdi the larger of the shear ratios StatusVdc and StatusVdcp; for example, 0.42,
            // 0.61 and 0.35 give 0.61. The utilisation at the end of the row comes from StatusIdc
            // and is not derived from these two here.
            double maxNdi = System.Math.Max(System.Math.Max(printingEinwirkung.Ergebnis.StatusNdc, printingEinwirkung.Ergebnis.StatusNdp), printingEinwirkung.Ergebnis.StatusNdsp);
            double maxVdi = System.Math.Max(printingEinwirkung.Ergebnis.StatusVdc, printingEinwirkung.Ergebnis.StatusVdcp);
            // Chooses how the formula is shown. Id 1 always takes the exponent form. Otherwise the
            // exponent form is used when StatusIdc1 is smaller than StatusIdc2, and the linear sum
            // with limit 1.2 when StatusIdc1 is equal or larger. Example: Id 2 with StatusIdc1
            // 0.70 and StatusIdc2 0.85 takes this branch and prints 1.5 as the exponent.
            if (printingEinwirkung.SelectedEinwirkung.Id == 1 || printingEinwirkung.Ergebnis.StatusIdc1 < printingEinwirkung.Ergebnis.StatusIdc2)
            {
                paragraph = row.Cells[2].AddParagraph();
                paragraph.AddFormattedText("b", "symbol");
                paragraph.AddFormattedText("N" + afix, "tief");

                paragraph.AddText(" ");

                // Only Id 1 raises "k15", and all others the symbol; unlike the steel row, this
                // row has no separate Id 3 case.
                if (printingEinwirkung.SelectedEinwirkung.Id == 1)
                    paragraph.AddFormattedText("k15", "hoch");
                else
                    paragraph.AddFormattedText("a", "symbolhoch");

                paragraph = row.Cells[3].AddParagraph();
                paragraph.AddText("+");

                paragraph = row.Cells[4].AddParagraph();
                paragraph.AddFormattedText("b", "symbol");
                paragraph.AddFormattedText("V" + afix, "tief");

                paragraph.AddText(" ");

                if (printingEinwirkung.SelectedEinwirkung.Id == 1)
                    paragraph.AddFormattedText("k15", "hoch");
                else
                    paragraph.AddFormattedText("a", "symbolhoch");

                paragraph = row.Cells[5].AddParagraph();
                paragraph.AddText("≤");

                paragraph = row.Cells[6].AddParagraph();
                paragraph.AddText((1).ToString("0.0"));


                paragraph = row.Cells[7].AddParagraph();
                paragraph.AddText(maxNdi.ToString("0.00"));

                paragraph = row.Cells[8].AddParagraph();
                paragraph.AddText(maxVdi.ToString("0.00"));

                paragraph = row.Cells[9].AddParagraph();
                // Exponent value printed under its header: 1.0 for Id 1 and 1.5 for any other Id.
                if (printingEinwirkung.SelectedEinwirkung.Id == 1)
                    paragraph.AddText((1.0).ToString("0.0"));
                else
                    paragraph.AddText((1.5).ToString("0.0"));
            }
            else
            {
                // Linear form: the terms carry no exponents, the limit 1.2 is fixed text, and the
                // exponent column shows "-".
                paragraph = row.Cells[2].AddParagraph();
                paragraph.AddFormattedText("b", "symbol");
                paragraph.AddFormattedText("N" + afix, "tief");


                paragraph = row.Cells[3].AddParagraph();
                paragraph.AddText("+");

                paragraph = row.Cells[4].AddParagraph();
                paragraph.AddFormattedText("b", "symbol");
                paragraph.AddFormattedText("V" + afix, "tief");

                paragraph = row.Cells[5].AddParagraph();
                paragraph.AddText("≤");

                paragraph = row.Cells[6].AddParagraph();
                paragraph.AddText("1.2");

                paragraph = row.Cells[7].AddParagraph();
                paragraph.AddText(maxNdi.ToString("0.00"));

                paragraph = row.Cells[8].AddParagraph();
                paragraph.AddText(maxVdi.ToString("0.00"));

                paragraph = row.Cells[9].AddParagraph();
                paragraph.AddText("-");
            }
           

            //Ausnutzungsgrade
            paragraph = row.Cells[10].AddParagraph();
            // StatusIdc is printed after either branch and turns red only above 1; for example,
            // 0.92 prints "92.0 %" in green.
            if (printingEinwirkung.Ergebnis.StatusIdc > 1)
                paragraph.AddFormattedText((printingEinwirkung.Ergebnis.StatusIdc).ToString("0.0 %"), "red");
            else
                paragraph.AddFormattedText((printingEinwirkung.Ergebnis.StatusIdc).ToString("0.0 %"), "green");
        }

        /// <summary>
        /// Druckt die  Nachweise aller Versagensarten als Übersicht für den Nachweis für alle Richtungen 
        /// </summary>
        public static void print25_OverviewAllDirections(Document document)
        {
            //Berechnung der verfügbaren Breite für dynamische Spaltenbreiten
            double sectionWidth = (double)document.LastSection.PageSetup.PageWidth - (double)document.LastSection.PageSetup.LeftMargin - document.LastSection.PageSetup.RightMargin;

            //Untertitel für die Betonversagensarten
            string afix = "";
            // Same suffix rule as the interaction overview: ",eq" for Id 1, ",fi" for Id 2, and
            // empty otherwise.
            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
                afix = ",eq";
            else if (printingEinwirkung.SelectedEinwirkung.Id == 2)
                afix = ",fi";


            Table table = document.LastSection.AddTable();
            table.Borders.Visible = tableVisible; 
            table.TopPadding = 2;
            table.BottomPadding = 2;
            table.Format.Font.Size = 8;

            // Spalten ergänzen
            Column column = table.AddColumn();
            // The nine columns after the first add up to 120 mm (15+10+15+5+10+15+25+20+5), so the
            // first column again gets the text width minus 120 mm.
            column.Width = "120mm";
            double columnWidth = sectionWidth - column.Width;
            column.Width = columnWidth;
            column.Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Left;

            column = table.AddColumn();
            column.Width = "15mm"; //alle Versagensarten alle Laststufen
            column.Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Center;

            column = table.AddColumn();
            column.Width = "10mm"; //F h,x,Ed
            column.Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Left;

            column = table.AddColumn();
            column.Width = "15mm"; //F h,y,Ed oder 2.0
            column.Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Left;

            column = table.AddColumn();
            column.Width = "5mm"; // d.L.a. 
            column.Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Left;

            column = table.AddColumn();
            column.Width = "10mm"; //F h,z,Ed
            column.Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Left;

            column = table.AddColumn();
            column.Width = "15mm"; //F h,Ed,max
            column.Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Right;

            column = table.AddColumn();
            column.Width = "25mm"; //F h,Rd,max oder V h,M,Rd,s
            column.Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Right;

            column = table.AddColumn();
            column.Width = "20mm"; //Ausnutzungsgrad
            column.Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Right;

            column = table.AddColumn();
            column.Width = "5mm"; //1.0
            column.Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Right;



            // Kopfzeile

            Row row = table.AddRow();

            // Ten columns give cells 0 to 9. The header fills cell 0, the merged cells 1 to 3, and
            // cells 6 to 8, leaving cells 4, 5 and 9 blank.
            Paragraph paragraph = row.Cells[0].AddParagraph();
            paragraph.AddText(PrintLanguage["Versagensart"].ToString());

            // row[1] is the same cell as row.Cells[1]; MergeRight = 2 spans cells 1 to 3 (15+10+15
            // = 40 mm), above the formula cells of the rows below.
            row[1].MergeRight = 2;
            paragraph = row.Cells[1].AddParagraph();
            paragraph.AddText(PrintLanguage["Erforderliche_Nachweise"].ToString());

            paragraph = row.Cells[6].AddParagraph();
            paragraph.AddText("F");
            paragraph.AddFormattedText("Ed" + afix, "tief");
            paragraph.AddText(" ");
            paragraph.AddText("[" + PrintLanguage["kN"].ToString() + "]");

            // The resistance header names both F and V because the second row compares against a
            // shear resistance with lever arm.
            paragraph = row.Cells[7].AddParagraph();
            paragraph.AddText("F");
            paragraph.AddFormattedText("Rd" + afix, "tief");
            paragraph.AddText(" / V");
            paragraph.AddFormattedText("Rd" + afix, "tief");
            paragraph.AddText(" ");
            paragraph.AddText("[" + PrintLanguage["kN"].ToString() + "]");

            paragraph = row.Cells[8].AddParagraph();
            paragraph.AddText(PrintLanguage["Auslastung"].ToString());




            // Interaktion für alle Richtungen alle Laststufen


            row = table.AddRow();

            // First row covers all failure modes and load directions together; cells 1 to 3 form
            // the action-versus-resistance inequality.
            paragraph = row.Cells[0].AddParagraph();
            paragraph.AddText(PrintLanguage["alle_Versagensarten_alle_Lastrichtungen"].ToString());

            paragraph = row.Cells[1].AddParagraph();
            paragraph.AddText("F");
            paragraph.AddFormattedText("h", "hoch");
            paragraph.AddFormattedText("Ed" + afix, "tief");

            paragraph = row.Cells[2].AddParagraph();
            paragraph.AddText("  ≤  ");

            paragraph = row.Cells[3].AddParagraph();
            paragraph.AddText("F");
            paragraph.AddFormattedText("Rd" + afix, "tief");

            paragraph = row.Cells[6].AddParagraph();
            // The action is MaxSchraegzuglast and the resistance is MassgBetonausbruchGesamt.FRd,
            // both with two decimals. The utilisation printed after them is StatusNdc as stored,
            // not a quotient formed here.
            paragraph.AddText((printingEinwirkung.Ergebnis.MaxSchraegzuglast).ToString("0.00"));

            paragraph = row.Cells[7].AddParagraph();
            paragraph.AddText((printingEinwirkung.Ergebnis.MassgBetonausbruchGesamt.FRd).ToString("0.00"));


            paragraph = row.Cells[8].AddParagraph();
            if (printingEinwirkung.Ergebnis.StatusNdc > 1)
                paragraph.AddFormattedText((printingEinwirkung.Ergebnis.StatusNdc).ToString("0.0 %"), "red");
            else
                paragraph.AddFormattedText((printingEinwirkung.Ergebnis.StatusNdc).ToString("0.0 %"), "green");


           

            // Stahlversagen Querlast und Biegemoment



            row = table.AddRow();

            // Second row: steel failure with lever arm. Cells 1 to 5 show a two-step chain, which
            // also uses cells 4 and 5 that the first row leaves empty.
            paragraph = row.Cells[0].AddParagraph();
            paragraph.AddText(PrintLanguage["Stahlversagen_mit_Hebelarm"].ToString());

            paragraph = row.Cells[1].AddParagraph();
            paragraph.AddText("V");
            paragraph.AddFormattedText("h", "hoch");
            paragraph.AddFormattedText("Ed" + afix, "tief");

            paragraph = row.Cells[2].AddParagraph();
            paragraph.AddText("  ≤  ");

            paragraph = row.Cells[3].AddParagraph();
            paragraph.AddText("V");
            paragraph.AddFormattedText("Rd,s,M" + afix, "tief");

            paragraph = row.Cells[4].AddParagraph();
            paragraph.AddText("  ≤  ");

            paragraph = row.Cells[5].AddParagraph();
            paragraph.AddText("F");
            paragraph.AddFormattedText("Rd" + afix, "tief"); 

            // This check is printed only when StatusVdsM is above zero; zero or below counts as
            // not required. A value of 0.88 prints "88.0 %" in green next to VresM and VRdsM.
            if (printingEinwirkung.Ergebnis.StatusVdsM > 0)
            {
                paragraph = row.Cells[6].AddParagraph();
                paragraph.AddText((printingEinwirkung.Ergebnis.VresM).ToString("0.00"));

                paragraph = row.Cells[7].AddParagraph();
                paragraph.AddText((printingEinwirkung.Ergebnis.VRdsM).ToString("0.00"));

                paragraph = row.Cells[8].AddParagraph();
                if (printingEinwirkung.Ergebnis.StatusVdsM > 1)
                    paragraph.AddFormattedText((printingEinwirkung.Ergebnis.StatusVdsM).ToString("0.0 %"), "red");
                else
                    paragraph.AddFormattedText((printingEinwirkung.Ergebnis.StatusVdsM).ToString("0.0 %"), "green");
            }
            else
            {
                // Cells 6 to 8 merge into one cell holding the "not required" text followed by ten
                // spaces, as in the interaction table.
                row.Cells[6].MergeRight = 2;
                paragraph = row.Cells[6].AddParagraph();
                paragraph.AddText(PrintLanguage["Nachweis_nicht_notwendig."].ToString());
                paragraph.AddSpace(10);
            }
        }

        /// <summary>
        /// Druckt die  Nachweise aller Versagensarten als Übersicht für den Nachweis der Redundanz  
        /// </summary>
        public static void print26_OverviewRedundant(Document document)
        {
            //Berechnung der verfügbaren Breite für dynamische Spaltenbreiten
            double sectionWidth = (double)document.LastSection.PageSetup.PageWidth - (double)document.LastSection.PageSetup.LeftMargin - document.LastSection.PageSetup.RightMargin;

            //Untertitel für die Betonversagensarten
            string afix = "";
            // Same suffix rule: ",eq" for Id 1, ",fi" for Id 2, and empty otherwise.
            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
                afix = ",eq";
            else if (printingEinwirkung.SelectedEinwirkung.Id == 2)
                afix = ",fi";

            Table table = document.LastSection.AddTable();
            table.Borders.Visible = tableVisible;
            table.TopPadding = 2;
            table.BottomPadding = 2;
            table.Format.Font.Size = 8;

            // Spalten ergänzen
            Column column = table.AddColumn();
            // The column widths match the all-directions table, so the nine columns after the
            // first again total 120 mm and the first column fills the remaining width.
            column.Width = "120mm";
            double columnWidth = sectionWidth - column.Width;
            column.Width = columnWidth;
            column.Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Left;

            column = table.AddColumn();
            column.Width = "15mm"; //alle Versagensarten alle Laststufen
            column.Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Center;

            column = table.AddColumn();
            column.Width = "10mm"; //n1
            column.Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Left;

            column = table.AddColumn();
            column.Width = "15mm"; 
            column.Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Left;

            column = table.AddColumn();
            column.Width = "5mm"; // d.L.a. 
            column.Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Left;

            column = table.AddColumn();
            column.Width = "10mm"; 
            column.Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Left;

            column = table.AddColumn();
            column.Width = "15mm"; 
            column.Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Right;

            column = table.AddColumn();
            column.Width = "25mm"; 
            column.Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Right;

            column = table.AddColumn();
            column.Width = "20mm"; //Ausnutzungsgrad
            column.Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Right;

            column = table.AddColumn();
            column.Width = "5mm"; //1.0
            column.Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Right;



            // Kopfzeile

            Row row = table.AddRow();

            // The first column names the number of fastening points, and each data row puts its n1
            // condition there.
            Paragraph paragraph = row.Cells[0].AddParagraph();
            paragraph.AddText(PrintLanguage["Anzahl_der_Befestigungspunkte"].ToString());

            row[1].MergeRight = 2;
            paragraph = row.Cells[1].AddParagraph();
            paragraph.AddText(PrintLanguage["Erforderliche_Nachweise"].ToString());

            paragraph = row.Cells[6].AddParagraph();
            paragraph.AddText("F");
            paragraph.AddFormattedText("Ed" + afix, "tief");
            paragraph.AddText(" ");
            paragraph.AddText("[" + PrintLanguage["kN"].ToString() + "]");

            // The second value column holds the limit load F_Ed,lim instead of a resistance.
            paragraph = row.Cells[7].AddParagraph();
            paragraph.AddText("F");
            paragraph.AddFormattedText("Ed,lim" + afix, "tief");
            paragraph.AddText(" ");
            paragraph.AddText("[" + PrintLanguage["kN"].ToString() + "]");

            paragraph = row.Cells[8].AddParagraph();
            paragraph.AddText(PrintLanguage["Auslastung"].ToString());



            
            // Ausnutzungsgrade nach der Redundanz


            if (MainWindow.mainViewModel.InputViewModel.SelectedRedundantLimit.Id == 0)
            {
                // Limit Id 0 prints two fixed cases, one row each: n1 ≥ 4 against 3.00 kN, and n1
                // = 3 against 2.00 kN. Both rows show the same FgEd and differ only in limit and
                // stored utilisation.
                row = table.AddRow();

                paragraph = row.Cells[0].AddParagraph();
                paragraph.AddText("n");
                paragraph.AddFormattedText("1", "tief");
                paragraph.AddText("  ≥  4");

                paragraph = row.Cells[1].AddParagraph();
                paragraph.AddText("F");
                paragraph.AddFormattedText("g", "hoch");
                paragraph.AddFormattedText("Ed" + afix, "tief");

                paragraph = row.Cells[2].AddParagraph();
                paragraph.AddText("  ≤  ");

                paragraph = row.Cells[3].AddParagraph();
                paragraph.AddText("F");
                paragraph.AddFormattedText("Ed,lim" + afix, "tief");


                paragraph = row.Cells[6].AddParagraph();
                paragraph.AddText((printingEinwirkung.Ergebnis.FgEd).ToString("0.00"));

                paragraph = row.Cells[7].AddParagraph();
                // The 3.00 kN limit is a literal here and is not read from the results.
                // StatusFgEd_3kN is printed as stored, not computed from FgEd and this limit.
                paragraph.AddText((3.0).ToString("0.00"));

                paragraph = row.Cells[8].AddParagraph();
                if (printingEinwirkung.Ergebnis.StatusFgEd_3kN > 1)
                    paragraph.AddFormattedText((printingEinwirkung.Ergebnis.StatusFgEd_3kN).ToString("0.0 %"), "red");
                else
                    paragraph.AddFormattedText((printingEinwirkung.Ergebnis.StatusFgEd_3kN).ToString("0.0 %"), "green");




                row = table.AddRow();

                paragraph = row.Cells[0].AddParagraph();
                paragraph.AddText("n");
                paragraph.AddFormattedText("1", "tief");
                paragraph.AddText("  =  3");

                paragraph = row.Cells[1].AddParagraph();
                paragraph.AddText("F");
                paragraph.AddFormattedText("g", "hoch");
                paragraph.AddFormattedText("Ed" + afix, "tief");

                paragraph = row.Cells[2].AddParagraph();
                paragraph.AddText("  ≤  ");

                paragraph = row.Cells[3].AddParagraph();
                paragraph.AddText("F");
                paragraph.AddFormattedText("Ed,lim" + afix, "tief");


                paragraph = row.Cells[6].AddParagraph();
                paragraph.AddText((printingEinwirkung.Ergebnis.FgEd).ToString("0.00"));

                paragraph = row.Cells[7].AddParagraph();
                // Same layout for the n1 = 3 case, with the literal 2.00 kN limit and
                // StatusFgEd_2kN.
                paragraph.AddText((2.0).ToString("0.00"));

                paragraph = row.Cells[8].AddParagraph();
                if (printingEinwirkung.Ergebnis.StatusFgEd_2kN > 1)
                    paragraph.AddFormattedText((printingEinwirkung.Ergebnis.StatusFgEd_2kN).ToString("0.0 %"), "red");
                else
                    paragraph.AddFormattedText((printingEinwirkung.Ergebnis.StatusFgEd_2kN).ToString("0.0 %"), "green");
            }
            else
            {
                // Any other limit Id prints a single row whose n1 bound and limit both come from
                // the results: Anzahl_n1 and Fedlim.
                row = table.AddRow();

                paragraph = row.Cells[0].AddParagraph();
                paragraph.AddText("n");
                paragraph.AddFormattedText("1", "tief");
                paragraph.AddText("  ≥  "); 
                // Anzahl_n1 is printed with plain ToString, so no decimal format is applied to it.
                paragraph.AddText(printingEinwirkung.Ergebnis.Anzahl_n1.ToString());

                paragraph = row.Cells[1].AddParagraph();
                paragraph.AddText("F");
                paragraph.AddFormattedText("g", "hoch");
                paragraph.AddFormattedText("Ed" + afix, "tief");

                paragraph = row.Cells[2].AddParagraph();
                paragraph.AddText("  ≤  ");

                paragraph = row.Cells[3].AddParagraph();
                paragraph.AddText("F");
                paragraph.AddFormattedText("Ed,lim" + afix, "tief");


                paragraph = row.Cells[6].AddParagraph();
                paragraph.AddText((printingEinwirkung.Ergebnis.FgEd).ToString("0.00"));

                paragraph = row.Cells[7].AddParagraph();
                paragraph.AddText((printingEinwirkung.Ergebnis.Fedlim).ToString("0.00"));

                paragraph = row.Cells[8].AddParagraph();
                // StatusFgEd uses the same threshold as the other rows: red above 1 and green
                // otherwise, e.g. 1.2 prints "120.0 %" in red.
                if (printingEinwirkung.Ergebnis.StatusFgEd > 1)
                    paragraph.AddFormattedText((printingEinwirkung.Ergebnis.StatusFgEd).ToString("0.0 %"), "red");
                else
                    paragraph.AddFormattedText((printingEinwirkung.Ergebnis.StatusFgEd).ToString("0.0 %"), "green");
            }
        }
    }
}
