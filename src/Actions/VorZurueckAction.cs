using System;
using System.Reflection;
using System.Windows.Input;
using AnchorDesign.Backend;

namespace AnchorDesign.Actions
{
    /// <summary>
    /// Rückgängig/Wiederholen einer Eingabe: "Zurueck;i" oder "Vor;i" mit i dem Schritt in
    /// UIControlsViewModel.backStack. Die Eigenschaft des Schritts bekommt den gespeicherten Wert, der
    /// Schritt behält dafür den Wert davor, so dass derselbe Schritt auch wieder vor geht.
    /// Zurück setzt backStackPointer auf den Schritt davor (Vor setzt ihn der Aufrufer), dann wird neu gerechnet.
    /// </summary>
    public class VorZurueckAction : ICommand
    {
        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            string[] teile = ((string)parameter).Split(';');
            int index = int.Parse(teile[1]);
            ZurueckVor schritt = MainWindow.mainViewModel.UIControlsViewModel.backStack[index];

            object viewModel = MainWindow.mainViewModel.GetType().GetProperty(schritt.vmName).GetValue(MainWindow.mainViewModel);
            PropertyInfo property = viewModel.GetType().GetProperty(schritt.propName);
            object wert = property.GetValue(viewModel);
            property.SetValue(viewModel, schritt.wert);
            schritt.wert = wert;

            if (teile[0].Equals("Zurueck"))
            {
                MainWindow.mainViewModel.UIControlsViewModel.backStackPointer = index - 1;
            }
            new VerankerungstiefeAction().Execute(null);
        }
    }
}
