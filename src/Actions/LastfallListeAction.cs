using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using AnchorDesign.Backend;
using AnchorDesign.View.ViewModels;

namespace AnchorDesign.Actions
{
    /// <summary>
    /// Reagiert auf die Änderung der Einwirkungsart eines Lastfalls (Einwirkungen.SelectedEinwirkung,
    /// Id 0 statisch, 1 seismisch, 2 Brand, 3 ermüdungsrelevant) im gewählten Lastfall der Liste,
    /// und legt im Lastfall-Fenster einen Lastfall an ("Neu") oder löscht den gewählten ("Loeschen").
    /// </summary>
    public class LastfallListeAction : ICommand
    {
        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return true;
        }

        /// <summary>
        /// Neuer Lastfall (angelegt und gewählt) oder Löschen des gewählten (einer bleibt), danach wird gerechnet wie nach der Änderung eines Lastfalls.
        /// </summary>
        public void Execute(object parameter)
        {
            InputViewModel ivm = MainWindow.mainViewModel.InputViewModel;
            if (((string)parameter).Equals("Neu"))
            {
                ivm.EinwirkungenListe.Add(new Einwirkungen());
            }
            else if (ivm.EinwirkungenListe.Count > 1)
            {
                ivm.EinwirkungenListe.Remove(ivm.SelectedEinwirkungen);
            }
            else
            {
                return;
            }
            ivm.SelectedEinwirkungen = ivm.EinwirkungenListe.Last();
            setEinwirkButtons();
            new VerankerungstiefeAction().Execute(null);
        }

        /// <summary>
        /// Ermüdungsrelevante Einwirkung: der gewählte Lastfall zeigt die Min- und Max-Schnittgrößen.
        /// </summary>
        public static void setDynaEinwirkungen()
        {
            MainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen.IsFatigue = Visibility.Visible;
            MainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen.IsNotFatigue = Visibility.Collapsed;
            setEinwirkButtons();
            new VerankerungstiefeAction().Execute(null);
        }

        /// <summary>
        /// Statische, seismische oder Brand-Einwirkung: der gewählte Lastfall zeigt die Bemessungsschnittgrößen.
        /// </summary>
        public static void setEinwirkungen()
        {
            MainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen.IsFatigue = Visibility.Collapsed;
            MainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen.IsNotFatigue = Visibility.Visible;
            setEinwirkButtons();
            new VerankerungstiefeAction().Execute(null);
        }

        /// <summary>
        /// Die Buttons der Einwirkungsarten zeigen, welche Arten in der Lastfallliste vorkommen (wie beim Öffnen einer Datei).
        /// </summary>
        public static void setEinwirkButtons()
        {
            InputViewModel ivm = MainWindow.mainViewModel.InputViewModel;
            MainWindow.mainViewModel.StatischBtChecked = ivm.EinwirkungenListe.Any(e => e.SelectedEinwirkung.Id == 0);
            MainWindow.mainViewModel.SeismischBtChecked = ivm.EinwirkungenListe.Any(e => e.SelectedEinwirkung.Id == 1);
            MainWindow.mainViewModel.BrandBtChecked = ivm.EinwirkungenListe.Any(e => e.SelectedEinwirkung.Id == 2);
            MainWindow.mainViewModel.DynaBtChecked = ivm.EinwirkungenListe.Any(e => e.SelectedEinwirkung.Id == 3);
        }
    }
}
