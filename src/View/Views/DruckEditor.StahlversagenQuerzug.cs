/*
 * Appends to a MigraDoc document the report section for steel failure of the fastener under shear
 * load without lever arm. It reads the shared printingEinwirkung result, ivm and
 * MainWindow.mainViewModel state and builds one table in the last section. That table holds a bold
 * title, a formula line, a header row of symbols and a row of governing values. An optional
 * geometry block follows for the "Aplus" method with bending, and, when there is more than one
 * anchor, a nested table of per-anchor loads and utilisations. The selected action Id picks the
 * ",eq" or ",fi" subscript suffix and which seismic factor cells appear, so every row applies the
 * same conditions in the same order.
 */
using System;
using System.Linq;

namespace AnchorDesign.View.Views
{
    public partial class DruckEditor
    {
		/// <summary>
		/// Adds the table to document.LastSection, so the caller must have created that section
		/// first; its page setup also fixes the usable width. Nothing is returned and the document
		/// is changed in place.
		/// </summary>
		public static void print411_StahlversagenQuerzug(MigraDoc.DocumentObjectModel.Document document)
		{
			// Usable width between the left and right margins; it sizes the last outer column and
			// sets how many anchors fit in one band of the per-anchor table.
			double breiteNachDerSeite = (double)document.LastSection.PageSetup.PageWidth - ((double)document.LastSection.PageSetup.LeftMargin) - ((double)document.LastSection.PageSetup.RightMargin);
			// Subscript suffix appended to every design symbol: Id 1 gives ",eq", Id 2 gives
			// ",fi", and any other Id leaves the symbols plain, e.g. "Ed,eq" versus "Ed".
			string suffix_eq_fi = "";
			if (printingEinwirkung.SelectedEinwirkung.Id == 1)
			{
				suffix_eq_fi = ",eq";
			}
			else if (printingEinwirkung.SelectedEinwirkung.Id == 2)
			{
				suffix_eq_fi = ",fi";
			}
			var tableWidth = breiteNachDerSeite;

			MigraDoc.DocumentObjectModel.Tables.Table table = document.LastSection.AddTable();
			table.Borders.Visible = tableVisible;
			table.TopPadding = 2;
			table.BottomPadding = 2;
			table.Format.Font.Size = 8;

			// Column 0 first serves as a scratch Unit. Setting it to 181mm yields the width left
			// after the 1mm gutter plus twelve 15mm columns (1 + 12 · 15 = 181mm), setting 15mm
			// yields the standard width in points, and only then is it fixed at 1mm.
			MigraDoc.DocumentObjectModel.Tables.Column column = table.AddColumn();
			column.Width = "181mm";
			var columnSumWidth = tableWidth - column.Width.Point;
			column.Width = "15mm";
			var normalColumnWidth = column.Width.Point;
			column.Width = "1mm";
			column.Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Left;

			// Twelve centered 15mm columns (1 to 12) take the symbol and value cells; the header
			// and value rows need at most 5 fixed + 1 + 2 + 2 optional + 2 closing = 12 of them.
			for (int j = 0; j < 12; j++)
			{
				column = table.AddColumn();
				column.Width = "15mm";
				column.Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Center;
			}
			// Column 13 absorbs the remaining width so the 14 columns add up to the usable width;
			// MergeRight = 13 on the full-width rows spans exactly these 14.
			column = table.AddColumn(columnSumWidth);

            MigraDoc.DocumentObjectModel.Tables.Row titleRow;
            MigraDoc.DocumentObjectModel.Tables.Row row;
            MigraDoc.DocumentObjectModel.Paragraph paragraph;
            MigraDoc.DocumentObjectModel.Tables.Row row2;
			// Tabellenzeile mit Überschrift über alle Duebel
			titleRow = table.AddRow();
			titleRow.Cells[0].MergeRight = 13;
			titleRow.Height = "8mm";
			titleRow.VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;
			paragraph = titleRow.Cells[0].AddParagraph();
			// The title cites annex C for Id 1 and annex D for Id 2; any other Id cites only the
			// chapter.
			if (printingEinwirkung.SelectedEinwirkung.Id == 1)
			{
				paragraph.AddText(PrintLanguage["Stahlbruch_des_Befestigungselementes"].ToString() + " - " + PrintLanguage["Querlast_ohne_Hebelarm"].ToString() + " (" + PrintLanguage["EN1992_4_2018"].ToString() + ", " + PrintLanguage["Kapitel"].ToString() + " 7.2.2.3.1 & " + PrintLanguage["Anhang"].ToString() + " C)");
			}
			else if (printingEinwirkung.SelectedEinwirkung.Id == 2)
			{
				paragraph.AddText(PrintLanguage["Stahlbruch_des_Befestigungselementes"].ToString() + " - " + PrintLanguage["Querlast_ohne_Hebelarm"].ToString() + " (" + PrintLanguage["EN1992_4_2018"].ToString() + ", " + PrintLanguage["Kapitel"].ToString() + " 7.2.2.3.1 & " + PrintLanguage["Anhang"].ToString() + " D)");
			}
			else
			{
				paragraph.AddText(PrintLanguage["Stahlbruch_des_Befestigungselementes"].ToString() + " - " + PrintLanguage["Querlast_ohne_Hebelarm"].ToString() + " (" + PrintLanguage["EN1992_4_2018"].ToString() + ", " + PrintLanguage["Kapitel"].ToString() + " 7.2.2.3.1)");
			}
			paragraph.Format.Font.Bold = true;

			// Tabellenzeile mit Formeln verschiedener Duebel
			row = table.AddRow();
			row.Cells[0].MergeRight = 13;
			paragraph = row.Cells[0].AddParagraph();

			// The formula is built from plain text plus runs in the "tief" and "hoch" styles for
			// subscripts and superscripts, and the "symbol" style for the letters g, a, d and b.
			paragraph.AddText("V");
			paragraph.AddFormattedText("Ed" + suffix_eq_fi, "tief");
			paragraph.AddText(" ≤ V");
			paragraph.AddFormattedText("Rd,s" + suffix_eq_fi, "tief");
			paragraph.AddText(" = V");
			paragraph.AddFormattedText("Rk,s" + suffix_eq_fi, "tief");
			paragraph.AddText(" / ");
			paragraph.AddFormattedText("g", "symbol");
			paragraph.AddFormattedText("M,s" + suffix_eq_fi, "tief");

			paragraph.AddSpace(10);
			paragraph.AddText(" V");
			paragraph.AddFormattedText("Rk,s" + suffix_eq_fi, "tief");
			paragraph.AddText(" = k");
			paragraph.AddFormattedText("7", "tief");
			paragraph.AddText(" · V");
			paragraph.AddFormattedText("0", "hoch");
			paragraph.AddFormattedText("Rk,s" + suffix_eq_fi, "tief");
			// The AlphaH factor enters only for CalcMethTyp "Aplus" with BoolCalcBiegung set; the
			// same test guards its formula, its header cell, its value cell and the geometry block
			// further down.
			if (printingEinwirkung.Ergebnis.CalcMethTyp == "Aplus" && printingEinwirkung.Ergebnis.BoolCalcBiegung)
			{
				paragraph.AddText(" · ");
				paragraph.AddFormattedText("a", "symbol");
				paragraph.AddFormattedText("h", "tief");
			}
			// For Id 1 the formula gains the AlphaGap and AlphaEqVs factors. When
			// SelectedSeismLeistungskat also has Id 2, it further gains the MIN{1 ; V,req / V,eq
			// (DLS)} displacement term.
			if (printingEinwirkung.SelectedEinwirkung.Id == 1)
			{
				paragraph.AddText(" · ");
				paragraph.AddFormattedText("a", "symbol");
				paragraph.AddFormattedText("gap", "tief");
				paragraph.AddText(" · ");
				paragraph.AddFormattedText("a", "symbol");
				paragraph.AddFormattedText("eq,V,s", "tief");

				if (ivm.SelectedSeismLeistungskat.Id == 2)
				{
					paragraph.AddText(" · MIN{ 1 ; ");
					paragraph.AddFormattedText("d", "symbol");
					paragraph.AddFormattedText("V,req", "tief");
					paragraph.AddText(" / ");
					paragraph.AddFormattedText("d", "symbol");
					paragraph.AddFormattedText("V,eq (DLS)", "tief");
					paragraph.AddText(" }");
				}
			}
			if (printingEinwirkung.Ergebnis.CalcMethTyp == "Aplus" && printingEinwirkung.Ergebnis.BoolCalcBiegung)
			{
				paragraph.AddSpace(10);
				paragraph.AddFormattedText("a", "symbol");
				paragraph.AddFormattedText("h", "tief");
				paragraph.AddText(" = (Min{6d ; h");
				paragraph.AddFormattedText("ef", "tief");
				paragraph.AddText("} - a");
				paragraph.AddFormattedText("3", "tief");
				paragraph.AddText(") / (e");
				paragraph.AddFormattedText("1", "tief");
				paragraph.AddText(" + MIN{6d ; h");
				paragraph.AddFormattedText("ef", "tief");
				paragraph.AddText("})");
			}

			// Tabellenzeile mit Abstand
			row = table.AddRow();
			// HeightRule Exactly keeps this 2mm spacer row from growing to fit the 8pt font.
			row.Height = "2mm";
			row.HeightRule = MigraDoc.DocumentObjectModel.Tables.RowHeightRule.Exactly;

			// Tabellenzeile mit Überschrift in verschiedenen Rows
			int columnN = 1;
			row = table.AddRow();
			paragraph = row.Cells[columnN].AddParagraph();
			row.Cells[columnN].Borders.Bottom.Visible = true;
			columnN++;
			paragraph.AddText("V");
			paragraph.AddFormattedText("h", "hoch");
			paragraph.AddFormattedText("Ed" + suffix_eq_fi, "tief");
			paragraph.AddText(" [" + PrintLanguage["kN"].ToString() + "]");

			paragraph = row.Cells[columnN].AddParagraph();
			row.Cells[columnN].Borders.Bottom.Visible = true;
			columnN++;
			paragraph.AddText("V");
			paragraph.AddFormattedText("Rd,s" + suffix_eq_fi, "tief");
			paragraph.AddText(" [" + PrintLanguage["kN"].ToString() + "]");
			
			paragraph = row.Cells[columnN].AddParagraph();
			row.Cells[columnN].Borders.Bottom.Visible = true;
			columnN++;
			paragraph.AddText("V");
			paragraph.AddFormattedText("Rk,s" + suffix_eq_fi, "tief");
			paragraph.AddText(" [" + PrintLanguage["kN"].ToString() + "]");
			
			paragraph = row.Cells[columnN].AddParagraph();
			row.Cells[columnN].Borders.Bottom.Visible = true;
			columnN++;
			paragraph.AddText("k");
			paragraph.AddFormattedText("7", "tief");

			paragraph = row.Cells[columnN].AddParagraph();
			row.Cells[columnN].Borders.Bottom.Visible = true;
			columnN++;
			paragraph.AddText("V");
			paragraph.AddFormattedText("0", "hoch");
			paragraph.AddFormattedText("Rk,s" + suffix_eq_fi, "tief");
			paragraph.AddText(" [" + PrintLanguage["kN"].ToString() + "]");
			
			if (printingEinwirkung.Ergebnis.CalcMethTyp == "Aplus" && printingEinwirkung.Ergebnis.BoolCalcBiegung)
			{
				paragraph = row.Cells[columnN].AddParagraph();
				row.Cells[columnN].Borders.Bottom.Visible = true;
				columnN++;
				paragraph.AddFormattedText("a", "symbol");
				paragraph.AddFormattedText("h", "tief");
			}
			if (printingEinwirkung.SelectedEinwirkung.Id == 1)
			{
				paragraph = row.Cells[columnN].AddParagraph();
				row.Cells[columnN].Borders.Bottom.Visible = true;
				columnN++;
				paragraph.AddFormattedText("a", "symbol");
				paragraph.AddFormattedText("gap", "tief");

				paragraph = row.Cells[columnN].AddParagraph();
				row.Cells[columnN].Borders.Bottom.Visible = true;
				columnN++;
				paragraph.AddFormattedText("a", "symbol");
				paragraph.AddFormattedText("eq,V,s", "tief");

				if (ivm.SelectedSeismLeistungskat.Id == 2)
				{
					paragraph = row.Cells[columnN].AddParagraph();
					row.Cells[columnN].Borders.Bottom.Visible = true;
					columnN++;
					paragraph.AddFormattedText("d", "symbol");
					paragraph.AddFormattedText("V,req", "tief");
					paragraph.AddText(" [" + PrintLanguage["mm"].ToString() + "]");

					paragraph = row.Cells[columnN].AddParagraph();
					row.Cells[columnN].Borders.Bottom.Visible = true;
					columnN++;
					paragraph.AddFormattedText("d", "symbol");
					paragraph.AddFormattedText("V,eq (DLS)", "tief");
					paragraph.AddText(" [" + PrintLanguage["mm"].ToString() + "]");
				}
			}
			
			paragraph = row.Cells[columnN].AddParagraph();
			row.Cells[columnN].Borders.Bottom.Visible = true;
			columnN++;
			paragraph.AddFormattedText("g", "symbol");
			paragraph.AddFormattedText("M,s" + suffix_eq_fi, "tief");

			paragraph = row.Cells[columnN].AddParagraph();
			row.Cells[columnN].Borders.Bottom.Visible = true;
			columnN++;
			paragraph.AddFormattedText("b", "symbol");
			paragraph.AddFormattedText("V,s" + suffix_eq_fi, "tief");

			// Tabellenzeile Werte alle Anker als 4. Zeile
			columnN = 1;
			row = table.AddRow();
			paragraph = row.Cells[columnN].AddParagraph();
			columnN++;
			paragraph.AddText(printingEinwirkung.Ergebnis.MaxQuerlast.ToString("0.00"));
			paragraph = row.Cells[columnN].AddParagraph();
			columnN++;
			paragraph.AddText(printingEinwirkung.Ergebnis.VRds.ToString("0.00"));
			paragraph = row.Cells[columnN].AddParagraph();
			columnN++;
			paragraph.AddText(printingEinwirkung.Ergebnis.VRks.ToString("0.00"));
			paragraph = row.Cells[columnN].AddParagraph();
			columnN++;
			// K7 is printed with one decimal, the loads and most factors with two.
			paragraph.AddText(printingEinwirkung.Ergebnis.K7.ToString("0.0"));
			paragraph = row.Cells[columnN].AddParagraph();
			columnN++;
			paragraph.AddText(printingEinwirkung.Ergebnis.V0Rks.ToString("0.00"));
			if (printingEinwirkung.Ergebnis.CalcMethTyp == "Aplus" && printingEinwirkung.Ergebnis.BoolCalcBiegung)
			{
				paragraph = row.Cells[columnN].AddParagraph();
				columnN++;
				paragraph.AddText(printingEinwirkung.Ergebnis.AlphaH.ToString("0.00"));
			}
			if (printingEinwirkung.SelectedEinwirkung.Id == 1)
			{
				paragraph = row.Cells[columnN].AddParagraph();
				columnN++;
				paragraph.AddText(printingEinwirkung.Ergebnis.AlphaGap.ToString("0.0"));
				paragraph = row.Cells[columnN].AddParagraph();
				columnN++;
				paragraph.AddText(printingEinwirkung.Ergebnis.AlphaEqVs.ToString("0.00"));

				if (ivm.SelectedSeismLeistungskat.Id == 2)
				{
					paragraph = row.Cells[columnN].AddParagraph();
					columnN++;
					paragraph.AddText(printingEinwirkung.Ergebnis.DeltaV.ToString("0.00"));
					paragraph = row.Cells[columnN].AddParagraph();
					columnN++;
					// This value is read from the selected anchor on the main view model rather
					// than from Ergebnis.
					paragraph.AddText(MainWindow.mainViewModel.SelectedAnchor.Av_deltaVeq.ToString("0.00"));
				}
			}
			paragraph = row.Cells[columnN].AddParagraph();
			columnN++;
			paragraph.AddText(printingEinwirkung.Ergebnis.GammaMsV.ToString("0.00"));
			paragraph = row.Cells[columnN].AddParagraph();
			columnN++;

			// StatusVds is printed in the "redB" style above 1 and in "blackB" otherwise. The test
			// uses the unrounded value, so 1.0004 prints as 1.000 in red, while exactly 1 stays
			// black.
			if (printingEinwirkung.Ergebnis.StatusVds > 1)
			{
				paragraph.AddFormattedText(printingEinwirkung.Ergebnis.StatusVds.ToString("0.000"), "redB");
			}
			else
			{
				paragraph.AddFormattedText(printingEinwirkung.Ergebnis.StatusVds.ToString("0.000"), "blackB");
			}
			
			// The geometry block lists the inputs of the AlphaH formula (hef, d, a3, e1) under the
			// same condition as the factor itself.
			if (printingEinwirkung.Ergebnis.CalcMethTyp == "Aplus" && printingEinwirkung.Ergebnis.BoolCalcBiegung)
			{
				// Tabellenzeile mit Abstand
				row = table.AddRow();
				row.Height = "2mm";
				row.HeightRule = MigraDoc.DocumentObjectModel.Tables.RowHeightRule.Exactly;

				// Tabellenzeile mit Überschrift in verschiedenen Rows
				columnN = 1;
				row = table.AddRow();
				paragraph = row.Cells[columnN].AddParagraph();
				row.Cells[columnN].Borders.Bottom.Visible = true;
				columnN++;
				paragraph.AddText("h");
				paragraph.AddFormattedText("ef", "tief");
				paragraph.AddText(" [" + PrintLanguage["mm"].ToString() + "]");

				paragraph = row.Cells[columnN].AddParagraph();
				row.Cells[columnN].Borders.Bottom.Visible = true;
				columnN++;
				paragraph.AddText("d");
				paragraph.AddText(" [" + PrintLanguage["mm"].ToString() + "]");

				paragraph = row.Cells[columnN].AddParagraph();
				row.Cells[columnN].Borders.Bottom.Visible = true;
				columnN++;
				paragraph.AddText("a");
				paragraph.AddFormattedText("3", "tief");
				paragraph.AddText(" [" + PrintLanguage["mm"].ToString() + "]");

				paragraph = row.Cells[columnN].AddParagraph();
				row.Cells[columnN].Borders.Bottom.Visible = true;
				columnN++;
				paragraph.AddText("e");
				paragraph.AddFormattedText("1", "tief");
				paragraph.AddText(" [" + PrintLanguage["mm"].ToString() + "]");

				// Tabellenzeile Werte alle Anker als 4. Zeile
				columnN = 1;
				row = table.AddRow();
				paragraph = row.Cells[columnN].AddParagraph();
				columnN++;
				paragraph.AddText(MainWindow.mainViewModel.SelectedAnchor.SelectedHef.ToString("0.0"));
				paragraph = row.Cells[columnN].AddParagraph();
				columnN++;
				paragraph.AddText(MainWindow.mainViewModel.SelectedAnchor.Av_dA_Bohrloch.ToString("0"));
				// a3 is A3_wert times the bore diameter, halved; e.g. A3_wert 1 with a diameter of
				// 12 gives 6.0.
				double a3_Wert = (MainWindow.mainViewModel.A3_wert * MainWindow.mainViewModel.SelectedAnchor.Av_dA_Bohrloch) / 2;
				paragraph = row.Cells[columnN].AddParagraph();
				columnN++;
				paragraph.AddText(a3_Wert.ToString("0.0"));

				// e1 adds half of DimtText to AbstandEText, e.g. 20 and 10 give 25.0.
				var e1_Wert = ivm.AbstandEText + (ivm.DimtText / 2);
				paragraph = row.Cells[columnN].AddParagraph();
				columnN++;
				paragraph.AddText(e1_Wert.ToString("0.0"));
			}

			// Tabellenzeilen mit einzelnen Ankern und Ausnutzungen
			if (MainWindow.mainViewModel.DuebelListe.Count() > 1)
			{
				// The per-anchor values go into a nested table inside one full-width row, so their
				// columns are independent of the 14 outer columns. With a single anchor this whole
				// part is skipped.
				var row3 = table.AddRow();
				row3.Cells[0].MergeRight = 13;
				MigraDoc.DocumentObjectModel.Tables.Table tableZeileWerte = row3.Cells[0].Elements.AddTable();

				// Anchors per band is how many 15mm columns fit the usable width, minus one for
				// the label column. For example, 11 fitting columns allow 10 anchors, and 23
				// anchors then need Ceiling(23 / 10) = 3 bands.
				int AnzAnkerJeZeile = (int)(breiteNachDerSeite / normalColumnWidth) - 1;
				int AnzAnkerZeilen = 0;
				AnzAnkerZeilen = (int)Math.Ceiling((double)MainWindow.mainViewModel.DuebelListe.Count() / AnzAnkerJeZeile);

				tableZeileWerte.Borders.Visible = tableVisible;
				tableZeileWerte.TopPadding = 2;
				tableZeileWerte.BottomPadding = 2;
				tableZeileWerte.Format.Font.Size = 8;
				
				int AnzAnkerProzeile = 0;
				// The loop bound is inclusive, so it creates Min(count, per band) + 1 columns:
				// column 0 for the row labels plus one per anchor in the widest band.
				for (int j = 0; j <= Math.Min(MainWindow.mainViewModel.DuebelListe.Count(), AnzAnkerJeZeile); j++)
				{
					column = tableZeileWerte.AddColumn();
					column.Width = "15mm";
					column.Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Center;
				}
				// Anchors in the current band; the first band is full unless the list is shorter
				// than a band.
				AnzAnkerProzeile = Math.Min((int)(MainWindow.mainViewModel.DuebelListe.Count()), AnzAnkerJeZeile);

				for (int i = 0; i < AnzAnkerZeilen; i++)
				{
					// Tabellenzeile mit Abstand
					row2 = tableZeileWerte.AddRow();
					row2.Height = "2mm";
					row2.HeightRule = MigraDoc.DocumentObjectModel.Tables.RowHeightRule.Exactly;
					
					// Each band has a spacer, then rows of anchor numbers, VEd and utilisation.
					// The anchor at band i, position j is read at index i · AnzAnkerJeZeile + j −
					// 1, so DuebelListe, VEdi and StatusVdsi must share one order.
					columnN = 0;
					row2 = tableZeileWerte.AddRow();
					paragraph = row2.Cells[columnN].AddParagraph();
					row2.Cells[columnN].Borders.Bottom.Visible = true;
					columnN++;
					paragraph.AddText(PrintLanguage["Anker_Nr"].ToString());
					for (int j = 1; j <= AnzAnkerProzeile; j++)
					{
						paragraph = row2.Cells[columnN].AddParagraph();
						row2.Cells[columnN].Borders.Bottom.Visible = true;
						columnN++;
						paragraph.AddText(MainWindow.mainViewModel.DuebelListe[i * AnzAnkerJeZeile + j - 1].DuebelNummer.ToString());
					}

					row2 = tableZeileWerte.AddRow();
					columnN = 0;
					paragraph = row2.Cells[columnN].AddParagraph();
					columnN++;
					paragraph.AddText("V");
					paragraph.AddFormattedText("Ed" + suffix_eq_fi, "tief");
					paragraph.AddText(" [" + PrintLanguage["kN"].ToString() + "]");
					for (int j = 1; j <= AnzAnkerProzeile; j++)
					{
						paragraph = row2.Cells[columnN].AddParagraph();
						columnN++;
						paragraph.AddText(printingEinwirkung.Ergebnis.VEdi[i * AnzAnkerJeZeile + j - 1].ToString("0.00"));
					}

					row2 = tableZeileWerte.AddRow();
					columnN = 0;
					paragraph = row2.Cells[columnN].AddParagraph();
					columnN++;
					paragraph.AddFormattedText("b", "Symbol");
					paragraph.AddFormattedText("V,s" + suffix_eq_fi, "tief");
					for (int j = 1; j <= AnzAnkerProzeile; j++)
					{
						paragraph = row2.Cells[columnN].AddParagraph();
						columnN++;
						// Positive utilisations print with three decimals, in bold when dEquals
						// matches them to the governing StatusVds; zero or negative ones print as
						// "-".
						if (printingEinwirkung.Ergebnis.StatusVdsi[i * AnzAnkerJeZeile + j - 1] > 0)
						{
							paragraph.AddText(printingEinwirkung.Ergebnis.StatusVdsi[i * AnzAnkerJeZeile + j - 1].ToString("0.000"));
							if (dEquals(printingEinwirkung.Ergebnis.StatusVdsi[i * AnzAnkerJeZeile + j - 1], printingEinwirkung.Ergebnis.StatusVds))
							{
								paragraph.Format.Font.Bold = true;
							}
						}
						else
						{
							paragraph.AddText("-");
						}
					}
					// Count left for the next band, capped at a full band: with 23 anchors and 10
					// per band it becomes 10 and then 3. After the last band it turns negative (−7
					// here), but by then the loop has ended.
					AnzAnkerProzeile = Math.Min((int)(MainWindow.mainViewModel.DuebelListe.Count() - (i * AnzAnkerJeZeile + AnzAnkerJeZeile)), AnzAnkerJeZeile);
				}
			}
			// The title is the table's first row, so setting KeepWith to the number of rows after
			// it asks MigraDoc to keep the title on the same page as the whole table.
			titleRow.KeepWith = table.Rows.Count - 1;
		}
    }
}
