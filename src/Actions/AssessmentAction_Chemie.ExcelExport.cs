/*
 * Exports the approval values of the currently selected anchor type to a new Excel workbook
 * through COM interop. It writes one worksheet per combination of steel grade and steel strength,
 * then puts a summary sheet named "Allgemein" in front. Execute checks the target folder and
 * builds the file name from the command parameter, then starts Excel. For every strength it builds
 * a new Zulassungswerte per anchor dimension into mvm.SelectedAnchor and copies its Av_ properties
 * into the columns from C onward. Each table section first writes the per-dimension values from
 * its top row and only then writes the labels in columns A and B while advancing offsetRow, so the
 * row steps of both passes must stay in step. Settings on ivm and MainWindow.mainViewModel changed
 * along the way keep the last value set.
 */
using AnchorDesign.Backend;
using AnchorDesign.Statics;
using AnchorDesign.View;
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
    public partial class AssessmentAction_Chemie : ICommand
    {

        #region ICommand Members
        /// <summary>
        /// Runs the whole export in one synchronous call: the parameter supplies the file name and
        /// mvm.ValidationDateiPfad supplies the folder. The early exits for an empty name or a bad
        /// folder return before the busy flag and wait cursor are set, so they need no reset.
        /// Everything from the Excel start onward sits in one try block, so the reset steps at the
        /// end run after both success and a caught error.
        /// </summary>
        public void Execute(object parameter)
        {
            #region Variablen
            // A null or empty parameter returns without any message. The cast requires a string; a
            // parameter of any other type throws InvalidCastException here, before the try block
            // below.
            if (parameter == null || (string)parameter == "")
            {
                return;
            }

            // mv is only used for the progress bar. The as-cast gives null if the application's
            // main window is not a MainWindow.
            MainWindow mv = System.Windows.Application.Current.MainWindow as MainWindow;
                       
            // Declared before the try so the catch block can still close the workbook and quit
            // Excel if either was created before the failure.
            Microsoft.Office.Interop.Excel.Application xlApp = null;
            Workbook workbook = null;
            // xlWorkSheet is rebound to the active sheet for each steel strength. xlWorkSheetTemp
            // later holds the summary sheet that is added after the loops.
            Worksheet xlWorkSheet;
            Worksheet xlWorkSheetTemp;
            // Once set, strPath always ends with a backslash, so the file name can be appended to
            // it directly when checking and saving.
            string strPath = "";
            string strFileName = "";
            #endregion
            #region Ermittlung Ordner Export
            // A null folder value also passes this test. It then fails Directory.Exists, and
            // Directory.CreateDirectory throws ArgumentNullException, which ends in the same error
            // message as a folder that cannot be created.
            if (mvm.ValidationDateiPfad != "")
            {
                if (Directory.Exists(mvm.ValidationDateiPfad))
                {
                    // Adds the separator only when it is missing. A folder value without a
                    // trailing backslash gets one, and a value that already ends with one is used
                    // unchanged.
                    if (!mvm.ValidationDateiPfad.EndsWith(@"\"))
                    {
                        strPath = mvm.ValidationDateiPfad + "\\";
                    }
                    else
                    {
                        strPath = mvm.ValidationDateiPfad;
                    }
                }
                else
                {
                    // A missing folder is created on the spot; Directory.CreateDirectory also
                    // creates any missing parent folders.
                    try
                    {
                        Directory.CreateDirectory(mvm.ValidationDateiPfad);
                        strPath = mvm.ValidationDateiPfad.EndsWith(@"\") ? mvm.ValidationDateiPfad : mvm.ValidationDateiPfad + "\\";
                    }
                    catch (Exception)
                    {

                        // Any exception from CreateDirectory aborts the export before Excel is
                        // started. Examples are invalid characters, missing rights, or an existing
                        // file with that name.
                        string messageBoxText = "Fehler";
                        CustomMessageBox.Show("Der Dateipfad existiert nicht und konnte auch nicht angelegt werden.", messageBoxText, MessageBoxButton.OK, MessageBoxImage.Hand);
                        return;
                    }
                }
            }
            else
            {
                // An empty folder setting aborts with a prompt to enter a path; nothing has been
                // changed at this point.
                string messageBoxText = "Fehler";
                CustomMessageBox.Show("Dateipfad angeben", messageBoxText, MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            #endregion
            #region Dateinamen ermitteln
            // Builds the target name from the parameter. Newline characters are removed and
            // ".xlsx" is appended when absent, so "Name\nX" becomes "NameX.xlsx" and "Name.xlsx"
            // stays as it is. The suffix matches the Open XML format passed to SaveAs further
            // down.
            if ((string)parameter != "")
            {
                strFileName = (string)parameter;
                if (strFileName.Contains("\n"))
                {
                    strFileName = strFileName.Replace("\n", "");
                }
                if (!strFileName.EndsWith(".xlsx"))
                {
                    strFileName = strFileName + ".xlsx";
                }
            }
            #endregion
           
            // Sets the busy flag and the wait cursor for the duration of the export. Both are
            // reset in the three steps after the try/catch at the end of Execute.
            MainWindow.mainViewModel.LadevorgangAktiv = true;
            Mouse.OverrideCursor = Cursors.Wait;

            try
            {
                #region Schreiben in Excel
                // Creates an Excel instance through COM from its class ID. The as-cast gives null
                // if the object does not implement the interop Application interface; the
                // Workbooks call below would then throw into the catch block.
                xlApp = Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("00024500-0000-0000-C000-000000000046"))) as Microsoft.Office.Interop.Excel.Application;

                // New Excel File anlegen
                workbook = xlApp.Workbooks.Add("");

                // Anzahl Datensätze
                double gesamtDatensaetze = ivm.SelectedAnchorType.StahlSorten.Count();
                // count1 counts the steel grades already finished. Together with gesamtDatensaetze
                // it drives the progress percentage computed after each sheet.
                double count1 = 0; //Anzahl Datensätze

                #region Stahlsorte
                // Outer loop over the steel grades of the selected anchor type. An empty list
                // writes no data sheets, and then only the summary sheet is produced. The progress
                // bar maximum is set to 100 because the value passed later is a percentage.
                for (int i = 0; i < ivm.SelectedAnchorType.StahlSorten.Count(); i++)
                {
                    // Fortschritt
                    mv.pgb.Maximum = 100;

                    // count is the number of strengths of this grade. It is also the divisor in
                    // the progress formula, which only runs inside the strength loop, so it is at
                    // least one whenever that formula is reached.
                    int count = ivm.SelectedAnchorType.StahlSorten[i].Stahlfestigkeit.Count();

                    string strSheetName;
                    // The grade name forms the first part of every sheet name of this grade.
                    strSheetName = ivm.SelectedAnchorType.StahlSorten[i].Name;

                    #region Stahlfestigkeiten
                    // One worksheet per strength. Each pass fills the currently active sheet and
                    // then adds a new sheet at the end, which Excel makes active for the next
                    // pass.
                    for (int j = 0; j < count; j++)
                    {
                        // nach jeder Stahlfestigkeit neues Sheet anlegen
                        xlWorkSheet = workbook.ActiveSheet;
                        // Sheet name is the grade name, a space and the strength name. Excel
                        // rejects names longer than 31 characters, duplicate names, and names with
                        // characters such as / or :. Any of these throws and ends the export in
                        // the catch block.
                        xlWorkSheet.Name = strSheetName + " " + ivm.SelectedAnchorType.StahlSorten[i].Stahlfestigkeit[j].Name;

                        // Standardspaltenbreite einstellen
                        xlWorkSheet.Columns[1].ColumnWidth = 50;
                        // Column A holds the label text and column B the symbol. Dimension values
                        // start in column C, see the k + 3 column index below.
                        xlWorkSheet.Columns[2].ColumnWidth = 15;
                        
                        // Bezeichnung Bauteil
                        int offsetRow = 1; // Ausgabezeile
                        // offsetRow is the label cursor that moves down the sheet. offsetRow2 is a
                        // second cursor that each dimension loop resets to the section start, so
                        // every dimension column is filled from the same top row.
                        int offsetRow2 = 0; // temp Ausgabezeile

                        xlWorkSheet.Cells[offsetRow, 1] = "Montage - und Dübelkennwerte";
                        xlWorkSheet.Cells[offsetRow, 1].Font.Bold = true;
                        offsetRow = offsetRow + 1;

                        int rowMax = 0; //Maximalzahl der Zeilen
                        int rowMin = 0;

                        rowMax = ivm.SelectedAnchorType.StahlSorten[i].Stahlfestigkeit[j].AnkerDimension.Count();
                        // rowMax is the number of dimensions, and rowMin is the first dimension's
                        // AnkerdimensionID minus one, used as the starting list index. With a
                        // first ID of 1 and four dimensions, k runs from 0 to 3 and the values go
                        // to columns C (k + 3 = 3) through F (6). An empty dimension list throws
                        // at the [0] access and ends in the catch block.
                        rowMin = ivm.SelectedAnchorType.StahlSorten[i].Stahlfestigkeit[j].AnkerDimension[0].AnkerdimensionID - 1;

                        #region Anker Dimensionen
                        // First pass of the installation table. Per dimension it writes the name
                        // row and then each value on the row its label will get in the label pass
                        // below. A value that is zero or negative leaves its cell empty, but the
                        // row still advances so all columns stay aligned.
                        for (int k = rowMin; k < rowMax; k++)
                        {
                            offsetRow2 = offsetRow; // offsetRow temporär speichern

                            // A new Zulassungswerte is built for every dimension from the anchor,
                            // material, strength and dimension IDs. Every such call in Execute
                            // passes 0 as the fourth and -1.0 as the sixth argument. The object
                            // stays in mvm.SelectedAnchor after its values are read.
                            mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, ivm.SelectedAnchorType.StahlSorten[i].AnkermaterialID, ivm.SelectedAnchorType.StahlSorten[i].Stahlfestigkeit[j].StahlfestigkeitID, 0, ivm.SelectedAnchorType.StahlSorten[i].Stahlfestigkeit[j].AnkerDimension[k].AnkerdimensionID, -1.0);

                            // Dimension name in the header row, bold and right-aligned above its
                            // value column.
                            xlWorkSheet.Cells[offsetRow2, k + 3] = ivm.SelectedAnchorType.StahlSorten[i].Stahlfestigkeit[j].AnkerDimension[k].Name;
                            xlWorkSheet.Cells[offsetRow2, k + 3].Font.Bold = true;
                            xlWorkSheet.Cells[offsetRow2, k + 3].HorizontalAlignment = XlHAlign.xlHAlignRight;
                            offsetRow2 = offsetRow2 + 1;

                            // Drill bit diameter d0, written unconditionally, one row below the
                            // name.
                            xlWorkSheet.Cells[offsetRow2, k + 3] = mvm.SelectedAnchor.Av_d0;
                            offsetRow2 = offsetRow2 + 1;

                            // Rebar types get an extra row for the alternative drill diameter,
                            // filled only when that value is positive. The label pass adds the
                            // matching row based on the Zulassungswerte left by the last dimension
                            // of this loop.
                            if (mvm.SelectedAnchor.Type_Rebar)
                            {
                                if (mvm.SelectedAnchor.Av_d0alt > 0)
                                {
                                    xlWorkSheet.Cells[offsetRow2, k + 3] = mvm.SelectedAnchor.Av_d0alt;
                                }
                                offsetRow2 = offsetRow2 + 1;
                            }
                            
                            // Skips the row of the "Durchgangsloch" heading, which carries no
                            // value.
                            offsetRow2 = offsetRow2 + 1;

                            // The next four rows hold the clearance holes for pre-positioned and
                            // push-through installation, the seismic clearance hole and the
                            // installation torque. Each row always advances, and the cell is
                            // filled only for a positive value.
                            if (mvm.SelectedAnchor.Av_df_vm > 0)
                            {
                                xlWorkSheet.Cells[offsetRow2, k + 3] = mvm.SelectedAnchor.Av_df_vm;
                            }
                            offsetRow2 = offsetRow2 + 1;

                            if (mvm.SelectedAnchor.Av_df_dm > 0)
                            {
                                xlWorkSheet.Cells[offsetRow2, k + 3] = mvm.SelectedAnchor.Av_df_dm;
                            }
                            offsetRow2 = offsetRow2 + 1;

                            if (mvm.SelectedAnchor.Av_dfSeis > 0)
                            {
                                xlWorkSheet.Cells[offsetRow2, k + 3] = mvm.SelectedAnchor.Av_dfSeis;
                            }
                            offsetRow2 = offsetRow2 + 1;

                            if (mvm.SelectedAnchor.Av_Tinst > 0)
                            {
                                xlWorkSheet.Cells[offsetRow2, k + 3] = mvm.SelectedAnchor.Av_Tinst;
                            }
                            offsetRow2 = offsetRow2 + 1;

                            // Variable anchorage depth uses two rows (hef,min and hef,max), fixed
                            // depth uses one row (hef), matching the label pass. When the seismic
                            // minimum differs from hef,min, the cell gets text with hef,min first
                            // and the seismic value in brackets, e.g. "60 (70)".
                            if (mvm.SelectedAnchor.Property_variableAnchorageDepth)
                            {
                                if (!mvm.SelectedAnchor.Av_hefMinEQ.Equals(mvm.SelectedAnchor.Av_hefMin))
                                {
                                    xlWorkSheet.Cells[offsetRow2, k + 3] = mvm.SelectedAnchor.Av_hefMin + " (" + mvm.SelectedAnchor.Av_hefMinEQ + ")";
                                }
                                else
                                {
                                    xlWorkSheet.Cells[offsetRow2, k + 3] = mvm.SelectedAnchor.Av_hefMin;
                                }
                                offsetRow2 = offsetRow2 + 1;

                                xlWorkSheet.Cells[offsetRow2, k + 3] = mvm.SelectedAnchor.Av_hefMax;
                                offsetRow2 = offsetRow2 + 1;
                            }
                            else
                            {
                                // Fixed anchorage depth writes a single hef row.
                                xlWorkSheet.Cells[offsetRow2, k + 3] = mvm.SelectedAnchor.Av_hef;
                                offsetRow2 = offsetRow2 + 1;
                            }

                            if (mvm.SelectedAnchor.Av_h0 > 0)
                            {
                                xlWorkSheet.Cells[offsetRow2, k + 3] = mvm.SelectedAnchor.Av_h0;
                            }
                            offsetRow2 = offsetRow2 + 1;

                            if (mvm.SelectedAnchor.Av_h1 > 0)
                            {
                                xlWorkSheet.Cells[offsetRow2, k + 3] = mvm.SelectedAnchor.Av_h1;
                            }
                            // The step of 3 jumps over the blank row and the bold "Rand- und
                            // Achsabstände" heading from the label pass, so hmin lands on its
                            // label row. Example: with fixed depth, no rebar row and a start at
                            // row 2, the values fill rows 2 to 11 (skipping row 4), h1 is on row
                            // 11 and hmin on row 14.
                            offsetRow2 = offsetRow2 + 3;

                            // Minimum member thickness, spacing and edge distance fill three
                            // consecutive rows; with the example above these are rows 14, 15 and
                            // 16.
                            xlWorkSheet.Cells[offsetRow2, k + 3] = mvm.SelectedAnchor.Av_hmin_Std;
                            offsetRow2 = offsetRow2 + 1;

                            xlWorkSheet.Cells[offsetRow2, k + 3] = mvm.SelectedAnchor.Av_smin;
                            offsetRow2 = offsetRow2 + 1;

                            xlWorkSheet.Cells[offsetRow2, k + 3] = mvm.SelectedAnchor.Av_cmin;
                            offsetRow2 = offsetRow2 + 1;
                        }
                        #endregion
                        #region Version mit Kurzbezeichnung der Berechnung
                        // Ankerdimension in Tabelle uebertragen
                        xlWorkSheet.Cells[offsetRow, 1] = "Dübelgröße";

                        // Label pass for the installation table. It restarts at the section's
                        // first row (row 2 on each sheet), so "Dübelgröße" sits next to the
                        // dimension names. Each offsetRow step here must match an offsetRow2 step
                        // in the value loop above.
                        xlWorkSheet.Cells[offsetRow, 1].Font.Bold = true;
                        offsetRow = offsetRow + 1;
                        xlWorkSheet.Cells[offsetRow, 1] = "Bohrernenndurchmesser";
                        xlWorkSheet.Cells[offsetRow, 2] = "d0";
                        offsetRow = offsetRow + 1;

                        // Uses the rebar flag of the Zulassungswerte left in mvm.SelectedAnchor by
                        // the last dimension of the value loop.
                        if (mvm.SelectedAnchor.Type_Rebar)
                        {
                            xlWorkSheet.Cells[offsetRow, 1] = "alternat. Bohrernenndurchmesser";
                            xlWorkSheet.Cells[offsetRow, 2] = "d0";
                            offsetRow = offsetRow + 1;
                        }
                        
                        xlWorkSheet.Cells[offsetRow, 1] = "Durchgangsloch im anzuschließenden Bauteil";
                        offsetRow = offsetRow + 1;
                        xlWorkSheet.Cells[offsetRow, 1] = "Vorsteckmontage";
                        // InsertIndent(1) indents the sub-rows under their heading row.
                        xlWorkSheet.Cells[offsetRow, 1].InsertIndent(1);
                        xlWorkSheet.Cells[offsetRow, 2] = "df";
                        offsetRow = offsetRow + 1;
                        xlWorkSheet.Cells[offsetRow, 1] = "Durchsteckmontage";
                        xlWorkSheet.Cells[offsetRow, 1].InsertIndent(1);
                        xlWorkSheet.Cells[offsetRow, 2] = "df";
                        offsetRow = offsetRow + 1;
                        xlWorkSheet.Cells[offsetRow, 1] = "Seismic";
                        xlWorkSheet.Cells[offsetRow, 1].InsertIndent(1);
                        xlWorkSheet.Cells[offsetRow, 2] = "df_eq";
                        offsetRow = offsetRow + 1;
                        xlWorkSheet.Cells[offsetRow, 1] = "Montagedrehmoment";
                        xlWorkSheet.Cells[offsetRow, 2] = "Tinst";
                        offsetRow = offsetRow + 1;

                        // Two depth rows for variable anchorage depth and one otherwise, matching
                        // the hef branch of the value loop.
                        if (mvm.SelectedAnchor.Property_variableAnchorageDepth)
                        {
                            xlWorkSheet.Cells[offsetRow, 1] = "minimale Verankerungstiefe (ggf. mit hef_EQ_min)";
                            xlWorkSheet.Cells[offsetRow, 2] = "hef,min";
                            offsetRow = offsetRow + 1;
                            xlWorkSheet.Cells[offsetRow, 1] = "maximale Verankerungstiefe ";
                            xlWorkSheet.Cells[offsetRow, 2] = "hef,max";
                            offsetRow = offsetRow + 1;
                        }
                        else
                        {
                            xlWorkSheet.Cells[offsetRow, 1] = "Verankerungstiefe";
                            xlWorkSheet.Cells[offsetRow, 2] = "hef";
                            offsetRow = offsetRow + 1;
                        }

                        // The h0 and h1 rows get the same label text; only the symbol in column B
                        // differs.
                        if (mvm.SelectedAnchor.Property_variableAnchorageDepth)
                        {
                            xlWorkSheet.Cells[offsetRow, 1] = "Bohrlochtiefe (für hef,min)";
                        }
                        else
                        {
                            xlWorkSheet.Cells[offsetRow, 1] = "Bohrlochtiefe";
                        }
                        xlWorkSheet.Cells[offsetRow, 2] = "h0";
                        offsetRow = offsetRow + 1;
                        if (mvm.SelectedAnchor.Property_variableAnchorageDepth)
                        {
                            xlWorkSheet.Cells[offsetRow, 1] = "Bohrlochtiefe (für hef,min)";
                        }
                        else
                        {
                            xlWorkSheet.Cells[offsetRow, 1] = "Bohrlochtiefe";
                        }
                        xlWorkSheet.Cells[offsetRow, 2] = "h1";


                        // Two steps: past the h1 row and over one blank row, so the edge and
                        // spacing heading lands where the value loop skipped with its step of 3.
                        offsetRow = offsetRow + 1;
                        offsetRow = offsetRow + 1;

                        xlWorkSheet.Cells[offsetRow, 1] = "Rand- und Achsabstände für Mindestbauteildicke";
                        xlWorkSheet.Cells[offsetRow, 1].Font.Bold = true;
                        offsetRow = offsetRow + 1;
                        xlWorkSheet.Cells[offsetRow, 1] = "Mindestbauteildicke ";
                        xlWorkSheet.Cells[offsetRow, 2] = "hmin";
                        offsetRow = offsetRow + 1;
                        xlWorkSheet.Cells[offsetRow, 1] = "Minimaler Achsabstand";
                        xlWorkSheet.Cells[offsetRow, 1].InsertIndent(1);
                        xlWorkSheet.Cells[offsetRow, 2] = "smin";
                        offsetRow = offsetRow + 1;
                        xlWorkSheet.Cells[offsetRow, 1] = "Minimaler Randabstand";
                        xlWorkSheet.Cells[offsetRow, 1].InsertIndent(1);
                        xlWorkSheet.Cells[offsetRow, 2] = "cmin";
                        offsetRow = offsetRow + 1;

                        // One blank row separates this table from the steel table. In the example
                        // the steel table starts at row 18.
                        offsetRow = offsetRow + 1;

                        // Steel failure values per dimension. The name row comes first, then NRk,s
                        // and gamma_Ms,N under the tension heading, V0Rk,s and gamma_Ms,V under
                        // the shear heading, and M0Rk,s and the moment factor under the lever-arm
                        // heading. Starting at row 18, values land on rows 20, 21, 23, 24, 26 and
                        // 27.
                        for (int k = rowMin; k < rowMax; k++)
                        {

                            offsetRow2 = offsetRow; // offsetRow temporär speichern

                            // Builds the same Zulassungswerte per dimension as the first pass;
                            // only other Av_ properties are read.
                            mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, ivm.SelectedAnchorType.StahlSorten[i].AnkermaterialID, ivm.SelectedAnchorType.StahlSorten[i].Stahlfestigkeit[j].StahlfestigkeitID, 0, ivm.SelectedAnchorType.StahlSorten[i].Stahlfestigkeit[j].AnkerDimension[k].AnkerdimensionID, -1.0);

                            xlWorkSheet.Cells[offsetRow2, k + 3] = ivm.SelectedAnchorType.StahlSorten[i].Stahlfestigkeit[j].AnkerDimension[k].Name;
                            xlWorkSheet.Cells[offsetRow2, k + 3].Font.Bold = true;
                            xlWorkSheet.Cells[offsetRow2, k + 3].HorizontalAlignment = XlHAlign.xlHAlignRight;
                            offsetRow2 = offsetRow2 + 1;

                            // Skips the "Stahlversagen - Zug" heading row.
                            offsetRow2 = offsetRow2 + 1;

                            xlWorkSheet.Cells[offsetRow2, k + 3] = mvm.SelectedAnchor.Av_NRks;
                            offsetRow2 = offsetRow2 + 1;

                            xlWorkSheet.Cells[offsetRow2, k + 3] = mvm.SelectedAnchor.Av_gammaMsN;
                            offsetRow2 = offsetRow2 + 1;

                            // Skips the "Stahlversagen - Querzug" heading row.
                            offsetRow2 = offsetRow2 + 1;

                            xlWorkSheet.Cells[offsetRow2, k + 3] = mvm.SelectedAnchor.Av_V0Rks;
                            offsetRow2 = offsetRow2 + 1;

                            xlWorkSheet.Cells[offsetRow2, k + 3] = mvm.SelectedAnchor.Av_gammaMsV;
                            // A step of 2 skips the "Stahlversagen mit Hebelarm - Querzug" heading
                            // row.
                            offsetRow2 = offsetRow2 + 2;

                            xlWorkSheet.Cells[offsetRow2, k + 3] = mvm.SelectedAnchor.Av_M0Rks;
                            offsetRow2 = offsetRow2 + 1;

                            xlWorkSheet.Cells[offsetRow2, k + 3] = mvm.SelectedAnchor.Av_gammaMsM;
                            offsetRow2 = offsetRow2 + 1;
                        }
                        // Label pass for the steel table. In the example it covers rows 18 to 27
                        // and leaves offsetRow at 28.
                        xlWorkSheet.Cells[offsetRow, 1] = "Dübelgröße";

                        xlWorkSheet.Cells[offsetRow, 1].Font.Bold = true;
                        offsetRow = offsetRow + 1;
                        xlWorkSheet.Cells[offsetRow, 1] = "Stahlversagen - Zug";
                        xlWorkSheet.Cells[offsetRow, 1].Font.Bold = true;
                        offsetRow = offsetRow + 1;
                        xlWorkSheet.Cells[offsetRow, 1] = "Char. Widerstand";
                        xlWorkSheet.Cells[offsetRow, 1].InsertIndent(1);
                        xlWorkSheet.Cells[offsetRow, 2] = "NRk,s";
                        offsetRow = offsetRow + 1;
                        xlWorkSheet.Cells[offsetRow, 1] = "Teilsicherheitsbeiwert";
                        xlWorkSheet.Cells[offsetRow, 1].InsertIndent(1);
                        xlWorkSheet.Cells[offsetRow, 2] = "gamma_Ms,N";
                        offsetRow = offsetRow + 1;
                        xlWorkSheet.Cells[offsetRow, 1] = "Stahlversagen - Querzug";
                        xlWorkSheet.Cells[offsetRow, 1].Font.Bold = true;
                        offsetRow = offsetRow + 1;
                        xlWorkSheet.Cells[offsetRow, 1] = "Char. Widerstand";
                        xlWorkSheet.Cells[offsetRow, 1].InsertIndent(1);
                        xlWorkSheet.Cells[offsetRow, 2] = "V0Rk,s";
                        offsetRow = offsetRow + 1;
                        xlWorkSheet.Cells[offsetRow, 1] = "Teilsicherheitsbeiwert";
                        xlWorkSheet.Cells[offsetRow, 1].InsertIndent(1);
                        xlWorkSheet.Cells[offsetRow, 2] = "gamma_Ms,V";
                        offsetRow = offsetRow + 1;
                        xlWorkSheet.Cells[offsetRow, 1] = "Stahlversagen mit Hebelarm - Querzug";
                        xlWorkSheet.Cells[offsetRow, 1].Font.Bold = true;
                        offsetRow = offsetRow + 1;
                        xlWorkSheet.Cells[offsetRow, 1] = "Char. Widerstand";
                        xlWorkSheet.Cells[offsetRow, 1].InsertIndent(1);
                        xlWorkSheet.Cells[offsetRow, 2] = "M0Rk,s";
                        offsetRow = offsetRow + 1;
                        xlWorkSheet.Cells[offsetRow, 1] = "Teilsicherheitsbeiwert";
                        xlWorkSheet.Cells[offsetRow, 1].InsertIndent(1);
                        xlWorkSheet.Cells[offsetRow, 2] = "gamma_Ms,V";
                        offsetRow = offsetRow + 1;
                        #endregion

                        #region tauRk/psi0sus
                        // Bond section: up to two service lives (idx) times two drill hole
                        // conditions (idx2), each a block of its own. ivm.Jahre100ButtonChecked,
                        // and inside the loop ivm.SelectedBohrlochart, are set before that block's
                        // Zulassungswerte are built. After the loop they keep the last values set.
                        string sTemp = "";
                        for (int idx = 0; idx < 2; idx++)
                        {
                            if (idx == 0)
                            {
                                ivm.Jahre100ButtonChecked = false;
                                sTemp = "Nutzungsdauer 50 Jahre";
                            }
                            else
                            {
                                ivm.Jahre100ButtonChecked = true;
                                sTemp = "Nutzungsdauer 100 Jahre";
                            }

                            // The chemical-anchor and 100-year flags are read from whatever
                            // Zulassungswerte mvm.SelectedAnchor holds at this point, which is the
                            // last one built before. For an anchor without the chemical flag the
                            // block writes nothing, and only the single step after the idx loop is
                            // taken.
                            if (mvm.SelectedAnchor.Type_ChemicalAnchor)
                            {
                                // For chemical anchors the 50-year block is always written; the
                                // 100-year block only when Property_100Jahre is set.
                                if (idx == 0 || (idx == 1 && mvm.SelectedAnchor.Property_100Jahre))
                                {
                                    string strTemp2 = "";

                                    // idx2 0 selects the first entry of BohrlochartDataList (dry
                                    // or damp concrete); idx2 1 selects the third entry
                                    // (water-filled hole), not the second.
                                    for (int idx2 = 0; idx2 < 2; idx2++)
                                    {
                                        if (idx2 == 0)
                                        {
                                            ivm.SelectedBohrlochart = AppStatics.BohrlochartDataList.ElementAt(0);
                                            strTemp2 = "trockener oder feuchter Beton";
                                        }
                                        else
                                        {
                                            ivm.SelectedBohrlochart = AppStatics.BohrlochartDataList.ElementAt(2);
                                            strTemp2 = "wassergefülltes Bohrloch";
                                        }

                                        // These hold the largest number of tauRk,cr, tauRk,ucr and
                                        // psi0sus entries over all dimensions of this block. They
                                        // set how many label rows the label pass writes after the
                                        // loop. They are reset to 0 for every block.
                                        int i_trkcrmax = 0; //Maximalzahl der Spalten
                                        int i_trkucrmax = 0;
                                        int i_psi0susmax = 0;

                                        // One blank row before each block.
                                        offsetRow = offsetRow + 1;

                                        for (int k = rowMin; k < rowMax; k++)
                                        {

                                            // Values start two rows down, below the block heading
                                            // and the "gerissenem Beton" subheading.
                                            offsetRow2 = offsetRow + 2; // offsetRow temporär speichern

                                            mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, ivm.SelectedAnchorType.StahlSorten[i].AnkermaterialID, ivm.SelectedAnchorType.StahlSorten[i].Stahlfestigkeit[j].StahlfestigkeitID, 0, ivm.SelectedAnchorType.StahlSorten[i].Stahlfestigkeit[j].AnkerDimension[k].AnkerdimensionID, -1.0);

                                            // && binds tighter than ||, so this reads idx2 == 0 ||
                                            // (idx2 == 1 && ...). The dry block is written for
                                            // every dimension. In the wet block, dimensions
                                            // without Property_wassergefuellteBohrloecher leave
                                            // their whole column empty, including the installation
                                            // factor.
                                            if (idx2 == 0 || idx2 == 1 && mvm.SelectedAnchor.Property_wassergefuellteBohrloecher)
                                            {
                                                // Zählen der max verfuegbaren Zeilen für Position der folgenden Tabelle
                                                if (i_trkcrmax < mvm.SelectedAnchor.Av_tauRkcr.Count())
                                                {
                                                    i_trkcrmax = mvm.SelectedAnchor.Av_tauRkcr.Count();
                                                }
                                                // One row per list entry in list order. Example:
                                                // with two cracked entries starting at row R + 2,
                                                // they fill R + 2 and R + 3, and R + 4 is skipped
                                                // for the uncracked subheading. The uncracked values
                                                // and psi0sus follow the same pattern.
                                                for (int m = 0; m < mvm.SelectedAnchor.Av_tauRkcr.Count(); m++)
                                                {
                                                    xlWorkSheet.Cells[offsetRow2, k + 3] = mvm.SelectedAnchor.Av_tauRkcr[m];
                                                    offsetRow2 = offsetRow2 + 1;
                                                }

                                                // Skips the "Char. Widerstand in ungerissenem Beton"
                                                // subheading row.
                                                offsetRow2 = offsetRow2 + 1;

                                                // Zählen der max verfuegbaren Zeilen für Position der folgenden Tabelle
                                                if (i_trkucrmax < mvm.SelectedAnchor.Av_tauRkucr.Count())
                                                {
                                                    i_trkucrmax = mvm.SelectedAnchor.Av_tauRkucr.Count();
                                                }
                                                for (int m = 0; m < mvm.SelectedAnchor.Av_tauRkucr.Count(); m++)
                                                {
                                                    xlWorkSheet.Cells[offsetRow2, k + 3] = mvm.SelectedAnchor.Av_tauRkucr[m];
                                                    offsetRow2 = offsetRow2 + 1;
                                                }

                                                offsetRow2 = offsetRow2 + 1;

                                                // Zählen der max verfuegbaren Zeilen für Position der folgenden Tabelle
                                                if (i_psi0susmax < mvm.SelectedAnchor.Av_psi0sus.Count())
                                                {
                                                    i_psi0susmax = mvm.SelectedAnchor.Av_psi0sus.Count();
                                                }
                                                for (int m = 0; m < mvm.SelectedAnchor.Av_psi0sus.Count(); m++)
                                                {
                                                    xlWorkSheet.Cells[offsetRow2, k + 3] = mvm.SelectedAnchor.Av_psi0sus[m];
                                                    offsetRow2 = offsetRow2 + 1;
                                                }

                                                offsetRow2 = offsetRow2 + 1;

                                                // gamma_inst,N for compressed-air cleaning. The step
                                                // before it skips the "Montagebeiwert" subheading
                                                // row.
                                                xlWorkSheet.Cells[offsetRow2, k + 3] = mvm.SelectedAnchor.Av_gammaInstN;
                                                offsetRow2 = offsetRow2 + 1;

                                                // For the dry condition only, a second gamma_inst,N
                                                // is read. Before that, SelectedBohrverfahren is
                                                // switched to the second list entry, Bohrertyp is
                                                // set to 2 and the Zulassungswerte is rebuilt; the
                                                // value fills the "Saugbohren" row. Afterwards
                                                // SelectedBohrverfahren is set to the first list
                                                // entry.
                                                if (idx2 == 0)
                                                {
                                                    MainWindow.mainViewModel.InputViewModel.SelectedBohrverfahren = AppStatics.BohrverfahrenDataList.ElementAt(1);
                                                    MainWindow.mainViewModel.Bohrertyp = 2;
                                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, ivm.SelectedAnchorType.StahlSorten[i].AnkermaterialID, ivm.SelectedAnchorType.StahlSorten[i].Stahlfestigkeit[j].StahlfestigkeitID, 0, ivm.SelectedAnchorType.StahlSorten[i].Stahlfestigkeit[j].AnkerDimension[k].AnkerdimensionID, -1.0);
                                                    xlWorkSheet.Cells[offsetRow2, k + 3] = mvm.SelectedAnchor.Av_gammaInstN;
                                                    offsetRow2 = offsetRow2 + 1;
                                                    MainWindow.mainViewModel.InputViewModel.SelectedBohrverfahren = AppStatics.BohrverfahrenDataList.ElementAt(0);
                                                }
                                            }
                                        }

                                        // Label pass of the block, starting at the block's first
                                        // row. The "Temperaturbereich" labels gain one "I" per
                                        // row, so three cracked entries give "Temperaturbereich
                                        // I", "II" and "III". The row count comes from the maxima
                                        // gathered above, not from a single dimension.
                                        xlWorkSheet.Cells[offsetRow, 1] = "Kombi-Versagen Herausziehen und Betonausbruch - " + sTemp;
                                        xlWorkSheet.Cells[offsetRow, 1].Font.Bold = true;
                                        offsetRow = offsetRow + 1;
                                        xlWorkSheet.Cells[offsetRow, 1] = "Char. Widerstand in gerissenem Beton - " + strTemp2;
                                        offsetRow = offsetRow + 1;

                                        string sTempBereich = "Temperaturbereich ";
                                        for (int l = 0; l < i_trkcrmax; l++)
                                        {
                                            sTempBereich = sTempBereich + "I";
                                            xlWorkSheet.Cells[offsetRow, 1] = sTempBereich;
                                            xlWorkSheet.Cells[offsetRow, 1].InsertIndent(1);
                                            xlWorkSheet.Cells[offsetRow, 2] = "tauRk,cr";
                                            offsetRow = offsetRow + 1;
                                        }

                                        // Reset so the uncracked rows count from "I" again; the
                                        // same reset follows before the psi0sus rows.
                                        sTempBereich = "Temperaturbereich ";
                                        xlWorkSheet.Cells[offsetRow, 1] = "Char. Widerstand in ungerissenem Beton - " + strTemp2;
                                        offsetRow = offsetRow + 1;

                                        for (int l = 0; l < i_trkucrmax; l++)
                                        {
                                            sTempBereich = sTempBereich + "I";
                                            xlWorkSheet.Cells[offsetRow, 1] = sTempBereich;
                                            xlWorkSheet.Cells[offsetRow, 1].InsertIndent(1);
                                            xlWorkSheet.Cells[offsetRow, 2] = "tauRk,ucr";
                                            offsetRow = offsetRow + 1;
                                        }

                                        sTempBereich = "Temperaturbereich ";
                                        xlWorkSheet.Cells[offsetRow, 1] = "Reduktionsfaktor";
                                        offsetRow = offsetRow + 1;

                                        for (int l = 0; l < i_psi0susmax; l++)
                                        {
                                            sTempBereich = sTempBereich + "I";
                                            xlWorkSheet.Cells[offsetRow, 1] = sTempBereich;
                                            xlWorkSheet.Cells[offsetRow, 1].InsertIndent(1);
                                            xlWorkSheet.Cells[offsetRow, 2] = "psi0sus";
                                            offsetRow = offsetRow + 1;
                                        }

                                        xlWorkSheet.Cells[offsetRow, 1] = "Montagebeiwert - " + strTemp2;
                                        offsetRow = offsetRow + 1;
                                        xlWorkSheet.Cells[offsetRow, 1] = "Druckluftreinigung";
                                        xlWorkSheet.Cells[offsetRow, 1].InsertIndent(1);
                                        xlWorkSheet.Cells[offsetRow, 2] = "gamma_inst,N";
                                        offsetRow = offsetRow + 1;
                                        // The "Saugbohren" row exists only for the dry condition,
                                        // matching the extra value written when idx2 is 0.
                                        if (strTemp2 == "trockener oder feuchter Beton")
                                        {
                                            xlWorkSheet.Cells[offsetRow, 1] = "Saugbohren";
                                            xlWorkSheet.Cells[offsetRow, 1].InsertIndent(1);
                                            xlWorkSheet.Cells[offsetRow, 2] = "gamma_inst,N";
                                            offsetRow = offsetRow + 1;
                                        }
                                        // Blank row before the exponent table.
                                        offsetRow = offsetRow + 1;

                                        xlWorkSheet.Cells[offsetRow, 1] = "Exponent für Erhöhungsfactor psiC ((fck/20)^e";
                                        offsetRow = offsetRow + 1;

                                        // Exponent table for list entries 2 to 8 of
                                        // BetonfestigkeitDatalist, seven rows. Each row sets
                                        // ivm.SelectedBetonfestigkeit, builds the Zulassungswerte
                                        // for the first dimension only, and writes Av_powPsiC_cr
                                        // in column C. A list shorter than nine entries makes
                                        // ElementAt throw into the catch block. Afterwards
                                        // mvm.SelectedAnchor holds the first dimension and
                                        // ivm.SelectedBetonfestigkeit holds entry 8.
                                        for (int n = 2; n < 9; n++)
                                        {
                                            xlWorkSheet.Cells[offsetRow, 1] = AppStatics.BetonfestigkeitDatalist.ElementAt(n).Name;
                                            xlWorkSheet.Cells[offsetRow, 1].InsertIndent(1);
                                            xlWorkSheet.Cells[offsetRow, 2] = "e";

                                            // Faktor ermitteln
                                            ivm.SelectedBetonfestigkeit = AppStatics.BetonfestigkeitDatalist.ElementAt(n);
                                            mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, ivm.SelectedAnchorType.StahlSorten[i].AnkermaterialID, ivm.SelectedAnchorType.StahlSorten[i].Stahlfestigkeit[j].StahlfestigkeitID, 0, ivm.SelectedAnchorType.StahlSorten[i].Stahlfestigkeit[j].AnkerDimension[0].AnkerdimensionID, -1.0);
                                            xlWorkSheet.Cells[offsetRow, 3] = mvm.SelectedAnchor.Av_powPsiC_cr;
                                            offsetRow = offsetRow + 1;
                                        }
                                    }
                                }
                                // Blank row after each service-life pass in which the
                                // chemical-anchor branch was entered.
                                offsetRow = offsetRow + 1;
                            } //Bedingung Chemiedübelmodul
                        }
                        // Blank row before the concrete failure table.
                        offsetRow = offsetRow + 1;
                        #endregion
                        #region Betonausbruch/Betonkantenbruch
                        // Concrete table. It has no name row, so the first value goes one row
                        // below offsetRow, next to "Pry-out Faktor". The skipped rows are the
                        // "Betonkantenbruch" heading and the footnote row. With the table starting
                        // at row O, k8 is on O + 1, lf on O + 3, dnom on O + 4 and gamma_inst,V on
                        // O + 6.
                        for (int k = rowMin; k < rowMax; k++)
                        {

                            offsetRow2 = offsetRow; // offsetRow temporär speichern

                            mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, ivm.SelectedAnchorType.StahlSorten[i].AnkermaterialID, ivm.SelectedAnchorType.StahlSorten[i].Stahlfestigkeit[j].StahlfestigkeitID, 0, ivm.SelectedAnchorType.StahlSorten[i].Stahlfestigkeit[j].AnkerDimension[k].AnkerdimensionID, -1.0);

                            offsetRow2 = offsetRow2 + 1;

                            xlWorkSheet.Cells[offsetRow2, k + 3] = mvm.SelectedAnchor.Av_k8;
                            offsetRow2 = offsetRow2 + 1;
                            offsetRow2 = offsetRow2 + 1;
                            xlWorkSheet.Cells[offsetRow2, k + 3] = mvm.SelectedAnchor.Av_lf;
                            offsetRow2 = offsetRow2 + 1;

                            xlWorkSheet.Cells[offsetRow2, k + 3] = mvm.SelectedAnchor.Av_dnom;
                            offsetRow2 = offsetRow2 + 1;
                            offsetRow2 = offsetRow2 + 1;

                            xlWorkSheet.Cells[offsetRow2, k + 3] = mvm.SelectedAnchor.Av_gammaInstV;
                            offsetRow2 = offsetRow2 + 1;

                            offsetRow2 = offsetRow2 + 1;                          
                           
                        }

                        xlWorkSheet.Cells[offsetRow, 1] = "Betonausbruch auf der lastabgewandten Seite ";
                        xlWorkSheet.Cells[offsetRow, 1].Font.Bold = true;
                        offsetRow = offsetRow + 1;

                        xlWorkSheet.Cells[offsetRow, 1] = "Pry-out Faktor *";
                        xlWorkSheet.Cells[offsetRow, 1].InsertIndent(1);
                        xlWorkSheet.Cells[offsetRow, 2] = "k8";
                        offsetRow = offsetRow + 1;

                        xlWorkSheet.Cells[offsetRow, 1] = "Betonkantenbruch";
                        xlWorkSheet.Cells[offsetRow, 1].Font.Bold = true;
                        offsetRow = offsetRow + 1;

                        xlWorkSheet.Cells[offsetRow, 1] = "Wirksame Dübellänge *";
                        xlWorkSheet.Cells[offsetRow, 1].InsertIndent(1);
                        xlWorkSheet.Cells[offsetRow, 2] = "lf";
                        offsetRow = offsetRow + 1;

                        xlWorkSheet.Cells[offsetRow, 1] = "Wirksamer Außendurchmesser";
                        xlWorkSheet.Cells[offsetRow, 1].InsertIndent(1);
                        xlWorkSheet.Cells[offsetRow, 2] = "dnom";
                        offsetRow = offsetRow + 1;

                        // Small footnote for the two starred rows, k8 and lf.
                        xlWorkSheet.Cells[offsetRow, 1] = "* bei variabler Verankerungstiefe für hef,min";
                        xlWorkSheet.Cells[offsetRow, 1].InsertIndent(1);
                        xlWorkSheet.Cells[offsetRow, 1].Font.Size = 8;
                        offsetRow = offsetRow + 1;        
                        
                        xlWorkSheet.Cells[offsetRow, 1] = "Montagebeiwert";
                        xlWorkSheet.Cells[offsetRow, 1].InsertIndent(1);
                        xlWorkSheet.Cells[offsetRow, 2] = "gamma_inst,V";
                        offsetRow = offsetRow + 1;
                        #endregion
                        #region seismic
                        // Seismic Tabelle nur anzeigen wenn eingestellt.
                        offsetRow = offsetRow + 1;
                        // The C1 table is written only if mvm.SelectedAnchor has Property_steelC1;
                        // at this point that is the last dimension of the concrete loop. Inside,
                        // every dimension gets its name row, but only dimensions with
                        // Property_diameterC1 get values.
                        if (mvm.SelectedAnchor.Property_steelC1)
                        {
                            for (int k = rowMin; k < rowMax; k++)
                            {

                                // Values start one row below the "Seismic C1" title, so the
                                // dimension names share the "Dübelgröße" row.
                                offsetRow2 = offsetRow + 1; // offsetRow temporär speichern

                                mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, ivm.SelectedAnchorType.StahlSorten[i].AnkermaterialID, ivm.SelectedAnchorType.StahlSorten[i].Stahlfestigkeit[j].StahlfestigkeitID, 0, ivm.SelectedAnchorType.StahlSorten[i].Stahlfestigkeit[j].AnkerDimension[k].AnkerdimensionID, -1.0);

                                xlWorkSheet.Cells[offsetRow2, k + 3] = ivm.SelectedAnchorType.StahlSorten[i].Stahlfestigkeit[j].AnkerDimension[k].Name;
                                xlWorkSheet.Cells[offsetRow2, k + 3].Font.Bold = true;
                                xlWorkSheet.Cells[offsetRow2, k + 3].HorizontalAlignment = XlHAlign.xlHAlignRight;
                                offsetRow2 = offsetRow2 + 1;

                                // Tension heading skipped, then NRk,s,C1 and gamma_Ms,N; shear
                                // heading skipped, then VRk,s,C1 and gamma_Ms,V. The labels follow
                                // the same order.
                                if (mvm.SelectedAnchor.Property_diameterC1)
                                {
                                    offsetRow2 = offsetRow2 + 1;

                                    xlWorkSheet.Cells[offsetRow2, k + 3] = mvm.SelectedAnchor.Av_NRks_eq1;
                                    offsetRow2 = offsetRow2 + 1;

                                    xlWorkSheet.Cells[offsetRow2, k + 3] = mvm.SelectedAnchor.Av_gammaMsN_eq1;
                                    offsetRow2 = offsetRow2 + 1;

                                    offsetRow2 = offsetRow2 + 1;

                                    xlWorkSheet.Cells[offsetRow2, k + 3] = mvm.SelectedAnchor.Av_VRks_eq1;
                                    offsetRow2 = offsetRow2 + 1;

                                    xlWorkSheet.Cells[offsetRow2, k + 3] = mvm.SelectedAnchor.Av_gammaMsV_eq1;
                                    offsetRow2 = offsetRow2 + 1;
                                } // Durchmesser C1 Bedingung
                            }

                            // Label pass for the C1 steel table, starting at the title row used as
                            // the base for the value loop.
                            xlWorkSheet.Cells[offsetRow, 1] = "Seismic C1";
                            xlWorkSheet.Cells[offsetRow, 1].Font.Bold = true;
                            offsetRow = offsetRow + 1;
                            xlWorkSheet.Cells[offsetRow, 1] = "Dübelgröße";
                            xlWorkSheet.Cells[offsetRow, 1].Font.Bold = true;
                            offsetRow = offsetRow + 1;
                            xlWorkSheet.Cells[offsetRow, 1] = "Stahlversagen - Zug";
                            xlWorkSheet.Cells[offsetRow, 1].Font.Bold = true;
                            offsetRow = offsetRow + 1;
                            xlWorkSheet.Cells[offsetRow, 1] = "Char. Widerstand";
                            xlWorkSheet.Cells[offsetRow, 1].InsertIndent(1);
                            xlWorkSheet.Cells[offsetRow, 2] = "NRk,s,C1";
                            offsetRow = offsetRow + 1;
                            xlWorkSheet.Cells[offsetRow, 1] = "Teilsicherheitsbeiwert";
                            xlWorkSheet.Cells[offsetRow, 1].InsertIndent(1);
                            xlWorkSheet.Cells[offsetRow, 2] = "gamma_Ms,N";
                            offsetRow = offsetRow + 1;
                            xlWorkSheet.Cells[offsetRow, 1] = "Stahlversagen - Querzug";
                            xlWorkSheet.Cells[offsetRow, 1].Font.Bold = true;
                            offsetRow = offsetRow + 1;
                            xlWorkSheet.Cells[offsetRow, 1] = "Char. Widerstand";
                            xlWorkSheet.Cells[offsetRow, 1].InsertIndent(1);
                            xlWorkSheet.Cells[offsetRow, 2] = "V0Rk,s,C1";
                            offsetRow = offsetRow + 1;
                            xlWorkSheet.Cells[offsetRow, 1] = "Teilsicherheitsbeiwert";
                            xlWorkSheet.Cells[offsetRow, 1].InsertIndent(1);
                            xlWorkSheet.Cells[offsetRow, 2] = "gamma_Ms,V";
                            offsetRow = offsetRow + 1;

                            #region tauRk/psi0sus C1
                            sTemp = "";
                            // Seismic bond blocks follow the same service life and hole condition
                            // scheme as above. They differ in three ways: they use Av_tauRkC1,
                            // have no uncracked rows and no installation factor, and leave out
                            // dimensions without Property_diameterC1.
                            for (int idx = 0; idx < 2; idx++)
                            {
                                if (idx == 0)
                                {
                                    ivm.Jahre100ButtonChecked = false;
                                    sTemp = "Nutzungsdauer 50 Jahre";
                                }
                                else
                                {
                                    ivm.Jahre100ButtonChecked = true;
                                    sTemp = "Nutzungsdauer 100 Jahre";
                                };

                                if (mvm.SelectedAnchor.Type_ChemicalAnchor)
                                {
                                    // With bool operands the single | gives the same result as ||
                                    // but always evaluates both sides.
                                    if (idx == 0 | (idx == 1 && mvm.SelectedAnchor.Property_100Jahre))
                                    {
                                        string strTemp2 = "";

                                        for (int idx2 = 0; idx2 < 2; idx2++)
                                        {
                                            if (idx2 == 0)
                                            {
                                                ivm.SelectedBohrlochart = AppStatics.BohrlochartDataList.ElementAt(0);
                                                strTemp2 = "trockener oder feuchter Beton";
                                            }
                                            else
                                            {
                                                ivm.SelectedBohrlochart = AppStatics.BohrlochartDataList.ElementAt(2);
                                                strTemp2 = "wassergefülltes Bohrloch";
                                            }

                                            int i_trkcrmax = 0; //Maximalzahl der Spalten
                                            int i_psi0susmax = 0;

                                            // One blank row before each C1 bond block.
                                            offsetRow = offsetRow + 1;

                                            for (int k = rowMin; k < rowMax; k++)
                                            {

                                                // Values start below the block heading and the
                                                // "gerissenem Beton" subheading.
                                                offsetRow2 = offsetRow + 2; // offsetRow temporär speichern

                                                mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, ivm.SelectedAnchorType.StahlSorten[i].AnkermaterialID, ivm.SelectedAnchorType.StahlSorten[i].Stahlfestigkeit[j].StahlfestigkeitID, 0, ivm.SelectedAnchorType.StahlSorten[i].Stahlfestigkeit[j].AnkerDimension[k].AnkerdimensionID, -1.0);

                                                // Dimensions without C1 approval leave their column
                                                // empty in every C1 bond block.
                                                if (mvm.SelectedAnchor.Property_diameterC1)
                                                {

                                                    if (idx2 == 0 || idx2 == 1 && mvm.SelectedAnchor.Property_wassergefuellteBohrloecher)
                                                    {
                                                        // Zählen der max verfuegbaren Zeilen für Position der folgenden Tabelle
                                                        if (i_trkcrmax < mvm.SelectedAnchor.Av_tauRkC1.Count())
                                                        {
                                                            i_trkcrmax = mvm.SelectedAnchor.Av_tauRkC1.Count();
                                                        }
                                                        for (int m = 0; m < mvm.SelectedAnchor.Av_tauRkC1.Count(); m++)
                                                        {
                                                            xlWorkSheet.Cells[offsetRow2, k + 3] = mvm.SelectedAnchor.Av_tauRkC1[m];
                                                            offsetRow2 = offsetRow2 + 1;
                                                        }

                                                        // Skips the "Reduktionsfaktor" subheading row. The
                                                        // number of Av_psi0sus entries then sets how many
                                                        // "psi0sus,eq" label rows follow.
                                                        offsetRow2 = offsetRow2 + 1;

                                                        // Zählen der max verfuegbaren Zeilen für Position der folgenden Tabelle
                                                        if (i_psi0susmax < mvm.SelectedAnchor.Av_psi0sus.Count())
                                                        {
                                                            i_psi0susmax = mvm.SelectedAnchor.Av_psi0sus.Count();
                                                        }
                                                        for (int m = 0; m < mvm.SelectedAnchor.Av_psi0sus.Count(); m++)
                                                        {
                                                            xlWorkSheet.Cells[offsetRow2, k + 3] = "todo";
                                                            offsetRow2 = offsetRow2 + 1;
                                                        }
                                                    }
                                                } // Durchmesser C1 Bedingung
                                            }

                                            // Label pass of the C1 block, with the same growing
                                            // "Temperaturbereich" labels as in the static bond
                                            // blocks.
                                            xlWorkSheet.Cells[offsetRow, 1] = "Kombi-Versagen Herausziehen und Betonausbruch - " + sTemp;
                                            xlWorkSheet.Cells[offsetRow, 1].Font.Bold = true;
                                            offsetRow = offsetRow + 1;
                                            xlWorkSheet.Cells[offsetRow, 1] = "Char. Widerstand in gerissenem Beton - " + strTemp2;
                                            offsetRow = offsetRow + 1;

                                            string sTempBereich = "Temperaturbereich ";
                                            for (int l = 0; l < i_trkcrmax; l++)
                                            {
                                                sTempBereich = sTempBereich + "I";
                                                xlWorkSheet.Cells[offsetRow, 1] = sTempBereich;
                                                xlWorkSheet.Cells[offsetRow, 1].InsertIndent(1);
                                                xlWorkSheet.Cells[offsetRow, 2] = "tauRk,C1";
                                                offsetRow = offsetRow + 1;
                                            }

                                            // Reset so the reduction factor rows count from "I"
                                            // again.
                                            sTempBereich = "Temperaturbereich ";
                                            xlWorkSheet.Cells[offsetRow, 1] = "Reduktionsfaktor";
                                            offsetRow = offsetRow + 1;

                                            for (int l = 0; l < i_psi0susmax; l++)
                                            {
                                                sTempBereich = sTempBereich + "I";
                                                xlWorkSheet.Cells[offsetRow, 1] = sTempBereich;
                                                xlWorkSheet.Cells[offsetRow, 1].InsertIndent(1);
                                                xlWorkSheet.Cells[offsetRow, 2] = "psi0sus,eq";
                                                offsetRow = offsetRow + 1;
                                            }
                                        }
                                    }
                                    // Blank row after each service-life pass in which the
                                    // chemical-anchor branch was entered.
                                    offsetRow = offsetRow + 1;
                                } //Bedingung Chemiedübelmodul
                            }
                            #endregion
                        }
                        #endregion
                        #region seismic C2
                        // Seismic Tabelle nur anzeigen wenn eingestellt.
                        if (mvm.SelectedAnchor.Property_steelC2)
                        {
                            // The C2 table is gated by Property_steelC2 of whatever
                            // Zulassungswerte was built last before this point. Unlike C1, its
                            // leading blank row is only added when the table is written.
                            offsetRow = offsetRow + 1;

                            for (int k = rowMin; k < rowMax; k++)
                            {

                                // As in C1, values start one row below the "Seismic C2" title, so
                                // the names share the "Dübelgröße" row.
                                offsetRow2 = offsetRow + 1; // offsetRow temporär speichern

                                mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, ivm.SelectedAnchorType.StahlSorten[i].AnkermaterialID, ivm.SelectedAnchorType.StahlSorten[i].Stahlfestigkeit[j].StahlfestigkeitID, 0, ivm.SelectedAnchorType.StahlSorten[i].Stahlfestigkeit[j].AnkerDimension[k].AnkerdimensionID, -1.0);

                                xlWorkSheet.Cells[offsetRow2, k + 3] = ivm.SelectedAnchorType.StahlSorten[i].Stahlfestigkeit[j].AnkerDimension[k].Name;
                                xlWorkSheet.Cells[offsetRow2, k + 3].Font.Bold = true;
                                xlWorkSheet.Cells[offsetRow2, k + 3].HorizontalAlignment = XlHAlign.xlHAlignRight;
                                offsetRow2 = offsetRow2 + 1;

                                // Only dimensions with Property_diameterC2 get values, in the same
                                // row order as the C1 table: NRk,s,C2, gamma_Ms,N, then VRk,s,C2,
                                // gamma_Ms,V, each pair below a skipped heading row.
                                if (mvm.SelectedAnchor.Property_diameterC2)
                                {
                                    offsetRow2 = offsetRow2 + 1;

                                    xlWorkSheet.Cells[offsetRow2, k + 3] = mvm.SelectedAnchor.Av_NRks_eq2;
                                    offsetRow2 = offsetRow2 + 1;

                                    xlWorkSheet.Cells[offsetRow2, k + 3] = mvm.SelectedAnchor.Av_gammaMsN_eq2;
                                    offsetRow2 = offsetRow2 + 1;

                                    offsetRow2 = offsetRow2 + 1;

                                    xlWorkSheet.Cells[offsetRow2, k + 3] = mvm.SelectedAnchor.Av_VRks_eq2;
                                    offsetRow2 = offsetRow2 + 1;

                                    xlWorkSheet.Cells[offsetRow2, k + 3] = mvm.SelectedAnchor.Av_gammaMsV_eq2;
                                    offsetRow2 = offsetRow2 + 1;
                                } // Durchmesser C2 Bedingung
                            }

                            // Label pass for the C2 steel table.
                            xlWorkSheet.Cells[offsetRow, 1] = "Seismic C2";
                            xlWorkSheet.Cells[offsetRow, 1].Font.Bold = true;
                            offsetRow = offsetRow + 1;
                            xlWorkSheet.Cells[offsetRow, 1] = "Dübelgröße";
                            xlWorkSheet.Cells[offsetRow, 1].Font.Bold = true;
                            offsetRow = offsetRow + 1;
                            xlWorkSheet.Cells[offsetRow, 1] = "Stahlversagen - Zug";
                            xlWorkSheet.Cells[offsetRow, 1].Font.Bold = true;
                            offsetRow = offsetRow + 1;
                            xlWorkSheet.Cells[offsetRow, 1] = "Char. Widerstand";
                            xlWorkSheet.Cells[offsetRow, 1].InsertIndent(1);
                            xlWorkSheet.Cells[offsetRow, 2] = "NRk,s,C2";
                            offsetRow = offsetRow + 1;
                            xlWorkSheet.Cells[offsetRow, 1] = "Teilsicherheitsbeiwert";
                            xlWorkSheet.Cells[offsetRow, 1].InsertIndent(1);
                            xlWorkSheet.Cells[offsetRow, 2] = "gamma_Ms,N";
                            offsetRow = offsetRow + 1;
                            xlWorkSheet.Cells[offsetRow, 1] = "Stahlversagen - Querzug";
                            xlWorkSheet.Cells[offsetRow, 1].Font.Bold = true;
                            offsetRow = offsetRow + 1;
                            xlWorkSheet.Cells[offsetRow, 1] = "Char. Widerstand";
                            xlWorkSheet.Cells[offsetRow, 1].InsertIndent(1);
                            xlWorkSheet.Cells[offsetRow, 2] = "V0Rk,s,C2";
                            offsetRow = offsetRow + 1;
                            xlWorkSheet.Cells[offsetRow, 1] = "Teilsicherheitsbeiwert";
                            xlWorkSheet.Cells[offsetRow, 1].InsertIndent(1);
                            xlWorkSheet.Cells[offsetRow, 2] = "gamma_Ms,V";
                            offsetRow = offsetRow + 1;

                            #region tauRk/psi0sus C2
                            sTemp = "";
                            // Same two service-life passes as the C1 bond section, reading
                            // Av_tauRkC2 and gated per dimension by Property_diameterC2.
                            for (int idx = 0; idx < 2; idx++)
                            {
                                if (idx == 0)
                                {
                                    ivm.Jahre100ButtonChecked = false;
                                    sTemp = "Nutzungsdauer 50 Jahre";
                                }
                                else
                                {
                                    ivm.Jahre100ButtonChecked = true;
                                    sTemp = "Nutzungsdauer 100 Jahre";
                                };

                                if (mvm.SelectedAnchor.Type_ChemicalAnchor)
                                {
                                    // With bool operands the single | gives the same result as ||
                                    // but always evaluates both sides.
                                    if (idx == 0 | (idx == 1 && mvm.SelectedAnchor.Property_100Jahre))
                                    {
                                        string strTemp2 = "";

                                        for (int idx2 = 0; idx2 < 2; idx2++)
                                        {
                                            if (idx2 == 0)
                                            {
                                                ivm.SelectedBohrlochart = AppStatics.BohrlochartDataList.ElementAt(0);
                                                strTemp2 = "trockener oder feuchter Beton";
                                            }
                                            else
                                            {
                                                ivm.SelectedBohrlochart = AppStatics.BohrlochartDataList.ElementAt(2);
                                                strTemp2 = "wassergefülltes Bohrloch";
                                            }

                                            int i_trkcrmax = 0; //Maximalzahl der Spalten
                                            int i_psi0susmax = 0;

                                            offsetRow = offsetRow + 1;

                                            for (int k = rowMin; k < rowMax; k++)
                                            {

                                                // Values start below the block heading and the
                                                // "gerissenem Beton" subheading.
                                                offsetRow2 = offsetRow + 2; // offsetRow temporär speichern

                                                mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, ivm.SelectedAnchorType.StahlSorten[i].AnkermaterialID, ivm.SelectedAnchorType.StahlSorten[i].Stahlfestigkeit[j].StahlfestigkeitID, 0, ivm.SelectedAnchorType.StahlSorten[i].Stahlfestigkeit[j].AnkerDimension[k].AnkerdimensionID, -1.0);

                                                // Dimensions without C2 approval leave their column
                                                // empty in every C2 bond block.
                                                if (mvm.SelectedAnchor.Property_diameterC2)
                                                {

                                                    if (idx2 == 0 || idx2 == 1 && mvm.SelectedAnchor.Property_wassergefuellteBohrloecher)
                                                    {
                                                        // Zählen der max verfuegbaren Zeilen für Position der folgenden Tabelle
                                                        if (i_trkcrmax < mvm.SelectedAnchor.Av_tauRkC2.Count())
                                                        {
                                                            i_trkcrmax = mvm.SelectedAnchor.Av_tauRkC2.Count();
                                                        }
                                                        for (int m = 0; m < mvm.SelectedAnchor.Av_tauRkC2.Count(); m++)
                                                        {
                                                            xlWorkSheet.Cells[offsetRow2, k + 3] = mvm.SelectedAnchor.Av_tauRkC2[m];
                                                            offsetRow2 = offsetRow2 + 1;
                                                        }

                                                        offsetRow2 = offsetRow2 + 1; // noch Spalter im Excel tauRkC2/psi0

                                                        // Zählen der max verfuegbaren Zeilen für Position der folgenden Tabelle
                                                        if (i_psi0susmax < mvm.SelectedAnchor.Av_psi0sus.Count())
                                                        {
                                                            i_psi0susmax = mvm.SelectedAnchor.Av_psi0sus.Count();
                                                        }
                                                        for (int m = 0; m < mvm.SelectedAnchor.Av_psi0sus.Count(); m++)
                                                        {
                                                            xlWorkSheet.Cells[offsetRow2, k + 3] = "todo";
                                                            offsetRow2 = offsetRow2 + 1;
                                                        }
                                                    }
                                                } // Durchmesser C2 Bedingung
                                            }

                                            // Label pass of the C2 block; the row counts come from
                                            // the maxima gathered in the loop above.
                                            xlWorkSheet.Cells[offsetRow, 1] = "Kombi-Versagen Herausziehen und Betonausbruch - " + sTemp;
                                            xlWorkSheet.Cells[offsetRow, 1].Font.Bold = true;
                                            offsetRow = offsetRow + 1;
                                            xlWorkSheet.Cells[offsetRow, 1] = "Char. Widerstand in gerissenem Beton - " + strTemp2;
                                            offsetRow = offsetRow + 1;

                                            string sTempBereich = "Temperaturbereich ";
                                            for (int l = 0; l < i_trkcrmax; l++)
                                            {
                                                sTempBereich = sTempBereich + "I";
                                                xlWorkSheet.Cells[offsetRow, 1] = sTempBereich;
                                                xlWorkSheet.Cells[offsetRow, 1].InsertIndent(1);
                                                xlWorkSheet.Cells[offsetRow, 2] = "tauRk,C2";
                                                offsetRow = offsetRow + 1;
                                            }

                                            sTempBereich = "Temperaturbereich ";
                                            xlWorkSheet.Cells[offsetRow, 1] = "Reduktionsfaktor";
                                            offsetRow = offsetRow + 1;

                                            for (int l = 0; l < i_psi0susmax; l++)
                                            {
                                                sTempBereich = sTempBereich + "I";
                                                xlWorkSheet.Cells[offsetRow, 1] = sTempBereich;
                                                xlWorkSheet.Cells[offsetRow, 1].InsertIndent(1);
                                                xlWorkSheet.Cells[offsetRow, 2] = "psi0sus,eq";
                                                offsetRow = offsetRow + 1;
                                            }

                                        }
                                    }
                                    // Blank row after each service-life pass in which the
                                    // chemical-anchor branch was entered.
                                    offsetRow = offsetRow + 1;
                                } //Bedingung Chemiedübelmodul
                            }
                            #endregion
                        }
                        #endregion
                        #region xlWorkbook.Add
                        // Adds a sheet after the last one. Excel activates a newly added sheet, so
                        // the next strength pass, which takes workbook.ActiveSheet, writes into
                        // it.
                        workbook.Sheets.Add(Type.Missing, workbook.Sheets[workbook.Sheets.Count]);
                        #endregion
                        #region Progress Bar
                        //Progressbar
                        double b = (count1 * 100 + (j + 1) * 100.0 / count) * 100 / (100 * gesamtDatensaetze);
                        // Progress in percent over all grades: each finished grade counts 100, the
                        // current grade adds its share of finished strengths, and the sum is
                        // divided by the number of grades. With 2 grades and 4 strengths in the
                        // first, finishing its second strength gives (0 * 100 + 2 * 100 / 4) / 2 =
                        // 25; the last strength of the last grade gives 100.
                        mv.setProgessbar(b, 4);
                        #endregion
                    }
                    #endregion
                    // One more grade finished; this feeds the count1 * 100 term of the progress
                    // formula.
                    count1 = count1 + 1; //Anzahl Datensätze
                }
                #endregion
                #region xlWorkbook.Add
                // Inserts a sheet before the first one. As the newly added sheet it becomes
                // active, and it is taken as the summary sheet below.
                workbook.Sheets.Add(workbook.Sheets[1]);
                #endregion
                #region erstes Tabellenblatt
                xlWorkSheetTemp = (Worksheet)workbook.ActiveSheet;
                xlWorkSheetTemp.Name = "Allgemein";
                #region Standardspaltenbreite einstellen
                // The summary sheet only has label and value columns, so only column A gets a
                // fixed width.
                xlWorkSheetTemp.Columns[1].ColumnWidth = 25;
                #endregion
                // Bezeichnung Bauteil
                int j1 = 1; // Ausgabezeile
                #region Nummer der Bewertung
                xlWorkSheetTemp.Cells[j1, 1] = "Nummer der Bewertung";
                // The summary values come from the Zulassungswerte last assigned to
                // mvm.SelectedAnchor in the loops above. When the anchor type has no steel grades,
                // they come from the object held before Execute ran.
                xlWorkSheetTemp.Cells[j1, 2] = mvm.SelectedAnchor.Av_Nummer;
                j1 = j1 + 1;

                xlWorkSheetTemp.Cells[j1, 1] = "EAD";
                xlWorkSheetTemp.Cells[j1, 2] = mvm.SelectedAnchor.Av_EAD;
                j1 = j1 + 1;

                xlWorkSheetTemp.Cells[j1, 1] = "Link zur Bewertung de";
                xlWorkSheetTemp.Cells[j1, 2] = mvm.SelectedAnchor.Av_NummerUriMKTde;
                j1 = j1 + 1;

                xlWorkSheetTemp.Cells[j1, 1] = "Link zur Bewertung en";
                xlWorkSheetTemp.Cells[j1, 2] = mvm.SelectedAnchor.Av_NummerUriMKTen;
                j1 = j1 + 1;
                #endregion
                #endregion
                #region gehe zu Startseite
                // Selects the summary sheet so the saved workbook opens on it.
                workbook.Sheets[1].Select();
                #endregion
                #region Export der Datei
                // Excel visible=false
                xlApp.Visible = false;
                // Keeps the Excel instance hidden and not under user control while it saves. Quit
                // below ends the instance.
                xlApp.UserControl = false;
                //Auf existenz prüfen und ggf. aenderbar setzen
                if (File.Exists(strPath + strFileName))
                {
                    // For an existing target file, this loop repeats as long as CanOpenFile
                    // returns false for it and shows the warning each time. The message box only
                    // offers OK, so the export waits here until the check passes.
                    while (true)
                    {
                        if (CanOpenFile(strPath + strFileName)) break;
                        string messageBoxText = "Achtung";
                        CustomMessageBox.Show("Eine Excel-Datei für das gleich Produkt ist noch geöffnet! Bitte erst schließen und dann OK drücken!", messageBoxText, MessageBoxButton.OK, MessageBoxImage.Warning);
                    }
                }
                // Datei Speichern
                workbook.SaveAs(strPath + strFileName, XlFileFormat.xlOpenXMLWorkbook, Type.Missing, Type.Missing, false, false, XlSaveAsAccessMode.xlNoChange, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                // The SaveAs just above writes the Open XML (.xlsx) format to strPath plus
                // strFileName; then the workbook is closed and Excel is quit.
                workbook.Close();
                xlApp.Quit();
                #endregion
                #endregion
            }
            catch (Exception e)
            {
                // Error path: closes the workbook without saving and quits Excel. Each call has
                // its own try, so a failing COM call here cannot replace the exception reported
                // below.
                if (workbook != null)
                {
                    try { workbook.Close(false); } catch (Exception) { }
                }
                if (xlApp != null)
                {
                    try { xlApp.Quit(); } catch (Exception) { }
                }
                string messageBoxText = "Fehler";
                // e.ToString() puts the exception type, message and stack trace into the message
                // box.
                CustomMessageBox.Show("Uuups. Das hat nicht geklappt: " + e.ToString(), messageBoxText, MessageBoxButton.OK, MessageBoxImage.Hand);
            }

            // Runs after success and after a caught error alike: clears the busy flag, resets the
            // progress bar to 0 and restores the normal cursor.
            MainWindow.mainViewModel.LadevorgangAktiv = false;
            mv.setProgessbar(0, 4);
            Mouse.OverrideCursor = Cursors.Arrow;
        }
        #endregion
    }
}
