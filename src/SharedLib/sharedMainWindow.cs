using AnchorDesign.View.ViewModels;

namespace SharedLib
{
    /// <summary>
    /// The main window and its view model as the MainWindow parts reach them; the view model is the one
    /// instance that the rest of the program reads as MainWindow.mainViewModel.
    /// </summary>
    public static class sharedMainWindow
    {
        public static IMainWindow mainWindow;

        public static MainViewModel mainViewModel
        {
            get => AnchorDesign.MainWindow.mainViewModel;
            set => AnchorDesign.MainWindow.mainViewModel = value;
        }
    }
}
