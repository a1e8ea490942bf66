/*
 * Builds the main window and handles its ribbon, text-box, scaling and docking events. The
 * constructor runs a fixed sequence: register the window globally, check the trial period, load
 * styles and user settings, and create the main view model as DataContext before
 * InitializeComponent. It then starts the calculations and restores or writes the default docking
 * layout. Several input handlers write into sharedMainWindow.mainViewModel and rerun the
 * calculation through VerankerungstiefeAction. Committed entries in input text boxes go onto an
 * undo stack in UIControlsViewModel, which ZurueckButton_Click and VorButton_Click walk with
 * backStackPointer.
 */
using Microsoft.Win32;
using System;
using System.ComponentModel;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Management;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Ribbon;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shell;
using System.Windows.Threading;
using SharedLib;
using AnchorDesign.Actions;
using AnchorDesign.Backend;
using SharedLib.Backend;
using AnchorDesign.Backend.Save;
using AnchorDesign.View.Lang;
using SharedLib.Messages;
using AnchorDesign.View;
using SharedLib.SharedViews;
using AnchorDesign.Statics;
using AnchorDesign.View.ViewModels;
using Xceed.Wpf.AvalonDock.Layout;
using Xceed.Wpf.AvalonDock.Layout.Serialization;
using static System.IO.File;
using static System.Windows.Application;
using ComboBox = System.Windows.Controls.ComboBox;
using MessageBox = System.Windows.MessageBox;
using TextBox = System.Windows.Controls.TextBox;
using UserControl = System.Windows.Controls.UserControl;

namespace AnchorDesign
{
    public partial class MainWindow: RibbonWindow, IMainWindow
    {
		/// <summary>
		/// Each IMainWindow member is implemented explicitly and forwards to the named XAML element
		/// through a private property, so callers holding only the interface can reach these
		/// controls. Through the interface the status bar and viewport are read-only, while the
		/// others can also be replaced.
		/// </summary>
		private System.Windows.Controls.Primitives.StatusBar _statusBar => statusBar;
		System.Windows.Controls.Primitives.StatusBar IMainWindow.statusBar => _statusBar;
		private ListView _lv => lv;
		ListView IMainWindow.lv { get => _lv; set => lv = value; }
		private Xceed.Wpf.AvalonDock.DockingManager _internalDockingManager => _dockingManager;
		Xceed.Wpf.AvalonDock.DockingManager IMainWindow._dockingManager { get => _internalDockingManager; set => _dockingManager = value; }
		private ProgressBar _pgb => pgb;
		ProgressBar IMainWindow.pgb { get => _pgb; set => pgb = value; }
		private Viewport3D _myViewport3D => myViewport3D;
		Viewport3D IMainWindow.myViewport3D => _myViewport3D;

		// UpdateLayout geht beim SelectedLayout wenn man es bereits manuell anwählt => iwird es deaktiviert, geht dieser workaround(EmptyDelagate),
		// UpdateLayout geht aber immernoch +-(also da wo es gebraucht wird) aber beim Bildsturinternen/timerinternen...
		private Action EmptyDelegate = delegate () { };
		/// <summary>
		/// Timer handed to the periodic update check; the constructor initializes it only when
		/// updates are allowed.
		/// </summary>
		private DispatcherTimer _updatetimer = new DispatcherTimer();

		/// <summary>
		/// Sets the progress bar, then synchronously invokes an empty delegate on its dispatcher at
		/// the given priority. prioritaet is cast straight to DispatcherPriority, so callers pass
		/// that enum's integer value. Waiting for the delegate lets queued dispatcher work of
		/// higher priority, such as rendering, run first, so the new value can appear while the UI
		/// thread is busy.
		/// </summary>
		public void setProgessbar(double wert, int prioritaet)
		{
			pgb.Value = wert;
			pgb.Dispatcher.Invoke(EmptyDelegate, (DispatcherPriority)prioritaet);
		}

		/// <summary>
		/// Backing field of Startup_Folder_Path; writing it directly does not open the file.
		/// </summary>
		public string sFolder_Path = "";


