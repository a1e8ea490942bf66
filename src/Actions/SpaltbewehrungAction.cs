/*
 * Checks the split-reinforcement choice when a concrete state with Id 0 is selected. If the
 * split-reinforcement entry with Id 1 is chosen, a Yes/No warning assembled from three hint
 * resources appears. Answering No switches to the first entry of SpaltbewehrungDataList, and the
 * anchorage depth is recalculated in both cases.
 */
using AnchorDesign.View.Views.CustomMessageBox;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace AnchorDesign.Actions
{
    public class SpaltbewehrungAction : ICommand
    {
        public event System.EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return true;
        }

        /// <summary>
        /// if no BR in structure is selected ask the user to add Spaltbewehrung
        /// </summary>
        public void Execute(object parameter)
        {
            // For any concrete state other than Id 0, the method returns early, and no warning or
            // recalculation happens.
            if (MainWindow.mainViewModel.InputViewModel.SelectedBetonZustand.Id == 0)
            {
                if (MainWindow.mainViewModel.InputViewModel.SelectedSpaltbewehrung.Id == 1)
                {
                    String msg = Application.Current.FindResource("Hinweis_ohne_Spaltbewehrung1").ToString() + "\n\n" + Application.Current.FindResource("Hinweis_ohne_Spaltbewehrung2").ToString() + "\n\n" + Application.Current.FindResource("Hinweis_ohne_Spaltbewehrung3").ToString() + "\n\n" + Application.Current.FindResource("Weiter_ohne_Bewehrung_gegen_Spalten?").ToString();
                    // The message box uses the current application title as its caption.
                    var messageBoxResult = CustomMessageBox.Show(msg, MainWindow.mainViewModel.AppTitle, MessageBoxButton.YesNo, MessageBoxImage.Exclamation);
                    if (messageBoxResult == MessageBoxResult.No)
                    {
                        // Only a No answer changes the selection, while Yes keeps the Id 1 entry.
                        MainWindow.mainViewModel.InputViewModel.SelectedSpaltbewehrung = Statics.AppStatics.SpaltbewehrungDataList.ElementAt(0);
                    }
                }
            }
            else
            {
                return;
            }
            VerankerungstiefeAction verankerungstiefeAction = new VerankerungstiefeAction();
            // This runs after the user's possible change, so the recalculation uses the final
            // selection.
            verankerungstiefeAction.Execute(null);
        }
    }
}
