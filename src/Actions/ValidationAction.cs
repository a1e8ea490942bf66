/*
 * Exports the current anchor design to an Excel workbook through Office Interop, for validating
 * results outside the program. Execute works out the target folder, creating it if needed, then
 * writes an "Input" sheet and an "Output" sheet. The "Input" sheet holds the selected inputs,
 * loads and per-anchor forces, one label and value per row. The "Output" sheet holds the check
 * results at fixed rows. It then saves the workbook, closes Excel and writes a ".MAD" file with
 * the same base name through SaveLoad. The setRecentData helper reorders the recent-files and
 * recent-folders lists on the main view model and saves the user environment.
 */
using System;
using System.Windows.Input;
using AnchorDesign.Backend;
using Microsoft.Win32;
using System.Windows;
using AnchorDesign.View.ViewModels;
using System.Linq;
using AnchorDesign.View.Views.CustomMessageBox;
using System.IO;

namespace AnchorDesign.Actions
{
    /// <summary>
    /// WPF command that runs the export. It reads its state from the static
    /// MainWindow.mainViewModel and from the InputViewModel cached by the constructor. The command
    /// parameter is the target file name.
    /// </summary>
    public class ValidationAction : ICommand
    {
        public String fullFileName;
        public String pathName;

        /// <summary>
        /// Static, so every instance shares the same pair of view models. The most recent
        /// constructor call made while MainWindow.mainViewModel was set decides what Execute reads
        /// through ivm.
        /// </summary>
        private static MainViewModel mvm;
        private static InputViewModel ivm;

