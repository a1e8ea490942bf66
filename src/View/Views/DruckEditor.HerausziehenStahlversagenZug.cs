/*
 * Builds two result sections of a printed anchor report as MigraDoc tables: pull-out of the
 * fastener and steel failure under tension. Each method adds a table to the document's last
 * section. The table holds a heading, a formula line, a row of symbol labels, a row of values from
 * printingEinwirkung.Ergebnis and, when there are several anchors, a nested per-anchor table. Both
 * methods read shared static state (printingEinwirkung, ivm, PrintLanguage, tableVisible,
 * MainWindow.mainViewModel), which must already hold the current calculation.
 * SelectedEinwirkung.Id picks the subscript suffix, the annex cited and the optional columns, and
 * the label row and the value row must branch the same way.
 */
#pragma warning disable 1591

using System;
using System.Linq;

namespace AnchorDesign.View.Views {
    
    
    /// <summary>
    /// DruckEditor
    /// </summary>
    public partial class DruckEditor : System.Windows.Window, System.Windows.Markup.IComponentConnector {
        
        //Diverse Funktionen für das Drucken des Berichts. Jedes fixing type hat sein eigene Funktion. Diese Funktion schreibt den Bericht in ein pdf.
        #region pdf druck
     

        public static void print341_Herausziehen(MigraDoc.DocumentObjectModel.Document document) {
            // Printable width is the page width minus the left and right margins of the last
            // section. It later sizes the last column and decides how many anchor columns fit in
            // each block of the nested table.
            double documentWidth = document.LastSection.PageSetup.PageWidth - document.LastSection.PageSetup.LeftMargin - document.LastSection.PageSetup.RightMargin; //[mm]

            //Ist später wichtig um die Bedingung für den löschbaren Belastungsanteil zu ergänzen
            string qcEq = "";
            // The suffix is added to every subscript that depends on the load case. Id 1 gives
            // ",eq", so "Ed" prints as "Ed,eq". Id 2 gives ",fi", and any other Id leaves
            // subscripts unchanged.
            if (printingEinwirkung.SelectedEinwirkung.Id == 1) { qcEq = ",eq"; }
            else if (printingEinwirkung.SelectedEinwirkung.Id == 2) { qcEq = ",fi"; }

            // The table goes into the last section, so the caller must create that section and its
            // page setup before this call.
            MigraDoc.DocumentObjectModel.Tables.Table table = document.LastSection.AddTable();
            // Border visibility comes from the shared tableVisible flag, and the nested anchor
            // table below uses the same flag.
            table.Borders.Visible = tableVisible;
            table.TopPadding = 2;
            table.BottomPadding = 2;
            table.Format.Font.Size = 8;


            //Festlegung der Spaltenbreite
            MigraDoc.DocumentObjectModel.Tables.Column column = table.AddColumn();
            // 181 mm equals the 1 mm spacer column plus twelve 15 mm parameter columns, so
            // firstColumnWidth is the width left for the final column once the fixed columns are
            // placed.
            column.Width = "181mm"; //Unit:[mm]
            double firstColumnWidth = documentWidth - column.Width;

            // The first column is set to 15 mm only for a moment, to capture the width of one
            // parameter column for the anchor-block arithmetic below. Its final width is set next.
            column.Width = "15mm";
            double smallColumnWidth = column.Width; //[mm]

            // Cell 0 of this narrow column is where merged rows start, while label and value rows
            // begin at cell 1.
            column.Width = "1mm";
            column.Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Left;
            // With the first and last columns this gives 14 columns, indices 0 to 13. That is why
            // merged rows use MergeRight = 13 to span the whole table.
            for (int i = 0; i < 12; i++) { //die Zahl der Parameter, die in der Tabelle gedruckt werden 
                column = table.AddColumn();
                column.Width = "15mm";
                column.Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Center;
            }
            // The last column fills the rest of the printable width and stays empty in the label
            // and value rows.
            column = table.AddColumn(firstColumnWidth);

            //Headline
            MigraDoc.DocumentObjectModel.Tables.Row rowPullOut;
            MigraDoc.DocumentObjectModel.Tables.Row row;
            MigraDoc.DocumentObjectModel.Paragraph paragraph;

            // This first row is a fixed 2 mm spacer. At the end it is set to keep with every row
            // after it, so the section is not split across pages.
            rowPullOut = table.AddRow();
            rowPullOut.Height = "2mm";
            rowPullOut.HeightRule = MigraDoc.DocumentObjectModel.Tables.RowHeightRule.Exactly;
            row = table.AddRow();
            row.Cells[0].MergeRight = 13;
            row.Height = "8mm";
            row.VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;
            paragraph = row.Cells[0].AddParagraph();

            // The heading text is built from PrintLanguage entries, so it follows the report
            // language. Only the annex reference differs: C for Id 1, D for Id 2, none otherwise.
            if (printingEinwirkung.SelectedEinwirkung.Id == 1) {
                paragraph.AddText(PrintLanguage["Herausziehen_des_Befestigungselementes"].ToString() + " (" + PrintLanguage["EN1992_4_2018"].ToString() + ", " + PrintLanguage["Kapitel"].ToString() + " 7.2.1.5 & " + PrintLanguage["Anhang"].ToString() + " C)");
            }
            else if (printingEinwirkung.SelectedEinwirkung.Id == 2) {
                paragraph.AddText(PrintLanguage["Herausziehen_des_Befestigungselementes"].ToString() + " (" + PrintLanguage["EN1992_4_2018"].ToString() + ", " + PrintLanguage["Kapitel"].ToString() + " 7.2.1.5 & " + PrintLanguage["Anhang"].ToString() + " D)");

            }
            else {
                paragraph.AddText(PrintLanguage["Herausziehen_des_Befestigungselementes"].ToString() + " (" + PrintLanguage["EN1992_4_2018"].ToString() + ", " + PrintLanguage["Kapitel"].ToString() + " 7.2.1.5)");
            }

            paragraph.Format.Font.Bold = true;

            //Formeln
            row = table.AddRow();
            row.Cells[0].MergeRight = 13;
            paragraph = row.Cells[0].AddParagraph();
            // Style "tief" prints subscripts and "hoch" prints superscripts. Letters in style
            // "symbol" stand for the Greek symbols named in the trailing comments further down: y
            // for psi, g for gamma, a for alpha, d for delta. For Id 1 this line reads N Ed,eq ≤ N
            // Rd,p,eq = N Rk,p,eq · psi C / gamma M,p,eq.
            paragraph.AddText("N"); paragraph.AddFormattedText("Ed" + qcEq, "tief");
            paragraph.AddText(" ≤ "); paragraph.AddText("N"); paragraph.AddFormattedText("Rd,p" + qcEq, "tief");
            paragraph.AddText(" = "); paragraph.AddText("N"); paragraph.AddFormattedText("Rk,p" + qcEq, "tief");
            paragraph.AddText(" · "); paragraph.AddFormattedText("y", "symbol"); paragraph.AddFormattedText("C", "tief");
            paragraph.AddText(" / "); paragraph.AddFormattedText("g", "symbol"); paragraph.AddFormattedText("M,p" + qcEq, "tief");

            //Laufzeitabhängige Faktoren
            if (printingEinwirkung.SelectedEinwirkung.Id == 1) {
                // For Id 1 the characteristic resistance is shown as the basic value times alpha
                // eq,N,p. AddSpace(10) separates it from the main formula on the same line.
                paragraph.AddSpace(10); paragraph.AddText("N"); paragraph.AddFormattedText("Rk,p" + qcEq, "tief");
                paragraph.AddText(" = N"); paragraph.AddFormattedText("0", "hoch"); paragraph.AddFormattedText("Rk,p" + qcEq, "tief");
                paragraph.AddText(" · "); paragraph.AddFormattedText("a", "symbol"); paragraph.AddFormattedText("eq,N,p", "tief");
                if (ivm.SelectedSeismLeistungskat.Id == 2) { //High Ductility
                    // The extra factor MIN{1; delta N,req / delta N,eq (DLS)} is printed only when
                    // the seismic category Id is 2.
                    paragraph.AddText(" · MIN{ 1 ; "); paragraph.AddFormattedText("d", "symbol"); paragraph.AddFormattedText("N,req", "tief");
                    paragraph.AddText(" / "); paragraph.AddFormattedText("d", "symbol"); paragraph.AddFormattedText("N,eq (DLS)", "tief"); paragraph.AddText(" }");
                }
            }
            else if (printingEinwirkung.SelectedEinwirkung.Id == 2) {
                paragraph.AddSpace(10); paragraph.AddText("N"); paragraph.AddFormattedText("Rk,p" + qcEq, "tief");
                // For Id 2 the resistance is printed as a fixed fraction of the unsuffixed N Rk,p:
                // 0.20 when SelectedFws.Id is 4, and 0.25 for any other value. Only the text is
                // written here; the value shown in the table comes from Ergebnis.
                if (ivm.SelectedFws.Id == 4) { paragraph.AddText(" = 0.20 N"); }
                else { paragraph.AddText(" = 0.25 N"); }
                paragraph.AddFormattedText("Rk,p", "tief");
            }

            //zweite Reihe mit dem Parameter Unit
            row = table.AddRow();
            // Exact-height 2 mm spacer between the formula row and the label row.
            row.Height = "2mm";
            row.HeightRule = MigraDoc.DocumentObjectModel.Tables.RowHeightRule.Exactly;
            // i1 is the running cell index. It starts at 1 because column 0 is the spacer, and
            // each label step underlines its cell and moves on by one.
            int i1 = 1;

            row = table.AddRow();
            paragraph = row.Cells[i1].AddParagraph(); row.Cells[i1].Borders.Bottom.Visible = true; i1++;
            // The first label is the tension load N h Ed; its value in the row below is taken from
            // MaxZuglast.
            paragraph.AddText("N"); paragraph.AddFormattedText("h", "hoch"); paragraph.AddFormattedText("Ed" + qcEq, "tief"); paragraph.AddText(" [" + PrintLanguage["kN"].ToString() + "]");
            paragraph = row.Cells[i1].AddParagraph(); row.Cells[i1].Borders.Bottom.Visible = true; i1++;
            paragraph.AddText("N"); paragraph.AddFormattedText("Rd,p" + qcEq, "tief"); paragraph.AddText(" [" + PrintLanguage["kN"].ToString() + "]");
            paragraph = row.Cells[i1].AddParagraph(); row.Cells[i1].Borders.Bottom.Visible = true; i1++;
            paragraph.AddText("N"); paragraph.AddFormattedText("Rk,p" + qcEq, "tief"); paragraph.AddText(" [" + PrintLanguage["kN"].ToString() + "]");
            paragraph = row.Cells[i1].AddParagraph(); row.Cells[i1].Borders.Bottom.Visible = true; i1++;
            paragraph.AddFormattedText("y", "symbol"); paragraph.AddFormattedText("C", "tief");

            // Optional labels: Id 1 adds two, plus two more when the seismic category Id is 2, and
            // Id 2 adds one. With four fixed labels before and two after, a row holds 6, 7, 8 or
            // 10 cells, within the twelve parameter columns.
            if (printingEinwirkung.SelectedEinwirkung.Id == 1) {
                paragraph = row.Cells[i1].AddParagraph(); row.Cells[i1].Borders.Bottom.Visible = true; i1++;//N0Rk,s
                paragraph.AddText("N"); paragraph.AddFormattedText("0", "hoch"); paragraph.AddFormattedText("Rk,p" + qcEq, "tief"); paragraph.AddText(" [" + PrintLanguage["kN"].ToString() + "]");

                paragraph = row.Cells[i1].AddParagraph(); row.Cells[i1].Borders.Bottom.Visible = true; i1++;//aeq,N,s
                paragraph.AddFormattedText("a", "symbol"); paragraph.AddFormattedText("eq,N,p", "tief");

                if (ivm.SelectedSeismLeistungskat.Id == 2) { //High Ductility
                    paragraph = row.Cells[i1].AddParagraph(); row.Cells[i1].Borders.Bottom.Visible = true; i1++;//deltaN
                    paragraph.AddFormattedText("d", "symbol"); paragraph.AddFormattedText("N,req", "tief"); paragraph.AddText(" [" + PrintLanguage["mm"].ToString() + "]");

                    paragraph = row.Cells[i1].AddParagraph(); row.Cells[i1].Borders.Bottom.Visible = true; i1++;//deltaN
                    paragraph.AddFormattedText("d", "symbol"); paragraph.AddFormattedText("N,eq (DLS)", "tief"); paragraph.AddText(" [" + PrintLanguage["mm"].ToString() + "]");
                }
            }
            else if (printingEinwirkung.SelectedEinwirkung.Id == 2) {
                paragraph = row.Cells[i1].AddParagraph(); row.Cells[i1].Borders.Bottom.Visible = true; i1++;//N0Rk,s
                paragraph.AddText("N"); paragraph.AddFormattedText("Rk,p", "tief"); paragraph.AddText(" [" + PrintLanguage["kN"].ToString() + "]");
            }

            // The last two labels come after the optional ones, so their position shifts with the
            // branch taken. For example, gamma lands in cell 5 with no extra columns and in cell 9
            // for Id 1 with seismic category 2.
            paragraph = row.Cells[i1].AddParagraph(); row.Cells[i1].Borders.Bottom.Visible = true; i1++;//gammaMs
            paragraph.AddFormattedText("g", "symbol"); paragraph.AddFormattedText("M,p" + qcEq, "tief");

            paragraph = row.Cells[i1].AddParagraph(); row.Cells[i1].Borders.Bottom.Visible = true; i1++;//StatusNds
            paragraph.AddFormattedText("b", "symbol"); paragraph.AddFormattedText("N,p" + qcEq, "tief");


            //hier beginnt wieder die Dritte Reihe mit dem Parameter Wert
            i1 = 1;
            row = table.AddRow();
            paragraph = row.Cells[i1].AddParagraph(); i1++;//Lastüberhang
            // Values are printed with two decimals in the current culture's number format.
            paragraph.AddText(printingEinwirkung.Ergebnis.MaxZuglast.ToString("0.00"));
            paragraph = row.Cells[i1].AddParagraph(); i1++;//NRd
            paragraph.AddText(printingEinwirkung.Ergebnis.NRdp.ToString("0.00"));
            paragraph = row.Cells[i1].AddParagraph(); i1++;//NRk
            paragraph.AddText(printingEinwirkung.Ergebnis.NRkp.ToString("0.00"));
            paragraph = row.Cells[i1].AddParagraph(); i1++;//psi
            paragraph.AddText(printingEinwirkung.Ergebnis.PsiC.ToString("0.00"));

            if (printingEinwirkung.SelectedEinwirkung.Id == 1) {
                paragraph = row.Cells[i1].AddParagraph(); i1++;//N0Rk,s
                paragraph.AddText(printingEinwirkung.Ergebnis.N0Rkp.ToString("0.00"));

                paragraph = row.Cells[i1].AddParagraph(); i1++;//aeq,N,s
                paragraph.AddText(printingEinwirkung.Ergebnis.AlphaEqNp.ToString("0.00"));

                if (ivm.SelectedSeismLeistungskat.Id == 2) { //High Ductility
                    paragraph = row.Cells[i1].AddParagraph(); i1++;//deltaN
                    paragraph.AddText(printingEinwirkung.Ergebnis.DeltaN.ToString("0.00"));

                    paragraph = row.Cells[i1].AddParagraph(); i1++;//deltaN,eq
                    // Unlike the other values, delta N,eq is read from the anchor selected in the
                    // main view model, not from Ergebnis.
                    paragraph.AddText(MainWindow.mainViewModel.SelectedAnchor.Av_deltaNeq.ToString("0.00"));
                }
            }
            else if (printingEinwirkung.SelectedEinwirkung.Id == 2) {
                paragraph = row.Cells[i1].AddParagraph(); i1++;//N0Rk,s
                paragraph.AddText(printingEinwirkung.Ergebnis.N0Rkp.ToString("0.00"));
            }

            paragraph = row.Cells[i1].AddParagraph(); i1++;//gammaMs
            paragraph.AddText(printingEinwirkung.Ergebnis.GammaMp.ToString("0.00"));

            paragraph = row.Cells[i1].AddParagraph(); i1++;//StatusNds
            // The utilisation is shown with three decimals: style "redB" when it is above 1,
            // "blackB" otherwise. Exactly 1 stays black, while 1.0004 prints as "1.000" in red
            // because the test uses the unrounded value.
            if (printingEinwirkung.Ergebnis.StatusNdp > 1) { paragraph.AddFormattedText(printingEinwirkung.Ergebnis.StatusNdp.ToString("0.000"), "redB"); }
            else { paragraph.AddFormattedText(printingEinwirkung.Ergebnis.StatusNdp.ToString("0.000"), "blackB"); }

            // An anchor from DuebelListe is taken when the StatusNdsi entry at the same position
            // is positive, so here the position in DuebelListe indexes the Ergebnis array.
            System.Collections.ObjectModel.ObservableCollection<Duebel> loadedAnchorList = new System.Collections.ObjectModel.ObservableCollection<Duebel>();
            for (int i = 0; i < MainWindow.mainViewModel.DuebelListe.Count(); i++) {
                if (printingEinwirkung.Ergebnis.StatusNdsi[i] > 0) { loadedAnchorList.Add(MainWindow.mainViewModel.DuebelListe[i]); }
            }
            // The per-anchor table appears only when more than one anchor qualifies. With zero or
            // one, the section ends after the value row.
            if (loadedAnchorList.Count() > 1) {
                row = table.AddRow();
                row.Cells[0].MergeRight = 13;

                // The nested table sits in a merged cell that spans all 14 columns.
                MigraDoc.DocumentObjectModel.Tables.Table anchorTable = row.Cells[0].Elements.AddTable();
                // One column is kept for the row labels and the rest hold anchors. For example, a
                // printable width of 180 mm gives 180 / 15 = 12 columns, so 11 anchors per block.
                int maxColumnForDuebel = (int)(documentWidth / smallColumnWidth) - 1;
                // Number of blocks stacked one below another, rounded up: 25 anchors at 11 per
                // block give ceiling(25 / 11) = 3 blocks.
                int anchorTableRows = (int)Math.Ceiling((double)loadedAnchorList.Count() / (double)maxColumnForDuebel);
                anchorTable.Borders.Visible = tableVisible;
                anchorTable.TopPadding = 2;
                anchorTable.BottomPadding = 2;
                anchorTable.Format.Font.Size = 8;

                // The loop bound is inclusive, so it adds one label column plus one column per
                // anchor in the widest block, for example 12 columns for 11 anchors per block.
                for (int i = 0; i <= Math.Min(loadedAnchorList.Count(), maxColumnForDuebel); i++) {
                    column = anchorTable.AddColumn();
                    column.Width = "15mm";
                    column.Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Center;
                }

                // maxColumn is the anchor count of the current block. It starts with the first
                // block and is worked out again at the end of each pass.
                int maxColumn = Math.Min(loadedAnchorList.Count(), maxColumnForDuebel);
                // Each block writes a spacer row, a row of anchor numbers, a row of design loads
                // and a row of utilisations. i1 restarts at 0 because the nested table has no
                // spacer column.
                for (int i3 = 0; i3 < anchorTableRows; i3++) {
                    row = anchorTable.AddRow();
                    row.Height = "2mm";
                    row.HeightRule = MigraDoc.DocumentObjectModel.Tables.RowHeightRule.Exactly;
                    i1 = 0;

                    row = anchorTable.AddRow();
                    paragraph = row.Cells[i1].AddParagraph(); row.Cells[i1].Borders.Bottom.Visible = true; i1++;
                    paragraph.AddText(PrintLanguage["Anker_Nr"].ToString());
                    for (int i2 = 1; i2 <= maxColumn; i2++) {
                        paragraph = row.Cells[i1].AddParagraph(); row.Cells[i1].Borders.Bottom.Visible = true; i1++;
                        // i2 runs from 1 here, hence the -1. In block i3 = 1 with 11 anchors per
                        // block, i2 = 1 picks list index 11, the twelfth loaded anchor.
                        paragraph.AddText(loadedAnchorList[i3 * maxColumnForDuebel + i2 - 1].DuebelNummer.ToString());
                    }
                    row = anchorTable.AddRow(); i1 = 0;
                    paragraph = row.Cells[i1].AddParagraph(); i1++;
                    paragraph.AddText("N"); paragraph.AddFormattedText("Ed" + qcEq, "tief"); paragraph.AddText(" [" + PrintLanguage["kN"].ToString() + "]");
                    for (int i2 = 0; i2 < maxColumn; i2++) {
                        // Here the anchor's Id, not its list position, indexes NEdi and
                        // StatusNdpi.
                        int ii2 = loadedAnchorList[i3 * maxColumnForDuebel + i2].Id;
                        paragraph = row.Cells[i1].AddParagraph(); i1++;
                        paragraph.AddText(printingEinwirkung.Ergebnis.NEdi[ii2].ToString("0.00")); ;
                    }
                    row = anchorTable.AddRow(); i1 = 0;
                    paragraph = row.Cells[i1].AddParagraph(); i1++;
                    paragraph.AddFormattedText("b", "Symbol"); paragraph.AddFormattedText("N,p" + qcEq, "tief");
                    for (int i2 = 0; i2 < maxColumn; i2++) {
                        int ii2 = loadedAnchorList[i3 * maxColumnForDuebel + i2].Id;
                        paragraph = row.Cells[i1].AddParagraph(); i1++;
                        paragraph.AddText(printingEinwirkung.Ergebnis.StatusNdpi[ii2].ToString("0.000"));
                        // A per-anchor utilisation is set bold when dEquals matches it with the
                        // overall value StatusNdp; several anchors can be bold if they share that
                        // value.
                        if (dEquals(printingEinwirkung.Ergebnis.StatusNdpi[ii2], printingEinwirkung.Ergebnis.StatusNdp)) {
                            paragraph.Format.Font.Bold = true;
                        }
                    }
                    // Anchors left after the blocks written so far, capped at the block size. With
                    // 25 anchors and 11 per block this gives 11 after the first pass and 3 after
                    // the second. After the last block the value can drop to zero or below, but
                    // the loop ends before it is used.
                    maxColumn = Math.Min(loadedAnchorList.Count() - (i3 * maxColumnForDuebel + maxColumnForDuebel), maxColumnForDuebel);
                }
            }



            // rowPullOut is the table's first row, so Rows.Count - 1 is the number of rows after
            // it. Keeping it with all of them holds the whole section together instead of letting
            // a page break fall inside it.
            rowPullOut.KeepWith = (table.Rows.Count) - 1;
        }


