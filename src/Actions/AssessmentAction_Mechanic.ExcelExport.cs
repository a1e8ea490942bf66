/*
 * The Excel export of a mechanical anchor, written after its sibling AssessmentAction_Chemie:
 * for every steel sort and strength of the selected anchor type one sheet with the installation
 * and steel values of each size (from Zulassungswerte), then the sheet "Allgemein" with the
 * approval, saved as <parameter>.xlsx in mvm.ValidationDateiPfad.
 */
using AnchorDesign.Backend;
using AnchorDesign.View.Views.CustomMessageBox;
using Microsoft.Office.Interop.Excel;
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Input;

namespace AnchorDesign.Actions
{
    public partial class AssessmentAction_Mechanic : ICommand
    {
        /// <summary>
        /// Runs the whole export synchronously on the calling thread. The parameter carries the
        /// product name that becomes the file name. The busy flag, wait cursor and progress bar are
        /// reset after the try/catch, so they are reset both after success and after a handled
        /// error.
        /// </summary>
        public void Execute(object parameter)
        {
            // A null or empty parameter ends the command silently. The cast needs a string, so any
            // other type throws InvalidCastException here, before any try block is entered.
            if (parameter == null || (string)parameter == "")
            {
                return;
            }

            MainWindow mv = System.Windows.Application.Current.MainWindow as MainWindow;

            Microsoft.Office.Interop.Excel.Application xlApp = null;
            Workbook workbook = null;
            Worksheet xlWorkSheet;
            string strPath = "";
            string strFileName = "";

            // An empty folder setting stops the command before the busy state is set and before
            // any COM object exists, so nothing has to be undone.
            if (mvm.ValidationDateiPfad == "")
            {
                CustomMessageBox.Show("Dateipfad angeben", "Fehler", MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            try
            {
                // CreateDirectory also creates missing parent folders and does not fail on an
                // existing folder. A trailing backslash is added so plain concatenation gives a
                // full path, e.g. Exports becomes Exports\ and the file Exports\Name.xlsx.
                Directory.CreateDirectory(mvm.ValidationDateiPfad);
                strPath = mvm.ValidationDateiPfad.EndsWith(@"\") ? mvm.ValidationDateiPfad : mvm.ValidationDateiPfad + "\\";
            }
            catch (Exception)
            {
                CustomMessageBox.Show("Der Dateipfad existiert nicht und konnte auch nicht angelegt werden.", "Fehler", MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // Only the \n character is removed. EndsWith compares case-sensitively, so Name.XLSX
            // becomes Name.XLSX.xlsx.
            strFileName = ((string)parameter).Replace("\n", "");
            if (!strFileName.EndsWith(".xlsx"))
            {
                strFileName = strFileName + ".xlsx";
            }

            MainWindow.mainViewModel.LadevorgangAktiv = true;
            Mouse.OverrideCursor = Cursors.Wait;

            try
            {
                // If no COM server is registered for this class ID, CreateInstance throws and the
                // catch below reports it.
                xlApp = Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("00024500-0000-0000-C000-000000000046"))) as Microsoft.Office.Interop.Excel.Application;
                workbook = xlApp.Workbooks.Add("");

                // The number of steel sorts is the divisor of the progress formula, so each sort
                // takes an equal share of the bar.
                double gesamtDatensaetze = ivm.SelectedAnchorType.StahlSorten.Count();
                for (int i = 0; i < ivm.SelectedAnchorType.StahlSorten.Count(); i++)
                {
                    int count = ivm.SelectedAnchorType.StahlSorten[i].Stahlfestigkeit.Count();
                    for (int j = 0; j < count; j++)
                    {
                        // nach jeder Stahlfestigkeit neues Sheet anlegen
                        xlWorkSheet = workbook.ActiveSheet;
                        // Writes to the sheet that is active at this point: the workbook's initial
                        // sheet on the first pass, then the sheet added at the end of the previous
                        // pass. A sheet name that repeats or is too long makes this assignment
                        // throw, which ends the export in the catch.
                        xlWorkSheet.Name = ivm.SelectedAnchorType.StahlSorten[i].Name + " " + ivm.SelectedAnchorType.StahlSorten[i].Stahlfestigkeit[j].Name;
                        xlWorkSheet.Columns[1].ColumnWidth = 50;
                        xlWorkSheet.Columns[2].ColumnWidth = 15;

                        xlWorkSheet.Cells[1, 1] = "Montage - und Dübelkennwerte";
                        xlWorkSheet.Cells[1, 1].Font.Bold = true;
                        // The 16 label rows go to rows 2 to 17, with the label in column A and the
                        // symbol in column B. The werte array below must keep this order and
                        // length.
                        string[,] zeilen = {
                            { "Dübelgröße", "" }, { "Bohrernenndurchmesser", "d0" }, { "Durchgangsloch Vorsteckmontage", "df" }, { "Durchgangsloch Durchsteckmontage", "df" },
                            { "Montagedrehmoment", "Tinst" }, { "Verankerungstiefe", "hef" }, { "Bohrlochtiefe", "h0" }, { "Mindestbauteildicke", "hmin" },
                            { "Minimaler Achsabstand", "smin" }, { "Minimaler Randabstand", "cmin" }, { "Stahlversagen Zug", "NRk,s" }, { "Teilsicherheitsbeiwert", "γMs,N" },
                            { "Stahlversagen Quer", "V0Rk,s" }, { "Teilsicherheitsbeiwert", "γMs,V" }, { "Biegemoment", "M0Rk,s" }, { "Teilsicherheitsbeiwert", "γMs,M" } };
                        for (int z = 0; z < zeilen.GetLength(0); z++)
                        {
                            xlWorkSheet.Cells[z + 2, 1] = zeilen[z, 0];
                            xlWorkSheet.Cells[z + 2, 2] = zeilen[z, 1];
                        }

                        // Each size fills one column, starting at C (k + 3). Row 2 holds the size
                        // name and rows 3 to 17 hold the values matching the labels.
                        for (int k = 0; k < ivm.SelectedAnchorType.StahlSorten[i].Stahlfestigkeit[j].AnkerDimension.Count(); k++)
                        {
                            AnkerDimensionen dimension = ivm.SelectedAnchorType.StahlSorten[i].Stahlfestigkeit[j].AnkerDimension[k];
                            // mvm.SelectedAnchor is replaced for every size. The object left after
                            // the last size of the last strength later supplies the Allgemein
                            // sheet.
                            mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, ivm.SelectedAnchorType.StahlSorten[i].AnkermaterialID, ivm.SelectedAnchorType.StahlSorten[i].Stahlfestigkeit[j].StahlfestigkeitID, 0, dimension.AnkerdimensionID, -1.0);

                            object[] werte = { dimension.Name, mvm.SelectedAnchor.Av_d0, mvm.SelectedAnchor.Av_df_vm, mvm.SelectedAnchor.Av_df_dm,
                                mvm.SelectedAnchor.Av_Tinst, mvm.SelectedAnchor.Av_hef, mvm.SelectedAnchor.Av_h0, mvm.SelectedAnchor.Av_hmin_Std,
                                mvm.SelectedAnchor.Av_smin, mvm.SelectedAnchor.Av_cmin, mvm.SelectedAnchor.Av_NRks, mvm.SelectedAnchor.Av_gammaMsN,
                                mvm.SelectedAnchor.Av_V0Rks, mvm.SelectedAnchor.Av_gammaMsV, mvm.SelectedAnchor.Av_M0Rks, mvm.SelectedAnchor.Av_gammaMsM };
                            for (int z = 0; z < werte.Length; z++)
                            {
                                xlWorkSheet.Cells[z + 2, k + 3] = werte[z];
                            }
                            xlWorkSheet.Cells[2, k + 3].Font.Bold = true;
                            xlWorkSheet.Cells[2, k + 3].HorizontalAlignment = XlHAlign.xlHAlignRight;
                        }

                        // The new sheet goes after the current last one and becomes the active
                        // sheet that the next pass names and fills.
                        workbook.Sheets.Add(Type.Missing, workbook.Sheets[workbook.Sheets.Count]);
                        // Example: with 2 sorts, i = 1, j = 0 and count 4, the bar shows (100 +
                        // 25) / 2 = 62.5.
                        mv.setProgessbar((i * 100 + (j + 1) * 100.0 / count) / gesamtDatensaetze, 4);
                    }
                }

                // Adding the sheet before sheet 1 makes Allgemein the first tab and the active
                // sheet.
                workbook.Sheets.Add(workbook.Sheets[1]);
                xlWorkSheet = (Worksheet)workbook.ActiveSheet;
                xlWorkSheet.Name = "Allgemein";
                xlWorkSheet.Columns[1].ColumnWidth = 25;
                xlWorkSheet.Cells[1, 1] = "Nummer der Bewertung";
                xlWorkSheet.Cells[1, 2] = mvm.SelectedAnchor.Av_Nummer;
                xlWorkSheet.Cells[2, 1] = "EAD";
                xlWorkSheet.Cells[2, 2] = mvm.SelectedAnchor.Av_EAD;
                xlWorkSheet.Cells[3, 1] = "Link zur Bewertung de";
                xlWorkSheet.Cells[3, 2] = mvm.SelectedAnchor.Av_NummerUriMKTde;
                xlWorkSheet.Cells[4, 1] = "Link zur Bewertung en";
                xlWorkSheet.Cells[4, 2] = mvm.SelectedAnchor.Av_NummerUriMKTen;
                // Selecting sheet 1 makes the saved file open on Allgemein.
                workbook.Sheets[1].Select();

                xlApp.Visible = false;
                xlApp.UserControl = false;
                // Every OK press runs CanOpenFile again. The loop ends only once the existing file
                // can be opened, so the user must close it before the export goes on.
                if (File.Exists(strPath + strFileName))
                {
                    while (!CanOpenFile(strPath + strFileName))
                    {
                        CustomMessageBox.Show("Eine Excel-Datei für das gleich Produkt ist noch geöffnet! Bitte erst schließen und dann OK drücken!", "Achtung", MessageBoxButton.OK, MessageBoxImage.Warning);
                    }
                }
                // Saves in the Open XML workbook format to match the .xlsx name, with no read-only
                // recommendation and no backup.
                workbook.SaveAs(strPath + strFileName, XlFileFormat.xlOpenXMLWorkbook, Type.Missing, Type.Missing, false, false, XlSaveAsAccessMode.xlNoChange, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                workbook.Close();
                xlApp.Quit();
            }
            catch (Exception e)
            {
                // Each cleanup call has its own empty catch, so a failing Close or Quit cannot
                // stop the error message.
                if (workbook != null)
                {
                    try { workbook.Close(false); } catch (Exception) { }
                }
                if (xlApp != null)
                {
                    try { xlApp.Quit(); } catch (Exception) { }
                }
                CustomMessageBox.Show("Uuups. Das hat nicht geklappt: " + e.ToString(), "Fehler", MessageBoxButton.OK, MessageBoxImage.Hand);
            }

            // These lines run after both success and a handled error. Settings changed during the
            // export, such as mvm.SelectedAnchor, are not restored.
            MainWindow.mainViewModel.LadevorgangAktiv = false;
            mv.setProgessbar(0, 4);
            Mouse.OverrideCursor = Cursors.Arrow;
        }
    }
}
