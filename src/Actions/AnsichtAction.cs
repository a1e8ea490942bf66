/*
 * Toggles the main view model's NeuZeichnen flag on every execution; the command is always
 * enabled.
 */
using System;
using System.Windows.Input;

namespace AnchorDesign.Actions
{
    public class AnsichtAction : ICommand
    {
        #region ICommand Members
        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            // Inverting means two runs restore the original value.
            MainWindow.mainViewModel.NeuZeichnen = !MainWindow.mainViewModel.NeuZeichnen;
        }

        #endregion
    }
}