        /// <summary>
        /// The command is always enabled; an empty or missing file name is instead rejected at the
        /// start of Execute.
        /// </summary>
        public bool CanExecute(object parameter) { return true; }
        /// <summary>
        /// Required by ICommand; it never needs raising because CanExecute is constant.
        /// </summary>
        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// Caches the main and input view models in the static fields.
        /// </summary>
        public ValidationAction()
        {
            // If the main view model does not exist yet, the statics are left as they were. On a
            // first construction that means null, and any later Execute that reaches the sheet
            // writing depends on ivm having been set by some constructor call.
            if (MainWindow.mainViewModel == null) return;
            mvm = MainWindow.mainViewModel;
            ivm = mvm.InputViewModel;

        }
        /// <summary>
        /// Writes the workbook to the folder in ValidationDateiPfad, under the file name passed as
        /// parameter. It then saves the design state next to it. Any failure inside the Excel part
        /// is caught, Excel is shut down and the exception text is shown in a message box.
        /// </summary>
        public void Execute(object parameter)
        {
            // Precondition: the parameter must be a string. A null or empty string returns before
            // any folder or Excel work. A non-string parameter would fail the cast here, before
            // the try block.
            if (parameter == null || ((string)parameter) == "") return;

            // Declared outside the try so the catch block can still reach the Excel instance and
            // quit it after a failure.
            Microsoft.Office.Interop.Excel.Application excel = null;
            Microsoft.Office.Interop.Excel.Workbook excelworkBook;
            Microsoft.Office.Interop.Excel.Worksheet excelworkSheet;
            Microsoft.Office.Interop.Excel.Worksheet excelouSheet;

            string dateiFolder = "";
            string fileName = "";

            // An empty folder setting is rejected with an error message further down, and the
            // method returns before Excel is started.
            if (MainWindow.mainViewModel.ValidationDateiPfad != "")
            {
                // Both branches normalise the folder to end with a backslash, so that the plain
                // string concatenation with the file name later forms a valid path. For example,
                // "C:\out" becomes "C:\out\" and "C:\out\" is kept as is.
                if (System.IO.Directory.Exists(MainWindow.mainViewModel.ValidationDateiPfad))
                {
                    if (!MainWindow.mainViewModel.ValidationDateiPfad.EndsWith(@"\"))
                        dateiFolder = MainWindow.mainViewModel.ValidationDateiPfad + "\\";
                    else
                        dateiFolder = MainWindow.mainViewModel.ValidationDateiPfad;
                }
                else
                {
                    // A missing folder is created first. If creation throws, for example because
                    // the path is invalid or access is denied, the user sees an error and nothing
                    // is written.
                    try
                    {
                        // Directory.CreateDirectory also creates any missing parent folders.
                        System.IO.Directory.CreateDirectory(MainWindow.mainViewModel.ValidationDateiPfad);
                        if (!MainWindow.mainViewModel.ValidationDateiPfad.EndsWith(@"\"))
                            dateiFolder = MainWindow.mainViewModel.ValidationDateiPfad + "\\";
                        else
                            dateiFolder = MainWindow.mainViewModel.ValidationDateiPfad;
                    }
                    catch (Exception)
                    {
                        string captionString = "Fehler";
                        CustomMessageBox.Show("Der Dateipfad existiert nicht und konnte auch nicht angelegt werden.", captionString, MessageBoxButton.OK, MessageBoxImage.Error);
                        return;
                    }
                }
            }
            else
            {
                // Reached only when the folder setting is the empty string; an error box asks for
                // a path and the export stops.
                string captionString = "Fehler";
                CustomMessageBox.Show("Dateipfad angeben", captionString, MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            if (((string)parameter) != "")
            {
                // Ensures the workbook gets the .xlsx extension that matches the xlOpenXMLWorkbook
                // format used in SaveAs. For example, "Test1" becomes "Test1.xlsx", while
                // "Test1.xlsx" stays unchanged.
                fileName = (string)parameter;
                if (!fileName.EndsWith(".xlsx")) fileName += ".xlsx";
            }

            // Everything from starting Excel to writing the .MAD file is inside one try. A null
            // selection on the view model, a missing per-anchor result or a COM error all end in
            // the catch below.
            try
            {
                // Starts a new Excel process through COM; it must be quit explicitly, which
                // happens after SaveAs or in the catch block.
                excel = new Microsoft.Office.Interop.Excel.Application();
                excelworkBook = excel.Workbooks.Add("");
                // The first sheet of the new workbook becomes the "Input" sheet.
                excelworkSheet = (Microsoft.Office.Interop.Excel.Worksheet)excelworkBook.ActiveSheet;

                // Column 1 holds the row labels and is widened so they stay readable; column 2
                // holds the value and column 3 an optional readable name.
                excelworkSheet.Name = "Input";
                ((Microsoft.Office.Interop.Excel.Range)(excelworkSheet.Columns[1, Type.Missing])).ColumnWidth = 30;
                // i is the current row. Every block below writes its cells at row i and then
                // increments it, so each entry takes exactly one row in the order written here.
                int i = 1;
                excelworkSheet.Cells[i, 1] = "selectedBemessungsverfahrenID";
                excelworkSheet.Cells[i, 2] = ivm.SelectedBemessungsverfahren.Id;
                excelworkSheet.Cells[i, 3] = ivm.SelectedBemessungsverfahren.Name;
                i++;
                excelworkSheet.Cells[i, 1] = "ankerID";
                excelworkSheet.Cells[i, 2] = ivm.SelectedAnchorType.AnkerID;
                excelworkSheet.Cells[i, 3] = ivm.SelectedAnchorType.Name;
                i++;
                excelworkSheet.Cells[i, 1] = "ankermaterialID";
                excelworkSheet.Cells[i, 2] = ivm.SelectedAnchorMaterial.AnkermaterialID;
                excelworkSheet.Cells[i, 3] = ivm.SelectedAnchorMaterial.Name;
                i++;
                excelworkSheet.Cells[i, 1] = "stahlfestigkeitID";
                // Without a selected steel strength, the row still gets written, with -1 as the ID
                // and a fixed text. This keeps all following rows at the same positions.
                if (ivm.SelectedAnchorStrength == null)
                {
                    excelworkSheet.Cells[i, 2] = -1;
                    excelworkSheet.Cells[i, 3] = "ohne Stahlfestigkeit";
                    i++;
                }
                else
                {
                    excelworkSheet.Cells[i, 2] = ivm.SelectedAnchorStrength.StahlfestigkeitID;
                    excelworkSheet.Cells[i, 3] = ivm.SelectedAnchorStrength.Name;
                    i++;
                }
                // This row mixes sources: the value comes from the selected anchor on the main
                // view model, and the name from the dimension selected on the input view model.
                excelworkSheet.Cells[i, 1] = "av_MGewinde";
                excelworkSheet.Cells[i, 2] = MainWindow.mainViewModel.SelectedAnchor.Av_MGewinde;
                excelworkSheet.Cells[i, 3] = ivm.SelectedAnchorDimension.Name;
                i++;
                // Only a label and value are written here; column 3 stays empty.
                excelworkSheet.Cells[i, 1] = "Type_ChemicalAnchor";
                excelworkSheet.Cells[i, 2] = MainWindow.mainViewModel.SelectedAnchor.Type_ChemicalAnchor;
                i++;
                excelworkSheet.Cells[i, 1] = "hefText";
                excelworkSheet.Cells[i, 2] = ivm.HefText;
                i++;
                excelworkSheet.Cells[i, 1] = "selectedBetonzustand";
                excelworkSheet.Cells[i, 2] = ivm.SelectedBetonZustand.Id;
                excelworkSheet.Cells[i, 3] = ivm.SelectedBetonZustand.Name;
                i++;
                excelworkSheet.Cells[i, 1] = "selectedBetonfestigkeit";
                excelworkSheet.Cells[i, 2] = ivm.SelectedBetonfestigkeit.Id;
                excelworkSheet.Cells[i, 3] = ivm.SelectedBetonfestigkeit.Name;
                i++;
                excelworkSheet.Cells[i, 1] = "fckTextUser";
                excelworkSheet.Cells[i, 2] = ivm.FckTextboxText;
                i++;
                excelworkSheet.Cells[i, 1] = "RandCxMinusText";
                excelworkSheet.Cells[i, 2] = ivm.RandCxMinusText;
                i++;
                excelworkSheet.Cells[i, 1] = "RandCxPlusText";
                excelworkSheet.Cells[i, 2] = ivm.RandCxPlusText;
                i++;
                excelworkSheet.Cells[i, 1] = "RandCyPlusText";
                excelworkSheet.Cells[i, 2] = ivm.RandCyPlusText;
                i++;
                excelworkSheet.Cells[i, 1] = "RandCyMinusText";
                excelworkSheet.Cells[i, 2] = ivm.RandCyMinusText;
                i++;
                excelworkSheet.Cells[i, 1] = "anzahlRaender";
                excelworkSheet.Cells[i, 2] = ivm.AnzahlRaender;
                i++;
                excelworkSheet.Cells[i, 1] = "RandLinksChecked";
                excelworkSheet.Cells[i, 2] = ivm.RandLinksChecked;
                i++;
                excelworkSheet.Cells[i, 1] = "RandRechtsChecked";
                excelworkSheet.Cells[i, 2] = ivm.RandRechtsChecked;
                i++;
                excelworkSheet.Cells[i, 1] = "RandObenChecked";
                excelworkSheet.Cells[i, 2] = ivm.RandObenChecked;
                i++;
                excelworkSheet.Cells[i, 1] = "RandUntenChecked";
                excelworkSheet.Cells[i, 2] = ivm.RandUntenChecked;
                i++;
                excelworkSheet.Cells[i, 1] = "DickehText";
                excelworkSheet.Cells[i, 2] = ivm.DickehText;
                i++;
                excelworkSheet.Cells[i, 1] = "LangzeitText";
                excelworkSheet.Cells[i, 2] = ivm.LangzeitText;
                i++;
                excelworkSheet.Cells[i, 1] = "KurzzeitText";
                excelworkSheet.Cells[i, 2] = ivm.KurzzeitText;
                i++;
                // For the three anchor type IDs 91000, 92000 and 93000, the stored temperature
                // range index is written increased by one. For example, an index of 0 is written
                // as 1 for these types and as 0 for all others.
                if (MainWindow.mainViewModel.InputViewModel.SelectedAnchorType.AnkerID == 91000 || MainWindow.mainViewModel.InputViewModel.SelectedAnchorType.AnkerID == 92000 || MainWindow.mainViewModel.InputViewModel.SelectedAnchorType.AnkerID == 93000)
                {
                    excelworkSheet.Cells[i, 1] = "SelectedTempBereich";
                    excelworkSheet.Cells[i, 2] = MainWindow.mainViewModel.SelectedTempBereich + 1;
                    i++;
                }
                else
                {
                    excelworkSheet.Cells[i, 1] = "SelectedTempBereich";
                    excelworkSheet.Cells[i, 2] = MainWindow.mainViewModel.SelectedTempBereich;
                    i++;
                }
                // Column 3 of the drilling row is filled before its label and value. A Bohrertyp
                // other than 0, 1 or 2 leaves column 3 empty, but the row is still written and
                // counted.
                switch (MainWindow.mainViewModel.Bohrertyp)
                {
                    case 0:
                        excelworkSheet.Cells[i, 3] = "Hammerbohren";
                        break;
                    case 1:
                        excelworkSheet.Cells[i, 3] = "Diamantbohren";
                        break;
                    case 2:
                        excelworkSheet.Cells[i, 3] = "Saugbohren";
                        break;
                }
                excelworkSheet.Cells[i, 1] = "bohrertyp";
                excelworkSheet.Cells[i, 2] = MainWindow.mainViewModel.Bohrertyp;
                i++;
                // The readable cleaning text is written only for methods 0 and 1; any other value
                // leaves column 3 blank.
                switch (MainWindow.mainViewModel.SelectedAnchor.Av_ReingungsMethode)
                {
                    case 0:
                        excelworkSheet.Cells[i, 3] = "Reinigung mit Druckluft oder manuell";
                        break;
                    case 1:
                        excelworkSheet.Cells[i, 3] = "Reinigung nur mit Druckluft";
                        break;
                }
                excelworkSheet.Cells[i, 1] = "Reingung";
                excelworkSheet.Cells[i, 2] = MainWindow.mainViewModel.SelectedAnchor.Av_ReingungsMethode;
                i++;
                excelworkSheet.Cells[i, 1] = "selectedBohrlochartID";
                excelworkSheet.Cells[i, 2] = ivm.SelectedBohrlochart.Id;
                excelworkSheet.Cells[i, 3] = ivm.SelectedBohrlochart.Name;
                i++;
                excelworkSheet.Cells[i, 1] = "selectedMontageartID";
                excelworkSheet.Cells[i, 2] = ivm.SelectedMontageart.Id;
                excelworkSheet.Cells[i, 3] = ivm.SelectedMontageart.Name;
                i++;
                excelworkSheet.Cells[i, 1] = "SelectedSpaltbewehrungID";
                excelworkSheet.Cells[i, 2] = ivm.SelectedSpaltbewehrung.Id;
                excelworkSheet.Cells[i, 3] = ivm.SelectedSpaltbewehrung.Name;
                i++;
                excelworkSheet.Cells[i, 1] = "SelectedRandbewehrungID";
                excelworkSheet.Cells[i, 2] = ivm.SelectedRandbewehrung.Id;
                excelworkSheet.Cells[i, 3] = ivm.SelectedRandbewehrung.Name;
                i++;
                excelworkSheet.Cells[i, 1] = "SelectedFlaechenbewehrungID";
                excelworkSheet.Cells[i, 2] = ivm.SelectedFlaechenbewehrung.Id;
                excelworkSheet.Cells[i, 3] = ivm.SelectedFlaechenbewehrung.Name;
                i++;
                excelworkSheet.Cells[i, 1] = "BetondeckungText";
                excelworkSheet.Cells[i, 2] = ivm.BetondeckungText;
                i++;
                // The plate ID is written as it stands, and the switch maps known plate IDs to a
                // readable shape name in column 3. An ID not listed leaves that cell empty. Unlike
                // most rows, i is advanced after the switch rather than inside it.
                excelworkSheet.Cells[i, 1] = "SelectedAnkerPlatteID";
                excelworkSheet.Cells[i, 2] = ivm.SelectedAnkerPlatte.Id;
                switch (ivm.SelectedAnkerPlatte.Id)
                {
                    case 30000:
                        excelworkSheet.Cells[i, 3] = "ohne PLatte";
                        break;
                    case 10000:
                        excelworkSheet.Cells[i, 3] = "Rechteck";
                        break;
                    case 20000:
                        excelworkSheet.Cells[i, 3] = "Rund";
                        break;
                    case 40000:
                        excelworkSheet.Cells[i, 3] = "Dreieckig; Spitze unten";
                        break;
                    case 41000:
                        excelworkSheet.Cells[i, 3] = "Dreieckig; Spitze links";
                        break;
                    case 42000:
                        excelworkSheet.Cells[i, 3] = "Dreieckig; Spitze oben";
                        break;
                    case 43000:
                        excelworkSheet.Cells[i, 3] = "Dreieckig; Spitze rechts";
                        break;
                    case 50000:
                        excelworkSheet.Cells[i, 3] = "Raute";
                        break;
                    case 60000:
                        excelworkSheet.Cells[i, 3] = "Ringplatte";
                        break;
                }
                i++;
                // Column 3 receives the group's Picture value rather than a name.
                excelworkSheet.Cells[i, 1] = "selectedAnkergruppeId";
                excelworkSheet.Cells[i, 2] = ivm.SelectedAnkerGruppe.ID;
                excelworkSheet.Cells[i, 3] = ivm.SelectedAnkerGruppe.Picture;
                i++;
                excelworkSheet.Cells[i, 1] = "Ankeranzahl";
                // The anchor count is taken from the number of hole positions of the selected
                // group. For example, a group with four positions writes 4.
                excelworkSheet.Cells[i, 2] = ivm.SelectedAnkerGruppe.PosLoecher.Count();
                i++;
                excelworkSheet.Cells[i, 1] = "DimxText";
                excelworkSheet.Cells[i, 2] = ivm.DimxText;
                i++;
                excelworkSheet.Cells[i, 1] = "DimyText";
                excelworkSheet.Cells[i, 2] = ivm.DimyText;
                i++;
                excelworkSheet.Cells[i, 1] = "DimtText";
                excelworkSheet.Cells[i, 2] = ivm.DimtText;
                i++;
                // Joins the x spacings into one cell with "; " between entries. For example, the
                // spacings 100 and 150 give "100; 150". An empty list leaves an empty string, and
                // a single entry has no separator.
                string sx = "";
                for (int j = 0; j < ivm.Achsabstaende_sx.Count(); j++)
                {
                    if (j > 0)
                        sx += "; " + ivm.Achsabstaende_sx[j].ToString();
                    else
                        sx += ivm.Achsabstaende_sx[j].ToString();
                }
                excelworkSheet.Cells[i, 1] = "Achsabstaende_sx";
                excelworkSheet.Cells[i, 2] = sx;
                excelworkSheet.Cells[i, 3] = "links beginnend";
                i++;
                // Same joining for the y spacings; column 3 notes that the list starts at the top.
                string sy = "";
                for (int j = 0; j < ivm.Achsabstaende_sy.Count(); j++)
                {
                    if (j > 0)
                        sy += "; " + ivm.Achsabstaende_sy[j].ToString();
                    else
                        sy += ivm.Achsabstaende_sy[j].ToString();
                }
                excelworkSheet.Cells[i, 1] = "Achsabstaende_sy";
                excelworkSheet.Cells[i, 2] = sy;
                excelworkSheet.Cells[i, 3] = "oben beginnend";
                i++;

                // The labels from here on are plain descriptive texts rather than property names.
                excelworkSheet.Cells[i, 1] = "AnzAnker im Kreis";
                excelworkSheet.Cells[i, 2] = ivm.AnzAnker;
                i++;
                excelworkSheet.Cells[i, 1] = "Durchmesser des Ankerkreises";
                excelworkSheet.Cells[i, 2] = ivm.DurchmesserText;
                i++;
                excelworkSheet.Cells[i, 1] = "Verdrehwinkel";
                excelworkSheet.Cells[i, 2] = ivm.WinkelUser;
                excelworkSheet.Cells[i, 3] = "zur negativen x-Achse im Uhrzeigersinn";
                i++;
                // The arrangement is stored as an int and compared against the Ankeranordnung enum
                // values; an unmatched value leaves column 3 empty.
                excelworkSheet.Cells[i, 1] = "SelectedAnkeranordnung";
                excelworkSheet.Cells[i, 2] = ivm.SelectedAnkeranordnung;
                switch (ivm.SelectedAnkeranordnung)
                {
                    case (int)Ankeranordnung.Ankerposition:
                        excelworkSheet.Cells[i, 3] = "Ankerposition zentriert";
                        break;
                    case (int)Ankeranordnung.Ankerschwerpunkt:
                        excelworkSheet.Cells[i, 3] = "Ankerschwerpunkt zentriert";
                        break;
                    case (int)Ankeranordnung.Benutzerdefiniert:
                        excelworkSheet.Cells[i, 3] = "benutzerdefiniert";
                        break;
                }
                i++;

                excelworkSheet.Cells[i, 1] = "Rand_lxNegText";
                excelworkSheet.Cells[i, 2] = ivm.Rand_lxNegText;
                i++;
                excelworkSheet.Cells[i, 1] = "Rand_lxPosText";
                excelworkSheet.Cells[i, 2] = ivm.Rand_lxPosText;
                i++;
                excelworkSheet.Cells[i, 1] = "Rand_lyPosText";
                excelworkSheet.Cells[i, 2] = ivm.Rand_lyPosText;
                i++;
                excelworkSheet.Cells[i, 1] = "Rand_lyNegText";
                excelworkSheet.Cells[i, 2] = ivm.Rand_lyNegText;
                i++;

                // The rows from here to the load section copy checkbox states, text box contents
                // and hole dimensions unchanged. Bool values are written to the cells as they are.
                excelworkSheet.Cells[i, 1] = "DfUserChecked";
                excelworkSheet.Cells[i, 2] = ivm.DfUserChecked;
                i++;
                excelworkSheet.Cells[i, 1] = "DflUserChecked";
                excelworkSheet.Cells[i, 2] = ivm.DflUserChecked;
                i++;
                excelworkSheet.Cells[i, 1] = "DurchmesserRundloch";
                excelworkSheet.Cells[i, 2] = MainWindow.mainViewModel.DurchmesserRundloch;
                i++;
                excelworkSheet.Cells[i, 1] = "LaengeLangloch";
                excelworkSheet.Cells[i, 2] = MainWindow.mainViewModel.LaengeLangloch;
                i++;

                excelworkSheet.Cells[i, 1] = "GapRecChecked";
                excelworkSheet.Cells[i, 2] = ivm.GapRecChecked;
                i++;
                excelworkSheet.Cells[i, 1] = "GapFilledChecked";
                excelworkSheet.Cells[i, 2] = ivm.GapFilledChecked;
                i++;
                excelworkSheet.Cells[i, 1] = "GapNotFilledChecked";
                excelworkSheet.Cells[i, 2] = ivm.GapNotFilledChecked;
                i++;
                excelworkSheet.Cells[i, 1] = "GapFilled";
                excelworkSheet.Cells[i, 2] = ivm.GapFilled;
                i++;
                excelworkSheet.Cells[i, 1] = "GapLLfilled";
                excelworkSheet.Cells[i, 2] = ivm.GapLLfilled;
                i++;

                excelworkSheet.Cells[i, 1] = "MetallChecked";
                excelworkSheet.Cells[i, 2] = ivm.MetallChecked;
                i++;
                excelworkSheet.Cells[i, 1] = "NichtmetallChecked";
                excelworkSheet.Cells[i, 2] = ivm.NichtmetallChecked;
                i++;
                excelworkSheet.Cells[i, 1] = "SelectedSeismLeistungskatID";
                excelworkSheet.Cells[i, 2] = ivm.SelectedSeismLeistungskat.Id;
                excelworkSheet.Cells[i, 3] = ivm.SelectedSeismLeistungskat.Name;
                i++;
                excelworkSheet.Cells[i, 1] = "SelectedSeismVerschiebungID";
                excelworkSheet.Cells[i, 2] = ivm.SelectedSeismVerschiebung.Id;
                excelworkSheet.Cells[i, 3] = ivm.SelectedSeismVerschiebung.Name;
                i++;
                excelworkSheet.Cells[i, 1] = "DeltaNText";
                excelworkSheet.Cells[i, 2] = ivm.DeltaNText;
                i++;
                excelworkSheet.Cells[i, 1] = "DeltaVText";
                excelworkSheet.Cells[i, 2] = ivm.DeltaVText;
                i++;
                excelworkSheet.Cells[i, 1] = "SelectedFwsID";
                excelworkSheet.Cells[i, 2] = ivm.SelectedFws.Id;
                excelworkSheet.Cells[i, 3] = ivm.SelectedFws.Name;
                i++;
                excelworkSheet.Cells[i, 1] = "SelectedBrandEinseitigID";
                excelworkSheet.Cells[i, 2] = ivm.SelectedBrandEinseitig.Id;
                excelworkSheet.Cells[i, 3] = ivm.SelectedBrandEinseitig.Name;
                i++;
                excelworkSheet.Cells[i, 1] = "ExzentricXText";
                excelworkSheet.Cells[i, 2] = ivm.ExzentricXText;
                i++;
                excelworkSheet.Cells[i, 1] = "ExzentricYText";
                excelworkSheet.Cells[i, 2] = ivm.ExzentricYText;
                i++;
                excelworkSheet.Cells[i, 1] = "Years100ButtonChecked";
                excelworkSheet.Cells[i, 2] = ivm.Jahre100ButtonChecked;
                i++;
                // Column 3 joins the two translated name parts of the selected spacer mounting
                // item with a space.
                excelworkSheet.Cells[i, 1] = "AbstandsmontageSelectedItemID";
                excelworkSheet.Cells[i, 2] = ivm.AbstandsmontageSelectedItem.ID;
                excelworkSheet.Cells[i, 3] = ivm.AbstandsmontageSelectedItem.Name1uebersetzt + " " + ivm.AbstandsmontageSelectedItem.Name2uebersetzt;
                i++;
                excelworkSheet.Cells[i, 1] = "Bedingung6223Checked";
                excelworkSheet.Cells[i, 2] = ivm.Bedingung6223Checked;
                i++;
                excelworkSheet.Cells[i, 1] = "MoertelFestigkeitText";
                excelworkSheet.Cells[i, 2] = ivm.MoertelFestigkeitText;
                i++;
                excelworkSheet.Cells[i, 1] = "AbstandEText";
                excelworkSheet.Cells[i, 2] = ivm.AbstandEText;
                i++;
                excelworkSheet.Cells[i, 1] = "AlphaText";
                excelworkSheet.Cells[i, 2] = ivm.AlphaText;
                i++;

                //Einwirkungen
                excelworkSheet.Cells[i, 1] = "Nzd";
                // The load values of the currently selected load case start here. Each is written
                // to column 2 under its name in column 1.
                excelworkSheet.Cells[i, 2] = ivm.SelectedEinwirkungen.Nzd;
                i++;
                excelworkSheet.Cells[i, 1] = "Vxd";
                excelworkSheet.Cells[i, 2] = ivm.SelectedEinwirkungen.Vxd;
                i++;
                excelworkSheet.Cells[i, 1] = "Vyd";
                excelworkSheet.Cells[i, 2] = ivm.SelectedEinwirkungen.Vyd;
                i++;
                excelworkSheet.Cells[i, 1] = "Mzd";
                excelworkSheet.Cells[i, 2] = ivm.SelectedEinwirkungen.Mzd;
                i++;
                excelworkSheet.Cells[i, 1] = "Mxd";
                excelworkSheet.Cells[i, 2] = ivm.SelectedEinwirkungen.Mxd;
                i++;
                excelworkSheet.Cells[i, 1] = "Myd";
                excelworkSheet.Cells[i, 2] = ivm.SelectedEinwirkungen.Myd;
                i++;
                excelworkSheet.Cells[i, 1] = "AlphaSus";
                excelworkSheet.Cells[i, 2] = ivm.SelectedEinwirkungen.AlphaSus;
                i++;
                // Both the load type and the anchor force method write their ID in column 2 and
                // their name in column 3.
                excelworkSheet.Cells[i, 1] = "Art der Einwirkung";
                excelworkSheet.Cells[i, 2] = ivm.SelectedEinwirkungen.SelectedEinwirkung.Id;
                excelworkSheet.Cells[i, 3] = ivm.SelectedEinwirkungen.SelectedEinwirkung.Name;
                i++;
                excelworkSheet.Cells[i, 1] = "Ermittlung der Ankerkräfte";
                excelworkSheet.Cells[i, 2] = ivm.SelectedEinwirkungen.SelectedEinwirkungAnker.Id;
                excelworkSheet.Cells[i, 3] = ivm.SelectedEinwirkungen.SelectedEinwirkungAnker.Name;
                i++;
                // This value is read from the result object of the selected load case.
                excelworkSheet.Cells[i, 1] = "DistanzZugDruckpunkt";
                excelworkSheet.Cells[i, 2] = ivm.SelectedEinwirkungen.Ergebnis.DistanzZugDruckpunkt;
                i++;
                //Einwirkungskombinationen für ausgewähltes Lastfall

                for (int j = 0; j < MainWindow.mainViewModel.DuebelListe.Count(); j++)
                {
                    // The loop runs once per anchor in DuebelListe and adds five rows each: a
                    // header row with the anchor number, then Nzd, Vxd, Vyd and Vresd. These
                    // forces come from GetEinwirkungDuebelByID for the selected load case's Id, so
                    // three anchors add fifteen rows. ElementAt is evaluated again for every cell.
                    excelworkSheet.Cells[i, 1] = "Schnittkräfte an Dübel Nr. ";
                    excelworkSheet.Cells[i, 2] = MainWindow.mainViewModel.DuebelListe.ElementAt(j).DuebelNummer;
                    i++;
                    excelworkSheet.Cells[i, 1] = "Nzd";
                    excelworkSheet.Cells[i, 2] = MainWindow.mainViewModel.DuebelListe.ElementAt(j).GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id).Nzd;
                    i++;
                    excelworkSheet.Cells[i, 1] = "Vxd";
                    excelworkSheet.Cells[i, 2] = MainWindow.mainViewModel.DuebelListe.ElementAt(j).GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id).Vxd;
                    i++;
                    excelworkSheet.Cells[i, 1] = "Vyd";
                    excelworkSheet.Cells[i, 2] = MainWindow.mainViewModel.DuebelListe.ElementAt(j).GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id).Vyd;
                    i++;
                    excelworkSheet.Cells[i, 1] = "Vresd";
                    excelworkSheet.Cells[i, 2] = MainWindow.mainViewModel.DuebelListe.ElementAt(j).GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id).Vresd;
                    i++;
                }
                //end Einwirkungskombinationen für ausgewähltes Lastfall

                excelouSheet = (Microsoft.Office.Interop.Excel.Worksheet)excelworkBook.Sheets.Add(Type.Missing, excelworkSheet, Type.Missing, Type.Missing);
                // Sheets.Add with the Input sheet as its "After" argument places the new "Output"
                // sheet directly behind "Input".
                excelouSheet.Name = "Output";
                ((Microsoft.Office.Interop.Excel.Range)(excelouSheet.Columns[1, Type.Missing])).ColumnWidth = 30;

                //SUMMARY

                i = 1;
                //Sums
                excelouSheet.Cells[i, 1] = "Hinweise oder Fehler vorhanden?";
                // Row 1 is a summary flag. It says "ja" when either the error list or the message
                // list has entries, and points the reader to row 75, where the error block begins.
                if (MainWindow.mainViewModel.FehlerListe.Count() > 0 || MainWindow.mainViewModel.MeldungenListe.Count() > 0)
                {
                    excelouSheet.Cells[i, 2] = "ja";
                    excelouSheet.Cells[i, 3] = "siehe Zeile 75";
                }
                else
                {
                    excelouSheet.Cells[i, 2] = "nein";
                }
                i++;
                // Check results are written only when the selected load case has a StatusLF below
                // 20; otherwise the sheet goes straight to the assembly data at row 62.
                if (MainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen.StatusLF < 20)
                {
                    //Zugversagen - Sums
                    if (ivm.SelectedEinwirkungen.Ergebnis.ZugkraefteVorhanden)
                    {
                        // The tension block starts at row 2. Whether the chemical-anchor branch or
                        // the pull-out branch runs, and whether real values or placeholders are
                        // written, it always uses the same number of rows. It therefore ends at
                        // row 22, before the shear block's fixed start at row 28.
                        excelouSheet.Cells[i, 1] = "Zugbeanspruchung";
                        excelouSheet.Cells[i, 1].Font.Bold = true;
                        i++;
                        excelouSheet.Cells[i, 1] = "Stahlversagen";
                        excelouSheet.Cells[i, 1].Font.Bold = true;
                        i++;
                        excelouSheet.Cells[i, 1] = "NhEd";
                        excelouSheet.Cells[i, 2] = ivm.SelectedEinwirkungen.Ergebnis.MaxZuglast;
                        i++;
                        excelouSheet.Cells[i, 1] = "NRds";
                        excelouSheet.Cells[i, 2] = ivm.SelectedEinwirkungen.Ergebnis.NRds;
                        i++;
                        excelouSheet.Cells[i, 1] = "StatusNds";
                        excelouSheet.Cells[i, 2] = ivm.SelectedEinwirkungen.Ergebnis.StatusNds;
                        i++;
                        excelouSheet.Cells[i, 1] = "Betonausbruch";
                        excelouSheet.Cells[i, 1].Font.Bold = true;
                        i++;
                        excelouSheet.Cells[i, 1] = "NgEd";
                        excelouSheet.Cells[i, 2] = ivm.SelectedEinwirkungen.Ergebnis.MassgBetonausbruchGesamt.FgEd;
                        i++;
                        excelouSheet.Cells[i, 1] = "NRdc";
                        excelouSheet.Cells[i, 2] = ivm.SelectedEinwirkungen.Ergebnis.MassgBetonausbruchGesamt.FRd;
                        i++;
                        excelouSheet.Cells[i, 1] = "StatusNdc";
                        excelouSheet.Cells[i, 2] = ivm.SelectedEinwirkungen.Ergebnis.MassgBetonausbruchGesamt.StatusFd;
                        i++;

                        // Chemical anchors report the combined pull-out and concrete cone result,
                        // while other anchors report pure pull-out. Both variants take a header
                        // row and three rows.
                        if (MainWindow.mainViewModel.SelectedAnchor.Type_ChemicalAnchor)
                        {
                            excelouSheet.Cells[i, 1] = "Kombiniertes Versagen durch Herausziehen und Betonausbruch";
                            excelouSheet.Cells[i, 1].Font.Bold = true;
                            i++;
                            excelouSheet.Cells[i, 1] = "NhEd";
                            excelouSheet.Cells[i, 2] = ivm.SelectedEinwirkungen.Ergebnis.MassgKombBetonausbruchGesamt.FEd;
                            i++;
                            excelouSheet.Cells[i, 1] = "NRdp";
                            excelouSheet.Cells[i, 2] = ivm.SelectedEinwirkungen.Ergebnis.MassgKombBetonausbruchGesamt.FRd;
                            i++;
                            excelouSheet.Cells[i, 1] = "StatusNdp";
                            excelouSheet.Cells[i, 2] = ivm.SelectedEinwirkungen.Ergebnis.MassgKombBetonausbruchGesamt.StatusFd;
                            i++;
                        }
                        else
                        {
                            excelouSheet.Cells[i, 1] = "Herausziehen";
                            excelouSheet.Cells[i, 1].Font.Bold = true;
                            i++;
                            // Pull-out values are written only when StatusNdp is positive.
                            // Otherwise the labels are written with empty value cells, so the row
                            // layout stays the same.
                            if (ivm.SelectedEinwirkungen.Ergebnis.StatusNdp > 0)
                            {
                                excelouSheet.Cells[i, 1] = "NhEd";
                                excelouSheet.Cells[i, 2] = ivm.SelectedEinwirkungen.Ergebnis.MaxZuglast;
                                i++;
                                excelouSheet.Cells[i, 1] = "NRdp";
                                excelouSheet.Cells[i, 2] = ivm.SelectedEinwirkungen.Ergebnis.NRdp;
                                i++;
                                excelouSheet.Cells[i, 1] = "StatusNdp";
                                excelouSheet.Cells[i, 2] = ivm.SelectedEinwirkungen.Ergebnis.StatusNdp;
                                i++;
                            }
                            else
                            {
                                excelouSheet.Cells[i, 1] = "NhEd";
                                i++;
                                excelouSheet.Cells[i, 1] = "NRdp";
                                i++;
                                excelouSheet.Cells[i, 1] = "StatusNdp";
                                i++;
                            }
                        }
                        excelouSheet.Cells[i, 1] = "Spalten1";
                        excelouSheet.Cells[i, 1].Font.Bold = true;
                        i++;
                        // The first splitting result is written only if it exists and its status
                        // is positive; otherwise the three label rows are written with no values.
                        if (ivm.SelectedEinwirkungen.Ergebnis.MassgSpalten1_hef != null && ivm.SelectedEinwirkungen.Ergebnis.MassgSpalten1_hef.StatusFd > 0)
                        {
                            excelouSheet.Cells[i, 1] = "NgEd";
                            excelouSheet.Cells[i, 2] = ivm.SelectedEinwirkungen.Ergebnis.MassgSpalten1_hef.FgEd;
                            i++;
                            excelouSheet.Cells[i, 1] = "NRdsp";
                            excelouSheet.Cells[i, 2] = ivm.SelectedEinwirkungen.Ergebnis.MassgSpalten1_hef.FRd;
                            i++;
                            excelouSheet.Cells[i, 1] = "StatusNdsp";
                            excelouSheet.Cells[i, 2] = ivm.SelectedEinwirkungen.Ergebnis.MassgSpalten1_hef.StatusFd;
                            i++;
                        }
                        else
                        {
                            excelouSheet.Cells[i, 1] = "NgEd";
                            i++;
                            excelouSheet.Cells[i, 1] = "NRdsp";
                            i++;
                            excelouSheet.Cells[i, 1] = "StatusNdsp";
                            i++;
                        }
                        excelouSheet.Cells[i, 1] = "Spalten2";
                        excelouSheet.Cells[i, 1].Font.Bold = true;
                        i++;
                        // The second splitting result follows the same rules as the first.
                        if (ivm.SelectedEinwirkungen.Ergebnis.MassgSpalten2_hef != null && ivm.SelectedEinwirkungen.Ergebnis.MassgSpalten2_hef.StatusFd > 0)
                        {
                            // It is also written only when its status differs from the first
                            // splitting result, or when that first result is null. With equal
                            // statuses, for example both 0.8, the figures appear once under
                            // Spalten1 and the Spalten2 rows stay empty.
                            if (ivm.SelectedEinwirkungen.Ergebnis.MassgSpalten1_hef == null || !ivm.SelectedEinwirkungen.Ergebnis.MassgSpalten2_hef.StatusFd.Equals(ivm.SelectedEinwirkungen.Ergebnis.MassgSpalten1_hef.StatusFd))
                            {
                                excelouSheet.Cells[i, 1] = "NgEd";
                                excelouSheet.Cells[i, 2] = ivm.SelectedEinwirkungen.Ergebnis.MassgSpalten2_hef.FgEd;
                                i++;
                                excelouSheet.Cells[i, 1] = "NRdsp";
                                excelouSheet.Cells[i, 2] = ivm.SelectedEinwirkungen.Ergebnis.MassgSpalten2_hef.FRd;
                                i++;
                                excelouSheet.Cells[i, 1] = "StatusNdsp";
                                excelouSheet.Cells[i, 2] = ivm.SelectedEinwirkungen.Ergebnis.MassgSpalten2_hef.StatusFd;
                                i++;
                            }
                            else
                            {
                                excelouSheet.Cells[i, 1] = "NgEd";
                                i++;
                                excelouSheet.Cells[i, 1] = "NRdsp";
                                i++;
                                excelouSheet.Cells[i, 1] = "StatusNdsp";
                                i++;
                            }
                        }
                        else
                        {
                            excelouSheet.Cells[i, 1] = "NgEd";
                            i++;
                            excelouSheet.Cells[i, 1] = "NRdsp";
                            i++;
                            excelouSheet.Cells[i, 1] = "StatusNdsp";
                            i++;
                        }
                    }
                    //Querversagen - Sums
                    if (ivm.SelectedEinwirkungen.Ergebnis.QuerkraefteVorhanden)
                    {
                        // The shear block always starts at row 28, whether or not the tension
                        // block was written. This keeps every shear value at the same cell for
                        // comparison. The block uses rows 28 to 47.
                        i = 28;
                        excelouSheet.Cells[i, 1] = "Querbeanspruchung";
                        excelouSheet.Cells[i, 1].Font.Bold = true;
                        i++;
                        excelouSheet.Cells[i, 1] = "Stahlversagen ohne Hebelarm";
                        excelouSheet.Cells[i, 1].Font.Bold = true;
                        i++;
                        excelouSheet.Cells[i, 1] = "VhEd";
                        excelouSheet.Cells[i, 2] = ivm.SelectedEinwirkungen.Ergebnis.MaxQuerlast;
                        i++;
                        excelouSheet.Cells[i, 1] = "VRds";
                        excelouSheet.Cells[i, 2] = ivm.SelectedEinwirkungen.Ergebnis.VRds;
                        i++;
                        excelouSheet.Cells[i, 1] = "StatusVds";
                        excelouSheet.Cells[i, 2] = ivm.SelectedEinwirkungen.Ergebnis.StatusVds;
                        i++;
                        excelouSheet.Cells[i, 1] = "Stahlversagen mit Hebelarm";
                        excelouSheet.Cells[i, 1].Font.Bold = true;
                        i++;
                        excelouSheet.Cells[i, 1] = "VhEd";
                        // The three rows for steel failure with a lever arm always get their
                        // labels; their values are filled only when StatusVdsM is positive.
                        if (ivm.SelectedEinwirkungen.Ergebnis.StatusVdsM > 0)
                        {
                            excelouSheet.Cells[i, 2] = ivm.SelectedEinwirkungen.Ergebnis.VresM;
                        }
                        i++;
                        excelouSheet.Cells[i, 1] = "VRdsM";
                        if (ivm.SelectedEinwirkungen.Ergebnis.StatusVdsM > 0)
                        {
                            excelouSheet.Cells[i, 2] = ivm.SelectedEinwirkungen.Ergebnis.VRdsM;
                        }
                        i++;
                        excelouSheet.Cells[i, 1] = "StatusVdsM";
                        if (ivm.SelectedEinwirkungen.Ergebnis.StatusVdsM > 0)
                        {
                            excelouSheet.Cells[i, 2] = ivm.SelectedEinwirkungen.Ergebnis.StatusVdsM;
                        }
                        i++;
                        excelouSheet.Cells[i, 1] = "Pryout - maßgebend";
                        excelouSheet.Cells[i, 1].Font.Bold = true;
                        i++;
                        // The characteristic concrete pryout resistance is always written. The
                        // pull-out value on the next row is written only for chemical anchors, and
                        // otherwise the labelled row stays empty.
                        excelouSheet.Cells[i, 1] = "NRkc";
                        excelouSheet.Cells[i, 2] = ivm.SelectedEinwirkungen.Ergebnis.MassgPryoutBetonausbruchGesamt.FRk;
                        i++;
                        if (MainWindow.mainViewModel.SelectedAnchor.Type_ChemicalAnchor)
                        {
                            excelouSheet.Cells[i, 1] = "NRkp";
                            excelouSheet.Cells[i, 2] = ivm.SelectedEinwirkungen.Ergebnis.MassgPryoutHerausziehenGesamt.FRk;
                            i++;
                        }
                        else
                        {
                            excelouSheet.Cells[i, 1] = "NRkp";
                            i++;
                        }
                        // Only one pryout variant is written: the concrete-cone one when the
                        // result's failure type equals Versagenstyp.Betonausbruch, otherwise the
                        // pull-out one. Both take four rows, so the rows below do not move.
                        if (ivm.SelectedEinwirkungen.Ergebnis.Versagenstyp == (int)Versagenstyp.Betonausbruch)
                        {
                            excelouSheet.Cells[i, 1] = "Pryout - Betonausbruch";
                            excelouSheet.Cells[i, 1].Font.Bold = true;
                            i++;
                            excelouSheet.Cells[i, 1] = "VgEd";
                            // The design action is rounded to four decimals before writing; for
                            // example, 1.234567 becomes 1.2346.
                            excelouSheet.Cells[i, 2] = Math.Round(ivm.SelectedEinwirkungen.Ergebnis.MassgPryoutBetonausbruchGesamt.FgEd, 4);
                            i++;
                            excelouSheet.Cells[i, 1] = "VRdcp";
                            excelouSheet.Cells[i, 2] = ivm.SelectedEinwirkungen.Ergebnis.MassgPryoutBetonausbruchGesamt.FRd;
                            i++;
                            excelouSheet.Cells[i, 1] = "StatusVRdcp";
                            excelouSheet.Cells[i, 2] = ivm.SelectedEinwirkungen.Ergebnis.MassgPryoutBetonausbruchGesamt.StatusFd;
                            i++;
                        }
                        else
                        {
                            excelouSheet.Cells[i, 1] = "Pryout - Herausziehen";
                            excelouSheet.Cells[i, 1].Font.Bold = true;
                            i++;
                            excelouSheet.Cells[i, 1] = "VgEd";
                            excelouSheet.Cells[i, 2] = Math.Round(ivm.SelectedEinwirkungen.Ergebnis.MassgPryoutHerausziehenGesamt.FEd, 4);
                            i++;
                            excelouSheet.Cells[i, 1] = "VRdcp";
                            excelouSheet.Cells[i, 2] = ivm.SelectedEinwirkungen.Ergebnis.MassgPryoutHerausziehenGesamt.FRd;
                            i++;
                            excelouSheet.Cells[i, 1] = "StatusVRdcp";
                            excelouSheet.Cells[i, 2] = ivm.SelectedEinwirkungen.Ergebnis.MassgPryoutHerausziehenGesamt.StatusFd;
                            i++;
                        }
                        excelouSheet.Cells[i, 1] = "Betonkantenbruch";
                        excelouSheet.Cells[i, 1].Font.Bold = true;
                        i++;
                        excelouSheet.Cells[i, 1] = "VgEd";
                        // Edge failure values appear only when the governing edge result has a
                        // positive status; the labels are written in every case.
                        if (ivm.SelectedEinwirkungen.Ergebnis.MassgBetonkantenbruchGesamt.StatusFd > 0)
                        {
                            excelouSheet.Cells[i, 2] = Math.Round(ivm.SelectedEinwirkungen.Ergebnis.MassgBetonkantenbruchGesamt.FgEd, 4);
                        }
                        i++;
                        excelouSheet.Cells[i, 1] = "VRdc";
                        if (ivm.SelectedEinwirkungen.Ergebnis.MassgBetonkantenbruchGesamt.StatusFd > 0)
                        {
                            excelouSheet.Cells[i, 2] = ivm.SelectedEinwirkungen.Ergebnis.MassgBetonkantenbruchGesamt.FRd;
                        }
                        i++;
                        excelouSheet.Cells[i, 1] = "StatusVRdc";
                        if (ivm.SelectedEinwirkungen.Ergebnis.MassgBetonkantenbruchGesamt.StatusFd > 0)
                        {
                            excelouSheet.Cells[i, 2] = ivm.SelectedEinwirkungen.Ergebnis.MassgBetonkantenbruchGesamt.StatusFd;
                        }
                        i++;
                    }

                    //Interaktion - Sums
                    if (ivm.SelectedEinwirkungen.Ergebnis.ZugkraefteVorhanden && ivm.SelectedEinwirkungen.Ergebnis.QuerkraefteVorhanden)
                    {
                        // The interaction block, used only when both tension and shear forces
                        // exist, always starts at row 52 and uses rows 52 to 60.
                        i = 52;
                        excelouSheet.Cells[i, 1] = "Interaktion";
                        excelouSheet.Cells[i, 1].Font.Bold = true;
                        i++;
                        excelouSheet.Cells[i, 1] = "Stahlversagen";
                        excelouSheet.Cells[i, 1].Font.Bold = true;
                        i++;
                        excelouSheet.Cells[i, 1] = "betaNs";
                        // The steel interaction ratios are taken from the per-anchor status
                        // arrays, at the index of the anchor stored as governing for steel
                        // interaction.
                        excelouSheet.Cells[i, 2] = ivm.SelectedEinwirkungen.Ergebnis.StatusNdsi[ivm.SelectedEinwirkungen.Ergebnis.MassgDuebelNrIs];
                        i++;
                        excelouSheet.Cells[i, 1] = "betaVs";
                        excelouSheet.Cells[i, 2] = ivm.SelectedEinwirkungen.Ergebnis.StatusVdsi[ivm.SelectedEinwirkungen.Ergebnis.MassgDuebelNrIs];
                        i++;
                        excelouSheet.Cells[i, 1] = "StatusIds";
                        excelouSheet.Cells[i, 2] = ivm.SelectedEinwirkungen.Ergebnis.StatusIds;
                        i++;

                        // The concrete ratios are the largest of the related statuses. For
                        // example, StatusNdc 0.4, StatusNdp 0.7 and StatusNdsp 0.2 give betaNc
                        // 0.7, and betaVc is the larger of StatusVdc and StatusVdcp.
                        Double betaNc = Math.Max(Math.Max(ivm.SelectedEinwirkungen.Ergebnis.StatusNdc, ivm.SelectedEinwirkungen.Ergebnis.StatusNdp), ivm.SelectedEinwirkungen.Ergebnis.StatusNdsp);
                        Double betaVc = Math.Max(ivm.SelectedEinwirkungen.Ergebnis.StatusVdc, ivm.SelectedEinwirkungen.Ergebnis.StatusVdcp);

                        excelouSheet.Cells[i, 1] = "Betonversagen";
                        excelouSheet.Cells[i, 1].Font.Bold = true;
                        i++;
                        excelouSheet.Cells[i, 1] = "betaNc";
                        excelouSheet.Cells[i, 2] = betaNc;
                        i++;
                        excelouSheet.Cells[i, 1] = "betaVc";
                        excelouSheet.Cells[i, 2] = betaVc;
                        i++;
                        excelouSheet.Cells[i, 1] = "StatusIdc";
                        excelouSheet.Cells[i, 2] = ivm.SelectedEinwirkungen.Ergebnis.StatusIdc;
                        i++;
                    }
                }
                // Assembly data always starts at row 62, also when no check results were written.
                // It fills rows 62 to 69.
                i = 62;
                excelouSheet.Cells[i, 1] = "Montagedaten:";
                excelouSheet.Cells[i, 1].Font.Bold = true;
                i++;
                excelouSheet.Cells[i, 1] = "hmin";
                // These values are converted with ToString, so they reach the cells as text
                // formatted with the current culture.
                excelouSheet.Cells[i, 2] = MainWindow.mainViewModel.SelectedAnchor.Av_hmin.ToString();
                i++;
                excelouSheet.Cells[i, 1] = "d0";
                excelouSheet.Cells[i, 2] = MainWindow.mainViewModel.SelectedAnchor.Av_d0.ToString();
                i++;
                // Only one drilling depth row is written: h0 if it is positive, otherwise h1 if
                // that is positive. When neither is positive, the row is skipped empty so that hef
                // still lands on the same row.
                if (MainWindow.mainViewModel.SelectedAnchor.Av_h0 > 0)
                {
                    excelouSheet.Cells[i, 1] = "h0";
                    excelouSheet.Cells[i, 2] = MainWindow.mainViewModel.SelectedAnchor.Av_h0.ToString();
                    i++;
                }
                else if (MainWindow.mainViewModel.SelectedAnchor.Av_h1 > 0)
                {
                    excelouSheet.Cells[i, 1] = "h1";
                    excelouSheet.Cells[i, 2] = MainWindow.mainViewModel.SelectedAnchor.Av_h1.ToString();
                    i++;
                }
                else
                {
                    i++;
                }
                excelouSheet.Cells[i, 1] = "hef";
                excelouSheet.Cells[i, 2] = MainWindow.mainViewModel.SelectedAnchor.Av_hef.ToString();
                i++;
                // The label includes the name of the selected mounting type, and the value is the
                // round hole diameter.
                excelouSheet.Cells[i, 1] = "df - " + MainWindow.mainViewModel.InputViewModel.SelectedMontageart.Name.ToString();
                excelouSheet.Cells[i, 2] = MainWindow.mainViewModel.DurchmesserRundloch.ToString();
                i++;
                excelouSheet.Cells[i, 1] = "SW";
                excelouSheet.Cells[i, 2] = MainWindow.mainViewModel.SelectedAnchor.Av_SW.ToString();
                i++;
                excelouSheet.Cells[i, 1] = "Tinst";
                excelouSheet.Cells[i, 2] = MainWindow.mainViewModel.SelectedAnchor.Av_Tinst.ToString();
                i++;

                // Fehler und Meldungen - Sums
                i = 75;
                // The error block starts at row 75, the row named in the summary flag in row 1. It
                // has a bold header followed by one row per error with its translated text.
                if (MainWindow.mainViewModel.FehlerListe.Count() > 0)
                {
                    excelouSheet.Cells[i, 1] = "Fehlermeldungen";
                    excelouSheet.Cells[i, 1].Font.Bold = true;
                    i++;
                    for (int j = 0; j < MainWindow.mainViewModel.FehlerListe.Count(); j++)
                    {
                        excelouSheet.Cells[i, 1] = MainWindow.mainViewModel.FehlerListe[j].UebersetzungText;
                        i++;
                    }
                }
                // The message block follows after one empty row. When there are no errors, row 75
                // stays empty and the "Meldungen" header lands on row 76.
                if (MainWindow.mainViewModel.MeldungenListe.Count() > 0)
                {
                    i++;
                    excelouSheet.Cells[i, 1] = "Meldungen";
                    excelouSheet.Cells[i, 1].Font.Bold = true;
                    i++;
                    for (int j = 0; j < MainWindow.mainViewModel.MeldungenListe.Count(); j++)
                    {
                        excelouSheet.Cells[i, 1] = MainWindow.mainViewModel.MeldungenListe[j].UebersetzungText;
                        i++;
                    }
                }

                // Excel stays hidden and is not handed over to the user, so the process can be
                // quit by this code after saving.
                excel.Visible = false;
                excel.UserControl = false;
                // Saves as an .xlsx workbook in the normalised folder, using the name with the
                // extension ensured above. An existing file with the same name could make Excel
                // raise a prompt or an error, which would end in the catch block.
                excelworkBook.SaveAs(dateiFolder + fileName, Microsoft.Office.Interop.Excel.XlFileFormat.xlOpenXMLWorkbook, Type.Missing,
                    Type.Missing, false, false, Microsoft.Office.Interop.Excel.XlSaveAsAccessMode.xlNoChange,
                    Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                // The workbook is closed and the Excel process quit before the .MAD file is
                // written.
                excelworkBook.Close(Type.Missing, Type.Missing, Type.Missing);
                excel.Quit();
                // Clearing the reference keeps the catch block from quitting Excel a second time
                // if the later .MAD save throws.
                excel = null;

                SaveFileDialog dialog = new SaveFileDialog();
                dialog.InitialDirectory = System.IO.Path.GetDirectoryName(dateiFolder);

                // The extension is stripped so the design file gets the same base name. For
                // example, "Test1.xlsx" in "C:\out\" leads to "C:\out\Test1.MAD".
                fileName = System.IO.Path.GetFileNameWithoutExtension(fileName);
                // Writes the current design values through SaveLoad next to the workbook, so every
                // exported workbook has a matching design file.
                SaveLoad.Save_SaveValues((dateiFolder + fileName + ".MAD"));
            }
            catch (Exception ex)
            {
                string captionString = "Fehler";
                // After a failure, Excel is told not to show prompts and is quit. Any error raised
                // while doing so is ignored, so that the message box below is still shown.
                if (excel != null)
                {
                    try { excel.DisplayAlerts = false; excel.Quit(); } catch (Exception) { }
                }
                // The whole exception, including its type and stack trace, is appended to the
                // message shown to the user.
                CustomMessageBox.Show("Uuups. Das hat nicht geklappt: " + ex, captionString, MessageBoxButton.OK, MessageBoxImage.Error);
            }

        }

        /// <summary>
        /// Moves a file to the top of the recent-files list and its folder to the top of the
        /// recent-folders list, keeping at most eight entries each. It then saves the user
        /// environment. With addDatei false, it only removes matching entries and resets the title.
        /// </summary>
        private void setRecentData(string filename, bool addDatei)
        {
            // The folder part of the file path is used for matching in the recent-folders list and
            // is stored with every new entry.
            string dir = System.IO.Path.GetDirectoryName(filename);


            // The title is first reset to the plain company title; only the addDatei branch adds
            // the file name to it again.
            MainWindow.mainViewModel.AppTitle = MainWindow.mainViewModel.AppTitleFirma;
            // Precondition: both lists need at least one entry, since index 0 is read without
            // checking. A first entry containing "---" is dropped before the new entry is added.
            if (MainWindow.mainViewModel.RecentFiles[0].Dateiname.Contains("---"))
            {
                MainWindow.mainViewModel.RecentFiles.RemoveAt(0);
            }
            if (MainWindow.mainViewModel.RecentFolder[0].Pfadname.Contains("---"))
            {
                MainWindow.mainViewModel.RecentFolder.RemoveAt(0);
            }

            // Removes at most one existing entry whose file name contains the given path, so that
            // re-adding it moves it to the top instead of duplicating it. The match is a substring
            // test, not an equality test.
            for (int index = 0; index < MainWindow.mainViewModel.RecentFiles.Count(); index++)
            {
                if (MainWindow.mainViewModel.RecentFiles[index].Dateiname.Contains(filename))
                {
                    MainWindow.mainViewModel.RecentFiles.RemoveAt(index);
                    break;
                }
            }

            // Same removal for the folder list, matched by whether the stored path contains the
            // folder.
            for (int index = 0; index < MainWindow.mainViewModel.RecentFolder.Count(); index++)
            {
                if (MainWindow.mainViewModel.RecentFolder[index].Pfadname.Contains(dir))
                {
                    MainWindow.mainViewModel.RecentFolder.RemoveAt(index);
                    break;
                }
            }

            if (addDatei)
            {
                // The new entry goes to the front of the list, so the list is ordered from most to
                // least recent.
                MainWindow.mainViewModel.RecentFiles.Insert(0, new Backend.Save.RecentData(filename, dir, ""));
                // The list is capped at eight entries. For example, a list of eight grows to nine
                // on insert and then loses its last, oldest entry.
                if (MainWindow.mainViewModel.RecentFiles.Count() > 8)
                {
                    MainWindow.mainViewModel.RecentFiles.Remove(MainWindow.mainViewModel.RecentFiles.Last());
                }

                // The folder list receives an entry built from the same file name and folder, and
                // is capped at eight in the same way.
                MainWindow.mainViewModel.RecentFolder.Insert(0, new Backend.Save.RecentData(filename, dir, ""));
                if (MainWindow.mainViewModel.RecentFolder.Count() > 8)
                {
                    MainWindow.mainViewModel.RecentFolder.Remove(MainWindow.mainViewModel.RecentFolder.Last());
                }
                // The window title shows the full file path in square brackets.
                MainWindow.mainViewModel.AppTitle = "SELRANEX Anchor Design - [" + filename.ToString() + "]";

                // Stores the full file path, its folder and its base name without extension on the
                // main view model.
                MainWindow.mainViewModel.SLDateiName = filename;
                MainWindow.mainViewModel.DateiPfad = System.IO.Path.GetDirectoryName(filename);
                MainWindow.mainViewModel.DateiName = Path.GetFileNameWithoutExtension(filename);

            }

            // The user environment is saved with data group 1 to the settings file whether or not
            // an entry was added, so the changed lists are saved too.
            int datenGruppe = 1;
            SaveLoad.Save_BenutzerUmgebung(MainWindow.settingsFile, datenGruppe);

        }
    }
}
