/*
 * Holds the update server address, the update file names and the local paths built from them, all
 * computed once when the class is first used.
 */
using System;
using System.IO;

namespace AnchorDesign.Utils.Update
{
    /// <summary>
    /// Static field initializers run in textual order, so every derived URL or path must stay below
    /// the fields it combines; moved above them, it would read null.
    /// </summary>
    public static class Configuration
    {
        public static readonly string ALTENIXUrl = "http://updates.anchordesign.example";
        /// <summary>
        /// This is the per-user local application data folder; the product folder, update XML
        /// files, settings file, downloaded installers and crash logs sit beneath it.
        /// </summary>
        public static readonly string localDownloadPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);

        public static readonly string VHBetaUpdateXML = "MAD_BetaUpdate.xml";
        public static readonly string neu_SELRANEX_AnchorDesignExe_Beta = "SELRANEX_AnchorDesign_Beta.exe";
        public static readonly string VHStableUpdateXML = "MADupdate.xml";
        public static readonly string neu_SELRANEX_AnchorDesignExe_Stable = "SELRANEX_AnchorDesign_Setup.exe";
        public static readonly string updateDefaultLayout = "DefaultLayout.ini";
        public static readonly string updateSettingsXML = "settings.xml";
        public static readonly string SELRANEXOrdner = "SELRANEX AnchorDesign";

        /// <summary>
        /// These are the remote locations of the beta and stable update descriptions and
        /// installers, built from the base address and the file names above.
        /// </summary>
        public static readonly string URL_VersionHistory_BetaUpdateXML = $"{ALTENIXUrl}//{VHBetaUpdateXML}";
        public static readonly string URL_VersionHistory_StableUpdateXML = $"{ALTENIXUrl}//{VHStableUpdateXML}";
        public static readonly string URL_neu_SELRANEXAnchorDesignExe_Stable = $"{ALTENIXUrl}//{neu_SELRANEX_AnchorDesignExe_Stable}";
        public static readonly string URL_neu_SELRANEXAnchorDesignExe_Beta = $"{ALTENIXUrl}//{neu_SELRANEX_AnchorDesignExe_Beta}";

        /// <summary>
        /// Holds the directory of the running process's main module, resolved when the type is
        /// initialized; unlike the other fields, it is not readonly.
        /// </summary>
        public static string runningExeLocation = Path.GetDirectoryName(System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName);
        // e.g. "C:\\Apps\\SELRANEX_AnchorDesign"
        public static readonly string localDownloadPath_SELRANEXOrdner = Path.Combine(localDownloadPath, SELRANEXOrdner);
        public static readonly string localPath_SELRANEXOrdner_BetaUpdateXML = Path.Combine(localDownloadPath, SELRANEXOrdner, VHBetaUpdateXML);
        public static readonly string localPath_SELRANEXOrdner_stableUpdateXML = Path.Combine(localDownloadPath, SELRANEXOrdner, VHStableUpdateXML);
        /// <summary>
        /// CheckForUpdatesAsync stamps the last connection date into the file at this path, and
        /// LastConnectionExpired reads it from the file it is given.
        /// </summary>
        public static readonly string localPath_SELRANEXOrdner_settingsXML = Path.Combine(localDownloadPath, SELRANEXOrdner, updateSettingsXML);

        public static readonly string localPath_SELRANEXOrdner_neuAnchorExeBeta = Path.Combine(localDownloadPath, SELRANEXOrdner, neu_SELRANEX_AnchorDesignExe_Beta);
        public static readonly string localPath_SELRANEXOrdner_neuAnchorExeStable = Path.Combine(localDownloadPath, SELRANEXOrdner, neu_SELRANEX_AnchorDesignExe_Stable);

    }
}
