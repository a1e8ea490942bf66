/*
 * Event handlers of the main ribbon window for its custom title-bar chrome, localised dock-panel
 * titles, hyperlinks, panel sizing, validation runs, updating and decimal-only text boxes. Almost
 * every handler reads or writes the shared view model reached through
 * sharedMainWindow.mainViewModel, for example icon paths, WindowStateParam, panel sizes and
 * validation settings. Resizing stores the usable panel area and then calls CalculateScale from
 * the other half of the class. validSerie steps one chosen input across a range and, for each
 * value, runs VerankerungstiefeAction and then ValidationAction into a suffixed file. Its mode 30
 * instead rotates edges and loads four times. The decimal text boxes reject keystrokes that would
 * leave more than one or two fractional digits.
 */
using System.Diagnostics;
 using System;
 using System.IO;
 using System.Linq;
 using System.Windows;
 using System.Windows.Controls;
 using System.Windows.Controls.Ribbon;
 using System.Windows.Documents;
 using System.Windows.Input;
 using SharedLib;
 using AnchorDesign.Actions;
 using AnchorDesign.View.Lang;
 using SharedLib.SharedViews;
 using AnchorDesign.View.Views.CustomMessageBox;
 using AnchorDesign.Statics;
 using AnchorDesign.Services;
 using AnchorDesign.Utils.Update;
 using AnchorDesign.View.ViewModels;
 using Xceed.Wpf.AvalonDock.Layout;
 using Image = System.Windows.Controls.Image;
 using MessageBoxButton = System.Windows.MessageBoxButton;
 using MessageBoxImage = System.Windows.MessageBoxImage;
 
 namespace AnchorDesign
 {
     public partial class MainWindow : RibbonWindow, IMainWindow
     {
         /// <summary>
         /// Handles two kinds of sender. A RibbonWindow only reflects its current state into the
         /// view model. An Image from the window template toggles the window between maximized and
         /// normal. Maximized sets WindowStateParam to 10 / Scalefactor, so a Scalefactor of 2
         /// gives 5. Normal sets it to 4. The max-button icon path is switched to match in both
         /// cases.
         /// </summary>
         private void RibbonWindow_StateChanged(object? sender, EventArgs e)
         {
             if (sender is RibbonWindow)
             {
                 if (sender is not RibbonWindow window)
                 {
                     return;
                 }
 
                 if (window.WindowState == System.Windows.WindowState.Maximized)
                 {
                     sharedMainWindow.mainViewModel!.WindowStateParam = 10 / sharedMainWindow.mainViewModel.Scalefactor;
                     sharedMainWindow.mainViewModel.ImgMaxWindow = "Images/window_max_weiss.png";
                 }
                 else
                 {
                     sharedMainWindow.mainViewModel!.WindowStateParam = 4;
                     sharedMainWindow.mainViewModel.ImgMaxWindow = "Images/window_klein_weiss.png";
                 }
             }
 
             if (sender is Image icon)
             {
                 // The icon sits in the window's control template, so TemplatedParent is the
                 // window itself.
                 RibbonWindow window = (RibbonWindow)icon.TemplatedParent;
 
                 if (window.WindowState == System.Windows.WindowState.Maximized)
                 {
                     // Icon, WindowStateParam and state are set here too, so the view model
                     // matches even when no separate state-change event updates it.
                     window.WindowState = System.Windows.WindowState.Normal;
                     sharedMainWindow.mainViewModel!.ImgMaxWindow = "Images/window_klein_weiss.png";
                     sharedMainWindow.mainViewModel.WindowStateParam = 4;
                 }
                 else
                 {
                     window.WindowState = System.Windows.WindowState.Maximized;
                     sharedMainWindow.mainViewModel!.ImgMaxWindow = "Images/window_max_weiss.png";
                     sharedMainWindow.mainViewModel.WindowStateParam = 10 / sharedMainWindow.mainViewModel.Scalefactor;
                 }
             }
         }
 
         #region avalonDock
 
 
         /// <summary>
         /// Subscribes at initialization, so every later LanguageSwitcher.LanguageChanged re-titles
         /// the panels.
         /// </summary>
         private void _dockingManager_Initialized(object? sender, EventArgs e)
         {
             LanguageSwitcher.LanguageChanged += avalondockLanguageChanged;
         }
 
         /// <summary>
         /// Walks every content item in the dock layout and re-reads the titles of known panels
         /// from application resources in the current language. Items whose ContentId starts with
         /// "panel" are cast to LayoutAnchorable. Ids not listed in the switch keep their old
         /// title. FindResource throws if a key is absent from the resources.
         /// </summary>
         private void avalondockLanguageChanged(object? sender, EventArgs e)
         {
             foreach (Xceed.Wpf.AvalonDock.Layout.LayoutContent content in
                      _dockingManager.Layout.Descendents().OfType<Xceed.Wpf.AvalonDock.Layout.LayoutContent>())
             {
                 if (content.ContentId.StartsWith("panel"))
                 {
                     var anchorable = (Xceed.Wpf.AvalonDock.Layout.LayoutAnchorable)content;
                     switch (anchorable.ContentId)
                     {
                         case "panelErgebnisse":
                         {
                             anchorable.Title = Application.Current.FindResource("Ergebnisse").ToString();
                             // continue moves straight to the next layout item. Each panel id
                             // matches only one case.
                             continue;
                         }
                         case "panelMeldungen":
                         {
                             anchorable.Title = Application.Current.FindResource("Meldungen").ToString();
                             continue;
                         }
                         case "panelEinwirkungen":
                         {
                             anchorable.Title = Application.Current.FindResource("Einwirkungen").ToString();
                             continue;
                         }
                         case "panelEigenschaften":
                         {
                             anchorable.Title = Application.Current.FindResource("Produkteigenschaften").ToString();
                             continue;
                         }
                         case "panelProdukte":
                         {
                             anchorable.Title = Application.Current.FindResource("Produktauswahl").ToString();
                             continue;
                         }
                         case "panelUntergrund":
                         {
                             anchorable.Title = Application.Current.FindResource("Befestigungspunkt").ToString();
                             continue;
                         }
                         case "panelEinwirkungenDuebel":
                         {
                             anchorable.Title = Application.Current.FindResource("Einwirkungen_am_Anker").ToString();
                             continue;
                         }
                     }
                 }
             }
         }
 
         #endregion
 
         #region Referenzen
 
         /// <summary>
         /// An empty SelectedAnchorAssessmentUri shows an information box captioned with AppTitle
         /// instead of opening anything. Otherwise the URI is handed to the shell.
         /// </summary>
         private void Hyperlink_Click(object sender, RoutedEventArgs e)
         {
             if (sharedMainWindow.mainViewModel!.SelectedAnchorAssessmentUri == "")
             {
                 var message1 =
                     System.Windows.Application.Current.FindResource("Das_Dokument_steht_derzeit_online_nicht_zur_Verfuegung_Bitte_wenden_Sie_sich_an_unseren_Support.")
                         .ToString();
                 var caption = sharedMainWindow.mainViewModel.AppTitle;
                 MessageBoxResult result =
                     CustomMessageBox.Show(message1!, caption, MessageBoxButton.OK, MessageBoxImage.Information);
 
             }
             else
             {
                 Process p = new();
                 // UseShellExecute = true lets the operating system open the URI with its
                 // registered handler. Without it, Process.Start would try to run the URI as an
                 // executable.
                 p.StartInfo = new ProcessStartInfo(sharedMainWindow.mainViewModel.SelectedAnchorAssessmentUri) { UseShellExecute = true };
 
                 p.Start();
             }
         }
 
 
         private void MyHyperlink_Click(object sender, RoutedEventArgs e)
         {
             Hyperlink clickedHyperlink = sender as Hyperlink;
             string URL = "";
             if (clickedHyperlink.Name == "myEmail")
             {
                 URL = "mailto:" + System.Windows.Application.Current.FindResource("FirmaEmail");
             }
 
             if (clickedHyperlink.Name == "myInternet")
             {
                 URL = "https://" + System.Windows.Application.Current.FindResource("LinkFirmaInternet");
             }
 
             if (URL != "")
             {
                 Process p = new();
                 p.StartInfo = new ProcessStartInfo(URL) { UseShellExecute = true };
 
                 p.Start();
             }
         }
 
 
         /// <summary>
         /// Underlines only the named hyperlink under the mouse. Mouse.OverrideCursor applies to
         /// the whole application, so MyHyperlink_MouseLeave must reset it.
         /// </summary>
         private void Hyperlink_MouseEnter(object sender, MouseEventArgs e)
         {
             Hyperlink clickedHyperlink = sender as Hyperlink;
             if (clickedHyperlink.Name == "myEmail")
             {
                 myEmail.TextDecorations = TextDecorations.Underline;
             }
 
             if (clickedHyperlink.Name == "myInternet")
             {
                 myInternet.TextDecorations = TextDecorations.Underline;
             }
 
             if (clickedHyperlink.Name == "myHyperlink")
             {
                 myHyperlink.TextDecorations = TextDecorations.Underline;
             }
 
             Mouse.OverrideCursor = Cursors.Hand;
         }
 
 
         /// <summary>
         /// Clearing the override to null returns control of the cursor to each element.
         /// </summary>
         private void MyHyperlink_MouseLeave(object sender, MouseEventArgs e)
         {
             Hyperlink clickedHyperlink = sender as Hyperlink;
             if (clickedHyperlink.Name == "myEmail")
             {
                 myEmail.TextDecorations = null;
             }
 
             if (clickedHyperlink.Name == "myInternet")
             {
                 myInternet.TextDecorations = null;
             }
 
             if (clickedHyperlink.Name == "myHyperlink")
             {
                 myHyperlink.TextDecorations = null;
             }
 
             Mouse.OverrideCursor = null;
         }
 
 
         #endregion
 
         /// <summary>
         /// PanelWidth and PanelHeight are first set to the full render size and then overwritten
         /// with that size minus the window frame and ribbon. Example: a 1600 × 900 window, not
         /// maximized and with the ribbon expanded, gives 1569 × 679. With the ribbon minimized it
         /// gives 1569 × 765. The scale is recalculated afterwards, since the usable width changed.
         /// </summary>
         public void RibbonWindow_SizeChanged(object sender, SizeChangedEventArgs e)
         {
             sharedMainWindow.mainViewModel!.PanelWidth = RenderSize.Width;
             sharedMainWindow.mainViewModel.PanelHeight = RenderSize.Height;
 
             if (WindowState == System.Windows.WindowState.Maximized)
             {
                 sharedMainWindow.mainViewModel.PanelWidth = RenderSize.Width - 35;
             }
             else
             {
                 sharedMainWindow.mainViewModel.PanelWidth = RenderSize.Width - 31;
             }
 
 
             if (sharedMainWindow.mainViewModel.MenubandMinimiert)
             {
                 sharedMainWindow.mainViewModel.PanelHeight = RenderSize.Height - 135;
             }
             else
             {
                 sharedMainWindow.mainViewModel.PanelHeight = RenderSize.Height - 221;
             }
 
             CalculateScale();
         }
 
 
             #region Validierung
         
             /// <summary>
             /// Runs a validation series. The base name is taken before ".xlsx" is appended, so
             /// "Serie.xlsx" and "Serie" both give "Serie", and the runs write "Serie-100",
             /// "Serie-150" and so on. Every input value set here stays in the view model after the
             /// series ends.
             /// </summary>
             private void validSerie(object sender, RoutedEventArgs e)
             {
                 InputViewModel inputviewmodel = sharedMainWindow.mainViewModel!.InputViewModel;
                 
                 var letztesValidierungsfileName =  Path.GetFileNameWithoutExtension(sharedMainWindow.mainViewModel.ValidationDateiName);
 
                 var caption = "Fehler";
                 var message = "Dateiname angeben";
                 
                 // An empty file name stops the series with an error before any input is changed.
                 if (sharedMainWindow.mainViewModel.ValidationDateiName != "")
                 {
                     if (!sharedMainWindow.mainViewModel.ValidationDateiName.EndsWith(".xlsx"))
                         sharedMainWindow.mainViewModel.ValidationDateiName =
                             sharedMainWindow.mainViewModel.ValidationDateiName + ".xlsx";
                 }
                 else
                 {
                     caption = "Fehler";
                     message = "Dateiname angeben";
                     CustomMessageBox.Show(message, caption, MessageBoxButton.OK, MessageBoxImage.Hand);
                     return;
                 }
 
                 
                 // Equal start and end values are allowed and give exactly one run.
                 if (sharedMainWindow.mainViewModel.ValidSerieEnd < sharedMainWindow.mainViewModel.ValidSerieStart)
                 {
                     caption = "Fehler";
                     message = "Der Startwert muss kleiner als der Endwert sein!";
                     CustomMessageBox.Show(message, caption, MessageBoxButton.OK, MessageBoxImage.Hand);
                     return;
                 }
 
                 // Mode 30 never uses the step width, so it skips this check. In stepped mode, a
                 // step of zero would keep i from ever advancing past the end value.
                 if (sharedMainWindow.mainViewModel.ValidSerieSchrittweite <= 0 &&
                     sharedMainWindow.mainViewModel.SelectedValidParameter.Id != 30)
                 {
                     caption = "Fehler";
                     message = "Die Schrittweite darf nicht null sein!";
                     CustomMessageBox.Show(message, caption, MessageBoxButton.OK, MessageBoxImage.Hand);
                     return;
                 }
 
                 //Alle Randbedingungen
                 if (sharedMainWindow.mainViewModel.SelectedValidParameter.Id == 30)
                 {
                     // Runs four passes. Each pass first validates the current state into name-1
                     // to name-4, then turns the setup a quarter turn: bottom to left, right to
                     // bottom, top to right, left to top. Checkbox and distance move together.
                     for (int i = 1; i <= 4; i++)
                     {
                         new ValidationAction().Execute(letztesValidierungsfileName + "-" + i);
                         
                         
                         var temp = inputviewmodel.RandLinksChecked;
                         var temp1 = inputviewmodel.RandCxMinusText;
 
                         inputviewmodel.RandLinksChecked = inputviewmodel.RandUntenChecked;
                         inputviewmodel.RandCxMinusText = inputviewmodel.RandCyMinusText;
 
                         inputviewmodel.RandUntenChecked = inputviewmodel.RandRechtsChecked;
                         inputviewmodel.RandCyMinusText = inputviewmodel.RandCxPlusText;
 
                         inputviewmodel.RandRechtsChecked = inputviewmodel.RandObenChecked;
                         inputviewmodel.RandCxPlusText = inputviewmodel.RandCyPlusText;
 
                         inputviewmodel.RandObenChecked = temp;
                         inputviewmodel.RandCyPlusText = temp1;
                         
                         // The anchor arrangement and two plate-edge texts are saved here because
                         // AnkerGruppenAction and AnkerplattenformAction run with 1 in between.
                         // The saved values are then written back as the next lines assign them.
                         var temp2 = inputviewmodel.SelectedAnkeranordnung; 
                         var temp3 = inputviewmodel.Rand_lyNegText;
                         var temp4 = inputviewmodel.Rand_lxNegText;
                         
                         new AnkerGruppenAction().Execute(1);
                         new AnkerplattenformAction().Execute(1);
                         
                         inputviewmodel.SelectedAnkeranordnung = temp2;
                         inputviewmodel.Rand_lxNegText = temp3;
                         inputviewmodel.Rand_lyPosText = temp4;
                         
                         // Anchor positions are recomputed in x and then y after the arrangement
                         // and edge values are restored.
                         new AnkerPosAction().Execute("x");
                         new AnkerPosAction().Execute("y");   
                         
                         
                         //Einwirkungen
                         var temp5 = inputviewmodel.SelectedEinwirkungen.Vxd;
                         var temp6 = inputviewmodel.SelectedEinwirkungen.Vyd;
                         var temp7 = inputviewmodel.SelectedEinwirkungen.Mxd;
                         var temp8 = inputviewmodel.SelectedEinwirkungen.Myd;
                         
                         // Turns the loads along with the geometry: Vx takes Vy and Vy takes −Vx.
                         // For example, (Vx, Vy) = (10, 0) becomes (0, −10). Moments and
                         // eccentricities turn the same way. After four passes these pairs are
                         // back at their start values.
                         inputviewmodel.SelectedEinwirkungen.Vxd = temp6;
                         inputviewmodel.SelectedEinwirkungen.Vyd = -1* temp5;
 
                         inputviewmodel.SelectedEinwirkungen.Mxd = temp8;
                         inputviewmodel.SelectedEinwirkungen.Myd = -1* temp7;
 
                         var temp9 = inputviewmodel.ExzentricXText;
                         inputviewmodel.ExzentricXText = inputviewmodel.ExzentricYText;
                         inputviewmodel.ExzentricYText = -1* temp9;
                         
                         // Embedment depth is recalculated so that the next pass's
                         // ValidationAction sees the rotated setup.
                         new VerankerungstiefeAction().Execute(null);
                     }
 
                     return;
                 }
 
 
                 // Steps from start to end inclusive. Start 100, end 200 and step 50 give 100, 150
                 // and 200, one file each. message and cancelAction are reset on every step, so an
                 // error is reported only for the step that caused it.
                 for (var i = sharedMainWindow.mainViewModel.ValidSerieStart;
                      i <= sharedMainWindow.mainViewModel.ValidSerieEnd;
                      i += sharedMainWindow.mainViewModel.ValidSerieSchrittweite)
                 {
                     message = "";
                     var cancelAction = false;
 
                     //0 'fck
                     //1 Hef
                     //2 rand_lx_neg
                     //3 rand_lx_pos
                     //4 rand_ly_pos
                     //5 rand_ly_neg
                     //6 Dicke
                     //7 dim_x
                     //8 dim_y
                     //9 dim_t
                     //10 user_defined_sx
                     //11 user_defined_sx_2
                     //12 user_defined_sy
                     //13 user_defined_sy_2
                     //14 Rand_lxNeg
                     //15 Rand_lxPos
                     //16 Rand_lyPos
                     //17 Rand_lyNeg
                     //18 ex
                     //19 ey
                     //20 e_Setzung
                     //21 Nzd
                     //22 Vxd
                     //23 Vyd
                     //24 Mzd
                     //25 Mxd
                     //26 Myd
                     //27  alpha_sus
                     //28 LangzeitText
                     //29 KurzzeitText
                     switch (sharedMainWindow.mainViewModel.SelectedValidParameter.Id)
                     {
                         case 0:
                             // Selects the entry at index 9 of BetonfestigkeitDatalist before
                             // writing the stepped value into FckTextboxText.
                             inputviewmodel.SelectedBetonfestigkeit = AppStatics.BetonfestigkeitDatalist.ElementAt(9);
                             inputviewmodel.FckTextboxText = i;
                             break;
                         case 1:
                             // Switches from optimised to user-given embedment depth, so HefText
                             // is used.
                             inputviewmodel.HefOptimiertChecked = false;
                             inputviewmodel.HefUserChecked = true;
                             inputviewmodel.HefText = i;
                             break;
                         case 2:
                             // Each edge-distance case also ticks that edge's checkbox, so the
                             // stepped distance takes effect.
                             inputviewmodel.RandLinksChecked = true;
                             inputviewmodel.RandCxMinusText = i;
                             break;
                         case 3:
                             inputviewmodel.RandRechtsChecked = true;
                             inputviewmodel.RandCxPlusText = i;
                             break;
                         case 4:
                             inputviewmodel.RandObenChecked = true;
                             inputviewmodel.RandCyPlusText = i;
                             break;
                         case 5:
                             inputviewmodel.RandUntenChecked = true;
                             inputviewmodel.RandCyMinusText = i;
                             break;
                         case 6:
                             inputviewmodel.DickehText = i;
                             break;
                         case 7:
                             inputviewmodel.DimxText = i;
                             break;
                         case 8:
                             inputviewmodel.DimyText = i;
                             break;
                         case 9:
                             inputviewmodel.DimtText = i;
                             break;
                         case 10:
                             // Index 1 of the spacing list needs at least two entries, and index 2
                             // below needs at least three. When they are missing, the series is
                             // cancelled rather than the step skipped.
                             if (inputviewmodel.Achsabstaende_sx.Count < 2)
                             {
                                 message = "Es gibt keinen Achsabstand";
                                 cancelAction = true;
                             }
                             else
                             {
                                 inputviewmodel.Achsabstaende_sx[1] = i;
                             }
 
                             break;
                         case 11:
                             if (inputviewmodel.Achsabstaende_sx.Count < 3)
                             {
                                 message = "Es gibt keinen zweiten Achsabstand";
                                 cancelAction = true;
                             }
                             else
                             {
                                 inputviewmodel.Achsabstaende_sx[2] = i;
                             }
 
                             break;
                         case 12:
                             if (inputviewmodel.Achsabstaende_sy.Count < 2)
                             {
                                 message = "Es gibt keinen Achsabstand";
                                 cancelAction = true;
                             }
                             else
                             {
                                 inputviewmodel.Achsabstaende_sy[1] = i;
                             }
 
                             break;
                         case 13:
                             if (inputviewmodel.Achsabstaende_sy.Count < 3)
                             {
                                 message = "Es gibt keinen zweiten Achsabstand";
                                 cancelAction = true;
                             }
                             else
                             {
                                 inputviewmodel.Achsabstaende_sy[2] = i;
                             }
 
                             break;
                         case 14:
                             inputviewmodel.Rand_lxNegText = i;
                             break;
                         case 15:
                             inputviewmodel.Rand_lxPosText = i;
                             break;
                         case 16:
                             inputviewmodel.Rand_lyPosText = i;
                             break;
                         case 17:
                             inputviewmodel.Rand_lyNegText = i;
                             break;
                         case 18:
                             inputviewmodel.ExzentricXText = i;
                             break;
                         case 19:
                             inputviewmodel.ExzentricYText = i;
                             break;
                         case 20:
                             // An AbstandsmontageSelectedItem with ID 0 has no spacer mounting to
                             // vary, so the series stops.
                             if (inputviewmodel.AbstandsmontageSelectedItem.ID == 0)
                             {
                                 message = "Es gibt keine Abstandsmontage";
                                 cancelAction = true;
                             }
                             else
                             {
                                 inputviewmodel.AbstandEText = i;
                             }
 
                             break;
                         case 21:
                             inputviewmodel.SelectedEinwirkungen.Nzd = i;
                             break;
                         case 22:
                             inputviewmodel.SelectedEinwirkungen.Vxd = i;
                             break;
                         case 23:
                             inputviewmodel.SelectedEinwirkungen.Vyd = i;
                             break;
                         case 24:
                             inputviewmodel.SelectedEinwirkungen.Mzd = i;
                             break;
                         case 25:
                             inputviewmodel.SelectedEinwirkungen.Mxd = i;
                             break;
                         case 26:
                             inputviewmodel.SelectedEinwirkungen.Myd = i;
                             break;
                         case 27:
                             inputviewmodel.SelectedEinwirkungen.AlphaSus = i;
                             break;
                         case 28:
                             inputviewmodel.LangzeitText = i;
                             break;
                         case 29:
                             inputviewmodel.KurzzeitText = i;
                             break;
                     }
 
                     // A cancel ends the whole series. Files written in earlier steps remain, and
                     // the inputs keep their last values.
                     if (cancelAction)
                     {
                         caption = "Fehler";
                         CustomMessageBox.Show(message, caption, MessageBoxButton.OK, MessageBoxImage.Hand);
                         return;
                     }
 
                     // Embedment depth is recalculated after each change and before
                     // ValidationAction writes that step's file.
                     new VerankerungstiefeAction().Execute(null);
 
                     new ValidationAction().Execute(letztesValidierungsfileName + "-" + i);
                 }
             }
 
         /// <summary>
         /// Validates the current inputs into a single file. Unlike validSerie, it passes the full
         /// name including ".xlsx" and adds no suffix.
         /// </summary>
         private void validEinzeldatei(object sender, RoutedEventArgs e)
         {
             if (sharedMainWindow.mainViewModel!.ValidationDateiName != "")
             {
                 if (!sharedMainWindow.mainViewModel.ValidationDateiName.EndsWith(".xlsx"))
                     sharedMainWindow.mainViewModel.ValidationDateiName =
                         sharedMainWindow.mainViewModel.ValidationDateiName + ".xlsx";
             }
             else
             {
                 var caption = "Fehler";
                 var message = "Dateiname angeben";
                 CustomMessageBox.Show(message, caption, MessageBoxButton.OK, MessageBoxImage.Hand);
                 return;
             }
 
 
             new VerankerungstiefeAction().Execute(null);
             
             new ValidationAction().Execute(sharedMainWindow.mainViewModel.ValidationDateiName);
         }
 
         #endregion
 
         #region Updateservice
 
         /// <summary>
         /// Opens the updater as a modal dialog, so the main window is blocked until it closes.
         /// </summary>
         public void btn_update_StatusBar_Click(object sender, RoutedEventArgs e)
         {
             new View.Views.Updater().ShowDialog();
         }
 
         /// <summary>
         /// Starts the configured local executable with "/silent" and then kills the current
         /// process at once. No window-closing or shutdown handlers run. If the file is missing, it
         /// only reports the path.
         /// </summary>
         private void validateUpdatelocally(object sender, RoutedEventArgs e)
         {
             if (File.Exists(Configuration.localPath_SELRANEXOrdner_neuAnchorExeStable))
             {
                 Process.Start(Configuration.localPath_SELRANEXOrdner_neuAnchorExeStable, "/silent");
                 Process.GetCurrentProcess().Kill();
             }
             else
             {
                 System.Windows.MessageBox.Show(
                     "File " + Configuration.localPath_SELRANEXOrdner_neuAnchorExeStable +
                     " not found. Compile the release version. and see if it is in Local folder.");
             }
         }
 
         #endregion
 
         #region Dateipfad
 
         /// <summary>
         /// Opens the folder picker at the current validation path. The path changes only when the
         /// dialog returns true, so cancelling keeps the old folder.
         /// </summary>
         private void getDateipfad(object sender, RoutedEventArgs e)
         {
             var sfd = new FolderPicker();
 
             sfd.InputPath = sharedMainWindow.mainViewModel!.ValidationDateiPfad;
 
             if (sfd.ShowDialog() == true)
             {
                 sharedMainWindow.mainViewModel.ValidationDateiPfad = sfd.ResultPath;
             }
         }
 
         #endregion
 
 
         #region Anwendung
 
         /// <summary>
         /// On hover, swaps the chrome icons from their "_weiss" variants to the plain ones. For
         /// the max button, the icon depends on the window state: maximized uses window_max.png and
         /// normal uses window_klein.png.
         /// </summary>
         private void Image_MouseEnter(object sender, MouseEventArgs e)
         {
             Image image = sender as Image;
 
             if (image.Name == "close_image" || image.Name == "close_image1")
             {
                 sharedMainWindow.mainViewModel!.ImgClose = "Images/close.png";
                 return;
             }
 
             if (image.Name == "windowMin_image" || image.Name == "windowMin_image1")
             {
                 sharedMainWindow.mainViewModel!.ImgMinWindow = "Images/window_min.png";
                 return;
             }
 
             if (image.Name == "windowMax_image" || image.Name == "windowMax_image1")
             {
                 // Set first so the icon changes even when TemplatedParent is null. The state
                 // check below may overwrite it.
                 sharedMainWindow.mainViewModel!.ImgMaxWindow = "Images/window_max.png";
 
                 RibbonWindow window = (RibbonWindow)image.TemplatedParent;
                 if (window != null)
                 {
                     if (window.WindowState == System.Windows.WindowState.Maximized)
                     {
                         sharedMainWindow.mainViewModel!.ImgMaxWindow = "Images/window_max.png";
                     }
                     else
                     {
                         sharedMainWindow.mainViewModel.ImgMaxWindow = "Images/window_klein.png";
                     }
                 }
             }
         }
 
         /// <summary>
         /// Restores the "_weiss" icon variants when the mouse leaves, again choosing the max icon
         /// by window state.
         /// </summary>
         private void Image_MouseLeave(object sender, MouseEventArgs e)
         {
             Image image = sender as Image;
 
             if (image.Name == "close_image" || image.Name == "close_image1")
             {
                 sharedMainWindow.mainViewModel!.ImgClose = "Images/close_weiss.png";
                 return;
             }
 
             if (image.Name == "windowMin_image" || image.Name == "windowMin_image1")
             {
                 sharedMainWindow.mainViewModel!.ImgMinWindow = "Images/window_min_weiss.png";
                 return;
             }
 
             if (image.Name == "windowMax_image" || image.Name == "windowMax_image1")
             {
                 RibbonWindow window = (RibbonWindow)image.TemplatedParent;
                 if (window != null)
                 {
                     if (window.WindowState == System.Windows.WindowState.Maximized)
                     {
                         sharedMainWindow.mainViewModel!.ImgMaxWindow = "Images/window_max_weiss.png";
                     }
                     else
                     {
                         sharedMainWindow.mainViewModel.ImgMaxWindow = "Images/window_klein_weiss.png";
                     }
                 }
             }
         }
 
         /// <summary>
         /// A double left-click toggles maximized and normal. A single press drags the window, and
         /// a maximized window is first restored under the cursor.
         /// </summary>
         private void TitleBar_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
         {
             if (e.ClickCount == 2 && e.ChangedButton == MouseButton.Left)
             {
                 WindowState = WindowState == System.Windows.WindowState.Maximized
                     ? System.Windows.WindowState.Normal
                     : System.Windows.WindowState.Maximized;
             }
             else if (e.ChangedButton == MouseButton.Left)
             {
                 if (WindowState == System.Windows.WindowState.Maximized)
                 {
                     var mousePosition = System.Windows.Forms.Control.MousePosition;
                     var screen = System.Windows.Forms.Screen.FromPoint(mousePosition);
                     var beforeMaximizeRelativeMousePosition = e.GetPosition(this);
 
                     // Keeps the grab point at the same fraction of the width. Example: pressing
                     // at x = 480 on a 1920-wide maximized window gives 0.25. After restoring to
                     // width 1200, Left is the mouse x minus 300, so the cursor stays a quarter of
                     // the way across.
                     var widthFactorMouse = beforeMaximizeRelativeMousePosition.X / ActualWidth;
                     WindowState = System.Windows.WindowState.Normal;
                     // Width and height are clipped to the working area of the screen under the
                     // mouse, so the restored window fits that monitor.
                     this.Width = Math.Min(Width, screen.WorkingArea.Width);
                     Height = Math.Min(Height, screen.WorkingArea.Height);
 
                     Left = mousePosition.X - (widthFactorMouse * Width);
                     Top = mousePosition.Y - beforeMaximizeRelativeMousePosition.Y;
                     // DragMove needs the left button held, which is true inside this
                     // left-button-down handler.
                     DragMove();
 
                     return;
                 }
 
                 DragMove();
             }
         }
 
         /// <summary>
         /// Despite its name, this closes the window only for the two close images. Any other image
         /// does nothing.
         /// </summary>
         private void WindowMax_image_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
         {
             Image image = sender as Image;
 
             if (image.Name == "close_image" || image.Name == "close_image1")
             {
                 Close();
             }
         }
 
         /// <summary>
         /// Minimizes the window whose template contains the clicked icon.
         /// </summary>
         private void WindowMin_image_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
         {
             if (sender is Image)
             {
                 Image icon = sender as Image;
                 RibbonWindow window = (RibbonWindow)icon.TemplatedParent;
                 window.WindowState = System.Windows.WindowState.Minimized;
             }
         }
 
         #endregion
 
         /// <summary>
         /// Builds the text as it would look after the keystroke: the selection is replaced by the
         /// typed characters at SelectionStart. Example with a comma separator: "12,3" plus "4"
         /// gives "12,34", which this one-digit box rejects. Setting Handled cancels the keystroke.
         /// </summary>
         private void DecimalTextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
         {
             var textBox = sender as TextBox;
 
             string text = textBox.Text;
             string input = text.Remove(textBox.SelectionStart, textBox.SelectionLength).Insert(textBox.SelectionStart, e.Text);
 
             if (!IsValidDecimalInput(input, 1))
             {
                 e.Handled = true;
             }
         }
 
         /// <summary>
         /// Same check as above but allows two fractional digits, so "12,34" passes and "12,345" is
         /// rejected.
         /// </summary>
         private void DecimalTextBox2_PreviewTextInput(object sender, TextCompositionEventArgs e)
         {
             var textBox = sender as TextBox;
 
             string text = textBox.Text;
             string input = text.Remove(textBox.SelectionStart, textBox.SelectionLength).Insert(textBox.SelectionStart, e.Text);
 
             if (!IsValidDecimalInput(input, 2))
             {
                 e.Handled = true;
             }
         }
 
         /// <summary>
         /// Uses only the first character of the current culture's decimal separator, for example
         /// ',' under German settings. More than one separator is rejected, as are more than the
         /// given number of digits after it. Text without a separator always passes.
         /// </summary>
         private bool IsValidDecimalInput(string input, int digits)
         {
             char separator = System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator
                 .ToCharArray()[0];
             if (input.Contains(separator))
             {
                 var split = input.Split(separator);
                 if (split.Length > 2)
                     return false;
                 // split has exactly two parts here, so split[1] is everything after the only
                 // separator.
                 if (split[1].Length > digits)
                     return false;
             }
 
             return true;
         }
         
     }
 }
