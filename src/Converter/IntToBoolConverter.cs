using System;
using System.Globalization;
using System.Windows.Data;

namespace AnchorDesign.Converter
{
    /// <summary>
    /// True where the bound number equals the parameter: the arrangement radios show
    /// SelectedAnkeranordnung (parameter 0, 1 or 2). One way only; the radios' click handlers set it.
    /// </summary>
    public class IntToBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value != null && value.ToString() == (string)parameter;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }
}
