/*
 * Edits the proxy server, port, user name and password kept on the shared main view model. The
 * constructor copies the current values into the text boxes and the password box and sizes the
 * window from the Skalierung percentage. The dialog's fields are written back only by Save_Click,
 * so closing any other way leaves the view model unchanged. ScaleValueProxy is clamped by the same
 * coerce logic as the other scaled windows.
 */
using System;
using System.Windows;

namespace AnchorDesign.View.Views
{
    /// <summary>
    /// Interaktionslogik fuer ProxySettings.xaml
    /// </summary>
    public partial class ProxySettings : Window
    {
        public ProxySettings()
        {
            DataContext         = MainWindow.mainViewModel;
            InitializeComponent();
            tbServer.Text       = MainWindow.mainViewModel.ProxyServer;
            tbPort.Text         = MainWindow.mainViewModel.ProxyPort;
            tbUserName.Text     = MainWindow.mainViewModel.ProxyUserName;
            // A PasswordBox exposes its text through the Password property, so the password is
            // copied in and out by code rather than read through the data context.
            tbPassword.Password = MainWindow.mainViewModel.ProxyPassword;
            // The window is 310 x 610 at Skalierung 100 and 465 x 915 at Skalierung 150.
            Height              = 310 * MainWindow.mainViewModel.Skalierung / 100;
            Width               = 610 * MainWindow.mainViewModel.Skalierung / 100;
            // Skalierung 0 gives a factor of 0, which coercion raises to 0.1.
            ScaleValueProxy     = (double)OnCoerceScaleValue(proxySettingsWindow, MainWindow.mainViewModel.Skalierung / 100d);
        }

        /// <summary>
        /// Logik fuer die Skalierungsvariable
        /// </summary>
        public double ScaleValueProxy
        {
            get => (double)GetValue(ScaleValueProxyProperty);
            set => SetValue(ScaleValueProxyProperty, value);
        }

        public static readonly DependencyProperty ScaleValueProxyProperty =
            DependencyProperty.Register("ScaleValueProxy", typeof(double), typeof(ProxySettings),
                new UIPropertyMetadata(1.0, OnScaleValueChanged, OnCoerceScaleValue));

        private static object OnCoerceScaleValue(DependencyObject o, object value)
        {
            if (o is ProxySettings proxySettings) return proxySettings.OnCoerceScaleValue((double)value);
            else return value;
        }

        private static void OnScaleValueChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            if (o is ProxySettings proxySettings)
                proxySettings.OnScaleValueChanged((double)e.OldValue, (double)e.NewValue);
        }

        protected virtual double OnCoerceScaleValue(double value)
        {
            // NaN maps to 1.0, and values below 0.1 are raised to 0.1.
            if (double.IsNaN(value)) return 1.0;

            value = Math.Max(0.1, value);
            return value;
        }

        protected virtual void OnScaleValueChanged(double oldValue, double newValue)
        {

        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Manuelles Skalieren des Fensters
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Grid_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Recomputed from Skalierung on each size change, so a manual resize does not change
            // the factor.
            ScaleValueProxy = (double)OnCoerceScaleValue(proxySettingsWindow, MainWindow.mainViewModel.Skalierung / 100d);
        }

        private void Close_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Uebernimmt die eingegebenen Proxy-Daten
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Save_Click(object sender, RoutedEventArgs e)
        {
            // The port is stored as entered text without any check that it is a number.
            MainWindow.mainViewModel.ProxyServer   = tbServer.Text;
            MainWindow.mainViewModel.ProxyPort     = tbPort.Text;
            MainWindow.mainViewModel.ProxyUserName = tbUserName.Text;
            MainWindow.mainViewModel.ProxyPassword = tbPassword.Password;
            Close();
        }
    }
}
