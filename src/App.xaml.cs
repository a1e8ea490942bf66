using System;
using System.Windows;
using AnchorDesign.Utils;

namespace AnchorDesign
{
    /// <summary>
    /// The start of the program: registers the error log for unhandled exceptions, shows the splash screen (not a window),
    /// opens the main window, makes it the application's main window and opens a file named on the command line.
    /// </summary>
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            AppDomain.CurrentDomain.UnhandledException += new ErrorLogger().LogUnhandledException;
            new SplashScreenHandler().ShowSplashScreen();
            MainWindow window = new MainWindow();
            // the constructor has shut the program down before making the view model (the trial-version check)
            if (AnchorDesign.MainWindow.mainViewModel == null) return;
            MainWindow = window;
            window.Show();
            if (e.Args.Length > 0) window.Startup_Folder_Path = e.Args[0];
        }

        // Windows is shutting down or the user logs off: the main window asks to save as when it is closed
        protected override void OnSessionEnding(SessionEndingCancelEventArgs e)
        {
            base.OnSessionEnding(e);
            SharedLib.Messages.EventAggregator.Instance.Publish(new SharedLib.Messages.ApplicationClosingEvent());
        }
    }
}
