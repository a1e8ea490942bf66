/*
 * Shows a native splash image for three seconds and blocks the calling thread while it is visible.
 */
using System;
using System.Windows;

namespace AnchorDesign.Utils
{
    public class SplashScreenHandler
    {
        private SplashScreen _splashScreen;

        public void ShowSplashScreen()
        {
            // show the splash screen, wait 3 seconds and close it
            _splashScreen = new SplashScreen("Images/splashScreen.png");
            // Passing false turns off automatic closing, so the image stays until the Close call
            // below.
            _splashScreen.Show(false);
            System.Threading.Thread.Sleep(3000);
            _splashScreen.Close(TimeSpan.FromSeconds(0.001));
        }
    }
}
