/*
 * Builds two MigraDoc report tables from the static view-model state (MainWindow.mainViewModel,
 * printingEinwirkung, ivm, PrintLanguage) and appends them to the last section of the given
 * document. print212_Schnittkraefte_Dyna lists the design normal and shear forces of each anchor
 * for the action in printingEinwirkung. Next to the list it places a picture, and below it the
 * resultant tension and compression forces and concrete values. print45_Duebelkraefte splits the
 * shear loads of a FallBetonkantenbruch into a part without moment and a part from moment, each
 * with its own picture, then nests a table of the edge-failure groups for two directions. Both
 * methods read printingEinwirkung, so it must hold the action to print before either is called.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using MigraDoc.DocumentObjectModel;
using MigraDoc.DocumentObjectModel.Shapes;
using MigraDoc.DocumentObjectModel.Tables;
using MigraDoc.Rendering;

using AnchorDesign.Backend;
using AnchorDesign.View.Views;

using DataGrid = System.Windows.Controls.DataGrid;
using SelectionChangedEventArgs = System.Windows.Controls.SelectionChangedEventArgs;
using Image = MigraDoc.DocumentObjectModel.Shapes.Image;
using VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment;



namespace AnchorDesign.View.Views
{
	/// <summary>
	/// Interaktionslogik für DruckEditor.xaml
	/// </summary>
	public partial class DruckEditor: Window
	{
		/// <summary>
		/// Fills one table of 9 columns (indices 0 to 8). Columns 1 to 7 hold the anchor values.
		/// Column 8 holds a picture merged over the anchor rows and the five summary rows that
		/// follow them, and the last row then spans the full width.
		/// </summary>
		public static void print212_Schnittkraefte_Dyna(Document document)
		{
			// table 2.15
			// calc available space for table
			double widthAvailable = (document.LastSection.PageSetup.PageWidth - document.LastSection.PageSetup.LeftMargin - document.LastSection.PageSetup.RightMargin);
			// Expects the document to already contain a section; the table is appended to
			// whichever section is last.
			Table print212_table = document.LastSection.AddTable();
			print212_table.Borders.Visible = tableVisible;
			print212_table.TopPadding = 2;
			print212_table.BottomPadding = 2;
			print212_table.Format.Font.Size = 8;

			// Six 15 mm value columns are added, although only cells 2 to 7 receive values.
			int layers_max = 6; // assumed max number of 6 layers
			Column column = print212_table.AddColumn();
			// The 105 mm set here equals the fixed widths that follow (1 + 14 + 6 × 15 = 105 mm),
			// so widthLeft is exactly what remains of the text width for the picture column. The
			// width is then overwritten with the real 1 mm.
			column.Width = "105mm";
			double widthLeft = widthAvailable - column.Width;
			column.Width = "1mm"; column.Format.Alignment = ParagraphAlignment.Left;
			column = print212_table.AddColumn();
			column.Width = "14mm"; column.Format.Alignment = ParagraphAlignment.Center;
			for (int i = 0; i < layers_max; i++)
			{
				column = print212_table.AddColumn();
				column.Width = "15mm"; column.Format.Alignment = ParagraphAlignment.Center;
			}
			// Giving the last column widthLeft makes all columns together as wide as the space
			// between the margins.
			column = print212_table.AddColumn(widthLeft);
			column.Format.Alignment = ParagraphAlignment.Center;

			Row row11 = print212_table.AddRow();
			// Cell 0 stays empty in every anchor row; it is the narrow 1 mm spacer column.
			Paragraph print212 = row11.Cells[1].AddParagraph(); print212.AddText(PrintLanguage["Anker_Nr"].ToString());
			// The part after the base letter is added with the document style "tief", and the unit
			// goes on a second line in brackets.
			print212 = row11.Cells[2].AddParagraph(); print212.AddText("N"); print212.AddFormattedText("z,Ed,min", "tief"); print212.AddLineBreak(); print212.AddText(" [" + PrintLanguage["kN"].ToString() + "]");
			print212 = row11.Cells[3].AddParagraph(); print212.AddText("N"); print212.AddFormattedText("z,Ed,max", "tief"); print212.AddLineBreak(); print212.AddText(" [" + PrintLanguage["kN"].ToString() + "]");
			print212 = row11.Cells[4].AddParagraph(); print212.AddText("V"); print212.AddFormattedText("x,Ed,min", "tief"); print212.AddLineBreak(); print212.AddText(" [" + PrintLanguage["kN"].ToString() + "]");
			print212 = row11.Cells[5].AddParagraph(); print212.AddText("V"); print212.AddFormattedText("x,Ed,max", "tief"); print212.AddLineBreak(); print212.AddText(" [" + PrintLanguage["kN"].ToString() + "]");
			print212 = row11.Cells[6].AddParagraph(); print212.AddText("V"); print212.AddFormattedText("y,Ed,min", "tief"); print212.AddLineBreak(); print212.AddText(" [" + PrintLanguage["kN"].ToString() + "]");
			print212 = row11.Cells[7].AddParagraph(); print212.AddText("V"); print212.AddFormattedText("y,Ed,max", "tief"); print212.AddLineBreak(); print212.AddText(" [" + PrintLanguage["kN"].ToString() + "]");

			// dynamic Image height choice depending on number of anchors
			double heightImage = 12 * 11;
			// The picture height is 132 points for up to three anchors and 96 + 12 per anchor
			// above that, e.g. 4 anchors give 144 and 6 give 168. Both formulas give 132 at three
			// anchors, so the height has no jump.
			if (MainWindow.mainViewModel.DuebelListe.Count() > 3)
			{
				heightImage = 96 + (MainWindow.mainViewModel.DuebelListe.Count() * 12);
			}

			// Merges over the anchor rows plus five more rows. These are the note or blank row,
			// the two resultant rows, and two rows of either branch below, which leaves row32 with
			// MergeRight 8 free to start below the picture.
			row11.Cells[8].MergeDown = MainWindow.mainViewModel.DuebelListe.Count() + 5;
			row11.VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;
			// The bookmark name carries printingEinwirkung.Id so that each printed action gets a
			// distinct bookmark.
			print212 = row11.Cells[8].AddParagraph(); print212.AddBookmark("DubSchnittkraefte" + printingEinwirkung.Id);
			// The picture is requested 20 points narrower than the column and embedded as a base64
			// image string, which MigraDoc accepts with the "base64:" prefix.
			Image imgDruckzone = print212.AddImage("base64:" + Convert.ToBase64String(getPictureDruckzone(0, widthLeft - 20, heightImage)));
			if (ivm.SelectedAnkerPlatte.Id != 30000 && ivm.SelectedAnkerPlatte.Id > 0)
			{
				// Fits the picture into its box by comparing aspect ratios. For a 300 × 150 plate
				// (ratio 2) in a 200 × 132 box (ratio about 1.52), the width is fixed to 200 and
				// the locked ratio sets the height to 100. A narrower plate fixes the height
				// instead.
				if (((double)ivm.DimxText / (double)ivm.DimyText) > ((widthLeft - 20) / heightImage))
				{ imgDruckzone.Width = widthLeft - 20; }
				else { imgDruckzone.Height = heightImage; }
				imgDruckzone.LockAspectRatio = true;
			}

			bool StabQ = false;
			// One row per entry of DuebelListe in list order; each value comes from that anchor's
			// entry for printingEinwirkung.Id.
			for (int i = 0; i < MainWindow.mainViewModel.DuebelListe.Count(); i++)
			{
				Row row = print212_table.AddRow();
				print212 = row.Cells[1].AddParagraph(); print212.AddText(MainWindow.mainViewModel.DuebelListe.ElementAt(i).DuebelNummer.ToString());
				// Cell 2 is filled from NElod and cell 3 from Nzd, each with three decimals.
				print212 = row.Cells[2].AddParagraph(); print212.AddText(MainWindow.mainViewModel.DuebelListe.ElementAt(i).GetEinwirkungDuebelByID(printingEinwirkung.Id).NElod.ToString("0.000"));
				print212 = row.Cells[3].AddParagraph(); print212.AddText(MainWindow.mainViewModel.DuebelListe.ElementAt(i).GetEinwirkungDuebelByID(printingEinwirkung.Id).Nzd.ToString("0.000"));
				print212 = row.Cells[4].AddParagraph(); print212.AddText(MainWindow.mainViewModel.DuebelListe.ElementAt(i).GetEinwirkungDuebelByID(printingEinwirkung.Id).VxdMin.ToString("0.000"));
				print212 = row.Cells[5].AddParagraph(); print212.AddText(MainWindow.mainViewModel.DuebelListe.ElementAt(i).GetEinwirkungDuebelByID(printingEinwirkung.Id).Vxd.ToString("0.000"));
				print212 = row.Cells[6].AddParagraph(); print212.AddText(MainWindow.mainViewModel.DuebelListe.ElementAt(i).GetEinwirkungDuebelByID(printingEinwirkung.Id).VydMin.ToString("0.000"));
				print212 = row.Cells[7].AddParagraph(); print212.AddText(MainWindow.mainViewModel.DuebelListe.ElementAt(i).GetEinwirkungDuebelByID(printingEinwirkung.Id).Vyd.ToString("0.000"));
			}

			//*) Definition wird je nach Berücksichtigung von Notlagen dargestellt / oder wird bereits in der Navigation darauf aufmerksam gemacht

			if (StabQ & MainWindow.mainViewModel.InputViewModel.AbstandsmontageSelectedItem.ID == 4)
			{
				// Whichever branch runs adds exactly one row, so the row count that MergeDown
				// above relies on stays the same.
				Row zwrow = print212_table.AddRow();
				// MergeRight 7 spans cells 0 to 7 and stops before the merged picture column.
				zwrow.Cells[0].MergeRight = 7;
				print212 = zwrow.Cells[0].AddParagraph(); print212.AddText("*) " + PrintLanguage["Drucklast_wirkt_auf_Huelse_Anker_frei_von_Druckspannungen"].ToString());
				print212.Format.Font.Size = 6;
				zwrow.Height = 12;
			}
			else if (StabQ & MainWindow.mainViewModel.InputViewModel.AbstandsmontageSelectedItem.ID == 3)
			{
				Row zwrow = print212_table.AddRow();
				zwrow.Cells[0].MergeRight = 7;
				print212 = zwrow.Cells[0].AddParagraph(); print212.AddText("*) " + PrintLanguage["druckbeanspruchter_Anker"].ToString());
				print212.Format.Font.Size = 6;
				zwrow.Height = 12;
			}
			else
			{
				// A blank 12-point row takes the place of the note row.
				print212_table.AddRow().Height = 12;
			}

			Row row1 = print212_table.AddRow();
			row1.Cells[0].MergeRight = 7;
			print212 = row1.Cells[0].AddParagraph();
			// The format "0.000 " ends in a literal space, so the unit follows with a gap, e.g.
			// "12.345 kN".
			print212.AddText(PrintLanguage["resultierende_Zugkraft"].ToString() + ": " + printingEinwirkung.Ergebnis.SummeZuglast.ToString("0.000 ") + PrintLanguage["kN"].ToString());
			print212.AddTab();
			// The custom format places a literal " / " between the two coordinates, giving e.g.
			// "40.00 / 25.50".
			print212.AddText(PrintLanguage["im_Punkt_xy"].ToString() + ": " + printingEinwirkung.Ergebnis.SchwerpunktZuglast[0].ToString("0.00 / ") + printingEinwirkung.Ergebnis.SchwerpunktZuglast[1].ToString("0.00"));

			Row row2 = print212_table.AddRow();
			row2.Cells[0].MergeRight = 7;
			print212 = row2.Cells[0].AddParagraph();
			print212.AddText(PrintLanguage["resultierende_Druckkraft"].ToString() + ": " + printingEinwirkung.Ergebnis.SummeDrucklast.ToString("0.000 ") + PrintLanguage["kN"].ToString());
			print212.AddTab();
			print212.AddText(PrintLanguage["im_Punkt_xy"].ToString() + ": " + printingEinwirkung.Ergebnis.SchwerpunktDrucklast[0].ToString("0.00 / ") + printingEinwirkung.Ergebnis.SchwerpunktDrucklast[1].ToString("0.00"));

			// Both branches add rows that the picture merge counts on: this one adds two rows
			// under the merge plus the full-width row32, and the else branch adds two rows.
			if (printingEinwirkung.SelectedEinwirkungAnker.Id != 2)
			{
				Row row31 = print212_table.AddRow();
				row31.Cells[0].MergeRight = 7;
				print212 = row31.Cells[0].AddParagraph();

				if (!(StabQ & (MainWindow.mainViewModel.InputViewModel.AbstandsmontageSelectedItem.ID == 4 | MainWindow.mainViewModel.InputViewModel.AbstandsmontageSelectedItem.ID == 3)))
				{
					// In .NET numeric formats the "‰" character multiplies the value by 1000, so a
					// stored strain of 0.0035 prints as "3.500 ‰".
					print212.AddText(PrintLanguage["maximale_Betonstauchung"].ToString() + ": " + printingEinwirkung.Ergebnis.Betondehnung_max.ToString("0.000 ‰"));
				}

				// This row is added even when its text is left out, keeping the row count fixed
				// below the merged picture.
				Row row3 = print212_table.AddRow();
				row3.Cells[0].MergeRight = 7;
				print212 = row3.Cells[0].AddParagraph();
				if (!(StabQ & (MainWindow.mainViewModel.InputViewModel.AbstandsmontageSelectedItem.ID == 4 | MainWindow.mainViewModel.InputViewModel.AbstandsmontageSelectedItem.ID == 3)))
				{
					print212.AddText(PrintLanguage["maximale_Betondruckspannung"].ToString() + ": " + printingEinwirkung.Ergebnis.Druckspannung_max.ToString("0.00 ") + PrintLanguage["Nmm2"].ToString());
				}

				Row row32 = print212_table.AddRow();
				// MergeRight 8 reaches the picture column. This works because the picture merge
				// ends on the row above.
				row32.Cells[0].MergeRight = 8;
				print212 = row32.Cells[0].AddParagraph();
				// Chooses between two wordings of the calculation assumption, depending on whether
				// LanglochTbVisible is Visible.
				if (MainWindow.mainViewModel.LanglochTbVisible == Visibility.Visible)
				{
					print212.AddText(PrintLanguage["Die_Ermittlung_der_Ankerkraefte_erfolgt_unter_der_Annahme_dass_die_Ankerplatte_unter_den_Einwirkungen_eben_bleibt_und_Anker_mittig"].ToString());
				}
				else
				{
					print212.AddText(PrintLanguage["Die_Ermittlung_der_Ankerkraefte_erfolgt_unter_der_Annahme_dass_die_Ankerplatte_unter_den_Einwirkungen_eben_bleibt."].ToString());
				}

			}
			else
			{
				// A blank row followed by the note row gives two rows here, matching row31 and
				// row3 for the picture merge.
				print212_table.AddRow();
				Row zeile = print212_table.AddRow();
				zeile.Cells[0].MergeRight = 7;
				print212 = zeile.Cells[0].AddParagraph(); print212.AddText(PrintLanguage["Die_Ankerkraefte_wurden_durch_den_Anwender_ermittelt."].ToString());
			}

		}
		/// <summary>
		/// Fills an 8-column outer table (indices 0 to 7) in two blocks, one for loads without
		/// moment and one for loads from moment. Each block has a title row, a header and one row
		/// per entry, with its picture merged over cells 4 to 7. A last row carries a nested
		/// 12-column table of edge-failure groups.
		/// </summary>
		public static void print45_Duebelkraefte(Document document, FallBetonkantenbruch fallBetonkantenbruch)
		{
			// table 4.5
			double widthPossible = (document.LastSection.PageSetup.PageWidth - document.LastSection.PageSetup.LeftMargin - document.LastSection.PageSetup.RightMargin);
			Table print45_table = document.LastSection.AddTable();
			print45_table.Borders.Visible = tableVisible;
			print45_table.TopPadding = 2;
			print45_table.BottomPadding = 2;
			print45_table.Format.Font.Size = 8;

			int layers_max = 5;
			Column column = print45_table.AddColumn();
			column.Width = "120mm";
			// The 120 mm equals the fixed columns that follow (5 + 15 + 5 × 20 = 120 mm), so
			// widthLeft is the remaining text width for the last column.
			double widthLeft = widthPossible - column.Width;
			column.Width = "5mm"; column.Format.Alignment = ParagraphAlignment.Left;
			column = print45_table.AddColumn();
			column.Width = "15mm"; column.Format.Alignment = ParagraphAlignment.Center;

			for (int i = 0; i < layers_max; i++)
			{
				column = print45_table.AddColumn();
				column.Width = "20mm"; column.Format.Alignment = ParagraphAlignment.Center;
			}
			column = print45_table.AddColumn(widthLeft);
			column.Format.Alignment = ParagraphAlignment.Center;

			// A 12-point spacer row is placed first; KeepWith at the end starts at row10 and
			// leaves this row out.
			print45_table.AddRow().Height = 12;
			Row row10 = print45_table.AddRow();
			row10.Cells[1].MergeRight = 2;
			Paragraph print45 = row10.Cells[1].AddParagraph();
			print45.AddText("Querlasten ohne Moment in SP verschoben");
			row10.Cells[4].MergeRight = 3; print45 = row10.Cells[4].AddParagraph();
			// For this block Mzd is printed as a fixed 0, and the load point comes from
			// VerschiebungDlx and VerschiebungDly.
			print45.AddText("Vxd: " + printingEinwirkung.Vxd.ToString("0.000") + "  kN / " + "Vyd: " + printingEinwirkung.Vyd.ToString("0.000") + "  kN / " + "Mzd: " + " 0" +
									   " kNm\n");
			print45.AddText("Lastangriffspunkt(x,y): (" + MainWindow.mainViewModel.VerschiebungDlx.ToString() + ", " + MainWindow.mainViewModel.VerschiebungDly.ToString() + ")");


			Row row11 = print45_table.AddRow();
			print45 = row11.Cells[1].AddParagraph(); print45.AddText(PrintLanguage["Anker_Nr"].ToString());
			print45 = row11.Cells[2].AddParagraph(); print45.AddText("V"); print45.AddFormattedText("x,Ed", "tief"); print45.AddLineBreak(); print45.AddText(" [" + PrintLanguage["kN"].ToString() + "]");
			print45 = row11.Cells[3].AddParagraph(); print45.AddText("V"); print45.AddFormattedText("y,Ed", "tief"); print45.AddLineBreak(); print45.AddText(" [" + PrintLanguage["kN"].ToString() + "]");
			// Both lists are sorted ascending by the element at index 2, the value printed as the
			// anchor number. This keeps rows in anchor order and lets the i-th entry of each list
			// describe the same anchor.
			var ges_Q_SP_ohne_Moment = fallBetonkantenbruch.Querlasten_V_Rand.OrderBy(oq => oq.ElementAt(2));
			var Q_aus_Mom = fallBetonkantenbruch.Querlasten_M.OrderBy(om => om.ElementAt(2));

			row11.Cells[4].MergeRight = 3;
			// The picture merges down over DuebelListe.Count() rows, while the rows below are
			// counted from Querlasten_V_Rand.
			row11.Cells[4].MergeDown = MainWindow.mainViewModel.DuebelListe.Count();
			double heightImage = 100;
			if (MainWindow.mainViewModel.DuebelListe.Count() > 3)
			{
				// The height stays at 100 points until 15 + 12 per anchor exceeds it: 7 anchors
				// give 99, which is raised to 100, and 8 anchors give 111.
				heightImage = Math.Max(100, 15 + (MainWindow.mainViewModel.DuebelListe.Count() * 12));
			}
			row11.VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;
			print45 = row11.Cells[4].AddParagraph();
			// The letter "V" passed to getPictureBKB selects the picture for this block, and "M"
			// is passed for the moment block.
			Image imageOL = print45.AddImage("base64:" + Convert.ToBase64String(getPictureBKB(0, widthLeft - 20, heightImage, fallBetonkantenbruch, "V")));
			if (ivm.SelectedAnkerPlatte.Id != 30000 && ivm.SelectedAnkerPlatte.Id > 0)
			{
				// This fit uses a box 30 points narrower than the column, while the picture is
				// requested 20 points narrower.
				if (((double)ivm.DimxText / (double)ivm.DimyText) > ((widthLeft - 30) / heightImage))
				{ imageOL.Width = widthLeft - 30; }
				else { imageOL.Height = heightImage; }
				imageOL.LockAspectRatio = true;
			}

			// One row per entry of Querlasten_V_Rand, showing index 2 as the anchor number and
			// indices 0 and 1 as Vx and Vy.
			for (int i = 0; i < fallBetonkantenbruch.Querlasten_V_Rand.Count(); i++)
			{
				Row row_ = print45_table.AddRow();
				print45 = row_.Cells[1].AddParagraph(); print45.AddText(ges_Q_SP_ohne_Moment.ElementAt(i)[2].ToString());
				print45 = row_.Cells[2].AddParagraph(); print45.AddText(ges_Q_SP_ohne_Moment.ElementAt(i)[0].ToString("0.000"));
				print45 = row_.Cells[3].AddParagraph(); print45.AddText(ges_Q_SP_ohne_Moment.ElementAt(i)[1].ToString("0.000"));
			}

			// print querlasten nur aus Moment
			Row row12 = print45_table.AddRow();
			row12.Cells[1].MergeRight = 2;
			print45 = row12.Cells[1].AddParagraph();
			print45.AddText("Querlasten nur aus Moment\n (MzEd oder exzentrische Anordnung)");
			row12.Cells[4].MergeRight = 3; print45 = row12.Cells[4].AddParagraph();
			// Here Vxd and Vyd are printed as fixed zeros and only MzdSP is taken from
			// printingEinwirkung.
			print45.AddText("Vxd: 0 kN / " + "Vyd: 0 kN / " + "Mzd:" + printingEinwirkung.MzdSP.ToString("0.000") + "kNm\n");
			print45.AddText("Lastangriffspunkt(x,y): (" + MainWindow.mainViewModel.VerschiebungDlx.ToString() + ", " + MainWindow.mainViewModel.VerschiebungDly.ToString() + ")");

			// row12 is reused for the header row that follows the title row.
			row12 = print45_table.AddRow();
			print45 = row12.Cells[1].AddParagraph(); print45.AddText(PrintLanguage["Anker_Nr"].ToString());
			print45 = row12.Cells[2].AddParagraph(); print45.AddText("V"); print45.AddFormattedText("x,Ed", "tief"); print45.AddLineBreak(); print45.AddText(" [" + PrintLanguage["kN"].ToString() + "]");
			print45 = row12.Cells[3].AddParagraph(); print45.AddText("V"); print45.AddFormattedText("y,Ed", "tief"); print45.AddLineBreak(); print45.AddText(" [" + PrintLanguage["kN"].ToString() + "]");
			row12.Cells[4].MergeRight = 3;
			row12.Cells[4].MergeDown = MainWindow.mainViewModel.DuebelListe.Count();
			heightImage = 100;
			if (MainWindow.mainViewModel.DuebelListe.Count() > 3)
			{
				heightImage = Math.Max(100, 15 + (MainWindow.mainViewModel.DuebelListe.Count() * 12));
			}
			row12.VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;
			print45 = row12.Cells[4].AddParagraph();
			Image imageMom = print45.AddImage("base64:" + Convert.ToBase64String(getPictureBKB(0, widthLeft - 20, heightImage, fallBetonkantenbruch, "M")));

			if (ivm.SelectedAnkerPlatte.Id != 30000 && ivm.SelectedAnkerPlatte.Id > 0)
			{
				if (((double)ivm.DimxText / (double)ivm.DimyText) > ((widthLeft - 30) / heightImage))
				{ imageMom.Width = widthLeft - 30; }
				else { imageMom.Height = heightImage; }
				imageMom.LockAspectRatio = true;
			}

			// The loop bound is taken from Querlasten_V_Rand, so Q_aus_Mom needs at least as many
			// entries, or ElementAt throws ArgumentOutOfRangeException.
			for (int i = 0; i < fallBetonkantenbruch.Querlasten_V_Rand.Count(); i++)
			{
				Row row = print45_table.AddRow();
				// The anchor number is read from the first sorted list; this is valid because both
				// lists share the same sort key.
				print45 = row.Cells[1].AddParagraph(); print45.AddText(ges_Q_SP_ohne_Moment.ElementAt(i)[2].ToString());
				print45 = row.Cells[2].AddParagraph(); print45.AddText(Q_aus_Mom.ElementAt(i)[0].ToString("0.000"));
				print45 = row.Cells[3].AddParagraph(); print45.AddText(Q_aus_Mom.ElementAt(i)[1].ToString("0.000"));
			}

			// Berechnungsergebnisse tabel 4.8 - 4.9  -->  Betonkantenbruchwerte
			Row row4 = print45_table.AddRow();
			row4.Cells[0].MergeRight = 7;
			// The nested table sits in a cell merged across all eight outer columns.
			Table print45_bkb = row4.Cells[0].Elements.AddTable();


			print45_bkb.Borders.Visible = tableVisible;
			print45_bkb.TopPadding = 2;
			print45_bkb.BottomPadding = 2;
			print45_bkb.Format.Font.Size = 8;

			layers_max = 4;
			column = print45_bkb.AddColumn();
			// The fixed columns below add up to 2 + 15 + 4 × 18 + 8 + 4 × 18 = 169 mm, and the
			// last column gets the text width minus 171 mm.
			column.Width = "171mm";
			widthLeft = widthPossible - column.Width;
			column.Width = "2mm"; column.Format.Alignment = ParagraphAlignment.Left;
			column = print45_bkb.AddColumn();
			column.Width = "15mm"; column.Format.Alignment = ParagraphAlignment.Center;
			for (int i = 0; i < layers_max; i++)
			{
				column = print45_bkb.AddColumn();
				column.Width = "18mm"; column.Format.Alignment = ParagraphAlignment.Center;
			}
			// The 8 mm column at index 6 separates the Richtung 1 block (cells 1 to 5) from the
			// Richtung 2 block (cells 7 to 11).
			column = print45_bkb.AddColumn();
			column.Width = "8mm"; column.Format.Alignment = ParagraphAlignment.Center;
			for (int i = 0; i < layers_max; i++)
			{
				column = print45_bkb.AddColumn();
				column.Width = "18mm"; column.Format.Alignment = ParagraphAlignment.Center;
			}
			column = print45_bkb.AddColumn(widthLeft);
			column.Format.Alignment = ParagraphAlignment.Center;

			print45_bkb.AddRow();
			Row row41 = print45_bkb.AddRow();
			print45 = row41.Cells[1].AddParagraph();
			// With layers_max at 4, cells 1 to 5 merge for Richtung 1, and 3 + layers_max = 7
			// starts the matching merge over cells 7 to 11.
			row41.Cells[1].MergeRight = layers_max;
			print45.AddText("Richtung 1");
			row41.Cells[3 + layers_max].MergeRight = layers_max;
			print45 = row41.Cells[3 + layers_max].AddParagraph();
			print45.AddText("Richtung 2");

			Row row42 = print45_bkb.AddRow();
			print45 = row42.Cells[1].AddParagraph(); print45.AddText(PrintLanguage["Gruppe"].ToString());
			print45 = row42.Cells[2].AddParagraph(); print45.AddText("Q senkrecht zum Rand");
			print45 = row42.Cells[3].AddParagraph(); print45.AddText("Q parallel zum Rand");
			print45 = row42.Cells[4].AddParagraph(); print45.AddText("Moment");
			print45 = row42.Cells[5].AddParagraph(); print45.AddText("V");
			print45 = row42.Cells[7].AddParagraph(); print45.AddText(PrintLanguage["Gruppe"].ToString());
			print45 = row42.Cells[8].AddParagraph(); print45.AddText("Q senkrecht zum Rand");
			print45 = row42.Cells[9].AddParagraph(); print45.AddText("Q parallel zum Rand");
			print45 = row42.Cells[10].AddParagraph(); print45.AddText("Moment");
			print45 = row42.Cells[11].AddParagraph(); print45.AddText("V");

			// One row per edge-failure group, numbered from 1 in list order, with direction 1
			// values on the left and direction 2 on the right.
			for (int i = 0; i < fallBetonkantenbruch.Betonkantenbrueche.Count(); i++)
			{
				Row row43 = print45_bkb.AddRow();
				print45 = row43.Cells[1].AddParagraph(); print45.AddText((i + 1).ToString());
				print45 = row43.Cells[2].AddParagraph(); print45.AddText(fallBetonkantenbruch.Betonkantenbrueche[i].SumQskr1.ToString("0.00#"));
				print45 = row43.Cells[3].AddParagraph(); print45.AddText(fallBetonkantenbruch.Betonkantenbrueche[i].SumQpar1.ToString("0.00#"));
				print45 = row43.Cells[4].AddParagraph(); print45.AddText(fallBetonkantenbruch.Betonkantenbrueche[i].Moment1.ToString("0.00#"));
				print45 = row43.Cells[5].AddParagraph();
				// V is the vector sum of the parallel and perpendicular shear sums, e.g. 4 and 3
				// give 5.
				double tmp = Math.Sqrt(Math.Pow(fallBetonkantenbruch.Betonkantenbrueche[i].SumQpar1, 2) + Math.Pow(fallBetonkantenbruch.Betonkantenbrueche[i].SumQskr1, 2));
				// "0.00#" shows two or three decimals, so 5 prints as "5.00" and 1.2345 as
				// "1.235".
				print45.AddText(tmp.ToString("0.00#"));
				print45 = row43.Cells[3 + layers_max].AddParagraph(); print45.AddText((i + 1).ToString());
				print45 = row43.Cells[4 + layers_max].AddParagraph(); print45.AddText(fallBetonkantenbruch.Betonkantenbrueche[i].SumQskr2.ToString("0.00#"));
				print45 = row43.Cells[5 + layers_max].AddParagraph(); print45.AddText(fallBetonkantenbruch.Betonkantenbrueche[i].SumQpar2.ToString("0.00#"));
				print45 = row43.Cells[6 + layers_max].AddParagraph(); print45.AddText(fallBetonkantenbruch.Betonkantenbrueche[i].Moment2.ToString("0.00#"));
				print45 = row43.Cells[7 + layers_max].AddParagraph();
				tmp = Math.Sqrt(Math.Pow(fallBetonkantenbruch.Betonkantenbrueche[i].SumQpar2, 2) + Math.Pow(fallBetonkantenbruch.Betonkantenbrueche[i].SumQskr2, 2));
				print45.AddText(tmp.ToString("0.00#"));
			}

			Row row44 = print45_bkb.AddRow();
			// The legend row splits into cells 0 to 4, 5 to 7 and 8 to 11, covering all 12
			// columns.
			row44.Cells[0].MergeRight = 4;
			print45 = row44.Cells[0].AddParagraph(); print45.AddText("V = SQRT(SumQskr^2 + SumQpar^2)");
			row44.Cells[5].MergeRight = 2;
			print45 = row44.Cells[5].AddParagraph(); print45.AddText("ev = M / V");
			row44.Cells[8].MergeRight = 3;
			print45 = row44.Cells[8].AddParagraph(); print45.AddText("alphaV = Atan(sumQpar/sumQskr)");

			// Reads Rows.Count only after every row exists. With three entries the outer table has
			// 12 rows, so KeepWith is 10 and keeps row10 with rows 2 to 11, which holds everything
			// after the spacer row on one page.
			row10.KeepWith = print45_table.Rows.Count - 2;
		}
	}
}
