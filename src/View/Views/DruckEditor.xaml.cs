/*
 * Shows a print preview window for the current load cases, builds their report as a MigraDoc
 * document and renders it to a PDF that is saved and then opened. The constructor loads the
 * print-language resource dictionaries once, sizes the window from the main view model's scaling
 * percentage, and sets which panels are visible. Printing_Click picks the printout length, calls
 * CreateDocument, renders the result, chooses a target file and saves and opens it. CreateDocument
 * works through static fields (printingEinwirkung, somethingToPrint, maxLF, seitenNr, flagFehler,
 * tfixminRedAlleLF) that outlive a single print, so each print depends on what earlier calls left
 * behind. DefineStyles must run on a document before any content refers to its style names.
 */
using AnchorDesign.Backend;
using AnchorDesign.Calculation;
using AnchorDesign.Services;
using AnchorDesign.Statics;
using AnchorDesign.View.ViewModels;
using AnchorDesign.View.Views.CustomMessageBox;
using MigraDoc.DocumentObjectModel;
using MigraDoc.DocumentObjectModel.IO;
using MigraDoc.DocumentObjectModel.Tables;
using MigraDoc.Rendering;
using PdfSharp.Fonts;
using PdfSharp.Pdf;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Style = MigraDoc.DocumentObjectModel.Style;

namespace AnchorDesign.View.Views
{
    /// <summary>
    /// Druckvorschaufenster.
    /// </summary>
    public partial class DruckEditor : Window
    {
        /// <summary>
        /// Filled in the constructor only on the first window whose main view model has a print
        /// language selected; it stays null if no language is selected or the first assignment
        /// throws.
        /// </summary>
        public static ResourceDictionary PrintLanguage;
        /// <summary>
        /// Company-specific strings in the same language as PrintLanguage, loaded from a folder
        /// chosen by AppStatics.firmaTxt.
        /// </summary>
        public static ResourceDictionary PrintLanguageFirma;

        /// <summary>
        /// The load case whose pages are being added right now; CreateDocument reassigns it before
        /// each page group, and the constructor resets it to a new Einwirkungen("loads").
        /// </summary>
        public static Einwirkungen printingEinwirkung;
        /// <summary>
        /// CreateDocument sets this to true at its start; only the branch for checked load cases
        /// can leave it false, when no entry of PrintableEinwirkungenListe is selected, and
        /// Printing_Click then shows a notice instead of saving.
        /// </summary>
        public static bool somethingToPrint = true;
        /// <summary>
        /// Index into EinwirkungenListe of the most utilised load case, found only when
        /// LFfehlerfrei is true and otherwise -1.
        /// </summary>
        private static int maxLF;
        /// <summary>
        /// Copied from the view model's Seitennummer at the start of each CreateDocument call.
        /// </summary>
        private static int seitenNr;
        /// <summary>
        /// Reset to 0 at the start of each CreateDocument call.
        /// </summary>
        private static int flagFehler;
        /// <summary>
        /// Largest TfixminRed among the printed cases that have shear forces; CreateDocument never
        /// resets it, so its value carries over from one document to the next for as long as the
        /// process runs.
        /// </summary>
        private static double tfixminRedAlleLF;

        /// <summary>
        /// Default 1.0; every new value first passes through OnCoerceScaleValue and then reaches
        /// OnScaleValueChanged.
        /// </summary>
        public static readonly DependencyProperty ScaleValueDruckProperty = DependencyProperty.Register("ScaleValueDruck", typeof(double), typeof(DruckEditor), new UIPropertyMetadata(1.0, OnScaleValueChanged, OnCoerceScaleValue));

        /// <summary>
        /// The static coerce callback hands the value to the virtual instance method so derived
        /// windows can change the rule; an object that is not a DruckEditor gets the value back
        /// unchanged.
        /// </summary>
        private static object OnCoerceScaleValue(DependencyObject o, object value)
        {
            DruckEditor druckEditor = o as DruckEditor;
            if (druckEditor != null)
            {
                return druckEditor.OnCoerceScaleValue((double)value);
            }
            return value;
        }

