/*
 * Exports the approval values of every size of the selected anchor type into a new Excel workbook.
 * It writes one worksheet per StahlSorten entry, or per Stahlfestigkeit or Kopfform entry when one
 * of those is selected, plus a leading sheet named "Allgemein". Execute first checks the target
 * folder and creates it if needed, then normalises the file name and drives Excel through COM. For
 * each combination it rebuilds a Zulassungswerte object into the shared main view model's
 * SelectedAnchor, changing thickness, concrete state and Fck on the input view model between
 * builds, and restores those three inputs at the end. Each block writes the per-size values into
 * column C onward first and the matching labels into columns A and B afterwards, so both must step
 * through rows in the same order. CanOpenFile guards the save against a locked target file, and
 * setRecentData maintains the recent-file and recent-folder lists and stores the user settings.
 */
using AnchorDesign.Backend;
using System;
using System.Runtime.InteropServices;
using System.Windows.Input;
using System.IO;
using Excel = Microsoft.Office.Interop.Excel;
using System.Collections.Generic;
using System.Linq;
using AnchorDesign.Statics;
using ANCDES = AnchorDesign.View;
using AnchorDesign.View.Views.CustomMessageBox;
using System.Windows;

namespace AnchorDesign.Actions
{
    /// <summary>
    /// Command whose parameter is the target file name; the view models it works on are held in
    /// static fields, so all instances share them.
    /// </summary>
    public class AssessmentAction_MultipleUse : ICommand
    {

        #region Properties

        /// <summary>
        /// Reset to empty at the start of every Execute, then set from the command parameter with
        /// line feeds removed and the .xlsx ending ensured.
        /// </summary>
        public string fullFileName;
        public string pathName;
        /// <summary>
        /// Static, so it holds the main view model seen by the most recent constructor call that
        /// found MainWindow.mainViewModel set; a later constructor call that finds it null leaves
        /// the earlier value in place.
        /// </summary>
        static ANCDES.ViewModels.MainViewModel mvm;
        /// <summary>
        /// Taken from mvm at the same moment; Execute reads the selected anchor type and the
        /// strength or head-form selection from it.
        /// </summary>
        static ANCDES.ViewModels.InputViewModel ivm;

        #endregion

        public event EventHandler CanExecuteChanged;
        /// <summary>
        /// Returns true for every parameter, so the command is enabled in any state.
        /// </summary>
        public bool CanExecute(object parameter)
        {
            return true;
        }
        public AssessmentAction_MultipleUse()
        {
            // Execute reads mvm before its try block, so mvm must have been set by this or an
            // earlier instance before the command runs.
            if (MainWindow.mainViewModel is null) { return; }
            mvm = MainWindow.mainViewModel;
            ivm = mvm.InputViewModel;
        }

