/*
 * Keeps one dock panel's visibility in step with a view-model flag, and derives the window's zoom
 * from its width. AvalonDock_ChangeVisibility_duplicate searches the dock layout for the
 * anchorable "panelEinwirkungenDuebel" and shows or hides it according to
 * AnsEinwirkungenAnkerChecked. HandleEinwirkungenChangedEvent sets that flag when the selected
 * anchor action has Id 2, hooks the same method to the list's SelectionChanged event, and applies
 * it at once. Size changes call CalculateScale unless Control is held. CalculateScale either
 * writes an automatic percentage into the shared view model or passes the stored percentage
 * through OnCoerceScaleValue into ScaleValue.
 */
namespace AnchorDesign {
    using System;
    using System.Collections;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Interop;
    using System.Windows.Threading;
    using Microsoft.Win32;
    using System.Collections.Generic;
    using System.Windows.Shell;
    using System.Windows.Controls.Primitives;
    using System.Windows.Media.Effects;
    using System.Windows.Controls.Ribbon;
    using SharedLib;
    using System.Diagnostics.Eventing.Reader;
    using OperatingSystem = System.OperatingSystem;
    using Application = System.Windows.Application;
    using MessageBox = System.Windows.MessageBox;

    using AnchorDesign.Backend;
    using AnchorDesign.Backend.Save;
    using Xceed.Wpf.AvalonDock.Layout;
    using System.Windows.Forms;

public partial class MainWindow : IMainWindow
    {
        #region Avalondock

        /// <summary>
        /// Serves as an event handler and is also called directly. Beyond the null check it ignores
        /// sender and e, so any non-null placeholder works as sender. It stops at the first
        /// anchorable with the matching ContentId, so a second panel with the same id would not be
        /// touched.
        /// </summary>
        public void AvalonDock_ChangeVisibility_duplicate(object sender, EventArgs e)
        {
            // A null sender leaves the layout unchanged.
            if (sender == null)
            {
                return;
            }

            // get all LayoutContent Elements
            IEnumerable<LayoutContent> layoutContents = SharedLib.sharedMainWindow.mainWindow._dockingManager.Layout.Descendents().OfType<LayoutContent>();

            // get panelEinwirkungenDuebel element
            foreach (var content in layoutContents)
            {
                // Only LayoutAnchorable items are compared by ContentId; documents and other
                // LayoutContent kinds are skipped.
                if (content is LayoutAnchorable la)
                {
                    if (la.ContentId == "panelEinwirkungenDuebel")
                    {
                        // get CheckBox value
                        if (SharedLib.sharedMainWindow.mainViewModel.AnsEinwirkungenAnkerChecked)
                        {
                            la.IsVisible = true;
                            return;
                        }
                        else
                        {
                            la.IsVisible = false;
                            return;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// When the selected anchor action has Id 2, the flag is forced to true and the panel is
        /// shown. For any other Id, the panel only mirrors the flag's current value.
        /// </summary>
        private void HandleEinwirkungenChangedEvent(SharedLib.Messages.EinwirkungenChangedEvent e)
        {
            if (SharedLib.sharedMainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen.SelectedEinwirkungAnker.Id == 2)
            {
                if (this != null)
                {                    
                    SharedLib.sharedMainWindow.mainViewModel.AnsEinwirkungenAnkerChecked = true;

                    LA_EinwirkungenDuebel.IsVisible = true;
                    // Removing the handler before adding it keeps a single subscription, so
                    // repeated Id-2 events do not make each selection change run the handler
                    // several times.
                    EinwirkungenListView.SelectionChanged -= this.AvalonDock_ChangeVisibility_duplicate;
                    EinwirkungenListView.SelectionChanged += this.AvalonDock_ChangeVisibility_duplicate;
                    // The string is only a non-null sender, so the visibility is applied now
                    // rather than on the next selection change.
                    AvalonDock_ChangeVisibility_duplicate("irgendwas", null);
                }
            }
            else
            {
                if (SharedLib.sharedMainWindow.mainViewModel.AnsEinwirkungenAnkerChecked)
                {
                    LA_EinwirkungenDuebel.IsVisible = true;
                }
                else
                {
                    LA_EinwirkungenDuebel.IsVisible = false;
                }
            }
        }
        #endregion

        /// <summary>
        /// While Control is held, size changes leave the current scale as it is.
        /// </summary>
        public void MainGrid_SizeChanged(object sender, EventArgs e)
        {
            bool ctrlKeyPressed = Keyboard.Modifiers.HasFlag(ModifierKeys.Control);
            if (ctrlKeyPressed == true)
            {
                return;
            }

            CalculateScale();
        }

       /// <summary>
       /// Reference width is 870 plus 300 for each visible root child except the last. For example,
       /// with two visible children and ActualWidth 1000, sumWidth is 1470 and scale is about 0.68,
       /// so auto mode stores 68. With ActualWidth 1600, scale is about 1.09, which is capped to
       /// 100.
       /// </summary>
       public void CalculateScale()
        {
            if (_dockingManager == null)
                return;

            var sumWidth = (double)870;

            // The last root child never adds width. Count() and ElementAt re-enumerate Children on
            // every pass.
            for (var i = 0; i < _dockingManager.Layout.RootPanel.Children.Count() - 1; i++) // exclude the last child
            {
                var child = _dockingManager.Layout.RootPanel.Children.ElementAt(i).IsVisible;
                if (child) sumWidth += 300;
            }

            // sumWidth is at least 870, so this division cannot be by zero. Only a zero
            // ActualWidth is caught below.
            var scale = ActualWidth / sumWidth;

            // A window that has not been laid out yet has width 0, and then neither Skalierung nor
            // ScaleValue is changed.
            if (ActualWidth.Equals(0.0))
            {
                return;
            }
            // In auto mode the percentage is capped at 100, so the window is only ever shrunk.
            // Otherwise the stored percentage is turned into a fraction and goes through
            // OnCoerceScaleValue.
            if (SharedLib.sharedMainWindow.mainViewModel.AutoSkalierung)
            {
                SharedLib.sharedMainWindow.mainViewModel.Skalierung = (Math.Min(scale, 1f) * 100);
            }
            else
            {
                ScaleValue = (double)OnCoerceScaleValue(myMainWindow, SharedLib.sharedMainWindow.mainViewModel.Skalierung / 100);
            }
        }

        /// <summary>
        /// Picks the first recent layout whose Shortname is "Standard-Desktop". If none matches,
        /// SelectedLayout stays as it was, but LayoutAction still runs with "SelectionChanged".
        /// </summary>
        private void Avalondock_reset_xml()
        {
            foreach (RecentData RecentClass in SharedLib.sharedMainWindow.mainViewModel.RecentLayouts)
            {
                if (RecentClass.Shortname == "Standard-Desktop")
                {
                    SharedLib.sharedMainWindow.mainViewModel.SelectedLayout = RecentClass;
                    break;
                }
            }
            new Actions.LayoutAction().Execute("SelectionChanged");
        }
    }
}
