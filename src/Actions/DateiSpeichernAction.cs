/*
 * Saves the current project to a .MAD file, and the command parameter selects the route. A null,
 * empty or "---" parameter opens a save dialog starting in Documents. A path ending in .MAD, after
 * any ".xml" is stripped, is saved directly without any dialog or recent-list update. Any other
 * string is taken as a folder: if that folder no longer exists, the user is warned, the folder is
 * purged from the recent lists, and the dialog falls back to Documents. The dialog is prefilled
 * with the current file name. After a successful dialog save, setRecentData updates the recent
 * lists, title and file fields, then writes the settings file. Unlike the open action, it adds a
 * folder only together with a file and caps folders at eight.
 */
using AnchorDesign.Backend.Save;
using AnchorDesign.View.Views.CustomMessageBox;
using Microsoft.Win32;
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace AnchorDesign.Actions
{
    public class DateiSpeichernAction : ICommand
    {
        /// <summary>
        /// Holds the full path chosen in the most recent dialog save and is overwritten on each
        /// dialog save.
        /// </summary>
        public string fullFileName;
        /// <summary>
        /// Holds the folder for the dialog, or the raw parameter path on the direct route, and is
        /// overwritten on each Execute.
        /// </summary>
        public string pathName;

        public event System.EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            if (parameter == null || (string)parameter == "" || (string)parameter == "---")
            {
                SaveFileDialog dateiDialog = new SaveFileDialog();
                pathName = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                fullFileName = "";
                dateiDialog.Filter = "MAD (*.MAD)|*.MAD";
                dateiDialog.FilterIndex = 2;
                // GetDirectoryName on a path ending in a backslash returns that folder itself. For
                // example, "C:\Docs" + "\" gives "C:\Docs".
                if (!pathName.EndsWith("\\"))
                {
                    dateiDialog.InitialDirectory = Path.GetDirectoryName(pathName + "\\");
                }
                else
                {
                    dateiDialog.InitialDirectory = Path.GetDirectoryName(pathName);
                }
                bool? result = dateiDialog.ShowDialog();
                if (result == true)
                {
                    this.fullFileName = dateiDialog.FileName;
                    // The extension test ignores case. "plan" becomes "plan.MAD", while "plan.mad"
                    // is kept as typed.
                    if (!this.fullFileName.ToUpper().EndsWith(".MAD"))
                    {
                        this.fullFileName = dateiDialog.FileName + ".MAD";
                    }
                    else
                    {
                        this.fullFileName = dateiDialog.FileName;
                    }

                    // gespeichert is still false when Save_SaveValues itself throws. Once it is
                    // true, a later exception from setRecentData shows its raw message instead of
                    // the "file in use" text.
                    bool gespeichert = false;
                    try
                    {
                        Backend.SaveLoad.Save_SaveValues(this.fullFileName);
                        gespeichert = true;
                        setRecentData(fullFileName, true);
                    }
                    catch (Exception e)
                    {
                        // An IOException raised while saving is shown as the localized "file is in
                        // use" message. All other exceptions show their own message.
                        String msg = (gespeichert || !(e is IOException)) ? e.Message : Application.Current.FindResource("Die_Datei_wird_gerade_benutzt_und_kann_nicht_gespeichert_werden!").ToString();
                        String caption = Application.Current.FindResource("Achtung!").ToString();
                        CustomMessageBox.Show(msg, caption, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    }
                }
            }
            else
            {
                if (parameter is string)
                {
                    SaveFileDialog dateiDialog = new SaveFileDialog();
                    pathName = (string)parameter;

                    // Replace removes every ".xml" occurrence in the string, not just the ending.
                    // For example, "a.xml" becomes "a".
                    if (pathName.ToLower().EndsWith(".xml"))
                    {
                        pathName = pathName.Replace(".xml", "");
                    }

                    // This is the direct save route. No dialog opens, and the recent lists, title
                    // and file fields stay unchanged even when the save succeeds.
                    if (pathName.ToUpper().EndsWith(".MAD"))
                    {
                        try
                        {
                            Backend.SaveLoad.Save_SaveValues(pathName);
                        }
                        catch (Exception e)
                        {
                            String msg = !(e is IOException) ? e.Message : Application.Current.FindResource("Die_Datei_wird_gerade_benutzt_und_kann_nicht_gespeichert_werden!").ToString();
                            String caption = Application.Current.FindResource("Achtung!").ToString();
                            CustomMessageBox.Show(msg, caption, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        }
                    } 
                    else
                    {
                        // The placeholder parameter does nothing at all on this route.
                        if (pathName != "---")
                        {
                            if (!Directory.Exists(pathName))
                            {
                                pathName = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                                String msg = Application.Current.FindResource("Die_Ordner_existiert_nicht_mehr!").ToString();
                                String caption = Application.Current.FindResource("Achtung!").ToString();
                                CustomMessageBox.Show(msg, caption, MessageBoxButton.OK, MessageBoxImage.Exclamation);

                                // A trailing backslash is added so that GetDirectoryName in
                                // setRecentData returns the folder itself. For example, "D:\Old"
                                // becomes "D:\Old\", which yields "D:\Old" and matches the stale
                                // folder entry. With addDatei false, that entry is only removed.
                                setRecentData(((string)parameter).TrimEnd('\\') + "\\", false);
                            }
                            if (!pathName.EndsWith("\\"))
                            {
                                dateiDialog.InitialDirectory = Path.GetDirectoryName(pathName + "\\");
                            }
                            else
                            {
                                dateiDialog.InitialDirectory = Path.GetDirectoryName(pathName);
                            }
                            dateiDialog.Filter = "MAD (*.MAD)|*.MAD";
                            dateiDialog.FilterIndex = 2;
                            dateiDialog.RestoreDirectory = true;
                            dateiDialog.OverwritePrompt = true;
                            // Prefills only the file name of the current project, and the folder
                            // comes from InitialDirectory.
                            if (MainWindow.mainViewModel.SLDateiName != null)
                                dateiDialog.FileName = Path.GetFileName(MainWindow.mainViewModel.SLDateiName);
                            if (dateiDialog.FileName.ToLower().EndsWith(".xml"))
                            {
                                dateiDialog.FileName = dateiDialog.FileName.Replace(".xml", "");
                            }

                            bool? result = dateiDialog.ShowDialog();
                            if (result == true)
                            {
                                this.fullFileName = dateiDialog.FileName;
                                if (!this.fullFileName.ToUpper().EndsWith(".MAD"))
                                {
                                    this.fullFileName = dateiDialog.FileName + ".MAD";
                                }
                                else
                                {
                                    this.fullFileName = dateiDialog.FileName;
                                }

                                bool gespeichert = false;
                                try
                                {
                                    // The save must succeed before setRecentData runs, so a failed
                                    // save never appears in the recent lists.
                                    Backend.SaveLoad.Save_SaveValues(this.fullFileName);
                                    gespeichert = true;
                                    setRecentData(fullFileName, true);
                                }
                                catch (Exception e)
                                {
                                    String msg = (gespeichert || !(e is IOException)) ? e.Message : Application.Current.FindResource("Die_Datei_wird_gerade_benutzt_und_kann_nicht_gespeichert_werden!").ToString();
                                    String caption = Application.Current.FindResource("Achtung!").ToString();
                                    CustomMessageBox.Show(msg, caption, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                                }
                            }

                        }
                    }
                }
            }
            
        }

        /// <summary>
        /// sets the new file to "recently used files" in the backstage view
        /// </summary>
        private void setRecentData(String filename, bool addDatei)
        {
            // Unlike the open action, there is no fallback here, so a path that GetDirectoryName
            // rejects throws to the caller's catch.
            string pathname = Path.GetDirectoryName(filename);

            MainWindow.mainViewModel.AppTitle = MainWindow.mainViewModel.AppTitleFirma;

            if (MainWindow.mainViewModel.RecentFiles.Count() > 0 && MainWindow.mainViewModel.RecentFiles[0].Dateiname.Contains("---"))
            {
                MainWindow.mainViewModel.RecentFiles.RemoveAt(0);
            }
            if (MainWindow.mainViewModel.RecentFolder.Count() > 0 && MainWindow.mainViewModel.RecentFolder[0].Pfadname.Contains("---"))
            {
                MainWindow.mainViewModel.RecentFolder.RemoveAt(0);
            }

            for (int i = 0; i < MainWindow.mainViewModel.RecentFiles.Count(); i++)
            {
                // Uses the same substring match as the open action, and only the first matching
                // file entry is removed.
                if (MainWindow.mainViewModel.RecentFiles[i].Dateiname.Contains(filename))
                {
                    MainWindow.mainViewModel.RecentFiles.RemoveAt(i);
                    break;
                }
            }
            for (int i = 0; i < MainWindow.mainViewModel.RecentFolder.Count(); i++)
            {
                if (string.Equals(MainWindow.mainViewModel.RecentFolder[i].Pfadname, pathname, StringComparison.OrdinalIgnoreCase))
                {
                    MainWindow.mainViewModel.RecentFolder.RemoveAt(i);
                    break;
                }
            }

            // Everything added happens only when a file was saved. A call with false only removes
            // the placeholders and any matching entries.
            if (addDatei)
            {
                String filenameShow = filename;
                // Uses the same shortening as the open action: the last 45 characters, cut to the
                // first backslash, with "..." in front.
                if (filenameShow.Length > 45)
                {
                    filenameShow = filenameShow.Substring(filenameShow.Length - 45);
                }
                int index = filenameShow.IndexOf("\\", 0);
                if (index < 0)
                {
                    filenameShow = "..." + filenameShow;
                }
                else
                {
                    filenameShow = "..." + filenameShow.Substring(index);
                }
                MainWindow.mainViewModel.RecentFiles.Insert(0, new RecentData(filename, pathname, filenameShow));
                if (MainWindow.mainViewModel.RecentFiles.Count() > 8)
                {
                    MainWindow.mainViewModel.RecentFiles.Remove(MainWindow.mainViewModel.RecentFiles.Last());
                }
                String Folder = pathname;
                if (Folder.Length > 45)
                {
                    Folder = Folder.Substring(Folder.Length - 45);
                }
                int index1 = Folder.IndexOf("\\", 0);
                if (index1 < 0)
                {
                    Folder = "..." + Folder;
                }
                else
                {
                    Folder = "..." + Folder.Substring(index1);
                }
                MainWindow.mainViewModel.RecentFolder.Insert(0, new RecentData(filename, pathname, Folder));
                // Recent folders are capped at eight here, while the open action caps them at
                // five.
                if (MainWindow.mainViewModel.RecentFolder.Count() > 8)
                {
                    MainWindow.mainViewModel.RecentFolder.Remove(MainWindow.mainViewModel.RecentFolder.Last());
                }
                // The title shows the saved path in brackets after a fixed product name.
                MainWindow.mainViewModel.AppTitle = "SELRANEX Anchor Design - [" + filename.ToString() + "]";
                MainWindow.mainViewModel.SLDateiName = filename;
                MainWindow.mainViewModel.DateiPfad = Path.GetDirectoryName(filename);
                MainWindow.mainViewModel.DateiName = Path.GetFileNameWithoutExtension(filename);
            }

            int datenGruppe = 1;
            // Writes data group 1 of the user environment to the settings file, so the list
            // changes are persisted.
            Backend.SaveLoad.Save_BenutzerUmgebung(MainWindow.settingsFile, datenGruppe);
        }
    }
}
