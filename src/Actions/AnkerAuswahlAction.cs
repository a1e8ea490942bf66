/*
 * Keeps the cascading anchor selection on the main view model consistent: Execute takes the name
 * of a changed selection and rebuilds the lists below it, from steel grades to strengths and head
 * forms, then dimensions, then lengths. Earlier choices are re-selected in the new lists, using
 * the IDs in the alte* fields and the dimension name in alteBezeichnung, with fixed defaults when
 * nothing is remembered. LadeAnkerAuswahl seeds those fields and then runs the anchor-type
 * cascade. While a cascade runs, the view model's ParameterAnkerAuswahlAction flag is false, so
 * any nested Execute call neither restores it nor starts the depth calculation. Only the outermost
 * call sets the flag back to true and then runs VerankerungstiefeAction.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using AnchorDesign.Backend;
using AnchorDesign.View.ViewModels;

namespace AnchorDesign.Actions
{
    /// <summary>
    ///  Befehl mit dem die gesamte Ankerauswahl behandelt wird.
    /// </summary>
    public class AnkerAuswahlAction : ICommand
    {
        #region mvm
        /// <summary>
        /// Static, so it is shared by all instances and holds whatever view model the most recently
        /// constructed instance saw; the methods below read MainWindow.mainViewModel directly.
        /// </summary>
        private static MainViewModel mvm;
        #endregion

        #region Konstruktoren

        /// <summary>
        /// Construction has no other side effect, so a fresh instance can be created for each use;
        /// all shared state lives in the static fields and the view model.
        /// </summary>
        public AnkerAuswahlAction()
        {
            // MainWindow.mainViewModel must already be set when an instance is created, or this
            // field is null.
            mvm = MainWindow.mainViewModel;
        }
        #endregion

        #region öffentliche Methoden

        /// <summary>
        /// Abfrage, ob der Befehl ausgeführt und ausgelöst werden kann.
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        public bool CanExecute(object parameter)
        {
            // The command is always enabled, so CanExecuteChanged has nothing to signal.
            return true;
        }

        /// <summary>
        /// This class never raises the event.
        /// </summary>
        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// Remembered steel grade ID. The value -1 means nothing is remembered; Execute treats any
        /// value of 0 or less as absent and uses the default lookup.
        /// </summary>
        public int alteMaterialID = -1;

        /// <summary>
        /// Remembered strength ID with the same rule: at 0 or below, getStahlfestigkeit(0) is used
        /// instead.
        /// </summary>
        public int alteStahlfestigkeitID = -1;

        /// <summary>
        /// Remembered head form ID; at 0 or below, head form ID 1, or else the first entry, is
        /// selected.
        /// </summary>
        public int alteKopfformID = -1;

        /// <summary>
        /// Remembered dimension ID; Execute itself re-selects dimensions by name, and this ID is
        /// used only by LadeAnkerAuswahl after the cascade.
        /// </summary>
        public int alteAnkerdimensionID = -1;

        #region von Benutzung
        /// <summary>
        /// Restores a stored selection: the IDs are seeded first, so the type cascade can pick them
        /// up. The cascade overwrites them with the current selections whenever LadevorgangAktiv is
        /// false, so a load should run with that flag true.
        /// </summary>
        public void LadeAnkerAuswahl(int stahlsorte, int stahlfestigkeitID, int kopfformID, int ankerdimensionID)
        {
            alteMaterialID = stahlsorte;
            alteStahlfestigkeitID = stahlfestigkeitID;
            alteKopfformID = kopfformID;
            alteAnkerdimensionID = ankerdimensionID;
            // Runs the full cascade from the anchor type down, rebuilding every list with the
            // seeded IDs.
            Execute("SelectedAnchorType");
            // Runs after the cascade and overrides its name-based dimension pick with the stored
            // ID; an ID that is not in the list gives the first dimension.
            MainWindow.mainViewModel.InputViewModel.SelectedAnchorDimension = getAnkerdimension(alteAnkerdimensionID);
        }
        #endregion

        #region von Benutzung
        /// <summary>
        /// Name of the last seen dimension. Dimensions are re-selected by this name in whichever
        /// list is current, so a same-named entry in a new list keeps the choice. Once set, this
        /// code never resets it to null.
        /// </summary>
        public string alteBezeichnung;

        /// <summary>
        /// Set by the material branch when that call cleared ParameterAnkerAuswahlAction and must
        /// restore it at the end; false in nested calls that found the flag already cleared.
        /// </summary>
        private static bool flagBool1;

        /// <summary>
        /// The same restore marker, shared by the strength branch and the head form branch.
        /// </summary>
        private static bool flagBool2;

        /// <summary>
        /// Restore marker for the dimension branch.
        /// </summary>
        private static bool flagBool3;

        /// <summary>
        /// Signalisiert eine Änderung.
        /// </summary>
        /// <param name="parameter"></param>
        public void Execute(object parameter)
        {
            // A null parameter does nothing, not even the depth calculation at the end. A non-null
            // parameter that is not a string makes the casts below throw.
            if (parameter == null)
            {
                return;
            }

            // The branches are separate ifs, but the strings differ, so at most one matches; the
            // depth check at the end runs for every non-null string, matched or not.
            if (((string)parameter).Equals("SelectedAnchorType"))
            {
                // This branch clears the flag without remembering its earlier value. It is set
                // back to true only when an anchor type is selected, so with no type the depth
                // calculation is skipped.
                MainWindow.mainViewModel.ParameterAnkerAuswahlAction = false;
                if (MainWindow.mainViewModel.InputViewModel.SelectedAnchorType != null)
                {
                    // The current selections are captured before the lists below are replaced, so
                    // they can be found again in the new lists. During loading the seeded IDs are
                    // kept.
                    if ((MainWindow.mainViewModel.InputViewModel.SelectedAnchorMaterial != null) &&
                        (!MainWindow.mainViewModel.LadevorgangAktiv))
                    {
                        alteMaterialID = MainWindow.mainViewModel.InputViewModel.SelectedAnchorMaterial.AnkermaterialID;
                    }

                    if ((MainWindow.mainViewModel.InputViewModel.SelectedAnchorStrength != null) &&
                        (!MainWindow.mainViewModel.LadevorgangAktiv))
                    {
                        alteStahlfestigkeitID =
                            MainWindow.mainViewModel.InputViewModel.SelectedAnchorStrength.StahlfestigkeitID;
                    }

                    if ((MainWindow.mainViewModel.InputViewModel.SelectedKopfform != null) &&
                        (!MainWindow.mainViewModel.LadevorgangAktiv))
                    {
                        alteKopfformID = MainWindow.mainViewModel.InputViewModel.SelectedKopfform.KopfformID;
                    }

                    if ((MainWindow.mainViewModel.InputViewModel.SelectedAnchorDimension != null) &&
                        (!MainWindow.mainViewModel.LadevorgangAktiv))
                    {
                        alteAnkerdimensionID =
                            MainWindow.mainViewModel.InputViewModel.SelectedAnchorDimension.AnkerdimensionID;
                    }

                    // The dimension name is captured under the same condition, so during loading
                    // the name from an earlier run stays in effect.
                    if ((MainWindow.mainViewModel.InputViewModel.SelectedAnchorDimension != null) &&
                        (!MainWindow.mainViewModel.LadevorgangAktiv))
                    {
                        alteBezeichnung = MainWindow.mainViewModel.InputViewModel.SelectedAnchorDimension.Name;
                    }

                    // The grade list comes from the anchor type. A remembered grade ID is looked
                    // up in it, otherwise the first grade is taken.
                    MainWindow.mainViewModel.InputViewModel.AnchorStahlSorten =
                        MainWindow.mainViewModel.InputViewModel.SelectedAnchorType.StahlSorten;
                    if (alteMaterialID > 0)
                    {
                        MainWindow.mainViewModel.InputViewModel.SelectedAnchorMaterial =
                            getStahlsorte(alteMaterialID);
                    }
                    else
                    {
                        MainWindow.mainViewModel.InputViewModel.SelectedAnchorMaterial =
                            MainWindow.mainViewModel.InputViewModel.AnchorStahlSorten.FirstOrDefault();
                    }

                    // Strengths and head forms both hang off the selected grade, so the grade must
                    // be set first. An empty grade list leaves it null, and this line then throws.
                    MainWindow.mainViewModel.InputViewModel.AnchorStahlfestigkeiten =
                        MainWindow.mainViewModel.InputViewModel.SelectedAnchorMaterial.Stahlfestigkeit;
                    if (alteStahlfestigkeitID > 0)
                    {
                        MainWindow.mainViewModel.InputViewModel.SelectedAnchorStrength =
                            getStahlfestigkeit(alteStahlfestigkeitID);
                    }
                    else
                    {
                        // A request for 0 matches a strength with ID 0 if there is one; otherwise
                        // getStahlfestigkeit falls through to its name-based default.
                        MainWindow.mainViewModel.InputViewModel.SelectedAnchorStrength = getStahlfestigkeit(0);
                    }

                    MainWindow.mainViewModel.InputViewModel.AnchorKopfformen =
                        MainWindow.mainViewModel.InputViewModel.SelectedAnchorMaterial.Kopfform;
                    if (alteKopfformID > 0)
                    {
                        MainWindow.mainViewModel.InputViewModel.SelectedKopfform = getKopfform(alteKopfformID);
                    }
                    else
                    {
                        // With no remembered head form, ID 1 is asked for, and the lookup falls
                        // back to the first head form.
                        MainWindow.mainViewModel.InputViewModel.SelectedKopfform = getKopfform(1);
                    }

                    // The dimension list comes from the strength if one is selected, else from the
                    // head form, else from the grade. The visibility flags show the strength
                    // selector in the first case, the head form selector in the second, and
                    // neither in the third.
                    if (MainWindow.mainViewModel.InputViewModel.SelectedAnchorStrength != null)
                    {
                        MainWindow.mainViewModel.InputViewModel.Ankerdimensionen =
                            MainWindow.mainViewModel.InputViewModel.SelectedAnchorStrength.AnkerDimension;
                        MainWindow.mainViewModel.FestigkeitsklasseVisible = Visibility.Visible;
                        MainWindow.mainViewModel.KopfformVisible = Visibility.Collapsed;
                    }
                    else if (MainWindow.mainViewModel.InputViewModel.SelectedKopfform != null)
                    {
                        MainWindow.mainViewModel.InputViewModel.Ankerdimensionen =
                            MainWindow.mainViewModel.InputViewModel.SelectedKopfform.AnkerDimension;
                        MainWindow.mainViewModel.KopfformVisible = Visibility.Visible;
                        MainWindow.mainViewModel.FestigkeitsklasseVisible = Visibility.Collapsed;
                    }
                    else
                    {
                        MainWindow.mainViewModel.InputViewModel.Ankerdimensionen =
                            MainWindow.mainViewModel.InputViewModel.SelectedAnchorMaterial.AnkerDimension;
                        MainWindow.mainViewModel.FestigkeitsklasseVisible = Visibility.Collapsed;
                        MainWindow.mainViewModel.KopfformVisible = Visibility.Collapsed;
                    }

                    // The remembered name is searched in the new list. If there is no name, the
                    // anchor-type default from getAnkerdimension(0) is used.
                    if (alteBezeichnung != null)
                    {
                        MainWindow.mainViewModel.InputViewModel.SelectedAnchorDimension = getAnkerName(alteBezeichnung);
                    }
                    else
                    {
                        MainWindow.mainViewModel.InputViewModel.SelectedAnchorDimension = getAnkerdimension(0);
                    }

                    // Restoring the flag here lets the check at the end run the depth calculation
                    // for this outermost call.
                    MainWindow.mainViewModel.ParameterAnkerAuswahlAction = true;
                }
            }

            // Example: the flag is true, so this call clears it and sets flagBool1. Nested calls
            // made while the selections below change find it false, set their own markers to false
            // and leave it alone. This call then restores it on its way out.
            if (((string)parameter).Equals("SelectedAnchorMaterial"))
            {
                if (!MainWindow.mainViewModel.ParameterAnkerAuswahlAction)
                {
                    flagBool1 = false;
                }
                else
                {
                    MainWindow.mainViewModel.ParameterAnkerAuswahlAction = false;
                    flagBool1 = true;
                }

                // Without a grade there is nothing to pick from, so the dependent selections are
                // cleared and no list is rebuilt.
                if (MainWindow.mainViewModel.InputViewModel.SelectedAnchorMaterial == null)
                {
                    MainWindow.mainViewModel.InputViewModel.SelectedAnchorStrength = null;
                    MainWindow.mainViewModel.InputViewModel.SelectedKopfform = null;
                    MainWindow.mainViewModel.InputViewModel.SelectedAnchorDimension = null;
                }
                else
                {
                    // The strength is captured before AnchorStahlfestigkeiten is replaced, so the
                    // same ID can be found in the new grade's list.
                    if ((MainWindow.mainViewModel.InputViewModel.SelectedAnchorStrength != null) &&
                        (!MainWindow.mainViewModel.LadevorgangAktiv))
                    {
                        alteStahlfestigkeitID =
                            MainWindow.mainViewModel.InputViewModel.SelectedAnchorStrength.StahlfestigkeitID;
                    }

                    MainWindow.mainViewModel.InputViewModel.AnchorStahlfestigkeiten =
                        MainWindow.mainViewModel.InputViewModel.SelectedAnchorMaterial.Stahlfestigkeit;
                    if (alteStahlfestigkeitID > 0)
                    {
                        MainWindow.mainViewModel.InputViewModel.SelectedAnchorStrength =
                            getStahlfestigkeit(alteStahlfestigkeitID);
                    }
                    else
                    {
                        MainWindow.mainViewModel.InputViewModel.SelectedAnchorStrength = getStahlfestigkeit(0);
                    }

                    // The head form ID is captured only now, after the strength has been
                    // re-selected.
                    if ((MainWindow.mainViewModel.InputViewModel.SelectedKopfform != null) &&
                        (!MainWindow.mainViewModel.LadevorgangAktiv))
                    {
                        alteKopfformID = MainWindow.mainViewModel.InputViewModel.SelectedKopfform.KopfformID;
                    }

                    MainWindow.mainViewModel.InputViewModel.AnchorKopfformen =
                        MainWindow.mainViewModel.InputViewModel.SelectedAnchorMaterial.Kopfform;
                    if (alteKopfformID > 0)
                    {
                        MainWindow.mainViewModel.InputViewModel.SelectedKopfform = getKopfform(alteKopfformID);
                    }
                    else
                    {
                        MainWindow.mainViewModel.InputViewModel.SelectedKopfform = getKopfform(1);
                    }

                    // Unlike in the type branch, the dimension name is captured here even while
                    // loading.
                    if (MainWindow.mainViewModel.InputViewModel.SelectedAnchorDimension != null)
                    {
                        alteBezeichnung = MainWindow.mainViewModel.InputViewModel.SelectedAnchorDimension.Name;
                    }

                    // The same priority as in the type branch: strength, then head form, then
                    // grade, each with the matching visibility.
                    if (MainWindow.mainViewModel.InputViewModel.SelectedAnchorStrength != null)
                    {
                        MainWindow.mainViewModel.InputViewModel.Ankerdimensionen =
                            MainWindow.mainViewModel.InputViewModel.SelectedAnchorStrength.AnkerDimension;
                        MainWindow.mainViewModel.FestigkeitsklasseVisible = Visibility.Visible;
                        MainWindow.mainViewModel.KopfformVisible = Visibility.Collapsed;
                    }
                    else if (MainWindow.mainViewModel.InputViewModel.SelectedKopfform != null)
                    {
                        MainWindow.mainViewModel.InputViewModel.Ankerdimensionen =
                            MainWindow.mainViewModel.InputViewModel.SelectedKopfform.AnkerDimension;
                        MainWindow.mainViewModel.KopfformVisible = Visibility.Visible;
                        MainWindow.mainViewModel.FestigkeitsklasseVisible = Visibility.Collapsed;
                    }
                    else
                    {
                        MainWindow.mainViewModel.InputViewModel.Ankerdimensionen =
                            MainWindow.mainViewModel.InputViewModel.SelectedAnchorMaterial.AnkerDimension;
                        MainWindow.mainViewModel.FestigkeitsklasseVisible = Visibility.Collapsed;
                        MainWindow.mainViewModel.KopfformVisible = Visibility.Collapsed;
                    }

                    if (alteBezeichnung != null)
                    {
                        MainWindow.mainViewModel.InputViewModel.SelectedAnchorDimension = getAnkerName(alteBezeichnung);
                    }
                    else
                    {
                        MainWindow.mainViewModel.InputViewModel.SelectedAnchorDimension = getAnkerdimension(0);
                    }
                }

                // Restores the flag only if this call was the one that cleared it.
                if (flagBool1)
                {
                    MainWindow.mainViewModel.ParameterAnkerAuswahlAction = true;
                }
            }

            // A strength change only swaps the dimension list; visibility and head form stay as
            // they are.
            if (((string)parameter).Equals("SelectedAnchorStrength"))
            {
                if (!MainWindow.mainViewModel.ParameterAnkerAuswahlAction)
                {
                    flagBool2 = false;
                }
                else
                {
                    MainWindow.mainViewModel.ParameterAnkerAuswahlAction = false;
                    flagBool2 = true;
                }

                if (MainWindow.mainViewModel.InputViewModel.SelectedAnchorStrength != null)
                {

                    // The current dimension name is kept, so the same size is chosen again in the
                    // strength's dimension list if it is there.
                    if (MainWindow.mainViewModel.InputViewModel.SelectedAnchorDimension != null)
                    {
                        alteBezeichnung = MainWindow.mainViewModel.InputViewModel.SelectedAnchorDimension.Name;
                    }

                    MainWindow.mainViewModel.InputViewModel.Ankerdimensionen =
                        MainWindow.mainViewModel.InputViewModel.SelectedAnchorStrength.AnkerDimension;
                    if (alteBezeichnung != null)
                    {
                        MainWindow.mainViewModel.InputViewModel.SelectedAnchorDimension = getAnkerName(alteBezeichnung);
                    }
                    else
                    {
                        MainWindow.mainViewModel.InputViewModel.SelectedAnchorDimension = getAnkerdimension(0);
                    }
                }

                if (flagBool2)
                {
                    MainWindow.mainViewModel.ParameterAnkerAuswahlAction = true;
                }
            }

            // Works like the strength branch but takes the dimensions from the head form; it uses
            // flagBool2 as well.
            if (((string)parameter).Equals("SelectedKopfform"))
            {
                if (!MainWindow.mainViewModel.ParameterAnkerAuswahlAction)
                {
                    flagBool2 = false;
                }
                else
                {
                    MainWindow.mainViewModel.ParameterAnkerAuswahlAction = false;
                    flagBool2 = true;
                }

                if (MainWindow.mainViewModel.InputViewModel.SelectedKopfform != null)
                {
                    if (MainWindow.mainViewModel.InputViewModel.SelectedAnchorDimension != null)
                    {
                        alteBezeichnung = MainWindow.mainViewModel.InputViewModel.SelectedAnchorDimension.Name;
                    }

                    MainWindow.mainViewModel.InputViewModel.Ankerdimensionen =
                        MainWindow.mainViewModel.InputViewModel.SelectedKopfform.AnkerDimension;
                    if (alteBezeichnung != null)
                    {
                        MainWindow.mainViewModel.InputViewModel.SelectedAnchorDimension = getAnkerName(alteBezeichnung);
                    }
                    else
                    {
                        MainWindow.mainViewModel.InputViewModel.SelectedAnchorDimension = getAnkerdimension(0);
                    }
                }

                if (flagBool2)
                {
                    MainWindow.mainViewModel.ParameterAnkerAuswahlAction = true;
                }
            }

            // A dimension change rebuilds the length list and tries to keep the selected length.
            if (((string)parameter).Equals("SelectedAnchorDimension"))
            {
                if (!MainWindow.mainViewModel.ParameterAnkerAuswahlAction)
                {
                    flagBool3 = false;
                }
                else
                {
                    MainWindow.mainViewModel.ParameterAnkerAuswahlAction = false;
                    flagBool3 = true;
                }

                if (MainWindow.mainViewModel.InputViewModel.SelectedAnchorDimension != null)
                {
                    // The length name is read before Ankerlaengen is replaced, because the old
                    // selection belongs to the old list.
                    string tempName = null;
                    if (MainWindow.mainViewModel.SelectedAnchorLaengen != null)
                    {
                        tempName = MainWindow.mainViewModel.SelectedAnchorLaengen.Name;
                    }

                    MainWindow.mainViewModel.Ankerlaengen =
                        MainWindow.mainViewModel.InputViewModel.SelectedAnchorDimension.AnkerLaenge;
                    // The first length is the default; the loop below replaces it with the first
                    // entry whose name equals the old one, so with duplicate names the earliest
                    // wins.
                    MainWindow.mainViewModel.SelectedAnchorLaengen = MainWindow.mainViewModel.Ankerlaengen.FirstOrDefault();
                    if (tempName != null)
                    {
                        foreach (var tempLen in MainWindow.mainViewModel.Ankerlaengen)
                        {
                            if (tempName.Equals(tempLen.Name))
                            {
                                MainWindow.mainViewModel.SelectedAnchorLaengen = tempLen;
                                break;
                            }
                        }
                    }
                }

                if (flagBool3)
                {
                    MainWindow.mainViewModel.ParameterAnkerAuswahlAction = true;
                }
            }
            // Runs the depth calculation only when the flag is true at this point. That covers
            // outermost calls of matched branches and unmatched strings arriving while the flag is
            // true; nested calls that find it false skip it.
            if (MainWindow.mainViewModel.ParameterAnkerAuswahlAction)
            {
                new VerankerungstiefeAction().Execute(null);
            }

        }
        #endregion

        /// <summary>
        /// Die Methode die die Stahlfestigkeit bestimmt.
        /// </summary>
        /// <param name="gesuchteStahlfestigkeit"></param>
        /// <returns></returns>
        #region von Benutzung
        public Stahlfestigkeiten getStahlfestigkeit(int gesuchteStahlfestigkeit)
        {
            // Lookup order: exact ID, then a default chosen by name, then the first entry. It
            // returns null if AnchorStahlfestigkeiten is empty.
            Stahlfestigkeiten rueckgabeStahlfestigkeit =
                MainWindow.mainViewModel.InputViewModel.AnchorStahlfestigkeiten.FirstOrDefault();

            foreach (var element in MainWindow.mainViewModel.InputViewModel.AnchorStahlfestigkeiten)
            {
                if (gesuchteStahlfestigkeit.Equals(element.StahlfestigkeitID))
                {
                    return element;
                }
            }

            // Second pass, reached only when no ID matched. For a grade ID below 500 the entry
            // named "5.8" is wanted, otherwise the one named "70". This pass reads
            // SelectedAnchorMaterial, so it must be set whenever the list has entries.
            foreach (var element in MainWindow.mainViewModel.InputViewModel.AnchorStahlfestigkeiten)
            {
                if (MainWindow.mainViewModel.InputViewModel.SelectedAnchorMaterial.AnkermaterialID < 500)
                {
                    if (element.Name == "5.8")
                    {
                        return element;
                    }
                }
                else
                {
                    if (element.Name == "70")
                    {
                        return element;
                    }
                }
            }

            // Neither pass matched, so the first entry is returned.
            return rueckgabeStahlfestigkeit;
        }
        #endregion

        /// <summary>
        ///  Die Methode die die Kopfform bestimmt.
        /// </summary>
        /// <param name="gesuchteKopfform"></param>
        /// <returns></returns>
        #region von Benutzung
        public Kopfform getKopfform(int gesuchteKopfform)
        {
            // Returns the head form with the requested ID, otherwise the first one, or null for an
            // empty list.
            Kopfform rueckgabeKopfform = MainWindow.mainViewModel.InputViewModel.AnchorKopfformen.FirstOrDefault();

            foreach (var element in MainWindow.mainViewModel.InputViewModel.AnchorKopfformen)
            {
                if (gesuchteKopfform.Equals(element.KopfformID))
                {
                    return element;
                }
            }

            return rueckgabeKopfform;
        }
        #endregion

        /// <summary>
        /// Die Methode, die die Stahlsorte bestimmt.
        /// </summary>
        /// <param name="gesuchteStahlsorte"></param>
        /// <returns></returns>
        #region von Benutzung
        public Stahlsorte getStahlsorte(int gesuchteStahlsorte)
        {
            // Same pattern for grades: a matching AnkermaterialID wins, otherwise the first grade,
            // or null if AnchorStahlSorten is empty.
            Stahlsorte rueckgabeStahlsorte = MainWindow.mainViewModel.InputViewModel.AnchorStahlSorten.FirstOrDefault();

            foreach (var element in MainWindow.mainViewModel.InputViewModel.AnchorStahlSorten)
            {
                if (gesuchteStahlsorte.Equals(element.AnkermaterialID))
                {
                    rueckgabeStahlsorte = element;
                    break;
                }
            }

            return rueckgabeStahlsorte;
        }
        #endregion

        /// <summary>
        /// Die Methode, die die Ankerdimension bestimmt.
        /// </summary>
        /// <param name="gesuchteDim"></param>
        /// <returns></returns>
        #region von Benutzung
        public AnkerDimensionen getAnkerdimension(int gesuchteDim)
        {
            // The first dimension is the fallback when no ID matches, and null for an empty list.
            AnkerDimensionen rueckgabeDim = MainWindow.mainViewModel.InputViewModel.Ankerdimensionen.FirstOrDefault();

            // A request for 0 means "default for this anchor type": the switch replaces it with a
            // fixed dimension ID. Types not listed keep 0 and match only a dimension with ID 0,
            // otherwise the first one.
            if(gesuchteDim == 0)
            {
                // SelectedAnchorType must be non-null here, because its AnkerID picks the case.
                switch(MainWindow.mainViewModel.InputViewModel.SelectedAnchorType.AnkerID)
                {
                    case 11000:
                        // For this type the default also depends on the selected
                        // Bemessungsverfahren: an Id below 2 gives 6, otherwise 2. A selected
                        // Bemessungsverfahren is therefore required.
                        if (MainWindow.mainViewModel.InputViewModel.SelectedBemessungsverfahren.Id < 2)
                        {
                            gesuchteDim = 6;
                        }
                        else
                        {
                            gesuchteDim = 2;
                        }
                        break;
                    case 21000:
                        gesuchteDim = 2;
                        break;
                    case 22000:
                        gesuchteDim = 2;
                        break;
                    case 31000:
                        gesuchteDim = 4;
                        break;
                    case 41000:
                        gesuchteDim = 2;
                        break;
                    case 42000:
                        gesuchteDim = 2;
                        break;
                    case 43000:
                        gesuchteDim = 2;
                        break;
                    case 44000:
                        gesuchteDim = 2;
                        break;
                    case 45000:
                        gesuchteDim = 2;
                        break;
                    case 46000:
                        gesuchteDim = 2;
                        break;
                    case 51000:
                        gesuchteDim = 2;
                        break;
                    case 52000:
                        gesuchteDim = 2;
                        break;
                    case 61000:
                        gesuchteDim = 2;
                        break;
                    case 62000:
                        gesuchteDim = 2;
                        break;
                    case 63000:
                        gesuchteDim = 2;
                        break;
                    case 81000:
                        // The later checks override the earlier ones. Example: grade ID 500 and
                        // head form ID 8 give 1, then 2, then 4. Material and head form must both
                        // be selected for this case.
                        gesuchteDim = 1;
                        if(MainWindow.mainViewModel.InputViewModel.SelectedAnchorMaterial.AnkermaterialID == 500)
                        {
                            gesuchteDim = 2;
                        }
                        if(MainWindow.mainViewModel.InputViewModel.SelectedKopfform.KopfformID == 2)
                        {
                            gesuchteDim = 6;
                        }
                        if(MainWindow.mainViewModel.InputViewModel.SelectedKopfform.KopfformID == 8)
                        {
                            gesuchteDim = 4;
                        }
                        break;
                    case 82000:
                        gesuchteDim = 2;
                        break;
                    case 91000:
                        gesuchteDim = 7;
                        break;
                    case 92000:
                        gesuchteDim = 6;
                        break;
                    case 93000:
                        gesuchteDim = 9;
                        break;
                    case 101000:
                        gesuchteDim = 3;
                        break;
                    case 102000:
                        gesuchteDim = 5;
                        break;
                    case 103000:
                        gesuchteDim = 3;
                        break;
                    case 111000:
                        gesuchteDim = 3;
                        break;
                    case 112000:
                        gesuchteDim = 5;
                        break;
                    case 113000:
                        gesuchteDim = 3;
                        break;
                    case 121000:
                        gesuchteDim = 3;
                        break;
                    case 122000:
                        gesuchteDim = 5;
                        break;
                    case 123000:
                        gesuchteDim = 3;
                        break;
                    case 131000:
                        gesuchteDim = 3;
                        break;
                    case 141000:
                        gesuchteDim = 3;
                        break;
                    case 142000:
                        gesuchteDim = 3;
                        break;

                }
            }

            // The possibly replaced ID is searched in the current dimension list.
            foreach (var element in MainWindow.mainViewModel.InputViewModel.Ankerdimensionen)
            {
                if (gesuchteDim.Equals(element.AnkerdimensionID))
                {
                    return element;
                }
            }

            return rueckgabeDim;
        }
        #endregion

        /// <summary>
        /// Die Methode, die die Ankergröße über die Bezeichnung bestimmt.
        /// </summary>
        /// <param name="gesuchterName"></param>
        /// <returns></returns>
        #region von Benutzung

        public AnkerDimensionen getAnkerName(string gesuchterName)
        {
            // The type default is computed first, even when the name matches, so the preconditions
            // of getAnkerdimension(0) hold for every call; gesuchterName must be non-null, and
            // callers check that.
            AnkerDimensionen rueckgabeDim = getAnkerdimension(0);

            foreach (var element in MainWindow.mainViewModel.InputViewModel.Ankerdimensionen)
            {
                // Names are compared exactly and case-sensitively; the first matching dimension is
                // returned.
                if (gesuchterName.Equals(element.Name))
                {
                    return element;
                }
            }

            return rueckgabeDim;
        }
        #endregion

        #endregion
    }
}
