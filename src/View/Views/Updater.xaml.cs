/*
 * Shows the update dialog. It compares the installed version with the available one, both read
 * from `MainWindow.mainViewModel`, and offers to install now or later. On request it downloads the
 * new executable with `WebClient` and reports progress in a bar and label. After a successful
 * download it records the update date and calls `Update.ExecuteInstaller` with a positional
 * argument array. A separate handler fills a list with the version history read from a local XML
 * file. The view model is shared state: it is read for scaling, versions and proxy settings, and
 * written for `OnceUpdateClose` and `TxtLetztesUpdate`.
 */
using AnchorDesign.Utils.Update;
using AnchorDesign.View.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Windows;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Xml.XPath;
using Application = System.Windows.Application;
using Configuration = AnchorDesign.Utils.Update.Configuration;
using Helper = AnchorDesign.Utils.Update.Helper;
using MessageBox = System.Windows.MessageBox;
using MessageBoxResult = System.Windows.MessageBoxResult;

namespace AnchorDesign.View.Views
{
    public partial class Updater : Window
    {
        /// <summary>
        /// Folder of the running executable; it is read again when the download starts and passed
        /// to the installer as the first argument.
        /// </summary>
        public string InstallationPath = Configuration.runningExeLocation;
        /// <summary>
        /// `StartUpdater_Click` resets this to false before using it, so that path always takes the
        /// stable file path and URL.
        /// </summary>
        public bool isBeta = false;

        #region WindowScaling
        /// <summary>
        /// Scale factor of the window content. It works like the message box's scale property:
        /// default 1.0, and coerced on every assignment.
        /// </summary>
        public double ScaleValueUpdate
        {
            get { return (double)GetValue(ScaleValueUpdateProperty); }
            set { SetValue(ScaleValueUpdateProperty, value); }
        }

        public static readonly DependencyProperty ScaleValueUpdateProperty =
            DependencyProperty.Register("ScaleValueUpdate", typeof(double),
            typeof(Updater), new UIPropertyMetadata(1.0,
            OnScaleValueChanged, OnCoerceScaleValue));

        private static object OnCoerceScaleValue(DependencyObject o,
            object value)
        {
            Updater updateWindow = o as Updater;
            if (updateWindow != null)
                return updateWindow.OnCoerceScaleValue((double)value);
            else return value;
        }

        private static void OnScaleValueChanged(DependencyObject o,
            DependencyPropertyChangedEventArgs e)
        {
            Updater updateWindow = o as Updater;
            if (updateWindow != null)
                updateWindow.OnScaleValueChanged((double)e.OldValue,
                    (double)e.NewValue);
        }

        /// <summary>
        /// NaN becomes 1.0 and values below 0.1 are raised to 0.1; for example, 0.02 is stored as
        /// 0.1.
        /// </summary>
        protected virtual double OnCoerceScaleValue(double value)
        {
            if (double.IsNaN(value))
                return 1.0f;

            value = Math.Max(0.1, value);
            return value;
        }

        protected virtual void OnScaleValueChanged(double oldValue,
            double newValue)
        {

        }
        #endregion

