/*
 * Appends the concrete splitting section of the report to the last section of a MigraDoc document,
 * for results where no splitting check is needed. The selected action Id sets two things: the
 * suffix added to the cr,sp subscript and the annex cited in the heading. The governing splitting
 * result then picks the explanatory sentence. All wording comes from the PrintLanguage lookup. The
 * output is one table with a spacer row, a bold heading row and a text row, and MigraDoc keeps
 * these rows together.
 */
using MigraDoc.DocumentObjectModel;
using MigraDoc.DocumentObjectModel.Shapes;
using MigraDoc.DocumentObjectModel.Tables;
using MigraDoc.Rendering;
using PdfSharp;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using AnchorDesign.Backend;
using PdfSharp.Drawing.BarCodes;
using Newtonsoft.Json.Linq;
using VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment;

namespace AnchorDesign.View.Views
{
    /// <summary>
    /// Interaktionslogik für DruckEditor.xaml
    /// </summary>
    public partial class DruckEditor : Window
    {
        /// <summary>
        /// Needs printingEinwirkung with SelectedEinwirkung and Ergebnis already filled, and a
        /// document that has at least one section, because everything is added to LastSection.
        /// </summary>
        public static void print353_Betonspalten_ohneNachweis(Document document)
        {
            // Usable text width: the page width minus the left and right margins of the last
            // section.
            Unit breite = document.LastSection.PageSetup.PageWidth - document.LastSection.PageSetup.LeftMargin - document.LastSection.PageSetup.RightMargin;

            //Unterscheidung Erdbeben und Brand varition:
            string variationEQFI = "";
            // Id 1 appends ",eq" and Id 2 appends ",fi" to the cr,sp subscript further down. Any
            // other Id leaves the suffix empty, so the subscript reads just cr,sp.
            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
            {
                variationEQFI = ",eq";
            }
            else if (printingEinwirkung.SelectedEinwirkung.Id == 2)
            {
                variationEQFI = ",fi";
            }

            Table table = document.LastSection.AddTable();
            table.Borders.Visible = tableVisible;
            table.TopPadding = 2;
            table.BottomPadding = 2;
            table.Format.Font.Size = 8;
            table.KeepTogether = true;
            // One 1 mm column plus twelve 15 mm columns gives 1 + 12 × 15 = 181 mm.
            Column column = table.AddColumn();
            column.Width = "1mm";
            column.Format.Alignment = ParagraphAlignment.Left;

            for (int i = 1; i <= 12; i++)
            {
                column = table.AddColumn();
                column.Width = "15mm";
                column.Format.Alignment = ParagraphAlignment.Center;
            }

            // The last column is first set to 181 mm only so the subtraction has a Unit to work
            // with. It then gets the remaining width, so all columns add up to the text width. For
            // example, a 250 mm text width leaves 69 mm.
            column = table.AddColumn();
            column.Width ="181mm";
            var summedWidth = breite - column.Width;
            column.Width = summedWidth;

            //Header leer:
            Row firstRow = table.AddRow();
            firstRow.Height = "2mm";
            firstRow.HeightRule = RowHeightRule.Exactly;

            Row row = table.AddRow();
            // MergeRight 13 spreads cell 0 over all 14 columns, so the heading uses the full
            // width.
            row.Cells[0].MergeRight = 13;
            row.Height = "8mm";
            row.VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;

            Paragraph paragraph = row.Cells[0].AddParagraph();

            //Nachweisart - Pruefbericht:
            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
            {
                paragraph.AddText(PrintLanguage["Betonspalten"].ToString() + " (" + PrintLanguage["EN1992_4_2018"].ToString() + ", " + PrintLanguage["Kapitel"].ToString() + " 7.2.1.7 & " + PrintLanguage["Anhang"].ToString() + " C)");
            }
            else if (printingEinwirkung.SelectedEinwirkung.Id == 2)
            {
                paragraph.AddText(PrintLanguage["Betonspalten"].ToString() + " (" + PrintLanguage["EN1992_4_2018"].ToString() + ", " + PrintLanguage["Kapitel"].ToString() + " 7.2.1.7 & " + PrintLanguage["Anhang"].ToString() + " D)");
            }
            else
            {
                paragraph.AddText(PrintLanguage["Betonspalten"].ToString() + " (" + PrintLanguage["EN1992_4_2018"].ToString() + ", " + PrintLanguage["Kapitel"].ToString() + " 7.2.1.7)");
            }
            paragraph.Format.Font.Bold = true;            

            row = table.AddRow();
            row.Cells[0].MergeRight = 13;
            paragraph = row.Cells[0].AddParagraph();
            // Condition 1 prints the edge-distance sentence and condition 2 prints the
            // reinforcement sentence. For any other value the paragraph stays empty, but the row
            // is still added.
            if (printingEinwirkung.Ergebnis.MassgSpaltenGesamt.Spalten_Bedingung == 1)
            {
                // With no edges counted, only the fixed sentence is printed and no value line
                // follows.
                if (MainWindow.mainViewModel.InputViewModel.AnzahlRaender == 0)
                { paragraph.AddText(PrintLanguage["Es_ist_kein_Nachweis_erforderlich."].ToString() + " " + PrintLanguage["Der_Randabstand_betraegt_in_alle_Richtungen_max10hef60d"].ToString()); }
                else
                {
                    // A single anchor is compared against c_cr,sp and any larger group against 1.2
                    // c_cr,sp. The same test picks the matching symbol in the value line below.
                    if (printingEinwirkung.Ergebnis.MassgSpaltenGesamt.DuebelGruppe.Count() == 1)
                    {
                        paragraph.AddText(PrintLanguage["Es_ist_kein_Nachweis_erforderlich."].ToString() + " " + PrintLanguage["Der_Randabstand_betraegt_in_alle_Richtungen_ccrsp"].ToString());
                    }
                    else
                    {
                        paragraph.AddText(PrintLanguage["Es_ist_kein_Nachweis_erforderlich."].ToString() + " " + PrintLanguage["Der_Randabstand_betraegt_in_alle_Richtungen_12ccrsp"].ToString());
                    }
                    paragraph.AddLineBreak();
                    if (printingEinwirkung.Ergebnis.MassgSpaltenGesamt.DuebelGruppe.Count() == 1)
                    {
                        paragraph.AddText("c");
                    }
                    else
                    {
                        paragraph.AddText("1,2 c");
                    }
                    // The subscript uses the "tief" style and carries the suffix. Id 1, for
                    // example, prints cr,sp,eq.
                    paragraph.AddFormattedText("cr,sp" + variationEQFI, "tief");
                    // The value is shown with two decimals in the current culture, so 187.5
                    // becomes 187.50 or 187,50.
                    paragraph.AddText(" = " + printingEinwirkung.Ergebnis.CcrspText.ToString("0.00") + " mm");
                }
            }
            else if (printingEinwirkung.Ergebnis.MassgSpaltenGesamt.Spalten_Bedingung == 2)
            {
                paragraph.AddText(PrintLanguage["Es_ist_kein_Nachweis_erforderlich."].ToString() + " " + PrintLanguage["Es_ist_eine_Bewehrung_gegen_Spalten_gemäß_EN1992-4_Kapitel_7.2.1.7_vorhanden."].ToString());
            }

            // KeepWith equals the number of rows after the spacer (2 for the three rows here).
            // This ties the spacer to every later row, so the block is not split across pages.
            firstRow.KeepWith = table.Rows.Count - 1;
        }
}
}
