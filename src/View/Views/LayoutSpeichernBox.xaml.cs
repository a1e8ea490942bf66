/*
 * Saves the current docking layout under a name the user types or picks, and deletes saved
 * layouts. The constructor rebuilds ListeLayoutNames from RecentLayouts, giving each entry an Id
 * equal to its list position, and preselects the entry for the current layout. Pressing Return or
 * Tab in the combo box adds a new name to that list. OK adds the name to RecentLayouts when it is
 * new, saves the user settings, and writes the layout file to the local application data folder.
 * Delete removes an entry from both lists by position and deletes its file. The enthalten field
 * carries the result of the duplicate-name check between these handlers.
 */
using AnchorDesign.Backend;
using AnchorDesign.Backend.Save;
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Xceed.Wpf.AvalonDock.Layout.Serialization;

namespace AnchorDesign.View.Views
{
    /// <summary>
    /// Interaktionslogik fuer LayoutSpeichernBox.xaml
    /// </summary>
    public partial class LayoutSpeichernBox : Window
    {
        #region Attribute

        /// <summary>
        /// Set true when the typed name matches an existing RecentLayouts Shortname; it is reset to
        /// false only in ComboBox_PreviewKeyDown.
        /// </summary>
        private bool enthalten;

        #endregion

        #region Konstrukturen
        public LayoutSpeichernBox()
        {
            // The name list is rebuilt on each opening, so Id i always matches position i in
            // RecentLayouts; Delete_Button_Click depends on that match.
            MainWindow.mainViewModel.ListeLayoutNames.Clear();
            for (int i = 0; i < MainWindow.mainViewModel.RecentLayouts.Count; i++)
            {
                MainWindow.mainViewModel.ListeLayoutNames.Add(new Aufzaehlung(i, MainWindow.mainViewModel.RecentLayouts.ElementAt(i).Shortname));
            }
            foreach (Aufzaehlung einzelnerShortname in MainWindow.mainViewModel.ListeLayoutNames)
            {
                // The first name equal to the current layout's Shortname becomes the combo box
                // selection; if none matches, SelectedShortname is left as it was.
                if (einzelnerShortname.NamensKuerzel.Equals(MainWindow.mainViewModel.SelectedLayout.Shortname))
                {
                    MainWindow.mainViewModel.SelectedShortname = einzelnerShortname;
                    break;
                }
            }
            // The list and the selection are ready before InitializeComponent builds the controls
            // that bind to them.
            DataContext     = MainWindow.mainViewModel;
            InitializeComponent();
            // The base size of 200 x 300 is scaled by the Skalierung percentage, so 120 gives 240
            // x 360.
            Height                      = 200 * MainWindow.mainViewModel.Skalierung / 100;
            Width                       = 300 * MainWindow.mainViewModel.Skalierung / 100;
            ScaleValueLayout            = (double)OnCoerceScaleValue(layoutWindow, MainWindow.mainViewModel.Skalierung / 100d);
        }
        #endregion

        /// <summary>
        /// Logik fuer die Skalierungsvariable
        /// </summary>
        public double ScaleValueLayout
        {
            get => (double)GetValue(ScaleValueLayoutProperty);
            set => SetValue(ScaleValueLayoutProperty, value);
        }

        public static readonly DependencyProperty ScaleValueLayoutProperty =
            DependencyProperty.Register("ScaleValueLayout", typeof(double), typeof(LayoutSpeichernBox),
                new UIPropertyMetadata(1.0, OnScaleValueChanged, OnCoerceScaleValue));

        private static object OnCoerceScaleValue(DependencyObject o, object value)
        {
            // Only LayoutSpeichernBox objects are clamped; a value for any other object is
            // returned unchanged.
            if (o is LayoutSpeichernBox layoutSpeichernBox) return layoutSpeichernBox.OnCoerceScaleValue((double)value);
            else return value;
        }

        private static void OnScaleValueChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            if (o is LayoutSpeichernBox layoutSpeichernBox)    
                layoutSpeichernBox.OnScaleValueChanged((double)e.OldValue, (double)e.NewValue);
        }

        protected virtual double OnCoerceScaleValue(double value)
        {
            // NaN becomes 1.0, and any value below 0.1 becomes 0.1.
            if (double.IsNaN(value)) return 1.0f;

            value = Math.Max(0.1, value);
            return value;
        }

        /// <summary>
        /// Empty virtual hook called after each accepted change of ScaleValueLayout.
        /// </summary>
        protected virtual void OnScaleValueChanged(double oldValue, double newValue)
        {
          
        }