		/// <summary>
		/// Order matters throughout. The window registers itself in sharedMainWindow first so code
		/// run later can reach it. An expired trial shuts down and returns before
		/// InitializeComponent. The tool-tip duration override further down targets
		/// DependencyObject, and such an override may be made only once per type, so this
		/// constructor can run only once per process.
		/// </summary>
		public MainWindow()
        {
            sharedMainWindow.mainWindow = this;

            EventAggregator.Instance.Subscribe<EinwirkungenChangedEvent>(HandleEinwirkungenChangedEvent);
            // Application-wide closing requests run the same Window_Closing logic, dialog
            // included, on a fresh CancelEventArgs. The lambda ignores its Cancel value
            // afterwards.
            EventAggregator.Instance.Subscribe<ApplicationClosingEvent>(_ =>
            {
	            CancelEventArgs e = new CancelEventArgs();
	            Window_Closing(this, e);
            });

            // Without the update-and-print permission the build runs as a trial: before
            // ablaufDatum an info box shows the end date, and from that date on the application
            // shuts down.
            if (!AppStatics.allow_UpdatePrint)
            {
                DateTime old = DateTime.Now;
                if (AppStatics.ablaufDatum > old)
                {
                    var ausgabe = "Dies ist eine Testversion. Ende der Testzeit: " + AppStatics.ablaufDatum.ToString("d")+"\n\nThis is a testversion. Date of expiry: " + AppStatics.ablaufDatum.ToString("d");
                    var title = "Info";
                    MessageBox.Show(ausgabe, title, MessageBoxButton.OK);
                }
                else
                {
                    var ausgabe = "Die Testversion ist abgelaufen. Bitte SELRANEX kontaktieren.\n\nTestversion has expired. Please contact SELRANEX.";
                    var title = "Info";
                    MessageBox.Show(ausgabe, title, MessageBoxButton.OK);
                    // Shutdown alone does not end the constructor, so the return is needed to skip
                    // the rest.
                    Current.Shutdown();
                    return;
                }
            }

            // From here on, closing the window goes through Window_Closing.
            this.Closing += new System.ComponentModel.CancelEventHandler(Window_Closing);
                         
            // The data folder later holds the default layout file. A failure to create it is only
            // logged, and the later writes into it first check Directory.Exists.
            if (!Directory.Exists(AppStatics.dateispeichernpfad))
            {
                try
                {
                    DirectoryInfo di = Directory.CreateDirectory(AppStatics.dateispeichernpfad);
                }
                catch (Exception e)
                {
                    Console.WriteLine("Datenverzeichnis konnte nicht erstellt werden\n" + e.Message); 
                }
            }

            // The style dictionary is chosen by AppStatics.firmaTxt and loaded through a relative
            // URI. If loading throws, the error is only logged and the empty dictionary is merged
            // anyway.
            ResourceDictionary dict = new ResourceDictionary();
            try
            {
                dict.Source = new Uri(@"..\..\..\View\Styles\ApplicationStyles_" + AppStatics.firmaTxt + ".xaml", UriKind.Relative);
            }
            catch(Exception e)
            {
                Console.WriteLine("Styles konnte nicht geladen werden");
            }

            
            // BeginInit and EndInit bracket the merge so the resource change is applied as one
            // batch.
            Current.Resources.BeginInit();
            Current.Resources.MergedDictionaries.Add(dict);
            Current.Resources.EndInit();

            // The language comes from the saved settings when they load. Otherwise, and on first
            // start, it comes from the thread culture, where anything other than de-DE becomes
            // en-EN, so de-AT and fr-FR both end up as en-EN.
            if (Exists(AppStatics.settingsFile))
            {
                if (SaveLoad.Load_BenutzerUmgebung(AppStatics.settingsFile))
                {
                    var sprache = AppStatics.benutzerSpezifischeWerte.sprache;
                    LanguageSwitcher.setLanguage(sprache, true);
                }
                else
                {
                    Console.WriteLine("Fehler beim Laden der Datei " + AppStatics.settingsFile);
                    var kultur = Thread.CurrentThread.CurrentCulture.ToString();
                    if (kultur != "de-DE")
                        kultur = "en-EN";
                    AppStatics.benutzerSpezifischeWerte = new()
                    {
                        sprache = kultur,
                        spracheAusdruck = kultur
                    };
                    LanguageSwitcher.setLanguage(kultur, true);
                }
            }
            else
            {
                var kultur = Thread.CurrentThread.CurrentCulture.ToString();
                if (kultur != "de-DE")
                    kultur = "en-EN";
                AppStatics.benutzerSpezifischeWerte = new()
                {
                    sprache = kultur,
                    spracheAusdruck = kultur
                };
                LanguageSwitcher.setLanguage(kultur, true);
                // On first start the defaults are written right away with data group 1, provided
                // the data folder exists.
                var datenGruppe = 1;
                if (Directory.Exists(AppStatics.dateispeichernpfad))
                    SaveLoad.Save_BenutzerUmgebung(AppStatics.settingsFile, datenGruppe);
            }

			// The view model must exist and be the DataContext before InitializeComponent, so the
			// XAML bindings resolve against it from the start.
			sharedMainWindow.mainViewModel = new MainViewModel();
			DataContext = sharedMainWindow.mainViewModel;

            InitializeComponent();

            sharedMainWindow.mainViewModel.OldViewModel = new OldViewModel();

            // WindowChrome ist der ungecoverte Bereich an den Borders, wie Titelleiste zum Maximieren usw.
            var _wndChrome = new WindowChrome
            {
                CaptionHeight = 0,
                // Hoehe der Titelleisten, darunter eine Border ???
                ResizeBorderThickness = new Thickness(5),
                // Größe der Border darf nicht groesser als 8 sein => Systembedingt bei 9-16 nur 8!!!
                GlassFrameThickness = new Thickness(0),
                // SeitenRand rechts beim Max
            };
            WindowChrome.SetWindowChrome(this, _wndChrome);

			sharedMainWindow.mainViewModel.AnkerGruppenEditorViewModel = new AnkergruppenEditorViewModel();


			if (AppStatics.allow_UpdatePrint)
            {
                // The update check receives this timer, the view model and the online and local
                // update file locations.
                Utils.Update.PeriodicCheck.InitializeTimer(_updatetimer, (MainViewModel)DataContext, AppStatics.onlinefile_VHupdate_xml, AppStatics.localsaved_VSupdate_xml);
            }

            neueEingabe();
            sharedMainWindow.mainViewModel.startBerechnungen();

			// LayoutAnchorableControl LA_InputEinwirkungen mit dem TreeView, wird wegen der Performance bei der Titelausgabe nach TitelChanged Event zurueckgesetzt.
			LA_EinwirkungenDuebel.IsVisible = false;

            // Prüfe, ob eine Layoutdatei vorhanden ist
            String dateiname_Dockingmanager = AppStatics.dateispeichernpfad + @"\Standard-DesktopLayout.ini";
            // An existing default layout file is applied through LayoutAction. Without one, and if
            // the data folder exists, the current docking state is written as the default layout
            // and registered as the selected recent layout.
            if (Exists(dateiname_Dockingmanager))
            {
				new LayoutAction().Execute("SelectionChanged");
            }
            else if (Directory.Exists(AppStatics.dateispeichernpfad))
            {
                // The recent-layout entry gets the local application data folder as its path,
                // while the file itself is written into the data folder.
                var docsPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);

                string shortname = "Standard-Desktop";
                string layoutDateiname = shortname + "Layout.ini";
                string path = System.IO.Path.Combine(AppStatics.dateispeichernpfad, layoutDateiname);
                var serializer = new XmlLayoutSerializer(sharedMainWindow.mainWindow._dockingManager);
                // The file holds the docking manager's layout XML followed by an
                // AdditionalSettings block with ScaleOn, Skalierung and MenuBand, each written
                // with ToString of its value.
                using (var stream = new StreamWriter(path))
                {
                    serializer.Serialize(stream);
                    stream.WriteLine();
                    stream.WriteLine("<AdditionalSettings>");
                    stream.WriteLine("  <ScaleOn>"+sharedMainWindow.mainViewModel.AutoSkalierung+"</ScaleOn>");
                    stream.WriteLine("  <Skalierung>" + sharedMainWindow.mainViewModel.Skalierung +"</Skalierung>");
                    stream.WriteLine("  <MenuBand>" + sharedMainWindow.mainViewModel.MenubandMinimiert + "</MenuBand>");
                    stream.WriteLine("</AdditionalSettings>");
                }

                // Only the first recent entry whose file name contains this layout file name is
                // removed, so the new one inserted at index 0 does not appear twice.
                for (int x = 0; x < sharedMainWindow.mainViewModel.RecentLayouts.Count(); x++)
                {
                    if (sharedMainWindow.mainViewModel.RecentLayouts[x].Dateiname.Contains(layoutDateiname))
                    {
                        sharedMainWindow.mainViewModel.RecentLayouts.RemoveAt(x);
                        break;
                    }
                }

                sharedMainWindow.mainViewModel.RecentLayouts.Insert(0, new RecentData(
                    layoutDateiname
                    , docsPath
                    , shortname));
                // The entry just inserted at index 0 is the first with this short name, so it
                // becomes SelectedLayout.
                foreach (var aktuell in sharedMainWindow.mainViewModel.RecentLayouts)
                {
                    if (aktuell.Shortname == shortname)
                    {
                        sharedMainWindow.mainViewModel.SelectedLayout = aktuell;
                        break;
                    }
                }
            }

