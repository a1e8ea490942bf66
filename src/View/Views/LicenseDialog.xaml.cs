using System.Windows;

namespace AnchorDesign.View.Views
{
    /// <summary>
    /// Zeigt die Lizenzbedingungen (EULA), die InfoBox in LicenseRichTextBox lädt
    /// </summary>
    public partial class LicenseDialog : Window
    {
        public LicenseDialog()
        {
            InitializeComponent();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