        public Updater()
        {
            // The data context is set before `InitializeComponent` so the XAML bindings resolve
            // against the view model when the controls are created.
            DataContext = MainWindow.mainViewModel;
            InitializeComponent();

            // Size is scaled by the `UserSkalierung` percentage: at 150, the height is 280*150/100
            // = 420 and the minimum width is 600*150/100 = 900.
            Height = (280 * MainWindow.mainViewModel.UserSkalierung) / 100;
            MinWidth = (600 * MainWindow.mainViewModel.UserSkalierung) / 100;
            ScaleValueUpdate = (double)OnCoerceScaleValue(
                updateWindow, MainWindow.mainViewModel.UserSkalierung / 100);

            // Appends the version numbers to the label text already set in the markup.
            lblCurrentVersion.Text += " " + MainWindow.mainViewModel.TxtInstallVersion;
            lblAvailableVersion.Text += " " + MainWindow.mainViewModel.TxtUpdateVersionsNummer;

            lblStatus.Visibility = Visibility.Hidden;
            PBar.Visibility = Visibility.Hidden;
            lblDownloadUF.Visibility = Visibility.Hidden;

            // The progress rows get zero height until a download starts, and `grid10` gets 225 to
            // fill the space.
            grid6.Height = new GridLength(0);
            grid7.Height = new GridLength(0);
            grid8.Height = new GridLength(0);
            grid10.Height = new GridLength(225);

            // Any mismatch counts as "new version", including an installed version newer than the
            // offered one. A null or unparsable version also lands here, because
            // `AreVersionsEqual` returns false for those.
            if (AreVersionsEqual(MainWindow.mainViewModel.TxtInstallVersion, MainWindow.mainViewModel.TxtUpdateVersionsNummer) == false)
            {
                UpdateYesNo.Text = Application.Current.FindResource("Eine_neue_Version_ist_verfuegbar.").ToString();
                // Once the user has chosen "later", later openings of this dialog hide that option
                // and only ask about installing now.
                if (MainWindow.mainViewModel.OnceUpdateClose)
                {
                    UpdateCloseWindow.Visibility = Visibility.Hidden;
                    UpdateInstall.Text = Application.Current.FindResource("Moechten_Sie_das_verfuegbare_Update_installieren?").ToString();
                }
                else
                    UpdateInstall.Text = Application.Current.FindResource("Moechten_Sie_das_verfuegbare_Update_jetzt_oder_beim_Beenden_der_Software_installieren?").ToString();
            }
            else
            {
                // With equal versions there is nothing to install, so both action buttons are
                // hidden and only cancel remains.
                UpdateYesNo.Text = Application.Current.FindResource("Kein_Update_verfuegbar.").ToString();
                UpdateInstall.Text = "";

                UpdateCloseWindow.Visibility = Visibility.Hidden;
                StartUpdater.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Compares the two strings as `System.Version` values and writes error text into
        /// `lblAvailableVersion` on null or malformed input. That text replaces the label text
        /// built in the constructor.
        /// </summary>
        public bool AreVersionsEqual(string version1, string version2)
        {
            try
            {
                if (version1 == null || version2 == null)
                {
                    lblAvailableVersion.Text = "Error: update version is null";
                    return false;
                }

                // Parsing is strict about component count: "1.2" and "1.2.0" parse to versions
                // that are not equal, because the first has no build part.
                Version v1 = new Version(version1);
                Version v2 = new Version(version2);

                return v1 == v2;
            }
            catch (Exception ex) when (ex is FormatException || ex is ArgumentException)
            {
                lblAvailableVersion.Text = "Error: Invalid update version format in xml file. " + version2;
                return false;
            }
        }

        /// <summary>
        /// Expands the window to show the progress rows and starts downloading the new executable
        /// in the background. The buttons are disabled so no second download can start and the
        /// window cannot be closed while the download runs.
        /// </summary>
        public async void StartUpdater_Click(object sender, RoutedEventArgs e)
        {
            // For `Auto` rows the number does not set the height; the rows size to their content,
            // and `grid10` shrinks to 120 to make room.
            grid6.Height = new GridLength(2, GridUnitType.Auto);
            grid7.Height = new GridLength(2, GridUnitType.Auto);
            grid8.Height = new GridLength(2, GridUnitType.Auto);
            grid10.Height = new GridLength(120);

            // At `UserSkalierung` 150, the enlarged height is 420*150/100 = 630.
            Height = (420 * MainWindow.mainViewModel.UserSkalierung) / 100;

            lblStatus.Visibility = Visibility.Visible;
            PBar.Visibility = Visibility.Visible;
            lblDownloadUF.Visibility = Visibility.Visible;

            StartUpdater.IsEnabled = false;
            UpdateCloseWindow.IsEnabled = false;
            btnCancel.IsEnabled = false;

            InstallationPath = AnchorDesign.Utils.Update.Configuration.runningExeLocation;
            isBeta = false;
            string localPath_SELRANEXOrdner_neuAnchorExe = (isBeta == false) ?
                AnchorDesign.Utils.Update.Configuration.localPath_SELRANEXOrdner_neuAnchorExeStable :
                AnchorDesign.Utils.Update.Configuration.localPath_SELRANEXOrdner_neuAnchorExeBeta;

            string URL_neu_SELRANEXAnchorDesignExe = (isBeta == false) ?
                AnchorDesign.Utils.Update.Configuration.URL_neu_SELRANEXAnchorDesignExe_Stable :
                AnchorDesign.Utils.Update.Configuration.URL_neu_SELRANEXAnchorDesignExe_Beta;

            // An earlier copy is deleted so the download writes a fresh file at that path.
            if (System.IO.File.Exists(localPath_SELRANEXOrdner_neuAnchorExe))
            {
                System.IO.File.Delete(localPath_SELRANEXOrdner_neuAnchorExe);
            }

            Uri uri = new Uri(URL_neu_SELRANEXAnchorDesignExe);
            WebClient client = new WebClient();

            // `DownloadFileAsync` returns at once; progress and completion come back through these
            // two handlers.
            client.DownloadProgressChanged += new DownloadProgressChangedEventHandler(webClient_DownloadProgressChanged);
            client.DownloadFileCompleted += new System.ComponentModel.AsyncCompletedEventHandler(DownloadFileCompleted);

            // Stores the target path under the key "file", where the progress handler reads it
            // back from the sender.
            client.QueryString.Add("file", localPath_SELRANEXOrdner_neuAnchorExe);

            client.DownloadFileAsync(uri, localPath_SELRANEXOrdner_neuAnchorExe);
        }
        /// <summary>
        /// Runs when the download ends, whether it succeeded, failed or was cancelled.
        /// </summary>
        private void DownloadFileCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            string exeFileName = System.IO.Path.GetFileName(System.Windows.Forms.Application.ExecutablePath);
            string exeProcessId = System.Diagnostics.Process.GetCurrentProcess().Id.ToString();
            string InternetProxyServer = MainWindow.mainViewModel.ProxyServer;
            string InternetProxyPort = MainWindow.mainViewModel.ProxyPort;
            string InternetProxyUserName = MainWindow.mainViewModel.ProxyUserName;
            string InternetProxyPassword = MainWindow.mainViewModel.ProxyPassword;

            // On cancel or error, the warning is shown and the three buttons are re-enabled so the
            // user can retry or leave.
            if (e.Cancelled || e.Error != null)
            {
                MessageBox.Show("Update not loaded.\n " + (e.Error != null ? e.Error.ToString() : string.Empty) + "\n", "Warning", MessageBoxButton.OK, MessageBoxImage.Warning, MessageBoxResult.OK);
                StartUpdater.IsEnabled = true;
                UpdateCloseWindow.IsEnabled = true;
                btnCancel.IsEnabled = true;
                return;
            }

            try
            {
                // The arguments are positional, so their order is part of the contract with
                // `Update.ExecuteInstaller`: path, exe name, process id, the four proxy settings,
                // then the beta flag as "True" or "False".
                string[] CommandStringArray = new string[]{
                    InstallationPath,
                    exeFileName,
                    exeProcessId.ToString(),
                    InternetProxyServer,
                    InternetProxyPort,
                    InternetProxyUserName,
                    InternetProxyPassword,
                    isBeta.ToString()};

                // The date is formatted as day.month.year with the invariant culture so it does
                // not change with the user's locale. It is stored both in the view model and in
                // the settings XML node.
                MainWindow.mainViewModel.TxtLetztesUpdate = DateTime.Now.ToString("dd.MM.yyyy", System.Globalization.CultureInfo.InvariantCulture);
                Helper.UpdateXmlNodeWithCurrentDate(AnchorDesign.Utils.Update.Configuration.localPath_SELRANEXOrdner_settingsXML, "/AnchorDesign/data/lastUpdateDate");

                Update.ExecuteInstaller(CommandStringArray);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Update not loaded.\n " + ex.ToString() + "\n", "Warning", MessageBoxButton.OK, MessageBoxImage.Warning, MessageBoxResult.OK);
            }
        }
        /// <summary>
        /// `ProgressPercentage` runs from 0 to 100 and drives both the bar and the label; at 42 the
        /// label reads "Processing...42%".
        /// </summary>
        private void webClient_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            WebClient myWebClient = (WebClient)sender;
            string currentFile = (string)myWebClient.QueryString["file"];
            long dowloadedFileLength = e.BytesReceived;
            long totallyDownloadedLength = e.TotalBytesToReceive;

            PBar.Value = e.ProgressPercentage;
            lblStatus.Content = string.Format("Processing...{0}%", e.ProgressPercentage);
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
        /// <summary>
        /// Closing through this button sets `OnceUpdateClose`, so later openings of the dialog no
        /// longer offer this button.
        /// </summary>
        private void UpdateCloseWindow_Click(Object sender, RoutedEventArgs e)
        {
            MainWindow.mainViewModel.OnceUpdateClose = true;
            Close();
        }

        /// <summary>
        /// Recomputes the scale from the `UserSkalierung` setting on every size change, so the
        /// factor follows that setting rather than the window size.
        /// </summary>
        private void Grid_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            ScaleValueUpdate = (double)OnCoerceScaleValue(
                        updateWindow, MainWindow.mainViewModel.UserSkalierung / 100);
        }

