/*
 * Appends a two-column table of the input values shared by all load cases to the last section of a
 * MigraDoc document. It covers concrete state and strength, temperature range, service life,
 * reinforcement, anchor plate, profile, stand-off installation, drilling and installation
 * conditions, and the design method. Labels are looked up by key in PrintLanguage, and values come
 * from the shared input view model ivm and MainWindow.mainViewModel. Once built, the table is
 * found again through its Comment tag and its height is deducted from HoehePrintAusgleich, so the
 * tag and the measurement call must stay in step.
 */
using System;
using MigraDoc.DocumentObjectModel;
using MigraDoc.DocumentObjectModel.Tables;
using MigraDoc.DocumentObjectModel.Shapes;
using MigraDoc.DocumentObjectModel.Shapes.Charts;
using System.Drawing;
using System.Windows.Controls;
using MigraDoc.DocumentObjectModel.IO;
using Microsoft.Win32;
using Newtonsoft.Json;
using System.Xml.Schema;
using AnchorDesign.View.ViewModels;
using MigraDoc.Rendering;
using System.Windows;

namespace AnchorDesign.View.Views
{
    public partial class DruckEditor
    {

        /// <summary>
        /// Writes into document.LastSection, so the document must already have a section. Nothing
        /// is returned: the effects are the new table and the reduced HoehePrintAusgleich.
        /// </summary>
        public static void print01_EingabeWerte(MigraDoc.DocumentObjectModel.Document document)
        {
            // Text width is the page width minus both margins; the second column takes whatever
            // the 40 mm label column leaves. Example: a 210 mm page with 20 mm margins leaves 170
            // mm, so the value column gets 130 mm.
            double useableWidth = document.LastSection.PageSetup.PageWidth - document.LastSection.PageSetup.LeftMargin - document.LastSection.PageSetup.RightMargin;
            Table table = document.LastSection.AddTable();
            // Border visibility follows the class-wide tableVisible setting rather than a value
            // fixed here.
            table.Borders.Visible = tableVisible;
            table.TopPadding = 2.0;
            table.BottomPadding = 2.0;
            table.Format.Font.Size = 8.0;
            // This tag is how getDocumentObjectsHeight finds the table again at the end of the
            // method; changing one without the other breaks the height deduction.
            table.Comment = "Eingabe0";
            Column col = table.AddColumn();
            col.Width = "40mm";
            double colWidth = useableWidth - col.Width;
            table.AddColumn(colWidth);
            Row row = table.AddRow();
            Paragraph para = row.Cells[0].AddParagraph();
            // Every label is fetched from PrintLanguage by key and converted with ToString, so
            // each key used here must exist in that lookup.
            para.AddText(PrintLanguage["Eingabewerte"].ToString());
            para.Format.Font.Bold = true;
            para = row.Cells[1].AddParagraph();
            para.AddText(PrintLanguage["Uebersicht_aller_Lastfaelle"].ToString());
            //***********
            row = table.AddRow();
            para = row.Cells[0].AddParagraph();
            para.AddText(PrintLanguage["Verankerungsgrund"].ToString() + ":");
            // Only concrete state Id 1 selects the uncracked text; every other Id prints the
            // cracked text.
            string txtstr = "gerissen";
            if (ivm.SelectedBetonZustand.Id == 1)
            {
                txtstr = "ungerissen";
            }
            para = row.Cells[1].AddParagraph();
            para.AddText(PrintLanguage[txtstr].ToString() + "; ");
            double fck_cylinder = 0.0;
            double fck_cube = 0.0;

            // Ids 0 to 8 map to fixed cylinder/cube strength pairs; for example, Id 3 gives 25 and
            // 30 N/mm². Any other Id prints the user value ivm.Fck directly, and the two locals
            // stay 0.
            switch (ivm.SelectedBetonfestigkeit.Id)
            {
                case 0:
                    fck_cylinder = 12.0;
                    fck_cube = 15.0;
                    break;
                case 1:
                    fck_cylinder = 16.0;
                    fck_cube = 20.0;
                    break;
                case 2:
                    fck_cylinder = 20.0;
                    fck_cube = 25.0;
                    break;
                case 3:
                    fck_cylinder = 25.0;
                    fck_cube = 30.0;
                    break;
                case 4:
                    fck_cylinder = 30.0;
                    fck_cube = 37.0;
                    break;
                case 5:
                    fck_cylinder = 35.0;
                    fck_cube = 45.0;
                    break;
                case 6:
                    fck_cylinder = 40.0;
                    fck_cube = 50.0;
                    break;
                case 7:
                    fck_cylinder = 45.0;
                    fck_cube = 55.0;
                    break;
                case 8:
                    fck_cylinder = 50.0;
                    fck_cube = 60.0;
                    break;
                default:
                    para.AddText("f");
                    // The index part of the symbol is set in the document style named tief, which
                    // must be defined in the document.
                    para.AddFormattedText("ck", "tief");
                    para.AddText(" = ");
                    para.AddText(ivm.Fck.ToString());
                    para.AddText(" " + PrintLanguage["Nmm2"].ToString());
                    break;
            }

            // For the mapped Ids the class short name is followed by both the cylinder and the
            // cube value, e.g. "(fck = 25 N/mm², fck,cube = 30 N/mm²)".
            if (ivm.SelectedBetonfestigkeit.Id < 9)
            {
                para.AddText(ivm.SelectedBetonfestigkeit.NamensKuerzel + " (");
                para.AddText("f");
                para.AddFormattedText("ck", "tief");
                para.AddText(" = ");
                para.AddText(fck_cylinder.ToString());
                para.AddText(" " + PrintLanguage["Nmm2"].ToString());
                para.AddText(", ");
                para.AddText("f");
                para.AddFormattedText("ck,cube", "tief");
                para.AddText(" = ");
                para.AddText(fck_cube.ToString());
                para.AddText(" " + PrintLanguage["Nmm2"].ToString());
                para.AddText(")");
            }
            // The temperature and service-life values continue on a new line in the same cell.
            para.AddLineBreak();

            // The temperature range is printed only for chemical anchors, rebars, or anchor types
            // 91000, 92000 and 93000; the trailing " | " separates it from the service life.
            if (MainWindow.mainViewModel.SelectedAnchor.Type_ChemicalAnchor || MainWindow.mainViewModel.SelectedAnchor.Type_Rebar
                || MainWindow.mainViewModel.InputViewModel.SelectedAnchorType.AnkerID == 91000 || MainWindow.mainViewModel.InputViewModel.SelectedAnchorType.AnkerID == 92000
                || MainWindow.mainViewModel.InputViewModel.SelectedAnchorType.AnkerID == 93000)
            {
                para.AddText(PrintLanguage["Lang_KurzTemp"].ToString() + " ");
                // The long-term and short-term temperatures are both indexed by
                // SelectedTempBereich, so that index must be within both arrays.
                double LTmp = MainWindow.mainViewModel.SelectedAnchor.Av_LTemp[MainWindow.mainViewModel.SelectedTempBereich];
                double KTmp = MainWindow.mainViewModel.SelectedAnchor.Av_KTemp[MainWindow.mainViewModel.SelectedTempBereich];
                para.AddText(LTmp.ToString() + "/" + KTmp.ToString());
                para.AddText("°C");

                para.AddText(" | ");
            }
            //------

            double NDL = 50.0;
            if (ivm.Jahre100ButtonChecked == true)
            {
                NDL = 100.0;
            }
            para.AddText(PrintLanguage["Nutzungsdauer"].ToString() + " " + NDL.ToString() + " " + PrintLanguage["Jahre"].ToString());
            //***********
            row = table.AddRow();
            para = row.Cells[0].AddParagraph();
            para.AddText(PrintLanguage["Bewehrung"].ToString() + ":");
            para = row.Cells[1].AddParagraph();
            para.AddText(PrintLanguage["Flaechenbewehrung"].ToString() + ": ");
            // Surface reinforcement Id 0 means normal or none, and any other Id means dense
            // reinforcement.
            if (ivm.SelectedFlaechenbewehrung.Id == 0)
            {
                txtstr = "normale_oder_ohne_Bewehrung";
            }
            else
            {
                txtstr = "dichte_Bewehrung";
            }
            para.AddText(PrintLanguage[txtstr].ToString());
            // Edge reinforcement Ids 0 and 1 stay on the same line; every other Id takes the last
            // branch, which starts a new line and also prints the concrete cover.
            if (ivm.SelectedRandbewehrung.Id == 0)
            {
                para.AddText(" | " + PrintLanguage["Randbewehrung"].ToString() + ": ");
                para.AddText(PrintLanguage["ohne_Randbewehrung"].ToString());
            }
            else if (ivm.SelectedRandbewehrung.Id == 1)
            {
                para.AddText(" | " + PrintLanguage["Randbewehrung"].ToString() + ": ");
                para.AddText(PrintLanguage["mit_Randbewehrung_12mm"].ToString());
            }
            else
            { // ivm.SelectedRandbewehrung.Id == 2
                para.AddLineBreak();
                para.AddText(PrintLanguage["Randbewehrung"].ToString() + ": ");
                para.AddText(PrintLanguage["mit_Rand_und_Rueckhaengebewehrung"].ToString() + " | ");
                para.AddText(PrintLanguage["Betondeckung"].ToString() + ": " + ivm.BetondeckungText.ToString() + " " + PrintLanguage["mm"].ToString());
            }
            //**** 
            #region "Berechnungsgrundlage im Ausdruck"
            string BGText = "";
            // BGText reduces the design method to a letter: Id 0 gives A, Id 1 gives Aplus, and Id
            // 2 depends on the anchor's Property_Bemessungsverfahren (1 gives B, 2 gives C,
            // anything else A). Other Ids leave it empty. It is read only by the splitting check
            // below.
            switch (ivm.SelectedBemessungsverfahren.Id)
            {
                case 0:
                    // ETAG001_Annex_C
                    BGText = "A";
                    break;
                case 1:
                    // TR029 PlusDesign
                    BGText = "Aplus";
                    break;
                case 2:
                    if (MainWindow.mainViewModel.SelectedAnchor.Property_Bemessungsverfahren == 1)
                    {
                        // Standardzulassung Designmethode CC V4 (B)
                        BGText = "B";
                    }
                    else if (MainWindow.mainViewModel.SelectedAnchor.Property_Bemessungsverfahren == 2)
                    {
                        // Standardzulassung Designmethode CC V5 (C)
                        BGText = "C";
                    }
                    else
                    {
                        // ETAG001_Annex_C
                        BGText = "A";
                    }
                    break;
            }
            // The splitting reinforcement note appears only for concrete state Id 0 and when the
            // method letter is not B; splitting Ids other than 0 and 1 print nothing.
            if (MainWindow.mainViewModel.InputViewModel.SelectedBetonZustand.Id == 0)
            {
                if (BGText != "B")
                {
                    if (MainWindow.mainViewModel.InputViewModel.SelectedSpaltbewehrung.Id == 0) // Bewehrung gegen Spalten
                    {
                        para.AddLineBreak();
                        para.AddText(PrintLanguage["Bewehrung_gegen_Spalten"].ToString());
                    }
                    else if (MainWindow.mainViewModel.InputViewModel.SelectedSpaltbewehrung.Id == 1)  // keine Bewehrung gegen Spalten
                    {
                        para.AddLineBreak();
                        para.AddText(PrintLanguage["keine_Bewehrung_gegen_Spalten"].ToString());
                    }
                }
            }
            #endregion

            row = table.AddRow();
            para = row.Cells[0].AddParagraph();
            para.AddText(PrintLanguage["Ankerplatte"].ToString() + ": ");
            para = row.Cells[1].AddParagraph();
            // Plate Id 20000 prints a single d with the thickness, Id 60000 prints da and di, and
            // all others print x and y. The "0.#" format keeps at most one decimal, so 150.0
            // prints as 150 and 12.34 as 12.3.
            if (ivm.SelectedAnkerPlatte.Id == 20000)
            {
                para.AddText("d / t = ");
                para.AddText(ivm.DimxText.ToString("0.#") + " / " + ivm.DimtText.ToString("0.#") + " " + PrintLanguage["mm"].ToString());
            }
            else if (ivm.SelectedAnkerPlatte.Id == 60000)
            {
                para.AddText("da / di / t = ");
                para.AddText(ivm.DimxText.ToString("0.#") + " / " + ivm.DimyText.ToString("0.#") + " / " + ivm.DimtText.ToString("0.#") + " " + PrintLanguage["mm"].ToString());
            }
            else
            {
                para.AddText("x / y / t = ");
                para.AddText(ivm.DimxText.ToString("0.#") + " / " + ivm.DimyText.ToString("0.#") + " / " + ivm.DimtText.ToString("0.#") + " " + PrintLanguage["mm"].ToString());
            }

            // A non-metal fixture is noted instead of a steel grade; the grade is printed only
            // while the plate steel selector is visible.
            if (ivm.NichtmetallChecked == true)
            {
                para.AddText(" | " + PrintLanguage["Anbauteil_nicht_aus_Metall"].ToString());
            }
            else
            {
                if (MainWindow.mainViewModel.StahlAPvisible == System.Windows.Visibility.Visible)
                {
                    para.AddText(" | " + MainWindow.mainViewModel.InputViewModel.SelectedAPStahlsorte.NamensKuerzel);
                }
            }
            //*****
            row = table.AddRow();
            para = row.Cells[0].AddParagraph();
            para.AddText(PrintLanguage["Profil"].ToString() + ": ");
            para = row.Cells[1].AddParagraph();

            // Profile series Ids map to language keys; an unknown Id gives an empty key, which the
            // check below skips so no lookup is made for it.
            switch (ivm.SelectedProfilreihe.Id)
            {
                case 1000:
                    txtstr = "ohneProfil";
                    break;
                case 2000:
                case 3000:
                case 4000:
                case 5000:
                    txtstr = "I_Profile";
                    break;
                case 6000:
                case 7000:
                case 8000:
                    txtstr = "H_Profile";
                    break;
                case 9000:
                    txtstr = "U_Profile";
                    break;
                case 10000:
                    txtstr = "T_Profile";
                    break;
                case 11000:
                    txtstr = "Z_Profile";
                    break;
                case 12000:
                    txtstr = "L_Profile";
                    break;
                case 12100:
                    txtstr = "Winkelprofil";
                    break;
                case 13000:
                    txtstr = "X_Profile";
                    break;
                case 14000:
                    txtstr = "Rundstahl";
                    break;
                case 15000:
                    txtstr = "Vierkantstahl";
                    break;
                case 16000:
                    txtstr = "Rechteckstahl";
                    break;
                case 17000:
                    txtstr = "Doppelflachstahl";
                    break;
                case 18000:
                    txtstr = "Stahlrohr";
                    break;
                case 19000:
                    txtstr = "Vierkantrohr";
                    break;
                case 20000:
                    txtstr = "Rechteckrohr";
                    break;
                default:
                    txtstr = "";
                    break;
            }
            if (txtstr != "")
            {
                para.AddText(PrintLanguage[txtstr].ToString() + " | ");
            }
            // Dimensions and rotation angle are printed only for series above 1000, so
            // "ohneProfil" (1000) prints its name alone.
            if (ivm.SelectedProfilreihe.Id > 1000)
            {
                // Labels and values are written in two passes, each including only positive
                // dimensions, so they line up. Example: h 200, b 100, web 0 and flange 8 print "h
                // / b / tf = 200 / 100 / 8 mm", with no web entry.
                if (ivm.ProfilUserChecked == true)
                {
                    para.AddText(PrintLanguage["benutzerdefinierte_Profildimensionen"].ToString());
                    if (ivm.UserProfilhoehe > 0)
                    {
                        para.AddText(" | h ");
                    }
                    if (ivm.UserProfilbreite > 0)
                    {
                        para.AddText(" / b ");
                    }
                    if (ivm.UserProfilStegdicke > 0)
                    {
                        para.AddText(" / t ");
                    }
                    if (ivm.UserProfilFlanschdicke > 0)
                    {
                        para.AddText(" / t ");
                        para.AddFormattedText("f", "tief");
                    }
                    para.AddText(" = ");
                    if (ivm.UserProfilhoehe > 0)
                    {
                        para.AddText(ivm.UserProfilhoehe.ToString("0.#"));
                    }
                    if (ivm.UserProfilbreite > 0)
                    {
                        para.AddText(" / " + ivm.UserProfilbreite.ToString("0.#"));
                    }
                    if (ivm.UserProfilStegdicke > 0)
                    {
                        para.AddText(" / " + ivm.UserProfilStegdicke.ToString("0.#"));
                    }
                    if (ivm.UserProfilFlanschdicke > 0)
                    {
                        para.AddText(" / " + ivm.UserProfilFlanschdicke.ToString("0.#"));
                    }
                    para.AddText(" " + PrintLanguage["mm"].ToString());
                }
                else
                {
                    // Same two-pass layout as the user branch, but with the values of the selected
                    // catalogue profile, preceded by its designation.
                    para.AddText(ivm.SelectedProfildimension.Bezeichnung.ToString());
                    if (ivm.SelectedProfildimension.Hoehe > 0)
                    {
                        para.AddText(" | h ");
                    }
                    if (ivm.SelectedProfildimension.Breite > 0)
                    {
                        para.AddText(" / b ");
                    }
                    if (ivm.SelectedProfildimension.Stegdicke > 0)
                    {
                        para.AddText(" / t ");
                    }
                    if (ivm.SelectedProfildimension.Flanschdicke > 0)
                    {
                        para.AddText(" / t ");
                        para.AddFormattedText("f", "tief");
                    }
                    para.AddText(" = ");
                    if (ivm.SelectedProfildimension.Hoehe > 0)
                    {
                        para.AddText(ivm.SelectedProfildimension.Hoehe.ToString("0.#"));
                    }
                    if (ivm.SelectedProfildimension.Breite > 0)
                    {
                        para.AddText(" / " + ivm.SelectedProfildimension.Breite.ToString("0.#"));
                    }
                    if (ivm.SelectedProfildimension.Stegdicke > 0)
                    {
                        para.AddText(" / " + ivm.SelectedProfildimension.Stegdicke.ToString("0.#"));
                    }
                    if (ivm.SelectedProfildimension.Flanschdicke > 0)
                    {
                        para.AddText(" / " + ivm.SelectedProfildimension.Flanschdicke.ToString("0.#"));
                    }
                    para.AddText(" " + PrintLanguage["mm"].ToString());
                }
                para.AddText(" | ");
                para.AddText(PrintLanguage["Drehwinkel"].ToString());
                // The rotation angle symbol is set in the document style named Symbol, and the
                // angle is printed in degrees.
                para.AddFormattedText(" j", "Symbol");
                para.AddText(" = ");
                para.AddText(ivm.WinkelProfilUser.ToString() + "°");
            }
            //**
            row = table.AddRow();
            para = row.Cells[0].AddParagraph();
            para.AddText(PrintLanguage["Duebelbiegung"].ToString() + ":");
            para = row.Cells[1].AddParagraph();
            // txtstr1 holds an optional second phrase and stays empty unless a stand-off case sets
            // it.
            string txtstr1 = "";
            // ID 1 means an intermediate layer, IDs 2 to 4 mean stand-off installation with a
            // second phrase, and any other ID, including 0, means the fixture is clamped directly
            // against the base.
            switch (ivm.AbstandsmontageSelectedItem.ID)
            {
                case 1:
                    txtstr = "mit_druckfester_Zwischenschicht";
                    break;
                case 2:
                    txtstr = "Abstandsmontage";
                    txtstr1 = "ohne_Verspannung_gegen_den_Untergrund";
                    break;
                case 3:
                    txtstr = "Abstandsmontage";
                    txtstr1 = "mit_Verspannung_gegen_den_Untergrund";
                    break;
                case 4:
                    txtstr = "Abstandsmontage";
                    txtstr1 = "mit_Huelse_zwischen_Anbauteil_und_Untergrund";
                    break;
                default:
                    txtstr = "Das_Anbauteil_wird_direkt_gegen_Untergrund_verspannt";
                    break;
            }

            para.AddText(PrintLanguage[txtstr].ToString());
            if (txtstr1 != "")
            {
                para.AddText(" " + PrintLanguage[txtstr1].ToString());
            }
            // Any ID above 0 adds the stand-off distance e and the clamping degree.
            if (ivm.AbstandsmontageSelectedItem.ID > 0)
            {
                para.AddText(" " + PrintLanguage["Abstand_e"].ToString() + " " + ivm.AbstandEText.ToString() + " " + PrintLanguage["mm"].ToString());
                para.AddText(" | " + PrintLanguage["Grad_der_Einspannung"].ToString());
                para.AddFormattedText(" a", "symbol");
                para.AddFormattedText("M", "tief");
                // The en-US culture forces a decimal point whatever the UI culture is, and "0.0"
                // keeps exactly one decimal, so 1 prints as 1.0.
                para.AddText(" = " + String.Format(new System.Globalization.CultureInfo("en-US"), "{0:0.0}", ivm.AlphaText));
                // Only the intermediate-layer case adds the mortar strength and whether the
                // standard's conditions are met.
                if (ivm.AbstandsmontageSelectedItem.ID == 1)
                {
                    para.AddLineBreak();
                    para.AddText(PrintLanguage["Druckfestigkeit"].ToString() + " " + MainWindow.mainViewModel.MoertelFestigkeit.ToString() + " " + PrintLanguage["Nmm2"].ToString());

                    if (ivm.Bedingung6223Checked == true)
                    {
                        para.AddText(" | ");
                        para.AddText(PrintLanguage["Bedingungen_nach_ENxxx_erfuellt."].ToString());
                    }
                    else
                    {
                        para.AddText(" | ");
                        para.AddText(PrintLanguage["Bedingungen_nach_ENxxx_nicht_erfuellt."].ToString());
                    }
                }
            }
            row = table.AddRow();
            para = row.Cells[0].AddParagraph();
            para.AddText(PrintLanguage["Montagebedingungen"].ToString() + ":");
            // Drill-hole condition: Id 1 is moist, Id 2 is water-filled, and any other Id is dry.
            switch (ivm.SelectedBohrlochart.Id)
            {
                case 1:
                    txtstr = "feuchtes_Bohrloch";
                    break;
                case 2:
                    txtstr = "wassergefuelltes_Bohrloch";
                    break;
                default:
                    txtstr = "trockenes_Bohrloch";
                    break;
            }
            para = row.Cells[1].AddParagraph();
            para.AddText(PrintLanguage[txtstr].ToString());
            para.AddText(" | " + PrintLanguage["Bohrverfahren"].ToString() + ":");
            // The reset is needed because txtstr1 may still hold a stand-off phrase, which would
            // otherwise be printed after the drilling method.
            txtstr1 = "";
            // Ids 1 and 2 name a specific drilling method; any other Id prints the
            // highest-resistance text together with a reference to the notes.
            switch (ivm.SelectedBohrverfahren.Id)
            {
                case 1:
                    txtstr = "Saugbohren_ohne_Reinigung";
                    break;
                case 2:
                    txtstr = "Diamantbohren";
                    break;
                default:
                    txtstr = "fuer_hoechste_Widerstaende";
                    txtstr1 = "siehe_Hinweise";
                    break;
            }
            para.AddText(" " + PrintLanguage[txtstr].ToString());
            if (txtstr1 != "")
            {
                para.AddText(" (" + PrintLanguage[txtstr1].ToString() + " " + PrintLanguage["Seite"].ToString() + " ");
                // The page number is a field that MigraDoc fills in at render time from the
                // bookmark named Bohrverfahren, which must exist in the document.
                para.AddPageRefField("Bohrverfahren");
                para.AddText(" )");
            }

            para.AddLineBreak();

            // Installation Id 0 prints push-through installation, and any other Id prints
            // pre-positioned installation.
            if (ivm.SelectedMontageart.Id == 0)
            {
                para.AddText(PrintLanguage["Durchsteckmontage"].ToString());
            }
            else
            {
                para.AddText(PrintLanguage["Vorsteckmontage"].ToString());
            }
            para.AddText(" | " + PrintLanguage["Ringspalt"].ToString() + ": ");
            if (ivm.GapFilled == true)
            {
                para.AddText(PrintLanguage["verfuellt"].ToString());
                // The slotted-hole remark appears only when the gap is filled, the slotted-hole
                // input is visible and that gap is explicitly marked unfilled.
                if (MainWindow.mainViewModel.LanglochTbVisible == System.Windows.Visibility.Visible)
                {
                    if (ivm.GapLLfilled == false)
                    {
                        para.AddText(" (" + PrintLanguage["LL_unverfuellt"].ToString() + ")");
                    }
                }
            }
            else
            {
                para.AddText(PrintLanguage["nicht_verfuellt"].ToString());
            }

            row = table.AddRow();
            para = row.Cells[0].AddParagraph();
            para.AddText(PrintLanguage["Bemessungsverfahren"].ToString() + ":");
            para = row.Cells[1].AddParagraph();
            // Id 1 and Id 2 each add a supplement to EN 1992-4. Every other Id prints plain EN
            // 1992-4 for a standard anchor group, and otherwise a text saying the design only
            // follows that standard.
            if (ivm.SelectedBemessungsverfahren.Id == 1)
            {
                para.AddText(PrintLanguage["EN1992_4_2018"].ToString() + " + " + PrintLanguage["Fachpublikationen"].ToString());
            }
            else if (ivm.SelectedBemessungsverfahren.Id == 2)
            { // EN 1992-4 2018 + CENTR17079
                para.AddText(PrintLanguage["EN1992_4_2018"].ToString() + " + " + PrintLanguage["CENTR17079"].ToString());
            }
            else
            { // EN 1992-4 2018 (Grundalgorithmus)
                if (MainWindow.mainViewModel.StdAnkergruppe == false)
                {
                    para.AddText(PrintLanguage["Bemessung_in_Anlehnung_an_EN1992_4_2018"].ToString());
                }
                else
                {
                    para.AddText(PrintLanguage["EN1992_4_2018"].ToString());
                    // For a standard group, action Id 3 of the action currently being printed
                    // appends TR 061.
                    if (printingEinwirkung.SelectedEinwirkung.Id == 3)
                    {
                        para.AddText(" + "+PrintLanguage["EOTA_TR061_2018"].ToString());
                    }
                }
            }
            // The table is measured through its Comment tag after all rows are filled, so the
            // height includes every line break added above.
            double tableHeight = getDocumentObjectsHeight(document, "Eingabe0");
            // The shared HoehePrintAusgleich value is reduced by this table's height; each call
            // subtracts again.
            MainWindow.mainViewModel.HoehePrintAusgleich -= tableHeight;
        }



    }
}
