namespace SharedLib.Messages
{
    /// <summary>
    /// Nachricht: der gewählte Lastfall oder seine Art hat sich geändert (MainWindow zeigt dann die Ankerlasten an oder nicht).
    /// </summary>
    public class EinwirkungenChangedEvent
    {
    }
}
