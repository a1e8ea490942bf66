/*
 * Copies the state of the AlleEigenschaftenListe checkbox onto ten anchor-category filter flags of
 * the shared input view model. It then rebuilds the anchor list by running AnkerListeAction with
 * "AlleAnker". The command parameter is ignored, and CanExecute always returns true, so the
 * command runs whenever it is invoked.
 */
namespace AnchorDesign.Actions
{
    using AnchorDesign.View.ViewModels;
    using System;
    using System.Windows;
    using System.Windows.Input;

    public class AlleAnkerListeAction : ICommand
    {
        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            // Checked sets all ten flags to true, and unchecked sets all ten to false, so any
            // individual filter choices made earlier are overwritten either way.
            if (MainWindow.mainViewModel.InputViewModel.AlleEigenschaftenListe)
            {
                MainWindow.mainViewModel.InputViewModel.ChemieAnkerListe = true;
                MainWindow.mainViewModel.InputViewModel.MechanischeAnkerListe = true;
                MainWindow.mainViewModel.InputViewModel.VorsteckAnkerListe = true;
                MainWindow.mainViewModel.InputViewModel.DurchsteckAnkerListe = true;
                MainWindow.mainViewModel.InputViewModel.AussenGewindeAnkerListe = true;
                MainWindow.mainViewModel.InputViewModel.InnenGewindeAnkerListe = true;
                MainWindow.mainViewModel.InputViewModel.OhneGewindeAnkerListe = true;
                MainWindow.mainViewModel.InputViewModel.BolzenkopfAnkerListe = true;
                MainWindow.mainViewModel.InputViewModel.SchraubenkopfAnkerListe = true;
                MainWindow.mainViewModel.InputViewModel.SenkkopfAnkerListe = true;
            }
            else
            {
                MainWindow.mainViewModel.InputViewModel.ChemieAnkerListe = false;
                MainWindow.mainViewModel.InputViewModel.MechanischeAnkerListe = false;
                MainWindow.mainViewModel.InputViewModel.VorsteckAnkerListe = false;
                MainWindow.mainViewModel.InputViewModel.DurchsteckAnkerListe = false;
                MainWindow.mainViewModel.InputViewModel.AussenGewindeAnkerListe = false;
                MainWindow.mainViewModel.InputViewModel.InnenGewindeAnkerListe = false;
                MainWindow.mainViewModel.InputViewModel.OhneGewindeAnkerListe = false;
                MainWindow.mainViewModel.InputViewModel.BolzenkopfAnkerListe = false;
                MainWindow.mainViewModel.InputViewModel.SchraubenkopfAnkerListe = false;
                MainWindow.mainViewModel.InputViewModel.SenkkopfAnkerListe = false;

            }
            // Called once, after all ten flags are written, so AnkerListeAction receives the final
            // filter combination.
            new AnkerListeAction().Execute("AlleAnker");
        }
    }
}
