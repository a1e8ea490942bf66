/*
 * Builds the anchor-plate section of the printed report as a MigraDoc table and supplies geometry
 * helpers for hole outlines. print62_Ankerplatte appends one outer table to the document's last
 * section: a heading with the plate dimensions, then a list of anchor coordinates beside a picture
 * of the attached part. It continues with either a profile block or load-point coordinates and,
 * unless the plate Id is 30000, a block on the clearance hole and the annular gap with notes. It
 * reads input through the static ivm and MainWindow.mainViewModel and translates every label
 * through PrintLanguage, so these must be filled before printing. createHole, distPunktGerade and
 * dEquals are static helpers, and RB_benutzerGrafik_Click toggles a graphic option.
 */
using AnchorDesign.Backend;
using AnchorDesign.View.ViewModels;
using MigraDoc.DocumentObjectModel;
using MigraDoc.DocumentObjectModel.Tables;
using MigraDoc.Rendering;
using Newtonsoft.Json;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Resources;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Media3D;
using VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment;


namespace AnchorDesign.View.Views
{
    /// <summary>
    /// Interaction logic for DruckEditor.xaml
    /// </summary>
    public partial class DruckEditor
    {
        /// <summary>
        /// Appends the table to document.LastSection, so a section must already exist. The number
        /// of rows, and with it the row span of the picture cell, depends on the anchor count, the
        /// profile series and the plate Id.
        /// </summary>
        public static void print62_Ankerplatte(Document document)
        {
            //Seitenbreite verfügbar:
            double usableWidth = document.LastSection.PageSetup.PageWidth - document.LastSection.PageSetup.LeftMargin - document.LastSection.PageSetup.RightMargin;

            // Sizes are MigraDoc units; a Unit used as a double gives points, which is how
            // usableWidth and restWidth are computed.
            Table tb_Platte = document.LastSection.AddTable();
            // tableVisible decides whether the full grid is drawn; the bottom borders set on
            // single cells below are shown either way.
            tb_Platte.Borders.Visible = tableVisible;
            tb_Platte.TopPadding = 2;
            tb_Platte.BottomPadding = 2;
            tb_Platte.Format.Font.Size = 8.0;

            Column x1 = tb_Platte.AddColumn();
            x1.Width = "48mm";
            // restWidth is taken while the first column is still 48mm, the sum of the five narrow
            // columns (2+15+15+15+1). The sixth column added last therefore fills exactly the
            // remaining page width, and this column is then reset to its real 2mm.
            double restWidth = usableWidth - x1.Width;
            x1.Width = "2mm";
            x1.Format.Alignment = ParagraphAlignment.Left;
            x1 = tb_Platte.AddColumn();
            x1.Width = "15mm";
            x1.Format.Alignment = ParagraphAlignment.Center;
            x1 = tb_Platte.AddColumn();
            x1.Width = "15mm";
            x1.Format.Alignment = ParagraphAlignment.Center;
            x1 = tb_Platte.AddColumn();
            x1.Width = "15mm";
            x1.Format.Alignment = ParagraphAlignment.Center;
            x1 = tb_Platte.AddColumn();
            x1.Width = "1mm";
            x1.Format.Alignment = ParagraphAlignment.Left;
            x1 = tb_Platte.AddColumn(restWidth);
            x1.Format.Alignment = ParagraphAlignment.Center;

            // A 2mm spacer row of exact height; at the end its KeepWith is set so the whole table
            // stays on one page.
            Row zr = tb_Platte.AddRow();
            zr.Height = "2mm";
            zr.HeightRule = RowHeightRule.Exactly;
            Row zt = tb_Platte.AddRow();
            // The heading spans columns 0 to 3, while column 5 of the same row holds a nested
            // table with the plate dimensions.
            zt.Cells[0].MergeRight = 3;
            zt.Height = "8mm";
            zt.VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;
            Paragraph par0 = zt.Cells[0].AddParagraph();
            par0.AddText(PrintLanguage["Ankerkoordinaten"].ToString());
            // Places a bookmark named Ankerplatte on the heading, so the section can be targeted
            // by that name.
            par0.AddBookmark("Ankerplatte");
            par0.Format.Font.Bold = true;
            // The nested table is 50+80 = 130mm wide, with labels right-aligned against
            // left-aligned values.
            Table tableAD = zt.Cells[5].Elements.AddTable();
            tableAD.Borders.Visible = tableVisible;
            tableAD.Format.Font.Size = 8.0;

            x1 = tableAD.AddColumn();
            x1.Width = "50mm";
            x1.Format.Alignment = ParagraphAlignment.Right;
            x1 = tableAD.AddColumn();
            x1.Width = "80mm";
            x1.Format.Alignment = ParagraphAlignment.Left;

            Row rowAD = tableAD.AddRow();
            rowAD.VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;
            par0 = rowAD.Cells[0].AddParagraph();
            par0.AddText(PrintLanguage["Ankerplatte"].ToString());
            par0.Format.Font.Bold = true;
            par0 = rowAD.Cells[1].AddParagraph();
            // The plate Id picks the label: 20000 prints two values as d / t, 60000 prints three
            // as da / di / t, and any other Id prints x / y / t. The format 0.# drops a zero
            // decimal, so 200 prints as 200 and 12.5 as 12.5.
            if (ivm.SelectedAnkerPlatte.Id == 20000)
            {
                par0.AddText("d / t = ");
                par0.AddText(ivm.DimxText.ToString("0.#")+" / "+ivm.DimtText.ToString("0.#") + " " + PrintLanguage["mm"].ToString());
            }
            else if (ivm.SelectedAnkerPlatte.Id == 60000)
            {
                par0.AddText("da / di / t = ");
                par0.AddText(ivm.DimxText.ToString("0.#") + " / " + ivm.DimyText.ToString("0.#") + " / " + ivm.DimtText.ToString("0.#") + " " + PrintLanguage["mm"].ToString());
            }
            else
            {
                par0.AddText("x / y / t = ");
                par0.AddText(ivm.DimxText.ToString("0.#") + " / " + ivm.DimyText.ToString("0.#") + " / " + ivm.DimtText.ToString("0.#") + " " + PrintLanguage["mm"].ToString());
            }


            //Neue Zeile innerhalb der Tabelle
            Row zae = tb_Platte.AddRow();
            // Column headers for the coordinate list. The bottom borders on cells 1 to 3 underline
            // them, and the line breaks put the unit in brackets under x and y.
            par0 = zae.Cells[1].AddParagraph();
            zae.Cells[1].Borders.Bottom.Visible = true;
            par0.AddText(PrintLanguage["Anker_Nr"].ToString());
            par0.AddLineBreak();
            zae.Cells[2].Borders.Bottom.Visible = true;
            par0 = zae.Cells[2].AddParagraph();
            par0.AddText("x");
            par0.AddLineBreak();
            //Mehrere Zeilen innerhalb einer Zeile
            par0.AddText("[" + PrintLanguage["mm"].ToString() + "]");
            zae.Cells[3].Borders.Bottom.Visible = true;
            par0 = zae.Cells[3].AddParagraph();
            par0.AddText("y");
            par0.AddLineBreak();
            //Mehrere Zeilen innerhalb einer Zeile
            par0.AddText("[" + PrintLanguage["mm"].ToString() + "]");


            // Höhe des Anbauteilbilds
            double heightAnbauteilbild = (Unit)"90mm";
            // Paper format Id 0 gives the picture 108mm of height instead of 90mm; the cast turns
            // the Unit into points for the ratio test below.
            if (MainWindow.mainViewModel.SelectedPapierFormat.Id == 0)
            {
                heightAnbauteilbild = (Unit)"108mm";
            }
            // wenn durch ZRM noch Spalte dazukommt
            int zrzahl = 3;
            // zrzahl counts the rows below the anchor list that the picture cell must also cover.
            // With neither Id it is 3: the empty row, the profile row and the hole row. Series
            // 1000 swaps the one profile row for three coordinate rows (+2), and plate 30000 drops
            // the hole row (-1).
            if (ivm.SelectedProfilreihe.Id == 1000)
            {
                zrzahl = zrzahl + 2;
            }
            if (ivm.SelectedAnkerPlatte.Id == 30000)
            {
                zrzahl = zrzahl - 1;
            }
            // With 4 anchors and neither Id, MergeDown is 4+3 = 7, covering the four anchor rows,
            // the empty row, the profile row and the hole row. It ends just above the spacer and
            // the full-width note row, which also spans column 5 and must not overlap the merge.
            zae.Cells[5].MergeDown = MainWindow.mainViewModel.DuebelListe.Count() + zrzahl;

            zae.VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;
            par0 = zae.Cells[5].AddParagraph();

            // The picture is rendered to bytes and embedded as a base64 string. It is requested 30
            // points narrower than its column, which leaves a margin.
            MigraDoc.DocumentObjectModel.Shapes.Image anbauteilbild = par0.AddImage("base64:" + Convert.ToBase64String(getPictureAnbauteil(0, restWidth - 30, heightAnbauteilbild)));
            if (ivm.SelectedAnkerPlatte.Id != 30000 && ivm.SelectedAnkerPlatte.Id > 0)
            {
                // Fits the picture to its box by the plate's aspect ratio. Take a box 300 points
                // wide and about 255 high (90mm), a ratio of about 1.18: a 300 by 200 plate (ratio
                // 1.5) is limited by width, while a 200 by 300 plate is limited by height. Plate
                // 30000 and Ids of 0 or less keep the image's own size.
                if (ivm.DimxText / ivm.DimyText > ((restWidth - 30) / (heightAnbauteilbild)))
                {
                    anbauteilbild.Width = restWidth - 30;
                }
                else
                {
                    anbauteilbild.Height = heightAnbauteilbild;
                }
                anbauteilbild.LockAspectRatio = true;
            }
            //neue Zeile

            for (int i = 0; i < MainWindow.mainViewModel.DuebelListe.Count(); i++)
            {
                // One row per anchor, in DuebelListe order. x is the 3D X coordinate and y is the
                // negated 3D Z, so a position with Z = -75 prints y = 75.0.
                Row zaehl = tb_Platte.AddRow();
                par0 = zaehl.Cells[1].AddParagraph();
                par0.AddText((MainWindow.mainViewModel.DuebelListe[i].DuebelNummer).ToString());
                par0 = zaehl.Cells[2].AddParagraph();
                par0.AddText((MainWindow.mainViewModel.DuebelListe[i].MyPosition.X).ToString("0.0"));
                par0 = zaehl.Cells[3].AddParagraph();
                double dYii = -1 * MainWindow.mainViewModel.DuebelListe[i].MyPosition.Z;

                par0.AddText((dYii).ToString("0.0"));
            }

            //weitere Zeile für Bezeichnung Profil
            Row zu = tb_Platte.AddRow();
            // Wenn nicht ZRM, dann Bezeichnung Profil und weitere Profindimensionen
            if (ivm.SelectedProfilreihe.Id != 1000)
            {
                // Outside series 1000 the profile block is a nested four-column table (22+6+4+13 =
                // 45mm: label, symbol, equals sign, value). It sits in cells 0 to 3, merged to
                // 47mm.
                Row zzh = tb_Platte.AddRow();

                zzh.Cells[0].MergeRight = 3;
                zzh.VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Bottom;
                Table tableLL = zzh.Cells[0].Elements.AddTable();
                tableLL.Borders.Visible = tableVisible;
                tableLL.TopPadding = 2;
                tableLL.BottomPadding = 2;
                tableLL.Format.Font.Size = 8.0;

                x1 = tableLL.AddColumn();
                x1.Width = "22mm";
                x1.Format.Alignment = ParagraphAlignment.Left;
                x1 = tableLL.AddColumn();
                x1.Width = "6mm";
                x1.Format.Alignment = ParagraphAlignment.Left;
                x1 = tableLL.AddColumn();
                x1.Width = "4mm";
                x1.Format.Alignment = ParagraphAlignment.Left;
                x1 = tableLL.AddColumn();
                x1.Width = "13mm";
                x1.Format.Alignment = ParagraphAlignment.Left;

                Row ZeL = tableLL.AddRow();
                ZeL.Height = "8mm";
                ZeL.VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;
                par0 = ZeL.Cells[0].AddParagraph();

                string ZeLbez = "";
                // Maps the profile series Id to a PrintLanguage key, with several Ids sharing one
                // key. An Id not listed leaves the key empty, so no name is printed; the check
                // below runs before the lookup.
                switch (ivm.SelectedProfilreihe.Id)
                {
                    case 2000:
                    case 3000:
                    case 4000:
                    case 5000:
                        {
                            ZeLbez = "I_Profile";
                            break;
                        }
                    case 6000:
                    case 7000:
                    case 8000:
                        {
                            ZeLbez = "H_Profile";
                            break;
                        }
                    case 9000:
                        {
                            ZeLbez = "U_Profile";
                            break;
                        }
                    case 10000:
                        {
                            ZeLbez = "T_Profile";
                            break;
                        }
                    case 11000:
                        {
                            ZeLbez = "Z_Profile";
                            break;
                        }
                    case 12000:
                        {
                            ZeLbez = "L_Profile";
                            break;
                        }
                    case 12100:
                        {
                            ZeLbez = "Winkelprofil";
                            break;
                        }
                    case 13000:
                        {
                            ZeLbez = "X_Profile";
                            break;
                        }
                    case 14000:
                        {
                            ZeLbez = "Rundstahl";
                            break;
                        }
                    case 15000:
                        {
                            ZeLbez = "Vierkantstahl";
                            break;
                        }
                    case 16000:
                        {
                            ZeLbez = "Rechteckstahl";
                            break;
                        }
                    case 17000:
                        {
                            ZeLbez = "Doppelflachstahl";
                            break;
                        }
                    case 18000:
                        {
                            ZeLbez = "Stahlrohr";
                            break;
                        }
                    case 19000:
                        {
                            ZeLbez = "Vierkantrohr";
                            break;
                        }
                    case 20000:
                        {
                            ZeLbez = "Rechteckrohr";
                            break;
                        }
                    default:
                        {
                            ZeLbez = "";
                            break;
                        }
                }
                if (ZeLbez != "")
                {
                    par0.AddText(PrintLanguage[ZeLbez].ToString());
                }
                par0.Format.Font.Bold = true;
                // The designation spans the symbol, equals and value columns. A user-defined
                // profile prints the translated word instead of a catalogue designation.
                ZeL.Cells[1].MergeRight = 2;
                ZeL.VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;
                par0 = ZeL.Cells[1].AddParagraph();
                if (ivm.ProfilUserChecked)
                {
                    par0.AddText(PrintLanguage["benutzerdefiniert"].ToString());
                }
                else
                {
                    par0.AddText(ivm.SelectedProfildimension.Bezeichnung.ToString());
                }

                //Neue Zeile innerhalb der Tabelle
                Row zup = tableLL.AddRow();
                par0 = zup.Cells[0].AddParagraph();
                par0.AddText(PrintLanguage["Hoehe"].ToString());
                par0 = zup.Cells[1].AddParagraph();
                par0.AddText("h");
                par0 = zup.Cells[2].AddParagraph();
                par0.AddText("=");
                par0 = zup.Cells[3].AddParagraph();
                // Height, width and both thickness rows take the user's values when
                // ProfilUserChecked is set, and otherwise those of the selected catalogue
                // dimension.
                if (ivm.ProfilUserChecked)
                {
                    par0.AddText(ivm.UserProfilhoehe.ToString() + " " + PrintLanguage["mm"].ToString());
                }
                else
                {
                    par0.AddText(ivm.SelectedProfildimension.Hoehe.ToString() + " " + PrintLanguage["mm"].ToString());
                }

                // Neue Zeile innerhalb der Tabelle
                zup = tableLL.AddRow();
                par0 = zup.Cells[0].AddParagraph();
                par0.AddText(PrintLanguage["Breite"].ToString());
                par0 = zup.Cells[1].AddParagraph();
                par0.AddText("b");
                par0 = zup.Cells[2].AddParagraph();
                par0.AddText("=");
                par0 = zup.Cells[3].AddParagraph();
                if (ivm.ProfilUserChecked)
                {
                    par0.AddText(ivm.UserProfilbreite.ToString() + " " + PrintLanguage["mm"].ToString());
                }
                else
                {
                    par0.AddText(ivm.SelectedProfildimension.Breite.ToString() + " " + PrintLanguage["mm"].ToString());
                }

                // The web-thickness row is only added when the chosen value is above 0, so a value
                // of 0 leaves it out. The flange row below follows the same rule.
                if ((ivm.ProfilUserChecked ? ivm.UserProfilStegdicke : ivm.SelectedProfildimension.Stegdicke) > 0)
                {
                    // Neue Zeile innerhalb der Tabelle
                    zup = tableLL.AddRow();
                    par0 = zup.Cells[0].AddParagraph();
                    par0.AddText(PrintLanguage["Stegdicke"].ToString());
                    par0 = zup.Cells[1].AddParagraph();
                    par0.AddText("t");
                    par0 = zup.Cells[2].AddParagraph();
                    par0.AddText("=");
                    par0 = zup.Cells[3].AddParagraph();
                    if (ivm.ProfilUserChecked)
                    {
                        par0.AddText(ivm.UserProfilStegdicke.ToString() + " " + PrintLanguage["mm"].ToString());
                    }
                    else
                    {
                        par0.AddText(ivm.SelectedProfildimension.Stegdicke.ToString() + " " + PrintLanguage["mm"].ToString());
                    }
                }

                if ((ivm.ProfilUserChecked ? ivm.UserProfilFlanschdicke : ivm.SelectedProfildimension.Flanschdicke) > 0)
                {
                    // Neue Zeile innerhalb der Tabelle
                    zup = tableLL.AddRow();
                    par0 = zup.Cells[0].AddParagraph();
                    par0.AddText(PrintLanguage["Flanschdicke"].ToString());
                    par0 = zup.Cells[1].AddParagraph();
                    par0.AddText("t");
                    // The f is added in the style named tief, so the symbol reads t followed by a
                    // styled f; the other symbol suffixes use the same style.
                    par0.AddFormattedText("f", "tief");
                    par0 = zup.Cells[2].AddParagraph();
                    par0.AddText("=");
                    par0 = zup.Cells[3].AddParagraph();
                    if (ivm.ProfilUserChecked)
                    {
                        par0.AddText(ivm.UserProfilFlanschdicke.ToString() + " " + PrintLanguage["mm"].ToString());
                    }
                    else
                    {
                        par0.AddText(ivm.SelectedProfildimension.Flanschdicke.ToString() + " " + PrintLanguage["mm"].ToString());
                    }
                }
                // Neue Zeile innerhalb der Tabelle
                zu = tableLL.AddRow();
                par0 = zu.Cells[0].AddParagraph();
                par0.AddText(PrintLanguage["Drehwinkel"].ToString());
                par0 = zu.Cells[1].AddParagraph();
                // The letter j in the Symbol font prints as the Greek phi, the symbol shown beside
                // the Drehwinkel label.
                par0.AddFormattedText("j", "Symbol");
                par0 = zu.Cells[2].AddParagraph();
                par0.AddText("=");
                par0 = zu.Cells[3].AddParagraph();
                // The angle comes from WinkelProfilUser and is printed with a degree sign for
                // catalogue and user profiles alike.
                par0.AddText(ivm.WinkelProfilUser.ToString()+ "°");


                // Neue Zeile innerhalb der Tabelle
                zu = tableLL.AddRow();
                // The Lastangriff label spans this row and the next, so one label stands beside
                // both the ex and ey values.
                zu.Cells[0].MergeDown =  1;
                par0 = zu.Cells[0].AddParagraph();
                par0.AddText(PrintLanguage["Lastangriff"].ToString());
                par0 = zu.Cells[1].AddParagraph();
                par0.AddText("e");
                par0.AddFormattedText("x", "tief");
                par0 = zu.Cells[2].AddParagraph();
                par0.AddText("=");
                par0 = zu.Cells[3].AddParagraph();
                par0.AddText(ivm.ExzentricXText.ToString() + " " + PrintLanguage["mm"].ToString());

                zu = tableLL.AddRow();
                par0 = zu.Cells[1].AddParagraph();
                par0.AddText("e");
                par0.AddFormattedText("y","tief");
                par0 = zu.Cells[2].AddParagraph();
                par0.AddText("=");
                par0 = zu.Cells[3].AddParagraph();
                par0.AddText(ivm.ExzentricYText.ToString() + " " + PrintLanguage["mm"].ToString());

            }
            else
            {
                //Wenn ZRM, dann Überschrift "Koordinaten Lastangriffspunkt"
                Row zs = tb_Platte.AddRow();
                // Series 1000 gets three outer-table rows instead: a heading, a header row for x
                // and y in mm, and one row of load-point coordinates. This matches the +2 in
                // zrzahl.
                zs.Cells[0].MergeRight = 3;
                zs.Height = "8mm";
                zs.VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;
                par0 = zs.Cells[0].AddParagraph();
                par0.AddText(PrintLanguage["Koordinaten_Lastangriffspunkt"].ToString());
                par0.Format.Font.Bold = true;
                //neue Zeile
                Row zae2 = tb_Platte.AddRow();
                par0 = zae2.Cells[1].AddParagraph();
                zae2.Cells[1].Borders.Bottom.Visible = true;
                par0.AddText("e");
                par0.AddLineBreak();
                zae2.Cells[2].Borders.Bottom.Visible = true;
                par0 = zae2.Cells[2].AddParagraph();
                par0.AddText("x");
                par0.AddLineBreak();
                //Mehrere Zeilen innerhalb einer Zeile
                par0.AddText("[" + PrintLanguage["mm"].ToString() + "]");
                zae2.Cells[3].Borders.Bottom.Visible = true;
                par0 = zae2.Cells[3].AddParagraph();
                par0.AddText("y");
                par0.AddLineBreak();
                //Mehrere Zeilen innerhalb einer Zeile
                par0.AddText("[" + PrintLanguage["mm"].ToString() + "]");

                //neue Zeile
                Row ZaeWer = tb_Platte.AddRow();
                par0 = ZaeWer.Cells[2].AddParagraph();
                // Printed with 0.#, while the profile block above prints the same values with
                // default formatting.
                par0.AddText(ivm.ExzentricXText.ToString("0.#"));
                par0 = ZaeWer.Cells[3].AddParagraph();
                par0.AddText(ivm.ExzentricYText.ToString("0.#"));

            }

            // Plate Id 30000 skips the hole and annular-gap block and its notes, matching the -1
            // in zrzahl.
            if (ivm.SelectedAnkerPlatte.Id != 30000)
            {
                Row DgLoch = tb_Platte.AddRow();
                DgLoch.Cells[0].MergeRight = 3;
                DgLoch.VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Bottom;
                // Nested three-column table (15+8+20 = 43mm) placed in the merged cells 0 to 3.
                Table tableDgLAnb = DgLoch.Cells[0].Elements.AddTable();
                tableDgLAnb.Borders.Visible = tableVisible;
                tableDgLAnb.TopPadding = 2;
                tableDgLAnb.BottomPadding = 2;
                tableDgLAnb.Format.Font.Size = 8.0;

                x1 = tableDgLAnb.AddColumn();
                x1.Width = "15mm";
                x1.Format.Alignment = ParagraphAlignment.Left;
                x1 = tableDgLAnb.AddColumn();
                x1.Width = "8mm";
                x1.Format.Alignment = ParagraphAlignment.Center;
                x1 = tableDgLAnb.AddColumn();
                x1.Width = "20mm";
                x1.Format.Alignment = ParagraphAlignment.Left;

                Row ZeDg = tableDgLAnb.AddRow();
                ZeDg.Cells[0].MergeRight = 2;
                ZeDg.Height = "8mm";
                ZeDg.VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;
                par0 = ZeDg.Cells[0].AddParagraph();
                par0.AddText(PrintLanguage["Durchgangsloch_im_Anbauteil"].ToString());
                par0.Format.Font.Bold = true;

                ZeDg = tableDgLAnb.AddRow();
                par0 = ZeDg.Cells[0].AddParagraph();
                par0.AddText("d");
                par0.AddFormattedText("f", "tief");
                par0 = ZeDg.Cells[1].AddParagraph();
                par0.AddText("=");
                par0 = ZeDg.Cells[2].AddParagraph();
                bool seisLFvorhanden = false;
                // If any entry in EinwirkungenListe has Einwirkung Id 1, the seismic hole diameter
                // is used when it is above 0. For example, with Av_df 14 and Av_dfSeis 12 the row
                // shows 12; with Av_dfSeis 0 it falls back to 14.
                for (int i = 0; i < ivm.EinwirkungenListe.Count(); i++)
                {
                    if (ivm.EinwirkungenListe[i].SelectedEinwirkung.Id == 1)
                    {
                        seisLFvorhanden = true;
                    }
                }
                double ergRundloch = MainWindow.mainViewModel.SelectedAnchor.Av_df;
                if (seisLFvorhanden == true && MainWindow.mainViewModel.SelectedAnchor.Av_dfSeis > 0)
                {
                    ergRundloch = MainWindow.mainViewModel.SelectedAnchor.Av_dfSeis;
                }
                // The double is appended with default formatting, so the decimal separator follows
                // the current culture.
                par0.AddText(ergRundloch +  " " + PrintLanguage["mm"].ToString());

                // Es kann zusätzlich der Durchmesser gewählt werden:
                if (ivm.DfUserChecked == true && MainWindow.mainViewModel.DurchmesserRundloch != ergRundloch)
                {
                    // A chosen diameter gets its own row only when the user asked for one and it
                    // differs from the assessed value; an equal value would only repeat the row
                    // above.
                    ZeDg = tableDgLAnb.AddRow();
                    par0 = ZeDg.Cells[0].AddParagraph();
                    par0.AddText("d");
                    par0.AddFormattedText("f", "tief");
                    par0.AddFormattedText("," + PrintLanguage["gewaehlt"].ToString(), "tief");
                    par0 = ZeDg.Cells[1].AddParagraph();
                    par0.AddText("=");
                    par0 = ZeDg.Cells[2].AddParagraph();
                    par0.AddText(MainWindow.mainViewModel.DurchmesserRundloch + " " + PrintLanguage["mm"].ToString());
                }

                // The long-hole row appears whenever the long-hole input is visible in the main
                // window. Its suffix marks the value as chosen when DflUserChecked is set.
                if (MainWindow.mainViewModel.LanglochTbVisible == System.Windows.Visibility.Visible)
                {
                    // wenn Langloch
                    ZeDg = tableDgLAnb.AddRow();
                    par0 = ZeDg.Cells[0].AddParagraph();
                    par0.AddText("d");
                    par0.AddFormattedText("fL", "tief");
                    if (ivm.DflUserChecked == true)
                    {
                        par0.AddFormattedText("," + PrintLanguage["gewaehlt"].ToString(), "tief");
                    }
                    par0 = ZeDg.Cells[1].AddParagraph();
                    par0.AddText("=");
                    par0 = ZeDg.Cells[2].AddParagraph();
                    par0.AddText(MainWindow.mainViewModel.LaengeLangloch + " " + PrintLanguage["mm"].ToString());
                }
                // Ringspalt
                ZeDg = tableDgLAnb.AddRow();
                ZeDg.Cells[0].MergeRight = 2;
                par0 = ZeDg.Cells[0].AddParagraph();
                par0.AddText(PrintLanguage["Ringspalt"].ToString()+": ");
                // The gap row reports filled or not filled. A filled gap also gets the long-hole
                // note when GapLLfilled is false.
                if (ivm.GapFilled)
                {
                    par0.AddText(PrintLanguage["verfuellt"].ToString());
                    if (ivm.GapLLfilled == false)
                    {
                        par0.AddText(" (" + PrintLanguage["LL_unverfuellt"].ToString() + ")");
                    }
                }
                else
                {
                    par0.AddText(PrintLanguage["nicht_verfuellt"].ToString());
                }

                Row zMu = tb_Platte.AddRow();
                zMu.Height = "2mm";
                zMu.HeightRule = RowHeightRule.Exactly;

                // Full-width note row spanning all six columns, which is why the picture's
                // MergeDown stops above it. A chosen diameter larger than the assessed one gets
                // the two cover-plate sentences; otherwise an unfilled gap gets its note;
                // otherwise the paragraph stays empty.
                Row zAlh = tb_Platte.AddRow();
                zAlh.Cells[0].MergeRight = 5;
                par0 = zAlh.Cells[0].AddParagraph();

                if (MainWindow.mainViewModel.DurchmesserRundloch > ergRundloch)
                {
                    par0.AddText( PrintLanguage["Der_gewaehlte_Durchmesser_df_des_Durchgangslochs_im_Anbauteil_entspricht_nicht_den_Vorgaben_in_der_Bewertung."].ToString() + " ");
                    par0.AddText( PrintLanguage["Ein_Metallblech_welches_das_Loch_vollstaendig_abdeckt_und_mindestens_die_uebliche_Auflageflaeche_der_Uscheibe_auf_dem_Anbauteil_hat_soll_zusaetzlich_verwendet_werden…"].ToString());
                }
                else if (ivm.GapFilled == false)
                {
                    par0.AddText( PrintLanguage["Entspricht_der_Durchmesser_df_der_Durchgangsloecher_im_Anbauteil_nicht_den_Vorgaben_in_der_Bewertung"].ToString());
                }

                // Filling instructions appear only for anchors that are not rebar and only when
                // the gap is filled. The text depends on the mounting type for chemical anchors,
                // and on thread size and anchor type for the others.
                if (MainWindow.mainViewModel.SelectedAnchor.Type_Rebar == false && ivm.GapFilled)
                {
                    Row zta = tb_Platte.AddRow();
                    zta.Cells[0].MergeRight = 5;
                    par0 = zta.Cells[0].AddParagraph();

                    if (MainWindow.mainViewModel.SelectedAnchor.Type_ChemicalAnchor)
                    {
                        // For chemical anchors, mounting type Id 0 gets the text about mortar
                        // coming out during screwing-in plus the filling-washer alternative. Any
                        // other mounting type gets only the filling-washer text.
                        if (ivm.SelectedMontageart.Id == 0)
                        {
                            par0.AddText( PrintLanguage["Der_Ringspalt_wird_direkt_beim_Eindrehen_der_Ankerstange_durch_austretenden_Moertel_vollstaendig_verfuellt."].ToString());
                            par0.AddText( " "+PrintLanguage["Alternativ_kann_ein_verfuellter_Ringspalt_mit_einer_Verfuellscheibe_hergestellt_werden..."].ToString());
                        }
                        else
                        {
                            par0.AddText( PrintLanguage["Ein_verfuellter_Ringspalt_kann_mit_einer_Verfuellscheibe_hergestellt_werden_die_dann_anstatt..."].ToString());
                        }

                        par0.AddText( " " + PrintLanguage["Zur_Verfuellung_ist_ein_hochfester_Moertel_mit_Druckfestigkeit_40_zu_verwenden."].ToString() + " " + PrintLanguage["(VMZ_VMH_oder_VMUplus)"].ToString()+"");
                    }
                    else
                    {
                        // Threads of 24 and up take the text that names the extra 6mm; smaller
                        // threads take the other filling-washer text.
                        if (MainWindow.mainViewModel.SelectedAnchor.Av_MGewinde >= 24)
                        {
                            par0.AddText( PrintLanguage["Ein_verfuellter_Ringspalt_kann_mit_einer_Verfuellscheibe_hergestellt_werden_die_zusaetzlich_6mm"].ToString());
                        }
                        else
                        {
                            par0.AddText( PrintLanguage["Ein_verfuellter_Ringspalt_kann_mit_einer_Verfuellscheibe_hergestellt_werden_die_zusaetzlich..."].ToString());
                        }
                        // Anchor type 31000 takes the mortar text with strength 50, and all others
                        // the text with strength 40.
                        if (ivm.SelectedAnchorType.AnkerID == 31000)
                        {
                            par0.AddText( " " + PrintLanguage["Zur_Verfuellung_ist_ein_hochfester_Moertel_mit_Druckfestigkeit_50_zu_verwenden."].ToString() + " " + PrintLanguage["(VMZ_VMH_oder_VMUplus)"].ToString() + "");
                        }
                        else
                        {
                            par0.AddText( " " + PrintLanguage["Zur_Verfuellung_ist_ein_hochfester_Moertel_mit_Druckfestigkeit_40_zu_verwenden."].ToString() + " " + PrintLanguage["(VMZ_VMH_oder_VMUplus)"].ToString() + "");
                        }
                    }
                    if (MainWindow.mainViewModel.LanglochTbVisible == System.Windows.Visibility.Visible && ivm.GapLLfilled==true)
                    {
                        par0.AddText( " " + PrintLanguage["ttRingspalt7"].ToString());
                    }
                    // A spacer mounting with an ID above 1 appends, on a new line, the note about
                    // the extra effort of filling the gap later.
                    if (ivm.AbstandsmontageSelectedItem.ID > 1)
                    {
                        par0.AddLineBreak();
                        par0.AddText(" " + PrintLanguage["Bei_dieser_Art_der_Abstandsmontage_ist_eine_nachtraegliche_Verfuellung_des_Ringspaltes_nur_unter_erhoehtem_Montageaufwand_moeglich."].ToString());
                    }
                }
            }

            // KeepWith on the first spacer row is the number of rows after it, so the table is not
            // split across pages.
            int zuza = tb_Platte.Rows.Count - 1;
            zr.KeepWith = zuza;
        }

