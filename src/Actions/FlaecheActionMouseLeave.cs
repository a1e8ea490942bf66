using System;
using System.Windows.Input;

namespace AnchorDesign.Actions
{
    /// <summary>
    /// Maus verlässt die klickbare Fläche: wieder der Pfeilcursor.
    /// </summary>
    public class FlaecheActionMouseLeave : ICommand
    {
        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            Mouse.OverrideCursor = null;
        }
    }
}
