/*
 * Implements a command that keeps the Abstandsmontage inputs of the shared main view model
 * consistent. The string parameter picks the branch. "Material" switches between the metal and
 * non-metal panels and re-selects the list entry with the current ID. "Selection" sets the values
 * and enabled state of the AbstandEText, alpha and mortar strength fields. Both branches read and
 * write MainWindow.mainViewModel directly, so it must exist before Execute runs, and every
 * non-null parameter ends by running VerankerungstiefeAction.
 */
using AnchorDesign.Backend;
using System;
using System.Windows;
using System.Windows.Input;

namespace AnchorDesign.Actions
{
    public class AbstandsmontageAction : ICommand
    {
        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return true;
        }

        /// <summary>
        /// A null parameter returns at once, so VerankerungstiefeAction is not run; any other
        /// parameter is cast to string, so a non-string value throws InvalidCastException. Strings
        /// other than "Material" and "Selection" change no fields but still reach
        /// VerankerungstiefeAction.
        /// </summary>
        public void Execute(object parameter)
        {

            if (parameter == null)
            {
                return;
            }

            if (((string)parameter).Equals("Material"))
            {
                // Only metal without non-metal takes the metal branch; both checked or neither
                // checked fall through to the non-metal branch.
                if (MainWindow.mainViewModel.InputViewModel.MetallChecked && !(MainWindow.mainViewModel.InputViewModel.NichtmetallChecked))
                {
                    MainWindow.mainViewModel.NichtmetallAbstandsmontageVisible = Visibility.Collapsed;
                    MainWindow.mainViewModel.MetallAbstandsmontageVisible = Visibility.Visible;
                    int id = MainWindow.mainViewModel.InputViewModel.AbstandsmontageSelectedItem.ID;
                    // Looks up the entry whose ID equals the current selection; the first match
                    // wins, and with no match the list selection stays unchanged.
                    foreach(ListAbstandsMontage abstandsmontage in MainWindow.mainViewModel.AbstandsmontageDataList)
                    {
                        if (abstandsmontage.ID == id)
                        {
                            MainWindow.mainViewModel.InputViewModel.AbstandsmontageDataListSelectedItem = abstandsmontage;
                            break;
                        }
                    }

                }
                // NICHTMETALL 
                else
                {
                    MainWindow.mainViewModel.MetallAbstandsmontageVisible = Visibility.Collapsed;
                    MainWindow.mainViewModel.NichtmetallAbstandsmontageVisible = Visibility.Visible;
                    int id = MainWindow.mainViewModel.InputViewModel.AbstandsmontageSelectedItem.ID;
                    foreach (ListAbstandsMontage abstandsmontage in MainWindow.mainViewModel.AbstandsmontageNichtmetallDataList)
                    {
                        if(abstandsmontage.ID == id)
                        {
                            MainWindow.mainViewModel.InputViewModel.AbstandsmontageNichtmetallDataListSelectedItem = abstandsmontage;
                            // Unlike the metal branch, this also replaces the shared
                            // AbstandsmontageSelectedItem with the non-metal list object of that
                            // ID.
                            MainWindow.mainViewModel.InputViewModel.AbstandsmontageSelectedItem = MainWindow.mainViewModel.InputViewModel.AbstandsmontageNichtmetallDataListSelectedItem;
                            break;
                        }
                    }

                }
            }

            if (((string)parameter).Equals("Selection"))
            {
                //eA bei nicht geputzter montage und sonst
                if (MainWindow.mainViewModel.InputViewModel.AbstandsmontageSelectedItem.ID == 0)
                {
                    // ID 0 forces AbstandEText to 0 and locks the e and alpha fields; the tiny
                    // threshold treats any positive value, e.g. 2.5, as set and resets it, while 0
                    // is left as is.
                    if (MainWindow.mainViewModel.InputViewModel.AbstandEText > 0.0000000000000000000000000000000001)
                    {
                        MainWindow.mainViewModel.InputViewModel.AbstandEText = 0;
                    }
                    MainWindow.mainViewModel.AbstandETextEnabled = false;
                    MainWindow.mainViewModel.AlphaTextEnabled = false;
                }
                else
                {
                    // Any other ID turns a zero or negative e, e.g. 0 or -1, into the default 3,
                    // keeps a positive value the user entered, and unlocks e and alpha.
                    if (MainWindow.mainViewModel.InputViewModel.AbstandEText < 0.0000000000000000000000000000000001)
                    {
                        MainWindow.mainViewModel.InputViewModel.AbstandEText = 3;
                    }
                    MainWindow.mainViewModel.AbstandETextEnabled = true;
                    MainWindow.mainViewModel.AlphaTextEnabled = true;
                }

                if (MainWindow.mainViewModel.InputViewModel.AbstandsmontageSelectedItem.ID != 0)
                {
                    //e = 3 immer und e=0 in anderem fall!
                    if (MainWindow.mainViewModel.InputViewModel.AbstandEText.Equals(0))
                    {
                        MainWindow.mainViewModel.InputViewModel.AbstandEText = 3;
                    }

                }
                // The mortar panel is shown only for ID 1 and collapsed for every other ID.
                if (MainWindow.mainViewModel.InputViewModel.AbstandsmontageSelectedItem.ID == 1)
                {
                    MainWindow.mainViewModel.MoertelVisible = Visibility.Visible;
                }
                else
                {
                    MainWindow.mainViewModel.MoertelVisible = Visibility.Collapsed;
                }

                // Without Bedingung6223Checked the mortar strength stays editable but is raised to
                // at least 12: 8 becomes 12, 20 stays 20.
                if (!(MainWindow.mainViewModel.InputViewModel.Bedingung6223Checked))
                {
                    MainWindow.mainViewModel.MoertelFestigkeitTextEnabled = true;
                    if (MainWindow.mainViewModel.InputViewModel.MoertelFestigkeitText < 12)
                    {
                        MainWindow.mainViewModel.InputViewModel.MoertelFestigkeitText = 12;

                    }
                    // Both branches copy the final text value into MoertelFestigkeit.
                    MainWindow.mainViewModel.MoertelFestigkeit = MainWindow.mainViewModel.InputViewModel.MoertelFestigkeitText;
                }
                else
                {
                    // When checked, the strength is fixed to the larger of 30 and Fck and locked:
                    // Fck 25 gives 30, Fck 35 gives 35.
                    MainWindow.mainViewModel.InputViewModel.MoertelFestigkeitText = Math.Max(30, MainWindow.mainViewModel.InputViewModel.Fck);
                    MainWindow.mainViewModel.MoertelFestigkeitTextEnabled = false;
                    MainWindow.mainViewModel.MoertelFestigkeit = MainWindow.mainViewModel.InputViewModel.MoertelFestigkeitText;
                    
                }

            }
            // Runs last with a null parameter, after all fields above have been written.
            new VerankerungstiefeAction().Execute(null);

        }
    }
}
