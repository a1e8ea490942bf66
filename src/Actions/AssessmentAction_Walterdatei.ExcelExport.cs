/*
 * Exports the approval values of the current anchor selection into a new workbook and saves it as
 * an .xlsx file named after the product. Execute checks the command parameter and the target
 * folder, starts the spreadsheet application through COM, writes a general sheet, then walks
 * eleven load-case sheet kinds and, inside each, every anchor size. For each group of cells it
 * changes shared input settings (concrete state, borehole type, drilling method, Fck, thickness,
 * 100-year flag) and then builds a new Zulassungswerte into mvm.SelectedAnchor, so each value is
 * read from an object created after those settings were made. Columns that a sheet kind does not
 * fill are skipped by advancing col, which keeps every column at the same position on all sheet
 * kinds.
 */
using AnchorDesign.Backend;
using AnchorDesign.Statics;
using AnchorDesign.View.Views.CustomMessageBox;
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Input;
using AnchorDesign.Actions;
using Excel = Microsoft.Office.Interop.Excel;

namespace AnchorDesign.Actions
{
    public partial class AssessmentAction_Walterdatei : ICommand
    {
        /// <summary>
        /// Runs the whole export in one synchronous call: parameter and folder checks, workbook
        /// creation, filling and saving. The busy flag, the wait cursor and the progress bar are
        /// reset at the end, both after success and after an error handled by the catch. The
        /// parameter carries the product name that becomes the file name.
        /// </summary>
        public void Execute(object parameter)
        {
            // A null or empty parameter ends the command silently, before any folder check,
            // message or cursor change. The cast requires the parameter to be a string; any other
            // type makes the cast throw InvalidCastException, and this happens before the try
            // block is entered.
            if (parameter == null || (string)parameter == "")
            {
                return;
            }

            // Declared dynamic so the COM objects are used late-bound: members such as Workbooks,
            // Sheets, Cells and SaveAs are resolved at runtime, and an error in a member call only
            // shows up when that line executes, where the catch below reports it.
            dynamic xlApp = null;
            dynamic xlWorkBook = null;
            dynamic xlWorkSheet;
            // Missing.Value is passed for optional COM arguments so they keep their defaults; it
            // is used by the SaveAs and Close calls at the end.
            object misValue = System.Reflection.Missing.Value;

            // windowMain provides the pgb progress bar and the setProgessbar method that are used
            // from here to the end of Execute.
            MainWindow windowMain = Application.Current.MainWindow as MainWindow;

            // Both stay empty until the folder check and the name normalization below fill them;
            // the saved file is always the concatenation path + productname.
            string path = "";
            string productname = "";

            //Prüfung ob der Dateipfad angelegt ist, bzw. vom dem Nutzer angelegt wird:
            if (mvm.ValidationDateiPfad != "")
            {
                // An existing folder is used as given, with a trailing backslash added when it has
                // none, so that plain concatenation with the file name gives a full file path.
                // Example: ValidationDateiPfad Exports gives path Exports\ and, with product
                // Anchor, the file Exports\Anchor.xlsx.
                if (Directory.Exists(mvm.ValidationDateiPfad)) //Wenn der Ordner vorhanden ist
                {
                    if (!mvm.ValidationDateiPfad.EndsWith(@"\")) //wenn der Pfad am Ende kein "\" drann hat weil der User vergessen hat es mit zuschreiben wird es hier ergänz, einfachehit halber
                    {
                        path = mvm.ValidationDateiPfad + @"\";
                    }
                    else
                    {
                        path = mvm.ValidationDateiPfad;
                    }
                }
                else //wenn der Ordner nicht vorhanden
                {
                    try
                    {
                        // Directory.CreateDirectory also creates any absent parent folders, so a
                        // nested folder setting works in one call; an existing folder would not
                        // make it fail.
                        Directory.CreateDirectory(mvm.ValidationDateiPfad);
                        path = mvm.ValidationDateiPfad.EndsWith(@"\") ? mvm.ValidationDateiPfad : mvm.ValidationDateiPfad + @"\";
                    }
                    catch (Exception)
                    {
                        // Any failure to create the folder, such as an invalid path or lacking
                        // rights, is reported only through this error message box.
                        string title = "Fehler";
                        global::AnchorDesign.View.Views.CustomMessageBox.CustomMessageBox.Show("Der Dateipfad existiert nicht und konnte auch nicht angelegt werden.", title, MessageBoxButton.OK, MessageBoxImage.Error);
                        return;
                    }
                }
            }
            else
            {
                // An empty folder setting stops the command before the busy state is set and
                // before any COM object exists, so nothing has to be undone on this path.
                string title1 = "Fehler";
                global::AnchorDesign.View.Views.CustomMessageBox.CustomMessageBox.Show("Dateipfad angeben", title1, MessageBoxButton.OK, MessageBoxImage.Error);

                return;
            }


            //Produktnamen in der Datei suchfähig mache:
            if ((string)parameter != "")
            {
                // The parameter is turned into a file name in two steps: line breaks are removed
                // and the .xlsx extension is ensured.
                productname = (string)parameter;

                // Only the \n character is removed; other characters stay. Example: Anchor\nA
                // becomes AnchorA, and a name without line breaks is left as it is.
                if (productname.Contains("\n"))
                {
                    productname = productname.Replace("\n", "");
                }
                // EndsWith compares case-sensitively here, so Anchor.xlsx is kept while
                // Anchor.XLSX becomes Anchor.XLSX.xlsx. The extension matches the
                // xlOpenXMLWorkbook format that SaveAs uses at the end.
                if (!productname.EndsWith(".xlsx"))
                {
                    productname = productname + ".xlsx";
                }
            }



            // Marks the application busy and shows the wait cursor for the whole export; both are
            // undone after the try/catch at the end of Execute, whatever the outcome.
            MainWindow.mainViewModel.LadevorgangAktiv = true;
            Mouse.OverrideCursor = Cursors.Wait;
            // The progress bar runs on a 0 to 100 scale; setProgessbar is later fed 11 * j for
            // each sheet kind and 100 once all sheets are written.
            windowMain.pgb.Maximum = 100;
            // Everything from starting COM to saving runs inside one try block, so any exception,
            // whether from COM, an empty size list, a null selection or a failed lookup, ends the
            // export at the failing step with one error message.
            try
            {
                // Creates the COM application from its class ID through Activator; if no server is
                // registered for that ID, CreateInstance throws and the catch reports it.
                xlApp = Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("00024500-0000-0000-C000-000000000046")));
                // Adds a new workbook; its active sheet becomes the general sheet, and all
                // load-case sheets are appended after it.
                xlWorkBook = xlApp.Workbooks.Add("");
                xlWorkSheet = xlWorkBook.ActiveSheet;
                // The general sheet is named Allgemein and stays at position 1, because every
                // later sheet is added after the current last one.
                xlWorkSheet.Name = "Allgemein";
                // zeile10 is the row counter of the general sheet; each label and value pair takes
                // one row, so the four entries fill rows 1 to 4 with labels in column A and values
                // in column B.
                int zeile10 = 1;

                // Only column A, the label column, is widened; column B keeps its default width.
                xlWorkBook.ActiveSheet.Columns[1].ColumnWidth = 25; // Spaltenbreite = .Width / 7 ("Arial MT" , Size 10 Font)
                xlWorkSheet.Cells[zeile10, 1] = "Nummer der Bewertung";
                // These values come from mvm.SelectedAnchor as it stands when the command starts;
                // the loop below replaces that object many times, so the general sheet has to be
                // written before it.
                xlWorkSheet.Cells[zeile10, 2] = mvm.SelectedAnchor.Av_Nummer;
                zeile10++;
                xlWorkSheet.Cells[zeile10, 1] = "EAD";
                xlWorkSheet.Cells[zeile10, 2] = mvm.SelectedAnchor.Av_EAD;
                zeile10++;
                xlWorkSheet.Cells[zeile10, 1] = "Link zur Bewertung de";
                // The two link values labelled de and en are written as plain cell values in rows
                // 3 and 4.
                xlWorkSheet.Cells[zeile10, 2] = mvm.SelectedAnchor.Av_NummerUriMKTde;
                zeile10++;
                xlWorkSheet.Cells[zeile10, 1] = "Link zur Bewertung en";
                xlWorkSheet.Cells[zeile10, 2] = mvm.SelectedAnchor.Av_NummerUriMKTen;
                zeile10++;

                // tabName, anzahlGroess and groesse are reused for every sheet and size. matID is
                // read once here; a null ivm.SelectedAnchorMaterial throws at this point and the
                // catch reports it.
                string tabName = "";
                int anzahlGroess = 0;
                int matID = ivm.SelectedAnchorMaterial.AnkermaterialID;
                string groesse = "";

                // The size list comes from the first non-null source in the order strength, head
                // shape, material. Every lookup below uses the same order, so the index i always
                // points into the list counted here. Example: with a strength selected that lists
                // 5 dimensions, anzahlGroess is 5 even if the material lists more.
                if (ivm.SelectedAnchorStrength != null)
                {
                    anzahlGroess = ivm.SelectedAnchorStrength.AnkerDimension.Count();
                }
                else if (ivm.SelectedKopfform != null)
                {
                    anzahlGroess = ivm.SelectedKopfform.AnkerDimension.Count();
                }
                else
                {
                    anzahlGroess = ivm.SelectedAnchorMaterial.AnkerDimension.Count();
                }


                // j selects the sheet kind: 0 to 2 static (50 years Temp I-III, 50 years Temp
                // II-IV, 100 years Temp I-III), 3 to 5 the same three for C1, 6 to 8 the same
                // three for C2, 9 and 10 the Saugb. sheets for 50 and 100 years. The first switch
                // skips the kinds the product does not support.
                for (int j = 0; j < 11; j++) //Neuer Schleifenbereich, da die Brandversuche gestrichen werden
                {
                    // Progress is 11 * j, so sheet kind 3 shows 33 and kind 9 shows 99. Skipped
                    // kinds advance the bar too, because this call comes before the switch.
                    windowMain.setProgessbar(11 * j, 4);
                    // The 100-year flag is cleared for every sheet kind and set only inside cases
                    // 2, 5, 8 and 10, so a 100-year setting never carries over from one sheet kind
                    // to the next.
                    MainWindow.mainViewModel.InputViewModel.Jahre100ButtonChecked = false;
                    // Builds a probe object from the first size, index 0, to decide which sheet
                    // kinds apply; the strength branch passes the StahlfestigkeitID with head
                    // shape 0, the other branches pass 0 for the fields they lack, and the last
                    // argument is always -1. An empty size list makes AnkerDimension[0] throw,
                    // which ends the export in the catch.
                    if (ivm.SelectedAnchorStrength != null)
                    {
                        mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, ivm.SelectedAnchorStrength.StahlfestigkeitID, 0, ivm.SelectedAnchorStrength.AnkerDimension[0].AnkerdimensionID, -1);
                        groesse = ivm.SelectedAnchorStrength.AnkerDimension[0].Name;
                    }
                    else if (ivm.SelectedKopfform != null)
                    {
                        mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, 0, ivm.SelectedKopfform.KopfformID, ivm.SelectedKopfform.AnkerDimension[0].AnkerdimensionID, -1);
                        groesse = ivm.SelectedKopfform.AnkerDimension[0].Name;
                    }
                    else
                    {
                        mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, 0, 0, ivm.SelectedAnchorMaterial.AnkerDimension[0].AnkerdimensionID, -1);
                        groesse = ivm.SelectedAnchorMaterial.AnkerDimension[0].Name;
                    }
                    // Drilling settings go back to Id 0 and Bohrertyp 0 for every sheet kind; only
                    // the Saugb. kinds 9 and 10 change them. These assignments run after the probe
                    // was built, so the probe was created before them.
                    MainWindow.mainViewModel.InputViewModel.SelectedBohrverfahren = AppStatics.BohrverfahrenDataList.ElementAt(0);
                    MainWindow.mainViewModel.Bohrertyp = 0;


                    // Inside this switch, continue applies to the enclosing for loop: it ends
                    // iteration j at once, so no sheet is added for that kind. A break leaves only
                    // the switch and goes on to add and fill the sheet.
                    switch (j)
                    {
                        case 0:
                            // Kind 0 has no condition, so every completed export contains the
                            // general sheet and at least this one load-case sheet.
                            tabName = "50J, Temp I-III, stat";
                            break;
                        case 1:
                            tabName = "50J, Temp II -IV, stat";
                            // The Temp II-IV kinds need at least four Av_LTemp entries in the
                            // probe; with three or fewer the kind is skipped. tabName is assigned
                            // before the test but is not used when the kind is skipped.
                            if (mvm.SelectedAnchor.Av_LTemp.Count() < 4)
                            {
                                continue;
                            }
                            break;
                        case 2:
                            tabName = "100J, Temp I-III, stat";
                            // Property_100Jahre is read from the probe built while the 100-year
                            // flag was false; the flag is set only after the test passes, and then
                            // applies to all rows of this sheet.
                            if (!mvm.SelectedAnchor.Property_100Jahre)
                            {
                                continue;
                            }
                            MainWindow.mainViewModel.InputViewModel.Jahre100ButtonChecked = true;
                            break;
                        case 3:
                            // C1 sheets need both Property_seismic and Property_steelC1 on the
                            // probe; if either one is false the kind is skipped before its name is
                            // set.
                            if (!mvm.SelectedAnchor.Property_seismic || !mvm.SelectedAnchor.Property_steelC1)
                            {
                                continue;
                            }
                            tabName = "50J, Temp I-III, C1";
                            break;
                        case 4:
                            // Adds the four-entry Av_LTemp test of kind 1 to the C1 test, so this
                            // sheet exists only when both kind 1 and kind 3 would.
                            if (!mvm.SelectedAnchor.Property_seismic || mvm.SelectedAnchor.Av_LTemp.Count() < 4 || !mvm.SelectedAnchor.Property_steelC1)
                            {
                                continue;
                            }
                            tabName = "50J, Temp II -IV, C1";
                            break;
                        case 5:
                            // Adds the 100-year test to the C1 test; as in kind 2, the flag is set
                            // only after all three properties passed.
                            if (!mvm.SelectedAnchor.Property_100Jahre || !mvm.SelectedAnchor.Property_seismic || !mvm.SelectedAnchor.Property_steelC1)
                            {
                                continue;
                            }
                            tabName = "100J, Temp I-III, C1";
                            MainWindow.mainViewModel.InputViewModel.Jahre100ButtonChecked = true;
                            break;
                        case 6:
                            // C2 sheets need Property_seismic, Property_C2 and Property_steelC2
                            // together; any one of them false skips the kind.
                            if (!mvm.SelectedAnchor.Property_seismic || !mvm.SelectedAnchor.Property_C2 || !mvm.SelectedAnchor.Property_steelC2)
                            {
                                continue;
                            }
                            tabName = "50J, Temp I-III, C2";
                            break;
                        case 7:
                            // Adds the four-entry Av_LTemp test to the C2 test.
                            if (!mvm.SelectedAnchor.Property_seismic || !mvm.SelectedAnchor.Property_C2 || !mvm.SelectedAnchor.Property_steelC2 || mvm.SelectedAnchor.Av_LTemp.Count() < 4)
                            {
                                continue;
                            }
                            tabName = "50J, Temp II-IV, C2";
                            break;
                        case 8:
                            // Adds the 100-year test to the C2 test; the flag is set afterwards,
                            // as in kinds 2 and 5.
                            if (!mvm.SelectedAnchor.Property_100Jahre || !mvm.SelectedAnchor.Property_seismic || !mvm.SelectedAnchor.Property_C2 || !mvm.SelectedAnchor.Property_steelC2)
                            {
                                continue;
                            }
                            tabName = "100J, Temp I-III, C2";
                            MainWindow.mainViewModel.InputViewModel.Jahre100ButtonChecked = true;
                            break;
                        case 9:
                            // The Saugb. kinds apply only to anchor types with AnkerID 121000,
                            // 122000 or 123000; every other type skips them. Unlike the other
                            // kinds, the test reads ivm.SelectedAnchorType directly instead of a
                            // property of the probe.
                            if (ivm.SelectedAnchorType.AnkerID != 121000 && ivm.SelectedAnchorType.AnkerID != 122000 && ivm.SelectedAnchorType.AnkerID != 123000)
                            {
                                continue;
                            }
                            tabName = "50J, Temp I-III, stat, Saugb.";
                            // Sets Id 1 and Bohrertyp 2 for the rows of this sheet; the reset at
                            // the top of the loop puts both back to 0 for the next kind.
                            MainWindow.mainViewModel.InputViewModel.SelectedBohrverfahren = AppStatics.BohrverfahrenDataList.ElementAt(1);
                            MainWindow.mainViewModel.Bohrertyp = 2;
                            break;
                        case 10:
                            if (ivm.SelectedAnchorType.AnkerID != 121000 && ivm.SelectedAnchorType.AnkerID != 122000 && ivm.SelectedAnchorType.AnkerID != 123000)
                            {
                                continue;
                            }
                            tabName = "100J, Temp I-III, stat, Saugb.";
                            // Kind 10 combines the 100-year flag with the same drilling settings
                            // as kind 9.
                            MainWindow.mainViewModel.InputViewModel.Jahre100ButtonChecked = true;
                            MainWindow.mainViewModel.InputViewModel.SelectedBohrverfahren = AppStatics.BohrverfahrenDataList.ElementAt(1);
                            MainWindow.mainViewModel.Bohrertyp = 2;
                            break;
                        default:
                            break;
                    }

                    // Each kept kind is appended after the current last sheet, so the tab order
                    // follows j with the general sheet first; skipped kinds leave no gap in the
                    // order.
                    xlWorkSheet = xlWorkBook.Sheets.Add(After: xlWorkBook.Sheets[xlWorkBook.Sheets.Count]);
                    // All tab names differ and are at most 30 characters long, within the
                    // 31-character limit the spreadsheet application enforces on sheet names;
                    // setUeberschriften then writes the headers for kind j on the new sheet.
                    xlWorkSheet.Name = tabName;
                    //Überschriften
                    setUeberschriften(xlWorkSheet, j);

                    // One row per entry of the size list. The row is derived from i, not from a
                    // count of written rows, so a size skipped by the filters below leaves its row
                    // empty.
                    for (int i = 0; i < anzahlGroess; i++)
                    {
                        // Rows start at 6: size index 0 goes to row 6, index 3 to row 9. col
                        // restarts at 1 for each size and is advanced after every cell, whether
                        // the cell was written or left empty.
                        int row = i + 6;
                        int col = 1;
                        // Rebuilds the object for size i with the same source priority as the size
                        // count; groesse takes the Name of that dimension for column A.
                        if (ivm.SelectedAnchorStrength != null)
                        {
                            mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, ivm.SelectedAnchorStrength.StahlfestigkeitID, 0, ivm.SelectedAnchorStrength.AnkerDimension[i].AnkerdimensionID, -1);
                            groesse = ivm.SelectedAnchorStrength.AnkerDimension[i].Name;
                        }
                        else if (ivm.SelectedKopfform != null)
                        {
                            mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, 0, ivm.SelectedKopfform.KopfformID, ivm.SelectedKopfform.AnkerDimension[i].AnkerdimensionID, -1);
                            groesse = ivm.SelectedKopfform.AnkerDimension[i].Name;
                        }
                        else
                        {
                            mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, 0, 0, ivm.SelectedAnchorMaterial.AnkerDimension[i].AnkerdimensionID, -1);
                            groesse = ivm.SelectedAnchorMaterial.AnkerDimension[i].Name;
                        }

