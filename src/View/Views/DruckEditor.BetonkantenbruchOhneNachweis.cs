/*
 * Appends to the last section a table saying that no check is needed. The table has a bold
 * heading, whose cited annex depends on the selected action's Id, and a one-sentence reason that
 * depends on whether any edges are counted. It uses the same fourteen-column grid as the other
 * print sections. At the end its top spacer row is bound to every later row, so the renderer does
 * not split the block.
 */
using MigraDoc.DocumentObjectModel;
using MigraDoc.DocumentObjectModel.Tables;
using System;
using System.Windows;
using static MigraDoc.DocumentObjectModel.Document;
using static MigraDoc.DocumentObjectModel.ParagraphAlignment;
using static MigraDoc.DocumentObjectModel.Tables.RowAlignment;
using static MigraDoc.DocumentObjectModel.Tables.RowHeightRule;
using static MigraDoc.DocumentObjectModel.Tables.VerticalAlignment;
using static MigraDoc.DocumentObjectModel.UnitType;

namespace AnchorDesign.View.Views
{
    using static Unit;
    using static RowAlignment;
    using static RowHeightRule;
    using static UnitType;
    public partial class DruckEditor : Window
    {
        public static void print45_Betonkantenbruch_ohneNachweis(Document document)
        {
            // Usable text width in points: the last section's page width minus both margins. The
            // table is added to that same section.
            var dokumentBreite = (Double)document.LastSection.PageSetup.PageWidth - (Double)document.LastSection.PageSetup.LeftMargin - (Double)document.LastSection.PageSetup.RightMargin;

            Table table = document.LastSection.AddTable();
            table.Borders.Visible = tableVisible;
            table.TopPadding = (Unit)2;
            table.BottomPadding = (Unit)2;
            table.Format.Font.Size = (Unit)8;
            table.KeepTogether = true;

            // A 1 mm indent column and twelve 15 mm columns add up to 181 mm; the last column then
            // takes whatever text width is left.
            Column column = table.AddColumn();
            column.Width = (Unit)"1mm";
            column.Format.Alignment = ParagraphAlignment.Left;

            for (int i = 1; i <= 12; i++)
            {
                column = table.AddColumn();
                column.Width = (Unit)"15mm";
                column.Format.Alignment = ParagraphAlignment.Center;
            }

            
            column = table.AddColumn();
            column.Width = (Unit)"181mm";
            // The last column is first set to 181 mm only so that its width can be subtracted.
            // With 190 mm of text width, it ends up 9 mm wide.
            Double colMaxWidth = dokumentBreite - (Double)column.Width;
            column.Width = (Unit)colMaxWidth;

            var r1 = table.AddRow();
            // The 2 mm spacer row uses the Exactly rule, so the gap stays the same whatever the
            // font size.
            r1.Height = "2mm";
            r1.HeightRule = RowHeightRule.Exactly;

            var r2 = table.AddRow();
            // MergeRight 13 joins the first cell with the 13 cells after it, so the heading spans
            // all 14 columns.
            r2.Cells[(int)columns.C0].MergeRight = 13;
            r2.Height = "8mm";
            r2.VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;

            var p2 = r2.Cells[(int)columns.C0].AddParagraph();
            // Action Id 1 cites annex C and Id 2 cites annex D; any other Id cites only the
            // chapter.
            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
            {
                p2.AddText($"{PrintLanguage["Betonkantenbruch"]} ({PrintLanguage["EN1992_4_2018"]}, {PrintLanguage["Kapitel"]} 7.2.2.5 & {PrintLanguage["Anhang"]} C)");
            }
            else if (printingEinwirkung.SelectedEinwirkung.Id == 2)
            {
                p2.AddText($"{PrintLanguage["Betonkantenbruch"]} ({PrintLanguage["EN1992_4_2018"]}, {PrintLanguage["Kapitel"]} 7.2.2.5 & {PrintLanguage["Anhang"]} D)");
            }
            else
            {
                p2.AddText($"{PrintLanguage["Betonkantenbruch"]} ({PrintLanguage["EN1992_4_2018"]}, {PrintLanguage["Kapitel"]} 7.2.2.5)");
            }
            p2.Format.Font.Bold = true;


            var r3 = table.AddRow();
            r3.Cells[(int)columns.C0].MergeRight = 13;

            var p3 = r3.Cells[(int)columns.C0].AddParagraph();
            // With zero edges counted, the reason text refers to the edge distance; otherwise it
            // says that no shear acts toward or along an edge.
            if(MainWindow.mainViewModel.InputViewModel.AnzahlRaender == 0)
            {
                p3.AddText($"{PrintLanguage["Es_ist_kein_Nachweis_erforderlich."]} {PrintLanguage["Der_Randabstand_betraegt_in_alle_Richtungen_max10hef60d"]}");
            }
            else
            {
                 p3.AddText($"{PrintLanguage["Es_ist_kein_Nachweis_erforderlich."]} {PrintLanguage["Keine_Querkraft_wirkt_in_Richtung_Betonrand_oder_randparallel."]}");
            }

            // KeepWith counts following rows, so Rows.Count - 1 binds the spacer to every row
            // after it. Any row added after this call would not be covered.
            r1.KeepWith = table.Rows.Count - 1;

        }
    }
}