        /// <summary>
        /// Same layout as print341_Herausziehen, for steel failure under tension, but with no psi C
        /// column, no Id 2 reduction formula or column, and the heading itself as the first row.
        /// </summary>
        public static void print311_StahlversagenZug(MigraDoc.DocumentObjectModel.Document document) {
            double documentWidth = document.LastSection.PageSetup.PageWidth - document.LastSection.PageSetup.LeftMargin - document.LastSection.PageSetup.RightMargin; //[mm]

            //Ist später wichtig um die Bedingung für den löschbaren Belastungsanteil zu ergänzen
            string qcEq = "";
            if (printingEinwirkung.SelectedEinwirkung.Id == 1) { qcEq = ",eq"; }
            else if (printingEinwirkung.SelectedEinwirkung.Id == 2) { qcEq = ",fi"; }

            MigraDoc.DocumentObjectModel.Tables.Table table = document.LastSection.AddTable();
            table.Borders.Visible = tableVisible;
            table.TopPadding = 2;
            table.BottomPadding = 2;
            table.Format.Font.Size = 8;


            //Festlegung der Spaltenbreite
            MigraDoc.DocumentObjectModel.Tables.Column column = table.AddColumn();
            column.Width = "181mm"; //Unit:[mm]
            double firstColumnWidth = documentWidth - column.Width;

            column.Width = "15mm";
            double smallColumnWidth = column.Width; //[mm]

            column.Width = "1mm";
            column.Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Left;
            for (int i = 0; i < 12; i++) { //die Zahl der Parameter, die in der Tabelle gedruckt werden 
                column = table.AddColumn();
                column.Width = "15mm";
                column.Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Center;
            }
            column = table.AddColumn(firstColumnWidth);

            //Headline
            MigraDoc.DocumentObjectModel.Tables.Row rowPullOut;
            MigraDoc.DocumentObjectModel.Tables.Row row;
            MigraDoc.DocumentObjectModel.Paragraph paragraph;

            // Here the heading row is the first row and serves as rowPullOut, so no spacer comes
            // before it, and it is the row kept with the rest at the end.
            rowPullOut = table.AddRow();
            rowPullOut.Cells[0].MergeRight = 13;
            rowPullOut.Height = "8mm";
            rowPullOut.VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;
            paragraph = rowPullOut.Cells[0].AddParagraph();

            if (printingEinwirkung.SelectedEinwirkung.Id == 1) {
                paragraph.AddText(PrintLanguage["Stahlbruch_des_Befestigungselementes"].ToString() + " (" + PrintLanguage["EN1992_4_2018"].ToString() + ", " + PrintLanguage["Kapitel"].ToString() + " 7.2.1.3 & " + PrintLanguage["Anhang"].ToString() + " C)");
            }
            else if (printingEinwirkung.SelectedEinwirkung.Id == 2) {
                paragraph.AddText(PrintLanguage["Stahlbruch_des_Befestigungselementes"].ToString() + " (" + PrintLanguage["EN1992_4_2018"].ToString() + ", " + PrintLanguage["Kapitel"].ToString() + " 7.2.1.3 & " + PrintLanguage["Anhang"].ToString() + " D)");

            }
            else {
                paragraph.AddText(PrintLanguage["Stahlbruch_des_Befestigungselementes"].ToString() + " (" + PrintLanguage["EN1992_4_2018"].ToString() + ", " + PrintLanguage["Kapitel"].ToString() + " 7.2.1.3)");
            }

            paragraph.Format.Font.Bold = true;

            //Formeln
            row = table.AddRow();
            row.Cells[0].MergeRight = 13;
            paragraph = row.Cells[0].AddParagraph();
            paragraph.AddText("N"); paragraph.AddFormattedText("Ed" + qcEq, "tief");
            // For Id 1 this reads N Ed,eq ≤ N Rd,s,eq = N Rk,s,eq / gamma M,s,eq. Only Id 1 adds a
            // further reduction formula after it.
            paragraph.AddText(" ≤ N"); paragraph.AddFormattedText("Rd,s" + qcEq, "tief");
            paragraph.AddText(" = N"); paragraph.AddFormattedText("Rk,s" + qcEq, "tief");
            paragraph.AddText(" / "); paragraph.AddFormattedText("g", "symbol"); paragraph.AddFormattedText("M,s" + qcEq, "tief");

            //Laufzeitabhängige Faktoren
            if (printingEinwirkung.SelectedEinwirkung.Id == 1) {
                paragraph.AddSpace(10); paragraph.AddText("N"); paragraph.AddFormattedText("Rk,s" + qcEq, "tief");
                paragraph.AddText(" = N"); paragraph.AddFormattedText("0", "hoch"); paragraph.AddFormattedText("Rk,s" + qcEq, "tief");
                paragraph.AddText(" · "); paragraph.AddFormattedText("a", "symbol"); paragraph.AddFormattedText("eq,N,s", "tief");
                if (ivm.SelectedSeismLeistungskat.Id == 2) { //High Ductility
                    paragraph.AddText(" · MIN{ 1 ; "); paragraph.AddFormattedText("d", "symbol"); paragraph.AddFormattedText("N,req", "tief");
                    paragraph.AddText(" / "); paragraph.AddFormattedText("d", "symbol"); paragraph.AddFormattedText("N,eq (DLS)", "tief"); paragraph.AddText(" }");
                }
            }

            //zweite Reihe mit dem Parameter Unit
            row = table.AddRow();
            row.Height = "2mm";
            row.HeightRule = MigraDoc.DocumentObjectModel.Tables.RowHeightRule.Exactly;
            int i1 = 1;

            row = table.AddRow();
            paragraph = row.Cells[i1].AddParagraph(); row.Cells[i1].Borders.Bottom.Visible = true; i1++;
            paragraph.AddText("N"); paragraph.AddFormattedText("h", "hoch"); paragraph.AddFormattedText("Ed" + qcEq, "tief"); paragraph.AddText(" [" + PrintLanguage["kN"].ToString() + "]");
            paragraph = row.Cells[i1].AddParagraph(); row.Cells[i1].Borders.Bottom.Visible = true; i1++;
            paragraph.AddText("N"); paragraph.AddFormattedText("Rd,s" + qcEq, "tief"); paragraph.AddText(" [" + PrintLanguage["kN"].ToString() + "]");
            paragraph = row.Cells[i1].AddParagraph(); row.Cells[i1].Borders.Bottom.Visible = true; i1++;
            paragraph.AddText("N"); paragraph.AddFormattedText("Rk,s" + qcEq, "tief"); paragraph.AddText(" [" + PrintLanguage["kN"].ToString() + "]");

            // Labels: three fixed ones, then two for Id 1 plus two more for seismic category Id 2,
            // then gamma and the utilisation. So 5, 7 or 9 cells are used.
            if (printingEinwirkung.SelectedEinwirkung.Id == 1) {
                paragraph = row.Cells[i1].AddParagraph(); row.Cells[i1].Borders.Bottom.Visible = true; i1++;//N0Rk,s
                paragraph.AddText("N"); paragraph.AddFormattedText("0", "hoch"); paragraph.AddFormattedText("Rk,s" + qcEq, "tief"); paragraph.AddText(" [" + PrintLanguage["kN"].ToString() + "]");

                paragraph = row.Cells[i1].AddParagraph(); row.Cells[i1].Borders.Bottom.Visible = true; i1++;//aeq,N,s
                paragraph.AddFormattedText("a", "symbol"); paragraph.AddFormattedText("eq,N,s", "tief");

                if (ivm.SelectedSeismLeistungskat.Id == 2) { //High Ductility
                    paragraph = row.Cells[i1].AddParagraph(); row.Cells[i1].Borders.Bottom.Visible = true; i1++;//deltaN
                    paragraph.AddFormattedText("d", "symbol"); paragraph.AddFormattedText("N,req", "tief"); paragraph.AddText(" [" + PrintLanguage["mm"].ToString() + "]");

                    paragraph = row.Cells[i1].AddParagraph(); row.Cells[i1].Borders.Bottom.Visible = true; i1++;//deltaN
                    paragraph.AddFormattedText("d", "symbol"); paragraph.AddFormattedText("N,eq (DLS)", "tief"); paragraph.AddText(" [" + PrintLanguage["mm"].ToString() + "]");
                }
            }

            paragraph = row.Cells[i1].AddParagraph(); row.Cells[i1].Borders.Bottom.Visible = true; i1++;//gammaMs
            paragraph.AddFormattedText("g", "symbol"); paragraph.AddFormattedText("M,s" + qcEq, "tief");

            paragraph = row.Cells[i1].AddParagraph(); row.Cells[i1].Borders.Bottom.Visible = true; i1++;//StatusNds
            paragraph.AddFormattedText("b", "symbol"); paragraph.AddFormattedText("N,s" + qcEq, "tief");


            //hier beginnt wieder die Dritte Reihe mit dem Parameter Wert
            i1 = 1;
            // Values follow the label order cell by cell from index 1, with the same branches as
            // the label row.
            row = table.AddRow();
            paragraph = row.Cells[i1].AddParagraph(); i1++;//Lastüberhang
            paragraph.AddText(printingEinwirkung.Ergebnis.MaxZuglast.ToString("0.00"));
            paragraph = row.Cells[i1].AddParagraph(); i1++;//NRd
            paragraph.AddText(printingEinwirkung.Ergebnis.NRds.ToString("0.00"));
            paragraph = row.Cells[i1].AddParagraph(); i1++;//NRk
            paragraph.AddText(printingEinwirkung.Ergebnis.NRks.ToString("0.00"));

            if (printingEinwirkung.SelectedEinwirkung.Id == 1) {
                paragraph = row.Cells[i1].AddParagraph(); i1++;//N0Rk,s
                paragraph.AddText(printingEinwirkung.Ergebnis.N0Rks.ToString("0.00"));

                paragraph = row.Cells[i1].AddParagraph(); i1++;//aeq,N,s
                paragraph.AddText(printingEinwirkung.Ergebnis.AlphaEqNs.ToString("0.00"));

                if (ivm.SelectedSeismLeistungskat.Id == 2) { //High Ductility
                    paragraph = row.Cells[i1].AddParagraph(); i1++;//deltaN
                    paragraph.AddText(printingEinwirkung.Ergebnis.DeltaN.ToString("0.00"));

                    paragraph = row.Cells[i1].AddParagraph(); i1++;//deltaN,eq
                    paragraph.AddText(MainWindow.mainViewModel.SelectedAnchor.Av_deltaNeq.ToString("0.00"));
                }
            }

            paragraph = row.Cells[i1].AddParagraph(); i1++;//gammaMs
            // The material factor printed here is GammaMsN.
            paragraph.AddText(printingEinwirkung.Ergebnis.GammaMsN.ToString("0.00"));

            paragraph = row.Cells[i1].AddParagraph(); i1++;//StatusNds
            // Same red/black rule as for pull-out: red only above 1, judged on the unrounded
            // value.
            if (printingEinwirkung.Ergebnis.StatusNds > 1) { paragraph.AddFormattedText(printingEinwirkung.Ergebnis.StatusNds.ToString("0.000"), "redB"); }
            else { paragraph.AddFormattedText(printingEinwirkung.Ergebnis.StatusNds.ToString("0.000"), "blackB"); }

            System.Collections.ObjectModel.ObservableCollection<Duebel> loadedAnchorList = new System.Collections.ObjectModel.ObservableCollection<Duebel>();
            for (int i = 0; i < MainWindow.mainViewModel.DuebelListe.Count(); i++) {
                if (printingEinwirkung.Ergebnis.StatusNdsi[i] > 0) { loadedAnchorList.Add(MainWindow.mainViewModel.DuebelListe[i]); }
            }
            // This per-anchor table is built when DuebelListe holds more than one anchor. It lists
            // every anchor in that list by position, whatever its load.
            if (MainWindow.mainViewModel.DuebelListe.Count() > 1) {
                row = table.AddRow();
                row.Cells[0].MergeRight = 13;

                MigraDoc.DocumentObjectModel.Tables.Table anchorTable = row.Cells[0].Elements.AddTable();
                int maxColumnForDuebel = (int)(documentWidth / smallColumnWidth) - 1;
                // The block count uses the full anchor list: 25 anchors at 11 per block give 3
                // blocks.
                int anchorTableRows = (int)Math.Ceiling((double)MainWindow.mainViewModel.DuebelListe.Count() / (double)maxColumnForDuebel);
                anchorTable.Borders.Visible = tableVisible;
                anchorTable.TopPadding = 2;
                anchorTable.BottomPadding = 2;
                anchorTable.Format.Font.Size = 8;

                for (int i = 0; i <= Math.Min(MainWindow.mainViewModel.DuebelListe.Count(), maxColumnForDuebel); i++) {
                    column = anchorTable.AddColumn();
                    column.Width = "15mm";
                    column.Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Center;
                }

                int maxColumn = Math.Min(MainWindow.mainViewModel.DuebelListe.Count(), maxColumnForDuebel);
                for (int i3 = 0; i3 < anchorTableRows; i3++) {
                    row = anchorTable.AddRow();
                    row.Height = "2mm";
                    row.HeightRule = MigraDoc.DocumentObjectModel.Tables.RowHeightRule.Exactly;
                    i1 = 0;

                    row = anchorTable.AddRow();
                    paragraph = row.Cells[i1].AddParagraph(); row.Cells[i1].Borders.Bottom.Visible = true; i1++;
                    paragraph.AddText(PrintLanguage["Anker_Nr"].ToString());
                    for (int i2 = 1; i2 <= maxColumn; i2++) {
                        paragraph = row.Cells[i1].AddParagraph(); row.Cells[i1].Borders.Bottom.Visible = true; i1++;
                        // Anchor numbers come straight from DuebelListe, by position within the
                        // current block.
                        paragraph.AddText(MainWindow.mainViewModel.DuebelListe[i3 * maxColumnForDuebel + i2 - 1].DuebelNummer.ToString());
                    }
                    row = anchorTable.AddRow(); i1 = 0;
                    paragraph = row.Cells[i1].AddParagraph(); i1++;
                    paragraph.AddText("N"); paragraph.AddFormattedText("Ed" + qcEq, "tief"); paragraph.AddText(" [" + PrintLanguage["kN"].ToString() + "]");
                    for (int i2 = 0; i2 < maxColumn; i2++) {
                        int ii2 = MainWindow.mainViewModel.DuebelListe[i2].Id;
                        paragraph = row.Cells[i1].AddParagraph(); i1++;
                        paragraph.AddText(printingEinwirkung.Ergebnis.NEdi[i3 * maxColumnForDuebel + ii2].ToString("0.00")); ;
                    }

                    row = anchorTable.AddRow(); i1 = 0;
                    paragraph = row.Cells[i1].AddParagraph(); i1++;
                    paragraph.AddFormattedText("b", "Symbol"); paragraph.AddFormattedText("N,s" + qcEq, "tief");
                    for (int i2 = 0; i2 < maxColumn; i2++) {
                        int ii2 = MainWindow.mainViewModel.DuebelListe[i2].Id;
                        paragraph = row.Cells[i1].AddParagraph(); i1++;
                        // A negative load at that index prints "-" instead of a utilisation. A
                        // load of exactly zero still prints its value.
                        if (printingEinwirkung.Ergebnis.NEdi[i3 * maxColumnForDuebel + ii2] >= 0) {
                            paragraph.AddText(printingEinwirkung.Ergebnis.StatusNdsi[i3 * maxColumnForDuebel + ii2].ToString("0.000"));
                            // Bold marks per-anchor values that dEquals matches with the overall
                            // StatusNds.
                            if (dEquals(printingEinwirkung.Ergebnis.StatusNdsi[i3 * maxColumnForDuebel + ii2], printingEinwirkung.Ergebnis.StatusNds)) {
                                paragraph.Format.Font.Bold = true;
                            }
                        }
                        else {
                            paragraph.AddText("-");
                        }
                    }

                    // Same remaining-anchor arithmetic as in print341_Herausziehen, counted over
                    // the full DuebelListe.
                    maxColumn = Math.Min(MainWindow.mainViewModel.DuebelListe.Count() - (i3 * maxColumnForDuebel + maxColumnForDuebel), maxColumnForDuebel);
                }
            }

            // Keeps the heading row with every row after it, so the section stays together.
            rowPullOut.KeepWith = (table.Rows.Count) - 1;
        }

        #endregion pdf druck
    }
}

#pragma warning restore 1591