                        //Keine Einmörteldübel anzeigen, wenn der Nutzer die Bemessung ohne sie angibt
                        if (MainWindow.mainViewModel.InputViewModel.SelectedBemessungsverfahren.Id == 2 && mvm.SelectedAnchor.Property_sizeMehrfach == false)
                        {
                            // With Bemessungsverfahren Id 2 only sizes whose Property_sizeMehrfach
                            // is true are written; the others are skipped after their object was
                            // built, leaving the row empty.
                            continue;
                        }
                        //Keine Mehrmörteldübel anzeigen, wenn der Nutzer die Bemessung mit ihnen angibt
                        if (MainWindow.mainViewModel.InputViewModel.SelectedBemessungsverfahren.Id < 2 && mvm.SelectedAnchor.Property_diameterEinzel == false)
                        {
                            // With an Id below 2 only sizes with Property_diameterEinzel are
                            // written. An Id above 2 passes both of these tests.
                            continue;
                        }
                        if (j >= 3 && j <= 5 && mvm.SelectedAnchor.Property_diameterC1 == false)
                        {
                            // On the C1 sheets, kinds 3 to 5, a size also needs
                            // Property_diameterC1; otherwise its row stays empty on those sheets
                            // only.
                            continue;
                        }
                        if (j >= 6 && j <= 8 && mvm.SelectedAnchor.Property_diameterC2 == false)
                        {
                            // On the C2 sheets, kinds 6 to 8, a size also needs
                            // Property_diameterC2.
                            continue;
                        }

                        // The head of every row is the same on all sheet kinds: column A the size
                        // name, B Av_MGewinde, C Av_SW, D Av_d0; column E follows below.
                        xlWorkSheet.Cells[row, col] = groesse; col++; //Größe der Ankerstange
                        xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_MGewinde; col++; //Maximales Anbauteil-Gewinde
                        xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_SW; col++; //Schlüsselweite
                        xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_d0; col++; //Nenndurchmesser

                        // Column E holds one of four forms, tested in order: on kinds 3 to 8 with
                        // Av_dfSeis above 0, the pair dfSeis / df_dm; otherwise df_vm / df_dm when
                        // both are above 0; otherwise df_vm alone when above 0; otherwise df_dm,
                        // which is written even when it is 0.
                        if (j > 2 && j < 9 && mvm.SelectedAnchor.Av_dfSeis > 0) //Alternatives Durchgangsloch, hier für seismische
                        {
                            // The leading apostrophe makes the spreadsheet keep the pair as
                            // literal text instead of parsing it, and the apostrophe itself is not
                            // displayed. Example: dfSeis 14 and df_dm 12 give the text 14 / 12.
                            xlWorkSheet.Cells[row, col] = "'" + mvm.SelectedAnchor.Av_dfSeis + " / " + mvm.SelectedAnchor.Av_df_dm; col++;
                        }
                        else if (mvm.SelectedAnchor.Av_df_vm > 0 && mvm.SelectedAnchor.Av_df_dm > 0)
                        {
                            xlWorkSheet.Cells[row, col] = "'" + mvm.SelectedAnchor.Av_df_vm + " / " + mvm.SelectedAnchor.Av_df_dm; col++; //Durchgangsloch im Anbauteil
                        }
                        else if (mvm.SelectedAnchor.Av_df_vm > 0)
                        {
                            // A single value is written as a number, unlike the two text pairs
                            // above.
                            xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_df_vm; col++; //Durchgangsloch im Anbauteil
                        }
                        else
                        {
                            xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_df_dm; col++; //Durchgangsloch im Anbauteil
                        }
                        xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_Tinst; col++; //Drehmoment

                        // Column G holds Av_hefMin when it is above 0, else Av_hef; column H holds
                        // Av_hefMax only when it is above 0 and stays empty otherwise. Example:
                        // hefMin 0, hef 80, hefMax 0 gives G 80 and H empty. Column F before them
                        // holds Av_Tinst.
                        if (mvm.SelectedAnchor.Av_hefMin > 0)
                        {
                            xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_hefMin; //Effektive Verankerungstiefe
                        }
                        else
                        {
                            xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_hef; //Effektive Verankerungstiefe
                        }
                        col++;
                        if (mvm.SelectedAnchor.Av_hefMax > 0)
                        {
                            xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_hefMax; //Effektive Verankerungstiefe
                        }
                        col++;
                        if (mvm.SelectedAnchor.Av_h0 > 0)
                        {
                            xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_h0; // Bohrlochtiefe
                        }
                        else
                        {
                            xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_h1;
                        }
                        col++;
                        // Column J always gets Av_hmin_Std; column K gets Av_hmin_red only when it
                        // is above 0.
                        xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_hmin_Std; col++; //Bauteildicke

                        if (mvm.SelectedAnchor.Av_hmin_red > 0)
                        {
                            xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_hmin_red;  //Bauteildicke für seismisch
                        }
                        col++;

