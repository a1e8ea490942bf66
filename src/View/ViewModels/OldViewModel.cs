/*
 * Belongs to the undo of the main window: newOldValues makes the current input the starting point
 * of a new design (after Datei_Neu has set the defaults), so the undo/redo list of the previous
 * design is dropped and both buttons are disabled, and the new design has no file name yet, so that
 * "Speichern" asks for one instead of overwriting the last file.
 */
using System.ComponentModel;

namespace AnchorDesign.View.ViewModels
{
    public class OldViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public void newOldValues()
        {
            MainWindow.mainViewModel.UIControlsViewModel.backStack.Clear();
            MainWindow.mainViewModel.UIControlsViewModel.backStackPointer = -1;
            MainWindow.mainViewModel.ZurueckButtonEnabled = false;
            MainWindow.mainViewModel.VorButtonEnabled = false;
            MainWindow.mainViewModel.SLDateiName = "";
            MainWindow.mainViewModel.DateiName = "";
        }
    }
}
