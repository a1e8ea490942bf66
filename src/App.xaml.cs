using System.Windows;

namespace AnchorDesign
{
    /// <summary>
    /// The start of the program: opens the main window and makes it the application's main window.
    /// </summary>
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            MainWindow window = new MainWindow();
            MainWindow = window;
            window.Show();
        }
    }
}
