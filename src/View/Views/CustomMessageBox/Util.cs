/*
 * Extension helpers for the message box: one turns a `System.Drawing` icon into a WPF image
 * through its handle, the other marks button text for an Alt access key.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace AnchorDesign.View.Views.CustomMessageBox
{
    internal static class Util
    {
        internal static ImageSource ToImageSource(this System.Drawing.Icon icon)
        {
            return Imaging.CreateBitmapSourceFromHIcon(icon.Handle, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
        }

        /// <summary>
        /// For example, "Save" becomes "_Save", while "Sa_ve" already has a marker and is returned
        /// as is.
        /// </summary>
        internal static string TryAddKeyboardAccellerator(this string input)
        {
            if (input.Contains("_"))
                return input;
            else return "_" + input;
        }
    }
}
