/*
 * Filters a string the same way in both directions. It keeps a leading minus and every digit, and
 * turns only the first '.' or ',' into the culture's decimal separator; every other character is
 * dropped. The result is still a string, and values that are not strings pass through unchanged.
 */
using System;
using System.Windows.Data;

namespace AnchorDesign.Converter
{
    public class StringToDoubleConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is string)
            {
                string orgVal = (string)value;
                string newstring = "";
                if (orgVal.ToCharArray().Length > 0)
                {
                    // Only a minus in first position is kept. A minus anywhere later is dropped
                    // like any other non-digit.
                    if (orgVal.ToCharArray()[0] == '-')
                    {
                        newstring = "-";
                    }
                }
                foreach (char c in orgVal.ToCharArray())
                {
                    if (char.IsDigit(c))
                    {
                        newstring += c.ToString();
                    }
                    if ((c == '.') || (c == ','))
                    {
                        // Either separator already in the output blocks another one. So "1.2,3"
                        // becomes "1.23" when the culture's separator is '.'.
                        if (!((newstring.Contains(".")) || (newstring.Contains(","))))
                        {
                            // Example: "-12,5 kg" with a ',' culture gives "-12,5", since the
                            // space and letters are dropped.
                            newstring += culture.NumberFormat.NumberDecimalSeparator;
                        }
                    }
                }
                // Empty input gives an empty string, and "abc" also gives an empty string.
                return newstring;
            }
            else
            {
                return value;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Applies exactly the same filter as Convert, so text typed by the user is cleaned the
            // same way before it reaches the source.
            if (value is string)
            {
                string orgVal = (string)value;
                string newstring = "";
                if (orgVal.ToCharArray().Length > 0)
                {
                    if (orgVal.ToCharArray()[0] == '-')
                    {
                        newstring = "-";
                    }
                }
                foreach (char c in orgVal.ToCharArray())
                {
                    if (char.IsDigit(c))
                    {
                        newstring += c.ToString();
                    }
                    if ((c == '.') || (c == ','))
                    {
                        if (!((newstring.Contains(".")) || (newstring.Contains(","))))
                        {
                            newstring += culture.NumberFormat.NumberDecimalSeparator;
                        }
                    }
                }
                return newstring;
            }
            else
            {
                return value;
            }
        }
    }
}
