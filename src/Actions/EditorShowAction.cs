/*
 * Opens one of the application's dialogs, chosen by a string parameter from the view. Four of the
 * five are shown modally with the main window as owner. Before the print editor opens, all load
 * cases are checked; this builds the printable list and can stop the dialog from opening. The
 * command is disabled while ZeichenPause is set.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using AnchorDesign.View.Views;

namespace AnchorDesign.Actions
{
    public class EditorShowAction : ICommand
    {
        /// <summary>
        /// Forwarding to CommandManager.RequerySuggested lets WPF re-evaluate CanExecute on its
        /// own, so a change of ZeichenPause is picked up without this class raising an event.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {            
                return !MainWindow.mainViewModel.ZeichenPause;          
        }

       
        public void Execute(object parameter)
        {
            // The parameter is cast to a string. A value that matches none of the names below does
            // nothing.
            if (((string)parameter).Equals("Ankergruppe"))
            {
               DuebelEditor duebelEditor = new DuebelEditor()
               {
                   Owner = (Window)MainWindow.mainViewModel.GetMainWindow(),
               };
                duebelEditor.ShowDialog();
            }
            else if(((string)parameter).Equals("Druckeditor"))
            {
                // Rebuilds the printable list from scratch. Load cases with a StatusLF of 20 or
                // more are left out and set LFfehlerfrei to false. LFAktiv turns false only when
                // the currently selected load case is one of them.
                MainWindow.mainViewModel.PrintableEinwirkungenListe.Clear();
                MainWindow.mainViewModel.LFfehlerfrei = true;
                MainWindow.mainViewModel.LFAktiv = true;
                for (int i = 0; i < MainWindow.mainViewModel.InputViewModel.EinwirkungenListe.Count(); i++)
                {
                    if (MainWindow.mainViewModel.InputViewModel.EinwirkungenListe[i].StatusLF >= 20)
                    {
                        MainWindow.mainViewModel.LFfehlerfrei = false;
                        if (MainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen.Id == MainWindow.mainViewModel.InputViewModel.EinwirkungenListe[i].Id)
                        {
                            MainWindow.mainViewModel.LFAktiv = false;
                        }
                    }
                    else
                    {
                        MainWindow.mainViewModel.PrintableEinwirkungenListe.Add(MainWindow.mainViewModel.InputViewModel.EinwirkungenListe[i]);
                    }
                }
                // If every load case is free of errors, print selection mode 1 is used and
                // LFAuswahl is false. Otherwise mode 3 is used and LFAuswahl is true.
                if (MainWindow.mainViewModel.LFfehlerfrei)
                {
                    MainWindow.mainViewModel.AuswahlDruckLastfaelle = 1;
                    MainWindow.mainViewModel.LFAuswahl = false;
                }
                else
                {
                    MainWindow.mainViewModel.AuswahlDruckLastfaelle = 3;
                    MainWindow.mainViewModel.LFAuswahl = true;
                }
                bool editor_oeffnen = true;
                // With no printable load case, the user only gets a message and the editor stays
                // closed. With some faulty cases, the user may cancel, and only OK opens the
                // editor. The message texts are looked up in the application resources by key.
                if (MainWindow.mainViewModel.PrintableEinwirkungenListe.Count() == 0)
                {
                    string message = Application.Current.FindResource("Es_gibt_keinen_fehlerfreien_Lastfall!").ToString();
                    string caption = Application.Current.FindResource("Achtung!").ToString();

                    View.Views.CustomMessageBox.CustomMessageBox.Show(message, caption, MessageBoxButton.OK, MessageBoxImage.Hand);
                    editor_oeffnen = false;
                }
                else if (!MainWindow.mainViewModel.LFfehlerfrei)
                {
                    string message = Application.Current.FindResource("Mindestens_ein_Lastfall_enthaelt_einen_Fehler!").ToString();
                    string caption = Application.Current.FindResource("Achtung!").ToString();

                    if (View.Views.CustomMessageBox.CustomMessageBox.Show(message, caption, MessageBoxButton.OKCancel, MessageBoxImage.Exclamation)==MessageBoxResult.Cancel)
                    {
                        editor_oeffnen = false;
                    }
                }
                if (editor_oeffnen)
                {
                    DruckEditor druckEditor = new DruckEditor()
                    {
                        Owner = (Window)MainWindow.mainViewModel.GetMainWindow(),
                    };
                    druckEditor.ShowDialog();
                }
            }
            else if (((string)parameter).Equals("ProxySettings"))
            {
                ProxySettings proxySettings = new ProxySettings()
                {
                    Owner = (Window)MainWindow.mainViewModel.GetMainWindow(),
                };
                proxySettings.ShowDialog();
            }
            else if (((string)parameter).Equals("Infobox"))
            {
                InfoBox infoBoxView = new InfoBox()
                {
                    Owner = (Window)MainWindow.mainViewModel.GetMainWindow(),
                };
                infoBoxView.ShowDialog();
            }
            else if (((string)parameter).Equals("Uebersetzung"))
            {
                TranslateTool translatetool = new TranslateTool()
                {
                    Owner = (Window)MainWindow.mainViewModel.GetMainWindow(),
                };
                // Unlike the other dialogs, the translation tool is opened modeless with Show, so
                // the main window stays usable while it is open.
                translatetool.Show();
            }
        }
    }
    
        
}