        /// <summary>
        /// Forwards the old and new values to the overridable instance hook, and only for
        /// DruckEditor instances.
        /// </summary>
        private static void OnScaleValueChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            DruckEditor druckEditor = o as DruckEditor;
            if (druckEditor != null)
            {
                druckEditor.OnScaleValueChanged((double)e.OldValue, (double)e.NewValue);
            }
        }

        /// <summary>
        /// NaN becomes 1.0 and anything else is raised to at least 0.1, with no upper bound: 0.05
        /// gives 0.1, while 1.25 and 4.0 pass through unchanged.
        /// </summary>
        protected virtual double OnCoerceScaleValue(double value)
        {
            if (double.IsNaN(value))
            {
                return 1.0;
            }

            value = Math.Max(0.1, value);
            return value;
        }

        /// <summary>
        /// Empty hook; derived classes can react to scale changes here.
        /// </summary>
        protected virtual void OnScaleValueChanged(double oldValue, double newValue)
        {
        }

        public double ScaleValueDruck
        {
            get { return (double)GetValue(ScaleValueDruckProperty); }
            set { SetValue(ScaleValueDruckProperty, value); }
        }

        /// <summary>
        /// Constructs an instance of class DruckEditor.
        /// </summary>
        public DruckEditor()
        {
            // Only the first window loads the dictionaries. Each Source is a relative path built
            // from the language code, so code "de" gives StringResource.de.xaml. Any exception
            // while loading is caught and the constructor continues.
            if (PrintLanguage == null && MainWindow.mainViewModel.SelectedSpracheAusdruck != null)
            {
                try
                {
                    PrintLanguage = new ResourceDictionary();
                    PrintLanguage.Source = new Uri(@"..\..\..\Resources\StringResource." + 
                        MainWindow.mainViewModel.SelectedSpracheAusdruck.SprachenKuerzel + ".xaml", UriKind.Relative);
                    
                    PrintLanguageFirma = new ResourceDictionary();
                    PrintLanguageFirma.Source = new Uri(@"..\..\..\Resources\Firmendaten\" + AppStatics.firmaTxt +
                        @"\StringResource."  +MainWindow.mainViewModel.SelectedSpracheAusdruck.SprachenKuerzel + ".xaml", UriKind.Relative);
                }
                catch (Exception)
                {
                }
            }
            // Setting the DataContext before InitializeComponent makes the XAML bindings resolve
            // against the main view model as soon as they are created.
            this.DataContext = MainWindow.mainViewModel;
            this.InitializeComponent();

            // Skalierung is a percentage of a 650 by 850 base size: 120 gives a height of 1020 and
            // a width of 780.
            this.Height = 850d * MainWindow.mainViewModel.Skalierung / 100d;
            this.Width = 650d * MainWindow.mainViewModel.Skalierung / 100d;

            // The percentage is turned into a factor and coerced. Skalierung 5 gives 0.05, which
            // becomes 0.1; SetValue coerces it once more through the property metadata.
            ScaleValueDruck = (double)OnCoerceScaleValue(this.druckWindow, (MainWindow.mainViewModel.Skalierung / 100d));

            // With several load cases the load-case choice is shown. With only one it is hidden
            // and AuswahlDruckLastfaelle is forced to 1, so CreateDocument prints
            // EinwirkungenListe[maxLF].
            if (ivm.EinwirkungenListe.Count() > 1)
            {
                MainWindow.mainViewModel.Pn_LFsichtbar = Visibility.Visible;
            }
            else
            {
                MainWindow.mainViewModel.Pn_LFsichtbar = Visibility.Collapsed;
                MainWindow.mainViewModel.AuswahlDruckLastfaelle = 1;
            }
            
            // The same AppStatics.intern flag later decides in Printing_Click whether the intern
            // or the standard length selection is used, so the visible selector and the value that
            // is read always match.
            if (AppStatics.intern)
            {
                MainWindow.mainViewModel.AusdruckIntern = Visibility.Visible;
                MainWindow.mainViewModel.StandardAusdruck = Visibility.Collapsed;
            }
            else
            {
                MainWindow.mainViewModel.AusdruckIntern = Visibility.Collapsed;
                MainWindow.mainViewModel.StandardAusdruck = Visibility.Visible;
            }

            printingEinwirkung = new Einwirkungen("loads");
        }

