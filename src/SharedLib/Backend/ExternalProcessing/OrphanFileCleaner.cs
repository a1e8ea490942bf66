namespace SharedLib.Backend.ExternalProcessing
{
    /// <summary>
    /// Räumt Dateien abgebrochener Rechenjobs im Datenverzeichnis auf. Dieses Programm legt dort keine Jobdateien an
    /// (nur settings.xml, die Layouts und die Update-Dateien, die bleiben müssen): es gibt nichts zu löschen.
    /// </summary>
    public static class OrphanFileCleaner
    {
        public static void CleanupOrphanFiles(string verzeichnis, int anzahl)
        {
        }
    }
}
