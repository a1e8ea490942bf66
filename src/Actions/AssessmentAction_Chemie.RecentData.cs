/*
 * Keeps the view model's recent-files and recent-folders lists newest first, each capped at 8
 * entries. setRecentData drops spacer entries and any earlier entry for the same file or folder.
 * When addDatei is set, it puts the file at the front and updates the title and current-file
 * fields, then writes the user environment to the settings file. CanOpenFile separately probes
 * whether a path can be opened.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using AnchorDesign.Backend;
using AnchorDesign.View.ViewModels;
using AnchorDesign.Backend.Save;
using Xceed.Wpf.AvalonDock.Layout.Serialization;
using System.Xml.Serialization;
using System.IO;
using System.Management;
using Newtonsoft.Json;

namespace AnchorDesign.Actions
{
    public partial class AssessmentAction_Chemie : ICommand
    {


        /// <summary>
        /// Check if a file can be opened.
        /// </summary>
        /// <param name="file">Absolute Path</param>
        /// <returns>If a File can be opened</returns>
        private bool CanOpenFile(string file)
        {
            // File.Open with only a mode asks for read/write access without sharing, so a missing,
            // locked or read-only file ends in the catch and gives false; the handle is closed at
            // once.
            try
            {
                // Attempt to open the file.
                using (File.Open(file, FileMode.Open))
                {
                    return true;
                }
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Set Recent Data in mvm.
        /// </summary>
        /// <param name="filename"></param>
        private void setRecentData(string filename, bool addDatei)
        {
            // Pfad

            string pfadName = Path.GetDirectoryName(filename);


            mvm.AppTitle = mvm.AppTitle;

            // Clear spacer in the list
            if (mvm.RecentFiles[0].Dateiname.Contains("---"))
            {
                mvm.RecentFiles.RemoveAt(0);
            }
            if (mvm.RecentFolder[0].Pfadname.Contains("---"))
            {
                mvm.RecentFolder.RemoveAt(0);
            }

            // Delete existing entries
            for (int i = 0; i < mvm.RecentFiles.Count(); i++)
            {

                // This is a substring match, and only the first hit is removed; folders below use
                // a case-insensitive exact match.
                if (mvm.RecentFiles[i].Dateiname.Contains(filename))
                {
                    mvm.RecentFiles.RemoveAt(i);
                    break;
                }
            }

            for (int i = 0; i < mvm.RecentFolder.Count(); i++)
            {

                if (string.Equals(mvm.RecentFolder[i].Pfadname, pfadName, StringComparison.OrdinalIgnoreCase))
                {
                    mvm.RecentFolder.RemoveAt(i);
                    break;
                }
            }
            // With addDatei false the entries are only removed, so the file drops out of both
            // lists.
            if (addDatei)
            {
                // add new entry at first position
                mvm.RecentFiles.Insert(0, new RecentData(filename, pfadName, ""));
                // limit list to 8 entries
                if (mvm.RecentFiles.Count() > 8)
                {
                    mvm.RecentFiles.Remove(mvm.RecentFiles.Last());
                }
                mvm.RecentFolder.Insert(0, new RecentData(filename, pfadName, ""));
                if (mvm.RecentFolder.Count() > 8)
                {
                    mvm.RecentFolder.Remove(mvm.RecentFolder.Last());
                }

                // Set DOCK Title, raise property for dependency
                mvm.AppTitle = "SELRANEX Anchor Design - [" + filename.ToString() + "]";

                mvm.SLDateiName = filename;
                mvm.DateiPfad = Path.GetDirectoryName(filename);

                // For "C:\Proj\a.sld" this gives DateiPfad "C:\Proj" and DateiName "a".
                mvm.DateiName = Path.GetFileNameWithoutExtension(filename);
            }

            int datenGruppe = 1;
            // This runs in both branches, so a removal is persisted too.
            SaveLoad.Save_BenutzerUmgebung(MainWindow.settingsFile, datenGruppe);
        }
    }
}
