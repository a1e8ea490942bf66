using System;
using System.IO;
using System.Windows;
using System.Windows.Input;
using System.Xml.Linq;
using AnchorDesign.Statics;
using AnchorDesign.View.Views;
using Xceed.Wpf.AvalonDock.Layout.Serialization;

namespace AnchorDesign.Actions
{
    /// <summary>
    /// AvalonDock-Layouts: "Speichern" öffnet LayoutSpeichernBox, die das Layout unter einem Namen speichert;
    /// "SelectionChanged" lädt das gewählte Layout (SelectedLayout) aus &lt;Name&gt;Layout.ini in
    /// AppStatics.dateispeichernpfad: erst das Layout des XmlLayoutSerializer, danach die
    /// AdditionalSettings (ScaleOn, Skalierung, MenuBand).
    /// </summary>
    public class LayoutAction : ICommand
    {
        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            if (((string)parameter).Equals("Speichern"))
            {
                LayoutSpeichernBox layoutSpeichernBox = new LayoutSpeichernBox()
                {
                    Owner = (Window)MainWindow.mainViewModel.GetMainWindow(),
                };
                layoutSpeichernBox.ShowDialog();
            }
            else if (((string)parameter).Equals("SelectionChanged"))
            {
                // the gallery runs this when InitializeComponent gives it SelectedLayout, before the docking manager exists
                if (MainWindow.mainViewModel.GetMainWindow()?._dockingManager == null)
                    return;
                string path = Path.Combine(AppStatics.dateispeichernpfad, MainWindow.mainViewModel.SelectedLayout.Dateiname);
                string inhalt = File.ReadAllText(path);
                int start = inhalt.IndexOf("<AdditionalSettings>");

                var serializer = new XmlLayoutSerializer(MainWindow.mainViewModel.GetMainWindow()._dockingManager);
                using (var stream = new StringReader(inhalt.Substring(0, start)))
                {
                    serializer.Deserialize(stream);
                }

                XElement additionalSettings = XElement.Parse(inhalt.Substring(start));
                MainWindow.mainViewModel.AutoSkalierung = bool.Parse(additionalSettings.Element("ScaleOn").Value);
                MainWindow.mainViewModel.Skalierung = double.Parse(additionalSettings.Element("Skalierung").Value);
                MainWindow.mainViewModel.MenubandMinimiert = bool.Parse(additionalSettings.Element("MenuBand").Value);
                MainWindow.mainViewModel.GetMainWindow().CalculateScale();
            }
        }
    }
}
