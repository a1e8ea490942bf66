/*
 * The state of the 3D view and of the undo list: the camera the mouse and the ribbon buttons move
 * (the same PerspectiveCamera as MainWindow.myPCamera), the mouse buttons and position of the last
 * move, and the undo/redo list (backStack) with the index of the current step (backStackPointer,
 * -1 while there is nothing to undo).
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media.Media3D;
using AnchorDesign.Backend;
using System.ComponentModel;

namespace AnchorDesign.View.ViewModels
{
    public class UIControlsViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public PerspectiveCamera myPCamera { get; set; }

        public bool leftmousepressed { get; set; }
        public bool rightmousepressed { get; set; }
        // false while a vertical mouse move would turn the camera past the top or bottom view
        public bool rotateWindowX { get; set; }
        public Point oldMousePosition { get; set; }

        public ObservableCollection<ZurueckVor> backStack { get; } = new ObservableCollection<ZurueckVor>();
        public int backStackPointer { get; set; } = -1;

        // the file named on the command line (MainWindow.Startup_Folder_Path)
        public string OpenedFile { get; set; } = "";
    }
}
