/*
 * Part of a command whose constructor caches the main window's view model and its input view
 * model, and which always reports itself executable.
 */
using System;
using System.Windows.Input;
using AnchorDesign.View.ViewModels;
using System.Windows;
using Microsoft.Win32;
using AnchorDesign;

namespace AnchorDesign.Actions
{
    public partial class AssessmentAction_Walterdatei : ICommand
    {
        #region fields

        public event EventHandler CanExecuteChanged;
        /// <summary>
        /// Static, so every instance shares these, and each new instance that finds a main view
        /// model overwrites them.
        /// </summary>
        static MainViewModel mvm;
        static InputViewModel ivm;

        public string fullFileName;
        public string pathName;


        #endregion

        #region methods

        public bool CanExecute(object parameter)
        {
            return true;
        }

        #endregion

        #region constructors

        public AssessmentAction_Walterdatei()
            : base()
        {
            // Without a main view model, the fields keep earlier values, which are null if none
            // was ever cached.
            if (MainWindow.mainViewModel == null)
                return;
            mvm = MainWindow.mainViewModel;
            ivm = mvm.InputViewModel;
        }

        #endregion
    }
}
