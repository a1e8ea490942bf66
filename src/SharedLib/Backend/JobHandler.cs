namespace SharedLib.Backend
{
    /// <summary>
    /// Hält die Rechenjobs, die neben dem Programm laufen. Dieses Programm rechnet im eigenen Prozess und startet keine
    /// solchen Jobs: es gibt nichts anzuhalten und keine Jobdateien zu löschen.
    /// </summary>
    public static class JobHandler
    {
        public static void Stop()
        {
        }

        public static void DeleteJobFiles()
        {
        }
    }
}