			// ToolTipDuration bis 20 Sekunden einstellen, damit man Zeit hat zum lesen
			ToolTipService.ShowDurationProperty.OverrideMetadata(typeof(DependencyObject), new FrameworkPropertyMetadata(20000));

            // Grundeinstellung der 3DScene, ausfuehren, wenn Fenster geladen ist, ansonsten werden die Maße der Scene noch nicht berechnet!
            myViewport3D.MinWidth = 645;
            // The fixed height of 600 and minimum width of 645 give the viewport a size before the
            // first layout pass.
            myViewport3D.Height = 600;
            Zeichnung.resetToFitKamera();
			Loaded += MainWindow_Loaded;
        }

        /// <summary>
        /// Fits the camera again once the window is loaded and the viewport has its real size.
        /// </summary>
        private void MainWindow_Loaded(object sender, RoutedEventArgs e)
        {
            Zeichnung.resetToFitKamera();
        }

        /// <summary>
        /// Filters keys typed into ribbon text boxes so only numeric input gets through, and
        /// commits the value on Return or Tab. Only RibbonTextBox senders are handled; the casts to
        /// TextBox below hold because RibbonTextBox derives from TextBox.
        /// </summary>
        private void Regex_PreviewTextInput(object sender, KeyEventArgs e)
        {
            Key key = (Key)e.Key;
            // The culture's decimal separator, e.g. ',' for de-DE, is what the period, comma and
            // decimal keys insert below.
            var separator = Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator.ToCharArray()[0];
            if (sender is RibbonTextBox)
            {
                    RibbonTextBox txtBox  = (RibbonTextBox)sender;
					if (e.Key == Key.Return || e.Key == Key.Tab)
					{
						if ((e.Key == Key.Return || e.Key == Key.Tab))
						{
							// The text box must have a binding on Text. The ToString of its
							// resolved source decides whether the entry goes onto the undo stack.
							BindingExpression exp = (BindingExpression)txtBox.GetBindingExpression(TextBox.TextProperty);
							var source = exp.ResolvedSource.ToString();
							var propertyName = exp.ResolvedSourcePropertyName;

							if (source.Contains("InputViewModel"))
							{
								// Haste eine neue Eingabe gemacht, lösche die Optionen danach
								BindingFlags privateStatic = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
								var type = typeof(InputViewModel);
								var type2 = typeof(MainViewModel);
								// The property is read by reflection before UpdateSource below, so
								// the stack stores the value from before this edit.
								PropertyInfo property = type.GetProperty(propertyName, privateStatic);
								object propertyValue = property.GetValue(sharedMainWindow.mainViewModel.InputViewModel);
								// A new entry discards every redo entry above the pointer. With 5
								// entries and the pointer at 2, entries 4 and 3 are removed, the
								// new entry is added as entry 3 and the pointer moves to 3.
								if (sharedMainWindow.mainViewModel.UIControlsViewModel.backStack.Count > sharedMainWindow.mainViewModel.UIControlsViewModel.backStackPointer + 1)
								{
									for (int numFeld = sharedMainWindow.mainViewModel.UIControlsViewModel.backStack.Count - 1; numFeld > sharedMainWindow.mainViewModel.UIControlsViewModel.backStackPointer; numFeld--)
									{
										sharedMainWindow.mainViewModel.UIControlsViewModel.backStack.RemoveAt(numFeld);
									}
								}
								sharedMainWindow.mainViewModel.UIControlsViewModel.backStack.Add(new ZurueckVor("InputViewModel", propertyName, propertyValue));
								sharedMainWindow.mainViewModel.UIControlsViewModel.backStackPointer = sharedMainWindow.mainViewModel.UIControlsViewModel.backStack.Count - 1;
								sharedMainWindow.mainViewModel.ZurueckButtonEnabled = true;
								// After the push the pointer always equals Count - 1, so Vor ends
								// up disabled and Zurueck enabled.
								if (sharedMainWindow.mainViewModel.UIControlsViewModel.backStackPointer < 0)
								{
									sharedMainWindow.mainViewModel.ZurueckButtonEnabled = false;
								}
								if (sharedMainWindow.mainViewModel.UIControlsViewModel.backStackPointer == sharedMainWindow.mainViewModel.UIControlsViewModel.backStack.Count - 1)
								{
									sharedMainWindow.mainViewModel.VorButtonEnabled = false;
								}
								if (sharedMainWindow.mainViewModel.UIControlsViewModel.backStackPointer < sharedMainWindow.mainViewModel.UIControlsViewModel.backStack.Count - 1)
								{
									sharedMainWindow.mainViewModel.VorButtonEnabled = true;
								}
							}
							// UpdateSource writes the typed text into the bound property now,
							// whether or not the source is InputViewModel.
							exp.UpdateSource();
						}
					}
					// Return and Tab pass through, except in tb_scale when it is empty.
					if (e.Key == Key.Return || (e.Key == Key.Tab))
                    {
                        e.Handled = false;
                        if (txtBox.Name == "tb_scale")
                        {
                            if (txtBox.Text != "")
                            {

                                // In tb_scale a positive number becomes UserSkalierung, while
                                // zero, a negative number or text that does not parse falls back
                                // to the current Skalierung. Both parses use the current culture.
                                double.TryParse(txtBox.Text, out var j);
                                if (j > 0)
                                {
                                    sharedMainWindow.mainViewModel.UserSkalierung = double.Parse(txtBox.Text);

                                }
                                else
                                {
                                    sharedMainWindow.mainViewModel.UserSkalierung = sharedMainWindow.mainViewModel.Skalierung;
                                }

                            }
                            else
                            {
                                e.Handled = true;
                            }
                        }
                    }
                    else
                    {
                        // Escape restores TbOldValue, selects it and swallows the key.
                        if (e.Key == Key.Escape)
                        { // Wird kein Wert eingegeben und mit Escape bestätigt, kommt ein Fehler
                            ((TextBox)sender).Text = sharedMainWindow.mainViewModel.TbOldValue;
                            ((TextBox)sender).SelectAll();
                            e.Handled = true;
                        }
                        else
                        {
                            // The period, comma and numpad decimal keys are always swallowed. A
                            // separator is inserted by hand at the caret only if the text has none
                            // yet, so '.' typed under de-DE appears as ','. Any selection is
                            // deleted first, so typing over a selected separator still works.
                            if (e.Key == Key.OemPeriod || e.Key == Key.OemComma || e.Key == Key.Decimal)
                            {
                                if (((TextBox)sender).SelectedText != "")
                                {
                                    ((TextBox)sender).SelectedText = "";
                                }
                                var position = ((TextBox)sender).SelectionStart;

                                if (((TextBox)sender).Text.Contains(separator))
                                {
                                    
                                    e.Handled = true;
                                }
                                else
                                {
                                    e.Handled = true;
                                    ((TextBox)sender).Text = ((TextBox)sender).Text.Insert(position, separator.ToString());
                                    ((TextBox)sender).SelectionStart = position+1;
                                }
                            }
                            else if ((key == Key.OemMinus || key == Key.Subtract) )
                            {
                                if (((TextBox)sender).SelectedText != "")
                                {
                                    ((TextBox)sender).SelectedText = "";
                                }

                                var position = ((TextBox)sender).SelectionStart;
                                if (txtBox.Uid == "positiveNumber")
                                {
                                    e.Handled = true;
                                }
                                else
                                {
                                    if (((TextBox)sender).Text.Contains("-"))
                                    {
                                        e.Handled = true;
                                    }
                                    else
                                    {
                                        e.Handled = false;
                                    }
                                }
                            }
                            else
                            {
                                // Any key with only Shift held is swallowed, which blocks the
                                // symbols on the shifted digit row.
                                if (e.KeyboardDevice.Modifiers == ModifierKeys.Shift)
                                {
                                    e.Handled = true;
                                }
                                else
                                {
                                    // Only digits, Back, Delete, Left, Right, Home and End pass;
                                    // every other key, including Ctrl shortcuts such as Ctrl+C, is
                                    // swallowed.
                                    if (key >= Key.D0 && key <= Key.D9 || key >= Key.NumPad0 && key <= Key.NumPad9
                                                                       || key == Key.Back || key == Key.Delete
                                                                       || key == Key.Left || key == Key.Right
                                                                       || key == Key.Home || key == Key.End)
                                    {
                                        e.Handled = false;
                                    }
                                    else
                                    {
                                        e.Handled = true;
                                    }
                                }
                            }

                        }

                    }

                }
            
        }