        /// <summary>
        /// Returns sectorAnzahl outline points of a hole centred on the origin. Equal sizes give a
        /// circle of diameter holeX; otherwise the outline is a slot of overall size holeX by
        /// holeY, made of two half circles pushed apart along the longer axis. Points start at (0,
        /// r) and step by -360/sectorAnzahl degrees, so the second point has a negative x. A
        /// sectorAnzahl of 0 or less gives an empty list.
        /// </summary>
        public static List<Point2D> createHole(double holeX, double holeY, double sectorAnzahl)
        {
            List<Point2D> P2d = new List<Point2D>();
            double x, y;
            double delta = -360d/sectorAnzahl;
            // These are the indices where the angle reaches about -90, -180 and -270 degrees; with
            // 36 sectors they are 9, 18 and 27. Math.Round rounds halves to even, so 10 sectors
            // give 2, 5 and 8.
            int ende1 = (int)Math.Round(sectorAnzahl/4.0);
            int ende2 = (int)Math.Round(sectorAnzahl/2.0);
            int ende3 = (int)Math.Round(sectorAnzahl/4.0*3);

            double r = 0;
            if (holeX.Equals(holeY))
            {
                r = holeX / 2d;
                for (int i = 0; i < sectorAnzahl; i++)
                {
                    //Kreisbogen
                    y = r * Math.Cos(0.017453292519943295 * delta * i);
                    // The factor is pi/180 and turns the degree angle into radians. Because cos
                    // gives y and sin gives x, angle 0 points along +y.
                    x = r * Math.Sin(0.017453292519943295 * delta * i);
                    P2d.Add(new Point2D(x, y));
                }
            }
            else if (holeX > holeY)
            {
                // Horizontal slot: the radius is holeY/2 and each half circle is shifted a/2
                // outward. With holeX 30, holeY 18 and 36 sectors, r is 9 and a is 12; points 0 to
                // 17 lie at x from -15 to -6 and points 18 to 35 at x from 6 to 15, so the outline
                // is 30 wide.
                r = holeY / 2d;
                double a = holeX - holeY;
                for (int i = 0; i < ende2; i++)
                {
                    //Kreisbogen
                    y = r * Math.Cos(0.017453292519943295 * delta * i);
                    x = r * Math.Sin(0.017453292519943295 * delta * i) - (a/2);
                    P2d.Add(new Point2D(x, y));
                }
                for (int i = ende2; i < sectorAnzahl; i++)
                {
                    //Kreisbogen
                    y = r * Math.Cos(0.017453292519943295 * delta * i);
                    x = r * Math.Sin(0.017453292519943295 * delta * i) + (a / 2);
                    P2d.Add(new Point2D(x, y));
                }
            }
            else
            {
                // Vertical slot: the radius is holeX/2 and the shift of a/2 runs along y. The top
                // quarter up to ende1 and the last quarter from ende3 move up, and the bottom half
                // between them moves down, so the outline spans holeY in height.
                r = holeX / 2d;
                double a = holeY - holeX;
                for (int i = 0; i < ende1; i++)
                {
                    //Kreisbogen
                    y = r * Math.Cos(0.017453292519943295 * delta * i) + (a / 2);
                    x = r * Math.Sin(0.017453292519943295 * delta * i);
                    P2d.Add(new Point2D(x, y));
                }
                for (int i = ende1; i < ende3; i++)
                {
                    //Kreisbogen
                    y = r * Math.Cos(0.017453292519943295 * delta * i) - (a / 2);
                    x = r * Math.Sin(0.017453292519943295 * delta * i);
                    P2d.Add(new Point2D(x, y));
                }
                for (int i = ende3; i < sectorAnzahl; i++)
                {
                    //Kreisbogen
                    y = r * Math.Cos(0.017453292519943295 * delta * i) + (a / 2);
                    x = r * Math.Sin(0.017453292519943295 * delta * i);
                    P2d.Add(new Point2D(x, y));
                }
            }
            return P2d;
        }