                        // Before the four spacing blocks the thickness input is set to the
                        // standard minimum thickness of the object built for this size. The blocks
                        // that follow pair concrete states 0 and 1 first with the standard
                        // thickness and then with the reduced one.
                        MainWindow.mainViewModel.InputViewModel.DickehText = mvm.SelectedAnchor.Av_hmin_Std;
                        // Concrete state 0 is set before the rebuild, so block 1 is read from an
                        // object created after the state and the thickness were set.
                        MainWindow.mainViewModel.InputViewModel.SelectedBetonZustand = AppStatics.BetonZustandDataList.ElementAt(0);
                        if (ivm.SelectedAnchorStrength != null)
                        {
                            mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, ivm.SelectedAnchorStrength.StahlfestigkeitID, 0, ivm.SelectedAnchorStrength.AnkerDimension[i].AnkerdimensionID, -1);
                        }
                        else if (ivm.SelectedKopfform != null)
                        {
                            mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, 0, ivm.SelectedKopfform.KopfformID, ivm.SelectedKopfform.AnkerDimension[i].AnkerdimensionID, -1);
                        }
                        else
                        {
                            mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, 0, 0, ivm.SelectedAnchorMaterial.AnkerDimension[i].AnkerdimensionID, -1);
                        }
                        // Block 1, columns L to O (12 to 15): smin, c, cmin, s. c and s are
                        // written only when above 0, but col always advances, so every block stays
                        // four columns wide.
                        xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_smin; col++;   //Minimaler Achsabstand
                        if (mvm.SelectedAnchor.Av_c > 0)
                        {
                            xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_c; //Randabstand im Beton
                        }

                        col++;
                        xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_cmin; col++;   //Minimaler Randabstand im Beton
                        if (mvm.SelectedAnchor.Av_s > 0)
                        {
                            xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_s;
                        }
                        col++;

                        // Block 2, columns P to S (16 to 19): the same four values from an object
                        // rebuilt with concrete state 1 and still the standard thickness.
                        MainWindow.mainViewModel.InputViewModel.SelectedBetonZustand = AppStatics.BetonZustandDataList.ElementAt(1);
                        if (ivm.SelectedAnchorStrength != null)
                        {
                            mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, ivm.SelectedAnchorStrength.StahlfestigkeitID, 0, ivm.SelectedAnchorStrength.AnkerDimension[i].AnkerdimensionID, -1);
                        }
                        else if (ivm.SelectedKopfform != null)
                        {
                            mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, 0, ivm.SelectedKopfform.KopfformID, ivm.SelectedKopfform.AnkerDimension[i].AnkerdimensionID, -1);
                        }
                        else
                        {
                            mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, 0, 0, ivm.SelectedAnchorMaterial.AnkerDimension[i].AnkerdimensionID, -1);
                        }
                        xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_smin; col++;   //Minimaler Achsabstand
                        if (mvm.SelectedAnchor.Av_c > 0)
                        {
                            xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_c; //Randabstand im Beton
                        }
                        col++;
                        xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_cmin; col++;   //Minimaler Randabstand im Beton
                        if (mvm.SelectedAnchor.Av_s > 0)
                        {
                            xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_s;
                        }
                        col++;
                        // The thickness switches to Av_hmin_red only when the block-2 object
                        // reports it above 0; otherwise it stays at the standard value and blocks
                        // 3 and 4 are built from the same settings as blocks 1 and 2.
                        if (mvm.SelectedAnchor.Av_hmin_red > 0)
                        {
                            MainWindow.mainViewModel.InputViewModel.DickehText = mvm.SelectedAnchor.Av_hmin_red;
                        }
                        // Block 3, columns T to W (20 to 23): concrete state 0 with the thickness
                        // just chosen.
                        MainWindow.mainViewModel.InputViewModel.SelectedBetonZustand = AppStatics.BetonZustandDataList.ElementAt(0);
                        if (ivm.SelectedAnchorStrength != null)
                        {
                            mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, ivm.SelectedAnchorStrength.StahlfestigkeitID, 0, ivm.SelectedAnchorStrength.AnkerDimension[i].AnkerdimensionID, -1);
                        }
                        else if (ivm.SelectedKopfform != null)
                        {
                            mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, 0, ivm.SelectedKopfform.KopfformID, ivm.SelectedKopfform.AnkerDimension[i].AnkerdimensionID, -1);
                        }
                        else
                        {
                            mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, 0, 0, ivm.SelectedAnchorMaterial.AnkerDimension[i].AnkerdimensionID, -1);
                        }
                        xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_smin; col++;   //Minimaler Achsabstand
                        if (mvm.SelectedAnchor.Av_c > 0)
                        {
                            xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_c; //Randabstand im Beton
                        }
                        col++;
                        xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_cmin; col++;   //Minimaler Randabstand im Beton
                        if (mvm.SelectedAnchor.Av_s > 0)
                        {
                            xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_s;
                        }
                        col++;

                        // Block 4, columns X to AA (24 to 27): concrete state 1 with that
                        // thickness. Afterwards col is 28, column AB, where every sheet kind
                        // starts its own columns.
                        MainWindow.mainViewModel.InputViewModel.SelectedBetonZustand = AppStatics.BetonZustandDataList.ElementAt(1);
                        if (ivm.SelectedAnchorStrength != null)
                        {
                            mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, ivm.SelectedAnchorStrength.StahlfestigkeitID, 0, ivm.SelectedAnchorStrength.AnkerDimension[i].AnkerdimensionID, -1);
                        }
                        else if (ivm.SelectedKopfform != null)
                        {
                            mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, 0, ivm.SelectedKopfform.KopfformID, ivm.SelectedKopfform.AnkerDimension[i].AnkerdimensionID, -1);
                        }
                        else
                        {
                            mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, 0, 0, ivm.SelectedAnchorMaterial.AnkerDimension[i].AnkerdimensionID, -1);
                        }
                        xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_smin; col++;   //Minimaler Achsabstand
                        if (mvm.SelectedAnchor.Av_c > 0)
                        {
                            xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_c; //Randabstand im Beton
                        }
                        col++;
                        xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_cmin; col++;   //Minimaler Randabstand im Beton
                        if (mvm.SelectedAnchor.Av_s > 0)
                        {
                            xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_s;
                        }
                        col++;

                        // Restores the standard thickness from the block-4 object. The object is
                        // not rebuilt here, so the steel values written next are read from the
                        // object built for block 4.
                        MainWindow.mainViewModel.InputViewModel.DickehText = mvm.SelectedAnchor.Av_hmin_Std;

                        // The second switch writes the load-case columns from AB on, always in the
                        // same layout: AB to AG steel values, AH to BZ three borehole blocks of
                        // 15, CA to CP split values, CQ to CU the k8 group, CV to DQ the NRksfi
                        // group, DR to EC the Fck values, ED to EG psi0sus, EH and EI two extra
                        // values, EJ to EM gamma values, EN empty, EO tfix,min. col ends at 146 in
                        // every branch.
                        switch (j)
                        {
                            // Kinds 0, 2, 9 and 10 share this branch. Their rows differ only
                            // through the settings made in the first switch before the sheet was
                            // added: the 100-year flag for 2 and 10, the drilling settings for 9
                            // and 10.
                            case 0:
                            case 2:
                            case 9:
                            case 10:
                                // Steel columns AB to AG in the order NRks, gammaMsN, V0Rks,
                                // gammaMsV, M0Rks, gammaMsM, all read from the object left from
                                // block 4.
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_NRks; col++;  //NRk,s
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_gammaMsN; col++;  //gammaM,s,N
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_V0Rks; col++;  //V0Rk,s
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_gammaMsV; col++;  //gammaM,s,V
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_M0Rks; col++;  //M0Rk,s
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_gammaMsM; col++;  //gammaM,s,M

                                // Borehole type 0 is set and the object rebuilt; the 15 columns AH
                                // to AV (34 to 48) are all read from it.
                                ivm.SelectedBohrlochart = AppStatics.BohrlochartDataList.ElementAt(0);
                                if (ivm.SelectedAnchorStrength != null)
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, ivm.SelectedAnchorStrength.StahlfestigkeitID, 0, ivm.SelectedAnchorStrength.AnkerDimension[i].AnkerdimensionID, -1);
                                }
                                else if (ivm.SelectedKopfform != null)
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, 0, ivm.SelectedKopfform.KopfformID, ivm.SelectedKopfform.AnkerDimension[i].AnkerdimensionID, -1);
                                }
                                else
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, 0, 0, ivm.SelectedAnchorMaterial.AnkerDimension[i].AnkerdimensionID, -1);
                                }
                                // The three gamma cells hold the same product. Example:
                                // Av_gammaInstN 1.2 gives 1.8 in each of AH, AI and AJ.
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_gammaInstN * 1.5; col++;   //gammaucr,N = gammaInst,N*1,5
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_gammaInstN * 1.5; col++;   //gammaucr,sp = gammaInst,N*1,5
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_gammaInstN * 1.5; col++;   //gammaucr,V = gammaInst,N*1,5
                                // Twelve columns AK to AV follow in groups of four per array
                                // index: tauRkcr, NRkp_cr, tauRkucr, NRkp_ucr. Index 0 fills AK to
                                // AN, index 1 AO to AR, index 2 AS to AV. A null array or one with
                                // too few entries leaves that cell empty while col still advances.
                                if (mvm.SelectedAnchor.Av_tauRkcr != null && mvm.SelectedAnchor.Av_tauRkcr.Count() > 0)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_tauRkcr[0]; //Verbundfestigkeit in gerissenem Beton
                                }
                                col++;
                                if (mvm.SelectedAnchor.Av_NRkp_cr != null && mvm.SelectedAnchor.Av_NRkp_cr.Count() > 0)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_NRkp_cr[0]; //Herausziehwiderstand im gerissenem Beton
                                }
                                col++;
                                if (mvm.SelectedAnchor.Av_tauRkucr != null && mvm.SelectedAnchor.Av_tauRkucr.Count() > 0)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_tauRkucr[0]; //Verbundfestigkeit in ungerissenem Beton
                                }
                                col++;
                                if (mvm.SelectedAnchor.Av_NRkp_ucr != null && mvm.SelectedAnchor.Av_NRkp_ucr.Count() > 0)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_NRkp_ucr[0]; //Herausziehwiderstand im ungerissenem Beton
                                }
                                col++;
                                // Index 1 of the same four arrays; each Count() > 1 test keeps the
                                // indexer from running past a one-entry array.
                                if (mvm.SelectedAnchor.Av_tauRkcr != null && mvm.SelectedAnchor.Av_tauRkcr.Count() > 1)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_tauRkcr[1]; //Verbundfestigkeit in gerissenem Beton
                                }
                                col++;
                                if (mvm.SelectedAnchor.Av_NRkp_cr != null && mvm.SelectedAnchor.Av_NRkp_cr.Count() > 1)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_NRkp_cr[1]; //Herausziehwiderstand im gerissenem Beton
                                }
                                col++;
                                if (mvm.SelectedAnchor.Av_tauRkucr != null && mvm.SelectedAnchor.Av_tauRkucr.Count() > 1)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_tauRkucr[1]; //Verbundfestigkeit in ungerissenem Beton
                                }
                                col++;
                                if (mvm.SelectedAnchor.Av_NRkp_ucr != null && mvm.SelectedAnchor.Av_NRkp_ucr.Count() > 1)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_NRkp_ucr[1]; //Herausziehwiderstand im ungerissenem Beton
                                }
                                col++;
                                // Index 2 closes the grid; the static Temp I-III sheets never read
                                // a fourth array entry, while the Temp II-IV sheet reads indices 1
                                // to 3 instead.
                                if (mvm.SelectedAnchor.Av_tauRkcr != null && mvm.SelectedAnchor.Av_tauRkcr.Count() > 2)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_tauRkcr[2]; //Verbundfestigkeit in gerissenem Beton
                                }
                                col++;
                                if (mvm.SelectedAnchor.Av_NRkp_cr != null && mvm.SelectedAnchor.Av_NRkp_cr.Count() > 2)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_NRkp_cr[2]; //Herausziehwiderstand im gerissenem Beton
                                }
                                col++;
                                if (mvm.SelectedAnchor.Av_tauRkucr != null && mvm.SelectedAnchor.Av_tauRkucr.Count() > 2)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_tauRkucr[2]; //Verbundfestigkeit in ungerissenem Beton
                                }
                                col++;
                                if (mvm.SelectedAnchor.Av_NRkp_ucr != null && mvm.SelectedAnchor.Av_NRkp_ucr.Count() > 2)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_NRkp_ucr[2]; //Herausziehwiderstand im ungerissenem Beton
                                }
                                col++;

                                // Borehole type 1: the same 15-column block, AW to BK (49 to 63),
                                // read from an object rebuilt after the borehole type changed.
                                ivm.SelectedBohrlochart = AppStatics.BohrlochartDataList.ElementAt(1);

                                if (ivm.SelectedAnchorStrength != null)
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, ivm.SelectedAnchorStrength.StahlfestigkeitID, 0, ivm.SelectedAnchorStrength.AnkerDimension[i].AnkerdimensionID, -1);
                                }
                                else if (ivm.SelectedKopfform != null)
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, 0, ivm.SelectedKopfform.KopfformID, ivm.SelectedKopfform.AnkerDimension[i].AnkerdimensionID, -1);
                                }
                                else
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, 0, 0, ivm.SelectedAnchorMaterial.AnkerDimension[i].AnkerdimensionID, -1);
                                }
                                // Same three gamma cells and the same four-by-three value grid as
                                // in the borehole-type-0 block, shifted right by 15 columns.
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_gammaInstN * 1.5; col++;   //gammaucr,N = gammaInst,N*1,5
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_gammaInstN * 1.5; col++;   //gammaucr,sp = gammaInst,N*1,5
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_gammaInstN * 1.5; col++;
                                if (mvm.SelectedAnchor.Av_tauRkcr != null && mvm.SelectedAnchor.Av_tauRkcr.Count() > 0)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_tauRkcr[0]; //Verbundfestigkeit in gerissenem Beton
                                }
                                col++;
                                if (mvm.SelectedAnchor.Av_NRkp_cr != null && mvm.SelectedAnchor.Av_NRkp_cr.Count() > 0)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_NRkp_cr[0]; //Herausziehwiderstand im gerissenem Beton
                                }
                                col++;
                                if (mvm.SelectedAnchor.Av_tauRkucr != null && mvm.SelectedAnchor.Av_tauRkucr.Count() > 0)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_tauRkucr[0]; //Verbundfestigkeit in ungerissenem Beton
                                }
                                col++;
                                if (mvm.SelectedAnchor.Av_NRkp_ucr != null && mvm.SelectedAnchor.Av_NRkp_ucr.Count() > 0)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_NRkp_ucr[0]; //Herausziehwiderstand im ungerissenem Beton
                                }
                                col++;
                                if (mvm.SelectedAnchor.Av_tauRkcr != null && mvm.SelectedAnchor.Av_tauRkcr.Count() > 1)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_tauRkcr[1]; //Verbundfestigkeit in gerissenem Beton
                                }
                                col++;
                                if (mvm.SelectedAnchor.Av_NRkp_cr != null && mvm.SelectedAnchor.Av_NRkp_cr.Count() > 1)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_NRkp_cr[1]; //Herausziehwiderstand im gerissenem Beton
                                }
                                col++;
                                if (mvm.SelectedAnchor.Av_tauRkucr != null && mvm.SelectedAnchor.Av_tauRkucr.Count() > 1)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_tauRkucr[1]; //Verbundfestigkeit in ungerissenem Beton
                                }
                                col++;
                                if (mvm.SelectedAnchor.Av_NRkp_ucr != null && mvm.SelectedAnchor.Av_NRkp_ucr.Count() > 1)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_NRkp_ucr[1]; //Herausziehwiderstand im ungerissenem Beton
                                }
                                col++;
                                if (mvm.SelectedAnchor.Av_tauRkcr != null && mvm.SelectedAnchor.Av_tauRkcr.Count() > 2)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_tauRkcr[2]; //Verbundfestigkeit in gerissenem Beton
                                }
                                col++;
                                if (mvm.SelectedAnchor.Av_NRkp_cr != null && mvm.SelectedAnchor.Av_NRkp_cr.Count() > 2)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_NRkp_cr[2]; //Herausziehwiderstand im gerissenem Beton
                                }
                                col++;
                                if (mvm.SelectedAnchor.Av_tauRkucr != null && mvm.SelectedAnchor.Av_tauRkucr.Count() > 2)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_tauRkucr[2]; //Verbundfestigkeit in ungerissenem Beton
                                }
                                col++;
                                if (mvm.SelectedAnchor.Av_NRkp_ucr != null && mvm.SelectedAnchor.Av_NRkp_ucr.Count() > 2)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_NRkp_ucr[2]; //Herausziehwiderstand im ungerissenem Beton
                                }
                                col++;

                                // Borehole type 2: block BL to BZ (64 to 78); after it col is 79,
                                // column CA. This object also supplies the split, k8 and NRksfi
                                // values that follow.
                                ivm.SelectedBohrlochart = AppStatics.BohrlochartDataList.ElementAt(2);

                                if (ivm.SelectedAnchorStrength != null)
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, ivm.SelectedAnchorStrength.StahlfestigkeitID, 0, ivm.SelectedAnchorStrength.AnkerDimension[i].AnkerdimensionID, -1);
                                }
                                else if (ivm.SelectedKopfform != null)
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, 0, ivm.SelectedKopfform.KopfformID, ivm.SelectedKopfform.AnkerDimension[i].AnkerdimensionID, -1);
                                }
                                else
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, 0, 0, ivm.SelectedAnchorMaterial.AnkerDimension[i].AnkerdimensionID, -1);
                                }
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_gammaInstN * 1.5; col++;   //gammaucr,N = gammaInst,N*1,5
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_gammaInstN * 1.5; col++;   //gammaucr,sp = gammaInst,N*1,5
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_gammaInstN * 1.5; col++;
                                if (mvm.SelectedAnchor.Av_tauRkcr != null && mvm.SelectedAnchor.Av_tauRkcr.Count() > 0)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_tauRkcr[0]; //Verbundfestigkeit in gerissenem Beton
                                }
                                col++;
                                if (mvm.SelectedAnchor.Av_NRkp_cr != null && mvm.SelectedAnchor.Av_NRkp_cr.Count() > 0)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_NRkp_cr[0]; //Herausziehwiderstand im gerissenem Beton
                                }
                                col++;
                                if (mvm.SelectedAnchor.Av_tauRkucr != null && mvm.SelectedAnchor.Av_tauRkucr.Count() > 0)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_tauRkucr[0]; //Verbundfestigkeit in ungerissenem Beton
                                }
                                col++;
                                if (mvm.SelectedAnchor.Av_NRkp_ucr != null && mvm.SelectedAnchor.Av_NRkp_ucr.Count() > 0)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_NRkp_ucr[0]; //Herausziehwiderstand im ungerissenem Beton
                                }
                                col++;
                                if (mvm.SelectedAnchor.Av_tauRkcr != null && mvm.SelectedAnchor.Av_tauRkcr.Count() > 1)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_tauRkcr[1]; //Verbundfestigkeit in gerissenem Beton
                                }
                                col++;
                                if (mvm.SelectedAnchor.Av_NRkp_cr != null && mvm.SelectedAnchor.Av_NRkp_cr.Count() > 1)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_NRkp_cr[1]; //Herausziehwiderstand im gerissenem Beton
                                }
                                col++;
                                if (mvm.SelectedAnchor.Av_tauRkucr != null && mvm.SelectedAnchor.Av_tauRkucr.Count() > 1)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_tauRkucr[1]; //Verbundfestigkeit in ungerissenem Beton
                                }
                                col++;
                                if (mvm.SelectedAnchor.Av_NRkp_ucr != null && mvm.SelectedAnchor.Av_NRkp_ucr.Count() > 1)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_NRkp_ucr[1]; //Herausziehwiderstand im ungerissenem Beton
                                }
                                col++;
                                if (mvm.SelectedAnchor.Av_tauRkcr != null && mvm.SelectedAnchor.Av_tauRkcr.Count() > 2)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_tauRkcr[2]; //Verbundfestigkeit in gerissenem Beton
                                }
                                col++;
                                if (mvm.SelectedAnchor.Av_NRkp_cr != null && mvm.SelectedAnchor.Av_NRkp_cr.Count() > 2)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_NRkp_cr[2]; //Herausziehwiderstand im gerissenem Beton
                                }
                                col++;
                                if (mvm.SelectedAnchor.Av_tauRkucr != null && mvm.SelectedAnchor.Av_tauRkucr.Count() > 2)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_tauRkucr[2]; //Verbundfestigkeit in ungerissenem Beton
                                }
                                col++;
                                if (mvm.SelectedAnchor.Av_NRkp_ucr != null && mvm.SelectedAnchor.Av_NRkp_ucr.Count() > 2)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_NRkp_ucr[2]; //Herausziehwiderstand im ungerissenem Beton
                                }
                                col++;

                                // The fixed values 3 and 1.5 go into CA and CB for every size,
                                // independent of the object; CC and CD are then left empty.
                                xlWorkSheet.Cells[row, col] = 3; col++;   //gamma,V
                                xlWorkSheet.Cells[row, col] = 1.5; col++;   //gamma,V
                                col++;
                                col++;
                                // Split values fill CE to CP. The standard group CE to CJ tests
                                // each cell on its own; a value of 0 is written, and only a
                                // negative value leaves the cell empty.
                                if (mvm.SelectedAnchor.Av_N0RkSp1_std >= 0)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_N0RkSp1_std; //N0Rk,spl
                                }
                                col++;
                                // The two cells after N0RkSp1_std hold ccrSp1_std divided by
                                // Av_hef, once doubled and once plain. Example: ccrSp1_std 180 and
                                // hef 90 give 4 in CF and 2 in CG.
                                if (mvm.SelectedAnchor.Av_ccrSp1_std >= 0)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_ccrSp1_std / mvm.SelectedAnchor.Av_hef * 2; //ccr,sp
                                }
                                col++;
                                if (mvm.SelectedAnchor.Av_ccrSp1_std >= 0)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_ccrSp1_std / mvm.SelectedAnchor.Av_hef; //ccr,sp
                                }
                                col++;
                                // The same three cells for the second split set, N0RkSp2_std and
                                // ccrSp2_std, in CH to CJ.
                                if (mvm.SelectedAnchor.Av_N0RkSp2_std >= 0)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_N0RkSp2_std; //N0Rk,spl
                                }
                                col++;
                                if (mvm.SelectedAnchor.Av_ccrSp2_std >= 0)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_ccrSp2_std / mvm.SelectedAnchor.Av_hef * 2; //ccr,sp
                                }
                                col++;
                                if (mvm.SelectedAnchor.Av_ccrSp2_std >= 0)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_ccrSp2_std / mvm.SelectedAnchor.Av_hef; //ccr,sp
                                }
                                col++;

                                // The minimum group CK to CP is written as a whole when
                                // N0RkSp1_min is not negative; the other five values are not
                                // tested on their own. Otherwise all six cells stay empty.
                                if (mvm.SelectedAnchor.Av_N0RkSp1_min >= 0)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_N0RkSp1_min; col++; //N0Rk,spl
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_ccrSp1_min / mvm.SelectedAnchor.Av_hef * 2; col++; //ccr,sp
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_ccrSp1_min / mvm.SelectedAnchor.Av_hef; col++; //ccr,sp
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_N0RkSp2_min; col++; //N0Rk,spl
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_ccrSp2_min / mvm.SelectedAnchor.Av_hef * 2; col++; //ccr,sp
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_ccrSp2_min / mvm.SelectedAnchor.Av_hef; col++; //ccr,sp
                                }
                                else
                                {
                                    col += 6;
                                }
                                // k8 group CQ to CU: k8, 1.5 * gammaInstV, lf, dnom and again 1.5
                                // * gammaInstV. Example: gammaInstV 1.0 gives 1.5 in CR and CU.
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_k8; col++;   //k8
                                xlWorkSheet.Cells[row, col] = 1.5 * mvm.SelectedAnchor.Av_gammaInstV; col++;   //gamma,V
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_lf; col++;   //lf
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_dnom; col++;   //dnom
                                xlWorkSheet.Cells[row, col] = 1.5 * mvm.SelectedAnchor.Av_gammaInstV; col++;   //gamma,V
                                // The group CV to DQ (22 columns) is written only when Av_NRksfi
                                // is non-null; then NRksfi, VRksfi and M0Rksfi must each hold at
                                // least four entries, because indices 0 to 3 are read without a
                                // Count test.
                                if (mvm.SelectedAnchor.Av_NRksfi != null)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_NRksfi[0]; col++;
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_NRksfi[1]; col++;
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_NRksfi[2]; col++;
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_NRksfi[3]; col++;
                                    // After NRksfi in CV to CY, eight columns CZ to DG stay empty;
                                    // the fixed values 4 and 2 then go to DH and DI, VRksfi fills
                                    // DJ to DM and M0Rksfi DN to DQ.
                                    col += 4;
                                    col += 4;
                                    xlWorkSheet.Cells[row, col] = 4; col++;
                                    xlWorkSheet.Cells[row, col] = 2; col++;
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_VRksfi[0]; col++;
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_VRksfi[1]; col++;
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_VRksfi[2]; col++;
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_VRksfi[3]; col++;
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_M0Rksfi[0]; col++;
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_M0Rksfi[1]; col++;
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_M0Rksfi[2]; col++;
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_M0Rksfi[3]; col++;
                                }
                                else
                                {
                                    // Without NRksfi the same 22 columns are skipped, so every
                                    // later column keeps its place.
                                    col += 22;
                                }

                                // h runs 25, 30, 35, 40, 45, 50: six iterations, since the bound
                                // 55 is excluded. Each iteration sets concrete state 0 and Fck to
                                // h, rebuilds the object and writes Av_powPsiC_cr, filling DR to
                                // DW from six separate objects.
                                for (int h = 25; h < 55; h += 5)
                                {
                                    MainWindow.mainViewModel.InputViewModel.SelectedBetonZustand = AppStatics.BetonZustandDataList.ElementAt(0);
                                    MainWindow.mainViewModel.InputViewModel.Fck = h;
                                    if (ivm.SelectedAnchorStrength != null)
                                    {
                                        mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, ivm.SelectedAnchorStrength.StahlfestigkeitID, 0, ivm.SelectedAnchorStrength.AnkerDimension[i].AnkerdimensionID, -1);
                                    }
                                    else if (ivm.SelectedKopfform != null)
                                    {
                                        mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, 0, ivm.SelectedKopfform.KopfformID, ivm.SelectedKopfform.AnkerDimension[i].AnkerdimensionID, -1);
                                    }
                                    else
                                    {
                                        mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, 0, 0, ivm.SelectedAnchorMaterial.AnkerDimension[i].AnkerdimensionID, -1);
                                    }
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_powPsiC_cr; col++;
                                }
                                // The same six Fck values with concrete state 1 write
                                // Av_powPsiC_ucr into DX to EC.
                                for (int h = 25; h < 55; h += 5)
                                {
                                    MainWindow.mainViewModel.InputViewModel.SelectedBetonZustand = AppStatics.BetonZustandDataList.ElementAt(1);
                                    MainWindow.mainViewModel.InputViewModel.Fck = h;
                                    if (ivm.SelectedAnchorStrength != null)
                                    {
                                        mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, ivm.SelectedAnchorStrength.StahlfestigkeitID, 0, ivm.SelectedAnchorStrength.AnkerDimension[i].AnkerdimensionID, -1);
                                    }
                                    else if (ivm.SelectedKopfform != null)
                                    {
                                        mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, 0, ivm.SelectedKopfform.KopfformID, ivm.SelectedKopfform.AnkerDimension[i].AnkerdimensionID, -1);
                                    }
                                    else
                                    {
                                        mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, 0, 0, ivm.SelectedAnchorMaterial.AnkerDimension[i].AnkerdimensionID, -1);
                                    }
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_powPsiC_ucr; col++;
                                }
                                //psi0sus
                                if (mvm.SelectedAnchor.Type_ChemicalAnchor == true)
                                {
                                    // psi0sus is read from the object of the last loop iteration,
                                    // built with concrete state 1 and Fck 50. For
                                    // Type_ChemicalAnchor objects up to four entries go to ED to
                                    // EG, absent entries leaving blanks; other objects skip all
                                    // four columns.
                                    if (mvm.SelectedAnchor.Av_psi0sus.Count() > 0)
                                    {
                                        xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_psi0sus[0]; //psi0sus
                                    }
                                    col++;
                                    if (mvm.SelectedAnchor.Av_psi0sus.Count() > 1)
                                    {
                                        xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_psi0sus[1]; //psi0sus
                                    }
                                    col++;
                                    if (mvm.SelectedAnchor.Av_psi0sus.Count() > 2)
                                    {
                                        xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_psi0sus[2]; //psi0sus
                                    }
                                    col++;
                                    if (mvm.SelectedAnchor.Av_psi0sus.Count() > 3)
                                    {
                                        xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_psi0sus[3]; //psi0sus
                                    }
                                    col++;
                                }
                                else
                                {
                                    col += 4;
                                }
                                // EH and EI stay empty on static sheets; only the C2 branches
                                // write deltaNeq and deltaVeq into these two columns.
                                col++;
                                col++;

                                //Harzstoffspezifische Sachen
                                MainWindow.mainViewModel.InputViewModel.SelectedBetonZustand = AppStatics.BetonZustandDataList.ElementAt(0);
                                // Closing group from EJ. Concrete state 0 is set just above;
                                // borehole type 0 with drilling method entry 1 gives the first
                                // gammaInstN, in EJ.
                                ivm.SelectedBohrlochart = AppStatics.BohrlochartDataList.ElementAt(0);
                                ivm.SelectedBohrverfahren = AppStatics.BohrverfahrenDataList.ElementAt(1);
                                if (ivm.SelectedAnchorStrength != null)
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, ivm.SelectedAnchorStrength.StahlfestigkeitID, 0, ivm.SelectedAnchorStrength.AnkerDimension[i].AnkerdimensionID, -1);
                                }
                                else if (ivm.SelectedKopfform != null)
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, 0, ivm.SelectedKopfform.KopfformID, ivm.SelectedKopfform.AnkerDimension[i].AnkerdimensionID, -1);
                                }
                                else
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, 0, 0, ivm.SelectedAnchorMaterial.AnkerDimension[i].AnkerdimensionID, -1);
                                }
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_gammaInstN; col++;
                                // Only the drilling method changes, to entry 0, for the second
                                // gammaInstN in EK; the borehole type stays 0.
                                ivm.SelectedBohrverfahren = AppStatics.BohrverfahrenDataList.ElementAt(0);
                                if (ivm.SelectedAnchorStrength != null)
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, ivm.SelectedAnchorStrength.StahlfestigkeitID, 0, ivm.SelectedAnchorStrength.AnkerDimension[i].AnkerdimensionID, -1);
                                }
                                else if (ivm.SelectedKopfform != null)
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, 0, ivm.SelectedKopfform.KopfformID, ivm.SelectedKopfform.AnkerDimension[i].AnkerdimensionID, -1);
                                }
                                else
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, 0, 0, ivm.SelectedAnchorMaterial.AnkerDimension[i].AnkerdimensionID, -1);
                                }
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_gammaInstN; col++;

                                // Borehole type 2 with drilling method entry 0 gives gammaInstN in
                                // EL and gammaInstV in EM, both from the same object.
                                ivm.SelectedBohrlochart = AppStatics.BohrlochartDataList.ElementAt(2);
                                ivm.SelectedBohrverfahren = AppStatics.BohrverfahrenDataList.ElementAt(0);
                                if (ivm.SelectedAnchorStrength != null)
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, ivm.SelectedAnchorStrength.StahlfestigkeitID, 0, ivm.SelectedAnchorStrength.AnkerDimension[i].AnkerdimensionID, -1);
                                }
                                else if (ivm.SelectedKopfform != null)
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, 0, ivm.SelectedKopfform.KopfformID, ivm.SelectedKopfform.AnkerDimension[i].AnkerdimensionID, -1);
                                }
                                else
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, 0, 0, ivm.SelectedAnchorMaterial.AnkerDimension[i].AnkerdimensionID, -1);
                                }
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_gammaInstN; col++;
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_gammaInstV; col++;
                                // EN stays empty; EO gets Av_tfixmin only when it is above 0, and
                                // col ends at 146.
                                col++;
                                if (mvm.SelectedAnchor.Av_tfixmin > 0)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_tfixmin; //tfix,min
                                }

                                col++;
                                break;
                            // Temp II-IV static sheet: same layout as kinds 0 and 2, but the
                            // borehole blocks read array indices 1 to 3 instead of 0 to 2, and the
                            // split and NRksfi columns stay empty.
                            case 1:
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_NRks; col++;  //NRk,s
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_gammaMsN; col++;  //gammaM,sN
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_V0Rks; col++;  //V0Rk,s
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_gammaMsV; col++;  //gammaM,sV
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_M0Rks; col++;  //M0Rk,s
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_gammaMsM; col++;  //gammaM,sM

                                // Borehole type 0 block AH to AV; the steel values before it were
                                // read from the block-4 object, as in the static branch.
                                ivm.SelectedBohrlochart = AppStatics.BohrlochartDataList.ElementAt(0);
                                if (ivm.SelectedAnchorStrength != null)
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, ivm.SelectedAnchorStrength.StahlfestigkeitID, 0, ivm.SelectedAnchorStrength.AnkerDimension[i].AnkerdimensionID, -1);
                                }
                                else if (ivm.SelectedKopfform != null)
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, 0, ivm.SelectedKopfform.KopfformID, ivm.SelectedKopfform.AnkerDimension[i].AnkerdimensionID, -1);
                                }
                                else
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, 0, 0, ivm.SelectedAnchorMaterial.AnkerDimension[i].AnkerdimensionID, -1);
                                }
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_gammaInstN * 1.5; col++;   //gammaucr,N = gammaInst,N*1,5
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_gammaInstN * 1.5; col++;   //gammaucr,sp = gammaInst,N*1,5
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_gammaInstN * 1.5; col++;
                                // Index 1 now fills AK to AN, the columns that hold index 0 on the
                                // Temp I-III sheets.
                                if (mvm.SelectedAnchor.Av_tauRkcr != null && mvm.SelectedAnchor.Av_tauRkcr.Count() > 1)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_tauRkcr[1]; //Verbundfestigkeit in gerissenem Beton
                                }
                                col++;
                                if (mvm.SelectedAnchor.Av_NRkp_cr != null && mvm.SelectedAnchor.Av_NRkp_cr.Count() > 1)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_NRkp_cr[1]; //Herausziehwiderstand im gerissenem Beton
                                }
                                col++;
                                if (mvm.SelectedAnchor.Av_tauRkucr != null && mvm.SelectedAnchor.Av_tauRkucr.Count() > 1)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_tauRkucr[1]; //Verbundfestigkeit in ungerissenem Beton
                                }
                                col++;
                                if (mvm.SelectedAnchor.Av_NRkp_ucr != null && mvm.SelectedAnchor.Av_NRkp_ucr.Count() > 1)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_NRkp_ucr[1]; //Herausziehwiderstand im ungerissenem Beton
                                }
                                col++;
                                if (mvm.SelectedAnchor.Av_tauRkcr != null && mvm.SelectedAnchor.Av_tauRkcr.Count() > 2)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_tauRkcr[2]; //Verbundfestigkeit in gerissenem Beton
                                }
                                col++;
                                if (mvm.SelectedAnchor.Av_NRkp_cr != null && mvm.SelectedAnchor.Av_NRkp_cr.Count() > 2)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_NRkp_cr[2]; //Herausziehwiderstand im gerissenem Beton
                                }
                                col++;
                                if (mvm.SelectedAnchor.Av_tauRkucr != null && mvm.SelectedAnchor.Av_tauRkucr.Count() > 2)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_tauRkucr[2]; //Verbundfestigkeit in ungerissenem Beton
                                }
                                col++;
                                if (mvm.SelectedAnchor.Av_NRkp_ucr != null && mvm.SelectedAnchor.Av_NRkp_ucr.Count() > 2)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_NRkp_ucr[2]; //Herausziehwiderstand im ungerissenem Beton
                                }
                                col++;
                                // Index 3 fills AS to AV; the Count() > 3 tests leave these cells
                                // empty for arrays with three or fewer entries.
                                if (mvm.SelectedAnchor.Av_tauRkcr != null && mvm.SelectedAnchor.Av_tauRkcr.Count() > 3)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_tauRkcr[3]; //Verbundfestigkeit in gerissenem Beton
                                }
                                col++;
                                if (mvm.SelectedAnchor.Av_NRkp_cr != null && mvm.SelectedAnchor.Av_NRkp_cr.Count() > 3)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_NRkp_cr[3]; //Herausziehwiderstand im gerissenem Beton
                                }
                                col++;
                                if (mvm.SelectedAnchor.Av_tauRkucr != null && mvm.SelectedAnchor.Av_tauRkucr.Count() > 3)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_tauRkucr[3]; //Verbundfestigkeit in ungerissenem Beton
                                }
                                col++;
                                if (mvm.SelectedAnchor.Av_NRkp_ucr != null && mvm.SelectedAnchor.Av_NRkp_ucr.Count() > 3)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_NRkp_ucr[3]; //Herausziehwiderstand im ungerissenem Beton
                                }
                                col++;

                                // Borehole type 1 block AW to BK with the same index shift.
                                ivm.SelectedBohrlochart = AppStatics.BohrlochartDataList.ElementAt(1);

                                if (ivm.SelectedAnchorStrength != null)
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, ivm.SelectedAnchorStrength.StahlfestigkeitID, 0, ivm.SelectedAnchorStrength.AnkerDimension[i].AnkerdimensionID, -1);
                                }
                                else if (ivm.SelectedKopfform != null)
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, 0, ivm.SelectedKopfform.KopfformID, ivm.SelectedKopfform.AnkerDimension[i].AnkerdimensionID, -1);
                                }
                                else
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, 0, 0, ivm.SelectedAnchorMaterial.AnkerDimension[i].AnkerdimensionID, -1);
                                }
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_gammaInstN * 1.5; col++;   //gammaucr,N = gammaInst,N*1,5
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_gammaInstN * 1.5; col++;   //gammaucr,sp = gammaInst,N*1,5
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_gammaInstN * 1.5; col++;
                                if (mvm.SelectedAnchor.Av_tauRkcr != null && mvm.SelectedAnchor.Av_tauRkcr.Count() > 1)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_tauRkcr[1]; //Verbundfestigkeit in gerissenem Beton
                                }
                                col++;
                                if (mvm.SelectedAnchor.Av_NRkp_cr != null && mvm.SelectedAnchor.Av_NRkp_cr.Count() > 1)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_NRkp_cr[1]; //Herausziehwiderstand im gerissenem Beton
                                }
                                col++;
                                if (mvm.SelectedAnchor.Av_tauRkucr != null && mvm.SelectedAnchor.Av_tauRkucr.Count() > 1)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_tauRkucr[1]; //Verbundfestigkeit in ungerissenem Beton
                                }
                                col++;
                                if (mvm.SelectedAnchor.Av_NRkp_ucr != null && mvm.SelectedAnchor.Av_NRkp_ucr.Count() > 1)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_NRkp_ucr[1]; //Herausziehwiderstand im ungerissenem Beton
                                }
                                col++;
                                if (mvm.SelectedAnchor.Av_tauRkcr != null && mvm.SelectedAnchor.Av_tauRkcr.Count() > 2)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_tauRkcr[2]; //Verbundfestigkeit in gerissenem Beton
                                }
                                col++;
                                if (mvm.SelectedAnchor.Av_NRkp_cr != null && mvm.SelectedAnchor.Av_NRkp_cr.Count() > 2)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_NRkp_cr[2]; //Herausziehwiderstand im gerissenem Beton
                                }
                                col++;
                                if (mvm.SelectedAnchor.Av_tauRkucr != null && mvm.SelectedAnchor.Av_tauRkucr.Count() > 2)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_tauRkucr[2]; //Verbundfestigkeit in ungerissenem Beton
                                }
                                col++;
                                if (mvm.SelectedAnchor.Av_NRkp_ucr != null && mvm.SelectedAnchor.Av_NRkp_ucr.Count() > 2)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_NRkp_ucr[2]; //Herausziehwiderstand im ungerissenem Beton
                                }
                                col++;
                                if (mvm.SelectedAnchor.Av_tauRkcr != null && mvm.SelectedAnchor.Av_tauRkcr.Count() > 3)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_tauRkcr[3]; //Verbundfestigkeit in gerissenem Beton
                                }
                                col++;
                                if (mvm.SelectedAnchor.Av_NRkp_cr != null && mvm.SelectedAnchor.Av_NRkp_cr.Count() > 3)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_NRkp_cr[3]; //Herausziehwiderstand im gerissenem Beton
                                }
                                col++;
                                if (mvm.SelectedAnchor.Av_tauRkucr != null && mvm.SelectedAnchor.Av_tauRkucr.Count() > 3)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_tauRkucr[3]; //Verbundfestigkeit in ungerissenem Beton
                                }
                                col++;
                                if (mvm.SelectedAnchor.Av_NRkp_ucr != null && mvm.SelectedAnchor.Av_NRkp_ucr.Count() > 3)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_NRkp_ucr[3]; //Herausziehwiderstand im ungerissenem Beton
                                }
                                col++;

                                // Borehole type 2 block BL to BZ; this object also supplies the k8
                                // group below.
                                ivm.SelectedBohrlochart = AppStatics.BohrlochartDataList.ElementAt(2);

                                if (ivm.SelectedAnchorStrength != null)
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, ivm.SelectedAnchorStrength.StahlfestigkeitID, 0, ivm.SelectedAnchorStrength.AnkerDimension[i].AnkerdimensionID, -1);
                                }
                                else if (ivm.SelectedKopfform != null)
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, 0, ivm.SelectedKopfform.KopfformID, ivm.SelectedKopfform.AnkerDimension[i].AnkerdimensionID, -1);
                                }
                                else
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, 0, 0, ivm.SelectedAnchorMaterial.AnkerDimension[i].AnkerdimensionID, -1);
                                }
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_gammaInstN * 1.5; col++;   //gammaucr,N = gammaInst,N*1,5
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_gammaInstN * 1.5; col++;   //gammaucr,sp = gammaInst,N*1,5
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_gammaInstN * 1.5; col++;
                                if (mvm.SelectedAnchor.Av_tauRkcr != null && mvm.SelectedAnchor.Av_tauRkcr.Count() > 1)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_tauRkcr[1]; //Verbundfestigkeit in gerissenem Beton
                                }
                                col++;
                                if (mvm.SelectedAnchor.Av_NRkp_cr != null && mvm.SelectedAnchor.Av_NRkp_cr.Count() > 1)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_NRkp_cr[1]; //Herausziehwiderstand im gerissenem Beton
                                }
                                col++;
                                if (mvm.SelectedAnchor.Av_tauRkucr != null && mvm.SelectedAnchor.Av_tauRkucr.Count() > 1)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_tauRkucr[1]; //Verbundfestigkeit in ungerissenem Beton
                                }
                                col++;
                                if (mvm.SelectedAnchor.Av_NRkp_ucr != null && mvm.SelectedAnchor.Av_NRkp_ucr.Count() > 1)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_NRkp_ucr[1]; //Herausziehwiderstand im ungerissenem Beton
                                }
                                col++;
                                if (mvm.SelectedAnchor.Av_tauRkcr != null && mvm.SelectedAnchor.Av_tauRkcr.Count() > 2)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_tauRkcr[2]; //Verbundfestigkeit in gerissenem Beton
                                }
                                col++;
                                if (mvm.SelectedAnchor.Av_NRkp_cr != null && mvm.SelectedAnchor.Av_NRkp_cr.Count() > 2)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_NRkp_cr[2]; //Herausziehwiderstand im gerissenem Beton
                                }
                                col++;
                                if (mvm.SelectedAnchor.Av_tauRkucr != null && mvm.SelectedAnchor.Av_tauRkucr.Count() > 2)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_tauRkucr[2]; //Verbundfestigkeit in ungerissenem Beton
                                }
                                col++;
                                if (mvm.SelectedAnchor.Av_NRkp_ucr != null && mvm.SelectedAnchor.Av_NRkp_ucr.Count() > 2)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_NRkp_ucr[2]; //Herausziehwiderstand im ungerissenem Beton
                                }
                                col++;
                                if (mvm.SelectedAnchor.Av_tauRkcr != null && mvm.SelectedAnchor.Av_tauRkcr.Count() > 3)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_tauRkcr[3]; //Verbundfestigkeit in gerissenem Beton
                                }
                                col++;
                                if (mvm.SelectedAnchor.Av_NRkp_cr != null && mvm.SelectedAnchor.Av_NRkp_cr.Count() > 3)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_NRkp_cr[3]; //Herausziehwiderstand im gerissenem Beton
                                }
                                col++;
                                if (mvm.SelectedAnchor.Av_tauRkucr != null && mvm.SelectedAnchor.Av_tauRkucr.Count() > 3)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_tauRkucr[3]; //Verbundfestigkeit in ungerissenem Beton
                                }
                                col++;
                                if (mvm.SelectedAnchor.Av_NRkp_ucr != null && mvm.SelectedAnchor.Av_NRkp_ucr.Count() > 3)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_NRkp_ucr[3]; //Herausziehwiderstand im ungerissenem Beton
                                }
                                col++;
                                // Skips CA to CP: the fixed 3 and 1.5, the two empty columns and
                                // the twelve split cells are not written on this sheet.
                                col += 16; //Spalten N0Rk,sp

                                // k8 group CQ to CU, computed exactly as on the static sheets.
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_k8; col++;   //k8
                                xlWorkSheet.Cells[row, col] = 1.5 * mvm.SelectedAnchor.Av_gammaInstV; col++;   //gamma,V
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_lf; col++;   //lf
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_dnom; col++;   //dnom
                                xlWorkSheet.Cells[row, col] = 1.5 * mvm.SelectedAnchor.Av_gammaInstV; col++;   //gamma,V
                                // Skips CV to DQ, the 22 NRksfi, VRksfi and M0Rksfi columns.
                                col += 22; //NRk,s,fi, VRk,s,fi, M0Rk,s,fi
                                // The two Fck loops fill DR to EC exactly as on the static sheets,
                                // each cell from its own rebuilt object.
                                for (int h = 25; h < 55; h += 5)
                                {
                                    MainWindow.mainViewModel.InputViewModel.SelectedBetonZustand = AppStatics.BetonZustandDataList.ElementAt(0);
                                    MainWindow.mainViewModel.InputViewModel.Fck = h;
                                    if (ivm.SelectedAnchorStrength != null)
                                    {
                                        mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, ivm.SelectedAnchorStrength.StahlfestigkeitID, 0, ivm.SelectedAnchorStrength.AnkerDimension[i].AnkerdimensionID, -1);
                                    }
                                    else if (ivm.SelectedKopfform != null)
                                    {
                                        mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, 0, ivm.SelectedKopfform.KopfformID, ivm.SelectedKopfform.AnkerDimension[i].AnkerdimensionID, -1);
                                    }
                                    else
                                    {
                                        mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, 0, 0, ivm.SelectedAnchorMaterial.AnkerDimension[i].AnkerdimensionID, -1);
                                    }
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_powPsiC_cr; col++;
                                }
                                for (int h = 25; h < 55; h += 5)
                                {
                                    MainWindow.mainViewModel.InputViewModel.SelectedBetonZustand = AppStatics.BetonZustandDataList.ElementAt(1);
                                    MainWindow.mainViewModel.InputViewModel.Fck = h;
                                    if (ivm.SelectedAnchorStrength != null)
                                    {
                                        mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, ivm.SelectedAnchorStrength.StahlfestigkeitID, 0, ivm.SelectedAnchorStrength.AnkerDimension[i].AnkerdimensionID, -1);
                                    }
                                    else if (ivm.SelectedKopfform != null)
                                    {
                                        mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, 0, ivm.SelectedKopfform.KopfformID, ivm.SelectedKopfform.AnkerDimension[i].AnkerdimensionID, -1);
                                    }
                                    else
                                    {
                                        mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, 0, 0, ivm.SelectedAnchorMaterial.AnkerDimension[i].AnkerdimensionID, -1);
                                    }
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_powPsiC_ucr; col++;
                                }
                                //psi0sus 
                                if (mvm.SelectedAnchor.Type_ChemicalAnchor == true)
                                {
                                    // psi0sus in ED to EG, read from the state-1, Fck-50 object of
                                    // the last loop iteration.
                                    if (mvm.SelectedAnchor.Av_psi0sus.Count() > 0)
                                    {
                                        xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_psi0sus[0]; //psi0sus
                                    }
                                    col++;
                                    if (mvm.SelectedAnchor.Av_psi0sus.Count() > 1)
                                    {
                                        xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_psi0sus[1]; //psi0sus
                                    }
                                    col++;
                                    if (mvm.SelectedAnchor.Av_psi0sus.Count() > 2)
                                    {
                                        xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_psi0sus[2]; //psi0sus
                                    }
                                    col++;
                                    if (mvm.SelectedAnchor.Av_psi0sus.Count() > 3)
                                    {
                                        xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_psi0sus[3]; //psi0sus
                                    }
                                    col++;
                                }
                                else
                                {
                                    col += 4;
                                }
                                // EH and EI stay empty on this sheet.
                                col += 2;
                                //Harzstoffspezifische Sachen
                                MainWindow.mainViewModel.InputViewModel.SelectedBetonZustand = AppStatics.BetonZustandDataList.ElementAt(0);
                                // Closing gamma group EJ to EM and tfix,min in EO, built with the
                                // same three setting combinations as on the static sheets.
                                ivm.SelectedBohrlochart = AppStatics.BohrlochartDataList.ElementAt(0);
                                ivm.SelectedBohrverfahren = AppStatics.BohrverfahrenDataList.ElementAt(1);
                                if (ivm.SelectedAnchorStrength != null)
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, ivm.SelectedAnchorStrength.StahlfestigkeitID, 0, ivm.SelectedAnchorStrength.AnkerDimension[i].AnkerdimensionID, -1);
                                }
                                else if (ivm.SelectedKopfform != null)
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, 0, ivm.SelectedKopfform.KopfformID, ivm.SelectedKopfform.AnkerDimension[i].AnkerdimensionID, -1);
                                }
                                else
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, 0, 0, ivm.SelectedAnchorMaterial.AnkerDimension[i].AnkerdimensionID, -1);
                                }
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_gammaInstN; col++;
                                ivm.SelectedBohrverfahren = AppStatics.BohrverfahrenDataList.ElementAt(0);
                                if (ivm.SelectedAnchorStrength != null)
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, ivm.SelectedAnchorStrength.StahlfestigkeitID, 0, ivm.SelectedAnchorStrength.AnkerDimension[i].AnkerdimensionID, -1);
                                }
                                else if (ivm.SelectedKopfform != null)
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, 0, ivm.SelectedKopfform.KopfformID, ivm.SelectedKopfform.AnkerDimension[i].AnkerdimensionID, -1);
                                }
                                else
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, 0, 0, ivm.SelectedAnchorMaterial.AnkerDimension[i].AnkerdimensionID, -1);
                                }
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_gammaInstN; col++;

                                ivm.SelectedBohrlochart = AppStatics.BohrlochartDataList.ElementAt(2);
                                ivm.SelectedBohrverfahren = AppStatics.BohrverfahrenDataList.ElementAt(0);
                                if (ivm.SelectedAnchorStrength != null)
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, ivm.SelectedAnchorStrength.StahlfestigkeitID, 0, ivm.SelectedAnchorStrength.AnkerDimension[i].AnkerdimensionID, -1);
                                }
                                else if (ivm.SelectedKopfform != null)
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, 0, ivm.SelectedKopfform.KopfformID, ivm.SelectedKopfform.AnkerDimension[i].AnkerdimensionID, -1);
                                }
                                else
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, 0, 0, ivm.SelectedAnchorMaterial.AnkerDimension[i].AnkerdimensionID, -1);
                                }
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_gammaInstN; col++;
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_gammaInstV; col++;
                                col++;
                                if (mvm.SelectedAnchor.Av_tfixmin > 0)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_tfixmin; //tfix,min
                                }

                                col++;
                                break;
                            // C1 sheets for 50 and 100 years. The steel columns take the eq1
                            // values: NRks_eq1 in AB, gammaMsN_eq1 in AC, VRks_eq1 in AD,
                            // gammaMsV_eq1 in AE; AF and AG stay empty. These four are read from
                            // the block-4 object.
                            case 3:
                            case 5: //seismisch
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_NRks_eq1; col++;    //NRks,eq1
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_gammaMsN_eq1; col++;    //gammaMs,N,eq1
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_VRks_eq1; col++;    //VRks,eq1
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_gammaMsV_eq1; col++;    //gammaMs,V,eq1
                                col++; //(V0Rk,s) , dazwischenliegende Spalte
                                col++; //(gammaM,s,V (V0Rk,s))


                                ivm.SelectedBohrlochart = AppStatics.BohrlochartDataList.ElementAt(0);
                                if (ivm.SelectedAnchorStrength != null)
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, ivm.SelectedAnchorStrength.StahlfestigkeitID, 0, ivm.SelectedAnchorStrength.AnkerDimension[i].AnkerdimensionID, -1);
                                }
                                else if (ivm.SelectedKopfform != null)
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, 0, ivm.SelectedKopfform.KopfformID, ivm.SelectedKopfform.AnkerDimension[i].AnkerdimensionID, -1);
                                }
                                else
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, 0, 0, ivm.SelectedAnchorMaterial.AnkerDimension[i].AnkerdimensionID, -1);
                                }
                                // The gamma cells use Av_gammaInst_eq1 * 1.5 instead of
                                // gammaInstN. Example: 1.0 gives 1.5 in AH, AI and AJ.
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_gammaInst_eq1 * 1.5; col++;    //gammaInst,eq1
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_gammaInst_eq1 * 1.5; col++;    //gammaInst,eq1
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_gammaInst_eq1 * 1.5; col++;    //gammaInst,eq1
                                // Per index, tauRkC1 and NRkp_eq1 take the first two of four
                                // columns, the tauRkcr and NRkp_cr positions of the static sheets,
                                // and the next two stay empty. Index 0 writes AK and AL, with AM
                                // and AN left empty.
                                if (mvm.SelectedAnchor.Av_tauRkC1 != null && mvm.SelectedAnchor.Av_tauRkC1.Count() > 0)  //tau,Rk,C1
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_tauRkC1[0];
                                }
                                col++;
                                if (mvm.SelectedAnchor.Av_NRkp_eq1 != null && mvm.SelectedAnchor.Av_NRkp_eq1.Count() > 0)  //NRk,p,eq1
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_NRkp_eq1[0];
                                }
                                col++;
                                // These two empty columns are the tauRkucr and NRkp_ucr positions;
                                // skipping them makes index 1 start at AO.
                                col++; //tau,Rk,C2=null dazwischenliegende Spalte
                                col++; //NRk,p,eq2=null dazwischenliegende Spalte
                                // Index 1 goes to AO and AP, index 2 to AS and AT; the C1 Temp
                                // I-III sheets read indices 0 to 2.
                                if (mvm.SelectedAnchor.Av_tauRkC1 != null && mvm.SelectedAnchor.Av_tauRkC1.Count() > 1)  //tau,Rk,C1
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_tauRkC1[1];
                                }
                                col++;
                                if (mvm.SelectedAnchor.Av_NRkp_eq1 != null && mvm.SelectedAnchor.Av_NRkp_eq1.Count() > 1)  //NRk,p,eq1
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_NRkp_eq1[1];
                                }
                                col++;
                                col++; //tau,Rk,C2=null dazwischenliegende Spalte
                                col++; //NRk,p,eq2=null dazwischenliegende Spalte
                                if (mvm.SelectedAnchor.Av_tauRkC1 != null && mvm.SelectedAnchor.Av_tauRkC1.Count() > 2)  //tau,Rk,C1
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_tauRkC1[2];
                                }
                                col++;
                                if (mvm.SelectedAnchor.Av_NRkp_eq1 != null && mvm.SelectedAnchor.Av_NRkp_eq1.Count() > 2)  //NRk,p,eq1
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_NRkp_eq1[2];
                                }
                                col++;
                                col++; //tau,Rk,C2=null dazwischenliegende Spalte
                                col++; //NRk,p,eq2=null dazwischenliegende Spalte

                                // Borehole type 1 block AW to BK with the same two-written,
                                // two-empty pattern.
                                ivm.SelectedBohrlochart = AppStatics.BohrlochartDataList.ElementAt(1);
                                if (ivm.SelectedAnchorStrength != null)
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, ivm.SelectedAnchorStrength.StahlfestigkeitID, 0, ivm.SelectedAnchorStrength.AnkerDimension[i].AnkerdimensionID, -1);
                                }
                                else if (ivm.SelectedKopfform != null)
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, 0, ivm.SelectedKopfform.KopfformID, ivm.SelectedKopfform.AnkerDimension[i].AnkerdimensionID, -1);
                                }
                                else
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, 0, 0, ivm.SelectedAnchorMaterial.AnkerDimension[i].AnkerdimensionID, -1);
                                }
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_gammaInst_eq1 * 1.5; col++;    //gammaInst,eq1
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_gammaInst_eq1 * 1.5; col++;    //gammaInst,eq1
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_gammaInst_eq1 * 1.5; col++;    //gammaInst,eq1
                                if (mvm.SelectedAnchor.Av_tauRkC1 != null && mvm.SelectedAnchor.Av_tauRkC1.Count() > 0)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_tauRkC1[0];
                                }
                                col++;
                                if (mvm.SelectedAnchor.Av_NRkp_eq1 != null && mvm.SelectedAnchor.Av_NRkp_eq1.Count() > 0)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_NRkp_eq1[0];
                                }
                                col++;
                                col++; //tau,Rk,C2=null dazwischenliegende Spalte
                                col++; //NRk,p,eq2=null dazwischenliegende Spalte
                                if (mvm.SelectedAnchor.Av_tauRkC1 != null && mvm.SelectedAnchor.Av_tauRkC1.Count() > 1)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_tauRkC1[1];
                                }
                                col++;
                                if (mvm.SelectedAnchor.Av_NRkp_eq1 != null && mvm.SelectedAnchor.Av_NRkp_eq1.Count() > 1)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_NRkp_eq1[1];
                                }
                                col++;
                                col++; //tau,Rk,C2=null dazwischenliegende Spalte
                                col++; //NRk,p,eq2=null dazwischenliegende Spalte
                                if (mvm.SelectedAnchor.Av_tauRkC1 != null && mvm.SelectedAnchor.Av_tauRkC1.Count() > 2)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_tauRkC1[2];
                                }
                                col++;
                                if (mvm.SelectedAnchor.Av_NRkp_eq1 != null && mvm.SelectedAnchor.Av_NRkp_eq1.Count() > 2)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_NRkp_eq1[2];
                                }
                                col++;
                                col++; //tau,Rk,C2=null dazwischenliegende Spalte
                                col++; //NRk,p,eq2=null dazwischenliegende Spalte

                                // Borehole type 2 block BL to BZ; this object also supplies every
                                // later value on the row except the closing gamma group.
                                ivm.SelectedBohrlochart = AppStatics.BohrlochartDataList.ElementAt(2);
                                if (ivm.SelectedAnchorStrength != null)
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, ivm.SelectedAnchorStrength.StahlfestigkeitID, 0, ivm.SelectedAnchorStrength.AnkerDimension[i].AnkerdimensionID, -1);
                                }
                                else if (ivm.SelectedKopfform != null)
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, 0, ivm.SelectedKopfform.KopfformID, ivm.SelectedKopfform.AnkerDimension[i].AnkerdimensionID, -1);
                                }
                                else
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, 0, 0, ivm.SelectedAnchorMaterial.AnkerDimension[i].AnkerdimensionID, -1);
                                }
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_gammaInst_eq1 * 1.5; col++;    //gammaInst,eq1
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_gammaInst_eq1 * 1.5; col++;    //gammaInst,eq1
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_gammaInst_eq1 * 1.5; col++;    //gammaInst,eq1
                                if (mvm.SelectedAnchor.Av_tauRkC1 != null && mvm.SelectedAnchor.Av_tauRkC1.Count() > 0)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_tauRkC1[0];
                                }
                                col++;
                                if (mvm.SelectedAnchor.Av_NRkp_eq1 != null && mvm.SelectedAnchor.Av_NRkp_eq1.Count() > 0)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_NRkp_eq1[0];
                                }
                                col++;
                                col++; //tau,Rk,C2=null dazwischenliegende Spalte
                                col++; //NRk,p,eq2=null dazwischenliegende Spalte
                                if (mvm.SelectedAnchor.Av_tauRkC1 != null && mvm.SelectedAnchor.Av_tauRkC1.Count() > 1)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_tauRkC1[1];
                                }
                                col++;
                                if (mvm.SelectedAnchor.Av_NRkp_eq1 != null && mvm.SelectedAnchor.Av_NRkp_eq1.Count() > 1)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_NRkp_eq1[1];
                                }
                                col++;
                                col++; //tau,Rk,C2=null dazwischenliegende Spalte
                                col++; //NRk,p,eq2=null dazwischenliegende Spalte
                                if (mvm.SelectedAnchor.Av_tauRkC1 != null && mvm.SelectedAnchor.Av_tauRkC1.Count() > 2)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_tauRkC1[2];
                                }
                                col++;
                                if (mvm.SelectedAnchor.Av_NRkp_eq1 != null && mvm.SelectedAnchor.Av_NRkp_eq1.Count() > 2)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_NRkp_eq1[2];
                                }
                                col++;
                                col++; //tau,Rk,C2=null dazwischenliegende Spalte
                                col++; //NRk,p,eq2=null dazwischenliegende Spalte

                                // Skips the split columns CA to CP; the k8 group CQ to CU is then
                                // filled from the borehole-type-2 object.
                                col += 16; //Spalten N0Rk,sp
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_k8; col++;   //k8
                                xlWorkSheet.Cells[row, col] = 1.5 * mvm.SelectedAnchor.Av_gammaInstV; col++;   //gamma,V
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_lf; col++;   //lf
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_dnom; col++;   //dnom
                                xlWorkSheet.Cells[row, col] = 1.5 * mvm.SelectedAnchor.Av_gammaInstV; col++;   //gamma,V
                                // Skips the NRksfi group CV to DQ.
                                col += 22; //NRk,s,fi, VRk,s,fi, M0Rk,s,fi
                                // Skips the twelve Fck columns DR to EC. No Fck loop runs on C1
                                // sheets, so psi0sus below comes from the borehole-type-2 object,
                                // not from a state-1, Fck-50 object.
                                col += 12; //temp 1-4, alle 25-50, da raus genommen

                                //Psi0sus 
                                if (mvm.SelectedAnchor.Type_ChemicalAnchor == true)
                                {
                                    // psi0sus in ED to EG for Type_ChemicalAnchor objects; other
                                    // objects skip the four columns.
                                    if (mvm.SelectedAnchor.Av_psi0sus.Count() > 0)
                                    {
                                        xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_psi0sus[0]; //psi0sus
                                    }
                                    col++;
                                    if (mvm.SelectedAnchor.Av_psi0sus.Count() > 1)
                                    {
                                        xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_psi0sus[1]; //psi0sus
                                    }
                                    col++;
                                    if (mvm.SelectedAnchor.Av_psi0sus.Count() > 2)
                                    {
                                        xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_psi0sus[2]; //psi0sus
                                    }
                                    col++;
                                    if (mvm.SelectedAnchor.Av_psi0sus.Count() > 3)
                                    {
                                        xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_psi0sus[3]; //psi0sus
                                    }
                                    col++;
                                }
                                else
                                {
                                    col += 4;
                                }
                                // EH and EI stay empty on C1 sheets.
                                col += 2;
                                //Harzstoffspezifische Sachen
                                MainWindow.mainViewModel.InputViewModel.SelectedBetonZustand = AppStatics.BetonZustandDataList.ElementAt(0);
                                // Closing group EJ to EO with the same setting sequence as on the
                                // static sheets: borehole type 0 with drilling method entries 1
                                // and 0, then borehole type 2 with entry 0.
                                ivm.SelectedBohrlochart = AppStatics.BohrlochartDataList.ElementAt(0);
                                ivm.SelectedBohrverfahren = AppStatics.BohrverfahrenDataList.ElementAt(1);
                                if (ivm.SelectedAnchorStrength != null)
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, ivm.SelectedAnchorStrength.StahlfestigkeitID, 0, ivm.SelectedAnchorStrength.AnkerDimension[i].AnkerdimensionID, -1);
                                }
                                else if (ivm.SelectedKopfform != null)
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, 0, ivm.SelectedKopfform.KopfformID, ivm.SelectedKopfform.AnkerDimension[i].AnkerdimensionID, -1);
                                }
                                else
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, 0, 0, ivm.SelectedAnchorMaterial.AnkerDimension[i].AnkerdimensionID, -1);
                                }
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_gammaInstN; col++;
                                ivm.SelectedBohrverfahren = AppStatics.BohrverfahrenDataList.ElementAt(0);
                                if (ivm.SelectedAnchorStrength != null)
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, ivm.SelectedAnchorStrength.StahlfestigkeitID, 0, ivm.SelectedAnchorStrength.AnkerDimension[i].AnkerdimensionID, -1);
                                }
                                else if (ivm.SelectedKopfform != null)
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, 0, ivm.SelectedKopfform.KopfformID, ivm.SelectedKopfform.AnkerDimension[i].AnkerdimensionID, -1);
                                }
                                else
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, 0, 0, ivm.SelectedAnchorMaterial.AnkerDimension[i].AnkerdimensionID, -1);
                                }
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_gammaInstN; col++;

                                ivm.SelectedBohrlochart = AppStatics.BohrlochartDataList.ElementAt(2);
                                ivm.SelectedBohrverfahren = AppStatics.BohrverfahrenDataList.ElementAt(0);
                                if (ivm.SelectedAnchorStrength != null)
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, ivm.SelectedAnchorStrength.StahlfestigkeitID, 0, ivm.SelectedAnchorStrength.AnkerDimension[i].AnkerdimensionID, -1);
                                }
                                else if (ivm.SelectedKopfform != null)
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, 0, ivm.SelectedKopfform.KopfformID, ivm.SelectedKopfform.AnkerDimension[i].AnkerdimensionID, -1);
                                }
                                else
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, 0, 0, ivm.SelectedAnchorMaterial.AnkerDimension[i].AnkerdimensionID, -1);
                                }
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_gammaInstN; col++;
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_gammaInstV; col++;
                                col++;
                                if (mvm.SelectedAnchor.Av_tfixmin > 0)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_tfixmin; //tfix,min
                                }

                                col++;
                                break;
                            // C1 with Temp II-IV: same layout as kinds 3 and 5, but array indices
                            // 1 to 3 are read.
                            case 4: //seismisch - V
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_NRks_eq1; col++;    //NRks,eq1
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_gammaMsN_eq1; col++;    //gammaMs,N,eq1
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_VRks_eq1; col++;    //VRks,eq1
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_gammaMsV_eq1; col++;    //gammaMs,V,eq1
                                col++; //(V0Rk,s) , dazwischenliegende Spalte
                                col++; //(gammaM,s,V (V0Rk,s))

                                ivm.SelectedBohrlochart = AppStatics.BohrlochartDataList.ElementAt(0);
                                if (ivm.SelectedAnchorStrength != null)
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, ivm.SelectedAnchorStrength.StahlfestigkeitID, 0, ivm.SelectedAnchorStrength.AnkerDimension[i].AnkerdimensionID, -1);
                                }
                                else if (ivm.SelectedKopfform != null)
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, 0, ivm.SelectedKopfform.KopfformID, ivm.SelectedKopfform.AnkerDimension[i].AnkerdimensionID, -1);
                                }
                                else
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, 0, 0, ivm.SelectedAnchorMaterial.AnkerDimension[i].AnkerdimensionID, -1);
                                }
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_gammaInst_eq1 * 1.5; col++;    //gammaInst,eq1
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_gammaInst_eq1 * 1.5; col++;    //gammaInst,eq1
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_gammaInst_eq1 * 1.5; col++;    //gammaInst,eq1
                                // Index 1 goes to AK and AL, where kinds 3 and 5 put index 0;
                                // index 3 ends in AS and AT.
                                if (mvm.SelectedAnchor.Av_tauRkC1 != null && mvm.SelectedAnchor.Av_tauRkC1.Count() > 1)  //tau,Rk,C1
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_tauRkC1[1];
                                }
                                col++;
                                if (mvm.SelectedAnchor.Av_NRkp_eq1 != null && mvm.SelectedAnchor.Av_NRkp_eq1.Count() > 1)  //NRk,p,eq1
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_NRkp_eq1[1];
                                }
                                col++;
                                col++; //tau,Rk,C2=null dazwischenliegende Spalte
                                col++; //NRk,p,eq2=null dazwischenliegende Spalte
                                if (mvm.SelectedAnchor.Av_tauRkC1 != null && mvm.SelectedAnchor.Av_tauRkC1.Count() > 2)  //tau,Rk,C1
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_tauRkC1[2];
                                }
                                col++;
                                if (mvm.SelectedAnchor.Av_NRkp_eq1 != null && mvm.SelectedAnchor.Av_NRkp_eq1.Count() > 2)  //NRk,p,eq1
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_NRkp_eq1[2];
                                }
                                col++;
                                col++; //tau,Rk,C2=null dazwischenliegende Spalte
                                col++; //NRk,p,eq2=null dazwischenliegende Spalte
                                // Arrays with three or fewer entries fail the Count() > 3 test and
                                // leave AS and AT empty.
                                if (mvm.SelectedAnchor.Av_tauRkC1 != null && mvm.SelectedAnchor.Av_tauRkC1.Count() > 3)  //tau,Rk,C1
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_tauRkC1[3];
                                }
                                col++;
                                if (mvm.SelectedAnchor.Av_NRkp_eq1 != null && mvm.SelectedAnchor.Av_NRkp_eq1.Count() > 3)  //NRk,p,eq1
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_NRkp_eq1[3];
                                }
                                col++;
                                col++; //tau,Rk,C2=null dazwischenliegende Spalte
                                col++; //NRk,p,eq2=null dazwischenliegende Spalte

                                // Borehole type 1 block AW to BK.
                                ivm.SelectedBohrlochart = AppStatics.BohrlochartDataList.ElementAt(1);
                                if (ivm.SelectedAnchorStrength != null)
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, ivm.SelectedAnchorStrength.StahlfestigkeitID, 0, ivm.SelectedAnchorStrength.AnkerDimension[i].AnkerdimensionID, -1);
                                }
                                else if (ivm.SelectedKopfform != null)
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, 0, ivm.SelectedKopfform.KopfformID, ivm.SelectedKopfform.AnkerDimension[i].AnkerdimensionID, -1);
                                }
                                else
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, 0, 0, ivm.SelectedAnchorMaterial.AnkerDimension[i].AnkerdimensionID, -1);
                                }
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_gammaInst_eq1 * 1.5; col++;    //gammaInst,eq1
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_gammaInst_eq1 * 1.5; col++;    //gammaInst,eq1
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_gammaInst_eq1 * 1.5; col++;    //gammaInst,eq1
                                if (mvm.SelectedAnchor.Av_tauRkC1 != null && mvm.SelectedAnchor.Av_tauRkC1.Count() > 1)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_tauRkC1[1];
                                }
                                col++;
                                if (mvm.SelectedAnchor.Av_NRkp_eq1 != null && mvm.SelectedAnchor.Av_NRkp_eq1.Count() > 1)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_NRkp_eq1[1];
                                }
                                col++;
                                col++; //tau,Rk,C2=null dazwischenliegende Spalte
                                col++; //NRk,p,eq2=null dazwischenliegende Spalte
                                if (mvm.SelectedAnchor.Av_tauRkC1 != null && mvm.SelectedAnchor.Av_tauRkC1.Count() > 2)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_tauRkC1[2];
                                }
                                col++;
                                if (mvm.SelectedAnchor.Av_NRkp_eq1 != null && mvm.SelectedAnchor.Av_NRkp_eq1.Count() > 2)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_NRkp_eq1[2];
                                }
                                col++;
                                col++; //tau,Rk,C2=null dazwischenliegende Spalte
                                col++; //NRk,p,eq2=null dazwischenliegende Spalte
                                if (mvm.SelectedAnchor.Av_tauRkC1 != null && mvm.SelectedAnchor.Av_tauRkC1.Count() > 3)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_tauRkC1[3];
                                }
                                col++;
                                if (mvm.SelectedAnchor.Av_NRkp_eq1 != null && mvm.SelectedAnchor.Av_NRkp_eq1.Count() > 3)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_NRkp_eq1[3];
                                }
                                col++;
                                col++; //tau,Rk,C2=null dazwischenliegende Spalte
                                col++; //NRk,p,eq2=null dazwischenliegende Spalte

                                // Borehole type 2 block BL to BZ.
                                ivm.SelectedBohrlochart = AppStatics.BohrlochartDataList.ElementAt(2);
                                if (ivm.SelectedAnchorStrength != null)
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, ivm.SelectedAnchorStrength.StahlfestigkeitID, 0, ivm.SelectedAnchorStrength.AnkerDimension[i].AnkerdimensionID, -1);
                                }
                                else if (ivm.SelectedKopfform != null)
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, 0, ivm.SelectedKopfform.KopfformID, ivm.SelectedKopfform.AnkerDimension[i].AnkerdimensionID, -1);
                                }
                                else
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, 0, 0, ivm.SelectedAnchorMaterial.AnkerDimension[i].AnkerdimensionID, -1);
                                }
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_gammaInst_eq1 * 1.5; col++;    //gammaInst,eq1
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_gammaInst_eq1 * 1.5; col++;    //gammaInst,eq1
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_gammaInst_eq1 * 1.5; col++;    //gammaInst,eq1
                                if (mvm.SelectedAnchor.Av_tauRkC1 != null && mvm.SelectedAnchor.Av_tauRkC1.Count() > 1)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_tauRkC1[1];
                                }
                                col++;
                                if (mvm.SelectedAnchor.Av_NRkp_eq1 != null && mvm.SelectedAnchor.Av_NRkp_eq1.Count() > 1)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_NRkp_eq1[1];
                                }
                                col++;
                                col++; //tau,Rk,C2=null dazwischenliegende Spalte
                                col++; //NRk,p,eq2=null dazwischenliegende Spalte
                                if (mvm.SelectedAnchor.Av_tauRkC1 != null && mvm.SelectedAnchor.Av_tauRkC1.Count() > 2)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_tauRkC1[2];
                                }
                                col++;
                                if (mvm.SelectedAnchor.Av_NRkp_eq1 != null && mvm.SelectedAnchor.Av_NRkp_eq1.Count() > 2)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_NRkp_eq1[2];
                                }
                                col++;
                                col++; //tau,Rk,C2=null dazwischenliegende Spalte
                                col++; //NRk,p,eq2=null dazwischenliegende Spalte
                                if (mvm.SelectedAnchor.Av_tauRkC1 != null && mvm.SelectedAnchor.Av_tauRkC1.Count() > 3)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_tauRkC1[3];
                                }
                                col++;
                                if (mvm.SelectedAnchor.Av_NRkp_eq1 != null && mvm.SelectedAnchor.Av_NRkp_eq1.Count() > 3)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_NRkp_eq1[3];
                                }
                                col++;
                                col++; //tau,Rk,C2=null dazwischenliegende Spalte
                                col++; //NRk,p,eq2=null dazwischenliegende Spalte

                                // Same skips as kinds 3 and 5 for the split, NRksfi and Fck
                                // columns, with the k8 group in CQ to CU.
                                col += 16; //Spalten N0Rk,sp
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_k8; col++;   //k8
                                xlWorkSheet.Cells[row, col] = 1.5 * mvm.SelectedAnchor.Av_gammaInstV; col++;   //gamma,V
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_lf; col++;   //lf
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_dnom; col++;   //dnom
                                xlWorkSheet.Cells[row, col] = 1.5 * mvm.SelectedAnchor.Av_gammaInstV; col++;   //gamma,V
                                col += 22; //NRk,s,fi, VRk,s,fi, M0Rk,s,fi
                                col += 12; //temp 1-4, alle 25-50, da raus genommen

                                //Psi0sus 
                                if (mvm.SelectedAnchor.Type_ChemicalAnchor == true)
                                {
                                    // psi0sus in ED to EG, read from the borehole-type-2 object.
                                    if (mvm.SelectedAnchor.Av_psi0sus.Count() > 0)
                                    {
                                        xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_psi0sus[0]; //psi0sus
                                    }
                                    col++;
                                    if (mvm.SelectedAnchor.Av_psi0sus.Count() > 1)
                                    {
                                        xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_psi0sus[1]; //psi0sus
                                    }
                                    col++;
                                    if (mvm.SelectedAnchor.Av_psi0sus.Count() > 2)
                                    {
                                        xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_psi0sus[2]; //psi0sus
                                    }
                                    col++;
                                    if (mvm.SelectedAnchor.Av_psi0sus.Count() > 3)
                                    {
                                        xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_psi0sus[3]; //psi0sus
                                    }
                                    col++;
                                }
                                else
                                {
                                    col += 4;
                                }
                                col += 2;
                                //Harzstoffspezifische Sachen
                                MainWindow.mainViewModel.InputViewModel.SelectedBetonZustand = AppStatics.BetonZustandDataList.ElementAt(0);
                                // Closing group EJ to EO.
                                ivm.SelectedBohrlochart = AppStatics.BohrlochartDataList.ElementAt(0);
                                ivm.SelectedBohrverfahren = AppStatics.BohrverfahrenDataList.ElementAt(1);
                                if (ivm.SelectedAnchorStrength != null)
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, ivm.SelectedAnchorStrength.StahlfestigkeitID, 0, ivm.SelectedAnchorStrength.AnkerDimension[i].AnkerdimensionID, -1);
                                }
                                else if (ivm.SelectedKopfform != null)
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, 0, ivm.SelectedKopfform.KopfformID, ivm.SelectedKopfform.AnkerDimension[i].AnkerdimensionID, -1);
                                }
                                else
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, 0, 0, ivm.SelectedAnchorMaterial.AnkerDimension[i].AnkerdimensionID, -1);
                                }
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_gammaInstN; col++;
                                ivm.SelectedBohrverfahren = AppStatics.BohrverfahrenDataList.ElementAt(0);
                                if (ivm.SelectedAnchorStrength != null)
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, ivm.SelectedAnchorStrength.StahlfestigkeitID, 0, ivm.SelectedAnchorStrength.AnkerDimension[i].AnkerdimensionID, -1);
                                }
                                else if (ivm.SelectedKopfform != null)
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, 0, ivm.SelectedKopfform.KopfformID, ivm.SelectedKopfform.AnkerDimension[i].AnkerdimensionID, -1);
                                }
                                else
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, 0, 0, ivm.SelectedAnchorMaterial.AnkerDimension[i].AnkerdimensionID, -1);
                                }
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_gammaInstN; col++;

                                ivm.SelectedBohrlochart = AppStatics.BohrlochartDataList.ElementAt(2);
                                ivm.SelectedBohrverfahren = AppStatics.BohrverfahrenDataList.ElementAt(0);
                                if (ivm.SelectedAnchorStrength != null)
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, ivm.SelectedAnchorStrength.StahlfestigkeitID, 0, ivm.SelectedAnchorStrength.AnkerDimension[i].AnkerdimensionID, -1);
                                }
                                else if (ivm.SelectedKopfform != null)
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, 0, ivm.SelectedKopfform.KopfformID, ivm.SelectedKopfform.AnkerDimension[i].AnkerdimensionID, -1);
                                }
                                else
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, 0, 0, ivm.SelectedAnchorMaterial.AnkerDimension[i].AnkerdimensionID, -1);
                                }
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_gammaInstN; col++;
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_gammaInstV; col++;
                                col++;
                                if (mvm.SelectedAnchor.Av_tfixmin > 0)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_tfixmin; //tfix,min
                                }

                                col++;
                                break;
                            // C2 sheets for 50 and 100 years. The steel columns take the eq2
                            // values in AB to AE; AF and AG stay empty.
                            case 6:
                            case 8: //seismisch - C2
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_NRks_eq2; col++;    //NRks,eq2
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_gammaMsN_eq2; col++;    //gammaMs,N,eq2
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_VRks_eq2; col++;    //VRks,eq2
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_gammaMsV_eq2; col++;    //gammaMs,V,eq2
                                col++; //(V0Rk,s) , dazwischenliegende Spalte
                                col++; //(gammaM,s,V (V0Rk,s))

                                ivm.SelectedBohrlochart = AppStatics.BohrlochartDataList.ElementAt(0);
                                if (ivm.SelectedAnchorStrength != null)
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, ivm.SelectedAnchorStrength.StahlfestigkeitID, 0, ivm.SelectedAnchorStrength.AnkerDimension[i].AnkerdimensionID, -1);
                                }
                                else if (ivm.SelectedKopfform != null)
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, 0, ivm.SelectedKopfform.KopfformID, ivm.SelectedKopfform.AnkerDimension[i].AnkerdimensionID, -1);
                                }
                                else
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, 0, 0, ivm.SelectedAnchorMaterial.AnkerDimension[i].AnkerdimensionID, -1);
                                }
                                // The gamma cells use Av_gammaInst_eq2 * 1.5.
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_gammaInst_eq2 * 1.5; col++;    //gammaInst,eq2
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_gammaInst_eq2 * 1.5; col++;    //gammaInst,eq2
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_gammaInst_eq2 * 1.5; col++;    //gammaInst,eq2
                                // tauRkC2 and NRkp_eq2 go to the same positions the C1 sheets use,
                                // AK and AL for index 0, and the two columns after them stay
                                // empty.
                                if (mvm.SelectedAnchor.Av_tauRkC2 != null && mvm.SelectedAnchor.Av_tauRkC2.Count() > 0)  //tau,Rk,C2
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_tauRkC2[0];
                                }
                                col++;
                                if (mvm.SelectedAnchor.Av_NRkp_eq2 != null && mvm.SelectedAnchor.Av_NRkp_eq2.Count() > 0)  //NRk,p,eq2
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_NRkp_eq2[0];
                                }
                                col++;
                                col++; //tau,Rk,C1=null dazwischenliegende Spalte
                                col++; //NRk,p,eq1=null dazwischenliegende Spalte
                                if (mvm.SelectedAnchor.Av_tauRkC2 != null && mvm.SelectedAnchor.Av_tauRkC2.Count() > 1)  //tau,Rk,C2
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_tauRkC2[1];
                                }
                                col++;
                                if (mvm.SelectedAnchor.Av_NRkp_eq2 != null && mvm.SelectedAnchor.Av_NRkp_eq2.Count() > 1)  //NRk,p,eq2
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_NRkp_eq2[1];
                                }
                                col++;
                                col++; //tau,Rk,C1=null dazwischenliegende Spalte
                                col++; //NRk,p,eq1=null dazwischenliegende Spalte
                                if (mvm.SelectedAnchor.Av_tauRkC2 != null && mvm.SelectedAnchor.Av_tauRkC2.Count() > 2)  //tau,Rk,C2
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_tauRkC2[2];
                                }
                                col++;
                                if (mvm.SelectedAnchor.Av_NRkp_eq2 != null && mvm.SelectedAnchor.Av_NRkp_eq2.Count() > 2)  //NRk,p,eq2
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_NRkp_eq2[2];
                                }
                                col++;
                                col++; //tau,Rk,C1=null dazwischenliegende Spalte
                                col++; //NRk,p,eq1=null dazwischenliegende Spalte

                                // Borehole type 1 block AW to BK.
                                ivm.SelectedBohrlochart = AppStatics.BohrlochartDataList.ElementAt(1);
                                if (ivm.SelectedAnchorStrength != null)
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, ivm.SelectedAnchorStrength.StahlfestigkeitID, 0, ivm.SelectedAnchorStrength.AnkerDimension[i].AnkerdimensionID, -1);
                                }
                                else if (ivm.SelectedKopfform != null)
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, 0, ivm.SelectedKopfform.KopfformID, ivm.SelectedKopfform.AnkerDimension[i].AnkerdimensionID, -1);
                                }
                                else
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, 0, 0, ivm.SelectedAnchorMaterial.AnkerDimension[i].AnkerdimensionID, -1);
                                }
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_gammaInst_eq2 * 1.5; col++;    //gammaInst,eq2
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_gammaInst_eq2 * 1.5; col++;    //gammaInst,eq2
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_gammaInst_eq2 * 1.5; col++;    //gammaInst,eq2
                                if (mvm.SelectedAnchor.Av_tauRkC2 != null && mvm.SelectedAnchor.Av_tauRkC2.Count() > 0)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_tauRkC2[0];
                                }
                                col++;
                                if (mvm.SelectedAnchor.Av_NRkp_eq2 != null && mvm.SelectedAnchor.Av_NRkp_eq2.Count() > 0)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_NRkp_eq2[0];
                                }
                                col++;
                                col++; //tau,Rk,C1=null dazwischenliegende Spalte
                                col++; //NRk,p,eq1=null dazwischenliegende Spalte
                                if (mvm.SelectedAnchor.Av_tauRkC2 != null && mvm.SelectedAnchor.Av_tauRkC2.Count() > 1)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_tauRkC2[1];
                                }
                                col++;
                                if (mvm.SelectedAnchor.Av_NRkp_eq2 != null && mvm.SelectedAnchor.Av_NRkp_eq2.Count() > 1)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_NRkp_eq2[1];
                                }
                                col++;
                                col++; //tau,Rk,C1=null dazwischenliegende Spalte
                                col++; //NRk,p,eq1=null dazwischenliegende Spalte
                                if (mvm.SelectedAnchor.Av_tauRkC2 != null && mvm.SelectedAnchor.Av_tauRkC2.Count() > 2)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_tauRkC2[2];
                                }
                                col++;
                                if (mvm.SelectedAnchor.Av_NRkp_eq2 != null && mvm.SelectedAnchor.Av_NRkp_eq2.Count() > 2)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_NRkp_eq2[2];
                                }
                                col++;
                                col++; //tau,Rk,C1=null dazwischenliegende Spalte
                                col++; //NRk,p,eq1=null dazwischenliegende Spalte

                                // Borehole type 2 block BL to BZ.
                                ivm.SelectedBohrlochart = AppStatics.BohrlochartDataList.ElementAt(2);
                                if (ivm.SelectedAnchorStrength != null)
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, ivm.SelectedAnchorStrength.StahlfestigkeitID, 0, ivm.SelectedAnchorStrength.AnkerDimension[i].AnkerdimensionID, -1);
                                }
                                else if (ivm.SelectedKopfform != null)
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, 0, ivm.SelectedKopfform.KopfformID, ivm.SelectedKopfform.AnkerDimension[i].AnkerdimensionID, -1);
                                }
                                else
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, 0, 0, ivm.SelectedAnchorMaterial.AnkerDimension[i].AnkerdimensionID, -1);
                                }
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_gammaInst_eq2 * 1.5; col++;    //gammaInst,eq2
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_gammaInst_eq2 * 1.5; col++;    //gammaInst,eq2
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_gammaInst_eq2 * 1.5; col++;    //gammaInst,eq2
                                if (mvm.SelectedAnchor.Av_tauRkC2 != null && mvm.SelectedAnchor.Av_tauRkC2.Count() > 0)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_tauRkC2[0];
                                }
                                col++;
                                if (mvm.SelectedAnchor.Av_NRkp_eq2 != null && mvm.SelectedAnchor.Av_NRkp_eq2.Count() > 0)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_NRkp_eq2[0];
                                }
                                col++;
                                col++; //tau,Rk,C1=null dazwischenliegende Spalte
                                col++; //NRk,p,eq1=null dazwischenliegende Spalte
                                if (mvm.SelectedAnchor.Av_tauRkC2 != null && mvm.SelectedAnchor.Av_tauRkC2.Count() > 1)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_tauRkC2[1];
                                }
                                col++;
                                if (mvm.SelectedAnchor.Av_NRkp_eq2 != null && mvm.SelectedAnchor.Av_NRkp_eq2.Count() > 1)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_NRkp_eq2[1];
                                }
                                col++;
                                col++; //tau,Rk,C1=null dazwischenliegende Spalte
                                col++; //NRk,p,eq1=null dazwischenliegende Spalte
                                if (mvm.SelectedAnchor.Av_tauRkC2 != null && mvm.SelectedAnchor.Av_tauRkC2.Count() > 2)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_tauRkC2[2];
                                }
                                col++;
                                if (mvm.SelectedAnchor.Av_NRkp_eq2 != null && mvm.SelectedAnchor.Av_NRkp_eq2.Count() > 2)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_NRkp_eq2[2];
                                }
                                col++;
                                col++; //tau,Rk,C1=null dazwischenliegende Spalte
                                col++; //NRk,p,eq1=null dazwischenliegende Spalte

                                // Skips the split, NRksfi and Fck columns as on C1 sheets; the k8
                                // group goes to CQ to CU.
                                col += 16; //Spalten N0Rk,sp
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_k8; col++;   //k8
                                xlWorkSheet.Cells[row, col] = 1.5 * mvm.SelectedAnchor.Av_gammaInstV; col++;   //gamma,V
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_lf; col++;   //lf
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_dnom; col++;   //dnom
                                xlWorkSheet.Cells[row, col] = 1.5 * mvm.SelectedAnchor.Av_gammaInstV; col++;   //gamma,V
                                col += 22; //NRk,s,fi, VRk,s,fi, M0Rk,s,fi
                                col += 12; //temp 1-4, alle 25-50, da raus genommen

                                //Psi0sus 
                                if (mvm.SelectedAnchor.Type_ChemicalAnchor == true)
                                {
                                    // psi0sus in ED to EG, read from the borehole-type-2 object.
                                    if (mvm.SelectedAnchor.Av_psi0sus.Count() > 0)
                                    {
                                        xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_psi0sus[0]; //psi0sus
                                    }
                                    col++;
                                    if (mvm.SelectedAnchor.Av_psi0sus.Count() > 1)
                                    {
                                        xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_psi0sus[1]; //psi0sus
                                    }
                                    col++;
                                    if (mvm.SelectedAnchor.Av_psi0sus.Count() > 2)
                                    {
                                        xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_psi0sus[2]; //psi0sus
                                    }
                                    col++;
                                    if (mvm.SelectedAnchor.Av_psi0sus.Count() > 3)
                                    {
                                        xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_psi0sus[3]; //psi0sus
                                    }
                                    col++;
                                }
                                else
                                {
                                    col += 4;
                                }
                                //deltaN,eq
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_deltaNeq;
                                // Only C2 sheets fill EH and EI: Av_deltaNeq has just gone to EH,
                                // and Av_deltaVeq goes to EI next. Both are written
                                // unconditionally, 0 included.
                                col++;
                                //deltaV,eq
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_deltaVeq;
                                col++;
                                //Harzstoffspezifische Sachen
                                MainWindow.mainViewModel.InputViewModel.SelectedBetonZustand = AppStatics.BetonZustandDataList.ElementAt(0);
                                // Closing group EJ to EO with the same setting sequence as on the
                                // other sheets.
                                ivm.SelectedBohrlochart = AppStatics.BohrlochartDataList.ElementAt(0);
                                ivm.SelectedBohrverfahren = AppStatics.BohrverfahrenDataList.ElementAt(1);
                                if (ivm.SelectedAnchorStrength != null)
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, ivm.SelectedAnchorStrength.StahlfestigkeitID, 0, ivm.SelectedAnchorStrength.AnkerDimension[i].AnkerdimensionID, -1);
                                }
                                else if (ivm.SelectedKopfform != null)
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, 0, ivm.SelectedKopfform.KopfformID, ivm.SelectedKopfform.AnkerDimension[i].AnkerdimensionID, -1);
                                }
                                else
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, 0, 0, ivm.SelectedAnchorMaterial.AnkerDimension[i].AnkerdimensionID, -1);
                                }
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_gammaInstN; col++;
                                ivm.SelectedBohrverfahren = AppStatics.BohrverfahrenDataList.ElementAt(0);
                                if (ivm.SelectedAnchorStrength != null)
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, ivm.SelectedAnchorStrength.StahlfestigkeitID, 0, ivm.SelectedAnchorStrength.AnkerDimension[i].AnkerdimensionID, -1);
                                }
                                else if (ivm.SelectedKopfform != null)
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, 0, ivm.SelectedKopfform.KopfformID, ivm.SelectedKopfform.AnkerDimension[i].AnkerdimensionID, -1);
                                }
                                else
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, 0, 0, ivm.SelectedAnchorMaterial.AnkerDimension[i].AnkerdimensionID, -1);
                                }
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_gammaInstN; col++;

                                ivm.SelectedBohrlochart = AppStatics.BohrlochartDataList.ElementAt(2);
                                ivm.SelectedBohrverfahren = AppStatics.BohrverfahrenDataList.ElementAt(0);
                                if (ivm.SelectedAnchorStrength != null)
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, ivm.SelectedAnchorStrength.StahlfestigkeitID, 0, ivm.SelectedAnchorStrength.AnkerDimension[i].AnkerdimensionID, -1);
                                }
                                else if (ivm.SelectedKopfform != null)
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, 0, ivm.SelectedKopfform.KopfformID, ivm.SelectedKopfform.AnkerDimension[i].AnkerdimensionID, -1);
                                }
                                else
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, 0, 0, ivm.SelectedAnchorMaterial.AnkerDimension[i].AnkerdimensionID, -1);
                                }
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_gammaInstN; col++;
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_gammaInstV; col++;
                                col++;
                                if (mvm.SelectedAnchor.Av_tfixmin > 0)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_tfixmin; //tfix,min
                                }

                                col++;
                                break;
                            // C2 with Temp II-IV: layout of kinds 6 and 8 with array indices 1 to
                            // 3.
                            case 7: //seismisch - C2 
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_NRks_eq2; col++;    //NRks,eq2
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_gammaMsN_eq2; col++;    //gammaMs,N,eq2
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_VRks_eq2; col++;    //VRks,eq2
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_gammaMsV_eq2; col++;    //gammaMs,V,eq2
                                col++; //(V0Rk,s) , dazwischenliegende Spalte
                                col++; //(gammaM,s,V (V0Rk,s))

                                ivm.SelectedBohrlochart = AppStatics.BohrlochartDataList.ElementAt(0);
                                if (ivm.SelectedAnchorStrength != null)
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, ivm.SelectedAnchorStrength.StahlfestigkeitID, 0, ivm.SelectedAnchorStrength.AnkerDimension[i].AnkerdimensionID, -1);
                                }
                                else if (ivm.SelectedKopfform != null)
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, 0, ivm.SelectedKopfform.KopfformID, ivm.SelectedKopfform.AnkerDimension[i].AnkerdimensionID, -1);
                                }
                                else
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, 0, 0, ivm.SelectedAnchorMaterial.AnkerDimension[i].AnkerdimensionID, -1);
                                }
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_gammaInst_eq2 * 1.5; col++;    //gammaInst,eq2
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_gammaInst_eq2 * 1.5; col++;    //gammaInst,eq2
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_gammaInst_eq2 * 1.5; col++;    //gammaInst,eq2
                                // Index 1 goes to AK and AL, index 3 to AS and AT; arrays with too
                                // few entries leave those cells empty.
                                if (mvm.SelectedAnchor.Av_tauRkC2 != null && mvm.SelectedAnchor.Av_tauRkC2.Count() > 1)  //tau,Rk,C2
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_tauRkC2[1];
                                }
                                col++;
                                if (mvm.SelectedAnchor.Av_NRkp_eq2 != null && mvm.SelectedAnchor.Av_NRkp_eq2.Count() > 1)  //NRk,p,eq2
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_NRkp_eq2[1];
                                }
                                col++;
                                col++; //tau,Rk,C1=null dazwischenliegende Spalte
                                col++; //NRk,p,eq1=null dazwischenliegende Spalte
                                if (mvm.SelectedAnchor.Av_tauRkC2 != null && mvm.SelectedAnchor.Av_tauRkC2.Count() > 2)  //tau,Rk,C2
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_tauRkC2[2];
                                }
                                col++;
                                if (mvm.SelectedAnchor.Av_NRkp_eq2 != null && mvm.SelectedAnchor.Av_NRkp_eq2.Count() > 2)  //NRk,p,eq2
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_NRkp_eq2[2];
                                }
                                col++;
                                col++; //tau,Rk,C1=null dazwischenliegende Spalte
                                col++; //NRk,p,eq1=null dazwischenliegende Spalte
                                if (mvm.SelectedAnchor.Av_tauRkC2 != null && mvm.SelectedAnchor.Av_tauRkC2.Count() > 3)  //tau,Rk,C2
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_tauRkC2[3];
                                }
                                col++;
                                if (mvm.SelectedAnchor.Av_NRkp_eq2 != null && mvm.SelectedAnchor.Av_NRkp_eq2.Count() > 3)  //NRk,p,eq2
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_NRkp_eq2[3];
                                }
                                col++;
                                col++; //tau,Rk,C1=null dazwischenliegende Spalte
                                col++; //NRk,p,eq1=null dazwischenliegende Spalte

                                // Borehole type 1 block AW to BK.
                                ivm.SelectedBohrlochart = AppStatics.BohrlochartDataList.ElementAt(1);
                                if (ivm.SelectedAnchorStrength != null)
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, ivm.SelectedAnchorStrength.StahlfestigkeitID, 0, ivm.SelectedAnchorStrength.AnkerDimension[i].AnkerdimensionID, -1);
                                }
                                else if (ivm.SelectedKopfform != null)
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, 0, ivm.SelectedKopfform.KopfformID, ivm.SelectedKopfform.AnkerDimension[i].AnkerdimensionID, -1);
                                }
                                else
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, 0, 0, ivm.SelectedAnchorMaterial.AnkerDimension[i].AnkerdimensionID, -1);
                                }
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_gammaInst_eq2 * 1.5; col++;    //gammaInst,eq2
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_gammaInst_eq2 * 1.5; col++;    //gammaInst,eq2
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_gammaInst_eq2 * 1.5; col++;    //gammaInst,eq2
                                if (mvm.SelectedAnchor.Av_tauRkC2 != null && mvm.SelectedAnchor.Av_tauRkC2.Count() > 1)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_tauRkC2[1];
                                }
                                col++;
                                if (mvm.SelectedAnchor.Av_NRkp_eq2 != null && mvm.SelectedAnchor.Av_NRkp_eq2.Count() > 1)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_NRkp_eq2[1];
                                }
                                col++;
                                col++; //tau,Rk,C1=null dazwischenliegende Spalte
                                col++; //NRk,p,eq1=null dazwischenliegende Spalte
                                if (mvm.SelectedAnchor.Av_tauRkC2 != null && mvm.SelectedAnchor.Av_tauRkC2.Count() > 2)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_tauRkC2[2];
                                }
                                col++;
                                if (mvm.SelectedAnchor.Av_NRkp_eq2 != null && mvm.SelectedAnchor.Av_NRkp_eq2.Count() > 2)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_NRkp_eq2[2];
                                }
                                col++;
                                col++; //tau,Rk,C1=null dazwischenliegende Spalte
                                col++; //NRk,p,eq1=null dazwischenliegende Spalte
                                if (mvm.SelectedAnchor.Av_tauRkC2 != null && mvm.SelectedAnchor.Av_tauRkC2.Count() > 3)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_tauRkC2[3];
                                }
                                col++;
                                if (mvm.SelectedAnchor.Av_NRkp_eq2 != null && mvm.SelectedAnchor.Av_NRkp_eq2.Count() > 3)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_NRkp_eq2[3];
                                }
                                col++;
                                col++; //tau,Rk,C1=null dazwischenliegende Spalte
                                col++; //NRk,p,eq1=null dazwischenliegende Spalte

                                // Borehole type 2 block BL to BZ.
                                ivm.SelectedBohrlochart = AppStatics.BohrlochartDataList.ElementAt(2);
                                if (ivm.SelectedAnchorStrength != null)
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, ivm.SelectedAnchorStrength.StahlfestigkeitID, 0, ivm.SelectedAnchorStrength.AnkerDimension[i].AnkerdimensionID, -1);
                                }
                                else if (ivm.SelectedKopfform != null)
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, 0, ivm.SelectedKopfform.KopfformID, ivm.SelectedKopfform.AnkerDimension[i].AnkerdimensionID, -1);
                                }
                                else
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, 0, 0, ivm.SelectedAnchorMaterial.AnkerDimension[i].AnkerdimensionID, -1);
                                }
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_gammaInst_eq2 * 1.5; col++;    //gammaInst,eq2
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_gammaInst_eq2 * 1.5; col++;    //gammaInst,eq2
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_gammaInst_eq2 * 1.5; col++;    //gammaInst,eq2
                                if (mvm.SelectedAnchor.Av_tauRkC2 != null && mvm.SelectedAnchor.Av_tauRkC2.Count() > 1)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_tauRkC2[1];
                                }
                                col++;
                                if (mvm.SelectedAnchor.Av_NRkp_eq2 != null && mvm.SelectedAnchor.Av_NRkp_eq2.Count() > 1)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_NRkp_eq2[1];
                                }
                                col++;
                                col++; //tau,Rk,C1=null dazwischenliegende Spalte
                                col++; //NRk,p,eq1=null dazwischenliegende Spalte
                                if (mvm.SelectedAnchor.Av_tauRkC2 != null && mvm.SelectedAnchor.Av_tauRkC2.Count() > 2)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_tauRkC2[2];
                                }
                                col++;
                                if (mvm.SelectedAnchor.Av_NRkp_eq2 != null && mvm.SelectedAnchor.Av_NRkp_eq2.Count() > 2)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_NRkp_eq2[2];
                                }
                                col++;
                                col++; //tau,Rk,C1=null dazwischenliegende Spalte
                                col++; //NRk,p,eq1=null dazwischenliegende Spalte
                                if (mvm.SelectedAnchor.Av_tauRkC2 != null && mvm.SelectedAnchor.Av_tauRkC2.Count() > 3)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_tauRkC2[3];
                                }
                                col++;
                                if (mvm.SelectedAnchor.Av_NRkp_eq2 != null && mvm.SelectedAnchor.Av_NRkp_eq2.Count() > 3)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_NRkp_eq2[3];
                                }
                                col++;
                                col++; //tau,Rk,C1=null dazwischenliegende Spalte
                                col++; //NRk,p,eq1=null dazwischenliegende Spalte


                                // Same skips as the other seismic sheets, with the k8 group in CQ
                                // to CU.
                                col += 16; //Spalten N0Rk,sp
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_k8; col++;   //k8
                                xlWorkSheet.Cells[row, col] = 1.5 * mvm.SelectedAnchor.Av_gammaInstV; col++;   //gamma,V
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_lf; col++;   //lf
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_dnom; col++;   //dnom
                                xlWorkSheet.Cells[row, col] = 1.5 * mvm.SelectedAnchor.Av_gammaInstV; col++;   //gamma,V
                                col += 22; //NRk,s,fi, VRk,s,fi, M0Rk,s,fi
                                col += 12; //temp 1-4, alle 25-50, da raus genommen

                                //Psi0sus 
                                if (mvm.SelectedAnchor.Type_ChemicalAnchor == true)
                                {
                                    // psi0sus in ED to EG.
                                    if (mvm.SelectedAnchor.Av_psi0sus.Count() > 0)
                                    {
                                        xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_psi0sus[0]; //psi0sus
                                    }
                                    col++;
                                    if (mvm.SelectedAnchor.Av_psi0sus.Count() > 1)
                                    {
                                        xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_psi0sus[1]; //psi0sus
                                    }
                                    col++;
                                    if (mvm.SelectedAnchor.Av_psi0sus.Count() > 2)
                                    {
                                        xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_psi0sus[2]; //psi0sus
                                    }
                                    col++;
                                    if (mvm.SelectedAnchor.Av_psi0sus.Count() > 3)
                                    {
                                        xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_psi0sus[3]; //psi0sus
                                    }
                                    col++;
                                }
                                else
                                {
                                    col += 4;
                                }
                                //deltaN,eq
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_deltaNeq;
                                // Av_deltaVeq has just gone to EI, after Av_deltaNeq in EH.
                                col++;
                                //deltaV,eq
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_deltaVeq;
                                col++;
                                //Harzstoffspezifische Sachen
                                MainWindow.mainViewModel.InputViewModel.SelectedBetonZustand = AppStatics.BetonZustandDataList.ElementAt(0);
                                // Closing group EJ to EO, ending with tfix,min in EO.
                                ivm.SelectedBohrlochart = AppStatics.BohrlochartDataList.ElementAt(0);
                                ivm.SelectedBohrverfahren = AppStatics.BohrverfahrenDataList.ElementAt(1);
                                if (ivm.SelectedAnchorStrength != null)
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, ivm.SelectedAnchorStrength.StahlfestigkeitID, 0, ivm.SelectedAnchorStrength.AnkerDimension[i].AnkerdimensionID, -1);
                                }
                                else if (ivm.SelectedKopfform != null)
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, 0, ivm.SelectedKopfform.KopfformID, ivm.SelectedKopfform.AnkerDimension[i].AnkerdimensionID, -1);
                                }
                                else
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, 0, 0, ivm.SelectedAnchorMaterial.AnkerDimension[i].AnkerdimensionID, -1);
                                }
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_gammaInstN; col++;
                                ivm.SelectedBohrverfahren = AppStatics.BohrverfahrenDataList.ElementAt(0);
                                if (ivm.SelectedAnchorStrength != null)
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, ivm.SelectedAnchorStrength.StahlfestigkeitID, 0, ivm.SelectedAnchorStrength.AnkerDimension[i].AnkerdimensionID, -1);
                                }
                                else if (ivm.SelectedKopfform != null)
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, 0, ivm.SelectedKopfform.KopfformID, ivm.SelectedKopfform.AnkerDimension[i].AnkerdimensionID, -1);
                                }
                                else
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, 0, 0, ivm.SelectedAnchorMaterial.AnkerDimension[i].AnkerdimensionID, -1);
                                }
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_gammaInstN; col++;
                                ivm.SelectedBohrlochart = AppStatics.BohrlochartDataList.ElementAt(2);
                                ivm.SelectedBohrverfahren = AppStatics.BohrverfahrenDataList.ElementAt(0);
                                if (ivm.SelectedAnchorStrength != null)
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, ivm.SelectedAnchorStrength.StahlfestigkeitID, 0, ivm.SelectedAnchorStrength.AnkerDimension[i].AnkerdimensionID, -1);
                                }
                                else if (ivm.SelectedKopfform != null)
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, 0, ivm.SelectedKopfform.KopfformID, ivm.SelectedKopfform.AnkerDimension[i].AnkerdimensionID, -1);
                                }
                                else
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, matID, 0, 0, ivm.SelectedAnchorMaterial.AnkerDimension[i].AnkerdimensionID, -1);
                                }
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_gammaInstN; col++;
                                xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_gammaInstV; col++;
                                col++;
                                if (mvm.SelectedAnchor.Av_tfixmin > 0)
                                {
                                    xlWorkSheet.Cells[row, col] = mvm.SelectedAnchor.Av_tfixmin; //tfix,min
                                }

                                col++;
                                break;
                            default:
                                break;
                        }
                    }

                }
                // All sheet kinds are done; the bar is set to the full 100 before saving.
                windowMain.setProgessbar(100, 4);

                //Excelinhalt fertig, Datei speichern
                xlWorkSheet = xlWorkBook.Sheets[1];
                // Selecting sheet 1, the general sheet, makes it the active sheet stored in the
                // file, so the saved workbook opens on it.
                xlWorkSheet.Select();

                // The application instance stays hidden, and with UserControl false it is not left
                // to the user while the workbook is saved and closed.
                xlApp.Visible = false;
                xlApp.UserControl = false;

                // An existing file with the same name is replaced only after CanOpenFile reports
                // it can be opened; a file that does not exist yet is saved without this check.
                if (File.Exists(path + productname)) //Wenn eine Datei mit dem Namen vorhanden ist
                {
                    // Each OK press runs CanOpenFile again, and the loop ends only when it returns
                    // true, so the user has to close the open file to go on.
                    while (CanOpenFile(path + productname) == false) //wenn die bestehende Datei gerade geöffnet ist, wird man so lange abgefangen bis diese geschlossen ist und man somit fortfahren kann.
                    {
                        string title2 = "Achtung";
                        global::AnchorDesign.View.Views.CustomMessageBox.CustomMessageBox.Show("Eine Excel-Datei für das gleich Produkt ist noch geöffnet! Bitte erst schließen und dann OK drücken!", title2, MessageBoxButton.OK, MessageBoxImage.Warning);
                    }
                }
                // Saves in the Open XML workbook format, matching the .xlsx name, with read-only
                // recommendation and backup both false and the access mode unchanged; the other
                // optional arguments receive misValue.
                xlWorkBook.SaveAs(path + productname, Excel.XlFileFormat.xlOpenXMLWorkbook, misValue, misValue, false, false, Excel.XlSaveAsAccessMode.xlNoChange, misValue, misValue, misValue, misValue, misValue);



                // Closes the workbook and quits the COM application; on an error the catch below
                // closes and quits them instead.
                xlWorkBook.Close(misValue, misValue, misValue);
                xlApp.Quit();
            }
            catch (Exception exept)
            {
                // Any exception from the try block, including COM errors, null selections and
                // empty size lists, is shown with its full ToString text, stack trace included.
                string title = "Fehler";
                global::AnchorDesign.View.Views.CustomMessageBox.CustomMessageBox.Show("Uuups. Das hat nicht geklappt: " + exept.ToString(), title, MessageBoxButton.OK, MessageBoxImage.Error);
                if (xlWorkBook != null)
                {
                    try { xlWorkBook.Close(false, misValue, misValue); } catch (Exception) { }
                }
                if (xlApp != null)
                {
                    try { xlApp.Quit(); } catch (Exception) { }
                }
            }
            // These lines follow the try/catch, so they run after success and after a handled
            // error alike. Settings changed during the export, such as concrete state, borehole
            // type, drilling method, Fck, thickness, the 100-year flag and mvm.SelectedAnchor, are
            // not restored; they stay as last set.
            MainWindow.mainViewModel.LadevorgangAktiv = false;
            windowMain.setProgessbar(0, 4);
            Mouse.OverrideCursor = Cursors.Arrow;
        }


    }
}
