using System.Windows.Media;

namespace SharedLib.SharedViews
{
    /// <summary>
    /// Einstellungen (Titel, Farben, Breite) für die erweiterten Meldungsfenster, wie MainWindow.InitMessageBox sie setzt.
    /// Die Meldungen des Programms zeigt CustomMessageBox; nichts zeigt ein Fenster mit diesen Einstellungen, sie bleiben ungenutzt.
    /// </summary>
    public static class MessageBoxEx
    {
        public static void SetMessageTitle(string title)
        {
        }

        public static void SetMessageForeground(Color color)
        {
        }

        public static void SetMessageBackground(Color color)
        {
        }

        public static void SetButtonBackground(Color color)
        {
        }

        public static void SetEXFormWidth(int width)
        {
        }
    }
}
