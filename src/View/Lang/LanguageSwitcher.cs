using System;
using System.Windows;
using AnchorDesign.Statics;

namespace AnchorDesign.View.Lang
{
    /// <summary>
    /// Switches the language of the program's texts: puts the string dictionary Resources\StringResource.&lt;Kürzel&gt;.xaml
    /// and the firm's own (Resources\Firmendaten\&lt;firmaTxt&gt;\StringResource.&lt;Kürzel&gt;.xaml), compiled into the
    /// program as the print code loads them too, in place of the previous language's among the application's merged
    /// dictionaries, then tells the subscribers of LanguageChanged, whose handlers raise PropertyChanged so that bound
    /// texts are looked up again in the new language.
    /// </summary>
    public static class LanguageSwitcher
    {
        public static event EventHandler LanguageChanged;

        private static ResourceDictionary sprache;
        private static ResourceDictionary spracheFirma;

        public static void setLanguage(string kuerzel, bool benachrichtigen)
        {
            sprache = austauschen(sprache, @"..\..\..\Resources\StringResource." + kuerzel + ".xaml");
            spracheFirma = austauschen(spracheFirma, @"..\..\..\Resources\Firmendaten\" + AppStatics.firmaTxt + @"\StringResource." + kuerzel + ".xaml");

            if (benachrichtigen)
                LanguageChanged?.Invoke(null, EventArgs.Empty);
        }

        private static ResourceDictionary austauschen(ResourceDictionary alt, string pfad)
        {
            var neu = new ResourceDictionary { Source = new Uri(pfad, UriKind.Relative) };
            var merged = Application.Current.Resources.MergedDictionaries;
            if (alt != null)
                merged.Remove(alt);
            merged.Add(neu);
            return neu;
        }
    }
}
