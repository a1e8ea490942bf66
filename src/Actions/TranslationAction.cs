/*
 * Asks for a password to unlock the translation tool. The expected dialog result shows the
 * translation UI and opens a non-modal TranslateTool owned by the main window. Any other result
 * hides the translation UI, clears the intern flag and reloads the static data. It then rebuilds
 * the anchor list and reselects the previous anchor through its material, strength, head and
 * dimension IDs.
 */
using System;
using System.Windows.Input;
using AnchorDesign.View.Views;
using AnchorDesign.Actions;
using System.Windows;
using AnchorDesign.View.Views.CustomMessageBox;
using AnchorDesign.Statics;
using AnchorDesign.Backend;

namespace AnchorDesign.Actions
{
    class TranslationAction : ICommand
    {
        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            PasswordBox pw = new PasswordBox("Passwort eingeben", "Dialogfeld Passwort");
            if (pw.ShowDialog() == "Translate")
            {

                MainWindow.mainViewModel.TranslationVisible = Visibility.Visible;
                TranslateTool tool = new TranslateTool();
                tool.Owner = MainWindow.mainViewModel.GetMainWindow();
                // Show is non-modal, so Execute returns while the tool stays open.
                tool.Show();
            }
            else
            {
                CustomMessageBox.Show("Falsches Passwort", "Information");
                MainWindow.mainViewModel.TranslationVisible = Visibility.Collapsed;
                // Clears the intern flag before intern_reload runs.
                Statics.AppStatics.intern = false;
                // The IDs are read before the reload and list rebuild so that LadeAnkerAuswahl can
                // restore the same anchor afterwards. A strength or head that is not selected is
                // passed as ID 0.
                int tempAM = MainWindow.mainViewModel.InputViewModel.SelectedAnchorMaterial.AnkermaterialID;
                int tempSF = 0;
                if (MainWindow.mainViewModel.InputViewModel.SelectedAnchorStrength != null) tempSF = MainWindow.mainViewModel.InputViewModel.SelectedAnchorStrength.StahlfestigkeitID;
                int tempK = 0;
                if (MainWindow.mainViewModel.InputViewModel.SelectedKopfform != null) tempK = MainWindow.mainViewModel.InputViewModel.SelectedKopfform.KopfformID;
                int tempAD = MainWindow.mainViewModel.InputViewModel.SelectedAnchorDimension.AnkerdimensionID;

                AppStatics.intern_reload();

                AnkerListeAction ankerListeAction = new AnkerListeAction();
                ankerListeAction.Execute(null);

                AnkerAuswahlAction ankerAuswahlAction = new AnkerAuswahlAction();
                ankerAuswahlAction.LadeAnkerAuswahl(tempAM, tempSF, tempK, tempAD);
                // Resets SpalteAnkerkraefte to 0 after the anchor selection has been restored.
                MainWindow.mainViewModel.SpalteAnkerkraefte = 0;
            }
        }
    }
}
