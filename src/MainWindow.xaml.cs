/*
 * Resets every design input to defaults, imports SELRANEX files, switches service life and anchor
 * arrangement, and turns the 3D camera. All handlers share one state: they write values into
 * sharedMainWindow.mainViewModel and its InputViewModel, then run action objects that work from
 * those values. The usual order is to set the inputs first, then run AnkerPosAction for "x" and
 * "y", and run VerankerungstiefeAction last. The reset and the import both ask first whether to
 * save, and Cancel leaves everything as it was. The reset sets LadevorgangAktiv to true for all
 * its writes and back to false at the end.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Media3D;
using SharedLib;
using AnchorDesign.View;
using AnchorDesign.View.Views.CustomMessageBox;
using AnchorDesign.Actions;
using AnchorDesign.Backend;
using AnchorDesign.Statics;

namespace AnchorDesign
{
    public partial class MainWindow : IMainWindow
    {
        // THE view model of the program, read by everything as MainWindow.mainViewModel (made in the constructor)
        public static View.ViewModels.MainViewModel mainViewModel;
        public static string settingsFile => AppStatics.settingsFile;

        // the camera of myViewport3D (Zeichnung sets both); the handlers move it as UIControlsViewModel.myPCamera
        public PerspectiveCamera myPCamera { get => mainViewModel.UIControlsViewModel.myPCamera; set => mainViewModel.UIControlsViewModel.myPCamera = value; }

        

        #region rotate Camera

        /// <summary>
        /// Turns the camera by 15 degrees per click about the world Y axis. Clicks add up because
        /// the camera's current transform is kept as the first child of a new group.
        /// </summary>
        private void rotate_Zminus(object sender, RoutedEventArgs e)
        {


            // Transform3DGroup applies its children in order, so the camera's existing transform
            // runs first and the new rotation is applied after it.
            var group = new Transform3DGroup();
            group.Children.Add(sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Transform);  // get the transform of your camera
            // AxisAngleRotation3D takes its angle in degrees. A negative angle about (0, 1, 0)
            // turns clockwise when seen from +Y.
            var myRotateTransforms = new RotateTransform3D(new AxisAngleRotation3D(new Vector3D(0, 1, 0), -15)); // Rotate camera to the right
            // Keeps a running total of the angle in degrees, so three clicks take it from 0 to
            // -45.
            sharedMainWindow.mainViewModel.CameraRotationX -= 15;   // update value for rotationary value of camera
            group.Children.Add(myRotateTransforms);

            // Finally, apply the group to your camera
            sharedMainWindow.mainViewModel.UIControlsViewModel.myPCamera.Transform = group;
        }
        

        

        #endregion rotate Camera

       



        #region Vorlagenauswahl

        /// <summary>
        /// Runs FlaecheActionMouseEnter with no parameter each time the pointer enters the button.
        /// </summary>
        private void Button_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            new FlaecheActionMouseEnter() {  }.Execute(null);
        }

        /// <summary>
        /// Runs FlaecheActionMouseLeave, which resets the cursor that Button_MouseEnter set.
        /// </summary>
        private void Button_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            new FlaecheActionMouseLeave().Execute(null);
        }

        #endregion Vorlagenauswahl

        #region Jahre100

        /// <summary>
        /// Sets Jahre100ButtonChecked to the opposite of this button's state, which matches
        /// RB_100Jahre_Click. The flag then agrees with the radios whichever button raised the
        /// event.
        /// </summary>
        private void RB_50Jahre_Click(object sender, RoutedEventArgs e)
        {
            var rb = sender as RadioButton;
            if (rb.IsChecked == true)
            {
                sharedMainWindow.mainViewModel.InputViewModel.Jahre100ButtonChecked = false;
            }
            else
            {
                sharedMainWindow.mainViewModel.InputViewModel.Jahre100ButtonChecked = true;
            }
            // Recomputes with the new service-life flag, so it must run after the flag is written.
            new VerankerungstiefeAction().Execute(null);
        }

        /// <summary>
        /// Mirrors RB_50Jahre_Click: when this radio is checked, the 100-year flag is true.
        /// </summary>
        private void RB_100Jahre_Click(object sender, RoutedEventArgs e)
        {
            var rb = sender as RadioButton;
            if (rb.IsChecked == true)
            {
                sharedMainWindow.mainViewModel.InputViewModel.Jahre100ButtonChecked = true;
            }
            else
            {
                sharedMainWindow.mainViewModel.InputViewModel.Jahre100ButtonChecked = false;
            }
            new VerankerungstiefeAction().Execute(null);
        }
        #endregion Jahre100


        #region Datei_Neu

        /// <summary>
        /// Puts every input back to its default for a new design. The user is first asked whether
        /// to save; Cancel ends the method with nothing changed.
        /// </summary>
        private void Datei_Neu_Click(object sender, RoutedEventArgs e)
        {
            // The message text comes from the application resources under this key. FindResource
            // throws if the key is missing.
            string message = Application.Current.FindResource("Wollen_Sie_die_Eingabe_speichern?").ToString();
            string caption = sharedMainWindow.mainViewModel.AppTitle;
            MessageBoxResult result = CustomMessageBox.Show(message, caption, MessageBoxButton.YesNoCancel,
                MessageBoxImage.Question);
            if (result != MessageBoxResult.Cancel)
            {
                if (result == MessageBoxResult.Yes)
                {
                    // Yes saves under the current SLDateiName before anything is overwritten; No
                    // goes straight to the reset.
                    new DateiSpeichernAction().Execute(sharedMainWindow.mainViewModel.SLDateiName);
                }
                neueEingabe();
            }
        }

        /// <summary>
        /// Sets every design input to its default; the start calls it too, before the first calculation.
        /// </summary>
        public void neueEingabe()
        {
            {
                // wird benutzt um auf change der Daten nach Neustart zu prüfen
                sharedMainWindow.mainViewModel.AppTitle = sharedMainWindow.mainViewModel.AppTitleFirma;

                // setze zurück auf Standart
                sharedMainWindow.mainViewModel.LadevorgangAktiv = true;

                // Hides the local-data deviation indicator, because the values that follow are
                // defaults and not loaded data.
                sharedMainWindow.mainViewModel.LokaleDatenAbweichung = Visibility.Hidden;


                sharedMainWindow.mainViewModel.Bauvorhaben = "";
                sharedMainWindow.mainViewModel.Bemerkung = "";
                // Contact fields come from the user-specific values held in AppStatics.
                // Project-specific fields are cleared to empty strings.
                sharedMainWindow.mainViewModel.IngBuero = AppStatics.benutzerSpezifischeWerte.ingBuero;
                sharedMainWindow.mainViewModel.Projektnr = "";
                sharedMainWindow.mainViewModel.Bearbeiter = AppStatics.benutzerSpezifischeWerte.bearbeiter;
                sharedMainWindow.mainViewModel.Position = "";
                sharedMainWindow.mainViewModel.Telefon = AppStatics.benutzerSpezifischeWerte.telefon;
                sharedMainWindow.mainViewModel.Email = AppStatics.benutzerSpezifischeWerte.email;
                var currentDate = DateTimeOffset.Now;
                // The "d" format gives the short date pattern of the current culture, so the
                // stored text depends on the regional settings.
                sharedMainWindow.mainViewModel.SelectedDate = currentDate.ToString("d");


                // Each ElementAt(n) default needs its list to hold at least n+1 entries; otherwise
                // LINQ throws ArgumentOutOfRangeException.
                sharedMainWindow.mainViewModel.InputViewModel.SelectedBemessungsverfahren =
                    AppStatics.BemessungsverfahrenDataList.ElementAt(0);
                new CalcMethodAction().Execute(null);

                // All anchor type and head filters are switched on. Of the property filters only
                // PropUngerissenAnkerListe stays on.
                sharedMainWindow.mainViewModel.InputViewModel.ChemieAnkerListe = true;
                sharedMainWindow.mainViewModel.InputViewModel.MechanischeAnkerListe = true;
                sharedMainWindow.mainViewModel.InputViewModel.VorsteckAnkerListe = true;
                sharedMainWindow.mainViewModel.InputViewModel.DurchsteckAnkerListe = true;
                sharedMainWindow.mainViewModel.InputViewModel.AussenGewindeAnkerListe = true;
                sharedMainWindow.mainViewModel.InputViewModel.InnenGewindeAnkerListe = true;
                sharedMainWindow.mainViewModel.InputViewModel.OhneGewindeAnkerListe = true;
                sharedMainWindow.mainViewModel.InputViewModel.BolzenkopfAnkerListe = true;
                sharedMainWindow.mainViewModel.InputViewModel.SchraubenkopfAnkerListe = true;
                sharedMainWindow.mainViewModel.InputViewModel.SenkkopfAnkerListe = true;
                sharedMainWindow.mainViewModel.InputViewModel.PropGerissenAnkerListe = false;
                sharedMainWindow.mainViewModel.InputViewModel.PropUngerissenAnkerListe = true;
                sharedMainWindow.mainViewModel.InputViewModel.PropSeismicAnkerListe = false;
                sharedMainWindow.mainViewModel.InputViewModel.PropBrandAnkerListe = false;
                sharedMainWindow.mainViewModel.InputViewModel.PropMehrfachAnkerListe = false;
                sharedMainWindow.mainViewModel.InputViewModel.PropDynamicAnkerListe = false;
                sharedMainWindow.mainViewModel.InputViewModel.PropFibresAnkerListe = false;
                sharedMainWindow.mainViewModel.InputViewModel.HefOptimiertChecked = true;
                sharedMainWindow.mainViewModel.InputViewModel.HefText = 35;

                // Both loads run only after every filter flag above has been set.
                new AnkerListeAction().LadeAnkerListe(21000);
                new AnkerAuswahlAction().LadeAnkerAuswahl(100, 0, 0, 2);

                sharedMainWindow.mainViewModel.InputViewModel.SelectedFasern =
                    AppStatics.FasernDataList.ElementAt(0);  // 0: ohne Fasern, 1: mit Fasern

                sharedMainWindow.mainViewModel.InputViewModel.SelectedBetonZustand =
                    AppStatics.BetonZustandDataList.ElementAt(0); // 0: ungerissen, 1: gerissen
                sharedMainWindow.mainViewModel.InputViewModel.FckTextboxText = 20;
                sharedMainWindow.mainViewModel.InputViewModel.SelectedBetonfestigkeit =
                    AppStatics.BetonfestigkeitDatalist.ElementAt(2);
                // All four edge distances start at 200 mm, with AnzahlRaender at 0.
                sharedMainWindow.mainViewModel.InputViewModel.RandCxMinusText = 200; // in mm
                sharedMainWindow.mainViewModel.InputViewModel.RandCxPlusText = 200;
                sharedMainWindow.mainViewModel.InputViewModel.RandCyPlusText = 200;
                sharedMainWindow.mainViewModel.InputViewModel.RandCyMinusText = 200;
                sharedMainWindow.mainViewModel.InputViewModel.AnzahlRaender = 0;

                // The "all edges" flag is set before its RaenderAction runs, and each single edge
                // is cleared before its own action runs, so each action sees the unchecked state.
                sharedMainWindow.mainViewModel.InputViewModel.RandAlleChecked = false;
                new RaenderAction().Execute("randAlle");

                sharedMainWindow.mainViewModel.InputViewModel.RandLinksChecked = false;
                sharedMainWindow.mainViewModel.InputViewModel.RandRechtsChecked = false;
                sharedMainWindow.mainViewModel.InputViewModel.RandObenChecked = false;
                sharedMainWindow.mainViewModel.InputViewModel.RandUntenChecked = false;
                new RaenderAction().Execute("randLinks");
                new RaenderAction().Execute("randRechts");
                new RaenderAction().Execute("randOben");
                new RaenderAction().Execute("randUnten");

                // Member thickness h in mm. The two percentages below are the long-term and
                // short-term shares.
                sharedMainWindow.mainViewModel.InputViewModel.DickehText = 240;   // in mm
                sharedMainWindow.mainViewModel.InputViewModel.LangzeitText = 50; // %
                sharedMainWindow.mainViewModel.InputViewModel.KurzzeitText = 80; // %

                sharedMainWindow.mainViewModel.InputViewModel.SelectedBohrverfahren =
                    AppStatics.BohrverfahrenDataList.ElementAt(0);
                sharedMainWindow.mainViewModel.InputViewModel.SelectedBohrlochart =
                    AppStatics.BohrlochartDataList.ElementAt(0);
                sharedMainWindow.mainViewModel.InputViewModel.SelectedMontageart =
                    AppStatics.MontageartDataList.ElementAt(0);
                sharedMainWindow.mainViewModel.InputViewModel.SelectedSpaltbewehrung =
                    AppStatics.SpaltbewehrungDataList.ElementAt(0);
                sharedMainWindow.mainViewModel.InputViewModel.SelectedRandbewehrung =
                    AppStatics.RandbewehrungDataList.ElementAt(0);
                sharedMainWindow.mainViewModel.InputViewModel.SelectedFlaechenbewehrung =
                    AppStatics.FlaechenbewehrungDataList.ElementAt(0);
                sharedMainWindow.mainViewModel.InputViewModel.BetondeckungText = 20;  // in mm

                // The plate shape is passed by the Id of the second list entry and not as an
                // index.
                new AnkerplattenformAction().Execute(AppStatics.AnkerplattenformDataList.ElementAt(1).Id);
                sharedMainWindow.mainViewModel.InputViewModel.SelectedAPStahlsorte =
                    AppStatics.APStahlsorteDataList.ElementAt(0); // Stahlsorte
                sharedMainWindow.mainViewModel.InputViewModel.StarreAPChecked = true;
                sharedMainWindow.mainViewModel.InputViewModel.SpannungsnachweisChecked = false;
                sharedMainWindow.mainViewModel.InputViewModel.ProfilConsiderChecked = false;

                // The anchor group is chosen by the ID of the thirtieth entry in
                // AnkerGruppenListe.
                new AnkerGruppenAction().Execute(AppStatics.AnkerGruppenListe.ElementAt(29).ID);

                sharedMainWindow.mainViewModel.InputViewModel.DimxText = 230; // in mm
                sharedMainWindow.mainViewModel.InputViewModel.DimyText = 230;
                sharedMainWindow.mainViewModel.InputViewModel.DimtText = 15;
                // Two spacing entries per direction, the first 0 and the second 180 mm.
                sharedMainWindow.mainViewModel.InputViewModel.Achsabstaende_sx = new ObservableCollection<double>() {
                    0,
                    180
                };   //in mm
                // Matches the sum of Achsabstaende_sx, 0 + 180 = 180.
                sharedMainWindow.mainViewModel.SummeAchsX = 180;
                sharedMainWindow.mainViewModel.InputViewModel.Achsabstaende_sy = new ObservableCollection<double>() {
                    0,
                    180
                };   //in mm
                sharedMainWindow.mainViewModel.SummeAchsY = 180;
                sharedMainWindow.mainViewModel.InputViewModel.AnzAnker = 8;
                sharedMainWindow.mainViewModel.InputViewModel.DurchmesserText = 150; // in mm
                sharedMainWindow.mainViewModel.InputViewModel.WinkelUser = 0;
                // Arrangement 0 is written before the two AnkerPosAction calls so that positions
                // are computed for it. The same value is used by RB_AnkerPosMittig.
                sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkeranordnung = 0;
                new AnkerPosAction().Execute("x");
                new AnkerPosAction().Execute("y");

                sharedMainWindow.mainViewModel.Randlx_auto = false;
                sharedMainWindow.mainViewModel.Randly_auto = false;

                // The selectable hole diameter and the fixed value are active. The user values 9
                // mm and 15 mm are still stored, ready for when the user options are chosen.
                sharedMainWindow.mainViewModel.InputViewModel.DfUserChecked = false;
                sharedMainWindow.mainViewModel.InputViewModel.DfWaehlbarChecked = true;
                sharedMainWindow.mainViewModel.InputViewModel.DflUserChecked = false;
                sharedMainWindow.mainViewModel.InputViewModel.DflFestChecked = true;
                sharedMainWindow.mainViewModel.InputViewModel.User_dfText = 9; // in mm
                sharedMainWindow.mainViewModel.InputViewModel.User_dflText = 15; // in mm

                // Only the first gap option is set, so the three options stay mutually exclusive.
                sharedMainWindow.mainViewModel.InputViewModel.GapRecChecked = true;
                sharedMainWindow.mainViewModel.InputViewModel.GapFilledChecked = false;
                sharedMainWindow.mainViewModel.InputViewModel.GapNotFilledChecked = false;
                sharedMainWindow.mainViewModel.InputViewModel.GapLLfilled = true;
                sharedMainWindow.mainViewModel.InputViewModel.GapFilled = false;

                sharedMainWindow.mainViewModel.InputViewModel.SelectedTypAnbauteil =
                    AppStatics.AnbauteilDataList.ElementAt(0);

                // Werte nur auf der MainView, aber nicht in der FixtureView
                sharedMainWindow.mainViewModel.InputViewModel.SelectedAPStahlsorte =
                    AppStatics.APStahlsorteDataList.ElementAt(0);  // Stahlsorte
                // Partial safety factor for the plate steel.
                sharedMainWindow.mainViewModel.InputViewModel.GammaMText = 1.35;
                // Yield strength, elastic modulus and material name are copied from the steel
                // grade chosen just above, so these lines must come after that selection.
                sharedMainWindow.mainViewModel.InputViewModel.UserStreckgrenze =
                    sharedMainWindow.mainViewModel.InputViewModel.SelectedAPStahlsorte.Streckgrenze;
                sharedMainWindow.mainViewModel.InputViewModel.UserEModul =
                    sharedMainWindow.mainViewModel.InputViewModel.SelectedAPStahlsorte.EModul;
                sharedMainWindow.mainViewModel.InputViewModel.MaterialName =
                    sharedMainWindow.mainViewModel.InputViewModel.SelectedAPStahlsorte.Name.ToString();
                // Runs after the material fields are filled, passing "Material" as the parameter.
                sharedMainWindow.mainViewModel.InputViewModel.MetallChecked = true;
                sharedMainWindow.mainViewModel.InputViewModel.NichtmetallChecked = false;
                new AbstandsmontageAction().Execute("Material");

                // The profile dimension list comes from the chosen profile series, and the
                // twenty-first entry of that series is picked. The series must have at least 21
                // dimensions.
                sharedMainWindow.mainViewModel.InputViewModel.SelectedProfilreihe =
                    AppStatics.ProfilreiheDataList.ElementAt(19);
                sharedMainWindow.mainViewModel.InputViewModel.Profildimensionen =
                    sharedMainWindow.mainViewModel.InputViewModel.SelectedProfilreihe.ProfilDimensionen;
                sharedMainWindow.mainViewModel.InputViewModel.SelectedProfildimension =
                    sharedMainWindow.mainViewModel.InputViewModel.Profildimensionen.ElementAt(20);
                sharedMainWindow.mainViewModel.InputViewModel.WinkelProfilUser = 0;  // in Grad
                // Width, height, web and flange thickness are copied from the chosen dimension, so
                // the user fields start out matching the catalogue profile.
                sharedMainWindow.mainViewModel.InputViewModel.UserProfilbreite =
                    sharedMainWindow.mainViewModel.InputViewModel.SelectedProfildimension.Breite;
                sharedMainWindow.mainViewModel.InputViewModel.UserProfilhoehe =
                    sharedMainWindow.mainViewModel.InputViewModel.SelectedProfildimension.Hoehe;
                sharedMainWindow.mainViewModel.InputViewModel.UserProfilStegdicke =
                    sharedMainWindow.mainViewModel.InputViewModel.SelectedProfildimension.Stegdicke;
                sharedMainWindow.mainViewModel.InputViewModel.UserProfilFlanschdicke =
                    sharedMainWindow.mainViewModel.InputViewModel.SelectedProfildimension.Flanschdicke;
                // Seismic, fire and dynamic checks are switched off, but their sub-settings still
                // get defaults for when they are switched on again.
                sharedMainWindow.mainViewModel.SeismischBtChecked = false;
                sharedMainWindow.mainViewModel.InputViewModel.SelectedSeismLeistungskat =
                    AppStatics.SeismLeistungskatDataList.ElementAt(0);
                sharedMainWindow.mainViewModel.InputViewModel.SelectedSeismVerschiebung =
                    AppStatics.SeismVerschiebungDataList.ElementAt(0);
                sharedMainWindow.mainViewModel.InputViewModel.DeltaNText = 3;
                sharedMainWindow.mainViewModel.InputViewModel.DeltaVText = 3;
                sharedMainWindow.mainViewModel.BrandBtChecked = false;
                sharedMainWindow.mainViewModel.InputViewModel.SelectedFws =
                    AppStatics.FwsDataList.ElementAt(2);
                sharedMainWindow.mainViewModel.InputViewModel.SelectedBrandEinseitig =
                    AppStatics.BrandEinseitigDataList
                        .ElementAt(0);
                sharedMainWindow.mainViewModel.DynaBtChecked = false;
                // Ten million load cycles, with the unknown-cycles option checked.
                sharedMainWindow.mainViewModel.InputViewModel.UserAnzahlLastwechsel = 10000000;
                sharedMainWindow.mainViewModel.InputViewModel.LastZyklenUnbekanntChecked = true;
                sharedMainWindow.mainViewModel.InputViewModel.ExzentricXText = 0; //in mm
                sharedMainWindow.mainViewModel.InputViewModel.ExzentricYText = 0; //in mm
                // The three service-life flags agree on 50 years, matching what RB_50Jahre_Click
                // sets.
                sharedMainWindow.mainViewModel.InputViewModel.Years100ButtonChecked = false;
                sharedMainWindow.mainViewModel.InputViewModel.Years50ButtonChecked = true;
                sharedMainWindow.mainViewModel.InputViewModel.Jahre100ButtonChecked = false;
                sharedMainWindow.mainViewModel.InputViewModel.SelectedRedundantLimit =
                    AppStatics.RedundanteLimitsDataList.ElementAt(0);
                sharedMainWindow.mainViewModel.InputViewModel.UserAnzahln1Text = 4;
                sharedMainWindow.mainViewModel.InputViewModel.UserFedlimText = 3; //[Fed/Nrd]

                if (sharedMainWindow.mainViewModel.InputViewModel.SelectedTypAnbauteil.Id == 0)
                {
                    sharedMainWindow.mainViewModel.InputViewModel.AbstandsmontageSelectedItem =
                        AppStatics.AbstandsmontageDataList.ElementAt(0);
                }
                else
                {
                    sharedMainWindow.mainViewModel.InputViewModel.AbstandsmontageSelectedItem =
                        AppStatics.AbstandsmontageDataList.ElementAt(0);
                }

                sharedMainWindow.mainViewModel.InputViewModel.AbstandsmontageDataListSelectedItem =
                    AppStatics.AbstandsmontageDataList.ElementAt(0);
                sharedMainWindow.mainViewModel.InputViewModel.AbstandsmontageNichtmetallDataListSelectedItem =
                    AppStatics.AbstandsmontageDataList.ElementAt(0);
                sharedMainWindow.mainViewModel.InputViewModel.Bedingung6223Checked = true;
                sharedMainWindow.mainViewModel.InputViewModel.MoertelFestigkeitText =
                    30; // [MPa] für Ankerplattenverankerung

                sharedMainWindow.mainViewModel.InputViewModel.AlphaText = 1;

                // The load-case list is emptied, and resetIDs runs between Clear and Add so the
                // one new Einwirkungen is created after the reset.
                sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe.Clear();
                Einwirkungen.resetIDs();
                sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe.Add(new Einwirkungen(0, 0, 0, 0, 0, 0, 0.50, 0, true, 0));
                // Last() is the only element here, because exactly one entry was added after
                // Clear.
                sharedMainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen =
                    sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe.Last();

                sharedMainWindow.mainViewModel.OldViewModel.newOldValues();    // set up the first SL File from the Vorlage


                // The load counter goes up once per completed reset, and only then is
                // LadevorgangAktiv cleared.
                sharedMainWindow.mainViewModel.Anzahl_Ladevorgang++;
                sharedMainWindow.mainViewModel.LadevorgangAktiv = false;    // Ladevorgang abgeschlossen

                // Recomputes after loading has ended, using the full set of defaults.
                new VerankerungstiefeAction().Execute(null);
                sharedMainWindow.mainWindow.lv.ScrollIntoView(sharedMainWindow.mainWindow.lv.SelectedItem);
                sharedMainWindow.mainWindow.lv.Focus();
                Zeichnung.resetToFitKamera();
                // UpdateLayout forces a layout pass right away instead of waiting for the
                // dispatcher.
                Application.Current.MainWindow.UpdateLayout();


            }

        }

        #endregion Datei_Neu

        #region Datei_Importieren

        /// <summary>
        /// Imports a design in the SELRANEX format after the same save prompt as the reset.
        /// LadeAlteDatei is true only while a chosen .selranex file is being loaded.
        /// </summary>
        private void DateiImportieren_Click(object sender, RoutedEventArgs e)
        {
            string message = Application.Current.FindResource("Wollen_Sie_die_Eingabe_speichern?").ToString();
            string caption = sharedMainWindow.mainViewModel.AppTitle;
            MessageBoxResult result = CustomMessageBox.Show(message, caption, MessageBoxButton.YesNoCancel,
                MessageBoxImage.Question);
            if (result != MessageBoxResult.Cancel)
            {
                if (result == MessageBoxResult.Yes)
                {
                    new DateiSpeichernAction().Execute(sharedMainWindow.mainViewModel.SLDateiName);
                }

                // Cleared before the dialog opens, so a cancelled dialog or a wrong extension
                // leaves it false.
                sharedMainWindow.mainViewModel.LadeAlteDatei = false;
                Microsoft.Win32.OpenFileDialog openFileDlg = new Microsoft.Win32.OpenFileDialog();
                string initialDirectory = "";

                // A non-empty DateiPfad is used as the start folder only if its parent folder
                // exists; otherwise the start folder stays empty. An empty DateiPfad falls back to
                // the user's Personal folder with a trailing backslash.
                if (sharedMainWindow.mainViewModel.DateiPfad != "")
                {

                    string pathName = System.IO.Path.GetDirectoryName(sharedMainWindow.mainViewModel.DateiPfad);
                    if (System.IO.Directory.Exists(pathName))
                    {
                        initialDirectory = sharedMainWindow.mainViewModel.DateiPfad;
                    }
                }
                else
                {
                    initialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\";
                }

                openFileDlg.InitialDirectory = initialDirectory;
                openFileDlg.Filter = "SELRANEX 4.xx (*.SELRANEX)|*.SELRANEX";
                // RestoreDirectory puts the process working directory back after the dialog
                // closes.
                openFileDlg.RestoreDirectory = true;

                // ShowDialog returns true only when the user confirms a file; Cancel gives false.
                Nullable<bool> loaded = openFileDlg.ShowDialog();
                if (loaded == true)
                {
                    string pathName = openFileDlg.FileName;
                    // The extension is checked without regard to case, because the file name can
                    // be typed in and so is not limited by the filter.
                    if (pathName.ToLower().EndsWith("selranex"))
                    {
                        // Removing the backslash and file name leaves the folder. For example,
                        // FileName "X\alt.SELRANEX" with SafeFileName "alt.SELRANEX" gives "X".
                        sharedMainWindow.mainViewModel.DateiPfad = pathName.Replace(@"\" + openFileDlg.SafeFileName, "");
                        sharedMainWindow.mainViewModel.LadeAlteDatei = true;

                        SaveLoad.Load_oldFileFormat(pathName);
                    }

                    // Cleared for every confirmed choice, including one that failed the extension
                    // check.
                    sharedMainWindow.mainViewModel.SLDateiName = ""; // neuer Name der alten Datei 
                }
            }
        }


        #endregion Datei_Importieren



        #region AnkerPos

        /// <summary>
        /// Arrangement 0. When checked, both edges are computed automatically, with the negative x
        /// edge and the positive y edge held fixed.
        /// </summary>
        private void RB_AnkerPosMittig(object sender, RoutedEventArgs e)
        {
            var rb = sender as RadioButton;
            if (rb.IsChecked == true)
            {
                sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkeranordnung = 0;
                sharedMainWindow.mainViewModel.Randlx_auto = true;
                sharedMainWindow.mainViewModel.Randly_auto = true;
                sharedMainWindow.mainViewModel.Rand_lxNegFixed = true;
                sharedMainWindow.mainViewModel.Rand_lxPosFixed = false;
                sharedMainWindow.mainViewModel.Rand_lyPosFixed = true;
                sharedMainWindow.mainViewModel.Rand_lyNegFixed = false;
            }

            // Positions and anchorage depth are recomputed even when the radio is unchecked, so
            // they are refreshed on every click.
            new AnkerPosAction().Execute("x");
            new AnkerPosAction().Execute("y");
            new VerankerungstiefeAction().Execute(null);
        }


        /// <summary>
        /// Arrangement 1. Like RB_AnkerPosMittig, but only the negative x edge is fixed.
        /// </summary>
        private void RB_AnkerSPmittig(object sender, RoutedEventArgs e)
        {
            var rb = sender as RadioButton;
            if (rb.IsChecked == true)
            {
                sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkeranordnung = 1;
                sharedMainWindow.mainViewModel.Randlx_auto = true;
                sharedMainWindow.mainViewModel.Randly_auto = true;
                sharedMainWindow.mainViewModel.Rand_lxNegFixed = true;
                sharedMainWindow.mainViewModel.Rand_lxPosFixed = false;
                sharedMainWindow.mainViewModel.Rand_lyPosFixed = false;
                sharedMainWindow.mainViewModel.Rand_lyNegFixed = false;
            }

            new AnkerPosAction().Execute("x");
            new AnkerPosAction().Execute("y");
            new VerankerungstiefeAction().Execute(null);
        }

        /// <summary>
        /// Arrangement 2 only changes SelectedAnkeranordnung. The automatic and fixed edge flags
        /// keep whatever the last handler set.
        /// </summary>
        private void RB_Dezentral(object sender, RoutedEventArgs e)
        {
            var rb = sender as RadioButton;
            if (rb.IsChecked == true)
            {
                sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkeranordnung = 2;
            }

            new AnkerPosAction().Execute("x");
            new AnkerPosAction().Execute("y");
            new VerankerungstiefeAction().Execute(null);
        }

        #endregion AnkerPos
    }
}