        /// <summary>
        /// Distance from punktQ to the line through geradeA and geradeB: the length of the cross
        /// product of B-A and Q-A, divided by the length of B-A. With z set to 0, only the z part
        /// of the cross product is non-zero. Example: A(0,0), B(4,0), Q(1,3) gives a cross product
        /// of 12 and a length of 4, so the distance is 3. Zaehler holds the length of B-A and is
        /// the divisor; when A equals B it is 0, and the double division gives no finite distance.
        /// </summary>
        private static double distPunktGerade(Point2D geradeA, Point2D geradeB, Point2D punktQ)
        {
            Point3D vektorBA = new Point3D(geradeB.X - geradeA.X, geradeB.Y - geradeA.Y, 0);
            Point3D vektorQA = new Point3D(punktQ.X - geradeA.X, punktQ.Y - geradeA.Y, 0);

            Point3D vektorkreuz = new Point3D(
                vektorBA.Y * vektorQA.Z - vektorBA.Z * vektorQA.Y,
                vektorBA.Z * vektorQA.X - vektorBA.X * vektorQA.Z,
                vektorBA.X * vektorQA.Y - vektorBA.Y * vektorQA.X);

            double Zaehler = Math.Sqrt(Math.Pow(vektorBA.X, 2) + Math.Pow(vektorBA.Y, 2) + Math.Pow(vektorBA.Z, 2));
            double Nenner = Math.Sqrt(Math.Pow(vektorkreuz.X, 2) + Math.Pow(vektorkreuz.Y, 2) + Math.Pow(vektorkreuz.Z, 2));

            double abstand = Nenner / Zaehler;

            return abstand;
        }


        /// <summary>
        /// Compares with an absolute tolerance of 1e-6, bounds included: 1.0000005 equals 1, but
        /// 1.000002 does not.
        /// </summary>
        private static bool dEquals(double d1, double d2)
        {
            if(d1 <= d2+0.000001 && d1 >= d2-0.000001)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Keeps OptimierteGrafikChecked opposite to this radio button: checked sets it false,
        /// while unchecked or a null IsChecked sets it true. The sender is cast to RadioButton, so
        /// the handler only works on radio buttons.
        /// </summary>
        private void RB_benutzerGrafik_Click(object sender, RoutedEventArgs e)
        {
            if(((RadioButton)sender).IsChecked == true)
            {
                MainWindow.mainViewModel.OptimierteGrafikChecked = false;
            }
            else
            {
                MainWindow.mainViewModel.OptimierteGrafikChecked = true;
            }
        }
    }
}
