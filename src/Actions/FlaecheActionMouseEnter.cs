using System;
using System.Windows.Input;

namespace AnchorDesign.Actions
{
    /// <summary>
    /// Maus über einer klickbaren Fläche (Button einer Meldung): Handcursor, wie bei den Links.
    /// </summary>
    public class FlaecheActionMouseEnter : ICommand
    {
        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            Mouse.OverrideCursor = Cursors.Hand;
        }
    }
}
