/*
 * Returns the entry at index 1 or 2 of Achsabstaende_sx or Achsabstaende_sy on the input view
 * model, chosen by the parameter "sx1", "sx2", "sy1" or "sy2". The bound value itself is ignored.
 * Any other parameter, or a collection too short for the index, gives the string "0".
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace AnchorDesign.Converter
{
    public class SafeIndexConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Example: with three sx entries, "sx2" passes Count() > 2 and returns index 2. With
            // only two entries it falls through to "0".
            if (((string)parameter) == "sx1" && MainWindow.mainViewModel.InputViewModel.Achsabstaende_sx.Count() > 1)
            {
                return MainWindow.mainViewModel.InputViewModel.Achsabstaende_sx[1];
            }
            else if (((string)parameter) == "sx2" && MainWindow.mainViewModel.InputViewModel.Achsabstaende_sx.Count() > 2)
            {
                return MainWindow.mainViewModel.InputViewModel.Achsabstaende_sx[2];
            }
            else if (((string)parameter) == "sy1" && MainWindow.mainViewModel.InputViewModel.Achsabstaende_sy.Count() > 1)
            {
                return MainWindow.mainViewModel.InputViewModel.Achsabstaende_sy[1];
            }
            else if (((string)parameter) == "sy2" && MainWindow.mainViewModel.InputViewModel.Achsabstaende_sy.Count() > 2)
            {
                return MainWindow.mainViewModel.InputViewModel.Achsabstaende_sy[2];
            }
            // The fallback is a string, while the other branches return the collection's own
            // elements.
            return "0";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
