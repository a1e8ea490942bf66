/*
 * Runs an update check every 24 hours on the UI dispatcher and, when a newer version is found,
 * adds an update button to the main window's status bar. InitializeTimer stores the view model and
 * the two update XML locations in static fields that OnTimerTick reads, so it must be called
 * before the first tick. That first tick comes one interval after Start. A tick skips the check
 * when SelectedUpdatesuche has Id 1 or the button already exists. Otherwise it runs the HTTP probe
 * and the update check before calling AddUpdateButton.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Threading;
using AnchorDesign.View.ViewModels;

namespace AnchorDesign.Utils.Update
{
    public static class PeriodicCheck
    {
        private static DispatcherTimer _timer;
        private static MainViewModel _mainViewModel;
        private static string _onlinefile_VHupdate_xml { get; set; }
        private static string _localsaved_VSupdate_xml { get; set; }

        public static void InitializeTimer(DispatcherTimer timer, MainViewModel mainViewModel, string onlinefile_VHupdate_xml, string localsaved_VSupdate_xml)
        {
            // A null timer is replaced by a new DispatcherTimer, which ticks on the dispatcher of
            // the thread that creates it.
            _timer = timer ?? new DispatcherTimer();
            _mainViewModel = mainViewModel;
            _onlinefile_VHupdate_xml = onlinefile_VHupdate_xml;
            _localsaved_VSupdate_xml = localsaved_VSupdate_xml;
            _timer.Interval = TimeSpan.FromHours(24);
            _timer.Tick += OnTimerTick; // For periodic function task
            _timer.Start();
        }
        
        private static void OnTimerTick(object sender, EventArgs e)
        {
            // Looks among the status bar items for an existing update button by its Name.
            var updateButton = _mainViewModel.GetMainWindow().statusBar.Items
                .OfType<StatusBarItem>()
                .FirstOrDefault(item => (item.Content as Button)?.Name == "updateButton");

            if (_mainViewModel.SelectedUpdatesuche.Id == 1 || updateButton != null)
            {
                // Don't do anything if the user is already subscribed to the beta updates or if the update button is already there
            }
            else
            {
                // The && operator short-circuits, so CheckForUpdates runs only after the HTTP
                // probe succeeds. CheckForUpdates also stamps the last connection date and updates
                // the view model's version texts.
                if (Helper.IsHttpRequestSuccessful() && Helper.CheckForUpdates(_mainViewModel, _onlinefile_VHupdate_xml, _localsaved_VSupdate_xml))
                {
                    AddUpdateButton();
                }
            }
        }

        private static void AddUpdateButton()
        {
            if (Application.Current.MainWindow is MainWindow mainWindow && mainWindow.FindName("statusBar") is StatusBar statusBar)
            {
                // The name is checked again here, so repeated calls do not add a second button.
                if (!statusBar.Items.OfType<StatusBarItem>().Any(item => (item.Content as Button)?.Name == "updateButton"))
                {
                    var updateButton = new Button
                    {
                        Name = "updateButton",
                        Content = "pepe",
                        Foreground = new SolidColorBrush(Colors.Yellow)
                    };
                    updateButton.Click += mainWindow.btn_update_StatusBar_Click;

                    var statusBarItem = new StatusBarItem();
                    statusBarItem.Content = updateButton;
                    Grid.SetColumn(statusBarItem, 1);
                    statusBar.Items.Add(statusBarItem);

                    // Connect Button instance with ViewModel
                    MainWindow.mainViewModel.UpdateButton = updateButton; 
                    // These calls go through the static MainWindow.mainViewModel, after its
                    // UpdateButton has been set to the new button.
                    MainWindow.mainViewModel.updateButtonStatusBar_eventCompatibleMethod(null, EventArgs.Empty);
                    MainWindow.mainViewModel.updateButtonStatusBar_eventSubscriber();


                }
            }
        }

    }
}
