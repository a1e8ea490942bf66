/*
 * Shows the program's information window and scales it with the view model's Skalierung
 * percentage. The constructor sizes the window and sets ScaleValueInfo, and the dependency
 * property's coerce callback keeps that factor at 0.1 or above. Clicking the license link looks
 * for an RTF license file for the selected language and shows it in a modal LicenseDialog, or
 * reports that the file is missing. Two named hyperlinks open a mail or web address read from
 * application resources. Their mouse-enter and mouse-leave handlers underline the link and set the
 * application-wide cursor.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Input;

namespace AnchorDesign.View.Views
{
    /// <summary>
    /// Interaktionslogik fuer InfoBox.xaml
    /// </summary>
    public partial class InfoBox : Window
    {
       
        public InfoBox()
        {
            // The data context is set before InitializeComponent, so bindings built from the XAML
            // resolve against the shared main view model from the start.
            DataContext         = MainWindow.mainViewModel;
            InitializeComponent();
            // Skalierung is a percentage of the 380 x 600 base size, so Skalierung 150 gives a
            // height of 570 and a width of 900.
            Height              = 380 * MainWindow.mainViewModel.Skalierung / 100;
            Width               = 600 * MainWindow.mainViewModel.Skalierung / 100;
            // SetValue runs the registered coerce callback on this window again, so the stored
            // factor is clamped even if infoWindow is not an InfoBox; Skalierung 5 gives 0.05,
            // which is raised to 0.1.
            ScaleValueInfo      = (double)OnCoerceScaleValue(infoWindow, MainWindow.mainViewModel.Skalierung / 100d);
        }

        /// <summary>
        /// Logik fuer die Skalierungsvariable
        /// </summary>
        public double ScaleValueInfo
        {
            get => (double)GetValue(ScaleValueInfoProperty);
            set => SetValue(ScaleValueInfoProperty, value);
        }
        public static readonly DependencyProperty ScaleValueInfoProperty =
            DependencyProperty.Register("ScaleValueInfo", typeof(double), typeof(InfoBox),
                new UIPropertyMetadata(1.0, OnScaleValueChanged, OnCoerceScaleValue));

        /// <summary>
        /// Static coerce callback registered in the metadata; it forwards to the instance overload
        /// only for InfoBox objects and passes any other object's value through unchanged.
        /// </summary>
        private static object OnCoerceScaleValue(DependencyObject o, object value)
        {
            if (o is InfoBox infobox) return infobox.OnCoerceScaleValue((double)value);
            else return value;
        }

        private static void OnScaleValueChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            if (o is InfoBox infobox)
                infobox.OnScaleValueChanged((double)e.OldValue, (double)e.NewValue);
        }

        /// <summary>
        /// NaN falls back to a factor of 1 (the float literal widens to 1.0), and anything below
        /// 0.1, including zero and negatives, becomes 0.1.
        /// </summary>
        protected virtual double OnCoerceScaleValue(double value)
        {
            if (double.IsNaN(value)) return 1.0f;

            value = Math.Max(0.1, value);
            return value;
        }

        /// <summary>
        /// Empty virtual hook that the change callback reaches after every accepted change; a
        /// derived window can override it to react to a new factor.
        /// </summary>
        protected virtual void OnScaleValueChanged(double oldValue, double newValue)
        {
            
        }

        // ----------------------- END ---------------------------------

        /// <summary>
        /// Button-Click Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        ///Open Licence-File
        private void command_seeLicenseDialogue(object sender, RoutedEventArgs e)
        {
            // The file name depends on the language short code, so the code "de" gives "EULA -
            // de.rtf".
            string licenseKuerzel = "EULA - " + MainWindow.mainViewModel.SelectedSprache.SprachenKuerzel + ".rtf";
            string filePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources", "Licenses", licenseKuerzel);

            // A missing file shows a localized error box instead of the dialog.
            if (File.Exists(filePath))
            {
                ShowLicenseDialog(filePath);
            }
            else
            {
                string text = System.Windows.Application.Current.FindResource("LizenzDatei_nicht_gefunden").ToString();  
                string caption = System.Windows.Application.Current.FindResource("Fehler").ToString();                 
                MessageBox.Show(text,caption, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void ShowLicenseDialog(string filePath)
        {
            try
            {
                // Any text already in the dialog's RichTextBox is removed, and the RTF is then
                // loaded over the whole document range.
                LicenseDialog licenseDialog = new LicenseDialog();
                // Clear existing text from RichTextBox
                licenseDialog.LicenseRichTextBox.Document.Blocks.Clear();

                // Load new RTF text from file
                using (FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                {
                    var textRange = new System.Windows.Documents.TextRange(licenseDialog.LicenseRichTextBox.Document.ContentStart, licenseDialog.LicenseRichTextBox.Document.ContentEnd);
                    // The using block disposes the file stream before the dialog opens, so the
                    // file is not held open while the modal window is shown.
                    textRange.Load(fileStream, System.Windows.DataFormats.Rtf);
                }

                // ShowDialog blocks until the license window closes.
                licenseDialog.ShowDialog();
            }
            catch (IOException ex)
            {
                // Only IOException and ArgumentException are caught; any other exception from
                // loading or showing the dialog propagates to the caller.
                MessageBox.Show("Error reading file: " + ex.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            catch (ArgumentException ex)
            {
                MessageBox.Show("Error displaying rich text: " + ex.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Hyperlinks in Info-Box
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MyHyperlink_Click(object sender, RoutedEventArgs e)
        {
            var hlink = sender as System.Windows.Documents.Hyperlink;
            string link = "";

            if (hlink.Name == "myEmail")
            {
                link = "mailto:" + System.Windows.Application.Current.FindResource("FirmaEmail").ToString(); 
            }

            if (hlink.Name == "myInternet")
            {
                link = "https://" + System.Windows.Application.Current.FindResource("FirmaInternet").ToString();   
            }

            // A hyperlink with neither name leaves link empty, so no process is started.
            if (link != "")
            {
                // The finished link is passed as the file name of the new process's start info.
                var ps = new System.Diagnostics.ProcessStartInfo(link);
                new System.Diagnostics.Process
                {
                    StartInfo = ps
                }.Start();
            }
        }

        //Change cursor shape to Hand if in Link
        private void Hyperlink_MouseEnter(object sender, MouseEventArgs e)
        {
            var hlink = sender as System.Windows.Documents.Hyperlink;

            if ((sender as System.Windows.Documents.Hyperlink).Name == "myEmail")
            {
                myEmail.TextDecorations = TextDecorations.Underline;
            }

            if (hlink.Name == "myInternet")
            {
                myInternet.TextDecorations = TextDecorations.Underline;
            }
            // Mouse.OverrideCursor applies to the whole application, so it stays a hand until
            // MyHyperlink_MouseLeave resets it to null.
            Mouse.OverrideCursor = Cursors.Hand;

        }

        private void MyHyperlink_MouseLeave(object sender, MouseEventArgs e)
        {
            var hlink = sender as System.Windows.Documents.Hyperlink;
            if ((sender as System.Windows.Documents.Hyperlink).Name == "myEmail")
            {
                myEmail.TextDecorations = null;
            }

            if (hlink.Name == "myInternet")
            {
                myInternet.TextDecorations = null;
            }
            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Manuelles Skalieren des Fensters
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Grid_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // The factor is recomputed from the view model's Skalierung, not from the grid's new
            // size, so resizing the window by hand leaves the factor unchanged unless Skalierung
            // has changed.
            ScaleValueInfo = (double)OnCoerceScaleValue(infoWindow, MainWindow.mainViewModel.Skalierung / 100d);
        }
    }

}