        /// <summary>
        /// The parameter must be a string, because it is cast without a type check; null or an
        /// empty string ends the call before anything is touched.
        /// </summary>
        public void Execute(object parameter)
        {
            if (parameter == null) { return; }
            if ((string)parameter == "") { return; }

            // Progress updates during the export go through this window instance.
            MainWindow mw = Application.Current.MainWindow as MainWindow;

            // pathFile ends up as the folder with one trailing backslash, e.g. C:\Export becomes
            // C:\Export\, so the file name can be appended directly.
            string pathFile = "";
            fullFileName = "";

            //Überprüfe den eingegebenen Dateipfad
            if (mvm.ValidationDateiPfad != "")
            {
                // The folder path comes from the main view model, not from the command parameter;
                // only the file name comes from the parameter.
                if (Directory.Exists(mvm.ValidationDateiPfad))
                {
                    //Ordner existiert
                    //Test, ob letztes Zeichen des eingegebenen Pfades ein "\" ist.
                    if (!mvm.ValidationDateiPfad.EndsWith("\\"))
                    {
                        // A backslash is appended only when missing, so C:\Export\ is not doubled
                        // to C:\Export\\.
                        pathFile = mvm.ValidationDateiPfad + "\\";
                    }
                    else
                    {
                        pathFile = mvm.ValidationDateiPfad;
                    }
                }
                else
                {
                    //Ordner existiert nicht
                    try
                    {
                        // CreateDirectory also creates missing parent folders; any failure here
                        // shows an error and returns before Excel is started or any input value is
                        // changed.
                        Directory.CreateDirectory(mvm.ValidationDateiPfad);
                        // Same trailing-backslash rule as for an existing folder.
                        pathFile = mvm.ValidationDateiPfad.EndsWith("\\") ? mvm.ValidationDateiPfad : mvm.ValidationDateiPfad + "\\";
                    }
                    catch (Exception)
                    {
                        string messageBoxText = "Fehler";
                        CustomMessageBox.Show("Der Dateipfad existiert nicht und konnte auch nicht angelegt werden.", messageBoxText, MessageBoxButton.OK, MessageBoxImage.Hand);
                        return;
                    }
                }
            }
            else
            {
                string messageBoxText = "Fehler";
                // An empty folder path stops the export with a message; nothing has been changed
                // yet at this point.
                CustomMessageBox.Show("Dateipfad angeben", messageBoxText, MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            //Prüfen, ob Dateiname eingegeben wurde
            if ((string)parameter != "")
            {
                // Example: "Produkt A\n" becomes "Produkt A" and then "Produkt A.xlsx". Only line
                // feeds are removed, and the ending test is case-sensitive, so "x.XLSX" becomes
                // "x.XLSX.xlsx".
                fullFileName = (string)parameter;
                if (fullFileName.Contains("\n"))
                {
                    fullFileName = fullFileName.Replace("\n", "");
                }

                //Prüfen ob die Endung der Dateinamens dem Format angepasst ist, ansonsten werden diese Änderungen vorgenommen.
                if (!fullFileName.EndsWith(".xlsx"))
                {
                    fullFileName += ".xlsx";
                }
            }
            // The three inputs changed during the export are saved here and written back after the
            // try/catch, on both the success path and the error path.
            var savedDickeh = MainWindow.mainViewModel.InputViewModel.DickehText;
            var savedBetonZustand = MainWindow.mainViewModel.InputViewModel.SelectedBetonZustand;
            var savedFck = MainWindow.mainViewModel.InputViewModel.Fck;
            // Set for the duration of the export and cleared after the restore at the end of
            // Execute.
            MainWindow.mainViewModel.LadevorgangAktiv = true;
            // Declared outside the try so the catch block can close the workbook and quit Excel
            // when any step fails.
            Excel.Application excelApp = null;
            Excel.Workbook xlWorkBook = null;
            try
            {
                // Starts a new Excel instance through COM by its class ID and casts it to
                // Excel.Application; the workbook added next brings its own active sheet, which
                // receives the first product sheet.
                excelApp = Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("00024500-0000-0000-C000-000000000046"))) as Excel.Application;
                xlWorkBook = excelApp.Workbooks.Add("");

                // Denominator of the progress value; it is lowered below for each StahlSorten
                // entry that produces no sheet, so progress is measured over the entries actually
                // written.
                double anzahlProdukte = ivm.SelectedAnchorType.StahlSorten.Count();
                // Number of StahlSorten entries finished so far that produced at least one sheet;
                // it feeds the progress formula and decides at the end whether a trailing empty
                // sheet exists to delete.
                double iProdKurz = 0.0;
                
                for (int s = 0; s < ivm.SelectedAnchorType.StahlSorten.Count(); s++)
                {
                    // Progress runs on a 0 to 100 scale, matching the percentage computed after
                    // each written sheet.
                    mw.pgb.Maximum = 100;

                    // The selection decides the second level. With a strength selected there is
                    // one pass per Stahlfestigkeit entry, with a head form selected one pass per
                    // Kopfform entry, and otherwise a single pass over the entry's own
                    // AnkerDimension list. The same three-way choice is repeated at every later
                    // lookup and must stay consistent with this one.
                    int numOfKinds;
                    if (ivm.SelectedAnchorStrength is not null)
                    {
                        numOfKinds = ivm.SelectedAnchorType.StahlSorten[s].Stahlfestigkeit.Count();
                    }
                    else if (ivm.SelectedKopfform is not null)
                    {
                        numOfKinds = ivm.SelectedAnchorType.StahlSorten[s].Kopfform.Count();
                    }
                    else
                    {
                        numOfKinds = 1;
                    }
                    
                    //Prüfen ob die Materialien einen Anwendungsfall für mehrfach-Anwendungen hat (für die Jeweilige Minimalbauteildicke, sonst wird die eins aufgelassen)
                    string sName = ivm.SelectedAnchorType.StahlSorten[s].Name;
                    // Becomes true once any kind of this StahlSorten entry has received a sheet;
                    // it controls both the iProdKurz count and the lowering of anzahlProdukte.
                    bool blSheetUsed = false;
                    for (int ii = 0; ii < numOfKinds; ii++)
                    {
                        int numOfTypes;
                        // nbegin is 0 in all three branches, so every dimension loop below covers
                        // the whole AnkerDimension list.
                        int nbegin = 0;

                        if (ivm.SelectedAnchorStrength is not null)
                        {

                            numOfTypes = ivm.SelectedAnchorType.StahlSorten[s].Stahlfestigkeit[ii].AnkerDimension.Count();
                            nbegin = 0;
                        }
                        else if (ivm.SelectedKopfform is not null)
                        {

                            numOfTypes = ivm.SelectedAnchorType.StahlSorten[s].Kopfform[ii].AnkerDimension.Count();
                            nbegin = 0;
                        }
                        else
                        {
                            numOfTypes = ivm.SelectedAnchorType.StahlSorten[s].AnkerDimension.Count();
                            nbegin = 0;
                        }
                        bool blCount = false;
                        // First pass only decides whether this kind gets a sheet: dimensions are
                        // built one after another until one reports Property_steelMehrfach.
                        for (int iMat = nbegin; iMat < numOfTypes; iMat++)
                        {

                            if (ivm.SelectedAnchorStrength is not null)
                            {
                                // Arguments are anchor ID, material ID, strength ID or 0, head
                                // form ID or 0, dimension ID and -1. The result replaces
                                // mvm.SelectedAnchor, which every later read in this method uses.
                                mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, ivm.SelectedAnchorType.StahlSorten[s].AnkermaterialID, ivm.SelectedAnchorType.StahlSorten[s].Stahlfestigkeit[ii].StahlfestigkeitID, 0, ivm.SelectedAnchorType.StahlSorten[s].Stahlfestigkeit[ii].AnkerDimension[iMat].AnkerdimensionID, -1);
                            }
                            else if (ivm.SelectedKopfform is not null)
                            {

                                mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, ivm.SelectedAnchorType.StahlSorten[s].AnkermaterialID, 0, ivm.SelectedAnchorType.StahlSorten[s].Kopfform[ii].KopfformID, ivm.SelectedAnchorType.StahlSorten[s].Kopfform[ii].AnkerDimension[iMat].AnkerdimensionID, -1);
                            }
                            else
                            {
                                mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, ivm.SelectedAnchorType.StahlSorten[s].AnkermaterialID, 0, 0, ivm.SelectedAnchorType.StahlSorten[s].AnkerDimension[iMat].AnkerdimensionID, -1);
                            }
                            
                            // The break leaves mvm.SelectedAnchor on the first qualifying
                            // dimension; the sheet loops below rebuild every dimension from the
                            // start anyway.
                            if (mvm.SelectedAnchor.Property_steelMehrfach == true) 
                            { 
                                blCount= true;
                                break;
                            }
                        }
                        // Without a qualifying dimension no sheet is written. anzahlProdukte is
                        // lowered only at the last kind, and only if no earlier kind produced a
                        // sheet, so it drops once per entry without any sheet. Example: 3 entries,
                        // the second has 2 kinds and neither qualifies, so anzahlProdukte goes
                        // from 3 to 2 when ii is 1.
                        if (blCount == false)
                        {
                            if (ii == numOfKinds - 1 && blSheetUsed == false) { anzahlProdukte -= 1; }
                        }
                        else
                        {
                            blSheetUsed = true;

                            // The active sheet is the workbook's initial sheet for the first
                            // written kind and afterwards the empty sheet added at the end of the
                            // previous kind.
                            Excel.Worksheet xlWorkSheet = xlWorkBook.ActiveSheet;

                            if (ivm.SelectedAnchorStrength is not null)
                            {
                                // Sheet name is the StahlSorten name plus the strength or
                                // head-form name, e.g. "A4 70" for names "A4" and "70"; without
                                // either selection only the StahlSorten name is used.
                                xlWorkSheet.Name = sName + " " + ivm.SelectedAnchorType.StahlSorten[s].Stahlfestigkeit[ii].Name;
                            }
                            else if (ivm.SelectedKopfform is not null)
                            {
                                xlWorkSheet.Name = sName + " " + ivm.SelectedAnchorType.StahlSorten[s].Kopfform[ii].Name;
                            }
                            else
                            {
                                xlWorkSheet.Name = sName; }
                            
                            //Spaltenbreite
                            xlWorkSheet.Columns[1].ColumnWidth = 50;
                            xlWorkSheet.Columns[2].ColumnWidth = 15;
                            
                            //Schriftformatierung Überschriften (Anwendungsfälle,...)
                            bool boldFont = true;
                            // icell is the label-row cursor. icellm walks the data rows of one
                            // dimension, starting at icell or icell + 1. Every icellm step,
                            // including the empty steps over heading rows, must match one label
                            // row written later; otherwise values slide under the wrong labels.
                            int icell = 1;
                            int icellm = 0;


                            xlWorkSheet.Cells[icell, 1] = "Montage - und Dübelkennwerte";
                            xlWorkSheet.Cells[icell,1].Font.Bold = boldFont;
                            


                            icell++;
                            // First block covers the installation values. Relative to its starting
                            // row it holds the size name, d0, optionally the alternative d0, the
                            // through-hole heading, df for both mounting types, Tinst, hef or
                            // hef,min and hef,max, then h0 and h1.
                            for (int iMat = nbegin; iMat < numOfTypes; iMat++)
                            {
                                //Ü für die Überschrift
                                icellm = icell;

                                if (ivm.SelectedAnchorStrength is not null)
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, ivm.SelectedAnchorType.StahlSorten[s].AnkermaterialID, ivm.SelectedAnchorType.StahlSorten[s].Stahlfestigkeit[ii].StahlfestigkeitID, 0, ivm.SelectedAnchorType.StahlSorten[s].Stahlfestigkeit[ii].AnkerDimension[iMat].AnkerdimensionID, -1);
                                }
                                else if (ivm.SelectedKopfform is not null)
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, ivm.SelectedAnchorType.StahlSorten[s].AnkermaterialID, 0, ivm.SelectedAnchorType.StahlSorten[s].Kopfform[ii].KopfformID, ivm.SelectedAnchorType.StahlSorten[s].Kopfform[ii].AnkerDimension[iMat].AnkerdimensionID, -1);
                                }
                                else
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, ivm.SelectedAnchorType.StahlSorten[s].AnkermaterialID, 0, 0, ivm.SelectedAnchorType.StahlSorten[s].AnkerDimension[iMat].AnkerdimensionID, -1);
                                }


                                // A dimension without Property_sizeMehrfach leaves its column
                                // empty in this and every later block, while still occupying
                                // column iMat + 3.
                                if (mvm.SelectedAnchor.Property_sizeMehrfach == true)
                                {
                                    if (ivm.SelectedAnchorStrength is not null)
                                    {
                                        xlWorkSheet.Cells[icellm, iMat+3] = ivm.SelectedAnchorType.StahlSorten[s].Stahlfestigkeit[ii].AnkerDimension[iMat].Name;
                                    }
                                    else if (ivm.SelectedKopfform is not null)
                                    {
                                        xlWorkSheet.Cells[icellm, iMat+3] = ivm.SelectedAnchorType.StahlSorten[s].Kopfform[ii].AnkerDimension[iMat].Name;
                                    }
                                    else
                                    {
                                        xlWorkSheet.Cells[icellm, iMat+3] = ivm.SelectedAnchorType.StahlSorten[s].AnkerDimension[iMat].Name;

                                    }
                                    // The size name row doubles as the column header and is bold
                                    // and right-aligned like the label "Dübelgröße" written later
                                    // into column A of the same row.
                                    xlWorkSheet.Cells[icellm, iMat+3].Font.Bold = boldFont;

                                    xlWorkSheet.Cells[icellm, iMat+3].HorizontalAlignment = Excel.XlHAlign.xlHAlignRight;
                                   
                                    icellm += 1;
                                    xlWorkSheet.Cells[icellm, iMat+3] = mvm.SelectedAnchor.Av_d0;

                                    icellm += 1;
                                    // The alternative d0 row exists only for Type_Rebar and is
                                    // reserved even when Av_d0alt is not positive. The following
                                    // single step skips the through-hole heading row, e.g. without
                                    // rebar: name row 2, d0 row 3, heading row 4, Vorsteckmontage
                                    // df row 5.
                                    if (mvm.SelectedAnchor.Type_Rebar == true) { if (mvm.SelectedAnchor.Av_d0alt > 0) { xlWorkSheet.Cells[icellm, iMat+3] = mvm.SelectedAnchor.Av_d0alt; } icellm += 1;}
                                    icellm += 1;

                                    // Non-positive values are left blank, but the row still
                                    // advances so the later values stay aligned with their labels.
                                    if (mvm.SelectedAnchor.Av_df_vm > 0) { xlWorkSheet.Cells[icellm, iMat+3] = mvm.SelectedAnchor.Av_df_vm; }                                   
                                    icellm += 1;

                                    if (mvm.SelectedAnchor.Av_df_dm > 0) { xlWorkSheet.Cells[icellm, iMat+3] = mvm.SelectedAnchor.Av_df_dm; }
                                    icellm += 1;

                                    if (mvm.SelectedAnchor.Av_Tinst > 0) { xlWorkSheet.Cells[icellm, iMat+3] = mvm.SelectedAnchor.Av_Tinst; }
                                    icellm += 1;

                                    // Variable anchorage depth uses two rows, minimum and maximum,
                                    // while a fixed depth uses one hef row; the label section
                                    // below makes the same choice.
                                    if (mvm.SelectedAnchor.Property_variableAnchorageDepth == true)
                                    {
                                        if (mvm.SelectedAnchor.Av_hefMinEQ.Equals(mvm.SelectedAnchor.Av_hefMin) == false)
                                        {
                                            // Differing values are written as text, e.g. Av_hefMin
                                            // 60 and Av_hefMinEQ 50 give "60 (50)"; equal values
                                            // are written as a plain number.
                                            xlWorkSheet.Cells[icellm, iMat+3] = mvm.SelectedAnchor.Av_hefMin + " (" + mvm.SelectedAnchor.Av_hefMinEQ + ")";

                                        }
                                        else
                                        {
                                            xlWorkSheet.Cells[icellm, iMat+3] = mvm.SelectedAnchor.Av_hefMin;
                                        }
                                        icellm += 1;
                                        xlWorkSheet.Cells[icellm, iMat+3] = mvm.SelectedAnchor.Av_hefMax;
                                        icellm += 1;
                                    }
                                    else
                                    {
                                        xlWorkSheet.Cells[icellm, iMat+3] = mvm.SelectedAnchor.Av_hef;
                                        icellm += 1; ;
                                    }

                                    // h0 and h1 follow the depth rows in the same order as their
                                    // labels further down.
                                    if (mvm.SelectedAnchor.Av_h0 > 0) { xlWorkSheet.Cells[icellm, iMat+3] = mvm.SelectedAnchor.Av_h0; }
                                    icellm += 1;

                                    if (mvm.SelectedAnchor.Av_h1 > 0) { xlWorkSheet.Cells[icellm, iMat+3] = mvm.SelectedAnchor.Av_h1; }
                                    icellm += 1;
                                }
                            }
                            // The labels read Type_Rebar and Property_variableAnchorageDepth from
                            // mvm.SelectedAnchor, which now holds the last dimension of the list.
                            // The rows therefore line up with the data only if those flags match
                            // for every dimension that wrote values.
                            xlWorkSheet.Cells[icell, 1] = "Dübelgröße";
                            xlWorkSheet.Cells[icell, 1].Font.Bold= boldFont;
                            icell +=1;
                            xlWorkSheet.Cells[icell, 1] = "Bohrernenndurchmesser";
                            xlWorkSheet.Cells[icell, 2] = "d0";
                            icell += 1;
                            // Adds the label row that the rebar branch of the data loop reserved
                            // for the alternative d0.
                            if (mvm.SelectedAnchor.Type_Rebar == true)
                            {
                                xlWorkSheet.Cells[icell, 1] = "alternat. Bohrernenndurchmesser";
                                xlWorkSheet.Cells[icell, 2] = "d0";
                                icell += 1;
                            }
                            // Heading row that the data loop skipped with its extra step; the two
                            // df rows beneath are indented under it.
                            xlWorkSheet.Cells[icell, 1] = "Durchgangsloch im anzuschließenden Bauteil";
                            icell += 1;
                            xlWorkSheet.Cells[icell, 1] = "Vorsteckmontage";
                            xlWorkSheet.Cells[icell, 1].InsertIndent(1);

                            xlWorkSheet.Cells[icell, 2] = "df";
                            icell += 1;
                            xlWorkSheet.Cells[icell, 1] = "Durchsteckmontage";
                            xlWorkSheet.Cells[icell, 1].InsertIndent(1);

                            xlWorkSheet.Cells[icell, 2] = "df";
                            icell += 1;
                            xlWorkSheet.Cells[icell, 1] = "Montagedrehmoment";
                            xlWorkSheet.Cells[icell, 2] = "Tinst";
                            icell += 1;
                            // Chooses two or one depth label rows, matching the two or one data
                            // rows written above for the same flag.
                            if (mvm.SelectedAnchor.Property_variableAnchorageDepth == true)
                            {
                                xlWorkSheet.Cells[icell, 1] = "minimale Verankerungstiefe (ggf. mit hef_EQ_min)";
                                xlWorkSheet.Cells[icell, 2] = "hef,min";
                                icell += 1;
                                xlWorkSheet.Cells[icell, 1] = "maximale Verankerungstiefe ";
                                xlWorkSheet.Cells[icell, 2] = "hef,max";
                                icell += 1;
                            }
                            else
                            {
                                xlWorkSheet.Cells[icell, 1] = "Verankerungstiefe";
                                xlWorkSheet.Cells[icell, 2] = "hef";
                                icell += 1;
                            }
                            if (mvm.SelectedAnchor.Property_variableAnchorageDepth == true) { xlWorkSheet.Cells[icell, 1] = "Bohrlochtiefe (für hef,min)"; }
                            else { xlWorkSheet.Cells[icell, 1] = "Bohrlochtiefe"; }
                            
                            xlWorkSheet.Cells[icell, 2] = "h0";
                            icell += 1;
                            // Label row for the h1 values, the last data row of the first block.
                            if (mvm.SelectedAnchor.Property_variableAnchorageDepth == true) { xlWorkSheet.Cells[icell, 1] = "Bohrlochtiefe (für hef,min)"; }
                            else { xlWorkSheet.Cells[icell, 1] = "Bohrlochtiefe"; }
                            
                            xlWorkSheet.Cells[icell, 2] = "h1";
                            icell +=1;


                            //Achsabstände Standardbelegung

                            MainWindow.mainViewModel.InputViewModel.DickehText = 1000; bool changedFont = false; icell += 1;
                          
                            // Just above, DickehText was set to 1000, changedFont cleared and one
                            // empty row inserted. Here the first entry of BetonZustandDataList is
                            // chosen, and these inputs stay set for the Zulassungswerte built in
                            // the next loop.
                            MainWindow.mainViewModel.InputViewModel.SelectedBetonZustand = AppStatics.BetonZustandDataList.ElementAt(0);



                            for (int iMat = nbegin; iMat < numOfTypes; iMat++)
                            {
                                // Rows relative to icell: heading, hmin, heading for cracked
                                // concrete, smin, cmin. Data starts one row below icell, and the
                                // double step skips the heading between hmin and smin.
                                icellm = icell + 1;
                                if (ivm.SelectedAnchorStrength is not null)
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, ivm.SelectedAnchorType.StahlSorten[s].AnkermaterialID, ivm.SelectedAnchorType.StahlSorten[s].Stahlfestigkeit[ii].StahlfestigkeitID, 0, ivm.SelectedAnchorType.StahlSorten[s].Stahlfestigkeit[ii].AnkerDimension[iMat].AnkerdimensionID, -1);
                                }
                                else if (ivm.SelectedKopfform is not null)
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, ivm.SelectedAnchorType.StahlSorten[s].AnkermaterialID, 0, ivm.SelectedAnchorType.StahlSorten[s].Kopfform[ii].KopfformID, ivm.SelectedAnchorType.StahlSorten[s].Kopfform[ii].AnkerDimension[iMat].AnkerdimensionID, -1);
                                }
                                else
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, ivm.SelectedAnchorType.StahlSorten[s].AnkermaterialID, 0, 0, ivm.SelectedAnchorType.StahlSorten[s].AnkerDimension[iMat].AnkerdimensionID, -1);

                                }

                                if (mvm.SelectedAnchor.Property_sizeMehrfach == true)
                                {
                                    // Uses Av_hmin_Std from the anchor built with the inputs set
                                    // above.
                                    xlWorkSheet.Cells[icellm, iMat + 3] = mvm.SelectedAnchor.Av_hmin_Std;
                                    icellm += 1;
                                    icellm += 1;

                                    xlWorkSheet.Cells[icellm, iMat + 3] = mvm.SelectedAnchor.Av_smin;
                                    icellm += 1;
                                    xlWorkSheet.Cells[icellm, iMat + 3] = mvm.SelectedAnchor.Av_cmin;
                                    icellm += 1;
                                    // Av_hmin_red above -1 in any qualifying dimension adds the
                                    // second table for the reduced thickness. A value of 0 still
                                    // triggers that table, whose loop then writes values only for
                                    // Av_hmin_red above 0.
                                    if (mvm.SelectedAnchor.Av_hmin_red > -1) { changedFont = true; }
                                }
                            }
                            // Labels are written after the data, from the same starting row, so
                            // heading, hmin, heading, smin and cmin meet the rows filled above.
                            xlWorkSheet.Cells[icell, 1] = "Rand- und Achsabstände für Mindestbauteildicke (hier Standardbauteildicke)";
                            xlWorkSheet.Cells[icell, 1].Font.Bold= boldFont;
                            icell +=1;
                            xlWorkSheet.Cells[icell, 1] = "Standardbauteildicke (ggf. für hef,min)";
                            xlWorkSheet.Cells[icell, 2] = "hmin";
                            icell += 1;
                            xlWorkSheet.Cells[icell, 1] = "gerissener Beton";
                            xlWorkSheet.Cells[icell, 1].Font.Bold = boldFont;
                            icell +=1;
                            xlWorkSheet.Cells[icell, 1] = "Minimaler Achsabstand";
                            xlWorkSheet.Cells[icell, 1].InsertIndent(1);
                            xlWorkSheet.Cells[icell, 2] = "smin";
                            icell +=1;
                            xlWorkSheet.Cells[icell, 1] = "Minimaler Randabstand";
                            xlWorkSheet.Cells[icell, 1].InsertIndent(1);
                            xlWorkSheet.Cells[icell, 2] = "cmin";
                            // The second increment leaves one empty row before the next table.
                            icell +=1;
                            icell += 1;

                            
                            // Switches to the second concrete state, with the thickness still at
                            // 1000, for the smin and cmin rows below.
                            MainWindow.mainViewModel.InputViewModel.SelectedBetonZustand = AppStatics.BetonZustandDataList.ElementAt(1);



                            for (int iMat = nbegin; iMat < numOfTypes; iMat++)
                            {

                                // Rows relative to icell: heading for uncracked concrete, smin,
                                // cmin; data starts one row below the heading.
                                icellm = icell + 1;
                               
                                if (ivm.SelectedAnchorStrength is not null)
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, ivm.SelectedAnchorType.StahlSorten[s].AnkermaterialID, ivm.SelectedAnchorType.StahlSorten[s].Stahlfestigkeit[ii].StahlfestigkeitID, 0, ivm.SelectedAnchorType.StahlSorten[s].Stahlfestigkeit[ii].AnkerDimension[iMat].AnkerdimensionID, -1);
                                }
                                else if (ivm.SelectedKopfform is not null)
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, ivm.SelectedAnchorType.StahlSorten[s].AnkermaterialID, 0, ivm.SelectedAnchorType.StahlSorten[s].Kopfform[ii].KopfformID, ivm.SelectedAnchorType.StahlSorten[s].Kopfform[ii].AnkerDimension[iMat].AnkerdimensionID, -1);
                                }
                                else
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, ivm.SelectedAnchorType.StahlSorten[s].AnkermaterialID, 0, 0, ivm.SelectedAnchorType.StahlSorten[s].AnkerDimension[iMat].AnkerdimensionID, -1);

                                }
                                
                                if (mvm.SelectedAnchor.Property_sizeMehrfach == true)
                                {
                                    xlWorkSheet.Cells[icellm, iMat + 3] = mvm.SelectedAnchor.Av_smin;
                                    icellm += 1;
                                    xlWorkSheet.Cells[icellm, iMat + 3] = mvm.SelectedAnchor.Av_cmin;
                                    icellm += 1;
                                }
                            }
                            // Heading row above the smin and cmin values just written.
                            xlWorkSheet.Cells[icell, 1] = "ungerissener Beton";
                            xlWorkSheet.Cells[icell, 1].Font.Bold = boldFont;
                            icell += 1;
                            xlWorkSheet.Cells[icell, 1] = "Minimaler Achsabstand";
                            xlWorkSheet.Cells[icell, 1].InsertIndent(1);
                            xlWorkSheet.Cells[icell, 2] = "smin";
                            icell += 1;
                            xlWorkSheet.Cells[icell, 1] = "Minimaler Randabstand";
                            xlWorkSheet.Cells[icell, 1].InsertIndent(1);
                            xlWorkSheet.Cells[icell, 2] = "cmin";
                            icell +=1;

                            //Zweite Betontabelle für die reduzierte Mindestbauteildicke
                            if (changedFont)
                            {
                                // Second table for the reduced thickness: DickehText 80 with the
                                // first concrete state, then the second, in the same layout as the
                                // standard table.
                                MainWindow.mainViewModel.InputViewModel.DickehText = 80;
                                icell += 1;
                                MainWindow.mainViewModel.InputViewModel.SelectedBetonZustand = AppStatics.BetonZustandDataList.ElementAt(0);

                                for (int iMat = nbegin; iMat < numOfTypes; iMat++)
                                {
                                    icellm = icell + 1;
                                    if (ivm.SelectedAnchorStrength is not null)
                                    {
                                        mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, ivm.SelectedAnchorType.StahlSorten[s].AnkermaterialID, ivm.SelectedAnchorType.StahlSorten[s].Stahlfestigkeit[ii].StahlfestigkeitID, 0, ivm.SelectedAnchorType.StahlSorten[s].Stahlfestigkeit[ii].AnkerDimension[iMat].AnkerdimensionID, -1);
                                    }
                                    else if (ivm.SelectedKopfform is not null)
                                    {
                                        mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, ivm.SelectedAnchorType.StahlSorten[s].AnkermaterialID, 0, ivm.SelectedAnchorType.StahlSorten[s].Kopfform[ii].KopfformID, ivm.SelectedAnchorType.StahlSorten[s].Kopfform[ii].AnkerDimension[iMat].AnkerdimensionID, -1);
                                    }
                                    else
                                    {
                                        mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, ivm.SelectedAnchorType.StahlSorten[s].AnkermaterialID, 0, 0, ivm.SelectedAnchorType.StahlSorten[s].AnkerDimension[iMat].AnkerdimensionID, -1);
                                    }

                                    // Only dimensions with a positive Av_hmin_red get values in
                                    // this part, so a dimension with 0 or -1 keeps an empty column
                                    // even though the table exists.
                                    if (mvm.SelectedAnchor.Property_sizeMehrfach == true && mvm.SelectedAnchor.Av_hmin_red > 0)
                                    {
                                        // Same row steps as the standard table: hmin, skipped
                                        // heading, smin, cmin.
                                        xlWorkSheet.Cells[icellm, iMat + 3] = mvm.SelectedAnchor.Av_hmin_red;
                                        icellm += 1;
                                        icellm += 1;
                                        xlWorkSheet.Cells[icellm, iMat + 3] = mvm.SelectedAnchor.Av_smin;
                                        icellm += 1;
                                        xlWorkSheet.Cells[icellm, iMat + 3] = mvm.SelectedAnchor.Av_cmin;
                                        icellm += 1;
                                    }
                                }
                                // Labels follow the same five-row layout as the standard table,
                                // with the reduced-thickness wording.
                                xlWorkSheet.Cells[icell, 1] = "Rand- und Achsabstände für Mindestbauteildicke (hier Mindestbauteildicke)";
                                xlWorkSheet.Cells[icell, 1].Font.Bold = boldFont;
                                icell += 1;
                                xlWorkSheet.Cells[icell, 1] = "Mindestbauteildicke (ggf. für hef,min)";
                                xlWorkSheet.Cells[icell, 2] = "hmin";
                                icell += 1;
                                xlWorkSheet.Cells[icell, 1] = "gerissener Beton";
                                xlWorkSheet.Cells[icell, 1].Font.Bold = boldFont;
                                icell += 1;
                                xlWorkSheet.Cells[icell, 1] = "Minimaler Achsabstand";
                                xlWorkSheet.Cells[icell, 1].InsertIndent(1);
                                xlWorkSheet.Cells[icell, 2] = "smin";
                                icell += 1;
                                xlWorkSheet.Cells[icell, 1] = "Minimaler Randabstand";
                                xlWorkSheet.Cells[icell, 1].InsertIndent(1);
                                xlWorkSheet.Cells[icell, 2] = "cmin";
                                icell += 1;
                                icell += 1;

                                // Uncracked part of the reduced table; the thickness stays at 80
                                // here.
                                MainWindow.mainViewModel.InputViewModel.SelectedBetonZustand = AppStatics.BetonZustandDataList.ElementAt(1);

                                for (int iMat = nbegin; iMat < numOfTypes; iMat++)
                                {
                                    icellm = icell + 1;
                                    if (ivm.SelectedAnchorStrength is not null)
                                    {
                                        mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, ivm.SelectedAnchorType.StahlSorten[s].AnkermaterialID, ivm.SelectedAnchorType.StahlSorten[s].Stahlfestigkeit[ii].StahlfestigkeitID, 0, ivm.SelectedAnchorType.StahlSorten[s].Stahlfestigkeit[ii].AnkerDimension[iMat].AnkerdimensionID, -1);
                                    }
                                    else if (ivm.SelectedKopfform is not null)
                                    {
                                        mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, ivm.SelectedAnchorType.StahlSorten[s].AnkermaterialID, 0, ivm.SelectedAnchorType.StahlSorten[s].Kopfform[ii].KopfformID, ivm.SelectedAnchorType.StahlSorten[s].Kopfform[ii].AnkerDimension[iMat].AnkerdimensionID, -1);
                                    }
                                    else
                                    {
                                        mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, ivm.SelectedAnchorType.StahlSorten[s].AnkermaterialID, 0, 0, ivm.SelectedAnchorType.StahlSorten[s].AnkerDimension[iMat].AnkerdimensionID, -1);
                                    }

                                    // Unlike the cracked part, these values are written for every
                                    // qualifying dimension, whatever its Av_hmin_red.
                                    if (mvm.SelectedAnchor.Property_sizeMehrfach == true)
                                    {
                                        xlWorkSheet.Cells[icellm, iMat + 3] = mvm.SelectedAnchor.Av_smin;
                                        icellm += 1;
                                        xlWorkSheet.Cells[icellm, iMat + 3] = mvm.SelectedAnchor.Av_cmin;
                                        icellm += 1;
                                    }
                                }
                                xlWorkSheet.Cells[icell, 1] = "ungerissener Beton";
                                xlWorkSheet.Cells[icell, 1].Font.Bold = boldFont;
                                icell += 1;
                                xlWorkSheet.Cells[icell, 1] = "Minimaler Achsabstand";
                                xlWorkSheet.Cells[icell, 1].InsertIndent(1);
                                xlWorkSheet.Cells[icell, 2] = "smin";
                                icell += 1;
                                xlWorkSheet.Cells[icell, 1] = "Minimaler Randabstand";
                                xlWorkSheet.Cells[icell, 1].InsertIndent(1);
                                xlWorkSheet.Cells[icell, 2] = "cmin";
                                icell += 1;
                            }
                            // Empty row before the resistance block.
                            icell += 1;

                            //Test, ob für C12/15 bis C16/20 ein eigener Widerstand ausgegeben werden muss
                            bool withReducedHmin = false;
                            // Each dimension is built twice, with Fck 16 and then Fck 20. A
                            // difference in Av_F0Rk for any dimension sets withReducedHmin for the
                            // whole sheet. Fck stays at 20 after this loop until the final
                            // restore, including during the fire block.
                            for (int iMat = nbegin; iMat < numOfTypes; iMat++)
                            {
                                // Rows relative to icell: size name, heading, F0Rk for Fck 16,
                                // F0Rk for Fck 20, gamma_M, scr, ccr, heading, M0Rk,s, gamma_Ms.
                                icellm = icell;
                                MainWindow.mainViewModel.InputViewModel.Fck = 16;
                                
                                
                                if (ivm.SelectedAnchorStrength is not null)
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, ivm.SelectedAnchorType.StahlSorten[s].AnkermaterialID, ivm.SelectedAnchorType.StahlSorten[s].Stahlfestigkeit[ii].StahlfestigkeitID, 0, ivm.SelectedAnchorType.StahlSorten[s].Stahlfestigkeit[ii].AnkerDimension[iMat].AnkerdimensionID, -1);
                                }
                                else if (ivm.SelectedKopfform is not null)
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, ivm.SelectedAnchorType.StahlSorten[s].AnkermaterialID, 0, ivm.SelectedAnchorType.StahlSorten[s].Kopfform[ii].KopfformID, ivm.SelectedAnchorType.StahlSorten[s].Kopfform[ii].AnkerDimension[iMat].AnkerdimensionID, -1);
                                }
                                else
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, ivm.SelectedAnchorType.StahlSorten[s].AnkermaterialID, 0, 0, ivm.SelectedAnchorType.StahlSorten[s].AnkerDimension[iMat].AnkerdimensionID, -1);
                                }
                                // Keeps the Fck 16 value before the rebuild replaces
                                // mvm.SelectedAnchor.
                                double Av_F0Rk_C16 = mvm.SelectedAnchor.Av_F0Rk;
                                MainWindow.mainViewModel.InputViewModel.Fck = 20;
                               
                                if (ivm.SelectedAnchorStrength is not null)
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, ivm.SelectedAnchorType.StahlSorten[s].AnkermaterialID, ivm.SelectedAnchorType.StahlSorten[s].Stahlfestigkeit[ii].StahlfestigkeitID, 0, ivm.SelectedAnchorType.StahlSorten[s].Stahlfestigkeit[ii].AnkerDimension[iMat].AnkerdimensionID, -1);
                                }
                                else if (ivm.SelectedKopfform is not null)
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, ivm.SelectedAnchorType.StahlSorten[s].AnkermaterialID, 0, ivm.SelectedAnchorType.StahlSorten[s].Kopfform[ii].KopfformID, ivm.SelectedAnchorType.StahlSorten[s].Kopfform[ii].AnkerDimension[iMat].AnkerdimensionID, -1);
                                }
                                else
                                {
                                    mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, ivm.SelectedAnchorType.StahlSorten[s].AnkermaterialID, 0, 0, ivm.SelectedAnchorType.StahlSorten[s].AnkerDimension[iMat].AnkerdimensionID, -1);
                                }
                                // Equals is an exact double comparison, so any difference, however
                                // small, counts.
                                if (Av_F0Rk_C16.Equals(mvm.SelectedAnchor.Av_F0Rk) == false) { withReducedHmin = true; }
                                
                                if (mvm.SelectedAnchor.Property_sizeMehrfach == true)
                                {
                                    if (ivm.SelectedAnchorStrength is not null)
                                    {
                                        xlWorkSheet.Cells[icellm, iMat + 3] = ivm.SelectedAnchorType.StahlSorten[s].Stahlfestigkeit[ii].AnkerDimension[iMat].Name;
                                    }
                                    else if (ivm.SelectedKopfform is not null)
                                    {
                                        xlWorkSheet.Cells[icellm, iMat + 3] = ivm.SelectedAnchorType.StahlSorten[s].Kopfform[ii].AnkerDimension[iMat].Name;
                                    }
                                    else
                                    {
                                        xlWorkSheet.Cells[icellm, iMat + 3] = ivm.SelectedAnchorType.StahlSorten[s].AnkerDimension[iMat].Name;

                                    }
                                    xlWorkSheet.Cells[icellm, iMat + 3].Font.Bold = boldFont;

                                    xlWorkSheet.Cells[icellm, iMat + 3].HorizontalAlignment = Excel.XlHAlign.xlHAlignRight;

                                    icellm += 1;
                                    icellm += 1;
                                   
                                    // The Fck 16 row is reserved for every dimension; if no
                                    // dimension shows a difference, that whole row is deleted
                                    // below.
                                    if (Av_F0Rk_C16 > 0) { xlWorkSheet.Cells[icellm, iMat + 3] = Av_F0Rk_C16; }
                                    icellm += 1;
                                    
                                    // The values from here on come from the build with Fck 20.
                                    xlWorkSheet.Cells[icellm, iMat + 3] = mvm.SelectedAnchor.Av_F0Rk;
                                    icellm += 1;
                                    xlWorkSheet.Cells[icellm, iMat + 3] = mvm.SelectedAnchor.Av_gammaM;
                                    icellm += 1;
                                    xlWorkSheet.Cells[icellm, iMat + 3] = mvm.SelectedAnchor.Av_scr;
                                    icellm += 1;
                                    xlWorkSheet.Cells[icellm, iMat + 3] = mvm.SelectedAnchor.Av_ccr;
                                    icellm += 1;
                                    // The second increment skips the heading row for steel failure
                                    // with lever arm.
                                    icellm += 1;
                                    xlWorkSheet.Cells[icellm, iMat + 3] = mvm.SelectedAnchor.Av_M0Rks;
                                    icellm += 1;
                                    xlWorkSheet.Cells[icellm, iMat + 3] = mvm.SelectedAnchor.Av_gammaMsM;
                                    icellm += 1;
                                }
                            }
                            xlWorkSheet.Cells[icell, 1] = "Dübelgröße";
                            xlWorkSheet.Cells[icell, 1].Font.Bold = boldFont;
                            icell += 1;
                            // Runs after all values are in place: deleting row icell + 1, the Fck
                            // 16 row, moves every later value up one row. Example with the block
                            // starting at row 30: row 32 is deleted, so the Fck 20 value moves
                            // from row 33 to row 32, where the C20/25 label goes next.
                            if (!withReducedHmin) { xlWorkSheet.Rows[icell + 1].Delete(); }
                            xlWorkSheet.Cells[icell, 1] = "Alle Lastrichtungen";
                            xlWorkSheet.Cells[icell, 1].Font.Bold = boldFont;
                            icell += 1;

                            
                            // Label for the Fck 16 row, written only when that row was kept.
                            if (withReducedHmin) { 
                                xlWorkSheet.Cells[icell, 1] = "Char. Widerstand C12/15 bis C16/20";
                                xlWorkSheet.Cells[icell, 1].InsertIndent(1);
                                xlWorkSheet.Cells[icell, 2] = "F0Rk";
                                
                                icell += 1; }
                            // Label for the Fck 20 values; it lands on the row directly after the
                            // heading or after the Fck 16 label.
                            xlWorkSheet.Cells[icell, 1] = "Char. Widerstand C20/25 bis C50/60";
                            xlWorkSheet.Cells[icell, 1].InsertIndent(1);
                            xlWorkSheet.Cells[icell, 2] = "F0Rk";

                            icell += 1;
                            xlWorkSheet.Cells[icell, 1] = "Teilsicherheitsbeiwert";
                            xlWorkSheet.Cells[icell, 1].InsertIndent(1);
                            xlWorkSheet.Cells[icell, 2] = "gamma_M";
                            icell += 1;
                            xlWorkSheet.Cells[icell, 1] = "Achsabstand";
                            xlWorkSheet.Cells[icell, 1].InsertIndent(1);
                            xlWorkSheet.Cells[icell, 2] = "scr";
                            icell += 1;
                            xlWorkSheet.Cells[icell, 1] = "Randabstand";
                            xlWorkSheet.Cells[icell, 1].InsertIndent(1);
                            xlWorkSheet.Cells[icell, 2] = "ccr";
                            icell += 1;
                            // Heading row that the data loop skipped with its double step before
                            // M0Rk,s.
                            xlWorkSheet.Cells[icell, 1] = "Stahlversagen mit Hebelarm - Querzug";
                            xlWorkSheet.Cells[icell, 1].Font.Bold = boldFont;
                            icell += 1;
                            xlWorkSheet.Cells[icell, 1] = "Char. Widerstand";
                            xlWorkSheet.Cells[icell, 1].InsertIndent(1);
                            xlWorkSheet.Cells[icell, 2] = "M0Rk,s";
                            icell += 1;
                            xlWorkSheet.Cells[icell, 1] = "Teilsicherheitsbeiwert";
                            xlWorkSheet.Cells[icell, 1].InsertIndent(1);
                            xlWorkSheet.Cells[icell, 2] = "gamma_Ms";
                            icell += 1;
                            icell += 1;

                            // Checks the fire flag of the last dimension built in the previous
                            // loop, which was built with Fck 20; whether the fire block appears
                            // depends on that dimension alone.
                            if (mvm.SelectedAnchor.Property_fire == true) //Brandwerte auslesen
                            {
                                for (int iMat = nbegin; iMat < numOfTypes; iMat++)
                                {
                                    // Rows relative to icell: title, size name, two headings, four
                                    // F0Rk,fi rows, two headings, four M0Rk,s,fi rows, scr,fi,
                                    // ccr,fi; data starts one row below the title.
                                    icellm = icell + 1;
                                    if (ivm.SelectedAnchorStrength is not null)
                                    {
                                        mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, ivm.SelectedAnchorType.StahlSorten[s].AnkermaterialID, ivm.SelectedAnchorType.StahlSorten[s].Stahlfestigkeit[ii].StahlfestigkeitID, 0, ivm.SelectedAnchorType.StahlSorten[s].Stahlfestigkeit[ii].AnkerDimension[iMat].AnkerdimensionID, -1);
                                    }
                                    else if (ivm.SelectedKopfform is not null)
                                    {
                                        mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, ivm.SelectedAnchorType.StahlSorten[s].AnkermaterialID, 0, ivm.SelectedAnchorType.StahlSorten[s].Kopfform[ii].KopfformID, ivm.SelectedAnchorType.StahlSorten[s].Kopfform[ii].AnkerDimension[iMat].AnkerdimensionID, -1);
                                    }
                                    else
                                    {
                                        mvm.SelectedAnchor = new Zulassungswerte(ivm.SelectedAnchorType.AnkerID, ivm.SelectedAnchorType.StahlSorten[s].AnkermaterialID, 0, 0, ivm.SelectedAnchorType.StahlSorten[s].AnkerDimension[iMat].AnkerdimensionID, -1);
                                    }

                                    if (mvm.SelectedAnchor.Property_sizeMehrfach == true)
                                    {
                                        if (ivm.SelectedAnchorStrength is not null)
                                        {
                                            xlWorkSheet.Cells[icellm, iMat + 3] = ivm.SelectedAnchorType.StahlSorten[s].Stahlfestigkeit[ii].AnkerDimension[iMat].Name;
                                        }
                                        else if (ivm.SelectedKopfform is not null)
                                        {
                                            xlWorkSheet.Cells[icellm, iMat + 3] = ivm.SelectedAnchorType.StahlSorten[s].Kopfform[ii].AnkerDimension[iMat].Name;
                                        }
                                        else
                                        {
                                            xlWorkSheet.Cells[icellm, iMat + 3] = ivm.SelectedAnchorType.StahlSorten[s].AnkerDimension[iMat].Name;
                                        }
                                        xlWorkSheet.Cells[icellm, iMat + 3].Font.Bold = boldFont;
                                        xlWorkSheet.Cells[icellm, iMat + 3].HorizontalAlignment = Excel.XlHAlign.xlHAlignRight;

                                        icellm += 1;
                                        icellm += 1;
                                        icellm += 1;

                                        // When not null, Av_F0Rkfi must hold at least four
                                        // entries, read in order R30, R60, R90, R120; when null
                                        // the four rows stay empty but are still stepped over.
                                        for (int iBR = 0; iBR < 4; iBR++)
                                        {
                                            if (mvm.SelectedAnchor.Av_F0Rkfi is not null) { xlWorkSheet.Cells[icellm, iMat + 3] = mvm.SelectedAnchor.Av_F0Rkfi[iBR]; }
                                            icellm += 1;
                                        }
                                        // The two steps skip the heading and the "Char.
                                        // Widerstand" row of the steel-failure part.
                                        icellm += 1;
                                        icellm += 1;
                                        for (int iBR = 0; iBR < 4; iBR++)
                                        {
                                            // Same rule for Av_M0Rksfi: four entries read in
                                            // order, or four empty rows when null.
                                            if (mvm.SelectedAnchor.Av_M0Rksfi is not null) { xlWorkSheet.Cells[icellm, iMat + 3] = mvm.SelectedAnchor.Av_M0Rksfi[iBR]; }
                                            icellm += 1;
                                        }
                                        xlWorkSheet.Cells[icellm, iMat + 3] = mvm.SelectedAnchor.Av_scrfi;
                                        icellm += 1;
                                        xlWorkSheet.Cells[icellm, iMat + 3] = mvm.SelectedAnchor.Av_ccrfi;
                                        icellm += 1;
                                    }
                                }

                                string strRE = "";
                                // Labels start at the same row as the data loop's icell, and the
                                // title takes that row, which is why the data began one row lower.
                                xlWorkSheet.Cells[icell, 1] = "Widerstände bei Brandeinwirkung";
                                xlWorkSheet.Cells[icell, 1].Font.Bold = boldFont;
                                icell += 1;
                                xlWorkSheet.Cells[icell, 1] = "Dübelgröße";
                                xlWorkSheet.Cells[icell, 1].Font.Bold = boldFont;
                                icell +=1;
                                xlWorkSheet.Cells[icell, 1] = "Für alle Lastrichtungen";
                                xlWorkSheet.Cells[icell, 1].Font.Bold = boldFont;

                                icell +=1;
                                xlWorkSheet.Cells[icell, 1] = "Char. Widerstand";
                                icell +=1;
                                
                                // The four label rows follow the index order 0 to 3 of the fire
                                // arrays: R30, R60, R90, R120.
                                for (int jBRD = 0; jBRD < 4; jBRD++)
                                {
                                    switch (jBRD)
                                    {
                                        case 0: strRE = "R30"; break;
                                        case 1: strRE = "R60"; break;
                                        case 2: strRE = "R90"; break;
                                        case 3: strRE = "R120"; break;
                                    }
                                    xlWorkSheet.Cells[icell, 1] = strRE;
                                    xlWorkSheet.Cells[icell, 1].InsertIndent(1);
                                    xlWorkSheet.Cells[icell, 2] = "F0Rk,fi";
                                    icell += 1;
                                }
                                xlWorkSheet.Cells[icell, 1] = "Stahlversagen - Querzug mit Hebelarm";
                                xlWorkSheet.Cells[icell, 1].Font.Bold = boldFont;
                                icell += 1;
                                xlWorkSheet.Cells[icell, 1] = "Char. Widerstand";
                                icell += 1;
                                
                                // Second set of the same four rows for M0Rk,s,fi, matching the
                                // second array loop above.
                                for (int jBRD2 = 0; jBRD2 < 4; jBRD2++)
                                {
                                    switch (jBRD2)
                                    {
                                        case 0: strRE = "R30"; break;
                                        case 1: strRE = "R60"; break;
                                        case 2: strRE = "R90"; break;
                                        case 3: strRE = "R120"; break;
                                    }
                                    xlWorkSheet.Cells[icell, 1] = strRE;
                                    xlWorkSheet.Cells[icell, 1].InsertIndent(1);
                                    xlWorkSheet.Cells[icell, 2] = "M0Rk,s,fi";
                                    icell += 1;
                                }
                                xlWorkSheet.Cells[icell, 1] = "Achsabstand";
                                xlWorkSheet.Cells[icell, 1].InsertIndent(1);
                                xlWorkSheet.Cells[icell, 2] = "scr,fi";
                                icell += 1;
                                xlWorkSheet.Cells[icell, 1] = "Randabstand";
                                xlWorkSheet.Cells[icell, 1].InsertIndent(1);
                                xlWorkSheet.Cells[icell, 2] = "ccr,fi";
                                icell += 1;

                            }
                            
                            // Adding a sheet after the last one makes it active, so the next kind
                            // writes into this fresh sheet; after the final kind it is left empty.
                            xlWorkBook.Sheets.Add(After: xlWorkBook.Sheets[xlWorkBook.Sheets.Count]);

                            // Simplifies to (iProdKurz + (ii + 1) / numOfKinds) * 100 /
                            // anzahlProdukte. Example: anzahlProdukte 4, iProdKurz 1, numOfKinds 2
                            // and ii 0 give (100 + 50) * 100 / 400 = 37.5.
                            double iProd1 = (iProdKurz * 100 + (ii + 1) * 100.0 / numOfKinds) *100 / (100*anzahlProdukte);
                            mw.setProgessbar(iProd1,4);
                        }
                        
                    }
                        // Counted after all kinds of the entry, so during the entry's own progress
                        // updates iProdKurz covers only earlier entries.
                        if (blSheetUsed == true)
                        {
                            iProdKurz += 1;
                        }
                }
                // When at least one sheet was written, the last sheet is the empty one added after
                // it and is deleted. With none written, the workbook's initial sheet stays and the
                // general sheet is placed before it.
                if (iProdKurz > 0) { xlWorkBook.Sheets[xlWorkBook.Sheets.Count].Delete(); }
                // The new first sheet becomes active and is picked up as the general sheet on the
                // next line.
                xlWorkBook.Sheets.Add(Before: xlWorkBook.Sheets[1]);
                
                Excel.Worksheet xlWorkSheetI = xlWorkBook.ActiveSheet;
                xlWorkSheetI.Name = "Allgemein";

                int ikurz = 1;

                xlWorkSheetI.Columns[1].ColumnWidth = 25;

                xlWorkSheetI.Cells[ikurz, 1] = "Nummer der Bewertung";
                // General values come from mvm.SelectedAnchor as left by the last build above;
                // they come from one anchor, not one per sheet.
                xlWorkSheetI.Cells[ikurz, 2] = mvm.SelectedAnchor.Av_Nummer; 
                ikurz += 1;
                xlWorkSheetI.Cells[ikurz, 1] = "EAD"; 
                xlWorkSheetI.Cells[ikurz, 2] = mvm.SelectedAnchor.Av_EAD; 
                ikurz += 1;

                // The link values are written as plain cell text.
                xlWorkSheetI.Cells[ikurz, 1] = "Link zur Bewertung de";
                xlWorkSheetI.Cells[ikurz, 2] = mvm.SelectedAnchor.Av_NummerUriMKTde; ikurz += 1;
                xlWorkSheetI.Cells[ikurz, 1] = "Link zur Bewertung en";
                xlWorkSheetI.Cells[ikurz, 2] = mvm.SelectedAnchor.Av_NummerUriMKTen; ikurz += 1;
                // Selecting the first sheet makes the general sheet the one shown when the saved
                // file is opened.
                xlWorkBook.Sheets[1].Select();


                // Excel stays hidden and under program control for the rest of the export.
                excelApp.Visible = false;
                excelApp.UserControl = false;

                // Only an existing file is checked: the dialog repeats until CanOpenFile succeeds,
                // so Execute waits here while another program keeps the file open.
                if (File.Exists(pathFile + fullFileName))
                {
                    while (CanOpenFile(pathFile + fullFileName)==false)
                    {
                        string messageBoxText = "Achtung";

                        CustomMessageBox.Show("Eine Excel-Datei für das gleich Produkt ist noch geöffnet! Bitte erst schließen und dann OK drücken!", messageBoxText, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    }                   
                }
                // Saved in .xlsx workbook format to the folder prepared at the start of Execute.
                xlWorkBook.SaveAs(@pathFile + fullFileName, Excel.XlFileFormat.xlOpenXMLWorkbook, Type.Missing, Type.Missing, false, false, Excel.XlSaveAsAccessMode.xlNoChange, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);

                // Closing and quitting end the COM session on the success path; the catch block
                // does the same on failure.
                xlWorkBook.Close(Type.Missing, Type.Missing, Type.Missing);
                excelApp.Quit();
            }
            catch (Exception e)
            {
                if (xlWorkBook != null)
                {
                    // Cleanup ignores its own errors so the message below is still shown; the
                    // workbook is closed without saving.
                    try { xlWorkBook.Close(false); } catch (Exception) { }
                }
                if (excelApp != null)
                {
                    try { excelApp.Quit(); } catch (Exception) { }
                }
                string messageBoxText = "Fehler";
                // The message includes the full exception text.
                CustomMessageBox.Show("Uuups. Das hat nicht geklappt: " + e, messageBoxText, MessageBoxButton.OK, MessageBoxImage.Hand);
            }


            // Reached after both success and error. The early returns above happen before any
            // input is changed, so they need no restore.
            MainWindow.mainViewModel.InputViewModel.SelectedBetonZustand = savedBetonZustand;
            MainWindow.mainViewModel.InputViewModel.DickehText = savedDickeh;
            MainWindow.mainViewModel.InputViewModel.Fck = savedFck;
            MainWindow.mainViewModel.LadevorgangAktiv = false;
            // Resets the progress bar for the next run.
            mw.setProgessbar(0,4);
        }
        /// <summary>
        /// File.Open with only a FileMode asks for read/write access with no sharing, so it fails
        /// while another process holds the file; any exception yields false, and the stream is
        /// closed at once.
        /// </summary>
        private bool CanOpenFile(string file)
        {
            try
            {
                using (Stream s = File.Open(file, FileMode.Open))
                {
                    return true;
                }

            }
            catch
            {
                return false;
            }
            
        }
        /// <summary>
        /// Moves filename to the front of RecentFiles and its folder to the front of RecentFolder,
        /// each capped at 8 entries, and stores the settings with data group 1. With addDatei false
        /// it only removes matching entries and saves.
        /// </summary>
        private void setRecentData(string filename, bool addDatei)
        {
            //Speicherort für Alt-Daten der letzen Bemessungen
            string str = System.IO.Path.GetDirectoryName(filename);

            mvm.AppTitle = mvm.AppTitle;
            //Zuletzt gewählte Daten entfernen
            if (mvm.RecentFiles[0].Dateiname.Contains("---")) { mvm.RecentFiles.RemoveAt(0); }     //Haken drin lassen, um ein Teil-String zu finden (sonst nicht)
            // Both lists must hold at least one entry, since index 0 is read directly; a first
            // entry whose text contains "---" is dropped.
            if (mvm.RecentFolder[0].Pfadname.Contains("---")) { mvm.RecentFolder.RemoveAt(0); }


            //Test, ob die Datei schon vorkommt  (sonst wird die Liste vergrößert)
            for (int i = 0; i < mvm.RecentFiles.Count(); i++)
            {
                // Contains is a substring test and only the first match is removed; for example,
                // with filename C:\A\x.xlsx an entry C:\A\x.xlsx.bak also matches.
                if (mvm.RecentFiles[i].Dateiname.Contains(filename)) { mvm.RecentFiles.RemoveAt(i); break; }
            }
            for (int i = 0; i < mvm.RecentFolder.Count(); i++)
            {
                // Same substring rule for folders: an entry C:\A\Sub contains C:\A, so it is
                // removed if it comes before the C:\A entry.
                if (mvm.RecentFolder[i].Pfadname.Contains(str)) { mvm.RecentFolder.RemoveAt(i); break; }
            }

            // With addDatei false the title and stored file name stay unchanged.
            if (addDatei == true)
            {
                // Inserting first and then removing the last entry keeps at most 8; for example, 8
                // entries become 9 and the oldest is dropped.
                mvm.RecentFiles.Insert(0, new Backend.Save.RecentData(filename, str, ""));
                if (mvm.RecentFiles.Count() > 8) { mvm.RecentFiles.Remove(mvm.RecentFiles.Last()); }


                // The folder list gets a new entry built from the same file name and directory,
                // with the same cap of 8.
                mvm.RecentFolder.Insert(0, new Backend.Save.RecentData(filename, str, ""));
                if (mvm.RecentFolder.Count() > 8) { mvm.RecentFolder.Remove(mvm.RecentFolder.Last()); }

                // The window title shows the full file path in brackets.
                mvm.AppTitle = "SELRANEX Anchor Design - [" + filename + "]";

                //Dateipfad und Name merken bzw. schreiben
                mvm.SLDateiName = filename;
                // DateiPfad and DateiName are split from the same path, e.g. C:\A\x.xlsx gives
                // C:\A and x.
                mvm.DateiPfad = Path.GetDirectoryName(filename);
                mvm.DateiName = Path.GetFileNameWithoutExtension(filename);

            }
            
            //Speicherort im Setting abzuspeichern
            int datenGruppe = 1;
            // Saves the user environment to the settings file with data group 1 whether or not an
            // entry was added.
            AnchorDesign.Backend.SaveLoad.Save_BenutzerUmgebung(MainWindow.settingsFile, datenGruppe);
        }

    }
}
