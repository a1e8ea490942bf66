/*
 * Displays a splash window with a language-specific image for three seconds while the dispatcher
 * keeps running.
 */
using System;
using System.Windows;

namespace AnchorDesign.Utils
{
    /// <summary>
    /// Interaktionslogik für SplashScreenUI.xaml
    /// </summary>
    public partial class SplashScreenUI : Window
    {
        public SplashScreenUI(string language)
        {
            InitializeComponent();
            // Only the exact value "de-DE" selects the German image; any other value, including
            // null, selects the English one.
            switch (language)
            {
                case "de-DE":
                    SplashScreenImage.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri(@"pack://application:,,,/AnchorDesign;component/Images/splashScreen-de.png"));
                    break;
                default:
                    SplashScreenImage.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri(@"pack://application:,,,/AnchorDesign;component/Images/splashScreen-en.png"));
                    break;
            }
        }

        public void ShowSplashScreen()
        {
            this.Show();
            var frame = new System.Windows.Threading.DispatcherFrame();
            var timer = new System.Windows.Threading.DispatcherTimer { Interval = TimeSpan.FromMilliseconds(3000) };
            timer.Tick += (s, e) => { timer.Stop(); frame.Continue = false; };
            timer.Start();
            // PushFrame runs a nested message loop until the timer sets Continue to false. The
            // window therefore renders and stays responsive during the wait instead of the thread
            // sleeping. The timer stops itself, so it fires once.
            System.Windows.Threading.Dispatcher.PushFrame(frame);
            this.Close();
        }
    }
}
