/*
 * Loads a saved .MAD project, either through an open-file dialog or from a path passed as the
 * command parameter, and then updates the recent-files and recent-folders lists on the shared main
 * view model. Execute picks the source. A null or "---" parameter opens the dialog. An existing
 * path is loaded directly. A missing path triggers a warning, and the file is dropped from the
 * recent lists. setRecentData removes placeholders and duplicates, puts the new entry first with a
 * shortened display text, caps the lists at eight files and five folders, and then writes the user
 * environment to the settings file.
 */
using AnchorDesign.Backend.Save;
using AnchorDesign.View.Views.CustomMessageBox;
using Microsoft.Win32;
using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;

namespace AnchorDesign.Actions
{
    public class DateiOeffnenAction : ICommand
    {
        public event System.EventHandler CanExecuteChanged;

        /// <summary>
        /// Always returns true, so the command is never disabled; CanExecuteChanged is never raised
        /// here.
        /// </summary>
        public bool CanExecute(object parameter)
        {
            return true;
        }

        /// <summary>
        /// opens a file dialog to open a saved mad-file
        /// </summary>
        public void Execute(object parameter)
        {
            // A non-null parameter must be a string, because of the cast here. "---" is the
            // placeholder entry of the recent lists and is treated like no parameter.
            if (parameter == null || (string)parameter == "---")
            {
                 MainWindow.mainViewModel.LadeAlteDatei = false;
                 OpenFileDialog dateiDialog = new OpenFileDialog();
                 String folder = "";
                 // The starting folder is the last used DateiPfad when its parent directory
                 // exists, and the Documents folder otherwise. For example, DateiPfad "C:\Proj\A"
                 // checks "C:\Proj" and yields "C:\Proj\A\".
                 if (MainWindow.mainViewModel.DateiPfad != "")
                 {
                     if (Directory.Exists(Path.GetDirectoryName(MainWindow.mainViewModel.DateiPfad)))
                     {
                         if (!MainWindow.mainViewModel.DateiPfad.EndsWith("\\"))
                         {
                             folder = MainWindow.mainViewModel.DateiPfad + "\\";
                         }
                         else
                         {
                             folder = MainWindow.mainViewModel.DateiPfad;
                         }
                     }
                     else
                     {
                         folder = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\";
                     }
                 }
                 else
                 {
                     folder = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\";
                 }
                dateiDialog.InitialDirectory = folder;
                dateiDialog.Filter = "MAD (*.MAD)|*.MAD";
                // Makes the dialog restore the process's current directory after it closes.
                dateiDialog.RestoreDirectory = true;
                bool? result = dateiDialog.ShowDialog();
                // ShowDialog returns a nullable bool, and only an explicit true continues.
                // Cancelling leaves everything unchanged.
                if (result == true)
                {
                    String fileName2 = dateiDialog.FileName;
                    // Loading runs before the recent lists are touched, so an exception from
                    // Load_SaveFile propagates and leaves the lists and title as they were.
                    Backend.SaveLoad.Load_SaveFile(fileName2);
                    setRecentData(fileName2, true);
                }
            }
            else
            {
                if (parameter is string)
                {
                    // This is the direct path used when a concrete file name is passed in, and no
                    // dialog is shown.
                    if (File.Exists((string)parameter) == true)
                    {
                        Backend.SaveLoad.Load_SaveFile((String)parameter);
                        setRecentData((string)parameter, true);
                    }
                    else
                    {
                        if ((string)parameter != "---")
                        {
                            String msg = Application.Current.FindResource("Die_Datei_wurde_verschoben_oder_geloescht!").ToString();
                            String caption = Application.Current.FindResource("Achtung!").ToString();
                            CustomMessageBox.Show(msg, caption, MessageBoxButton.OK, MessageBoxImage.Exclamation);

                            // With addDatei false, the file entry is only removed. Its folder is
                            // still moved to the front of the recent folders further down.
                            setRecentData((string)parameter, false);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// sets the new file to "recently used files" in the backstage view
        /// </summary>
        private void setRecentData(String filename, Boolean addDatei)
        {
            String pathname = "";
            // If the directory name cannot be taken from the string, the folder falls back to the
            // "---" placeholder.
            try
            {
                pathname = Path.GetDirectoryName(filename);
            } catch (Exception e)
            {
                pathname = "---";
            }
           
            // Resets the title to the plain company title; the file name is appended below only
            // when a file is added.
            MainWindow.mainViewModel.AppTitle = MainWindow.mainViewModel.AppTitleFirma;

            // Only a placeholder at index 0 is removed. Placeholders elsewhere in the list stay.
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
                // Matching uses Contains, so the first entry whose name contains the path is
                // removed, and only that one.
                if (MainWindow.mainViewModel.RecentFiles[i].Dateiname.Contains(filename))
                {
                    MainWindow.mainViewModel.RecentFiles.RemoveAt(i);
                    break;
                }
            }
            for (int i = 0; i < MainWindow.mainViewModel.RecentFolder.Count(); i++)
            {
                // Folders must match exactly, ignoring case. This differs from the substring test
                // used for files above.
                if (String.Equals(MainWindow.mainViewModel.RecentFolder[i].Pfadname, pathname, StringComparison.OrdinalIgnoreCase))
                {
                    MainWindow.mainViewModel.RecentFolder.RemoveAt(i);
                    break;
                }
            }

            if (addDatei)
            {

                String filenameShow = filename;
                // The display text keeps at most the last 45 characters and cuts to the first
                // backslash, then adds "...". For example, "D:\a.MAD" becomes "...\a.MAD", so the
                // drive part is dropped even for short paths.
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
                // Inserting first and then dropping the last entry keeps at most eight recent
                // files.
                if (MainWindow.mainViewModel.RecentFiles.Count() > 8)
                {
                    MainWindow.mainViewModel.RecentFiles.Remove(MainWindow.mainViewModel.RecentFiles.Last());
                }
                MainWindow.mainViewModel.AppTitle = MainWindow.mainViewModel.AppTitleFirma + " - [" + filename.ToString() + "]";
                MainWindow.mainViewModel.SLDateiName = filename;
                // DateiPfad stores the directory of the loaded file and becomes the dialog's
                // starting folder next time.
                MainWindow.mainViewModel.DateiPfad = Path.GetDirectoryName(filename);
                MainWindow.mainViewModel.DateiName = Path.GetFileNameWithoutExtension(filename);
            }

            String folderShow = pathname;
            if (folderShow.Length > 45)
            {
                folderShow = folderShow.Substring(folderShow.Length - 45);
            }
            int index1 = folderShow.IndexOf("\\", 0);
            if (index1 < 0)
            {
                folderShow = "..." + folderShow;
            }
            else
            {
                folderShow = "..." + folderShow.Substring(index1);
            }
            MainWindow.mainViewModel.RecentFolder.Insert(0, new RecentData(filename, pathname, folderShow));
            // Recent folders are capped at five here, so the list never grows past five entries
            // through this method.
            if (MainWindow.mainViewModel.RecentFolder.Count() > 5)
            {
                MainWindow.mainViewModel.RecentFolder.Remove(MainWindow.mainViewModel.RecentFolder.Last());
            }

            int datenGruppe = 1;
            // Persists the updated lists and title state by writing data group 1 to the settings
            // file.
            Backend.SaveLoad.Save_BenutzerUmgebung(MainWindow.settingsFile, datenGruppe);
        }
    }
}