        // ----------------------- END ---------------------------------

        #region Event

        #region Button-Click
        /// <summary>
        /// Mit OK bestätigung wird das Layout unter dem nun angezeigten Namen gespeichert
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OK_Button_Click(object sender, RoutedEventArgs e)
        {
            string savequellLayoutpfad = Environment.GetFolderPath(
            Environment.SpecialFolder.LocalApplicationData);

            // The combo box text is used as typed, so the name "Work" gives the file name
            // "WorkLayout.ini".
            string newShortName = cmb_Layout.Text;
            string newSavePath = newShortName + "Layout.ini";

            foreach (RecentData einzelnerDatensatz in MainWindow.mainViewModel.RecentLayouts)
            {
                if (newShortName.Equals(einzelnerDatensatz.Shortname))
                {
                    enthalten = true;
                    break;
                }
            }
            // A name that is already in RecentLayouts is not added again; only its file is
            // overwritten below.
            if (!enthalten)
                MainWindow.mainViewModel.RecentLayouts.Add(new RecentData(newSavePath, savequellLayoutpfad, newShortName));
            
            // Persists the user environment with mode 3 before the layout file is written, so the
            // recent list is saved even if writing the file fails.
            AnchorDesign.Backend.SaveLoad.Save_BenutzerUmgebung(MainWindow.settingsFile, 3);    //Speichern der RecentLayogs
            // The folder under local application data must already exist, because StreamWriter
            // does not create missing directories.
            string layoutQuellpfad = savequellLayoutpfad + "\\SELRANEX AnchorDesign\\" + newShortName + "Layout.ini";
            var serializer = new XmlLayoutSerializer(MainWindow.mainViewModel.GetMainWindow()._dockingManager);
 

            // StreamWriter creates the file or overwrites an existing one.
            using (var stream = new StreamWriter(layoutQuellpfad))
            {
                // 1. Save Layout via serializer
                serializer.Serialize(stream);
              
                // Add StandardVariables to layout.ini after serialization
                stream.WriteLine();
                // The extra settings block follows the serialized layout XML in the same file, so
                // the file is not one well-formed XML document.
                stream.WriteLine("<AdditionalSettings>");

                stream.WriteLine("  <ScaleOn>" + MainWindow.mainViewModel.AutoSkalierung.ToString() + "</ScaleOn>");
                stream.WriteLine("  <Skalierung>" + MainWindow.mainViewModel.Skalierung.ToString() + "</Skalierung>");
                stream.WriteLine("  <MenuBand>" + MainWindow.mainViewModel.MenubandMinimiert.ToString() + "</MenuBand>");
                
                stream.WriteLine("</AdditionalSettings>");
            }

            // Selects the RecentData for the saved name, which exists at this point because it was
            // either found or added above.
            foreach (RecentData einzelnerDatensatz in MainWindow.mainViewModel.RecentLayouts)
            {
                if (einzelnerDatensatz.Shortname == newShortName)
                {
                    MainWindow.mainViewModel.SelectedLayout = einzelnerDatensatz;
                    break;
                }
            }
            this.Close();
        }


