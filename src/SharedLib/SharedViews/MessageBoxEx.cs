using System.Windows.Media;

namespace SharedLib.SharedViews
{
    /// <summary>
    /// Einstellungen (Titel, Farben, Breite) für die erweiterten Meldungsfenster, wie MainWindow.InitMessageBox sie setzt.
    /// Die Meldungen des Programms zeigt CustomMessageBox; nichts zeigt bisher ein Fenster mit diesen Einstellungen.
    /// </summary>
    public static class MessageBoxEx
    {
        private static string messageTitle;
        private static Color messageForeground;
        private static Color messageBackground;
        private static Color buttonBackground;
        private static int exFormWidth;

        public static void SetMessageTitle(string title)
        {
            messageTitle = title;
        }

        public static void SetMessageForeground(Color color)
        {
            messageForeground = color;
        }

        public static void SetMessageBackground(Color color)
        {
            messageBackground = color;
        }

        public static void SetButtonBackground(Color color)
        {
            buttonBackground = color;
        }

        public static void SetEXFormWidth(int width)
        {
            exFormWidth = width;
        }
    }
}