        /// <summary>
        /// Opens a folder picker at the current DateiPfad and stores the chosen folder only when
        /// the dialog returns true; cancelling leaves the path as it was.
        /// </summary>
        private void getDateipfad(object sender, RoutedEventArgs e0)
        {
            FolderPicker folderPicker = new FolderPicker();
            folderPicker.InputPath = MainWindow.mainViewModel.DateiPfad;
            if (folderPicker.ShowDialog(null, false) == true)
            {
                MainWindow.mainViewModel.DateiPfad = folderPicker.ResultPath;
            }
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
            // NeuZeichnen is flipped rather than set, so every cancel changes its value and
            // anything watching the property sees a change each time.
            MainWindow.mainViewModel.NeuZeichnen = !MainWindow.mainViewModel.NeuZeichnen;
        }

        private void Printing_Click(object sender, RoutedEventArgs e)
        {
            // The wait cursor is reset at the end of this handler, after both the save path and
            // the message paths.
            Mouse.OverrideCursor = Cursors.Wait;

            // CreateDocument reads SelectedLaengeAusdruck.Id, so it must be set before the
            // document is built; Id 1 limits each load case to its first two pages plus the
            // closing assembly pages.
            MainWindow.mainViewModel.SelectedLaengeAusdruck = new Aufzaehlung();
            if (AppStatics.intern)
            {
                MainWindow.mainViewModel.SelectedLaengeAusdruck = MainWindow.mainViewModel.SelectedLaengeAusdruckIntern;
            }
            else
            {
                MainWindow.mainViewModel.SelectedLaengeAusdruck = MainWindow.mainViewModel.SelectedLaengeAusdruckStandard;
            }
            //Liste an seiten erstellen, die geprintet werden müssen

            //Schriften aus dem Windows-Fontordner (auch getDocumentObjectsHeight rendert schon beim Erstellen)
            GlobalFontSettings.UseWindowsFontsUnderWindows = true;
            // GlobalFontSettings is process-wide, so the Windows resolver is attached only when
            // none is set yet and later prints keep the first one.
            if (GlobalFontSettings.FallbackFontResolver == null)
                GlobalFontSettings.FallbackFontResolver = new WindowsFontResolver();
            // CreateDocument also sets somethingToPrint, which the code below reads to decide
            // whether to render at all.
            Document document = new Document();
            document = CreateDocument();

            // Finally we want to see some output...
            // Create a renderer for the MigraDoc document.           
            try
            {
                // Writes the document as MigraDoc DDL to a file in the working directory; any
                // failure is ignored so printing goes on.
                DdlWriter.WriteToFile(document, "MigraDoc.mdddl");
            }
            catch (Exception)
            {
            }

            // The true argument selects Unicode text encoding for the PDF.
            PdfDocumentRenderer renderer = new PdfDocumentRenderer(true);
            renderer.Document = document;

            // Starts from somethingToPrint and is cleared if rendering throws or the user declines
            // to overwrite an existing file; only when it stays true is the PDF saved.
            bool doPrintDoc = somethingToPrint;
            // Default name in the temp folder: TempDateiPfad\<firmaTxt>-Report<CounterFile>.pdf.
            string filename = MainWindow.mainViewModel.TempDateiPfad + @"\" + AppStatics.firmaTxt + "-Report" + MainWindow.mainViewModel.CounterFile + ".pdf";
            //Check available filename
            if (somethingToPrint)
            {
                try
                {
                    // Render the document.
                    renderer.RenderDocument();
                }
                catch (Exception e1)
                {
                    doPrintDoc = false;
                    string header = Application.Current.FindResource("Fehler").ToString();
                    CustomMessageBox.CustomMessageBox.Show(e1.Message, header);
                }


                // For a temporary report the counter goes up until the name is free: if Report3
                // and Report4 exist, the file becomes Report5. CounterFile keeps the higher value
                // in the view model, so the next print starts from it.
                if (MainWindow.mainViewModel.SavePrintFileChecked == false)
                {



                    while (File.Exists(filename))
                    {
                        MainWindow.mainViewModel.CounterFile = MainWindow.mainViewModel.CounterFile + 1;
                        filename = MainWindow.mainViewModel.TempDateiPfad + @"\" + AppStatics.firmaTxt + "-Report" + MainWindow.mainViewModel.CounterFile + ".pdf";
                    }
                }
                else
                {
                    // For a saved report the user's folder and file name are used; an existing
                    // file is overwritten only after OK, and Cancel clears doPrintDoc.
                    filename = MainWindow.mainViewModel.DateiPfad + @"\" + MainWindow.mainViewModel.DateiName + ".pdf";
                    //pdf-Dokument überschreiben?
                    if (File.Exists(filename))
                    {
                        string message = Application.Current.FindResource("Es_existiert_bereits_eine_Datei_mit_dem_Namen.").ToString() + " " +
                            Application.Current.FindResource("Soll_die_Datei_ueberschrieben_werden?").ToString();
                        string header = Application.Current.FindResource("Achtung!").ToString();
                        if (CustomMessageBox.CustomMessageBox.Show(message, header, MessageBoxButton.OKCancel, MessageBoxImage.Exclamation) == MessageBoxResult.Cancel)
                        {
                            doPrintDoc = false;
                        }
                    }

                }
            }
            else
            {
                //Hinweis: es wurden keine Lastfälle ausgewählt
                string message = Application.Current.FindResource("Es_wurden_keine_Lastfaelle_ausgewaehlt!").ToString();
                // Shown when the checked-cases branch of CreateDocument found no selected case;
                // nothing is rendered or saved.
                string header = Application.Current.FindResource("Achtung!").ToString();
                CustomMessageBox.CustomMessageBox.Show(message, header,
                            MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }

            if (doPrintDoc)
            {
                try
                {
                    // Save the document...
                    renderer.PdfDocument.Save(filename);
                    // Process.Start opens the saved PDF in the program registered for it; errors
                    // from saving or opening, such as a file still open elsewhere, are shown in a
                    // message box.
                    Process.Start(filename);
                }
                catch (Exception e1)
                {
                    string header = Application.Current.FindResource("Fehler").ToString();
                    CustomMessageBox.CustomMessageBox.Show(e1.Message, header);
                }
            }

            Mouse.OverrideCursor = Cursors.Arrow;
        }

        /// <summary>
        /// Berechnet die Größe des Dokumentenobjekts mit dem Kommentar tabComment.
        /// </summary>
        /// <param name="document"></param>
        /// <param name="tabComment"></param>
        /// <returns></returns>
        public static double getDocumentObjectsHeight(Document document, string tabComment)
        {
            // Lays out the whole document with DocumentRenderer, searches every page for a Table
            // whose Comment equals tabComment and returns its content height in millimetres. It
            // returns 0 when no such table exists. The break leaves only the inner loop, so a
            // match on a later page replaces an earlier one.
            double height = 0;
            DocumentRenderer docRenderer = new DocumentRenderer(document);
            docRenderer.PrepareDocument();
            // Page numbers of the formatted document run from 1 to PageCount inclusive.
            int docPageCount = docRenderer.FormattedDocument.PageCount;
            for (int seiteNr = 1; seiteNr <= docPageCount; seiteNr++)
            {
                MigraDoc.Rendering.RenderInfo[] renderInfos = docRenderer.GetRenderInfoFromPage(seiteNr);
                if (renderInfos != null && renderInfos.Length > 0)
                {
                    for (int oNr = 0; oNr < renderInfos.Length; oNr++)
                    {
                        if (renderInfos[oNr].DocumentObject is Table && ((Table)renderInfos[oNr].DocumentObject).Comment == tabComment)
                        {
                            // ContentArea height is taken in millimetres, the unit the caller gets
                            // back.
                            height = renderInfos[oNr].LayoutInfo.ContentArea.Height.Millimeter;
                            break;
                        }
                    }
                }
            }
            return height;
        }

        /// <summary>
        /// Erstellt Dokumentenvorlage.
        /// </summary>
        public static Document CreateDocument()
        {
            // Create a new MigraDoc document
            Document document = new Document();

            //Stil für Dokument erstellen.
            DefineStyles(document);

            // Reset at the start of each document so an empty earlier selection does not block
            // this print.
            somethingToPrint = true;
            seitenNr = MainWindow.mainViewModel.Seitennummer;

            flagFehler = 0;

            //Wenn es für alle Lastfälle einen fehlerfreien Ausdruck geben soll
            if (MainWindow.mainViewModel.LFfehlerfrei == true)
            {
                //Lastfall der maximalen Auslastung ermitteln
                maxLF = 0;
                // The case with the highest StatusMax wins; on a tie the higher StatusIdMax wins,
                // then the larger of StatusNdMax and StatusVdMax. Full ties keep the earlier
                // index. Example: cases 0 and 1 have equal StatusMax and StatusIdMax 2 and 3, so
                // maxLF becomes 1.
                for (int i = 0; i < ivm.EinwirkungenListe.Count(); i++)
                {
                    //Anhand des StatusId-Wertes den maximalen LF ermitteln
                    if (ivm.EinwirkungenListe[i].Ergebnis.StatusMax > ivm.EinwirkungenListe[maxLF].Ergebnis.StatusMax)
                    {
                        maxLF = i;
                    }
                    else if (ivm.EinwirkungenListe[i].Ergebnis.StatusMax.Equals(ivm.EinwirkungenListe[maxLF].Ergebnis.StatusMax))
                    {
                        if (ivm.EinwirkungenListe[i].Ergebnis.StatusIdMax > ivm.EinwirkungenListe[maxLF].Ergebnis.StatusIdMax)
                        {
                            maxLF = i;
                        }
                        else if (ivm.EinwirkungenListe[i].Ergebnis.StatusIdMax.Equals(ivm.EinwirkungenListe[maxLF].Ergebnis.StatusIdMax))
                        {
                            if (Math.Max(ivm.EinwirkungenListe[i].Ergebnis.StatusNdMax, ivm.EinwirkungenListe[i].Ergebnis.StatusVdMax) >
                                Math.Max(ivm.EinwirkungenListe[maxLF].Ergebnis.StatusNdMax, ivm.EinwirkungenListe[maxLF].Ergebnis.StatusVdMax))
                            {
                                maxLF = i;
                            }
                        }
                    }
                }
            }
            else
            {
                // No most-utilised case is chosen when LFfehlerfrei is false.
                maxLF = -1;
            }

            //Wenn es mehr den 1 LF gibt, soll eine Übersicht erstellt werden
            if (ivm.EinwirkungenListe.Count() > 1)
            {
                // The overview pages come first and only when there is more than one load case;
                // definiereUbersicht runs before print0_Uebersicht.
                definiereUbersicht(document);
                print0_Uebersicht(document);
            }

            //bestimmen, ob nur Maximallast, alle Lastfälle oder ein ausgewählter LF ausgedruckt wird
            if (MainWindow.mainViewModel.AuswahlDruckLastfaelle < 2)
            {
                // AuswahlDruckLastfaelle 0 prints the case selected in the input view and 1 the
                // case at maxLF; 2 prints every case, and any higher value prints the cases
                // checked in PrintableEinwirkungenListe.
                if (MainWindow.mainViewModel.AuswahlDruckLastfaelle == 0)
                {
                    printingEinwirkung = ivm.SelectedEinwirkungen;
                }
                else
                {
                    printingEinwirkung = ivm.EinwirkungenListe[maxLF];
                }
                // Kontrolle.getHinweise runs for each case before its pages are added, in all
                // three branches.
                Kontrolle.getHinweise(printingEinwirkung);

                // The same sequence (definiereUbersicht, print1_ErsteSeite, definiereSeitenlayout,
                // print2_ZweiteSeite) is repeated for each printed case in every branch, so a
                // change here must be made in all three.
                definiereUbersicht(document);
                print1_ErsteSeite(document);
                definiereSeitenlayout(document);
                print2_ZweiteSeite(document);
                // Length Id 1 stops after the second page; any other Id adds the proof pages.
                if (MainWindow.mainViewModel.SelectedLaengeAusdruck.Id != 1)
                {
                    //Wenn es sich um ein vereinfachtes Bemessungsverfahren handelt, muss anders gedruckt werden
                    if(printingEinwirkung.Ergebnis.CalcMethTyp != "B")
                    {
                        // The tension proof is added only when the case has tension forces.
                        if(printingEinwirkung.Ergebnis.ZugkraefteVorhanden)
                        {
                            print3_Zugnachweise(document);
                        }
                        if (printingEinwirkung.Ergebnis.QuerkraefteVorhanden)
                        {
                            
                            // The shear proof is added only when the case has shear forces, and
                            // only such cases feed the running maximum of TfixminRed.
                            print4_Querzugnachweise(document);
                            if (tfixminRedAlleLF < printingEinwirkung.Ergebnis.TfixminRed)
                            {
                                tfixminRedAlleLF = printingEinwirkung.Ergebnis.TfixminRed;
                            }
                        }
                        // && binds more tightly than ||, so the interaction page is added when
                        // both tension and shear are present, or whenever the design method Id is
                        // 2, whatever the forces.
                        if (printingEinwirkung.Ergebnis.ZugkraefteVorhanden && printingEinwirkung.Ergebnis.QuerkraefteVorhanden || MainWindow.mainViewModel.InputViewModel.SelectedBemessungsverfahren.Id == 2)
                        {
                            print5_Interaktion_MaxLast(document);
                        }
                    }
                    else
                    {
                        //Drucke alle Bemessungsrichtungen
                        print7_AllDirections(document);
                    }
                }
                    
                    

                // The assembly pages follow once, after the single chosen case.
                print6_Montage(document);
            }
            //Es werden alle Lastfälle gedruckt
            else if (MainWindow.mainViewModel.AuswahlDruckLastfaelle == 2)
            {
                // Every case is printed in list order, with the assembly pages added once after
                // the loop.
                for (int i = 0; i < ivm.EinwirkungenListe.Count(); i++)
                {
                    printingEinwirkung = ivm.EinwirkungenListe[i];
                    Kontrolle.getHinweise(printingEinwirkung);

                    definiereUbersicht(document);
                    print1_ErsteSeite(document);
                    definiereSeitenlayout(document);
                    print2_ZweiteSeite(document);
                    if (MainWindow.mainViewModel.SelectedLaengeAusdruck.Id != 1)
                    {
                        //Wenn es sich um ein vereinfachtes Bemessungsverfahren handelt, muss anders gedruckt werden
                        if (printingEinwirkung.Ergebnis.CalcMethTyp != "B")
                        {
                            if (printingEinwirkung.Ergebnis.ZugkraefteVorhanden)
                            {
                                print3_Zugnachweise(document);
                            }
                            if (printingEinwirkung.Ergebnis.QuerkraefteVorhanden)
                            {
                                print4_Querzugnachweise(document);
                                if (tfixminRedAlleLF < printingEinwirkung.Ergebnis.TfixminRed)
                                {
                                    tfixminRedAlleLF = printingEinwirkung.Ergebnis.TfixminRed;
                                }
                            }
                            if (printingEinwirkung.Ergebnis.ZugkraefteVorhanden && printingEinwirkung.Ergebnis.QuerkraefteVorhanden || MainWindow.mainViewModel.InputViewModel.SelectedBemessungsverfahren.Id == 2)
                            {
                                print5_Interaktion_MaxLast(document);
                            }
                        }
                        else
                        {
                            //Drucke alle Bemessungsrichtungen
                            print7_AllDirections(document);
                        }
                    }

                    
                }

                print6_Montage(document);
            }
            //ausgewählte Lastfälle ausdrucken
            else
            {
                // Stays false until a checked case is found; without one, the document holds at
                // most the overview and no assembly pages.
                somethingToPrint = false;
                for (int i = 0; i < MainWindow.mainViewModel.PrintableEinwirkungenListe.Count(); i++)
                {
                    if (MainWindow.mainViewModel.PrintableEinwirkungenListe[i].IsSelected)
                    {
                        somethingToPrint = true;
                        printingEinwirkung = MainWindow.mainViewModel.PrintableEinwirkungenListe[i];
                        Kontrolle.getHinweise(printingEinwirkung);

                        definiereUbersicht(document);
                        print1_ErsteSeite(document);
                        definiereSeitenlayout(document);
                        print2_ZweiteSeite(document);
                        if (MainWindow.mainViewModel.SelectedLaengeAusdruck.Id != 1)
                        {
                            //Wenn es sich um ein vereinfachtes Bemessungsverfahren handelt, muss anders gedruckt werden
                            if (printingEinwirkung.Ergebnis.CalcMethTyp != "B")
                            {
                                if (printingEinwirkung.Ergebnis.ZugkraefteVorhanden)
                                {
                                    print3_Zugnachweise(document);
                                }
                                if (printingEinwirkung.Ergebnis.QuerkraefteVorhanden)
                                {
                                    print4_Querzugnachweise(document);
                                    if (tfixminRedAlleLF < printingEinwirkung.Ergebnis.TfixminRed)
                                    {
                                        tfixminRedAlleLF = printingEinwirkung.Ergebnis.TfixminRed;
                                    }
                                }
                                if (printingEinwirkung.Ergebnis.ZugkraefteVorhanden && printingEinwirkung.Ergebnis.QuerkraefteVorhanden || MainWindow.mainViewModel.InputViewModel.SelectedBemessungsverfahren.Id == 2)
                                {
                                    print5_Interaktion_MaxLast(document);
                                }
                            }
                            else
                            {
                                //Drucke alle Bemessungsrichtungen
                                print7_AllDirections(document);
                            }
                        }
                    }
                }
                if (somethingToPrint)
                {
                    print6_Montage(document);
                }
            }
            // The document carries the styles from DefineStyles plus every page added above.
            return document;
        }

        /// <summary>
        /// Defines the styles used to format the MigraDoc document.
        /// </summary>
        public static void DefineStyles(Document document)
        {
            // Get the predefined style Normal.
            Style style = document.Styles["Normal"];
            // Because all styles are derived from Normal, the next line changes the 
            // font of the whole document. Or, more exactly, it changes the font of
            // all styles and paragraphs that do not redefine the font.
            style.Font.Name = "Arial";
            // Body text size 8 in points; styles that do not set their own font inherit Arial 8.
            style.Font.Size = 8;

            // Heading1 to Heading9 are predefined styles with an outline level. An outline level
            // other than OutlineLevel.BodyText automatically creates the outline (or bookmarks) 
            // in PDF.
            Style style2 = document.Styles["Heading1"];
            style2.Font.Name = "Arial";
            // Heading1 and Heading2 keep their outline level, which creates PDF bookmarks, while
            // tiny white text makes the heading itself practically invisible on the page.
            style2.Font.Size =0.0001;
            style2.Font.Color = Colors.White;  
            style2.ParagraphFormat.PageBreakBefore = false;
            style2.ParagraphFormat.SpaceBefore = 1;
            style2.ParagraphFormat.SpaceAfter = 1;

            Style style3 = document.Styles["Heading2"];
            style3.Font.Size = 0.0001;
            style3.Font.Color = Colors.White;  
            style3.ParagraphFormat.PageBreakBefore = false;
            style3.ParagraphFormat.SpaceBefore = 1;
            style3.ParagraphFormat.SpaceAfter = 1;

            // Create a new style called ersterTitel based on style Normal
            Style style4 = document.Styles.AddStyle("ersterTitel", "Normal");
            // Styles are found by their string names, so any content that applies "ersterTitel" or
            // the names below must use exactly the same spelling.
            style4.ParagraphFormat.PageBreakBefore = false;
            style4.ParagraphFormat.SpaceBefore = 5;
            style4.ParagraphFormat.SpaceAfter = 6;
            //Fettschrift
            style4.Font.Bold = true;

            //Neues Style für Überschriften
            Style styleueberschrift = document.Styles.AddStyle("Heading3", "Normal");
            styleueberschrift.ParagraphFormat.PageBreakBefore = false;
            // Strings carry a unit, so "5mm" is millimetres, while plain numbers such as 6 are
            // points.
            styleueberschrift.ParagraphFormat.SpaceBefore = "5mm";
            styleueberschrift.ParagraphFormat.SpaceAfter = 6;
            //Fettschrift
            styleueberschrift.Font.Bold = true;

            // Create a new style called hoch based on style Normal
            Style style5 = document.Styles.AddStyle("hoch", "Normal");
            // Superscript and subscript variants of the body text, for indices in formulas.
            style5.ParagraphFormat.Font.Superscript = true;

            // Create a new style called tief based on style Normal
            Style style6 = document.Styles.AddStyle("tief", "Normal");
            style6.ParagraphFormat.Font.Subscript = true;

            //Neues Style für hochgestelltes Symbolen
            Style styleOben = document.Styles.AddStyle("symbolhoch", "Normal");
            // The symbol styles combine the Symbol font with superscript, subscript or normal
            // placement, all at the body size of 8.
            styleOben.ParagraphFormat.Font.Name = "Symbol";
            styleOben.ParagraphFormat.Font.Superscript = true;
            styleOben.ParagraphFormat.Font.Size = 8;

            //Neues Style für tiefgestelltes Symbolen
            Style styleUnten = document.Styles.AddStyle("symboltief", "Normal");
            styleUnten.ParagraphFormat.Font.Name = "Symbol";
            styleUnten.ParagraphFormat.Font.Subscript = true;
            styleUnten.ParagraphFormat.Font.Size = 8;

            //Neues Style für normales Symbol
            Style symbol = document.Styles.AddStyle("symbol", "Normal");
            symbol.ParagraphFormat.Font.Name = "Symbol";
            symbol.ParagraphFormat.Font.Size = 8;

            //Style für grün
            Style green = document.Styles.AddStyle("green", "Normal");
            // The colour styles only change the font colour; redB and blackB also make the text
            // bold.
            green.ParagraphFormat.Font.Color = Colors.Green;

            //Style für rot
            Style red = document.Styles.AddStyle("red", "Normal");
            red.ParagraphFormat.Font.Color = Colors.Red;

            //Style für schwarz
            Style black = document.Styles.AddStyle("black", "Normal");
            black.ParagraphFormat.Font.Color = Colors.Black;

            //Style für schwarz und fett
            Style blackB = document.Styles.AddStyle("blackB", "Normal");
            blackB.ParagraphFormat.Font.Color = Colors.Black;
            blackB.ParagraphFormat.Font.Bold = true;

            //Style für rot und fett
            Style redB = document.Styles.AddStyle("redB", "Normal");
            redB.ParagraphFormat.Font.Color = Colors.Red;
            redB.ParagraphFormat.Font.Bold = true;

            Style ueberstrich = document.Styles.AddStyle("ueberstrich", "Normal");
            ueberstrich.ParagraphFormat.Font.Name = "Tahoma";
            // Tahoma at size 9, one point larger than the body text.
            ueberstrich.ParagraphFormat.Font.Size = "9";

            //Liste mit Werten sehr klein ausdrucken
            Style list = document.Styles.AddStyle("size6", "Normal");
            // Size 6 for lists of values that need to fit in little space.
            list.ParagraphFormat.Font.Size = "6";
        }

        /// <summary>
        /// Defines the Whole table of contents.
        /// </summary>
        /// <param name="document">The MigraDoc document.</param>
        public static void DefineTableOfContents(Document document)
        {
            // Create a new page
            Section section = document.LastSection;
            // Adds to the document's last section, so the document needs at least one section; the
            // contents start on a new page.
            section.AddPageBreak();

            Paragraph paragraph = section.AddParagraph("Table of Contents");
            paragraph.Format.Font.Size = 14;
            paragraph.Format.Font.Bold = true;
            paragraph.Format.SpaceAfter = 24;
            // Level1 outline gives this title its own PDF bookmark.
            paragraph.Format.OutlineLevel = OutlineLevel.Level1;

            paragraph = section.AddParagraph();
            paragraph.Style = "TOC";
            // Each entry links to a bookmark of the given name, and AddPageRefField prints that
            // bookmark's page number after the tab.
            Hyperlink hyperlink = paragraph.AddHyperlink("Paragraphs");
            hyperlink.AddText("Paragraphs\t");
            hyperlink.AddPageRefField("Paragraphs");

            paragraph = section.AddParagraph();
            paragraph.Style = "TOC";
            hyperlink = paragraph.AddHyperlink("Tables");
            hyperlink.AddText("Tables\t");
            hyperlink.AddPageRefField("Tables");

            paragraph = section.AddParagraph();
            paragraph.Style = "TOC";
            hyperlink = paragraph.AddHyperlink("Charts");
            hyperlink.AddText("Charts\t");
            hyperlink.AddPageRefField("Charts");
        }
    }
}
