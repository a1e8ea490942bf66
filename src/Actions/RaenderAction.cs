using System;
using System.Windows.Input;
using AnchorDesign.View.ViewModels;

namespace AnchorDesign.Actions
{
    /// <summary>
    /// Betonränder: "randAlle" setzt die vier Ränder links, rechts, oben, unten auf RandAlleChecked;
    /// "randLinks", "randRechts", "randOben", "randUnten" nach dem Umschalten des einen Randes.
    /// Danach sind die Randabstände der gewählten Ränder eingebbar (RandCx/CyMinus/PlusTextEnabled),
    /// AnzahlRaender zählt die Ränder, und die Berechnung läuft neu.
    /// </summary>
    public class RaenderAction : ICommand
    {
        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            InputViewModel ivm = MainWindow.mainViewModel.InputViewModel;

            if (((string)parameter).Equals("randAlle"))
            {
                ivm.RandLinksChecked = ivm.RandAlleChecked;
                ivm.RandRechtsChecked = ivm.RandAlleChecked;
                ivm.RandObenChecked = ivm.RandAlleChecked;
                ivm.RandUntenChecked = ivm.RandAlleChecked;
            }

            // cx- links, cx+ rechts, cy+ oben, cy- unten
            MainWindow.mainViewModel.RandCxMinusTextEnabled = ivm.RandLinksChecked;
            MainWindow.mainViewModel.RandCxPlusTextEnabled = ivm.RandRechtsChecked;
            MainWindow.mainViewModel.RandCyPlusTextEnabled = ivm.RandObenChecked;
            MainWindow.mainViewModel.RandCyMinusTextEnabled = ivm.RandUntenChecked;

            int anzahl = 0;
            if (ivm.RandLinksChecked) anzahl++;
            if (ivm.RandRechtsChecked) anzahl++;
            if (ivm.RandObenChecked) anzahl++;
            if (ivm.RandUntenChecked) anzahl++;
            ivm.AnzahlRaender = anzahl;
            ivm.RandAlleChecked = anzahl == 4;

            new VerankerungstiefeAction().Execute(null);
        }
    }
}
