using System.Windows.Controls;

namespace SharedLib
{
    /// <summary>
    /// The main window's elements that code outside the window reaches through sharedMainWindow.mainWindow;
    /// MainWindow implements them explicitly (MainWindow.Konstruktor.cs).
    /// </summary>
    public interface IMainWindow
    {
        System.Windows.Controls.Primitives.StatusBar statusBar { get; }
        ListView lv { get; set; }
        Xceed.Wpf.AvalonDock.DockingManager _dockingManager { get; set; }
        ProgressBar pgb { get; set; }
        Viewport3D myViewport3D { get; }
    }
}
