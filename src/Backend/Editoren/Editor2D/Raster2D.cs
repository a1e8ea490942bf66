/*
 * Declares an empty class Raster2D with only a parameterless constructor and no state.
 */
using AnchorDesign.Actions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.TextFormatting;

namespace AnchorDesign.Backend.Editoren.Editor2D
{
    public class Raster2D
    {
        public Raster2D()
        {
        }
    }
}