        /// <summary>
        /// Das gesamte Eingegebene Layout wird gelöscht und aus der Liste entfernt
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Delete_Button_Click(object sender, RoutedEventArgs e)
        {

            if (sender is Button)
            {
                // The button's Uid holds the layout Id as text; text that is not a number makes
                // Convert.ToInt32 throw.
                int index = Convert.ToInt32(((Button)sender).Uid);
                // Id 0 is the first RecentLayouts entry and cannot be deleted.
                if (index == 0)
                {
                    string text_DefaultLayoutDeleteError = System.Windows.Application.Current.FindResource("Dieses_Layout_kann_nicht_geloescht_werden.").ToString();  
                    string caption_DefaultLayoutDeleteError = MainWindow.mainViewModel.AppTitle;
                    Views.CustomMessageBox.CustomMessageBox.Show(text_DefaultLayoutDeleteError, caption_DefaultLayoutDeleteError, MessageBoxButton.OK, MessageBoxImage.Information);
                }
                else
                {
                    string text = System.Windows.Application.Current.FindResource("Moechten_Sie_dieses_Layout_wirklich_loeschen?").ToString();  
                    string caption = MainWindow.mainViewModel.AppTitle;
                    // Any answer other than No, not only Yes, goes on with the deletion.
                    if (Views.CustomMessageBox.CustomMessageBox.Show(text, caption, MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.No)
                    {
                        string legacyLayout = "";
                        for (int i = 0; i < MainWindow.mainViewModel.ListeLayoutNames.Count(); i++)
                        {
                            if (MainWindow.mainViewModel.ListeLayoutNames.ElementAt(i).Id == index)
                            {
                                
                                legacyLayout = MainWindow.mainViewModel.ListeLayoutNames.ElementAt(i).NamensKuerzel;
                                // Position i is used in both lists. Names added by typing have no
                                // RecentData, so their positions lie past the end of
                                // RecentLayouts, and these bounds checks skip them.
                                if (i < MainWindow.mainViewModel.RecentLayouts.Count && MainWindow.mainViewModel.SelectedLayout == MainWindow.mainViewModel.RecentLayouts.ElementAt(i))
                                {
                                    // If the layout being deleted is the selected one, selection
                                    // falls back to the first layout, which cannot be deleted.
                                    MainWindow.mainViewModel.SelectedLayout = MainWindow.mainViewModel.RecentLayouts.ElementAt(0);
                                }
                                cmb_Layout.Text = MainWindow.mainViewModel.SelectedLayout.Shortname;
                                if (i < MainWindow.mainViewModel.RecentLayouts.Count)
                                    MainWindow.mainViewModel.RecentLayouts.RemoveAt(i);
                                MainWindow.mainViewModel.ListeLayoutNames.RemoveAt(i);
                            }
                        }
                        string deletePath = Environment.GetFolderPath(
                                          Environment.SpecialFolder.LocalApplicationData) + "\\SELRANEX AnchorDesign\\" + legacyLayout + "Layout.ini";
                        try
                        {
                            // File.Delete does not throw when the file is absent; other failures,
                            // such as missing permissions, are caught and written to the console.
                            File.Delete(deletePath);
                        }
                        catch (Exception ioException)
                        {
                            Console.WriteLine("Datenverzeichnis konnte nicht erstellt werden\n" + ioException.Message);
                        }
                    }
                }
            }
        }


        private void Cancel_Button_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        #endregion

        /// <summary>
        /// Hier kann die Benutzereingabe direkt gespeichert werden.
        /// ( Wenn BenutzerDatensatz in der Liste vorhanden, wird er vorher gelöscht und dann unter neuem Namen neu eingefuegt
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ComboBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            Key keyPressed = e.Key;
            UIElement element = (UIElement)sender;
            // Reset on every key so that the check below starts fresh.
            enthalten = false;
            // Only Return or Tab commits the typed text; other keys pass through unchanged.
            if (e.Key == Key.Return || e.Key == Key.Tab)
            {

                string text = ((ComboBox)element).Text;
                foreach (RecentData einzelnerDatensatz in MainWindow.mainViewModel.RecentLayouts)
                {
                    if (((ComboBox)element).Text.Equals(einzelnerDatensatz.Shortname))
                    {
                        enthalten = true;
                        break;
                    }

                }
                // A new Id is one more than the current largest Id, so Ids 0, 1 and 2 give 3, and
                // an empty list gives 0.
                int anzahl = MainWindow.mainViewModel.ListeLayoutNames.Any() ? MainWindow.mainViewModel.ListeLayoutNames.Max(a => a.Id) + 1 : 0;
                // The check is against RecentLayouts only, so an unsaved typed name is added again
                // on each further Return or Tab.
                if (!enthalten)
                {
                    MainWindow.mainViewModel.ListeLayoutNames.Add(new Aufzaehlung(anzahl, text));
                    MainWindow.mainViewModel.SelectedShortname = MainWindow.mainViewModel.ListeLayoutNames.Last();
                }
            }
        }

        /// <summary>
        /// Manuelles Skalieren des Fensters
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Grid_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // The factor follows Skalierung and not the window's actual size.
            ScaleValueLayout = (double)OnCoerceScaleValue(layoutWindow, MainWindow.mainViewModel.Skalierung / 100d);
        }

        private void ComboBox_KeyDown(object sender, KeyEventArgs e)
        {
            var originalSource = e.OriginalSource as UIElement;
            // Key.Enter and Key.Return are the same enum value, so the name has already been added
            // by the preview handler before focus moves on.
            if (e.Key == Key.Enter)
            {
                // Marking the key handled stops it from reaching the combo box and any default
                // button handling.
                e.Handled = true;
                originalSource.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
            }
        }

        #endregion



    }
}
