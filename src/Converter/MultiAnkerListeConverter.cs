/*
 * Decides whether the anchor-list entry passed as the converter parameter stays visible under the
 * filter flags bound as the values array. A value that is a true bool makes the property at its
 * position a requirement, and an entry that lacks any required property is Hidden. False values,
 * non-bool values and positions past 15 impose nothing, so with every filter off the entry is
 * Visible. A null values array or null parameter gives Hidden.
 */
using AnchorDesign.Backend;
using System;
using System.Windows.Data;

namespace AnchorDesign.Converter
{
    class MultiAnkerListeConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (values != null && parameter != null)
            {
                bool allyVisible = true;
                // Any non-null parameter that is not an AnkerListe makes this cast throw.
                AnkerListe test = (AnkerListe)parameter;
                System.Windows.Visibility isVisible = System.Windows.Visibility.Visible;
                // Example: for values {true, false, true} and an entry where Chemisch is true and
                // Vorsteckmontage is false, index 0 passes, index 1 is skipped and index 2 clears
                // the flag, so the result is Hidden.
                for (int i = 0; i < values.Length; i++)
                {
                    // Only a boxed true counts. A value from a binding that could not be resolved
                    // is not a bool, so it is skipped like false.
                    if (values[i] is bool && (bool)values[i])
                    {
                        // The position in values is the link to a property. It must match the
                        // order of the bindings in the MultiBinding, or the wrong filter applies.
                        switch (i)
                        {
                            case 0:
                                if (!test.Chemisch)
                                {
                                    // The flag is only ever cleared, so one failed requirement
                                    // hides the entry whatever the later positions say.
                                    allyVisible = false;
                                }
                                break;
                            case 1:
                                if (!test.Mechanisch)
                                {
                                    allyVisible = false;
                                }
                                break;
                            case 2:
                                if (!test.Vorsteckmontage)
                                {
                                    allyVisible = false;
                                }
                                break;
                            case 3:
                                if (!test.Durchsteckmontage)
                                {
                                    allyVisible = false;
                                }
                                break;
                            case 4:
                                if (!test.AussenGewinde)
                                {
                                    allyVisible = false;
                                }
                                break;
                            case 5:
                                if (!test.InnenGewinde)
                                {
                                    allyVisible = false;
                                }
                                break;
                            case 6:
                                if (!test.OhneGewinde)
                                {
                                    allyVisible = false;
                                }
                                break;
                            case 7:
                                if (!test.SenkKopf)
                                {
                                    allyVisible = false;
                                }
                                break;
                            case 8:
                                if (!test.BolzenKopf)
                                {
                                    allyVisible = false;
                                }
                                break;
                            case 9:
                                if (!test.SchraubenKopf)
                                {
                                    allyVisible = false;
                                }
                                break;
                            case 10:
                                if (!test.PropGerissen)
                                {
                                    allyVisible = false;
                                }
                                break;
                            case 11:
                                if (!test.PropUngerissen)
                                {
                                    allyVisible = false;
                                }
                                break;
                            case 12:
                            if (!test.PropSeismic)
                                {
                                    allyVisible = false;
                                }
                                break;
                            case 13:
                                if (!test.PropBrand)
                                {
                                    allyVisible = false;
                                }
                                break;
                            case 14:
                                if (!test.PropMehrfach)
                                {
                                    allyVisible = false;
                                }
                                break;
                            case 15:
                                if (!test.PropDynamic)
                                {
                                    allyVisible = false;
                                }
                                break;
                            // Positions 16 and above have no matching property and do not affect
                            // the result.
                            default:
                                break;
                        }
                    }
                }
                if (allyVisible)
                {
                    isVisible = System.Windows.Visibility.Visible;
                }
                else
                {
                    // Hidden, unlike Collapsed, keeps the element's layout space.
                    isVisible = System.Windows.Visibility.Hidden;
                }
                return isVisible;
            }
            return System.Windows.Visibility.Hidden;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
