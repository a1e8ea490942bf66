/*
 * Holds three string properties, XKey, XUid and UeText, with no logic of its own.
 */
namespace AnchorDesign.View
{
    internal class TranslationLanguage
    {
        public string XKey { get; set; }

        public string XUid { get; set; }
        public string UeText { get; set; }
    }
}
