/*
 * Event handlers for text boxes styled by this resource dictionary, mostly for entering numbers.
 * When a box gets focus, a handler saves its text in the main view model's TbOldValue and selects
 * all of it; Escape in TextBox_PreviewKeyDown puts that saved text back, so the focus handler has
 * to run before Escape can restore anything. TextBox_PreviewKeyDown lets through only digits, one
 * decimal separator, one minus sign and navigation keys. It leaves Return and Tab unhandled so
 * that KeyDownHandler can move focus. The ribbon and list-item handlers reach the shared view
 * model to set a flag, run an action or fill in empty text.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using AnchorDesign.Backend;
using AnchorDesign.Actions;
using System.Windows.Controls.Ribbon;

namespace AnchorDesign.View.Styles
{
    /// <summary>
    /// Interaktionslogik für ApplicationStyles_Eltano.xaml
    /// </summary>
    public partial class ApplicationStyles_Eltano : ResourceDictionary
    {
        /// <summary>
        /// Read once, when the type is first used, from the culture of the thread at that moment. A
        /// later change of culture does not update it.
        /// </summary>
        private static char cultureSeparator = Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator.ToCharArray()[0];

        /// <summary>
        /// Saving the text before selecting it gives Escape a value to restore.
        /// </summary>
        void SelectAllText(object sender, RoutedEventArgs e)
        {
            if (sender is TextBox tb)
            {
                SharedLib.sharedMainWindow.mainViewModel.TbOldValue = tb.Text;
                tb.SelectAll();
            }
        }

        void SelectAllNumber(object sender, RoutedEventArgs e)
        {
            if (sender is TextBox tb)
            {
                // The text is cleaned up before it is saved, so Escape restores the cleaned-up
                // text rather than what was shown before.
                tb.Text = getZahl(tb.Text);
                SharedLib.sharedMainWindow.mainViewModel.TbOldValue = tb.Text;
                tb.SelectAll();
            }
        }

        /// <summary>
        /// Returns the number text rewritten in current-culture form, or only its numeric
        /// characters if it cannot be parsed. Null or empty input gives "".
        /// </summary>
        private string getZahl(string text)
        {
            if (text is null || text.Equals("")) return "";
            bool isNumer =
                double.TryParse(text, NumberStyles.Any, CultureInfo.CurrentCulture, out double number);

            // Reformatting drops thousands separators. For example, "1.000,5" under a German
            // culture parses to 1000.5 and comes back as "1000,5".
            if (isNumer)
                return number.ToString() ?? "";
            else
            {
                // Fallback filter: for example, "12 kN" fails to parse and becomes "12". A leading
                // "-" is kept, and a "-" anywhere else is dropped.
                string value = "";
                char[] arr = text.ToCharArray();
                int start = 0;
                if (text.StartsWith("-"))
                {
                    value = "-";
                    start = 1;
                }
                for (int i = start; i < arr.Length; i++)
                {
                    if ((arr[i] >= '0' && arr[i] <= '9') ||
                            arr[i] == ',' || arr[i] == '.')
                    {
                        // Each '.' or ',' becomes the culture separator, so "1.2.3" keeps both
                        // separators.
                        if (arr[i] == '.' || arr[i] == ',')
                        {
                            value += cultureSeparator.ToString();
                        }
                        else
                        {
                            value += arr[i].ToString();
                        }
                    }
                }
                return value;
            }
        }


        void SelectivelyIgnoreMouseButton(object sender, MouseButtonEventArgs e)
        {
            // Find the TextBox
            if (sender is TextBox tb)
            {
                // Only a click on a box that does not yet have focus is swallowed. The box then
                // gets focus without the click placing the caret, which keeps the select-all done
                // on focus. Later clicks behave normally.
                if (!tb.IsKeyboardFocusWithin)
                {
                    e.Handled = true;
                    tb.Focus();
                }
            }
        }


        void TextBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            Key key = e.Key;
            if (e.Key == Key.Return || e.Key == Key.Tab)
            {

                // Key Event is handled by Parent 'KeyDownHandler' 
                if (((TextBox)sender).Text == "")
                {
                    ((TextBox)sender).Text = "0";
                }
            }
            else if (e.Key == Key.Escape)
            {
                ((TextBox)sender).Text = SharedLib.sharedMainWindow.mainViewModel.TbOldValue;
                ((TextBox)sender).SelectAll();
                e.Handled = true;
                return;
            }
            else if (e.Key == Key.OemComma || e.Key == Key.Decimal || e.Key == Key.OemPeriod)
            {
                // Selected text is deleted first so the new character replaces it. If the
                // selection held the old separator, a new one is then allowed.
                if (((TextBox)sender).SelectedText != "")
                {
                    ((TextBox)sender).SelectedText = "";
                }

                int selIndex = ((TextBox)sender).SelectionStart;

                // Whichever of comma, period or numpad decimal was pressed, only the culture
                // separator is checked for and inserted.
                if (((TextBox)sender).Text.Contains(cultureSeparator))
                {
                    // wenn schon einmal ein Trennzeichen eingegeben wurde
                    // keine weitere Eingabe zulassen;
                    e.Handled = true;
                    return;
                }
                // The key is marked handled so the raw character is not inserted as well as the
                // separator added by hand below.
                e.Handled = true;
                ((TextBox)sender).Text = ((TextBox)sender).Text.Insert(selIndex, cultureSeparator.ToString());
                ((TextBox)sender).SelectionStart = selIndex + 1;
                return;
            }
            else if (key == Key.OemMinus || key == Key.Subtract)
            {
                if (((TextBox)sender).SelectedText != "")
                {
                    ((TextBox)sender).SelectedText = "";
                }

                int selIndex = ((TextBox)sender).SelectionStart;
                
                // This box accepts no minus sign at all.
                if (((TextBox)sender).Name == "TB_alphaSus")
                {
                    e.Handled = true;
                    return;
                }

                // An existing "-" anywhere in the text blocks another one.
                if (((TextBox)sender).Text.Contains("-"))
                {
                    // wenn schon einmal ein Minuszeichen eingegeben wurde dann
                    // keine weitere Eingabe zulassen;
                    e.Handled = true;
                    return;
                }

                // The minus key is let through and is inserted at the caret by the normal input
                // path.
                e.Handled = false;
            }

            // Eingabe von Ziffern
            else if ((key >= Key.D0 && key <= Key.D9 && e.KeyboardDevice.Modifiers == ModifierKeys.None) ||           // Ziffern dürfen eingegeben werden
                key >= Key.NumPad0 && key <= Key.NumPad9 ||
                key == Key.Tab || key == Key.Return || key == Key.Back ||
                key == Key.Delete || key == Key.Left || key == Key.Right || key == Key.Right ||
                key == Key.Home || key == Key.End)
            {
                // Top-row digits count only without modifiers, so Shift+digit symbols fall to the
                // last branch and are blocked. Numpad digits and editing or navigation keys pass.
                e.Handled = false;
            }
            else
            {
                // beendet die eingabe; andere Tasten werden nicht weiter behandelt
                //getrennte Eingabe von Zahlen und Buchstaben
                e.Handled = true;
            }
        }


        /// <summary>
        /// Handles Return and Tab, which TextBox_PreviewKeyDown leaves unhandled. With Shift held,
        /// focus moves back; otherwise it moves forward.
        /// </summary>
        void KeyDownHandler(object sender, System.Windows.Input.KeyEventArgs e)
        {
            UIElement source = e.OriginalSource as UIElement;

            if (e.Key == Key.Return || e.Key == Key.Tab)
            {
                if (e.KeyboardDevice.Modifiers == ModifierKeys.Shift)
                {
                    e.Handled = true;
                    source.MoveFocus(new TraversalRequest(FocusNavigationDirection.Previous));
                    return;
                }
            }

            // Reached with no modifier or with modifiers other than Shift alone, for example
            // Ctrl+Tab. Both move focus forward.
            if (e.Key == Key.Return || e.Key == Key.Tab)
            {
                e.Handled = true;
                source.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
            }
        }

        /// <summary>
        /// CommandParameter holds the name of a public property on the main view model. When that
        /// property's type name contains "System.Boolean", it is set to true as the box gains
        /// focus.
        /// </summary>
        void RibbonTextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            // mit der eigenschaft CommandParameter der RibbonTextBox MainViewModel Property angesprechen
            if (sender is RibbonTextBox)
            {
                RibbonTextBox rtb = (RibbonTextBox)sender;

                if (rtb.CommandParameter != null)
                {
                    var test = SharedLib.sharedMainWindow.mainViewModel.GetType().GetProperties();
                    // An unknown name gives a null property, and nothing is changed.
                    var prop = SharedLib.sharedMainWindow.mainViewModel.GetType().GetProperty((string)rtb.CommandParameter);

                    if (prop != null)
                    {
                        Type ty = prop.PropertyType;
                        if (ty.ToString().Contains("System.Boolean"))
                        {
                            bool test1 = (bool)(prop.GetValue(SharedLib.sharedMainWindow.mainViewModel));
                            prop.SetValue(SharedLib.sharedMainWindow.mainViewModel, (bool)true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The item's content is read as an Einwirkungen. If its Id differs from the selected
        /// one's, or nothing is selected, the item is selected and VerankerungstiefeAction runs
        /// with a null parameter.
        /// </summary>
        void ListViewItem_GotFocus(object sender, RoutedEventArgs e)
        {
            ListBoxItem lvi = sender as ListBoxItem;
            Einwirkungen ew = (Einwirkungen)lvi.Content;
            if (ew.Id != SharedLib.sharedMainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen?.Id)
            {
                lvi.IsSelected = true;
                var vtA = new VerankerungstiefeAction();
                vtA.Execute(null);
            }
        }

        /// <summary>
        /// An empty ribbon box becomes "0.00" when it loses focus.
        /// </summary>
        void RibbonTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            if (sender is RibbonTextBox rtb)
            {
                if (rtb.Text == "")
                {
                    rtb.Text = "0.00";
                }
            }       
        }

        /// <summary>
        /// On losing keyboard focus, an empty box instead gets the KombiName of the selected
        /// Einwirkungen, or "" if nothing is selected.
        /// </summary>
        void RibbonTextBox_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            if (sender is RibbonTextBox rtb)
            {
                if (rtb.Text == "")
                {
                    rtb.Text = SharedLib.sharedMainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen?.KombiName ?? "";
                }
            }
        }

    }
}
