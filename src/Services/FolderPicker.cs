using System.Windows;

namespace AnchorDesign.Services
{
    /// <summary>
    /// Ordnerauswahl: zeigt den Windows-Ordnerdialog ab InputPath; der gewählte Ordner steht danach in ResultPath.
    /// </summary>
    public class FolderPicker
    {
        public string InputPath { get; set; }
        public string ResultPath { get; set; }

        /// <summary>
        /// true, wenn ein Ordner gewählt wurde. Der Ordnerdialog braucht weder owner noch throwOnError
        /// (DruckEditor übergibt null und false).
        /// </summary>
        public bool? ShowDialog(Window owner = null, bool throwOnError = false)
        {
            using (System.Windows.Forms.FolderBrowserDialog dialog = new System.Windows.Forms.FolderBrowserDialog())
            {
                dialog.SelectedPath = InputPath;
                if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                {
                    return false;
                }
                ResultPath = dialog.SelectedPath;
                return true;
            }
        }
    }
}
