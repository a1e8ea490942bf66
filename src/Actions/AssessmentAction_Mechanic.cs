/*
 * Defines a WPF command that can always run and, when built, caches the main window's view model
 * and its input view model in static fields shared by every instance.
 */
using AnchorDesign.View;
using AnchorDesign.View.ViewModels;
using PdfSharp;
using PdfSharp.Pdf;
using System;
using System.Windows;
using System.Windows.Input;
using MigraDoc.DocumentObjectModel;
using MigraDoc.Rendering;
using MigraDoc.RtfRendering;
using PdfSharp.Pdf.IO;

namespace AnchorDesign.Actions
{
    public partial class AssessmentAction_Mechanic : ICommand
    {
        #region Public Properties

        public string fullFileName;
        public string pathName;

        #endregion

        #region Lifecycle

        /// <summary>
        /// Static, so every instance reads the pair stored by the last constructor that found a
        /// main view model.
        /// </summary>
        static AnchorDesign.View.ViewModels.MainViewModel mvm;
        static AnchorDesign.View.ViewModels.InputViewModel ivm;

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter) => true;

        public AssessmentAction_Mechanic()
        {
            // With no main view model yet, both fields keep what an earlier instance stored, or
            // stay null.
            if (MainWindow.mainViewModel == null) { return; }
            mvm = MainWindow.mainViewModel;
            ivm = mvm.InputViewModel;
        }

        #endregion
    }
}
