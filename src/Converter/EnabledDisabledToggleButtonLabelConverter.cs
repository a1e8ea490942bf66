/*
 * Appends a localized status word to a button label, based on a boolean property of the main view
 * model whose name comes in as the converter parameter. The view model is read from MainWindow's
 * static field on the first call where that field is set, then cached for every instance; until
 * then labels pass through unchanged. The property is looked up by reflection, and the resource
 * key "aktiviert" or "gestoppt" supplies the word. A missing parameter, an unknown property, a
 * non-boolean or null property value, or a missing resource all return the label as it is.
 */
using AnchorDesign.View.ViewModels;
using System;
using System.Globalization;
using System.Windows.Data;

namespace AnchorDesign.Converter
{
    public class EnabledDisabledToggleButtonLabelConverter : IValueConverter
    {
        private static System.Reflection.BindingFlags bindingFlags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public;
        /// <summary>
        /// Once set, this is never reassigned, so the converter keeps using the first view model it
        /// found.
        /// </summary>
        private static MainViewModel mvm = null;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (mvm == null)
            {
                if (MainWindow.mainViewModel != null)
                {
                    mvm = MainWindow.mainViewModel;
                }
                else
                {
                    return value;
                }
            }
            Console.Write(value + " " + targetType + " ");
            if (parameter != null)
            {
                Console.WriteLine(parameter.ToString());
            }
            else
            {
                return value;
            }

            // The flags include non-public and static members, so a private or static bool
            // property can be named as the parameter.
            System.Reflection.PropertyInfo pi = typeof(MainViewModel).GetProperty(parameter.ToString(), bindingFlags);

            if (pi == null)
            {
                return value;
            }

            object target = pi.GetValue(mvm);
            if (target is bool || target is bool?)
            {
                if (target == null)
                {
                    return value;
                }
                else
                {
                    string statusText = "";
                    // A bool? that has a value is boxed as a plain bool, so this cast works for
                    // both property types.
                    bool extractTarget = (bool)target;
                    try
                    {
                        if (extractTarget == true)
                        {
                            statusText = System.Windows.Application.Current.FindResource("aktiviert").ToString();
                        }
                        else
                        {
                            statusText = System.Windows.Application.Current.FindResource("gestoppt").ToString();
                        }
                    }
                    catch (Exception)
                    {
                        return value;
                    }

                    string es = value?.ToString() ?? "";
                    // A label that already ends with the status word is returned as it is, so
                    // converting it again does not append the word twice.
                    if (es.EndsWith(statusText))
                    {
                        return value;
                    }
                    else
                    {
                        return es + " " + statusText;
                    }
                }
            }
            else
            {
                return value;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
