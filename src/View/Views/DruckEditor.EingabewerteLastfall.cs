/*
 * Appends to the last section of a MigraDoc document a two-column table that lists the input
 * values of the load case in printingEinwirkung. The left column holds localized labels and the
 * right column holds the matching values. Nearly every printed word is looked up in PrintLanguage
 * by key. The values come from printingEinwirkung, ivm, maxLF and MainWindow.mainViewModel, and
 * that state must be set before the call. After filling the table, the code measures the height of
 * the objects tagged with the table comment "Eingabe" and subtracts it from
 * MainWindow.mainViewModel.HoehePrintAusgleich.
 */
using MigraDoc.DocumentObjectModel;
using MigraDoc.DocumentObjectModel.Shapes;
using MigraDoc.DocumentObjectModel.Tables;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using AnchorDesign.View.ViewModels;
using AnchorDesign.Backend;

namespace AnchorDesign.View.Views
{
    /// <summary>
    /// Interaktionslogik für DruckEditor.xaml
    /// </summary>
    public partial class DruckEditor : Window
    {
        /// <summary>
        /// Adds one table with eight rows to document.LastSection, so the document needs at least
        /// one section. The rows are heading, Verankerungsgrund, Bewehrung, Ankerplatte, Profil,
        /// Duebelbiegung, Montagebedingungen and Bemessungsverfahren. Each value cell is a single
        /// paragraph: parts on one line are joined with " | " and further lines are started with
        /// AddLineBreak.
        /// </summary>
        public static void print11_EingabeWerte(MigraDoc.DocumentObjectModel.Document document)
        {

            // Receives the measured height of this table at the very end, after every row has been
            // added.
            double s;

            // The usable width is the page width minus both margins, all cast from MigraDoc units
            // to double. For example, a page width of 595 with margins of 70 each leaves 455,
            // which column 2 then shares with column 1.
            double pagePrintWidth = (double)document.LastSection.PageSetup.PageWidth -
                (double)document.LastSection.PageSetup.LeftMargin -
                (double)document.LastSection.PageSetup.RightMargin;

            //Default-settings for tables
            MigraDoc.DocumentObjectModel.Tables.Table tbl1 = document.LastSection.AddTable();
            // Whether borders are drawn depends on the shared tableVisible flag. Padding and the
            // 8-point font apply to every cell of the table.
            tbl1.Borders.Visible = tableVisible;
            tbl1.TopPadding = 2;
            tbl1.BottomPadding = 2;
            tbl1.Format.Font.Size = 8;
            // The comment "Eingabe" is the tag that getDocumentObjectsHeight uses at the end of
            // the method to find this table, so both strings must be changed together.
            tbl1.Comment = "Eingabe";

            //Spalte 1
            MigraDoc.DocumentObjectModel.Tables.Column column = tbl1.AddColumn();
            // The label column has a fixed width of 40 mm, and the value column takes the rest.
            column.Width = "40mm";

            //Column 2
            double columnWidth2 = pagePrintWidth - (double)column.Width;
            tbl1.AddColumn(columnWidth2);

            // This start value is always overwritten, because each branch below builds "Lastfall
            // <KombiName> (...)".
            string lastfall = printingEinwirkung.KombiName;
            // When AuswahlDruckLastfaelle is 1, the case is labelled "massgebend" without checking
            // maxLF. Otherwise maxLF decides: a value of 0 or more is used as an index into
            // ivm.EinwirkungenListe and must be valid there. The case is "massgebend" only if its
            // Id matches the Id at that index.
            if (MainWindow.mainViewModel.AuswahlDruckLastfaelle == 1)
            {
                lastfall = PrintLanguage["Lastfall"].ToString() + " " + printingEinwirkung.KombiName + " (" + PrintLanguage["massgebend"].ToString() + ")";
            }
            else if (maxLF >= 0)
            {
                // Cases are compared by Id and not by reference.
                if (printingEinwirkung.Id == ivm.EinwirkungenListe[maxLF].Id)
                    lastfall = PrintLanguage["Lastfall"].ToString() + " " + printingEinwirkung.KombiName + " (" + PrintLanguage["massgebend"].ToString() + ")";
                else
                    lastfall = PrintLanguage["Lastfall"].ToString() + " " + printingEinwirkung.KombiName + " (" + PrintLanguage["nicht_massgebend"].ToString() + ")";
            }
            else
                lastfall = PrintLanguage["Lastfall"].ToString() + " " + printingEinwirkung.KombiName + " (" + PrintLanguage["nicht_massgebend"].ToString() + ")";

            //------------------------------------------
            //Eingabewerte
            //------------------------------------------
            MigraDoc.DocumentObjectModel.Tables.Row row = tbl1.AddRow();

            // The heading row pairs the bold "Eingabewerte" label with the load case title.
            MigraDoc.DocumentObjectModel.Paragraph paragraph = row.Cells[0].AddParagraph();
            paragraph.AddText(PrintLanguage["Eingabewerte"].ToString());
            paragraph.Format.Font.Bold = true;

            paragraph = row.Cells[1].AddParagraph();
            paragraph.AddText(lastfall);

            //------------------------------------------
            //Verankerungsgrund
            //------------------------------------------
            row = tbl1.AddRow();

            //Text
            paragraph = row.Cells[0].AddParagraph();
            // This row starts with the state of the concrete, followed by its strength and, on a
            // second line, temperature and service life.
            paragraph.AddText(PrintLanguage["Verankerungsgrund"].ToString() + ":");

            // Betonzustand
            string stateBeton = "gerissen";
            // Only Id 1 maps to "ungerissen", and every other Id prints "gerissen". The string is
            // a PrintLanguage key, not display text.
            if (ivm.SelectedBetonZustand.Id == 1)
                stateBeton = "ungerissen";

            paragraph = row.Cells[1].AddParagraph();
            // The "; " separates the concrete state from the strength text that follows in the
            // same paragraph.
            paragraph.AddText(PrintLanguage[stateBeton].ToString() + "; ");
            // Both values stay 0 for Ids outside 0 to 8, and then they are not printed.
            double fck = 0;
            double fckCube = 0;

            // Ids 0 to 8 select a fixed pair of strength values that are printed after
            // NamensKuerzel. For example, Id 3 gives fck = 25 and fckCube = 30, so the text reads
            // "<NamensKuerzel> (fck = 25 N/mm², fck,cube = 30 N/mm²)".
            switch (ivm.SelectedBetonfestigkeit.Id)
            {
                case 0:
                    fck = 12;
                    fckCube = 15;
                    break;

                case 1:
                    fck = 16;
                    fckCube = 20;
                    break;

                case 2:
                    fck = 20;
                    fckCube = 25;
                    break;

                case 3:
                    fck = 25;
                    fckCube = 30;
                    break;

                case 4:
                    fck = 30;
                    fckCube = 37;
                    break;

                case 5:
                    fck = 35;
                    fckCube = 45;
                    break;

                case 6:
                    fck = 40;
                    fckCube = 50;
                    break;

                case 7:
                    fck = 45;
                    fckCube = 55;
                    break;

                case 8:
                    fck = 50;
                    fckCube = 60;
                    break;

                // For any other Id, only the user-entered ivm.Fck is printed, and there is no cube
                // value.
                default:
                    paragraph.AddText("f");
                    // "ck" is set in the "tief" style directly after "f", and the other symbol
                    // suffixes below use the same pattern.
                    paragraph.AddFormattedText("ck", "tief");
                    paragraph.AddText(" = ");
                    paragraph.AddText(ivm.Fck.ToString());
                    paragraph.AddText(" " + PrintLanguage["Nmm2"].ToString());
                    break;
            }

            // This must agree with the switch cases. For Ids of 9 and above, only the default text
            // is shown and this block is skipped.
            if (ivm.SelectedBetonfestigkeit.Id < 9)
            {
                paragraph.AddText(ivm.SelectedBetonfestigkeit.NamensKuerzel + " (");

                paragraph.AddText("f");
                paragraph.AddFormattedText("ck", "tief");
                paragraph.AddText(" = ");
                paragraph.AddText(fck.ToString());
                paragraph.AddText(" " + PrintLanguage["Nmm2"].ToString());
                paragraph.AddText(", ");

                paragraph.AddText("f");
                paragraph.AddFormattedText("ck,cube", "tief");
                paragraph.AddText(" = ");
                paragraph.AddText(fckCube.ToString());
                paragraph.AddText(" " + PrintLanguage["Nmm2"].ToString());
                paragraph.AddText(")");
            }
            // The break is always added, so the following line starts fresh even if nothing more
            // is printed on it.
            paragraph.AddLineBreak();

            // For a SelectedEinwirkung Id of 2, the temperature and service life text is left out,
            // leaving the line after the break empty.
            if (printingEinwirkung.SelectedEinwirkung.Id != 2)
            {
                // Lang-oder Kurzzeittemperaturen
                if (MainWindow.mainViewModel.SelectedAnchor.Type_ChemicalAnchor == true ||
                    MainWindow.mainViewModel.SelectedAnchor.Type_Rebar == true ||
                    MainWindow.mainViewModel.InputViewModel.SelectedAnchorType.AnkerID == (int)AnchorTypes.Bond_Directional ||
                    MainWindow.mainViewModel.InputViewModel.SelectedAnchorType.AnkerID == (int)AnchorTypes.Bond_Undirectional ||
                    MainWindow.mainViewModel.InputViewModel.SelectedAnchorType.AnkerID == (int)AnchorTypes.Bond_Screws)
                {
                    // This part is printed only for chemical or rebar anchors and for the three
                    // bond anchor types. It writes "long/short" followed by °C and a " | "
                    // separator before the service life.
                    paragraph.AddText(PrintLanguage["Lang_KurzTemp"].ToString() + " ");
                    // Both temperature arrays are indexed by SelectedTempBereich, so that index
                    // must be within their bounds.
                    double tLang = MainWindow.mainViewModel.SelectedAnchor.Av_LTemp[MainWindow.mainViewModel.SelectedTempBereich];
                    double tKurz = MainWindow.mainViewModel.SelectedAnchor.Av_KTemp[MainWindow.mainViewModel.SelectedTempBereich];
                    paragraph.AddText(tLang.ToString() + "/" + tKurz.ToString());
                    paragraph.AddText("°C");
                    paragraph.AddText(" | ");
                }

                // Nutzungsdauer
                double nutzungsdauer = 50;
                // The service life is 50 years unless Jahre100ButtonChecked is set, in which case
                // it is 100.
                if (ivm.Jahre100ButtonChecked)
                {
                    nutzungsdauer = 100;
                }
                paragraph.AddText(PrintLanguage["Nutzungsdauer"].ToString() + " " + nutzungsdauer.ToString() + " " + PrintLanguage["Jahre"].ToString()); // 3
            }

            //-----------------------------------------
            //Seitenbewehrung
            //-----------------------------------------
            row = tbl1.AddRow();

            //Text
            paragraph = row.Cells[0].AddParagraph();
            // This row shows the surface reinforcement, then the edge reinforcement, then
            // optionally a line on the splitting reinforcement.
            paragraph.AddText(PrintLanguage["Bewehrung"].ToString() + ":");

            // Seitenbewehrung
            paragraph = row.Cells[1].AddParagraph();
            paragraph.AddText(PrintLanguage["Flaechenbewehrung"].ToString() + ": ");
            string bewehrung;
            // Only Id 0 prints "normale_oder_ohne_Bewehrung", and any other Id prints
            // "dichte_Bewehrung".
            if (ivm.SelectedFlaechenbewehrung.Id == 0)
            {
                bewehrung = "normale_oder_ohne_Bewehrung";
            }
            else
            {
                bewehrung = "dichte_Bewehrung";
            }
            paragraph.AddText(PrintLanguage[bewehrung].ToString());

            // Randbewehrung
            if (ivm.SelectedRandbewehrung.Id == 0)
            {
                // Ids 0 and 1 keep the edge reinforcement on the same line as the surface
                // reinforcement, separated by " | ".
                paragraph.AddText(" | " + PrintLanguage["Randbewehrung"].ToString() + ": ");
                paragraph.AddText(PrintLanguage["ohne_Randbewehrung"].ToString());
            }
            else if (ivm.SelectedRandbewehrung.Id == 1)
            {
                paragraph.AddText(" | " + PrintLanguage["Randbewehrung"].ToString() + ": ");
                paragraph.AddText(PrintLanguage["mit_Randbewehrung_12mm"].ToString());
            }
            else
            {
                // Any other Id moves to a new line, because it also prints the concrete cover
                // taken from ivm.BetondeckungText in mm.
                paragraph.AddLineBreak();
                paragraph.AddText(PrintLanguage["Randbewehrung"].ToString() + ": ");
                paragraph.AddText(PrintLanguage["mit_Rand_und_Rueckhaengebewehrung"].ToString() + " | ");
                paragraph.AddText(PrintLanguage["Betondeckung"].ToString() + ": " + ivm.BetondeckungText.ToString() + " " + PrintLanguage["mm"].ToString());
            }

            // Spaltbewehrung anzeigen, wenn EW nicht ermüdungsbeansprucht ist.
            if (MainWindow.mainViewModel.InputViewModel.SelectedBetonZustand.Id == 0 && printingEinwirkung.Ergebnis.CalcMethTyp != "B")
            {
                if (MainWindow.mainViewModel.InputViewModel.SelectedSpaltbewehrung.Id == 0)
                {
                    paragraph.AddLineBreak();
                    paragraph.AddText(PrintLanguage["Bewehrung_gegen_Spalten"].ToString()); // 6
                }
                else if (MainWindow.mainViewModel.InputViewModel.SelectedSpaltbewehrung.Id == 1)
                {
                    paragraph.AddLineBreak();
                    paragraph.AddText(PrintLanguage["keine_Bewehrung_gegen_Spalten"].ToString());
                }
            }

            //-----------------------------------------
            //Ankerplatte
            //-----------------------------------------
            row = tbl1.AddRow();

            //Text
            paragraph = row.Cells[0].AddParagraph();
            // The value cell shows the plate dimensions, then either the non-metal note or the
            // steel grade.
            paragraph.AddText(PrintLanguage["Ankerplatte"].ToString() + ": ");

            paragraph = row.Cells[1].AddParagraph();

            // Plate Id 20000 prints "d / t" with two values, Id 60000 prints "da / di / t" with
            // three, and every other Id prints "x / y / t". Each value uses "0.#", so 12.34
            // appears as "12.3" and 15.0 as "15".
            if (ivm.SelectedAnkerPlatte.Id == 20000) // Rund
            {
                paragraph.AddText("d / t = ");
                paragraph.AddText(ivm.DimxText.ToString("0.#") + " / " + ivm.DimtText.ToString("0.#") + " " + PrintLanguage["mm"].ToString());
            }
            else if (ivm.SelectedAnkerPlatte.Id == 60000) // Kreisring
            {
                paragraph.AddText("da / di / t = ");
                paragraph.AddText(ivm.DimxText.ToString("0.#") + " / " + ivm.DimyText.ToString("0.#") + " / " + ivm.DimtText.ToString("0.#") + " " + PrintLanguage["mm"].ToString());
            }
            else // sonstige Formen
            {
                paragraph.AddText("x / y / t = ");
                paragraph.AddText(ivm.DimxText.ToString("0.#") + " / " + ivm.DimyText.ToString("0.#") + " / " + ivm.DimtText.ToString("0.#") + " " + PrintLanguage["mm"].ToString());
            }

            // The non-metal note takes priority. The steel grade is printed only when that note is
            // off and StahlAPvisible is Visible.
            if (ivm.NichtmetallChecked)
            {
                paragraph.AddText(" | " + PrintLanguage["Anbauteil_nicht_aus_Metall"].ToString());
            }
            else if (MainWindow.mainViewModel.StahlAPvisible == System.Windows.Visibility.Visible)
            {
                paragraph.AddText(" | " + MainWindow.mainViewModel.InputViewModel.SelectedAPStahlsorte.NamensKuerzel);
            }

            //-----------------------------------------
            //Profil
            //-----------------------------------------
            row = tbl1.AddRow();

            //Text
            paragraph = row.Cells[0].AddParagraph();
            // The value cell shows the profile type label, its dimensions and its rotation angle.
            paragraph.AddText(PrintLanguage["Profil"].ToString() + ": ");

            paragraph = row.Cells[1].AddParagraph();

            // An empty string means "no label" and is checked before printing, so unknown profile
            // series print nothing here.
            string profilTypText = "";
            // Several series share one label: four map to "I_Profile" and three to "H_Profile".
            // Every other listed series has its own PrintLanguage key.
            switch (ivm.SelectedProfilreihe.Id)
            {
                case (int)ProfilTypes.ohne:
                    profilTypText = "ohneProfil";
                    break;

                case (int)ProfilTypes.IPE:
                case (int)ProfilTypes.IPEAA:
                case (int)ProfilTypes.HEA:
                case (int)ProfilTypes.HEMAA:
                    profilTypText = "I_Profile";
                    break;

                case (int)ProfilTypes.IPEAAA:
                case (int)ProfilTypes.HEB:
                case (int)ProfilTypes.HEAA:
                    profilTypText = "H_Profile";
                    break;

                case (int)ProfilTypes.U:
                    profilTypText = "U_Profile";
                    break;

                case (int)ProfilTypes.T:
                    profilTypText = "T_Profile";
                    break;

                case (int)ProfilTypes.Z:
                    profilTypText = "Z_Profile";
                    break;

                case (int)ProfilTypes.L:
                    profilTypText = "L_Profile";
                    break;

                case (int)ProfilTypes.Winkel:
                    profilTypText = "Winkelprofil";
                    break;

                case (int)ProfilTypes.X:
                    profilTypText = "X_Profile";
                    break;

                case (int)ProfilTypes.rund:
                    profilTypText = "Rundstahl";
                    break;

                case (int)ProfilTypes.Vierkant:
                    profilTypText = "Vierkantstahl";
                    break;

                case (int)ProfilTypes.Rechteck:
                    profilTypText = "Rechteckstahl";
                    break;

                case (int)ProfilTypes.Doppelflach:
                    profilTypText = "Doppelflachstahl";
                    break;

                case (int)ProfilTypes.rundrohr:
                    profilTypText = "Stahlrohr";
                    break;

                case (int)ProfilTypes.Vierkantrohr:
                    profilTypText = "Vierkantrohr";
                    break;

                case (int)ProfilTypes.Rechteckrohr:
                    profilTypText = "Rechteckrohr";
                    break;

                default:
                    profilTypText = "";
                    break;
            }

            // Profillogo
            if (profilTypText != "")
            {
                // When a label is printed, the " | " is added after it, before any dimensions.
                paragraph.AddText(PrintLanguage[profilTypText].ToString() + " | ");
            }

            // Dimensions and the rotation angle are printed only for series Ids above 1000.
            if (ivm.SelectedProfilreihe.Id > 1000)
            {
                // User-defined dimensions replace the catalogue entry. Only sizes greater than 0
                // are printed.
                if (ivm.ProfilUserChecked)
                {
                    paragraph.AddText(PrintLanguage["benutzerdefinierte_Profildimensionen"].ToString());
                    // All symbols are written first, then " = ", then the values in the same
                    // order, so each symbol matches its value. For example, h 200, b 100, web 0
                    // and flange 8.5 give "h / b / tf = 200 / 100 / 8.5 mm".
                    if (ivm.UserProfilhoehe > 0)
                    {
                        paragraph.AddText(" | h ");
                    }
                    if (ivm.UserProfilbreite > 0)
                    {
                        paragraph.AddText(" / b ");
                    }
                    if (ivm.UserProfilStegdicke > 0)
                    {
                        paragraph.AddText(" / t ");
                    }
                    if (ivm.UserProfilFlanschdicke > 0)
                    {
                        paragraph.AddText(" / t ");
                        paragraph.AddFormattedText("f", "tief");
                    }
                    paragraph.AddText(" = ");

                    if (ivm.UserProfilhoehe > 0)
                    {
                        paragraph.AddText(ivm.UserProfilhoehe.ToString("0.#"));
                    }
                    if (ivm.UserProfilbreite > 0)
                    {
                        paragraph.AddText(" / " + ivm.UserProfilbreite.ToString("0.#"));
                    }
                    if (ivm.UserProfilStegdicke > 0)
                    {
                        paragraph.AddText(" / " + ivm.UserProfilStegdicke.ToString("0.#"));
                    }
                    if (ivm.UserProfilFlanschdicke > 0)
                    {
                        paragraph.AddText(" / " + ivm.UserProfilFlanschdicke.ToString("0.#"));
                    }
                    paragraph.AddText(" " + PrintLanguage["mm"].ToString());
                }
                else
                {
                    // The catalogue profile name is printed first, followed by the same
                    // symbol-then-value layout as the user-defined branch, using
                    // SelectedProfildimension.
                    paragraph.AddText(ivm.SelectedProfildimension.Bezeichnung.ToString());
                    if (ivm.SelectedProfildimension.Hoehe > 0)
                    {
                        paragraph.AddText(" | h ");
                    }
                    if (ivm.SelectedProfildimension.Breite > 0)
                    {
                        paragraph.AddText(" / b ");
                    }
                    if (ivm.SelectedProfildimension.Stegdicke > 0)
                    {
                        paragraph.AddText(" / t ");
                    }
                    if (ivm.SelectedProfildimension.Flanschdicke > 0)
                    {
                        paragraph.AddText(" / t ");
                        paragraph.AddFormattedText("f", "tief");
                    }
                    paragraph.AddText(" = ");

                    if (ivm.SelectedProfildimension.Hoehe > 0)
                    {
                        paragraph.AddText(ivm.SelectedProfildimension.Hoehe.ToString("0.#"));
                    }
                    if (ivm.SelectedProfildimension.Breite > 0)
                    {
                        paragraph.AddText(" / " + ivm.SelectedProfildimension.Breite.ToString("0.#"));
                    }
                    if (ivm.SelectedProfildimension.Stegdicke > 0)
                    {
                        paragraph.AddText(" / " + ivm.SelectedProfildimension.Stegdicke.ToString("0.#"));
                    }
                    if (ivm.SelectedProfildimension.Flanschdicke > 0)
                    {
                        paragraph.AddText(" / " + ivm.SelectedProfildimension.Flanschdicke.ToString("0.#"));
                    }
                    paragraph.AddText(" " + PrintLanguage["mm"].ToString());
                }
            }

            //Winkel
            if (ivm.SelectedProfilreihe.Id > 1000)
            {
                paragraph.AddText(" | ");
                paragraph.AddText(PrintLanguage["Drehwinkel"].ToString());
                // The " j" is formatted with the "Symbol" style, which is a different style name
                // from the lowercase "symbol" used for the α_M label further down.
                paragraph.AddFormattedText(" j", "Symbol");
                paragraph.AddText(" = ");
                // WinkelProfilUser is printed with its default ToString formatting, not with
                // "0.#".
                paragraph.AddText(ivm.WinkelProfilUser.ToString() + "°"); // 10
            }

            //-----------------------------------------
            //Duebelbiegung
            //-----------------------------------------
            row = tbl1.AddRow();

            //Text
            paragraph = row.Cells[0].AddParagraph();
            // The value cell shows the mounting type and, when spaced, the distance, the degree of
            // restraint and the mortar details.
            paragraph.AddText(PrintLanguage["Duebelbiegung"].ToString() + ":"); // 11

            paragraph = row.Cells[1].AddParagraph();

            // montageZusatz stays empty except for IDs 2 to 4, and the empty value suppresses the
            // suffix further down.
            string montageType = "";
            string montageZusatz = "";
            // ID 1 is an intermediate layer, IDs 2 to 4 are "Abstandsmontage" with a different
            // suffix each, and any other ID prints the direct-clamping text.
            switch (ivm.AbstandsmontageSelectedItem.ID)
            {
                case 1:
                    montageType = "mit_druckfester_Zwischenschicht";
                    break;

                case 2:
                    montageType = "Abstandsmontage";
                    montageZusatz = "ohne_Verspannung_gegen_den_Untergrund";
                    break;

                case 3:
                    montageType = "Abstandsmontage";
                    montageZusatz = "mit_Verspannung_gegen_den_Untergrund";
                    break;

                case 4:
                    montageType = "Abstandsmontage";
                    montageZusatz = "mit_Huelse_zwischen_Anbauteil_und_Untergrund";
                    break;

                default:
                    montageType = "Das_Anbauteil_wird_direkt_gegen_Untergrund_verspannt";
                    break;
            }

            paragraph.AddText(PrintLanguage[montageType].ToString()); // 11.1
            if (montageZusatz != "")
            {
                paragraph.AddText(" " + PrintLanguage[montageZusatz].ToString());
            }

            //Abstandsmontage
            if (ivm.AbstandsmontageSelectedItem.ID > 0)
            {
                // Any ID above 0 adds the distance e from AbstandEText and the α_M value,
                // including ID 1 and any ID above 4 that fell into the default text.
                paragraph.AddText(" " + PrintLanguage["Abstand_e"].ToString() + " " + ivm.AbstandEText.ToString() + " " + PrintLanguage["mm"].ToString());
                paragraph.AddText(" | " + PrintLanguage["Grad_der_Einspannung"].ToString());
                paragraph.AddFormattedText(" a", "symbol");
                paragraph.AddFormattedText("M", "tief");
                paragraph.AddText(" = ");
                // The en-US culture always gives a dot as decimal separator and one decimal place,
                // whatever the UI culture is. For example, 0.5 prints "0.5" and 2 prints "2.0".
                paragraph.AddText(String.Format(System.Globalization.CultureInfo.CreateSpecificCulture("en-US"), "{0:0.0}", ivm.AlphaText)); // 11.5

                // Only ID 1 adds a second line with the mortar strength and whether the conditions
                // are met, based on Bedingung6223Checked.
                if (ivm.AbstandsmontageSelectedItem.ID == 1)
                {
                    paragraph.AddLineBreak();
                    paragraph.AddText(PrintLanguage["Druckfestigkeit"].ToString() + " " + MainWindow.mainViewModel.MoertelFestigkeit.ToString() + " " + PrintLanguage["Nmm2"].ToString()); // 11.6

                    if (ivm.Bedingung6223Checked)
                    {
                        paragraph.AddText(" | " + PrintLanguage["Bedingungen_nach_ENxxx_erfuellt."].ToString()); // 11.7
                    }
                    else
                    {
                        paragraph.AddText(" | " + PrintLanguage["Bedingungen_nach_ENxxx_nicht_erfuellt."].ToString()); // 11.7
                    }
                }
            }

            //-----------------------------------------
            //Montagebedingungen
            //-----------------------------------------
            row = tbl1.AddRow();

            //Text
            paragraph = row.Cells[0].AddParagraph();
            // The value cell shows the drill hole condition and drilling method on the first line,
            // then the installation type and gap filling on the second.
            paragraph.AddText(PrintLanguage["Montagebedingungen"].ToString() + ":");
            //Bohrlochart
            string bohrlochType = "";
            // Id 1 is moist, Id 2 is water-filled, and every other Id prints the dry drill hole
            // text.
            switch (ivm.SelectedBohrlochart.Id)
            {
                case 1:
                    bohrlochType = "feuchtes_Bohrloch";
                    break;

                case 2:
                    bohrlochType = "wassergefuelltes_Bohrloch";
                    break;

                default:
                    bohrlochType = "trockenes_Bohrloch"; // 13
                    break;
            }
            paragraph = row.Cells[1].AddParagraph();
            paragraph.AddText(PrintLanguage[bohrlochType].ToString());

            //Bohrverfahren
            paragraph.AddText(" | " + PrintLanguage["Bohrverfahren"].ToString() + ":");

            string verfahren = "";
            string verfahren2 = "";
            // Ids 1 and 2 print a named method. Any other Id prints "fuer_hoechste_Widerstaende"
            // and sets verfahren2 to add a page reference.
            switch (ivm.SelectedBohrverfahren.Id)
            {
                case 1:
                    verfahren = "Saugbohren_ohne_Reinigung";
                    break;

                case 2:
                    verfahren = "Diamantbohren";
                    break;

                default:
                    verfahren = "fuer_hoechste_Widerstaende"; // 14
                    verfahren2 = "siehe_Hinweise";
                    break;
            }

            paragraph.AddText(" " + PrintLanguage[verfahren].ToString());

            if (verfahren2 != "")
            {
                // The page reference opens with " (" here and is closed by " )" after the field.
                paragraph.AddText(" (" + PrintLanguage[verfahren2].ToString() + " " + PrintLanguage["Seite"].ToString() + " ");
                // The page number is filled in at render time from the bookmark named
                // "Bohrverfahren", so that bookmark name must match.
                paragraph.AddPageRefField("Bohrverfahren");
                paragraph.AddText(" )"); // 14.1
            }

            //Montageart
            paragraph.AddLineBreak();
            // Only Id 0 is "Durchsteckmontage", and every other Id prints "Vorsteckmontage".
            if (ivm.SelectedMontageart.Id == 0)
            {
                paragraph.AddText(PrintLanguage["Durchsteckmontage"].ToString()); // 15
            }
            else
            {
                paragraph.AddText(PrintLanguage["Vorsteckmontage"].ToString());
            }

            //Ringspaltverfüllung
            paragraph.AddText(" | " + PrintLanguage["Ringspalt"].ToString() + ": ");
            // When the gap is filled, a note on the unfilled slot is added only if
            // LanglochTbVisible is Visible and GapLLfilled is false.
            if (ivm.GapFilled)
            {
                paragraph.AddText(PrintLanguage["verfuellt"].ToString()); // 16

                if (MainWindow.mainViewModel.LanglochTbVisible == System.Windows.Visibility.Visible && ivm.GapLLfilled == false)
                {
                    paragraph.AddText(" (" + PrintLanguage["LL_unverfuellt"].ToString() + ")");
                }
            }
            else
            {
                paragraph.AddText(PrintLanguage["nicht_verfuellt"].ToString());
            }

            //-----------------------------------------
            //Bemessungsverfahren
            //-----------------------------------------
            row = tbl1.AddRow();

            //Text
            paragraph = row.Cells[0].AddParagraph();
            // The value text depends on the design method Id and, for the default method, on
            // StdAnkergruppe and on the load case type.
            paragraph.AddText(PrintLanguage["Bemessungsverfahren"].ToString() + ":");
            paragraph = row.Cells[1].AddParagraph();

            // Id 1 pairs the standard with "Fachpublikationen" and Id 2 pairs it with
            // "CENTR17079". Any other Id falls to the StdAnkergruppe check.
            if (ivm.SelectedBemessungsverfahren.Id == 1)
            {
                paragraph.AddText(PrintLanguage["EN1992_4_2018"].ToString() + " + " + PrintLanguage["Fachpublikationen"].ToString()); // 17
            }
            else if (ivm.SelectedBemessungsverfahren.Id == 2)
            {
                paragraph.AddText(PrintLanguage["EN1992_4_2018"].ToString() + " + " + PrintLanguage["CENTR17079"].ToString());
            }
            else
            {
                // Standardbemessung ist nur für Kopfbolzen möglich.
                if (MainWindow.mainViewModel.StdAnkergruppe == false)
                {
                    // When StdAnkergruppe is false, only the "in Anlehnung an" wording is printed,
                    // and the TR061 suffix is never added.
                    paragraph.AddText(PrintLanguage["Bemessung_in_Anlehnung_an_EN1992_4_2018"].ToString()); // 17
                }
                else
                {
                    paragraph.AddText(PrintLanguage["EN1992_4_2018"].ToString()); // 17

                    // The "EOTA_TR061_2018" suffix is added only when SelectedEinwirkung.Id is 3.
                    if (printingEinwirkung.SelectedEinwirkung.Id == 3)
                    {
                        paragraph.AddText(" + " + PrintLanguage["EOTA_TR061_2018"].ToString()); // 17.1
                    }
                }
            }

            s = getDocumentObjectsHeight(document, "Eingabe");
            MainWindow.mainViewModel.HoehePrintAusgleich -= s;
        } // End: print11_EingabeWerte(MigraDoc.DocumentObjectModel.Document document)
    }
}
