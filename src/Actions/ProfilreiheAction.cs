/*
 * Looks the series up by id, then sets three InputViewModel properties in order: the series, its
 * dimension list (read back from the series just set) and its first dimension. Only after that
 * does it run VerankerungstiefeAction once to recompute.
 */
using System;
using System.Linq;
using System.Windows.Input;
using AnchorDesign.Statics;

namespace AnchorDesign.Actions
{
    /// <summary>
    /// Wählt die Profilreihe mit der übergebenen Id (1000 ohne Profil, 2000 IPE, ...) aus
    /// AppStatics.ProfilreiheDataList, stellt ihre Profilgrößen zur Auswahl, wählt die erste davon
    /// und rechnet neu.
    /// </summary>
    public class ProfilreiheAction : ICommand
    {
        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            // A null parameter changes nothing and starts no recalculation.
            if (parameter == null)
            {
                return;
            }
            int id;
            try
            {
                // Any text int.Parse rejects, such as "IPE" or an empty string, also returns
                // silently.
                id = int.Parse(parameter.ToString());
            }
            catch (Exception)
            {
                return;
            }

            // The first entry with the id wins. An id that is not in the list leaves the selection
            // as it was and skips the recalculation.
            for (int i = 0; i < AppStatics.ProfilreiheDataList.Count; i++)
            {
                if (id == AppStatics.ProfilreiheDataList.ElementAt(i).Id)
                {
                    MainWindow.mainViewModel.InputViewModel.SelectedProfilreihe = AppStatics.ProfilreiheDataList.ElementAt(i);
                    MainWindow.mainViewModel.InputViewModel.Profildimensionen = MainWindow.mainViewModel.InputViewModel.SelectedProfilreihe.ProfilDimensionen;
                    // An empty dimension list leaves the selected dimension null.
                    MainWindow.mainViewModel.InputViewModel.SelectedProfildimension = MainWindow.mainViewModel.InputViewModel.Profildimensionen.FirstOrDefault();
                    new VerankerungstiefeAction().Execute(null);
                    break;
                }
            }
        }
    }
}