        /// <summary>
        /// Loads the version history from the local update XML file and adds one list row per
        /// version.
        /// </summary>
        private void UpdateWindow_ReadVersionHistory_MADXML(object sender, RoutedEventArgs e)
        {
            string ServerUpdateXML = Configuration.localPath_SELRANEXOrdner_stableUpdateXML;

            BindingList<string> bindingList_stringUpdateVersion = new BindingList<string>();
            BindingList<string> bindingList_stringUpdateChanges = new BindingList<string>();

            XElement Versionshistorie = XElement.Load(ServerUpdateXML);
            IEnumerable<XElement> Updatesverlauf = Versionshistorie.XPathSelectElements("/Updates");
            foreach (XElement Updates in Updatesverlauf)
            {
                // The version texts and `UpdateChanges` texts are collected into two lists in
                // document order.
                IEnumerable<XElement> versionNummern = Updates.XPathSelectElements("version");
                foreach (XElement versionNummer in versionNummern)
                {
                    bindingList_stringUpdateVersion.Add(versionNummer.Value.ToString());
                }

                IEnumerable<XElement> UpdateChanges = Updates.XPathSelectElements("UpdateChanges");
                foreach (XElement changes in UpdateChanges)
                {
                    bindingList_stringUpdateChanges.Add(changes.Value.ToString());
                }

                // Rows pair the i-th version with the i-th `UpdateChanges` text, so the file must
                // have at least as many `UpdateChanges` as version elements; otherwise the index
                // runs past the changes list and throws.
                for (int i = 0; i < bindingList_stringUpdateVersion.Count; i++)
                {
                    ListView.Items.Add(new UpdatesClass
                    {
                        Version = bindingList_stringUpdateVersion[i],
                        changes = bindingList_stringUpdateChanges[i]
                    });
                }
            }
        }


        /// <summary>
        /// One row of the version history list: a version string and its change text.
        /// </summary>
        public class UpdatesClass
        {
            public string Version { get; set; }
            public string changes { get; set; }
        }
    }



}
