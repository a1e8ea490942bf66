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
            System.Threading.Thread.Sleep(3000);
            this.Close();
        }
    }
}
