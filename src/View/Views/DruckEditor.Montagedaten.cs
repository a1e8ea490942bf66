/*
 * Builds the installation-data table for the selected anchor and adds it to the last section of a
 * MigraDoc print document. Each data row holds a translated label, a symbol, "=" and a value in
 * mm. A drawing is placed in the right-hand column, in a cell merged down beside the data rows.
 * Values come from MainWindow.mainViewModel.SelectedAnchor, and the user's choices come from ivm.
 * Several rows and notes appear only under conditions, so the counter rc tracks how many rows the
 * drawing cell still needs below it. Merged text rows for drilling, cleaning and the instruction
 * note come last.
 */
using AnchorDesign.Backend;
using AnchorDesign.View.ViewModels;
using MigraDoc.DocumentObjectModel;
using MigraDoc.DocumentObjectModel.Tables;
using MigraDoc.Rendering;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace AnchorDesign.View.Views
{
    /// <summary>
    /// Interaktionslogik für DruckEditor.xaml
    /// </summary>
    public partial class DruckEditor : Window
    {
        public static void print61_Montagedaten(Document document)
        {
            // Usable text width in points: page width minus the left and right margins.
            double width = document.LastSection.PageSetup.PageWidth.Point - document.LastSection.PageSetup.LeftMargin.Point - document.LastSection.PageSetup.RightMargin.Point;

            Table table = document.LastSection.AddTable();
            // Border visibility is taken from the shared tableVisible field, not set per table.
            table.Borders.Visible = tableVisible;
            table.TopPadding = 2;
            table.BottomPadding = 2;
            table.Format.Font.Size = 8;

            Column column = table.AddColumn();
            // Column 0 starts at 90mm only so that width2 can be read from it before it is
            // narrowed. 90mm equals the sum of columns 0 to 4 (2 + 50 + 10 + 8 + 20).
            column.Width = "90mm";
                        
            // Space left for the drawing column. For example, a 160mm usable width leaves 70mm,
            // converted to points.
            double width2 = width - column.Width.Point;

            // Column 0 is a narrow spacer and never receives content. The labels start in cell 1.
            column.Width = "2mm";
            column.Format.Alignment = ParagraphAlignment.Left;

            column = table.AddColumn();
            column.Width = "50mm";
            column.Format.Alignment = ParagraphAlignment.Left;

            column = table.AddColumn();
            column.Width = "10mm";
            column.Format.Alignment = ParagraphAlignment.Left;

            column = table.AddColumn();
            column.Width = "8mm";
            column.Format.Alignment = ParagraphAlignment.Center;

            column = table.AddColumn();
            column.Width = "20mm";
            column.Format.Alignment = ParagraphAlignment.Left;

            // AddColumn with a double takes the width in points, so the drawing column fills
            // exactly the rest of the usable width.
            column = table.AddColumn(width2);
            column.Format.Alignment = ParagraphAlignment.Center;

            Row row = table.AddRow();
            // Each data row uses the same layout: label in cell 1, symbol in cell 2, "=" in cell
            // 3, and value plus unit in cell 4. The index part of a symbol, such as min in hmin,
            // is set in the "tief" style.
            Paragraph paragraph = row.Cells[1].AddParagraph();
            paragraph.AddText(PrintLanguage["Mindestbauteildicke"].ToString());
            paragraph = row.Cells[2].AddParagraph();
            paragraph.AddText("h");
            paragraph.AddFormattedText("min", "tief");
            paragraph = row.Cells[3].AddParagraph();
            paragraph.AddText("=");
            paragraph = row.Cells[4].AddParagraph();
            paragraph.AddText(MainWindow.mainViewModel.SelectedAnchor.Av_hmin.ToString() + " " + PrintLanguage["mm"].ToString());
            // The drawing cell spans this row plus the next ten rows. Those ten rows are counted
            // by rc below.
            row.Cells[5].MergeDown = 10;
            row.VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;
            paragraph = row.Cells[5].AddParagraph();

            //Bild Montagearmatur
            string imgpath = "";

            // Anchor types 81000 and 82000 have one drawing per head shape. The head-shape ID is
            // added to the type ID to select the file. For example, a head-shape ID of 3 gives
            // Montage_81003_….
            int ankerid = ivm.SelectedAnchorType.AnkerID;
            if (ankerid == 81000 || ankerid == 82000)
            {
                ankerid += ivm.SelectedKopfform.KopfformID;
            }

            // The file suffix selects the variant. For mounting type 0, _0 is the plain drawing
            // and _1 is the drawing with a spacer (AbstandsmontageSelectedItem.ID > 0).
            if (ivm.SelectedMontageart.Id == 0)
            {
                imgpath = @"../../Images/Montage/Montage_" + ankerid.ToString() + "_0.png";
                if (ivm.AbstandsmontageSelectedItem.ID > 0)
                {
                    imgpath = @"../../Images/Montage/Montage_" + ankerid.ToString() + "_1.png";
                }   
            }
            else
            {
                // Other mounting types use _2, or _3 with a spacer. If checkImage reports the file
                // as unavailable, the path falls back to _0 or _1. The _1 fallback is not checked
                // again.
                imgpath = @"../../Images/Montage/Montage_" + ankerid.ToString() + "_2.png";
                if (!checkImage(imgpath))
                {
                    imgpath = @"../../Images/Montage/Montage_" + ankerid.ToString() + "_0.png";
                }
                if (ivm.AbstandsmontageSelectedItem.ID > 0)
                {
                    imgpath = @"../../Images/Montage/Montage_" + ankerid.ToString() + "_3.png";
                    if (!checkImage(imgpath))
                    {
                        imgpath = @"../../Images/Montage/Montage_" + ankerid.ToString() + "_1.png";
                    }
                }  
            }

            // The image bytes are embedded as a base64 string with the "base64:" prefix, which
            // MigraDoc reads as inline image data. The rendered document therefore does not depend
            // on the file path.
            MigraDoc.DocumentObjectModel.Shapes.Image img = paragraph.AddImage("base64:" + Convert.ToBase64String(LoadImage(imgpath)));
            // The width of 250 is in points. The locked aspect ratio derives the height from that
            // width.
            img.Width = 250;
            img.LockAspectRatio = true;

            // Rows still needed below the first row so that the MergeDown = 10 drawing cell has
            // rows to span. Every data row added below decreases this counter.
            int rc = 10;

            Row rowD = table.AddRow();

            rc--;
            paragraph = rowD.Cells[1].AddParagraph();
            paragraph.AddText(PrintLanguage["Bohrlochdurchmesser"].ToString());
            paragraph = rowD.Cells[2].AddParagraph();
            paragraph.AddText("d");
            paragraph.AddFormattedText("0", "tief");

            paragraph = rowD.Cells[3].AddParagraph();
            paragraph.AddText("=");
            paragraph = rowD.Cells[4].AddParagraph();
            // If an alternative drill diameter is given (greater than 0), it is printed before the
            // normal one, for example "8 / 10 mm".
            if (MainWindow.mainViewModel.SelectedAnchor.Av_d0alt > 0)
            {
                paragraph.AddText(MainWindow.mainViewModel.SelectedAnchor.Av_d0alt.ToString() + " / " + MainWindow.mainViewModel.SelectedAnchor.Av_d0.ToString() + " " + PrintLanguage["mm"].ToString());
            }
            else
            {
                paragraph.AddText(MainWindow.mainViewModel.SelectedAnchor.Av_d0.ToString() + " " + PrintLanguage["mm"].ToString());
            }


            Row rowh = table.AddRow();

            rc--;
            paragraph = rowh.Cells[1].AddParagraph();
            paragraph.AddText(PrintLanguage["Bohrlochtiefe"].ToString());
            paragraph = rowh.Cells[2].AddParagraph();
            paragraph.AddText("h");
            string h0;
            // A negative Av_h0 means no h0 value is given. The row then shows h1 instead, with
            // index 1 and the Av_h1 value.
            if (MainWindow.mainViewModel.SelectedAnchor.Av_h0 < 0)
            {
                paragraph.AddFormattedText("1", "tief");
                h0 = (MainWindow.mainViewModel.SelectedAnchor.Av_h1).ToString();
            }
            else
            {
                paragraph.AddFormattedText("0", "tief");
                h0 = (MainWindow.mainViewModel.SelectedAnchor.Av_h0).ToString();
            }
            paragraph = rowh.Cells[3].AddParagraph();
            paragraph.AddText("=");
            paragraph = rowh.Cells[4].AddParagraph();
            paragraph.AddText(h0 + " " + PrintLanguage["mm"].ToString());

            // The setting-depth row hnom is printed only for anchor types 11000, 21000, 81000 and
            // 82000.
            if (ivm.SelectedAnchorType.AnkerID == 11000 || ivm.SelectedAnchorType.AnkerID == 21000 || ivm.SelectedAnchorType.AnkerID == 81000 || ivm.SelectedAnchorType.AnkerID == 82000)
            {
                Row rowHnom = table.AddRow();

                rc--;
                paragraph = rowHnom.Cells[1].AddParagraph();
                paragraph.AddText(PrintLanguage["Setztiefe"].ToString());
                paragraph = rowHnom.Cells[2].AddParagraph();
                paragraph.AddText("h");
                paragraph.AddFormattedText("nom", "tief");

                paragraph = rowHnom.Cells[3].AddParagraph();
                paragraph.AddText("=");
                paragraph = rowHnom.Cells[4].AddParagraph();
                paragraph.AddText(MainWindow.mainViewModel.SelectedAnchor.Av_hnom.ToString() + " " + PrintLanguage["mm"].ToString());
            }

            Row rowHef = table.AddRow();

            rc--;
            paragraph = rowHef.Cells[1].AddParagraph();
            paragraph.AddText(PrintLanguage["Verankerungstiefe"].ToString());
            paragraph = rowHef.Cells[2].AddParagraph();
            paragraph.AddText("h");
            paragraph.AddFormattedText("ef", "tief");

            paragraph = rowHef.Cells[3].AddParagraph();
            paragraph.AddText("=");
            paragraph = rowHef.Cells[4].AddParagraph();
            paragraph.AddText(MainWindow.mainViewModel.SelectedAnchor.Av_hef.ToString() + " " + PrintLanguage["mm"].ToString());




            Row rowdf = table.AddRow();

            rc--;
            paragraph = rowdf.Cells[1].AddParagraph();
            paragraph.AddText(PrintLanguage["Durchgangsloch_im_Anbauteil"].ToString());
            paragraph = rowdf.Cells[2].AddParagraph();
            paragraph.AddText("d");
            paragraph.AddFormattedText("f", "tief");

            paragraph = rowdf.Cells[3].AddParagraph();
            paragraph.AddText("=");
            paragraph = rowdf.Cells[4].AddParagraph();

            // The load counts as seismic if any entry in EinwirkungenListe has
            // SelectedEinwirkung.Id equal to 1. This flag also removes diamond drilling from the
            // drilling-method list further down.
            bool seismischLoad = false;
            for (int i = 0; i < ivm.EinwirkungenListe.Count(); i++)
            {
                if (ivm.EinwirkungenListe[i].SelectedEinwirkung.Id == 1)
                {
                    seismischLoad = true;
                }
            }

            // The clearance hole diameter switches to Av_dfSeis only when the load is seismic and
            // a seismic value greater than 0 exists. Otherwise Av_df is used.
            double df = MainWindow.mainViewModel.SelectedAnchor.Av_df;
            if (seismischLoad && MainWindow.mainViewModel.SelectedAnchor.Av_dfSeis > 0)
            {
                df = MainWindow.mainViewModel.SelectedAnchor.Av_dfSeis;
            }


            paragraph.AddText(df.ToString() + " " + PrintLanguage["mm"].ToString());


            // The minimum fixture thickness row appears only when Av_tfixmin is greater than 0.
            // Two of the rows added in this block decrease rc.
            if (MainWindow.mainViewModel.SelectedAnchor.Av_tfixmin > 0)
            {
                Row rowtfix = table.AddRow();

                rc--;
                paragraph = rowtfix.Cells[1].AddParagraph();
                paragraph.AddText(PrintLanguage["Mindestanbauteildicke"].ToString());
                // A reduced value in the shared tfixminRedAlleLF field marks the label with "*)".
                // That marker is explained by the footnote row added below.
                if (tfixminRedAlleLF > 0)
                {
                    paragraph.AddText("*)");
                }
                paragraph = rowtfix.Cells[2].AddParagraph();
                paragraph.AddText("t");
                paragraph.AddFormattedText("fix,min", "tief");

                paragraph = rowtfix.Cells[3].AddParagraph();
                paragraph.AddText("=");
                paragraph = rowtfix.Cells[4].AddParagraph();
                paragraph.AddText(MainWindow.mainViewModel.SelectedAnchor.Av_tfixmin.ToString() + " " + PrintLanguage["mm"].ToString());


                if (tfixminRedAlleLF > 0)
                {
                    Row rowtfixRed = table.AddRow();

                    rc--;
                    paragraph = rowtfixRed.Cells[1].AddParagraph();
                    // The footnote text is set at 6pt so that it fits beside the tfix,red value in
                    // the 50mm label column.
                    paragraph.AddText("*) " + PrintLanguage["tfixmin_kann_reduziert_werden"].ToString() + " " + PrintLanguage["Hinweise_beachten!"].ToString());
                    paragraph.Format.Font.Size = 6;
                    paragraph = rowtfixRed.Cells[2].AddParagraph();
                    paragraph.AddText("t");
                    paragraph.AddFormattedText("fix,red", "tief");

                    paragraph = rowtfixRed.Cells[3].AddParagraph();
                    paragraph.AddText("=");
                    paragraph = rowtfixRed.Cells[4].AddParagraph();
                    paragraph.AddText(tfixminRedAlleLF.ToString() + " " + PrintLanguage["mm"].ToString());
                }
                
            }

            Row rowtfix2 = table.AddRow();

            rc--;
            paragraph = rowtfix2.Cells[1].AddParagraph();
            paragraph.AddText(PrintLanguage["erforderliche_Klemmstaerke"].ToString());
            paragraph = rowtfix2.Cells[2].AddParagraph();
            paragraph.AddText("t");
            paragraph.AddFormattedText("fix", "tief");

            paragraph = rowtfix2.Cells[3].AddParagraph();
            paragraph.AddText("=");
            paragraph = rowtfix2.Cells[4].AddParagraph();
            // Required clamping thickness is the fixture thickness, plus the spacer distance e
            // when a spacer is selected, plus Av_tvs when GapFilled is set. For example, t = 10, e
            // = 5 and tvs = 3 give 18 mm. The indented rows below list these parts.
            double tfixreq = ivm.DimtText;
            if (ivm.AbstandsmontageSelectedItem.ID > 0)
            {
                tfixreq += ivm.AbstandEText;
            }
            if (ivm.GapFilled)
            {
                tfixreq += MainWindow.mainViewModel.SelectedAnchor.Av_tvs;
            }
            paragraph.AddText(tfixreq.ToString() + " " + PrintLanguage["mm"].ToString());

            if (ivm.AbstandsmontageSelectedItem.ID > 0)
            {
                Row rowe = table.AddRow();

                rc--;
                paragraph = rowe.Cells[1].AddParagraph();
                // Indenting with a leading "- " shows this row as a part of the tfix sum above.
                paragraph.AddSpace(5);
                paragraph.AddText("- " + PrintLanguage["Abstand_der_Zwischenschicht"].ToString());
                paragraph = rowe.Cells[2].AddParagraph();
                paragraph.AddText("e");

                paragraph = rowe.Cells[3].AddParagraph();
                paragraph.AddText("=");
                paragraph = rowe.Cells[4].AddParagraph();
                paragraph.AddText(ivm.AbstandEText.ToString() + " " + PrintLanguage["mm"].ToString());
            }

            Row rowt = table.AddRow();

            rc--;
            paragraph = rowt.Cells[1].AddParagraph();
            paragraph.AddSpace(5);
            paragraph.AddText("- " + PrintLanguage["Anbauteildicke"].ToString());
            paragraph = rowt.Cells[2].AddParagraph();
            paragraph.AddText("t");

            paragraph = rowt.Cells[3].AddParagraph();
            paragraph.AddText("=");
            paragraph = rowt.Cells[4].AddParagraph();
            paragraph.AddText(ivm.DimtText.ToString() + " " + PrintLanguage["mm"].ToString());


            // The filling-disc row appears only with GapFilled. For anchor types other than 91000
            // that are not chemical anchors, the disc is printed as additional. In the else-if
            // branch, it is printed as replaced, and only when Av_tvs is greater than 0.
            if (ivm.GapFilled)
            {
                if (ivm.SelectedAnchorType.AnkerID != 91000 && !MainWindow.mainViewModel.SelectedAnchor.Type_ChemicalAnchor)
                {
                    Row rowtvs = table.AddRow();

                    rc--;
                    paragraph = rowtvs.Cells[1].AddParagraph();
                    paragraph.AddSpace(5);
                    paragraph.AddText("- " + PrintLanguage["zusaetzliche_Verfuellscheibe"].ToString());
                    paragraph = rowtvs.Cells[2].AddParagraph();
                    paragraph.AddText("t");
                    paragraph.AddFormattedText("VS", "tief");

                    paragraph = rowtvs.Cells[3].AddParagraph();
                    paragraph.AddText("=");
                    paragraph = rowtvs.Cells[4].AddParagraph();
                    paragraph.AddText(MainWindow.mainViewModel.SelectedAnchor.Av_tvs.ToString() + " " + PrintLanguage["mm"].ToString());
                }
                else if (MainWindow.mainViewModel.SelectedAnchor.Av_tvs > 0)
                {
                    Row rowtvs = table.AddRow();

                    rc--;
                    paragraph = rowtvs.Cells[1].AddParagraph();
                    paragraph.AddSpace(5);
                    paragraph.AddText("- " + PrintLanguage["ausgetauschte_Verfuellscheibe"].ToString());
                    paragraph = rowtvs.Cells[2].AddParagraph();
                    paragraph.AddText("t");
                    paragraph.AddFormattedText("VS", "tief");

                    paragraph = rowtvs.Cells[3].AddParagraph();
                    paragraph.AddText("=");
                    paragraph = rowtvs.Cells[4].AddParagraph();
                    paragraph.AddText(MainWindow.mainViewModel.SelectedAnchor.Av_tvs.ToString() + " " + PrintLanguage["mm"].ToString());
                }
            }

            // Wrench size and installation torque rows are optional and appear only for values
            // greater than 0. Torque is shown in Nm rather than mm.
            if (MainWindow.mainViewModel.SelectedAnchor.Av_SW > 0)
            {
                Row rowSW = table.AddRow();

                rc--;
                paragraph = rowSW.Cells[1].AddParagraph();
                paragraph.AddText(PrintLanguage["Schluesselweite"].ToString());
                paragraph = rowSW.Cells[2].AddParagraph();
                paragraph.AddText("SW");

                paragraph = rowSW.Cells[3].AddParagraph();
                paragraph.AddText("=");
                paragraph = rowSW.Cells[4].AddParagraph();
                paragraph.AddText(MainWindow.mainViewModel.SelectedAnchor.Av_SW.ToString() + " " + PrintLanguage["mm"].ToString());
            }

            if (MainWindow.mainViewModel.SelectedAnchor.Av_Tinst > 0)
            {
                Row rowTinst = table.AddRow();

                rc--;
                paragraph = rowTinst.Cells[1].AddParagraph();
                paragraph.AddText(PrintLanguage["Montagedrehmoment"].ToString());
                paragraph = rowTinst.Cells[2].AddParagraph();
                paragraph.AddText("T");
                paragraph.AddFormattedText("inst", "tief");

                paragraph = rowTinst.Cells[3].AddParagraph();
                paragraph.AddText("=");
                paragraph = rowTinst.Cells[4].AddParagraph();
                paragraph.AddText(MainWindow.mainViewModel.SelectedAnchor.Av_Tinst.ToString() + " " + PrintLanguage["Nm"].ToString());
            }

            // Adds empty rows until the drawing cell's ten merged rows exist. If ten or more data
            // rows were added, rc is zero or negative and no row is added.
            for (int i = 0; i < rc; i++)
            {
                table.AddRow();
            }

            // At most one note row is added. The first choice is the fire note for screws with the
            // fire option checked. Next is the deeper-setting note, when the anchor allows it and
            // the member thickness DickehText exceeds Av_hmin. Last is the back-side drilling
            // note, when DickehText is below Av_hminR.
            if (MainWindow.mainViewModel.SelectedAnchor.Type_Screw && MainWindow.mainViewModel.BrandBtChecked)
            {
                Row rowText = table.AddRow();
                // MergeRight = 4 joins cells 1 to 5, so the note text runs across the label,
                // symbol, value and drawing columns.
                rowText.Cells[1].MergeRight = 4;
                paragraph = rowText.Cells[1].AddParagraph();
                paragraph.AddText(PrintLanguage["Unter_Brandbeanspruchung_ist_im_nassen_Beton_die_Setztiefe_im_Vergleich_mit_den_angegebenen_Werten_um_mindestens_30mm_zu_erhoehen."].ToString());
                paragraph.AddText(" " + PrintLanguage["Dafuer_ist_das_Bohrloch_entsprechend_tiefer_zu_erstellen_und_die_Mindestbauteildicke_zu_kontrollieren."]);
                paragraph.AddText(" " + PrintLanguage["Die_Mindestbauteildicke_hmin_erhoeht_sich_um_diese_tiefer_gebohrte_Laenge."]);
            }
            else if (MainWindow.mainViewModel.SelectedAnchor.Property_tieferSetzen && ivm.DickehText > MainWindow.mainViewModel.SelectedAnchor.Av_hmin)
            {
                Row rowText = table.AddRow();
                rowText.Cells[1].MergeRight = 4;
                paragraph = rowText.Cells[1].AddParagraph();
                paragraph.AddText(PrintLanguage["Der_gewaehlte_Anker_kann_tiefer_gesetzt_werden_um_die_Klemmstaerke_zu_reduzieren."].ToString());
                // Only for anchor type 91000, the deeper-setting note adds the shaft length
                // condition of at least 0.5 tfix inside the fixture.
                if (ivm.SelectedAnchorType.AnkerID == 91000)
                {
                    paragraph.AddText(" " + PrintLanguage["Der_Schaft_muß_jedoch_ueber_eine_Laenge_von_mindestens_05tfix_in_das_Anbauteil_hineinragen."]);
                }
                paragraph.AddText(" " + PrintLanguage["Dafuer_ist_das_Bohrloch_entsprechend_tiefer_zu_erstellen_und_die_Mindestbauteildicke_zu_kontrollieren."]);
                paragraph.AddText(" " + PrintLanguage["Die_Mindestbauteildicke_hmin_erhoeht_sich_um_diese_tiefer_gebohrte_Laenge."]);
            }
            else if (ivm.DickehText < MainWindow.mainViewModel.SelectedAnchor.Av_hminR)
            {
                Row rowText = table.AddRow();
                rowText.Cells[1].MergeRight = 4;
                paragraph = rowText.Cells[1].AddParagraph();
                paragraph.AddText(PrintLanguage["Die_Rueckseite_des_Betonbauteils_darf_nach_dem_Bohren_nicht_beschaedigt_sein_und_ist_im_Fall_von_Durchbohrungen_mit_hochfestem_Moertel_zu_verschließen."].ToString());
            }


            Row rowBo = table.AddRow();
            rowBo.Cells[1].MergeRight = 4;
            paragraph = rowBo.Cells[1].AddParagraph();
            // The bookmark named "Bohrverfahren" gives other parts of the document a target to
            // link to for this row.
            paragraph.AddBookmark("Bohrverfahren");
            paragraph.AddText(PrintLanguage["Die_Bemessung_ist_gueltig_fuer_folgende_Bohrverfahren"].ToString());
            paragraph.AddLineBreak();
            // Drill type 1 lists only diamond drilling. Any other drill type lists hammer drilling
            // with cleaning, plus the optional methods below.
            if (MainWindow.mainViewModel.Bohrertyp == 1)
            {
                paragraph.AddText("- " + PrintLanguage["Diamantbohren"]);
            }
            else
            {
                // Suction drilling without cleaning is listed when the drill type is 2, or when
                // the anchor's Av_Autobohrer value is greater than the selected drill type.
                if (MainWindow.mainViewModel.SelectedAnchor.Av_Autobohrer > MainWindow.mainViewModel.Bohrertyp || MainWindow.mainViewModel.Bohrertyp == 2)
                {
                    paragraph.AddSpace(10);
                    paragraph.AddText("- " + PrintLanguage["Saugbohren_ohne_Reinigung"]);
                    paragraph.AddLineBreak();
                }
                paragraph.AddSpace(10);
                paragraph.AddText("- " + PrintLanguage["Bohren_mit_anschliessender_Reinigung_mit_Hammerbohrer_Druckluftbohrer_oder_Saugbohrer"]);

                // Diamond drilling is added as an extra method only if the anchor allows it, the
                // drill diameter is at least 12 mm, and the load is not seismic.
                if (MainWindow.mainViewModel.SelectedAnchor.Property_Diamantbohren && MainWindow.mainViewModel.SelectedAnchor.Av_d0 >= 12 && !seismischLoad)
                {
                    paragraph.AddLineBreak();
                    paragraph.AddSpace(10);
                    paragraph.AddText("- " + PrintLanguage["Diamantbohren"]);
                }
            }

            Row rowRe = table.AddRow();
            rowRe.Cells[1].MergeRight = 4;
            paragraph = rowRe.Cells[1].AddParagraph();
            // Cleaning method 0 allows compressed air or manual cleaning. Any other value allows
            // compressed air only.
            if (MainWindow.mainViewModel.SelectedAnchor.Av_ReingungsMethode == 0)
            {
                paragraph.AddText(PrintLanguage["Reinigung_mit_Druckluft_oder_manuelle_Reinigung_gemaeß_Montageanleitung"].ToString());
            }
            else
            {
                paragraph.AddText(PrintLanguage["Reinigung_mit_Druckluft_gemaeß_Montageanleitung"].ToString());
            }


            // The table always ends with the bold note to follow the installation instructions,
            // spanning cells 1 to 5.
            Row rowBem = table.AddRow();
            rowBem.Cells[1].MergeRight = 4;
            paragraph = rowBem.Cells[1].AddParagraph();
            paragraph.AddText(PrintLanguage["Die_Montageanleitung_ist_zu_beachten!"].ToString());
            paragraph.Format.Font.Bold = true;
        }
    }
}
