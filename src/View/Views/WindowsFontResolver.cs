using System;
using System.IO;
using PdfSharp.Fonts;

namespace AnchorDesign.View.Views
{
    /// <summary>
    /// Finds the fonts that PDFsharp's own Windows list lacks (the report's Tahoma) in the Windows font folder by
    /// their usual file name: "Tahoma" bold is tahomabd.ttf.
    /// </summary>
    public class WindowsFontResolver : IFontResolver
    {
        private static readonly string fontOrdner = Environment.GetFolderPath(Environment.SpecialFolder.Fonts);

        public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
        {
            string name = familyName.Replace(" ", "").ToLowerInvariant();
            string datei = name + (isBold ? "bd" : "") + ".ttf";
            if (File.Exists(Path.Combine(fontOrdner, datei)))
                return new FontResolverInfo(datei, false, isItalic);
            return File.Exists(Path.Combine(fontOrdner, name + ".ttf")) ? new FontResolverInfo(name + ".ttf", isBold, isItalic) : null;
        }

        public byte[] GetFont(string faceName)
        {
            return File.ReadAllBytes(Path.Combine(fontOrdner, faceName));
        }
    }
}
