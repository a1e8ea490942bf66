/*
 * Maps a number, given as a double or as a string parsed with the binding's culture, to a text
 * brush: red above 1, black for exactly 0 or -1, and green for everything else. Unparsable strings
 * and values of any other type, null included, also get black.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace AnchorDesign.Converter
{
    public class DoubleToTextColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is string || value is double)
            {
                double temp = 0.0;
                if (value is string)
                {
                    string s = (string)value;
                    try
                    {
                        temp = double.Parse(s, culture);
                    }
                    catch (Exception)
                    {
                        return Brushes.Black;
                    }
                }
                if (value is double)
                {
                    temp = (double)value;
                }

                // This is tested first, so 1.5 gives red, while 1.0 itself is not above 1 and
                // falls through to green.
                if (temp > 1)
                {
                    return Brushes.Red;
                }
                // Object.Equals compares the exact double values, so 0.0000001 is not treated as
                // zero and gets green.
                if (Object.Equals(temp,0.0))
                {
                    return Brushes.Black;
                }
                if (Object.Equals(temp, -1.0))
                {
                    return Brushes.Black;
                }
                return Brushes.Green;
            }
            else
            {
                Console.WriteLine("Converter Datentyp: " + (value == null ? "null" : value.GetType().ToString()));
                return Brushes.Black;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            Console.WriteLine(value.ToString());
            return value;
        }
    }
}
