/*
 * Acts like a radio group for the annular-gap option. The parameter names one of three flags,
 * which is set while the other two are cleared. FilledLLEnabled then follows the filled choice,
 * and VerankerungstiefeAction is re-run so dependent values are recalculated.
 */
using System;
using System.Windows.Input;

namespace AnchorDesign.Actions
{
    public class RingspaltAction : ICommand
    {
        public event System.EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return true;
        }

        /// <summary>
        /// if GapFilledChecked then LL-length in every combobox must be filled
        /// </summary>
        public void Execute(object parameter)
        {
            // The parameter must be a non-null string. An unrecognized string changes no flags but
            // still resyncs FilledLLEnabled and re-runs the recalculation.
            if (((string)parameter).Equals("GapRecChecked"))
            {
                // This choice leaves GapFilled and GapLLfilled unchanged from their previous
                // values.
                MainWindow.mainViewModel.InputViewModel.GapRecChecked = true;
                MainWindow.mainViewModel.InputViewModel.GapFilledChecked = false;
                MainWindow.mainViewModel.InputViewModel.GapNotFilledChecked = false;
            }
            else
            {
                if (((string)parameter).Equals("GapFilledChecked"))
                {
                    MainWindow.mainViewModel.InputViewModel.GapFilledChecked = true;
                    MainWindow.mainViewModel.InputViewModel.GapRecChecked = false;
                    MainWindow.mainViewModel.InputViewModel.GapNotFilledChecked = false;
                    // Only the filled choice sets GapFilled to true.
                    MainWindow.mainViewModel.InputViewModel.GapFilled = true;
                }
                else
                {
                    if (((string)parameter).Equals("GapNotFilledChecked"))
                    {
                        MainWindow.mainViewModel.InputViewModel.GapNotFilledChecked = true;
                        MainWindow.mainViewModel.InputViewModel.GapRecChecked = false;
                        MainWindow.mainViewModel.InputViewModel.GapFilledChecked = false;
                        MainWindow.mainViewModel.InputViewModel.GapFilled = false;
                        // The not-filled choice clears GapLLfilled as well as GapFilled.
                        MainWindow.mainViewModel.InputViewModel.GapLLfilled = false;
                    }
                }
            }
            // Only the filled choice enables the filled-LL input.
            MainWindow.mainViewModel.FilledLLEnabled = MainWindow.mainViewModel.InputViewModel.GapFilledChecked;
            VerankerungstiefeAction verankerungstiefeAction = new VerankerungstiefeAction();
            // Runs after the flags are set, so the recalculation sees the new gap state.
            verankerungstiefeAction.Execute(null);
        }
    }
}
