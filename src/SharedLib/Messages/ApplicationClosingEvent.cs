namespace SharedLib.Messages
{
    /// <summary>
    /// Nachricht: die Anwendung wird beendet (MainWindow fragt dann wie beim Schließen nach dem Speichern).
    /// </summary>
    public class ApplicationClosingEvent
    {
    }
}