        /// <summary>
        /// Sets the maximise button image from the window state at mouse-up: the small-window image
        /// while maximised, the maximise image otherwise. The window is taken from the image's
        /// TemplatedParent, so the image must sit in the RibbonWindow's template.
        /// </summary>
        private void WindowMax_image_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (sender is System.Windows.Controls.Image)
            {
                System.Windows.Controls.Image img = sender as System.Windows.Controls.Image;
                RibbonWindow myWindow = (RibbonWindow)img.TemplatedParent;
                if (myWindow.WindowState == WindowState.Maximized)
                {
                    sharedMainWindow.mainViewModel.ImgMaxWindow = "Images/window_klein_weiss.png";
                }
                else
                    sharedMainWindow.mainViewModel.ImgMaxWindow = "Images/window_max_weiss.png";
            }
        }
		public void Unsichtbarer_Button_Click(object sender, RoutedEventArgs e)
        {
            Console.WriteLine("UnsichtbarerButton");
        }

        /// <summary>
        /// Ribbon - Ansicht Tab => Druckeinstellungen 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Datei_drucken_Click(object sender, RoutedEventArgs e)
        {
            new EditorShowAction().Execute("Druckeditor");
        }

        /// <summary>
        /// Ribbon - Ansicht Tab => Avalondock_zurücksetzen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Avalon_reset(object sender, RoutedEventArgs e)
        {
            // Resette das Dock- und Layoutsystem
            Avalondock_reset_xml();
        }

        /// <summary>
        /// Ribbon - Ansicht Tab => Layout speichern 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Layout_speichern(object sender, RoutedEventArgs e)
        {
            new LayoutAction().Execute("Speichern");
        }

        /// <summary>
        /// Ribbon - Tab Ausgabe => ToogleButton auto_Berechnung
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AutoCalc_Click(object sender, RoutedEventArgs e)
        {
            // AutoCalcLabel is refreshed from the resources on each click, then the calculation
            // reruns.
            var rtb = sender as RibbonToggleButton;
            sharedMainWindow.mainViewModel.AutoCalcLabel = Current.FindResource("Automatische_Berechnung").ToString();
            new VerankerungstiefeAction().Execute(null);
        }


        /// <summary>
        /// Sofern sich der Einwirkungseditor öffnet/ schließt/ sich die Düblauswahl ändert
        /// Click des ListView Items => Es wird der gerade selektierte Dübel im rtlEinwirkungenListView übergeben
        /// und geprüft, ob Analysestart mit Wahl des Dübels gestartet werden kann
        /// </summary>
        /// <param name="sender">Element</param>
        /// <param name="e">Routed Event</param>
        private void ListViewItem_GotFocus(object sender, RoutedEventArgs e)
        {
            // The item's Content must be an Einwirkungen. The calculation reruns only when focus
            // lands on an item other than the selected one, so refocusing the current item does
            // nothing.
            var item = sender as ListBoxItem;
            var eClicked = (Einwirkungen)item.Content;
            if (eClicked.Id != sharedMainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen.Id)
            {
                item.IsSelected = true;
                new VerankerungstiefeAction().Execute(null);
            }
        }
        
        private void DockPanel_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            Console.WriteLine(sender.ToString()+" "+e.Key);
        }

        private void ZurueckButton_Click(object sender, RoutedEventArgs e)
        {
            // Steps back only while the pointer is 0 or above and the stack is not empty.
            // VorZurueckAction receives the current pointer, whereas VorButton_Click advances the
            // pointer before calling it.
            if (sharedMainWindow.mainViewModel.UIControlsViewModel.backStackPointer >= 0
                && sharedMainWindow.mainViewModel.UIControlsViewModel.backStack.Count > 0)
            {
                Console.WriteLine("Gehe zurück auf: " + sharedMainWindow.mainViewModel.UIControlsViewModel.backStack[sharedMainWindow.mainViewModel.UIControlsViewModel.backStackPointer].vmName + " "
                                  + sharedMainWindow.mainViewModel.UIControlsViewModel.backStack[sharedMainWindow.mainViewModel.UIControlsViewModel.backStackPointer].propName + " "
                                  + sharedMainWindow.mainViewModel.UIControlsViewModel.backStack[sharedMainWindow.mainViewModel.UIControlsViewModel.backStackPointer].fieldName + " "
                                  + sharedMainWindow.mainViewModel.UIControlsViewModel.backStack[sharedMainWindow.mainViewModel.UIControlsViewModel.backStackPointer].propName + " " +
                                  sharedMainWindow.mainViewModel.UIControlsViewModel.backStack[sharedMainWindow.mainViewModel.UIControlsViewModel.backStackPointer].wert);
                new VorZurueckAction().Execute("Zurueck;" + sharedMainWindow.mainViewModel.UIControlsViewModel.backStackPointer);
            }

            // Button states are then recomputed from the pointer: Zurueck is disabled below 0, and
            // Vor is enabled whenever entries lie above the pointer.
            if (sharedMainWindow.mainViewModel.UIControlsViewModel.backStackPointer < 0)
            {
                sharedMainWindow.mainViewModel.ZurueckButtonEnabled = false;
            }
            if (sharedMainWindow.mainViewModel.UIControlsViewModel.backStackPointer == sharedMainWindow.mainViewModel.UIControlsViewModel.backStack.Count - 1)
            {
                sharedMainWindow.mainViewModel.VorButtonEnabled = false;
            }
            if (sharedMainWindow.mainViewModel.UIControlsViewModel.backStackPointer < sharedMainWindow.mainViewModel.UIControlsViewModel.backStack.Count - 1)
            {
                sharedMainWindow.mainViewModel.VorButtonEnabled = true;

            }
            Console.WriteLine("bSP: " + sharedMainWindow.mainViewModel.UIControlsViewModel.backStackPointer + " BSC: " + sharedMainWindow.mainViewModel.UIControlsViewModel.backStack.Count + " zur: " + sharedMainWindow.mainViewModel.ZurueckButtonEnabled + " vor: " + sharedMainWindow.mainViewModel.VorButtonEnabled);
        }
        private void VorButton_Click(object sender, RoutedEventArgs e)
        {
            // Advances only while an entry lies above the pointer. With 4 entries and the pointer
            // at 1, it moves to 2 and sends "Vor;2", and Vor stays enabled because 2 is below 3.
            if ((sharedMainWindow.mainViewModel.UIControlsViewModel.backStackPointer + 1) < sharedMainWindow.mainViewModel.UIControlsViewModel.backStack.Count)
            {
                Console.WriteLine("Gehe vor auf: " + sharedMainWindow.mainViewModel.UIControlsViewModel.backStack[(sharedMainWindow.mainViewModel.UIControlsViewModel.backStackPointer + 1)].vmName + " "
                                  + sharedMainWindow.mainViewModel.UIControlsViewModel.backStack[(sharedMainWindow.mainViewModel.UIControlsViewModel.backStackPointer + 1)].propName + " "
                                  + sharedMainWindow.mainViewModel.UIControlsViewModel.backStack[(sharedMainWindow.mainViewModel.UIControlsViewModel.backStackPointer + 1)].fieldName + " "
                                  + sharedMainWindow.mainViewModel.UIControlsViewModel.backStack[(sharedMainWindow.mainViewModel.UIControlsViewModel.backStackPointer + 1)].propName + " "
                                  + sharedMainWindow.mainViewModel.UIControlsViewModel.backStack[(sharedMainWindow.mainViewModel.UIControlsViewModel.backStackPointer + 1)].wert);
                sharedMainWindow.mainViewModel.UIControlsViewModel.backStackPointer++;
                new VorZurueckAction().Execute("Vor;" + sharedMainWindow.mainViewModel.UIControlsViewModel.backStackPointer);
            }

            // Zurueck is enabled after every Vor click, even when the pointer did not move.
            sharedMainWindow.mainViewModel.ZurueckButtonEnabled = true;
            if (sharedMainWindow.mainViewModel.UIControlsViewModel.backStackPointer == sharedMainWindow.mainViewModel.UIControlsViewModel.backStack.Count - 1)
            {
                sharedMainWindow.mainViewModel.VorButtonEnabled = false;
            }
            if (sharedMainWindow.mainViewModel.UIControlsViewModel.backStackPointer < sharedMainWindow.mainViewModel.UIControlsViewModel.backStack.Count - 1)
            {
                sharedMainWindow.mainViewModel.VorButtonEnabled = true;

            }
            Console.WriteLine("bSP: " + sharedMainWindow.mainViewModel.UIControlsViewModel.backStackPointer + " BSC: " + sharedMainWindow.mainViewModel.UIControlsViewModel.backStack.Count + " zur: " + sharedMainWindow.mainViewModel.ZurueckButtonEnabled + " vor: " + sharedMainWindow.mainViewModel.VorButtonEnabled);
        }

        /// <summary>
        /// Builds a one-line hint from resource strings joined with " &gt; " as a menu path.
        /// </summary>
        private string Testmsg()
        {
            StringBuilder builder = new StringBuilder();
            var hinweis = Current.FindResource("Undo") + ":\n" + Current.FindResource("Home") + " > " + Current.FindResource("Update…") + " > " + Current.FindResource("Optionen") + " > " + Current.FindResource("Updates_suchen") + " > " + Current.FindResource("Automatische_Update_Suche") +" " + Current.FindResource("aktiviert");
            builder.AppendLine(hinweis);
            return builder.ToString();
        }


        /// <summary>
        /// Styles the message box helper. Its width scales with Skalierung as a percentage, so 125
        /// gives 625 after truncation.
        /// </summary>
        private void InitMessageBox()
        {
            string teststring = Current.FindResource("Achtung!").ToString();
            MessageBoxEx.SetMessageTitle(teststring);

            MessageBoxEx.SetMessageForeground(Colors.Black);
            MessageBoxEx.SetMessageBackground(Colors.White);
            MessageBoxEx.SetButtonBackground(Colors.WhiteSmoke);
            var window_width =
                (int)Math.Truncate(500 * sharedMainWindow.mainViewModel.Skalierung / 100);
            MessageBoxEx.SetEXFormWidth(window_width);
        }

 

        /// <summary>
        /// Ctrl+wheel changes Skalierung by one per standard notch of 120, or by 2 for a delta of
        /// 240. The event is not handled, and the camera wheel handlers return early while Ctrl is
        /// held.
        /// </summary>
        private void MyMainWindow_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            if (Keyboard.Modifiers.HasFlag(ModifierKeys.Control))
            {
                double skalierungsdelta = ((double)e.Delta / 120);
                sharedMainWindow.mainViewModel.Skalierung = sharedMainWindow.mainViewModel.Skalierung + skalierungsdelta;
            }
        }

        private void ScaleTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Recomputes ScaleValue from Skalierung as a fraction. 150 becomes 1.5, and coercion
            // raises anything below 10 to the floor of 0.1.
            ScaleValue = (double)OnCoerceScaleValue(myMainWindow, sharedMainWindow.mainViewModel.Skalierung / 100);

        }

        private void CheckBox_Click(object sender, RoutedEventArgs e)
        {
            CalculateScale();
        }

        /// <summary>
        /// IsChecked.Value assumes a two-state check box; the calculation reruns after the flag is
        /// copied.
        /// </summary>
        private void user_phi_Click(object sender, RoutedEventArgs e)
        {
            CheckBox cb = sender as CheckBox;
            if (cb.IsChecked.Value)
            {
                sharedMainWindow.mainViewModel.InputViewModel.PhiUserChecked = true;

            }
            else
            {
                sharedMainWindow.mainViewModel.InputViewModel.PhiUserChecked = false;
            }
			new VerankerungstiefeAction().Execute(null);
		}

		private void Lastwechsel_Click(object sender, RoutedEventArgs e)
        {
			new VerankerungstiefeAction().Execute(null);
		}

        private void AP_Click(object sender, RoutedEventArgs e)
        {
            new VerankerungstiefeAction().Execute(null);
		}

        /// <summary>
        /// Fenster "Einwirkungen am Anker": nach der Eingabe einer Dübellast wird gerechnet
        /// </summary>
        private void EinwirkungDuebel_SourceUpdated(object sender, DataTransferEventArgs e)
        {
            new VerankerungstiefeAction().Execute(null);
        }

        /// <summary>
        /// Cancels only while a calculation is running, raising UserCancel before stopping the job
        /// handler, the same order as in Window_Closing.
        /// </summary>
        private async void Abbrechen_Click(object sender, RoutedEventArgs e)
        {
            if (!sharedMainWindow.mainViewModel.IsNotCalculating)
            {
                sharedMainWindow.mainViewModel.UserCancel = true;
                JobHandler.Stop();
            }
        }

        /// <summary>
        /// Leaving the view region clears both drag flags, so a button released outside it cannot
        /// leave a pan or rotation running when the pointer comes back.
        /// </summary>
        private void ViewDockRegion_MouseLeave(object sender, MouseEventArgs e)
        {
            sharedMainWindow.mainViewModel.UIControlsViewModel.rightmousepressed = false;
            sharedMainWindow.mainViewModel.UIControlsViewModel.leftmousepressed = false;
        }


		private void WindowMin_Click(object sender, RoutedEventArgs e)
		{
			WindowState = WindowState.Minimized;
		}

		private void WindowMax_Click(object sender, RoutedEventArgs e)
		{
			// Toggles between maximised and normal.
			WindowState = (WindowState == WindowState.Maximized) ? WindowState.Normal : WindowState.Maximized;
		}

		private void WindowClose_Click(object sender, RoutedEventArgs e)
		{
			Close();
		}

		#region ScaleValue Depdency Property

        /// <summary>
        /// Registered with a default of 1.0. The coerce callback runs on every set, so ScaleValue
        /// never falls below 0.1 and NaN becomes 1.0.
        /// </summary>
        public static readonly DependencyProperty ScaleValueProperty = DependencyProperty.Register("ScaleValue", typeof(double), typeof(MainWindow), new UIPropertyMetadata(1.0, OnScaleValueChanged, OnCoerceScaleValue));

        /// <summary>
        /// The static callbacks forward to the instance methods when the object is a MainWindow, so
        /// subclasses can override the behaviour; for any other object the value passes through
        /// unchanged.
        /// </summary>
        private static object OnCoerceScaleValue(DependencyObject o, object value)
        {
            MainWindow mainWindow = o as MainWindow;
            if (mainWindow != null)
                return mainWindow.OnCoerceScaleValue((double)value);
            else
                return value;
        }

        private static void OnScaleValueChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            MainWindow mainWindow = o as MainWindow;
            if (mainWindow != null)
                mainWindow.OnScaleValueChanged((double)e.OldValue, (double)e.NewValue);
        }

        /// <summary>
        /// 0.05 is raised to 0.1 and 1.5 is kept; the NaN result is a float literal widened to 1.0.
        /// </summary>
        protected virtual double OnCoerceScaleValue(double value)
        {
            if (double.IsNaN(value))
                return 1.0f;

            value = Math.Max(0.1, value);
          
            return value;
        }

        /// <summary>
        /// Empty hook: nothing happens on a change unless a subclass overrides it.
        /// </summary>
        protected virtual void OnScaleValueChanged(double oldValue, double newValue)
        {
        }

        public double ScaleValue
        {
            get { return (double)GetValue(ScaleValueProperty); }
            set { SetValue(ScaleValueProperty, value); }
        }

        #endregion

        #region Öffnen der Datei über Rechtsklick => Mit Öffnen
        /// <summary>
        /// Assigning a path opens that file at once. The path is stored, recorded as OpenedFile and
        /// SLDateiName, and handed to DateiOeffnenAction; assigning the same path again opens the
        /// file again.
        /// </summary>
        public string Startup_Folder_Path
        {
            get { return sFolder_Path; }
            set
            {
                sFolder_Path = value;
                sharedMainWindow.mainViewModel.UIControlsViewModel.OpenedFile = sFolder_Path;
                sharedMainWindow.mainViewModel.SLDateiName = sFolder_Path;
                new DateiOeffnenAction().Execute(sFolder_Path);
                
            }
        }
        #endregion
    }
}
