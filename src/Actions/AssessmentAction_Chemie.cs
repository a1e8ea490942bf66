/*
 * An ICommand whose CanExecute always returns true; its constructor caches the main window's view
 * model and its input view model in static fields that all instances share.
 */
using AnchorDesign.View.ViewModels;
using System;
using System.Windows.Input;

namespace AnchorDesign.Actions
{
    public partial class AssessmentAction_Chemie : ICommand
    {
        #region Fields
        public string fullFileName;
        public string pathName;
        private static MainViewModel mvm;
        private static InputViewModel ivm;
        #endregion Fields

        #region press

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public event EventHandler CanExecuteChanged;

        public AssessmentAction_Chemie()
        {
            // Without a main view model, the static fields keep the values from earlier instances,
            // or stay null.
            if (MainWindow.mainViewModel == null)
            {
                return;
            }
            mvm = MainWindow.mainViewModel;
            ivm = mvm.InputViewModel;
        }

        #endregion press
    }
}
