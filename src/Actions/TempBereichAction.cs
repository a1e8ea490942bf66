/*
 * Picks the temperature range index for the selected anchor and shows it as text. The walk starts
 * at the last range and moves toward index 0 while both the long-term and short-term input
 * temperatures fit. It stops at the first range where either one does not fit. The chosen index
 * then selects a Roman-numeral prefix and both limit temperatures.
 */
using AnchorDesign.Statics;
using System;
using System.Linq;
using System.Windows.Input;

namespace AnchorDesign.Actions
{
    public class TempBereichAction : ICommand
    {
        public event System.EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return true;
        }

        /// <summary>
        /// determines the temperature range matching the long and short term temperatures and shows it
        /// </summary>
        public void Execute(object parameter)
        {
            // The default is the last range, which is kept when even that range does not fit.
            // Av_LTemp must be non-empty, and Av_KTemp must have at least as many entries.
            MainWindow.mainViewModel.SelectedTempBereich = MainWindow.mainViewModel.SelectedAnchor.Av_LTemp.Count() - 1;
            for (int i = MainWindow.mainViewModel.SelectedAnchor.Av_LTemp.Count() - 1; i >= 0; i--)
            {
                // For example, with LTemp {40,50,72}, KTemp {60,80,120}, long 45 and short 70:
                // index 2 fits, index 1 fits, and index 0 fails since 45 > 40. The result is 1,
                // shown as "II:  50°C/ 80°C".
                if (MainWindow.mainViewModel.InputViewModel.LangzeitText <= MainWindow.mainViewModel.SelectedAnchor.Av_LTemp[i] && MainWindow.mainViewModel.InputViewModel.KurzzeitText <= MainWindow.mainViewModel.SelectedAnchor.Av_KTemp[i])
                {
                    MainWindow.mainViewModel.SelectedTempBereich = i;
                }
                else
                {
                    break;
                }
            }

            string thisBereich = "";
            // Indexes above 3 get no prefix.
            switch (MainWindow.mainViewModel.SelectedTempBereich)
            { 
                case 0:
                    thisBereich = "I:  ";
                    break;
                case 1:
                    thisBereich = "II:  ";
                    break;
                case 2:
                    thisBereich = "III:  ";
                    break;
                case 3:
                    thisBereich = "IV:  ";
                    break;
            }

            // The "0°C" format rounds to a whole number and appends the literal "°C".
            MainWindow.mainViewModel.TempbereichText = thisBereich + MainWindow.mainViewModel.SelectedAnchor.Av_LTemp[MainWindow.mainViewModel.SelectedTempBereich].ToString("0°C") +
                "/ " + MainWindow.mainViewModel.SelectedAnchor.Av_KTemp[MainWindow.mainViewModel.SelectedTempBereich].ToString("0°C");
        }
    }
}
