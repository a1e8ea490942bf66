/*
 * Adapts the input view to the selected Bemessungsverfahren. Id 2 switches to the multiple-group
 * layout, clears the moments and reapplies an allowed anchor group. Any other id restores the
 * normal anchor group panels and runs VerankerungstiefeAction.
 */
using System;
using System.Linq;
using System.Windows.Input;
using AnchorDesign.Statics;

namespace AnchorDesign.Actions
{
    public class CalcMethodAction : ICommand
    {
        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            if (MainWindow.mainViewModel.InputViewModel.SelectedBemessungsverfahren.Id == 2)
            {
                MainWindow.mainViewModel.AnkergruppeMehrfachVisible = System.Windows.Visibility.Visible;
                MainWindow.mainViewModel.AnkergruppeVisible = System.Windows.Visibility.Collapsed;
                MainWindow.mainViewModel.AnkergruppeEditorVisible = System.Windows.Visibility.Collapsed;
                MainWindow.mainViewModel.LastenRedundant = false;
                // With method 2, Mxd, Myd and Mzd are set to 0 in every load case before the
                // anchor group is applied again.
                foreach (var item in MainWindow.mainViewModel.InputViewModel.EinwirkungenListe)
                {
                    item.Mxd = 0;
                    item.Myd = 0;
                    item.Mzd = 0;
                }
                // The current anchor group is kept only if its ID is 11101, 12101 to 12104, or
                // 14101 to 14104. Otherwise the first group of AppStatics.AnkerGruppenListe is
                // applied, which requires that list to be non-empty.
                if (MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.ID == 11101 || (MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.ID >= 12101 && MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.ID <= 12104) || (MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.ID >= 14101 && MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.ID <= 14104))
                {
                    new AnkerGruppenAction().Execute(MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.ID);
                }
                else
                {
                    new AnkerGruppenAction().Execute(AppStatics.AnkerGruppenListe.ElementAt(0).ID);
                }
                MainWindow.mainViewModel.InputViewModel.SelectedAnkeranordnung = 0;
            }
            else
            {
                MainWindow.mainViewModel.LastenRedundant = true;
                MainWindow.mainViewModel.AnkergruppeVisible = System.Windows.Visibility.Visible;
                // The group editor is shown only when AppStatics.intern is set; otherwise its
                // visibility stays as it was.
                if (AppStatics.intern)
                {
                    MainWindow.mainViewModel.AnkergruppeEditorVisible = System.Windows.Visibility.Visible;
                }
                MainWindow.mainViewModel.AnkergruppeMehrfachVisible = System.Windows.Visibility.Collapsed;                
                new VerankerungstiefeAction().Execute(null);
            }
        }
    }
}
