/*
 * Holds two helpers of the command. CanOpenFile reports whether a file can be opened.
 * setRecentData drops placeholder and duplicate entries from the recent file and folder lists, can
 * put the file first in both lists and set it as the current file, and always ends by saving the
 * user environment.
 */
using AnchorDesign.Backend;
using AnchorDesign.View.ViewModels;
using Microsoft.Office.Interop.Excel;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using System.Xml.Linq;
using Excel = Microsoft.Office.Interop.Excel;
using Window = System.Windows.Window;
using WPF = System.Windows.Controls;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using Binding = System.Windows.Data.Binding;
using Brush = System.Drawing.Brush;
using HorizontalAlignment = System.Windows.HorizontalAlignment;
using Color = System.Windows.Media.Color;
using ColorConverter = System.Windows.Media.ColorConverter;
using ComboBox = System.Windows.Controls.ComboBox;
using Size = System.Drawing.Size;
using SolidColorBrush = System.Windows.Media.SolidColorBrush;
using MigraDoc.DocumentObjectModel;
using MigraDoc.DocumentObjectModel.Tables;
using MigraDoc.DocumentObjectModel.Shapes;
using MigraDoc.DocumentObjectModel.Shapes.Charts;
using PdfSharp.Pdf;
using AnchorDesign.Backend.Save;

namespace AnchorDesign.Actions
{
    public partial class AssessmentAction_Mechanic : ICommand
    {

        // Function to Check if Files are Already Open
        private bool CanOpenFile(string file)
        {
            try
            {
                // FileMode.Open with default access opens read-write without sharing. Any failure,
                // such as the file being in use, missing or not permitted, returns false. The
                // stream is closed at once.
                using (File.Open(file, FileMode.Open))
                { }
            }
            catch
            {
                return false;
            }
            return true;
        }

        // Function to Save Recent File Data for _First View_
        private void setRecentData(string filename, bool addDatei)
        {

            var pfadName = Path.GetDirectoryName(filename);

            mvm.AppTitle = mvm.AppTitle;
            // Removes a leading placeholder entry containing ---. Reading index 0 requires both
            // lists to be non-empty.
            if (mvm.RecentFiles[0].Dateiname.Contains("---"))
            {
                mvm.RecentFiles.RemoveAt(0);
            }
            if (mvm.RecentFolder[0].Pfadname.Contains("---"))
            {
                mvm.RecentFolder.RemoveAt(0);
            }
            for (int i = 0; i < mvm.RecentFiles.Count(); i++)
            {
                // Files match by substring and folders by exact path. Only the first match in each
                // list is removed.
                if (mvm.RecentFiles[i].Dateiname.Contains(filename))
                {
                    mvm.RecentFiles.RemoveAt(i);
                    break;
                }
            }
            for (int i = 0; i < mvm.RecentFolder.Count(); i++)
            {
                if (mvm.RecentFolder[i].Pfadname == pfadName)
                {
                    mvm.RecentFolder.RemoveAt(i);
                    break;
                }
            }
            // Without addDatei the entries stay removed and are not added back. With addDatei the
            // new entry goes first and the list is capped at 8, e.g. 8 entries plus 1 makes 9, and
            // the last entry is dropped.
            if (addDatei == true)
            {
                mvm.RecentFiles.Insert(0, new RecentData(filename, pfadName, ""));
                if (mvm.RecentFiles.Count() > 8)
                    mvm.RecentFiles.Remove(mvm.RecentFiles.Last());

                mvm.RecentFolder.Insert(0, new RecentData(filename, pfadName, ""));
                if (mvm.RecentFolder.Count() > 8)
                    mvm.RecentFolder.Remove(mvm.RecentFolder.Last());

                mvm.AppTitle = "SELRANEX Anchor Design - [" + filename.ToString() + "]";
                mvm.SLDateiName = filename;
                mvm.DateiPfad = Path.GetDirectoryName(filename);
                mvm.DateiName = Path.GetFileNameWithoutExtension(filename);
            }

            // The settings are saved with data group 1 whether or not an entry was added.
            var datenGruppe = 1;
            SaveLoad.Save_BenutzerUmgebung(MainWindow.settingsFile, datenGruppe);
        }
    }
}
